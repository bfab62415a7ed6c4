/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct, using whole-byte
 * swaps, swaps of two bits within a byte, XORs with constants, and 8-bit rotations. Both methods
 * clamp length to the array size and return unchanged below 4 bytes. Otherwise one fixed step list
 * runs, chosen by length band 4–7, 8–15, 16–31 or 32 and up, and no index above 22 is used.
 * Correct runs the chosen band's steps backwards with each step inverted, so it must get the same
 * clamped length Twist got, or another band's steps would run.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_050 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// Clamping keeps an oversized length from choosing a band whose fixed indices lie past
			// the array end. A 6-byte array with length 50 runs the 4–7 branch, which reaches only
			// index 3.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Both bits are read before either is written, so bits 2 and 4 trade places: 0x04
				// becomes 0x10.
				byte b = (byte)((data[1] >> 2) & 1);
				byte b2 = (byte)((data[1] >> 4) & 1);
				// -17 is ~0x10 as an int, so the AND clears bit 4, and the byte cast drops the
				// upper bits.
				data[1] = ((b > 0) ? ((byte)(data[1] | 0x10)) : ((byte)(data[1] & -17)));
				data[1] = ((b2 > 0) ? ((byte)(data[1] | 4)) : ((byte)(data[1] & -5)));
				byte b3 = (byte)((data[2] >> 6) & 1);
				byte b4 = (byte)((data[2] >> 6) & 1);
				data[2] = ((b3 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				data[2] = ((b4 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				byte b5 = (byte)((data[0] >> 3) & 1);
				byte b6 = (byte)((data[0] >> 1) & 1);
				data[0] = ((b5 > 0) ? ((byte)(data[0] | 2)) : ((byte)(data[0] & -3)));
				data[0] = ((b6 > 0) ? ((byte)(data[0] | 8)) : ((byte)(data[0] & -9)));
				// The two swaps form a three-way rotation of bytes: afterwards data[0] holds the
				// old data[2], data[2] the old data[3], and data[3] the old data[0].
				byte b7 = data[2];
				data[2] = data[3];
				data[3] = b7;
				byte b8 = data[3];
				data[3] = data[0];
				data[0] = b8;
				byte b9 = (byte)((data[0] >> 1) & 1);
				byte b10 = (byte)((data[0] >> 7) & 1);
				data[0] = ((b9 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
				data[0] = ((b10 > 0) ? ((byte)(data[0] | 2)) : ((byte)(data[0] & -3)));
				byte b11 = (byte)((data[3] >> 6) & 1);
				byte b12 = (byte)((data[3] >> 3) & 1);
				data[3] = ((b11 > 0) ? ((byte)(data[3] | 8)) : ((byte)(data[3] & -9)));
				data[3] = ((b12 > 0) ? ((byte)(data[3] | 0x40)) : ((byte)(data[3] & -65)));
				// An XOR with a constant is its own inverse, so Correct reuses 0x6C. Here it
				// applies to the byte that started at index 3.
				data[2] = (byte)(data[2] ^ 0x6C);
				byte b13 = (byte)((data[3] >> 1) & 1);
				byte b14 = (byte)((data[3] >> 3) & 1);
				data[3] = ((b13 > 0) ? ((byte)(data[3] | 8)) : ((byte)(data[3] & -9)));
				data[3] = ((b14 > 0) ? ((byte)(data[3] | 2)) : ((byte)(data[3] & -3)));
				// Rotates data[0] right by 2, with the low two bits wrapping to the top: 0x07 >> 2
				// = 0x01, (0x07 << 6) & 0xFF = 0xC0, giving 0xC1.
				byte b15 = (byte)(((data[0] >> 2) & 0xFF) & 0xFF);
				data[0] = (byte)(((data[0] << 6) & 0xFF) & 0xFF);
				data[0] = (byte)(((data[0] | b15) & 0xFF) & 0xFF);
			}
			else if (length < 16)
			{
				// This band changes only indices 1 through 5 and 7.
				byte b16 = data[4];
				data[4] = data[5];
				data[5] = b16;
				byte b17 = (byte)((data[7] >> 4) & 1);
				byte b18 = (byte)((data[7] >> 2) & 1);
				data[7] = ((b17 > 0) ? ((byte)(data[7] | 4)) : ((byte)(data[7] & -5)));
				data[7] = ((b18 > 0) ? ((byte)(data[7] | 0x10)) : ((byte)(data[7] & -17)));
				// Applied before the bit 4/5 swap on data[3]; Correct swaps those bits back before
				// undoing this XOR.
				data[3] = (byte)(data[3] ^ 0xCC);
				data[2] = (byte)(data[2] ^ 0x5E);
				byte b19 = (byte)((data[1] >> 7) & 1);
				byte b20 = (byte)((data[1] >> 5) & 1);
				data[1] = ((b19 > 0) ? ((byte)(data[1] | 0x20)) : ((byte)(data[1] & -33)));
				data[1] = ((b20 > 0) ? ((byte)(data[1] | 0x80)) : ((byte)(data[1] & -129)));
				byte b21 = (byte)((data[3] >> 4) & 1);
				byte b22 = (byte)((data[3] >> 5) & 1);
				data[3] = ((b21 > 0) ? ((byte)(data[3] | 0x20)) : ((byte)(data[3] & -33)));
				data[3] = ((b22 > 0) ? ((byte)(data[3] | 0x10)) : ((byte)(data[3] & -17)));
			}
			else if (length < 32)
			{
				// After this swap, the XOR and the later left rotate both act on the byte that
				// started at index 7.
				byte b23 = data[2];
				data[2] = data[7];
				data[7] = b23;
				data[2] = (byte)(data[2] ^ 0x6A);
				// Rotates data[12] left by 2: 0xC1 gives 0x07. Correct rotates it right by 2.
				byte b24 = (byte)(((data[12] >> 6) & 0xFF) & 0xFF);
				data[12] = (byte)(((data[12] << 2) & 0xFF) & 0xFF);
				data[12] = (byte)(((data[12] | b24) & 0xFF) & 0xFF);
				byte b25 = (byte)(((data[9] >> 6) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] << 2) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] | b25) & 0xFF) & 0xFF);
				byte b26 = data[11];
				data[11] = data[11];
				data[11] = b26;
				// After swap 15/7 then swap 9/7, the rotated data[9] sits at index 7, the old
				// data[15] at 9, and the old data[7] (the original byte 2) at 15.
				byte b27 = data[15];
				data[15] = data[7];
				data[7] = b27;
				byte b28 = data[9];
				data[9] = data[7];
				data[7] = b28;
				byte b29 = (byte)((data[5] >> 3) & 1);
				byte b30 = (byte)((data[5] >> 2) & 1);
				data[5] = ((b29 > 0) ? ((byte)(data[5] | 4)) : ((byte)(data[5] & -5)));
				data[5] = ((b30 > 0) ? ((byte)(data[5] | 8)) : ((byte)(data[5] & -9)));
				// The two XORs combine to data[3] ^ 0xF7. Correct applies them in the opposite
				// order.
				data[3] = (byte)(data[3] ^ 0xD3);
				data[3] = (byte)(data[3] ^ 0x24);
				byte b31 = (byte)(((data[2] >> 7) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 1) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b31) & 0xFF) & 0xFF);
				// XOR of data[0] is the last step, so Correct does it first.
				data[0] = (byte)(data[0] ^ 0x35);
			}
			else
			{
				// Only indices 1, 2, 5–8, 10, 13, 14, 18 and 22 are altered in this band.
				data[2] = (byte)(data[2] ^ 0x43);
				byte b32 = (byte)((data[8] >> 4) & 1);
				byte b33 = (byte)((data[8] >> 7) & 1);
				data[8] = ((b32 > 0) ? ((byte)(data[8] | 0x80)) : ((byte)(data[8] & -129)));
				data[8] = ((b33 > 0) ? ((byte)(data[8] | 0x10)) : ((byte)(data[8] & -17)));
				// Rotates data[22] right by 3 (shift right 3, left 5): 0x0F gives 0xE1.
				byte b34 = (byte)(((data[22] >> 3) & 0xFF) & 0xFF);
				data[22] = (byte)(((data[22] << 5) & 0xFF) & 0xFF);
				data[22] = (byte)(((data[22] | b34) & 0xFF) & 0xFF);
				data[7] = (byte)(data[7] ^ 0xB8);
				// Swap 13/6 comes before the 0xA2 XOR on data[6], so that XOR acts on the byte
				// that started at index 13.
				byte b35 = data[13];
				data[13] = data[6];
				data[6] = b35;
				byte b36 = (byte)((data[10] >> 2) & 1);
				byte b37 = (byte)((data[10] >> 7) & 1);
				data[10] = ((b36 > 0) ? ((byte)(data[10] | 0x80)) : ((byte)(data[10] & -129)));
				data[10] = ((b37 > 0) ? ((byte)(data[10] | 4)) : ((byte)(data[10] & -5)));
				// XOR data[5] before swapping it with data[22]. The XORed byte ends at index 22,
				// and the rotated byte ends at index 5.
				data[5] = (byte)(data[5] ^ 0x8A);
				byte b38 = data[22];
				data[22] = data[5];
				data[5] = b38;
				byte b39 = (byte)((data[18] >> 7) & 1);
				byte b40 = (byte)((data[18] >> 2) & 1);
				data[18] = ((b39 > 0) ? ((byte)(data[18] | 4)) : ((byte)(data[18] & -5)));
				data[18] = ((b40 > 0) ? ((byte)(data[18] | 0x80)) : ((byte)(data[18] & -129)));
				data[6] = (byte)(data[6] ^ 0xA2);
				byte b41 = (byte)((data[14] >> 1) & 1);
				byte b42 = (byte)((data[14] >> 3) & 1);
				data[14] = ((b41 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				data[14] = ((b42 > 0) ? ((byte)(data[14] | 2)) : ((byte)(data[14] & -3)));
				// Rotates data[1] right by 2 as the final step, so Correct starts by rotating it
				// left by 2.
				byte b43 = (byte)(((data[1] >> 2) & 0xFF) & 0xFF);
				data[1] = (byte)(((data[1] << 6) & 0xFF) & 0xFF);
				data[1] = (byte)(((data[1] | b43) & 0xFF) & 0xFF);
			}
		}

		/// <summary>
		/// Restores bytes scrambled by Twist with the same length by replaying the inverse steps in
		/// reverse order. Like Twist, it clamps length to the array size.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// Same clamping as Twist, so the same length picks the matching band.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				// Rotates data[0] left by 2, undoing Twist's right rotate: 0xC1 gives 0x07.
				byte b = (byte)(((data[0] >> 6) & 0xFF) & 0xFF);
				data[0] = (byte)(((data[0] << 2) & 0xFF) & 0xFF);
				data[0] = (byte)(((data[0] | b) & 0xFF) & 0xFF);
				byte b2 = (byte)((data[3] >> 1) & 1);
				byte b3 = (byte)((data[3] >> 3) & 1);
				data[3] = ((b2 > 0) ? ((byte)(data[3] | 8)) : ((byte)(data[3] & -9)));
				data[3] = ((b3 > 0) ? ((byte)(data[3] | 2)) : ((byte)(data[3] & -3)));
				data[2] = (byte)(data[2] ^ 0x6C);
				byte b4 = (byte)((data[3] >> 6) & 1);
				byte b5 = (byte)((data[3] >> 3) & 1);
				data[3] = ((b4 > 0) ? ((byte)(data[3] | 8)) : ((byte)(data[3] & -9)));
				data[3] = ((b5 > 0) ? ((byte)(data[3] | 0x40)) : ((byte)(data[3] & -65)));
				byte b6 = (byte)((data[0] >> 1) & 1);
				byte b7 = (byte)((data[0] >> 7) & 1);
				data[0] = ((b6 > 0) ? ((byte)(data[0] | 0x80)) : ((byte)(data[0] & -129)));
				data[0] = ((b7 > 0) ? ((byte)(data[0] | 2)) : ((byte)(data[0] & -3)));
				// Runs the two byte swaps in the opposite order, undoing the three-way rotation so
				// each byte returns to its original index.
				byte b8 = data[3];
				data[3] = data[0];
				data[0] = b8;
				byte b9 = data[2];
				data[2] = data[3];
				data[3] = b9;
				// Swaps bits 3 and 1 of data[0] after the bytes are back in place, as Twist did
				// before moving them.
				byte b10 = (byte)((data[0] >> 3) & 1);
				byte b11 = (byte)((data[0] >> 1) & 1);
				data[0] = ((b10 > 0) ? ((byte)(data[0] | 2)) : ((byte)(data[0] & -3)));
				data[0] = ((b11 > 0) ? ((byte)(data[0] | 8)) : ((byte)(data[0] & -9)));
				byte b12 = (byte)((data[2] >> 6) & 1);
				byte b13 = (byte)((data[2] >> 6) & 1);
				data[2] = ((b12 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				data[2] = ((b13 > 0) ? ((byte)(data[2] | 0x40)) : ((byte)(data[2] & -65)));
				byte b14 = (byte)((data[1] >> 2) & 1);
				byte b15 = (byte)((data[1] >> 4) & 1);
				data[1] = ((b14 > 0) ? ((byte)(data[1] | 0x10)) : ((byte)(data[1] & -17)));
				data[1] = ((b15 > 0) ? ((byte)(data[1] | 4)) : ((byte)(data[1] & -5)));
			}
			else if (length < 16)
			{
				// Undoes Twist's 8–15 steps from last to first, ending with the 4/5 byte swap.
				byte b16 = (byte)((data[3] >> 4) & 1);
				byte b17 = (byte)((data[3] >> 5) & 1);
				data[3] = ((b16 > 0) ? ((byte)(data[3] | 0x20)) : ((byte)(data[3] & -33)));
				data[3] = ((b17 > 0) ? ((byte)(data[3] | 0x10)) : ((byte)(data[3] & -17)));
				byte b18 = (byte)((data[1] >> 7) & 1);
				byte b19 = (byte)((data[1] >> 5) & 1);
				data[1] = ((b18 > 0) ? ((byte)(data[1] | 0x20)) : ((byte)(data[1] & -33)));
				data[1] = ((b19 > 0) ? ((byte)(data[1] | 0x80)) : ((byte)(data[1] & -129)));
				// The two XORs act on different bytes, but both must follow the bit swaps above,
				// which reverse Twist's later steps.
				data[2] = (byte)(data[2] ^ 0x5E);
				data[3] = (byte)(data[3] ^ 0xCC);
				byte b20 = (byte)((data[7] >> 4) & 1);
				byte b21 = (byte)((data[7] >> 2) & 1);
				data[7] = ((b20 > 0) ? ((byte)(data[7] | 4)) : ((byte)(data[7] & -5)));
				data[7] = ((b21 > 0) ? ((byte)(data[7] | 0x10)) : ((byte)(data[7] & -17)));
				byte b22 = data[4];
				data[4] = data[5];
				data[5] = b22;
			}
			else if (length < 32)
			{
				// 0x35 was Twist's last step here, so it is removed first.
				data[0] = (byte)(data[0] ^ 0x35);
				// Rotates data[2] right by 1 (shift right 1, left 7), reversing Twist's left-by-1
				// before the 0x6A XOR is undone.
				byte b23 = (byte)(((data[2] >> 1) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] << 7) & 0xFF) & 0xFF);
				data[2] = (byte)(((data[2] | b23) & 0xFF) & 0xFF);
				data[3] = (byte)(data[3] ^ 0x24);
				data[3] = (byte)(data[3] ^ 0xD3);
				byte b24 = (byte)((data[5] >> 3) & 1);
				byte b25 = (byte)((data[5] >> 2) & 1);
				data[5] = ((b24 > 0) ? ((byte)(data[5] | 4)) : ((byte)(data[5] & -5)));
				data[5] = ((b25 > 0) ? ((byte)(data[5] | 8)) : ((byte)(data[5] & -9)));
				// Undoes swap 9/7 and then swap 15/7, returning the rotated byte from index 7 to 9
				// before the right-by-2 rotate below.
				byte b26 = data[9];
				data[9] = data[7];
				data[7] = b26;
				byte b27 = data[15];
				data[15] = data[7];
				data[7] = b27;
				byte b28 = data[11];
				data[11] = data[11];
				data[11] = b28;
				// Rotates data[9] right by 2 (shift right 2, left 6), and data[12] likewise,
				// reversing Twist's left-by-2.
				byte b29 = (byte)(((data[9] >> 2) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] << 6) & 0xFF) & 0xFF);
				data[9] = (byte)(((data[9] | b29) & 0xFF) & 0xFF);
				byte b30 = (byte)(((data[12] >> 2) & 0xFF) & 0xFF);
				data[12] = (byte)(((data[12] << 6) & 0xFF) & 0xFF);
				data[12] = (byte)(((data[12] | b30) & 0xFF) & 0xFF);
				// XOR then swap, the reverse of Twist's swap then XOR, restoring both data[2] and
				// data[7].
				data[2] = (byte)(data[2] ^ 0x6A);
				byte b31 = data[2];
				data[2] = data[7];
				data[7] = b31;
			}
			else
			{
				// Rotates data[1] left by 2 to undo Twist's final right rotate.
				byte b32 = (byte)(((data[1] >> 6) & 0xFF) & 0xFF);
				data[1] = (byte)(((data[1] << 2) & 0xFF) & 0xFF);
				data[1] = (byte)(((data[1] | b32) & 0xFF) & 0xFF);
				byte b33 = (byte)((data[14] >> 1) & 1);
				byte b34 = (byte)((data[14] >> 3) & 1);
				data[14] = ((b33 > 0) ? ((byte)(data[14] | 8)) : ((byte)(data[14] & -9)));
				data[14] = ((b34 > 0) ? ((byte)(data[14] | 2)) : ((byte)(data[14] & -3)));
				data[6] = (byte)(data[6] ^ 0xA2);
				byte b35 = (byte)((data[18] >> 7) & 1);
				byte b36 = (byte)((data[18] >> 2) & 1);
				data[18] = ((b35 > 0) ? ((byte)(data[18] | 4)) : ((byte)(data[18] & -5)));
				data[18] = ((b36 > 0) ? ((byte)(data[18] | 0x80)) : ((byte)(data[18] & -129)));
				// Swap 22/5 back before the 0x8A XOR. In Twist, the XOR hit data[5] before that
				// byte moved to 22.
				byte b37 = data[22];
				data[22] = data[5];
				data[5] = b37;
				data[5] = (byte)(data[5] ^ 0x8A);
				byte b38 = (byte)((data[10] >> 2) & 1);
				byte b39 = (byte)((data[10] >> 7) & 1);
				data[10] = ((b38 > 0) ? ((byte)(data[10] | 0x80)) : ((byte)(data[10] & -129)));
				data[10] = ((b39 > 0) ? ((byte)(data[10] | 4)) : ((byte)(data[10] & -5)));
				// Swap 13/6 back only after the 0xA2 XOR above, matching Twist's swap-then-XOR
				// order.
				byte b40 = data[13];
				data[13] = data[6];
				data[6] = b40;
				data[7] = (byte)(data[7] ^ 0xB8);
				// Rotates data[22] left by 3 (shift right 5, left 3), reversing Twist's
				// right-by-3: 0xE1 gives 0x07 | 0x08 = 0x0F.
				byte b41 = (byte)(((data[22] >> 5) & 0xFF) & 0xFF);
				data[22] = (byte)(((data[22] << 3) & 0xFF) & 0xFF);
				data[22] = (byte)(((data[22] | b41) & 0xFF) & 0xFF);
				byte b42 = (byte)((data[8] >> 4) & 1);
				byte b43 = (byte)((data[8] >> 7) & 1);
				data[8] = ((b42 > 0) ? ((byte)(data[8] | 0x80)) : ((byte)(data[8] & -129)));
				data[8] = ((b43 > 0) ? ((byte)(data[8] | 0x10)) : ((byte)(data[8] & -17)));
				// Twist's first step is undone last.
				data[2] = (byte)(data[2] ^ 0x43);
			}
		}
	}
}
