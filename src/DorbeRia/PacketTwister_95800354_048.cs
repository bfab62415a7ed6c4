/*
 * Scrambles and restores a packet buffer in place with byte swaps, XORs with fixed constants, byte
 * rotations and swaps of two bits within one byte. Twist does nothing below 4 bytes. Otherwise it
 * chooses one step list from the length clamped to the array size: 4–7, 8–15, 16–31, or 32 and up.
 * Correct runs the inverse of each step of that list in reverse order, so it needs the same length
 * Twist got. The methods hold no state, and only the first 32 bytes can change.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_048 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// After this clamp indices stay in range, and a negative length returns below. A null
			// array throws on data.Length.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			// The highest index read per band is 3, 3, 14 and 31, each below the band's lower
			// bound, so it exists after the clamp.
			if (length < 8)
			{
				// The swap comes first, so the rotate below acts on the byte that began at index
				// 0.
				byte b = data[0];
				data[0] = data[1];
				data[1] = b;
				// Rotates left by 3, e.g. 0xE0 becomes 0x07. Correct rotates left by 5.
				byte b2 = (byte)(data[1] >> 5 & byte.MaxValue);
				data[1] = (byte)(data[1] << 3 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b2) & 255);
				byte b3 = data[3];
				data[3] = data[2];
				data[2] = b3;
				// A rotate left by 7 is a rotate right by 1. Correct undoes it with a rotate left
				// by 1.
				byte b4 = (byte)(data[0] >> 1 & byte.MaxValue);
				data[0] = (byte)(data[0] << 7 & byte.MaxValue);
				data[0] = (byte)((int)(data[0] | b4) & 255);
				// Swaps bits 1 and 2 of data[0], reading both bits before writing either.
				byte b5 = (byte)(data[0] >> 1 & 1);
				byte b6 = (byte)(data[0] >> 2 & 1);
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
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)~2);
				}
				// Swaps bits 5 and 6 of data[1].
				byte b7 = (byte)(data[1] >> 5 & 1);
				byte b8 = (byte)(data[1] >> 6 & 1);
				if (b7 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)~64);
				}
				if (b8 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)~32);
				}
				// 149 has bit 7 set and bit 1 clear, so this XOR and the following swap of bits 7
				// and 1 do not commute. Correct undoes the swap before XORing.
				data[3] ^= 149;
				byte b9 = (byte)(data[2] >> 4 & byte.MaxValue);
				data[2] = (byte)(data[2] << 4 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b9) & 255);
				byte b10 = (byte)(data[3] >> 7 & 1);
				byte b11 = (byte)(data[3] >> 1 & 1);
				if (b10 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				if (b11 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)~128);
				}
				// Swaps bits 4 and 2 of data[0], a different pair from the earlier 1 and 2.
				byte b12 = (byte)(data[0] >> 4 & 1);
				byte b13 = (byte)(data[0] >> 2 & 1);
				if (b12 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)~4);
				}
				if (b13 > 0)
				{
					data[0] |= 16;
				}
				else
				{
					data[0] &= unchecked((byte)~16);
				}
				// Rotates data[1] left by 2, then swaps its bits 1 and 4.
				byte b14 = (byte)(data[1] >> 6 & byte.MaxValue);
				data[1] = (byte)(data[1] << 2 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b14) & 255);
				byte b15 = (byte)(data[1] >> 1 & 1);
				byte b16 = (byte)(data[1] >> 4 & 1);
				if (b15 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)~16);
				}
				if (b16 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)~2);
				}
				// This last swap is the first step Correct undoes.
				byte b17 = data[1];
				data[1] = data[3];
				data[3] = b17;
				return;
			}
			if (length < 16)
			{
				// The XOR with 204 comes before the rotate left by 3, so Correct rotates left by 5
				// first and XORs last.
				data[1] ^= 204;
				byte b18 = (byte)(data[1] >> 5 & byte.MaxValue);
				data[1] = (byte)(data[1] << 3 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b18) & 255);
				// Swaps bits 1 and 4 of data[2]. The next block swaps bits 4 and 5 of data[1].
				byte b19 = (byte)(data[2] >> 1 & 1);
				byte b20 = (byte)(data[2] >> 4 & 1);
				if (b19 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)~16);
				}
				if (b20 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)~2);
				}
				byte b21 = (byte)(data[1] >> 5 & 1);
				byte b22 = (byte)(data[1] >> 4 & 1);
				if (b21 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)~16);
				}
				if (b22 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)~32);
				}
				// data[3] is rotated left by 2 and then swapped into index 2. Correct swaps back
				// first and then rotates left by 6.
				byte b23 = (byte)(data[3] >> 6 & byte.MaxValue);
				data[3] = (byte)(data[3] << 2 & byte.MaxValue);
				data[3] = (byte)((int)(data[3] | b23) & 255);
				byte b24 = data[3];
				data[3] = data[2];
				data[2] = b24;
				return;
			}
			if (length < 32)
			{
				// An XOR with 32 flips only bit 5 of data[9].
				data[9] ^= 32;
				// Rotates data[2] left by 6. Correct rotates left by 2.
				byte b25 = (byte)(data[2] >> 2 & byte.MaxValue);
				data[2] = (byte)(data[2] << 6 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b25) & 255);
				byte b26 = (byte)(data[3] >> 1 & 1);
				byte b27 = (byte)(data[3] >> 1 & 1);
				if (b26 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				if (b27 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				// This XOR hits the byte first at index 8. The swaps below move it to 13, where it
				// is rotated left by 1.
				data[8] ^= 75;
				// The three swaps touch distinct indices. Afterwards the byte from index 7 sits at
				// 11 and gets bits 3 and 4 swapped.
				byte b28 = data[14];
				data[14] = data[0];
				data[0] = b28;
				byte b29 = data[7];
				data[7] = data[11];
				data[11] = b29;
				byte b30 = data[13];
				data[13] = data[8];
				data[8] = b30;
				byte b31 = (byte)(data[11] >> 4 & 1);
				byte b32 = (byte)(data[11] >> 3 & 1);
				if (b31 > 0)
				{
					data[11] |= 8;
				}
				else
				{
					data[11] &= unchecked((byte)~8);
				}
				if (b32 > 0)
				{
					data[11] |= 16;
				}
				else
				{
					data[11] &= unchecked((byte)~16);
				}
				// Rotates left by 1, e.g. 0x80 becomes 0x01.
				byte b33 = (byte)(data[13] >> 7 & byte.MaxValue);
				data[13] = (byte)(data[13] << 1 & byte.MaxValue);
				data[13] = (byte)((int)(data[13] | b33) & 255);
				return;
			}
			// data[27] takes three XORs (189, 21 and 25), a net mask of 177, before it is swapped
			// to index 12 at the end.
			data[27] ^= 189;
			data[27] ^= 21;
			data[25] ^= 197;
			data[3] ^= 111;
			// Swaps bits 5 and 2 of data[15].
			byte b34 = (byte)(data[15] >> 5 & 1);
			byte b35 = (byte)(data[15] >> 2 & 1);
			if (b34 > 0)
			{
				data[15] |= 4;
			}
			else
			{
				data[15] &= unchecked((byte)~4);
			}
			if (b35 > 0)
			{
				data[15] |= 32;
			}
			else
			{
				data[15] &= unchecked((byte)~32);
			}
			data[27] ^= 25;
			// Swaps indices 16 and 31. Then data[20] is XORed and data[13] is rotated left by 2.
			byte b36 = data[16];
			data[16] = data[31];
			data[31] = b36;
			data[20] ^= 247;
			byte b37 = (byte)(data[13] >> 6 & byte.MaxValue);
			data[13] = (byte)(data[13] << 2 & byte.MaxValue);
			data[13] = (byte)((int)(data[13] | b37) & 255);
			// Because this swap is last, Correct swaps 27 and 12 first to bring the XORed byte
			// back before removing its masks.
			byte b38 = data[27];
			data[27] = data[12];
			data[12] = b38;
		}

		/// <summary>
		/// This is the inverse of Twist, step by step in reverse order. Length is clamped as in
		/// Twist, so it falls in the same size band that Twist saw.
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
				// Each two-bit swap is its own inverse, so these repeat Twist's swaps unchanged.
				byte b = data[1];
				data[1] = data[3];
				data[3] = b;
				byte b2 = (byte)(data[1] >> 1 & 1);
				byte b3 = (byte)(data[1] >> 4 & 1);
				if (b2 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)~16);
				}
				if (b3 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)~2);
				}
				// A rotate left by 6 undoes Twist's rotate left by 2 on data[1].
				byte b4 = (byte)(data[1] >> 2 & byte.MaxValue);
				data[1] = (byte)(data[1] << 6 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b4) & 255);
				byte b5 = (byte)(data[0] >> 4 & 1);
				byte b6 = (byte)(data[0] >> 2 & 1);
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
				byte b7 = (byte)(data[3] >> 7 & 1);
				byte b8 = (byte)(data[3] >> 1 & 1);
				if (b7 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				if (b8 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)~128);
				}
				// The nibble swap is its own inverse. The XOR with 149 follows only after the bit
				// 7/1 swap is undone.
				byte b9 = (byte)(data[2] >> 4 & byte.MaxValue);
				data[2] = (byte)(data[2] << 4 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b9) & 255);
				data[3] ^= 149;
				byte b10 = (byte)(data[1] >> 5 & 1);
				byte b11 = (byte)(data[1] >> 6 & 1);
				if (b10 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)~64);
				}
				if (b11 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)~32);
				}
				byte b12 = (byte)(data[0] >> 1 & 1);
				byte b13 = (byte)(data[0] >> 2 & 1);
				if (b12 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)~4);
				}
				if (b13 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)~2);
				}
				// A rotate left by 1 undoes the rotate left by 7: 0x80 becomes 0x01.
				byte b14 = (byte)(data[0] >> 7 & byte.MaxValue);
				data[0] = (byte)(data[0] << 1 & byte.MaxValue);
				data[0] = (byte)((int)(data[0] | b14) & 255);
				byte b15 = data[3];
				data[3] = data[2];
				data[2] = b15;
				// A rotate left by 5 undoes the rotate left by 3 before the byte is swapped back
				// to index 0.
				byte b16 = (byte)(data[1] >> 3 & byte.MaxValue);
				data[1] = (byte)(data[1] << 5 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b16) & 255);
				byte b17 = data[0];
				data[0] = data[1];
				data[1] = b17;
				return;
			}
			if (length < 16)
			{
				// Undoes the final swap, then rotates data[3] left by 6 to undo the rotate left by
				// 2.
				byte b18 = data[3];
				data[3] = data[2];
				data[2] = b18;
				byte b19 = (byte)(data[3] >> 2 & byte.MaxValue);
				data[3] = (byte)(data[3] << 6 & byte.MaxValue);
				data[3] = (byte)((int)(data[3] | b19) & 255);
				byte b20 = (byte)(data[1] >> 5 & 1);
				byte b21 = (byte)(data[1] >> 4 & 1);
				if (b20 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)~16);
				}
				if (b21 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)~32);
				}
				byte b22 = (byte)(data[2] >> 1 & 1);
				byte b23 = (byte)(data[2] >> 4 & 1);
				if (b22 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)~16);
				}
				if (b23 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)~2);
				}
				// A rotate left by 5 followed by the XOR with 204 reverses Twist's first two steps
				// in this band.
				byte b24 = (byte)(data[1] >> 3 & byte.MaxValue);
				data[1] = (byte)(data[1] << 5 & byte.MaxValue);
				data[1] = (byte)((int)(data[1] | b24) & 255);
				data[1] ^= 204;
				return;
			}
			if (length < 32)
			{
				// A rotate left by 7 undoes Twist's rotate left by 1 on data[13].
				byte b25 = (byte)(data[13] >> 1 & byte.MaxValue);
				data[13] = (byte)(data[13] << 7 & byte.MaxValue);
				data[13] = (byte)((int)(data[13] | b25) & 255);
				byte b26 = (byte)(data[11] >> 4 & 1);
				byte b27 = (byte)(data[11] >> 3 & 1);
				if (b26 > 0)
				{
					data[11] |= 8;
				}
				else
				{
					data[11] &= unchecked((byte)~8);
				}
				if (b27 > 0)
				{
					data[11] |= 16;
				}
				else
				{
					data[11] &= unchecked((byte)~16);
				}
				// The swaps are undone in reverse order, so data[8] holds its XORed byte again
				// before the mask is removed.
				byte b28 = data[13];
				data[13] = data[8];
				data[8] = b28;
				byte b29 = data[7];
				data[7] = data[11];
				data[11] = b29;
				byte b30 = data[14];
				data[14] = data[0];
				data[0] = b30;
				data[8] ^= 75;
				byte b31 = (byte)(data[3] >> 1 & 1);
				byte b32 = (byte)(data[3] >> 1 & 1);
				if (b31 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				if (b32 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)~2);
				}
				// A rotate left by 2 undoes the rotate left by 6. Clearing the XOR on data[9]
				// comes last.
				byte b33 = (byte)(data[2] >> 6 & byte.MaxValue);
				data[2] = (byte)(data[2] << 2 & byte.MaxValue);
				data[2] = (byte)((int)(data[2] | b33) & 255);
				data[9] ^= 32;
				return;
			}
			byte b34 = data[27];
			data[27] = data[12];
			data[12] = b34;
			// A rotate left by 6 undoes Twist's rotate left by 2 on data[13].
			byte b35 = (byte)(data[13] >> 2 & byte.MaxValue);
			data[13] = (byte)(data[13] << 6 & byte.MaxValue);
			data[13] = (byte)((int)(data[13] | b35) & 255);
			data[20] ^= 247;
			byte b36 = data[16];
			data[16] = data[31];
			data[31] = b36;
			// XOR is its own inverse, so these masks remove the net 177 from data[27].
			data[27] ^= 25;
			byte b37 = (byte)(data[15] >> 5 & 1);
			byte b38 = (byte)(data[15] >> 2 & 1);
			if (b37 > 0)
			{
				data[15] |= 4;
			}
			else
			{
				data[15] &= unchecked((byte)~4);
			}
			if (b38 > 0)
			{
				data[15] |= 32;
			}
			else
			{
				data[15] &= unchecked((byte)~32);
			}
			data[3] ^= 111;
			data[25] ^= 197;
			data[27] ^= 21;
			data[27] ^= 189;
		}
	}
}
