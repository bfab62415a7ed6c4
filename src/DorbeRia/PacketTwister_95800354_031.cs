/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct, both overriding
 * PacketTwister. Each method clamps length to data.Length and then picks one fixed recipe by size:
 * under 4 bytes nothing happens, and there are separate recipes for 4–7, 8–15, 16–31 and 32 or
 * more bytes. A recipe only swaps whole bytes at fixed indices, XORs bytes with constants, rotates
 * bytes, or swaps two bits inside one byte, so every step can be undone. Correct runs the same
 * bucket's steps, each inverted, from last to first, so the pair round-trips only when both calls
 * see the same clamped length.
 */
namespace DorbeRia
{
    /// <summary>
    /// Declares no fields, so the result depends only on the caller's array and the clamped length;
    /// one instance can process any number of buffers.
    /// </summary>
    public class PacketTwister_95800354_031 : PacketTwister
    {
        #region implemented abstract members of PacketTwister

        public PacketTwister_95800354_031()
        {
        }

        /// <summary>
        /// Works in place and returns nothing; a null array throws at data.Length. Depending on the
        /// bucket, only indices below 4, 8, 16 or 28 are ever touched. Each branch's highest index
        /// stays below that bucket's minimum length, so after the clamp every access lies inside
        /// the array.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // A length past the array end counts as the array length: length 40 on a 20-byte array
            // takes the 16–31 branch. A zero or negative length falls into the early return.
            length = System.Math.Min(data.Length, length);
            // Buffers shorter than 4 bytes come back exactly as given, and Correct returns at the
            // same point.
            if (length < 4)
            {
                return;
            }

            length = System.Math.Min(data.Length, length);
            // 4–7 bytes: nine steps on indices 0–3 only, so bytes 4–6 never change.
            if (length < 8)
            {
                // The steps depend on their order. Swaps move bytes between slots, so each later
                // XOR or bit step acts on whatever byte then sits at that index, and Correct must
                // replay the inverses in exact reverse order.
                byte bkey_31_0_4_0_0_0_0 = data[3]; data[3] = data[2]; data[2] = bkey_31_0_4_0_0_0_0;
                data[0] = (byte)(data[0] ^ 66);
                // Swaps bits 1 and 7 of data[2]. Both bits are read before either is written, so
                // the second write is not affected by the first. Example: 0x02 gives tmp0 = 1 and
                // tmp1 = 0, so bit 7 is set (0x82) and then bit 1 is cleared, giving 0x80.
                byte tmp_31_0_4_0_0_0_0 = (byte)((data[2] >> 1) & 1);
                byte tmp_31_0_4_0_0_0_1 = (byte)((data[2] >> 7) & 1);
                // A negative mask clears one bit: -129 is ~128, so the AND keeps every bit except
                // bit 7. The result always fits in a byte, and unchecked lets the int narrow
                // without an overflow check.
                if (tmp_31_0_4_0_0_0_0 > 0) { data[2] = unchecked((byte)(data[2] | 128)); } else { data[2] = unchecked((byte)(data[2] & -129)); }
                if (tmp_31_0_4_0_0_0_1 > 0) { data[2] = unchecked((byte)(data[2] | 2)); } else { data[2] = unchecked((byte)(data[2] & -3)); }
                byte tmp_31_0_4_0_0_0_2 = (byte)((data[3] >> 1) & 1);
                byte tmp_31_0_4_0_0_0_3 = (byte)((data[3] >> 6) & 1);
                if (tmp_31_0_4_0_0_0_2 > 0) { data[3] = unchecked((byte)(data[3] | 64)); } else { data[3] = unchecked((byte)(data[3] & -65)); }
                if (tmp_31_0_4_0_0_0_3 > 0) { data[3] = unchecked((byte)(data[3] | 2)); } else { data[3] = unchecked((byte)(data[3] & -3)); }
                // Rotates data[1] by 4, which swaps its nibbles: 0x12 becomes 0x21. The & 0xFF
                // after the left shift drops the bits pushed past bit 7 before the OR.
                byte tmp_31_0_4_0_0_0_4 = (byte)(((data[1] >> 4) & 0xFF));
                data[1] = (byte)(((data[1] << 4) & 0xFF));
                data[1] = (byte)(((data[1] | tmp_31_0_4_0_0_0_4) & 0xFF));
                // Puts the XORed data[0] into slot 1 and the rotated byte into slot 0. The last
                // swap of this branch then moves this new data[0] into slot 3.
                byte b_31_0_4_0_0_1_0 = data[0]; data[0] = data[1]; data[1] = b_31_0_4_0_0_1_0;
                byte tmp_31_0_4_0_0_2_0 = (byte)((data[2] >> 2) & 1);
                byte tmp_31_0_4_0_0_2_1 = (byte)((data[2] >> 7) & 1);
                if (tmp_31_0_4_0_0_2_0 > 0) { data[2] = unchecked((byte)(data[2] | 128)); } else { data[2] = unchecked((byte)(data[2] & -129)); }
                if (tmp_31_0_4_0_0_2_1 > 0) { data[2] = unchecked((byte)(data[2] | 4)); } else { data[2] = unchecked((byte)(data[2] & -5)); }
                // XOR with a constant is its own inverse. Correct undoes this by XORing 102 again
                // as its second step, right after it reverses the final swap.
                data[2] = (byte)(data[2] ^ 102);
                byte b_31_0_4_0_0_5_0 = data[3]; data[3] = data[0]; data[0] = b_31_0_4_0_0_5_0;
                return;
            }

            // 8–15 bytes: only indices 1, 2, 4, 6 and 7 change, while bytes 0, 3, 5 and 8–14 come
            // out as they went in.
            if (length < 16)
            {
                byte bkey_31_0_4_0_1_1_0 = data[0]; data[0] = data[0]; data[0] = bkey_31_0_4_0_1_1_0;
                data[1] = (byte)(data[1] ^ 225);
                // Rotates left by 2, so the top two bits come back as the low bits. Example: 0xC1
                // gives tmp = 3 and 0x04 after the masked shift, so the result is 0x07.
                byte tmp_31_0_4_0_1_3_0 = (byte)((data[6] >> 6) & 0xFF);
                data[6] = (byte)(((data[6] << 2) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_0_4_0_1_3_0) & 0xFF));
                byte tmp_31_0_4_0_1_4_0 = (byte)((data[4] >> 6) & 0xFF);
                data[4] = (byte)(((data[4] << 2) & 0xFF));
                data[4] = (byte)(((data[4] | tmp_31_0_4_0_1_4_0) & 0xFF));
                // Shifting left 7 and ORing in the value shifted right 1 rotates data[6] right by
                // 1, on top of the rotate left 2 above. Correct undoes these with a rotate left 1
                // and then a rotate left 6.
                byte tmp_31_0_4_0_1_5_0 = (byte)((data[6] >> 1) & 0xFF);
                data[6] = (byte)(((data[6] << 7) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_0_4_0_1_5_0) & 0xFF));
                // Three swaps chain slots 6, 2, 1 and 4. The rotated data[6] ends in slot 2 and
                // the old data[2] in slot 4. The rotated data[4] ends in slot 1, where its bits 4
                // and 5 get swapped, and the XORed data[1] ends in slot 6.
                byte b_31_0_4_0_1_6_0 = data[6]; data[6] = data[2]; data[2] = b_31_0_4_0_1_6_0;
                byte b_31_0_4_0_1_7_0 = data[1]; data[1] = data[4]; data[4] = b_31_0_4_0_1_7_0;
                byte tmp_31_0_4_0_1_8_0 = (byte)((data[1] >> 4) & 1);
                byte tmp_31_0_4_0_1_8_1 = (byte)((data[1] >> 5) & 1);
                if (tmp_31_0_4_0_1_8_0 > 0) { data[1] = unchecked((byte)(data[1] | 32)); } else { data[1] = unchecked((byte)(data[1] & -33)); }
                if (tmp_31_0_4_0_1_8_1 > 0) { data[1] = unchecked((byte)(data[1] | 16)); } else { data[1] = unchecked((byte)(data[1] & -17)); }
                byte b_31_0_4_0_1_9_0 = data[4]; data[4] = data[6]; data[6] = b_31_0_4_0_1_9_0;
                // data[7] is rotated left 2 as the last step. Correct's first step rotates it left
                // 6 to restore it, since 2 + 6 is a full turn of 8.
                byte tmp_31_0_4_0_1_10_0 = (byte)((data[7] >> 6) & 0xFF);
                data[7] = (byte)(((data[7] << 2) & 0xFF));
                data[7] = (byte)(((data[7] | tmp_31_0_4_0_1_10_0) & 0xFF));
                return;
            }

            // 16–31 bytes: only indices 0, 2, 4, 5, 7, 8, 9, 11, 12 and 15 change.
            if (length < 32)
            {
                // Rotates data[9] left by 6, which equals a rotate right by 2: 0x03 becomes 0xC0.
                byte tmp_31_0_4_0_2_0_0 = (byte)((data[9] >> 2) & 0xFF);
                data[9] = (byte)(((data[9] << 6) & 0xFF));
                data[9] = (byte)(((data[9] | tmp_31_0_4_0_2_0_0) & 0xFF));
                // After this swap, the XOR with 135 below acts on the byte that came from index 7,
                // not on the original data[0].
                byte bkey_31_0_4_0_2_1_0 = data[0]; data[0] = data[7]; data[7] = bkey_31_0_4_0_2_1_0;
                byte tmp_31_0_4_0_2_2_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_0_4_0_2_2_1 = (byte)((data[12] >> 4) & 1);
                if (tmp_31_0_4_0_2_2_0 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                if (tmp_31_0_4_0_2_2_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                byte b_31_0_4_0_2_3_0 = data[12]; data[12] = data[5]; data[5] = b_31_0_4_0_2_3_0;
                data[8] = (byte)(data[8] ^ 224);
                data[0] = (byte)(data[0] ^ 135);
                // data[2] gets a nibble swap and then an XOR with 45, and the order matters. 0x10
                // becomes 0x01 and then 0x2C, whereas XORing first would give 0x3D and then 0xD3.
                byte tmp_31_0_4_0_2_6_0 = (byte)((data[2] >> 4) & 0xFF);
                data[2] = (byte)(((data[2] << 4) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_0_4_0_2_6_0) & 0xFF));
                // Rotates data[15] left 2; Correct restores it with a rotate left 6.
                byte tmp_31_0_4_0_2_7_0 = (byte)((data[15] >> 6) & 0xFF);
                data[15] = (byte)(((data[15] << 2) & 0xFF));
                data[15] = (byte)(((data[15] | tmp_31_0_4_0_2_7_0) & 0xFF));
                data[2] = (byte)(data[2] ^ 45);
                // This swap is the last step of the branch, so Correct swaps slots 11 and 4 back
                // first.
                byte b_31_0_4_0_2_9_0 = data[11]; data[11] = data[4]; data[4] = b_31_0_4_0_2_9_0;
                return;
            }

            // 32 or more bytes: only indices 1, 7, 12, 14, 15, 17, 21, 22, 23, 25 and 27 change.
            // Every byte from index 28 up is left alone, however long the buffer. The first step
            // swaps bits 3 and 5 of data[23].
            byte tmp_31_0_4_0_3_0_0 = (byte)((data[23] >> 5) & 1);
            byte tmp_31_0_4_0_3_0_1 = (byte)((data[23] >> 3) & 1);
            if (tmp_31_0_4_0_3_0_0 > 0) { data[23] = unchecked((byte)(data[23] | 8)); } else { data[23] = unchecked((byte)(data[23] & -9)); }
            if (tmp_31_0_4_0_3_0_1 > 0) { data[23] = unchecked((byte)(data[23] | 32)); } else { data[23] = unchecked((byte)(data[23] & -33)); }
            // Rotates data[17] left 6 and data[12] left 2; Correct applies the complementary
            // rotates, left 2 and left 6.
            byte tmp_31_0_4_0_3_1_0 = (byte)((data[17] >> 2) & 0xFF);
            data[17] = (byte)(((data[17] << 6) & 0xFF));
            data[17] = (byte)(((data[17] | tmp_31_0_4_0_3_1_0) & 0xFF));
            byte tmp_31_0_4_0_3_2_0 = (byte)((data[12] >> 6) & 0xFF);
            data[12] = (byte)(((data[12] << 2) & 0xFF));
            data[12] = (byte)(((data[12] | tmp_31_0_4_0_3_2_0) & 0xFF));
            byte tmp_31_0_4_0_3_3_0 = (byte)((data[22] >> 4) & 1);
            byte tmp_31_0_4_0_3_3_1 = (byte)((data[22] >> 2) & 1);
            if (tmp_31_0_4_0_3_3_0 > 0) { data[22] = unchecked((byte)(data[22] | 4)); } else { data[22] = unchecked((byte)(data[22] & -5)); }
            if (tmp_31_0_4_0_3_3_1 > 0) { data[22] = unchecked((byte)(data[22] | 16)); } else { data[22] = unchecked((byte)(data[22] & -17)); }
            byte tmp_31_0_4_0_3_4_0 = (byte)((data[21] >> 5) & 1);
            byte tmp_31_0_4_0_3_4_1 = (byte)((data[21] >> 7) & 1);
            if (tmp_31_0_4_0_3_4_0 > 0) { data[21] = unchecked((byte)(data[21] | 128)); } else { data[21] = unchecked((byte)(data[21] & -129)); }
            if (tmp_31_0_4_0_3_4_1 > 0) { data[21] = unchecked((byte)(data[21] | 32)); } else { data[21] = unchecked((byte)(data[21] & -33)); }
            // data[27] gets its bits 1 and 2 swapped and later a rotate left 5. Because both steps
            // act on the same byte, Correct must undo the rotate before it swaps the bits back.
            byte tmp_31_0_4_0_3_5_0 = (byte)((data[27] >> 1) & 1);
            byte tmp_31_0_4_0_3_5_1 = (byte)((data[27] >> 2) & 1);
            if (tmp_31_0_4_0_3_5_0 > 0) { data[27] = unchecked((byte)(data[27] | 4)); } else { data[27] = unchecked((byte)(data[27] & -5)); }
            if (tmp_31_0_4_0_3_5_1 > 0) { data[27] = unchecked((byte)(data[27] | 2)); } else { data[27] = unchecked((byte)(data[27] & -3)); }
            // data[1] is rotated twice, left 6 now and left 1 after the data[7] and data[27]
            // steps. The net effect is a rotate left of 7: 0x01 becomes 0x40 and then 0x80.
            byte tmp_31_0_4_0_3_6_0 = (byte)(((data[1] >> 2) & 0xFF));
            data[1] = (byte)(((data[1] << 6) & 0xFF));
            data[1] = (byte)(((data[1] | tmp_31_0_4_0_3_6_0) & 0xFF));
            byte tmp_31_0_4_0_3_7_0 = (byte)((data[7] >> 5) & 0xFF);
            data[7] = (byte)(((data[7] << 3) & 0xFF));
            data[7] = (byte)(((data[7] | tmp_31_0_4_0_3_7_0) & 0xFF));
            byte tmp_31_0_4_0_3_8_0 = (byte)(((data[27] >> 3) & 0xFF));
            data[27] = (byte)(((data[27] << 5) & 0xFF));
            data[27] = (byte)(((data[27] | tmp_31_0_4_0_3_8_0) & 0xFF));
            byte tmp_31_0_4_0_3_9_0 = (byte)((data[1] >> 7) & 0xFF);
            data[1] = (byte)(((data[1] << 1) & 0xFF));
            data[1] = (byte)(((data[1] | tmp_31_0_4_0_3_9_0) & 0xFF));
            byte tmp_31_0_4_0_3_10_0 = (byte)((data[14] >> 7) & 0xFF);
            data[14] = (byte)(((data[14] << 1) & 0xFF));
            data[14] = (byte)(((data[14] | tmp_31_0_4_0_3_10_0) & 0xFF));
            // Swaps bits 4 and 6 of data[15]; a bit swap is its own inverse, so Correct repeats it
            // as is.
            byte tmp_31_0_4_0_3_11_0 = (byte)((data[15] >> 4) & 1);
            byte tmp_31_0_4_0_3_11_1 = (byte)((data[15] >> 6) & 1);
            if (tmp_31_0_4_0_3_11_0 > 0) { data[15] = unchecked((byte)(data[15] | 64)); } else { data[15] = unchecked((byte)(data[15] & -65)); }
            if (tmp_31_0_4_0_3_11_1 > 0) { data[15] = unchecked((byte)(data[15] | 16)); } else { data[15] = unchecked((byte)(data[15] & -17)); }
            // The XOR on data[25] is the last step here, and XORing it with 83 is the first step
            // in Correct.
            data[25] = (byte)(data[25] ^ 83);
        }

        /// <summary>
        /// Inverts each step of the matching Twist bucket and runs them from last to first. Byte
        /// swaps and bit swaps repeat as they are, XORs reuse the same constant, and a rotate left
        /// by n becomes a rotate left by 8 - n.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            // Buffers under 4 bytes were not changed by Twist, so there is nothing to restore.
            if (length < 4)
            {
                return;
            }

            if (length < 8)
            {
                // Undoes Twist's final swap of slots 3 and 0 first, then the XOR 102 and the bit
                // 2/7 swap on data[2].
                byte bkey_31_0_4_1_0_0_0 = data[3]; data[3] = data[0]; data[0] = bkey_31_0_4_1_0_0_0;
                data[2] = (byte)(data[2] ^ 102);
                byte tmp_31_0_4_1_0_1_0 = (byte)((data[2] >> 2) & 1);
                byte tmp_31_0_4_1_0_1_1 = (byte)((data[2] >> 7) & 1);
                if (tmp_31_0_4_1_0_1_0 > 0) { data[2] = unchecked((byte)(data[2] | 128)); } else { data[2] = unchecked((byte)(data[2] & -129)); }
                if (tmp_31_0_4_1_0_1_1 > 0) { data[2] = unchecked((byte)(data[2] | 4)); } else { data[2] = unchecked((byte)(data[2] & -5)); }
                byte b_31_0_4_1_0_2_0 = data[0]; data[0] = data[1]; data[1] = b_31_0_4_1_0_2_0;
                // A nibble swap is its own inverse, so the same rotate by 4 restores data[1].
                byte tmp_31_0_4_1_0_3_0 = (byte)(((data[1] >> 4) & 0xFF));
                data[1] = (byte)(((data[1] << 4) & 0xFF));
                data[1] = (byte)(((data[1] | tmp_31_0_4_1_0_3_0) & 0xFF));
                byte tmp_31_0_4_1_0_4_0 = (byte)((data[3] >> 1) & 1);
                byte tmp_31_0_4_1_0_4_1 = (byte)((data[3] >> 6) & 1);
                if (tmp_31_0_4_1_0_4_0 > 0) { data[3] = unchecked((byte)(data[3] | 64)); } else { data[3] = unchecked((byte)(data[3] & -65)); }
                if (tmp_31_0_4_1_0_4_1 > 0) { data[3] = unchecked((byte)(data[3] | 2)); } else { data[3] = unchecked((byte)(data[3] & -3)); }
                byte tmp_31_0_4_1_0_5_0 = (byte)((data[2] >> 1) & 1);
                byte tmp_31_0_4_1_0_5_1 = (byte)((data[2] >> 7) & 1);
                if (tmp_31_0_4_1_0_5_0 > 0) { data[2] = unchecked((byte)(data[2] | 128)); } else { data[2] = unchecked((byte)(data[2] & -129)); }
                if (tmp_31_0_4_1_0_5_1 > 0) { data[2] = unchecked((byte)(data[2] | 2)); } else { data[2] = unchecked((byte)(data[2] & -3)); }
                // The XOR on data[0] and the swap of slots 3 and 2 were Twist's first two steps,
                // so they come last here.
                data[0] = (byte)(data[0] ^ 66);
                byte b_31_0_4_1_0_6_0 = data[3]; data[3] = data[2]; data[2] = b_31_0_4_1_0_6_0;
                return;
            }

            // 8–15 bytes: restores indices 1, 2, 4, 6 and 7.
            if (length < 16)
            {
                // A rotate left 6 undoes Twist's rotate left 2 on data[7]: 0x07 gives tmp = 1 and
                // 0xC0 after the masked shift, so 0xC1 again.
                byte tmp_31_0_4_1_1_0_0 = (byte)(((data[7] >> 2) & 0xFF));
                data[7] = (byte)(((data[7] << 6) & 0xFF));
                data[7] = (byte)(((data[7] | tmp_31_0_4_1_1_0_0) & 0xFF));
                byte bkey_31_0_4_1_1_1_0 = data[4]; data[4] = data[6]; data[6] = bkey_31_0_4_1_1_1_0;
                byte tmp_31_0_4_1_1_2_0 = (byte)((data[1] >> 4) & 1);
                byte tmp_31_0_4_1_1_2_1 = (byte)((data[1] >> 5) & 1);
                if (tmp_31_0_4_1_1_2_0 > 0) { data[1] = unchecked((byte)(data[1] | 32)); } else { data[1] = unchecked((byte)(data[1] & -33)); }
                if (tmp_31_0_4_1_1_2_1 > 0) { data[1] = unchecked((byte)(data[1] | 16)); } else { data[1] = unchecked((byte)(data[1] & -17)); }
                byte b_31_0_4_1_1_3_0 = data[1]; data[1] = data[4]; data[4] = b_31_0_4_1_1_3_0;
                byte b_31_0_4_1_1_4_0 = data[6]; data[6] = data[2]; data[2] = b_31_0_4_1_1_4_0;
                // A rotate left 1 undoes the rotate right 1, so 0x80 goes back to 0x01. The rotate
                // left 6 that follows undoes the earlier rotate left 2.
                byte tmp_31_0_4_1_1_5_0 = (byte)((data[6] >> 7) & 0xFF);
                data[6] = (byte)(((data[6] << 1) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_0_4_1_1_5_0) & 0xFF));
                byte tmp_31_0_4_1_1_6_0 = (byte)(((data[4] >> 2) & 0xFF));
                data[4] = (byte)(((data[4] << 6) & 0xFF));
                data[4] = (byte)(((data[4] | tmp_31_0_4_1_1_6_0) & 0xFF));
                byte tmp_31_0_4_1_1_7_0 = (byte)(((data[6] >> 2) & 0xFF));
                data[6] = (byte)(((data[6] << 6) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_0_4_1_1_7_0) & 0xFF));
                // XORing 225 again undoes Twist's second step.
                data[1] = (byte)(data[1] ^ 225);
                byte bkey_31_0_4_1_1_9_0 = data[0]; data[0] = data[0]; data[0] = bkey_31_0_4_1_1_9_0;
                return;
            }

            // 16–31 bytes: the swap of slots 11 and 4 is undone first.
            if (length < 32)
            {
                byte bkey_31_0_4_1_2_0_0 = data[11]; data[11] = data[4]; data[4] = bkey_31_0_4_1_2_0_0;
                // Here the XOR comes before the nibble swap, the reverse of Twist: 0x2C XOR 45 is
                // 0x01, and the nibble swap then gives back 0x10.
                data[2] = (byte)(data[2] ^ 45);
                // A rotate left 6 cancels Twist's rotate left 2 on data[15].
                byte tmp_31_0_4_1_2_2_0 = (byte)(((data[15] >> 2) & 0xFF));
                data[15] = (byte)(((data[15] << 6) & 0xFF));
                data[15] = (byte)(((data[15] | tmp_31_0_4_1_2_2_0) & 0xFF));
                byte tmp_31_0_4_1_2_3_0 = (byte)(((data[2] >> 4) & 0xFF));
                data[2] = (byte)(((data[2] << 4) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_0_4_1_2_3_0) & 0xFF));
                data[0] = (byte)(data[0] ^ 135);
                data[8] = (byte)(data[8] ^ 224);
                byte bkey_31_0_4_1_2_7_0 = data[12]; data[12] = data[5]; data[5] = bkey_31_0_4_1_2_7_0;
                byte tmp_31_0_4_1_2_8_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_0_4_1_2_8_1 = (byte)((data[12] >> 4) & 1);
                if (tmp_31_0_4_1_2_8_0 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                if (tmp_31_0_4_1_2_8_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                byte b_31_0_4_1_2_9_0 = data[0]; data[0] = data[7]; data[7] = b_31_0_4_1_2_9_0;
                // A rotate left 2 undoes Twist's first step, the rotate left 6 on data[9], so 0xC0
                // returns to 0x03.
                byte tmp_31_0_4_1_2_10_0 = (byte)((data[9] >> 6) & 0xFF);
                data[9] = (byte)(((data[9] << 2) & 0xFF));
                data[9] = (byte)(((data[9] | tmp_31_0_4_1_2_10_0) & 0xFF));
                return;
            }

            // 32 or more bytes: the XOR on data[25] comes first because Twist applied it last.
            data[25] = (byte)(data[25] ^ 83);
            byte tmp_31_0_4_1_3_0_0 = (byte)((data[15] >> 4) & 1);
            byte tmp_31_0_4_1_3_0_1 = (byte)((data[15] >> 6) & 1);
            if (tmp_31_0_4_1_3_0_0 > 0) { data[15] = unchecked((byte)(data[15] | 64)); } else { data[15] = unchecked((byte)(data[15] & -65)); }
            if (tmp_31_0_4_1_3_0_1 > 0) { data[15] = unchecked((byte)(data[15] | 16)); } else { data[15] = unchecked((byte)(data[15] & -17)); }
            // A rotate left 7 undoes the rotate left 1 on data[14].
            byte tmp_31_0_4_1_3_1_0 = (byte)(((data[14] >> 1) & 0xFF));
            data[14] = (byte)(((data[14] << 7) & 0xFF));
            data[14] = (byte)(((data[14] | tmp_31_0_4_1_3_1_0) & 0xFF));
            // data[1] needs two rotates, left 7 here and left 2 further down, which undo Twist's
            // left 1 and left 6 in reverse order: 0x80 becomes 0x40 and then 0x01.
            byte tmp_31_0_4_1_3_2_0 = (byte)(((data[1] >> 1) & 0xFF));
            data[1] = (byte)(((data[1] << 7) & 0xFF));
            data[1] = (byte)(((data[1] | tmp_31_0_4_1_3_2_0) & 0xFF));
            // data[27] first loses the rotate left 5, through the rotate left 3 here, and only
            // then gets bits 1 and 2 swapped back, because Twist swapped those bits before
            // rotating.
            byte tmp_31_0_4_1_3_3_0 = (byte)(((data[27] >> 5) & 0xFF));
            data[27] = (byte)(((data[27] << 3) & 0xFF));
            data[27] = (byte)(((data[27] | tmp_31_0_4_1_3_3_0) & 0xFF));
            byte tmp_31_0_4_1_3_4_0 = (byte)(((data[7] >> 3) & 0xFF));
            data[7] = (byte)(((data[7] << 5) & 0xFF));
            data[7] = (byte)(((data[7] | tmp_31_0_4_1_3_4_0) & 0xFF));
            byte tmp_31_0_4_1_3_5_0 = (byte)(((data[1] >> 6) & 0xFF));
            data[1] = (byte)(((data[1] << 2) & 0xFF));
            data[1] = (byte)(((data[1] | tmp_31_0_4_1_3_5_0) & 0xFF));
            byte tmp_31_0_4_1_3_6_0 = (byte)((data[27] >> 1) & 1);
            byte tmp_31_0_4_1_3_6_1 = (byte)((data[27] >> 2) & 1);
            if (tmp_31_0_4_1_3_6_0 > 0) { data[27] = unchecked((byte)(data[27] | 4)); } else { data[27] = unchecked((byte)(data[27] & -5)); }
            if (tmp_31_0_4_1_3_6_1 > 0) { data[27] = unchecked((byte)(data[27] | 2)); } else { data[27] = unchecked((byte)(data[27] & -3)); }
            // The bit swaps on data[21] and data[22] repeat Twist's unchanged, only in reverse
            // order.
            byte tmp_31_0_4_1_3_7_0 = (byte)((data[21] >> 5) & 1);
            byte tmp_31_0_4_1_3_7_1 = (byte)((data[21] >> 7) & 1);
            if (tmp_31_0_4_1_3_7_0 > 0) { data[21] = unchecked((byte)(data[21] | 128)); } else { data[21] = unchecked((byte)(data[21] & -129)); }
            if (tmp_31_0_4_1_3_7_1 > 0) { data[21] = unchecked((byte)(data[21] | 32)); } else { data[21] = unchecked((byte)(data[21] & -33)); }
            byte tmp_31_0_4_1_3_8_0 = (byte)((data[22] >> 4) & 1);
            byte tmp_31_0_4_1_3_8_1 = (byte)((data[22] >> 2) & 1);
            if (tmp_31_0_4_1_3_8_0 > 0) { data[22] = unchecked((byte)(data[22] | 4)); } else { data[22] = unchecked((byte)(data[22] & -5)); }
            if (tmp_31_0_4_1_3_8_1 > 0) { data[22] = unchecked((byte)(data[22] | 16)); } else { data[22] = unchecked((byte)(data[22] & -17)); }
            // Rotates data[12] left 6 and data[17] left 2, each complementing Twist's rotate on
            // that byte.
            byte tmp_31_0_4_1_3_9_0 = (byte)(((data[12] >> 2) & 0xFF));
            data[12] = (byte)(((data[12] << 6) & 0xFF));
            data[12] = (byte)(((data[12] | tmp_31_0_4_1_3_9_0) & 0xFF));
            byte tmp_31_0_4_1_3_10_0 = (byte)(((data[17] >> 6) & 0xFF));
            data[17] = (byte)(((data[17] << 2) & 0xFF));
            data[17] = (byte)(((data[17] | tmp_31_0_4_1_3_10_0) & 0xFF));
            // Twist's first step, the bit 3/5 swap on data[23], is undone last.
            byte tmp_31_0_4_1_3_11_0 = (byte)((data[23] >> 5) & 1);
            byte tmp_31_0_4_1_3_11_1 = (byte)((data[23] >> 3) & 1);
            if (tmp_31_0_4_1_3_11_0 > 0) { data[23] = unchecked((byte)(data[23] | 8)); } else { data[23] = unchecked((byte)(data[23] & -9)); }
            if (tmp_31_0_4_1_3_11_1 > 0) { data[23] = unchecked((byte)(data[23] | 32)); } else { data[23] = unchecked((byte)(data[23] & -33)); }
        }
        #endregion
    }
}
