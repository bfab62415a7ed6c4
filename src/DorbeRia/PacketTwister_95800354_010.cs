/*
 * Scrambles the leading bytes of a buffer in place, and the paired Correct method restores them.
 * Both methods cut the length to the array size, skip buffers under 4 bytes, and pick one of four
 * fixed recipes by whether the length is under 8, 16, 32 or larger. Each recipe touches only
 * indices below its branch's lower bound. The recipes chain XORs, rotations, half swaps, exchanges
 * of two bits and byte swaps, where later steps act on bytes that earlier swaps have moved.
 * Correct replays the recipe backwards, so it must get the same length as Twist.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_010 : PacketTwister
    {
        /// <summary>
        /// Works on the caller's array in place. A length above the array size is cut to
        /// data.Length, and under 4 nothing changes.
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
                // Both XORs happen before any byte moves, so Correct removes them last, once the
                // bytes are back at indices 1 and 2.
                data[1] = (byte)(data[1] ^ 4);
                data[2] = (byte)(data[2] ^ 63);
                byte b = data[2];
                data[2] = data[0];
                data[0] = b;
                // Rotates data[3] right by one bit, then exchanges its bits 1 and 6.
                byte b2 = (byte)((data[3] >> 1) & byte.MaxValue);
                data[3] = (byte)((data[3] << 7) & byte.MaxValue);
                data[3] = (byte)((data[3] | b2) & byte.MaxValue);
                byte b3 = (byte)((data[3] >> 1) & 1);
                byte b4 = (byte)((data[3] >> 6) & 1);
                if (b3 > 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)~64);
                }
                if (b4 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                // Exchanges bits 4 and 2 of data[0], which at this point holds the XORed old
                // data[2].
                byte b5 = (byte)((data[0] >> 4) & 1);
                byte b6 = (byte)((data[0] >> 2) & 1);
                if (b5 > 0)
                {
                    data[0] |= 4;
                }
                else
                {
                    data[0] &= unchecked((byte)~4);
                }
                if (b6 > 0)
                {
                    data[0] |= 16;
                }
                else
                {
                    data[0] &= unchecked((byte)~16);
                }
                // Rotates data[1] right by two, so 0x07 becomes 0xC1.
                byte b7 = (byte)((data[1] >> 2) & byte.MaxValue);
                data[1] = (byte)((data[1] << 6) & byte.MaxValue);
                data[1] = (byte)((data[1] | b7) & byte.MaxValue);
                // These two swaps return the old data[0] to index 0 and rotate the other two
                // bytes: the exchanged byte at index 0 goes to index 3, and the byte at index 3
                // goes to index 2.
                byte b8 = data[0];
                data[0] = data[2];
                data[2] = b8;
                byte b9 = data[2];
                data[2] = data[3];
                data[3] = b9;
            }
            else if (length < 16)
            {
                byte b10 = (byte)((data[7] >> 3) & byte.MaxValue);
                data[7] = (byte)((data[7] << 5) & byte.MaxValue);
                data[7] = (byte)((data[7] | b10) & byte.MaxValue);
                data[0] = (byte)(data[0] ^ 76);
                // Exchanges bits 6 and 5 of data[5].
                byte b11 = (byte)((data[5] >> 6) & 1);
                byte b12 = (byte)((data[5] >> 5) & 1);
                if (b11 > 0)
                {
                    data[5] |= 32;
                }
                else
                {
                    data[5] &= unchecked((byte)~32);
                }
                if (b12 > 0)
                {
                    data[5] |= 64;
                }
                else
                {
                    data[5] &= unchecked((byte)~64);
                }
                data[2] = (byte)(data[2] ^ 142);
                byte b13 = data[4];
                data[4] = data[0];
                data[0] = b13;
                byte b14 = (byte)((data[7] >> 6) & byte.MaxValue);
                data[7] = (byte)((data[7] << 2) & byte.MaxValue);
                data[7] = (byte)((data[7] | b14) & byte.MaxValue);
                // data[0] now holds the old data[4]. This exchanges its bits 2 and 3.
                byte b15 = (byte)((data[0] >> 2) & 1);
                byte b16 = (byte)((data[0] >> 3) & 1);
                if (b15 > 0)
                {
                    data[0] |= 8;
                }
                else
                {
                    data[0] &= unchecked((byte)~8);
                }
                if (b16 > 0)
                {
                    data[0] |= 4;
                }
                else
                {
                    data[0] &= unchecked((byte)~4);
                }
                // Rotates data[6] right by two. The lines after it exchange bits 4 and 2 of the
                // XORed data[2].
                byte b17 = (byte)((data[6] >> 2) & byte.MaxValue);
                data[6] = (byte)((data[6] << 6) & byte.MaxValue);
                data[6] = (byte)((data[6] | b17) & byte.MaxValue);
                byte b18 = (byte)((data[2] >> 4) & 1);
                byte b19 = (byte)((data[2] >> 2) & 1);
                if (b18 > 0)
                {
                    data[2] |= 4;
                }
                else
                {
                    data[2] &= unchecked((byte)~4);
                }
                if (b19 > 0)
                {
                    data[2] |= 16;
                }
                else
                {
                    data[2] &= unchecked((byte)~16);
                }
                // Swaps the halves of data[4], which holds the XORed old data[0], so 0xAB becomes
                // 0xBA.
                byte b20 = (byte)((data[4] >> 4) & byte.MaxValue);
                data[4] = (byte)((data[4] << 4) & byte.MaxValue);
                data[4] = (byte)((data[4] | b20) & byte.MaxValue);
            }
            else if (length < 32)
            {
                byte b21 = (byte)((data[8] >> 4) & 1);
                byte b22 = (byte)((data[8] >> 5) & 1);
                if (b21 > 0)
                {
                    data[8] |= 32;
                }
                else
                {
                    data[8] &= unchecked((byte)~32);
                }
                if (b22 > 0)
                {
                    data[8] |= 16;
                }
                else
                {
                    data[8] &= unchecked((byte)~16);
                }
                // Rotates data[1] left by one. The next swap then moves it to index 11 and brings
                // the old data[11] to index 1.
                byte b23 = (byte)((data[1] >> 7) & byte.MaxValue);
                data[1] = (byte)((data[1] << 1) & byte.MaxValue);
                data[1] = (byte)((data[1] | b23) & byte.MaxValue);
                byte b24 = data[1];
                data[1] = data[11];
                data[11] = b24;
                byte b25 = data[14];
                data[14] = data[9];
                data[9] = b25;
                data[4] = (byte)(data[4] ^ 202);
                // Swaps the halves of data[12]. The next three lines rotate data[7] right by one.
                byte b26 = (byte)((data[12] >> 4) & byte.MaxValue);
                data[12] = (byte)((data[12] << 4) & byte.MaxValue);
                data[12] = (byte)((data[12] | b26) & byte.MaxValue);
                byte b27 = (byte)((data[7] >> 1) & byte.MaxValue);
                data[7] = (byte)((data[7] << 7) & byte.MaxValue);
                data[7] = (byte)((data[7] | b27) & byte.MaxValue);
                data[8] = (byte)(data[8] ^ 66);
            }
            else
            {
                // For 32 bytes and more: an exchange of bits 6 and 4 in data[28], then swaps of
                // two separate index pairs.
                byte b28 = (byte)((data[28] >> 6) & 1);
                byte b29 = (byte)((data[28] >> 4) & 1);
                if (b28 > 0)
                {
                    data[28] |= 16;
                }
                else
                {
                    data[28] &= unchecked((byte)~16);
                }
                if (b29 > 0)
                {
                    data[28] |= 64;
                }
                else
                {
                    data[28] &= unchecked((byte)~64);
                }
                byte b30 = data[7];
                data[7] = data[18];
                data[18] = b30;
                byte b31 = data[19];
                data[19] = data[27];
                data[27] = b31;
            }
        }

        /// <summary>
        /// Inverts Twist for the same length by running each branch's steps in reverse order.
        /// Rotations turn the opposite way, and self-inverting steps repeat unchanged.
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
                // Undoes Twist's last two swaps in reverse order, 2/3 then 0/2. This puts the
                // exchanged old data[2] back at index 0 and the rotated old data[3] back at index
                // 3 before their own steps are reversed.
                byte b = data[2];
                data[2] = data[3];
                data[3] = b;
                byte b2 = data[0];
                data[0] = data[2];
                data[2] = b2;
                // Rotates data[1] left by two, turning 0xC1 back into 0x07.
                byte b3 = (byte)((data[1] >> 6) & byte.MaxValue);
                data[1] = (byte)((data[1] << 2) & byte.MaxValue);
                data[1] = (byte)((data[1] | b3) & byte.MaxValue);
                byte b4 = (byte)((data[0] >> 4) & 1);
                byte b5 = (byte)((data[0] >> 2) & 1);
                if (b4 > 0)
                {
                    data[0] |= 4;
                }
                else
                {
                    data[0] &= unchecked((byte)~4);
                }
                if (b5 > 0)
                {
                    data[0] |= 16;
                }
                else
                {
                    data[0] &= unchecked((byte)~16);
                }
                byte b6 = (byte)((data[3] >> 1) & 1);
                byte b7 = (byte)((data[3] >> 6) & 1);
                if (b6 > 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)~64);
                }
                if (b7 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)~2);
                }
                // Rotates data[3] left by one after its bit exchange has been undone, reversing
                // Twist's steps in order.
                byte b8 = (byte)((data[3] >> 7) & byte.MaxValue);
                data[3] = (byte)((data[3] << 1) & byte.MaxValue);
                data[3] = (byte)((data[3] | b8) & byte.MaxValue);
                // This swap returns the XORed old data[2] to index 2, so the two XORs below act on
                // the bytes Twist XORed.
                byte b9 = data[2];
                data[2] = data[0];
                data[0] = b9;
                data[2] = (byte)(data[2] ^ 63);
                data[1] = (byte)(data[1] ^ 4);
            }
            else if (length < 16)
            {
                // Swapping the halves of data[4] undoes itself, so it runs first, just as it was
                // Twist's last step.
                byte b10 = (byte)((data[4] >> 4) & byte.MaxValue);
                data[4] = (byte)((data[4] << 4) & byte.MaxValue);
                data[4] = (byte)((data[4] | b10) & byte.MaxValue);
                byte b11 = (byte)((data[2] >> 4) & 1);
                byte b12 = (byte)((data[2] >> 2) & 1);
                if (b11 > 0)
                {
                    data[2] |= 4;
                }
                else
                {
                    data[2] &= unchecked((byte)~4);
                }
                if (b12 > 0)
                {
                    data[2] |= 16;
                }
                else
                {
                    data[2] &= unchecked((byte)~16);
                }
                byte b13 = (byte)((data[6] >> 6) & byte.MaxValue);
                data[6] = (byte)((data[6] << 2) & byte.MaxValue);
                data[6] = (byte)((data[6] | b13) & byte.MaxValue);
                byte b14 = (byte)((data[0] >> 2) & 1);
                byte b15 = (byte)((data[0] >> 3) & 1);
                if (b14 > 0)
                {
                    data[0] |= 8;
                }
                else
                {
                    data[0] &= unchecked((byte)~8);
                }
                if (b15 > 0)
                {
                    data[0] |= 4;
                }
                else
                {
                    data[0] &= unchecked((byte)~4);
                }
                // Rotates data[7] right by two, undoing Twist's left rotation by two. The left
                // rotation by three at the end then undoes Twist's first step.
                byte b16 = (byte)((data[7] >> 2) & byte.MaxValue);
                data[7] = (byte)((data[7] << 6) & byte.MaxValue);
                data[7] = (byte)((data[7] | b16) & byte.MaxValue);
                byte b17 = data[4];
                data[4] = data[0];
                data[0] = b17;
                data[2] = (byte)(data[2] ^ 142);
                byte b18 = (byte)((data[5] >> 6) & 1);
                byte b19 = (byte)((data[5] >> 5) & 1);
                if (b18 > 0)
                {
                    data[5] |= 32;
                }
                else
                {
                    data[5] &= unchecked((byte)~32);
                }
                if (b19 > 0)
                {
                    data[5] |= 64;
                }
                else
                {
                    data[5] &= unchecked((byte)~64);
                }
                data[0] = (byte)(data[0] ^ 76);
                byte b20 = (byte)((data[7] >> 5) & byte.MaxValue);
                data[7] = (byte)((data[7] << 3) & byte.MaxValue);
                data[7] = (byte)((data[7] | b20) & byte.MaxValue);
            }
            else if (length < 32)
            {
                data[8] = (byte)(data[8] ^ 66);
                byte b21 = (byte)((data[7] >> 7) & byte.MaxValue);
                data[7] = (byte)((data[7] << 1) & byte.MaxValue);
                data[7] = (byte)((data[7] | b21) & byte.MaxValue);
                byte b22 = (byte)((data[12] >> 4) & byte.MaxValue);
                data[12] = (byte)((data[12] << 4) & byte.MaxValue);
                data[12] = (byte)((data[12] | b22) & byte.MaxValue);
                data[4] = (byte)(data[4] ^ 202);
                byte b23 = data[14];
                data[14] = data[9];
                data[9] = b23;
                // Swaps indices 1 and 11 back before rotating data[1] right by one, undoing
                // Twist's left rotation on the byte that started at index 1.
                byte b24 = data[1];
                data[1] = data[11];
                data[11] = b24;
                byte b25 = (byte)((data[1] >> 1) & byte.MaxValue);
                data[1] = (byte)((data[1] << 7) & byte.MaxValue);
                data[1] = (byte)((data[1] | b25) & byte.MaxValue);
                byte b26 = (byte)((data[8] >> 4) & 1);
                byte b27 = (byte)((data[8] >> 5) & 1);
                if (b26 > 0)
                {
                    data[8] |= 32;
                }
                else
                {
                    data[8] &= unchecked((byte)~32);
                }
                if (b27 > 0)
                {
                    data[8] |= 16;
                }
                else
                {
                    data[8] &= unchecked((byte)~16);
                }
            }
            else
            {
                // Reverses the two separate byte swaps and then the exchange of bits 6 and 4 of
                // data[28]. Each step undoes itself.
                byte b28 = data[19];
                data[19] = data[27];
                data[27] = b28;
                byte b29 = data[7];
                data[7] = data[18];
                data[18] = b29;
                byte b30 = (byte)((data[28] >> 6) & 1);
                byte b31 = (byte)((data[28] >> 4) & 1);
                if (b30 > 0)
                {
                    data[28] |= 16;
                }
                else
                {
                    data[28] &= unchecked((byte)~16);
                }
                if (b31 > 0)
                {
                    data[28] |= 64;
                }
                else
                {
                    data[28] &= unchecked((byte)~64);
                }
            }
        }
    }
}
