/*
 * Scrambles the leading bytes of a buffer in place, and restores them, with a matched pair of
 * methods. Both Twist and Correct clamp length to data.Length. They leave buffers under 4 bytes
 * untouched and otherwise pick one of four size classes: 4 to 7, 8 to 15, 16 to 31, or 32 and up.
 * Each class applies a fixed run of byte rotations, byte swaps, XORs with constants and bit
 * exchanges. Every step touches only indices below that class's lower bound, so no index can pass
 * the end of the array. Correct must get a length that lands in the same class as the Twist call,
 * because each class uses its own steps.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_103 : PacketTwister
    {
        /// <summary>
        /// Works in place and returns nothing. data must not be null, since data.Length is read
        /// first. A length above the array size is cut to data.Length, and a negative length falls
        /// under 4 and returns at once. Depending on the class, only bytes among the first 4, 8, 16
        /// or 30 can change.
        /// </summary>
        public override void Twist(System.Byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);

            // tiny packets
            if (length < 4)
            {
                return;
            }

            length = System.Math.Min(data.Length, length);
            // Tiny class, 4 to 7 bytes: only data[0] to data[3] are touched.
            if (length < 8)
            {
                // Each three-line group rotates a byte left. The right shift saves the bits that
                // would fall off the top. The left shift runs in int, and the byte cast drops
                // everything above bit 7. The OR puts the saved bits back at the bottom. Example,
                // rotating 0x81 by 3: 0x81 >> 5 is 0x04, 0x81 << 3 is 0x408 and casts to 0x08, and
                // 0x08 | 0x04 gives 0x0C.
                System.Byte temp = 0;
                temp = (System.Byte)(data[2] >> 5);
                data[2] = (System.Byte)(data[2] <<  3);
                data[2] = (System.Byte)(data[2] | temp);
                // The rotations of data[2] by 3, 6 and 1 total 10, a net left rotation by 2.
                // Correct still undoes them one at a time in reverse order.
                temp = (System.Byte)(data[2] >> 2);
                data[2] = (System.Byte)(data[2] <<  6);
                data[2] = (System.Byte)(data[2] | temp);
                temp = (System.Byte)(data[1] >> 6);
                data[1] = (System.Byte)(data[1] <<  2);
                data[1] = (System.Byte)(data[1] | temp);
                temp = (System.Byte)(data[2] >> 7);
                data[2] = (System.Byte)(data[2] <<  1);
                data[2] = (System.Byte)(data[2] | temp);
                temp = (System.Byte)(data[0] >> 5);
                data[0] = (System.Byte)(data[0] <<  3);
                data[0] = (System.Byte)(data[0] | temp);
                // After this swap, the original data[3] sits in data[1] and is rotated by 1. The
                // original data[1], already rotated by 2, ends up in data[3].
                temp = data[1];
                data[1] = data[3];
                data[3] = temp;
                temp = (System.Byte)(data[1] >> 7);
                data[1] = (System.Byte)(data[1] <<  1);
                data[1] = (System.Byte)(data[1] | temp);
                return;
            }

            // small packets
            if (length < 16)
            {
                // Small class, 8 to 15 bytes: data[7] is rotated by 3 and then by 2, five places
                // in all.
                System.Byte temp = 0;
                temp = (System.Byte)(data[7] >> 5);
                data[7] = (System.Byte)(data[7] <<  3);
                data[7] = (System.Byte)(data[7] | temp);
                temp = (System.Byte)(data[7] >> 6);
                data[7] = (System.Byte)(data[7] <<  2);
                data[7] = (System.Byte)(data[7] | temp);
                temp = data[0];
                data[0] = data[4];
                data[4] = temp;
                // XOR with a constant undoes itself, so Correct applies the same 79 again.
                data[5] = (System.Byte)(data[5] ^ 79);
                // Exchanges bits 4 and 3 of data[6]. Both bits are read before either is written.
                // Bit 4's value then goes to mask 8 and bit 3's value to mask 16, so 0x10 becomes
                // 0x08. The exchange is its own inverse.
                System.Byte tempBit = (byte)(data[6] >> 4 & 1);
                System.Byte tempBit2 = (byte)(data[6] >> 3 & 1);
                if(tempBit > 0)
                {
                    data[6] |= 8;
                }
                else
                {
                    data[6] &= unchecked((System.Byte)~8);
                }
                if(tempBit2 > 0)
                {
                    data[6] |= 16;
                }
                else
                {
                    data[6] &= unchecked((System.Byte)~16);
                }
                return;
            }

            // medium packets
            if (length < 32)
            {
                // Medium class, 16 to 31 bytes. This first step swaps bits 6 and 7 of data[15].
                System.Byte tempBit = (byte)(data[15] >> 6 & 1);
                System.Byte tempBit2 = (byte)(data[15] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[15] |= 128;
                }
                else
                {
                    data[15] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[15] |= 64;
                }
                else
                {
                    data[15] &= unchecked((System.Byte)~64);
                }
                // Both swaps go through data[8], so together they cycle three bytes. The original
                // data[14] ends in data[2], data[2] in data[8], and data[8] in data[14].
                System.Byte temp = data[8];
                data[8] = data[14];
                data[14] = temp;
                temp = data[8];
                data[8] = data[2];
                data[2] = temp;
                // data[1] is rotated left by 5 and then XORed with 251. The two steps do not
                // commute, so Correct must XOR first and rotate second.
                temp = (System.Byte)(data[1] >> 3);
                data[1] = (System.Byte)(data[1] <<  5);
                data[1] = (System.Byte)(data[1] | temp);
                data[1] = (System.Byte)(data[1] ^ 251);
                data[11] = (System.Byte)(data[11] ^ 231);
                // Bits 4 and 7 of data[10] are exchanged before the swap with data[0]. That way
                // the exchanged byte ends in data[0], and the rotation below acts on the original
                // data[0].
                tempBit = (byte)(data[10] >> 4 & 1);
                tempBit2 = (byte)(data[10] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[10] |= 128;
                }
                else
                {
                    data[10] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[10] |= 16;
                }
                else
                {
                    data[10] &= unchecked((System.Byte)~16);
                }
                temp = data[0];
                data[0] = data[10];
                data[10] = temp;
                temp = (System.Byte)(data[10] >> 5);
                data[10] = (System.Byte)(data[10] <<  3);
                data[10] = (System.Byte)(data[10] | temp);
                // These three swaps all pass through data[3]. In the end data[3] holds the
                // original data[4], data[4] the original data[15], data[9] the original data[3],
                // and data[15] the original data[9]. Reordering them gives a different
                // arrangement.
                temp = data[9];
                data[9] = data[3];
                data[3] = temp;
                temp = data[3];
                data[3] = data[15];
                data[15] = temp;
                temp = data[4];
                data[4] = data[3];
                data[3] = temp;
                return;
            }

            // large packets
            System.Byte temp2 = 0;
            // Large class, 32 bytes or more: only bytes 2, 3, 4, 8, 20 and 29 are touched. Here
            // data[8] is rotated left by 1.
            temp2 = (System.Byte)(data[8] >> 7);
            data[8] = (System.Byte)(data[8] <<  1);
            data[8] = (System.Byte)(data[8] | temp2);
            // Swaps bits 2 and 4 of data[29].
            System.Byte tempBit3 = (byte)(data[29] >> 2 & 1);
            System.Byte tempBit4 = (byte)(data[29] >> 4 & 1);
            if(tempBit3 > 0)
            {
                data[29] |= 16;
            }
            else
            {
                data[29] &= unchecked((System.Byte)~16);
            }
            if(tempBit4 > 0)
            {
                data[29] |= 4;
            }
            else
            {
                data[29] &= unchecked((System.Byte)~4);
            }
            System.Byte newBit = (byte)(data[4] >> 6 & 1);
            System.Byte tempBitCheck = (byte)(data[4] >> 6 & 1);
            if(newBit > 0)
            {
                data[4] |= 64;
            }
            else
            {
                data[4] &= unchecked((System.Byte)~64);
            }
            if(tempBitCheck > 0)
            {
                data[4] |= 64;
            }
            else
            {
                data[4] &= unchecked((System.Byte)~64);
            }
            temp2 = (System.Byte)(data[3] >> 6);
            data[3] = (System.Byte)(data[3] <<  2);
            data[3] = (System.Byte)(data[3] | temp2);
            temp2 = data[20];
            data[20] = data[2];
            data[2] = temp2;
        }
        /// <summary>
        /// Inverse of Twist: each size class reverses Twist's steps in reverse order. The class is
        /// chosen from length clamped to data.Length, as in Twist.
        /// </summary>
        public override void Correct(System.Byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);

            // tiny packets
            if ( length < 4 )
            {
                return;
            }

            // A rotation by n is undone by a left rotation by 8 - n. For example, shifting right 1
            // and left 7 reverses the final rotation of data[1] by 1 in Twist.
            if (length < 8)
            {
                System.Byte temp = 0;
                temp = (System.Byte)(data[1] >> 1);
                data[1] = (System.Byte)(data[1] <<  7);
                data[1] = (System.Byte)(data[1] | temp);
                temp = data[1];
                data[1] = data[3];
                data[3] = temp;
                temp = (System.Byte)(data[0] >> 3);
                data[0] = (System.Byte)(data[0] <<  5);
                data[0] = (System.Byte)(data[0] | temp);
                temp = (System.Byte)(data[2] >> 1);
                data[2] = (System.Byte)(data[2] <<  7);
                data[2] = (System.Byte)(data[2] | temp);
                temp = (System.Byte)(data[1] >> 2);
                data[1] = (System.Byte)(data[1] <<  6);
                data[1] = (System.Byte)(data[1] | temp);
                temp = (System.Byte)(data[2] >> 6);
                data[2] = (System.Byte)(data[2] <<  2);
                data[2] = (System.Byte)(data[2] | temp);
                temp = (System.Byte)(data[2] >> 3);
                data[2] = (System.Byte)(data[2] <<  5);
                data[2] = (System.Byte)(data[2] | temp);
                return;
            }

            // small packets
            if ( length < 16 )
            {
                // Bit exchanges and XORs are their own inverses. These steps match Twist, and only
                // their place in the sequence changes.
                System.Byte tempBit = (byte)(data[6] >> 4 & 1);
                System.Byte tempBit2 = (byte)(data[6] >> 3 & 1);
                if(tempBit > 0)
                {
                    data[6] |= 8;
                }
                else
                {
                    data[6] &= unchecked((System.Byte)~8);
                }
                if(tempBit2 > 0)
                {
                    data[6] |= 16;
                }
                else
                {
                    data[6] &= unchecked((System.Byte)~16);
                }
                data[5] = (System.Byte)(data[5] ^ 79);
                System.Byte temp = data[0];
                data[0] = data[4];
                data[4] = temp;
                // Rotating by 6 and then by 5 totals 11, which is 3 mod 8. Added to Twist's total
                // of 5, that makes a full turn.
                temp = (System.Byte)(data[7] >> 2);
                data[7] = (System.Byte)(data[7] <<  6);
                data[7] = (System.Byte)(data[7] | temp);
                temp = (System.Byte)(data[7] >> 3);
                data[7] = (System.Byte)(data[7] <<  5);
                data[7] = (System.Byte)(data[7] | temp);
                return;
            }

            // medium packets
            if ( length < 32 )
            {
                // Running the three swaps through data[3] last to first returns data[3], data[4],
                // data[9] and data[15] to their places.
                System.Byte temp = data[4];
                data[4] = data[3];
                data[3] = temp;
                temp = data[3];
                data[3] = data[15];
                data[15] = temp;
                temp = data[9];
                data[9] = data[3];
                data[3] = temp;
                temp = (System.Byte)(data[10] >> 3);
                data[10] = (System.Byte)(data[10] <<  5);
                data[10] = (System.Byte)(data[10] | temp);
                temp = data[0];
                data[0] = data[10];
                data[10] = temp;
                System.Byte tempBit = (byte)(data[10] >> 4 & 1);
                System.Byte tempBit2 = (byte)(data[10] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[10] |= 128;
                }
                else
                {
                    data[10] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[10] |= 16;
                }
                else
                {
                    data[10] &= unchecked((System.Byte)~16);
                }
                data[11] = (System.Byte)(data[11] ^ 231);
                data[1] = (System.Byte)(data[1] ^ 251);
                temp = (System.Byte)(data[1] >> 5);
                data[1] = (System.Byte)(data[1] <<  3);
                data[1] = (System.Byte)(data[1] | temp);
                temp = data[8];
                data[8] = data[2];
                data[2] = temp;
                temp = data[8];
                data[8] = data[14];
                data[14] = temp;
                tempBit = (byte)(data[15] >> 6 & 1);
                tempBit2 = (byte)(data[15] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[15] |= 128;
                }
                else
                {
                    data[15] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[15] |= 64;
                }
                else
                {
                    data[15] &= unchecked((System.Byte)~64);
                }
                return;
            }

            // large packets
            System.Byte temp2 = data[20];
            data[20] = data[2];
            data[2] = temp2;
            temp2 = (System.Byte)(data[3] >> 2);
            data[3] = (System.Byte)(data[3] <<  6);
            data[3] = (System.Byte)(data[3] | temp2);
            System.Byte tempBit3 = (byte)(data[4] >> 6 & 1);
            System.Byte tempBit4 = (byte)(data[4] >> 6 & 1);
            if(tempBit3 > 0)
            {
                data[4] |= 64;
            }
            else
            {
                data[4] &= unchecked((System.Byte)~64);
            }
            if(tempBit4 > 0)
            {
                data[4] |= 64;
            }
            else
            {
                data[4] &= unchecked((System.Byte)~64);
            }
            System.Byte tempBit5 = (byte)(data[29] >> 2 & 1);
            System.Byte tempBit6 = (byte)(data[29] >> 4 & 1);
            if(tempBit5 > 0)
            {
                data[29] |= 16;
            }
            else
            {
                data[29] &= unchecked((System.Byte)~16);
            }
            if(tempBit6 > 0)
            {
                data[29] |= 4;
            }
            else
            {
                data[29] &= unchecked((System.Byte)~4);
            }
            // Rotating left by 7 undoes Twist's rotation of data[8] by 1, since 1 + 7 is a full
            // 8-bit turn.
            temp2 = (System.Byte)(data[8] >> 1);
            data[8] = (System.Byte)(data[8] <<  7);
            data[8] = (System.Byte)(data[8] | temp2);
        }
    }
}
