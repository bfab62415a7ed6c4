/*
 * Scrambles (Twist) and restores (Correct) a packet buffer in place, overriding PacketTwister.
 * Both methods cap length at data.Length, return without change below 4 bytes, and choose one of
 * four step sequences for 4–7, 8–15, 16–31 and 32-plus bytes. Steps are byte swaps, XOR with
 * constants, 8-bit rotations and exchanges of two bits within one byte. Correct runs the chosen
 * branch's steps backwards with reversed rotations, so the caller must pass the same length to
 * both. The highest index used is 23, so bytes from index 24 on never change.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_016
		: PacketTwister
	{
		public PacketTwister_95800354_016()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// A negative or small length returns here before any index is read.
			length = Math.Min(data.Length, length);

			if (length < 4)
			{
				return;
			}

			length = Math.Min(data.Length, length);

			if (length < 8)
			{
				// Rotates data[0] and then data[1] left by 2 each, e.g. 0xC1 becomes 0x07.
				byte byte59 = (byte)((data[0] >> 6) & 0xFF);
				data[0] = (byte)((data[0] << 2) & 0xFF);
				data[0] = (byte)((data[0] | byte59) & 0xFF);
				byte byte60 = (byte)((data[1] >> 6) & 0xFF);
				data[1] = (byte)((data[1] << 2) & 0xFF);
				data[1] = (byte)((data[1] | byte60) & 0xFF);
				// Tracing the swaps and XOR: the byte that started in data[0] ends, XORed with
				// 171, in data[1]; the old data[2] moves to data[0] and the old data[1] to
				// data[2].
				byte char61 = data[1];
				data[1] = data[2];
				data[2] = char61;
				byte char62 = data[3];
				data[3] = data[3];
				data[3] = char62;
				data[0] = (byte)(data[0] ^ 171);
				byte char63 = data[1];
				data[1] = data[0];
				data[0] = char63;
				byte byte64 = (byte)((data[0] >> 3) & 0x1);
				byte byte65 = (byte)((data[0] >> 3) & 0x1);

				if (byte64 > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}

				if (byte65 > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
			}
			else
			{
				if (length < 16)
				{
					// After both swaps the old data[0] sits in data[5], the old data[5] in data[3]
					// and the old data[3] in data[0].
					byte char59 = data[3];
					data[3] = data[0];
					data[0] = char59;
					// Swaps bits 4 and 3 of data[1]; -9 is 0xF7 and clears bit 3, -17 is 0xEF and
					// clears bit 4.
					byte byte60 = (byte)((data[1] >> 4) & 0x1);
					byte byte61 = (byte)((data[1] >> 3) & 0x1);

					if (byte60 > 0)
					{
						data[1] |= 8;
					}
					else
					{
						data[1] &= unchecked((byte)-9);
					}

					if (byte61 > 0)
					{
						data[1] |= 16;
					}
					else
					{
						data[1] &= unchecked((byte)-17);
					}

					byte char62 = data[3];
					data[3] = data[5];
					data[5] = char62;
					// Swaps bits 5 and 1 of data[6], then rotates it left by 1, so Correct rotates
					// right before swapping back.
					byte byte63 = (byte)((data[6] >> 5) & 0x1);
					byte byte64 = (byte)((data[6] >> 1) & 0x1);

					if (byte63 > 0)
					{
						data[6] |= 2;
					}
					else
					{
						data[6] &= unchecked((byte)-3);
					}

					if (byte64 > 0)
					{
						data[6] |= 32;
					}
					else
					{
						data[6] &= unchecked((byte)-33);
					}

					byte byte65 = (byte)((data[6] >> 7) & 0xFF);
					data[6] = (byte)((data[6] << 1) & 0xFF);
					data[6] = (byte)((data[6] | byte65) & 0xFF);
					// data[1] is XORed and then rotated left by 2, so Correct rotates right before
					// removing the XOR.
					data[1] = (byte)(data[1] ^ 194);
					data[3] = (byte)(data[3] ^ 69);
					byte byte66 = (byte)((data[1] >> 6) & 0xFF);
					data[1] = (byte)((data[1] << 2) & 0xFF);
					data[1] = (byte)((data[1] | byte66) & 0xFF);
					byte byte67 = (byte)((data[4] >> 2) & 0xFF);
					data[4] = (byte)((data[4] << 6) & 0xFF);
					data[4] = (byte)((data[4] | byte67) & 0xFF);
					byte byte68 = (byte)((data[4] >> 6) & 0xFF);
					data[4] = (byte)((data[4] << 2) & 0xFF);
					data[4] = (byte)((data[4] | byte68) & 0xFF);
					data[2] = (byte)(data[2] ^ 161);
					// Puts into data[1] the byte that started in data[0] and sends the XORed,
					// rotated data[1] to index 5.
					byte char69 = data[5];
					data[5] = data[1];
					data[1] = char69;
					// Swaps bits 5 and 2 of data[4]; -5 is 0xFB and clears bit 2, -33 is 0xDF and
					// clears bit 5.
					byte byte70 = (byte)((data[4] >> 5) & 0x1);
					byte byte71 = (byte)((data[4] >> 2) & 0x1);

					if (byte70 > 0)
					{
						data[4] |= 4;
					}
					else
					{
						data[4] &= unchecked((byte)-5);
					}

					if (byte71 > 0)
					{
						data[4] |= 32;
					}
					else
					{
						data[4] &= unchecked((byte)-33);
					}
				}
				else
				{
					if (length < 32)
					{
						// Rotates data[12] right by 3, e.g. 0x08 becomes 0x01.
						byte byte59 = (byte)((data[12] >> 3) & 0xFF);
						data[12] = (byte)((data[12] << 5) & 0xFF);
						data[12] = (byte)((data[12] | byte59) & 0xFF);
						// data[13] is XORed with 254, rotated left by 3 and then has bits 5 and 7
						// swapped; Correct undoes these three in reverse.
						data[13] = (byte)(data[13] ^ 254);
						byte byte60 = (byte)((data[9] >> 5) & 0x1);
						byte byte61 = (byte)((data[9] >> 1) & 0x1);

						if (byte60 > 0)
						{
							data[9] |= 2;
						}
						else
						{
							data[9] &= unchecked((byte)-3);
						}

						if (byte61 > 0)
						{
							data[9] |= 32;
						}
						else
						{
							data[9] &= unchecked((byte)-33);
						}

						byte byte62 = (byte)((data[13] >> 5) & 0xFF);
						data[13] = (byte)((data[13] << 3) & 0xFF);
						data[13] = (byte)((data[13] | byte62) & 0xFF);
						byte byte63 = (byte)((data[13] >> 5) & 0x1);
						byte byte64 = (byte)((data[13] >> 7) & 0x1);

						if (byte63 > 0)
						{
							data[13] |= 128;
						}
						else
						{
							data[13] &= unchecked((byte)-129);
						}

						if (byte64 > 0)
						{
							data[13] |= 32;
						}
						else
						{
							data[13] &= unchecked((byte)-33);
						}
					}
					else
					{
						// For 32 bytes and more only indices 7, 8, 18, 20 and 23 change.
						byte byte59 = (byte)((data[8] >> 7) & 0xFF);
						data[8] = (byte)((data[8] << 1) & 0xFF);
						data[8] = (byte)((data[8] | byte59) & 0xFF);
						data[18] = (byte)(data[18] ^ 198);
						byte orgByte = data[7];
						data[7] = data[20];
						data[20] = orgByte;
						byte byte60 = (byte)((data[23] >> 3) & 0xFF);
						data[23] = (byte)((data[23] << 5) & 0xFF);
						data[23] = (byte)((data[23] | byte60) & 0xFF);
					}
				}
			}
		}

		/// <summary>
		/// Applies the steps of Twist in reverse order with inverse rotations. Like Twist,
		/// it caps length at data.Length.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			// Same thresholds as Twist; the length must equal the one given to Twist so the
			// matching branch runs.
			if (length >= 4)
			{
				if (length < 8)
				{
					byte byte58 = (byte)((data[0] >> 3) & 0x1);
					byte byte59 = (byte)((data[0] >> 3) & 0x1);

					if (byte58 > 0)
					{
						data[0] |= 8;
					}
					else
					{
						data[0] &= unchecked((byte)-9);
					}

					if (byte59 > 0)
					{
						data[0] |= 8;
					}
					else
					{
						data[0] &= unchecked((byte)-9);
					}

					// Swapping 1 with 0 before the XOR brings the XORed byte back to data[0],
					// where XOR with 171 restores it.
					byte orgByte = data[1];
					data[1] = data[0];
					data[0] = orgByte;
					data[0] = (byte)(data[0] ^ 171);
					byte char60 = data[3];
					data[3] = data[3];
					data[3] = char60;
					byte char61 = data[1];
					data[1] = data[2];
					data[2] = char61;
					// Right rotations by 2 (shift right 2, left 6) undo the left rotations of
					// data[1] and data[0].
					byte byte62 = (byte)((data[1] >> 2) & 0xFF);
					data[1] = (byte)((data[1] << 6) & 0xFF);
					data[1] = (byte)((data[1] | byte62) & 0xFF);
					byte byte63 = (byte)((data[0] >> 2) & 0xFF);
					data[0] = (byte)((data[0] << 6) & 0xFF);
					data[0] = (byte)((data[0] | byte63) & 0xFF);
				}
				else
				{
					if (length < 16)
					{
						// Starts with the bit exchange on data[4] because it was Twist's last
						// step.
						byte byte58 = (byte)((data[4] >> 5) & 0x1);
						byte byte59 = (byte)((data[4] >> 2) & 0x1);

						if (byte58 > 0)
						{
							data[4] |= 4;
						}
						else
						{
							data[4] &= unchecked((byte)-5);
						}

						if (byte59 > 0)
						{
							data[4] |= 32;
						}
						else
						{
							data[4] &= unchecked((byte)-33);
						}

						byte char60 = data[5];
						data[5] = data[1];
						data[1] = char60;
						data[2] = (byte)(data[2] ^ 161);
						byte byte61 = (byte)((data[4] >> 2) & 0xFF);
						data[4] = (byte)((data[4] << 6) & 0xFF);
						data[4] = (byte)((data[4] | byte61) & 0xFF);
						byte byte62 = (byte)((data[4] >> 6) & 0xFF);
						data[4] = (byte)((data[4] << 2) & 0xFF);
						data[4] = (byte)((data[4] | byte62) & 0xFF);
						// data[1] is rotated right by 2 before the XOR with 194 is removed, the
						// reverse of Twist's XOR-then-rotate.
						byte byte63 = (byte)((data[1] >> 2) & 0xFF);
						data[1] = (byte)((data[1] << 6) & 0xFF);
						data[1] = (byte)((data[1] | byte63) & 0xFF);
						data[3] = (byte)(data[3] ^ 69);
						data[1] = (byte)(data[1] ^ 194);
						// Rotates data[6] right by 1 before its bits 5 and 1 are swapped back.
						byte byte64 = (byte)((data[6] >> 1) & 0xFF);
						data[6] = (byte)((data[6] << 7) & 0xFF);
						data[6] = (byte)((data[6] | byte64) & 0xFF);
						byte byte65 = (byte)((data[6] >> 5) & 0x1);
						byte byte66 = (byte)((data[6] >> 1) & 0x1);

						if (byte65 > 0)
						{
							data[6] |= 2;
						}
						else
						{
							data[6] &= unchecked((byte)-3);
						}

						if (byte66 > 0)
						{
							data[6] |= 32;
						}
						else
						{
							data[6] &= unchecked((byte)-33);
						}

						// Undoing the index-3 moves in reverse, 3 with 5 and then 3 with 0, puts
						// the old data[0] back at index 0.
						byte orgByte = data[3];
						data[3] = data[5];
						data[5] = orgByte;
						byte byte67 = (byte)((data[1] >> 4) & 0x1);
						byte byte68 = (byte)((data[1] >> 3) & 0x1);

						if (byte67 > 0)
						{
							data[1] |= 8;
						}
						else
						{
							data[1] &= unchecked((byte)-9);
						}

						if (byte68 > 0)
						{
							data[1] |= 16;
						}
						else
						{
							data[1] &= unchecked((byte)-17);
						}

						byte byte69 = (byte)data[3];
						data[3] = data[0];
						data[0] = byte69;
					}
					else
					{
						if (length < 32)
						{
							// Bits 5 and 7 of data[13] are swapped back first, then it is rotated
							// right by 3, and only then is the XOR with 254 removed.
							byte byte58 = (byte)((data[13] >> 5) & 0x1);
							byte byte59 = (byte)((data[13] >> 7) & 0x1);

							if (byte58 > 0)
							{
								data[13] |= 128;
							}
							else
							{
								data[13] &= unchecked((byte)-129);
							}

							if (byte59 > 0)
							{
								data[13] |= 32;
							}
							else
							{
								data[13] &= unchecked((byte)-33);
							}

							byte byte60 = (byte)((data[13] >> 3) & 0xFF);
							data[13] = (byte)((data[13] << 5) & 0xFF);
							data[13] = (byte)((data[13] | byte60) & 0xFF);
							byte byte61 = (byte)((data[9] >> 5) & 0x1);
							byte byte62 = (byte)((data[9] >> 1) & 0x1);

							if (byte61 > 0)
							{
								data[9] |= 2;
							}
							else
							{
								data[9] &= unchecked((byte)-3);
							}

							if (byte62 > 0)
							{
								data[9] |= 32;
							}
							else
							{
								data[9] &= unchecked((byte)-33);
							}

							data[13] = (byte)(data[13] ^ 254);
							byte byte63 = (byte)((data[12] >> 5) & 0xFF);
							data[12] = (byte)((data[12] << 3) & 0xFF);
							data[12] = (byte)((data[12] | byte63) & 0xFF);
						}
						else
						{
							// Rotates data[23] left by 3, undoing Twist's last step; the branch
							// ends by rotating data[8] right by 1.
							byte byte58 = (byte)((data[23] >> 5) & 0xFF);
							data[23] = (byte)((data[23] << 3) & 0xFF);
							data[23] = (byte)((data[23] | byte58) & 0xFF);
							byte orgByte = data[7];
							data[7] = data[20];
							data[20] = orgByte;
							data[18] = (byte)(data[18] ^ 198);
							byte byte59 = (byte)((data[8] >> 1) & 0xFF);
							data[8] = (byte)((data[8] << 7) & 0xFF);
							data[8] = (byte)((data[8] | byte59) & 0xFF);
						}
					}
				}
			}
		}
	}
}
