/*
 * Scrambles the first bytes of a buffer in place and restores them. Twist applies a fixed sequence
 * of XORs with constants, 8-bit rotations, single-bit swaps and byte swaps. Correct applies the
 * inverse of each of those steps in reverse order, so Correct after Twist restores the original
 * bytes. Both methods clamp length to the array size, leave input shorter than 4 untouched, and
 * pick one branch for 4–7, 8–15, 16–31 or 32 and more bytes. Each branch reads and writes only
 * indices below its lower bound, so the length check keeps every access in range. Correct only
 * restores the bytes when it sees the same clamped length that Twist did.
 */
using System;
using UnityEngine;

namespace DorbeRia {
	public class PacketTwister_95800354_053 : PacketTwister {
		public PacketTwister_95800354_053() {
		}
    /// <summary>
    /// Only the array is changed. A null array throws at data.Length before any byte is modified,
    /// and a negative length falls into the early return.
    /// </summary>
    public override void Twist(byte[] data, int length) {
      // Clamping treats an over-long length as the array size. For example, a 10-byte array passed
      // length 20 runs the 8–15 branch.
      length = System.Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}

			length = System.Math.Min(data.Length, length);
			if (length < 8) {
				// XOR with a constant is its own inverse (x ^ k ^ k = x), so Correct removes it
				// with the same XOR as its final step.
				data[1] = (byte)(data[1] ^ 171); //10101011
				// Both bits are read before either is written, which swaps bits 4 and 1 of
				// data[0]. Writing the first before reading the second would copy one bit over the
				// other instead.
				byte temp0 = (byte)((data[0] >> 4) & 0x01);
				byte temp1 = (byte)((data[0] >> 1) & 0x01);
				if (temp0 > 0) {
					data[0] |= (byte)0x02; //00000010
				} else {
					// unchecked((byte)-0x03) is 0xFD, the complement of 0x02, so this clears
					// exactly the bit that the branch above sets. Every negative mask here follows
					// the same rule: -n clears the bit n-1.
					data[0] &= unchecked((byte)-0x03); //-00000011
				}
				if (temp1 > 0) {
					data[0] |= (byte)0x10; //00010000
				} else {
					data[0] &= unchecked((byte)-0x11); //-00010001
				}
				byte temp2 = data[0];
				data[0] = data[2];
				data[2] = temp2;
				// The shift pair with & 0xff is an 8-bit rotate left by 4, for example 0xA5
				// becomes 0x5A. The shifts work on int, so the mask drops bits pushed past bit 7.
				byte temp3 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | temp3) & 0xff);
				// Swaps bits 2 and 7 of data[2], which at this point holds the old data[0].
				byte temp4 = (byte)((data[2] >> 2) & 0x01);
				byte temp5 = (byte)((data[2] >> 7) & 0x01);
				if (temp4 > 0) {
					data[2] |= (byte)0x80; //10000000
				} else {
					data[2] &= unchecked((byte)-0x81); //-10000001
				}
				if (temp5 > 0) {
					data[2] |= (byte)0x04; //00000100
				} else {
					data[2] &= unchecked((byte)-0x05); //-00000101
				}
				return;
			}
			
			// Correct runs these steps from last to first, so changing or reordering one here
			// needs the mirror change there.
			if (length < 16) {
				byte mTemp0 = (byte)((data[6] >> 3) & 0x01);
				byte mTemp1 = (byte)((data[6] >> 2) & 0x01);
				if (mTemp0 > 0) {
					data[6] |= (byte)0x04; //00000100
				} else {
					data[6] &= unchecked((byte)-0x05); //-00000101
				}
				if (mTemp1 > 0) {
					data[6] |= (byte)0x08; //00001000
				} else {
					data[6] &= unchecked((byte)-0x09); //-00001001
				}
				byte mTemp2 = data[5];
				data[5] = data[3];
				data[3] = mTemp2;
				// Swaps bits 7 and 1 of data[6], after the swap of bits 3 and 2 above.
				byte mTemp3 = (byte)((data[6] >> 7) & 0x01);
				byte mTemp4 = (byte)((data[6] >> 1) & 0x01);
				if (mTemp3 > 0) {
					data[6] |= (byte)0x02; //00000010
				} else {
					data[6] &= unchecked((byte)-0x03); //-00000011
				}
				if (mTemp4 > 0) {
					data[6] |= (byte)0x80; //10000000
				} else {
					data[6] &= unchecked((byte)-0x81); //-10000001
				}
				byte mTemp5 = (byte)((data[4] >> 2) & 0x01);
				byte mTemp6 = (byte)((data[4] >> 1) & 0x01);
				if (mTemp5 > 0) {
					data[4] |= (byte)0x02; //00000010
				} else {
					data[4] &= unchecked((byte)-0x03); //-00000011
				}
				if (mTemp6 > 0) {
					data[4] |= (byte)0x04; //00000100
				} else {
					data[4] &= unchecked((byte)-0x05); //-00000101
				}
				byte mTemp7 = (byte)((data[7] >> 7) & 0x01);
				byte mTemp8 = (byte)((data[7] >> 6) & 0x01);
				if (mTemp7 > 0) {
					data[7] |= (byte)0x40; //01000000
				} else {
					data[7] &= unchecked((byte)-0x41); //-01000001
				}
				if (mTemp8 > 0) {
					data[7] |= (byte)0x80; //10000000
				} else {
					data[7] &= unchecked((byte)-0x81); //-10000001
				}
				byte mTemp9 = data[4];
				data[4] = data[1];
				data[1] = mTemp9;
				byte mTemp10 = data[5];
				data[5] = data[3];
				data[3] = mTemp10;
				// Rotates data[5] left by 3. Correct undoes it with a left rotate by 5, since 3 +
				// 5 = 8.
				byte mTemp11 = (byte)((data[5] >> 5) & 0xff);
				data[5] = (byte)((data[5] << 3) & 0xff);
				data[5] = (byte)((data[5] | mTemp11) & 0xff);
				data[0] = (byte)(data[0] ^ 6); //00000110
				byte mTemp12 = data[5];
				data[5] = data[1];
				data[1] = mTemp12;
				// Rotates left by 2, acting on the byte just moved in from data[5].
				byte mTemp13 = (byte)((data[1] >> 6) & 0xff);
				data[1] = (byte)((data[1] << 2) & 0xff);
				data[1] = (byte)((data[1] | mTemp13) & 0xff);
				data[6] = (byte)(data[6] ^ 103); //01100111
				byte mTemp14 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | mTemp14) & 0xff);
				return;
			}
			
			// Indices up to 15 are used here, which length of at least 16 keeps in range.
			if (length < 32) {
				// data[15] is XORed before its rotate by 5, so Correct must rotate it back by 3
				// before applying the same XOR.
				data[15] = (byte)(data[15] ^ 243); //11110011
				byte tTemp0 = (byte)((data[15] >> 3) & 0xff);
				data[15] = (byte)((data[15] << 5) & 0xff);
				data[15] = (byte)((data[15] | tTemp0) & 0xff);
				data[2] = (byte)(data[2] ^ 211); //11010011
				byte tTemp1 = (byte)((data[8] >> 5) & 0xff);
				data[8] = (byte)((data[8] << 3) & 0xff);
				data[8] = (byte)((data[8] | tTemp1) & 0xff);
				byte tTemp2 = (byte)((data[15] >> 3) & 0x01);
				byte tTemp3 = (byte)((data[15] >> 3) & 0x01);
				if (tTemp2 > 0) {
					data[15] |= (byte)0x08; //00001000
				} else {
					data[15] &= unchecked((byte)-0x09); //-00001001
				}
				if (tTemp3 > 0) {
					data[15] |= (byte)0x08; //00001000
				} else {
					data[15] &= unchecked((byte)-0x09); //-00001001
				}
				return;
			}
			
			// The highest index used is 31, so length of at least 32 keeps every access in range.
			byte fivefour_0 = (byte)((data[26] >> 4) & 0xff);
			data[26] = (byte)((data[26] << 4) & 0xff);
			data[26] = (byte)((data[26] | fivefour_0) & 0xff);
			// data[13] is XORed with 140 and then rotated left by 2. Correct rotates it by 6 first
			// and then XORs.
			data[13] = (byte)(data[13] ^ 140); //10001100
			byte fivefour_1 = (byte)((data[13] >> 6) & 0xff);
			data[13] = (byte)((data[13] << 2) & 0xff);
			data[13] = (byte)((data[13] | fivefour_1) & 0xff);
			// Swaps bits 4 and 2 of data[19].
			byte fivefour_2 = (byte)((data[19] >> 4) & 0x01);
			byte fivefour_3 = (byte)((data[19] >> 2) & 0x01);
			if (fivefour_2 > 0) {
				data[19] |= (byte)0x04; //00000100
			} else {
				data[19] &= unchecked((byte)-0x05); //-00000101
			}
			if (fivefour_3 > 0) {
				data[19] |= (byte)0x10; //00010000
			} else {
				data[19] &= unchecked((byte)-0x11); //-00010001
			}
			byte fivefour_4 = data[2];
			data[2] = data[4];
			data[4] = fivefour_4;
			byte fivefour_5 = data[24];
			data[24] = data[25];
			data[25] = fivefour_5;
			byte fivefour_6 = (byte)((data[0] >> 4) & 0xff);
			data[0] = (byte)((data[0] << 4) & 0xff);
			data[0] = (byte)((data[0] | fivefour_6) & 0xff);
			data[26] = (byte)(data[26] ^ 92); //01011100
			byte fivefour_7 = data[9];
			data[9] = data[31];
			data[31] = fivefour_7;
		}

		/// <summary>
		/// Mirrors each Twist branch step by step in reverse. XORs and bit or byte swaps undo
		/// themselves, and a left rotate by k is undone by a left rotate by 8 - k.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			length = System.Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			
			// Undoes the 4–7 Twist branch: bit swap on data[2], nibble swap on data[0], byte swap
			// of data[0] and data[2], bit swap on data[0], then the XOR on data[1].
			if (length < 8) {
				byte temp0 = (byte)((data[2] >> 2) & 0x01);
				byte temp1 = (byte)((data[2] >> 7) & 0x01);
				if (temp0 > 0) {
					data[2] |= (byte)0x80; //10000000
				} else {
					data[2] &= unchecked((byte)-0x81); //-10000001
				}
				if (temp1 > 0) {
					data[2] |= (byte)0x04; //00000100
				} else {
					data[2] &= unchecked((byte)-0x05); //-00000101
				}
				byte temp2 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | temp2) & 0xff);
				byte temp3 = data[0];
				data[0] = data[2];
				data[2] = temp3;
				byte temp4 = (byte)((data[0] >> 4) & 0x01);
				byte temp5 = (byte)((data[0] >> 1) & 0x01);
				if (temp4 > 0) {
					data[0] |= (byte)0x02; //00000010
				} else {
					data[0] &= unchecked((byte)-0x03); //-00000011
				}
				if (temp5 > 0) {
					data[0] |= (byte)0x10; //00010000
				} else {
					data[0] &= unchecked((byte)-0x11); //-00010001
				}
				data[1] = (byte)(data[1] ^ 171); //10101011
				return;
			}
			
			if (length < 16) {
				byte mTemp0 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | mTemp0) & 0xff);
				data[6] = (byte)(data[6] ^ 103); //01100111
				// Rotating left by 6 undoes the rotate by 2 in Twist. For example, 0x81 rotated by
				// 2 is 0x06, and 0x06 rotated by 6 is 0x81 again.
				byte mTemp1 = (byte)((data[1] >> 2) & 0xff);
				data[1] = (byte)((data[1] << 6) & 0xff);
				data[1] = (byte)((data[1] | mTemp1) & 0xff);
				byte mTemp2 = data[5];
				data[5] = data[1];
				data[1] = mTemp2;
				data[0] = (byte)(data[0] ^ 6); //00000110
				// Rotate by 5 undoes the rotate by 3 that Twist applied to data[5].
				byte mTemp3 = (byte)((data[5] >> 3) & 0xff);
				data[5] = (byte)((data[5] << 5) & 0xff);
				data[5] = (byte)((data[5] | mTemp3) & 0xff);
				byte mTemp4 = data[5];
				data[5] = data[3];
				data[3] = mTemp4;
				byte mTemp5 = data[4];
				data[4] = data[1];
				data[1] = mTemp5;
				byte mTemp6 = (byte)((data[7] >> 7) & 0x01);
				byte mTemp7 = (byte)((data[7] >> 6) & 0x01);
				if (mTemp6 > 0) {
					data[7] |= (byte)0x40; //01000000
				} else {
					data[7] &= unchecked((byte)-0x41); //-01000001
				}
				if (mTemp7 > 0) {
					data[7] |= (byte)0x80; //10000000
				} else {
					data[7] &= unchecked((byte)-0x81); //-10000001
				}
				byte mTemp8 = (byte)((data[4] >> 2) & 0x01);
				byte mTemp9 = (byte)((data[4] >> 1) & 0x01);
				if (mTemp8 > 0) {
					data[4] |= (byte)0x02; //00000010
				} else {
					data[4] &= unchecked((byte)-0x03); //-00000011
				}
				if (mTemp9 > 0) {
					data[4] |= (byte)0x04; //00000100
				} else {
					data[4] &= unchecked((byte)-0x05); //-00000101
				}
				byte mTemp10 = (byte)((data[6] >> 7) & 0x01);
				byte mTemp11 = (byte)((data[6] >> 1) & 0x01);
				if (mTemp10 > 0) {
					data[6] |= (byte)0x02; //00000010
				} else {
					data[6] &= unchecked((byte)-0x03); //-00000011
				}
				if (mTemp11 > 0) {
					data[6] |= (byte)0x80; //10000000
				} else {
					data[6] &= unchecked((byte)-0x81); //-10000001
				}
				byte mTemp12 = data[5];
				data[5] = data[3];
				data[3] = mTemp12;
				byte mTemp13 = (byte)((data[6] >> 3) & 0x01);
				byte mTemp14 = (byte)((data[6] >> 2) & 0x01);
				if (mTemp13 > 0) {
					data[6] |= (byte)0x04; //00000100
				} else {
					data[6] &= unchecked((byte)-0x05); //-00000101
				}
				if (mTemp14 > 0) {
					data[6] |= (byte)0x08; //00001000
				} else {
					data[6] &= unchecked((byte)-0x09); //-00001001
				}
				return;
			}
			
			if (length < 32) {
				byte tTemp0 = (byte)((data[15] >> 3) & 0x01);
				byte tTemp1 = (byte)((data[15] >> 3) & 0x01);
				if (tTemp0 > 0) {
					data[15] |= (byte)0x08; //00001000
				} else {
					data[15] &= unchecked((byte)-0x09); //-00001001
				}
				if (tTemp1 > 0) {
					data[15] |= (byte)0x08; //00001000
				} else {
					data[15] &= unchecked((byte)-0x09); //-00001001
				}
				// Rotate by 5 reverses the rotate by 3 on data[8].
				byte tTemp2 = (byte)((data[8] >> 3) & 0xff);
				data[8] = (byte)((data[8] << 5) & 0xff);
				data[8] = (byte)((data[8] | tTemp2) & 0xff);
				data[2] = (byte)(data[2] ^ 211); //11010011
				// Rotating by 3 and then XORing reverses Twist's XOR followed by a rotate by 5.
				// Swapping these two steps would give a different byte.
				byte tTemp3 = (byte)((data[15] >> 5) & 0xff);
				data[15] = (byte)((data[15] << 3) & 0xff);
				data[15] = (byte)((data[15] | tTemp3) & 0xff);
				data[15] = (byte)(data[15] ^ 243); //11110011
				return;
			}
			
			// Reverses the 32-byte branch, starting with its last step, the swap of data[9] and
			// data[31].
			byte fivefour_0 = data[9];
			data[9] = data[31];
			data[31] = fivefour_0;
			data[26] = (byte)(data[26] ^ 92); //01011100
			byte fivefour_1 = (byte)((data[0] >> 4) & 0xff);
			data[0] = (byte)((data[0] << 4) & 0xff);
			data[0] = (byte)((data[0] | fivefour_1) & 0xff);
			byte fivefour_2 = data[24];
			data[24] = data[25];
			data[25] = fivefour_2;
			byte fivefour_3 = data[2];
			data[2] = data[4];
			data[4] = fivefour_3;
			byte fivefour_4 = (byte)((data[19] >> 4) & 0x01);
			byte fivefour_5 = (byte)((data[19] >> 2) & 0x01);
			if (fivefour_4 > 0) {
				data[19] |= (byte)0x04; //00000100
			} else {
				data[19] &= unchecked((byte)-0x05); //-00000101
			}
			if (fivefour_5 > 0) {
				data[19] |= (byte)0x10; //00010000
			} else {
				data[19] &= unchecked((byte)-0x11); //-00010001
			}
			// The rotate by 6 comes before the XOR with 140 because Twist XORed first and then
			// rotated by 2.
			byte fivefour_6 = (byte)((data[13] >> 2) & 0xff);
			data[13] = (byte)((data[13] << 6) & 0xff);
			data[13] = (byte)((data[13] | fivefour_6) & 0xff);
			data[13] = (byte)(data[13] ^ 140); //10001100
			// The nibble swap is last because Twist rotated data[26] before its XOR with 92.
			byte fivefour_7 = (byte)((data[26] >> 4) & 0xff);
			data[26] = (byte)((data[26] << 4) & 0xff);
			data[26] = (byte)((data[26] | fivefour_7) & 0xff);
		}
	}
}
