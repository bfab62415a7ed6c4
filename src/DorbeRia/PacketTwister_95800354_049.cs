/*
 * Scrambles the first bytes of a buffer in place (Twist) and restores them (Correct) using four
 * kinds of step: whole-byte swaps, swaps of two bits within one byte, XORs with constants, and
 * 8-bit rotations. Both methods clamp length to the array size and return without changes below 4
 * bytes. Otherwise they pick one of four fixed step lists by length band: 4–7, 8–15, 16–31, or 32
 * and up. Correct runs the chosen band's steps backwards with each step inverted, so it restores a
 * buffer only when it gets the same clamped length Twist got. Bytes past index 23 are never
 * touched.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_049 : PacketTwister
	{
		/// <summary>
		/// Each branch only indexes positions below its band's lower bound (the 8–15 branch reaches
		/// index 6, the 32+ branch index 23), so the clamped length keeps every access inside the
		/// array.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// An oversized length cannot pick a branch beyond the array: with a 10-byte array and
			// length 100 the 8–15 branch runs. A zero or negative length falls into the early
			// return.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Both bits are read before either is written, so bits 1 and 6 trade places: 0x02
				// becomes 0x40.
				byte b = (byte)((data[1] >> 1) & 1);
				byte b2 = (byte)((data[1] >> 6) & 1);
				// -65 is ~0x40 as an int, so the AND clears bit 6, and the cast back to byte drops
				// the upper bits.
				data[1] = ((b > 0) ? ((byte)(data[1] | 0x40)) : ((byte)(data[1] & -65)));
				data[1] = ((b2 > 0) ? ((byte)(data[1] | 2)) : ((byte)(data[1] & -3)));
				// An XOR with a constant is its own inverse, so Correct applies the same constant
				// again.
				data[2] = (byte)(data[2] ^ 0x6B);
				byte b3 = data[1];
				data[1] = data[3];
				data[3] = b3;
				data[0] = (byte)(data[0] ^ 9);
				byte b4 = data[3];
				data[3] = data[3];
				data[3] = b4;
				byte b5 = data[0];
				data[0] = data[2];
				data[2] = b5;
			}
			else if (length < 16)
			{
				byte b6 = data[2];
				data[2] = data[0];
				data[0] = b6;
				byte b7 = (byte)((data[2] >> 7) & 1);
				byte b8 = (byte)((data[2] >> 6) & 1);
				// Swaps bits 7 and 6 of data[2], which at this point holds the byte that started
				// at index 0.
				data[2] = ((b7 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				data[2] = ((b8 > 0) ? ((byte)(data[2] | 0x80)) : ((byte)(data[2] & -129)));
				// Rotates data[2] left by 2, with the top two bits wrapping to the bottom: 0xC1
				// gives b9 = 3, shifted 0x04, result 0x07.
				byte b9 = (byte)(((data[2] >> 6) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 2) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b9) & 0xFF) & 0xFF);
				// This swap and the one after the data[5] XOR cancel out, so bytes 3 and 4 end
				// where they started. The net effect is data[5] ^ 0xD2 and data[4] ^ 0xA2.
				byte b10 = data[4];
				data[4] = data[3];
				data[3] = b10;
				data[5] = (byte)(data[5] ^ 0xD2);
				byte b11 = data[4];
				data[4] = data[3];
				data[3] = b11;
				data[4] = (byte)(data[4] ^ 0xA2);
				// After these two swaps, the twisted original byte 0 sits at index 6, the original
				// byte 6 is at index 0, and the original byte 2 is back at index 2.
				byte b12 = data[2];
				data[2] = data[6];
				data[6] = b12;
				byte b13 = data[0];
				data[0] = data[2];
				data[2] = b13;
				byte b14 = (byte)((data[0] >> 7) & 1);
				byte b15 = (byte)((data[0] >> 2) & 1);
				data[0] = ((b14 > 0) ? ((byte)(data[0] | 4)) : ((byte)(data[0] & -5)));
				data[0] = ((b15 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
			}
			else if (length < 32)
			{
				byte b16 = (byte)((data[1] >> 6) & 1);
				byte b17 = (byte)((data[1] >> 2) & 1);
				data[1] = ((b16 > 0) ? ((byte)(data[1] | 4)) : ((byte)(data[1] & -5)));
				data[1] = ((b17 > 0) ? ((byte)(data[1] | 0x40)) : ((byte)(data[1] & -65)));
				byte b18 = data[8];
				data[8] = data[8];
				data[8] = b18;
				// In this band only data[1], data[8], data[10], data[11] and data[14] can change.
				data[11] = (byte)(data[11] ^ 0x79);
				byte b19 = (byte)((data[10] >> 1) & 1);
				byte b20 = (byte)((data[10] >> 5) & 1);
				data[10] = ((b19 > 0) ? ((byte)(data[10] | 0x20)) : ((byte)(data[10] & -33)));
				data[10] = ((b20 > 0) ? ((byte)(data[10] | 2)) : ((byte)(data[10] & -3)));
				byte b21 = (byte)((data[14] >> 3) & 1);
				byte b22 = (byte)((data[14] >> 3) & 1);
				data[14] = ((b21 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				data[14] = ((b22 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				// This swap runs after the bit swap on data[10], so the altered byte ends up at
				// index 8. Correct therefore swaps first.
				byte b23 = data[10];
				data[10] = data[8];
				data[8] = b23;
			}
			else
			{
				// Rotates data[2] left by 1. Every index used in this branch is below 32.
				byte b24 = (byte)(((data[2] >> 7) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 1) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b24) & 0xFF) & 0xFF);
				// Rotates data[15] left by 3, then the next swap moves the result to index 18.
				byte b25 = (byte)(((data[15] >> 5) & 0xFF) & 0xFF);
				data[15] = (byte)(((data[15] << 3) & 0xFF) & 0xFF);
				data[15] = (byte)(((data[15] | b25) & 0xFF) & 0xFF);
				byte b26 = data[15];
				data[15] = data[18];
				data[18] = b26;
				byte b27 = (byte)(((data[9] >> 6) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] << 2) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] | b27) & 0xFF) & 0xFF);
				data[0] = (byte)(data[0] ^ 0x33);
				data[7] = (byte)(data[7] ^ 0x80);
				data[23] = (byte)(data[23] ^ 0x3D);
				// This runs after the 0x33 XOR on data[0], so Correct swaps these bits back before
				// undoing that XOR.
				byte b28 = (byte)((data[0] >> 7) & 1);
				byte b29 = (byte)((data[0] >> 2) & 1);
				data[0] = ((b28 > 0) ? ((byte)(data[0] | 4)) : ((byte)(data[0] & -5)));
				data[0] = ((b29 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
				byte b30 = (byte)((data[5] >> 7) & 1);
				byte b31 = (byte)((data[5] >> 2) & 1);
				data[5] = ((b30 > 0) ? ((byte)(data[5] | 4)) : ((byte)(data[5] & -5)));
				data[5] = ((b31 > 0) ? ((byte)(data[5] | 0x80)) : ((byte)(data[5] & -129)));
				// Rotates data[4] left by 2 as the final step. Correct undoes it first.
				byte b32 = (byte)(((data[4] >> 6) & 0xFF) & 0xFF);
				data[4] = (byte)(((data[4] << 2) & 0xFF) & 0xFF);
				data[4] = (byte)(((data[4] | b32) & 0xFF) & 0xFF);
			}
		}

		/// <summary>
		/// Each branch replays its Twist counterpart backwards. Each rotation is undone by the
		/// opposite one: a left-by-2 is reversed by shifting right 2 and left 6.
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
				// Swap 0/2 was Twist's last step in this band, so it is undone first.
				byte b = data[0];
				data[0] = data[2];
				data[2] = b;
				byte b2 = data[3];
				data[3] = data[3];
				data[3] = b2;
				data[0] = (byte)(data[0] ^ 9);
				byte b3 = data[1];
				data[1] = data[3];
				data[3] = b3;
				data[2] = (byte)(data[2] ^ 0x6B);
				byte b4 = (byte)((data[1] >> 1) & 1);
				byte b5 = (byte)((data[1] >> 6) & 1);
				data[1] = ((b4 > 0) ? ((byte)(data[1] | 0x40)) : ((byte)(data[1] & -65)));
				data[1] = ((b5 > 0) ? ((byte)(data[1] | 2)) : ((byte)(data[1] & -3)));
			}
			else if (length < 16)
			{
				// Undoes Twist's final bit swap on data[0] before the byte is moved back toward
				// index 6.
				byte b6 = (byte)((data[0] >> 7) & 1);
				byte b7 = (byte)((data[0] >> 2) & 1);
				data[0] = ((b6 > 0) ? ((byte)(data[0] | 4)) : ((byte)(data[0] & -5)));
				data[0] = ((b7 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
				byte b8 = data[0];
				data[0] = data[2];
				data[2] = b8;
				byte b9 = data[2];
				data[2] = data[6];
				data[6] = b9;
				data[4] = (byte)(data[4] ^ 0xA2);
				byte b10 = data[4];
				data[4] = data[3];
				data[3] = b10;
				data[5] = (byte)(data[5] ^ 0xD2);
				byte b11 = data[4];
				data[4] = data[3];
				data[3] = b11;
				// Rotates data[2] right by 2, undoing Twist's left rotate: 0x07 >> 2 = 0x01, (0x07
				// << 6) & 0xFF = 0xC0, giving 0xC1.
				byte b12 = (byte)(((data[2] >> 2) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 6) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b12) & 0xFF) & 0xFF);
				byte b13 = (byte)((data[2] >> 7) & 1);
				byte b14 = (byte)((data[2] >> 6) & 1);
				data[2] = ((b13 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				data[2] = ((b14 > 0) ? ((byte)(data[2] | 0x80)) : ((byte)(data[2] & -129)));
				byte b15 = data[2];
				data[2] = data[0];
				data[0] = b15;
			}
			else if (length < 32)
			{
				// Moves the altered byte from index 8 back to 10 before its bits 1 and 5 are
				// swapped back.
				byte b16 = data[10];
				data[10] = data[8];
				data[8] = b16;
				byte b17 = (byte)((data[14] >> 3) & 1);
				byte b18 = (byte)((data[14] >> 3) & 1);
				data[14] = ((b17 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				data[14] = ((b18 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				byte b19 = (byte)((data[10] >> 1) & 1);
				byte b20 = (byte)((data[10] >> 5) & 1);
				data[10] = ((b19 > 0) ? ((byte)(data[10] | 0x20)) : ((byte)(data[10] & -33)));
				data[10] = ((b20 > 0) ? ((byte)(data[10] | 2)) : ((byte)(data[10] & -3)));
				data[11] = (byte)(data[11] ^ 0x79);
				byte b21 = data[8];
				data[8] = data[8];
				data[8] = b21;
				byte b22 = (byte)((data[1] >> 6) & 1);
				byte b23 = (byte)((data[1] >> 2) & 1);
				data[1] = ((b22 > 0) ? ((byte)(data[1] | 4)) : ((byte)(data[1] & -5)));
				data[1] = ((b23 > 0) ? ((byte)(data[1] | 0x40)) : ((byte)(data[1] & -65)));
			}
			else
			{
				// Rotates data[4] right by 2 (shift right 2, left 6), reversing Twist's last step.
				byte b24 = (byte)(((data[4] >> 2) & 0xFF) & 0xFF);
				data[4] = (byte)(((data[4] << 6) & 0xFF) & 0xFF);
				data[4] = (byte)(((data[4] | b24) & 0xFF) & 0xFF);
				byte b25 = (byte)((data[5] >> 7) & 1);
				byte b26 = (byte)((data[5] >> 2) & 1);
				data[5] = ((b25 > 0) ? ((byte)(data[5] | 4)) : ((byte)(data[5] & -5)));
				data[5] = ((b26 > 0) ? ((byte)(data[5] | 0x80)) : ((byte)(data[5] & -129)));
				byte b27 = (byte)((data[0] >> 7) & 1);
				byte b28 = (byte)((data[0] >> 2) & 1);
				data[0] = ((b27 > 0) ? ((byte)(data[0] | 4)) : ((byte)(data[0] & -5)));
				data[0] = ((b28 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
				// These three XORs hit different bytes or commute, but they must follow the bit
				// swap on data[0], as Twist XORed before swapping.
				data[23] = (byte)(data[23] ^ 0x3D);
				data[7] = (byte)(data[7] ^ 0x80);
				data[0] = (byte)(data[0] ^ 0x33);
				byte b29 = (byte)(((data[9] >> 2) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] << 6) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] | b29) & 0xFF) & 0xFF);
				// Swap 15/18 back before rotating, so the right-by-3 rotate hits the byte Twist
				// rotated left by 3.
				byte b30 = data[15];
				data[15] = data[18];
				data[18] = b30;
				byte b31 = (byte)(((data[15] >> 3) & 0xFF) & 0xFF);
				data[15] = (byte)(((data[15] << 5) & 0xFF) & 0xFF);
				data[15] = (byte)(((data[15] | b31) & 0xFF) & 0xFF);
				// Rotates data[2] right by 1 (shift right 1, left 7), undoing Twist's first step.
				byte b32 = (byte)(((data[2] >> 1) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 7) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b32) & 0xFF) & 0xFF);
			}
		}
	}
}
