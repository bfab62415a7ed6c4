/*
 * Scrambles the leading bytes of a buffer in place and restores them, using fixed XOR masks, bit
 * rotations, exchanges of two bits within a byte and swaps of two bytes. Twist and Correct clamp
 * length to the array and branch on it the same way: under 4 nothing changes, then 4–7, 8–15,
 * 16–31, or 32 and up. Correct performs the exact reverse of the matching Twist branch, last step
 * first. Both calls must therefore receive the same length for the data to come back unchanged.
 * Nothing is stored between calls.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_052 : PacketTwister
	{
		/// <summary>
		/// The positions touched in each branch stay at or below 3, 5, 14 and 28, each below that
		/// branch's minimum length, so no access passes the clamped length. A null array throws at
		/// data.Length.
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
				// Both bits are captured before any write, so this block exchanges bits 4 and 2 of
				// data[3]: 0x10 becomes 0x04. The masks (byte)-5 and (byte)-17 are 0xFB and 0xEF.
				byte firstBit1 = (byte)(data[3] >> 4 & 1);
				byte secondBit1 = (byte)(data[3] >> 2 & 1);
				if (firstBit1 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (secondBit1 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				// Shifting left 3 and or-ing the top 3 bits back in rotates data[2] left by 3, so
				// 0xE0 becomes 0x07. Correct rotates left by 5.
				byte carry1 = (byte)(data[2] >> 5 & 255);
				data[2] = (byte)(data[2] << 3 & 255);
				data[2] = (byte)((data[2] | carry1) & 255);
				// data[0] and data[2] are swapped three times in this branch, an odd count. After
				// Twist, index 0 holds data[2] rotated left by 3 and index 2 holds the original
				// data[0]. The bit steps in between touch only data[1] and data[3].
				byte temp1 = data[2];
				data[2] = data[0];
				data[0] = temp1;
				byte temp2 = data[3];
				data[3] = data[3];
				data[3] = temp2;
				// A rotation by 4 exchanges nibbles, so 0x3C becomes 0xC3, and it is its own
				// inverse.
				byte carry2 = (byte)(data[1] >> 4 & 255);
				data[1] = (byte)(data[1] << 4 & 255);
				data[1] = (byte)((data[1] | carry2) & 255);
				byte temp3 = data[2];
				data[2] = data[0];
				data[0] = temp3;
				byte firstBit2 = (byte)(data[1] >> 5 & 1);
				byte secondBit2 = (byte)(data[1] >> 2 & 1);
				if (firstBit2 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (secondBit2 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				byte firstBit3 = (byte)(data[3] >> 7 & 1);
				byte secondBit3 = (byte)(data[3] >> 2 & 1);
				if (firstBit3 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (secondBit3 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				byte temp4 = data[0];
				data[0] = data[2];
				data[2] = temp4;
				byte firstBit4 = (byte)(data[3] >> 6 & 1);
				byte secondBit4 = (byte)(data[3] >> 7 & 1);
				if (firstBit4 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (secondBit4 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				// 204 (0xCC) sets bit 6 but not bit 5. This mask and the following exchange of
				// bits 6 and 5 therefore do not commute, and Correct must undo the exchange before
				// removing the mask.
				data[1] = (byte)(data[1] ^ 204);
				byte firstBit5 = (byte)(data[1] >> 6 & 1);
				byte secondBit5 = (byte)(data[1] >> 5 & 1);
				if (firstBit5 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (secondBit5 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				return;
			}
			if (length < 16)
			{
				// After this swap the byte from index 2 sits at index 4 and is rotated left by 2
				// below. Correct rotates data[4] left by 6 before swapping it back.
				byte temp5 = data[4];
				data[4] = data[2];
				data[2] = temp5;
				byte temp6 = data[3];
				data[3] = data[3];
				data[3] = temp6;
				data[1] = (byte)(data[1] ^ 165);
				byte firstBit6 = (byte)(data[1] >> 3 & 1);
				byte secondBit6 = (byte)(data[1] >> 6 & 1);
				if (firstBit6 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (secondBit6 > 0)
				{
					data[1] |= 8;
				}
				else
				{
					data[1] &= unchecked((byte)-9);
				}
				byte carry3 = (byte)(data[4] >> 6 & 255);
				data[4] = (byte)(data[4] << 2 & 255);
				data[4] = (byte)((data[4] | carry3) & 255);
				byte temp7 = data[0];
				data[0] = data[0];
				data[0] = temp7;
				byte firstBit7 = (byte)(data[5] >> 2 & 1);
				byte secondBit7 = (byte)(data[5] >> 2 & 1);
				if (firstBit7 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				if (secondBit7 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				data[0] = (byte)(data[0] ^ 50);
				return;
			}
			if (length < 32)
			{
				byte firstBit8 = (byte)(data[1] >> 1 & 1);
				byte secondBit8 = (byte)(data[1] >> 2 & 1);
				if (firstBit8 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (secondBit8 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				// Index 14 is the furthest this branch reaches, valid because length is at least
				// 16 here.
				byte temp8 = data[0];
				data[0] = data[14];
				data[14] = temp8;
				byte firstBit9 = (byte)(data[6] >> 2 & 1);
				byte secondBit9 = (byte)(data[6] >> 5 & 1);
				if (firstBit9 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				if (secondBit9 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				// data[4] is masked twice in this branch, with 141 here and 188 below. Together
				// these flip the same bits as one XOR with 49 (0x31), and Correct applies both
				// again.
				data[4] = (byte)(data[4] ^ 141);
				byte firstBit10 = (byte)(data[3] >> 7 & 1);
				byte secondBit10 = (byte)(data[3] >> 3 & 1);
				if (firstBit10 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (secondBit10 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				data[4] = (byte)(data[4] ^ 188);
				data[6] = (byte)(data[6] ^ 63);
				return;
			}
			byte firstBit11 = (byte)(data[4] >> 7 & 1);
			byte secondBit11 = (byte)(data[4] >> 7 & 1);
			if (firstBit11 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)-129);
			}
			if (secondBit11 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)-129);
			}
			// Rotating data[26] left by 1 moves bit 7 to bit 0, so 0x80 becomes 0x01. Correct
			// undoes it with a left rotation by 7.
			byte carry4 = (byte)(data[26] >> 7 & 255);
			data[26] = (byte)(data[26] << 1 & 255);
			data[26] = (byte)((data[26] | carry4) & 255);
			data[0] = (byte)(data[0] ^ 156);
			data[25] = (byte)(data[25] ^ 165);
			// Exchanges bits 1 and 6 of data[28]. Index 28 is the highest this branch reaches, so
			// a length of at least 32 covers it.
			byte firstBit12 = (byte)(data[28] >> 1 & 1);
			byte secondBit12 = (byte)(data[28] >> 6 & 1);
			if (firstBit12 > 0)
			{
				data[28] |= 64;
			}
			else
			{
				data[28] &= unchecked((byte)-65);
			}
			if (secondBit12 > 0)
			{
				data[28] |= 2;
			}
			else
			{
				data[28] &= unchecked((byte)-3);
			}
			byte firstBit13 = (byte)(data[23] >> 4 & 1);
			byte secondBit13 = (byte)(data[23] >> 3 & 1);
			if (firstBit13 > 0)
			{
				data[23] |= 8;
			}
			else
			{
				data[23] &= unchecked((byte)-9);
			}
			if (secondBit13 > 0)
			{
				data[23] |= 16;
			}
			else
			{
				data[23] &= unchecked((byte)-17);
			}
		}

		/// <summary>
		/// Reverses Twist's matching branch step by step from the end. Rotations by k are undone by
		/// rotations by 8 - k, while XORs, byte swaps and bit exchanges repeat unchanged since each
		/// is its own inverse. A length differing from the one passed to Twist may pick another
		/// branch and leave the bytes scrambled.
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
				// This undoes Twist's final step first: the exchange of bits 6 and 5 on data[1]
				// must come off before the 0xCC mask.
				byte firstBit1 = (byte)(data[1] >> 6 & 1);
				byte secondBit1 = (byte)(data[1] >> 5 & 1);
				if (firstBit1 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (secondBit1 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				data[1] = (byte)(data[1] ^ 204);
				byte firstBit2 = (byte)(data[3] >> 6 & 1);
				byte secondBit2 = (byte)(data[3] >> 7 & 1);
				if (firstBit2 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (secondBit2 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				byte temp1 = data[0];
				data[0] = data[2];
				data[2] = temp1;
				byte firstBit3 = (byte)(data[3] >> 7 & 1);
				byte secondBit3 = (byte)(data[3] >> 2 & 1);
				if (firstBit3 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (secondBit3 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				byte firstBit4 = (byte)(data[1] >> 5 & 1);
				byte secondBit4 = (byte)(data[1] >> 2 & 1);
				if (firstBit4 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (secondBit4 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				byte temp2 = data[2];
				data[2] = data[0];
				data[0] = temp2;
				byte carry1 = (byte)(data[1] >> 4 & 255);
				data[1] = (byte)(data[1] << 4 & 255);
				data[1] = (byte)((data[1] | carry1) & 255);
				byte temp3 = data[3];
				data[3] = data[3];
				data[3] = temp3;
				// After this third swap data[2] again holds the byte Twist rotated left by 3, and
				// data[0] holds its original value. The rotation by 5 below completes the restore.
				byte temp4 = data[2];
				data[2] = data[0];
				data[0] = temp4;
				byte carry2 = (byte)(data[2] >> 3 & 255);
				data[2] = (byte)(data[2] << 5 & 255);
				data[2] = (byte)((data[2] | carry2) & 255);
				byte firstBit5 = (byte)(data[3] >> 4 & 1);
				byte secondBit5 = (byte)(data[3] >> 2 & 1);
				if (firstBit5 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (secondBit5 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				return;
			}
			if (length < 16)
			{
				data[0] = (byte)(data[0] ^ 50);
				byte firstBit6 = (byte)(data[5] >> 2 & 1);
				byte secondBit6 = (byte)(data[5] >> 2 & 1);
				if (firstBit6 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				if (secondBit6 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				byte temp5 = data[0];
				data[0] = data[0];
				data[0] = temp5;
				// A left rotation by 6 reverses Twist's rotation of data[4] by 2 while the byte
				// still sits at index 4. The swap with data[2] that follows returns it to index 2.
				byte carry3 = (byte)(data[4] >> 2 & 255);
				data[4] = (byte)(data[4] << 6 & 255);
				data[4] = (byte)((data[4] | carry3) & 255);
				byte firstBit7 = (byte)(data[1] >> 3 & 1);
				byte secondBit7 = (byte)(data[1] >> 6 & 1);
				if (firstBit7 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (secondBit7 > 0)
				{
					data[1] |= 8;
				}
				else
				{
					data[1] &= unchecked((byte)-9);
				}
				data[1] = (byte)(data[1] ^ 165);
				byte temp6 = data[3];
				data[3] = data[3];
				data[3] = temp6;
				byte temp7 = data[4];
				data[4] = data[2];
				data[2] = temp7;
				return;
			}
			if (length < 32)
			{
				// Both masks on data[4] come off in reverse order, 188 and then 141, around the
				// exchange of bits 7 and 3 of data[3], mirroring Twist's sequence.
				data[6] = (byte)(data[6] ^ 63);
				data[4] = (byte)(data[4] ^ 188);
				byte firstBit8 = (byte)(data[3] >> 7 & 1);
				byte secondBit8 = (byte)(data[3] >> 3 & 1);
				if (firstBit8 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (secondBit8 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				data[4] = (byte)(data[4] ^ 141);
				byte firstBit9 = (byte)(data[6] >> 2 & 1);
				byte secondBit9 = (byte)(data[6] >> 5 & 1);
				if (firstBit9 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				if (secondBit9 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				// The byte swap and the bit exchanges in this branch are self-inverse, so they
				// repeat unchanged, only in reverse order.
				byte temp8 = data[0];
				data[0] = data[14];
				data[14] = temp8;
				byte firstBit10 = (byte)(data[1] >> 1 & 1);
				byte secondBit10 = (byte)(data[1] >> 2 & 1);
				if (firstBit10 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (secondBit10 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				return;
			}
			byte firstBit11 = (byte)(data[23] >> 4 & 1);
			byte secondBit11 = (byte)(data[23] >> 3 & 1);
			if (firstBit11 > 0)
			{
				data[23] |= 8;
			}
			else
			{
				data[23] &= unchecked((byte)-9);
			}
			if (secondBit11 > 0)
			{
				data[23] |= 16;
			}
			else
			{
				data[23] &= unchecked((byte)-17);
			}
			byte firstBit12 = (byte)(data[28] >> 1 & 1);
			byte secondBit12 = (byte)(data[28] >> 6 & 1);
			if (firstBit12 > 0)
			{
				data[28] |= 64;
			}
			else
			{
				data[28] &= unchecked((byte)-65);
			}
			if (secondBit12 > 0)
			{
				data[28] |= 2;
			}
			else
			{
				data[28] &= unchecked((byte)-3);
			}
			data[25] = (byte)(data[25] ^ 165);
			data[0] = (byte)(data[0] ^ 156);
			// A left rotation by 7 equals a right rotation by one and reverses Twist's left
			// rotation of data[26].
			byte carry4 = (byte)(data[26] >> 1 & 255);
			data[26] = (byte)(data[26] << 7 & 255);
			data[26] = (byte)((data[26] | carry4) & 255);
			byte firstBit13 = (byte)(data[4] >> 7 & 1);
			byte secondBit13 = (byte)(data[4] >> 7 & 1);
			if (firstBit13 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)-129);
			}
			if (secondBit13 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)-129);
			}
		}
	}
}
