/*
 * Scrambles a byte buffer in place and can restore it. It picks a recipe by the length clamped to
 * data.Length: nothing happens under 4 bytes, and there are separate step lists for 4–7, 8–15,
 * 16–31 and 32 or more. The steps are XORs with constants, byte swaps, 8-bit rotations and swaps
 * of two bits inside one byte. Correct applies each Twist step's inverse in reverse order, so it
 * returns Twist's input when both get the same buffer size and length. No index above 28 is
 * written.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_014 : PacketTwister
	{
		public PacketTwister_95800354_014()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// The branch depends on min(data.Length, length), so an oversized length cannot reach
			// past the array. A negative length returns untouched.
			length = Math.Min(data.Length, length);
			if (length < 4) {
				return;
			} else {
				length = Math.Min(data.Length, length);
				if (length < 8) {
					// The swap comes first, so the XOR with 67 lands on the byte that started at
					// index 0. Correct therefore XORs before it swaps back.
					byte temp = data[1];
					data[1] = data[0];
					data[0] = temp;
					data[1] = (byte)(data[1] ^ 67);
					data[2] = (byte)(data[2] ^ 8);
					return;
				} else {
					if (length < 16) {
						// The two swaps cycle three positions: the old data[6] ends at 1, the old
						// data[1] ends at 5, and the old data[5] ends at 6.
						byte temp = data[5];
						data[5] = data[6];
						data[6] = temp;
						byte temp2 = data[5];
						data[5] = data[1];
						data[1] = temp2;
						byte carry = (byte)((data[2] >> 5) & 255);
						data[2] = (byte)((data[2] << 3) & 255);
						data[2] = (byte)((data[2] | carry) & 255);
						// Swaps bits 5 and 1 of data[1]: 0x20 becomes 0x02, and equal bits leave
						// the byte unchanged. Because the swap is its own inverse, Correct repeats
						// it.
						byte bitA = (byte)((data[1] >> 5) & 1);
						byte bitB = (byte)((data[1] >> 1) & 1);
						if (bitA > 0) {
							data[1] = (byte)((data[1] | 2) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
						}
						if (bitB > 0) {
							data[1] = (byte)((data[1] | 32) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-33)) & 255);
						}
						// A rotate left by 5 followed by a rotate left by 4 is a rotate left by 1
						// overall: 0x81 becomes 0x30, then 0x03.
						byte carry2 = (byte)((data[1] >> 3) & 255);
						data[1] = (byte)((data[1] << 5) & 255);
						data[1] = (byte)((data[1] | carry2) & 255);
						byte carry3 = (byte)((data[1] >> 4) & 255);
						data[1] = (byte)((data[1] << 4) & 255);
						data[1] = (byte)((data[1] | carry3) & 255);
						return;
					} else {
						if (length < 32) {
							// Only data[1] is touched twice here: it takes the byte from index 11,
							// and then that byte's bits 1 and 6 are swapped. So only that pair's
							// order constrains the inverse.
							byte temp = data[13];
							data[13] = data[3];
							data[3] = temp;
							data[6] = (byte)(data[6] ^ 45);
							byte temp2 = data[1];
							data[1] = data[11];
							data[11] = temp2;
							byte temp3 = data[5];
							data[5] = data[14];
							data[14] = temp3;
							data[10] = (byte)(data[10] ^ 15);
							byte bitA = (byte)((data[1] >> 1) & 1);
							byte bitB = (byte)((data[1] >> 6) & 1);
							if (bitA > 0) {
								data[1] = (byte)((data[1] | 64) & 255);
							} else {
								data[1] = (byte)((data[1] & unchecked((uint)-65)) & 255);
							}
							if (bitB > 0) {
								data[1] = (byte)((data[1] | 2) & 255);
							} else {
								data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
							}
							data[2] = (byte)(data[2] ^ 136);
							return;
						} else {
							// Index 13 is swapped twice, first with 5 and then with 20. The byte
							// from 5 ends at 20, the byte from 20 ends at 13, and the byte from 13
							// ends at 5, so Correct swaps 13 with 20 before it swaps 13 with 5.
							byte temp = data[13];
							data[13] = data[5];
							data[5] = temp;
							byte carry = (byte)((data[11] >> 5) & 255);
							data[11] = (byte)((data[11] << 3) & 255);
							data[11] = (byte)((data[11] | carry) & 255);
							byte temp2 = data[26];
							data[26] = data[28];
							data[28] = temp2;
							byte bitA = (byte)((data[21] >> 1) & 1);
							byte bitB = (byte)((data[21] >> 2) & 1);
							if (bitA > 0) {
								data[21] = (byte)((data[21] | 4) & 255);
							} else {
								data[21] = (byte)((data[21] & unchecked((uint)-5)) & 255);
							}
							if (bitB > 0) {
								data[21] = (byte)((data[21] | 2) & 255);
							} else {
								data[21] = (byte)((data[21] & unchecked((uint)-3)) & 255);
							}
							byte temp3 = data[13];
							data[13] = data[20];
							data[20] = temp3;
							byte temp4 = data[4];
							data[4] = data[12];
							data[12] = temp4;
							byte bitA2 = (byte)((data[14] >> 4) & 1);
							byte bitB2 = (byte)((data[14] >> 6) & 1);
							if (bitA2 > 0) {
								data[14] = (byte)((data[14] | 64) & 255);
							} else {
								data[14] = (byte)((data[14] & unchecked((uint)-65)) & 255);
							}
							if (bitB2 > 0) {
								data[14] = (byte)((data[14] | 16) & 255);
							} else {
								data[14] = (byte)((data[14] & unchecked((uint)-17)) & 255);
							}
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Correct clamps length to data.Length the way Twist does.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4) {
				return;
			}
			if (length < 8) {
				data[2] = (byte)(data[2] ^ 8);
				data[1] = (byte)(data[1] ^ 67);
				byte temp = data[1];
				data[1] = data[0];
				data[0] = temp;
				return;
			} else {
				if (length < 16) {
					// Rotating by 4 swaps the nibbles and is its own inverse, so this same form
					// reverses Twist's last step.
					byte carry = (byte)((data[1] >> 4) & 255);
					data[1] = (byte)((data[1] << 4) & 255);
					data[1] = (byte)((data[1] | carry) & 255);
					// Rotate right by 5 (>> 5 combined with << 3): for 0x30 this gives 0x81,
					// undoing Twist's rotate left by 5.
					byte carry2 = (byte)((data[1] >> 5) & 255);
					data[1] = (byte)((data[1] << 3) & 255);
					data[1] = (byte)((data[1] | carry2) & 255);
					byte bitA = (byte)((data[1] >> 5) & 1);
					byte bitB = (byte)((data[1] >> 1) & 1);
					if (bitA > 0) {
						data[1] = (byte)((data[1] | 2) & 255);
					} else {
						data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
					}
					if (bitB > 0) {
						data[1] = (byte)((data[1] | 32) & 255);
					} else {
						data[1] = (byte)((data[1] & unchecked((uint)-33)) & 255);
					}
					byte carry3 = (byte)((data[2] >> 3) & 255);
					data[2] = (byte)((data[2] << 5) & 255);
					data[2] = (byte)((data[2] | carry3) & 255);
					byte temp = data[5];
					data[5] = data[1];
					data[1] = temp;
					byte temp2 = data[5];
					data[5] = data[6];
					data[6] = temp2;
					return;
				} else {
					if (length < 32) {
						data[2] = (byte)(data[2] ^ 136);
						byte bitA = (byte)((data[1] >> 1) & 1);
						byte bitB = (byte)((data[1] >> 6) & 1);
						if (bitA > 0) {
							data[1] = (byte)((data[1] | 64) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-65)) & 255);
						}
						if (bitB > 0) {
							data[1] = (byte)((data[1] | 2) & 255);
						} else {
							data[1] = (byte)((data[1] & unchecked((uint)-3)) & 255);
						}
						data[10] = (byte)(data[10] ^ 15);
						byte temp = data[5];
						data[5] = data[14];
						data[14] = temp;
						byte temp2 = data[1];
						data[1] = data[11];
						data[11] = temp2;
						data[6] = (byte)(data[6] ^ 45);
						byte temp3 = data[13];
						data[13] = data[3];
						data[3] = temp3;
						return;
					} else {
						// Walks the 32-or-more recipe backward, from the bit swap on data[14] to
						// the first swap of 13 and 5.
						byte bitA = (byte)((data[14] >> 4) & 1);
						byte bitB = (byte)((data[14] >> 6) & 1);
						if (bitA > 0) {
							data[14] = (byte)((data[14] | 64) & 255);
						} else {
							data[14] = (byte)((data[14] & unchecked((uint)-65)) & 255);
						}
						if (bitB > 0) {
							data[14] = (byte)((data[14] | 16) & 255);
						} else {
							data[14] = (byte)((data[14] & unchecked((uint)-17)) & 255);
						}
						byte temp = data[4];
						data[4] = data[12];
						data[12] = temp;
						byte temp2 = data[13];
						data[13] = data[20];
						data[20] = temp2;
						byte bitA2 = (byte)((data[21] >> 1) & 1);
						byte bitB2 = (byte)((data[21] >> 2) & 1);
						if (bitA2 > 0) {
							data[21] = (byte)((data[21] | 4) & 255);
						} else {
							data[21] = (byte)((data[21] & unchecked((uint)-5)) & 255);
						}
						if (bitB2 > 0) {
							data[21] = (byte)((data[21] | 2) & 255);
						} else {
							data[21] = (byte)((data[21] & unchecked((uint)-3)) & 255);
						}
						byte temp3 = data[26];
						data[26] = data[28];
						data[28] = temp3;
						byte carry = (byte)((data[11] >> 3) & 255);
						data[11] = (byte)((data[11] << 5) & 255);
						data[11] = (byte)((data[11] | carry) & 255);
						byte temp4 = data[13];
						data[13] = data[5];
						data[5] = temp4;
						return;
					}
				}
			}
		}
	}
}
