/*
 * Scrambles a packet buffer in place and later restores it, using a fixed sequence of byte-level
 * steps that depends on the buffer's length. The steps are XORs with constants, 8-bit rotations,
 * swaps of two bits inside one byte, and exchanges of two bytes. Twist and Correct both clamp the
 * length to the array size, then pick one of four tiers: 4–7, 8–15, 16–31, or 32 or more bytes.
 * Buffers shorter than 4 bytes are left untouched. Correct applies the inverse of each Twist step
 * in reverse order, so it restores the original bytes when given a length in the same tier. Each
 * tier touches only a few fixed indexes below its minimum length, and every other byte passes
 * through unchanged.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
    public class PacketTwister_95800354_057 : PacketTwister
    {
        /// <summary>
        /// Changes data in place and returns nothing. The tier depends only on the clamped length,
        /// so the receiving side must call Correct with a length in the same tier. Otherwise a
        /// different set of steps is undone and the bytes stay scrambled.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping keeps every index used below inside the array. Without it, a caller who
            // overstates the length, say 100 for a 10-byte buffer, would select the 32-or-more
            // tier and read data[24], which throws IndexOutOfRangeException. A negative length
            // falls into the early return.
            length = Math.Min(data.Length, length);
            
            // Check if data.length is less than 4
            if (length < 4)
            {
                // The smallest tier reads data[0] through data[3], so a buffer under 4 bytes is
                // returned exactly as given.
                return;
            }

            length = Math.Min(data.Length, length);

            // Check if length is less than 8
            if (length < 8)
            {
                // Perform 'rotate left'
                byte shiftedValue = (byte)(data[0] >> 6 & 0xFF);
                // Rotates data[0] left by 2: the top two bits saved in shiftedValue become the low
                // two bits. Example: 0xC1 (1100_0001) gives shiftedValue 0x03, the shift gives
                // 0x04, and the OR gives 0x07. Correct reverses it with a shift left by 6 and a
                // shift right by 2.
                data[0] = (byte)(data[0] << 2 & 0xFF);
                data[0] = (byte)(data[0] | shiftedValue & 0xFF);

                // data[1] gets the same 2-bit left rotation, then a bit swap, then a further 1-bit
                // rotation. Correct must undo all three in reverse order.
                shiftedValue = (byte)(data[1] >> 6 & 0xFF);
                data[1] = (byte)(data[1] << 2 & 0xFF);
                data[1] = (byte)(data[1] | shiftedValue & 0xFF);

                // Check the bit values
                byte bitValue1 = (byte)(data[1] >> 2 & 1);
                // This is the bit-swap pattern used throughout. Both bits are read before either
                // is written, then each one is set or cleared from the other's saved value. Here
                // bits 2 and 6 trade places. The step is its own inverse, so Correct repeats it
                // unchanged.
                byte bitValue2 = (byte)(data[1] >> 6 & 1);

                if (bitValue1 > 0)
                {
                    data[1] |= 0x40;
                }
                else
                {
                    // unchecked((byte)-65) is 0xBF, a mask that clears only bit 6. The other
                    // negative masks in this file follow the same two's-complement rule: -5 clears
                    // bit 2, -3 bit 1, -17 bit 4, -33 bit 5, -9 bit 3, and -129 bit 7.
                    data[1] &= unchecked((byte)-65);
                }
                if (bitValue2 > 0)
                {
                    data[1] |= 0x04;
                }
                else
                {
                    data[1] &= unchecked((byte)-5);
                }

                // Rotates data[1] left by 1 after the bit swap. Because the swap sits between the
                // two rotations, they cannot be merged into one 3-bit rotation, and Correct has to
                // undo them separately.
                shiftedValue = (byte)(data[1] >> 7 & 0xFF);
                data[1] = (byte)(data[1] << 1 & 0xFF);
                data[1] = (byte)(data[1] | shiftedValue & 0xFF);

                // Swap values of data[3]
                byte temp = data[3];
                data[3] = data[3];
                data[3] = temp;

                // Swaps bits 2 and 1 of data[3].
                bitValue2 = (byte)(data[3] >> 2 & 1);
                byte isThree = (byte)(data[3] >> 1 & 1);
                if (bitValue2 > 0)
                {
                    data[3] |= 0x02;
                }
                else
                {
                    data[3] &= unchecked((byte)-3);
                }
                if (isThree > 0)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                // An XOR with a constant is its own inverse, so Correct uses the same 143. It has
                // to be undone at the matching point, which in Correct is before data[0] is
                // rotated back.
                data[0] ^= 143;

                // Swaps bits 4 and 5 of data[2]. Example: 0x10 has bit 4 set and bit 5 clear, so
                // bit 5 is set and bit 4 cleared, giving 0x20.
                bitValue1 = (byte)(data[2] >> 4 & 1);
                byte is16 = (byte)(data[2] >> 5 & 1);
                if (bitValue1 > 0)
                {
                    data[2] |= 0x20;
                }
                else
                {
                    data[2] &= unchecked((byte)-33);
                }
                if (is16 > 0)
                {
                    data[2] |= 0x10;
                }
                else
                {
                    data[2] &= unchecked((byte)-17);
                }
            }
            else
            {
                // Traversed value is less than 16
                if (length < 16)
                {
                    // The 8–15 tier touches only data[2], data[4] and data[6], all below the
                    // tier's minimum length of 8.
                    data[4] ^= 41;

                    // Swaps bits 4 and 1 of data[6] before the rotation below. Correct therefore
                    // rotates data[6] back first and only then swaps these bits.
                    byte bitValue1 = (byte)(data[6] >> 4 & 1);
                    byte bitValue2 = (byte)(data[6] >> 1 & 1);
                    if (bitValue1 > 0)
                    {
                        data[6] |= 0x02;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-3);
                    }
                    if (bitValue2 > 0)
                    {
                        data[6] |= 0x10;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-17);
                    }

                    data[2] ^= 247;

                    // Shifting right by 2 and left by 6 rotates data[6] right by 2. Example: 0x03
                    // becomes 0x00 | 0xC0 = 0xC0. Correct undoes it with a 2-bit left rotation.
                    byte shiftedValue = (byte)(data[6] >> 2 & 0xFF);
                    data[6] = (byte)(data[6] << 6 & 0xFF);
                    data[6] = (byte)(data[6] | shiftedValue & 0xFF);
                }
                else
                {
                    // Traversed value is less than 32
                    if (length < 32)
                    {
                        // In the 16–31 tier the highest index used is 15, so the minimum length of
                        // 16 keeps every access in range. This step swaps bits 3 and 5 of data[9].
                        byte bitValue1 = (byte)(data[9] >> 3 & 1);
                        byte bitValue3 = (byte)(data[9] >> 5 & 1);
                        if (bitValue1 > 0)
                        {
                            data[9] |= 0x20;
                        }
                        else
                        {
                            data[9] &= unchecked((byte)-33);
                        }
                        if (bitValue3 > 0)
                        {
                            data[9] |= 0x08;
                        }
                        else
                        {
                            data[9] &= unchecked((byte)-9);
                        }

                        // Swaps bits 1 and 2 of data[15] while that byte is still at index 15. The
                        // two byte swaps further down later move it to index 0.
                        bitValue1 = (byte)(data[15] >> 1 & 1);
                        byte bitValue4 = (byte)(data[15] >> 2 & 1);
                        if (bitValue1 > 0)
                        {
                            data[15] |= 0x04;
                        }
                        else
                        {
                            data[15] &= unchecked((byte)-5);
                        }
                        if (bitValue4 > 0)
                        {
                            data[15] |= 0x02;
                        }
                        else
                        {
                            data[15] &= unchecked((byte)-3);
                        }

                        // Rotates data[7] left by 2. Correct reverses it with a 2-bit right
                        // rotation.
                        byte shiftedValue = (byte)(data[7] >> 6 & 0xFF);
                        data[7] = (byte)(data[7] << 2 & 0xFF);
                        data[7] = (byte)(data[7] | shiftedValue & 0xFF);

                        // Swaps bits 1 and 3 of data[13].
                        bitValue1 = (byte)(data[13] >> 1 & 1);
                        bitValue3 = (byte)(data[13] >> 3 & 1);
                        if (bitValue1 > 0)
                        {
                            data[13] |= 0x08;
                        }
                        else
                        {
                            data[13] &= unchecked((byte)-9);
                        }
                        if (bitValue3 > 0)
                        {
                            data[13] |= 0x02;
                        }
                        else
                        {
                            data[13] &= unchecked((byte)-3);
                        }

                        // Both XORs are their own inverse. Correct applies the same constants in
                        // reverse order, although these two bytes do not interact.
                        data[1] ^= 100;
                        data[8] ^= 42;

                        // Swaps bits 3 and 4 of data[0] before the swap chain below moves that
                        // byte.
                        bitValue1 = (byte)(data[0] >> 4 & 1);
                        byte bitValue5 = (byte)(data[0] >> 3 & 1);
                        if (bitValue1 > 0)
                        {
                            data[0] |= 0x08;
                        }
                        else
                        {
                            data[0] &= unchecked((byte)-9);
                        }
                        if (bitValue5 > 0)
                        {
                            data[0] |= 0x10;
                        }
                        else
                        {
                            data[0] &= unchecked((byte)-17);
                        }

                        // Swap the values
                        byte temp1 = data[5];
                        // The two chained swaps rotate three bytes. Starting from a0, a5 and a15
                        // at indexes 0, 5 and 15, the first swap gives 5:a15 and 15:a5, and the
                        // second gives 0:a15 and 5:a0. Correct performs the 0/5 swap before the
                        // 5/15 swap to send each byte back.
                        data[5] = data[15];
                        data[15] = temp1;

                        byte temp2 = data[0];
                        data[0] = data[5];
                        data[5] = temp2;

                        // Rotates data[2] left by 3, moving the top three bits to the bottom.
                        // Correct uses a shift left by 5 and right by 3.
                        shiftedValue = (byte)(data[2] >> 5 & 0xFF);
                        data[2] = (byte)(data[2] << 3 & 0xFF);
                        data[2] = (byte)(data[2] | shiftedValue & 0xFF);

                        // Rotates data[12] left by 2. It is the last step here, so it is the first
                        // one Correct undoes.
                        shiftedValue = (byte)(data[12] >> 6 & 0xFF);
                        data[12] = (byte)(data[12] << 2 & 0xFF);
                        data[12] = (byte)(data[12] | shiftedValue & 0xFF);
                    }
                    else
                    {
                        // In the 32-or-more tier the highest index used is 24. This step rotates
                        // data[5] left by 1 while it still holds the original byte from index 5; a
                        // later swap moves it to index 22.
                        byte shiftedValue = (byte)(data[5] >> 7 & 0xFF);
                        data[5] = (byte)(data[5] << 1 & 0xFF);
                        data[5] = (byte)(data[5] | shiftedValue & 0xFF);

                        // Rotates data[19] left by 3.
                        shiftedValue = (byte)(data[19] >> 5 & 0xFF);
                        data[19] = (byte)(data[19] << 3 & 0xFF);
                        data[19] = (byte)(data[19] | shiftedValue & 0xFF);

                        // Swap the values
                        byte temp1 = data[7];
                        // Exchanges data[7] and data[15]. A plain swap is its own inverse.
                        data[7] = data[15];
                        data[15] = temp1;

                        // Swaps bits 5 and 7 of data[24]. The XOR below comes afterwards, so
                        // Correct removes the XOR first and swaps these bits second.
                        byte bitValue1 = (byte)(data[24] >> 5 & 1);
                        byte bitValue3 = (byte)(data[24] >> 7 & 1);
                        if (bitValue1 > 0)
                        {
                            data[24] |= 0x80;
                        }
                        else
                        {
                            data[24] &= unchecked((byte)-129);
                        }
                        if (bitValue3 > 0)
                        {
                            data[24] |= 0x20;
                        }
                        else
                        {
                            data[24] &= unchecked((byte)-33);
                        }

                        // Moves the rotated byte from index 5 to index 22, and the old data[22] to
                        // index 5. Correct must swap these back before rotating data[5] right, or
                        // it would rotate the wrong byte.
                        byte temp2 = data[22];
                        data[22] = data[5];
                        data[5] = temp2;

                        // Final XOR of data[24], which Correct undoes first.
                        data[24] ^= 248;
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of Twist. It clamps the length the same way, picks the same tier, and applies
        /// the inverse of each Twist step in reverse order, changing data in place. Rotations
        /// become rotations in the other direction. XORs, bit swaps and byte exchanges repeat
        /// unchanged because each is its own inverse.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // Twist did not change buffers under 4 bytes, so there is nothing to restore.
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // Undoes the data[2] bit swap, which was Twist's last step in this tier.
                byte applicationData = (byte)((int)data[2] >> 4 & 1);
                byte encryptedData = (byte)((int)data[2] >> 5 & 1);
                if (applicationData > 0)
                {
                    data[2] |= 32;
                }
                else
                {
                    data[2] &= unchecked((byte)-33);
                }

                if (encryptedData > 0)
                {
                    data[2] |= 16;
                }
                else
                {
                    data[2] &= unchecked((byte)-17);
                }

                // Removes the XOR on data[0] while the byte is still rotated, matching the point
                // where Twist applied it.
                data[0] = (byte)((int)data[0] ^ 143);

                // Undoes the swap of bits 1 and 2 in data[3].
                byte encryption = (byte)((int)data[3] >> 2 & 1);
                byte decryption = (byte)((int)data[3] >> 1 & 1);

                if (encryption > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)-3);
                }
                if (decryption > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }

                byte temp = data[3];
                data[3] = data[3];
                data[3] = temp;

                // Shifting left by 7 and right by 1 rotates data[1] right by 1, undoing Twist's
                // final 1-bit left rotation. The bit swap and the 2-bit right rotation follow, in
                // that order.
                byte encryptedBitValue1 = (byte)((int)data[1] >> 1 & 0xFF);
                data[1] = (byte)((int)data[1] << 7 & 0xFF);
                data[1] = (byte)((int)(data[1] | encryptedBitValue1 & 0xFF));

                byte encryptedBitValue2 = (byte)((int)data[1] >> 2 & 1);
                byte encryptedBitValue3 = (byte)((int)data[1] >> 6 & 1);
                if (encryptedBitValue2 > 0)
                {
                    data[1] |= 64;
                }
                else
                {
                    data[1] &= unchecked((byte)-65);
                }
                if (encryptedBitValue3 > 0)
                {
                    data[1] |= 4;
                }
                else
                {
                    data[1] &= unchecked((byte)-5);
                }

                // Rotates data[1] right by 2, undoing the first rotation Twist applied to it.
                // Example: 0x07 gives 0x01 from the right shift and 0xC0 from the left shift, so
                // 0xC1 comes back.
                byte encryptedBitValue4 = (byte)((int)data[1] >> 2 & 0xFF);
                data[1] = (byte)((int)data[1] << 6 & 0xFF);
                data[1] = (byte)((int)(data[1] | encryptedBitValue4 & 0xFF));

                // Rotates data[0] right by 2 last, since Twist rotated it first, before the XOR
                // with 143.
                byte encryptedBitValue5 = (byte)((int)data[0] >> 2 & 0xFF);
                data[0] = (byte)((int)data[0] << 6 & 0xFF);
                data[0] = (byte)((int)(data[0] | encryptedBitValue5 & 0xFF));
            }
            else
            {
                if (length < 16)
                {
                    // Rotates data[6] left by 2 to undo Twist's final 2-bit right rotation, before
                    // the bit swap is reversed.
                    byte encryptedBitValue1 = (byte)((int)data[6] >> 6 & 0xFF);
                    data[6] = (byte)((int)data[6] << 2 & 0xFF);
                    data[6] = (byte)((int)(data[6] | encryptedBitValue1 & 0xFF));

                    // Removes the XOR on data[2]. It does not depend on data[6], so its position
                    // among the data[6] steps only mirrors Twist.
                    data[2] = (byte)((int)data[2] ^ 247);

                    byte encryptedBitValue2 = (byte)((int)data[6] >> 4 & 1);
                    byte encryptedBitValue3 = (byte)((int)data[6] >> 1 & 1);
                    if (encryptedBitValue2 > 0)
                    {
                        data[6] |= 2;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-3);
                    }
                    if (encryptedBitValue3 > 0)
                    {
                        data[6] |= 16;
                    }
                    else
                    {
                        data[6] &= unchecked((byte)-17);
                    }

                    // Undoes the first Twist step of this tier.
                    data[4] = (byte)((int)data[4] ^ 41);
                }
                else
                {
                    if (length < 32)
                    {
                        // Rotates data[12] right by 2, then data[2] right by 3, undoing the last
                        // two Twist steps of the 16–31 tier.
                        byte rotated12 = (byte)((int)data[12] >> 2 & 0xFF);
                        data[12] = (byte)((int)data[12] << 6 & 0xFF);
                        data[12] = (byte)((int)(data[12] | rotated12 & 0xFF));

                        byte rotated2 = (byte)((int)data[2] >> 3 & 0xFF);
                        data[2] = (byte)((int)data[2] << 5 & 0xFF);
                        data[2] = (byte)((int)(data[2] | rotated2 & 0xFF));

                        // Swap the values
                        byte temp1 = data[0];
                        // Undoes the three-byte rotation. After Twist the layout is 0:a15, 5:a0,
                        // 15:a5. This swap gives 0:a0 and 5:a15, and the next gives 5:a5 and
                        // 15:a15.
                        data[0] = data[5];
                        data[5] = temp1;

                        byte temp2 = data[5];
                        data[5] = data[15];
                        data[15] = temp2;

                        // Undoes the swap of bits 3 and 4 in data[0], now that the byte is back at
                        // index 0.
                        byte bitFlag1 = (byte)((int)data[0] >> 4 & 1);
                        byte bitFlag2 = (byte)((int)data[0] >> 3 & 1);
                        if (bitFlag1 > 0)
                        {
                            data[0] |= 8;
                        }
                        else
                        {
                            data[0] &= unchecked((byte)-9);
                        }
                        if (bitFlag2 > 0)
                        {
                            data[0] |= 16;
                        }
                        else
                        {
                            data[0] &= unchecked((byte)-17);
                        }

                        // Removes the XORs on data[8] and data[1].
                        data[8] = (byte)((int)data[8] ^ 42);
                        data[1] = (byte)((int)data[1] ^ 100);

                        // Undoes the swap of bits 1 and 3 in data[13].
                        byte bitFlag3 = (byte)((int)data[13] >> 1 & 1);
                        byte bitFlag4 = (byte)((int)data[13] >> 3 & 1);
                        if (bitFlag3 > 0)
                        {
                            data[13] |= 8;
                        }
                        else
                        {
                            data[13] &= unchecked((byte)-9);
                        }
                        if (bitFlag4 > 0)
                        {
                            data[13] |= 2;
                        }
                        else
                        {
                            data[13] &= unchecked((byte)-3);
                        }

                        // Rotates data[7] right by 2.
                        byte shiftedValue = (byte)((int)data[7] >> 2 & 0xFF);
                        data[7] = (byte)((int)data[7] << 6 & 0xFF);
                        data[7] = (byte)((int)(data[7] | shiftedValue & 0xFF));

                        // Undoes the bit swap on data[15] only after the byte swaps above have
                        // returned that byte to index 15.
                        byte bitFlag5 = (byte)((int)data[15] >> 1 & 1);
                        byte bitFlag6 = (byte)((int)data[15] >> 2 & 1);
                        if (bitFlag5 > 0)
                        {
                            data[15] |= 4;
                        }
                        else
                        {
                            data[15] &= unchecked((byte)-5);
                        }
                        if (bitFlag6 > 0)
                        {
                            data[15] |= 2;
                        }
                        else
                        {
                            data[15] &= unchecked((byte)-3);
                        }

                        // Undoes the bit swap on data[9], which was Twist's first step in this
                        // tier.
                        byte bitFlag7 = (byte)((int)data[9] >> 3 & 1);
                        byte bitFlag8 = (byte)((int)data[9] >> 5 & 1);
                        if (bitFlag7 > 0)
                        {
                            data[9] |= 32;
                        }
                        else
                        {
                            data[9] &= unchecked((byte)-33);
                        }
                        if (bitFlag8 > 0)
                        {
                            data[9] |= 8;
                        }
                        else
                        {
                            data[9] &= unchecked((byte)-9);
                        }
                    }
                    else
                    {
                        // In the 32-or-more tier, the XOR on data[24] comes off first, before its
                        // bit swap is undone.
                        data[24] = (byte)((int)data[24] ^ 248);

                        // Swap the values
                        byte temp1 = data[22];
                        // Brings the rotated byte back from index 22 to index 5, so the right
                        // rotation at the end works on it.
                        data[22] = data[5];
                        data[5] = temp1;

                        // Undoes the swap of bits 5 and 7 in data[24].
                        byte temp2 = (byte)((int)data[24] >> 5 & 1);
                        byte temp3 = (byte)((int)data[24] >> 7 & 1);
                        if (temp2 > 0)
                        {
                            data[24] |= 128;
                        }
                        else
                        {
                            data[24] &= unchecked((byte)-129);
                        }
                        if (temp3 > 0)
                        {
                            data[24] |= 32;
                        }
                        else
                        {
                            data[24] &= unchecked((byte)-33);
                        }

                        // Undoes the exchange of data[7] and data[15].
                        byte temp4 = data[7];
                        data[7] = data[15];
                        data[15] = temp4;

                        // Rotates data[19] right by 3.
                        byte shiftedValue = (byte)((int)data[19] >> 3 & 0xFF);
                        data[19] = (byte)((int)data[19] << 5 & 0xFF);
                        data[19] = (byte)((int)(data[19] | shiftedValue & 0xFF));

                        // Rotates data[5] right by 1, undoing Twist's first step in this tier.
                        byte value = (byte)((int)data[5] >> 1 & 0xFF);
                        data[5] = (byte)((int)data[5] << 7 & 0xFF);
                        data[5] = (byte)((int)(data[5] | value & 0xFF));
                    }
                }
            }
        }
    }
}
