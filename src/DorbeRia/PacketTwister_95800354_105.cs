/*
 * Scrambles the leading bytes of a buffer in place and restores them through a matched Twist and
 * Correct. Both clamp length to data.Length, leave buffers under 4 bytes alone, and branch into
 * classes at 8, 16 and 32 bytes. Each class applies byte rotations, byte swaps, XORs with
 * constants and bit exchanges, all below its lower bound. Several bytes take two XORs that combine
 * into one key, and some steps share a byte or a bit. Correct therefore runs Twist's steps in
 * exact reverse order and must receive a length in the same class.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_105 : PacketTwister
    {
        /// <summary>
        /// Works in place, and data must not be null because data.Length is read first. A length
        /// past the array is cut down to data.Length.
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
            if (length < 8)
            {
                // Tiny class, 4 to 7 bytes: data[1] is rotated left by 1.
                System.Byte temp = (System.Byte)(data[1] >> 7);
                data[1] = (System.Byte)(data[1] <<  1);
                data[1] = (System.Byte)(data[1] | temp);
                System.Byte tempBit = (byte)(data[1] >> 5 & 1);
                System.Byte tempBit2 = (byte)(data[1] >> 5 & 1);
                if(tempBit > 0)
                {
                    data[1] |= 32;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~32);
                }
                if(tempBit2 > 0)
                {
                    data[1] |= 32;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~32);
                }
                // data[0] and data[3] are swapped here and swapped back below, so only the steps
                // in between take effect. The original data[0] has bits 1 and 2 exchanged and is
                // XORed with 242 while it sits in data[3]. It then returns to data[0], and data[3]
                // ends where it started.
                temp = data[0];
                data[0] = data[3];
                data[3] = temp;
                // data[1] gets XOR 206 here and XOR 151 further on, which is 0xCE ^ 0x97 = 0x59
                // overall.
                data[2] = (System.Byte)(data[2] ^ 80);
                data[1] = (System.Byte)(data[1] ^ 206);
                System.Byte tempBit3 = (byte)(data[2] >> 6 & 1);
                System.Byte tempBit4 = (byte)(data[2] >> 6 & 1);
                if(tempBit3 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((System.Byte)~64);
                }
                if(tempBit4 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((System.Byte)~64);
                }
                temp = data[3];
                data[3] = data[3];
                data[3] = temp;
                // Swaps bits 1 and 2 of data[3], so 0x02 becomes 0x04.
                System.Byte tempBit5 = (byte)(data[3] >> 1 & 1);
                System.Byte tempBit6 = (byte)(data[3] >> 2 & 1);
                if(tempBit5 > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~4);
                }
                if(tempBit6 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~2);
                }
                data[1] = (System.Byte)(data[1] ^ 151);
                data[3] = (System.Byte)(data[3] ^ 242);
                temp = data[0];
                data[0] = data[3];
                data[3] = temp;
                // data[2] is rotated left by 5 as the last step, so Correct rotates it back first.
                temp = (System.Byte)(data[2] >> 3);
                data[2] = (System.Byte)(data[2] <<  5);
                data[2] = (System.Byte)(data[2] | temp);
                return;
            }

            // small packets
            if (length < 16)
            {
                // Small class, 8 to 15 bytes: data[1] is XORed with 252, then bits 1 and 3 are
                // exchanged.
                data[1] = (System.Byte)(data[1] ^ 252);
                System.Byte tempBit = (byte)(data[1] >> 1 & 1);
                System.Byte tempBit2 = (byte)(data[1] >> 3 & 1);
                if(tempBit > 0)
                {
                    data[1] |= 8;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~8);
                }
                if(tempBit2 > 0)
                {
                    data[1] |= 2;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~2);
                }
                // Swapping 2 with 0, then 1 with 0, cycles three bytes. The original data[0] ends
                // in data[2], data[2] in data[1], and the processed data[1] in data[0]. data[4]
                // and data[6] also trade places, and the byte now in data[4] is rotated left by 1.
                System.Byte temp = data[2];
                data[2] = data[0];
                data[0] = temp;
                temp = data[6];
                data[6] = data[4];
                data[4] = temp;
                temp = data[1];
                data[1] = data[0];
                data[0] = temp;
                temp = (System.Byte)(data[4] >> 7);
                data[4] = (System.Byte)(data[4] <<  1);
                data[4] = (System.Byte)(data[4] | temp);
                // Swaps bits 7 and 4 of data[3], so 0x80 becomes 0x10.
                System.Byte tempBit3 = (byte)(data[3] >> 7 & 1);
                System.Byte tempBit4 = (byte)(data[3] >> 4 & 1);
                if(tempBit3 > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~16);
                }
                if(tempBit4 > 0)
                {
                    data[3] |= 128;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~128);
                }
                return;
            }

            // medium packets
            if (length < 32)
            {
                // Medium class, 16 to 31 bytes. data[15] gets XOR 139 here and XOR 94 later, which
                // is 0x8B ^ 0x5E = 0xD5 overall.
                data[15] = (System.Byte)(data[15] ^ 139);
                // After this swap, the original data[1] sits in data[0] and takes the XOR with 64.
                System.Byte temp = data[1];
                data[1] = data[0];
                data[0] = temp;
                data[0] = (System.Byte)(data[0] ^ 64);
                temp = (System.Byte)(data[4] >> 7);
                data[4] = (System.Byte)(data[4] <<  1);
                data[4] = (System.Byte)(data[4] | temp);
                data[15] = (System.Byte)(data[15] ^ 94);
                // Swaps bits 6 and 7 of data[4]. A later exchange of bits 3 and 7 shares bit 7, so
                // Correct has to undo the two exchanges in reverse order.
                System.Byte tempBit = (byte)(data[4] >> 6 & 1);
                System.Byte tempBit2 = (byte)(data[4] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[4] |= 128;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[4] |= 64;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~64);
                }
                System.Byte tempBit3 = (byte)(data[0] >> 1 & 1);
                System.Byte tempBit4 = (byte)(data[0] >> 1 & 1);
                if(tempBit3 > 0)
                {
                    data[0] |= 2;
                }
                else
                {
                    data[0] &= unchecked((System.Byte)~2);
                }
                if(tempBit4 > 0)
                {
                    data[0] |= 2;
                }
                else
                {
                    data[0] &= unchecked((System.Byte)~2);
                }
                // Nibble swap of data[7], so 0x3C becomes 0xC3.
                temp = (System.Byte)(data[7] >> 4);
                data[7] = (System.Byte)(data[7] <<  4);
                data[7] = (System.Byte)(data[7] | temp);
                System.Byte tempBit5 = (byte)(data[4] >> 3 & 1);
                System.Byte tempBit6 = (byte)(data[4] >> 7 & 1);
                if(tempBit5 > 0)
                {
                    data[4] |= 128;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~128);
                }
                if(tempBit6 > 0)
                {
                    data[4] |= 8;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~8);
                }
                temp = data[3];
                data[3] = data[10];
                data[10] = temp;
                return;
            }

            // large packets
            data[14] = (System.Byte)(data[14] ^ 36);
            data[7] = (System.Byte)(data[7] ^ 108);
            System.Byte temp2 = (byte)(data[20] >> 2);
            data[20] = (byte)(data[20] <<  6);
            data[20] = (byte)(data[20] | temp2);
            temp2 = data[4];
            data[4] = data[9];
            data[9] = temp2;
        }
        /// <summary>
        /// Inverse of Twist: steps run in reverse order. The class is chosen from length clamped
        /// to the buffer, as in Twist.
        /// </summary>
        public override void Correct(System.Byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);

            // tiny packets
            if ( length < 4 )
            {
                return;
            }

            if (length < 8)
            {
                // Rotating left by 3 reverses Twist's final rotation of data[2] by 5, since 3 + 5
                // = 8.
                System.Byte temp = (System.Byte)(data[2] >> 5);
                data[2] = (System.Byte)(data[2] <<  3);
                data[2] = (System.Byte)(data[2] | temp);
                temp = data[0];
                data[0] = data[3];
                data[3] = temp;
                // The XORs need no separate inverse. They are applied again while each byte sits
                // in the same slot it held in Twist.
                data[3] = (System.Byte)(data[3] ^ 242);
                data[1] = (System.Byte)(data[1] ^ 151);
                System.Byte tempBit = (byte)(data[3] >> 1 & 1);
                System.Byte tempBit2 = (byte)(data[3] >> 2 & 1);
                if(tempBit > 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~4);
                }
                if(tempBit2 > 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~2);
                }
                temp = data[3];
                data[3] = data[3];
                data[3] = temp;
                System.Byte tempBit3 = (byte)(data[2] >> 6 & 1);
                System.Byte tempBit4 = (byte)(data[2] >> 6 & 1);
                if(tempBit3 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((System.Byte)~64);
                }
                if(tempBit4 > 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((System.Byte)~64);
                }
                data[1] = (System.Byte)(data[1] ^ 206);
                data[2] = (System.Byte)(data[2] ^ 80);
                temp = data[0];
                data[0] = data[3];
                data[3] = temp;
                System.Byte tempBit5 = (byte)(data[1] >> 5 & 1);
                System.Byte tempBit6 = (byte)(data[1] >> 5 & 1);
                if(tempBit5 > 0)
                {
                    data[1] |= 32;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~32);
                }
                if(tempBit6 > 0)
                {
                    data[1] |= 32;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~32);
                }
                // Rotating right by 1 undoes the first step of Twist.
                temp = (System.Byte)(data[1] >> 1);
                data[1] = (System.Byte)(data[1] <<  7);
                data[1] = (System.Byte)(data[1] | temp);
                return;
            }

            // small packets
            if ( length < 16 )
            {
                // Small class undo: the bit exchange on data[3] comes first, then data[4] is
                // rotated right by 1. After that the three swaps run in reverse: 0 and 1, then 4
                // and 6, then 0 and 2.
                System.Byte tempBit = (byte)(data[3] >> 7 & 1);
                System.Byte tempBit2 = (byte)(data[3] >> 4 & 1);
                if(tempBit > 0)
                {
                    data[3] |= 16;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~16);
                }
                if(tempBit2 > 0)
                {
                    data[3] |= 128;
                }
                else
                {
                    data[3] &= unchecked((System.Byte)~128);
                }
                System.Byte temp = (System.Byte)(data[4] >> 1);
                data[4] = (System.Byte)(data[4] <<  7);
                data[4] = (System.Byte)(data[4] | temp);
                temp = data[1];
                data[1] = data[0];
                data[0] = temp;
                temp = data[6];
                data[6] = data[4];
                data[4] = temp;
                temp = data[2];
                data[2] = data[0];
                data[0] = temp;
                System.Byte tempBit3 = (byte)(data[1] >> 1 & 1);
                System.Byte tempBit4 = (byte)(data[1] >> 3 & 1);
                if(tempBit3 > 0)
                {
                    data[1] |= 8;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~8);
                }
                if(tempBit4 > 0)
                {
                    data[1] |= 2;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~2);
                }
                // The XOR with 252 comes after the bit exchange here, reversing Twist, where it
                // came before.
                data[1] = (System.Byte)(data[1] ^ 252);
                return;
            }

            // medium packets
            if ( length < 32 )
            {
                System.Byte temp = data[3];
                data[3] = data[10];
                data[10] = temp;
                // Bits 3 and 7 of data[4] are exchanged before bits 6 and 7, the reverse of
                // Twist's order.
                System.Byte tempBit = (byte)(data[4] >> 3 & 1);
                System.Byte tempBit2 = (byte)(data[4] >> 7 & 1);
                if(tempBit > 0)
                {
                    data[4] |= 128;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~128);
                }
                if(tempBit2 > 0)
                {
                    data[4] |= 8;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~8);
                }
                temp = (System.Byte)(data[7] >> 4);
                data[7] = (System.Byte)(data[7] <<  4);
                data[7] = (System.Byte)(data[7] | temp);
                System.Byte tempBit3 = (byte)(data[0] >> 1 & 1);
                System.Byte tempBit4 = (byte)(data[0] >> 1 & 1);
                if(tempBit3 > 0)
                {
                    data[0] |= 2;
                }
                else
                {
                    data[0] &= unchecked((System.Byte)~2);
                }
                if(tempBit4 > 0)
                {
                    data[0] |= 2;
                }
                else
                {
                    data[0] &= unchecked((System.Byte)~2);
                }
                System.Byte tempBit5 = (byte)(data[4] >> 6 & 1);
                System.Byte tempBit6 = (byte)(data[4] >> 7 & 1);
                if(tempBit5 > 0)
                {
                    data[4] |= 128;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~128);
                }
                if(tempBit6 > 0)
                {
                    data[4] |= 64;
                }
                else
                {
                    data[4] &= unchecked((System.Byte)~64);
                }
                data[15] = (System.Byte)(data[15] ^ 94);
                // data[4] is rotated right by 1 only after both bit exchanges, because Twist
                // rotated it before them.
                temp = (System.Byte)(data[4] >> 1);
                data[4] = (System.Byte)(data[4] <<  7);
                data[4] = (System.Byte)(data[4] | temp);
                data[0] = (System.Byte)(data[0] ^ 64);
                temp = data[1];
                data[1] = data[0];
                data[0] = temp;
                data[15] = (System.Byte)(data[15] ^ 139);
                return;
            }

            // large packets
            System.Byte temp2 = data[4];
            data[4] = data[9];
            data[9] = temp2;
            // Rotating left by 2 reverses Twist's left rotation of data[20] by 6.
            temp2 = (System.Byte)(data[20] >> 6);
            data[20] = (byte)(data[20] <<  2);
            data[20] = (byte)(data[20] | temp2);
            data[7] = (System.Byte)(data[7] ^ 108);
            data[14] = (System.Byte)(data[14] ^ 36);
        }
    }
}
