/*
 * Reversibly scrambles a byte buffer in place, using a second set of recipes of the same shape.
 * Both methods clamp the length to the array, leave buffers under 4 bytes untouched, and branch on
 * the brackets 4–7, 8–15, 16–31, and 32 or more. Each bracket mixes byte swaps, XORs with
 * constants, rotations and exchanges of two bits within a byte. Correct walks the steps backwards
 * with inverse operations, so data twisted at one length is only restored when corrected at that
 * same length.
 */
using UnityEngine;

namespace DorbeRia
{
	public class PacketTwister_95800354_036 : PacketTwister
	{
		public PacketTwister_95800354_036()
		{
		}

		/// <summary>
		/// Each bracket reads and writes only indexes smaller than its lower bound (at most 3, 7,
		/// 14 or 31), so the clamped length keeps every access inside the array.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Mathf.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			length = Mathf.Min(data.Length, length);
			if (length < 8) {
				data [(int)(3L)] = (byte)(data [(int)(3L)] ^ 129);
				// Trace inputs a0..a3 through this swap, the next swap, the bit exchange and the
				// swap of 3 and 1. Index 0 then holds a2, index 1 holds a0, index 2 holds a3 XOR
				// 129 with bits 2 and 4 exchanged, and index 3 holds a1. The three final XORs come
				// after that.
				byte b = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(3L)];
				data [(int)(3L)] = b;
				byte b2 = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(2L)];
				data [(int)(2L)] = b2;
				// Exchanges bits 2 and 4 of byte 2, so 4 becomes 16. The exchange is its own
				// inverse.
				byte b3 = (byte)(data [(int)(2L)] >> 2 & 1);
				byte b4 = (byte)(data [(int)(2L)] >> 4 & 1);
				if (b3 > 0) {
					data [(int)(2L)] |= 16;
				} else {
					data [(int)(2L)] &= unchecked((byte)-17);
				}
				if (b4 > 0) {
					data [(int)(2L)] |= 4;
				} else {
					data [(int)(2L)] &= unchecked((byte)-5);
				}
				byte b5 = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(1L)];
				data [(int)(1L)] = b5;
				data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 26);
				data [(int)(1L)] = (byte)(data [(int)(1L)] ^ 64);
				data [(int)(0L)] = (byte)(data [(int)(0L)] ^ 157);
				return;
			}
			if (length < 16) {
				// Rotating byte 4 left by 3 and then by 6 adds up to a left rotation by 1 (9 mod
				// 8). Correct undoes them in reverse: left by 2, then left by 5.
				byte b6 = (byte)(data [(int)(4L)] >> 5 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 3 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b6) & 255);
				byte b7 = (byte)(data [(int)(4L)] >> 2 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 6 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b7) & 255);
				data [(int)(5L)] = (byte)(data [(int)(5L)] ^ 133);
				// The two bit exchanges on byte 6 share bit 3, so their order matters. Doing (2,3)
				// then (1,3) sends the old bit 2 to position 1, bit 1 to 3 and bit 3 to 2. Correct
				// applies (1,3) first, then (2,3).
				byte b8 = (byte)(data [(int)(6L)] >> 2 & 1);
				byte b9 = (byte)(data [(int)(6L)] >> 3 & 1);
				if (b8 > 0) {
					data [(int)(6L)] |= 8;
				} else {
					data [(int)(6L)] &= unchecked((byte)-9);
				}
				if (b9 > 0) {
					data [(int)(6L)] |= 4;
				} else {
					data [(int)(6L)] &= unchecked((byte)-5);
				}
				// Rotates byte 0 left by 1, so 129 becomes 3. Correct's left rotation by 7 gives
				// 129 back.
				byte b10 = (byte)(data [(int)(0L)] >> 7 & 255);
				data [(int)(0L)] = (byte)(data [(int)(0L)] << 1 & 255);
				data [(int)(0L)] = (byte)((data [(int)(0L)] | b10) & 255);
				byte b11 = data [(int)(1L)];
				data [(int)(1L)] = data [(int)(2L)];
				data [(int)(2L)] = b11;
				byte b12 = (byte)(data [(int)(6L)] >> 1 & 1);
				byte b13 = (byte)(data [(int)(6L)] >> 3 & 1);
				if (b12 > 0) {
					data [(int)(6L)] |= 8;
				} else {
					data [(int)(6L)] &= unchecked((byte)-9);
				}
				if (b13 > 0) {
					data [(int)(6L)] |= 2;
				} else {
					data [(int)(6L)] &= unchecked((byte)-3);
				}
				data [(int)(4L)] = (byte)(data [(int)(4L)] ^ 231);
				byte b14 = (byte)(data [(int)(7L)] >> 3 & 1);
				byte b15 = (byte)(data [(int)(7L)] >> 1 & 1);
				if (b14 > 0) {
					data [(int)(7L)] |= 2;
				} else {
					data [(int)(7L)] &= unchecked((byte)-3);
				}
				if (b15 > 0) {
					data [(int)(7L)] |= 8;
				} else {
					data [(int)(7L)] &= unchecked((byte)-9);
				}
				// Bytes 4 and 5 were XORed before this final swap. Correct swaps them back first,
				// then applies 231 to index 4 and 133 to index 5.
				byte b16 = data [(int)(4L)];
				data [(int)(4L)] = data [(int)(5L)];
				data [(int)(5L)] = b16;
				return;
			}
			if (length < 32) {
				// After this swap and the later swap of 3 and 0, index 0 holds the original byte 3
				// and index 3 holds byte 9. Index 9 holds the original byte 0, rotated left by 1.
				byte b17 = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(9L)];
				data [(int)(9L)] = b17;
				// Exchanges the top two bits of byte 7, so 128 becomes 64.
				byte b18 = (byte)(data [(int)(7L)] >> 7 & 1);
				byte b19 = (byte)(data [(int)(7L)] >> 6 & 1);
				if (b18 > 0) {
					data [(int)(7L)] |= 64;
				} else {
					data [(int)(7L)] &= unchecked((byte)-65);
				}
				if (b19 > 0) {
					data [(int)(7L)] |= 128;
				} else {
					data [(int)(7L)] &= unchecked((byte)-129);
				}
				byte b20 = data [(int)(14L)];
				data [(int)(14L)] = data [(int)(6L)];
				data [(int)(6L)] = b20;
				byte b21 = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(0L)];
				data [(int)(0L)] = b21;
				byte b22 = (byte)(data [(int)(9L)] >> 7 & 255);
				data [(int)(9L)] = (byte)(data [(int)(9L)] << 1 & 255);
				data [(int)(9L)] = (byte)((data [(int)(9L)] | b22) & 255);
				data [(int)(12L)] = (byte)(data [(int)(12L)] ^ 107);
				byte b23 = (byte)(data [(int)(2L)] >> 1 & 1);
				byte b24 = (byte)(data [(int)(2L)] >> 6 & 1);
				if (b23 > 0) {
					data [(int)(2L)] |= 64;
				} else {
					data [(int)(2L)] &= unchecked((byte)-65);
				}
				if (b24 > 0) {
					data [(int)(2L)] |= 2;
				} else {
					data [(int)(2L)] &= unchecked((byte)-3);
				}
				// Byte 2 has its bits 1 and 6 exchanged and is then XORed with 210. Correct does
				// the XOR first and the exchange after.
				data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 210);
				return;
			}
			// Index 31 is the highest one touched, so 32 bytes is the smallest buffer this bracket
			// can serve.
			byte b25 = (byte)(data [(int)(9L)] >> 2 & 1);
			byte b26 = (byte)(data [(int)(9L)] >> 6 & 1);
			if (b25 > 0) {
				data [(int)(9L)] |= 64;
			} else {
				data [(int)(9L)] &= unchecked((byte)-65);
			}
			if (b26 > 0) {
				data [(int)(9L)] |= 4;
			} else {
				data [(int)(9L)] &= unchecked((byte)-5);
			}
			// Shifting right 1 and left 7 rotates left by 7, the same as right by 1. Correct
			// reverses this on both byte 7 and byte 1 with a left rotation by 1.
			byte b27 = (byte)(data [(int)(7L)] >> 1 & 255);
			data [(int)(7L)] = (byte)(data [(int)(7L)] << 7 & 255);
			data [(int)(7L)] = (byte)((data [(int)(7L)] | b27) & 255);
			byte b28 = (byte)(data [(int)(1L)] >> 1 & 255);
			data [(int)(1L)] = (byte)(data [(int)(1L)] << 7 & 255);
			data [(int)(1L)] = (byte)((data [(int)(1L)] | b28) & 255);
			byte b29 = (byte)(data [(int)(17L)] >> 5 & 1);
			byte b30 = (byte)(data [(int)(17L)] >> 2 & 1);
			if (b29 > 0) {
				data [(int)(17L)] |= 4;
			} else {
				data [(int)(17L)] &= unchecked((byte)-5);
			}
			if (b30 > 0) {
				data [(int)(17L)] |= 32;
			} else {
				data [(int)(17L)] &= unchecked((byte)-33);
			}
			data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 219);
			data [(int)(21L)] = (byte)(data [(int)(21L)] ^ 195);
			byte b31 = (byte)(data [(int)(11L)] >> 2 & 1);
			byte b32 = (byte)(data [(int)(11L)] >> 1 & 1);
			if (b31 > 0) {
				data [(int)(11L)] |= 2;
			} else {
				data [(int)(11L)] &= unchecked((byte)-3);
			}
			if (b32 > 0) {
				data [(int)(11L)] |= 4;
			} else {
				data [(int)(11L)] &= unchecked((byte)-5);
			}
			data [(int)(5L)] = (byte)(data [(int)(5L)] ^ 163);
			// Byte 12 is touched only by this swap with 31, so its value reaches index 31
			// unchanged.
			byte b33 = data [(int)(31L)];
			data [(int)(31L)] = data [(int)(12L)];
			data [(int)(12L)] = b33;
			// Byte 9's bits 2 and 6 were exchanged before this XOR. Correct XORs first and
			// exchanges last, since the two steps need not commute.
			data [(int)(9L)] = (byte)(data [(int)(9L)] ^ 121);
			data [(int)(20L)] = (byte)(data [(int)(20L)] ^ 251);
			byte b34 = (byte)(data [(int)(22L)] >> 6 & 1);
			byte b35 = (byte)(data [(int)(22L)] >> 6 & 1);
			if (b34 > 0) {
				data [(int)(22L)] |= 64;
			} else {
				data [(int)(22L)] &= unchecked((byte)-65);
			}
			if (b35 > 0) {
				data [(int)(22L)] |= 64;
			} else {
				data [(int)(22L)] &= unchecked((byte)-65);
			}
			data [(int)(24L)] = (byte)(data [(int)(24L)] ^ 122);
		}

		/// <summary>
		/// The last Twist step of each bracket is undone first. XORs on different bytes are
		/// independent, so the XORs of bytes 0, 1 and 2 can open the short branch together.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Mathf.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			if (length < 8) {
				data [(int)(0L)] = (byte)(data [(int)(0L)] ^ 157);
				data [(int)(1L)] = (byte)(data [(int)(1L)] ^ 64);
				data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 26);
				byte b = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(1L)];
				data [(int)(1L)] = b;
				byte b2 = (byte)(data [(int)(2L)] >> 2 & 1);
				byte b3 = (byte)(data [(int)(2L)] >> 4 & 1);
				if (b2 > 0) {
					data [(int)(2L)] |= 16;
				} else {
					data [(int)(2L)] &= unchecked((byte)-17);
				}
				if (b3 > 0) {
					data [(int)(2L)] |= 4;
				} else {
					data [(int)(2L)] &= unchecked((byte)-5);
				}
				byte b4 = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(2L)];
				data [(int)(2L)] = b4;
				byte b5 = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(3L)];
				data [(int)(3L)] = b5;
				// Byte 3's XOR was Twist's first step in this bracket, so it is undone last. By
				// then the two swaps have put the byte back at index 3.
				data [(int)(3L)] = (byte)(data [(int)(3L)] ^ 129);
				return;
			}
			if (length < 16) {
				byte b6 = data [(int)(4L)];
				data [(int)(4L)] = data [(int)(5L)];
				data [(int)(5L)] = b6;
				byte b7 = (byte)(data [(int)(7L)] >> 3 & 1);
				byte b8 = (byte)(data [(int)(7L)] >> 1 & 1);
				if (b7 > 0) {
					data [(int)(7L)] |= 2;
				} else {
					data [(int)(7L)] &= unchecked((byte)-3);
				}
				if (b8 > 0) {
					data [(int)(7L)] |= 8;
				} else {
					data [(int)(7L)] &= unchecked((byte)-9);
				}
				data [(int)(4L)] = (byte)(data [(int)(4L)] ^ 231);
				byte b9 = (byte)(data [(int)(6L)] >> 1 & 1);
				byte b10 = (byte)(data [(int)(6L)] >> 3 & 1);
				if (b9 > 0) {
					data [(int)(6L)] |= 8;
				} else {
					data [(int)(6L)] &= unchecked((byte)-9);
				}
				if (b10 > 0) {
					data [(int)(6L)] |= 2;
				} else {
					data [(int)(6L)] &= unchecked((byte)-3);
				}
				byte b11 = data [(int)(1L)];
				data [(int)(1L)] = data [(int)(2L)];
				data [(int)(2L)] = b11;
				byte b12 = (byte)(data [(int)(0L)] >> 1 & 255);
				data [(int)(0L)] = (byte)(data [(int)(0L)] << 7 & 255);
				data [(int)(0L)] = (byte)((data [(int)(0L)] | b12) & 255);
				byte b13 = (byte)(data [(int)(6L)] >> 2 & 1);
				byte b14 = (byte)(data [(int)(6L)] >> 3 & 1);
				if (b13 > 0) {
					data [(int)(6L)] |= 8;
				} else {
					data [(int)(6L)] &= unchecked((byte)-9);
				}
				if (b14 > 0) {
					data [(int)(6L)] |= 4;
				} else {
					data [(int)(6L)] &= unchecked((byte)-5);
				}
				data [(int)(5L)] = (byte)(data [(int)(5L)] ^ 133);
				// Rotations add modulo 8, so left by 2 then left by 5 undoes Twist's left by 3
				// then left by 6 (3 + 6 + 2 + 5 = 16).
				byte b15 = (byte)(data [(int)(4L)] >> 6 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 2 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b15) & 255);
				byte b16 = (byte)(data [(int)(4L)] >> 3 & 255);
				data [(int)(4L)] = (byte)(data [(int)(4L)] << 5 & 255);
				data [(int)(4L)] = (byte)((data [(int)(4L)] | b16) & 255);
				return;
			}
			if (length < 32) {
				data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 210);
				byte b17 = (byte)(data [(int)(2L)] >> 1 & 1);
				byte b18 = (byte)(data [(int)(2L)] >> 6 & 1);
				if (b17 > 0) {
					data [(int)(2L)] |= 64;
				} else {
					data [(int)(2L)] &= unchecked((byte)-65);
				}
				if (b18 > 0) {
					data [(int)(2L)] |= 2;
				} else {
					data [(int)(2L)] &= unchecked((byte)-3);
				}
				data [(int)(12L)] = (byte)(data [(int)(12L)] ^ 107);
				byte b19 = (byte)(data [(int)(9L)] >> 1 & 255);
				data [(int)(9L)] = (byte)(data [(int)(9L)] << 7 & 255);
				data [(int)(9L)] = (byte)((data [(int)(9L)] | b19) & 255);
				byte b20 = data [(int)(3L)];
				data [(int)(3L)] = data [(int)(0L)];
				data [(int)(0L)] = b20;
				byte b21 = data [(int)(14L)];
				data [(int)(14L)] = data [(int)(6L)];
				data [(int)(6L)] = b21;
				byte b22 = (byte)(data [(int)(7L)] >> 7 & 1);
				byte b23 = (byte)(data [(int)(7L)] >> 6 & 1);
				if (b22 > 0) {
					data [(int)(7L)] |= 64;
				} else {
					data [(int)(7L)] &= unchecked((byte)-65);
				}
				if (b23 > 0) {
					data [(int)(7L)] |= 128;
				} else {
					data [(int)(7L)] &= unchecked((byte)-129);
				}
				byte b24 = data [(int)(0L)];
				data [(int)(0L)] = data [(int)(9L)];
				data [(int)(9L)] = b24;
				return;
			}
			// Opens with the XOR of byte 24 because that was Twist's last step in this bracket.
			data [(int)(24L)] = (byte)(data [(int)(24L)] ^ 122);
			byte b25 = (byte)(data [(int)(22L)] >> 6 & 1);
			byte b26 = (byte)(data [(int)(22L)] >> 6 & 1);
			if (b25 > 0) {
				data [(int)(22L)] |= 64;
			} else {
				data [(int)(22L)] &= unchecked((byte)-65);
			}
			if (b26 > 0) {
				data [(int)(22L)] |= 64;
			} else {
				data [(int)(22L)] &= unchecked((byte)-65);
			}
			data [(int)(20L)] = (byte)(data [(int)(20L)] ^ 251);
			data [(int)(9L)] = (byte)(data [(int)(9L)] ^ 121);
			// Swapping 31 and 12 again puts both bytes back. It sits between the XORs of bytes 9
			// and 5 to mirror Twist's order.
			byte b27 = data [(int)(31L)];
			data [(int)(31L)] = data [(int)(12L)];
			data [(int)(12L)] = b27;
			data [(int)(5L)] = (byte)(data [(int)(5L)] ^ 163);
			byte b28 = (byte)(data [(int)(11L)] >> 2 & 1);
			byte b29 = (byte)(data [(int)(11L)] >> 1 & 1);
			if (b28 > 0) {
				data [(int)(11L)] |= 2;
			} else {
				data [(int)(11L)] &= unchecked((byte)-3);
			}
			if (b29 > 0) {
				data [(int)(11L)] |= 4;
			} else {
				data [(int)(11L)] &= unchecked((byte)-5);
			}
			data [(int)(21L)] = (byte)(data [(int)(21L)] ^ 195);
			data [(int)(2L)] = (byte)(data [(int)(2L)] ^ 219);
			byte b30 = (byte)(data [(int)(17L)] >> 5 & 1);
			byte b31 = (byte)(data [(int)(17L)] >> 2 & 1);
			if (b30 > 0) {
				data [(int)(17L)] |= 4;
			} else {
				data [(int)(17L)] &= unchecked((byte)-5);
			}
			if (b31 > 0) {
				data [(int)(17L)] |= 32;
			} else {
				data [(int)(17L)] &= unchecked((byte)-33);
			}
			// Rotating left by 1 undoes Twist's left rotation by 7 on bytes 1 and 7. For example,
			// 3 became 129 there and returns to 3 here.
			byte b32 = (byte)(data [(int)(1L)] >> 7 & 255);
			data [(int)(1L)] = (byte)(data [(int)(1L)] << 1 & 255);
			data [(int)(1L)] = (byte)((data [(int)(1L)] | b32) & 255);
			byte b33 = (byte)(data [(int)(7L)] >> 7 & 255);
			data [(int)(7L)] = (byte)(data [(int)(7L)] << 1 & 255);
			data [(int)(7L)] = (byte)((data [(int)(7L)] | b33) & 255);
			// The bit exchange on byte 9 was Twist's first step, so it comes last here. By this
			// point the earlier XOR with 121 has already returned byte 9 to its bit-swapped value.
			byte b34 = (byte)(data [(int)(9L)] >> 2 & 1);
			byte b35 = (byte)(data [(int)(9L)] >> 6 & 1);
			if (b34 > 0) {
				data [(int)(9L)] |= 64;
			} else {
				data [(int)(9L)] &= unchecked((byte)-65);
			}
			if (b35 > 0) {
				data [(int)(9L)] |= 4;
			} else {
				data [(int)(9L)] &= unchecked((byte)-5);
			}
		}
	}
}
