/*
 * Scrambles a byte buffer in place, and Correct restores it. The length, capped at the array size,
 * selects a branch for 4–7, 8–15, 16–31, or 32 and more bytes; anything shorter is left unchanged.
 * Each branch mixes byte XORs, rotations, bit-pair swaps and byte exchanges, so scrambled bytes
 * can end up at other indices. Correct runs the same branch in reverse order with inverted steps.
 * That only restores the input when it sees the same capped length Twist did. Indices in each
 * branch stay below its lower bound.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_107 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// A null array throws at data.Length. A negative length, or one below 4, returns
			// without changing anything.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				data[0] = (byte)(data[0] ^ 0x43);
				byte b = (byte)((int)(data[2] >> 7) & 1);
				byte b2 = (byte)((int)(data[2] >> 7) & 1);
				if (b > 0)
				{
					data[2] |= 128;
				}
				else
				{
					data[2] &= unchecked((byte)-129);
				}
				if (b2 > 0)
				{
					data[2] |= 128;
				}
				else
				{
					data[2] &= unchecked((byte)-129);
				}
				// data[2] gets XOR 0xFD here and a swap of bits 6 and 1 below. Since 0xFD has bit
				// 6 set and bit 1 clear, Correct has to swap those bits back before it XORs.
				data[1] = (byte)(data[1] ^ 0x2E);
				data[2] = (byte)(data[2] ^ 0xFD);
				byte b3 = (byte)((int)(data[0] >> 1) & 1);
				byte b4 = (byte)((int)(data[0] >> 1) & 1);
				if (b3 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				if (b4 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				data[3] = (byte)(data[3] ^ 0x13);
				// Both bits are read before either is written, and each is then stored in the
				// other's place: 0x40 becomes 0x02.
				byte b5 = (byte)((int)(data[2] >> 6) & 1);
				byte b6 = (byte)((int)(data[2] >> 1) & 1);
				if (b5 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				if (b6 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				// Rotates data[1] left by 7, which is a right rotation by 1: 0x01 becomes 0x80.
				byte b7 = (byte)((int)(data[1] >> 1) & 0xFF);
				data[1] = (byte)((int)(data[1] << 7) & 0xFF);
				data[1] = (byte)(((int)data[1] | (int)b7) & 0xFF);
				// This exchange and the one at the end form a 3-cycle. Starting from A, B, C at
				// indices 0 to 2, the scrambled bytes end up as B, C, A.
				byte b8 = data[2];
				data[2] = data[0];
				data[0] = b8;
				byte b9 = (byte)((int)(data[0] >> 1) & 1);
				byte b10 = (byte)((int)(data[0] >> 6) & 1);
				if (b9 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				if (b10 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				byte b11 = (byte)((int)(data[0] >> 1) & 1);
				byte b12 = (byte)((int)(data[0] >> 6) & 1);
				if (b11 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				if (b12 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				byte b13 = data[0];
				data[0] = data[1];
				data[1] = b13;
			}
			else if (length < 16)
			{
				// Bits 1 and 3 of data[5] are swapped before data[5] and data[6] are exchanged, so
				// the altered byte ends at index 6. Correct exchanges the bytes back before
				// repeating this bit swap.
				byte b14 = (byte)((int)(data[5] >> 1) & 1);
				byte b15 = (byte)((int)(data[5] >> 3) & 1);
				if (b14 > 0)
				{
					data[5] |= 8;
				}
				else
				{
					data[5] &= unchecked((byte)-9);
				}
				if (b15 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				// Nibble swap of data[7], followed later by a swap of its bits 1 and 2. Correct
				// undoes that bit swap first.
				byte b16 = (byte)((int)(data[7] >> 4) & 0xFF);
				data[7] = (byte)((int)(data[7] << 4) & 0xFF);
				data[7] = (byte)(((int)data[7] | (int)b16) & 0xFF);
				byte b17 = data[6];
				data[6] = data[5];
				data[5] = b17;
				byte b18 = (byte)((int)(data[7] >> 1) & 1);
				byte b19 = (byte)((int)(data[7] >> 2) & 1);
				if (b18 > 0)
				{
					data[7] |= 4;
				}
				else
				{
					data[7] &= unchecked((byte)-5);
				}
				if (b19 > 0)
				{
					data[7] |= 2;
				}
				else
				{
					data[7] &= unchecked((byte)-3);
				}
				byte b20 = data[1];
				data[1] = data[0];
				data[0] = b20;
				data[3] = (byte)(data[3] ^ 0x6E);
			}
			else if (length < 32)
			{
				// data[2] is rotated left by 2 here and by 3 at the end of the branch, 5 in total.
				byte b21 = (byte)((int)(data[2] >> 6) & 0xFF);
				data[2] = (byte)((int)(data[2] << 2) & 0xFF);
				data[2] = (byte)(((int)data[2] | (int)b21) & 0xFF);
				data[10] = (byte)(data[10] ^ 0x7B);
				data[15] = (byte)(data[15] ^ 0xDD);
				byte b22 = (byte)((int)(data[1] >> 2) & 0xFF);
				data[1] = (byte)((int)(data[1] << 6) & 0xFF);
				data[1] = (byte)(((int)data[1] | (int)b22) & 0xFF);
				// The two XORs combine into a single XOR of data[14] with 0x65.
				data[14] = (byte)(data[14] ^ 0xDB);
				data[14] = (byte)(data[14] ^ 0xBE);
				byte b23 = (byte)((int)(data[2] >> 5) & 0xFF);
				data[2] = (byte)((int)(data[2] << 3) & 0xFF);
				data[2] = (byte)(((int)data[2] | (int)b23) & 0xFF);
			}
			else
			{
				// data[6] is rotated left by 2 now and has its bits 3 and 6 swapped later. Correct
				// therefore swaps those bits before its left rotation by 6.
				byte b24 = (byte)((int)(data[6] >> 6) & 0xFF);
				data[6] = (byte)((int)(data[6] << 2) & 0xFF);
				data[6] = (byte)(((int)data[6] | (int)b24) & 0xFF);
				// The bit-pair swaps on data[17] (bits 3/6), data[16] (bits 3/4) and data[4] (bits
				// 5/6) are each their own inverse.
				byte b25 = (byte)((int)(data[17] >> 3) & 1);
				byte b26 = (byte)((int)(data[17] >> 6) & 1);
				if (b25 > 0)
				{
					data[17] |= 64;
				}
				else
				{
					data[17] &= unchecked((byte)-65);
				}
				if (b26 > 0)
				{
					data[17] |= 8;
				}
				else
				{
					data[17] &= unchecked((byte)-9);
				}
				byte b27 = (byte)((int)(data[16] >> 3) & 1);
				byte b28 = (byte)((int)(data[16] >> 4) & 1);
				if (b27 > 0)
				{
					data[16] |= 16;
				}
				else
				{
					data[16] &= unchecked((byte)-17);
				}
				if (b28 > 0)
				{
					data[16] |= 8;
				}
				else
				{
					data[16] &= unchecked((byte)-9);
				}
				byte b29 = (byte)((int)(data[4] >> 6) & 1);
				byte b30 = (byte)((int)(data[4] >> 5) & 1);
				if (b29 > 0)
				{
					data[4] |= 32;
				}
				else
				{
					data[4] &= unchecked((byte)-33);
				}
				if (b30 > 0)
				{
					data[4] |= 64;
				}
				else
				{
					data[4] &= unchecked((byte)-65);
				}
				byte b31 = (byte)((int)(data[30] >> 1) & 1);
				byte b32 = (byte)((int)(data[30] >> 1) & 1);
				if (b31 > 0)
				{
					data[30] |= 2;
				}
				else
				{
					data[30] &= unchecked((byte)-3);
				}
				if (b32 > 0)
				{
					data[30] |= 2;
				}
				else
				{
					data[30] &= unchecked((byte)-3);
				}
				data[23] = (byte)(data[23] ^ 0xD5);
				// data[16], already bit-swapped, moves to index 1. The old data[1] moves to index
				// 16 and is XORed with 0xC1 below.
				byte b33 = data[16];
				data[16] = data[1];
				data[1] = b33;
				byte b34 = (byte)((int)(data[6] >> 3) & 1);
				byte b35 = (byte)((int)(data[6] >> 6) & 1);
				if (b34 > 0)
				{
					data[6] |= 64;
				}
				else
				{
					data[6] &= unchecked((byte)-65);
				}
				if (b35 > 0)
				{
					data[6] |= 8;
				}
				else
				{
					data[6] &= unchecked((byte)-9);
				}
				// Rotates data[21] left by 7; Correct rotates it left by 1.
				byte b36 = (byte)((int)(data[21] >> 1) & 0xFF);
				data[21] = (byte)((int)(data[21] << 7) & 0xFF);
				data[21] = (byte)(((int)data[21] | (int)b36) & 0xFF);
				byte b37 = data[13];
				data[13] = data[30];
				data[30] = b37;
				data[16] = (byte)(data[16] ^ 0xC1);
				byte b38 = data[24];
				data[24] = data[2];
				data[2] = b38;
				data[8] = (byte)(data[8] ^ 0x7B);
			}
		}

		/// <summary>
		/// Inverse of Twist. Runs the mirrored steps for the branch selected by the length
		/// clamped to the array size.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// The cap and branch choice match Twist; with fewer than 4 bytes, nothing changes.
			length = Math.Min(data.Length, length);
			if (length >= 4)
			{
				if (length < 8)
				{
					// Undoes the final 0/1 exchange first and the 0/2 exchange afterwards. From B,
					// C, A this gives C, B, A and then A, B, C, putting each byte back at its
					// index.
					byte b = data[0];
					data[0] = data[1];
					data[1] = b;
					byte b2 = (byte)((int)(data[0] >> 1) & 1);
					byte b3 = (byte)((int)(data[0] >> 6) & 1);
					if (b2 > 0)
					{
						data[0] |= 64;
					}
					else
					{
						data[0] &= unchecked((byte)-65);
					}
					if (b3 > 0)
					{
						data[0] |= 2;
					}
					else
					{
						data[0] &= unchecked((byte)-3);
					}
					byte b4 = (byte)((int)(data[0] >> 1) & 1);
					byte b5 = (byte)((int)(data[0] >> 6) & 1);
					if (b4 > 0)
					{
						data[0] |= 64;
					}
					else
					{
						data[0] &= unchecked((byte)-65);
					}
					if (b5 > 0)
					{
						data[0] |= 2;
					}
					else
					{
						data[0] &= unchecked((byte)-3);
					}
					byte b6 = data[2];
					data[2] = data[0];
					data[0] = b6;
					byte b7 = (byte)((int)(data[1] >> 7) & 0xFF);
					data[1] = (byte)((int)(data[1] << 1) & 0xFF);
					data[1] = (byte)(((int)data[1] | (int)b7) & 0xFF);
					// Swaps bits 6 and 1 of data[2] back before the 0xFD XOR below. For example,
					// Twist makes 0x00 into 0xBF; swapping gives 0xFD and XORing gives 0x00.
					// XORing first would give 0x42 instead.
					byte b8 = (byte)((int)(data[2] >> 6) & 1);
					byte b9 = (byte)((int)(data[2] >> 1) & 1);
					if (b8 > 0)
					{
						data[2] |= 2;
					}
					else
					{
						data[2] &= unchecked((byte)-3);
					}
					if (b9 > 0)
					{
						data[2] |= 64;
					}
					else
					{
						data[2] &= unchecked((byte)-65);
					}
					data[3] = (byte)(data[3] ^ 0x13);
					byte b10 = (byte)((int)(data[0] >> 1) & 1);
					byte b11 = (byte)((int)(data[0] >> 1) & 1);
					if (b10 > 0)
					{
						data[0] |= 2;
					}
					else
					{
						data[0] &= unchecked((byte)-3);
					}
					if (b11 > 0)
					{
						data[0] |= 2;
					}
					else
					{
						data[0] &= unchecked((byte)-3);
					}
					data[2] = (byte)(data[2] ^ 0xFD);
					data[1] = (byte)(data[1] ^ 0x2E);
					byte b12 = (byte)((int)(data[2] >> 7) & 1);
					byte b13 = (byte)((int)(data[2] >> 7) & 1);
					if (b12 > 0)
					{
						data[2] |= 128;
					}
					else
					{
						data[2] &= unchecked((byte)-129);
					}
					if (b13 > 0)
					{
						data[2] |= 128;
					}
					else
					{
						data[2] &= unchecked((byte)-129);
					}
					data[0] = (byte)(data[0] ^ 0x43);
				}
				else if (length < 16)
				{
					data[3] = (byte)(data[3] ^ 0x6E);
					byte b14 = data[1];
					data[1] = data[0];
					data[0] = b14;
					byte b15 = (byte)((int)(data[7] >> 1) & 1);
					byte b16 = (byte)((int)(data[7] >> 2) & 1);
					if (b15 > 0)
					{
						data[7] |= 4;
					}
					else
					{
						data[7] &= unchecked((byte)-5);
					}
					if (b16 > 0)
					{
						data[7] |= 2;
					}
					else
					{
						data[7] &= unchecked((byte)-3);
					}
					byte b17 = data[6];
					data[6] = data[5];
					data[5] = b17;
					byte b18 = (byte)((int)(data[7] >> 4) & 0xFF);
					data[7] = (byte)((int)(data[7] << 4) & 0xFF);
					data[7] = (byte)(((int)data[7] | (int)b18) & 0xFF);
					byte b19 = (byte)((int)(data[5] >> 1) & 1);
					byte b20 = (byte)((int)(data[5] >> 3) & 1);
					if (b19 > 0)
					{
						data[5] |= 8;
					}
					else
					{
						data[5] &= unchecked((byte)-9);
					}
					if (b20 > 0)
					{
						data[5] |= 2;
					}
					else
					{
						data[5] &= unchecked((byte)-3);
					}
				}
				else if (length < 32)
				{
					// The rotations of data[2] by 5 here and by 6 at the end add to 11, which is 3
					// mod 8. That exactly offsets Twist's total of 5.
					byte b21 = (byte)((int)(data[2] >> 3) & 0xFF);
					data[2] = (byte)((int)(data[2] << 5) & 0xFF);
					data[2] = (byte)(((int)data[2] | (int)b21) & 0xFF);
					data[14] = (byte)(data[14] ^ 0xBE);
					data[14] = (byte)(data[14] ^ 0xDB);
					byte b22 = (byte)((int)(data[1] >> 6) & 0xFF);
					data[1] = (byte)((int)(data[1] << 2) & 0xFF);
					data[1] = (byte)(((int)data[1] | (int)b22) & 0xFF);
					data[15] = (byte)(data[15] ^ 0xDD);
					data[10] = (byte)(data[10] ^ 0x7B);
					byte b23 = (byte)((int)(data[2] >> 2) & 0xFF);
					data[2] = (byte)((int)(data[2] << 6) & 0xFF);
					data[2] = (byte)(((int)data[2] | (int)b23) & 0xFF);
				}
				else
				{
					data[8] = (byte)(data[8] ^ 0x7B);
					byte b24 = data[24];
					data[24] = data[2];
					data[2] = b24;
					// The 0xC1 XOR hits data[16] while it still holds the byte Twist moved there
					// from index 1. Only afterwards is that byte exchanged back with data[1].
					data[16] = (byte)(data[16] ^ 0xC1);
					byte b25 = data[13];
					data[13] = data[30];
					data[30] = b25;
					byte b26 = (byte)((int)(data[21] >> 7) & 0xFF);
					data[21] = (byte)((int)(data[21] << 1) & 0xFF);
					data[21] = (byte)(((int)data[21] | (int)b26) & 0xFF);
					byte b27 = (byte)((int)(data[6] >> 3) & 1);
					byte b28 = (byte)((int)(data[6] >> 6) & 1);
					if (b27 > 0)
					{
						data[6] |= 64;
					}
					else
					{
						data[6] &= unchecked((byte)-65);
					}
					if (b28 > 0)
					{
						data[6] |= 8;
					}
					else
					{
						data[6] &= unchecked((byte)-9);
					}
					// Exchanging back before the data[16] bit swap below means the swap of bits 3
					// and 4 acts on the byte Twist swapped.
					byte b29 = data[16];
					data[16] = data[1];
					data[1] = b29;
					data[23] = (byte)(data[23] ^ 0xD5);
					byte b30 = (byte)((int)(data[30] >> 1) & 1);
					byte b31 = (byte)((int)(data[30] >> 1) & 1);
					if (b30 > 0)
					{
						data[30] |= 2;
					}
					else
					{
						data[30] &= unchecked((byte)-3);
					}
					if (b31 > 0)
					{
						data[30] |= 2;
					}
					else
					{
						data[30] &= unchecked((byte)-3);
					}
					byte b32 = (byte)((int)(data[4] >> 6) & 1);
					byte b33 = (byte)((int)(data[4] >> 5) & 1);
					if (b32 > 0)
					{
						data[4] |= 32;
					}
					else
					{
						data[4] &= unchecked((byte)-33);
					}
					if (b33 > 0)
					{
						data[4] |= 64;
					}
					else
					{
						data[4] &= unchecked((byte)-65);
					}
					byte b34 = (byte)((int)(data[16] >> 3) & 1);
					byte b35 = (byte)((int)(data[16] >> 4) & 1);
					if (b34 > 0)
					{
						data[16] |= 16;
					}
					else
					{
						data[16] &= unchecked((byte)-17);
					}
					if (b35 > 0)
					{
						data[16] |= 8;
					}
					else
					{
						data[16] &= unchecked((byte)-9);
					}
					byte b36 = (byte)((int)(data[17] >> 3) & 1);
					byte b37 = (byte)((int)(data[17] >> 6) & 1);
					if (b36 > 0)
					{
						data[17] |= 64;
					}
					else
					{
						data[17] &= unchecked((byte)-65);
					}
					if (b37 > 0)
					{
						data[17] |= 8;
					}
					else
					{
						data[17] &= unchecked((byte)-9);
					}
					// A left rotation by 6 undoes Twist's first step, the rotation by 2 of
					// data[6]. It comes last because Twist swapped bits 3 and 6 of data[6] after
					// that rotation.
					byte b38 = (byte)((int)(data[6] >> 2) & 0xFF);
					data[6] = (byte)((int)(data[6] << 6) & 0xFF);
					data[6] = (byte)(((int)data[6] | (int)b38) & 0xFF);
				}
			}
		}
	}
}
