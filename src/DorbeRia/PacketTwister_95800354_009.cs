/*
 * Scrambles the leading bytes of a buffer in place, and the paired Correct method restores them.
 * Both methods cut the length to the array size, skip buffers under 4 bytes, and pick one of four
 * fixed recipes by whether the length is under 8, 16, 32 or larger. Each recipe touches only
 * indices below its branch's lower bound. The recipes use byte swaps, rotations, swaps of a byte's
 * two halves, XOR with constants and exchanges of two bits. Correct replays the same recipe
 * backwards, so it needs the same length Twist got.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_009 : PacketTwister
    {
        /// <summary>
        /// Works on the caller's array in place. A length above the array size is cut to
        /// data.Length, and a length under 4 leaves the array untouched.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            length = Math.Min(data.Length, length);
            if (length < 8)
            {
                byte b = data[0];
                data[0] = data[1];
                data[1] = b;
                // Rotates data[3] right by one bit. The next swap moves it to index 0 and sends
                // the old data[1], which the first swap put at index 0, to index 3. The end result
                // is that index 0 holds the rotated old data[3], index 1 the old data[0], and
                // index 3 the old data[1].
                byte b2 = (byte)((data[3] >> 1) & byte.MaxValue);
                data[3] = (byte)((data[3] << 7) & byte.MaxValue);
                data[3] = (byte)((data[3] | b2) & byte.MaxValue);
                byte b3 = data[3];
                data[3] = data[0];
                data[0] = b3;
                // Exchanges the two 4-bit halves of data[2], so 0xAB becomes 0xBA. Doing it twice
                // restores the byte, so Correct repeats it.
                byte b4 = (byte)((data[2] >> 4) & byte.MaxValue);
                data[2] = (byte)((data[2] << 4) & byte.MaxValue);
                data[2] = (byte)((data[2] | b4) & byte.MaxValue);
                // Exchanges bits 1 and 3 of data[2]. Both are read before either is written, so
                // 0x02 becomes 0x08.
                byte b5 = (byte)((data[2] >> 1) & 1);
                byte b6 = (byte)((data[2] >> 3) & 1);
                if (b5 > 0)
                {
                    data[2] |= 8;
                }
                else
                {
                    data[2] &= unchecked((byte)~8);
                }
                if (b6 > 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)~2);
                }
            }
            else if (length < 16)
            {
                // Taken together, the four swaps among indices 0, 1 and 3 leave the old data[0] at
                // index 0, move the old data[3] to index 1, and move the old data[1] to index 3.
                byte b7 = data[3];
                data[3] = data[1];
                data[1] = b7;
                byte b8 = data[1];
                data[1] = data[0];
                data[0] = b8;
                byte b9 = data[5];
                data[5] = data[6];
                data[6] = b9;
                // Rotates data[4] right by three bits. Correct rotates it right by five, and since
                // 3 + 5 = 8, every bit returns to its place.
                byte b10 = (byte)((data[4] >> 3) & byte.MaxValue);
                data[4] = (byte)((data[4] << 5) & byte.MaxValue);
                data[4] = (byte)((data[4] | b10) & byte.MaxValue);
                byte b11 = data[1];
                data[1] = data[0];
                data[0] = b11;
                // Rotates data[6], which after the swap above holds the old data[5], right by two.
                byte b12 = (byte)((data[6] >> 2) & byte.MaxValue);
                data[6] = (byte)((data[6] << 6) & byte.MaxValue);
                data[6] = (byte)((data[6] | b12) & byte.MaxValue);
            }
            else if (length < 32)
            {
                byte b13 = (byte)((data[8] >> 6) & byte.MaxValue);
                data[8] = (byte)((data[8] << 2) & byte.MaxValue);
                data[8] = (byte)((data[8] | b13) & byte.MaxValue);
                // The XORed data[9] moves to index 4 with the next swap. Correct swaps it back
                // before removing the XOR at index 9.
                data[9] = (byte)(data[9] ^ 62);
                byte b14 = data[9];
                data[9] = data[4];
                data[4] = b14;
                data[3] = (byte)(data[3] ^ 46);
                byte b15 = data[15];
                data[15] = data[1];
                data[1] = b15;
                data[6] = (byte)(data[6] ^ 242);
                byte b16 = (byte)((data[7] >> 1) & 1);
                byte b17 = (byte)((data[7] >> 1) & 1);
                if (b16 > 0)
                {
                    data[7] |= 2;
                }
                else
                {
                    data[7] &= unchecked((byte)~2);
                }
                if (b17 > 0)
                {
                    data[7] |= 2;
                }
                else
                {
                    data[7] &= unchecked((byte)~2);
                }
                byte b18 = (byte)((data[12] >> 1) & byte.MaxValue);
                data[12] = (byte)((data[12] << 7) & byte.MaxValue);
                data[12] = (byte)((data[12] | b18) & byte.MaxValue);
                byte b19 = (byte)((data[3] >> 6) & byte.MaxValue);
                data[3] = (byte)((data[3] << 2) & byte.MaxValue);
                data[3] = (byte)((data[3] | b19) & byte.MaxValue);
                data[2] = (byte)(data[2] ^ 243);
            }
            else
            {
                // For 32 bytes and more, the four steps act on separate indices (0 and 27, 14 and
                // 23, 31, 5 and 15), so their order does not change the result.
                byte b20 = data[27];
                data[27] = data[0];
                data[0] = b20;
                byte b21 = data[23];
                data[23] = data[14];
                data[14] = b21;
                data[31] = (byte)(data[31] ^ 60);
                byte b22 = data[15];
                data[15] = data[5];
                data[5] = b22;
            }
        }

        /// <summary>
        /// Inverts Twist for the same length by replaying the matching recipe in reverse, with each
        /// rotation turned the other way.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // The bit exchange and the half swap were Twist's last steps in this branch, so
                // they are undone first.
                byte b = (byte)((data[2] >> 1) & 1);
                byte b2 = (byte)((data[2] >> 3) & 1);
                if (b > 0)
                {
                    data[2] |= 8;
                }
                else
                {
                    data[2] &= unchecked((byte)~8);
                }
                if (b2 > 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)~2);
                }
                byte b3 = (byte)((data[2] >> 4) & byte.MaxValue);
                data[2] = (byte)((data[2] << 4) & byte.MaxValue);
                data[2] = (byte)((data[2] | b3) & byte.MaxValue);
                byte b4 = data[3];
                data[3] = data[0];
                data[0] = b4;
                // Rotates data[3] left by one, undoing Twist's right rotation once the swap above
                // has returned that byte to index 3.
                byte b5 = (byte)((data[3] >> 7) & byte.MaxValue);
                data[3] = (byte)((data[3] << 1) & byte.MaxValue);
                data[3] = (byte)((data[3] | b5) & byte.MaxValue);
                byte b6 = data[0];
                data[0] = data[1];
                data[1] = b6;
            }
            else if (length < 16)
            {
                // Rotates data[6] left by two, undoing Twist's right rotation by two before
                // data[5] and data[6] are swapped back.
                byte b7 = (byte)((data[6] >> 6) & byte.MaxValue);
                data[6] = (byte)((data[6] << 2) & byte.MaxValue);
                data[6] = (byte)((data[6] | b7) & byte.MaxValue);
                byte b8 = data[1];
                data[1] = data[0];
                data[0] = b8;
                // Rotates data[4] right by five, which reverses Twist's right rotation by three.
                byte b9 = (byte)((data[4] >> 5) & byte.MaxValue);
                data[4] = (byte)((data[4] << 3) & byte.MaxValue);
                data[4] = (byte)((data[4] | b9) & byte.MaxValue);
                byte b10 = data[5];
                data[5] = data[6];
                data[6] = b10;
                byte b11 = data[1];
                data[1] = data[0];
                data[0] = b11;
                byte b12 = data[3];
                data[3] = data[1];
                data[1] = b12;
            }
            else if (length < 32)
            {
                data[2] = (byte)(data[2] ^ 243);
                byte b13 = (byte)((data[3] >> 2) & byte.MaxValue);
                data[3] = (byte)((data[3] << 6) & byte.MaxValue);
                data[3] = (byte)((data[3] | b13) & byte.MaxValue);
                byte b14 = (byte)((data[12] >> 7) & byte.MaxValue);
                data[12] = (byte)((data[12] << 1) & byte.MaxValue);
                data[12] = (byte)((data[12] | b14) & byte.MaxValue);
                byte b15 = (byte)((data[7] >> 1) & 1);
                byte b16 = (byte)((data[7] >> 1) & 1);
                if (b15 > 0)
                {
                    data[7] |= 2;
                }
                else
                {
                    data[7] &= unchecked((byte)~2);
                }
                if (b16 > 0)
                {
                    data[7] |= 2;
                }
                else
                {
                    data[7] &= unchecked((byte)~2);
                }
                data[6] = (byte)(data[6] ^ 242);
                byte b17 = data[15];
                data[15] = data[1];
                data[1] = b17;
                data[3] = (byte)(data[3] ^ 46);
                byte b18 = data[9];
                data[9] = data[4];
                data[4] = b18;
                data[9] = (byte)(data[9] ^ 62);
                byte b19 = (byte)((data[8] >> 2) & byte.MaxValue);
                data[8] = (byte)((data[8] << 6) & byte.MaxValue);
                data[8] = (byte)((data[8] | b19) & byte.MaxValue);
            }
            else
            {
                // These steps touch separate indices, so reversing their order only mirrors Twist.
                byte b20 = data[15];
                data[15] = data[5];
                data[5] = b20;
                data[31] = (byte)(data[31] ^ 60);
                byte b21 = data[23];
                data[23] = data[14];
                data[14] = b21;
                byte b22 = data[27];
                data[27] = data[0];
                data[0] = b22;
            }
        }
    }
}
