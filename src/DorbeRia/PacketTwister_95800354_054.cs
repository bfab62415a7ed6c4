/*
 * Scrambles the first bytes of a buffer in place (Twist) and restores them (Correct). Correct runs
 * the inverse of every Twist step in reverse order. Both methods clamp length to the array size,
 * do nothing below 4 bytes, and choose one branch for 4–7, 8–15, 16–31 or 32 and more bytes. Each
 * branch touches only indices below its lower bound. If Correct sees a different clamped length
 * from Twist, it runs a different branch and the bytes are not restored.
 */
using System;
using UnityEngine;

namespace DorbeRia {
	public class PacketTwister_95800354_054 : PacketTwister {
		public PacketTwister_95800354_054() {
		}
    public override void Twist(byte[] data, int length) {
      // A length past the array end is cut to data.Length, and a negative length takes the early
      // return.
      length = System.Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}

			length = System.Math.Min(data.Length, length);
			if (length < 8) {
				// The first XOR of data[3] here is the last step Correct applies.
				data[3] = (byte)(data[3] ^ 223); //11011111
				byte temp0 = data[2];
				data[2] = data[1];
				data[1] = temp0;
				byte temp1 = data[1];
				data[1] = data[1];
				data[1] = temp1;
				// Rotates data[3] left by 3. Correct later rotates it by 5.
				byte temp2 = (byte)((data[3] >> 5) & 0xff);
				data[3] = (byte)((data[3] << 3) & 0xff);
				data[3] = (byte)((data[3] | temp2) & 0xff);
				byte temp3 = data[0];
				data[0] = data[1];
				data[1] = temp3;
				byte temp4 = data[1];
				data[1] = data[1];
				data[1] = temp4;
				// Rotates data[0] left by 1, for example 0x81 becomes 0x03. Correct rotates it by
				// 7.
				byte temp5 = (byte)((data[0] >> 7) & 0xff);
				data[0] = (byte)((data[0] << 1) & 0xff);
				data[0] = (byte)((data[0] | temp5) & 0xff);
				// Nothing between this XOR and the XOR with 31 below changes data[3], so together
				// they act as one XOR with 142 (23 ^ 134 ^ 31). Correct applies them in the
				// opposite order, which gives the same result.
				data[3] = (byte)(data[3] ^ 23); //00010111
				data[3] = (byte)(data[3] ^ 134); //10000110
				// Copies bit 7 onto itself, so data[0] stays the same.
				byte temp6 = (byte)((data[0] >> 7) & 0x01);
				byte temp7 = (byte)((data[0] >> 7) & 0x01);
				if (temp6 > 0) {
					data[0] |= (byte)0x80; //10000000
				} else {
					data[0] &= unchecked((byte)-0x81); //-10000001
				}
				if (temp7 > 0) {
					data[0] |= (byte)0x80; //10000000
				} else {
					data[0] &= unchecked((byte)-0x81); //-10000001
				}
				data[3] = (byte)(data[3] ^ 31); //00011111
				// These two swaps cycle three bytes: old data[0] goes to data[3], old data[3] to
				// data[1], and old data[1] to data[0].
				byte temp8 = data[0];
				data[0] = data[1];
				data[1] = temp8;
				byte temp9 = data[3];
				data[3] = data[1];
				data[1] = temp9;
				return;
			}
			
			if (length < 16) {
				byte mTemp0 = data[1];
				data[1] = data[4];
				data[4] = mTemp0;
				byte mTemp1 = data[1];
				data[1] = data[4];
				data[4] = mTemp1;
				// With the rotate by 7 here and the rotate by 5 below, data[3] is rotated left by
				// 12 in all, which is 4 positions, after its XOR with 181.
				data[3] = (byte)(data[3] ^ 181); //10110101
				byte mTemp2 = (byte)((data[3] >> 1) & 0xff);
				data[3] = (byte)((data[3] << 7) & 0xff);
				data[3] = (byte)((data[3] | mTemp2) & 0xff);
				// data[7] and data[6] are rotated left by 2. Correct rotates each by 6.
				byte mTemp3 = (byte)((data[7] >> 6) & 0xff);
				data[7] = (byte)((data[7] << 2) & 0xff);
				data[7] = (byte)((data[7] | mTemp3) & 0xff);
				byte mTemp4 = (byte)((data[6] >> 6) & 0xff);
				data[6] = (byte)((data[6] << 2) & 0xff);
				data[6] = (byte)((data[6] | mTemp4) & 0xff);
				byte mTemp5 = (byte)((data[4] >> 4) & 0xff);
				data[4] = (byte)((data[4] << 4) & 0xff);
				data[4] = (byte)((data[4] | mTemp5) & 0xff);
				byte mTemp6 = (byte)((data[3] >> 3) & 0xff);
				data[3] = (byte)((data[3] << 5) & 0xff);
				data[3] = (byte)((data[3] | mTemp6) & 0xff);
				// Swaps bits 4 and 5 of data[4], acting on the nibble-swapped value.
				byte mTemp7 = (byte)((data[4] >> 4) & 0x01);
				byte mTemp8 = (byte)((data[4] >> 5) & 0x01);
				if (mTemp7 > 0) {
					data[4] |= (byte)0x20; //00100000
				} else {
					data[4] &= unchecked((byte)-0x21); //-00100001
				}
				if (mTemp8 > 0) {
					data[4] |= (byte)0x10; //00010000
				} else {
					data[4] &= unchecked((byte)-0x11); //-00010001
				}
				// Swaps bits 1 and 2 of data[5], then bits 1 and 3 of data[2] below.
				byte mTemp9 = (byte)((data[5] >> 1) & 0x01);
				byte mTemp10 = (byte)((data[5] >> 2) & 0x01);
				if (mTemp9 > 0) {
					data[5] |= (byte)0x04; //00000100
				} else {
					data[5] &= unchecked((byte)-0x05); //-00000101
				}
				if (mTemp10 > 0) {
					data[5] |= (byte)0x02; //00000010
				} else {
					data[5] &= unchecked((byte)-0x03); //-00000011
				}
				byte mTemp11 = (byte)((data[2] >> 1) & 0x01);
				byte mTemp12 = (byte)((data[2] >> 3) & 0x01);
				if (mTemp11 > 0) {
					data[2] |= (byte)0x08; //00001000
				} else {
					data[2] &= unchecked((byte)-0x09); //-00001001
				}
				if (mTemp12 > 0) {
					data[2] |= (byte)0x02; //00000010
				} else {
					data[2] &= unchecked((byte)-0x03); //-00000011
				}
				return;
			}
			
			// The highest index used is 14, so length of at least 16 keeps every access in range.
			if (length < 32) {
				// data[11] is XORed before it is swapped with data[8], so the XORed byte ends up
				// in data[8].
				data[9] = (byte)(data[9] ^ 65); //01000001
				data[11] = (byte)(data[11] ^ 30); //00011110
				// data[14] receives the old data[1], and the rotate by 1 below acts on that byte.
				byte tTemp0 = data[14];
				data[14] = data[1];
				data[1] = tTemp0;
				byte tTemp1 = (byte)((data[4] >> 1) & 0xff);
				data[4] = (byte)((data[4] << 7) & 0xff);
				data[4] = (byte)((data[4] | tTemp1) & 0xff);
				byte tTemp2 = data[9];
				data[9] = data[9];
				data[9] = tTemp2;
				byte tTemp3 = (byte)((data[14] >> 7) & 0xff);
				data[14] = (byte)((data[14] << 1) & 0xff);
				data[14] = (byte)((data[14] | tTemp3) & 0xff);
				byte tTemp4 = data[0];
				data[0] = data[13];
				data[13] = tTemp4;
				byte tTemp5 = data[8];
				data[8] = data[11];
				data[11] = tTemp5;
				return;
			}
			
			// data[6] is rotated left by 5 here and by 4 below, a net rotate of 1 (9 mod 8).
			// Correct undoes this with rotates of 4 and then 3.
			byte fivefour_0 = (byte)((data[22] >> 3) & 0xff);
			data[22] = (byte)((data[22] << 5) & 0xff);
			data[22] = (byte)((data[22] | fivefour_0) & 0xff);
			byte fivefour_1 = (byte)((data[12] >> 6) & 0xff);
			data[12] = (byte)((data[12] << 2) & 0xff);
			data[12] = (byte)((data[12] | fivefour_1) & 0xff);
			byte fivefour_2 = (byte)((data[6] >> 3) & 0xff);
			data[6] = (byte)((data[6] << 5) & 0xff);
			data[6] = (byte)((data[6] | fivefour_2) & 0xff);
			byte fivefour_3 = (byte)((data[29] >> 2) & 0xff);
			data[29] = (byte)((data[29] << 6) & 0xff);
			data[29] = (byte)((data[29] | fivefour_3) & 0xff);
			// Swaps data[30] and data[17], then data[3] and data[1] further down.
			byte fivefour_4 = data[30];
			data[30] = data[17];
			data[17] = fivefour_4;
			byte fivefour_5 = (byte)((data[6] >> 4) & 0xff);
			data[6] = (byte)((data[6] << 4) & 0xff);
			data[6] = (byte)((data[6] | fivefour_5) & 0xff);
			byte fivefour_6 = data[3];
			data[3] = data[1];
			data[1] = fivefour_6;
			// Swaps bits 7 and 5 of data[31], the last byte this branch touches.
			byte fivefour_7 = (byte)((data[31] >> 7) & 0x01);
			byte fivefour_8 = (byte)((data[31] >> 5) & 0x01);
			if (fivefour_7 > 0) {
				data[31] |= (byte)0x20; //00100000
			} else {
				data[31] &= unchecked((byte)-0x21); //-00100001
			}
			if (fivefour_8 > 0) {
				data[31] |= (byte)0x80; //10000000
			} else {
				data[31] &= unchecked((byte)-0x81); //-10000001
			}
		}

		/// <summary>
		/// Each branch replays the matching Twist branch backwards. A left rotate by k is reversed
		/// with a left rotate by 8 - k.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			length = System.Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			
			if (length < 8) {
				// Reverses Twist's closing swaps: first data[3] with data[1], then data[0] with
				// data[1].
				byte temp0 = data[3];
				data[3] = data[1];
				data[1] = temp0;
				byte temp1 = data[0];
				data[0] = data[1];
				data[1] = temp1;
				data[3] = (byte)(data[3] ^ 31); //00011111
				byte temp2 = (byte)((data[0] >> 7) & 0x01);
				byte temp3 = (byte)((data[0] >> 7) & 0x01);
				if (temp2 > 0) {
					data[0] |= (byte)0x80; //10000000
				} else {
					data[0] &= unchecked((byte)-0x81); //-10000001
				}
				if (temp3 > 0) {
					data[0] |= (byte)0x80; //10000000
				} else {
					data[0] &= unchecked((byte)-0x81); //-10000001
				}
				data[3] = (byte)(data[3] ^ 134); //10000110
				data[3] = (byte)(data[3] ^ 23); //00010111
				// Rotate by 7 undoes Twist's rotate by 1 on data[0].
				byte temp4 = (byte)((data[0] >> 1) & 0xff);
				data[0] = (byte)((data[0] << 7) & 0xff);
				data[0] = (byte)((data[0] | temp4) & 0xff);
				byte temp5 = data[1];
				data[1] = data[1];
				data[1] = temp5;
				byte temp6 = data[0];
				data[0] = data[1];
				data[1] = temp6;
				// Rotate by 5 undoes the rotate by 3 on data[3]. The XOR with 223 then follows as
				// the final step.
				byte temp7 = (byte)((data[3] >> 3) & 0xff);
				data[3] = (byte)((data[3] << 5) & 0xff);
				data[3] = (byte)((data[3] | temp7) & 0xff);
				byte temp8 = data[1];
				data[1] = data[1];
				data[1] = temp8;
				byte temp9 = data[2];
				data[2] = data[1];
				data[1] = temp9;
				data[3] = (byte)(data[3] ^ 223); //11011111
				return;
			}
			
			if (length < 16) {
				// Bit swaps come first because Twist applied them last: data[2], then data[5],
				// then data[4].
				byte mTemp0 = (byte)((data[2] >> 1) & 0x01);
				byte mTemp1 = (byte)((data[2] >> 3) & 0x01);
				if (mTemp0 > 0) {
					data[2] |= (byte)0x08; //00001000
				} else {
					data[2] &= unchecked((byte)-0x09); //-00001001
				}
				if (mTemp1 > 0) {
					data[2] |= (byte)0x02; //00000010
				} else {
					data[2] &= unchecked((byte)-0x03); //-00000011
				}
				byte mTemp2 = (byte)((data[5] >> 1) & 0x01);
				byte mTemp3 = (byte)((data[5] >> 2) & 0x01);
				if (mTemp2 > 0) {
					data[5] |= (byte)0x04; //00000100
				} else {
					data[5] &= unchecked((byte)-0x05); //-00000101
				}
				if (mTemp3 > 0) {
					data[5] |= (byte)0x02; //00000010
				} else {
					data[5] &= unchecked((byte)-0x03); //-00000011
				}
				byte mTemp4 = (byte)((data[4] >> 4) & 0x01);
				byte mTemp5 = (byte)((data[4] >> 5) & 0x01);
				if (mTemp4 > 0) {
					data[4] |= (byte)0x20; //00100000
				} else {
					data[4] &= unchecked((byte)-0x21); //-00100001
				}
				if (mTemp5 > 0) {
					data[4] |= (byte)0x10; //00010000
				} else {
					data[4] &= unchecked((byte)-0x11); //-00010001
				}
				// Rotating by 3 here and by 1 below undoes Twist's rotates of 5 and 7. Only after
				// both is the XOR with 181 removed.
				byte mTemp6 = (byte)((data[3] >> 5) & 0xff);
				data[3] = (byte)((data[3] << 3) & 0xff);
				data[3] = (byte)((data[3] | mTemp6) & 0xff);
				byte mTemp7 = (byte)((data[4] >> 4) & 0xff);
				data[4] = (byte)((data[4] << 4) & 0xff);
				data[4] = (byte)((data[4] | mTemp7) & 0xff);
				// data[6] and data[7] are rotated by 6 to reverse their rotates by 2.
				byte mTemp8 = (byte)((data[6] >> 2) & 0xff);
				data[6] = (byte)((data[6] << 6) & 0xff);
				data[6] = (byte)((data[6] | mTemp8) & 0xff);
				byte mTemp9 = (byte)((data[7] >> 2) & 0xff);
				data[7] = (byte)((data[7] << 6) & 0xff);
				data[7] = (byte)((data[7] | mTemp9) & 0xff);
				byte mTemp10 = (byte)((data[3] >> 7) & 0xff);
				data[3] = (byte)((data[3] << 1) & 0xff);
				data[3] = (byte)((data[3] | mTemp10) & 0xff);
				data[3] = (byte)(data[3] ^ 181); //10110101
				byte mTemp11 = data[1];
				data[1] = data[4];
				data[4] = mTemp11;
				byte mTemp12 = data[1];
				data[1] = data[4];
				data[4] = mTemp12;
				return;
			}
			
			if (length < 32) {
				// Reverses the swap of data[8] and data[11] first, so the XORed byte returns to
				// data[11] before the XOR below.
				byte tTemp0 = data[8];
				data[8] = data[11];
				data[11] = tTemp0;
				byte tTemp1 = data[0];
				data[0] = data[13];
				data[13] = tTemp1;
				// Rotate by 7 reverses the rotate by 1 on data[14] before data[14] is swapped back
				// with data[1].
				byte tTemp2 = (byte)((data[14] >> 1) & 0xff);
				data[14] = (byte)((data[14] << 7) & 0xff);
				data[14] = (byte)((data[14] | tTemp2) & 0xff);
				byte tTemp3 = data[9];
				data[9] = data[9];
				data[9] = tTemp3;
				// Rotate by 1 undoes the rotate by 7 on data[4].
				byte tTemp4 = (byte)((data[4] >> 7) & 0xff);
				data[4] = (byte)((data[4] << 1) & 0xff);
				data[4] = (byte)((data[4] | tTemp4) & 0xff);
				byte tTemp5 = data[14];
				data[14] = data[1];
				data[1] = tTemp5;
				data[11] = (byte)(data[11] ^ 30); //00011110
				data[9] = (byte)(data[9] ^ 65); //01000001
				return;
			}
			
			// The bit swap on data[31] is undone first because Twist did it last.
			byte fivefour_0 = (byte)((data[31] >> 7) & 0x01);
			byte fivefour_1 = (byte)((data[31] >> 5) & 0x01);
			if (fivefour_0 > 0) {
				data[31] |= (byte)0x20; //00100000
			} else {
				data[31] &= unchecked((byte)-0x21); //-00100001
			}
			if (fivefour_1 > 0) {
				data[31] |= (byte)0x80; //10000000
			} else {
				data[31] &= unchecked((byte)-0x81); //-10000001
			}
			byte fivefour_2 = data[3];
			data[3] = data[1];
			data[1] = fivefour_2;
			byte fivefour_3 = (byte)((data[6] >> 4) & 0xff);
			data[6] = (byte)((data[6] << 4) & 0xff);
			data[6] = (byte)((data[6] | fivefour_3) & 0xff);
			byte fivefour_4 = data[30];
			data[30] = data[17];
			data[17] = fivefour_4;
			// Rotate by 2 reverses the rotate by 6 on data[29].
			byte fivefour_5 = (byte)((data[29] >> 6) & 0xff);
			data[29] = (byte)((data[29] << 2) & 0xff);
			data[29] = (byte)((data[29] | fivefour_5) & 0xff);
			// Together with the nibble swap above, this rotate by 3 brings data[6] back by the 9
			// positions Twist moved it.
			byte fivefour_6 = (byte)((data[6] >> 5) & 0xff);
			data[6] = (byte)((data[6] << 3) & 0xff);
			data[6] = (byte)((data[6] | fivefour_6) & 0xff);
			byte fivefour_7 = (byte)((data[12] >> 2) & 0xff);
			data[12] = (byte)((data[12] << 6) & 0xff);
			data[12] = (byte)((data[12] | fivefour_7) & 0xff);
			// Rotate by 3 undoes the rotate by 5 on data[22], which was Twist's first step.
			byte fivefour_8 = (byte)((data[22] >> 5) & 0xff);
			data[22] = (byte)((data[22] << 3) & 0xff);
			data[22] = (byte)((data[22] | fivefour_8) & 0xff);
		}
	}
}
