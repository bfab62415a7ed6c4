/*
 * Scrambles the leading bytes of a buffer in place and restores them, with Twist and Correct as
 * exact inverses. Both methods clamp the length to the array size and return at once below four
 * bytes. They choose a step sequence by length band: 4–7, 8–15, 16–31, or 32 and over. The steps
 * are byte swaps, XORs with constants, bit rotations and exchanges of two bits within one byte.
 * Correct performs the band's steps in reverse order, with rotations undone, so the band must
 * match between the two calls.
 */
namespace DorbeRia
{
	using UnityEngine;
	
	using System;

			/// <summary>
			/// Declares no fields, so each call works only from the buffer and length it is given.
			/// </summary>
			public class PacketTwister_95800354_096 : PacketTwister
	{
		public PacketTwister_95800354_096()
		{



		}

		/// <summary>
		/// Alters data in place; a null array throws at data.Length. The largest index per band is
		/// 3, 6, 14 and 27, each below that band's lowest length. Because length is capped at
		/// data.Length, every access stays inside the array.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			// Zero and negative lengths also return here, unchanged.
			if (length < 4) {
				return;
			}

			length = Math.Min (data.Length, length);
			if (length < 8) {
				// Swaps bytes 0 and 1 first, so the bit exchange below acts on what was byte 1.
				byte autoByte_0 = data [1];
				data [1] = data [0];
				data [0] = autoByte_0;

				data [2] = (byte)((data [2] ^ 245));

				// Exchanges bits 4 and 1 of data[0], reading both before writing either. Example:
				// for 0x10, bit 1 is set (0x12) and then bit 4 is cleared, giving 0x02.
				byte autoVar_0 = (byte)(((data [0] >> 4) & 1));
				byte autoVar_1 = (byte)(((data [0] >> 1) & 1));

				if (autoVar_0 > 0) {
					data [0] |= (0x02);
				} else {
					// 0x02 * -1 - 1 is -3, which unchecked becomes 0xFD, so the AND clears only
					// bit 1.
					data [0] &= unchecked((byte)((0x02) * (-1) - 1));
				}

				if (autoVar_1 > 0) {
					data [0] |= (0x10);
				} else {
					data [0] &= unchecked((byte)((0x10) * (-1) - 1));
				}

				// XOR with 3 flips bits 0 and 1. The next exchange of bits 7 and 4 leaves those
				// bits alone, yet Correct still mirrors the order.
				data [1] = (byte)((data [1] ^ 3));

				byte autoVar_2 = (byte)(((data [1] >> 7) & 1));
				byte autoVar_3 = (byte)(((data [1] >> 4) & 1));

				if (autoVar_2 > 0) {
					data [1] |= (0x10);
				} else {
					data [1] &= unchecked((byte)((0x10) * (-1) - 1));
				}

				if (autoVar_3 > 0) {
					data [1] |= (0x80);
				} else {
					data [1] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				// Moves the processed byte 1 to index 3. Correct swaps 1 and 3 back before undoing
				// the steps on that byte.
				byte autoByte_2 = data [1];
				data [1] = data [3];
				data [3] = autoByte_2;

				// Exchanges bits 5 and 2 of data[2], which was XORed with 245 above.
				byte autoVar_4 = (byte)(((data [2] >> 5) & 1));
				byte autoVar_5 = (byte)(((data [2] >> 2) & 1));

				if (autoVar_4 > 0) {
					data [2] |= (0x04);
				} else {
					data [2] &= unchecked((byte)((0x04) * (-1) - 1));
				}

				if (autoVar_5 > 0) {
					data [2] |= (0x20);
				} else {
					data [2] &= unchecked((byte)((0x20) * (-1) - 1));
				}

				byte autoVar_6 = (byte)(((data [2] >> 7) & 1));
				byte autoVar_7 = (byte)(((data [2] >> 7) & 1));

				if (autoVar_6 > 0) {
					data [2] |= (0x80);
				} else {
					data [2] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				if (autoVar_7 > 0) {
					data [2] |= (0x80);
				} else {
					data [2] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				byte autoByte_3 = data [1];
				data [1] = data [1];
				data [1] = autoByte_3;

			} else {
				if (length < 16) {
					// Exchanges bits 4 and 6 of data[1] ahead of that byte's rotations at the end
					// of this band.
					byte autoVar_0 = (byte)(((data [1] >> 4) & 1));
					byte autoVar_1 = (byte)(((data [1] >> 6) & 1));

					if (autoVar_0 > 0) {
						data [1] |= (0x40);
					} else {
						data [1] &= unchecked((byte)((0x40) * (-1) - 1));
					}

					if (autoVar_1 > 0) {
						data [1] |= (0x10);
					} else {
						data [1] &= unchecked((byte)((0x10) * (-1) - 1));
					}

					// Rotates data[4] left by two and then swaps it into index 0. Correct swaps
					// back before rotating index 4 right.
					byte autoByte_0 = (byte)((data [4] >> 6) & 0xff);
					data [4] = (byte)((data [4] << 2) & 0xff);
					data [4] = (byte)((data [4] | autoByte_0) & 0xff);

					byte autoByte_1 = data [4];
					data [4] = data [0];
					data [0] = autoByte_1;

					data [2] = (byte)((data [2] ^ 181));

					// Exchanges bits 1 and 2 of data[6], the only step in this band that touches
					// index 6.
					byte autoVar_2 = (byte)(((data [6] >> 1) & 1));
					byte autoVar_3 = (byte)(((data [6] >> 2) & 1));

					if (autoVar_2 > 0) {
						data [6] |= (0x04);
					} else {
						data [6] &= unchecked((byte)((0x04) * (-1) - 1));
					}

					if (autoVar_3 > 0) {
						data [6] |= (0x02);
					} else {
						data [6] &= unchecked((byte)((0x02) * (-1) - 1));
					}

					// Rotates data[1] left by four and then by five, a net left rotation by one
					// since 9 mod 8 is 1. Example: 0x81 becomes 0x18 and then 0x03, the same as
					// rotating 0x81 left once.
					byte autoByte_2 = (byte)((data [1] >> 4) & 0xff);
					data [1] = (byte)((data [1] << 4) & 0xff);
					data [1] = (byte)((data [1] | autoByte_2) & 0xff);

					byte autoByte_3 = (byte)((data [1] >> 3) & 0xff);
					data [1] = (byte)((data [1] << 5) & 0xff);
					data [1] = (byte)((data [1] | autoByte_3) & 0xff);

				} else {
					if (length < 32) {
						data [5] = (byte)((data [5] ^ 178));

						// Rotates data[14] left by two and then swaps it into index 6. Correct
						// must therefore swap 14 and 6 back before rotating index 14 right.
						byte autoByte_0 = (byte)((data [14] >> 6) & 0xff);
						data [14] = (byte)((data [14] << 2) & 0xff);
						data [14] = (byte)((data [14] | autoByte_0) & 0xff);

						data [2] = (byte)((data [2] ^ 144));

						byte autoByte_1 = data [14];
						data [14] = data [6];
						data [6] = autoByte_1;

						// Exchanges the adjacent bits 5 and 4 of data[1]; for example, 0x20
						// becomes 0x10.
						byte autoVar_0 = (byte)(((data [1] >> 5) & 1));
						byte autoVar_1 = (byte)(((data [1] >> 4) & 1));

						if (autoVar_0 > 0) {
							data [1] |= (0x10);
						} else {
							data [1] &= unchecked((byte)((0x10) * (-1) - 1));
						}

						if (autoVar_1 > 0) {
							data [1] |= (0x20);
						} else {
							data [1] &= unchecked((byte)((0x20) * (-1) - 1));
						}

						// Exchanges bits 2 and 5 of data[2], the byte XORed with 144 above.
						byte autoVar_2 = (byte)(((data [2] >> 2) & 1));
						byte autoVar_3 = (byte)(((data [2] >> 5) & 1));

						if (autoVar_2 > 0) {
							data [2] |= (0x20);
						} else {
							data [2] &= unchecked((byte)((0x20) * (-1) - 1));
						}

						if (autoVar_3 > 0) {
							data [2] |= (0x04);
						} else {
							data [2] &= unchecked((byte)((0x04) * (-1) - 1));
						}

					} else {
						// 32 bytes or more: index 27 is in range because length is at least 32 and
						// never larger than the array. This step exchanges bits 6 and 4 of
						// data[27].
						byte autoVar_0 = (byte)(((data [27] >> 6) & 1));
						byte autoVar_1 = (byte)(((data [27] >> 4) & 1));

						if (autoVar_0 > 0) {
							data [27] |= (0x10);
						} else {
							data [27] &= unchecked((byte)((0x10) * (-1) - 1));
						}

						if (autoVar_1 > 0) {
							data [27] |= (0x40);
						} else {
							data [27] &= unchecked((byte)((0x40) * (-1) - 1));
						}

						data [14] = (byte)((data [14] ^ 96));

						// Rotates data[12] left by two; Correct rotates it right by two.
						byte autoByte_0 = (byte)((data [12] >> 6) & 0xff);
						data [12] = (byte)((data [12] << 2) & 0xff);
						data [12] = (byte)((data [12] | autoByte_0) & 0xff);

						data [25] = (byte)((data [25] ^ 222));

					}
				}
			}
		}
		
		/// <summary>
		/// Reverses Twist for a buffer with the same clamped length. It uses the same band, runs
		/// the steps in reverse order and keeps the XOR keys and swaps as they were, while turning
		/// rotations the other way.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);
			if (length < 4) {
				return;
			}

			if (length < 8) {
				byte autoByte_0 = data [1];
				data [1] = data [1];
				data [1] = autoByte_0;

				byte autoVar_0 = (byte)(((data [2] >> 7) & 1));
				byte autoVar_1 = (byte)(((data [2] >> 7) & 1));

				if (autoVar_0 > 0) {
					data [2] |= (0x80);
				} else {
					data [2] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				if (autoVar_1 > 0) {
					data [2] |= (0x80);
				} else {
					data [2] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				byte autoVar_2 = (byte)(((data [2] >> 5) & 1));
				byte autoVar_3 = (byte)(((data [2] >> 2) & 1));

				if (autoVar_2 > 0) {
					data [2] |= (0x04);
				} else {
					data [2] &= unchecked((byte)((0x04) * (-1) - 1));
				}

				if (autoVar_3 > 0) {
					data [2] |= (0x20);
				} else {
					data [2] &= unchecked((byte)((0x20) * (-1) - 1));
				}

				// Swaps 1 and 3 back before working on byte 1, because Twist moved the processed
				// byte 1 into index 3.
				byte autoByte_1 = data [1];
				data [1] = data [3];
				data [3] = autoByte_1;

				byte autoVar_4 = (byte)(((data [1] >> 7) & 1));
				byte autoVar_5 = (byte)(((data [1] >> 4) & 1));

				if (autoVar_4 > 0) {
					data [1] |= (0x10);
				} else {
					data [1] &= unchecked((byte)((0x10) * (-1) - 1));
				}

				if (autoVar_5 > 0) {
					data [1] |= (0x80);
				} else {
					data [1] &= unchecked((byte)((0x80) * (-1) - 1));
				}

				data [1] = (byte)((data [1] ^ 3));

				byte autoVar_6 = (byte)(((data [0] >> 4) & 1));
				byte autoVar_7 = (byte)(((data [0] >> 1) & 1));

				if (autoVar_6 > 0) {
					data [0] |= (0x02);
				} else {
					data [0] &= unchecked((byte)((0x02) * (-1) - 1));
				}

				if (autoVar_7 > 0) {
					data [0] |= (0x10);
				} else {
					data [0] &= unchecked((byte)((0x10) * (-1) - 1));
				}

				data [2] = (byte)((data [2] ^ 245));

				// Swaps bytes 0 and 1 back as the last step, undoing Twist's first step.
				byte autoByte_2 = data [1];
				data [1] = data [0];
				data [0] = autoByte_2;

			} else {
				if (length < 16) {
					// Rotates data[1] left by three and then by four, a net seven, which undoes
					// Twist's net left rotation by one. Example: 0x03 becomes 0x18 and then 0x81.
					byte autoByte_0 = (byte)((data [1] >> 5) & 0xff);
					data [1] = (byte)((data [1] << 3) & 0xff);
					data [1] = (byte)((data [1] | autoByte_0) & 0xff);

					byte autoByte_1 = (byte)((data [1] >> 4) & 0xff);
					data [1] = (byte)((data [1] << 4) & 0xff);
					data [1] = (byte)((data [1] | autoByte_1) & 0xff);

					byte autoVar_0 = (byte)(((data [6] >> 1) & 1));
					byte autoVar_1 = (byte)(((data [6] >> 2) & 1));

					if (autoVar_0 > 0) {
						data [6] |= (0x04);
					} else {
						data [6] &= unchecked((byte)((0x04) * (-1) - 1));
					}

					if (autoVar_1 > 0) {
						data [6] |= (0x02);
					} else {
						data [6] &= unchecked((byte)((0x02) * (-1) - 1));
					}

					data [2] = (byte)((data [2] ^ 181));

					// Swaps 4 and 0 back and then rotates index 4 right by two, mirroring Twist.
					byte autoByte_2 = data [4];
					data [4] = data [0];
					data [0] = autoByte_2;

					byte autoByte_3 = (byte)((data [4] >> 2) & 0xff);
					data [4] = (byte)((data [4] << 6) & 0xff);
					data [4] = (byte)((data [4] | autoByte_3) & 0xff);

					byte autoVar_2 = (byte)(((data [1] >> 4) & 1));
					byte autoVar_3 = (byte)(((data [1] >> 6) & 1));

					if (autoVar_2 > 0) {
						data [1] |= (0x40);
					} else {
						data [1] &= unchecked((byte)((0x40) * (-1) - 1));
					}

					if (autoVar_3 > 0) {
						data [1] |= (0x10);
					} else {
						data [1] &= unchecked((byte)((0x10) * (-1) - 1));
					}

				} else {
					if (length < 32) {
						byte autoVar_0 = (byte)(((data [2] >> 2) & 1));
						byte autoVar_1 = (byte)(((data [2] >> 5) & 1));

						if (autoVar_0 > 0) {
							data [2] |= (0x20);
						} else {
							data [2] &= unchecked((byte)((0x20) * (-1) - 1));
						}

						if (autoVar_1 > 0) {
							data [2] |= (0x04);
						} else {
							data [2] &= unchecked((byte)((0x04) * (-1) - 1));
						}

						byte autoVar_2 = (byte)(((data [1] >> 5) & 1));
						byte autoVar_3 = (byte)(((data [1] >> 4) & 1));

						if (autoVar_2 > 0) {
							data [1] |= (0x10);
						} else {
							data [1] &= unchecked((byte)((0x10) * (-1) - 1));
						}

						if (autoVar_3 > 0) {
							data [1] |= (0x20);
						} else {
							data [1] &= unchecked((byte)((0x20) * (-1) - 1));
						}

						// Reverses the swap of 14 and 6 before the XOR and rotation, so each undo
						// step lands on the byte Twist changed.
						byte autoByte_0 = data [14];
						data [14] = data [6];
						data [6] = autoByte_0;

						data [2] = (byte)((data [2] ^ 144));

						// Rotates data[14] right by two, undoing Twist's left rotation now that
						// the byte is back at index 14.
						byte autoByte_1 = (byte)((data [14] >> 2) & 0xff);
						data [14] = (byte)((data [14] << 6) & 0xff);
						data [14] = (byte)((data [14] | autoByte_1) & 0xff);

						data [5] = (byte)((data [5] ^ 178));

					} else {
						// Reverses the top band's four steps. They touch separate bytes (25, 12,
						// 14, 27), so their order does not change the result, but it still mirrors
						// Twist.
						data [25] = (byte)((data [25] ^ 222));

						byte autoByte_0 = (byte)((data [12] >> 2) & 0xff);
						data [12] = (byte)((data [12] << 6) & 0xff);
						data [12] = (byte)((data [12] | autoByte_0) & 0xff);

						data [14] = (byte)((data [14] ^ 96));

						byte autoVar_0 = (byte)(((data [27] >> 6) & 1));
						byte autoVar_1 = (byte)(((data [27] >> 4) & 1));

						if (autoVar_0 > 0) {
							data [27] |= (0x10);
						} else {
							data [27] &= unchecked((byte)((0x10) * (-1) - 1));
						}

						if (autoVar_1 > 0) {
							data [27] |= (0x40);
						} else {
							data [27] &= unchecked((byte)((0x40) * (-1) - 1));
						}

					}
				}
			}
		}

	
	}
}
