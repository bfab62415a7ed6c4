/*
 * Scrambles a packet buffer in place, and restores it, using fixed byte-level steps chosen by
 * packet length. Lengths below 4 are left alone. The bands 4–7, 8–15, 16–31 and 32 or more each
 * run their own fixed mix of in-byte bit rotations, bit swaps, byte swaps and constant XORs at
 * fixed indices. Twist applies one band's steps. Correct replays the same band's steps in reverse
 * order, turning each rotation the other way, so Correct with the same length restores what Twist
 * changed. Both methods first clamp length to data.Length, and every index a band touches is below
 * that band's lower bound.
 */
using UnityEngine;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields, so an instance holds no state between calls. Both overrides change the
    /// caller's array in place and return nothing.
    /// </summary>
    public class PacketTwister_95800354_069 : PacketTwister
    {
        /// <summary>
        /// Selects exactly one band from the clamped length and returns after it, so a packet never
        /// gets steps from two bands. Bytes outside the few fixed indices that band names are not
        /// changed.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Ensure we don't exceed the data length
            length = Mathf.Min(data.Length, length);
            // Lengths 0–3, and any negative length, leave the array unchanged. The smallest band
            // reads up to index 2, so this guard also keeps every access inside the array.
            if (length < 4) return; // Need at least 4 bytes for shifts

            // Adjust length if exceeding the data array bounds
            length = Mathf.Min(data.Length, length);

            // Band for 4–7 bytes: only bytes 1 and 2 change, and each change is a pure bit
            // rotation, so no bits are lost.
            if (length < 8)
            {
                // Version 1: Rotate bits within each byte 
                byte low1 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)((data[1] << 2) & 0xFF);
                data[1] = (byte)((data[1] | low1) & 0xFF);
                byte low2 = (byte)((data[2] >> 6) & 0xFF);
                data[2] = (byte)((data[2] << 2) & 0xFF);
                data[2] = (byte)((data[2] | low2) & 0xFF);
                // A left rotation of 7 on top of the earlier left 2 leaves byte 1 rotated left by
                // 1 overall. For example, 0x01 becomes 0x04 and then 0x02.
                byte low1b = (byte)((data[1] >> 1) & 0xFF);
                data[1] = (byte)((data[1] << 7) & 0xFF);
                data[1] = (byte)((data[1] | low1b) & 0xFF);
                return;
            }

            // Band for 8–15 bytes: it touches bytes 0, 1 and 3–7. The byte swaps move values
            // between the rotations, so the order of these steps matters and Correct must replay
            // them backwards.
            if (length < 16)
            {
                // Version 2: XOR and swap bits
                // Swap bytes 3 and 7
                byte temp = data[3];
                data[3] = data[7];
                data[7] = temp;
                // Swap bits 2 and 6 of byte 4
                byte bit2 = (byte)((data[4] >> 6) & 1);
                byte bit6 = (byte)((data[4] >> 2) & 1);
                if (bit2 > 0) data[4] |= (byte)0b00000100;
                else data[4] &= unchecked((byte)~0b00000100);
                if (bit6 > 0) data[4] |= (byte)0b01000000;
                else data[4] &= unchecked((byte)~0b01000000);
                // Swap bits 1 and 5 of byte 4
                byte bit1 = (byte)((data[4] >> 1) & 1);
                byte bit5 = (byte)((data[4] >> 1) & 1);
                if (bit1 > 0) data[4] |= (byte)0b00000010;
                else data[4] &= unchecked((byte)~0b00000010);
                if (bit5 > 0) data[4] |= (byte)0b00000010;
                else data[4] &= unchecked((byte)~0b00000010);
                // XOR with a fixed constant is its own inverse, so Correct applies the same 0xD1.
                data[1] = (byte)((int)(data[1]) ^ 0xD1);
                // Swap bytes 7 and 0
                byte temp1 = data[7];
                data[7] = data[0];
                data[0] = temp1;
                // Rotation within byte 6
                byte p6 = (byte)((data[6] >> 6) & 0xFF);
                data[6] = (byte)((data[6] << 2) & 0xFF);
                data[6] = (byte)((data[6] | p6) & 0xFF);
                // Swap bytes 4 and 7
                byte temp2 = data[7];
                data[7] = data[4];
                data[4] = temp2;
                // Rotations within bytes 3 and 4
                byte p3 = (byte)((data[3] >> 6) & 0xFF);
                data[3] = (byte)((data[3] << 2) & 0xFF);
                data[3] = (byte)((data[3] | p3) & 0xFF);
                byte bit4 = (byte)((data[4] >> 7) & 0xFF);
                data[4] = (byte)((data[4] << 1) & 0xFF);
                data[4] = (byte)((data[4] | bit4) & 0xFF);
                // Swap bits 5 and 7 of byte 5
                byte bit13 = (byte)((data[5] >> 7) & 1);
                byte bit17 = (byte)((data[5] >> 5) & 1);
                if (bit13 > 0) data[5] |= (byte)0b00100000;
                else data[5] &= unchecked((byte)~0b00100000);
                if (bit17 > 0) data[5] |= (byte)0b10000000;
                else data[5] &= unchecked((byte)~0b10000000);
                return;
            }

            // Band for 16–31 bytes: it touches bytes 1, 2, 3, 5, 7, 8, 10, 13 and 15.
            if (length < 32)
            {
                // Version 3: More complex rotations and swaps
                // Rotations within byte 3
                byte b3 = (byte)((data[3] >> 5) & 0xFF);
                data[3] = (byte)((data[3] << 3) & 0xFF);
                data[3] = (byte)((data[3] | b3) & 0xFF);
                // Rotations within byte 13
                byte b13 = (byte)((data[13] >> 2) & 0xFF);
                data[13] = (byte)((data[13] << 6) & 0xFF);
                data[13] = (byte)((data[13] | b13) & 0xFF);
                // Rotations within byte 2
                byte b2 = (byte)((data[2] >> 3) & 0xFF);
                data[2] = (byte)((data[2] << 5) & 0xFF);
                data[2] = (byte)((data[2] | b2) & 0xFF);
                // Swaps bits 6 and 7 of byte 15. For example, 0x40 becomes 0x80.
                byte v17 = (byte)((data[15] >> 6) & 1);
                byte v19 = (byte)((data[15] >> 7) & 1);
                if (v17 > 0) data[15] |= (byte)0b10000000;
                else data[15] &= unchecked((byte)~0b10000000);
                if (v19 > 0) data[15] |= (byte)0b01000000;
                else data[15] &= unchecked((byte)~0b01000000);
                // Rotations within byte 1
                byte w7 = (byte)((data[1] >> 3) & 0xFF);
                data[1] = (byte)((data[1] << 5) & 0xFF);
                data[1] = (byte)((data[1] | w7) & 0xFF);
                // Rotations within byte 5
                byte w12 = (byte)((data[5] >> 2) & 0xFF);
                data[5] = (byte)((data[5] << 6) & 0xFF);
                data[5] = (byte)((data[5] | w12) & 0xFF);
                // Rotations within byte 2
                byte x16 = (byte)((data[2] >> 7) & 0xFF);
                data[2] = (byte)((data[2] << 1) & 0xFF);
                data[2] = (byte)((data[2] | x16) & 0xFF);
                // Rotations within byte 3
                byte aa = (byte)((data[3] >> 4) & 0xFF);
                data[3] = (byte)((data[3] << 4) & 0xFF);
                data[3] = (byte)((data[3] | aa) & 0xFF);
                // Swap bits 2 and 7 of byte 7
                byte bit21 = (byte)((data[7] >> 7) & 1);
                byte bit22 = (byte)((data[7] >> 2) & 1);
                if (bit21 > 0) data[7] |= (byte)0b00000100;
                else data[7] &= unchecked((byte)~0b00000100);
                if (bit22 > 0) data[7] |= (byte)0b10000000;
                else data[7] &= unchecked((byte)~0b10000000);
                // Rotate byte 8
                byte ab = (byte)((data[8] >> 5) & 0xFF);
                data[8] = (byte)((data[8] << 3) & 0xFF);
                data[8] = (byte)((data[8] | ab) & 0xFF);
                // Swap bytes 10 and 3
                byte temp3 = data[10];
                data[10] = data[3];
                data[3] = temp3;
                return;
            }
            // Version 4: More complex swaps and rotations
            // Swap bits in byte 1
            byte bit29 = (byte)((data[1] >> 4) & 1);
            byte bit37 = (byte)((data[1] >> 4) & 1);
            if (bit29 > 0) data[1] |= (byte)0b00010000;
            else data[1] &= unchecked((byte)~0b00010000);
            if (bit37 > 0) data[1] |= (byte)0b00010000;
            else data[1] &= unchecked((byte)~0b00010000);
            // XOR byte 23
            data[23] = (byte)((int)(data[23]) ^ 0x60);
            // Swap bits 1 and 7 of byte 13
            byte bit44 = (byte)((data[13] >> 7) & 1);
            byte bit46 = (byte)((data[13] >> 1) & 1);
            if (bit44 > 0) data[13] |= (byte)0b00000010;
            else data[13] &= unchecked((byte)~0b00000010);
            if (bit46 > 0) data[13] |= (byte)0b10000000;
            else data[13] &= unchecked((byte)~0b10000000);
            // XOR byte 13
            data[13] = (byte)((int)(data[13]) ^ 0x41);
        }

        /// <summary>
        /// Restores a packet that the matching Twist scrambled. Like Twist, it clamps
        /// length to data.Length.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // Correct picks its band again from the clamped length, so it must receive the same
            // effective length Twist saw. A length in another band runs that band's steps instead.
            length = Mathf.Min(data.Length, length);
            if (length < 4) return; // Need at least 4 bytes for shifts

            if (length < 8)
            {
                // Reverse Version 1 Rotations
                byte low1 = (byte)((data[1] >> 7) & 0xFF);
                data[1] = (byte)((data[1] << 1) & 0xFF);
                data[1] = (byte)((data[1] | low1) & 0xFF);
                byte low2 = (byte)((data[2] >> 2) & 0xFF);
                data[2] = (byte)((data[2] << 6) & 0xFF);
                data[2] = (byte)((data[2] | low2) & 0xFF);
                byte low1b = (byte)((data[1] >> 2) & 0xFF);
                data[1] = (byte)((data[1] << 6) & 0xFF);
                data[1] = (byte)((data[1] | low1b) & 0xFF);
                return;
            }

            if (length < 16)
            {
                // Reverse Version 2 Swaps
                // Reverse bit swaps for byte 5
                byte bit25 = (byte)((data[5] >> 7) & 1);
                byte b5bit5 = (byte)((data[5] >> 5) & 1);
                if (bit25 > 0) data[5] |= (byte)0b00100000;
                else data[5] &= unchecked((byte)~0b00100000);
                if (b5bit5 > 0) data[5] |= (byte)0b10000000;
                else data[5] &= unchecked((byte)~0b10000000);

                // Reverse rotations within byte 4
                byte w5 = (byte)((data[4] >> 1) & 0xFF);
                data[4] = (byte)((data[4] << 7) & 0xFF);
                data[4] = (byte)((data[4] | w5) & 0xFF);

                // Reverse rotations within byte 3
                byte w3 = (byte)((data[3] >> 2) & 0xFF);
                data[3] = (byte)((data[3] << 6) & 0xFF);
                data[3] = (byte)((data[3] | w3) & 0xFF);

                // Reverse byte swap (bytes 4 and 7)
                byte temp = data[7];
                data[7] = data[4];
                data[4] = temp;

                // Reverse rotation within byte 6
                byte p6 = (byte)((data[6] >> 2) & 0xFF);
                data[6] = (byte)((data[6] << 6) & 0xFF);
                data[6] = (byte)((data[6] | p6) & 0xFF);

                // A byte swap is its own inverse, so repeating 7↔0 at the mirrored point undoes
                // Twist's swap once the 4↔7 swap has been reversed.
                byte temp1 = data[7];
                data[7] = data[0];
                data[0] = temp1;

                // Reverse XOR operation on byte 1
                data[1] = (byte)((int)(data[1]) ^ 0xD1);

                // Reverse bit swaps within bytes 4
                byte bit17 = (byte)((data[4] >> 1) & 1);
                byte bit21 = (byte)((data[4] >> 1) & 1);
                if (bit17 > 0) data[4] |= (byte)0b00000010;
                else data[4] &= unchecked((byte)~0b00000010);
                if (bit21 > 0) data[4] |= (byte)0b00000010;
                else data[4] &= unchecked((byte)~0b00000010);
                // Swapping bits 2 and 6 is symmetric, so applying the same swap to byte 4 restores
                // it.
                byte bit13 = (byte)((data[4] >> 6) & 1);
                byte bit5 = (byte)((data[4] >> 2) & 1);
                if (bit13 > 0) data[4] |= (byte)0b00000100;
                else data[4] &= unchecked((byte)~0b00000100);
                if (bit5 > 0) data[4] |= (byte)0b01000000;
                else data[4] &= unchecked((byte)~0b01000000);

                // Final reversal swap of bytes
                byte temp2 = data[3];
                data[3] = data[7];
                data[7] = temp2;
                return;
            }

            if (length < 32)
            {
                // Reverse Version 3 Rotations and swaps
                // Reverse final byte swap (bytes 10 and 3)
                byte temp = data[10];
                data[10] = data[3];
                data[3] = temp;

                // Reverse rotations within byte 8
                byte ab = (byte)((data[8] >> 3) & 0xFF);
                data[8] = (byte)((data[8] << 5) & 0xFF);
                data[8] = (byte)((data[8] | ab) & 0xFF);

                // Reverse swap of bits 2 and 7 of byte 7
                byte bit22 = (byte)((data[7] >> 7) & 1);
                byte bit24 = (byte)((data[7] >> 2) & 1);
                if (bit22 > 0) data[7] |= (byte)0b00000100;
                else data[7] &= unchecked((byte)~0b00000100);
                if (bit24 > 0) data[7] |= (byte)0b10000000;
                else data[7] &= unchecked((byte)~0b10000000);

                // Reverse rotations within byte 3
                byte aa = (byte)((data[3] >> 4) & 0xFF);
                data[3] = (byte)((data[3] << 4) & 0xFF);
                data[3] = (byte)((data[3] | aa) & 0xFF);

                // Reverse rotations within byte 2
                byte x16 = (byte)((data[2] >> 1) & 0xFF);
                data[2] = (byte)((data[2] << 7) & 0xFF);
                data[2] = (byte)((data[2] | x16) & 0xFF);

                // Reverse rotations within byte 5
                byte w12 = (byte)((data[5] >> 6) & 0xFF);
                data[5] = (byte)((data[5] << 2) & 0xFF);
                data[5] = (byte)((data[5] | w12) & 0xFF);

                // Reverse rotations within byte 1
                byte w7 = (byte)((data[1] >> 5) & 0xFF);
                data[1] = (byte)((data[1] << 3) & 0xFF);
                data[1] = (byte)((data[1] | w7) & 0xFF);

                byte co17 = (byte)((data[15] >> 6) & 1);
                byte co19 = (byte)((data[15] >> 7) & 1);
                if (co17 > 0) data[15] |= (byte)0b10000000;
                else data[15] &= unchecked((byte)~0b10000000);
                if (co19 > 0) data[15] |= (byte)0b01000000;
                else data[15] &= unchecked((byte)~0b01000000);

                // Reverse rotations within byte 2
                byte y16 = (byte)((data[2] >> 5) & 0xFF);
                data[2] = (byte)((data[2] << 3) & 0xFF);
                data[2] = (byte)((data[2] | y16) & 0xFF);

                // Reverse rotations within byte 13
                byte z13 = (byte)((data[13] >> 6) & 0xFF);
                data[13] = (byte)((data[13] << 2) & 0xFF);
                data[13] = (byte)((data[13] | z13) & 0xFF);

                // Reverse rotations within byte 3
                byte q3 = (byte)((data[3] >> 3) & 0xFF);
                data[3] = (byte)((data[3] << 5) & 0xFF);
                data[3] = (byte)((data[3] | q3) & 0xFF);
                return;
            }
            // Reverse Version 4 Swaps
            // Reverse XOR operation on byte 13
            data[13] = (byte)((int)(data[13]) ^ 0x41);
            byte bit44 = (byte)((data[13] >> 7) & 1);
            byte bit46 = (byte)((data[13] >> 1) & 1);
            if (bit44 > 0) data[13] |= (byte)0b00000010;
            else data[13] &= unchecked((byte)~0b00000010);
            if (bit46 > 0) data[13] |= (byte)0b10000000;
            else data[13] &= unchecked((byte)~0b10000000);

            // Reverse XOR on byte 23
            data[23] = (byte)((int)(data[23]) ^ 0x60);

            // Reverse swap in byte 1
            byte bit29 = (byte)((data[1] >> 4) & 1);
            byte bit37 = (byte)((data[1] >> 4) & 1);
            if (bit29 > 0) data[1] |= (byte)0b00010000;
            else data[1] &= unchecked((byte)~0b00010000);
            if (bit37 > 0) data[1] |= (byte)0b00010000;
            else data[1] &= unchecked((byte)~0b00010000);
        }
    }
}
