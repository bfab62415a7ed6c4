/*
 * Scrambles a byte buffer in place and can restore it. Twist and Correct each clamp the length to
 * the array and do nothing below 4 bytes. Otherwise they pick one of four fixed recipes by length
 * bracket: 4–7, 8–15, 16–31, or 32 and up. Each recipe combines byte swaps, XOR with a constant,
 * bit rotations and exchanges of two bits within one byte, all of which can be undone. Correct
 * applies the inverse of each Twist step in reverse order, so it only restores the data when given
 * the same length Twist saw; no state is kept between calls.
 */
using UnityEngine;

namespace DorbeRia
{
	public class PacketTwister_95800354_035 : PacketTwister
	{
		public PacketTwister_95800354_035()
		{
		}

		/// <summary>
		/// Each bracket touches only indexes below its lower bound (at most 3, 7, 15 or 26), so the
		/// clamped length keeps every access in range. Bytes beyond those indexes pass through
		/// unchanged.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping stops an oversized length from selecting a bracket whose indexes run past
			// the array end. A null array throws when data.Length is read, and a zero or negative
			// length takes the early return.
			length = Mathf.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			length = Mathf.Min(data.Length, length);
			if (length < 8) {
				// Both bits are read before either is written, which exchanges bits 1 and 5. For
				// example, 2 (only bit 1 set) becomes 32. Doing the same exchange again restores
				// the byte, which is how Correct undoes it.
				byte b = (byte)(data [(int)(2L)] >> 1 & 1);
				byte b2 = (byte)(data [(int)(2L)] >> 5 & 1);
				if (b > 0) {
					data [(int)(2L)] |= 32;
				} else {
					data [(int)(2L)] &= unchecked((byte)-33);
				}
				if (b2 > 0) {
					data [(int)(2L)] |= 2;
				} else {
					data [(int)(2L)] &= unchecked((byte)-3);
				}
				// After bytes 2 and 3 are exchanged, the bit-swapped byte sits at index 3. Correct
				// therefore swaps them back before redoing the bit exchange on index 2.
				byte b3 = data [(int)(2L)];
				data [(int)(2L)] = data [(int)(3L)];
				data [(int)(3L)] = b3;
				byte b4 = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(3L)];
				data [(int)(3L)] = b4;
				// XOR with the same constant is its own inverse, so Correct repeats this exact
				// step.
				data [(int)(0L)] = (byte)(data [(int)(0L)] ^ 7);
				return;
			}
			if (length < 16) {
				byte b5 = (byte)(data [(int)(5L)] >> 3 & 1);
				byte b6 = (byte)(data [(int)(5L)] >> 6 & 1);
				if (b5 > 0) {
					data [(int)(5L)] |= 64;
				} else {
					data [(int)(5L)] &= unchecked((byte)-65);
				}
				if (b6 > 0) {
					data [(int)(5L)] |= 8;
				} else {
					data [(int)(5L)] &= unchecked((byte)-9);
				}
				// Shifting right 4 and left 4 and OR-ing rotates the byte by four bits, so 18
				// becomes 33. A four-bit rotation is its own inverse.
				byte b7 = (byte)(data [(int)(5L)] >> 4 & 255);
				data [(int)(5L)] = (byte)(data [(int)(5L)] << 4 & 255);
				data [(int)(5L)] = (byte)((data [(int)(5L)] | b7) & 255);
				data [(int)(1L)] = (byte)(data [(int)(1L)] ^ 61);
				// Rotates byte 6 left by 2, wrapping the top two bits to the bottom, so 193
				// becomes 7. Correct rotates left by 6 to turn 7 back into 193.
				byte b8 = (byte)(data [(int)(6L)] >> 6 & 255);
				data [(int)(6L)] = (byte)(data [(int)(6L)] << 2 & 255);
				data [(int)(6L)] = (byte)((data [(int)(6L)] | b8) & 255);
				byte b9 = (byte)(data [(int)(7L)] >> 2 & 1);
				byte b10 = (byte)(data [(int)(7L)] >> 2 & 1);
				if (b9 > 0) {
					data [(int)(7L)] |= 4;
				} else {
					data [(int)(7L)] &= unchecked((byte)-5);
				}
				if (b10 > 0) {
					data [(int)(7L)] |= 4;
				} else {
					data [(int)(7L)] &= unchecked((byte)-5);
				}
				byte b11 = (byte)(data [(int)(7L)] >> 6 & 255);
				data [(int)(7L)] = (byte)(data [(int)(7L)] << 2 & 255);
				data [(int)(7L)] = (byte)((data [(int)(7L)] | b11) & 255);
				byte b12 = (byte)(data [(int)(2L)] >> 4 & 255);
				data [(int)(2L)] = (byte)(data [(int)(2L)] << 4 & 255);
				data [(int)(2L)] = (byte)((data [(int)(2L)] | b12) & 255);
				byte b13 = data [(int)(2L)];
				data [(int)(2L)] = data [(int)(2L)];
				data [(int)(2L)] = b13;
				return;
			}
			if (length < 32) {
				// Correct undoes each rotation with the amount that completes 8 bits: left 2 here
				// by left 6, left 7 on byte 11 by left 1, left 5 on byte 14 by left 3, and left 3
				// on byte 4 by left 5.
				byte b14 = (byte)(data [(int)(7L)] >> 6 & 255);
				data [(int)(7L)] = (byte)(data [(int)(7L)] << 2 & 255);
				data [(int)(7L)] = (byte)((data [(int)(7L)] | b14) & 255);
				byte b15 = (byte)(data [(int)(11L)] >> 1 & 255);
				data [(int)(11L)] = (byte)(data [(int)(11L)] << 7 & 255);
				data [(int)(11L)] = (byte)((data [(int)(11L)] | b15) & 255);
				byte b16 = (byte)(data [(int)(11L)] >> 1 & 1);
				byte b17 = (byte)(data [(int)(11L)] >> 5 & 1);
				if (b16 > 0) {
					data [(int)(11L)] |= 32;
				} else {
					data [(int)(11L)] &= unchecked((byte)-33);
				}
				if (b17 > 0) {
					data [(int)(11L)] |= 2;
				} else {
					data [(int)(11L)] &= unchecked((byte)-3);
				}
				// This byte exchange sits between two bit exchanges on byte 11 that share bit 5.
				// Those exchanges do not commute, so Correct applies them in the opposite order.
				byte b18 = data [(int)(5L)];
				data [(int)(5L)] = data [(int)(15L)];
				data [(int)(15L)] = b18;
				byte b19 = (byte)(data [(int)(11L)] >> 5 & 1);
				byte b20 = (byte)(data [(int)(11L)] >> 4 & 1);
				if (b19 > 0) {
					data [(int)(11L)] |= 16;
				} else {
					data [(int)(11L)] &= unchecked((byte)-17);
				}
				if (b20 > 0) {
					data [(int)(11L)] |= 32;
				} else {
					data [(int)(11L)] &= unchecked((byte)-33);
				}
				byte b21 = (byte)(data [(int)(12L)] >> 4 & 255);
				data [(int)(12L)] = (byte)(data [(int)(12L)] << 4 & 255);
				data [(int)(12L)] = (byte)((data [(int)(12L)] | b21) & 255);
				byte b22 = (byte)(data [(int)(14L)] >> 3 & 255);
				data [(int)(14L)] = (byte)(data [(int)(14L)] << 5 & 255);
				data [(int)(14L)] = (byte)((data [(int)(14L)] | b22) & 255);
				// Byte 8 is XORed before it is exchanged with byte 14, so the XORed value ends at
				// index 14. Correct swaps first and then XORs index 8.
				data [(int)(8L)] = (byte)(data [(int)(8L)] ^ 113);
				byte b23 = data [(int)(11L)];
				data [(int)(11L)] = data [(int)(9L)];
				data [(int)(9L)] = b23;
				byte b24 = data [(int)(1L)];
				data [(int)(1L)] = data [(int)(7L)];
				data [(int)(7L)] = b24;
				byte b25 = data [(int)(8L)];
				data [(int)(8L)] = data [(int)(14L)];
				data [(int)(14L)] = b25;
				byte b26 = (byte)(data [(int)(4L)] >> 5 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 3 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b26) & 255);
				return;
			}
			byte b27 = (byte)(data [(int)(4L)] >> 2 & 1);
			byte b28 = (byte)(data [(int)(4L)] >> 3 & 1);
			if (b27 > 0) {
				data [(int)(4L)] |= 8;
			} else {
				data [(int)(4L)] &= unchecked((byte)-9);
			}
			if (b28 > 0) {
				data [(int)(4L)] |= 4;
			} else {
				data [(int)(4L)] &= unchecked((byte)-5);
			}
			// The bit exchange on byte 26 happens before bytes 14 and 26 trade places, so the
			// altered byte finishes at index 14. Correct must swap 14 and 26 back before
			// exchanging bits at index 26.
			byte b29 = (byte)(data [(int)(26L)] >> 1 & 1);
			byte b30 = (byte)(data [(int)(26L)] >> 4 & 1);
			if (b29 > 0) {
				data [(int)(26L)] |= 16;
			} else {
				data [(int)(26L)] &= unchecked((byte)-17);
			}
			if (b30 > 0) {
				data [(int)(26L)] |= 2;
			} else {
				data [(int)(26L)] &= unchecked((byte)-3);
			}
			byte b31 = data [(int)(13L)];
			data [(int)(13L)] = data [(int)(6L)];
			data [(int)(6L)] = b31;
			data [(int)(10L)] = (byte)(data [(int)(10L)] ^ 226);
			byte b32 = data [(int)(19L)];
			data [(int)(19L)] = data [(int)(22L)];
			data [(int)(22L)] = b32;
			byte b33 = data [(int)(14L)];
			data [(int)(14L)] = data [(int)(26L)];
			data [(int)(26L)] = b33;
			byte b34 = (byte)(data [(int)(12L)] >> 6 & 255);
			data [(int)(12L)] = (byte)(data [(int)(12L)] << 2 & 255);
			data [(int)(12L)] = (byte)((data [(int)(12L)] | b34) & 255);
		}

		/// <summary>
		/// Each branch replays its bracket's Twist steps backwards, with the same XOR constants,
		/// the same byte and bit exchanges, and complementary rotation amounts.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// The brackets and the early return for fewer than 4 bytes match Twist's, so a given
			// length always selects the paired recipe.
			length = Mathf.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			if (length < 8) {
				data [(int)(0L)] = (byte)(data [(int)(0L)] ^ 7);
				byte b = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(3L)];
				data [(int)(3L)] = b;
				byte b2 = data [(int)(2L)];
				data [(int)(2L)] = data [(int)(3L)];
				data [(int)(3L)] = b2;
				byte b3 = (byte)(data [(int)(2L)] >> 1 & 1);
				byte b4 = (byte)(data [(int)(2L)] >> 5 & 1);
				if (b3 > 0) {
					data [(int)(2L)] |= 32;
				} else {
					data [(int)(2L)] &= unchecked((byte)-33);
				}
				if (b4 > 0) {
					data [(int)(2L)] |= 2;
				} else {
					data [(int)(2L)] &= unchecked((byte)-3);
				}
				return;
			}
			if (length < 16) {
				byte b5 = data [(int)(2L)];
				data [(int)(2L)] = data [(int)(2L)];
				data [(int)(2L)] = b5;
				byte b6 = (byte)(data [(int)(2L)] >> 4 & 255);
				data [(int)(2L)] = (byte)(data [(int)(2L)] << 4 & 255);
				data [(int)(2L)] = (byte)((data [(int)(2L)] | b6) & 255);
				byte b7 = (byte)(data [(int)(7L)] >> 2 & 255);
				data [(int)(7L)] = (byte)(data [(int)(7L)] << 6 & 255);
				data [(int)(7L)] = (byte)((data [(int)(7L)] | b7) & 255);
				byte b8 = (byte)(data [(int)(7L)] >> 2 & 1);
				byte b9 = (byte)(data [(int)(7L)] >> 2 & 1);
				if (b8 > 0) {
					data [(int)(7L)] |= 4;
				} else {
					data [(int)(7L)] &= unchecked((byte)-5);
				}
				if (b9 > 0) {
					data [(int)(7L)] |= 4;
				} else {
					data [(int)(7L)] &= unchecked((byte)-5);
				}
				byte b10 = (byte)(data [(int)(6L)] >> 2 & 255);
				data [(int)(6L)] = (byte)(data [(int)(6L)] << 6 & 255);
				data [(int)(6L)] = (byte)((data [(int)(6L)] | b10) & 255);
				data [(int)(1L)] = (byte)(data [(int)(1L)] ^ 61);
				byte b11 = (byte)(data [(int)(5L)] >> 4 & 255);
				data [(int)(5L)] = (byte)(data [(int)(5L)] << 4 & 255);
				data [(int)(5L)] = (byte)((data [(int)(5L)] | b11) & 255);
				byte b12 = (byte)(data [(int)(5L)] >> 3 & 1);
				byte b13 = (byte)(data [(int)(5L)] >> 6 & 1);
				if (b12 > 0) {
					data [(int)(5L)] |= 64;
				} else {
					data [(int)(5L)] &= unchecked((byte)-65);
				}
				if (b13 > 0) {
					data [(int)(5L)] |= 8;
				} else {
					data [(int)(5L)] &= unchecked((byte)-9);
				}
				return;
			}
			if (length < 32) {
				// Twist's last step in this bracket was rotating byte 4 left by 3, so Correct
				// undoes it first by rotating left by 5.
				byte b14 = (byte)(data [(int)(4L)] >> 3 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 5 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b14) & 255);
				byte b15 = data [(int)(8L)];
				data [(int)(8L)] = data [(int)(14L)];
				data [(int)(14L)] = b15;
				byte b16 = data [(int)(1L)];
				data [(int)(1L)] = data [(int)(7L)];
				data [(int)(7L)] = b16;
				byte b17 = data [(int)(11L)];
				data [(int)(11L)] = data [(int)(9L)];
				data [(int)(9L)] = b17;
				data [(int)(8L)] = (byte)(data [(int)(8L)] ^ 113);
				byte b18 = (byte)(data [(int)(14L)] >> 5 & 255);
				data [(int)(14L)] = (byte)(data [(int)(14L)] << 3 & 255);
				data [(int)(14L)] = (byte)((data [(int)(14L)] | b18) & 255);
				byte b19 = (byte)(data [(int)(12L)] >> 4 & 255);
				data [(int)(12L)] = (byte)(data [(int)(12L)] << 4 & 255);
				data [(int)(12L)] = (byte)((data [(int)(12L)] | b19) & 255);
				byte b20 = (byte)(data [(int)(11L)] >> 5 & 1);
				byte b21 = (byte)(data [(int)(11L)] >> 4 & 1);
				if (b20 > 0) {
					data [(int)(11L)] |= 16;
				} else {
					data [(int)(11L)] &= unchecked((byte)-17);
				}
				if (b21 > 0) {
					data [(int)(11L)] |= 32;
				} else {
					data [(int)(11L)] &= unchecked((byte)-33);
				}
				byte b22 = data [(int)(5L)];
				data [(int)(5L)] = data [(int)(15L)];
				data [(int)(15L)] = b22;
				byte b23 = (byte)(data [(int)(11L)] >> 1 & 1);
				byte b24 = (byte)(data [(int)(11L)] >> 5 & 1);
				if (b23 > 0) {
					data [(int)(11L)] |= 32;
				} else {
					data [(int)(11L)] &= unchecked((byte)-33);
				}
				if (b24 > 0) {
					data [(int)(11L)] |= 2;
				} else {
					data [(int)(11L)] &= unchecked((byte)-3);
				}
				// Rotating byte 11 left by 1 reverses Twist's shift right 1, left 7. For example,
				// Twist turns 1 into 128, and this turns it back into 1.
				byte b25 = (byte)(data [(int)(11L)] >> 7 & 255);
				data [(int)(11L)] = (byte)(data [(int)(11L)] << 1 & 255);
				data [(int)(11L)] = (byte)((data [(int)(11L)] | b25) & 255);
				byte b26 = (byte)(data [(int)(7L)] >> 2 & 255);
				data [(int)(7L)] = (byte)(data [(int)(7L)] << 6 & 255);
				data [(int)(7L)] = (byte)((data [(int)(7L)] | b26) & 255);
				return;
			}
			// Twist's final rotation of byte 12 is undone first: rotating left by 6 cancels the
			// earlier left rotation by 2.
			byte b27 = (byte)(data [(int)(12L)] >> 2 & 255);
			data [(int)(12L)] = (byte)(data [(int)(12L)] << 6 & 255);
			data [(int)(12L)] = (byte)((data [(int)(12L)] | b27) & 255);
			byte b28 = data [(int)(14L)];
			data [(int)(14L)] = data [(int)(26L)];
			data [(int)(26L)] = b28;
			byte b29 = data [(int)(19L)];
			data [(int)(19L)] = data [(int)(22L)];
			data [(int)(22L)] = b29;
			data [(int)(10L)] = (byte)(data [(int)(10L)] ^ 226);
			byte b30 = data [(int)(13L)];
			data [(int)(13L)] = data [(int)(6L)];
			data [(int)(6L)] = b30;
			byte b31 = (byte)(data [(int)(26L)] >> 1 & 1);
			byte b32 = (byte)(data [(int)(26L)] >> 4 & 1);
			if (b31 > 0) {
				data [(int)(26L)] |= 16;
			} else {
				data [(int)(26L)] &= unchecked((byte)-17);
			}
			if (b32 > 0) {
				data [(int)(26L)] |= 2;
			} else {
				data [(int)(26L)] &= unchecked((byte)-3);
			}
			// The bit exchange on byte 4 was Twist's first step for this bracket, so it is the
			// last one undone.
			byte b33 = (byte)(data [(int)(4L)] >> 2 & 1);
			byte b34 = (byte)(data [(int)(4L)] >> 3 & 1);
			if (b33 > 0) {
				data [(int)(4L)] |= 8;
			} else {
				data [(int)(4L)] &= unchecked((byte)-9);
			}
			if (b34 > 0) {
				data [(int)(4L)] |= 4;
			} else {
				data [(int)(4L)] &= unchecked((byte)-5);
			}
		}
	}
}
