/*
 * Scrambles a packet buffer in place, and restores it, by one of four fixed recipes chosen by the
 * effective length: under 8, under 16, under 32, or 32 and up. Buffers under 4 bytes are left
 * alone. Each recipe mixes XOR with constants, 8-bit rotations, byte swaps and exchanges of two
 * bits within a byte, and touches only a few positions below the lower bound of its range. Correct
 * runs the same recipe's steps backwards with each step inverted, so Twist followed by Correct
 * with equal lengths returns the original bytes.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_006 : PacketTwister
    {
        public PacketTwister_95800354_006() { }

        /// <summary>
        /// The branch depends only on min(data.Length, length), so a length larger than the array
        /// picks the branch for the real size: length 40 on a 6-byte array runs the under-8 recipe.
        /// Each branch reads only indices below its lower bound (the under-16 branch uses up to 7
        /// and needs at least 8 bytes), so no index check is needed inside. A negative length also
        /// returns early, and a null array fails at data.Length.
        /// </summary>
        public override void Twist( byte[] data, int length )
        {
            length = Math.Min( data.Length, length );
            if ( length < 4 )
                return;

            length = Math.Min( data.Length,length );
            if ( length < 8 )
            {
            	// Masking (x >> n) | (x << (8 - n)) to a byte rotates it right by n. Here data[0]
            	// is rotated right by 1 and then left by 2, a net left rotation by 1: 0x81 becomes
            	// 0xC0, then 0x03.
            	byte retVal91 = (byte)(data[0] >> 1 & 0xFF);
            	data[0] = (byte)(data[0] << 7 & 0xFF);
            	data[0] = (byte)((data[0] | retVal91) & 0xFF);
            	byte retVal31 = (byte)(data[0] >> 6 & 0xFF);
            	data[0] = (byte)(data[0] << 2 & 0xFF);
            	data[0] = (byte)((data[0] | retVal31) & 0xFF);
            	byte temporary2 = data[0];
            	data[0] = data[2];
            	data[2] = temporary2;
            	// The two XORs together equal one XOR with 169 (0x46 ^ 0xEF = 0xA9). Correct
            	// applies them in the other order, which gives the same result.
            	data[2] = (byte)(data[2] ^ 70);
            	data[2] = (byte)(data[2] ^ 239);
            	data[1] = (byte)(data[1] ^ 146);
            	return;
            }

            if ( length < 16 )
            {
            	data[6] = (byte)(data[6] ^ 121);
            	byte retVal40 = (byte)(data[0] >> 5 & 0xFF);
            	data[0] = (byte)(data[0] << 3 & 0xFF);
            	data[0] = (byte)((data[0] | retVal40) & 0xFF);
            	byte temporary1 = data[6];
            	data[6] = data[0];
            	data[0] = temporary1;
            	data[4] = (byte)(data[4] ^ 86);
            	// This second rotation of data[0], left by 5, acts on the byte that arrived from
            	// position 6 in the swap above, not on the byte that was rotated left by 3.
            	byte retVal16 = (byte)(data[0] >> 3 & 0xFF);
            	data[0] = (byte)(data[0] << 5 & 0xFF);
            	data[0] = (byte)((data[0] | retVal16) & 0xFF);
            	// The swaps in this run form one cycle over positions 1, 2, 3, 6 and 7: the values
            	// that started at 1, 2, 3, 6 and 7 end at 6, 1, 7, 3 and 2. Correct must perform
            	// the same swaps in reverse order to send each value home.
            	byte temporary2 = data[1];
            	data[1] = data[7];
            	data[7] = temporary2;
            	data[5] = (byte)(data[5] ^ 216);
            	byte temporary28 = data[7];
            	data[7] = data[6];
            	data[6] = temporary28;
            	byte temporary13 = data[3];
            	data[3] = data[7];
            	data[7] = temporary13;
            	byte temporary89 = data[1];
            	data[1] = data[2];
            	data[2] = temporary89;
            	byte retVal64 = (byte)(data[5] >> 3 & 0xFF);
            	data[5] = (byte)(data[5] << 5 & 0xFF);
            	data[5] = (byte)((data[5] | retVal64) & 0xFF);
            	return;
            }   

            if ( length < 32 )
            {
        		byte complement65 = (byte)(data[1] >> 6 & 0x0001);
        		byte complement11 = (byte)(data[1] >> 6 & 0x0001);
        		if (complement65 > 0)
        		{
        			data[1] |= 0x40;
            	}
        		else
        		{
        			data[1] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement11 > 0)
        		{
        			data[1] |= 0x40;
            	}
        		else
        		{
        			data[1] &= (byte)(~0x40 & 0xFF);
        		}
        		// Both bits are read into locals before either is written, so this block exchanges
        		// bits 3 and 6 of data[10] (0x08 becomes 0x40). Doing the exchange twice restores
        		// the byte, which is why Correct repeats the block unchanged.
        		byte complement3 = (byte)(data[10] >> 3 & 0x0001);
        		byte complement5 = (byte)(data[10] >> 6 & 0x0001);
        		if (complement3 > 0)
        		{
        			data[10] |= 0x40;
            	}
        		else
        		{
        			data[10] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement5 > 0)
        		{
        			data[10] |= 0x08;
            	}
        		else
        		{
        			data[10] &= (byte)(~0x08 & 0xFF);
        		}
        		// The same exchange is done on data[14], this time for bits 2 and 5 (0x04 and
        		// 0x20).
        		byte complement20 = (byte)(data[14] >> 5 & 0x0001);
        		byte complement34 = (byte)(data[14] >> 2 & 0x0001);
        		if (complement20 > 0)
        		{
        			data[14] |= 0x04;
            	}
        		else
        		{
        			data[14] &= (byte)(~0x04 & 0xFF);
        		}
        		if (complement34 > 0)
        		{
        			data[14] |= 0x20;
            	}
        		else
        		{
        			data[14] &= (byte)(~0x20 & 0xFF);
        		}
            	// data[2] is rotated left by 3 here and by 1 further down. Correct undoes this
            	// with right rotations by 1 and then by 3.
            	byte retVal39 = (byte)(data[2] >> 5 & 0xFF);
            	data[2] = (byte)(data[2] << 3 & 0xFF);
            	data[2] = (byte)((data[2] | retVal39) & 0xFF);
            	data[5] = (byte)(data[5] ^ 199);
            	byte retVal18 = (byte)(data[4] >> 7 & 0xFF);
            	data[4] = (byte)(data[4] << 1 & 0xFF);
            	data[4] = (byte)((data[4] | retVal18) & 0xFF);
            	byte temporary40 = data[12];
            	data[12] = data[7];
            	data[7] = temporary40;
            	byte retVal91 = (byte)(data[2] >> 7 & 0xFF);
            	data[2] = (byte)(data[2] << 1 & 0xFF);
            	data[2] = (byte)((data[2] | retVal91) & 0xFF);
            	byte retVal59 = (byte)(data[14] >> 6 & 0xFF);
            	data[14] = (byte)(data[14] << 2 & 0xFF);
            	data[14] = (byte)((data[14] | retVal59) & 0xFF);
            	return;
            }

        	// From 32 bytes up, only positions 7, 8, 16, 20, 22, 24 and 28 change. data[22] first
        	// has bits 2 and 6 exchanged.
        	byte complement58 = (byte)(data[22] >> 6 & 0x0001);
        	byte complement50 = (byte)(data[22] >> 2 & 0x0001);
        	if (complement58 > 0)
        	{
        		data[22] |= 0x04;
            }
        	else
        	{
        		data[22] &= (byte)(~0x04 & 0xFF);
        	}
        	if (complement50 > 0)
        	{
        		data[22] |= 0x40;
            }
        	else
        	{
        		data[22] &= (byte)(~0x40 & 0xFF);
        	}
        	// A rotation by 4 swaps the two nibbles (0x1F becomes 0xF1) and is its own inverse.
        	byte retVal47 = (byte)(data[7] >> 4 & 0xFF);
        	data[7] = (byte)(data[7] << 4 & 0xFF);
        	data[7] = (byte)((data[7] | retVal47) & 0xFF);
        	byte retVal92 = (byte)(data[28] >> 3 & 0xFF);
        	data[28] = (byte)(data[28] << 5 & 0xFF);
        	data[28] = (byte)((data[28] | retVal92) & 0xFF);
        	data[24] = (byte)(data[24] ^ 192);
        	data[20] = (byte)(data[20] ^ 41);
        	byte temporary67 = data[8];
        	data[8] = data[16];
        	data[16] = temporary67;                               

            return;
        }

        /// <summary>
        /// Correct chooses its branch by the same clamped-length rule and undoes that recipe from
        /// its last step to its first. It only restores the bytes when given the length Twist used:
        /// Twist with 20 and Correct with 12 select different branches.
        /// </summary>
        public override void Correct( byte[] data, int length )
        {
            length = Math.Min( data.Length, length );
            if (length < 4)
                return;

            if ( length < 8 )
            {
            	data[1] = (byte)(data[1] ^ 146);
            	data[2] = (byte)(data[2] ^ 239);
            	data[2] = (byte)(data[2] ^ 70);
            	byte temporary3 = data[0];
            	data[0] = data[2];
            	data[2] = temporary3;
            	// A right rotation by 2 followed by a left rotation by 1 is a net right rotation
            	// by 1. This cancels Twist's net left rotation, so 0x03 returns to 0x81.
            	byte retVal29 = (byte)(data[0] >> 2 & 0xFF);
            	data[0] = (byte)(data[0] << 6 & 0xFF);
            	data[0] = (byte)((data[0] | retVal29) & 0xFF);
            	byte retVal8 = (byte)(data[0] >> 7 & 0xFF);
            	data[0] = (byte)(data[0] << 1 & 0xFF);
            	data[0] = (byte)((data[0] | retVal8) & 0xFF);
            	return;
            }

            if ( length < 16 )
            {
            	byte retVal75 = (byte)(data[5] >> 5 & 0xFF);
            	data[5] = (byte)(data[5] << 3 & 0xFF);
            	data[5] = (byte)((data[5] | retVal75) & 0xFF);
            	// These swaps run Twist's cycle over positions 1, 2, 3, 6 and 7 backwards. The
            	// earlier left rotation of data[5] by 3 cancels Twist's rotation by 5, since 3 + 5
            	// = 8.
            	byte temporary17 = data[1];
            	data[1] = data[2];
            	data[2] = temporary17;
            	byte temporary53 = data[3];
            	data[3] = data[7];
            	data[7] = temporary53;
            	byte temporary24 = data[7];
            	data[7] = data[6];
            	data[6] = temporary24;
            	data[5] = (byte)(data[5] ^ 216);
            	byte temporary19 = data[1];
            	data[1] = data[7];
            	data[7] = temporary19;
            	byte retVal93 = (byte)(data[0] >> 5 & 0xFF);
            	data[0] = (byte)(data[0] << 3 & 0xFF);
            	data[0] = (byte)((data[0] | retVal93) & 0xFF);
            	data[4] = (byte)(data[4] ^ 86);
            	byte temporary61 = data[6];
            	data[6] = data[0];
            	data[0] = temporary61;
            	byte retVal66 = (byte)(data[0] >> 3 & 0xFF);
            	data[0] = (byte)(data[0] << 5 & 0xFF);
            	data[0] = (byte)((data[0] | retVal66) & 0xFF);
            	data[6] = (byte)(data[6] ^ 121);
            	return;
            }

            if ( length < 32 )
            {
        		byte retVal5 = (byte)(data[14] >> 2 & 0xFF);
        		data[14] = (byte)(data[14] << 6 & 0xFF);
        		data[14] = (byte)((data[14] | retVal5) & 0xFF);
        		byte retVal29 = (byte)(data[2] >> 1 & 0xFF);
        		data[2] = (byte)(data[2] << 7 & 0xFF);
        		data[2] = (byte)((data[2] | retVal29) & 0xFF);
        		byte temporary16 = data[12];
        		data[12] = data[7];
        		data[7] = temporary16;
        		byte retVal91 = (byte)(data[4] >> 1 & 0xFF);
        		data[4] = (byte)(data[4] << 7 & 0xFF);
        		data[4] = (byte)((data[4] | retVal91) & 0xFF);
        		data[5] = (byte)(data[5] ^ 199);
        		byte retVal24 = (byte)(data[2] >> 3 & 0xFF);
        		data[2] = (byte)(data[2] << 5 & 0xFF);
        		data[2] = (byte)((data[2] | retVal24) & 0xFF);
        		byte complement66 = (byte)(data[14] >> 5 & 0x0001);
        		byte complement15 = (byte)(data[14] >> 2 & 0x0001);
        		if (complement66 > 0)
        		{
        			data[14] |= 0x04;
            }
        		else
        		{
        			data[14] &= (byte)(~0x04 & 0xFF);
        		}
        		if (complement15 > 0)
        		{
        			data[14] |= 0x20;
            }
        		else
        		{
        			data[14] &= (byte)(~0x20 & 0xFF);
        		}
        		byte complement17 = (byte)(data[10] >> 3 & 0x0001);
        		byte complement57 = (byte)(data[10] >> 6 & 0x0001);
        		if (complement17 > 0)
        		{
        			data[10] |= 0x40;
            }
        		else
        		{
        			data[10] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement57 > 0)
        		{
        			data[10] |= 0x08;
            }
        		else
        		{
        			data[10] &= (byte)(~0x08 & 0xFF);
        		}
        		byte complement69 = (byte)(data[1] >> 6 & 0x0001);
        		byte complement26 = (byte)(data[1] >> 6 & 0x0001);
        		if (complement69 > 0)
        		{
        			data[1] |= 0x40;
            }
        		else
        		{
        			data[1] &= (byte)(~0x40 & 0xFF);
        		}
        		if (complement26 > 0)
        		{
        			data[1] |= 0x40;
            }
        		else
        		{
        			data[1] &= (byte)(~0x40 & 0xFF);
        		}
            	return;
            }

            // This reverses the 32-plus recipe. A left rotation by 3 on data[28] cancels Twist's
            // rotation by 5, and the bit exchange on data[22] comes last because Twist did it
            // first.
            byte temporary83 = data[8];
            data[8] = data[16];
            data[16] = temporary83;
            data[20] = (byte)(data[20] ^ 41);
            data[24] = (byte)(data[24] ^ 192);
            byte retVal52 = (byte)(data[28] >> 5 & 0xFF);
            data[28] = (byte)(data[28] << 3 & 0xFF);
            data[28] = (byte)((data[28] | retVal52) & 0xFF);
            byte retVal34 = (byte)(data[7] >> 4 & 0xFF);
            data[7] = (byte)(data[7] << 4 & 0xFF);
            data[7] = (byte)((data[7] | retVal34) & 0xFF);
        	byte complement93 = (byte)(data[22] >> 6 & 0x0001);
        	byte complement74 = (byte)(data[22] >> 2 & 0x0001);
        	if (complement93 > 0)
        	{
        		data[22] |= 0x04;
            }
        	else
        	{
        		data[22] &= (byte)(~0x04 & 0xFF);
        	}
        	if (complement74 > 0)
        	{
        		data[22] |= 0x40;
            }
        	else
        	{
        		data[22] &= (byte)(~0x40 & 0xFF);
        	}
        }
    }
}
