/*
 * Scrambles the leading bytes of a buffer in place with a matched Twist and Correct. Both clamp
 * length to data.Length, return at once below 4 bytes, and split the rest into classes at 8, 16
 * and 32 bytes. Twist's steps in each class are byte rotations, byte swaps, XORs with constants
 * and bit exchanges, all on indices below the class's lower bound. Correct runs the inverse of
 * each step in reverse order, so it needs a length in the same class.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_104 : PacketTwister
    {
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
                // Tiny class, 4 to 7 bytes: data[0] and data[2] trade places. Then data[3] and
                // data[1] are rotated right by 1, by shifting right 1 and left 7.
                System.Byte temp = data[2];
                data[2] = data[0];
                data[0] = temp;
                temp = (System.Byte)(data[3] >> 1);
                data[3] = (System.Byte)(data[3] <<  7);
                data[3] = (System.Byte)(data[3] | temp);
                temp = (System.Byte)(data[1] >> 1);
                data[1] = (System.Byte)(data[1] <<  7);
                data[1] = (System.Byte)(data[1] | temp);
                // Swaps bits 6 and 3 of data[1], so 0x40 becomes 0x08. A right rotation by 2
                // follows, and Correct must undo that rotation before repeating this exchange.
                System.Byte tempBit = (byte)(data[1] >> 6 & 1);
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
                    data[1] |= 64;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~64);
                }
                temp = (System.Byte)(data[1] >> 2);
                data[1] = (System.Byte)(data[1] <<  6);
                data[1] = (System.Byte)(data[1] | temp);
                return;
            }

            // small packets
            if (length < 16)
            {
                // Small class, 8 to 15 bytes. data[0] is XORed before it swaps with data[5], and
                // the XOR on data[5] below hits the same byte. So the original data[0] ends in
                // data[5] XORed with 36 ^ 52, which is 0x24 ^ 0x34 = 0x10.
                data[0] = (System.Byte)(data[0] ^ 36);
                data[6] = (System.Byte)(data[6] ^ 208);
                System.Byte temp = data[5];
                data[5] = data[0];
                data[0] = temp;
                temp = (System.Byte)(data[2] >> 3);
                data[2] = (System.Byte)(data[2] <<  5);
                data[2] = (System.Byte)(data[2] | temp);
                // The XOR comes before the swap, so the XORed byte lands in data[1].
                data[4] = (System.Byte)(data[4] ^ 58);
                temp = data[4];
                data[4] = data[1];
                data[1] = temp;
                data[5] = (System.Byte)(data[5] ^ 52);
                return;
            }

            // medium packets
            if (length < 32)
            {
                // Medium class, 16 to 31 bytes: only bytes 0, 5, 6, 8, 9, 10 and 11 are touched.
                System.Byte temp = (System.Byte)(data[11] >> 3);
                data[11] = (System.Byte)(data[11] <<  5);
                data[11] = (System.Byte)(data[11] | temp);
                temp = (System.Byte)(data[5] >> 6);
                data[5] = (System.Byte)(data[5] <<  2);
                data[5] = (System.Byte)(data[5] | temp);
                temp = data[5];
                data[5] = data[0];
                data[0] = temp;
                data[8] = (System.Byte)(data[8] ^ 82);
                // Shifting by 4 both ways exchanges the nibbles, so 0x3C becomes 0xC3. This
                // rotation is its own inverse.
                temp = (System.Byte)(data[9] >> 4);
                data[9] = (System.Byte)(data[9] <<  4);
                data[9] = (System.Byte)(data[9] | temp);
                temp = (System.Byte)(data[8] >> 1);
                data[8] = (System.Byte)(data[8] <<  7);
                data[8] = (System.Byte)(data[8] | temp);
                // The original data[5], rotated left by 2 and parked in data[0], moves into
                // data[9]. There it is XORed with 58 and later 239, which is 213 in all. The
                // nibble-swapped original data[9] goes to data[0].
                temp = data[0];
                data[0] = data[9];
                data[9] = temp;
                data[9] = (System.Byte)(data[9] ^ 58);
                temp = data[10];
                data[10] = data[10];
                data[10] = temp;
                data[6] = (System.Byte)(data[6] ^ 117);
                data[9] = (System.Byte)(data[9] ^ 239);
                temp = (System.Byte)(data[10] >> 4);
                data[10] = (System.Byte)(data[10] <<  4);
                data[10] = (System.Byte)(data[10] | temp);
                return;
            }

            // large packets
            System.Byte temp2 = data[16];
            data[16] = data[22];
            data[22] = temp2;
            data[6] = (System.Byte)(data[6] ^ 162);
            data[5] = (System.Byte)(data[5] ^ 115);
            System.Byte tempBit3 = (byte)(data[2] >> 4 & 1);
            System.Byte tempBit4 = (byte)(data[2] >> 5 & 1);
            if(tempBit3 > 0)
            {
                data[2] |= 32;
            }
            else
            {
                data[2] &= unchecked((System.Byte)~32);
            }
            if(tempBit4 > 0)
            {
                data[2] |= 16;
            }
            else
            {
                data[2] &= unchecked((System.Byte)~16);
            }
        }
        /// <summary>
        /// Inverse of Twist: steps run in reverse order. The class is chosen from length clamped
        /// to the buffer size, as in Twist.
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
                // A left rotation by 2 undoes Twist's final right rotation by 2 first. The bit
                // exchange then sees the same bit positions it did in Twist.
                System.Byte temp = (System.Byte)(data[1] >> 6);
                data[1] = (System.Byte)(data[1] <<  2);
                data[1] = (System.Byte)(data[1] | temp);
                System.Byte tempBit = (byte)(data[1] >> 6 & 1);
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
                    data[1] |= 64;
                }
                else
                {
                    data[1] &= unchecked((System.Byte)~64);
                }
                temp = (System.Byte)(data[1] >> 7);
                data[1] = (System.Byte)(data[1] <<  1);
                data[1] = (System.Byte)(data[1] | temp);
                temp = (System.Byte)(data[3] >> 7);
                data[3] = (System.Byte)(data[3] <<  1);
                data[3] = (System.Byte)(data[3] | temp);
                temp = data[2];
                data[2] = data[0];
                data[0] = temp;
                return;
            }

            // small packets
            if ( length < 16 )
            {
                // Order matters here. data[5] takes its XOR with 52 while it still holds the
                // swapped-in byte, and data[0] gets XOR 36 only after the swap back.
                data[5] = (System.Byte)(data[5] ^ 52);
                System.Byte temp = data[4];
                data[4] = data[1];
                data[1] = temp;
                data[4] = (System.Byte)(data[4] ^ 58);
                temp = (System.Byte)(data[2] >> 5);
                data[2] = (System.Byte)(data[2] <<  3);
                data[2] = (System.Byte)(data[2] | temp);
                temp = data[5];
                data[5] = data[0];
                data[0] = temp;
                data[6] = (System.Byte)(data[6] ^ 208);
                data[0] = (System.Byte)(data[0] ^ 36);
                return;
            }

            // medium packets
            if ( length < 32 )
            {
                // The nibble swap of data[10] is its own inverse, so Correct repeats it.
                System.Byte temp = (System.Byte)(data[10] >> 4);
                data[10] = (System.Byte)(data[10] <<  4);
                data[10] = (System.Byte)(data[10] | temp);
                data[9] = (System.Byte)(data[9] ^ 239);
                data[6] = (System.Byte)(data[6] ^ 117);
                temp = data[10];
                data[10] = data[10];
                data[10] = temp;
                data[9] = (System.Byte)(data[9] ^ 58);
                temp = data[0];
                data[0] = data[9];
                data[9] = temp;
                // Rotating data[8] left by 1 reverses Twist's right rotation. It must come before
                // the XOR with 82, because Twist XORed first.
                temp = (System.Byte)(data[8] >> 7);
                data[8] = (System.Byte)(data[8] <<  1);
                data[8] = (System.Byte)(data[8] | temp);
                temp = (System.Byte)(data[9] >> 4);
                data[9] = (System.Byte)(data[9] <<  4);
                data[9] = (System.Byte)(data[9] | temp);
                data[8] = (System.Byte)(data[8] ^ 82);
                temp = data[5];
                data[5] = data[0];
                data[0] = temp;
                temp = (System.Byte)(data[5] >> 2);
                data[5] = (System.Byte)(data[5] <<  6);
                data[5] = (System.Byte)(data[5] | temp);
                temp = (System.Byte)(data[11] >> 5);
                data[11] = (System.Byte)(data[11] <<  3);
                data[11] = (System.Byte)(data[11] | temp);
                return;
            }

            // large packets
            System.Byte tempBit3 = (byte)(data[2] >> 4 & 1);
            System.Byte tempBit4 = (byte)(data[2] >> 5 & 1);
            if(tempBit3 > 0)
            {
                data[2] |= 32;
            }
            else
            {
                data[2] &= unchecked((System.Byte)~32);
            }
            if(tempBit4 > 0)
            {
                data[2] |= 16;
            }
            else
            {
                data[2] &= unchecked((System.Byte)~16);
            }
            data[5] = (System.Byte)(data[5] ^ 115);
            data[6] = (System.Byte)(data[6] ^ 162);
            System.Byte temp2 = data[16];
            data[16] = data[22];
            data[22] = temp2;
        }
    }
}
