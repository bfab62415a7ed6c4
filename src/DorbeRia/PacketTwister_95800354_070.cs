/*
 * Scrambles a packet buffer in place, and restores it, choosing one of four fixed step sequences
 * by length: 4–7, 8–15, 16–31, or 32 and more; shorter input is left alone. Each sequence combines
 * bit rotations, bit swaps, byte swaps and constant XORs at fixed indices, each index below that
 * band's lower bound. Correct runs the chosen band's steps in reverse order with rotations turned
 * the other way, so it restores what Twist changed when given the same length. Both methods clamp
 * length to data.Length before choosing.
 */
using UnityEngine;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields. Both overrides change the caller's array in place.
    /// </summary>
    public class PacketTwister_95800354_070 : PacketTwister
    {
        /// <summary>
        /// Runs exactly one band, chosen from the clamped length, and leaves every byte outside
        /// that band's fixed indices as it was.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Ensure we don't exceed the data length
            length = Mathf.Min(data.Length, length);
            // Negative lengths and lengths 0–3 change nothing. This also keeps the 4–7 band's
            // reads of index 3 inside the array.
            if (length < 4) return; // Need at least 4 bytes for shifts

            // Adjust length if it exceeds the data array bounds
            length = Mathf.Min(data.Length, length);

            // Band for 4–7 bytes: it touches bytes 1, 2 and 3. Bits 2 and 7 of byte 1 are swapped
            // before that byte moves to index 3, so the later swap of bits 1 and 6 also acts on
            // the old byte 1.
            if (length < 8)
            {
                // Specific twist for length less than 8
                byte b1 = (byte)((data[1] >> 7) & 1);
                byte b5 = (byte)((data[1] >> 2) & 1);
                if (b1 > 0) data[1] |= (byte)0b00000100;
                else data[1] &= unchecked((byte)~0b00000100);
                if (b5 > 0) data[1] |= (byte)0b10000000;
                else data[1] &= unchecked((byte)~0b10000000);
                byte temp = data[3];
                data[3] = data[1];
                data[1] = temp;
                // XOR with 0x0A is self-inverse, so Correct reuses the same constant.
                data[2] = (byte)((int)(data[2]) ^ 0x0A);
                byte swap3bit1 = (byte)((data[3] >> 1) & 1);
                byte swap3bit6 = (byte)((data[3] >> 6) & 1);
                if (swap3bit1 > 0) data[3] |= (byte)0b01000000;
                else data[3] &= unchecked((byte)~0b01000000);
                if (swap3bit6 > 0) data[3] |= (byte)0b00000010;
                else data[3] &= unchecked((byte)~0b00000010);
                return;
            }

            // Band for 8–15 bytes: it touches bytes 0 and 3–7.
            if (length < 16)
            {
                // Specific twist for length less than 16
                byte b3 = (byte)((data[3] >> 3) & 0xFF);
                data[3] = (byte)((data[3] << 5) & 0xFF);
                data[3] = (byte)((data[3] | b3) & 0xFF);
                data[4] = (byte)((int)(data[4]) ^ 0xAB);
                byte b0 = (byte)((data[0] >> 6) & 0xFF);
                data[0] = (byte)((data[0] << 2) & 0xFF);
                data[0] = (byte)((data[0] | b0) & 0xFF);
                byte b6 = (byte)((data[6] >> 5) & 0xFF);
                data[6] = (byte)((data[6] << 3) & 0xFF);
                data[6] = (byte)((data[6] | b6) & 0xFF);
                // The 3↔0 and 7↔4 swaps move the rotated byte 3 to index 0, and the 0xAB-XORed
                // byte 4 to index 7.
                byte temp = data[3];
                data[3] = data[0];
                data[0] = temp;
                byte temp1 = data[7];
                data[7] = data[4];
                data[4] = temp1;
                byte sb6 = (byte)((data[6] >> 7) & 1);
                byte sb3 = (byte)((data[6] >> 3) & 1);
                if (sb6 > 0) data[6] |= (byte)0b00001000;
                else data[6] &= unchecked((byte)~0b00001000);
                if (sb3 > 0) data[6] |= (byte)0b10000000;
                else data[6] &= unchecked((byte)~0b10000000);
                byte temp2 = data[5];
                data[5] = data[5];
                data[5] = temp2;
                // After the 7↔4 swap, this XOR lands on the byte that started at index 7. The
                // original byte 4 carries only the 0xAB XOR.
                data[4] = (byte)((int)(data[4]) ^ 0x60);
                // Swaps bits 1 and 2 of byte 6. For example, 0x02 becomes 0x04. Bits 3 and 7 were
                // swapped above, so the two swaps affect disjoint bits.
                byte sb1 = (byte)((data[6] >> 1) & 1);
                byte sb2 = (byte)((data[6] >> 2) & 1);
                if (sb1 > 0) data[6] |= (byte)0b00000100;
                else data[6] &= unchecked((byte)~0b00000100);
                if (sb2 > 0) data[6] |= (byte)0b00000010;
                else data[6] &= unchecked((byte)~0b00000010);
                return;
            }

            // Band for 16–31 bytes: it touches bytes 2, 7, 9, 11 and 13.
            if (length < 32)
            {
                // Specific twist for length less than 32
                byte b2 = (byte)((data[2] >> 6) & 0xFF);
                data[2] = (byte)((data[2] << 2) & 0xFF);
                data[2] = (byte)((data[2] | b2) & 0xFF);
                byte b111 = (byte)((data[11] >> 3) & 1);
                byte b211 = (byte)((data[11] >> 2) & 1);
                if (b111 > 0) data[11] |= (byte)0b00000100;
                else data[11] &= unchecked((byte)~0b00000100);
                if (b211 > 0) data[11] |= (byte)0b00001000;
                else data[11] &= unchecked((byte)~0b00001000);
                byte temp4 = data[13];
                data[13] = data[9];
                data[9] = temp4;
                // The bit swap on byte 11 runs before this swap, so index 7 receives the old byte
                // 11 with bits 2 and 3 exchanged. That value is then rotated left 6 (right 2).
                byte temp5 = data[7];
                data[7] = data[11];
                data[11] = temp5;
                byte b7 = (byte)((data[7] >> 2) & 0xFF);
                data[7] = (byte)((data[7] << 6) & 0xFF);
                data[7] = (byte)((data[7] | b7) & 0xFF);
                return;
            }

            // Specific twist for length of 32 or more
            byte bw8 = (byte)((data[8] >> 6) & 1);
            byte bw2 = (byte)((data[8] >> 2) & 1);
            if (bw8 > 0) data[8] |= (byte)0b00000100;
            else data[8] &= unchecked((byte)~0b00000100);
            if (bw2 > 0) data[8] |= (byte)0b01000000;
            else data[8] &= unchecked((byte)~0b01000000);
            data[19] = (byte)((int)(data[19]) ^ 0xE5);
            // Bytes 27 and 10 are each rotated left 5. Correct rotates them left 3 to bring them
            // back.
            byte bw27 = (byte)((data[27] >> 3) & 0xFF);
            data[27] = (byte)((data[27] << 5) & 0xFF);
            data[27] = (byte)((data[27] | bw27) & 0xFF);
            byte bw10 = (byte)((data[10] >> 3) & 0xFF);
            data[10] = (byte)((data[10] << 5) & 0xFF);
            data[10] = (byte)((data[10] | bw10) & 0xFF);
        }

        /// <summary>
        /// Restores a packet scrambled by the matching Twist by running that band's steps in
        /// reverse. Length is clamped to data.Length, as in Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // The band is chosen again from the clamped length, so Correct needs the same
            // effective length Twist used. A length in a different band runs that band's steps
            // instead.
            length = Mathf.Min(data.Length, length);
            if (length < 4) return; // Need at least 4 bytes for shifts

            // Reverses the 4–7 band. Byte 3's bit swap is undone while it still holds the old byte
            // 1, then the XOR and the 3↔1 swap are undone, and finally byte 1's bit swap.
            if (length < 8)
            {
                // Reverse specific twisting process for length less than 8
                byte sb3 = (byte)((data[3] >> 1) & 1);
                byte sb2 = (byte)((data[3] >> 6) & 1);
                if (sb3 > 0) data[3] |= (byte)0b01000000;
                else data[3] &= unchecked((byte)~0b01000000);
                if (sb2 > 0) data[3] |= (byte)0b00000010;
                else data[3] &= unchecked((byte)~0b00000010);
                data[2] = (byte)((int)(data[2]) ^ 0x0A);
                byte temp = data[3];
                data[3] = data[1];
                data[1] = temp;
                byte b1 = (byte)((data[1] >> 7) & 1);
                byte b5 = (byte)((data[1] >> 2) & 1);
                if (b1 > 0) data[1] |= (byte)0b00000100;
                else data[1] &= unchecked((byte)~0b00000100);
                if (b5 > 0) data[1] |= (byte)0b10000000;
                else data[1] &= unchecked((byte)~0b10000000);
                return;
            }

            // Reverses the 8–15 band from its last step. The 0x60 XOR is undone before the 7↔4
            // swap is reversed, so it hits the same byte Twist XORed.
            if (length < 16)
            {
                // Reverse specific twisting process for length less than 16
                byte sb1 = (byte)((data[6] >> 1) & 1);
                byte sb2 = (byte)((data[6] >> 2) & 1);
                if (sb1 > 0) data[6] |= (byte)0b00000100;
                else data[6] &= unchecked((byte)~0b00000100);
                if (sb2 > 0) data[6] |= (byte)0b00000010;
                else data[6] &= unchecked((byte)~0b00000010);
                data[4] = (byte)((int)(data[4]) ^ 0x60);
                byte temp2 = data[5];
                data[5] = data[5];
                data[5] = temp2;
                byte sb6 = (byte)((data[6] >> 7) & 1);
                byte sb3 = (byte)((data[6] >> 3) & 1);
                if (sb6 > 0) data[6] |= (byte)0b00001000;
                else data[6] &= unchecked((byte)~0b00001000);
                if (sb3 > 0) data[6] |= (byte)0b10000000;
                else data[6] &= unchecked((byte)~0b10000000);
                byte temp1 = data[7];
                data[7] = data[4];
                data[4] = temp1;
                byte temp = data[3];
                data[3] = data[0];
                data[0] = temp;
                // Left 5 on byte 6 and left 6 on byte 0 cancel Twist's left 3 and left 2. They run
                // after the 3↔0 swap is undone, so each lands on the byte Twist rotated.
                byte b6 = (byte)((data[6] >> 3) & 0xFF);
                data[6] = (byte)((data[6] << 5) & 0xFF);
                data[6] = (byte)((data[6] | b6) & 0xFF);
                byte b0 = (byte)((data[0] >> 2) & 0xFF);
                data[0] = (byte)((data[0] << 6) & 0xFF);
                data[0] = (byte)((data[0] | b0) & 0xFF);
                data[4] = (byte)((int)(data[4]) ^ 0xAB);
                byte b3 = (byte)((data[3] >> 5) & 0xFF);
                data[3] = (byte)((data[3] << 3) & 0xFF);
                data[3] = (byte)((data[3] | b3) & 0xFF);
                return;
            }

            if (length < 32)
            {
                // Reverse specific twisting process for length less than 32
                byte b7 = (byte)((data[7] >> 6) & 0xFF);
                data[7] = (byte)((data[7] << 2) & 0xFF);
                data[7] = (byte)((data[7] | b7) & 0xFF);
                byte temp5 = data[7];
                data[7] = data[11];
                data[11] = temp5;
                byte temp4 = data[13];
                data[13] = data[9];
                data[9] = temp4;
                byte b111 = (byte)((data[11] >> 3) & 1);
                byte b211 = (byte)((data[11] >> 2) & 1);
                if (b111 > 0) data[11] |= (byte)0b00000100;
                else data[11] &= unchecked((byte)~0b00000100);
                if (b211 > 0) data[11] |= (byte)0b00001000;
                else data[11] &= unchecked((byte)~0b00001000);
                byte b2 = (byte)((data[2] >> 2) & 0xFF);
                data[2] = (byte)((data[2] << 6) & 0xFF);
                data[2] = (byte)((data[2] | b2) & 0xFF);
                return;
            }

            // Reverse twist for length of 32 or more
            byte bw10 = (byte)((data[10] >> 5) & 0xFF);
            data[10] = (byte)((data[10] << 3) & 0xFF);
            data[10] = (byte)((data[10] | bw10) & 0xFF);
            byte bw27 = (byte)((data[27] >> 5) & 0xFF);
            data[27] = (byte)((data[27] << 3) & 0xFF);
            data[27] = (byte)((data[27] | bw27) & 0xFF);
            data[19] = (byte)((int)(data[19]) ^ 0xE5);
            byte bw8 = (byte)((data[8] >> 6) & 1);
            byte bw2 = (byte)((data[8] >> 2) & 1);
            if (bw8 > 0) data[8] |= (byte)0b00000100;
            else data[8] &= unchecked((byte)~0b00000100);
            if (bw2 > 0) data[8] |= (byte)0b01000000;
            else data[8] &= unchecked((byte)~0b01000000);
        }
    }
}
