/*
 * Scrambles a byte buffer in place and restores it, using one of four fixed step sequences picked
 * by the length clamped to the array. The bands are 4–7, 8–15, 16–31, and 32 or more bytes;
 * anything shorter is left as is. Every step is reversible: an XOR with a constant, a swap of two
 * bytes, a swap of two bits within a byte, or a rotation of a byte. Correct replays the same
 * band's steps backwards, with rotations turned the other way, so Twist and Correct must get the
 * same length. Each band only touches indices below its own lower bound, so the clamp keeps every
 * access in range, and no byte past index 29 changes.
 */
using System;
namespace DorbeRia {
	public class PacketTwister_95800354_067 : PacketTwister {
		public override void Twist(byte[] data, int length) {
			// A length larger than the buffer is cut to the real size before the band is picked.
			length = Math.Min(data.Length, length);
			if(length < 4) { return; }
			length = Math.Min(data.Length, length);
			if(length < 8) {
				// Rotates data[1] right by 2, moving its low two bits to the top: 0x81 gives 0x20
				// | 0x40 = 0x60. Correct rotates it left by 2 to get 0x81 back.
				var _fn00 = (byte)((uint)(data[1] >> 2) & 0xFF);
				data[1] = (byte)(((uint)(data[1] << 6)) & 0xFF);
				data[1] = (byte)(((uint)(data[1] | _fn00)) & 0xFF);
				var _vr4882 = (byte)(data[1]);
				data[1] = data[1];
				data[1] = _vr4882;
				data[0] ^= (byte)(0x71);
				// This swap runs after the rotation, so the rotated byte ends up in data[2].
				var _vr3503 = (byte)(data[2]);
				data[2] = data[1];
				data[1] = _vr3503;
			} else if(length < 16) {
				// Swaps the two nibbles of data[0] (0xA5 becomes 0x5A); doing it again undoes it.
				var _fn01 = (byte)((uint)(data[0] >> 4) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 4)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn01)) & 0xFF);
				// Swaps bits 7 and 3 of data[6]. Both bits are read before either is written, so
				// 0x80 becomes 0x08. The same swap is its own inverse, and Correct repeats it
				// unchanged.
				byte _fn02 = (byte)(((uint)(data[6]) >> 7) & 1);
				byte _fn03 = (byte)(((uint)(data[6]) >> 3) & 1);
				if(_fn02 > 0) {
					data[6] |= (byte)(8);
				} else {
					data[6] &= unchecked((byte)-9);
				}
				if(_fn03 > 0) {
					data[6] |= (byte)(128);
				} else {
					data[6] &= unchecked((byte)-129);
				}
				var _vr9870 = (byte)(data[4]);
				data[4] = data[7];
				data[7] = _vr9870;
				// This bit swap acts on data[0] after its nibble swap, so Correct must undo it
				// before swapping the nibbles back.
				byte _fn04 = (byte)(((uint)(data[0]) >> 7) & 1);
				byte _fn05 = (byte)(((uint)(data[0]) >> 1) & 1);
				if(_fn04 > 0) {
					data[0] |= (byte)(2);
				} else {
					data[0] &= unchecked((byte)-3);
				}
				if(_fn05 > 0) {
					data[0] |= (byte)(128);
				} else {
					data[0] &= unchecked((byte)-129);
				}
				data[3] ^= (byte)(78);
			} else if(length < 32) {
				// For 16–31 bytes: nibble swap of data[9], a swap of data[15] and data[6], and
				// XORs on data[8] and data[10].
				var _fn06 = (byte)((uint)(data[9] >> 4) & 0xFF);
				data[9] = (byte)(((uint)(data[9] << 4)) & 0xFF);
				data[9] = (byte)(((uint)(data[9] | _fn06)) & 0xFF);
				var _vr2592 = (byte)(data[15]);
				data[15] = data[6];
				data[6] = _vr2592;
				data[8] ^= (byte)(0xD4);
				data[10] ^= (byte)(0x24);
			} else {
				byte _fn07 = (byte)(((uint)(data[26]) >> 7) & 1);
				byte _fn08 = (byte)(((uint)(data[26]) >> 3) & 1);
				if(_fn07 > 0) {
					data[26] |= (byte)(8);
				} else {
					data[26] &= unchecked((byte)-9);
				}
				if(_fn08 > 0) {
					data[26] |= (byte)(128);
				} else {
					data[26] &= unchecked((byte)-129);
				}
				// data[24] is bit-swapped twice, bits 5 and 4 here and bits 5 and 7 further down,
				// so a bit can move two places. 0x10 becomes 0x20 here and 0x80 later; Correct
				// undoes the later swap first.
				byte _fn09 = (byte)(((uint)(data[24]) >> 5) & 1);
				byte _fn0A = (byte)(((uint)(data[24]) >> 4) & 1);
				if(_fn09 > 0) {
					data[24] |= (byte)(16);
				} else {
					data[24] &= unchecked((byte)-17);
				}
				if(_fn0A > 0) {
					data[24] |= (byte)(32);
				} else {
					data[24] &= unchecked((byte)-33);
				}
				data[0] ^= (byte)(15);
				var _vr8937 = (byte)(data[22]);
				data[22] = data[21];
				data[21] = _vr8937;
				byte _fn0B = (byte)(((uint)(data[29]) >> 7) & 1);
				byte _fn0C = (byte)(((uint)(data[29]) >> 2) & 1);
				if(_fn0B > 0) {
					data[29] |= (byte)(4);
				} else {
					data[29] &= unchecked((byte)-5);
				}
				if(_fn0C > 0) {
					data[29] |= (byte)(128);
				} else {
					data[29] &= unchecked((byte)-129);
				}
				byte _fn0D = (byte)(((uint)(data[27]) >> 5) & 1);
				byte _fn0E = (byte)(((uint)(data[27]) >> 2) & 1);
				if(_fn0D > 0) {
					data[27] |= (byte)(4);
				} else {
					data[27] &= unchecked((byte)-5);
				}
				if(_fn0E > 0) {
					data[27] |= (byte)(32);
				} else {
					data[27] &= unchecked((byte)-33);
				}
				byte _fn0F = (byte)(((uint)(data[16]) >> 4) & 1);
				byte _fn10 = (byte)(((uint)(data[16]) >> 4) & 1);
				if(_fn0F > 0) {
					data[16] |= (byte)(16);
				} else {
					data[16] &= unchecked((byte)-17);
				}
				if(_fn10 > 0) {
					data[16] |= (byte)(16);
				} else {
					data[16] &= unchecked((byte)-17);
				}
				byte _fn11 = (byte)(((uint)(data[24]) >> 5) & 1);
				byte _fn12 = (byte)(((uint)(data[24]) >> 7) & 1);
				if(_fn11 > 0) {
					data[24] |= (byte)(128);
				} else {
					data[24] &= unchecked((byte)-129);
				}
				if(_fn12 > 0) {
					data[24] |= (byte)(32);
				} else {
					data[24] &= unchecked((byte)-33);
				}
				// data[7] is XORed with 239 here and with 128 below, a net XOR with 0x6F. Correct
				// may apply the two in either order because XOR commutes.
				data[7] ^= (byte)(239);
				// Rotates data[4] left by 2; Correct undoes it with a right rotation by 2 (>>2
				// with <<6).
				var _fn13 = (byte)((uint)(data[4] >> 6) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 2)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn13)) & 0xFF);
				data[9] ^= (byte)(185);
				data[7] ^= (byte)(128);
				data[25] ^= (byte)(164);
			}
		}

		/// <summary>
		/// Restores a packet scrambled by Twist. It picks the band from the same length and replays
		/// that band's steps in reverse. Here too the length is clamped to the array
		/// size.
		/// </summary>
		public override void Correct(byte[] data, int length) {
			length = Math.Min(data.Length, length);
			if(length < 4) { return; }
			if(length < 8) {
				// The byte swap was Twist's last step, so it is undone first and puts the rotated
				// byte back into data[1].
				var _vr8342 = (byte)(data[2]);
				data[2] = data[1];
				data[1] = _vr8342;
				data[0] ^= (byte)(0x71);
				var _vr2252 = (byte)(data[1]);
				data[1] = data[1];
				data[1] = _vr2252;
				// Rotates data[1] left by 2: 0x60 gives 0x01 | 0x80 = 0x81, undoing Twist's right
				// rotation.
				var _fn14 = (byte)((uint)(data[1] >> 6) & 0xFF);
				data[1] = (byte)(((uint)(data[1] << 2)) & 0xFF);
				data[1] = (byte)(((uint)(data[1] | _fn14)) & 0xFF);
			} else if(length < 16) {
				// The XOR and the data[0] bit swap are undone before the nibble swap, the reverse
				// of Twist.
				data[3] ^= (byte)(78);
				byte _fn15 = (byte)(((uint)(data[0]) >> 7) & 1);
				byte _fn16 = (byte)(((uint)(data[0]) >> 1) & 1);
				if(_fn15 > 0) {
					data[0] |= (byte)(2);
				} else {
					data[0] &= unchecked((byte)-3);
				}
				if(_fn16 > 0) {
					data[0] |= (byte)(128);
				} else {
					data[0] &= unchecked((byte)-129);
				}
				var _vr7211 = (byte)(data[4]);
				data[4] = data[7];
				data[7] = _vr7211;
				byte _fn17 = (byte)(((uint)(data[6]) >> 7) & 1);
				byte _fn18 = (byte)(((uint)(data[6]) >> 3) & 1);
				if(_fn17 > 0) {
					data[6] |= (byte)(8);
				} else {
					data[6] &= unchecked((byte)-9);
				}
				if(_fn18 > 0) {
					data[6] |= (byte)(128);
				} else {
					data[6] &= unchecked((byte)-129);
				}
				// The nibble swap of data[0] was Twist's first step in this band, so it comes last
				// here.
				var _fn19 = (byte)((uint)(data[0] >> 4) & 0xFF);
				data[0] = (byte)(((uint)(data[0] << 4)) & 0xFF);
				data[0] = (byte)(((uint)(data[0] | _fn19)) & 0xFF);
			} else if(length < 32) {
				data[10] ^= (byte)(0x24);
				data[8] ^= (byte)(0xD4);
				var _vr8677 = (byte)(data[15]);
				data[15] = data[6];
				data[6] = _vr8677;
				var _fn1A = (byte)((uint)(data[9] >> 4) & 0xFF);
				data[9] = (byte)(((uint)(data[9] << 4)) & 0xFF);
				data[9] = (byte)(((uint)(data[9] | _fn1A)) & 0xFF);
			} else {
				data[25] ^= (byte)(164);
				data[7] ^= (byte)(128);
				data[9] ^= (byte)(185);
				// Right rotation by 2 undoes Twist's left rotation of data[4]; it only matters
				// that it comes before nothing else reads data[4].
				var _fn1B = (byte)((uint)(data[4] >> 2) & 0xFF);
				data[4] = (byte)(((uint)(data[4] << 6)) & 0xFF);
				data[4] = (byte)(((uint)(data[4] | _fn1B)) & 0xFF);
				data[7] ^= (byte)(239);
				byte _fn1C = (byte)(((uint)(data[24]) >> 5) & 1);
				byte _fn1D = (byte)(((uint)(data[24]) >> 7) & 1);
				if(_fn1C > 0) {
					data[24] |= (byte)(128);
				} else {
					data[24] &= unchecked((byte)-129);
				}
				if(_fn1D > 0) {
					data[24] |= (byte)(32);
				} else {
					data[24] &= unchecked((byte)-33);
				}
				byte _fn1E = (byte)(((uint)(data[16]) >> 4) & 1);
				byte _fn1F = (byte)(((uint)(data[16]) >> 4) & 1);
				if(_fn1E > 0) {
					data[16] |= (byte)(16);
				} else {
					data[16] &= unchecked((byte)-17);
				}
				if(_fn1F > 0) {
					data[16] |= (byte)(16);
				} else {
					data[16] &= unchecked((byte)-17);
				}
				byte _fn20 = (byte)(((uint)(data[27]) >> 5) & 1);
				byte _fn21 = (byte)(((uint)(data[27]) >> 2) & 1);
				if(_fn20 > 0) {
					data[27] |= (byte)(4);
				} else {
					data[27] &= unchecked((byte)-5);
				}
				if(_fn21 > 0) {
					data[27] |= (byte)(32);
				} else {
					data[27] &= unchecked((byte)-33);
				}
				byte _fn22 = (byte)(((uint)(data[29]) >> 7) & 1);
				byte _fn23 = (byte)(((uint)(data[29]) >> 2) & 1);
				if(_fn22 > 0) {
					data[29] |= (byte)(4);
				} else {
					data[29] &= unchecked((byte)-5);
				}
				if(_fn23 > 0) {
					data[29] |= (byte)(128);
				} else {
					data[29] &= unchecked((byte)-129);
				}
				var _vr6507 = (byte)(data[22]);
				data[22] = data[21];
				data[21] = _vr6507;
				data[0] ^= (byte)(15);
				// Bits 5 and 4 of data[24] are swapped back only after the bits 5/7 swap above:
				// 0x80 goes to 0x20, then to 0x10.
				byte _fn24 = (byte)(((uint)(data[24]) >> 5) & 1);
				byte _fn25 = (byte)(((uint)(data[24]) >> 4) & 1);
				if(_fn24 > 0) {
					data[24] |= (byte)(16);
				} else {
					data[24] &= unchecked((byte)-17);
				}
				if(_fn25 > 0) {
					data[24] |= (byte)(32);
				} else {
					data[24] &= unchecked((byte)-33);
				}
				byte _fn26 = (byte)(((uint)(data[26]) >> 7) & 1);
				byte _fn27 = (byte)(((uint)(data[26]) >> 3) & 1);
				if(_fn26 > 0) {
					data[26] |= (byte)(8);
				} else {
					data[26] &= unchecked((byte)-9);
				}
				if(_fn27 > 0) {
					data[26] |= (byte)(128);
				} else {
					data[26] &= unchecked((byte)-129);
				}
			}
		}
	}
}
