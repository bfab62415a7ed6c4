/*
 * Scrambles the first bytes of a buffer in place and restores them, as an override of
 * PacketTwister. Twist clamps length to the array size and does nothing below 4. Otherwise it runs
 * one of four fixed step lists, chosen by the clamped length: 4–7, 8–15, 16–31, or 32 and more.
 * Each list uses only constant XORs, byte swaps, swaps of two bits inside a byte and left
 * rotations, and it touches only indices below the smallest length of its tier. Correct runs the
 * same tier's inverse steps from last to first, so bytes come back only when both calls see the
 * same clamped length.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_019 : PacketTwister
	{
		/// <summary>
		/// Works in place and returns nothing; for a 20-byte buffer only indices 3, 5 and 8 to 12
		/// change. A null data throws as soon as data.Length is read.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			// A clamped length under 4, including a negative one, leaves data unchanged.
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Swap data[0] and data[3], then flip bit 2 of the byte now in data[3].
				byte b = data[0];
				data[0] = data[3];
				data[3] = b;
				data[3] ^= 4;
				// Both bits are read before either is written, so the two ifs swap bits 7 and 6 of
				// data[1]. unchecked((byte)-65) is 0xBF, the mask that clears bit 6, and -129
				// gives 0x7F, which clears bit 7. The other bit-pair blocks follow the same
				// read-both-then-write pattern.
				byte b2 = (byte)(data[1] >> 7 & 1);
				byte b3 = (byte)(data[1] >> 6 & 1);
				if (b2 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (b3 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					data[1] &= unchecked((byte)-129);
				}
				// Together these flip data[0] by 36 ^ 86 = 114; their order relative to the swaps
				// below matters, because each swap changes which byte later steps hit.
				data[0] ^= 36;
				data[0] ^= 86;
				// This tier swaps data[0] and data[1] three times, netting one exchange. The XOR
				// of data[2] and the nibble swap sit between those swaps and never touch data[0]
				// or data[1].
				byte b4 = data[1];
				data[1] = data[0];
				data[0] = b4;
				data[2] ^= 59;
				byte b5 = data[0];
				data[0] = data[1];
				data[1] = b5;
				// A left rotation by 4 swaps the two nibbles, so 0xAB becomes 0xBA; the >> 4 keeps
				// the bits that << 4 pushes out.
				byte b6 = (byte)(data[2] >> 4 & 255);
				data[2] = (byte)(data[2] << 4 & 255);
				data[2] = (byte)(data[2] | b6 & 255);
				byte b7 = data[0];
				data[0] = data[1];
				data[1] = b7;
				return;
			}
			if (length < 16)
			{
				// XOR 54 lands on data[4] before it is swapped into data[2], so the bit swaps
				// below act on the former data[4]. Correct must therefore swap back before
				// removing that XOR.
				data[7] ^= 212;
				data[4] ^= 54;
				byte b8 = data[2];
				data[2] = data[4];
				data[4] = b8;
				data[3] ^= 28;
				byte b9 = (byte)(data[2] >> 6 & 1);
				byte b10 = (byte)(data[2] >> 1 & 1);
				if (b9 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				if (b10 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				// The bits 3/4 swap shares no bit with the bits 6/1 swap above.
				byte b11 = (byte)(data[2] >> 3 & 1);
				byte b12 = (byte)(data[2] >> 4 & 1);
				if (b11 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				if (b12 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				data[5] ^= 134;
				// The pairing of >> (8 - n) with << n is a left rotation by n. data[1] is rotated
				// by 6 here and by 7 below, 13 in all, the same as a rotation by 5: 0x81 becomes
				// 0x30.
				byte b13 = (byte)(data[1] >> 2 & 255);
				data[1] = (byte)(data[1] << 6 & 255);
				data[1] = (byte)(data[1] | b13 & 255);
				// data[3] is rotated left by 5 after its XOR with 28, so Correct rotates it by 3
				// before removing the XOR.
				byte b14 = (byte)(data[3] >> 3 & 255);
				data[3] = (byte)(data[3] << 5 & 255);
				data[3] = (byte)(data[3] | b14 & 255);
				byte b15 = (byte)(data[1] >> 1 & 255);
				data[1] = (byte)(data[1] << 7 & 255);
				data[1] = (byte)(data[1] | b15 & 255);
				byte b16 = data[7];
				data[7] = data[7];
				data[7] = b16;
				byte b17 = data[0];
				data[0] = data[0];
				data[0] = b17;
				return;
			}
			if (length < 32)
			{
				// The 16-to-31-byte tier reaches no index above 12. data[8] takes XOR 28, a swap
				// of bits 2 and 3, then XOR 185, and Correct mirrors that order.
				data[8] ^= 28;
				byte b18 = (byte)(data[3] >> 2 & 1);
				byte b19 = (byte)(data[3] >> 6 & 1);
				if (b18 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (b19 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				data[11] ^= 168;
				// The swap comes first, so XOR 165 applies to the byte that started in data[9].
				byte b20 = data[9];
				data[9] = data[10];
				data[10] = b20;
				data[10] ^= 165;
				byte b21 = (byte)(data[8] >> 2 & 1);
				byte b22 = (byte)(data[8] >> 3 & 1);
				if (b21 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (b22 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				data[8] ^= 185;
				data[12] ^= 124;
				byte b23 = (byte)(data[5] >> 1 & 1);
				byte b24 = (byte)(data[5] >> 7 & 1);
				if (b23 > 0)
				{
					data[5] |= 128;
				}
				else
				{
					data[5] &= unchecked((byte)-129);
				}
				if (b24 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				// Rotating data[10] left by 1 turns 0x81 into 0x03; Correct restores it with a
				// rotation by 7.
				byte b25 = (byte)(data[10] >> 7 & 255);
				data[10] = (byte)(data[10] << 1 & 255);
				data[10] = (byte)(data[10] | b25 & 255);
				return;
			}
			// The 32-byte-and-up tier touches only data[11], data[12], data[24], data[28] and
			// data[30], whatever the length.
			byte b26 = (byte)(data[30] >> 4 & 1);
			byte b27 = (byte)(data[30] >> 4 & 1);
			if (b26 > 0)
			{
				data[30] |= 16;
			}
			else
			{
				data[30] &= unchecked((byte)-17);
			}
			if (b27 > 0)
			{
				data[30] |= 16;
			}
			else
			{
				data[30] &= unchecked((byte)-17);
			}
			data[12] ^= 63;
			byte b28 = (byte)(data[24] >> 1 & 1);
			byte b29 = (byte)(data[24] >> 2 & 1);
			if (b28 > 0)
			{
				data[24] |= 4;
			}
			else
			{
				data[24] &= unchecked((byte)-5);
			}
			if (b29 > 0)
			{
				data[24] |= 2;
			}
			else
			{
				data[24] &= unchecked((byte)-3);
			}
			// data[11] is XORed with 225 here and 135 below, 225 ^ 135 = 102 combined.
			data[11] ^= 225;
			// Bits 2 and 4 of data[28] are swapped before its XOR with 233, which is why Correct
			// removes that XOR first.
			byte b30 = (byte)(data[28] >> 2 & 1);
			byte b31 = (byte)(data[28] >> 4 & 1);
			if (b30 > 0)
			{
				data[28] |= 16;
			}
			else
			{
				data[28] &= unchecked((byte)-17);
			}
			if (b31 > 0)
			{
				data[28] |= 4;
			}
			else
			{
				data[28] &= unchecked((byte)-5);
			}
			data[11] ^= 135;
			data[28] ^= 233;
		}

		/// <summary>
		/// Reverses Twist by applying each tier's steps in the opposite order. XORs and bit-pair
		/// swaps are their own inverses, and each rotation is replaced by its complement to 8. The
		/// length here is clamped to data.Length the way it is in Twist.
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
				// Begins with the last data[0]/data[1] swap of the short tier and walks back. The
				// nibble swap is its own inverse, so it repeats unchanged.
				byte b = data[0];
				data[0] = data[1];
				data[1] = b;
				byte b2 = (byte)(data[2] >> 4 & 255);
				data[2] = (byte)(data[2] << 4 & 255);
				data[2] = (byte)(data[2] | b2 & 255);
				byte b3 = data[0];
				data[0] = data[1];
				data[1] = b3;
				data[2] ^= 59;
				byte b4 = data[1];
				data[1] = data[0];
				data[0] = b4;
				data[0] ^= 86;
				data[0] ^= 36;
				byte b5 = (byte)(data[1] >> 7 & 1);
				byte b6 = (byte)(data[1] >> 6 & 1);
				if (b5 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (b6 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					data[1] &= unchecked((byte)-129);
				}
				data[3] ^= 4;
				byte b7 = data[0];
				data[0] = data[3];
				data[3] = b7;
				return;
			}
			if (length < 16)
			{
				byte b8 = data[0];
				data[0] = data[0];
				data[0] = b8;
				byte b9 = data[7];
				data[7] = data[7];
				data[7] = b9;
				// Rotations by 1, 3 and 2 undo Twist's rotations by 7, 5 and 6 in reverse order.
				// The 0x30 from the Twist example becomes 0x60 and then 0x81 again.
				byte b10 = (byte)(data[1] >> 7 & 255);
				data[1] = (byte)(data[1] << 1 & 255);
				data[1] = (byte)(data[1] | b10 & 255);
				byte b11 = (byte)(data[3] >> 5 & 255);
				data[3] = (byte)(data[3] << 3 & 255);
				data[3] = (byte)(data[3] | b11 & 255);
				byte b12 = (byte)(data[1] >> 6 & 255);
				data[1] = (byte)(data[1] << 2 & 255);
				data[1] = (byte)(data[1] | b12 & 255);
				data[5] ^= 134;
				// The bit-pair blocks reappear unchanged, since each is its own inverse, but in
				// reverse order: bits 3/4 first, then 6/1.
				byte b13 = (byte)(data[2] >> 3 & 1);
				byte b14 = (byte)(data[2] >> 4 & 1);
				if (b13 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				if (b14 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				byte b15 = (byte)(data[2] >> 6 & 1);
				byte b16 = (byte)(data[2] >> 1 & 1);
				if (b15 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				if (b16 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				data[3] ^= 28;
				// Swap data[2] and data[4] back before removing XOR 54 from data[4].
				byte b17 = data[2];
				data[2] = data[4];
				data[4] = b17;
				data[4] ^= 54;
				data[7] ^= 212;
				return;
			}
			if (length < 32)
			{
				// A rotation by 7 undoes Twist's rotation by 1 on data[10] and comes first because
				// Twist did it last; 0x03 returns to 0x81.
				byte b18 = (byte)(data[10] >> 1 & 255);
				data[10] = (byte)(data[10] << 7 & 255);
				data[10] = (byte)(data[10] | b18 & 255);
				byte b19 = (byte)(data[5] >> 1 & 1);
				byte b20 = (byte)(data[5] >> 7 & 1);
				if (b19 > 0)
				{
					data[5] |= 128;
				}
				else
				{
					data[5] &= unchecked((byte)-129);
				}
				if (b20 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				data[12] ^= 124;
				// XOR 185 is removed before the bits 2/3 swap, and XOR 28 only at the end.
				data[8] ^= 185;
				byte b21 = (byte)(data[8] >> 2 & 1);
				byte b22 = (byte)(data[8] >> 3 & 1);
				if (b21 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (b22 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				data[10] ^= 165;
				// Remove XOR 165 from data[10] before the swap returns that byte to data[9].
				byte b23 = data[9];
				data[9] = data[10];
				data[10] = b23;
				data[11] ^= 168;
				byte b24 = (byte)(data[3] >> 2 & 1);
				byte b25 = (byte)(data[3] >> 6 & 1);
				if (b24 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (b25 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				data[8] ^= 28;
				return;
			}
			// data[28] loses its XOR with 233 before its bits 2 and 4 are swapped back.
			data[28] ^= 233;
			data[11] ^= 135;
			byte b26 = (byte)(data[28] >> 2 & 1);
			byte b27 = (byte)(data[28] >> 4 & 1);
			if (b26 > 0)
			{
				data[28] |= 16;
			}
			else
			{
				data[28] &= unchecked((byte)-17);
			}
			if (b27 > 0)
			{
				data[28] |= 4;
			}
			else
			{
				data[28] &= unchecked((byte)-5);
			}
			data[11] ^= 225;
			byte b28 = (byte)(data[24] >> 1 & 1);
			byte b29 = (byte)(data[24] >> 2 & 1);
			if (b28 > 0)
			{
				data[24] |= 4;
			}
			else
			{
				data[24] &= unchecked((byte)-5);
			}
			if (b29 > 0)
			{
				data[24] |= 2;
			}
			else
			{
				data[24] &= unchecked((byte)-3);
			}
			data[12] ^= 63;
			byte b30 = (byte)(data[30] >> 4 & 1);
			byte b31 = (byte)(data[30] >> 4 & 1);
			if (b30 > 0)
			{
				data[30] |= 16;
			}
			else
			{
				data[30] &= unchecked((byte)-17);
			}
			if (b31 > 0)
			{
				data[30] |= 16;
			}
			else
			{
				data[30] &= unchecked((byte)-17);
			}
		}
	}
}
