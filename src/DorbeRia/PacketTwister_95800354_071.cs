/*
 * Scrambles a packet buffer in place, and restores it, with one fixed step sequence per length
 * band: 4–7, 8–15, 16–31, and 32 or more; shorter input is untouched. The steps are bit rotations,
 * bit swaps, byte swaps and constant XORs on fixed indices, each below the band's lower bound.
 * Correct replays the chosen band in reverse order with each rotation turned the other way, so
 * with the same length it restores Twist's changes. Both methods clamp length to data.Length
 * before picking a band.
 */
using UnityEngine;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields, so calls share no state. Both overrides change the given array in place.
    /// </summary>
    public class PacketTwister_95800354_071 : PacketTwister
    {
        /// <summary>
        /// Runs the one band selected by the clamped length and returns. Only that band's fixed
        /// indices can change.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Ensure we don't exceed the data length
            length = Mathf.Min(data.Length, length);
            // Negative lengths and lengths 0–3 leave the array unchanged. This also keeps the 4–7
            // band's reads of indices 0–2 inside the array.
            if (length < 4) return; // Need at least 4 bytes for shifts

            // Adjust length if it exceeds the data array bounds
            length = Mathf.Min(data.Length, length);

            // Band for 4–7 bytes: it swaps bits 1 and 7 of byte 2, XORs byte 0 with 0xBC and XORs
            // byte 1 with 0x93.
            if (length < 8)
            {
                // Specific twist for length < 8
                byte bit11 = (byte)((data[2] >> 7) & 1);
                byte bit14 = (byte)((data[2] >> 1) & 1);
                if (bit11 > 0) data[2] |= (byte)0b00000010;
                else data[2] &= unchecked((byte)~0b00000010);
                if (bit14 > 0) data[2] |= (byte)0b10000000;
                else data[2] &= unchecked((byte)~0b10000000);
                data[0] = (byte)((int)(data[0]) ^ 0xBC);
                byte temp = data[2];
                data[2] = data[2];
                data[2] = temp;
                data[1] = (byte)((int)(data[1]) ^ 0x93);
                byte d2bit1 = (byte)((data[0] >> 1) & 1);
                byte d2bit6 = (byte)((data[0] >> 1) & 1);
                if (d2bit1 > 0) data[0] |= (byte)0b00000010;
                else data[0] &= unchecked((byte)~0b00000010);
                if (d2bit6 > 0) data[0] |= (byte)0b00000010;
                else data[0] &= unchecked((byte)~0b00000010);
                return;
            }

            // Band for 8–15 bytes: it touches bytes 1, 3, 5, 6 and 7.
            if (length < 16)
            {
                // Specific twist for length < 16
                byte b5 = (byte)((data[5] >> 3) & 0xFF);
                data[5] = (byte)((data[5] << 5) & 0xFF);
                data[5] = (byte)((data[5] | b5) & 0xFF);
                byte b3 = (byte)((data[3] >> 2) & 0xFF);
                data[3] = (byte)((data[3] << 6) & 0xFF);
                data[3] = (byte)((data[3] | b3) & 0xFF);
                byte b7 = (byte)((data[7] >> 7) & 0xFF);
                data[7] = (byte)((data[7] << 1) & 0xFF);
                data[7] = (byte)((data[7] | b7) & 0xFF);
                // Swaps bits 5 and 6 of byte 6. The later swap of bits 1 and 2 in the same byte
                // affects disjoint bits.
                byte bw20 = (byte)((data[6] >> 5) & 1);
                byte bw22 = (byte)((data[6] >> 6) & 1);
                if (bw20 > 0) data[6] |= (byte)0b01000000;
                else data[6] &= unchecked((byte)~0b01000000);
                if (bw22 > 0) data[6] |= (byte)0b00100000;
                else data[6] &= unchecked((byte)~0b00100000);
                data[1] = (byte)((int)(data[1]) ^ 0x4C);
                byte bw5 = (byte)((data[5] >> 2) & 1);
                byte bw10 = (byte)((data[5] >> 6) & 1);
                if (bw5 > 0) data[5] |= (byte)0b01000000;
                else data[5] &= unchecked((byte)~0b01000000);
                if (bw10 > 0) data[5] |= (byte)0b00000100;
                else data[5] &= unchecked((byte)~0b00000100);
                byte bw13 = (byte)((data[6] >> 2) & 1);
                byte bw16 = (byte)((data[6] >> 1) & 1);
                if (bw13 > 0) data[6] |= (byte)0b00000010;
                else data[6] &= unchecked((byte)~0b00000010);
                if (bw16 > 0) data[6] |= (byte)0b00000100;
                else data[6] &= unchecked((byte)~0b00000100);
                return;
            }

            // Band for 16–31 bytes: it touches bytes 1, 2, 3, 4, 7, 9, 14 and 15.
            if (length < 32)
            {
                // Specific twist for length < 32
                byte b1 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)((data[1] << 2) & 0xFF);
                data[1] = (byte)((data[1] | b1) & 0xFF);
                // Byte 2 is rotated left 7 here and left 5 below, a net left 4 that swaps its
                // nibbles. For example, 0x12 becomes 0x09 and then 0x21. Byte 1 likewise gets left
                // 2 and then left 1.
                byte b2 = (byte)((data[2] >> 1) & 0xFF);
                data[2] = (byte)((data[2] << 7) & 0xFF);
                data[2] = (byte)((data[2] | b2) & 0xFF);
                // Exchanges bytes 3 and 15. A byte swap is its own inverse, so Correct repeats it
                // at the mirrored point.
                byte temp3 = data[15];
                data[15] = data[3];
                data[3] = temp3;
                byte b7 = (byte)((data[7] >> 7) & 0xFF);
                data[7] = (byte)((data[7] << 1) & 0xFF);
                data[7] = (byte)((data[7] | b7) & 0xFF);
                data[14] = (byte)((int)(data[14]) ^ 0xCF);
                byte b1x = (byte)((data[1] >> 7) & 0xFF);
                data[1] = (byte)((data[1] << 1) & 0xFF);
                data[1] = (byte)((data[1] | b1x) & 0xFF);
                byte bx = (byte)((data[2] >> 3) & 0xFF);
                data[2] = (byte)((data[2] << 5) & 0xFF);
                data[2] = (byte)((data[2] | bx) & 0xFF);
                // Swaps bits 2 and 4 of byte 9. For example, 0x10 becomes 0x04.
                byte bw28 = (byte)((data[9] >> 4) & 1);
                byte bw29 = (byte)((data[9] >> 2) & 1);
                if (bw28 > 0) data[9] |= (byte)0b00000100;
                else data[9] &= unchecked((byte)~0b00000100);
                if (bw29 > 0) data[9] |= (byte)0b00010000;
                else data[9] &= unchecked((byte)~0b00010000);
                byte bw4 = (byte)((data[4] >> 5) & 0xFF);
                data[4] = (byte)((data[4] << 3) & 0xFF);
                data[4] = (byte)((data[4] | bw4) & 0xFF);
                return;
            }

            // Specific twist for length >= 32
            byte t5 = data[5];
            data[5] = data[26];
            data[26] = t5;
            byte t28 = data[28];
            data[28] = data[10];
            data[10] = t28;
            data[21] = (byte)((int)(data[21]) ^ 0x8D);
            byte bw17 = (byte)((data[17] >> 4) & 0xFF);
            data[17] = (byte)((data[17] << 4) & 0xFF);
            data[17] = (byte)((data[17] | bw17) & 0xFF);
            data[5] = (byte)((int)(data[5]) ^ 0x95);
        }

        /// <summary>
        /// Restores a packet scrambled by the matching Twist by running that band's steps in
        /// reverse. Length is clamped to data.Length, as in Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // The band is chosen again from the clamped length, so the caller must pass the same
            // effective length given to Twist.
            length = Mathf.Min(data.Length, length);
            if (length < 4) return; // Need at least 4 bytes for shifts

            // Reverses the 4–7 band: byte 1's XOR, then byte 0's XOR, and finally the swap of bits
            // 1 and 7 in byte 2.
            if (length < 8)
            {
                // Specific twist reversal for length < 8
                byte d2bit1 = (byte)((data[0] >> 1) & 1);
                byte d2bit6 = (byte)((data[0] >> 1) & 1);
                if (d2bit1 > 0) data[0] |= (byte)0b00000010;
                else data[0] &= unchecked((byte)~0b00000010);
                if (d2bit6 > 0) data[0] |= (byte)0b00000010;
                else data[0] &= unchecked((byte)~0b00000010);
                data[1] = (byte)((int)(data[1]) ^ 0x93);
                byte temp = data[2];
                data[2] = data[2];
                data[2] = temp;
                data[0] = (byte)((int)(data[0]) ^ 0xBC);
                byte bit11 = (byte)((data[2] >> 7) & 1);
                byte bit14 = (byte)((data[2] >> 1) & 1);
                if (bit11 > 0) data[2] |= (byte)0b00000010;
                else data[2] &= unchecked((byte)~0b00000010);
                if (bit14 > 0) data[2] |= (byte)0b10000000;
                else data[2] &= unchecked((byte)~0b10000000);
                return;
            }

            // Reverses the 8–15 band. The bit swaps in bytes 6 and 5 and the XOR are undone before
            // the rotations.
            if (length < 16)
            {
                // Specific twist reversal for length < 16
                byte d6bit2 = (byte)((data[6] >> 2) & 1);
                byte d6bit1 = (byte)((data[6] >> 1) & 1);
                if (d6bit2 > 0) data[6] |= (byte)0b00000010;
                else data[6] &= unchecked((byte)~0b00000010);
                if (d6bit1 > 0) data[6] |= (byte)0b00000100;
                else data[6] &= unchecked((byte)~0b00000100);
                byte d5bit2 = (byte)((data[5] >> 2) & 1);
                byte d5bit6 = (byte)((data[5] >> 6) & 1);
                if (d5bit2 > 0) data[5] |= (byte)0b01000000;
                else data[5] &= unchecked((byte)~0b01000000);
                if (d5bit6 > 0) data[5] |= (byte)0b00000100;
                else data[5] &= unchecked((byte)~0b00000100);
                data[1] = (byte)((int)(data[1]) ^ 0x4C);
                byte d6bit5 = (byte)((data[6] >> 5) & 1);
                byte d6bit6 = (byte)((data[6] >> 6) & 1);
                if (d6bit5 > 0) data[6] |= (byte)0b01000000;
                else data[6] &= unchecked((byte)~0b01000000);
                if (d6bit6 > 0) data[6] |= (byte)0b00100000;
                else data[6] &= unchecked((byte)~0b00100000);
                // Rotations of left 7, left 2 and left 3 on bytes 7, 3 and 5 cancel Twist's left
                // 1, left 6 and left 5. For example, Twist turns byte 7 from 0x80 into 0x01, and
                // this turns it back into 0x80.
                byte w7 = (byte)((data[7] >> 1) & 0xFF);
                data[7] = (byte)((data[7] << 7) & 0xFF);
                data[7] = (byte)((data[7] | w7) & 0xFF);
                byte w3 = (byte)((data[3] >> 6) & 0xFF);
                data[3] = (byte)((data[3] << 2) & 0xFF);
                data[3] = (byte)((data[3] | w3) & 0xFF);
                byte w5 = (byte)((data[5] >> 5) & 0xFF);
                data[5] = (byte)((data[5] << 3) & 0xFF);
                data[5] = (byte)((data[5] | w5) & 0xFF);
                return;
            }

            // Reverses the 16–31 band. Byte 1 gets left 7 and then left 6, a net left 5 against
            // Twist's net left 3. Byte 2 gets left 3 and then left 1, a net left 4 that undoes
            // Twist's nibble swap. The 15↔3 swap is reversed between them, as in Twist.
            if (length < 32)
            {
                // Specific twist reversal for length < 32
                byte w4 = (byte)((data[4] >> 3) & 0xFF);
                data[4] = (byte)((data[4] << 5) & 0xFF);
                data[4] = (byte)((data[4] | w4) & 0xFF);
                byte bw28 = (byte)((data[9] >> 4) & 1);
                byte bw29 = (byte)((data[9] >> 2) & 1);
                if (bw28 > 0) data[9] |= (byte)0b00000100;
                else data[9] &= unchecked((byte)~0b00000100);
                if (bw29 > 0) data[9] |= (byte)0b00010000;
                else data[9] &= unchecked((byte)~0b00010000);
                byte w2 = (byte)((data[2] >> 5) & 0xFF);
                data[2] = (byte)((data[2] << 3) & 0xFF);
                data[2] = (byte)((data[2] | w2) & 0xFF);
                byte bw1 = (byte)((data[1] >> 1) & 0xFF);
                data[1] = (byte)((data[1] << 7) & 0xFF);
                data[1] = (byte)((data[1] | bw1) & 0xFF);
                data[14] = (byte)((int)(data[14]) ^ 0xCF);
                byte bw2 = (byte)((data[7] >> 1) & 0xFF);
                data[7] = (byte)((data[7] << 7) & 0xFF);
                data[7] = (byte)((data[7] | bw2) & 0xFF);
                byte bw15 = data[15];
                data[15] = data[3];
                data[3] = bw15;
                byte bw7 = (byte)((data[2] >> 7) & 0xFF);
                data[2] = (byte)((data[2] << 1) & 0xFF);
                data[2] = (byte)((data[2] | bw7) & 0xFF);
                byte b1r = (byte)((data[1] >> 2) & 0xFF);
                data[1] = (byte)((data[1] << 6) & 0xFF);
                data[1] = (byte)((data[1] | b1r) & 0xFF);
                return;
            }

            // Specific twist reversal for length >= 32
            data[5] = (byte)((int)(data[5]) ^ 0x95);
            byte bw17 = (byte)((data[17] >> 4) & 0xFF);
            data[17] = (byte)((data[17] << 4) & 0xFF);
            data[17] = (byte)((data[17] | bw17) & 0xFF);
            data[21] = (byte)((int)(data[21]) ^ 0x8D);
            byte t28 = data[28];
            data[28] = data[10];
            data[10] = t28;
            byte bw5 = data[5];
            data[5] = data[26];
            data[26] = bw5;
        }
    }
}
