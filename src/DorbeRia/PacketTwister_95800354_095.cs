/*
 * Scrambles the leading bytes of a buffer in place and restores them, with Twist and Correct as
 * exact inverses. Both methods clamp the length to the array and leave buffers shorter than four
 * bytes untouched. They pick one of four fixed step sequences by length band: 4–7, 8–15, 16–31, or
 * 32 and over. Each step is a byte swap, an XOR with a constant, a bit rotation or an exchange of
 * two bits within one byte. Correct runs the same band's steps in reverse order, with rotations
 * turned the other way, so restoring needs the same clamped length that was used when scrambling.
 */
namespace DorbeRia
{
	using UnityEngine;
	
	using System;

			/// <summary>
			/// Declares no fields of its own, so the result depends only on the buffer contents and
			/// the length passed in.
			/// </summary>
			public class PacketTwister_95800354_095 : PacketTwister
	{
		public PacketTwister_95800354_095()
		{



		}

		/// <summary>
		/// Changes data in place. A null array throws at data.Length before any byte changes. The
		/// largest index used in each band is 3, 7, 14 and 16, each below that band's lowest
		/// length. Because length never exceeds data.Length, no index runs past the array.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			// Zero and negative lengths also return here, leaving the buffer unchanged.
			if (length < 4) {
				return;
			}

			length = Math.Min (data.Length, length);
			if (length < 8) {
				// Rotates data[0] left by two, moving the top two bits to the bottom. Example: for
				// 0xC1, >>6 gives 0x03, <<2 masked gives 0x04, and the OR gives 0x07. Correct ends
				// this band with the matching right rotation.
				byte autoByte_0 = (byte)((data [0] >> 6) & 0xff);
				data [0] = (byte)((data [0] << 2) & 0xff);
				data [0] = (byte)((data [0] | autoByte_0) & 0xff);

				// After this swap and the next one, the original byte 3 sits at index 0, the
				// rotated byte 0 at index 2, and byte 2 at index 3.
				byte autoByte_1 = data [3];
				data [3] = data [2];
				data [2] = autoByte_1;

				byte autoByte_2 = data [2];
				data [2] = data [0];
				data [0] = autoByte_2;

				data [3] = (byte)((data [3] ^ 164));

				byte autoByte_3 = data [0];
				data [0] = data [0];
				data [0] = autoByte_3;

				data [0] = (byte)((data [0] ^ 135));

				data [1] = (byte)((data [1] ^ 40));

				// Swaps 0 and 3 after both were XORed, so index 0 now holds the original byte 2
				// XORed with 164 and, next, with 31. Correct therefore XORs with 31 before
				// swapping back.
				byte autoByte_4 = data [0];
				data [0] = data [3];
				data [3] = autoByte_4;

				data [0] = (byte)((data [0] ^ 31));

				byte autoVar_0 = (byte)(((data [0] >> 6) & 1));
				byte autoVar_1 = (byte)(((data [0] >> 6) & 1));

				if (autoVar_0 > 0) {
					data [0] |= (0x40);
				} else {
					data [0] &= unchecked((byte)((0x40) * (-1) - 1));
				}

				if (autoVar_1 > 0) {
					data [0] |= (0x40);
				} else {
					data [0] &= unchecked((byte)((0x40) * (-1) - 1));
				}

			} else {
				if (length < 16) {
					byte autoByte_0 = (byte)((data [6] >> 6) & 0xff);
					data [6] = (byte)((data [6] << 2) & 0xff);
					data [6] = (byte)((data [6] | autoByte_0) & 0xff);

					// Rotates data[2] left by one. Correct rotates it right by one (>>1 with <<7)
					// only after undoing the nibble swap below.
					byte autoByte_1 = (byte)((data [2] >> 7) & 0xff);
					data [2] = (byte)((data [2] << 1) & 0xff);
					data [2] = (byte)((data [2] | autoByte_1) & 0xff);

					// Exchanges bits 3 and 1 of data[1]. Both bits are read before either is
					// written, which makes this a swap rather than a copy. Example: for 0x08, bit
					// 1 is set (0x0A) and then bit 3 is cleared, giving 0x02.
					byte autoVar_0 = (byte)(((data [1] >> 3) & 1));
					byte autoVar_1 = (byte)(((data [1] >> 1) & 1));

					if (autoVar_0 > 0) {
						data [1] |= (0x02);
					} else {
						// 0x02 * -1 - 1 is -3, which unchecked becomes 0xFD, the complement of
						// 0x02, so the AND clears only bit 1.
						data [1] &= unchecked((byte)((0x02) * (-1) - 1));
					}

					if (autoVar_1 > 0) {
						data [1] |= (0x08);
					} else {
						data [1] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					byte autoByte_2 = data [5];
					data [5] = data [2];
					data [2] = autoByte_2;

					byte autoByte_3 = data [1];
					data [1] = data [7];
					data [7] = autoByte_3;

					byte autoByte_4 = data [6];
					data [6] = data [6];
					data [6] = autoByte_4;

					// Exchanges bits 2 and 7 of data[1], which by now holds the byte swapped in
					// from index 7.
					byte autoVar_2 = (byte)(((data [1] >> 2) & 1));
					byte autoVar_3 = (byte)(((data [1] >> 7) & 1));

					if (autoVar_2 > 0) {
						data [1] |= (0x80);
					} else {
						data [1] &= unchecked((byte)((0x80) * (-1) - 1));
					}

					if (autoVar_3 > 0) {
						data [1] |= (0x04);
					} else {
						data [1] &= unchecked((byte)((0x04) * (-1) - 1));
					}

					byte autoVar_4 = (byte)(((data [6] >> 3) & 1));
					byte autoVar_5 = (byte)(((data [6] >> 3) & 1));

					if (autoVar_4 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					if (autoVar_5 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					// Exchanges bits 7 and 6 of data[5], which holds the rotated byte from index
					// 2.
					byte autoVar_6 = (byte)(((data [5] >> 7) & 1));
					byte autoVar_7 = (byte)(((data [5] >> 6) & 1));

					if (autoVar_6 > 0) {
						data [5] |= (0x40);
					} else {
						data [5] &= unchecked((byte)((0x40) * (-1) - 1));
					}

					if (autoVar_7 > 0) {
						data [5] |= (0x80);
					} else {
						data [5] &= unchecked((byte)((0x80) * (-1) - 1));
					}

					byte autoVar_8 = (byte)(((data [6] >> 3) & 1));
					byte autoVar_9 = (byte)(((data [6] >> 3) & 1));

					if (autoVar_8 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					if (autoVar_9 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					// Shifting by four both ways swaps the nibbles of data[2], turning 0x3C into
					// 0xC3. This step is its own inverse.
					byte autoByte_5 = (byte)((data [2] >> 4) & 0xff);
					data [2] = (byte)((data [2] << 4) & 0xff);
					data [2] = (byte)((data [2] | autoByte_5) & 0xff);

					byte autoByte_6 = data [4];
					data [4] = data [0];
					data [0] = autoByte_6;

					// Rotates data[7] left by two. Since this is the band's last step, Correct
					// begins with the right rotation of data[7].
					byte autoByte_7 = (byte)((data [7] >> 6) & 0xff);
					data [7] = (byte)((data [7] << 2) & 0xff);
					data [7] = (byte)((data [7] | autoByte_7) & 0xff);

				} else {
					// 16–31 bytes: the XORed indexes (9, 6, 2, 11) are never swap targets, so
					// these steps don't affect each other, though Correct still reverses their
					// order.
					if (length < 32) {
						data [9] = (byte)((data [9] ^ 137));

						data [6] = (byte)((data [6] ^ 220));

						byte autoByte_0 = data [10];
						data [10] = data [0];
						data [0] = autoByte_0;

						data [2] = (byte)((data [2] ^ 41));

						data [11] = (byte)((data [11] ^ 202));

						byte autoByte_1 = data [14];
						data [14] = data [1];
						data [1] = autoByte_1;

					} else {
						data [0] = (byte)((data [0] ^ 230));

						// Index 7 takes part in two swaps, so order matters. After all three
						// swaps, byte 16 sits at 5, byte 5 at 7, and byte 7 at 16.
						byte autoByte_0 = data [7];
						data [7] = data [16];
						data [16] = autoByte_0;

						byte autoByte_1 = data [14];
						data [14] = data [6];
						data [6] = autoByte_1;

						byte autoByte_2 = data [5];
						data [5] = data [7];
						data [7] = autoByte_2;

					}
				}
			}
		}
		
		/// <summary>
		/// Undoes Twist only when given the same clamped length. It keeps the XOR keys and swaps
		/// unchanged and rotates by the complementary count. A length in another band runs
		/// different steps and does not restore the buffer.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);
			if (length < 4) {
				return;
			}

			if (length < 8) {
				byte autoVar_0 = (byte)(((data [0] >> 6) & 1));
				byte autoVar_1 = (byte)(((data [0] >> 6) & 1));

				if (autoVar_0 > 0) {
					data [0] |= (0x40);
				} else {
					data [0] &= unchecked((byte)((0x40) * (-1) - 1));
				}

				if (autoVar_1 > 0) {
					data [0] |= (0x40);
				} else {
					data [0] &= unchecked((byte)((0x40) * (-1) - 1));
				}

				// XOR with 31 must come before the swap of 0 and 3, because Twist applied it after
				// that swap.
				data [0] = (byte)((data [0] ^ 31));

				byte autoByte_0 = data [0];
				data [0] = data [3];
				data [3] = autoByte_0;

				data [1] = (byte)((data [1] ^ 40));

				data [0] = (byte)((data [0] ^ 135));

				byte autoByte_1 = data [0];
				data [0] = data [0];
				data [0] = autoByte_1;

				data [3] = (byte)((data [3] ^ 164));

				byte autoByte_2 = data [2];
				data [2] = data [0];
				data [0] = autoByte_2;

				byte autoByte_3 = data [3];
				data [3] = data [2];
				data [2] = autoByte_3;

				// Rotates right by two, reversing Twist's first step: 0x07 gives 0x01 | 0xC0 =
				// 0xC1.
				byte autoByte_4 = (byte)((data [0] >> 2) & 0xff);
				data [0] = (byte)((data [0] << 6) & 0xff);
				data [0] = (byte)((data [0] | autoByte_4) & 0xff);

			} else {
				if (length < 16) {
					// Rotates data[7] right by two, undoing Twist's last step in this band, so it
					// has to come first.
					byte autoByte_0 = (byte)((data [7] >> 2) & 0xff);
					data [7] = (byte)((data [7] << 6) & 0xff);
					data [7] = (byte)((data [7] | autoByte_0) & 0xff);

					byte autoByte_1 = data [4];
					data [4] = data [0];
					data [0] = autoByte_1;

					byte autoByte_2 = (byte)((data [2] >> 4) & 0xff);
					data [2] = (byte)((data [2] << 4) & 0xff);
					data [2] = (byte)((data [2] | autoByte_2) & 0xff);

					byte autoVar_0 = (byte)(((data [6] >> 3) & 1));
					byte autoVar_1 = (byte)(((data [6] >> 3) & 1));

					if (autoVar_0 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					if (autoVar_1 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					byte autoVar_2 = (byte)(((data [5] >> 7) & 1));
					byte autoVar_3 = (byte)(((data [5] >> 6) & 1));

					if (autoVar_2 > 0) {
						data [5] |= (0x40);
					} else {
						data [5] &= unchecked((byte)((0x40) * (-1) - 1));
					}

					if (autoVar_3 > 0) {
						data [5] |= (0x80);
					} else {
						data [5] &= unchecked((byte)((0x80) * (-1) - 1));
					}

					byte autoVar_4 = (byte)(((data [6] >> 3) & 1));
					byte autoVar_5 = (byte)(((data [6] >> 3) & 1));

					if (autoVar_4 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					if (autoVar_5 > 0) {
						data [6] |= (0x08);
					} else {
						data [6] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					byte autoVar_6 = (byte)(((data [1] >> 2) & 1));
					byte autoVar_7 = (byte)(((data [1] >> 7) & 1));

					if (autoVar_6 > 0) {
						data [1] |= (0x80);
					} else {
						data [1] &= unchecked((byte)((0x80) * (-1) - 1));
					}

					if (autoVar_7 > 0) {
						data [1] |= (0x04);
					} else {
						data [1] &= unchecked((byte)((0x04) * (-1) - 1));
					}

					byte autoByte_3 = data [6];
					data [6] = data [6];
					data [6] = autoByte_3;

					byte autoByte_4 = data [1];
					data [1] = data [7];
					data [7] = autoByte_4;

					byte autoByte_5 = data [5];
					data [5] = data [2];
					data [2] = autoByte_5;

					byte autoVar_8 = (byte)(((data [1] >> 3) & 1));
					byte autoVar_9 = (byte)(((data [1] >> 1) & 1));

					if (autoVar_8 > 0) {
						data [1] |= (0x02);
					} else {
						data [1] &= unchecked((byte)((0x02) * (-1) - 1));
					}

					if (autoVar_9 > 0) {
						data [1] |= (0x08);
					} else {
						data [1] &= unchecked((byte)((0x08) * (-1) - 1));
					}

					// Rotates data[2] right by one, undoing Twist's left rotation. Example: 0x03
					// becomes 0x01 | 0x80 = 0x81.
					byte autoByte_6 = (byte)((data [2] >> 1) & 0xff);
					data [2] = (byte)((data [2] << 7) & 0xff);
					data [2] = (byte)((data [2] | autoByte_6) & 0xff);

					// Rotates data[6] right by two, reversing Twist's first step in this band.
					byte autoByte_7 = (byte)((data [6] >> 2) & 0xff);
					data [6] = (byte)((data [6] << 6) & 0xff);
					data [6] = (byte)((data [6] | autoByte_7) & 0xff);

				} else {
					if (length < 32) {
						byte autoByte_0 = data [14];
						data [14] = data [1];
						data [1] = autoByte_0;

						data [11] = (byte)((data [11] ^ 202));

						data [2] = (byte)((data [2] ^ 41));

						byte autoByte_1 = data [10];
						data [10] = data [0];
						data [0] = autoByte_1;

						data [6] = (byte)((data [6] ^ 220));

						data [9] = (byte)((data [9] ^ 137));

					} else {
						// Swaps 5 with 7 first, mirroring Twist; starting with 7 and 16 would
						// leave bytes 5, 7 and 16 in the wrong places.
						byte autoByte_0 = data [5];
						data [5] = data [7];
						data [7] = autoByte_0;

						byte autoByte_1 = data [14];
						data [14] = data [6];
						data [6] = autoByte_1;

						byte autoByte_2 = data [7];
						data [7] = data [16];
						data [16] = autoByte_2;

						data [0] = (byte)((data [0] ^ 230));

					}
				}
			}
		}

	
	}
}
