/*
 * Scrambles a byte buffer in place and restores it. Twist and Correct clamp the length to the
 * array size and pick one of five recipes by it: under 4 (no change), under 8, under 16, under 32,
 * or 32 and more. The recipes combine XOR with constants, byte rotations, byte swaps and exchanges
 * of bit pairs within a byte. Correct performs the chosen recipe's steps in reverse, with
 * complementary rotations, so it restores the bytes only when called with the same effective
 * length as Twist. Nothing is stored between calls.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields; each call works only on the array it receives and changes it directly.
    /// </summary>
    public class PacketTwister_95800354_100 : PacketTwister
    {
        public PacketTwister_95800354_100()
        {
        }

        /// <summary>
        /// The clamped length picks the branch, and a negative length or one under 4 changes
        /// nothing. Each branch only uses indices below its lower bound: the under-32 branch
        /// reaches index 15 with at least 16 bytes available, and the last branch changes only
        /// bytes 21, 22 and 25.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Using the smaller of the array size and the caller's count keeps the fixed indices
            // of the chosen branch inside the array.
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
                // Byte 0 is XORed twice, with 0x2 and 0x1, so its net change is an XOR with 0x03.
                data[0] ^= 0x2;
                data[1] ^= 0xBD;
                data[0] ^= 0x1;
                // Byte 3 is rotated left by five and then XORed with 0xEA, so Correct must XOR
                // first and then rotate left by three. For 0x01 the saved bits are 0 and the shift
                // gives 0x20; then 0x20 ^ 0xEA = 0xCA.
                byte temp_16 = (byte)((data[3] >> 3) & 0xFF);
                data[3] <<= 5;
                data[3] &= 0xFF;
                data[3] = ((byte)((data[3] | temp_16) & 0xFF));
                data[3] ^= 0xEA;

                // Both bits are read before either is written, which exchanges bits 1 and 3 of
                // byte 2; an exchange is its own inverse.
                byte temp_62 = (byte)(((data[2] >> 1) & 1));
                byte temp_59 = (byte)(((data[2] >> 3) & 1));
                if (temp_62 > 0)
                {
                    data[2] |= (byte)(1 << 3);
                }
                else
                {
                    data[2] &= unchecked((byte)~(1 << 3));
                }
                if (temp_59 > 0)
                {
                    data[2] |= (byte)(1 << 1);
                }
                else
                {
                    data[2] &= unchecked((byte)~(1 << 1));
                }
                // Rotates byte 1 left by one after its XOR with 0xBD. For 0x81 the saved bit is 1
                // and the shift gives 0x02, so the result is 0x03.
                byte temp_12 = (byte)((data[1] >> 7) & 0xFF);
                data[1] <<= 1;
                data[1] &= 0xFF;
                data[1] = ((byte)((data[1] | temp_12) & 0xFF));
                return;
            }

            //Data length < 16
            if (length < 16)
            {
                // Byte 2 is rotated three times in this branch, left by two, one and four, which
                // is a net left rotation by seven. Correct applies four, seven and six, a total of
                // seventeen. Together the two make twenty-four, a whole number of turns, which
                // returns the byte unchanged.
                byte temp_66 = (byte)((data[2] >> 6) & 0xFF);
                data[2] <<= 2;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_66) & 0xFF));
                // Rotates byte 5 left by six (right by two); Correct cancels it with a left
                // rotation by two.
                byte temp_75 = (byte)((data[5] >> 2) & 0xFF);
                data[5] <<= 6;
                data[5] &= 0xFF;
                data[5] = ((byte)((data[5] | temp_75) & 0xFF));
                // Exchanges bits 1 and 2 of byte 3.
                byte temp_26 = (byte)(((data[3] >> 1) & 1));
                byte temp_33 = (byte)(((data[3] >> 2) & 1));
                if (temp_26 > 0)
                {
                    data[3] |= (byte)(1 << 2);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 2));
                }
                if (temp_33 > 0)
                {
                    data[3] |= (byte)(1 << 1);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 1));
                }

                byte temp_57 = (byte)((data[2] >> 7) & 0xFF);
                data[2] <<= 1;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_57) & 0xFF));
                byte temp_43 = (byte)((data[2] >> 4) & 0xFF);
                data[2] <<= 4;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_43) & 0xFF));
                // Rotates byte 6 left by three; Correct cancels it with a left rotation by five.
                byte temp_69 = (byte)((data[6] >> 5) & 0xFF);
                data[6] <<= 3;
                data[6] &= 0xFF;
                data[6] = ((byte)((data[6] | temp_69) & 0xFF));
                // The three swaps move four bytes in a cycle: C, F, G, H in positions 2, 5, 6, 7
                // end up as H, C, F, G. The rotations above run before these swaps. Correct must
                // therefore undo the swaps first, so that each rotation is reversed at the
                // position where it was applied.
                byte temp_28 = data[6];
                data[6] = data[7];
                data[7] = temp_28;

                data[0] ^= 0xF3;

                byte temp_8 = data[6];
                data[6] = data[5];
                data[5] = temp_8;
                byte temp_71 = data[5];
                data[5] = data[2];
                data[2] = temp_71;
                // The XOR of byte 3 with 0x99 is the last step, so Correct removes it first.
                data[3] ^= 0x99;
                return;
            }

            //Data length < 32
            if (length < 32)
            {
                // Bits 2 and 6 of byte 15 and bits 7 and 6 of byte 10 are exchanged before the
                // swaps below move those bytes. After Twist, these changes therefore sit in bytes
                // 3 and 8.
                byte temp_46 = (byte)(((data[15] >> 2) & 1));
                byte temp_51 = (byte)(((data[15] >> 6) & 1));
                if (temp_46 > 0)
                {
                    data[15] |= (byte)(1 << 6);
                }
                else
                {
                    data[15] &= unchecked((byte)~(1 << 6));
                }
                if (temp_51 > 0)
                {
                    data[15] |= (byte)(1 << 2);
                }
                else
                {
                    data[15] &= unchecked((byte)~(1 << 2));
                }
                byte temp_77 = (byte)(((data[10] >> 7) & 1));
                byte temp_63 = (byte)(((data[10] >> 6) & 1));
                if (temp_77 > 0)
                {
                    data[10] |= (byte)(1 << 6);
                }
                else
                {
                    data[10] &= unchecked((byte)~(1 << 6));
                }
                if (temp_63 > 0)
                {
                    data[10] |= (byte)(1 << 7);
                }
                else
                {
                    data[10] &= unchecked((byte)~(1 << 7));
                }
                data[13] ^= 0x2E;
                // Rotates byte 14 left by three; Correct cancels it with a left rotation by five.
                byte temp_27 = (byte)((data[14] >> 5) & 0xFF);
                data[14] <<= 3;
                data[14] &= 0xFF;
                data[14] = ((byte)((data[14] | temp_27) & 0xFF));
                // These two swaps cycle three bytes: A, E, G in positions 0, 4, 6 become E, G, A.
                // The XOR with 0xC2 below therefore lands on the byte that started at position 4.
                byte temp_79 = data[6];
                data[6] = data[0];
                data[0] = temp_79;
                byte temp_49 = data[0];
                data[0] = data[4];
                data[4] = temp_49;
                data[11] ^= 0x91;
                // Because of this swap and the swap of 3 with 15, the later XOR on byte 10 and the
                // bit exchange on byte 3 act on the bytes that started at positions 8 and 15.
                byte temp_20 = data[8];
                data[8] = data[10];
                data[10] = temp_20;
                byte temp_53 = data[3];
                data[3] = data[15];
                data[15] = temp_53;
                data[0] ^= 0xC2;
                data[10] ^= 55;
                byte temp_40 = (byte)(((data[3] >> 2) & 1));
                byte temp_41 = (byte)(((data[3] >> 3) & 1));
                if (temp_40 > 0)
                {
                    data[3] |= (byte)(1 << 3);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 3));
                }
                if (temp_41 > 0)
                {
                    data[3] |= (byte)(1 << 2);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 2));
                }
                return;
            }

            //Data length >= 32
            byte temp_32 = (byte)(((data[21] >> 2) & 1));
            // With 32 or more bytes, only three bytes change: bits 2 and 6 of byte 21 are
            // exchanged here, byte 25 is rotated, and bits 7 and 2 of byte 22 are exchanged.
            byte temp_65 = (byte)(((data[21] >> 6) & 1));
            if (temp_32 > 0)
            {
                data[21] |= (byte)(1 << 6);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 6));
            }
            if (temp_65 > 0)
            {
                data[21] |= (byte)(1 << 2);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 2));
            }


            // Rotates byte 25 left by two; 0x81 becomes 0x06.
            byte temp_30 = (byte)((data[25] >> 6) & 0xFF);
            data[25] <<= 2;
            data[25] &= 0xFF;
            data[25] = ((byte)((data[25] | temp_30) & 0xFF));
            // Exchanges bits 7 and 2 of byte 22 by reading both before writing either.
            byte temp_76 = (byte)(((data[22] >> 7) & 1));
            byte temp_45 = (byte)(((data[22] >> 2) & 1));
            if (temp_76 > 0)
            {
                data[22] |= (byte)(1 << 2);
            }
            else
            {
                data[22] &= unchecked((byte)~(1 << 2));
            }
            if (temp_45 > 0)
            {
                data[22] |= (byte)(1 << 7);
            }
            else
            {
                data[22] &= unchecked((byte)~(1 << 7));
            }
        }

        /// <summary>
        /// Must receive the same effective length that Twist used, since the branch depends only on
        /// length. Each branch undoes its Twist counterpart in reverse order: swaps and XORs repeat
        /// unchanged, and each rotation uses 8 minus Twist's count.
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
                // Rotates byte 1 left by seven, which is right by one, undoing Twist's final
                // rotation before the XOR with 0xBD is removed below. For 0x03 the saved bit is 1
                // and the shift gives 0x80, so the result is 0x81.
                byte temp_12 = (byte)((data[1] >> 1) & 0xFF);
                data[1] <<= 7;
                data[1] &= 0xFF;
                data[1] = ((byte)((data[1] | temp_12) & 0xFF));
                byte temp_62 = (byte)(((data[2] >> 1) & 1));
                byte temp_59 = (byte)(((data[2] >> 3) & 1));
                if (temp_62 > 0)
                {
                    data[2] |= (byte)(1 << 3);
                }
                else
                {
                    data[2] &= unchecked((byte)~(1 << 3));
                }
                if (temp_59 > 0)
                {
                    data[2] |= (byte)(1 << 1);
                }
                else
                {
                    data[2] &= unchecked((byte)~(1 << 1));
                }
                // The XOR comes before the rotation because Twist rotated byte 3 first and XORed
                // it second. 0xCA ^ 0xEA = 0x20, and rotating 0x20 left by three gives 0x01.
                data[3] ^= 0xEA;
                byte temp_67 = (byte)((data[3] >> 5) & 0xFF);
                data[3] <<= 3;
                data[3] &= 0xFF;
                data[3] = ((byte)((data[3] | temp_67) & 0xFF));
                // These XORs commute, so applying 0x1, 0x2 and 0xBD in this order still cancels
                // Twist's XORs.
                data[0] ^= 0x1;
                data[0] ^= 0x2;
                data[1] ^= 0xBD;
                return;
            }

            //Data length < 16
            if (length < 16)
            {
                data[3] ^= 0x99;
                // After 0x99 is removed, the three swaps run in reverse. H, C, F, G at positions
                // 2, 5, 6, 7 become C, H, F, G, then C, F, H, G, then C, F, G, H.
                byte temp_4 = data[5];
                data[5] = data[2];
                data[2] = temp_4;
                byte temp_3 = data[6];
                data[6] = data[5];
                data[5] = temp_3;

                data[0] ^= 0xF3;

                byte temp_1 = data[6];
                data[6] = data[7];
                data[7] = temp_1;
                // Rotates byte 6 left by five, cancelling Twist's left-by-three rotation.
                byte temp_24 = (byte)((data[6] >> 3) & 0xFF);
                data[6] <<= 5;
                data[6] &= 0xFF;
                data[6] = ((byte)((data[6] | temp_24) & 0xFF));
                // Byte 2's rotations are undone in reverse: left by four here cancels Twist's
                // four, left by seven next cancels its one, and the final left by six cancels its
                // first left-by-two rotation.
                byte temp_7 = (byte)((data[2] >> 4) & 0xFF);
                data[2] <<= 4;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_7) & 0xFF));
                byte temp_61 = (byte)((data[2] >> 1) & 0xFF);
                data[2] <<= 7;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_61) & 0xFF));
                byte temp_26 = (byte)(((data[3] >> 1) & 1));
                byte temp_33 = (byte)(((data[3] >> 2) & 1));
                if (temp_26 > 0)
                {
                    data[3] |= (byte)(1 << 2);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 2));
                }
                if (temp_33 > 0)
                {
                    data[3] |= (byte)(1 << 1);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 1));
                }
                // Rotates byte 5 left by two, cancelling Twist's left-by-six rotation.
                byte temp_16 = (byte)((data[5] >> 6) & 0xFF);
                data[5] <<= 2;
                data[5] &= 0xFF;
                data[5] = ((byte)((data[5] | temp_16) & 0xFF));
                byte temp_66 = (byte)((data[2] >> 2) & 0xFF);
                data[2] <<= 6;
                data[2] &= 0xFF;
                data[2] = ((byte)((data[2] | temp_66) & 0xFF));
                return;
            }

            //Data length < 32
            if (length < 32)
            {
                // Byte 3 gets its bits exchanged back first, while it still holds the byte Twist
                // moved there from position 15; only then are the byte swaps undone.
                byte temp_40 = (byte)(((data[3] >> 2) & 1));
                byte temp_41 = (byte)(((data[3] >> 3) & 1));
                if (temp_40 > 0)
                {
                    data[3] |= (byte)(1 << 3);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 3));
                }
                if (temp_41 > 0)
                {
                    data[3] |= (byte)(1 << 2);
                }
                else
                {
                    data[3] &= unchecked((byte)~(1 << 2));
                }
                data[10] ^= 55;
                data[0] ^= 0xC2;
                // Swaps are undone in the reverse of Twist's order, so each byte returns to the
                // position where its earlier steps were applied.
                byte temp_74 = data[3];
                data[3] = data[15];
                data[15] = temp_74;
                byte temp_13 = data[8];
                data[8] = data[10];
                data[10] = temp_13;
                data[11] ^= 0x91;
                // From E, G, A in positions 0, 4, 6, swapping 0 and 4 gives G, E, A, and swapping
                // 6 and 0 restores A, E, G.
                byte temp_48 = data[0];
                data[0] = data[4];
                data[4] = temp_48;
                byte temp_79 = data[6];
                data[6] = data[0];
                data[0] = temp_79;
                // Rotates byte 14 left by five, cancelling Twist's left-by-three rotation.
                byte temp_27 = (byte)((data[14] >> 3) & 0xFF);
                data[14] <<= 5;
                data[14] &= 0xFF;
                data[14] = ((byte)((data[14] | temp_27) & 0xFF));
                data[13] ^= 0x2E;
                // The bit exchanges of bytes 10 and 15 come last because Twist applied them first,
                // before those bytes were moved.
                byte temp_77 = (byte)(((data[10] >> 7) & 1));
                byte temp_63 = (byte)(((data[10] >> 6) & 1));
                if (temp_77 > 0)
                {
                    data[10] |= (byte)(1 << 6);
                }
                else
                {
                    data[10] &= unchecked((byte)~(1 << 6));
                }
                if (temp_63 > 0)
                {
                    data[10] |= (byte)(1 << 7);
                }
                else
                {
                    data[10] &= unchecked((byte)~(1 << 7));
                }
                byte temp_46 = (byte)(((data[15] >> 2) & 1));
                byte temp_51 = (byte)(((data[15] >> 6) & 1));
                if (temp_46 > 0)
                {
                    data[15] |= (byte)(1 << 6);
                }
                else
                {
                    data[15] &= unchecked((byte)~(1 << 6));
                }
                if (temp_51 > 0)
                {
                    data[15] |= (byte)(1 << 2);
                }
                else
                {
                    data[15] &= unchecked((byte)~(1 << 2));
                }
                return;
            }

            //Data length >= 32
            byte temp_45 = (byte)(((data[22] >> 7) & 1));
            // The temporaries are named the other way round from Twist, but exchanging bits 7 and
            // 2 is symmetric, so the result is the same.
            byte temp_76 = (byte)(((data[22] >> 2) & 1));
            if (temp_45 > 0)
            {
                data[22] |= (byte)(1 << 2);
            }
            else
            {
                data[22] &= unchecked((byte)~(1 << 2));
            }
            if (temp_76 > 0)
            {
                data[22] |= (byte)(1 << 7);
            }
            else
            {
                data[22] &= unchecked((byte)~(1 << 7));
            }
            // Rotates byte 25 left by six, cancelling Twist's left-by-two rotation; 0x06 becomes
            // 0x81.
            byte temp_6 = (byte)((data[25] >> 2) & 0xFF);
            data[25] <<= 6;
            data[25] &= 0xFF;
            data[25] = ((byte)((data[25] | temp_6) & 0xFF));
            byte temp_32 = (byte)(((data[21] >> 2) & 1));
            byte temp_65 = (byte)(((data[21] >> 6) & 1));
            if (temp_32 > 0)
            {
                data[21] |= (byte)(1 << 6);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 6));
            }
            if (temp_65 > 0)
            {
                data[21] |= (byte)(1 << 2);
            }
            else
            {
                data[21] &= unchecked((byte)~(1 << 2));
            }
        }
    }
}
