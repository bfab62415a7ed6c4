/*
 * Scrambles a byte buffer in place and can restore it. It picks one of four fixed recipes by the
 * length, clamped to data.Length: under 4 bytes nothing happens, and 4–7, 8–15, 16–31 and 32 or
 * more each run their own steps. The steps are XORs with constants, byte swaps, 8-bit rotations
 * and swaps of two bits inside one byte. Twist applies a recipe and Correct runs each step's
 * inverse in reverse order, so Correct restores Twist's input when both get the same buffer size
 * and length. No index above 22 is written, and bytes not named by the chosen branch keep their
 * values.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields of its own, so each call works only on the array it is given.
	/// </summary>
	public class PacketTwister_95800354_013 : PacketTwister
	{
		public PacketTwister_95800354_013()
		{
		}

		/// <summary>
		/// Rewrites data in place. Length only chooses the branch; each branch writes only indices
		/// below its own lower bound. A null array throws at data.Length, and a negative length
		/// falls under 4 and returns untouched.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// The clamp keeps an oversized length from choosing a branch whose indices would pass
			// the array's end: a 10-byte array given length 40 runs the 8–15 recipe.
			length = Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8) {
				// Each carry, shift and OR triple is an 8-bit rotate left by 2. For 0xC1, << 2
				// masked gives 0x04, >> 6 gives 0x03, and the OR gives 0x07.
				data[3] = (byte)(data[3] ^ 187);
				byte carry = (byte)((data[3] >> 6) & 255);
				data[3] = (byte)((data[3] << 2) & 255);
				data[3] = (byte)((data[3] | carry) & 255);
				data[1] = (byte)(data[1] ^ 214);
				// Rotating by 4 swaps the nibbles (0x3A becomes 0xA3), so the step is its own
				// inverse and Correct repeats it unchanged.
				byte carry2 = (byte)((data[0] >> 4) & 255);
				data[0] = (byte)((data[0] << 4) & 255);
				data[0] = (byte)((data[0] | carry2) & 255);
				data[2] = (byte)(data[2] ^ 90);
				data[1] = (byte)(data[1] ^ 11);
				// This is the second rotation of data[3], and it sits between the XORs with 187
				// and 152. Correct must therefore undo these steps in exactly the reverse order.
				byte carry3 = (byte)((data[3] >> 6) & 255);
				data[3] = (byte)((data[3] << 2) & 255);
				data[3] = (byte)((data[3] | carry3) & 255);
				data[1] = (byte)(data[1] ^ 162);
				byte carry4 = (byte)((data[2] >> 6) & 255);
				data[2] = (byte)((data[2] << 2) & 255);
				data[2] = (byte)((data[2] | carry4) & 255);
				data[3] = (byte)(data[3] ^ 152);
				return;
			} else {
				if (length < 16) {
					data[5] = (byte)(data[5] ^ 163);
					// The later swap of indices 3 and 6 carries on the byte that starts at index
					// 0, so it ends at index 3, and the old data[3] lands at index 6.
					byte temp = data[6];
					data[6] = data[0];
					data[0] = temp;
					// Two rotates left by 3 amount to a rotate left by 6: 0x01 becomes 0x08, then
					// 0x40.
					byte carry = (byte)((data[1] >> 5) & 255);
					data[1] = (byte)((data[1] << 3) & 255);
					data[1] = (byte)((data[1] | carry) & 255);
					byte carry2 = (byte)((data[1] >> 5) & 255);
					data[1] = (byte)((data[1] << 3) & 255);
					data[1] = (byte)((data[1] | carry2) & 255);
					byte carry3 = (byte)((data[4] >> 6) & 255);
					data[4] = (byte)((data[4] << 2) & 255);
					data[4] = (byte)((data[4] | carry3) & 255);
					byte carry4 = (byte)((data[7] >> 6) & 255);
					data[7] = (byte)((data[7] << 2) & 255);
					data[7] = (byte)((data[7] | carry4) & 255);
					byte temp2 = data[3];
					data[3] = data[6];
					data[6] = temp2;
					// Swaps bits 7 and 2 of data[6]. Both bits are read first, then each is
					// written into the other's place, so 0x80 becomes 0x04, and a byte whose two
					// bits match is unchanged. The unchecked masks each clear one bit: -5 clears
					// bit 2 and -129 clears bit 7. A bit swap is its own inverse.
					byte bitA = (byte)((data[6] >> 7) & 1);
					byte bitB = (byte)((data[6] >> 2) & 1);
					if (bitA > 0) {
						data[6] = (byte)((data[6] | 4) & 255);
					} else {
						data[6] = (byte)((data[6] & unchecked((uint)-5)) & 255);
					}
					if (bitB > 0) {
						data[6] = (byte)((data[6] | 128) & 255);
					} else {
						data[6] = (byte)((data[6] & unchecked((uint)-129)) & 255);
					}
					// data[4] was rotated before this swap, so the rotated value ends at index 1.
					// Correct swaps first and only then rotates index 4 back.
					byte temp3 = data[1];
					data[1] = data[4];
					data[4] = temp3;
					return;
				} else {
					if (length < 32) {
						data[6] = (byte)(data[6] ^ 94);
						byte temp = data[4];
						data[4] = data[2];
						data[2] = temp;
						byte temp2 = data[3];
						// This swap and the swap of 3 with 11 below share index 3, so they do not
						// commute. The byte from 3 ends at 10, the byte from 10 ends at 11, and
						// the byte from 11 ends at 3.
						data[3] = data[10];
						data[10] = temp2;
						// The bit swaps on data[8] share bit 3 (7 with 3, then 3 with 2), so their
						// order matters. A lone bit 7 (0x80) moves to bit 3, then to bit 2, and
						// the closing rotate left by 2 leaves 0x10.
						byte bitA = (byte)((data[8] >> 7) & 1);
						byte bitB = (byte)((data[8] >> 3) & 1);
						if (bitA > 0) {
							data[8] = (byte)((data[8] | 8) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-9)) & 255);
						}
						if (bitB > 0) {
							data[8] = (byte)((data[8] | 128) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-129)) & 255);
						}
						byte bitA2 = (byte)((data[9] >> 2) & 1);
						byte bitB2 = (byte)((data[9] >> 4) & 1);
						if (bitA2 > 0) {
							data[9] = (byte)((data[9] | 16) & 255);
						} else {
							data[9] = (byte)((data[9] & unchecked((uint)-17)) & 255);
						}
						if (bitB2 > 0) {
							data[9] = (byte)((data[9] | 4) & 255);
						} else {
							data[9] = (byte)((data[9] & unchecked((uint)-5)) & 255);
						}
						byte bitA3 = (byte)((data[8] >> 3) & 1);
						byte bitB3 = (byte)((data[8] >> 2) & 1);
						if (bitA3 > 0) {
							data[8] = (byte)((data[8] | 4) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-5)) & 255);
						}
						if (bitB3 > 0) {
							data[8] = (byte)((data[8] | 8) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-9)) & 255);
						}
						byte bitA4 = (byte)((data[1] >> 6) & 1);
						byte bitB4 = (byte)((data[1] >> 1) & 1);
						if (bitA4 > 0) {
							data[1] = (byte)((data[1] | 2) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
						}
						if (bitB4 > 0) {
							data[1] = (byte)((data[1] | 64) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-65)) & 255);
						}
						data[2] = (byte)(data[2] ^ 127);
						byte carry = (byte)((data[11] >> 6) & 255);
						data[11] = (byte)((data[11] << 2) & 255);
						data[11] = (byte)((data[11] | carry) & 255);
						byte bitA5 = (byte)((data[13] >> 4) & 1);
						byte bitB5 = (byte)((data[13] >> 1) & 1);
						if (bitA5 > 0) {
							data[13] = (byte)((data[13] | 2) & 255);
						} else {
							data[13] = (byte)((data[13] & unchecked((uint)-3)) & 255);
						}
						if (bitB5 > 0) {
							data[13] = (byte)((data[13] | 16) & 255);
						} else {
							data[13] = (byte)((data[13] & unchecked((uint)-17)) & 255);
						}
						byte temp3 = data[3];
						data[3] = data[11];
						data[11] = temp3;
						byte carry2 = (byte)((data[8] >> 6) & 255);
						data[8] = (byte)((data[8] << 2) & 255);
						data[8] = (byte)((data[8] | carry2) & 255);
						return;
					} else {
						byte carry = (byte)((data[20] >> 6) & 255);
						data[20] = (byte)((data[20] << 2) & 255);
						data[20] = (byte)((data[20] | carry) & 255);
						byte bitA = (byte)((data[6] >> 5) & 1);
						byte bitB = (byte)((data[6] >> 4) & 1);
						if (bitA > 0) {
							data[6] = (byte)((data[6] | 16) & 255);
						} else {
							data[6] = (byte)((data[6] & unchecked((uint)-17)) & 255);
						}
						if (bitB > 0) {
							data[6] = (byte)((data[6] | 32) & 255);
						} else {
							data[6] = (byte)((data[6] & unchecked((uint)-33)) & 255);
						}
						byte temp = data[6];
						data[6] = data[2];
						data[2] = temp;
						byte carry2 = (byte)((data[8] >> 6) & 255);
						data[8] = (byte)((data[8] << 2) & 255);
						data[8] = (byte)((data[8] | carry2) & 255);
						data[19] = (byte)(data[19] ^ 156);
						byte temp2 = data[7];
						data[7] = data[22];
						data[22] = temp2;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Mirror of Twist, with each step inverted and the order reversed. Like Twist, it clamps
		/// length to data.Length, so a length larger than the buffer selects the same branch
		/// that Twist chose.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			// Each branch below is the Twist branch for the same range, read bottom-up. XORs reuse
			// their constant, byte and bit swaps repeat unchanged, and a rotate left by n becomes
			// >> n combined with << (8 − n).
			if (length < 8) {
				data[3] = (byte)(data[3] ^ 152);
				// Rotate right by 2: 0x07 >> 2 gives 0x01, << 6 masked gives 0xC0, and the OR
				// gives 0xC1, undoing the example rotation in Twist.
				byte carry = (byte)((data[2] >> 2) & 255);
				data[2] = (byte)((data[2] << 6) & 255);
				data[2] = (byte)((data[2] | carry) & 255);
				data[1] = (byte)(data[1] ^ 162);
				byte carry2 = (byte)((data[3] >> 2) & 255);
				data[3] = (byte)((data[3] << 6) & 255);
				data[3] = (byte)((data[3] | carry2) & 255);
				data[1] = (byte)(data[1] ^ 11);
				data[2] = (byte)(data[2] ^ 90);
				byte carry3 = (byte)((data[0] >> 4) & 255);
				data[0] = (byte)((data[0] << 4) & 255);
				data[0] = (byte)((data[0] | carry3) & 255);
				data[1] = (byte)(data[1] ^ 214);
				byte carry4 = (byte)((data[3] >> 2) & 255);
				data[3] = (byte)((data[3] << 6) & 255);
				data[3] = (byte)((data[3] | carry4) & 255);
				data[3] = (byte)(data[3] ^ 187);
				return;
			} else {
				if (length < 16) {
					byte temp = data[1];
					data[1] = data[4];
					data[4] = temp;
					byte bitA = (byte)((data[6] >> 7) & 1);
					byte bitB = (byte)((data[6] >> 2) & 1);
					if (bitA > 0) {
						data[6] = (byte)((data[6] | 4) & 255);
					} else {
						data[6] = (byte)((data[6] & unchecked((uint)-5)) & 255);
					}
					if (bitB > 0) {
						data[6] = (byte)((data[6] | 128) & 255);
					} else {
						data[6] = (byte)((data[6] & unchecked((uint)-129)) & 255);
					}
					byte temp2 = data[3];
					data[3] = data[6];
					data[6] = temp2;
					byte carry = (byte)((data[7] >> 2) & 255);
					data[7] = (byte)((data[7] << 6) & 255);
					data[7] = (byte)((data[7] | carry) & 255);
					byte carry2 = (byte)((data[4] >> 2) & 255);
					data[4] = (byte)((data[4] << 6) & 255);
					data[4] = (byte)((data[4] | carry2) & 255);
					// Two rotates right by 3 cancel Twist's two rotates left by 3 on data[1].
					byte carry3 = (byte)((data[1] >> 3) & 255);
					data[1] = (byte)((data[1] << 5) & 255);
					data[1] = (byte)((data[1] | carry3) & 255);
					byte carry4 = (byte)((data[1] >> 3) & 255);
					data[1] = (byte)((data[1] << 5) & 255);
					data[1] = (byte)((data[1] | carry4) & 255);
					byte temp3 = data[6];
					data[6] = data[0];
					data[0] = temp3;
					data[5] = (byte)(data[5] ^ 163);
					return;
				} else {
					if (length < 32) {
						// data[8] is rotated back before its bit swaps are undone. The 3-and-2
						// swap is then undone before the 7-and-3 swap, which reverses Twist's
						// order; on 0x10 this yields 0x04, then 0x08, then 0x80.
						byte carry = (byte)((data[8] >> 2) & 255);
						data[8] = (byte)((data[8] << 6) & 255);
						data[8] = (byte)((data[8] | carry) & 255);
						byte temp = data[3];
						data[3] = data[11];
						data[11] = temp;
						byte bitA = (byte)((data[13] >> 4) & 1);
						byte bitB = (byte)((data[13] >> 1) & 1);
						if (bitA > 0) {
							data[13] = (byte)((data[13] | 2) & 255);
						} else {
							data[13] = (byte)((data[13] & unchecked((uint)-3)) & 255);
						}
						if (bitB > 0) {
							data[13] = (byte)((data[13] | 16) & 255);
						} else {
							data[13] = (byte)((data[13] & unchecked((uint)-17)) & 255);
						}
						byte carry2 = (byte)((data[11] >> 2) & 255);
						data[11] = (byte)((data[11] << 6) & 255);
						data[11] = (byte)((data[11] | carry2) & 255);
						data[2] = (byte)(data[2] ^ 127);
						byte bitA2 = (byte)((data[1] >> 6) & 1);
						byte bitB2 = (byte)((data[1] >> 1) & 1);
						if (bitA2 > 0) {
							data[1] = (byte)((data[1] | 2) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
						}
						if (bitB2 > 0) {
							data[1] = (byte)((data[1] | 64) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-65)) & 255);
						}
						byte bitA3 = (byte)((data[8] >> 3) & 1);
						byte bitB3 = (byte)((data[8] >> 2) & 1);
						if (bitA3 > 0) {
							data[8] = (byte)((data[8] | 4) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-5)) & 255);
						}
						if (bitB3 > 0) {
							data[8] = (byte)((data[8] | 8) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-9)) & 255);
						}
						byte bitA4 = (byte)((data[9] >> 2) & 1);
						byte bitB4 = (byte)((data[9] >> 4) & 1);
						if (bitA4 > 0) {
							data[9] = (byte)((data[9] | 16) & 255);
						} else {
							data[9] = (byte)((data[9] & unchecked((uint)-17)) & 255);
						}
						if (bitB4 > 0) {
							data[9] = (byte)((data[9] | 4) & 255);
						} else {
							data[9] = (byte)((data[9] & unchecked((uint)-5)) & 255);
						}
						byte bitA5 = (byte)((data[8] >> 7) & 1);
						byte bitB5 = (byte)((data[8] >> 3) & 1);
						if (bitA5 > 0) {
							data[8] = (byte)((data[8] | 8) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-9)) & 255);
						}
						if (bitB5 > 0) {
							data[8] = (byte)((data[8] | 128) & 255);
						} else {
							data[8] = (byte)((data[8] & unchecked((uint)-129)) & 255);
						}
						byte temp2 = data[3];
						data[3] = data[10];
						data[10] = temp2;
						byte temp3 = data[4];
						data[4] = data[2];
						data[2] = temp3;
						data[6] = (byte)(data[6] ^ 94);
						return;
					} else {
						byte temp = data[7];
						data[7] = data[22];
						data[22] = temp;
						data[19] = (byte)(data[19] ^ 156);
						byte carry = (byte)((data[8] >> 2) & 255);
						data[8] = (byte)((data[8] << 6) & 255);
						data[8] = (byte)((data[8] | carry) & 255);
						byte temp2 = data[6];
						data[6] = data[2];
						data[2] = temp2;
						byte bitA = (byte)((data[6] >> 5) & 1);
						byte bitB = (byte)((data[6] >> 4) & 1);
						if (bitA > 0) {
							data[6] = (byte)((data[6] | 16) & 255);
						} else {
							data[6] = (byte)((data[6] & unchecked((uint)-17)) & 255);
						}
						if (bitB > 0) {
							data[6] = (byte)((data[6] | 32) & 255);
						} else {
							data[6] = (byte)((data[6] & unchecked((uint)-33)) & 255);
						}
						byte carry2 = (byte)((data[20] >> 2) & 255);
						data[20] = (byte)((data[20] << 6) & 255);
						data[20] = (byte)((data[20] | carry2) & 255);
						return;
					}
				}
			}
		}
	}
}
