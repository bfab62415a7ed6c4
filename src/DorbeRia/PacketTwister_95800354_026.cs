using System;
using System.Linq;

namespace DorbeRia
{
    /// <summary>
    /// Has the same contract as the other twisters: Correct undoes Twist step by step in reverse
    /// order, within the same length band.
    /// </summary>
    public class PacketTwister_95800354_026 : PacketTwister
    {
        /// <summary>
        /// Reverses Twist in place. The length must match the one used by Twist so that both choose
        /// the same branch.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // Packets shorter than 4 bytes pass through unchanged.
            if (length < 4)
            {
                return;
            }

            if (length < 8)
            {
                // The nibble swap then rotate right by one undoes Twist's rotate left by one
                // followed by a nibble swap. For example, 0x01 rotated left by one gives 0x02, the
                // nibble swap gives 0x20, then the nibble swap back gives 0x02 and the rotate
                // right gives 0x01.
                byte t9 = (byte)((data[3] >> 4 & (byte)0xff));
                data[3] = (byte)((data[3] << 4 & (byte)0xff));
                data[3] = (byte)((data[3] | t9) & 0xff);
                byte t10 = (byte)((data[3] >> 1 & (byte)0xff));
                data[3] = (byte)((data[3] << 7 & (byte)0xff));
                data[3] = (byte)((data[3] | t10) & 0xff);
                // Exchanging data[0] and data[2] is self-inverse and must sit between the nibble
                // work on data[3] and the bit step on data[3], as in Twist.
                byte t11 = (data[2]);
                data[2] = (data[0]);
                data[0] = t11;
                // Both values read bit 4, so the bit keeps its own value.
                byte t12 = (byte)(data[3] >> 4 & 1);
                byte t13 = (byte)(data[3] >> 4 & 1);
                if (t12 > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((byte)-17);
                }

                if (t13 > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((byte)-17);
                }

                // This swaps bits 7 and 1 of data[1]. It has to come before the XOR 144, because
                // Twist XORed first and swapped after.
                byte t14 = (byte)(data[1] >> 7 & 1);
                byte t15 = (byte)(data[1] >> 1 & 1);
                if (t14 > 0)
                {
                    data[1] |= 2;
                }
                else
                {
                    data[1] &= unchecked((byte)-3);
                }

                if (t15 > 0)
                {
                    data[1] |= 128;
                }
                else
                {
                    data[1] &= unchecked((byte)-129);
                }

                // This undoes the XOR 144 applied in Twist.
                byte t16 = (byte)((int)(data[1]) ^ 144);
                data[1] = t16;
                // The two exchanges of data[2] and data[3] surround the XOR on data[0], which
                // involves neither byte. Their net effect leaves data[2] and data[3] where they
                // were.
                byte t17 = (data[3]);
                data[3] = (data[2]);
                data[2] = t17;
                byte t18 = (byte)((int)(data[0]) ^ 124);
                data[0] = t18;
                byte t19 = (data[2]);
                data[2] = (data[3]);
                data[3] = t19;
            }
            else
            {
                // Lengths 8 to 15 touch bytes 1 to 7 only, and byte 0 is left as sent.
                if (length < 16)
                {
                    // Twist applied XOR 216 last, so it is removed first here.
                    byte t20 = (byte)((int)(data[2]) ^ 216);
                    data[2] = t20;
                    // This swaps bits 6 and 2 of data[3] while data[3] still holds the value it
                    // had after Twist's exchange with data[1].
                    byte t21 = (byte)(data[3] >> 6 & 1);
                    byte t22 = (byte)(data[3] >> 2 & 1);
                    if (t21 > 0)
                    {
                        data[3] |= 4;
                    }
                    else
                    {
                        data[3] &= unchecked((byte)-5);
                    }

                    if (t22 > 0)
                    {
                        data[3] |= 64;
                    }
                    else
                    {
                        data[3] &= unchecked((byte)-65);
                    }

                    // Restoring the exchange of data[1] and data[4] must come before the XOR 76.
                    // Twist moved the byte first and then XORed it at index 1.
                    byte t23 = (data[4]);
                    data[4] = (data[1]);
                    data[1] = t23;
                    byte t24 = (byte)((int)(data[1]) ^ 76);
                    data[1] = t24;
                    // Undoes Twist's XOR 250 on data[7], then the exchange of data[6] and data[7],
                    // in that order.
                    byte t25 = (data[6]);
                    data[6] = (data[7]);
                    data[7] = t25;
                    byte t26 = (byte)((int)(data[7]) ^ 250);
                    data[7] = t26;
                    byte t27 = (byte)((int)(data[5]) ^ 103);
                    data[5] = t27;
                    // This swaps bits 4 and 7 of data[2] and is self-inverse.
                    byte t28 = (byte)(data[2] >> 4 & 1);
                    byte t29 = (byte)(data[2] >> 7 & 1);
                    if (t28 > 0)
                    {
                        data[2] |= 128;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-129);
                    }

                    if (t29 > 0)
                    {
                        data[2] |= 16;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-17);
                    }

                    // The exchange of data[3] and data[5] must follow the XOR 103 on data[5] and
                    // precede the XOR 125 on data[3], mirroring Twist.
                    byte t30 = (data[5]);
                    data[5] = (data[3]);
                    data[3] = t30;
                    // This swaps bits 3 and 2 of data[6] before removing Twist's first XORs, which
                    // are applied last here.
                    byte t31 = (byte)(data[6] >> 3 & 1);
                    byte t32 = (byte)(data[6] >> 2 & 1);
                    if (t31 > 0)
                    {
                        data[6] |= 4;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-5);
                    }

                    if (t32 > 0)
                    {
                        data[6] |= 8;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-9);
                    }

                    byte t33 = (byte)((int)(data[3]) ^ 125);
                    data[3] = t33;
                    byte t34 = (byte)((int)(data[6]) ^ 102);
                    data[6] = t34;
                    byte t35 = (byte)((int)(data[1]) ^ 198);
                    data[1] = t35;
                }
                else
                {
                    // Lengths 16 to 31 reach index 14 at most.
                    if (length < 32)
                    {
                        // Rotating left by 5 undoes Twist's rotate left by 3. For example, 0x01
                        // becomes 0x08 in Twist, and 0x08 rotated left by 5 becomes 0x01.
                        byte t36 = (byte)((data[0] >> 3 & (byte)0xff));
                        data[0] = (byte)((data[0] << 5 & (byte)0xff));
                        data[0] = (byte)((data[0] | t36) & 0xff);
                        byte t37 = (data[14]);
                        data[14] = (data[8]);
                        data[8] = t37;
                        // This swaps bits 3 and 2 of data[2] and is self-inverse.
                        byte t38 = (byte)(data[2] >> 3 & 1);
                        byte t39 = (byte)(data[2] >> 2 & 1);
                        if (t38 > 0)
                        {
                            data[2] |= 4;
                        }
                        else
                        {
                            data[2] &= unchecked((byte)-5);
                        }

                        if (t39 > 0)
                        {
                            data[2] |= 8;
                        }
                        else
                        {
                            data[2] &= unchecked((byte)-9);
                        }

                        byte t40 = (data[5]);
                        data[5] = (data[1]);
                        data[1] = t40;
                    }
                    else
                    {
                        // XOR with 0 leaves data[6] unchanged.
                        byte t41 = (byte)((int)(data[6]) ^ 0);
                        data[6] = t41;
                        // Rotating left by 2 undoes Twist's rotate right by 2 on data[31]. Index
                        // 31 is the highest one used and needs a length of at least 32, which this
                        // branch guarantees.
                        byte t42 = (byte)((data[31] >> 6 & (byte)0xff));
                        data[31] = (byte)((data[31] << 2 & (byte)0xff));
                        data[31] = (byte)((data[31] | t42) & 0xff);
                        // The exchanges of data[2] with data[25] and data[5] with data[19] are
                        // self-inverse. They only need to stay in mirrored order with the other
                        // steps that touch these bytes.
                        byte t43 = (data[2]);
                        data[2] = (data[25]);
                        data[25] = t43;
                        byte t44 = (data[5]);
                        data[5] = (data[19]);
                        data[19] = t44;
                        byte t45 = (byte)((data[30] >> 6 & (byte)0xff));
                        data[30] = (byte)((data[30] << 2 & (byte)0xff));
                        data[30] = (byte)((data[30] | t45) & 0xff);
                        byte t46 = (byte)((int)(data[17]) ^ 206);
                        data[17] = t46;
                    }
                }
            }
        }

        /// <summary>
        /// Scrambles in place. The branch depends only on the clamped length.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps the index ranges of each branch within the array.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }

            length = Math.Min(data.Length, length);
            if (length < 8)
            {
                // Exchanging data[2] and data[3] twice around the XOR on data[0] leaves them in
                // their original places.
                byte t5 = (data[2]);
                data[2] = (data[3]);
                data[3] = t5;
                byte t6 = (byte)((int)(data[0]) ^ 124);
                data[0] = t6;
                byte t7 = (data[3]);
                data[3] = (data[2]);
                data[2] = t7;
                byte t8 = (byte)((int)(data[1]) ^ 144);
                data[1] = t8;
                // Both bits of data[1] are read before writing, so bits 7 and 1 are swapped rather
                // than one being copied over the other.
                byte t9 = (byte)(data[1] >> 7 & 1);
                byte t10 = (byte)(data[1] >> 1 & 1);
                if (t9 > 0)
                {
                    data[1] |= 2;
                }
                else
                {
                    data[1] &= unchecked((byte)-3);
                }

                if (t10 > 0)
                {
                    data[1] |= 128;
                }
                else
                {
                    data[1] &= unchecked((byte)-129);
                }

                byte t11 = (byte)(data[3] >> 4 & 1);
                byte t12 = (byte)(data[3] >> 4 & 1);
                if (t11 > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((byte)-17);
                }

                if (t12 > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((byte)-17);
                }

                byte t13 = (data[2]);
                data[2] = (data[0]);
                data[0] = t13;
                // Rotating left by one and then swapping the nibbles of data[3] is undone by the
                // reverse pair at the start of Correct.
                byte t14 = (byte)((data[3] >> 7 & (byte)0xff));
                data[3] = (byte)((data[3] << 1 & (byte)0xff));
                data[3] = (byte)((data[3] | t14) & 0xff);
                byte t15 = (byte)((data[3] >> 4 & (byte)0xff));
                data[3] = (byte)((data[3] << 4 & (byte)0xff));
                data[3] = (byte)((data[3] | t15) & 0xff);
            }
            else
            {
                // In this branch steps on different bytes could be reordered, but any step sharing
                // a byte with a swap must keep its order relative to that swap.
                if (length < 16)
                {
                    byte t16 = (byte)((int)(data[1]) ^ 198);
                    data[1] = t16;
                    byte t17 = (byte)((int)(data[6]) ^ 102);
                    data[6] = t17;
                    byte t18 = (byte)((int)(data[3]) ^ 125);
                    data[3] = t18;
                    byte t19 = (byte)(data[6] >> 3 & 1);
                    byte t20 = (byte)(data[6] >> 2 & 1);
                    if (t19 > 0)
                    {
                        data[6] |= 4;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-5);
                    }

                    if (t20 > 0)
                    {
                        data[6] |= 8;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-9);
                    }

                    byte t21 = (data[5]);
                    data[5] = (data[3]);
                    data[3] = t21;
                    byte t22 = (byte)(data[2] >> 4 & 1);
                    byte t23 = (byte)(data[2] >> 7 & 1);
                    if (t22 > 0)
                    {
                        data[2] |= 128;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-129);
                    }

                    if (t23 > 0)
                    {
                        data[2] |= 16;
                    }
                    else
                    {
                        data[2] &= unchecked((byte)-17);
                    }

                    byte t24 = (byte)((int)(data[5]) ^ 103);
                    data[5] = t24;
                    byte t25 = (byte)((int)(data[7]) ^ 250);
                    data[7] = t25;
                    byte t26 = (data[6]);
                    data[6] = (data[7]);
                    data[7] = t26;
                    byte t27 = (byte)((int)(data[1]) ^ 76);
                    data[1] = t27;
                    byte t28 = (data[4]);
                    data[4] = (data[1]);
                    data[1] = t28;
                    byte t29 = (byte)(data[3] >> 6 & 1);
                    byte t30 = (byte)(data[3] >> 2 & 1);
                    if (t29 > 0)
                    {
                        data[3] |= 4;
                    }
                    else
                    {
                        data[3] &= unchecked((byte)-5);
                    }

                    if (t30 > 0)
                    {
                        data[3] |= 64;
                    }
                    else
                    {
                        data[3] &= unchecked((byte)-65);
                    }

                    byte t31 = (byte)((int)(data[2]) ^ 216);
                    data[2] = t31;
                }
                else
                {
                    if (length < 32)
                    {
                        byte t32 = (data[5]);
                        data[5] = (data[1]);
                        data[1] = t32;
                        byte t33 = (byte)(data[2] >> 3 & 1);
                        byte t34 = (byte)(data[2] >> 2 & 1);
                        if (t33 > 0)
                        {
                            data[2] |= 4;
                        }
                        else
                        {
                            data[2] &= unchecked((byte)-5);
                        }

                        if (t34 > 0)
                        {
                            data[2] |= 8;
                        }
                        else
                        {
                            data[2] &= unchecked((byte)-9);
                        }

                        byte t35 = (data[14]);
                        data[14] = (data[8]);
                        data[8] = t35;
                        // Rotating left by 3, so 0x01 becomes 0x08. Correct rotates left by 5 to
                        // restore it.
                        byte t36 = (byte)((data[0] >> 5 & (byte)0xff));
                        data[0] = (byte)((data[0] << 3 & (byte)0xff));
                        data[0] = (byte)((data[0] | t36) & 0xff);
                    }
                    else
                    {
                        byte t37 = (byte)((int)(data[17]) ^ 206);
                        data[17] = t37;
                        // Rotating right by 2, so 0x01 becomes 0x40. Correct applies the matching
                        // rotate left by 2.
                        byte t38 = (byte)((data[30] >> 2 & (byte)0xff));
                        data[30] = (byte)((data[30] << 6 & (byte)0xff));
                        data[30] = (byte)((data[30] | t38) & 0xff);
                        byte t39 = (data[5]);
                        data[5] = (data[19]);
                        data[19] = t39;
                        byte t40 = (data[2]);
                        data[2] = (data[25]);
                        data[25] = t40;
                        byte t41 = (byte)((data[31] >> 2 & (byte)0xff));
                        data[31] = (byte)((data[31] << 6 & (byte)0xff));
                        data[31] = (byte)((data[31] | t41) & 0xff);
                        byte t42 = (byte)((int)(data[6]) ^ 0);
                        data[6] = t42;
                    }
                }
            }
        }
    }
}
