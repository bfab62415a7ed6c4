/*
 * Scrambles a packet buffer in place and restores it, using a fixed sequence of XORs with
 * constants, 8-bit rotations, bit swaps inside a byte, and byte exchanges. After clamping the
 * length to the array size, both methods pick one of four tiers (4–7, 8–15, 16–31, or 32 or more
 * bytes) and do nothing below 4 bytes. Correct applies the inverse of each Twist step in reverse
 * order, so the two only pair up when called with lengths in the same tier. Each tier touches only
 * indexes below its minimum length; bytes beyond them are not changed.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
    public class PacketTwister_95800354_058 : PacketTwister
    {
        /// <summary>
        /// Changes data in place. Several steps move bytes between indexes, so each later step acts
        /// on whatever byte currently sits at its index.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // The clamp ties the tier to the real buffer size, so an overstated length cannot
            // select a tier that indexes past the end.
            length = Math.Min(data.Length, length);

            // Return if the data length is less than 4
            if (length < 4)
            {
                // Below 4 bytes nothing is changed.
                return;
            }

            length = Math.Min(data.Length, length);

            // Check if the length is less than 8
            if (length < 8)
            {
                // Perform operations only if the data length is less than 8
                data[3] ^= 0xA6;

                // Swap the values
                byte temp = data[0];
                data[0] = data[0];
                data[0] = temp;

                // How the bytes move in this tier, for input a0..a3: data[0] and data[2] are
                // swapped here and swapped back below, around a step that changes only data[1].
                // The 1/3 and 1/0 exchanges then leave [a3^0xA6, a0, a2, a1 rotated left by 1]
                // before the final XOR on data[0].
                temp = data[0];
                data[0] = data[2];
                data[2] = temp;

                // Rotate left
                UInt32 uintValue1 = (UInt32)(data[1] >> 7 & 255) & 0xFFFFFF;
                // Bit 7, saved in uintValue1, wraps around to bit 0. Example: 0x81 gives 0x02 |
                // 0x01 = 0x03.
                data[1] = (byte)(data[1] << 1 & 255);
                data[1] |= (byte)(uintValue1 & 255);

                temp = data[2];
                data[2] = data[0];
                data[0] = temp;

                // Moves the XORed data[3] to index 1 and the rotated data[1] to index 3.
                temp = data[1];
                data[1] = data[3];
                data[3] = temp;

                UInt32 uintValue2 = (UInt32)(data[3] >> 2 & 1);
                UInt32 uintValue3 = (UInt32)(data[3] >> 2 & 1);
                if (uintValue2 > 0)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }
                if (uintValue3 > 0)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                // Moves the XORed byte from index 3 on to index 0, where the final XOR with 0xEC
                // is applied, and the original data[0] to index 1.
                temp = data[1];
                data[1] = data[0];
                data[0] = temp;

                // This is the last step of the tier, so Correct undoes it first.
                data[0] ^= 0xEC;
            }
            else
            {
                // Perform operations for lengths of 8 or more
                if (length < 16)
                {
                    // The 8–15 tier exchanges data[3] and data[4] first. The bit swap on data[4]
                    // below therefore acts on the byte that started at index 3, and the XOR on
                    // data[3] acts on the one from index 4.
                    byte temp = data[3];
                    data[3] = data[4];
                    data[4] = temp;

                    // Rotates data[0] left by 3. It is rotated by 3 again at the end of the tier,
                    // with an XOR by 72 in between, so Correct has to undo the second rotation,
                    // the XOR and the first rotation separately.
                    UInt32 uintValue1 = (UInt32)(data[0] >> 5 & 0xFF);
                    data[0] = (byte)(data[0] << 3 & 0xFF);
                    data[0] |= (byte)(uintValue1 & 0xFF);

                    // Shifting left by 7 and right by 1 rotates data[5] right by 1. Correct
                    // rotates it back left by 1.
                    UInt32 uintValue2 = (UInt32)(data[5] >> 1 & 0xFF);
                    data[5] = (byte)(data[5] << 7 & 0xFF);
                    data[5] |= (byte)(uintValue2 & 0xFF);

                    // Swaps bits 5 and 4 of data[4].
                    UInt32 uintValue3 = (UInt32)(data[4] >> 5 & 1);
                    UInt32 uintValue4 = (UInt32)(data[4] >> 4 & 1);
                    if (uintValue3 > 0)
                    {
                        data[4] |= 0x10;
                    }
                    else
                    {
                        data[4] &= unchecked((byte)-17);
                    }
                    if (uintValue4 > 0)
                    {
                        data[4] |= 0x20;
                    }
                    else
                    {
                        data[4] &= unchecked((byte)-33);
                    }

                    data[3] ^= 0xA6;
                    // data[7] is XORed with 89 before its bit swap, so Correct swaps the bits
                    // first and applies the XOR afterwards.
                    data[7] ^= 89;

                    // Swaps bits 2 and 5 of data[7].
                    UInt32 uintValue5 = (UInt32)(data[7] >> 2 & 1);
                    UInt32 uintValue6 = (UInt32)(data[7] >> 5 & 1);
                    if (uintValue5 > 0)
                    {
                        data[7] |= 0x20;
                    }
                    else
                    {
                        data[7] &= unchecked((byte)-33);
                    }
                    if (uintValue6 > 0)
                    {
                        data[7] |= 0x04;
                    }
                    else
                    {
                        data[7] &= unchecked((byte)-5);
                    }

                    // Moves the rotated data[5] to index 3, and the XORed data[3] (the byte from
                    // index 4) to index 5.
                    temp = data[5];
                    data[5] = data[3];
                    data[3] = temp;

                    data[0] ^= 72;

                    temp = data[4];
                    data[4] = data[4];
                    data[4] = temp;

                    // Exchanges data[1] and data[2]. A plain swap is its own inverse.
                    temp = data[1];
                    data[1] = data[2];
                    data[2] = temp;

                    // Swaps bits 3 and 1 of data[6].
                    UInt32 uintValue7 = (UInt32)(data[6] >> 3 & 1);
                    UInt32 uintValue8 = (UInt32)(data[6] >> 1 & 1);
                    if (uintValue7 > 0)
                    {
                        data[6] |= 0x02;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-3);
                    }
                    if (uintValue8 > 0)
                    {
                        data[6] |= 0x08;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-9);
                    }

                    // Second 3-bit left rotation of data[0], applied after its XOR with 72.
                    UInt32 uintValue9 = (UInt32)(data[0] >> 5 & 0xFF);
                    data[0] = (byte)(data[0] << 3 & 0xFF);
                    data[0] |= (byte)(uintValue9 & 0xFF);
                }
                else
                {
                    if (length < 32)
                    {
                        UInt32 uintValue1 = (UInt32)(data[4] >> 1 & 1);
                        UInt32 uintValue2 = (UInt32)(data[4] >> 1 & 1);
                        if (uintValue1 > 0)
                        {
                            data[4] |= 0x02;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-3);
                        }
                        if (uintValue2 > 0)
                        {
                            data[4] |= 0x02;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-3);
                        }

                        // The 16–31 tier uses index 15 at most. This step swaps bits 2 and 4 of
                        // data[4]. The byte is later XORed with 0xE2, so Correct removes that XOR
                        // before undoing the swap.
                        UInt32 uintValue3 = (UInt32)(data[4] >> 2 & 1);
                        UInt32 uintValue4 = (UInt32)(data[4] >> 4 & 1);
                        if (uintValue3 > 0)
                        {
                            data[4] |= 0x10;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-17);
                        }
                        if (uintValue4 > 0)
                        {
                            data[4] |= 0x04;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-5);
                        }

                        // Correct uses the same value, written as 0xB5.
                        data[1] ^= 181;

                        // Swap the values
                        byte temp = data[6];
                        // Exchanges data[5] and data[6]. The bit swap on data[5] at the end of the
                        // tier therefore acts on the byte that started at index 6.
                        data[6] = data[5];
                        data[5] = temp;

                        // data[3] is XORed with 29 before it is rotated, so Correct rotates it
                        // back first and removes the XOR second. Example: 0x00 becomes 0x1D, and
                        // the rotation (shift right 2, shift left 6) gives 0x07 | 0x40 = 0x47.
                        data[3] ^= 29;

                        UInt32 uintValue5 = (UInt32)(data[3] >> 2 & 255);
                        data[3] = (byte)(data[3] << 6 & 255);
                        data[3] |= (byte)(uintValue5 & 0xFF);

                        // The XOR on data[4] comes after its bit swap.
                        data[4] ^= 0xE2;

                        // Rotates data[9] right by 3 (shift right 3, shift left 5). Correct
                        // rotates it left by 3.
                        UInt32 uintValue6 = (UInt32)(data[9] >> 3 & 255);
                        data[9] = (byte)(data[9] << 5 & 255);
                        data[9] |= (byte)(uintValue6 & 0xFF);

                        // Moves the rotated data[3] to index 10. Correct must swap it back before
                        // rotating index 3.
                        temp = data[10];
                        data[10] = data[3];
                        data[3] = temp;

                        temp = data[15];
                        data[15] = data[15];
                        data[15] = temp;

                        // Rotates data[8] left by 2, then data[15] left by 1.
                        UInt32 uintValue7 = (UInt32)(data[8] >> 6 & 255);
                        data[8] = (byte)(data[8] << 2 & 255);
                        data[8] |= (byte)(uintValue7 & 0xFF);

                        UInt32 uintValue8 = (UInt32)(data[15] >> 7 & 255);
                        data[15] = (byte)(data[15] << 1 & 255);
                        data[15] |= (byte)(uintValue8 & 0xFF);

                        // Swaps bits 1 and 7 of data[5].
                        UInt32 uintValue9 = (UInt32)(data[5] >> 1 & 1);
                        UInt32 uintValue10 = (UInt32)(data[5] >> 7 & 1);
                        if (uintValue9 > 0)
                        {
                            data[5] |= 0x80;
                        }
                        else
                        {
                            data[5] &= unchecked((byte)-129);
                        }
                        if (uintValue10 > 0)
                        {
                            data[5] |= 0x02;
                        }
                        else
                        {
                            data[5] &= unchecked((byte)-3);
                        }
                    }
                    else
                    {
                        // Swap the values
                        byte temp1 = data[7];
                        data[7] = data[7];
                        data[7] = temp1;

                        // The 32-or-more tier exchanges data[2] and data[19], then rotates
                        // data[13] left by 1. The two steps touch different bytes.
                        byte temp2 = data[2];
                        data[2] = data[19];
                        data[19] = temp2;
                        // Example: 0x80 gives uintValue1 = 0x01, becomes 0x00 after the shift, and
                        // 0x01 after the OR.
                        UInt32 uintValue1 = (UInt32)(data[13] >> 7 & 255);
                        data[13] = (byte)(data[13] << 1 & 255); // Shift 'data[13]' left by 1 bit
                        data[13] |= (byte)(uintValue1 & 0xFF); // Set the first bit of 'data[13]'
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of Twist for the same tier. Each rotation is reversed, while XORs, bit swaps and
        /// byte exchanges are repeated unchanged, all in the reverse of Twist's order.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // Twist left buffers under 4 bytes alone.
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // Undoes the tier from the last step back: the XOR on data[0] first, then the 1/0
                // exchange, the 1/3 exchange, the 2/0 exchange, the rotation of data[1], and the
                // final 0/2 exchange.
                data[0] ^= 0xEC;
                byte temp2 = data[1];
                data[1] = data[0];
                data[0] = temp2;

                byte is44 = (byte)((int)data[3] >> 2 & 1);
                byte is88 = (byte)((int)data[3] >> 2 & 1);
                if (is44 > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }
                if (is88 > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                byte temp4 = data[1];
                data[1] = data[3];
                data[3] = temp4;

                byte temp3 = data[2];
                data[2] = data[0];
                data[0] = temp3;

                // Shifting left by 7 and right by 1 rotates data[1] right by 1, undoing Twist's
                // rotation. The 2/0 exchanges around it cancel each other, as they did in Twist.
                byte temp5 = (byte)((int)data[1] >> 1 & 255);
                data[1] = (byte)((int)data[1] << 7 & 255);
                data[1] = (byte)((int)data[1] | (temp5 & 255));

                byte temp6 = data[0];
                data[0] = data[2];
                data[2] = temp6;

                byte temp7 = data[0];
                data[0] = data[0];
                data[0] = temp7;

                // The XOR on data[3] was Twist's first step, so it comes last here.
                data[3] ^= 0xA6;
            }
            else
            {
                if (length < 16)
                {
                    // In the 8–15 tier, shifting left by 5 and right by 3 rotates data[0] right by
                    // 3, undoing Twist's final rotation. The XOR with 0x48 and a second right
                    // rotation follow further down.
                    byte is22 = (byte)((int)data[0] >> 3 & 255);
                    data[0] = (byte)((int)data[0] << 5 & 255);
                    data[0] = (byte)((int)data[0] | (is22 & 255));

                    // Undoes the swap of bits 3 and 1 in data[6].
                    byte is77 = (byte)((int)data[6] >> 3 & 1);
                    byte is1111 = (byte)((int)data[6] >> 1 & 1);
                    if (is77 > 0)
                    {
                        data[6] |= 0x02;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-3);
                    }
                    if (is1111 > 0)
                    {
                        data[6] |= 0x08;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-9);
                    }

                    // Undoes the exchange of data[1] and data[2].
                    byte temp8 = data[1];
                    data[1] = data[2];
                    data[2] = temp8;

                    byte temp9 = data[4];
                    data[4] = data[4];
                    data[4] = temp9;

                    // Removes the XOR that sits between the two rotations of data[0].
                    data[0] ^= 0x48;

                    // Returns the byte at index 3 to index 5, and the XORed byte back to index 3,
                    // before that XOR is removed.
                    byte temp10 = data[5];
                    data[5] = data[3];
                    data[3] = temp10;

                    // Undoes the bit swap on data[7] before removing its XOR with 0x59, the
                    // reverse of Twist's order.
                    byte is3333333 = (byte)((int)data[7] >> 2 & 1);
                    byte is5555555 = (byte)((int)data[7] >> 5 & 1);
                    if (is3333333 > 0)
                    {
                        data[7] |= 0x20;
                    }
                    else
                    {
                        data[7] &= unchecked((byte)-33);
                    }
                    if (is5555555 > 0)
                    {
                        data[7] |= 0x04;
                    }
                    else
                    {
                        data[7] &= unchecked((byte)-5);
                    }

                    data[7] ^= 0x59;

                    // Removes the XOR from data[3], which once again holds the byte Twist moved in
                    // from index 4.
                    data[3] ^= 0xA6;

                    // Undoes the swap of bits 4 and 5 in data[4].
                    byte is4444444 = (byte)((int)data[4] >> 5 & 1);
                    byte is1111111 = (byte)((int)data[4] >> 4 & 1);
                    if (is4444444 > 0)
                    {
                        data[4] |= 0x10;
                    }
                    else
                    {
                        data[4] &= unchecked((byte)-17);
                    }
                    if (is1111111 > 0)
                    {
                        data[4] |= 0x20;
                    }
                    else
                    {
                        data[4] &= unchecked((byte)-33);
                    }

                    // Rotates data[5] left by 1 (bit 7 wraps to bit 0), undoing Twist's right
                    // rotation.
                    byte is9999 = (byte)((int)data[5] >> 7 & 255);
                    data[5] = (byte)((int)data[5] << 1 & 255);
                    data[5] = (byte)((int)data[5] | (is9999 & 255));

                    // Second right rotation of data[0] by 3, undoing Twist's first rotation of it.
                    byte is22222 = (byte)((int)data[0] >> 3 & 255);
                    data[0] = (byte)((int)data[0] << 5 & 255);
                    data[0] = (byte)((int)data[0] | (is22222 & 255));

                    // Undoes the first exchange of the tier, data[3] with data[4].
                    byte temp11 = data[3];
                    data[3] = data[4];
                    data[4] = temp11;
                }
                else
                {
                    if (length < 32)
                    {
                        // In the 16–31 tier, undoes the swap of bits 1 and 7 in data[5], which was
                        // Twist's last step here.
                        byte bit1Of5 = (byte)((int)data[5] >> 1 & 1);
                        byte bit7Of5 = (byte)((int)data[5] >> 7 & 1);
                        if (bit1Of5 > 0)
                        {
                            data[5] |= 0x80;
                        }
                        else
                        {
                            data[5] &= unchecked((byte)-129);
                        }
                        if (bit7Of5 > 0)
                        {
                            data[5] |= 0x02;
                        }
                        else
                        {
                            data[5] &= unchecked((byte)-3);
                        }

                        // Rotates data[15] right by 1, then data[8] right by 2.
                        byte rotated15 = (byte)((int)data[15] >> 1 & 255);
                        data[15] = (byte)((int)data[15] << 7 & 255);
                        data[15] = (byte)((int)data[15] | (rotated15 & 255));

                        byte rotated8 = (byte)((int)data[8] >> 2 & 255);
                        data[8] = (byte)((int)data[8] << 6 & 255);
                        data[8] = (byte)((int)data[8] | (rotated8 & 255));

                        byte temp12 = data[15];
                        data[15] = data[15];
                        data[15] = temp12;

                        // Brings the rotated byte back from index 10 to index 3 before it is
                        // rotated back.
                        byte temp13 = data[10];
                        data[10] = data[3];
                        data[3] = temp13;

                        // Rotates data[9] left by 3, undoing Twist's 3-bit right rotation.
                        byte rotated9 = (byte)((int)data[9] >> 5 & 255);
                        data[9] = (byte)((int)data[9] << 3 & 255);
                        data[9] = (byte)((int)data[9] | (rotated9 & 255));

                        // Removes the XOR on data[4] before its bit swap is undone further down.
                        data[4] ^= 0xE2;

                        // Rotates data[3] left by 2, then removes the XOR with 0x1D. Continuing
                        // the Twist example, 0x47 gives 0x01 | 0x1C = 0x1D, and the XOR then
                        // yields 0x00. The reverse order would not restore the byte, because
                        // rotating 0x1D by 2 does not give 0x1D.
                        byte rotated3 = (byte)((int)data[3] >> 6 & 255);
                        data[3] = (byte)((int)data[3] << 2 & 255);
                        data[3] = (byte)((int)data[3] | (rotated3 & 255));

                        data[3] ^= 0x1D;

                        // Undoes the exchange of data[5] and data[6].
                        byte temp14 = data[6];
                        data[6] = data[5];
                        data[5] = temp14;

                        // Removes the XOR on data[1].
                        data[1] ^= 0xB5;

                        // Undoes the swap of bits 2 and 4 in data[4].
                        byte bit2Of4 = (byte)((int)data[4] >> 2 & 1);
                        byte bit4Of4 = (byte)((int)data[4] >> 4 & 1);
                        if (bit2Of4 > 0)
                        {
                            data[4] |= 0x10;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-17);
                        }
                        if (bit4Of4 > 0)
                        {
                            data[4] |= 0x04;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-5);
                        }

                        byte firstBit1Of4 = (byte)((int)data[4] >> 1 & 1);
                        byte secondBit1Of4 = (byte)((int)data[4] >> 1 & 1);
                        if (firstBit1Of4 > 0)
                        {
                            data[4] |= 0x02;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-3);
                        }
                        if (secondBit1Of4 > 0)
                        {
                            data[4] |= 0x02;
                        }
                        else
                        {
                            data[4] &= unchecked((byte)-3);
                        }
                    }
                    else
                    {
                        // In the 32-or-more tier, rotates data[13] right by 1, then undoes the
                        // exchange of data[2] and data[19]. These touch different bytes, so their
                        // order does not affect the result.
                        byte is13 = (byte)((int)data[13] >> 1 & 255);
                        data[13] = (byte)((int)data[13] << 7 & 255);
                        data[13] = (byte)((int)data[13] | (is13 & 255));

                        byte temp26 = data[2];
                        data[2] = data[19];
                        data[19] = temp26;

                        byte temp27 = data[7];
                        data[7] = data[7];
                        data[7] = temp27;
                    }
                }
            }
        }
    }
}
