/*
 * Scrambles and restores the leading bytes of a buffer in place, using a fixed step list for each
 * length band (4–7, 8–15, 16–31, or 32 or more bytes). Twist applies the band's byte swaps, bit
 * swaps, rotations and XORs, and Correct applies their inverses in reverse order. A rotation is
 * undone by rotating the rest of the way round the 8 bits (3 by 5, 2 by 6, 7 by 1). XORs and swaps
 * are undone by repeating them. Twist followed by Correct with the same length leaves the buffer
 * as it was, and buffers under 4 bytes are never changed.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields; every step uses constants fixed in the code.
	/// </summary>
	public class PacketTwister_95800354_102 : PacketTwister
	{
		public PacketTwister_95800354_102()
		{
		}

		/// <summary>
		/// The indices each band touches stay below that band's minimum length (highest 3, 7, 14
		/// and 27), so the clamped length keeps every access in range.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// For example, length 10 with a 6-byte array clamps to 6 and uses the 4–7 band.
			length = (int)Math.Min((long)data.Length, (long)length);
			if (length < 4)
			{
				return;
			}
			length = (int)Math.Min((long)data.Length, (long)length);
			if (length < 8)
			{
				// Rotates data[1] left by 3, so 0x81 becomes 0x0C.
				byte b = (byte)(data[1] >> 5 & 255);
				data[1] = (byte)(data[1] << 3 & 255);
				data[1] = (byte)((data[1] | b) & 255);
				byte b2 = (byte)(data[3] >> 6 & 255);
				data[3] = (byte)(data[3] << 2 & 255);
				data[3] = (byte)((data[3] | b2) & 255);
				// The two rotated bytes then trade places. Correct must swap them back before
				// undoing the rotations: by 6 on index 3 and by 5 on index 1.
				byte b3 = data[1];
				data[1] = data[3];
				data[3] = b3;
				data[2] ^= 134;
			}
			else if (length < 16)
			{
				// Rotates data[1] left by 7, which is right by 1.
				byte b4 = (byte)(data[1] >> 1 & 255);
				data[1] = (byte)(data[1] << 7 & 255);
				data[1] = (byte)((data[1] | b4) & 255);
				// Swaps bits 2 and 4 of data[2]. Later, a swap of bits 3 and 5 and a left rotation
				// by 1 act on the same byte, so Correct must undo those three steps in the
				// opposite order.
				byte b5 = (byte)(data[2] >> 4 & 1);
				byte b6 = (byte)(data[2] >> 2 & 1);
				if (b5 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b6 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				// Rotates data[7] left by 1, then data[3] left by 6.
				byte b7 = (byte)(data[7] >> 7 & 255);
				data[7] = (byte)(data[7] << 1 & 255);
				data[7] = (byte)((data[7] | b7) & 255);
				byte b8 = (byte)(data[3] >> 2 & 255);
				data[3] = (byte)(data[3] << 6 & 255);
				data[3] = (byte)((data[3] | b8) & 255);
				byte b9 = (byte)(data[2] >> 3 & 1);
				byte b10 = (byte)(data[2] >> 5 & 1);
				if (b9 > 0)
				{
					data[2] |= 32;
				}
				else
				{
					data[2] &= unchecked((byte)-33);
				}
				if (b10 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				data[4] ^= 240;
				byte b11 = (byte)(data[2] >> 7 & 255);
				data[2] = (byte)(data[2] << 1 & 255);
				data[2] = (byte)((data[2] | b11) & 255);
			}
			else if (length < 32)
			{
				// data[1] is XORed before its bits 2 and 5 are swapped, so Correct swaps the bits
				// first and removes the XOR last.
				data[1] ^= 74;
				// Swaps bits 2 and 7 of data[8]. The later trade of indices 8 and 9 moves this
				// byte to index 9.
				byte b12 = (byte)(data[8] >> 7 & 1);
				byte b13 = (byte)(data[8] >> 2 & 1);
				if (b12 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (b13 > 0)
				{
					data[8] |= 128;
				}
				else
				{
					data[8] &= unchecked((byte)-129);
				}
				// Swaps bits 1 and 2 of data[0]; the XOR with 154 below then acts on the result.
				byte b14 = (byte)(data[0] >> 1 & 1);
				byte b15 = (byte)(data[0] >> 2 & 1);
				if (b14 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b15 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				byte b16 = (byte)(data[1] >> 2 & 1);
				byte b17 = (byte)(data[1] >> 5 & 1);
				if (b16 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (b17 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				// Rotates data[10] left by 7, data[4] left by 6 and data[14] left by 4. Rotating
				// by 4 swaps the two nibbles, so it is its own inverse.
				byte b18 = (byte)(data[10] >> 1 & 255);
				data[10] = (byte)(data[10] << 7 & 255);
				data[10] = (byte)((data[10] | b18) & 255);
				byte b19 = (byte)(data[4] >> 2 & 255);
				data[4] = (byte)(data[4] << 6 & 255);
				data[4] = (byte)((data[4] | b19) & 255);
				byte b20 = (byte)(data[14] >> 4 & 255);
				data[14] = (byte)(data[14] << 4 & 255);
				data[14] = (byte)((data[14] | b20) & 255);
				data[0] ^= 154;
				byte b21 = data[8];
				data[8] = data[9];
				data[9] = b21;
				byte b22 = (byte)(data[13] >> 2 & 1);
				byte b23 = (byte)(data[13] >> 6 & 1);
				if (b22 > 0)
				{
					data[13] |= 64;
				}
				else
				{
					data[13] &= unchecked((byte)-65);
				}
				if (b23 > 0)
				{
					data[13] |= 4;
				}
				else
				{
					data[13] &= unchecked((byte)-5);
				}
				data[11] ^= 11;
				byte b24 = (byte)(data[6] >> 6 & 255);
				data[6] = (byte)(data[6] << 2 & 255);
				data[6] = (byte)((data[6] | b24) & 255);
				// data[4] is rotated and then XORed, so Correct XORs first. For example, 0x01
				// rotates to 0x40, and XOR with 84 (0x54) gives 0x14. Correct turns 0x14 back into
				// 0x40, and a left rotation by 2 gives 0x01.
				data[4] ^= 84;
			}
			else
			{
				// The byte swaps 19 with 1 and 0 with 13 run first. Later, index 25 is XORed with
				// 94 and then traded with index 1, so the XORed byte ends at index 1.
				byte b25 = data[19];
				data[19] = data[1];
				data[1] = b25;
				byte b26 = data[0];
				data[0] = data[13];
				data[13] = b26;
				data[25] ^= 94;
				data[27] ^= 116;
				byte b27 = (byte)(data[26] >> 2 & 1);
				byte b28 = (byte)(data[26] >> 2 & 1);
				if (b27 > 0)
				{
					data[26] |= 4;
				}
				else
				{
					data[26] &= unchecked((byte)-5);
				}
				if (b28 > 0)
				{
					data[26] |= 4;
				}
				else
				{
					data[26] &= unchecked((byte)-5);
				}
				byte b29 = data[14];
				data[14] = data[20];
				data[20] = b29;
				// Rotates data[5] left by 7; Correct rotates it left by 1.
				byte b30 = (byte)(data[5] >> 1 & 255);
				data[5] = (byte)(data[5] << 7 & 255);
				data[5] = (byte)((data[5] | b30) & 255);
				byte b31 = data[25];
				data[25] = data[1];
				data[1] = b31;
				byte b32 = data[16];
				data[16] = data[8];
				data[8] = b32;
			}
		}

		/// <summary>
		/// Applies Twist's steps in reverse. As in the first variant, the length is clamped, so
		/// it must match the length Twist was given.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = (int)Math.Min((long)data.Length, (long)length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				// Twist ended this band with the XOR on data[2], so Correct removes it first.
				data[2] ^= 134;
				byte b = data[1];
				data[1] = data[3];
				data[3] = b;
				byte b2 = (byte)(data[3] >> 2 & 255);
				data[3] = (byte)(data[3] << 6 & 255);
				data[3] = (byte)((data[3] | b2) & 255);
				byte b3 = (byte)(data[1] >> 3 & 255);
				data[1] = (byte)(data[1] << 5 & 255);
				data[1] = (byte)((data[1] | b3) & 255);
			}
			else if (length < 16)
			{
				// Rotating data[2] left by 7 undoes Twist's final rotation by 1 before the two bit
				// swaps on that byte are reversed. Doing the rotation later would swap the wrong
				// bit positions.
				byte b4 = (byte)(data[2] >> 1 & 255);
				data[2] = (byte)(data[2] << 7 & 255);
				data[2] = (byte)((data[2] | b4) & 255);
				data[4] ^= 240;
				byte b5 = (byte)(data[2] >> 3 & 1);
				byte b6 = (byte)(data[2] >> 5 & 1);
				if (b5 > 0)
				{
					data[2] |= 32;
				}
				else
				{
					data[2] &= unchecked((byte)-33);
				}
				if (b6 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				byte b7 = (byte)(data[3] >> 6 & 255);
				data[3] = (byte)(data[3] << 2 & 255);
				data[3] = (byte)((data[3] | b7) & 255);
				byte b8 = (byte)(data[7] >> 1 & 255);
				data[7] = (byte)(data[7] << 7 & 255);
				data[7] = (byte)((data[7] | b8) & 255);
				byte b9 = (byte)(data[2] >> 4 & 1);
				byte b10 = (byte)(data[2] >> 2 & 1);
				if (b9 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b10 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				byte b11 = (byte)(data[1] >> 7 & 255);
				data[1] = (byte)(data[1] << 1 & 255);
				data[1] = (byte)((data[1] | b11) & 255);
			}
			else if (length < 32)
			{
				// Removes the 84 XOR from data[4] before the rotation by 2 further down, matching
				// the worked example in Twist.
				data[4] ^= 84;
				byte b12 = (byte)(data[6] >> 2 & 255);
				data[6] = (byte)(data[6] << 6 & 255);
				data[6] = (byte)((data[6] | b12) & 255);
				data[11] ^= 11;
				byte b13 = (byte)(data[13] >> 2 & 1);
				byte b14 = (byte)(data[13] >> 6 & 1);
				if (b13 > 0)
				{
					data[13] |= 64;
				}
				else
				{
					data[13] &= unchecked((byte)-65);
				}
				if (b14 > 0)
				{
					data[13] |= 4;
				}
				else
				{
					data[13] &= unchecked((byte)-5);
				}
				// Swapping indices 8 and 9 back returns the bit-swapped byte to index 8 before its
				// bit swap is undone below.
				byte b15 = data[8];
				data[8] = data[9];
				data[9] = b15;
				data[0] ^= 154;
				byte b16 = (byte)(data[14] >> 4 & 255);
				data[14] = (byte)(data[14] << 4 & 255);
				data[14] = (byte)((data[14] | b16) & 255);
				byte b17 = (byte)(data[4] >> 6 & 255);
				data[4] = (byte)(data[4] << 2 & 255);
				data[4] = (byte)((data[4] | b17) & 255);
				byte b18 = (byte)(data[10] >> 7 & 255);
				data[10] = (byte)(data[10] << 1 & 255);
				data[10] = (byte)((data[10] | b18) & 255);
				byte b19 = (byte)(data[1] >> 2 & 1);
				byte b20 = (byte)(data[1] >> 5 & 1);
				if (b19 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (b20 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				byte b21 = (byte)(data[0] >> 1 & 1);
				byte b22 = (byte)(data[0] >> 2 & 1);
				if (b21 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b22 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				byte b23 = (byte)(data[8] >> 7 & 1);
				byte b24 = (byte)(data[8] >> 2 & 1);
				if (b23 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (b24 > 0)
				{
					data[8] |= 128;
				}
				else
				{
					data[8] &= unchecked((byte)-129);
				}
				data[1] ^= 74;
			}
			else
			{
				// Undoes the 8 and 16 swap, then the 1 and 25 swap. This returns the XORed byte to
				// index 25 before the 94 XOR is removed.
				byte b25 = data[16];
				data[16] = data[8];
				data[8] = b25;
				byte b26 = data[25];
				data[25] = data[1];
				data[1] = b26;
				byte b27 = (byte)(data[5] >> 7 & 255);
				data[5] = (byte)(data[5] << 1 & 255);
				data[5] = (byte)((data[5] | b27) & 255);
				byte b28 = data[14];
				data[14] = data[20];
				data[20] = b28;
				byte b29 = (byte)(data[26] >> 2 & 1);
				byte b30 = (byte)(data[26] >> 2 & 1);
				if (b29 > 0)
				{
					data[26] |= 4;
				}
				else
				{
					data[26] &= unchecked((byte)-5);
				}
				if (b30 > 0)
				{
					data[26] |= 4;
				}
				else
				{
					data[26] &= unchecked((byte)-5);
				}
				data[27] ^= 116;
				data[25] ^= 94;
				// The swaps Twist made first come last here: 0 with 13, then 19 with 1.
				byte b31 = data[0];
				data[0] = data[13];
				data[13] = b31;
				byte b32 = data[19];
				data[19] = data[1];
				data[1] = b32;
			}
		}
	}
}
