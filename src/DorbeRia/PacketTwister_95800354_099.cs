/*
 * Scrambles a byte buffer in place and restores it. Twist and Correct each clamp the length to the
 * array size and then pick one of five fixed recipes by that length: under 4, under 8, under 16,
 * under 32, or 32 and more. The under-4 recipe changes nothing. The others XOR chosen bytes with
 * constants, rotate bytes, swap whole bytes and swap pairs of bits inside a byte. Correct runs the
 * same recipe's steps in reverse order, with complementary rotations. So Correct(data, n) after
 * Twist(data, n) gives back the original bytes when both calls see the same effective length. No
 * state is kept between calls, and bytes outside each recipe's fixed positions are left as they
 * are.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields, so a call depends only on the array and length it is given, and all changes
    /// are made directly in that array.
    /// </summary>
    public class PacketTwister_95800354_099 : PacketTwister
    {
        public PacketTwister_95800354_099()
        {
        }

        /// <summary>
        /// The first branch whose upper bound is above the clamped length decides which bytes
        /// change, so a negative length or one under 4 leaves the data untouched. Every index a
        /// branch uses is below that branch's lower bound. For example, the under-16 branch only
        /// runs with at least 8 bytes and reaches no index beyond 5.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Taking the smaller of the array size and the caller's count keeps a too-large count
            // from choosing a branch whose fixed indices would fall outside the array.
            length = Math.Min(data.Length, length);


            //Data length < 4
            if (length < 4)
            {
                return;
            }

            length = Math.Min(data.Length, length);


            //Data length < 8
            if (length < 8)
            {
                // Only bytes 0, 1 and 2 change here, each XORed with its own constant, and XOR is
                // its own inverse. Correct therefore undoes this branch by XORing the same three
                // constants again.
                data[2] ^= 0xC1;
                byte temp_2 = data[2];
                data[2] = data[2];
                data[2] = temp_2;
                data[0] ^= 0x3C;
                byte temp_0 = data[1];
                data[1] = data[1];
                data[1] = temp_0;
                data[1] ^= 0xE7;
                return;
            }

            //Data length < 16
            if (length < 16)
            {
                // Both bits are read into temporaries before either is written, which exchanges
                // bits 7 and 6 of byte 4. Writing one before reading the other would copy a bit
                // instead of exchanging it. For example, 0x80 becomes 0x40, while 0xC0 stays 0xC0.
                // A bit exchange is its own inverse, so Correct repeats this pattern unchanged.
                byte temp_64 = (byte)(((data[4] >> 7) & 1));
                byte temp_62 = (byte)(((data[4] >> 6) & 1));
                if (temp_64 > 0)
                {
                    data[4] |= (byte)(1 << 6);
                }
                else
                {
                    // ~(1 << 6) is a negative int constant, so the narrowing cast to a byte mask
                    // needs unchecked to compile. The resulting mask clears only bit 6.
                    data[4] &= unchecked((byte)~(1 << 6));
                }
                if (temp_62 > 0)
                {
                    data[4] |= (byte)(1 << 7);
                }
                else
                {
                    data[4] &= unchecked((byte)~(1 << 7));
                }
                data[3] ^= 0x47;
                // Exchanges bits 2 and 5 of byte 1 with the same read-both-then-write pattern.
                byte temp_9 = (byte)(((data[1] >> 2) & 1));
                byte temp_10 = (byte)(((data[1] >> 5) & 1));
                if (temp_9 > 0)
                {
                    data[1] |= (byte)(1 << 5);
                }
                else
                {
                    data[1] &= unchecked((byte)~(1 << 5));
                }
                if (temp_10 > 0)
                {
                    data[1] |= (byte)(1 << 2);
                }
                else
                {
                    data[1] &= unchecked((byte)~(1 << 2));
                }
                // The two swaps move three bytes in a cycle: A, B, C in positions 0, 2, 5 end up
                // as C, A, B. Correct must therefore undo the swap of 0 and 5 before the swap of 0
                // and 2.
                byte temp_58 = data[0];
                data[0] = data[2];
                data[2] = temp_58;
                byte temp_19 = data[0];
                data[0] = data[5];
                data[5] = temp_19;
                return;
            }

            //Data length < 32
            if (length < 32)
            {
                // This branch only touches indices 0, 1, 4, 6, 7, 8 and 13, all below the minimum
                // length of 16 that reaches it.
                byte temp_11 = data[13];
                data[13] = data[7];
                data[7] = temp_11;

                data[4] ^= 0x11;
                // Rotates byte 0 left by two. The top two bits are saved, the compound shift on a
                // byte element keeps only the low eight bits, and the saved bits fill the bottom.
                // For 0x81 the saved bits are 2, the shift gives 0x04, and the result is 0x06.
                byte temp_14 = (byte)((data[0] >> 6) & 0xFF);
                data[0] <<= 2;
                data[0] &= 0xFF;
                data[0] = ((byte)((data[0] | temp_14) & 0xFF));
                data[1] ^= 0x45;
                data[8] ^= 0x2D;
                
                // This bit exchange acts on the already rotated byte 0, so Correct has to exchange
                // bits 7 and 6 back before it rotates right.
                byte temp_50 = (byte)(((data[0] >> 7) & 1));
                byte temp_51 = (byte)(((data[0] >> 6) & 1));
                if (temp_50 > 0)
                {
                    data[0] |= (byte)(1 << 6);
                }
                else
                {
                    data[0] &= unchecked((byte)~(1 << 6));
                }
                if (temp_51 > 0)
                {
                    data[0] |= (byte)(1 << 7);
                }
                else
                {
                    data[0] &= unchecked((byte)~(1 << 7));
                }
                // Exchanges bits 2 and 3 of byte 6.
                byte temp_34 = (byte)(((data[6] >> 2) & 1));
                byte temp_35 = (byte)(((data[6] >> 3) & 1));
                if (temp_34 > 0)
                {
                    data[6] |= (byte)(1 << 3);
                }
                else
                {
                    data[6] &= unchecked((byte)~(1 << 3));
                }
                if (temp_35 > 0)
                {
                    data[6] |= (byte)(1 << 2);
                }
                else
                {
                    data[6] &= unchecked((byte)~(1 << 2));
                }
                
                return;
            }

            //Data length >= 32
            byte temp_42 = (byte)((data[19] >> 3) & 0xFF);
            // With 32 or more bytes, byte 19 is rotated left by five: the three bits shifted out
            // of the top are saved and put back at the bottom. For 0x01 the saved part is 0 and
            // the result is 0x20.
            data[19] <<= 5;
            data[19] &= 0xFF;
            data[19] = ((byte)((data[19] | temp_42) & 0xFF));
            // Rotates byte 0 left by seven, which equals right by one. For 0x01 the saved part is
            // 0 and the shift gives 0x80, so the result is 0x80.
            byte temp_4 = (byte)((data[0] >> 1) & 0xFF);
            data[0] <<= 7;
            data[0] &= 0xFF;
            data[0] = ((byte)((data[0] | temp_4) & 0xFF));
            // Exchanges bits 4 and 2 of byte 1.
            byte temp_46 = (byte)(((data[1] >> 4) & 1));
            byte temp_47 = (byte)(((data[1] >> 2) & 1));
            if (temp_46 > 0)
            {
                data[1] |= (byte)(1 << 2);
            }
            else
            {
                data[1] &= unchecked((byte)~(1 << 2));
            }
            if (temp_47 > 0)
            {
                data[1] |= (byte)(1 << 4);
            }
            else
            {
                data[1] &= unchecked((byte)~(1 << 4));
            }

            // 57 is written in decimal, unlike the hex constants around it; Correct XORs with the
            // same value.
            data[5] ^= 57;
            data[25] ^= 0xEE;
            // This swap and the swap of 2 and 7 below cycle three bytes: X, Y, Z at positions 2,
            // 7, 18 become Z, X, Y.
            byte temp_59 = data[18];
            data[18] = data[7];
            data[7] = temp_59;

            byte temp_25 = (byte)(((data[24] >> 2) & 1));
            byte temp_32 = (byte)(((data[24] >> 2) & 1));
            if (temp_25 > 0)
            {
                data[24] |= (byte)(1 << 2);
            }
            else
            {
                data[24] &= unchecked((byte)~(1 << 2));
            }
            if (temp_32 > 0)
            {
                data[24] |= (byte)(1 << 2);
            }
            else
            {
                data[24] &= unchecked((byte)~(1 << 2));
            }

            byte temp_33 = data[2];
            data[2] = data[7];
            data[7] = temp_33;

            // Exchanges bits 7 and 6 of byte 23.
            byte temp_54 = (byte)(((data[23] >> 7) & 1));
            byte temp_52 = (byte)(((data[23] >> 6) & 1));
            if (temp_54 > 0)
            {
                data[23] |= (byte)(1 << 6);
            }
            else
            {
                data[23] &= unchecked((byte)~(1 << 6));
            }
            if (temp_52 > 0)
            {
                data[23] |= (byte)(1 << 7);
            }
            else
            {
                data[23] &= unchecked((byte)~(1 << 7));
            }
            // Exchanges bits 1 and 3 of byte 21.
            byte temp_7 = (byte)(((data[21] >> 1) & 1));
            byte temp_53 = (byte)(((data[21] >> 3) & 1));
            if (temp_7 > 0)
            {
                data[21] |= (byte)(1 << 3);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 3));
            }
            if (temp_53 > 0)
            {
                data[21] |= (byte)(1 << 1);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 1));
            }

            // This is the last step of the branch, so Correct removes this XOR first.
            data[13] ^= 0x6E;
        }

        /// <summary>
        /// Must receive the same effective length that Twist used, because the branch is chosen by
        /// length alone; a different length would apply another recipe's inverse. Each branch
        /// replays its Twist counterpart backwards. Swaps and XORs repeat unchanged, and each
        /// rotation uses 8 minus Twist's count.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            //Data length < 4
            if (length < 4)
            {
                return;
            }

            //Data length < 8
            if (length < 8)
            {
                // XOR steps commute, so their order here does not affect the result.
                data[1] ^= 0xE7;
                byte temp_2 = data[1];
                data[1] = data[1];
                data[1] = temp_2;
                data[0] ^= 0x3C;
                byte temp_0 = data[2];
                data[2] = data[2];
                data[2] = temp_0;
                data[2] ^= 0xC1;
                return;
            }

            //Data length < 16
            if (length < 16)
            {
                // Undoes the three-byte cycle. From C, A, B in positions 0, 2, 5, swapping 0 and 5
                // gives B, A, C, and swapping 0 and 2 gives A, B, C.
                byte temp_58 = data[0];
                data[0] = data[5];
                data[5] = temp_58;
                byte temp_19 = data[0];
                data[0] = data[2];
                data[2] = temp_19;
                byte temp_9 = (byte)(((data[1] >> 2) & 1));
                byte temp_10 = (byte)(((data[1] >> 5) & 1));
                if (temp_9 > 0)
                {
                    data[1] |= (byte)(1 << 5);
                }
                else
                {
                    data[1] &= unchecked((byte)~(1 << 5));
                }
                if (temp_10 > 0)
                {
                    data[1] |= (byte)(1 << 2);
                }
                else
                {
                    data[1] &= unchecked((byte)~(1 << 2));
                }
                data[3] ^= 0x47;
                byte temp_64 = (byte)(((data[4] >> 7) & 1));
                byte temp_62 = (byte)(((data[4] >> 6) & 1));
                if (temp_64 > 0)
                {
                    data[4] |= (byte)(1 << 6);
                }
                else
                {
                    data[4] &= unchecked((byte)~(1 << 6));
                }
                if (temp_62 > 0)
                {
                    data[4] |= (byte)(1 << 7);
                }
                else
                {
                    data[4] &= unchecked((byte)~(1 << 7));
                }
                return;
            }

            //Data length < 32
            if (length < 32)
            {
                // The bit exchanges come first because in Twist they were the last steps applied
                // to bytes 6 and 0.
                byte temp_34 = (byte)(((data[6] >> 2) & 1));
                byte temp_35 = (byte)(((data[6] >> 3) & 1));
                if (temp_34 > 0)
                {
                    data[6] |= (byte)(1 << 3);
                }
                else
                {
                    data[6] &= unchecked((byte)~(1 << 3));
                }
                if (temp_35 > 0)
                {
                    data[6] |= (byte)(1 << 2);
                }
                else
                {
                    data[6] &= unchecked((byte)~(1 << 2));
                }

                byte temp_50 = (byte)(((data[0] >> 7) & 1));
                byte temp_51 = (byte)(((data[0] >> 6) & 1));
                if (temp_50 > 0)
                {
                    data[0] |= (byte)(1 << 6);
                }
                else
                {
                    data[0] &= unchecked((byte)~(1 << 6));
                }
                if (temp_51 > 0)
                {
                    data[0] |= (byte)(1 << 7);
                }
                else
                {
                    data[0] &= unchecked((byte)~(1 << 7));
                }
                data[8] ^= 0x2D;
                data[1] ^= 0x45;
                // Rotates byte 0 left by six, which is right by two and cancels Twist's
                // left-by-two rotation. For 0x06 the saved bits are 1 and the shift gives 0x80, so
                // the result is 0x81.
                byte temp_14 = (byte)((data[0] >> 2) & 0xFF);
                data[0] <<= 6;
                data[0] &= 0xFF;
                data[0] = ((byte)((data[0] | temp_14) & 0xFF));
                data[4] ^= 0x11;
                byte temp_11 = data[13];
                data[13] = data[7];
                data[7] = temp_11;
                return;
            }

            //Data length >= 32
            data[13] ^= 0x6E;
            // With 32 or more bytes, the steps are undone starting from Twist's last one, so the
            // XOR of byte 13 above comes first and the rotations of bytes 0 and 19 come last.
            byte temp_7 = (byte)(((data[21] >> 1) & 1));
            byte temp_53 = (byte)(((data[21] >> 3) & 1));
            if (temp_7 > 0)
            {
                data[21] |= (byte)(1 << 3);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 3));
            }
            if (temp_53 > 0)
            {
                data[21] |= (byte)(1 << 1);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 1));
            }

            byte temp_54 = (byte)(((data[23] >> 7) & 1));
            byte temp_52 = (byte)(((data[23] >> 6) & 1));
            if (temp_54 > 0)
            {
                data[23] |= (byte)(1 << 6);
            }
            else
            {
                data[23] &= unchecked((byte)~(1 << 6));
            }
            if (temp_52 > 0)
            {
                data[23] |= (byte)(1 << 7);
            }
            else
            {
                data[23] &= unchecked((byte)~(1 << 7));
            }
            // Undoes the three-byte cycle. From Z, X, Y at positions 2, 7, 18, swapping 2 and 7
            // gives X, Z, Y, and swapping 18 and 7 restores X, Y, Z.
            byte temp_33 = data[2];
            data[2] = data[7];
            data[7] = temp_33;
            byte temp_25 = (byte)(((data[24] >> 2) & 1));
            byte temp_32 = (byte)(((data[24] >> 2) & 1));
            if (temp_25 > 0)
            {
                data[24] |= (byte)(1 << 2);
            }
            else
            {
                data[24] &= unchecked((byte)~(1 << 2));
            }
            if (temp_32 > 0)
            {
                data[24] |= (byte)(1 << 2);
            }
            else
            {
                data[24] &= unchecked((byte)~(1 << 2));
            }
            byte temp_59 = data[18];
            data[18] = data[7];
            data[7] = temp_59;
            data[25] ^= 0xEE;
            data[5] ^= 57;
            byte temp_46 = (byte)(((data[1] >> 4) & 1));
            byte temp_47 = (byte)(((data[1] >> 2) & 1));
            if (temp_46 > 0)
            {
                data[1] |= (byte)(1 << 2);
            }
            else
            {
                data[1] &= unchecked((byte)~(1 << 2));
            }
            if (temp_47 > 0)
            {
                data[1] |= (byte)(1 << 4);
            }
            else
            {
                data[1] &= unchecked((byte)~(1 << 4));
            }
            // Rotates byte 0 left by one, cancelling Twist's left-by-seven rotation; 0x80 becomes
            // 0x01.
            byte temp_4 = (byte)((data[0] >> 7) & 0xFF);
            data[0] <<= 1;
            data[0] &= 0xFF;
            data[0] = ((byte)((data[0] | temp_4) & 0xFF));
            // Rotates byte 19 left by three, which makes eight together with Twist's five and so
            // restores the byte; 0x20 becomes 0x01. This is the final step because Twist rotated
            // byte 19 first.
            byte temp_42 = (byte)((data[19] >> 5) & 0xFF);
            data[19] <<= 3;
            data[19] &= 0xFF;
            data[19] = ((byte)((data[19] | temp_42) & 0xFF));
        }
    }
}
