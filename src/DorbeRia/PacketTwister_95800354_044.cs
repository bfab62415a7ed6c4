/*
 * Scrambles a byte buffer in place with reversible bit and byte moves, and Correct restores it.
 * Both methods clamp length to the array size and pick one of four bands: 4 to 7, 8 to 15, 16 to
 * 31, or 32 and up; below 4 nothing changes. Each band touches only fixed positions below its
 * lower bound, so the clamped length keeps every index in range and later bytes pass through
 * untouched. The class holds no state, so one instance can serve any number of calls.
 */
using System;

namespace DorbeRia { 
    public class PacketTwister_95800354_044 : PacketTwister {
        /// <summary>
        /// Sets nothing; Twist and Correct work only from their parameters.
        /// </summary>
        public PacketTwister_95800354_044() { 

        }
        /// <summary>
        /// The band depends only on the clamped length, never on the byte contents; a null array
        /// throws at data.Length before any byte changes.
        /// </summary>
        public override void Twist(byte[] data, int length) {
            // Clamping keeps an overlong length from choosing a band whose indices lie past the
            // end, and a zero or negative length falls to the early return. Example: a 10-byte
            // array passed length 50 is treated as 10 and takes the 8 to 15 band.
            length = Math.Min(data.Length, length);
            if (length < 4) return;
            length = Math.Min(data.Length, length);
            // Band for lengths 4 to 7, touching only bytes 0 to 3. No other step here touches
            // data[2], so these two XORs and the one at the end add up to a single XOR with 0x97.
            if (length < 8) {
                data[2] = (byte)(data[2] ^ 0x35);
                data[2] = (byte)(data[2] ^ 0x11);
                // Each bit exchange reads both bits before writing either, so the pair truly
                // trades places; writing first would copy one bit over the other. Here bits 6 and
                // 2 of data[0] trade, so 0x40 becomes 0x04.
                byte b0 = (byte)((data[0] >> 6) & 1);
                byte b1 = (byte)((data[0] >> 2) & 1);
                if (b0 > 0)
                    data[0] |= (byte)(1 << 2);
                else
                    data[0] &= unchecked((byte)~(1 << 2));
                if (b1 > 0)
                    data[0] |= (byte)(1 << 6);
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                byte b2 = (byte)((data[3] >> 3) & 1);
                byte b3 = (byte)((data[3] >> 6) & 1);
                if (b2 > 0)
                    data[3] |= (byte)(1 << 6);
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                if (b3 > 0)
                    data[3] |= (byte)(1 << 3);
                else
                    data[3] &= unchecked((byte)~(1 << 3));
                // Bits 1 and 6 of data[1] are exchanged before the byte swap below, so this
                // changed byte ends up at position 3.
                byte b4 = (byte)((data[1] >> 1) & 1);
                byte b5 = (byte)((data[1] >> 6) & 1);
                if (b4 > 0)
                    data[1] |= (byte)(1 << 6);
                else
                    data[1] &= unchecked((byte)~(1 << 6));
                if (b5 > 0)
                    data[1] |= (byte)(1 << 1);
                else
                    data[1] &= unchecked((byte)~(1 << 1));
                // A second exchange on data[0], now bits 4 and 2, runs after the first, so order
                // matters: the 0x04 from above becomes 0x10, and Correct must undo this pair
                // first.
                byte b6 = (byte)((data[0] >> 4) & 1);
                byte b7 = (byte)((data[0] >> 2) & 1);
                if (b6 > 0)
                    data[0] |= (byte)(1 << 2);
                else
                    data[0] &= unchecked((byte)~(1 << 2));
                if (b7 > 0)
                    data[0] |= (byte)(1 << 4);
                else
                    data[0] &= unchecked((byte)~(1 << 4));
                // Swaps whole bytes 1 and 3, carrying the bit changes made to each into the
                // other's slot.
                byte temp0 = data[1];
                data[1] = data[3];
                data[3] = temp0;
                byte temp1 = data[3];
                data[3] = data[3];
                data[3] = temp1;
                byte b8 = (byte)((data[1] >> 2) & 1);
                byte b9 = (byte)((data[1] >> 2) & 1);
                if (b8 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b9 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                data[2] = (byte)(data[2] ^ 0xB3);
                return;
            }
            // Band for lengths 8 to 15; no index used is above 7.
            if (length < 16) {
                // Bytes 3 and 6 are swapped first, so the bit exchange and XOR on data[6] below
                // act on the byte that started at position 3.
                byte temp0 = data[3];
                data[3] = data[6];
                data[6] = temp0;
                byte b0 = (byte)((data[6] >> 4) & 1);
                byte b1 = (byte)((data[6] >> 7) & 1);
                if (b0 > 0)
                    data[6] |= (byte)(1 << 7);
                else
                    data[6] &= unchecked((byte)~(1 << 7));
                if (b1 > 0)
                    data[6] |= (byte)(1 << 4);
                else
                    data[6] &= unchecked((byte)~(1 << 4));
                // Rotates data[1] left by 4, exchanging its nibbles: 0xA5 becomes 0x5A. The byte
                // is promoted to int for the shift, the mask drops bits pushed past bit 7, and the
                // high bits saved in temp1 come back in at the bottom.
                byte temp1 = (byte)((data[1] >> 4) & 0xFF);
                data[1] = (byte)((data[1] << 4) & 0xFF);
                data[1] = (byte)((data[1] | temp1) & 0xFF);
                // Rotates data[3] left by 1, so 0x81 becomes 0x03.
                byte temp2 = (byte)((data[3] >> 7) & 0xFF);
                data[3] = (byte)((data[3] << 1) & 0xFF);
                data[3] = (byte)((data[3] | temp2) & 0xFF);
                // data[0] is XORed before the swap with data[2] below, so the masked value ends at
                // position 2.
                data[0] = (byte)(data[0] ^ 0xF5);
                // Rotates data[7] left by 1 and then XORs it with 0x55; the two steps do not
                // commute. Example: 0x80 rotates to 0x01 and XORs to 0x54.
                byte temp3 = (byte)((data[7] >> 7) & 0xFF);
                data[7] = (byte)((data[7] << 1) & 0xFF);
                data[7] = (byte)((data[7] | temp3) & 0xFF);
                data[7] = (byte)(data[7] ^ 0x55);
                byte b2 = (byte)((data[1] >> 5) & 1);
                byte b3 = (byte)((data[1] >> 2) & 1);
                if (b2 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b3 > 0)
                    data[1] |= (byte)(1 << 5);
                else
                    data[1] &= unchecked((byte)~(1 << 5));
                data[6] = (byte)(data[6] ^ 0x5D);
                byte b4 = (byte)((data[4] >> 1) & 1);
                byte b5 = (byte)((data[4] >> 1) & 1);
                if (b4 > 0)
                    data[4] |= (byte)(1 << 1);
                else
                    data[4] &= unchecked((byte)~(1 << 1));
                if (b5 > 0)
                    data[4] |= (byte)(1 << 1);
                else
                    data[4] &= unchecked((byte)~(1 << 1));
                // Swaps bytes 0 and 2, so the bits 3 and 6 exchange that follows acts on the byte
                // that started at position 0.
                byte temp4 = data[0];
                data[0] = data[2];
                data[2] = temp4;
                byte b6 = (byte)((data[2] >> 3) & 1);
                byte b7 = (byte)((data[2] >> 6) & 1);
                if (b6 > 0)
                    data[2] |= (byte)(1 << 6);
                else
                    data[2] &= unchecked((byte)~(1 << 6));
                if (b7 > 0)
                    data[2] |= (byte)(1 << 3);
                else
                    data[2] &= unchecked((byte)~(1 << 3));
                return;
            }
            // Band for lengths 16 to 31; no index used is above 14.
            if (length < 32) {
                // Swaps bytes 0 and 10, then rotates byte 7 left by 2, byte 8 left by 7, which
                // equals right by 1 (0x01 becomes 0x80), and byte 1 left by 2.
                byte temp0 = data[10];
                data[10] = data[0];
                data[0] = temp0;
                byte temp1 = (byte)((data[7] >> 6) & 0xFF);
                data[7] = (byte)((data[7] << 2) & 0xFF);
                data[7] = (byte)((data[7] | temp1) & 0xFF);
                byte temp2 = (byte)((data[8] >> 1) & 0xFF);
                data[8] = (byte)((data[8] << 7) & 0xFF);
                data[8] = (byte)((data[8] | temp2) & 0xFF);
                // 0x3 flips only bits 0 and 1 of data[9].
                data[9] = (byte)(data[9] ^ 0x3);
                byte temp3 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)((data[1] << 2) & 0xFF);
                data[1] = (byte)((data[1] | temp3) & 0xFF);
                byte b0 = (byte)((data[14] >> 4) & 1);
                byte b1 = (byte)((data[14] >> 4) & 1);
                if (b0 > 0)
                    data[14] |= (byte)(1 << 4);
                else
                    data[14] &= unchecked((byte)~(1 << 4));
                if (b1 > 0)
                    data[14] |= (byte)(1 << 4);
                else
                    data[14] &= unchecked((byte)~(1 << 4));
                return;
            }
            {
            // Band for lengths of 32 and up; index 29 is the highest used, in range because the
            // clamped length is at least 32. For a 100-byte buffer only bytes 4, 6, 9, 12, 26 and
            // 29 change.
            data[6] = (byte)(data[6] ^ 0x1E);
            // data[29] has bits 4 and 3 exchanged here and bits 1 and 4 later; the second pair
            // reads bit 4 after the first has moved it, so the two exchanges do not commute.
            byte b0 = (byte)((data[29] >> 4) & 1);
            byte b1 = (byte)((data[29] >> 3) & 1);
            if (b0 > 0)
                data[29] |= (byte)(1 << 3);
            else
                data[29] &= unchecked((byte)~(1 << 3));
            if (b1 > 0)
                data[29] |= (byte)(1 << 4);
            else
                data[29] &= unchecked((byte)~(1 << 4));
            byte temp0 = data[4];
            data[4] = data[9];
            data[9] = temp0;
            // Rotates data[12] left by 5 and data[26] left by 2; data[26] is XORed with 0x42 only
            // after its rotation.
            byte temp1 = (byte)((data[12] >> 3) & 0xFF);
            data[12] = (byte)((data[12] << 5) & 0xFF);
            data[12] = (byte)((data[12] | temp1) & 0xFF);
            byte temp2 = (byte)((data[26] >> 6) & 0xFF);
            data[26] = (byte)((data[26] << 2) & 0xFF);
            data[26] = (byte)((data[26] | temp2) & 0xFF);
            byte b2 = (byte)((data[29] >> 1) & 1);
            byte b3 = (byte)((data[29] >> 4) & 1);
            if (b2 > 0)
                data[29] |= (byte)(1 << 4);
            else
                data[29] &= unchecked((byte)~(1 << 4));
            if (b3 > 0)
                data[29] |= (byte)(1 << 1);
            else
                data[29] &= unchecked((byte)~(1 << 1));
            data[26] = (byte)(data[26] ^ 0x42);
            }
        }
        /// <summary>
        /// This is the inverse of Twist. Each band replays that band's steps backwards, and XORs
        /// and swaps are their own inverses. The band is chosen from length clamped to
        /// data.Length, as in Twist. It must therefore receive the same length that Twist used, or a
        /// different band is undone.
        /// </summary>
        public override void Correct(byte[] data, int length) {
            // Example: a 20-byte buffer twisted with length 20 but corrected with length 10 keeps
            // its 16 to 31 changes and has bytes 0 to 7 scrambled further by the 8 to 15 steps.
            length = Math.Min(data.Length, length);
            if (length < 4) return;
            if (length < 8) {
                // Strips Twist's final 0xB3 first; the 0x11 and 0x35 at the end of this band
                // complete the combined 0x97.
                data[2] = (byte)(data[2] ^ 0xB3);
                byte b0 = (byte)((data[1] >> 2) & 1);
                byte b1 = (byte)((data[1] >> 2) & 1);
                if (b0 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b1 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                byte temp0 = data[3];
                data[3] = data[3];
                data[3] = temp0;
                // Bytes 1 and 3 are swapped back before any bit exchange, because Twist changed
                // their bits before swapping them.
                byte temp1 = data[1];
                data[1] = data[3];
                data[3] = temp1;
                // Undoes the bits 4 and 2 exchange on data[0] before the bits 6 and 2 one: 0x10
                // returns to 0x04 here and to 0x40 at the later exchange.
                byte b2 = (byte)((data[0] >> 4) & 1);
                byte b3 = (byte)((data[0] >> 2) & 1);
                if (b2 > 0)
                    data[0] |= (byte)(1 << 2);
                else
                    data[0] &= unchecked((byte)~(1 << 2));
                if (b3 > 0)
                    data[0] |= (byte)(1 << 4);
                else
                    data[0] &= unchecked((byte)~(1 << 4));
                byte b4 = (byte)((data[1] >> 1) & 1);
                byte b5 = (byte)((data[1] >> 6) & 1);
                if (b4 > 0)
                    data[1] |= (byte)(1 << 6);
                else
                    data[1] &= unchecked((byte)~(1 << 6));
                if (b5 > 0)
                    data[1] |= (byte)(1 << 1);
                else
                    data[1] &= unchecked((byte)~(1 << 1));
                byte b6 = (byte)((data[3] >> 3) & 1);
                byte b7 = (byte)((data[3] >> 6) & 1);
                if (b6 > 0)
                    data[3] |= (byte)(1 << 6);
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                if (b7 > 0)
                    data[3] |= (byte)(1 << 3);
                else
                    data[3] &= unchecked((byte)~(1 << 3));
                byte b8 = (byte)((data[0] >> 6) & 1);
                byte b9 = (byte)((data[0] >> 2) & 1);
                if (b8 > 0)
                    data[0] |= (byte)(1 << 2);
                else
                    data[0] &= unchecked((byte)~(1 << 2));
                if (b9 > 0)
                    data[0] |= (byte)(1 << 6);
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                data[2] = (byte)(data[2] ^ 0x11);
                data[2] = (byte)(data[2] ^ 0x35);
                return;
            }
            if (length < 16) {
                // Undoes the band's last step first: bits 6 and 3 of data[2] trade back, then
                // bytes 0 and 2 swap back.
                byte b0 = (byte)((data[2] >> 3) & 1);
                byte b1 = (byte)((data[2] >> 6) & 1);
                if (b0 > 0)
                    data[2] |= (byte)(1 << 6);
                else
                    data[2] &= unchecked((byte)~(1 << 6));
                if (b1 > 0)
                    data[2] |= (byte)(1 << 3);
                else
                    data[2] &= unchecked((byte)~(1 << 3));
                byte temp0 = data[0];
                data[0] = data[2];
                data[2] = temp0;
                byte b2 = (byte)((data[4] >> 1) & 1);
                byte b3 = (byte)((data[4] >> 1) & 1);
                if (b2 > 0)
                    data[4] |= (byte)(1 << 1);
                else
                    data[4] &= unchecked((byte)~(1 << 1));
                if (b3 > 0)
                    data[4] |= (byte)(1 << 1);
                else
                    data[4] &= unchecked((byte)~(1 << 1));
                data[6] = (byte)(data[6] ^ 0x5D);
                byte b4 = (byte)((data[1] >> 5) & 1);
                byte b5 = (byte)((data[1] >> 2) & 1);
                if (b4 > 0)
                    data[1] |= (byte)(1 << 2);
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b5 > 0)
                    data[1] |= (byte)(1 << 5);
                else
                    data[1] &= unchecked((byte)~(1 << 5));
                // Reverses Twist's rotate-then-XOR on data[7] by XORing first, then rotating right
                // by 1 through a right shift by 1 ORed with a left shift by 7: 0x54 XORs to 0x01
                // and rotates back to 0x80.
                data[7] = (byte)(data[7] ^ 0x55);
                byte temp1 = (byte)((data[7] >> 1) & 0xFF);
                data[7] = (byte)((data[7] << 7) & 0xFF);
                data[7] = (byte)((data[7] | temp1) & 0xFF);
                data[0] = (byte)(data[0] ^ 0xF5);
                // Rotates data[3] right by 1, so 0x03 returns to 0x81.
                byte temp2 = (byte)((data[3] >> 1) & 0xFF);
                data[3] = (byte)((data[3] << 7) & 0xFF);
                data[3] = (byte)((data[3] | temp2) & 0xFF);
                // A rotation by 4 is its own inverse, so this matches Twist's step on data[1]:
                // 0x5A returns to 0xA5.
                byte temp3 = (byte)((data[1] >> 4) & 0xFF);
                data[1] = (byte)((data[1] << 4) & 0xFF);
                data[1] = (byte)((data[1] | temp3) & 0xFF);
                byte b6 = (byte)((data[6] >> 4) & 1);
                byte b7 = (byte)((data[6] >> 7) & 1);
                if (b6 > 0)
                    data[6] |= (byte)(1 << 7);
                else
                    data[6] &= unchecked((byte)~(1 << 7));
                if (b7 > 0)
                    data[6] |= (byte)(1 << 4);
                else
                    data[6] &= unchecked((byte)~(1 << 4));
                // Bytes 3 and 6 swap back last, after data[6] had its XOR and bit exchange undone
                // in place.
                byte temp4 = data[3];
                data[3] = data[6];
                data[6] = temp4;
                return;
            }
            if (length < 32) {
                byte b0 = (byte)((data[14] >> 4) & 1);
                byte b1 = (byte)((data[14] >> 4) & 1);
                if (b0 > 0)
                    data[14] |= (byte)(1 << 4);
                else
                    data[14] &= unchecked((byte)~(1 << 4));
                if (b1 > 0)
                    data[14] |= (byte)(1 << 4);
                else
                    data[14] &= unchecked((byte)~(1 << 4));
                // Rotates data[1] right by 2, a right shift by 2 ORed with a left shift by 6.
                byte temp0 = (byte)((data[1] >> 2) & 0xFF);
                data[1] = (byte)((data[1] << 6) & 0xFF);
                data[1] = (byte)((data[1] | temp0) & 0xFF);
                data[9] = (byte)(data[9] ^ 0x3);
                // Rotates data[8] left by 1, undoing Twist's rotation by 7: 0x80 returns to 0x01.
                byte temp1 = (byte)((data[8] >> 7) & 0xFF);
                data[8] = (byte)((data[8] << 1) & 0xFF);
                data[8] = (byte)((data[8] | temp1) & 0xFF);
                // Rotates data[7] right by 2; the swap of bytes 0 and 10, Twist's first step, then
                // comes last.
                byte temp2 = (byte)((data[7] >> 2) & 0xFF);
                data[7] = (byte)((data[7] << 6) & 0xFF);
                data[7] = (byte)((data[7] | temp2) & 0xFF);
                byte temp3 = data[10];
                data[10] = data[0];
                data[0] = temp3;
                return;
            }
            {
            // The 0x42 is stripped from data[26] before rotating it, because Twist XORed after its
            // rotation.
            data[26] = (byte)(data[26] ^ 0x42);
            // Undoes the later bits 1 and 4 exchange on data[29] before the earlier bits 4 and 3
            // one.
            byte b0 = (byte)((data[29] >> 1) & 1);
            byte b1 = (byte)((data[29] >> 4) & 1);
            if (b0 > 0)
                data[29] |= (byte)(1 << 4);
            else
                data[29] &= unchecked((byte)~(1 << 4));
            if (b1 > 0)
                data[29] |= (byte)(1 << 1);
            else
                data[29] &= unchecked((byte)~(1 << 1));
            // Rotates data[26] right by 2, then data[12] right by 5, written as a left shift by 3
            // ORed with a right shift by 5.
            byte temp0 = (byte)((data[26] >> 2) & 0xFF);
            data[26] = (byte)((data[26] << 6) & 0xFF);
            data[26] = (byte)((data[26] | temp0) & 0xFF);
            byte temp1 = (byte)((data[12] >> 5) & 0xFF);
            data[12] = (byte)((data[12] << 3) & 0xFF);
            data[12] = (byte)((data[12] | temp1) & 0xFF);
            byte temp2 = data[4];
            data[4] = data[9];
            data[9] = temp2;
            byte b2 = (byte)((data[29] >> 4) & 1);
            byte b3 = (byte)((data[29] >> 3) & 1);
            if (b2 > 0)
                data[29] |= (byte)(1 << 3);
            else
                data[29] &= unchecked((byte)~(1 << 3));
            if (b3 > 0)
                data[29] |= (byte)(1 << 4);
            else
                data[29] &= unchecked((byte)~(1 << 4));
            // Twist's first step, the 0x1E XOR on data[6], is undone last.
            data[6] = (byte)(data[6] ^ 0x1E);
            }
        }
    }
}
