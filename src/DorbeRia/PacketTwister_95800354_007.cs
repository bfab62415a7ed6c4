/*
 * Alters a packet buffer in place by one of four recipes, chosen by the length clamped to the
 * array size: under 8, under 16, under 32, or 32 and more. Buffers under 4 bytes stay untouched.
 * The recipes combine XOR with constants, 8-bit rotations, byte swaps and exchanges of two bits
 * inside one byte. Correct walks the matching recipe backwards with each step inverted, so Twist
 * then Correct with the same length restores the buffer. No state is kept between calls.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_007 : PacketTwister
    {
        public PacketTwister_95800354_007() { }

        /// <summary>
        /// min(data.Length, length) alone picks the branch, and each branch stays below its lower
        /// bound (the 32-plus branch reaches index 26 at most), so only the clamped length guards
        /// indexing. A null array fails at data.Length.
        /// </summary>
        public override void Twist( byte[] data, int length )
        {
            length = Math.Min( data.Length, length );
            if ( length < 4 )
                return;

            length = Math.Min( data.Length,length );
            if ( length < 8 )
            {
            	data[1] = (byte)(data[1] ^ 74);
            	// Both bits are captured before any write, so this exchanges bits 1 and 4 (0x02
            	// and 0x10): 0x02 becomes 0x10, while 0x12 stays 0x12.
            	byte complement45 = (byte)(data[2] >> 1 & 0x0001);
            	byte complement31 = (byte)(data[2] >> 4 & 0x0001);
            	if (complement45 > 0)
            	{
            		data[2] |= 0x10;
                }
            	else
            	{
            		data[2] &= (byte)(~0x10 & 0xFF);
            	}
            	if (complement31 > 0)
            	{
            		data[2] |= 0x02;
                }
            	else
            	{
            		data[2] &= (byte)(~0x02 & 0xFF);
            	}
            	// A shift right by 2 combined with a shift left by 6 rotates right by 2, so 0x01
            	// becomes 0x40. Correct rotates left by 2 to undo it.
            	byte retVal44 = (byte)(data[3] >> 2 & 0xFF);
            	data[3] = (byte)(data[3] << 6 & 0xFF);
            	data[3] = (byte)((data[3] | retVal44) & 0xFF);
            	return;
            }

            if ( length < 16 )
            {
            	// The under-16 recipe changes only positions 3 to 7. This rotation by 4 swaps
            	// nibbles and is its own inverse.
            	byte retVal88 = (byte)(data[7] >> 4 & 0xFF);
            	data[7] = (byte)(data[7] << 4 & 0xFF);
            	data[7] = (byte)((data[7] | retVal88) & 0xFF);
            	// Across the three swaps in this branch, the bytes starting at 4, 5, 6 and 7 end
            	// reversed at 7, 6, 5 and 4. On the way, the old data[4] is rotated right by 1 and
            	// the old data[5] right by 2. The old data[6] is rotated left by 3 and XORed with
            	// 125, and the old data[7] gets a nibble swap, an XOR with 185 and a bit exchange.
            	byte temporary73 = data[5];
            	data[5] = data[4];
            	data[4] = temporary73;
            	byte retVal42 = (byte)(data[5] >> 2 & 0xFF);
            	data[5] = (byte)(data[5] << 6 & 0xFF);
            	data[5] = (byte)((data[5] | retVal42) & 0xFF);
            	// Bits 1 and 4 of data[3] are exchanged before the byte is rotated right by 1.
            	// Correct must therefore rotate back first and exchange second.
            	byte complement4 = (byte)(data[3] >> 4 & 0x0001);
            	byte complement50 = (byte)(data[3] >> 1 & 0x0001);
            	if (complement4 > 0)
            	{
            		data[3] |= 0x02;
                }
            	else
            	{
            		data[3] &= (byte)(~0x02 & 0xFF);
            	}
            	if (complement50 > 0)
            	{
            		data[3] |= 0x10;
                }
            	else
            	{
            		data[3] &= (byte)(~0x10 & 0xFF);
            	}
            	byte retVal34 = (byte)(data[3] >> 1 & 0xFF);
            	data[3] = (byte)(data[3] << 7 & 0xFF);
            	data[3] = (byte)((data[3] | retVal34) & 0xFF);
            	byte temporary28 = data[7];
            	data[7] = data[4];
            	data[4] = temporary28;
            	byte retVal37 = (byte)(data[6] >> 5 & 0xFF);
            	data[6] = (byte)(data[6] << 3 & 0xFF);
            	data[6] = (byte)((data[6] | retVal37) & 0xFF);
            	data[4] = (byte)(data[4] ^ 185);
            	byte temporary50 = data[6];
            	data[6] = data[5];
            	data[5] = temporary50;
            	// Bits 1 and 2 of data[4] (0x02 and 0x04) are exchanged after the XOR with 185, so
            	// the constant's bits are moved as well.
            	byte complement80 = (byte)(data[4] >> 1 & 0x0001);
            	byte complement32 = (byte)(data[4] >> 2 & 0x0001);
            	if (complement80 > 0)
            	{
            		data[4] |= 0x04;
                }
            	else
            	{
            		data[4] &= (byte)(~0x04 & 0xFF);
            	}
            	if (complement32 > 0)
            	{
            		data[4] |= 0x02;
                }
            	else
            	{
            		data[4] &= (byte)(~0x02 & 0xFF);
            	}
            	byte retVal46 = (byte)(data[7] >> 1 & 0xFF);
            	data[7] = (byte)(data[7] << 7 & 0xFF);
            	data[7] = (byte)((data[7] | retVal46) & 0xFF);
            	data[5] = (byte)(data[5] ^ 125);
            	return;
            }   

            if ( length < 32 )
            {
        		// The under-32 recipe exchanges bits 1 and 2 of data[6], swaps slots 0/15 and
        		// 10/13, and then rotates. data[0] is rotated left by 1 only after it has received
        		// the old data[15].
        		byte complement70 = (byte)(data[6] >> 2 & 0x0001);
        		byte complement66 = (byte)(data[6] >> 1 & 0x0001);
        		if (complement70 > 0)
        		{
        			data[6] |= 0x02;
                }
        		else
        		{
        			data[6] &= (byte)(~0x02 & 0xFF);
        		}
        		if (complement66 > 0)
        		{
        			data[6] |= 0x04;
                }
        		else
        		{
        			data[6] &= (byte)(~0x04 & 0xFF);
        		}
            	byte temporary50 = data[15];
            	data[15] = data[0];
            	data[0] = temporary50;
            	byte temporary42 = data[10];
            	data[10] = data[13];
            	data[13] = temporary42;
            	byte retVal12 = (byte)(data[0] >> 7 & 0xFF);
            	data[0] = (byte)(data[0] << 1 & 0xFF);
            	data[0] = (byte)((data[0] | retVal12) & 0xFF);
            	byte retVal45 = (byte)(data[9] >> 5 & 0xFF);
            	data[9] = (byte)(data[9] << 3 & 0xFF);
            	data[9] = (byte)((data[9] | retVal45) & 0xFF);
        		// Bits 4 and 6 of data[7] (0x10 and 0x40) are exchanged. This is the last step of
        		// the recipe, so it is the first one Correct undoes.
        		byte complement63 = (byte)(data[7] >> 4 & 0x0001);
        		byte complement78 = (byte)(data[7] >> 6 & 0x0001);
        		if (complement63 > 0)
        		{
        			data[7] |= 0x40;
                }
        		else
        		{
        			data[7] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement78 > 0)
        		{
        			data[7] |= 0x10;
                }
        		else
        		{
        			data[7] &= (byte)(~0x10 & 0xFF);
        		}
            	return;
            }

        	// In the 32-plus recipe, the bit exchanges on data[13] (bits 1 and 5), data[0] (bits 4
        	// and 7) and data[8] (bits 2 and 3) each undo themselves. Correct repeats the same
        	// blocks, only in reverse order relative to the other steps.
        	byte complement7 = (byte)(data[13] >> 1 & 0x0001);
        	byte complement23 = (byte)(data[13] >> 5 & 0x0001);
        	if (complement7 > 0)
        	{
        		data[13] |= 0x20;
            }
        	else
        	{
        		data[13] &= (byte)(~0x20 & 0xFF);
        	}
        	if (complement23 > 0)
        	{
        		data[13] |= 0x02;
            }
        	else
        	{
        		data[13] &= (byte)(~0x02 & 0xFF);
        	}
        	// For data[0] = 0x80 (only bit 7 set) this yields 0x10, while 0x90, with both bits
        	// set, is unchanged.
        	byte complement74 = (byte)(data[0] >> 7 & 0x0001);
        	byte complement19 = (byte)(data[0] >> 4 & 0x0001);
        	if (complement74 > 0)
        	{
        		data[0] |= 0x10;
            }
        	else
        	{
        		data[0] &= (byte)(~0x10 & 0xFF);
        	}
        	if (complement19 > 0)
        	{
        		data[0] |= 0x80;
            }
        	else
        	{
        		data[0] &= (byte)(~0x80 & 0xFF);
        	}
        	byte temporary8 = data[11];
        	data[11] = data[16];
        	data[16] = temporary8;
        	// XOR with 5 flips bits 0 and 2 of data[26], and repeating it restores the byte.
        	data[26] = (byte)(data[26] ^ 5);
        	byte complement64 = (byte)(data[8] >> 3 & 0x0001);
        	byte complement24 = (byte)(data[8] >> 2 & 0x0001);
        	if (complement64 > 0)
        	{
        		data[8] |= 0x04;
            }
        	else
        	{
        		data[8] &= (byte)(~0x04 & 0xFF);
        	}
        	if (complement24 > 0)
        	{
        		data[8] |= 0x08;
            }
        	else
        	{
        		data[8] &= (byte)(~0x08 & 0xFF);
        	}
        	byte temporary75 = data[14];
        	data[14] = data[23];
        	data[23] = temporary75;
        	byte retVal91 = (byte)(data[21] >> 6 & 0xFF);
        	data[21] = (byte)(data[21] << 2 & 0xFF);
        	data[21] = (byte)((data[21] | retVal91) & 0xFF);
        	// Rotations by 4 on data[25] and data[1] swap nibbles (0xA5 becomes 0x5A) and are
        	// their own inverses. data[21] above was rotated left by 2, which Correct reverses
        	// with a right rotation by 2.
        	byte retVal2 = (byte)(data[25] >> 4 & 0xFF);
        	data[25] = (byte)(data[25] << 4 & 0xFF);
        	data[25] = (byte)((data[25] | retVal2) & 0xFF);
        	byte retVal59 = (byte)(data[1] >> 4 & 0xFF);
        	data[1] = (byte)(data[1] << 4 & 0xFF);
        	data[1] = (byte)((data[1] | retVal59) & 0xFF);
        	byte temporary11 = data[6];
        	data[6] = data[6];
        	data[6] = temporary11;                               

            return;
        }

        /// <summary>
        /// Correct uses the same clamped-length rule as Twist, then replays that branch's steps
        /// from last to first with each rotation turned the other way. A length different from
        /// Twist's can pick another branch and leave the buffer scrambled.
        /// </summary>
        public override void Correct( byte[] data, int length )
        {
            length = Math.Min( data.Length, length );
            if (length < 4)
                return;

            if ( length < 8 )
            {
            	// A left rotation by 2 cancels Twist's right rotation by 2 of data[3], so 0x40
            	// returns to 0x01.
            	byte retVal0 = (byte)(data[3] >> 6 & 0xFF);
            	data[3] = (byte)(data[3] << 2 & 0xFF);
            	data[3] = (byte)((data[3] | retVal0) & 0xFF);
            	byte complement53 = (byte)(data[2] >> 1 & 0x0001);
            	byte complement74 = (byte)(data[2] >> 4 & 0x0001);
            	if (complement53 > 0)
            	{
            		data[2] |= 0x10;
                }
            	else
            	{
            		data[2] &= (byte)(~0x10 & 0xFF);
            	}
            	if (complement74 > 0)
            	{
            		data[2] |= 0x02;
                }
            	else
            	{
            		data[2] &= (byte)(~0x02 & 0xFF);
            	}
            	data[1] = (byte)(data[1] ^ 74);
            	return;
            }

            if ( length < 16 )
            {
            	// The XOR with 125 and the left rotation of data[7] by 1 cancel Twist's final two
            	// steps. The steps after them keep working backwards through that recipe.
            	data[5] = (byte)(data[5] ^ 125);
            	byte retVal18 = (byte)(data[7] >> 7 & 0xFF);
            	data[7] = (byte)(data[7] << 1 & 0xFF);
            	data[7] = (byte)((data[7] | retVal18) & 0xFF);
            	byte complement58 = (byte)(data[4] >> 1 & 0x0001);
            	byte complement4 = (byte)(data[4] >> 2 & 0x0001);
            	if (complement58 > 0)
            	{
            		data[4] |= 0x04;
                }
            	else
            	{
            		data[4] &= (byte)(~0x04 & 0xFF);
            	}
            	if (complement4 > 0)
            	{
            		data[4] |= 0x02;
                }
            	else
            	{
            		data[4] &= (byte)(~0x02 & 0xFF);
            	}
            	byte temporary4 = data[6];
            	data[6] = data[5];
            	data[5] = temporary4;
            	data[4] = (byte)(data[4] ^ 185);
            	byte retVal73 = (byte)(data[6] >> 3 & 0xFF);
            	data[6] = (byte)(data[6] << 5 & 0xFF);
            	data[6] = (byte)((data[6] | retVal73) & 0xFF);
            	byte temporary39 = data[7];
            	data[7] = data[4];
            	data[4] = temporary39;
            	byte retVal72 = (byte)(data[3] >> 7 & 0xFF);
            	data[3] = (byte)(data[3] << 1 & 0xFF);
            	data[3] = (byte)((data[3] | retVal72) & 0xFF);
            	byte complement61 = (byte)(data[3] >> 4 & 0x0001);
            	byte complement31 = (byte)(data[3] >> 1 & 0x0001);
            	if (complement61 > 0)
            	{
            		data[3] |= 0x02;
                }
            	else
            	{
            		data[3] &= (byte)(~0x02 & 0xFF);
            	}
            	if (complement31 > 0)
            	{
            		data[3] |= 0x10;
                }
            	else
            	{
            		data[3] &= (byte)(~0x10 & 0xFF);
            	}
            	// A left rotation by 2 undoes Twist's right rotation by 2. The swap that follows
            	// returns this byte to position 4, where it started.
            	byte retVal42 = (byte)(data[5] >> 6 & 0xFF);
            	data[5] = (byte)(data[5] << 2 & 0xFF);
            	data[5] = (byte)((data[5] | retVal42) & 0xFF);
            	byte temporary49 = data[5];
            	data[5] = data[4];
            	data[4] = temporary49;
            	byte retVal70 = (byte)(data[7] >> 4 & 0xFF);
            	data[7] = (byte)(data[7] << 4 & 0xFF);
            	data[7] = (byte)((data[7] | retVal70) & 0xFF);
            	return;
            }

            if ( length < 32 )
            {
        		byte complement67 = (byte)(data[7] >> 4 & 0x0001);
        		byte complement73 = (byte)(data[7] >> 6 & 0x0001);
        		if (complement67 > 0)
        		{
        			data[7] |= 0x40;
                }
        		else
        		{
        			data[7] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement73 > 0)
        		{
        			data[7] |= 0x10;
                }
        		else
        		{
        			data[7] &= (byte)(~0x10 & 0xFF);
        		}
            	// data[9] is rotated right by 3 and data[0] right by 1 before the slot swaps. This
            	// is because Twist rotated data[0] only after moving the old data[15] into it.
            	byte retVal65 = (byte)(data[9] >> 3 & 0xFF);
            	data[9] = (byte)(data[9] << 5 & 0xFF);
            	data[9] = (byte)((data[9] | retVal65) & 0xFF);
            	byte retVal22 = (byte)(data[0] >> 1 & 0xFF);
            	data[0] = (byte)(data[0] << 7 & 0xFF);
            	data[0] = (byte)((data[0] | retVal22) & 0xFF);
            	byte temporary50 = data[10];
            	data[10] = data[13];
            	data[13] = temporary50;
            	byte temporary63 = data[15];
            	data[15] = data[0];
            	data[0] = temporary63;
        		byte complement32 = (byte)(data[6] >> 2 & 0x0001);
        		byte complement21 = (byte)(data[6] >> 1 & 0x0001);
        		if (complement32 > 0)
        		{
        			data[6] |= 0x02;
                }
        		else
        		{
        			data[6] &= (byte)(~0x02 & 0xFF);
        		}
        		if (complement21 > 0)
        		{
        			data[6] |= 0x04;
                }
        		else
        		{
        			data[6] &= (byte)(~0x04 & 0xFF);
        		}
            	return;
            }

            byte temporary11 = data[6];
            data[6] = data[6];
            data[6] = temporary11;
        	// This reverses the 32-plus recipe: it first repeats the nibble swaps on data[1] and
        	// data[25], then rotates data[21] right by 2, then redoes the swaps and bit exchanges
        	// in the opposite order.
        	byte retVal59 = (byte)(data[1] >> 4 & 0xFF);
        	data[1] = (byte)(data[1] << 4 & 0xFF);
        	data[1] = (byte)((data[1] | retVal59) & 0xFF);
        	byte retVal2 = (byte)(data[25] >> 4 & 0xFF);
        	data[25] = (byte)(data[25] << 4 & 0xFF);
        	data[25] = (byte)((data[25] | retVal2) & 0xFF);
        	byte retVal91 = (byte)(data[21] >> 2 & 0xFF);
        	data[21] = (byte)(data[21] << 6 & 0xFF);
        	data[21] = (byte)((data[21] | retVal91) & 0xFF);
        	byte temporary75 = data[14];
        	data[14] = data[23];
        	data[23] = temporary75;
        	// This exchanges bits 2 and 3 of data[8] (0x04 and 0x08) once more, reversing Twist's
        	// identical exchange. For example, 0x08 goes back to 0x04.
        	byte complement24 = (byte)(data[8] >> 3 & 0x0001);
        	byte complement64 = (byte)(data[8] >> 2 & 0x0001);
        	if (complement24 > 0)
        	{
        		data[8] |= 0x04;
            }
        	else
        	{
        		data[8] &= (byte)(~0x04 & 0xFF);
        	}
        	if (complement64 > 0)
        	{
        		data[8] |= 0x08;
            }
        	else
        	{
        		data[8] &= (byte)(~0x08 & 0xFF);
        	}
        	data[26] = (byte)(data[26] ^ 5);
        	byte temporary8 = data[11];
        	data[11] = data[16];
        	data[16] = temporary8;
        	// The bit exchanges on data[0] and data[13] come last here because Twist performed
        	// them first.
        	byte complement70 = (byte)(data[0] >> 7 & 0x0001);
        	byte complement36 = (byte)(data[0] >> 4 & 0x0001);
        	if (complement70 > 0)
        	{
        		data[0] |= 0x10;
            }
        	else
        	{
        		data[0] &= (byte)(~0x10 & 0xFF);
        	}
        	if (complement36 > 0)
        	{
        		data[0] |= 0x80;
            }
        	else
        	{
        		data[0] &= (byte)(~0x80 & 0xFF);
        	}
        	byte complement85 = (byte)(data[13] >> 1 & 0x0001);
        	byte complement20 = (byte)(data[13] >> 5 & 0x0001);
        	if (complement85 > 0)
        	{
        		data[13] |= 0x20;
            }
        	else
        	{
        		data[13] &= (byte)(~0x20 & 0xFF);
        	}
        	if (complement20 > 0)
        	{
        		data[13] |= 0x02;
            }
        	else
        	{
        		data[13] &= (byte)(~0x02 & 0xFF);
        	}
        }
    }
}
