/*
 * Twists and restores a packet buffer in place with a fixed sequence, chosen by length, of byte
 * rotations, bit swaps inside a byte, byte exchanges and XORs with constants. After clamping the
 * length to the array size, each method picks one of four tiers (4–7, 8–15, 16–31, or 32 or more
 * bytes) and does nothing below 4 bytes. Correct undoes Twist's steps in reverse order, so both
 * must be called with lengths in the same tier.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
    public class PacketTwister_95800354_059 : PacketTwister
    {
        /// <summary>
        /// Changes data in place. The tier comes from the clamped length, and each tier's highest
        /// index (3, 4, 10 and 31) stays below its minimum length.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // flag is true for a clamped length under 4, which skips every step; a negative length
            // also lands here.
            bool flag = length < 4;
            if (!flag)
            {
                length = Math.Min(data.Length, length);
                bool flag2 = length < 8;
                if (flag2)
                {
                    // In the 4–7 tier, swaps bits 6 and 2 of data[1]. b holds bit 6 and b2 bit 2,
                    // both read before either is written.
                    byte b = (byte)((int)data[1] >> 6 & 1);
                    byte b2 = (byte)((int)data[1] >> 2 & 1);
                    bool flag3 = b > 0;
                    if (flag3)
                    {
                        data[1] |= 4;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-5);
                    }
                    bool flag4 = b2 > 0;
                    if (flag4)
                    {
                        data[1] |= 64;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-65);
                    }
                    // Swaps bits 4 and 2 of data[2].
                    byte b3 = (byte)((int)data[2] >> 4 & 1);
                    byte b4 = (byte)((int)data[2] >> 2 & 1);
                    bool flag5 = b3 > 0;
                    if (flag5)
                    {
                        data[2] |= 4;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-5);
                    }
                    bool flag6 = b4 > 0;
                    if (flag6)
                    {
                        data[2] |= 16;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-17);
                    }
                    // Rotates data[1] left by 2 after its bit swap, so Correct rotates it back
                    // before swapping those bits.
                    byte shiftedValue = (byte)((int)data[1] >> 6 & 255);
                    data[1] = (byte)((int)data[1] << 2 & 255);
                    data[1] = (byte)((int)data[1] | (shiftedValue & 255));
                    // Rotates data[3] right by 2, then XORs it with 250; Correct removes the XOR
                    // first. Example: 0x01 rotates to 0x40, and the XOR gives 0xBA.
                    byte shiftedValue2 = (byte)((int)data[3] >> 2 & 255);
                    data[3] = (byte)((int)data[3] << 6 & 255);
                    data[3] = (byte)((int)data[3] | (shiftedValue2 & 255));
                    data[3] ^= 250;
                }
                else
                {
                    bool flag7 = length < 16;
                    if (flag7)
                    {
                        // In the 8–15 tier, rotates data[3] left by 3, data[2] right by 1, and
                        // data[4] by 4. The three bytes do not affect each other.
                        byte shiftedValue = (byte)((int)data[3] >> 5 & 255);
                        data[3] = (byte)((int)data[3] << 3 & 255);
                        data[3] = (byte)((int)data[3] | (shiftedValue & 255));
                        byte shiftedValue2 = (byte)((int)data[2] >> 1 & 255);
                        data[2] = (byte)((int)data[2] << 7 & 255);
                        data[2] = (byte)((int)data[2] | (shiftedValue2 & 255));
                        // A 4-bit rotation swaps the two nibbles and is its own inverse: 0xAB
                        // becomes 0xBA, and Correct applies the same step.
                        byte shiftedValue3 = (byte)((int)data[4] >> 4 & 255);
                        data[4] = (byte)((int)data[4] << 4 & 255);
                        data[4] = (byte)((int)data[4] | (shiftedValue3 & 255));
                    }
                    else
                    {
                        bool flag8 = length < 32;
                        if (flag8)
                        {
                            // In the 16–31 tier, rotates data[2] left by 2, exchanges data[9] and
                            // data[10], and rotates data[1] right by 2.
                            byte shiftedValue = (byte)((int)data[2] >> 6 & 255);
                            data[2] = (byte)((int)data[2] << 2 & 255);
                            data[2] = (byte)((int)data[2] | (shiftedValue & 255));
                            byte temp = data[9];
                            data[9] = data[10];
                            data[10] = temp;
                            byte shiftedValue2 = (byte)((int)data[1] >> 2 & 255);
                            data[1] = (byte)((int)data[1] << 6 & 255);
                            data[1] = (byte)((int)data[1] | (shiftedValue2 & 255));
                        }
                        else
                        {
                            // The 32-or-more tier is mostly a chain of byte exchanges. Index 12
                            // takes part in two of them, so starting from a12, a15 and a20 the
                            // result is a20 at 12, a12 at 15 and a15 at 20. Correct must undo the
                            // 20/12 exchange before the 12/15 one.
                            byte temp2 = data[5];
                            data[5] = data[1];
                            data[1] = temp2;
                            byte temp3 = data[12];
                            data[12] = data[15];
                            data[15] = temp3;
                            byte temp4 = data[27];
                            data[27] = data[31];
                            data[31] = temp4;
                            byte temp5 = data[4];
                            data[4] = data[26];
                            data[26] = temp5;
                            byte temp6 = data[20];
                            data[20] = data[12];
                            data[12] = temp6;
                            // Rotates data[26] right by 1. By this point it holds the byte that
                            // started at index 4.
                            byte shiftedValue = (byte)((int)data[26] >> 1 & 255);
                            data[26] = (byte)((int)data[26] << 7 & 255);
                            data[26] = (byte)((int)data[26] | (shiftedValue & 255));
                            byte temp7 = data[22];
                            data[22] = data[0];
                            data[0] = temp7;
                            // The XOR with 146 is its own inverse, so Correct applies the same
                            // value.
                            data[16] ^= 146;
                            byte temp8 = data[7];
                            data[7] = data[6];
                            data[6] = temp8;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of Twist for the same tier, applied in place with every step in reverse order.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // Twist left buffers under 4 bytes unchanged.
            bool flag = length < 4;
            if (!flag)
            {
                bool flag2 = length < 8;
                if (flag2)
                {
                    // Removes the XOR before rotating data[3] left by 2. Continuing the Twist
                    // example, 0xBA gives 0x40 and then 0x01.
                    data[3] ^= 250;
                    byte shiftedValue = (byte)((int)data[3] >> 6 & 255);
                    data[3] = (byte)((int)data[3] << 2 & 255);
                    data[3] = (byte)((int)data[3] | (shiftedValue & 255));
                    // Rotates data[1] right by 2 before its bit swap is undone, mirroring Twist.
                    byte shiftedValue2 = (byte)((int)data[1] >> 2 & 255);
                    data[1] = (byte)((int)data[1] << 6 & 255);
                    data[1] = (byte)((int)data[1] | (shiftedValue2 & 255));
                    // Undoes the swap of bits 4 and 2 in data[2], then the swap of bits 6 and 2 in
                    // data[1].
                    byte b = (byte)((int)data[2] >> 4 & 1);
                    byte b2 = (byte)((int)data[2] >> 2 & 1);
                    bool flag3 = b > 0;
                    if (flag3)
                    {
                        data[2] |= 4;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-5);
                    }
                    bool flag4 = b2 > 0;
                    if (flag4)
                    {
                        data[2] |= 16;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-17);
                    }
                    byte b3 = (byte)((int)data[1] >> 6 & 1);
                    byte b4 = (byte)((int)data[1] >> 2 & 1);
                    bool flag5 = b3 > 0;
                    if (flag5)
                    {
                        data[1] |= 4;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-5);
                    }
                    bool flag6 = b4 > 0;
                    if (flag6)
                    {
                        data[1] |= 64;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-65);
                    }
                }
                else
                {
                    bool flag7 = length < 16;
                    if (flag7)
                    {
                        // In the 8–15 tier, swaps the nibbles of data[4], then rotates data[2]
                        // left by 1 and data[3] right by 3.
                        byte shiftedValue = (byte)((int)data[4] >> 4 & 255);
                        data[4] = (byte)((int)data[4] << 4 & 255);
                        data[4] = (byte)((int)data[4] | (shiftedValue & 255));
                        byte shiftedValue2 = (byte)((int)data[2] >> 7 & 255);
                        data[2] = (byte)((int)data[2] << 1 & 255);
                        data[2] = (byte)((int)data[2] | (shiftedValue2 & 255));
                        byte shiftedValue3 = (byte)((int)data[3] >> 3 & 255);
                        data[3] = (byte)((int)data[3] << 5 & 255);
                        data[3] = (byte)((int)data[3] | (shiftedValue3 & 255));
                    }
                    else
                    {
                        bool flag8 = length < 32;
                        if (flag8)
                        {
                            // In the 16–31 tier, rotates data[1] left by 2, swaps data[9] and
                            // data[10] back, and rotates data[2] right by 2.
                            byte shiftedValue = (byte)((int)data[1] >> 6 & 255);
                            data[1] = (byte)((int)data[1] << 2 & 255);
                            data[1] = (byte)((int)data[1] | (shiftedValue & 255));
                            byte temp = data[9];
                            data[9] = data[10];
                            data[10] = temp;
                            byte shiftedValue2 = (byte)((int)data[2] >> 2 & 255);
                            data[2] = (byte)((int)data[2] << 6 & 255);
                            data[2] = (byte)((int)data[2] | (shiftedValue2 & 255));
                        }
                        else
                        {
                            // In the 32-or-more tier, repeats Twist's exchanges and XOR in reverse
                            // order. The rotation of data[26] becomes a 1-bit left rotation, done
                            // while the byte from index 4 is still there.
                            byte temp2 = data[7];
                            data[7] = data[6];
                            data[6] = temp2;
                            data[16] ^= 146;
                            byte temp3 = data[22];
                            data[22] = data[0];
                            data[0] = temp3;
                            byte shiftedValue = (byte)((int)data[26] >> 7 & 255);
                            data[26] = (byte)((int)data[26] << 1 & 255);
                            data[26] = (byte)((int)data[26] | (shiftedValue & 255));
                            // Undoing the 20/12 exchange before the 12/15 one returns a12, a15 and
                            // a20 to their own indexes.
                            byte temp4 = data[20];
                            data[20] = data[12];
                            data[12] = temp4;
                            byte temp5 = data[4];
                            data[4] = data[26];
                            data[26] = temp5;
                            byte temp6 = data[27];
                            data[27] = data[31];
                            data[31] = temp6;
                            byte temp7 = data[12];
                            data[12] = data[15];
                            data[15] = temp7;
                            // The 5/1 exchange was Twist's first step, so it comes last here.
                            byte temp8 = data[5];
                            data[5] = data[1];
                            data[1] = temp8;
                        }
                    }
                }
            }
        }
    }
}
