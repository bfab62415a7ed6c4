/*
 * Scrambles and restores a byte buffer in place using the same length buckets as
 * PacketTwister_95800354_021: 4–7, 8–15, 16–31, and 32 and up. Each bucket has its own fixed chain
 * of byte swaps, XORs, bit rotations and two-bit swaps, and input under 4 bytes is left alone.
 * Only indices below each bucket's lower bound are changed, reaching index 31 in the largest
 * bucket, so the rest of the buffer passes through untouched. Correct performs the inverse steps
 * in reverse order, so running it after Twist with the same length gives back the input.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_022 : PacketTwister
    {
        public PacketTwister_95800354_022() { }

        /// <summary>
        /// The recipe follows the clamped length, not the array size. For example, length 10 on a
        /// 40-byte array runs the 8–15 recipe and leaves bytes 8 to 39 alone.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4) return;

            length = Math.Min(data.Length, length);

            if (length < 8)
            {
                // The 4–7 recipe changes bytes 0 to 3. This block swaps bits 3 and 7 of data[1],
                // so 0x08 becomes 0x80; masks such as (byte)-9, which is 0xF7, clear one bit.
                byte Temp4 = (byte)(data[1] >> 3 & 1);
                byte Temp5 = (byte)(data[1] >> 7 & 1);
                if (Temp4 > 0) data[1] |= 128;
                else data[1] &= unchecked((byte)-129);
                if (Temp5 > 0) data[1] |= 8;
                else data[1] &= unchecked((byte)-9);

                // After this swap, the bit swap below exchanges bits 3 and 4 of the byte that
                // started at index 3. The XOR with 102 further down hits the byte that started at
                // index 0.
                byte Temp6 = data[3];
                data[3] = data[0];
                data[0] = Temp6;

                byte Temp7 = (byte)(data[0] >> 4 & 1);
                byte Temp8 = (byte)(data[0] >> 3 & 1);
                if (Temp7 > 0) data[0] |= 8;
                else data[0] &= unchecked((byte)-9);
                if (Temp8 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);

                // Order matters here because 88 (0x58) sets bit 6 but not bit 1. For data[2] =
                // 0x00, the XOR gives 0x58 and the swap of bits 6 and 1 then gives 0x1A; swapping
                // first would leave 0x58.
                data[2] = (byte)((data[2] ^ 88) & 0xFF);

                byte Temp9 = (byte)(data[2] >> 6 & 1);
                byte Temp10 = (byte)(data[2] >> 1 & 1);
                if (Temp9 > 0) data[2] |= 2;
                else data[2] &= unchecked((byte)-3);
                if (Temp10 > 0) data[2] |= 64;
                else data[2] &= unchecked((byte)-65);

                data[3] = (byte)((data[3] ^ 102) & 0xFF);

                // Combined with the swap above, the old bit 6 ends at bit 2, the old bit 2 at bit
                // 1, and the old bit 1 at bit 6.
                byte Temp11 = (byte)(data[2] >> 1 & 1);
                byte Temp12 = (byte)(data[2] >> 2 & 1);
                if (Temp11 > 0) data[2] |= 4;
                else data[2] &= unchecked((byte)-5);
                if (Temp12 > 0) data[2] |= 2;
                else data[2] &= unchecked((byte)-3);

                byte Temp13 = data[3];
                data[3] = data[3];
                data[3] = Temp13;

                // XOR with 246, then rotate right by 3: 0x00 becomes 0xF6, then 0xDE.
                data[2] = (byte)((data[2] ^ 246) & 0xFF);

                byte Temp3 = (byte)(data[2] >> 3 & 0xFF);
                data[2] = (byte)(data[2] << 5 & 0xFF);
                data[2] = (byte)((data[2] | Temp3) & 0xFF);

                byte Temp15 = (byte)(data[3] >> 6 & 0xFF);
                data[3] = (byte)(data[3] << 2 & 0xFF);
                data[3] = (byte)((data[3] | Temp15) & 0xFF);
            }
            else if (length < 16)
            {
                // The 8–15 recipe changes bytes 0 to 4, 6 and 7. Here data[2] is rotated left by
                // 3.
                byte Temp16 = (byte)(data[2] >> 5 & 0xFF);
                data[2] = (byte)(data[2] << 3 & 0xFF);
                data[2] = (byte)((data[2] | Temp16) & 0xFF);

                byte Temp17 = (byte)(data[6] >> 2 & 0xFF);
                data[6] = (byte)(data[6] << 6 & 0xFF);
                data[6] = (byte)((data[6] | Temp17) & 0xFF);

                // Together with the later swaps 2↔1 and 3↔2, the byte from index 0 ends at 3, the
                // byte from 1 at 0, from 2 at 1, and from 3 at 2.
                byte Temp18 = data[1];
                data[1] = data[0];
                data[0] = Temp18;

                // Swaps bits 1 and 4, then rotates left by 5, the byte that came from index 1;
                // that byte stays at index 0.
                byte Temp21 = (byte)(data[0] >> 1 & 1);
                byte Temp22 = (byte)(data[0] >> 4 & 1);
                if (Temp21 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);
                if (Temp22 > 0) data[0] |= 2;
                else data[0] &= unchecked((byte)-3);

                byte Temp23 = (byte)(data[0] >> 3 & 0xFF);
                data[0] = (byte)(data[0] << 5 & 0xFF);
                data[0] = (byte)((data[0] | Temp23) & 0xFF);

                // Rotates left by 1, so 0x80 becomes 0x01.
                byte Temp24 = (byte)(data[7] >> 7 & 0xFF);
                data[7] = (byte)(data[7] << 1 & 0xFF);
                data[7] = (byte)((data[7] | Temp24) & 0xFF);

                // data[4] is touched only by this XOR and the one with 68 at the end, so its net
                // change is an XOR with 198 (0xC6).
                data[4] = (byte)((data[4] ^ 130) & 0xFF);

                data[3] = (byte)((data[3] ^ 31) & 0xFF);

                byte Temp25 = data[2];
                data[2] = data[1];
                data[1] = Temp25;

                // This byte started at index 2. With the rotation by 3 at the top, it turns left
                // by 5 in all.
                byte Temp26 = (byte)(data[1] >> 6 & 0xFF);
                data[1] = (byte)(data[1] << 2 & 0xFF);
                data[1] = (byte)((data[1] | Temp26) & 0xFF);

                byte Temp27 = data[3];
                data[3] = data[2];
                data[2] = Temp27;

                data[4] = (byte)((data[4] ^ 68) & 0xFF);
            }
            else if (length < 32)
            {
                // The 16–31 recipe changes bytes 0, 5, 6, 8, 9, 11 and 13. The 6↔11 swap runs
                // first, so the later swap of bits 4 and 7 of data[11] acts on the byte that
                // started at index 6.
                byte Temp28 = data[6];
                data[6] = data[11];
                data[11] = Temp28;

                byte Temp32 = data[0];
                data[0] = data[5];
                data[5] = Temp32;

                byte Temp33 = (byte)(data[8] >> 2 & 1);
                byte Temp34 = (byte)(data[8] >> 2 & 1);
                if (Temp33 > 0) data[8] |= 4;
                else data[8] &= unchecked((byte)-5);
                if (Temp34 > 0) data[8] |= 4;
                else data[8] &= unchecked((byte)-5);

                // Swaps bits 2 and 5 of data[9], then bits 1 and 7 of data[13]; Correct repeats
                // both unchanged.
                byte Temp35 = (byte)(data[9] >> 2 & 1);
                byte Temp36 = (byte)(data[9] >> 5 & 1);
                if (Temp35 > 0) data[9] |= 32;
                else data[9] &= unchecked((byte)-33);
                if (Temp36 > 0) data[9] |= 4;
                else data[9] &= unchecked((byte)-5);

                byte Temp37 = (byte)(data[13] >> 1 & 1);
                byte Temp38 = (byte)(data[13] >> 7 & 1);
                if (Temp37 > 0) data[13] |= 128;
                else data[13] &= unchecked((byte)-129);
                if (Temp38 > 0) data[13] |= 2;
                else data[13] &= unchecked((byte)-3);

                byte Temp39 = (byte)(data[11] >> 4 & 1);
                byte Temp40 = (byte)(data[11] >> 7 & 1);
                if (Temp39 > 0) data[11] |= 128;
                else data[11] &= unchecked((byte)-129);
                if (Temp40 > 0) data[11] |= 16;
                else data[11] &= unchecked((byte)-17);

                // Rotates data[8] left by 1; Correct opens with the matching right rotation.
                byte Temp41 = (byte)(data[8] >> 7 & 0xFF);
                data[8] = (byte)(data[8] << 1 & 0xFF);
                data[8] = (byte)((data[8] | Temp41) & 0xFF);
            }
            else
            {
                // The 32-and-up recipe changes bytes 0, 1, 3, 6, 14, 15, 18, 24 and 31, which the
                // lower bound of 32 keeps inside the array. This block swaps bits 7 and 4 of
                // data[0].
                byte Temp42 = (byte)(data[0] >> 7 & 1);
                byte Temp43 = (byte)(data[0] >> 4 & 1);
                if (Temp42 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);
                if (Temp43 > 0) data[0] |= 128;
                else data[0] &= unchecked((byte)-129);

                byte Temp44 = (byte)(data[6] >> 5 & 1);
                byte Temp45 = (byte)(data[6] >> 3 & 1);
                if (Temp44 > 0) data[6] |= 8;
                else data[6] &= unchecked((byte)-9);
                if (Temp45 > 0) data[6] |= 32;
                else data[6] &= unchecked((byte)-33);

                // Right rotations of data[24] by 2 and data[14] by 1: 0x03 becomes 0xC0, and 0x01
                // becomes 0x80.
                byte Temp46 = (byte)(data[24] >> 2 & 0xFF);
                data[24] = (byte)(data[24] << 6 & 0xFF);
                data[24] = (byte)((data[24] | Temp46) & 0xFF);

                byte Temp47 = (byte)(data[14] >> 1 & 0xFF);
                data[14] = (byte)(data[14] << 7 & 0xFF);
                data[14] = (byte)((data[14] | Temp47) & 0xFF);

                byte Temp48 = data[18];
                data[18] = data[1];
                data[1] = Temp48;

                byte Temp49 = (byte)(data[3] >> 6 & 1);
                byte Temp50 = (byte)(data[3] >> 2 & 1);
                if (Temp49 > 0) data[3] |= 4;
                else data[3] &= unchecked((byte)-5);
                if (Temp50 > 0) data[3] |= 64;
                else data[3] &= unchecked((byte)-65);

                // Only moves bytes, like the 18↔1 swap above; Correct repeats both in reverse
                // order.
                byte Temp51 = data[31];
                data[31] = data[15];
                data[15] = Temp51;
            }
        }

        /// <summary>
        /// Restores Twist's output only when given the same length, because the clamped length
        /// picks the bucket. Another length would run a different bucket's steps.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4) return;

            if (length < 8)
            {
                // Steps run in reverse Twist order; this right rotation by 2 cancels Twist's last
                // step on data[3].
                byte Temp4 = (byte)(data[3] >> 2 & 0xFF);
                data[3] = (byte)(data[3] << 6 & 0xFF);
                data[3] = (byte)((data[3] | Temp4) & 0xFF);

                // A left rotation by 3 cancels Twist's right rotation by 3: 0xDE returns to 0xF6,
                // and the XOR with 246 below then gives 0x00.
                byte Temp5 = (byte)(data[2] >> 5 & 0xFF);
                data[2] = (byte)(data[2] << 3 & 0xFF);
                data[2] = (byte)((data[2] | Temp5) & 0xFF);

                data[2] = (byte)((data[2] ^ 246) & 0xFF);

                byte Temp13 = data[3];
                data[3] = data[3];
                data[3] = Temp13;

                // Swapping bits 1↔2 and then 6↔1 undoes Twist's 6↔1 then 1↔2 cycle. The XOR of
                // data[3] in between does not touch data[2].
                byte Temp14 = (byte)(data[2] >> 1 & 1);
                byte Temp15 = (byte)(data[2] >> 2 & 1);
                if (Temp14 > 0) data[2] |= 4;
                else data[2] &= unchecked((byte)-5);
                if (Temp15 > 0) data[2] |= 2;
                else data[2] &= unchecked((byte)-3);

                data[3] = (byte)((data[3] ^ 102) & 0xFF);

                byte Temp16 = (byte)(data[2] >> 6 & 1);
                byte Temp17 = (byte)(data[2] >> 1 & 1);
                if (Temp16 > 0) data[2] |= 2;
                else data[2] &= unchecked((byte)-3);
                if (Temp17 > 0) data[2] |= 64;
                else data[2] &= unchecked((byte)-65);

                // This XOR comes only after the bit swaps: 0x1A becomes 0x58 through the swap,
                // then 0x00 here.
                data[2] = (byte)((data[2] ^ 88) & 0xFF);

                byte Temp18 = (byte)(data[0] >> 4 & 1);
                byte Temp19 = (byte)(data[0] >> 3 & 1);
                if (Temp18 > 0) data[0] |= 8;
                else data[0] &= unchecked((byte)-9);
                if (Temp19 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);

                // Swaps data[0] and data[3] back, so the bit swap above acted on the byte Twist
                // had placed at index 0.
                byte Temp20 = data[3];
                data[3] = data[0];
                data[0] = Temp20;

                byte Temp21 = (byte)(data[1] >> 3 & 1);
                byte Temp22 = (byte)(data[1] >> 7 & 1);
                if (Temp21 > 0) data[1] |= 128;
                else data[1] &= unchecked((byte)-129);
                if (Temp22 > 0) data[1] |= 8;
                else data[1] &= unchecked((byte)-9);
            }
            else if (length < 16)
            {
                // This XOR with 68 and the XOR with 130 below restore data[4]; their order does
                // not matter.
                data[4] = (byte)((data[4] ^ 68) & 0xFF);

                // Undoes Twist's byte moves in reverse: swap 3↔2, rotate index 1 right by 2, swap
                // 2↔1, and later swap 1↔0.
                byte Temp31 = data[3];
                data[3] = data[2];
                data[2] = Temp31;

                byte Temp1 = (byte)(data[1] >> 2 & 0xFF);
                data[1] = (byte)(data[1] << 6 & 0xFF);
                data[1] = (byte)((data[1] | Temp1) & 0xFF);

                byte Temp2 = data[2];
                data[2] = data[1];
                data[1] = Temp2;

                data[3] = (byte)((data[3] ^ 31) & 0xFF);

                data[4] = (byte)((data[4] ^ 130) & 0xFF);

                byte Temp40 = (byte)(data[7] >> 1 & 0xFF);
                data[7] = (byte)(data[7] << 7 & 0xFF);
                data[7] = (byte)((data[7] | Temp40) & 0xFF);

                // A left rotation by 3 cancels Twist's left rotation by 5, because 5 + 3 = 8 bits
                // is a full turn.
                byte Temp41 = (byte)(data[0] >> 5 & 0xFF);
                data[0] = (byte)(data[0] << 3 & 0xFF);
                data[0] = (byte)((data[0] | Temp41) & 0xFF);

                byte Temp42 = (byte)(data[0] >> 1 & 1);
                byte Temp43 = (byte)(data[0] >> 4 & 1);
                if (Temp42 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);
                if (Temp43 > 0) data[0] |= 2;
                else data[0] &= unchecked((byte)-3);

                byte Temp44 = data[1];
                data[1] = data[0];
                data[0] = Temp44;

                byte Temp48 = (byte)(data[6] >> 6 & 0xFF);
                data[6] = (byte)(data[6] << 2 & 0xFF);
                data[6] = (byte)((data[6] | Temp48) & 0xFF);

                // Ends the chain by cancelling Twist's opening left rotation by 3 of data[2].
                byte Temp52 = (byte)(data[2] >> 3 & 0xFF);
                data[2] = (byte)(data[2] << 5 & 0xFF);
                data[2] = (byte)((data[2] | Temp52) & 0xFF);
            }
            else if (length < 32)
            {
                byte Temp1 = (byte)(data[8] >> 1 & 0xFF);
                data[8] = (byte)(data[8] << 7 & 0xFF);
                data[8] = (byte)((data[8] | Temp1) & 0xFF);

                byte Temp20 = (byte)(data[11] >> 4 & 1);
                byte Temp21 = (byte)(data[11] >> 7 & 1);
                if (Temp20 > 0) data[11] |= 128;
                else data[11] &= unchecked((byte)-129);
                if (Temp21 > 0) data[11] |= 16;
                else data[11] &= unchecked((byte)-17);

                byte Temp22 = (byte)(data[13] >> 1 & 1);
                byte Temp23 = (byte)(data[13] >> 7 & 1);
                if (Temp22 > 0) data[13] |= 128;
                else data[13] &= unchecked((byte)-129);
                if (Temp23 > 0) data[13] |= 2;
                else data[13] &= unchecked((byte)-3);

                byte Temp24 = (byte)(data[9] >> 2 & 1);
                byte Temp25 = (byte)(data[9] >> 5 & 1);
                if (Temp24 > 0) data[9] |= 32;
                else data[9] &= unchecked((byte)-33);
                if (Temp25 > 0) data[9] |= 4;
                else data[9] &= unchecked((byte)-5);

                byte Temp26 = (byte)(data[8] >> 2 & 1);
                byte Temp27 = (byte)(data[8] >> 2 & 1);
                if (Temp26 > 0) data[8] |= 4;
                else data[8] &= unchecked((byte)-5);
                if (Temp27 > 0) data[8] |= 4;
                else data[8] &= unchecked((byte)-5);

                // The bit swap of data[11] above must run before the 6↔11 swap, so that it reaches
                // the same byte Twist changed.
                byte Temp28 = data[0];
                data[0] = data[5];
                data[5] = Temp28;

                byte Temp32 = data[6];
                data[6] = data[11];
                data[11] = Temp32;
            }
            else
            {
                // Reverses the 32-and-up recipe step by step; byte and bit swaps are repeated
                // unchanged.
                byte Temp40 = data[31];
                data[31] = data[15];
                data[15] = Temp40;

                byte Temp41 = (byte)(data[3] >> 6 & 1);
                byte Temp42 = (byte)(data[3] >> 2 & 1);
                if (Temp41 > 0) data[3] |= 4;
                else data[3] &= unchecked((byte)-5);
                if (Temp42 > 0) data[3] |= 64;
                else data[3] &= unchecked((byte)-65);

                byte Temp43 = data[18];
                data[18] = data[1];
                data[1] = Temp43;

                // Left rotations of data[14] by 1 and data[24] by 2 cancel Twist's right
                // rotations: 0x80 returns to 0x01, and 0xC0 returns to 0x03.
                byte Temp47 = (byte)(data[14] >> 7 & 0xFF);
                data[14] = (byte)(data[14] << 1 & 0xFF);
                data[14] = (byte)((data[14] | Temp47) & 0xFF);

                byte Temp51 = (byte)(data[24] >> 6 & 0xFF);
                data[24] = (byte)(data[24] << 2 & 0xFF);
                data[24] = (byte)((data[24] | Temp51) & 0xFF);

                byte Temp52 = (byte)(data[6] >> 5 & 1);
                byte Temp53 = (byte)(data[6] >> 3 & 1);
                if (Temp52 > 0) data[6] |= 8;
                else data[6] &= unchecked((byte)-9);
                if (Temp53 > 0) data[6] |= 32;
                else data[6] &= unchecked((byte)-33);

                // Twist's first step, the swap of bits 7 and 4 of data[0], runs last.
                byte Temp54 = (byte)(data[0] >> 7 & 1);
                byte Temp55 = (byte)(data[0] >> 4 & 1);
                if (Temp54 > 0) data[0] |= 16;
                else data[0] &= unchecked((byte)-17);
                if (Temp55 > 0) data[0] |= 128;
                else data[0] &= unchecked((byte)-129);
            }
        }
    }
}
