/*
 * Scrambles a packet buffer in place and restores it. Twist and Correct both clamp the length to
 * the array and leave buffers shorter than 4 bytes untouched. Otherwise they pick one of four
 * fixed step lists by size band: 4–7, 8–15, 16–31, or 32 and up. Each step is a byte exchange, a
 * bit rotation, a swap of two bits inside one byte, or an XOR with a constant, and each can be
 * undone; Correct applies the inverse of every step of the same band in reverse order. The two
 * methods cancel only when given the same effective length, and every band indexes only below its
 * own lower bound, so no branch reads past the clamped array.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Declares no fields of its own; both methods change only the array passed in.
    /// </summary>
    public class PacketTwister_95800354_045 : PacketTwister
    {
        public PacketTwister_95800354_045() { }

        /// <summary>
        /// Scrambles data in place. The length selects the band rather than bounding the span
        /// changed: with length 40, only the bytes at 0, 3, 12, 16, 17 and 28 change, and the rest
        /// of the buffer keeps its values.
        /// </summary>
        public override void Twist(byte[] data, int length) {
            // A length larger than the array picks the band for the array's own size. A negative
            // or small length falls under 4 and returns with nothing changed, and a null array
            // throws here.
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            } 
            length = Math.Min(data.Length, length);
            // Band 4–7 touches only indices 0 to 3.
            if (length < 8) {
                // Rotates data[0] left by 5: the top three bits (>> 3) wrap into the low three.
                // Example 0x81: (0x81 << 5) & 0xFF is 0x20 and 0x81 >> 3 is 0x10, giving 0x30. The
                // & 0xFF drops what the int shift pushed past bit 7.
                byte carry1 = (byte)((data[0] >> 3) & 0xFF);
                data[0] = (byte)((data[0] << 5) & 0xFF);
                data[0] = (byte)((data[0] | carry1) & 0xFF);
                // Rotates data[2] left by 2; Correct undoes this with a left rotation by 6.
                byte carry2 = (byte)((data[2] >> 6) & 0xFF);
                data[2] = (byte)((data[2] << 2) & 0xFF);
                data[2] = (byte)((data[2] | carry2) & 0xFF);
                // Swaps bits 1 and 7 of data[2]. Both bits are read before either is written, so
                // each value lands in the other's place: 0x02 becomes 0x80. The masks
                // unchecked((byte)-129) and (byte)-3 are 0x7F and 0xFD, each clearing one bit.
                byte bitA3 = (byte)((data[2] >> 1) & 0x1);
                byte bitB3 = (byte)((data[2] >> 7) & 0x1);
                if (bitA3 > 0) {
                    data[2] |= 0x80;
                }
                else {
                    data[2] &= unchecked((byte)-129);
                }
                if (bitB3 > 0) {
                    data[2] |= 0x2;
                }
                else {
                    data[2] &= unchecked((byte)-3);
                }
                // Same two-bit swap on data[3], for bits 5 and 1; a two-bit swap is its own
                // inverse, so Correct repeats it.
                byte bitA4 = (byte)((data[3] >> 5) & 0x1);
                byte bitB4 = (byte)((data[3] >> 1) & 0x1);
                if (bitA4 > 0) {
                    data[3] |= 0x2;
                }
                else {
                    data[3] &= unchecked((byte)-3);
                }
                if (bitB4 > 0) {
                    data[3] |= 0x20;
                }
                else {
                    data[3] &= unchecked((byte)-33);
                }
                // The data[0]/data[3] exchange runs last, so Correct must exchange them back
                // first, before it undoes the per-byte steps at those indices.
                byte swap5 = data[3];
                data[3] = data[0];
                data[0] = swap5;
                return;
            }
            // Band 8–15 touches only indices 0 to 7. Order matters because bytes change places:
            // the byte first at 1 moves to 7 and then to 5, while the byte first at 5 moves to 7
            // before the XOR and rotation there.
            if (length < 16) {
                byte swap6 = data[1];
                data[1] = data[7];
                data[7] = swap6;
                byte swap7 = data[2];
                data[2] = data[3];
                data[3] = swap7;
                // Swaps bits 4 and 7 of data[5] before that byte moves to index 7.
                byte bitA8 = (byte)((data[5] >> 4) & 0x1);
                byte bitB8 = (byte)((data[5] >> 7) & 0x1);
                if (bitA8 > 0) {
                    data[5] |= 0x80;
                }
                else {
                    data[5] &= unchecked((byte)-129);
                }
                if (bitB8 > 0) {
                    data[5] |= 0x10;
                }
                else {
                    data[5] &= unchecked((byte)-17);
                }
                // Rotates data[3] left by 5; after the earlier exchange it holds the byte that
                // began at index 2.
                byte carry9 = (byte)((data[3] >> 3) & 0xFF);
                data[3] = (byte)((data[3] << 5) & 0xFF);
                data[3] = (byte)((data[3] | carry9) & 0xFF);
                byte swap10 = data[7];
                data[7] = data[5];
                data[5] = swap10;
                byte carry11 = (byte)((data[4] >> 3) & 0xFF);
                data[4] = (byte)((data[4] << 5) & 0xFF);
                data[4] = (byte)((data[4] | carry11) & 0xFF);
                // An XOR with 242 is its own inverse, so Correct uses the same constant. Correct
                // must apply it after undoing the later rotation at index 7, because the two steps
                // do not commute.
                data[7] = (byte)((data[7] ^ 242) & 0xFF);
                // data[1] is rotated left by 2 here and again below, 4 in total; Correct rotates
                // it left by 6 twice.
                byte carry12 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)((data[1] << 2) & 0xFF);
                data[1] = (byte)((data[1] | carry12) & 0xFF);
                // Both reads take bit 1, so this writes bit 1 back onto itself and data[5] keeps
                // its value.
                byte bitA13 = (byte)((data[5] >> 1) & 0x1);
                byte bitB13 = (byte)((data[5] >> 1) & 0x1);
                if (bitA13 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                if (bitB13 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                // Rotates data[7] left by 5 after the XOR. For example, a 0x00 byte becomes 0xF2
                // and then 0x5E.
                byte carry14 = (byte)((data[7] >> 3) & 0xFF);
                data[7] = (byte)((data[7] << 5) & 0xFF);
                data[7] = (byte)((data[7] | carry14) & 0xFF);
                // No later step touches index 2, so this XOR with 218 is the last change to that
                // byte.
                data[2] = (byte)((data[2] ^ 218) & 0xFF);
                byte carry15 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)((data[1] << 2) & 0xFF);
                data[1] = (byte)((data[1] | carry15) & 0xFF);
                return;
            }
            // Band 16–31 touches only indices 2, 5, 8, 9, 12 and 14.
            if (length < 32) {
                // data[9] is rotated left by 1, then has bits 1 and 2 swapped, then is XORed with
                // 52. Correct undoes these three in the opposite order and ends with a left
                // rotation by 7.
                byte carry16 = (byte)((data[9] >> 7) & 0xFF);
                data[9] = (byte)((data[9] << 1) & 0xFF);
                data[9] = (byte)((data[9] | carry16) & 0xFF);
                byte bitA17 = (byte)((data[9] >> 1) & 0x1);
                byte bitB17 = (byte)((data[9] >> 2) & 0x1);
                if (bitA17 > 0) {
                    data[9] |= 0x4;
                }
                else {
                    data[9] &= unchecked((byte)-5);
                }
                if (bitB17 > 0) {
                    data[9] |= 0x2;
                }
                else {
                    data[9] &= unchecked((byte)-3);
                }
                // Exchanges data[12] with data[5], then data[2] with data[8]; the bit-6/bit-5 swap
                // that follows acts on the byte that came from index 2.
                byte swap18 = data[12];
                data[12] = data[5];
                data[5] = swap18;
                data[9] = (byte)((data[9] ^ 52) & 0xFF);
                byte swap19 = data[2];
                data[2] = data[8];
                data[8] = swap19;
                data[14] = (byte)((data[14] ^ 105) & 0xFF);
                byte bitA20 = (byte)((data[8] >> 6) & 0x1);
                byte bitB20 = (byte)((data[8] >> 5) & 0x1);
                if (bitA20 > 0) {
                    data[8] |= 0x20;
                }
                else {
                    data[8] &= unchecked((byte)-33);
                }
                if (bitB20 > 0) {
                    data[8] |= 0x40;
                }
                else {
                    data[8] &= unchecked((byte)-65);
                }
                return;
            }
            // Band of 32 and more changes only indices 0, 3, 12, 16, 17 and 28.
            data[0] = (byte)((data[0] ^ 151) & 0xFF);
            // Swaps bits 5 and 7 of data[12] while the byte is still at index 12; the final
            // exchange moves it to 17.
            byte bitA21 = (byte)((data[12] >> 5) & 0x1);
            byte bitB21 = (byte)((data[12] >> 7) & 0x1);
            if (bitA21 > 0) {
                data[12] |= 0x80;
            }
            else {
                data[12] &= unchecked((byte)-129);
            }
            if (bitB21 > 0) {
                data[12] |= 0x20;
            }
            else {
                data[12] &= unchecked((byte)-33);
            }
            // Rotates data[28] left by 2 before swapping its bits 6 and 3. These two steps do not
            // commute, so Correct swaps the bits first and then rotates left by 6.
            byte carry22 = (byte)((data[28] >> 6) & 0xFF);
            data[28] = (byte)((data[28] << 2) & 0xFF);
            data[28] = (byte)((data[28] | carry22) & 0xFF);
            // The two rotations of data[3], left 4 and then left 1, amount to a left rotation by
            // 5, so 0x81 ends as 0x30.
            byte carry23 = (byte)((data[3] >> 4) & 0xFF);
            data[3] = (byte)((data[3] << 4) & 0xFF);
            data[3] = (byte)((data[3] | carry23) & 0xFF);
            byte carry24 = (byte)((data[3] >> 7) & 0xFF);
            data[3] = (byte)((data[3] << 1) & 0xFF);
            data[3] = (byte)((data[3] | carry24) & 0xFF);
            // Likewise, data[16] is rotated left 3 and then left 2, five in all. Correct's left 6
            // and then left 5 add to 11, which is 3 mod 8 and restores the byte.
            byte carry25 = (byte)((data[16] >> 5) & 0xFF);
            data[16] = (byte)((data[16] << 3) & 0xFF);
            data[16] = (byte)((data[16] | carry25) & 0xFF);
            byte carry26 = (byte)((data[16] >> 6) & 0xFF);
            data[16] = (byte)((data[16] << 2) & 0xFF);
            data[16] = (byte)((data[16] | carry26) & 0xFF);
            byte bitA27 = (byte)((data[28] >> 6) & 0x1);
            byte bitB27 = (byte)((data[28] >> 3) & 0x1);
            if (bitA27 > 0) {
                data[28] |= 0x8;
            }
            else {
                data[28] &= unchecked((byte)-9);
            }
            if (bitB27 > 0) {
                data[28] |= 0x40;
            }
            else {
                data[28] &= unchecked((byte)-65);
            }
            // The data[12]/data[17] exchange is the last step, so Correct performs it first.
            byte swap28 = data[12];
            data[12] = data[17];
            data[17] = swap28;
        }

        /// <summary>
        /// Restores a buffer scrambled by Twist with the same length by running each band's inverse
        /// steps in reverse order. Exchanges, two-bit swaps and XORs are their own inverses, and a
        /// left rotation by n is undone by a left rotation by 8 − n.
        /// </summary>
        public override void Correct(byte[] data, int length) {
            // Same clamp and thresholds as Twist, so a matching length reaches the matching band.
            // A different length can land in another band and leave the bytes scrambled.
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            }
            if (length < 8) {
                // Exchanges data[3] and data[0] first, so that later steps find each byte at the
                // index Twist last used for it.
                byte swap1 = data[3];
                data[3] = data[0];
                data[0] = swap1;
                byte bitA2 = (byte)((data[3] >> 5) & 0x1);
                byte bitB2 = (byte)((data[3] >> 1) & 0x1);
                if (bitA2 > 0) {
                    data[3] |= 0x2;
                }
                else {
                    data[3] &= unchecked((byte)-3);
                }
                if (bitB2 > 0) {
                    data[3] |= 0x20;
                }
                else {
                    data[3] &= unchecked((byte)-33);
                }
                byte bitA3 = (byte)((data[2] >> 1) & 0x1);
                byte bitB3 = (byte)((data[2] >> 7) & 0x1);
                if (bitA3 > 0) {
                    data[2] |= 0x80;
                }
                else {
                    data[2] &= unchecked((byte)-129);
                }
                if (bitB3 > 0) {
                    data[2] |= 0x2;
                }
                else {
                    data[2] &= unchecked((byte)-3);
                }
                // A left rotation by 6 undoes Twist's left rotation by 2. Example: 0x0C had become
                // 0x30, and now (0x30 << 6) & 0xFF is 0x00 and 0x30 >> 2 is 0x0C.
                byte carry4 = (byte)((data[2] >> 2) & 0xFF);
                data[2] = (byte)((data[2] << 6) & 0xFF);
                data[2] = (byte)((data[2] | carry4) & 0xFF);
                // A left rotation by 3 undoes the left rotation by 5, so 0x30 returns to 0x81.
                byte carry5 = (byte)((data[0] >> 5) & 0xFF);
                data[0] = (byte)((data[0] << 3) & 0xFF);
                data[0] = (byte)((data[0] | carry5) & 0xFF);
                return;
            }
            if (length < 16) {
                // Undoes the second left rotation by 2 of data[1]; the first is undone a few steps
                // later.
                byte carry6 = (byte)((data[1] >> 2) & 0xFF);
                data[1] = (byte)((data[1] << 6) & 0xFF);
                data[1] = (byte)((data[1] | carry6) & 0xFF);
                data[2] = (byte)((data[2] ^ 218) & 0xFF);
                byte carry7 = (byte)((data[7] >> 5) & 0xFF);
                data[7] = (byte)((data[7] << 3) & 0xFF);
                data[7] = (byte)((data[7] | carry7) & 0xFF);
                // As in Twist, both reads take bit 1, so data[5] is unchanged.
                byte bitA8 = (byte)((data[5] >> 1) & 0x1);
                byte bitB8 = (byte)((data[5] >> 1) & 0x1);
                if (bitA8 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                if (bitB8 > 0) {
                    data[5] |= 0x2;
                }
                else {
                    data[5] &= unchecked((byte)-3);
                }
                byte carry9 = (byte)((data[1] >> 2) & 0xFF);
                data[1] = (byte)((data[1] << 6) & 0xFF);
                data[1] = (byte)((data[1] | carry9) & 0xFF);
                data[7] = (byte)((data[7] ^ 242) & 0xFF);
                byte carry10 = (byte)((data[4] >> 5) & 0xFF);
                data[4] = (byte)((data[4] << 3) & 0xFF);
                data[4] = (byte)((data[4] | carry10) & 0xFF);
                // Moves the byte at 5 back to 7 and the byte at 7 back to 5, before the bit swap
                // at index 5 is undone.
                byte swap11 = data[7];
                data[7] = data[5];
                data[5] = swap11;
                byte carry12 = (byte)((data[3] >> 5) & 0xFF);
                data[3] = (byte)((data[3] << 3) & 0xFF);
                data[3] = (byte)((data[3] | carry12) & 0xFF);
                byte bitA13 = (byte)((data[5] >> 4) & 0x1);
                byte bitB13 = (byte)((data[5] >> 7) & 0x1);
                if (bitA13 > 0) {
                    data[5] |= 0x80;
                }
                else {
                    data[5] &= unchecked((byte)-129);
                }
                if (bitB13 > 0) {
                    data[5] |= 0x10;
                }
                else {
                    data[5] &= unchecked((byte)-17);
                }
                // The last two exchanges restore the index pairs 2/3 and 1/7 that Twist exchanged
                // first.
                byte swap14 = data[2];
                data[2] = data[3];
                data[3] = swap14;
                byte swap15 = data[1];
                data[1] = data[7];
                data[7] = swap15;
                return;
            }
            if (length < 32) {
                // Undoes the 16–31 band from its last step back to its first.
                byte bitA16 = (byte)((data[8] >> 6) & 0x1);
                byte bitB16 = (byte)((data[8] >> 5) & 0x1);
                if (bitA16 > 0) {
                    data[8] |= 0x20;
                }
                else {
                    data[8] &= unchecked((byte)-33);
                }
                if (bitB16 > 0) {
                    data[8] |= 0x40;
                }
                else {
                    data[8] &= unchecked((byte)-65);
                }
                data[14] = (byte)((data[14] ^ 105) & 0xFF);
                byte swap17 = data[2];
                data[2] = data[8];
                data[8] = swap17;
                data[9] = (byte)((data[9] ^ 52) & 0xFF);
                byte swap18 = data[12];
                data[12] = data[5];
                data[5] = swap18;
                byte bitA19 = (byte)((data[9] >> 1) & 0x1);
                byte bitB19 = (byte)((data[9] >> 2) & 0x1);
                if (bitA19 > 0) {
                    data[9] |= 0x4;
                }
                else {
                    data[9] &= unchecked((byte)-5);
                }
                if (bitB19 > 0) {
                    data[9] |= 0x2;
                }
                else {
                    data[9] &= unchecked((byte)-3);
                }
                // A left rotation by 7 equals a right rotation by 1, undoing Twist's first step on
                // data[9].
                byte carry20 = (byte)((data[9] >> 1) & 0xFF);
                data[9] = (byte)((data[9] << 7) & 0xFF);
                data[9] = (byte)((data[9] | carry20) & 0xFF);
                return;
            }
            // The data[12]/data[17] exchange comes first, so that the bit swap at 12 further down
            // acts on the byte Twist changed there.
            byte swap21 = data[12];
            data[12] = data[17];
            data[17] = swap21;
            byte bitA22 = (byte)((data[28] >> 6) & 0x1);
            byte bitB22 = (byte)((data[28] >> 3) & 0x1);
            if (bitA22 > 0) {
                data[28] |= 0x8;
            }
            else {
                data[28] &= unchecked((byte)-9);
            }
            if (bitB22 > 0) {
                data[28] |= 0x40;
            }
            else {
                data[28] &= unchecked((byte)-65);
            }
            // Left 6 and then left 5 on data[16] undo Twist's left 2 and left 3, starting with the
            // later one.
            byte carry23 = (byte)((data[16] >> 2) & 0xFF);
            data[16] = (byte)((data[16] << 6) & 0xFF);
            data[16] = (byte)((data[16] | carry23) & 0xFF);
            byte carry24 = (byte)((data[16] >> 3) & 0xFF);
            data[16] = (byte)((data[16] << 5) & 0xFF);
            data[16] = (byte)((data[16] | carry24) & 0xFF);
            // Left 7 and then left 4 on data[3] undo Twist's left 1 and then its left 4.
            byte carry25 = (byte)((data[3] >> 1) & 0xFF);
            data[3] = (byte)((data[3] << 7) & 0xFF);
            data[3] = (byte)((data[3] | carry25) & 0xFF);
            byte carry26 = (byte)((data[3] >> 4) & 0xFF);
            data[3] = (byte)((data[3] << 4) & 0xFF);
            data[3] = (byte)((data[3] | carry26) & 0xFF);
            // data[28] is rotated left by 6 only after its bit-6/bit-3 swap is undone, reversing
            // Twist's rotate-then-swap order.
            byte carry27 = (byte)((data[28] >> 2) & 0xFF);
            data[28] = (byte)((data[28] << 6) & 0xFF);
            data[28] = (byte)((data[28] | carry27) & 0xFF);
            byte bitA28 = (byte)((data[12] >> 5) & 0x1);
            byte bitB28 = (byte)((data[12] >> 7) & 0x1);
            if (bitA28 > 0) {
                data[12] |= 0x80;
            }
            else {
                data[12] &= unchecked((byte)-129);
            }
            if (bitB28 > 0) {
                data[12] |= 0x20;
            }
            else {
                data[12] &= unchecked((byte)-33);
            }
            // The XOR with 151 comes last because it was Twist's first step.
            data[0] = (byte)((data[0] ^ 151) & 0xFF);
        }
    }
}
