/*
 * Scrambles a packet buffer in place and restores it. Lengths are clamped to the array, buffers
 * under 4 bytes are left alone, and one of four fixed step lists is chosen by size band: 4–7,
 * 8–15, 16–31, or 32 and up. Twist applies byte exchanges, bit rotations, two-bit swaps within a
 * byte and constant XORs, and Correct applies the inverse of each in reverse order. Both methods
 * must see the same effective length to pick the same band, and each band indexes only below its
 * lower bound.
 */
using System;
namespace DorbeRia
{
    /// <summary>
    /// Has no fields of its own; every change lands in the array passed to Twist or Correct.
    /// </summary>
    public class PacketTwister_95800354_046 : PacketTwister
    {
        public PacketTwister_95800354_046() { }

        /// <summary>
        /// Scrambles in place. A 4–7 byte buffer changes only at indices 0 to 3, and a buffer of 32
        /// or more changes only at 0, 2, 7, 8, 10, 13, 15, 18, 28 and 30.
        /// </summary>
        public override void Twist(byte[] data, int length) {
            // A length above data.Length is cut to the array size, and any result under 4,
            // negatives included, returns with nothing changed.
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            } 
            length = Math.Min(data.Length, length);
            if (length < 8) {
                // Exchanges data[1] and data[3] first, then swaps bits 1 and 4 of the byte that is
                // now at index 3.
                byte swap1 = data[1];
                data[1] = data[3];
                data[3] = swap1;
                // Both bits are read before any write, so each lands in the other's place: 0x02
                // becomes 0x10. The masks (byte)-17 and (byte)-3 are 0xEF and 0xFD, each clearing
                // one bit.
                byte bitA2 = (byte)((data[3] >> 1) & 0x1);
                byte bitB2 = (byte)((data[3] >> 4) & 0x1);
                if (bitA2 > 0) {
                    data[3] |= 0x10;
                }
                else {
                    data[3] &= unchecked((byte)-17);
                }
                if (bitB2 > 0) {
                    data[3] |= 0x2;
                }
                else {
                    data[3] &= unchecked((byte)-3);
                }
                // Exchanging data[2] with itself leaves it unchanged.
                byte swap3 = data[2];
                data[2] = data[2];
                data[2] = swap3;
                // data[2] gets two bit swaps that share bit 5 (1/5 here and 6/5 at the end), and
                // these do not commute. For example, 0x02 goes to 0x20 and then 0x40, so Correct
                // must undo the 6/5 swap first to get 0x02 back.
                byte bitA4 = (byte)((data[2] >> 1) & 0x1);
                byte bitB4 = (byte)((data[2] >> 5) & 0x1);
                if (bitA4 > 0) {
                    data[2] |= 0x20;
                }
                else {
                    data[2] &= unchecked((byte)-33);
                }
                if (bitB4 > 0) {
                    data[2] |= 0x2;
                }
                else {
                    data[2] &= unchecked((byte)-3);
                }
                // Both reads take bit 7 of data[0], so the bit is written back onto itself.
                byte bitA5 = (byte)((data[0] >> 7) & 0x1);
                byte bitB5 = (byte)((data[0] >> 7) & 0x1);
                if (bitA5 > 0) {
                    data[0] |= 0x80;
                }
                else {
                    data[0] &= unchecked((byte)-129);
                }
                if (bitB5 > 0) {
                    data[0] |= 0x80;
                }
                else {
                    data[0] &= unchecked((byte)-129);
                }
                // Rotates data[1] left by 3, then swaps its bits 3 and 2; Correct swaps the bits
                // back before rotating left by 5.
                byte carry6 = (byte)((data[1] >> 5) & 0xFF);
                data[1] = (byte)((data[1] << 3) & 0xFF);
                data[1] = (byte)((data[1] | carry6) & 0xFF);
                byte bitA7 = (byte)((data[1] >> 3) & 0x1);
                byte bitB7 = (byte)((data[1] >> 2) & 0x1);
                if (bitA7 > 0) {
                    data[1] |= 0x4;
                }
                else {
                    data[1] &= unchecked((byte)-5);
                }
                if (bitB7 > 0) {
                    data[1] |= 0x8;
                }
                else {
                    data[1] &= unchecked((byte)-9);
                }
                // A left rotation by 7 equals a right rotation by 1, so 0x01 becomes 0x80.
                byte carry8 = (byte)((data[0] >> 1) & 0xFF);
                data[0] = (byte)((data[0] << 7) & 0xFF);
                data[0] = (byte)((data[0] | carry8) & 0xFF);
                // Rotates data[3] left by 3; Correct undoes it with a left rotation by 5 early in
                // its band.
                byte carry9 = (byte)((data[3] >> 5) & 0xFF);
                data[3] = (byte)((data[3] << 3) & 0xFF);
                data[3] = (byte)((data[3] | carry9) & 0xFF);
                byte bitA10 = (byte)((data[2] >> 6) & 0x1);
                byte bitB10 = (byte)((data[2] >> 5) & 0x1);
                if (bitA10 > 0) {
                    data[2] |= 0x20;
                }
                else {
                    data[2] &= unchecked((byte)-33);
                }
                if (bitB10 > 0) {
                    data[2] |= 0x40;
                }
                else {
                    data[2] &= unchecked((byte)-65);
                }
                return;
            }
            // Band 8–15 touches only indices 1 to 6. The byte first at 2 moves to 5 and takes the
            // XOR with 183, the byte first at 5 moves to 2 and then to 3, and the rotated byte at
            // 3 ends at 2.
            if (length < 16) {
                // data[1] is XORed with 82 here and with 185 at the end, a net XOR with 235 (0x52
                // ^ 0xB9 = 0xEB); Correct applies both again.
                data[1] = (byte)((data[1] ^ 82) & 0xFF);
                byte swap11 = data[2];
                data[2] = data[5];
                data[5] = swap11;
                data[4] = (byte)((data[4] ^ 140) & 0xFF);
                byte carry12 = (byte)((data[3] >> 1) & 0xFF);
                data[3] = (byte)((data[3] << 7) & 0xFF);
                data[3] = (byte)((data[3] | carry12) & 0xFF);
                // data[6] is rotated left by 2 and then by 4, six in total. Correct's left 4 and
                // left 6 add to 10, which is 2 mod 8, restoring the byte.
                byte carry13 = (byte)((data[6] >> 6) & 0xFF);
                data[6] = (byte)((data[6] << 2) & 0xFF);
                data[6] = (byte)((data[6] | carry13) & 0xFF);
                data[5] = (byte)((data[5] ^ 183) & 0xFF);
                byte carry14 = (byte)((data[6] >> 4) & 0xFF);
                data[6] = (byte)((data[6] << 4) & 0xFF);
                data[6] = (byte)((data[6] | carry14) & 0xFF);
                byte swap15 = data[3];
                data[3] = data[2];
                data[2] = swap15;
                data[1] = (byte)((data[1] ^ 185) & 0xFF);
                return;
            }
            // Band 16–31 touches indices 0, 1, 2, 4, 5, 11 and 15. No two steps act on the same
            // byte, so their order among themselves does not change the result.
            if (length < 32) {
                byte swap16 = data[4];
                data[4] = data[1];
                data[1] = swap16;
                // Rotating by 4 swaps the nibbles of data[0] (0xA5 becomes 0x5A) and is its own
                // inverse, so Correct repeats it.
                byte carry17 = (byte)((data[0] >> 4) & 0xFF);
                data[0] = (byte)((data[0] << 4) & 0xFF);
                data[0] = (byte)((data[0] | carry17) & 0xFF);
                data[15] = (byte)((data[15] ^ 48) & 0xFF);
                data[2] = (byte)((data[2] ^ 206) & 0xFF);
                // Swaps bits 7 and 1 of data[11]; the masks (byte)-3 and (byte)-129 are 0xFD and
                // 0x7F.
                byte bitA18 = (byte)((data[11] >> 7) & 0x1);
                byte bitB18 = (byte)((data[11] >> 1) & 0x1);
                if (bitA18 > 0) {
                    data[11] |= 0x2;
                }
                else {
                    data[11] &= unchecked((byte)-3);
                }
                if (bitB18 > 0) {
                    data[11] |= 0x80;
                }
                else {
                    data[11] &= unchecked((byte)-129);
                }
                byte bitA19 = (byte)((data[5] >> 1) & 0x1);
                byte bitB19 = (byte)((data[5] >> 2) & 0x1);
                if (bitA19 > 0) {
                    data[5] |= 0x4;
                }
                else {
                    data[5] &= unchecked((byte)-5);
                }
                if (bitB19 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                return;
            }
            // In the band of 32 and more, the exchanges 18/10, 30/7, 2/28 and 13/8 move bytes
            // between positions. Indices 7, 15 and 0 get bit swaps, and 15 also gets an XOR.
            byte swap20 = data[18];
            data[18] = data[10];
            data[10] = swap20;
            // Swaps bits 7 and 5 of data[7] before the byte is moved to index 30.
            byte bitA21 = (byte)((data[7] >> 7) & 0x1);
            byte bitB21 = (byte)((data[7] >> 5) & 0x1);
            if (bitA21 > 0) {
                data[7] |= 0x20;
            }
            else {
                data[7] &= unchecked((byte)-33);
            }
            if (bitB21 > 0) {
                data[7] |= 0x80;
            }
            else {
                data[7] &= unchecked((byte)-129);
            }
            // Index 15 is XORed with 206 before its bits 4 and 3 are swapped. Because 206 has bit
            // 3 set and bit 4 clear, the order matters: 0x00 becomes 0xCE and then 0xD6, and
            // Correct must swap the bits before the XOR to get 0x00 back.
            data[15] = (byte)((data[15] ^ 206) & 0xFF);
            byte swap22 = data[30];
            data[30] = data[7];
            data[7] = swap22;
            // Exchanging data[26] with itself changes nothing.
            byte swap23 = data[26];
            data[26] = data[26];
            data[26] = swap23;
            byte swap24 = data[2];
            data[2] = data[28];
            data[28] = swap24;
            byte bitA25 = (byte)((data[15] >> 4) & 0x1);
            byte bitB25 = (byte)((data[15] >> 3) & 0x1);
            if (bitA25 > 0) {
                data[15] |= 0x8;
            }
            else {
                data[15] &= unchecked((byte)-9);
            }
            if (bitB25 > 0) {
                data[15] |= 0x10;
            }
            else {
                data[15] &= unchecked((byte)-17);
            }
            // Swaps bits 7 and 4 of data[0]; this is the only step on index 0 in this band.
            byte bitA26 = (byte)((data[0] >> 7) & 0x1);
            byte bitB26 = (byte)((data[0] >> 4) & 0x1);
            if (bitA26 > 0) {
                data[0] |= 0x10;
            }
            else {
                data[0] &= unchecked((byte)-17);
            }
            if (bitB26 > 0) {
                data[0] |= 0x80;
            }
            else {
                data[0] &= unchecked((byte)-129);
            }
            // The data[13]/data[8] exchange is Twist's last step, so Correct performs it first.
            byte swap27 = data[13];
            data[13] = data[8];
            data[8] = swap27;
        }

        /// <summary>
        /// Undoes Twist for the same length by running each band's inverse steps from last to
        /// first. A different length may select another band and leave the data scrambled.
        /// </summary>
        public override void Correct(byte[] data, int length) {
            // Same clamp and band limits as Twist.
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            }
            if (length < 8) {
                byte bitA1 = (byte)((data[2] >> 6) & 0x1);
                byte bitB1 = (byte)((data[2] >> 5) & 0x1);
                if (bitA1 > 0) {
                    data[2] |= 0x20;
                }
                else {
                    data[2] &= unchecked((byte)-33);
                }
                if (bitB1 > 0) {
                    data[2] |= 0x40;
                }
                else {
                    data[2] &= unchecked((byte)-65);
                }
                // A left rotation by 5 undoes Twist's left rotation by 3 on data[3].
                byte carry2 = (byte)((data[3] >> 3) & 0xFF);
                data[3] = (byte)((data[3] << 5) & 0xFF);
                data[3] = (byte)((data[3] | carry2) & 0xFF);
                // A left rotation by 1 undoes the right rotation by 1 of data[0], so 0x80 returns
                // to 0x01.
                byte carry3 = (byte)((data[0] >> 7) & 0xFF);
                data[0] = (byte)((data[0] << 1) & 0xFF);
                data[0] = (byte)((data[0] | carry3) & 0xFF);
                byte bitA4 = (byte)((data[1] >> 3) & 0x1);
                byte bitB4 = (byte)((data[1] >> 2) & 0x1);
                if (bitA4 > 0) {
                    data[1] |= 0x4;
                }
                else {
                    data[1] &= unchecked((byte)-5);
                }
                if (bitB4 > 0) {
                    data[1] |= 0x8;
                }
                else {
                    data[1] &= unchecked((byte)-9);
                }
                // The left rotation by 5 restores data[1] only after its bit-3/bit-2 swap has been
                // undone; 3 plus 5 makes a full 8-bit turn.
                byte carry5 = (byte)((data[1] >> 3) & 0xFF);
                data[1] = (byte)((data[1] << 5) & 0xFF);
                data[1] = (byte)((data[1] | carry5) & 0xFF);
                byte bitA6 = (byte)((data[0] >> 7) & 0x1);
                byte bitB6 = (byte)((data[0] >> 7) & 0x1);
                if (bitA6 > 0) {
                    data[0] |= 0x80;
                }
                else {
                    data[0] &= unchecked((byte)-129);
                }
                if (bitB6 > 0) {
                    data[0] |= 0x80;
                }
                else {
                    data[0] &= unchecked((byte)-129);
                }
                byte bitA7 = (byte)((data[2] >> 1) & 0x1);
                byte bitB7 = (byte)((data[2] >> 5) & 0x1);
                if (bitA7 > 0) {
                    data[2] |= 0x20;
                }
                else {
                    data[2] &= unchecked((byte)-33);
                }
                if (bitB7 > 0) {
                    data[2] |= 0x2;
                }
                else {
                    data[2] &= unchecked((byte)-3);
                }
                byte swap8 = data[2];
                data[2] = data[2];
                data[2] = swap8;
                byte bitA9 = (byte)((data[3] >> 1) & 0x1);
                byte bitB9 = (byte)((data[3] >> 4) & 0x1);
                if (bitA9 > 0) {
                    data[3] |= 0x10;
                }
                else {
                    data[3] &= unchecked((byte)-17);
                }
                if (bitB9 > 0) {
                    data[3] |= 0x2;
                }
                else {
                    data[3] &= unchecked((byte)-3);
                }
                // Exchanging data[1] and data[3] last undoes the first step of Twist's band.
                byte swap10 = data[1];
                data[1] = data[3];
                data[3] = swap10;
                return;
            }
            if (length < 16) {
                // Undoes the 8–15 band in reverse. The XOR with 185 and the 3/2 exchange come
                // first, so that indices 2 and 3 hold the bytes Twist last left there.
                data[1] = (byte)((data[1] ^ 185) & 0xFF);
                byte swap11 = data[3];
                data[3] = data[2];
                data[2] = swap11;
                byte carry12 = (byte)((data[6] >> 4) & 0xFF);
                data[6] = (byte)((data[6] << 4) & 0xFF);
                data[6] = (byte)((data[6] | carry12) & 0xFF);
                data[5] = (byte)((data[5] ^ 183) & 0xFF);
                byte carry13 = (byte)((data[6] >> 2) & 0xFF);
                data[6] = (byte)((data[6] << 6) & 0xFF);
                data[6] = (byte)((data[6] | carry13) & 0xFF);
                // A left rotation by 1 undoes the left rotation by 7 of data[3], once the byte has
                // been moved back from index 2.
                byte carry14 = (byte)((data[3] >> 7) & 0xFF);
                data[3] = (byte)((data[3] << 1) & 0xFF);
                data[3] = (byte)((data[3] | carry14) & 0xFF);
                data[4] = (byte)((data[4] ^ 140) & 0xFF);
                byte swap15 = data[2];
                data[2] = data[5];
                data[5] = swap15;
                data[1] = (byte)((data[1] ^ 82) & 0xFF);
                return;
            }
            if (length < 32) {
                // Undoes the 16–31 band. These steps act on separate bytes, but they still run in
                // reverse like the other bands.
                byte bitA16 = (byte)((data[5] >> 1) & 0x1);
                byte bitB16 = (byte)((data[5] >> 2) & 0x1);
                if (bitA16 > 0) {
                    data[5] |= 0x4;
                }
                else {
                    data[5] &= unchecked((byte)-5);
                }
                if (bitB16 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                byte bitA17 = (byte)((data[11] >> 7) & 0x1);
                byte bitB17 = (byte)((data[11] >> 1) & 0x1);
                if (bitA17 > 0) {
                    data[11] |= 0x2;
                }
                else {
                    data[11] &= unchecked((byte)-3);
                }
                if (bitB17 > 0) {
                    data[11] |= 0x80;
                }
                else {
                    data[11] &= unchecked((byte)-129);
                }
                data[2] = (byte)((data[2] ^ 206) & 0xFF);
                data[15] = (byte)((data[15] ^ 48) & 0xFF);
                // Nibble swap again: rotating data[0] by 4 twice gives back the original byte.
                byte carry18 = (byte)((data[0] >> 4) & 0xFF);
                data[0] = (byte)((data[0] << 4) & 0xFF);
                data[0] = (byte)((data[0] | carry18) & 0xFF);
                byte swap19 = data[4];
                data[4] = data[1];
                data[1] = swap19;
                return;
            }
            // Undoes the 32-and-up band, from Twist's last exchange back to its first.
            byte swap20 = data[13];
            data[13] = data[8];
            data[8] = swap20;
            byte bitA21 = (byte)((data[0] >> 7) & 0x1);
            byte bitB21 = (byte)((data[0] >> 4) & 0x1);
            if (bitA21 > 0) {
                data[0] |= 0x10;
            }
            else {
                data[0] &= unchecked((byte)-17);
            }
            if (bitB21 > 0) {
                data[0] |= 0x80;
            }
            else {
                data[0] &= unchecked((byte)-129);
            }
            byte bitA22 = (byte)((data[15] >> 4) & 0x1);
            byte bitB22 = (byte)((data[15] >> 3) & 0x1);
            if (bitA22 > 0) {
                data[15] |= 0x8;
            }
            else {
                data[15] &= unchecked((byte)-9);
            }
            if (bitB22 > 0) {
                data[15] |= 0x10;
            }
            else {
                data[15] &= unchecked((byte)-17);
            }
            byte swap23 = data[2];
            data[2] = data[28];
            data[28] = swap23;
            byte swap24 = data[26];
            data[26] = data[26];
            data[26] = swap24;
            // Moves the byte back from index 30 to 7 before its bit-7/bit-5 swap is undone below.
            byte swap25 = data[30];
            data[30] = data[7];
            data[7] = swap25;
            // The XOR with 206 comes after the bit-4/bit-3 swap of data[15] has been undone,
            // reversing Twist's order.
            data[15] = (byte)((data[15] ^ 206) & 0xFF);
            byte bitA26 = (byte)((data[7] >> 7) & 0x1);
            byte bitB26 = (byte)((data[7] >> 5) & 0x1);
            if (bitA26 > 0) {
                data[7] |= 0x20;
            }
            else {
                data[7] &= unchecked((byte)-33);
            }
            if (bitB26 > 0) {
                data[7] |= 0x80;
            }
            else {
                data[7] &= unchecked((byte)-129);
            }
            // Exchanging data[18] and data[10] last undoes Twist's first step in this band.
            byte swap27 = data[18];
            data[18] = data[10];
            data[10] = swap27;
        }
    }
}
