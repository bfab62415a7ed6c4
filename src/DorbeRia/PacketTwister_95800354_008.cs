/*
 * Scrambles the leading bytes of a buffer in place, and the paired Correct method restores them.
 * Both methods cut the length to the array size and do nothing when fewer than 4 bytes remain.
 * Otherwise they pick one of four fixed recipes by whether the length is under 8, under 16, under
 * 32, or 32 and over. Each recipe touches only indices below its branch's lower bound, so bytes
 * past that point stay as they were. The recipes mix XOR with constants, bit rotations, byte swaps
 * and exchanges of two bits within one byte. Correct replays the chosen recipe from its last step
 * to its first, so it only restores the data when it gets the same length Twist used. No state is
 * kept between calls.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_008 : PacketTwister
    {
        /// <summary>
        /// Works on the caller's array in place and returns nothing. To get the bytes back, the
        /// same array must later go to Correct with the same length.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping keeps every index inside the array. For example, a 40-byte array passed
            // with length 100 is treated as 40 and takes the 32-and-over recipe, which reads no
            // index above 31. A negative length stays negative and returns at the next check.
            length = Math.Min(data.Length, length);
            // The smallest recipe reaches index 3, so four bytes is the minimum any branch can
            // work on.
            if (length < 4)
            {
                return;
            }
            length = Math.Min(data.Length, length);
            // Lengths 4 to 7 change only indices 0 to 3.
            if (length < 8)
            {
                data[0] = (byte)(data[0] ^ 97);
                // These three lines rotate data[0] right by one bit, moving bit 0 to bit 7. For
                // 0x03, 0x03 >> 1 gives 0x01 and (0x03 << 7) & 0xFF gives 0x80, so the result is
                // 0x81. Correct undoes this with a left rotation by one.
                byte b = (byte)((data[0] >> 1) & byte.MaxValue);
                data[0] = (byte)((data[0] << 7) & byte.MaxValue);
                data[0] = (byte)((data[0] | b) & byte.MaxValue);
                data[3] = (byte)(data[3] ^ 103);
                data[3] = (byte)(data[3] ^ 55);
                byte b2 = data[3];
                data[3] = data[3];
                data[3] = b2;
                byte b3 = data[0];
                data[0] = data[3];
                data[3] = b3;
                byte b4 = data[0];
                data[0] = data[3];
                data[3] = b4;
                byte b5 = data[2];
                data[2] = data[0];
                data[0] = b5;
                data[1] = (byte)(data[1] ^ 150);
                data[2] = (byte)(data[2] ^ 215);
                byte b6 = data[0];
                data[0] = data[2];
                data[2] = b6;
                byte b7 = data[1];
                data[1] = data[1];
                data[1] = b7;
                byte b8 = (byte)((data[3] >> 1) & 1);
                byte b9 = (byte)((data[3] >> 1) & 1);
                if (b8 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                if (b9 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
            }
            else if (length < 16)
            {
                data[0] = (byte)(data[0] ^ 74);
                // Rotates data[2] left by one bit, wrapping bit 7 into bit 0. The next three lines
                // rotate data[4] left by two, so 0xC1 becomes 0x07.
                byte b10 = (byte)((data[2] >> 7) & byte.MaxValue);
                data[2] = (byte)((data[2] << 1) & byte.MaxValue);
                data[2] = (byte)((data[2] | b10) & byte.MaxValue);
                byte b11 = (byte)((data[4] >> 6) & byte.MaxValue);
                data[4] = (byte)((data[4] << 2) & byte.MaxValue);
                data[4] = (byte)((data[4] | b11) & byte.MaxValue);
                // Once all three swaps have run, index 0 holds the old data[5], index 2 the XORed
                // old data[0], index 3 the rotated old data[2], and index 5 the old data[3]. The
                // bit exchanges below act on these moved bytes.
                byte b12 = data[3];
                data[3] = data[2];
                data[2] = b12;
                byte b13 = data[5];
                data[5] = data[0];
                data[0] = b13;
                byte b14 = data[2];
                data[2] = data[5];
                data[5] = b14;
                // Exchanges bits 6 and 4 of data[6]. Both bits are read before either is written,
                // so the exchange is exact: 0x40 (bit 6 set, bit 4 clear) becomes 0x10. Doing it
                // twice restores the byte, which is why Correct repeats it unchanged.
                byte b15 = (byte)((data[6] >> 6) & 1);
                byte b16 = (byte)((data[6] >> 4) & 1);
                if (b15 > 0)
                {
                    data[6] |= 16;
                }
                else
                {
                    data[6] &= unchecked((byte)~16);
                }
                if (b16 > 0)
                {
                    data[6] |= 64;
                }
                else
                {
                    data[6] &= unchecked((byte)~64);
                }
                // The same exchange for bits 1 and 2 of data[5], which at this point holds the
                // byte that started at index 3. For example, 0x02 becomes 0x04.
                byte b17 = (byte)((data[5] >> 1) & 1);
                byte b18 = (byte)((data[5] >> 2) & 1);
                if (b17 > 0)
                {
                    data[5] |= 4;
                }
                else
                {
                    data[5] &= unchecked((byte)~4);
                }
                if (b18 > 0)
                {
                    data[5] |= 2;
                }
                else
                {
                    data[5] &= unchecked((byte)~2);
                }
                // Exchanges bits 1 and 6 of data[3], which now holds the old data[2] after its
                // left rotation.
                byte b19 = (byte)((data[3] >> 1) & 1);
                byte b20 = (byte)((data[3] >> 6) & 1);
                if (b19 > 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)~64);
                }
                if (b20 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
            }
            else if (length < 32)
            {
                // Exchanges bits 1 and 2 of data[4]: 0x02 becomes 0x04 and 0x06 stays 0x06.
                byte b21 = (byte)((data[4] >> 1) & 1);
                byte b22 = (byte)((data[4] >> 2) & 1);
                if (b21 > 0)
                {
                    data[4] |= 4;
                }
                else
                {
                    data[4] &= unchecked((byte)~4);
                }
                if (b22 > 0)
                {
                    data[4] |= 2;
                }
                else
                {
                    data[4] &= unchecked((byte)~2);
                }
                data[0] = (byte)(data[0] ^ 59);
                byte b23 = (byte)((data[15] >> 5) & 1);
                byte b24 = (byte)((data[15] >> 5) & 1);
                if (b23 > 0)
                {
                    data[15] |= 32;
                }
                else
                {
                    data[15] &= unchecked((byte)~32);
                }
                if (b24 > 0)
                {
                    data[15] |= 32;
                }
                else
                {
                    data[15] &= unchecked((byte)~32);
                }
            }
            else
            {
                // Rotates data[13] right by two bits, so 0x07 becomes 0xC1. The last step of
                // Correct rotates it left by two.
                byte b25 = (byte)((data[13] >> 2) & byte.MaxValue);
                data[13] = (byte)((data[13] << 6) & byte.MaxValue);
                data[13] = (byte)((data[13] | b25) & byte.MaxValue);
                data[11] = (byte)(data[11] ^ 114);
                data[23] = (byte)(data[23] ^ 87);
                // Exchanges bits 2 and 4 of data[21].
                byte b26 = (byte)((data[21] >> 2) & 1);
                byte b27 = (byte)((data[21] >> 4) & 1);
                if (b26 > 0)
                {
                    data[21] |= 16;
                }
                else
                {
                    data[21] &= unchecked((byte)~16);
                }
                if (b27 > 0)
                {
                    data[21] |= 4;
                }
                else
                {
                    data[21] &= unchecked((byte)~4);
                }
                byte b28 = (byte)((data[2] >> 6) & 1);
                byte b29 = (byte)((data[2] >> 6) & 1);
                if (b28 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)~64);
                }
                if (b29 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)~64);
                }
                // After these two swaps, the XORed data[23] sits at index 1, the old data[1] at
                // index 5 and the old data[5] at index 23. Correct reverses the swaps before
                // removing the XOR, so the XOR comes off the right byte.
                byte b30 = data[23];
                data[23] = data[1];
                data[1] = b30;
                byte b31 = data[5];
                data[5] = data[23];
                data[23] = b31;
                // Exchanges bits 2 and 6 of data[26].
                byte b32 = (byte)((data[26] >> 2) & 1);
                byte b33 = (byte)((data[26] >> 6) & 1);
                if (b32 > 0)
                {
                    data[26] |= 64;
                }
                else
                {
                    data[26] &= unchecked((byte)~64);
                }
                if (b33 > 0)
                {
                    data[26] |= 4;
                }
                else
                {
                    data[26] &= unchecked((byte)~4);
                }
                data[27] = (byte)(data[27] ^ 136);
                // Exchanges bits 2 and 5 of data[31].
                byte b34 = (byte)((data[31] >> 2) & 1);
                byte b35 = (byte)((data[31] >> 5) & 1);
                if (b34 > 0)
                {
                    data[31] |= 32;
                }
                else
                {
                    data[31] &= unchecked((byte)~32);
                }
                if (b35 > 0)
                {
                    data[31] |= 4;
                }
                else
                {
                    data[31] &= unchecked((byte)~4);
                }
            }
        }

        /// <summary>
        /// Inverts Twist for the same length. Each branch replays Twist's steps from last to first.
        /// Rotations turn the other way, while XORs, byte swaps and bit exchanges repeat unchanged
        /// because each undoes itself. If Correct gets a length on the other side of 8, 16 or 32
        /// from the one Twist got, it runs a different recipe and the bytes stay scrambled.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            // Lengths 4 to 7: the reverse of Twist's first recipe.
            if (length < 8)
            {
                byte b = (byte)((data[3] >> 1) & 1);
                byte b2 = (byte)((data[3] >> 1) & 1);
                if (b > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                if (b2 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                byte b3 = data[1];
                data[1] = data[1];
                data[1] = b3;
                byte b4 = data[0];
                data[0] = data[2];
                data[2] = b4;
                data[2] = (byte)(data[2] ^ 215);
                data[1] = (byte)(data[1] ^ 150);
                byte b5 = data[2];
                data[2] = data[0];
                data[0] = b5;
                byte b6 = data[0];
                data[0] = data[3];
                data[3] = b6;
                byte b7 = data[0];
                data[0] = data[3];
                data[3] = b7;
                byte b8 = data[3];
                data[3] = data[3];
                data[3] = b8;
                // XOR undoes itself and two XORs commute, so applying 55 and then 103 cancels
                // Twist's 103-then-55.
                data[3] = (byte)(data[3] ^ 55);
                data[3] = (byte)(data[3] ^ 103);
                // Rotates data[0] left by one bit, turning 0x81 back into 0x03. The 97 XOR can
                // only come off after this, because Twist applied that XOR before rotating.
                byte b9 = (byte)((data[0] >> 7) & byte.MaxValue);
                data[0] = (byte)((data[0] << 1) & byte.MaxValue);
                data[0] = (byte)((data[0] | b9) & byte.MaxValue);
                data[0] = (byte)(data[0] ^ 97);
            }
            else if (length < 16)
            {
                // The bit exchanges run first here because Twist ran them last, on bytes its three
                // swaps had already moved.
                byte b10 = (byte)((data[3] >> 1) & 1);
                byte b11 = (byte)((data[3] >> 6) & 1);
                if (b10 > 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)~64);
                }
                if (b11 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                byte b12 = (byte)((data[5] >> 1) & 1);
                byte b13 = (byte)((data[5] >> 2) & 1);
                if (b12 > 0)
                {
                    data[5] |= 4;
                }
                else
                {
                    data[5] &= unchecked((byte)~4);
                }
                if (b13 > 0)
                {
                    data[5] |= 2;
                }
                else
                {
                    data[5] &= unchecked((byte)~2);
                }
                byte b14 = (byte)((data[6] >> 6) & 1);
                byte b15 = (byte)((data[6] >> 4) & 1);
                if (b14 > 0)
                {
                    data[6] |= 16;
                }
                else
                {
                    data[6] &= unchecked((byte)~16);
                }
                if (b15 > 0)
                {
                    data[6] |= 64;
                }
                else
                {
                    data[6] &= unchecked((byte)~64);
                }
                // These are Twist's three swaps in reverse order. They put the old data[0],
                // data[2], data[3] and data[5] back at their own indices, so the rotations and XOR
                // that follow act on the same bytes Twist changed.
                byte b16 = data[2];
                data[2] = data[5];
                data[5] = b16;
                byte b17 = data[5];
                data[5] = data[0];
                data[0] = b17;
                byte b18 = data[3];
                data[3] = data[2];
                data[2] = b18;
                // Rotates data[4] right by two, turning 0x07 back into 0xC1. The next three lines
                // rotate data[2] right by one, undoing Twist's left rotation.
                byte b19 = (byte)((data[4] >> 2) & byte.MaxValue);
                data[4] = (byte)((data[4] << 6) & byte.MaxValue);
                data[4] = (byte)((data[4] | b19) & byte.MaxValue);
                byte b20 = (byte)((data[2] >> 1) & byte.MaxValue);
                data[2] = (byte)((data[2] << 7) & byte.MaxValue);
                data[2] = (byte)((data[2] | b20) & byte.MaxValue);
                // Twist's first step, so it is undone last, once the old data[0] is back at index
                // 0.
                data[0] = (byte)(data[0] ^ 74);
            }
            else if (length < 32)
            {
                // This branch's steps act separately on data[15], data[0] and data[4]. Running
                // them in reverse order therefore gives the same result as any other order.
                byte b21 = (byte)((data[15] >> 5) & 1);
                byte b22 = (byte)((data[15] >> 5) & 1);
                if (b21 > 0)
                {
                    data[15] |= 32;
                }
                else
                {
                    data[15] &= unchecked((byte)~32);
                }
                if (b22 > 0)
                {
                    data[15] |= 32;
                }
                else
                {
                    data[15] &= unchecked((byte)~32);
                }
                data[0] = (byte)(data[0] ^ 59);
                byte b23 = (byte)((data[4] >> 1) & 1);
                byte b24 = (byte)((data[4] >> 2) & 1);
                if (b23 > 0)
                {
                    data[4] |= 4;
                }
                else
                {
                    data[4] &= unchecked((byte)~4);
                }
                if (b24 > 0)
                {
                    data[4] |= 2;
                }
                else
                {
                    data[4] &= unchecked((byte)~2);
                }
            }
            else
            {
                // The bit exchanges on data[31] and data[26] and the XOR on data[27] involve no
                // other index, so they can be undone before the swaps.
                byte b25 = (byte)((data[31] >> 2) & 1);
                byte b26 = (byte)((data[31] >> 5) & 1);
                if (b25 > 0)
                {
                    data[31] |= 32;
                }
                else
                {
                    data[31] &= unchecked((byte)~32);
                }
                if (b26 > 0)
                {
                    data[31] |= 4;
                }
                else
                {
                    data[31] &= unchecked((byte)~4);
                }
                data[27] = (byte)(data[27] ^ 136);
                byte b27 = (byte)((data[26] >> 2) & 1);
                byte b28 = (byte)((data[26] >> 6) & 1);
                if (b27 > 0)
                {
                    data[26] |= 64;
                }
                else
                {
                    data[26] &= unchecked((byte)~64);
                }
                if (b28 > 0)
                {
                    data[26] |= 4;
                }
                else
                {
                    data[26] &= unchecked((byte)~4);
                }
                byte b29 = data[5];
                data[5] = data[23];
                data[23] = b29;
                byte b30 = data[23];
                data[23] = data[1];
                data[1] = b30;
                byte b31 = (byte)((data[2] >> 6) & 1);
                byte b32 = (byte)((data[2] >> 6) & 1);
                if (b31 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)~64);
                }
                if (b32 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)~64);
                }
                byte b33 = (byte)((data[21] >> 2) & 1);
                byte b34 = (byte)((data[21] >> 4) & 1);
                if (b33 > 0)
                {
                    data[21] |= 16;
                }
                else
                {
                    data[21] &= unchecked((byte)~16);
                }
                if (b34 > 0)
                {
                    data[21] |= 4;
                }
                else
                {
                    data[21] &= unchecked((byte)~4);
                }
                data[23] = (byte)(data[23] ^ 87);
                data[11] = (byte)(data[11] ^ 114);
                // Rotates data[13] left by two bits, undoing Twist's first step in this branch.
                byte b35 = (byte)((data[13] >> 6) & byte.MaxValue);
                data[13] = (byte)((data[13] << 2) & byte.MaxValue);
                data[13] = (byte)((data[13] | b35) & byte.MaxValue);
            }
        }
    }
}
