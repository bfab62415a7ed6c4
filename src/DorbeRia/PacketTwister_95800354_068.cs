/*
 * Scrambles a byte buffer in place and restores it, using one of four fixed step sequences picked
 * by the length clamped to the array. The bands are 4–7, 8–15, 16–31, and 32 or more bytes;
 * shorter input is not touched. The steps are XORs with constants, byte swaps, swaps of two bits
 * in one byte, and byte rotations, all of them reversible. Correct runs the chosen band's steps in
 * reverse order and turns each rotation the other way, so both calls need the same length to pick
 * the same band. Each band only uses indices below its lower bound, which the clamped length
 * guarantees exist.
 */
using System;
namespace DorbeRia {
	public class PacketTwister_95800354_068 : PacketTwister {
		public override void Twist(byte[] data, int length) {
			// A caller's length beyond the array is cut to the array size, so the band follows the
			// bytes that really exist.
			length = Math.Min(data.Length, length);
			if(length < 4) { return; }
			length = Math.Min(data.Length, length);
			if(length < 8) {
				byte _fn28 = (byte)(((uint)(data[3]) >> 7) & 1);
				byte _fn29 = (byte)(((uint)(data[3]) >> 7) & 1);
				if(_fn28 > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if(_fn29 > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
				byte _fn2A = (byte)(((uint)(data[0]) >> 6) & 1);
				byte _fn2B = (byte)(((uint)(data[0]) >> 6) & 1);
				if(_fn2A > 0) {
					data[0] |= (byte)(64);
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if(_fn2B > 0) {
					data[0] |= (byte)(64);
				} else {
					data[0] &= unchecked((byte)-65);
				}
				// Swaps bits 1 and 7 of data[3]. This comes before data[3] is XORed with 95 and
				// before the final swap moves it into data[1].
				byte _fn2C = (byte)(((uint)(data[3]) >> 1) & 1);
				byte _fn2D = (byte)(((uint)(data[3]) >> 7) & 1);
				if(_fn2C > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if(_fn2D > 0) {
					data[3] |= (byte)(2);
				} else {
					data[3] &= unchecked((byte)-3);
				}
				// Rotates data[0] left by 3 and then XORs it with 31. Order matters because
				// rotation and XOR don't commute: 0x01 goes to 0x08, then to 0x17.
				var _fn2E = (byte)((uint)(data[0] >> 5) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 3)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn2E)) & 0xFF);
				data[0] ^= (byte)(31);
				data[3] ^= (byte)(95);
				byte _fn2F = (byte)(((uint)(data[1]) >> 6) & 1);
				byte _fn30 = (byte)(((uint)(data[1]) >> 2) & 1);
				if(_fn2F > 0) {
					data[1] |= (byte)(4);
				} else {
					data[1] &= unchecked((byte)-5);
				}
				if(_fn30 > 0) {
					data[1] |= (byte)(64);
				} else {
					data[1] &= unchecked((byte)-65);
				}
				byte _fn31 = (byte)(((uint)(data[2]) >> 1) & 1);
				byte _fn32 = (byte)(((uint)(data[2]) >> 5) & 1);
				if(_fn31 > 0) {
					data[2] |= (byte)(32);
				} else {
					data[2] &= unchecked((byte)-33);
				}
				if(_fn32 > 0) {
					data[2] |= (byte)(2);
				} else {
					data[2] &= unchecked((byte)-3);
				}
				// The left rotation by 2 of data[2] comes after its bit 1/5 swap, so Correct
				// rotates back before swapping those bits.
				var _fn33 = (byte)((uint)(data[2] >> 6) & 0xFF);
				data[2] = (byte)(((uint)(data[2] << 2)) & 0xFF);
				data[2] = (byte)(((uint)(data[2] | _fn33)) & 0xFF);
				// The final swap exchanges data[1] and data[3], so each ends up holding the byte
				// processed under the other's index above.
				var _vr3297 = (byte)(data[1]);
				data[1] = data[3];
				data[3] = _vr3297;
			} else if(length < 16) {
				// data[7] is XORed before it is swapped into data[4], so the XOR lands on the byte
				// that is then rotated in data[4].
				data[7] ^= (byte)(0x58);
				var _fn34 = (byte)((uint)(data[1] >> 3) & 0xFF);
				data[1] = (byte)(((uint)(data[1] << 5)) & 0xFF);
				data[1] = (byte)(((uint)(data[1] | _fn34)) & 0xFF);
				data[0] ^= (byte)(0x20);
				var _vr2718 = (byte)(data[7]);
				data[7] = data[4];
				data[4] = _vr2718;
				var _fn35 = (byte)((uint)(data[5] >> 4) & 0xFF);
				data[5] = (byte)(((uint)(data[5] << 4)) & 0xFF);
				data[5] = (byte)(((uint)(data[5] | _fn35)) & 0xFF);
				byte _fn36 = (byte)(((uint)(data[2]) >> 1) & 1);
				byte _fn37 = (byte)(((uint)(data[2]) >> 2) & 1);
				if(_fn36 > 0) {
					data[2] |= (byte)(4);
				} else {
					data[2] &= unchecked((byte)-5);
				}
				if(_fn37 > 0) {
					data[2] |= (byte)(2);
				} else {
					data[2] &= unchecked((byte)-3);
				}
				// Two rotations of data[4] in a row, by 4 and then by 2, add up to a left rotation
				// by 6, the same as right by 2: 0x01 goes to 0x10, then to 0x40.
				var _fn38 = (byte)((uint)(data[4] >> 4) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 4)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn38)) & 0xFF);
				var _fn39 = (byte)((uint)(data[4] >> 6) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 2)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn39)) & 0xFF);
			} else if(length < 32) {
				// For 16–31 bytes: swap bits 7 and 3 of data[14], XOR data[4] and data[6], swap
				// data[8] and data[3], then rotate the new data[3].
				byte _fn3A = (byte)(((uint)(data[14]) >> 7) & 1);
				byte _fn3B = (byte)(((uint)(data[14]) >> 3) & 1);
				if(_fn3A > 0) {
					data[14] |= (byte)(8);
				} else {
					data[14] &= unchecked((byte)-9);
				}
				if(_fn3B > 0) {
					data[14] |= (byte)(128);
				} else {
					data[14] &= unchecked((byte)-129);
				}
				data[4] ^= (byte)(197);
				data[6] ^= (byte)(0x94);
				var _vr4522 = (byte)(data[8]);
				data[8] = data[3];
				data[3] = _vr4522;
				var _vr7102 = (byte)(data[6]);
				data[6] = data[6];
				data[6] = _vr7102;
				// After the swap, data[3] holds the old data[8], which is rotated left by 5 (>>3
				// with <<5); Correct uses >>5 with <<3.
				var _fn3C = (byte)((uint)(data[3] >> 3) & 0xFF);
				data[3] = (byte)(((uint)(data[3] << 5)) & 0xFF);
				data[3] = (byte)(((uint)(data[3] | _fn3C)) & 0xFF);
			} else {
				// For 32 bytes or more: swap bits 2 and 3 of data[15], swap data[27] and data[16],
				// rotate data[20] left by 3, XOR data[5], and rotate data[0] left by 6.
				byte _fn3D = (byte)(((uint)(data[15]) >> 2) & 1);
				byte _fn3E = (byte)(((uint)(data[15]) >> 3) & 1);
				if(_fn3D > 0) {
					data[15] |= (byte)(8);
				} else {
					data[15] &= unchecked((byte)-9);
				}
				if(_fn3E > 0) {
					data[15] |= (byte)(4);
				} else {
					data[15] &= unchecked((byte)-5);
				}
				var _vr3192 = (byte)(data[27]);
				data[27] = data[16];
				data[16] = _vr3192;
				var _fn3F = (byte)((uint)(data[20] >> 5) & 0xFF);
				data[20] = (byte)(((uint)(data[20] << 3)) & 0xFF);
				data[20] = (byte)(((uint)(data[20] | _fn3F)) & 0xFF);
				data[5] ^= (byte)(0x5B);
				var _fn40 = (byte)((uint)(data[0] >> 2) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 6)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn40)) & 0xFF);
			}
		}

		/// <summary>
		/// Undoes Twist using the same length bands, with each band's steps in reverse order. The
		/// length is clamped to the array here too.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			length = Math.Min(data.Length, length);
			if(length < 4) { return; }
			if(length < 8) {
				// The byte swap was Twist's last step here, so it is undone first, returning each
				// byte to the index its later steps expect.
				var _vr3188 = (byte)(data[1]);
				data[1] = data[3];
				data[3] = _vr3188;
				// Rotates data[2] right by 2 (>>2 with <<6) to undo the left rotation before the
				// bit swap is reversed.
				var _fn41 = (byte)((uint)(data[2] >> 2) & 0xFF);
				data[2] = (byte)(((uint)(data[2] << 6)) & 0xFF);
				data[2] = (byte)(((uint)(data[2] | _fn41)) & 0xFF);
				byte _fn42 = (byte)(((uint)(data[2]) >> 1) & 1);
				byte _fn43 = (byte)(((uint)(data[2]) >> 5) & 1);
				if(_fn42 > 0) {
					data[2] |= (byte)(32);
				} else {
					data[2] &= unchecked((byte)-33);
				}
				if(_fn43 > 0) {
					data[2] |= (byte)(2);
				} else {
					data[2] &= unchecked((byte)-3);
				}
				byte _fn44 = (byte)(((uint)(data[1]) >> 6) & 1);
				byte _fn45 = (byte)(((uint)(data[1]) >> 2) & 1);
				if(_fn44 > 0) {
					data[1] |= (byte)(4);
				} else {
					data[1] &= unchecked((byte)-5);
				}
				if(_fn45 > 0) {
					data[1] |= (byte)(64);
				} else {
					data[1] &= unchecked((byte)-65);
				}
				data[3] ^= (byte)(95);
				// data[0] is XORed with 31 before the rotation is undone, reversing Twist's order:
				// 0x17 goes to 0x08, then right by 3 to 0x01.
				data[0] ^= (byte)(31);
				var _fn46 = (byte)((uint)(data[0] >> 3) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 5)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn46)) & 0xFF);
				// The bits 1/7 swap of data[3] is undone after its XOR with 95, since in Twist it
				// came before that XOR.
				byte _fn47 = (byte)(((uint)(data[3]) >> 1) & 1);
				byte _fn48 = (byte)(((uint)(data[3]) >> 7) & 1);
				if(_fn47 > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if(_fn48 > 0) {
					data[3] |= (byte)(2);
				} else {
					data[3] &= unchecked((byte)-3);
				}
				byte _fn49 = (byte)(((uint)(data[0]) >> 6) & 1);
				byte _fn4A = (byte)(((uint)(data[0]) >> 6) & 1);
				if(_fn49 > 0) {
					data[0] |= (byte)(64);
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if(_fn4A > 0) {
					data[0] |= (byte)(64);
				} else {
					data[0] &= unchecked((byte)-65);
				}
				byte _fn4B = (byte)(((uint)(data[3]) >> 7) & 1);
				byte _fn4C = (byte)(((uint)(data[3]) >> 7) & 1);
				if(_fn4B > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if(_fn4C > 0) {
					data[3] |= (byte)(128);
				} else {
					data[3] &= unchecked((byte)-129);
				}
			} else if(length < 16) {
				// data[4] is undone in reverse, first right by 2 and then the nibble swap: 0x40
				// goes to 0x10, then to 0x01.
				var _fn4D = (byte)((uint)(data[4] >> 2) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 6)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn4D)) & 0xFF);
				var _fn4E = (byte)((uint)(data[4] >> 4) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 4)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn4E)) & 0xFF);
				byte _fn4F = (byte)(((uint)(data[2]) >> 1) & 1);
				byte _fn50 = (byte)(((uint)(data[2]) >> 2) & 1);
				if(_fn4F > 0) {
					data[2] |= (byte)(4);
				} else {
					data[2] &= unchecked((byte)-5);
				}
				if(_fn50 > 0) {
					data[2] |= (byte)(2);
				} else {
					data[2] &= unchecked((byte)-3);
				}
				var _fn51 = (byte)((uint)(data[5] >> 4) & 0xFF);
				data[5] = (byte)(((uint)(data[5] << 4)) & 0xFF);
				data[5] = (byte)(((uint)(data[5] | _fn51)) & 0xFF);
				// The swap is undone before data[7] is XORed with 0x58, so the XOR hits the same
				// byte it changed in Twist.
				var _vr6940 = (byte)(data[7]);
				data[7] = data[4];
				data[4] = _vr6940;
				data[0] ^= (byte)(0x20);
				// A left rotation by 3 of data[1] cancels Twist's left rotation by 5, since 3 + 5
				// makes a full 8-bit turn.
				var _fn52 = (byte)((uint)(data[1] >> 5) & 0xFF);
				data[1] = (byte)(((uint)(data[1] << 3)) & 0xFF);
				data[1] = (byte)(((uint)(data[1] | _fn52)) & 0xFF);
				data[7] ^= (byte)(0x58);
			} else if(length < 32) {
				// A left rotation by 3 cancels the left rotation by 5. It must run while the byte
				// still sits in data[3], before the swap sends it back to data[8].
				var _fn53 = (byte)((uint)(data[3] >> 5) & 0xFF);
				data[3] = (byte)(((uint)(data[3] << 3)) & 0xFF);
				data[3] = (byte)(((uint)(data[3] | _fn53)) & 0xFF);
				var _vr4458 = (byte)(data[6]);
				data[6] = data[6];
				data[6] = _vr4458;
				var _vr8839 = (byte)(data[8]);
				data[8] = data[3];
				data[3] = _vr8839;
				data[6] ^= (byte)(0x94);
				data[4] ^= (byte)(197);
				byte _fn54 = (byte)(((uint)(data[14]) >> 7) & 1);
				byte _fn55 = (byte)(((uint)(data[14]) >> 3) & 1);
				if(_fn54 > 0) {
					data[14] |= (byte)(8);
				} else {
					data[14] &= unchecked((byte)-9);
				}
				if(_fn55 > 0) {
					data[14] |= (byte)(128);
				} else {
					data[14] &= unchecked((byte)-129);
				}
			} else {
				// A left rotation by 2 completes a full turn with Twist's left rotation by 6,
				// giving data[0] back.
				var _fn56 = (byte)((uint)(data[0] >> 6) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 2)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn56)) & 0xFF);
				data[5] ^= (byte)(0x5B);
				// A left rotation by 5 of data[20] complements Twist's left rotation by 3. The
				// byte swap and the data[15] bit swap then follow in reverse order.
				var _fn57 = (byte)((uint)(data[20] >> 3) & 0xFF);
				data[20] = (byte)(((uint)(data[20] << 5)) & 0xFF);
				data[20] = (byte)(((uint)(data[20] | _fn57)) & 0xFF);
				var _vr8124 = (byte)(data[27]);
				data[27] = data[16];
				data[16] = _vr8124;
				byte _fn58 = (byte)(((uint)(data[15]) >> 2) & 1);
				byte _fn59 = (byte)(((uint)(data[15]) >> 3) & 1);
				if(_fn58 > 0) {
					data[15] |= (byte)(8);
				} else {
					data[15] &= unchecked((byte)-9);
				}
				if(_fn59 > 0) {
					data[15] |= (byte)(4);
				} else {
					data[15] &= unchecked((byte)-5);
				}
			}
		}
	}
}
