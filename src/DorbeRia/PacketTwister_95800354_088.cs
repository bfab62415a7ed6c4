/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct, using XOR masks, byte
 * swaps, bit rotations and swaps of two bits within one byte. Length is clamped to the array size,
 * and buffers under 4 bytes are left alone. The clamped length picks a band: under 8, under 16,
 * under 32, or 32 and up. Correct runs each band's steps inverted and in reverse order, so both
 * calls must see the same length for the buffer to come back.
 */
using System;
namespace DorbeRia {
	/// <summary>
	/// Declares no fields of its own, so both methods depend only on the array and length they are
	/// given.
	/// </summary>
	public class PacketTwister_95800354_088: PacketTwister {
		public PacketTwister_95800354_088():base() {}
		/// <summary>
		/// Reading data.Length first makes a null array throw NullReferenceException. After
		/// clamping, each band's highest index (3, 7, 13, 19) stays below the smallest length that
		/// selects it.
		/// </summary>
		public override void Twist(byte[] data, int length) {
			length = System.Math.Min(data.Length, length);
			if((length < 4) == true) return;
			length = System.Math.Min(data.Length, length);
			if((length < 8) == true) {
				var temp1 = data[1];
				data[1] = data[1];
				data[1] = temp1;
				// XOR with 128 flips only bit 7 of data[1], a bit the swap of bits 6 and 1 below
				// never touches.
				data[1] = (byte)((data[1] ^ 128) & 0xFF);
				// Both bits are captured before writing, so the two if-blocks swap bits 6 and 1.
				// Example: 0x40 becomes 0x42 and then 0x02, while 0x42 stays 0x42.
				var bitA1 = (byte)(((data[1] >> 6) & 1) & 0xFF);
				var bitB1 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA1 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB1 > 0) == true) {
					data[1] |= 64;
				} else {
					data[1] &= unchecked((byte)-65);
				}
				// Swapping data[2] and data[3] is its own inverse, so Correct opens with the same
				// swap.
				var temp2 = data[3];
				data[3] = data[2];
				data[2] = temp2;
			} else if((length < 16) == true) {
				// The band for 8 to 15 bytes touches indices 0, 1, 2, 5, 6 and 7. This step swaps
				// bits 2 and 6 of data[0].
				var bitA2 = (byte)(((data[0] >> 2) & 1) & 0xFF);
				var bitB2 = (byte)(((data[0] >> 6) & 1) & 0xFF);
				if((bitA2 > 0) == true) {
					data[0] |= 64;
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if((bitB2 > 0) == true) {
					data[0] |= 4;
				} else {
					data[0] &= unchecked((byte)-5);
				}
				// data[1] gets two bit swaps that share bit 1, first 5 with 1 and then 7 with 1,
				// so their order matters. Example: a lone bit 5 (0x20) becomes 0x02 and then 0x80.
				var bitA3 = (byte)(((data[1] >> 5) & 1) & 0xFF);
				var bitB3 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA3 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB3 > 0) == true) {
					data[1] |= 32;
				} else {
					data[1] &= unchecked((byte)-33);
				}
				var bitA4 = (byte)(((data[7] >> 2) & 1) & 0xFF);
				var bitB4 = (byte)(((data[7] >> 2) & 1) & 0xFF);
				if((bitA4 > 0) == true) {
					data[7] |= 4;
				} else {
					data[7] &= unchecked((byte)-5);
				}
				if((bitB4 > 0) == true) {
					data[7] |= 4;
				} else {
					data[7] &= unchecked((byte)-5);
				}
				var bitA5 = (byte)(((data[1] >> 7) & 1) & 0xFF);
				var bitB5 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA5 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB5 > 0) == true) {
					data[1] |= 128;
				} else {
					data[1] &= unchecked((byte)-129);
				}
				// A rotation by 1 moves bit 7 to the bottom, and Correct undoes it with a rotation
				// by 7.
				var carry1 = (byte)(((data[6] >> 7) & 255) & 0xFF);
				data[6] = (byte)(((data[6] << 1) & 255) & 0xFF);
				data[6] = (byte)(((data[6] | carry1) & 255) & 0xFF);
				var temp3 = data[2];
				data[2] = data[5];
				data[5] = temp3;
				var bitA6 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				var bitB6 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				if((bitA6 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				if((bitB6 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				// XOR with 175 on data[7] is the last step here, so Correct applies it first.
				data[7] = (byte)((data[7] ^ 175) & 0xFF);
			} else if((length < 32) == true) {
				// The band for 16 to 31 bytes touches indices 0, 1, 2, 3, 7, 9, 10 and 13. This
				// step swaps bits 7 and 2 of data[10].
				var bitA7 = (byte)(((data[10] >> 7) & 1) & 0xFF);
				var bitB7 = (byte)(((data[10] >> 2) & 1) & 0xFF);
				if((bitA7 > 0) == true) {
					data[10] |= 4;
				} else {
					data[10] &= unchecked((byte)-5);
				}
				if((bitB7 > 0) == true) {
					data[10] |= 128;
				} else {
					data[10] &= unchecked((byte)-129);
				}
				// data[1] is masked before the swap with data[3] below. The masked byte ends at
				// index 3, and the bit-swapped old data[3] ends at index 1.
				data[1] = (byte)((data[1] ^ 251) & 0xFF);
				var bitA8 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				var bitB8 = (byte)(((data[0] >> 6) & 1) & 0xFF);
				if((bitA8 > 0) == true) {
					data[0] |= 64;
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if((bitB8 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				// data[7] is rotated by 4 here and by 2 further down, 6 in all. Correct rotates it
				// by 6 and then 4, a total of 10, which equals a rotation by 2 and cancels the 6.
				var carry2 = (byte)(((data[7] >> 4) & 255) & 0xFF);
				data[7] = (byte)(((data[7] << 4) & 255) & 0xFF);
				data[7] = (byte)(((data[7] | carry2) & 255) & 0xFF);
				var bitA9 = (byte)(((data[3] >> 2) & 1) & 0xFF);
				var bitB9 = (byte)(((data[3] >> 7) & 1) & 0xFF);
				if((bitA9 > 0) == true) {
					data[3] |= 128;
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if((bitB9 > 0) == true) {
					data[3] |= 4;
				} else {
					data[3] &= unchecked((byte)-5);
				}
				var temp4 = data[1];
				data[1] = data[3];
				data[3] = temp4;
				var temp5 = data[13];
				data[13] = data[9];
				data[9] = temp5;
				var carry3 = (byte)(((data[7] >> 6) & 255) & 0xFF);
				data[7] = (byte)(((data[7] << 2) & 255) & 0xFF);
				data[7] = (byte)(((data[7] | carry3) & 255) & 0xFF);
				// A rotation by 7 works as a right rotation by 1, so 0x01 becomes 0x80.
				var carry4 = (byte)(((data[2] >> 1) & 255) & 0xFF);
				data[2] = (byte)(((data[2] << 7) & 255) & 0xFF);
				data[2] = (byte)(((data[2] | carry4) & 255) & 0xFF);
			} else {
				// The band for 32 bytes or more touches only indices 0, 9, 18 and 19. data[19]
				// rotates by 5, which Correct undoes with a rotation by 3.
				var carry5 = (byte)(((data[19] >> 3) & 255) & 0xFF);
				data[19] = (byte)(((data[19] << 5) & 255) & 0xFF);
				data[19] = (byte)(((data[19] | carry5) & 255) & 0xFF);
				var carry6 = (byte)(((data[0] >> 1) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 7) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry6) & 255) & 0xFF);
				var temp6 = data[9];
				data[9] = data[18];
				data[18] = temp6;
			}
		}
		/// <summary>
		/// Correct clamps length to data.Length here too.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			// Each band reverses the matching Twist band. The same XOR masks, byte swaps and bit
			// swaps run in reverse order, and each left rotation by n is matched by a left
			// rotation by 8 - n.
			length = System.Math.Min(data.Length, length);
			if((length < 4) == true) return;
			// The data[2] and data[3] swap comes first because Twist did it last.
			if((length < 8) == true) {
				var temp1 = data[3];
				data[3] = data[2];
				data[2] = temp1;
				var bitA1 = (byte)(((data[1] >> 6) & 1) & 0xFF);
				var bitB1 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA1 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB1 > 0) == true) {
					data[1] |= 64;
				} else {
					data[1] &= unchecked((byte)-65);
				}
				// Flipping bit 7 of data[1] again with 128 cancels Twist's first XOR.
				data[1] = (byte)((data[1] ^ 128) & 0xFF);
				var temp2 = data[1];
				data[1] = data[1];
				data[1] = temp2;
			} else if((length < 16) == true) {
				// The 8-to-15 band is undone from its last step back, so the XOR with 175 on
				// data[7] comes before anything else.
				data[7] = (byte)((data[7] ^ 175) & 0xFF);
				var bitA2 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				var bitB2 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				if((bitA2 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				if((bitB2 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				var temp3 = data[2];
				data[2] = data[5];
				data[5] = temp3;
				var carry1 = (byte)(((data[6] >> 1) & 255) & 0xFF);
				data[6] = (byte)(((data[6] << 7) & 255) & 0xFF);
				data[6] = (byte)(((data[6] | carry1) & 255) & 0xFF);
				// Bits 7 and 1 must be swapped before bits 5 and 1 because Twist did them in the
				// opposite order. In the other order, Twist's 0x80 would end as 0x02 instead of
				// 0x20.
				var bitA3 = (byte)(((data[1] >> 7) & 1) & 0xFF);
				var bitB3 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA3 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB3 > 0) == true) {
					data[1] |= 128;
				} else {
					data[1] &= unchecked((byte)-129);
				}
				var bitA4 = (byte)(((data[7] >> 2) & 1) & 0xFF);
				var bitB4 = (byte)(((data[7] >> 2) & 1) & 0xFF);
				if((bitA4 > 0) == true) {
					data[7] |= 4;
				} else {
					data[7] &= unchecked((byte)-5);
				}
				if((bitB4 > 0) == true) {
					data[7] |= 4;
				} else {
					data[7] &= unchecked((byte)-5);
				}
				var bitA5 = (byte)(((data[1] >> 5) & 1) & 0xFF);
				var bitB5 = (byte)(((data[1] >> 1) & 1) & 0xFF);
				if((bitA5 > 0) == true) {
					data[1] |= 2;
				} else {
					data[1] &= unchecked((byte)-3);
				}
				if((bitB5 > 0) == true) {
					data[1] |= 32;
				} else {
					data[1] &= unchecked((byte)-33);
				}
				var bitA6 = (byte)(((data[0] >> 2) & 1) & 0xFF);
				var bitB6 = (byte)(((data[0] >> 6) & 1) & 0xFF);
				if((bitA6 > 0) == true) {
					data[0] |= 64;
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if((bitB6 > 0) == true) {
					data[0] |= 4;
				} else {
					data[0] &= unchecked((byte)-5);
				}
			} else if((length < 32) == true) {
				// data[2] rotates by 1 to cancel Twist's rotation by 7, and data[7] is rotated by
				// 6 and then 4.
				var carry2 = (byte)(((data[2] >> 7) & 255) & 0xFF);
				data[2] = (byte)(((data[2] << 1) & 255) & 0xFF);
				data[2] = (byte)(((data[2] | carry2) & 255) & 0xFF);
				var carry3 = (byte)(((data[7] >> 2) & 255) & 0xFF);
				data[7] = (byte)(((data[7] << 6) & 255) & 0xFF);
				data[7] = (byte)(((data[7] | carry3) & 255) & 0xFF);
				var temp4 = data[13];
				data[13] = data[9];
				data[9] = temp4;
				// Swapping data[1] and data[3] back first lets the bit swap on data[3] and the 251
				// mask on data[1] act on the bytes Twist changed.
				var temp5 = data[1];
				data[1] = data[3];
				data[3] = temp5;
				var bitA7 = (byte)(((data[3] >> 2) & 1) & 0xFF);
				var bitB7 = (byte)(((data[3] >> 7) & 1) & 0xFF);
				if((bitA7 > 0) == true) {
					data[3] |= 128;
				} else {
					data[3] &= unchecked((byte)-129);
				}
				if((bitB7 > 0) == true) {
					data[3] |= 4;
				} else {
					data[3] &= unchecked((byte)-5);
				}
				var carry4 = (byte)(((data[7] >> 4) & 255) & 0xFF);
				data[7] = (byte)(((data[7] << 4) & 255) & 0xFF);
				data[7] = (byte)(((data[7] | carry4) & 255) & 0xFF);
				var bitA8 = (byte)(((data[0] >> 1) & 1) & 0xFF);
				var bitB8 = (byte)(((data[0] >> 6) & 1) & 0xFF);
				if((bitA8 > 0) == true) {
					data[0] |= 64;
				} else {
					data[0] &= unchecked((byte)-65);
				}
				if((bitB8 > 0) == true) {
					data[0] |= 2;
				} else {
					data[0] &= unchecked((byte)-3);
				}
				data[1] = (byte)((data[1] ^ 251) & 0xFF);
				var bitA9 = (byte)(((data[10] >> 7) & 1) & 0xFF);
				var bitB9 = (byte)(((data[10] >> 2) & 1) & 0xFF);
				if((bitA9 > 0) == true) {
					data[10] |= 4;
				} else {
					data[10] &= unchecked((byte)-5);
				}
				if((bitB9 > 0) == true) {
					data[10] |= 128;
				} else {
					data[10] &= unchecked((byte)-129);
				}
			} else {
				// The swap of indices 9 and 18 is reversed first. Then data[0] rotates by 1
				// against Twist's 7, and data[19] rotates by 3 against Twist's 5.
				var temp6 = data[9];
				data[9] = data[18];
				data[18] = temp6;
				var carry5 = (byte)(((data[0] >> 7) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 1) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry5) & 255) & 0xFF);
				var carry6 = (byte)(((data[19] >> 5) & 255) & 0xFF);
				data[19] = (byte)(((data[19] << 3) & 255) & 0xFF);
				data[19] = (byte)(((data[19] | carry6) & 255) & 0xFF);
			}
		}
	}
}
