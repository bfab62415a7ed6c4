/*
 * Holds a second recipe set with the same shape. Twist and Correct clamp length to data.Length and
 * leave buffers under 4 bytes alone. For lengths 4–7, 8–15, 16–31 and 32 or more, each picks one
 * fixed sequence of byte swaps, constant XORs, rotates and in-byte bit swaps. Correct applies the
 * same bucket's steps inverted and in reverse order. The 32-or-more branch reaches index 31, the
 * last byte of a 32-byte buffer.
 */
namespace DorbeRia
{
    /// <summary>
    /// Declares no fields, so the only state is the caller's array.
    /// </summary>
    public class PacketTwister_95800354_032 : PacketTwister
    {
        #region implemented abstract members of PacketTwister

        public PacketTwister_95800354_032()
        {
        }

        /// <summary>
        /// Works in place; a null array throws at data.Length. The highest index read per bucket is
        /// 3, 6, 12 and 31, each below that bucket's minimum length, so after the clamp every
        /// access stays in range.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Length 100 on a 10-byte array acts as 10 and takes the 8–15 branch.
            length = System.Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }

            length = System.Math.Min(data.Length, length);
            // 4–7 bytes: each of indices 0–3 can change, and bytes 4–6 are left alone.
            if (length < 8)
            {
                // Swaps bits 1 and 6 of data[3]. For 0x40, tmp0 = 1 and tmp1 = 0, so bit 1 is set
                // and bit 6 cleared, giving 0x02.
                byte tmp_31_1_4_0_0_0_0 = (byte)((data[3] >> 6) & 1);
                byte tmp_31_1_4_0_0_0_1 = (byte)((data[3] >> 1) & 1);
                if (tmp_31_1_4_0_0_0_0 > 0) { data[3] = unchecked((byte)(data[3] | 2)); } else { data[3] = unchecked((byte)(data[3] & -3)); }
                if (tmp_31_1_4_0_0_0_1 > 0) { data[3] = unchecked((byte)(data[3] | 64)); } else { data[3] = unchecked((byte)(data[3] & -65)); }
                // data[2] is XORed with 41 and then rotated left 5. Correct rotates left 3 and
                // only then XORs, since the XOR was applied to the unrotated byte.
                data[2] = (byte)(data[2] ^ 41);
                byte tmp_31_1_4_0_0_1_0 = (byte)(((data[2] >> 3) & 0xFF));
                data[2] = (byte)(((data[2] << 5) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_0_0_1_0) & 0xFF));
                byte tmp_31_1_4_0_0_2_0 = (byte)((data[1] >> 7) & 1);
                byte tmp_31_1_4_0_0_2_1 = (byte)((data[1] >> 3) & 1);
                if (tmp_31_1_4_0_0_2_0 > 0) { data[1] = unchecked((byte)(data[1] | 8)); } else { data[1] = unchecked((byte)(data[1] & -9)); }
                if (tmp_31_1_4_0_0_2_1 > 0) { data[1] = unchecked((byte)(data[1] | 128)); } else { data[1] = unchecked((byte)(data[1] & -129)); }
                // After this swap, data[3] holds the old data[0], and the rotate left 5 below acts
                // on it. The nibble swap on data[0] acts on the old data[3].
                byte b_31_1_4_0_0_3_0 = data[0]; data[0] = data[3]; data[3] = b_31_1_4_0_0_3_0;
                byte tmp_31_1_4_0_0_4_0 = (byte)((data[1] >> 6) & 0xFF);
                data[1] = (byte)(((data[1] << 2) & 0xFF));
                data[1] = (byte)(((data[1] | tmp_31_1_4_0_0_4_0) & 0xFF));
                byte bkey_31_1_4_0_0_5_0 = data[1]; data[1] = data[1]; data[1] = bkey_31_1_4_0_0_5_0;
                byte tmp_31_1_4_0_0_6_0 = (byte)(((data[3] >> 3) & 0xFF));
                data[3] = (byte)(((data[3] << 5) & 0xFF));
                data[3] = (byte)(((data[3] | tmp_31_1_4_0_0_6_0) & 0xFF));
                byte tmp_31_1_4_0_0_7_0 = (byte)(((data[0] >> 4) & 0xFF));
                data[0] = (byte)(((data[0] << 4) & 0xFF));
                data[0] = (byte)(((data[0] | tmp_31_1_4_0_0_7_0) & 0xFF));
                // A final swap of slots 2 and 3 is followed by a nibble swap on the new data[2];
                // Correct begins with the nibble swap and then does the swap.
                byte b_31_1_4_0_0_8_0 = data[2]; data[2] = data[3]; data[3] = b_31_1_4_0_0_8_0;
                byte tmp_31_1_4_0_0_9_0 = (byte)(((data[2] >> 4) & 0xFF));
                data[2] = (byte)(((data[2] << 4) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_0_0_9_0) & 0xFF));
                return;
            }

            // 8–15 bytes: only indices 2, 3, 4 and 6 change.
            if (length < 16)
            {
                // data[4] gets three XORs: 132 here, then 94 and 152. The order of XORs does not
                // change the result, so the net effect is XOR 66 (132 ^ 94 = 218, and 218 ^ 152 =
                // 66), and Correct's reverse order undoes it.
                data[4] = (byte)(data[4] ^ 132);
                // data[6] is rotated left 6 before the XOR with 242. Correct XORs first and then
                // rotates left 2.
                byte tmp_31_1_4_0_1_1_0 = (byte)(((data[6] >> 2) & 0xFF));
                data[6] = (byte)(((data[6] << 6) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_1_4_0_1_1_0) & 0xFF));
                byte bkey_31_1_4_0_1_2_0 = data[3]; data[3] = data[3]; data[3] = bkey_31_1_4_0_1_2_0;
                data[6] = (byte)(data[6] ^ 242);
                data[4] = (byte)(data[4] ^ 94);
                byte bkey_31_1_4_0_1_3_0 = data[5]; data[5] = data[5]; data[5] = bkey_31_1_4_0_1_3_0;
                // Rotates data[2] left 3: 0x20 becomes 0x01. Correct's rotate left 5 turns 0x01
                // back into 0x20.
                byte tmp_31_1_4_0_1_5_0 = (byte)(((data[2] >> 5) & 0xFF));
                data[2] = (byte)(((data[2] << 3) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_0_1_5_0) & 0xFF));
                data[4] = (byte)(data[4] ^ 152);
                // Swaps bits 2 and 3 of data[3], so 0x04 becomes 0x08. As Twist's last step, this
                // is the first one Correct undoes.
                byte tmp_31_1_4_0_1_6_0 = (byte)((data[3] >> 3) & 1);
                byte tmp_31_1_4_0_1_6_1 = (byte)((data[3] >> 2) & 1);
                if (tmp_31_1_4_0_1_6_0 > 0) { data[3] = unchecked((byte)(data[3] | 4)); } else { data[3] = unchecked((byte)(data[3] & -5)); }
                if (tmp_31_1_4_0_1_6_1 > 0) { data[3] = unchecked((byte)(data[3] | 8)); } else { data[3] = unchecked((byte)(data[3] & -9)); }
                return;
            }

            // 16–31 bytes: the steps touch only data[1], data[12] and data[2].
            if (length < 32)
            {
                // Swaps bits 1 and 7 of data[1]: 0x80 becomes 0x02.
                byte tmp_31_1_4_0_2_0_0 = (byte)((data[1] >> 7) & 1);
                byte tmp_31_1_4_0_2_0_1 = (byte)((data[1] >> 1) & 1);
                if (tmp_31_1_4_0_2_0_0 > 0) { data[1] = unchecked((byte)(data[1] | 2)); } else { data[1] = unchecked((byte)(data[1] & -3)); }
                if (tmp_31_1_4_0_2_0_1 > 0) { data[1] = unchecked((byte)(data[1] | 128)); } else { data[1] = unchecked((byte)(data[1] & -129)); }
                byte tmp_31_1_4_0_2_1_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_1_4_0_2_1_1 = (byte)((data[12] >> 2) & 1);
                if (tmp_31_1_4_0_2_1_0 > 0) { data[12] = unchecked((byte)(data[12] | 4)); } else { data[12] = unchecked((byte)(data[12] & -5)); }
                if (tmp_31_1_4_0_2_1_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                byte tmp_31_1_4_0_2_2_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_1_4_0_2_2_1 = (byte)((data[12] >> 2) & 1);
                if (tmp_31_1_4_0_2_2_0 > 0) { data[12] = unchecked((byte)(data[12] | 4)); } else { data[12] = unchecked((byte)(data[12] & -5)); }
                if (tmp_31_1_4_0_2_2_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                // The XOR with 126 comes last, so Correct applies it first.
                data[2] = (byte)(data[2] ^ 126);
                return;
            }

            // 32 or more bytes: only indices 5, 10, 11, 18, 19, 25, 27 and 31 change. Shifting
            // data[25] left 7 and ORing in the value shifted right 1 rotates it right by 1, so
            // 0x01 becomes 0x80.
            byte tmp_31_1_4_0_3_0_0 = (byte)((data[25] >> 1) & 0xFF);
            data[25] = (byte)(((data[25] << 7) & 0xFF));
            data[25] = (byte)(((data[25] | tmp_31_1_4_0_3_0_0) & 0xFF));
            byte tmp_31_1_4_0_3_1_0 = (byte)((data[27] >> 3) & 1);
            byte tmp_31_1_4_0_3_1_1 = (byte)((data[27] >> 2) & 1);
            if (tmp_31_1_4_0_3_1_0 > 0) { data[27] = unchecked((byte)(data[27] | 4)); } else { data[27] = unchecked((byte)(data[27] & -5)); }
            if (tmp_31_1_4_0_3_1_1 > 0) { data[27] = unchecked((byte)(data[27] | 8)); } else { data[27] = unchecked((byte)(data[27] & -9)); }
            // Swaps bits 2 and 7 of data[31], the last byte of a minimum 32-byte buffer.
            byte tmp_31_1_4_0_3_2_0 = (byte)((data[31] >> 7) & 1);
            byte tmp_31_1_4_0_3_2_1 = (byte)((data[31] >> 2) & 1);
            if (tmp_31_1_4_0_3_2_0 > 0) { data[31] = unchecked((byte)(data[31] | 4)); } else { data[31] = unchecked((byte)(data[31] & -5)); }
            if (tmp_31_1_4_0_3_2_1 > 0) { data[31] = unchecked((byte)(data[31] | 128)); } else { data[31] = unchecked((byte)(data[31] & -129)); }
            // Exchanges data[5] and data[18]. No other step in this branch reads either slot, and
            // Correct swaps them back in the middle of its bit steps.
            byte b_31_1_4_0_3_3_0 = data[5]; data[5] = data[18]; data[18] = b_31_1_4_0_3_3_0;
            byte tmp_31_1_4_0_3_4_0 = (byte)((data[10] >> 5) & 1);
            byte tmp_31_1_4_0_3_4_1 = (byte)((data[10] >> 4) & 1);
            if (tmp_31_1_4_0_3_4_0 > 0) { data[10] = unchecked((byte)(data[10] | 16)); } else { data[10] = unchecked((byte)(data[10] & -17)); }
            if (tmp_31_1_4_0_3_4_1 > 0) { data[10] = unchecked((byte)(data[10] | 32)); } else { data[10] = unchecked((byte)(data[10] & -33)); }
            // Rotates data[11] left 2; Correct's rotate left 6 restores it.
            byte tmp_31_1_4_0_3_5_0 = (byte)((data[11] >> 6) & 0xFF);
            data[11] = (byte)(((data[11] << 2) & 0xFF));
            data[11] = (byte)(((data[11] | tmp_31_1_4_0_3_5_0) & 0xFF));
            byte tmp_31_1_4_0_3_6_0 = (byte)((data[19] >> 3) & 1);
            byte tmp_31_1_4_0_3_6_1 = (byte)((data[19] >> 7) & 1);
            if (tmp_31_1_4_0_3_6_0 > 0) { data[19] = unchecked((byte)(data[19] | 128)); } else { data[19] = unchecked((byte)(data[19] & -129)); }
            if (tmp_31_1_4_0_3_6_1 > 0) { data[19] = unchecked((byte)(data[19] | 8)); } else { data[19] = unchecked((byte)(data[19] & -9)); }
        }

        /// <summary>
        /// Reverses Twist for the same length, since a length in another bucket runs the wrong
        /// inverse. length is clamped to data.Length, as in Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            // Buffers under 4 bytes were left alone by Twist, so they are returned unchanged.
            if (length < 4)
            {
                return;
            }

            // 4–7 bytes: Twist's steps on indices 0–3 are undone from last to first.
            if (length < 8)
            {
                // The nibble swap comes first and the swap of slots 2 and 3 second, undoing
                // Twist's last two steps.
                byte tmp_31_1_4_1_0_0_0 = (byte)(((data[2] >> 4) & 0xFF));
                data[2] = (byte)(((data[2] << 4) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_1_0_0_0) & 0xFF));
                byte bkey_31_1_4_1_0_1_0 = data[2]; data[2] = data[3]; data[3] = bkey_31_1_4_1_0_1_0;
                byte tmp_31_1_4_1_0_2_0 = (byte)(((data[0] >> 4) & 0xFF));
                data[0] = (byte)(((data[0] << 4) & 0xFF));
                data[0] = (byte)(((data[0] | tmp_31_1_4_1_0_2_0) & 0xFF));
                // A rotate left 3 undoes the rotate left 5 on data[3]: Twist turned 0x01 into
                // 0x20, and this turns 0x20 back into 0x01.
                byte tmp_31_1_4_1_0_3_0 = (byte)(((data[3] >> 5) & 0xFF));
                data[3] = (byte)(((data[3] << 3) & 0xFF));
                data[3] = (byte)(((data[3] | tmp_31_1_4_1_0_3_0) & 0xFF));
                byte bkey_31_1_4_1_0_4_0 = data[1]; data[1] = data[1]; data[1] = bkey_31_1_4_1_0_4_0;
                // A rotate left 6 reverses Twist's rotate left 2 on data[1], before the swap of
                // slots 0 and 3 is undone.
                byte tmp_31_1_4_1_0_5_0 = (byte)(((data[1] >> 2) & 0xFF));
                data[1] = (byte)(((data[1] << 6) & 0xFF));
                data[1] = (byte)(((data[1] | tmp_31_1_4_1_0_5_0) & 0xFF));
                byte b_31_1_4_1_0_6_0 = data[0]; data[0] = data[3]; data[3] = b_31_1_4_1_0_6_0;
                byte tmp_31_1_4_1_0_7_0 = (byte)((data[1] >> 7) & 1);
                byte tmp_31_1_4_1_0_7_1 = (byte)((data[1] >> 3) & 1);
                if (tmp_31_1_4_1_0_7_0 > 0) { data[1] = unchecked((byte)(data[1] | 8)); } else { data[1] = unchecked((byte)(data[1] & -9)); }
                if (tmp_31_1_4_1_0_7_1 > 0) { data[1] = unchecked((byte)(data[1] | 128)); } else { data[1] = unchecked((byte)(data[1] & -129)); }
                // data[2] is rotated left 3 and then XORed with 41, the reverse of Twist's XOR
                // followed by a rotate left 5.
                byte tmp_31_1_4_1_0_8_0 = (byte)(((data[2] >> 5) & 0xFF));
                data[2] = (byte)(((data[2] << 3) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_1_0_8_0) & 0xFF));
                data[2] = (byte)(data[2] ^ 41);
                // Twist's first step, the bit 1/6 swap on data[3], is undone last.
                byte tmp_31_1_4_1_0_9_0 = (byte)((data[3] >> 6) & 1);
                byte tmp_31_1_4_1_0_9_1 = (byte)((data[3] >> 1) & 1);
                if (tmp_31_1_4_1_0_9_0 > 0) { data[3] = unchecked((byte)(data[3] | 2)); } else { data[3] = unchecked((byte)(data[3] & -3)); }
                if (tmp_31_1_4_1_0_9_1 > 0) { data[3] = unchecked((byte)(data[3] | 64)); } else { data[3] = unchecked((byte)(data[3] & -65)); }
                return;
            }

            // 8–15 bytes: only indices 2, 3, 4 and 6 are restored.
            if (length < 16)
            {
                // The bit 2/3 swap of data[3] is undone first because it was Twist's last step.
                byte tmp_31_1_4_1_1_0_0 = (byte)((data[3] >> 3) & 1);
                byte tmp_31_1_4_1_1_0_1 = (byte)((data[3] >> 2) & 1);
                if (tmp_31_1_4_1_1_0_0 > 0) { data[3] = unchecked((byte)(data[3] | 4)); } else { data[3] = unchecked((byte)(data[3] & -5)); }
                if (tmp_31_1_4_1_1_0_1 > 0) { data[3] = unchecked((byte)(data[3] | 8)); } else { data[3] = unchecked((byte)(data[3] & -9)); }
                data[4] = (byte)(data[4] ^ 152);
                // A rotate left 5 on data[2] turns 0x01 back into 0x20.
                byte tmp_31_1_4_1_1_2_0 = (byte)((data[2] >> 3) & 0xFF);
                data[2] = (byte)(((data[2] << 5) & 0xFF));
                data[2] = (byte)(((data[2] | tmp_31_1_4_1_1_2_0) & 0xFF));
                byte bkey_31_1_4_1_1_3_0 = data[5]; data[5] = data[5]; data[5] = bkey_31_1_4_1_1_3_0;
                data[4] = (byte)(data[4] ^ 94);
                data[6] = (byte)(data[6] ^ 242);
                byte bkey_31_1_4_1_1_5_0 = data[3]; data[3] = data[3]; data[3] = bkey_31_1_4_1_1_5_0;
                // The rotate left 2 follows the XOR with 242, reversing Twist's rotate-then-XOR on
                // data[6].
                byte tmp_31_1_4_1_1_6_0 = (byte)((data[6] >> 6) & 0xFF);
                data[6] = (byte)(((data[6] << 2) & 0xFF));
                data[6] = (byte)(((data[6] | tmp_31_1_4_1_1_6_0) & 0xFF));
                data[4] = (byte)(data[4] ^ 132);
                return;
            }

            // 16–31 bytes: the XOR with 126 on data[2] comes first and the bit steps follow.
            if (length < 32)
            {
                data[2] = (byte)(data[2] ^ 126);
                byte tmp_31_1_4_1_2_1_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_1_4_1_2_1_1 = (byte)((data[12] >> 2) & 1);
                if (tmp_31_1_4_1_2_1_0 > 0) { data[12] = unchecked((byte)(data[12] | 4)); } else { data[12] = unchecked((byte)(data[12] & -5)); }
                if (tmp_31_1_4_1_2_1_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                byte tmp_31_1_4_1_2_2_0 = (byte)((data[12] >> 4) & 1);
                byte tmp_31_1_4_1_2_2_1 = (byte)((data[12] >> 2) & 1);
                if (tmp_31_1_4_1_2_2_0 > 0) { data[12] = unchecked((byte)(data[12] | 4)); } else { data[12] = unchecked((byte)(data[12] & -5)); }
                if (tmp_31_1_4_1_2_2_1 > 0) { data[12] = unchecked((byte)(data[12] | 16)); } else { data[12] = unchecked((byte)(data[12] & -17)); }
                // The bit 1/7 swap on data[1] is its own inverse, so it repeats unchanged as the
                // last step.
                byte tmp_31_1_4_1_2_3_0 = (byte)((data[1] >> 7) & 1);
                byte tmp_31_1_4_1_2_3_1 = (byte)((data[1] >> 1) & 1);
                if (tmp_31_1_4_1_2_3_0 > 0) { data[1] = unchecked((byte)(data[1] | 2)); } else { data[1] = unchecked((byte)(data[1] & -3)); }
                if (tmp_31_1_4_1_2_3_1 > 0) { data[1] = unchecked((byte)(data[1] | 128)); } else { data[1] = unchecked((byte)(data[1] & -129)); }
                return;
            }

            // 32 or more bytes: undoing starts with data[19], which was Twist's last step.
            byte tmp_31_1_4_1_3_0_0 = (byte)((data[19] >> 3) & 1);
            byte tmp_31_1_4_1_3_0_1 = (byte)((data[19] >> 7) & 1);
            if (tmp_31_1_4_1_3_0_0 > 0) { data[19] = unchecked((byte)(data[19] | 128)); } else { data[19] = unchecked((byte)(data[19] & -129)); }
            if (tmp_31_1_4_1_3_0_1 > 0) { data[19] = unchecked((byte)(data[19] | 8)); } else { data[19] = unchecked((byte)(data[19] & -9)); }
            // A rotate left 6 undoes Twist's rotate left 2 on data[11].
            byte tmp_31_1_4_1_3_1_0 = (byte)((data[11] >> 2) & 0xFF);
            data[11] = (byte)(((data[11] << 6) & 0xFF));
            data[11] = (byte)(((data[11] | tmp_31_1_4_1_3_1_0) & 0xFF));
            byte tmp_31_1_4_1_3_2_0 = (byte)((data[10] >> 5) & 1);
            byte tmp_31_1_4_1_3_2_1 = (byte)((data[10] >> 4) & 1);
            if (tmp_31_1_4_1_3_2_0 > 0) { data[10] = unchecked((byte)(data[10] | 16)); } else { data[10] = unchecked((byte)(data[10] & -17)); }
            if (tmp_31_1_4_1_3_2_1 > 0) { data[10] = unchecked((byte)(data[10] | 32)); } else { data[10] = unchecked((byte)(data[10] & -33)); }
            // Swaps data[5] and data[18] back.
            byte b_31_1_4_1_3_3_0 = data[5]; data[5] = data[18]; data[18] = b_31_1_4_1_3_3_0;
            byte tmp_31_1_4_1_3_4_0 = (byte)((data[31] >> 7) & 1);
            byte tmp_31_1_4_1_3_4_1 = (byte)((data[31] >> 2) & 1);
            if (tmp_31_1_4_1_3_4_0 > 0) { data[31] = unchecked((byte)(data[31] | 4)); } else { data[31] = unchecked((byte)(data[31] & -5)); }
            if (tmp_31_1_4_1_3_4_1 > 0) { data[31] = unchecked((byte)(data[31] | 128)); } else { data[31] = unchecked((byte)(data[31] & -129)); }
            byte tmp_31_1_4_1_3_5_0 = (byte)((data[27] >> 3) & 1);
            byte tmp_31_1_4_1_3_5_1 = (byte)((data[27] >> 2) & 1);
            if (tmp_31_1_4_1_3_5_0 > 0) { data[27] = unchecked((byte)(data[27] | 4)); } else { data[27] = unchecked((byte)(data[27] & -5)); }
            if (tmp_31_1_4_1_3_5_1 > 0) { data[27] = unchecked((byte)(data[27] | 8)); } else { data[27] = unchecked((byte)(data[27] & -9)); }
            // A rotate left 1 on data[25] undoes the rotate right 1, so 0x80 goes back to 0x01.
            byte tmp_31_1_4_1_3_6_0 = (byte)((data[25] >> 7) & 0xFF);
            data[25] = (byte)(((data[25] << 1) & 0xFF));
            data[25] = (byte)(((data[25] | tmp_31_1_4_1_3_6_0) & 0xFF));
        }
        #endregion
    }
}
