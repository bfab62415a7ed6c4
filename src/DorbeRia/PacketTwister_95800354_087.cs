/*
 * Scrambles a byte buffer in place and restores it. Twist applies a fixed chain of XOR masks, byte
 * swaps, bit rotations and swaps of two bits within one byte, and Correct applies the inverse of
 * each step in reverse order. Both methods clamp length to the array size and do nothing below 4
 * bytes. The clamped length then picks one of four chains: under 8, under 16, under 32, or 32 and
 * up. The band decides which indices change, so Correct gets the buffer back when it is given the
 * same length Twist saw and the touched bytes were not altered in between.
 */
using System;
namespace DorbeRia {
	/// <summary>
	/// Declares no fields of its own, so Twist and Correct act only on the array passed in and keep
	/// no state between calls.
	/// </summary>
	public class PacketTwister_95800354_087: PacketTwister {
		public PacketTwister_95800354_087():base() {}
		/// <summary>
		/// data.Length is read first, so a null array throws NullReferenceException; a negative or
		/// small length ends in the early return.
		/// </summary>
		public override void Twist(byte[] data, int length) {
			// Clamping keeps every index in range: each band's highest index (3, 6, 15, 27) is
			// below the smallest clamped length that selects it (4, 8, 16, 32).
			length = System.Math.Min(data.Length, length);
			if((length < 4) == true) return;
			length = System.Math.Min(data.Length, length);
			if((length < 8) == true) {
				// The band for 4 to 7 bytes touches only indices 0 to 3. XOR with 224 flips bits
				// 7, 6 and 5 of data[0], and the same XOR again restores them.
				data[0] = (byte)((data[0] ^ 224) & 0xFF);
				// Both bits are read before either is written, so the two if-blocks swap bits 5
				// and 3 of data[3]. Example: for 0x20, bitA1 = 1 and bitB1 = 0, so bit 3 is set
				// (0x28) and then bit 5 is cleared, giving 0x08.
				var bitA1 = (byte)(((data[3] >> 5) & 1) & 0xFF);
				var bitB1 = (byte)(((data[3] >> 3) & 1) & 0xFF);
				if((bitA1 > 0) == true) {
					data[3] |= 8;
				} else {
					// The mask -9 is 0xF7 as an unchecked byte, which clears only
					// bit 3.
					data[3] &= unchecked((byte)-9);
				}
				if((bitB1 > 0) == true) {
					data[3] |= 32;
				} else {
					data[3] &= unchecked((byte)-33);
				}
				data[1] = (byte)((data[1] ^ 16) & 0xFF);
				// The swap moves the masked data[0] into slot 2, so the bit swap that follows
				// works on that byte.
				var temp1 = data[2];
				data[2] = data[0];
				data[0] = temp1;
				var bitA2 = (byte)(((data[2] >> 5) & 1) & 0xFF);
				var bitB2 = (byte)(((data[2] >> 4) & 1) & 0xFF);
				if((bitA2 > 0) == true) {
					data[2] |= 16;
				} else {
					data[2] &= unchecked((byte)-17);
				}
				if((bitB2 > 0) == true) {
					data[2] |= 32;
				} else {
					data[2] &= unchecked((byte)-33);
				}
			} else if((length < 16) == true) {
				// The band for 8 to 15 bytes touches indices 0, 3, 4, 5 and 6. Each three-line
				// group rotates a byte left: carry keeps the top bits the shift pushes out, and OR
				// puts them back at the bottom. Example rotating by 2: for 0xC1, carry = 0xC1 >> 6
				// = 3, (0xC1 << 2) & 255 = 0x04, and the result is 0x07. A left rotation by n is
				// undone by a left rotation by 8 - n.
				var carry1 = (byte)(((data[3] >> 6) & 255) & 0xFF);
				data[3] = (byte)(((data[3] << 2) & 255) & 0xFF);
				data[3] = (byte)(((data[3] | carry1) & 255) & 0xFF);
				var carry2 = (byte)(((data[0] >> 6) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 2) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry2) & 255) & 0xFF);
				var carry3 = (byte)(((data[3] >> 2) & 255) & 0xFF);
				data[3] = (byte)(((data[3] << 6) & 255) & 0xFF);
				data[3] = (byte)(((data[3] | carry3) & 255) & 0xFF);
				var carry4 = (byte)(((data[4] >> 6) & 255) & 0xFF);
				data[4] = (byte)(((data[4] << 2) & 255) & 0xFF);
				data[4] = (byte)(((data[4] | carry4) & 255) & 0xFF);
				var temp2 = data[5];
				data[5] = data[6];
				data[6] = temp2;
				var bitA3 = (byte)(((data[5] >> 4) & 1) & 0xFF);
				var bitB3 = (byte)(((data[5] >> 4) & 1) & 0xFF);
				if((bitA3 > 0) == true) {
					data[5] |= 16;
				} else {
					data[5] &= unchecked((byte)-17);
				}
				if((bitB3 > 0) == true) {
					data[5] |= 16;
				} else {
					data[5] &= unchecked((byte)-17);
				}
			} else if((length < 32) == true) {
				// The band for 16 to 31 bytes reaches index 15 at most. data[0] rotates left by 5,
				// which Correct undoes with a rotation by 3.
				var carry5 = (byte)(((data[0] >> 3) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 5) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry5) & 255) & 0xFF);
				var temp3 = data[5];
				data[5] = data[2];
				data[2] = temp3;
				// A rotation by 1 moves bit 7 to bit 0, so 0x80 becomes 0x01.
				var carry6 = (byte)(((data[6] >> 7) & 255) & 0xFF);
				data[6] = (byte)(((data[6] << 1) & 255) & 0xFF);
				data[6] = (byte)(((data[6] | carry6) & 255) & 0xFF);
				var temp4 = data[1];
				data[1] = data[8];
				data[8] = temp4;
				var temp5 = data[12];
				data[12] = data[15];
				data[15] = temp5;
				var carry7 = (byte)(((data[5] >> 3) & 255) & 0xFF);
				data[5] = (byte)(((data[5] << 5) & 255) & 0xFF);
				data[5] = (byte)(((data[5] | carry7) & 255) & 0xFF);
				var temp6 = data[11];
				data[11] = data[3];
				data[3] = temp6;
				var carry8 = (byte)(((data[2] >> 4) & 255) & 0xFF);
				data[2] = (byte)(((data[2] << 4) & 255) & 0xFF);
				data[2] = (byte)(((data[2] | carry8) & 255) & 0xFF);
				// Swaps bits 1 and 6 of data[12], which at this point holds the old data[15] from
				// the swap above.
				var bitA4 = (byte)(((data[12] >> 1) & 1) & 0xFF);
				var bitB4 = (byte)(((data[12] >> 6) & 1) & 0xFF);
				if((bitA4 > 0) == true) {
					data[12] |= 64;
				} else {
					data[12] &= unchecked((byte)-65);
				}
				if((bitB4 > 0) == true) {
					data[12] |= 2;
				} else {
					data[12] &= unchecked((byte)-3);
				}
				// data[6] is swapped with data[14] before the XOR, so the mask 41 lands on the
				// byte that came from index 14.
				var temp7 = data[14];
				data[14] = data[6];
				data[6] = temp7;
				data[6] = (byte)((data[6] ^ 41) & 0xFF);
				data[9] = (byte)((data[9] ^ 162) & 0xFF);
			} else {
				// The band for 32 bytes or more touches only indices 4, 12, 14, 15, 25, 26 and 27,
				// and the rest of the buffer passes through unchanged.
				var carry9 = (byte)(((data[27] >> 2) & 255) & 0xFF);
				data[27] = (byte)(((data[27] << 6) & 255) & 0xFF);
				data[27] = (byte)(((data[27] | carry9) & 255) & 0xFF);
				var carry10 = (byte)(((data[12] >> 4) & 255) & 0xFF);
				data[12] = (byte)(((data[12] << 4) & 255) & 0xFF);
				data[12] = (byte)(((data[12] | carry10) & 255) & 0xFF);
				var carry11 = (byte)(((data[25] >> 6) & 255) & 0xFF);
				data[25] = (byte)(((data[25] << 2) & 255) & 0xFF);
				data[25] = (byte)(((data[25] | carry11) & 255) & 0xFF);
				// Swaps bits 6 and 4 of data[26] by the same read-both-then-write rule as the
				// other bands.
				var bitA5 = (byte)(((data[26] >> 6) & 1) & 0xFF);
				var bitB5 = (byte)(((data[26] >> 4) & 1) & 0xFF);
				if((bitA5 > 0) == true) {
					data[26] |= 16;
				} else {
					data[26] &= unchecked((byte)-17);
				}
				if((bitB5 > 0) == true) {
					data[26] |= 64;
				} else {
					data[26] &= unchecked((byte)-65);
				}
				var carry12 = (byte)(((data[14] >> 5) & 255) & 0xFF);
				data[14] = (byte)(((data[14] << 3) & 255) & 0xFF);
				data[14] = (byte)(((data[14] | carry12) & 255) & 0xFF);
				data[4] = (byte)((data[4] ^ 65) & 0xFF);
				var carry13 = (byte)(((data[15] >> 6) & 255) & 0xFF);
				data[15] = (byte)(((data[15] << 2) & 255) & 0xFF);
				data[15] = (byte)(((data[15] | carry13) & 255) & 0xFF);
			}
		}
		/// <summary>
		/// Correct clamps length to the array size the way Twist does, so it picks the same band.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			// Each band reverses the matching Twist band. XOR masks, byte swaps and bit swaps are
			// their own inverses, so they are repeated in reverse order. Each left rotation by n
			// is matched by a left rotation by 8 - n.
			length = System.Math.Min(data.Length, length);
			if((length < 4) == true) return;
			if((length < 8) == true) {
				// Bits 5 and 4 of data[2] are swapped back first because Twist swapped them last,
				// after data[0] and data[2] traded places.
				var bitA1 = (byte)(((data[2] >> 5) & 1) & 0xFF);
				var bitB1 = (byte)(((data[2] >> 4) & 1) & 0xFF);
				if((bitA1 > 0) == true) {
					data[2] |= 16;
				} else {
					data[2] &= unchecked((byte)-17);
				}
				if((bitB1 > 0) == true) {
					data[2] |= 32;
				} else {
					data[2] &= unchecked((byte)-33);
				}
				var temp1 = data[2];
				data[2] = data[0];
				data[0] = temp1;
				data[1] = (byte)((data[1] ^ 16) & 0xFF);
				var bitA2 = (byte)(((data[3] >> 5) & 1) & 0xFF);
				var bitB2 = (byte)(((data[3] >> 3) & 1) & 0xFF);
				if((bitA2 > 0) == true) {
					data[3] |= 8;
				} else {
					data[3] &= unchecked((byte)-9);
				}
				if((bitB2 > 0) == true) {
					data[3] |= 32;
				} else {
					data[3] &= unchecked((byte)-33);
				}
				// The XOR with 224 comes last because it was Twist's first step.
				data[0] = (byte)((data[0] ^ 224) & 0xFF);
			} else if((length < 16) == true) {
				var bitA3 = (byte)(((data[5] >> 4) & 1) & 0xFF);
				var bitB3 = (byte)(((data[5] >> 4) & 1) & 0xFF);
				if((bitA3 > 0) == true) {
					data[5] |= 16;
				} else {
					data[5] &= unchecked((byte)-17);
				}
				if((bitB3 > 0) == true) {
					data[5] |= 16;
				} else {
					data[5] &= unchecked((byte)-17);
				}
				var temp2 = data[5];
				data[5] = data[6];
				data[6] = temp2;
				// data[4] rotates left by 6 to cancel Twist's rotation by 2. Example: 0x07 gives
				// carry 1 and (0x07 << 6) & 255 = 0xC0, so the result is 0xC1.
				var carry1 = (byte)(((data[4] >> 2) & 255) & 0xFF);
				data[4] = (byte)(((data[4] << 6) & 255) & 0xFF);
				data[4] = (byte)(((data[4] | carry1) & 255) & 0xFF);
				// This rotation by 2 undoes Twist's later rotation of data[3] by 6. Its earlier
				// rotation by 2 is undone last, by the rotation by 6 below.
				var carry2 = (byte)(((data[3] >> 6) & 255) & 0xFF);
				data[3] = (byte)(((data[3] << 2) & 255) & 0xFF);
				data[3] = (byte)(((data[3] | carry2) & 255) & 0xFF);
				var carry3 = (byte)(((data[0] >> 2) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 6) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry3) & 255) & 0xFF);
				var carry4 = (byte)(((data[3] >> 2) & 255) & 0xFF);
				data[3] = (byte)(((data[3] << 6) & 255) & 0xFF);
				data[3] = (byte)(((data[3] | carry4) & 255) & 0xFF);
			} else if((length < 32) == true) {
				// The XORs with 162 and 41 come first, so the 41 mask is removed before data[6]
				// and data[14] swap back.
				data[9] = (byte)((data[9] ^ 162) & 0xFF);
				data[6] = (byte)((data[6] ^ 41) & 0xFF);
				var temp3 = data[14];
				data[14] = data[6];
				data[6] = temp3;
				var bitA4 = (byte)(((data[12] >> 1) & 1) & 0xFF);
				var bitB4 = (byte)(((data[12] >> 6) & 1) & 0xFF);
				if((bitA4 > 0) == true) {
					data[12] |= 64;
				} else {
					data[12] &= unchecked((byte)-65);
				}
				if((bitB4 > 0) == true) {
					data[12] |= 2;
				} else {
					data[12] &= unchecked((byte)-3);
				}
				// Rotating by 4 swaps the nibbles, so this step undoes itself: 0x3A becomes 0xA3
				// and then 0x3A again.
				var carry5 = (byte)(((data[2] >> 4) & 255) & 0xFF);
				data[2] = (byte)(((data[2] << 4) & 255) & 0xFF);
				data[2] = (byte)(((data[2] | carry5) & 255) & 0xFF);
				var temp4 = data[11];
				data[11] = data[3];
				data[3] = temp4;
				// data[5] rotates by 3 to undo Twist's rotation by 5, since 3 + 5 = 8.
				var carry6 = (byte)(((data[5] >> 5) & 255) & 0xFF);
				data[5] = (byte)(((data[5] << 3) & 255) & 0xFF);
				data[5] = (byte)(((data[5] | carry6) & 255) & 0xFF);
				var temp5 = data[12];
				data[12] = data[15];
				data[15] = temp5;
				var temp6 = data[1];
				data[1] = data[8];
				data[8] = temp6;
				// A rotation by 7 acts as a right rotation by 1 and undoes Twist's rotation of
				// data[6] by 1.
				var carry7 = (byte)(((data[6] >> 1) & 255) & 0xFF);
				data[6] = (byte)(((data[6] << 7) & 255) & 0xFF);
				data[6] = (byte)(((data[6] | carry7) & 255) & 0xFF);
				var temp7 = data[5];
				data[5] = data[2];
				data[2] = temp7;
				var carry8 = (byte)(((data[0] >> 5) & 255) & 0xFF);
				data[0] = (byte)(((data[0] << 3) & 255) & 0xFF);
				data[0] = (byte)(((data[0] | carry8) & 255) & 0xFF);
			} else {
				// Undoing the 32-bytes-and-up band starts with data[15], the byte Twist rotated
				// last.
				var carry9 = (byte)(((data[15] >> 2) & 255) & 0xFF);
				data[15] = (byte)(((data[15] << 6) & 255) & 0xFF);
				data[15] = (byte)(((data[15] | carry9) & 255) & 0xFF);
				data[4] = (byte)((data[4] ^ 65) & 0xFF);
				var carry10 = (byte)(((data[14] >> 3) & 255) & 0xFF);
				data[14] = (byte)(((data[14] << 5) & 255) & 0xFF);
				data[14] = (byte)(((data[14] | carry10) & 255) & 0xFF);
				var bitA5 = (byte)(((data[26] >> 6) & 1) & 0xFF);
				var bitB5 = (byte)(((data[26] >> 4) & 1) & 0xFF);
				if((bitA5 > 0) == true) {
					data[26] |= 16;
				} else {
					data[26] &= unchecked((byte)-17);
				}
				if((bitB5 > 0) == true) {
					data[26] |= 64;
				} else {
					data[26] &= unchecked((byte)-65);
				}
				// data[25] rotates by 6 and data[27] by 2 below, and each reverses Twist's
				// rotation of the same byte.
				var carry11 = (byte)(((data[25] >> 2) & 255) & 0xFF);
				data[25] = (byte)(((data[25] << 6) & 255) & 0xFF);
				data[25] = (byte)(((data[25] | carry11) & 255) & 0xFF);
				var carry12 = (byte)(((data[12] >> 4) & 255) & 0xFF);
				data[12] = (byte)(((data[12] << 4) & 255) & 0xFF);
				data[12] = (byte)(((data[12] | carry12) & 255) & 0xFF);
				var carry13 = (byte)(((data[27] >> 6) & 255) & 0xFF);
				data[27] = (byte)(((data[27] << 2) & 255) & 0xFF);
				data[27] = (byte)(((data[27] | carry13) & 255) & 0xFF);
			}
		}
	}
}
