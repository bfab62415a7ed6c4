using System;
using System.Linq;

namespace DorbeRia
{
    /// <summary>
    /// Each packet-size band has its own recipe. Correct must undo Twist by running the inverse of
    /// each Twist step in reverse order.
    /// </summary>
    public class PacketTwister_95800354_025 : PacketTwister
    {
        /// <summary>
        /// Restores a buffer scrambled by Twist in place. The caller must pass the same length that
        /// was given to Twist, or the two pick different size branches and the bytes are not
        /// restored.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // Packets under 4 bytes are left untouched, so they travel unscrambled.
            if (length < 4)
            {
                return;
            }

            // Lengths 4 to 7 use only bytes 0 to 3. Any bytes past index 3 are not modified.
            if (length < 8)
            {
                // XOR with the same constant is its own inverse. This undoes the final XOR 106 of
                // the Twist branch, which is why it comes first here.
                byte t4 = (byte)((int)(data[3]) ^ 106);
                data[3] = t4;
                // Both bits are read before either is written. Each branch then copies one saved
                // bit into the other's position, which swaps bits 5 and 1. Reading one bit after
                // writing the other would copy a bit instead of swapping it.
                byte t5 = (byte)(data[3] >> 5 & 1);
                byte t6 = (byte)(data[3] >> 1 & 1);
                if (t5 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)-3);
                }

                if (t6 > 0)
                {
                    data[3] |= 32;
                }
                else
                {
                    data[3] &= unchecked((byte)-33);
                }

                byte t7 = (data[2]);
                data[2] = (data[2]);
                data[2] = t7;
                byte t8 = (data[0]);
                data[0] = (data[0]);
                data[0] = t8;
                // This swaps bits 2 and 3 of data[3]. A swap of two bits is its own inverse, so
                // Correct repeats the same swap that Twist applied.
                byte t9 = (byte)(data[3] >> 2 & 1);
                byte t10 = (byte)(data[3] >> 3 & 1);
                if (t9 > 0)
                {
                    data[3] |= 8;
                }
                else
                {
                    data[3] &= unchecked((byte)-9);
                }

                if (t10 > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                byte t11 = (byte)((int)(data[2]) ^ 6);
                data[2] = t11;
                // This swaps bits 5 and 3. It is undone only because data[3] still holds the same
                // value Twist produced at this point, so it must stay between the XOR 6 on data[2]
                // and the XOR 132 on data[3].
                byte t12 = (byte)(data[3] >> 5 & 1);
                byte t13 = (byte)(data[3] >> 3 & 1);
                if (t12 > 0)
                {
                    data[3] |= 8;
                }
                else
                {
                    data[3] &= unchecked((byte)-9);
                }

                if (t13 > 0)
                {
                    data[3] |= 32;
                }
                else
                {
                    data[3] &= unchecked((byte)-33);
                }

                byte t14 = (byte)((int)(data[3]) ^ 132);
                data[3] = t14;
                // Exchanging data[1] and data[3] is self-inverse. It has to happen after the XOR
                // 132, because Twist applied that XOR to the byte after moving it into index 3.
                byte t15 = (data[1]);
                data[1] = (data[3]);
                data[3] = t15;
                byte t16 = (byte)((int)(data[2]) ^ 226);
                data[2] = t16;
                // Both values read the same bit, so bit 5 of data[0] ends up with its own value.
                byte t17 = (byte)(data[0] >> 5 & 1);
                byte t18 = (byte)(data[0] >> 5 & 1);
                if (t17 > 0)
                {
                    data[0] |= 32;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }

                if (t18 > 0)
                {
                    data[0] |= 32;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }

                // Rotates data[1] left by one bit, which undoes Twist's rotate right by one. For
                // example, 0x81 becomes 0x03, and rotating 0x03 right by one gives back 0x81.
                byte t19 = (byte)((data[1] >> 7 & (byte)0xff));
                data[1] = (byte)((data[1] << 1 & (byte)0xff));
                data[1] = (byte)((data[1] | t19) & 0xff);
            }
            else
            {
                // Lengths 8 to 15 touch only bytes 0 to 7.
                if (length < 16)
                {
                    // Undoes the last Twist step of this branch, the exchange of data[4] and
                    // data[5]. Every step after it mirrors an earlier Twist step.
                    byte t20 = (data[5]);
                    data[5] = (data[4]);
                    data[4] = t20;
                    // Rotate left by one undoes Twist's rotate right by one on data[4].
                    byte t21 = (byte)((data[4] >> 7 & (byte)0xff));
                    data[4] = (byte)((data[4] << 1 & (byte)0xff));
                    data[4] = (byte)((data[4] | t21) & 0xff);
                    byte t22 = (byte)((data[6] >> 7 & (byte)0xff));
                    data[6] = (byte)((data[6] << 1 & (byte)0xff));
                    data[6] = (byte)((data[6] | t22) & 0xff);
                    byte t23 = (data[1]);
                    data[1] = (data[4]);
                    data[4] = t23;
                    byte t24 = (data[3]);
                    data[3] = (data[0]);
                    data[0] = t24;
                    // Rotating by 4 swaps the two nibbles, so it is its own inverse. For example,
                    // 0xA5 becomes 0x5A.
                    byte t25 = (byte)((data[0] >> 4 & (byte)0xff));
                    data[0] = (byte)((data[0] << 4 & (byte)0xff));
                    data[0] = (byte)((data[0] | t25) & 0xff);
                    byte t26 = (byte)((data[7] >> 4 & (byte)0xff));
                    data[7] = (byte)((data[7] << 4 & (byte)0xff));
                    data[7] = (byte)((data[7] | t26) & 0xff);
                    // Rotating left by 3 undoes Twist's rotate left by 5, since 3 + 5 = 8 bits is
                    // a full turn. For example, 0x01 rotated left by 5 gives 0x20, and rotating
                    // 0x20 left by 3 gives back 0x01.
                    byte t27 = (byte)((data[1] >> 5 & (byte)0xff));
                    data[1] = (byte)((data[1] << 3 & (byte)0xff));
                    data[1] = (byte)((data[1] | t27) & 0xff);
                    // This swaps bits 6 and 3 of data[1]. It is the first step of Twist, so it
                    // runs last here.
                    byte t28 = (byte)(data[1] >> 6 & 1);
                    byte t29 = (byte)(data[1] >> 3 & 1);
                    if (t28 > 0)
                    {
                        data[1] |= 8;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-9);
                    }

                    if (t29 > 0)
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
                    // Lengths 16 to 31 touch indexes up to 14 only, which are always within the
                    // length.
                    if (length < 32)
                    {
                        // This swaps bits 5 and 7 of data[4]. It is self-inverse and reverses
                        // Twist's last step.
                        byte t30 = (byte)(data[4] >> 5 & 1);
                        byte t31 = (byte)(data[4] >> 7 & 1);
                        if (t30 > 0)
                        {
                            data[4] |= 128;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-129);
                        }

                        if (t31 > 0)
                        {
                            data[4] |= 32;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-33);
                        }

                        byte t32 = (data[14]);
                        data[14] = (data[7]);
                        data[7] = t32;
                        // Rotating right by 2 (shift right 2, left 6) undoes Twist's rotate left
                        // by 2. For example, 0x81 rotated left by 2 gives 0x06, and rotating 0x06
                        // right by 2 gives back 0x81.
                        byte t33 = (byte)((data[12] >> 2 & (byte)0xff));
                        data[12] = (byte)((data[12] << 6 & (byte)0xff));
                        data[12] = (byte)((data[12] | t33) & 0xff);
                        byte t34 = (byte)((int)(data[9]) ^ 24);
                        data[9] = t34;
                    }
                    else
                    {
                        // Lengths of 32 or more reach index 28 at most. Bytes past 28 stay as
                        // sent.
                        byte t35 = (byte)((int)(data[0]) ^ 162);
                        data[0] = t35;
                        byte t36 = (data[28]);
                        data[28] = (data[26]);
                        data[26] = t36;
                        // This swaps bits 4 and 7 of data[20]. It must come before the rotate
                        // below, because in Twist the rotate came first.
                        byte t37 = (byte)(data[20] >> 4 & 1);
                        byte t38 = (byte)(data[20] >> 7 & 1);
                        if (t37 > 0)
                        {
                            data[20] |= 128;
                        }
                        else
                        {
                            data[20] &= unchecked((byte)-129);
                        }

                        if (t38 > 0)
                        {
                            data[20] |= 16;
                        }
                        else
                        {
                            data[20] &= unchecked((byte)-17);
                        }

                        // Rotating right by 2 undoes Twist's rotate left by 2 on data[20].
                        byte t39 = (byte)((data[20] >> 2 & (byte)0xff));
                        data[20] = (byte)((data[20] << 6 & (byte)0xff));
                        data[20] = (byte)((data[20] | t39) & 0xff);
                        // This swaps bits 6 and 5 of data[17], which is self-inverse.
                        byte t40 = (byte)(data[17] >> 6 & 1);
                        byte t41 = (byte)(data[17] >> 5 & 1);
                        if (t40 > 0)
                        {
                            data[17] |= 32;
                        }
                        else
                        {
                            data[17] &= unchecked((byte)-33);
                        }

                        if (t41 > 0)
                        {
                            data[17] |= 64;
                        }
                        else
                        {
                            data[17] &= unchecked((byte)-65);
                        }

                        byte t42 = (data[1]);
                        data[1] = (data[4]);
                        data[4] = t42;
                    }
                }
            }
        }

        /// <summary>
        /// Scrambles data in place. The chosen recipe depends on the effective length only, not on
        /// the byte contents.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to the array size means a length larger than the buffer still selects a
            // branch whose indexes fit the array.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }

            length = Math.Min(data.Length, length);
            // Each branch below must stay the exact mirror of the matching branch in Correct.
            // Adding, removing or reordering a step here requires the inverse change there, in
            // reverse position.
            if (length < 8)
            {
                // Rotates data[1] right by one bit, with bit 0 moving to bit 7. For example, 0x03
                // becomes 0x81.
                byte t2 = (byte)((data[1] >> 1 & (byte)0xff));
                data[1] = (byte)((data[1] << 7 & (byte)0xff));
                data[1] = (byte)((data[1] | t2) & 0xff);
                byte t4 = (byte)(data[0] >> 5 & 1);
                byte t5 = (byte)(data[0] >> 5 & 1);
                if (t4 > 0)
                {
                    data[0] |= 32;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }

                if (t5 > 0)
                {
                    data[0] |= 32;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }

                // XOR steps on the same byte commute with each other but not with swaps or moves.
                // This is why 226 here and 6 below keep their place relative to the exchange of
                // data[1] and data[3].
                byte t6 = (byte)((int)(data[2]) ^ 226);
                data[2] = t6;
                // The XOR 132 that follows applies to the byte that came from data[1].
                byte t7 = (data[1]);
                data[1] = (data[3]);
                data[3] = t7;
                byte t8 = (byte)((int)(data[3]) ^ 132);
                data[3] = t8;
                // Swaps bits 5 and 3. Both bits are sampled before either is written.
                byte t9 = (byte)(data[3] >> 5 & 1);
                byte t10 = (byte)(data[3] >> 3 & 1);
                if (t9 > 0)
                {
                    data[3] |= 8;
                }
                else
                {
                    data[3] &= unchecked((byte)-9);
                }

                if (t10 > 0)
                {
                    data[3] |= 32;
                }
                else
                {
                    data[3] &= unchecked((byte)-33);
                }

                byte t11 = (byte)((int)(data[2]) ^ 6);
                data[2] = t11;
                byte t12 = (byte)(data[3] >> 2 & 1);
                byte t13 = (byte)(data[3] >> 3 & 1);
                if (t12 > 0)
                {
                    data[3] |= 8;
                }
                else
                {
                    data[3] &= unchecked((byte)-9);
                }

                if (t13 > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                byte t14 = (data[0]);
                data[0] = (data[0]);
                data[0] = t14;
                byte t15 = (data[2]);
                data[2] = (data[2]);
                data[2] = t15;
                // Swaps bits 5 and 1 before the final XOR. Correct therefore XORs first and swaps
                // second.
                byte t16 = (byte)(data[3] >> 5 & 1);
                byte t17 = (byte)(data[3] >> 1 & 1);
                if (t16 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)-3);
                }

                if (t17 > 0)
                {
                    data[3] |= 32;
                }
                else
                {
                    data[3] &= unchecked((byte)-33);
                }

                byte t18 = (byte)((int)(data[3]) ^ 106);
                data[3] = t18;
            }
            else
            {
                // Lengths 8 to 15 work on bytes 0 to 7 only.
                if (length < 16)
                {
                    byte t19 = (byte)(data[1] >> 6 & 1);
                    byte t20 = (byte)(data[1] >> 3 & 1);
                    if (t19 > 0)
                    {
                        data[1] |= 8;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-9);
                    }

                    if (t20 > 0)
                    {
                        data[1] |= 64;
                    }
                    else
                    {
                        data[1] &= unchecked((byte)-65);
                    }

                    // Rotating left by 5 is equivalent to rotating right by 3. Correct undoes it
                    // with a rotate left by 3.
                    byte t21 = (byte)((data[1] >> 3 & (byte)0xff));
                    data[1] = (byte)((data[1] << 5 & (byte)0xff));
                    data[1] = (byte)((data[1] | t21) & 0xff);
                    byte t22 = (byte)((data[7] >> 4 & (byte)0xff));
                    data[7] = (byte)((data[7] << 4 & (byte)0xff));
                    data[7] = (byte)((data[7] | t22) & 0xff);
                    // A nibble swap of data[0], undone by an identical nibble swap in Correct.
                    byte t23 = (byte)((data[0] >> 4 & (byte)0xff));
                    data[0] = (byte)((data[0] << 4 & (byte)0xff));
                    data[0] = (byte)((data[0] | t23) & 0xff);
                    byte t24 = (data[3]);
                    data[3] = (data[0]);
                    data[0] = t24;
                    byte t25 = (data[1]);
                    data[1] = (data[4]);
                    data[4] = t25;
                    // Rotating right by one, so 0x01 becomes 0x80. Correct restores it with a
                    // rotate left by one.
                    byte t26 = (byte)((data[6] >> 1 & (byte)0xff));
                    data[6] = (byte)((data[6] << 7 & (byte)0xff));
                    data[6] = (byte)((data[6] | t26) & 0xff);
                    byte t27 = (byte)((data[4] >> 1 & (byte)0xff));
                    data[4] = (byte)((data[4] << 7 & (byte)0xff));
                    data[4] = (byte)((data[4] | t27) & 0xff);
                    byte t28 = (data[5]);
                    data[5] = (data[4]);
                    data[4] = t28;
                }
                else
                {
                    // Lengths 16 to 31 reach index 14 at most.
                    if (length < 32)
                    {
                        byte t29 = (byte)((int)(data[9]) ^ 24);
                        data[9] = t29;
                        // Rotating left by 2, so 0x81 becomes 0x06.
                        byte t30 = (byte)((data[12] >> 6 & (byte)0xff));
                        data[12] = (byte)((data[12] << 2 & (byte)0xff));
                        data[12] = (byte)((data[12] | t30) & 0xff);
                        byte t31 = (data[14]);
                        data[14] = (data[7]);
                        data[7] = t31;
                        byte t32 = (byte)(data[4] >> 5 & 1);
                        byte t33 = (byte)(data[4] >> 7 & 1);
                        if (t32 > 0)
                        {
                            data[4] |= 128;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-129);
                        }

                        if (t33 > 0)
                        {
                            data[4] |= 32;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-33);
                        }
                    }
                    else
                    {
                        // Lengths of 32 or more only touch indexes 0 to 28.
                        byte t34 = (data[1]);
                        data[1] = (data[4]);
                        data[4] = t34;
                        byte t35 = (byte)(data[17] >> 6 & 1);
                        byte t36 = (byte)(data[17] >> 5 & 1);
                        if (t35 > 0)
                        {
                            data[17] |= 32;
                        }
                        else
                        {
                            data[17] &= unchecked((byte)-33);
                        }

                        if (t36 > 0)
                        {
                            data[17] |= 64;
                        }
                        else
                        {
                            data[17] &= unchecked((byte)-65);
                        }

                        // The rotate runs before the bit swap on data[20]. Correct must swap first
                        // and then rotate back.
                        byte t37 = (byte)((data[20] >> 6 & (byte)0xff));
                        data[20] = (byte)((data[20] << 2 & (byte)0xff));
                        data[20] = (byte)((data[20] | t37) & 0xff);
                        byte t38 = (byte)(data[20] >> 4 & 1);
                        byte t39 = (byte)(data[20] >> 7 & 1);
                        if (t38 > 0)
                        {
                            data[20] |= 128;
                        }
                        else
                        {
                            data[20] &= unchecked((byte)-129);
                        }

                        if (t39 > 0)
                        {
                            data[20] |= 16;
                        }
                        else
                        {
                            data[20] &= unchecked((byte)-17);
                        }

                        byte t40 = (data[28]);
                        data[28] = (data[26]);
                        data[26] = t40;
                        // This XOR is the last step of the branch, so Correct applies it first.
                        byte t41 = (byte)((int)(data[0]) ^ 162);
                        data[0] = t41;
                    }
                }
            }
        }
    }
}
