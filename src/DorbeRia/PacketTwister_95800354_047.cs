/*
 * Scrambles a packet buffer in place and restores it using byte swaps, XORs with fixed constants,
 * byte rotations and swaps of two bits inside one byte. Twist leaves buffers under 4 bytes
 * unchanged. Otherwise it picks one step list by the length after clamping it to the array size:
 * 4–7, 8–15, 16–31, or 32 and up. Correct applies the inverse of each step of the same list in
 * reverse order. Neither method keeps state, and no step touches an index above 31, so larger
 * buffers keep every byte past 31 as it was.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_047 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// After this clamp no index can pass the array end, and a negative length falls below
			// 4 and returns. A null array throws here on data.Length.
			length = Math.Min(data.Length, length);
			// Every band reads at least index 3, so shorter buffers are skipped.
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			// Each band touches only indices below its own lower bound: at most 3, 7, 10 and 31.
			// Since length never exceeds data.Length, those indices always exist.
			if (length < 8)
			{
				// Rotates data[0] left by one by saving the top bit and ORing it back into bit 0,
				// e.g. 0x81 becomes 0x03.
				byte b = (byte)(data[0] >> 7 & byte.MaxValue);
				data[0] = (byte)(data[0] << 1 & byte.MaxValue);
				data[0] = (byte)((int)(data[0] | b) & 255);
				// Both bits are read before either is written, which swaps bits 6 and 3 of
				// data[3]. Writing first would copy one bit over the other.
				byte b2 = (byte)(data[3] >> 6 & 1);
				byte b3 = (byte)(data[3] >> 3 & 1);
				if (b2 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)~8);
				}
				if (b3 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)~64);
				}
				// A rotate by 4 swaps the two nibbles, e.g. 0x1F becomes 0xF1.
				byte b4 = (byte)(data[1] >> 4 & byte.MaxValue);
				data[1] = (byte)(data[1] << 4 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b4) & 255);
				byte b5 = (byte)(data[2] >> 4 & byte.MaxValue);
				data[2] = (byte)(data[2] << 4 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b5) & 255);
				byte b6 = (byte)(data[1] >> 4 & byte.MaxValue);
				data[1] = (byte)(data[1] << 4 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b6) & 255);
				return;
			}
			if (length < 16)
			{
				byte b7 = (byte)(data[0] >> 7 & 1);
				byte b8 = (byte)(data[0] >> 7 & 1);
				if (b7 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)~128);
				}
				if (b8 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)~128);
				}
				// Swaps bits 3 and 4 of data[3].
				byte b9 = (byte)(data[3] >> 3 & 1);
				byte b10 = (byte)(data[3] >> 4 & 1);
				if (b9 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)~16);
				}
				if (b10 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)~8);
				}
				// After this swap, the XOR with 201 lands on the byte that started at index 5, so
				// Correct must XOR before swapping back.
				byte b11 = data[5];
				data[5] = data[6];
				data[6] = b11;
				data[6] ^= 201;
				// Rotates left by 5: the top 3 bits wrap to the bottom. Correct undoes it with a
				// rotate left by 3.
				byte b12 = (byte)(data[5] >> 3 & byte.MaxValue);
				data[5] = (byte)(data[5] << 5 & byte.MaxValue);
				data[5] = (byte)((int)(data[5] | b12) & 255);
				byte b13 = data[2];
				data[2] = data[6];
				data[6] = b13;
				// A rotate left by 6 is a rotate right by 2, e.g. 0x03 becomes 0xC0.
				byte b14 = (byte)(data[7] >> 2 & byte.MaxValue);
				data[7] = (byte)(data[7] << 6 & byte.MaxValue);
				data[7] = (byte)((int)(data[7] | b14) & 255);
				byte b15 = (byte)(data[1] >> 6 & byte.MaxValue);
				data[1] = (byte)(data[1] << 2 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b15) & 255);
				data[5] ^= 166;
				// The byte that started at index 3 moves to index 6 here and is rotated left by 6
				// below. The byte that started at index 2 ends at index 3.
				byte b16 = data[6];
				data[6] = data[3];
				data[3] = b16;
				// Swaps bits 1 and 7 of data[1].
				byte b17 = (byte)(data[1] >> 1 & 1);
				byte b18 = (byte)(data[1] >> 7 & 1);
				if (b17 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					data[1] &= unchecked((byte)~128);
				}
				if (b18 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)~2);
				}
				byte b19 = (byte)(data[6] >> 2 & byte.MaxValue);
				data[6] = (byte)(data[6] << 6 & byte.MaxValue);
				data[6] = (byte)((int)(data[6] | b19) & 255);
				byte b20 = (byte)(data[4] >> 1 & 1);
				byte b21 = (byte)(data[4] >> 1 & 1);
				if (b20 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)~2);
				}
				if (b21 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)~2);
				}
				return;
			}
			if (length < 32)
			{
				// data[5] gets two XORs in this band, 155 and then 73, a net mask of 210.
				data[0] ^= 98;
				// Rotates data[8] left by 5 and then swaps bits 2 and 3. Correct swaps the bits
				// back before rotating, because the rotation changes which bits sit at 2 and 3.
				byte b22 = (byte)(data[8] >> 3 & byte.MaxValue);
				data[8] = (byte)(data[8] << 5 & byte.MaxValue);
				data[8] = (byte)((int)(data[8] | b22) & 255);
				byte b23 = (byte)(data[8] >> 2 & 1);
				byte b24 = (byte)(data[8] >> 3 & 1);
				if (b23 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)~8);
				}
				if (b24 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)~4);
				}
				byte b25 = (byte)(data[10] >> 2 & byte.MaxValue);
				data[10] = (byte)(data[10] << 6 & byte.MaxValue);
				data[10] = (byte)((int)(data[10] | b25) & 255);
				data[5] ^= 155;
				byte b26 = (byte)(data[10] >> 6 & byte.MaxValue);
				data[10] = (byte)(data[10] << 2 & byte.MaxValue);
				data[10] = (byte)((int)(data[10] | b26) & 255);
				data[5] ^= 73;
				data[4] ^= 114;
				return;
			}
			// Only reached with length 32 or more, so indices 30 and 31 exist.
			byte b27 = data[30];
			data[30] = data[3];
			data[3] = b27;
			// Swaps bits 7 and 2 of data[4].
			byte b28 = (byte)(data[4] >> 7 & 1);
			byte b29 = (byte)(data[4] >> 2 & 1);
			if (b28 > 0)
			{
				data[4] |= 4;
			}
			else
			{
				data[4] &= unchecked((byte)~4);
			}
			if (b29 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)~128);
			}
			// A rotate left by 7 equals a rotate right by 1, e.g. 0x01 becomes 0x80. Correct
			// rotates left by 1.
			byte b30 = (byte)(data[31] >> 1 & byte.MaxValue);
			data[31] = (byte)(data[31] << 7 & byte.MaxValue);
			data[31] = (byte)((int)(data[31] | b30) & 255);
			// Swaps bits 2 and 4 of data[11].
			byte b31 = (byte)(data[11] >> 2 & 1);
			byte b32 = (byte)(data[11] >> 4 & 1);
			if (b31 > 0)
			{
				data[11] |= 16;
			}
			else
			{
				data[11] &= unchecked((byte)~16);
			}
			if (b32 > 0)
			{
				data[11] |= 4;
			}
			else
			{
				data[11] &= unchecked((byte)~4);
			}
		}

		/// <summary>
		/// Each step of Twist is mirrored here in reverse order. Length is clamped to the array
		/// length as in Twist, so the same length puts the buffer in the same size band
		/// Twist used. Otherwise the wrong inverse runs.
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
				// The nibble swaps and the two-bit swap are each their own inverse, so they repeat
				// unchanged, in reverse order.
				byte b = (byte)(data[1] >> 4 & byte.MaxValue);
				data[1] = (byte)(data[1] << 4 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b) & 255);
				byte b2 = (byte)(data[2] >> 4 & byte.MaxValue);
				data[2] = (byte)(data[2] << 4 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b2) & 255);
				byte b3 = (byte)(data[1] >> 4 & byte.MaxValue);
				data[1] = (byte)(data[1] << 4 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b3) & 255);
				byte b4 = (byte)(data[3] >> 6 & 1);
				byte b5 = (byte)(data[3] >> 3 & 1);
				if (b4 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)~8);
				}
				if (b5 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)~64);
				}
				// A rotate right by one undoes Twist's rotate left by one: 0x03 becomes 0x81
				// again.
				byte b6 = (byte)(data[0] >> 1 & byte.MaxValue);
				data[0] = (byte)(data[0] << 7 & byte.MaxValue);
				data[0] = (byte)((int)(data[0] | b6) & 255);
				return;
			}
			if (length < 16)
			{
				byte b7 = (byte)(data[4] >> 1 & 1);
				byte b8 = (byte)(data[4] >> 1 & 1);
				if (b7 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)~2);
				}
				if (b8 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)~2);
				}
				// A rotate left by 2 undoes Twist's rotate left by 6 on data[6].
				byte b9 = (byte)(data[6] >> 6 & byte.MaxValue);
				data[6] = (byte)(data[6] << 2 & byte.MaxValue);
				data[6] = (byte)((int)(data[6] | b9) & 255);
				byte b10 = (byte)(data[1] >> 1 & 1);
				byte b11 = (byte)(data[1] >> 7 & 1);
				if (b10 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					data[1] &= unchecked((byte)~128);
				}
				if (b11 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)~2);
				}
				// The swaps are undone in the opposite order: 6↔3, then 2↔6, then 5↔6. This way
				// each byte retraces its path.
				byte b12 = data[6];
				data[6] = data[3];
				data[3] = b12;
				data[5] ^= 166;
				byte b13 = (byte)(data[1] >> 2 & byte.MaxValue);
				data[1] = (byte)(data[1] << 6 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b13) & 255);
				byte b14 = (byte)(data[7] >> 6 & byte.MaxValue);
				data[7] = (byte)(data[7] << 2 & byte.MaxValue);
				data[7] = (byte)((int)(data[7] | b14) & 255);
				byte b15 = data[2];
				data[2] = data[6];
				data[6] = b15;
				byte b16 = (byte)(data[5] >> 5 & byte.MaxValue);
				data[5] = (byte)(data[5] << 3 & byte.MaxValue);
				data[5] = (byte)((int)(data[5] | b16) & 255);
				// The XOR comes before the swap back, since in Twist it hit index 6 after the
				// swap.
				data[6] ^= 201;
				byte b17 = data[5];
				data[5] = data[6];
				data[6] = b17;
				byte b18 = (byte)(data[3] >> 3 & 1);
				byte b19 = (byte)(data[3] >> 4 & 1);
				if (b18 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)~16);
				}
				if (b19 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)~8);
				}
				byte b20 = (byte)(data[0] >> 7 & 1);
				byte b21 = (byte)(data[0] >> 7 & 1);
				if (b20 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)~128);
				}
				if (b21 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)~128);
				}
				return;
			}
			if (length < 32)
			{
				// XOR is its own inverse, so repeating the masks restores data[4] and data[5].
				data[4] ^= 114;
				data[5] ^= 73;
				byte b22 = (byte)(data[10] >> 2 & byte.MaxValue);
				data[10] = (byte)(data[10] << 6 & byte.MaxValue);
				data[10] = (byte)((int)(data[10] | b22) & 255);
				data[5] ^= 155;
				byte b23 = (byte)(data[10] >> 6 & byte.MaxValue);
				data[10] = (byte)(data[10] << 2 & byte.MaxValue);
				data[10] = (byte)((int)(data[10] | b23) & 255);
				byte b24 = (byte)(data[8] >> 2 & 1);
				byte b25 = (byte)(data[8] >> 3 & 1);
				if (b24 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)~8);
				}
				if (b25 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)~4);
				}
				// The rotate left by 3 undoes Twist's rotate left by 5 only after bits 2 and 3 are
				// back in place.
				byte b26 = (byte)(data[8] >> 5 & byte.MaxValue);
				data[8] = (byte)(data[8] << 3 & byte.MaxValue);
				data[8] = (byte)((int)(data[8] | b26) & 255);
				data[0] ^= 98;
				return;
			}
			byte b27 = (byte)(data[11] >> 2 & 1);
			byte b28 = (byte)(data[11] >> 4 & 1);
			if (b27 > 0)
			{
				data[11] |= 16;
			}
			else
			{
				data[11] &= unchecked((byte)~16);
			}
			if (b28 > 0)
			{
				data[11] |= 4;
			}
			else
			{
				data[11] &= unchecked((byte)~4);
			}
			byte b29 = (byte)(data[31] >> 7 & byte.MaxValue);
			data[31] = (byte)(data[31] << 1 & byte.MaxValue);
			data[31] = (byte)((int)(data[31] | b29) & 255);
			byte b30 = (byte)(data[4] >> 7 & 1);
			byte b31 = (byte)(data[4] >> 2 & 1);
			if (b30 > 0)
			{
				data[4] |= 4;
			}
			else
			{
				data[4] &= unchecked((byte)~4);
			}
			if (b31 > 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)~128);
			}
			// The swap of indices 30 and 3 was Twist's first step in this band, so it is undone
			// last.
			byte b32 = data[30];
			data[30] = data[3];
			data[3] = b32;
		}
	}
}
