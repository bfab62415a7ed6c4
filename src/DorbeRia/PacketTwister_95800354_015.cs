/*
 * Scrambles a packet buffer in place (Twist) and restores it (Correct), both overriding
 * PacketTwister. Each method caps length at data.Length, does nothing below 4 bytes, and picks one
 * of four fixed step sequences for 4–7, 8–15, 16–31 and 32-plus bytes. The steps are byte swaps,
 * XOR with constants, 8-bit rotations and exchanges of two bits inside one byte. Correct replays
 * the chosen branch backwards, rotating each byte the other way, so it only undoes Twist when it
 * gets the same length. Only fixed indices below 32 are touched, so bytes from index 32 on pass
 * through unchanged.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields of its own; each call works only on the buffer passed in.
	/// </summary>
	public class PacketTwister_95800354_015
		: PacketTwister
	{
		public PacketTwister_95800354_015()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// Capping at data.Length keeps the fixed indices below inside the array when length
			// overstates it; a negative length falls under 4 and returns.
			length = Math.Min(data.Length, length);

			if (length < 4)
			{
				return;
			}

			length = Math.Min(data.Length, length);

			// The thresholds ensure every index a branch uses exists: at most 3 here, 7 for 8–15,
			// 15 for 16–31 and 31 for 32 and up.
			if (length < 8)
			{
				byte char130 = data[0];
				data[0] = data[2];
				data[2] = char130;
				byte char131 = data[2];
				data[2] = data[0];
				data[0] = char131;
				// Rotates data[2] right by one, so 0x01 becomes 0x80; the & 0xFF drops bits
				// shifted past bit 7 of the int result.
				byte byte132 = (byte)((data[2] >> 1) & 0xFF);
				data[2] = (byte)((data[2] << 7) & 0xFF);
				data[2] = (byte)((data[2] | byte132) & 0xFF);
				// Both bits are read before either is written, so the two ifs swap bits 4 and 6 of
				// data[3] (0x10 becomes 0x40); unchecked((byte)-65) is 0xBF and clears bit 6, -17
				// is 0xEF and clears bit 4.
				byte byte133 = (byte)((data[3] >> 4) & 0x1);
				byte byte134 = (byte)((data[3] >> 6) & 0x1);

				if (byte133 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}

				if (byte134 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}

				// Rotates data[3] right by 3 (0x08 becomes 0x01); with the second such rotation
				// after the XOR, data[3] is rotated right by 6 in all before it is swapped into
				// data[0].
				byte byte135 = (byte)((data[3] >> 3) & 0xFF);
				data[3] = (byte)((data[3] << 5) & 0xFF);
				data[3] = (byte)((data[3] | byte135) & 0xFF);
				// XOR with 204 is undone by the same XOR; Correct applies it after rotating
				// data[1] back, keeping the reverse order.
				data[1] = (byte)(data[1] ^ 204);
				byte byte136 = (byte)((data[3] >> 3) & 0xFF);
				data[3] = (byte)((data[3] << 5) & 0xFF);
				data[3] = (byte)((data[3] | byte136) & 0xFF);
				byte char137 = data[3];
				data[3] = data[0];
				data[0] = char137;
				// Swaps bits 3 and 6 of data[2]; -9 is 0xF7 and clears bit 3.
				byte byte138 = (byte)((data[2] >> 3) & 0x1);
				byte byte139 = (byte)((data[2] >> 6) & 0x1);

				if (byte138 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}

				if (byte139 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}

				// Rotates data[1] right by 3 after its XOR, so Correct must rotate it left first.
				byte byte140 = (byte)((data[1] >> 3) & 0xFF);
				data[1] = (byte)((data[1] << 5) & 0xFF);
				data[1] = (byte)((data[1] | byte140) & 0xFF);
			}
			else
			{
				if (length < 16)
				{
					// Rotates data[3] left by 2, so 0x40 becomes 0x01.
					byte byte141 = (byte)((data[3] >> 6) & 0xFF);
					data[3] = (byte)((data[3] << 2) & 0xFF);
					data[3] = (byte)((data[3] | byte141) & 0xFF);
					// With the later swap of 7 and 2, the old data[2] ends in data[6], the old
					// data[6] in data[7] and the old data[7] in data[2]; the bit swap on data[7]
					// and the XOR on data[6] act on these moved bytes.
					byte char142 = data[6];
					data[6] = data[2];
					data[2] = char142;
					// Swaps bits 2 and 4 of data[5]; a later exchange swaps bits 6 and 2, so
					// Correct must undo that later one first.
					byte byte143 = (byte)((data[5] >> 2) & 0x1);
					byte byte144 = (byte)((data[5] >> 4) & 0x1);

					if (byte143 > 0)
					{
						data[5] |= 16;
					}
					else
					{
						data[5] &= unchecked((byte)-17);
					}

					if (byte144 > 0)
					{
						data[5] |= 4;
					}
					else
					{
						data[5] &= unchecked((byte)-5);
					}

					byte char145 = data[7];
					data[7] = data[2];
					data[2] = char145;
					// Swaps bits 1 and 7 of data[7]; -129 is 0x7F and clears bit 7, -3 is 0xFD and
					// clears bit 1.
					byte byte146 = (byte)((data[7] >> 1) & 0x1);
					byte byte147 = (byte)((data[7] >> 7) & 0x1);

					if (byte146 > 0)
					{
						data[7] |= 128;
					}
					else
					{
						data[7] &= unchecked((byte)-129);
					}

					if (byte147 > 0)
					{
						data[7] |= 2;
					}
					else
					{
						data[7] &= unchecked((byte)-3);
					}

					byte byte148 = (byte)((data[5] >> 6) & 0x1);
					byte byte149 = (byte)((data[5] >> 2) & 0x1);

					if (byte148 > 0)
					{
						data[5] |= 4;
					}
					else
					{
						data[5] &= unchecked((byte)-5);
					}

					if (byte149 > 0)
					{
						data[5] |= 64;
					}
					else
					{
						data[5] &= unchecked((byte)-65);
					}

					byte char150 = data[3];
					data[3] = data[0];
					data[0] = char150;
					data[6] = (byte)(data[6] ^ 202);
				}
				else if (length < 32)
				{
					// Rotates data[4] left by 1 (0x80 becomes 0x01) before moving it to index 15,
					// the highest index this branch may use.
					byte byte145 = (byte)((data[4] >> 7) & 0xFF);
					data[4] = (byte)((data[4] << 1) & 0xFF);
					data[4] = (byte)((data[4] | byte145) & 0xFF);
					byte char146 = data[15];
					data[15] = data[4];
					data[4] = char146;
					// Shifting by 4 each way exchanges the two nibbles of data[5], e.g. 0xA5
					// becomes 0x5A, so this step is its own inverse.
					byte byte147 = (byte)((data[5] >> 4) & 0xFF);
					data[5] = (byte)((data[5] << 4) & 0xFF);
					data[5] = (byte)((data[5] | byte147) & 0xFF);
					byte char148 = data[11];
					data[11] = data[0];
					data[0] = char148;
					data[6] = (byte)(data[6] ^ 151);
				}
				else
				{
					// Indices up to 31 are valid here because length is at least 32.
					data[19] = (byte)(data[19] ^ 212);
					byte byte149 = (byte)((data[31] >> 3) & 0xFF);
					data[31] = (byte)((data[31] << 5) & 0xFF);
					data[31] = (byte)((data[31] | byte149) & 0xFF);
					// Swaps bits 2 and 5 of data[27]; -33 is 0xDF and clears bit 5.
					byte byte150 = (byte)((data[27] >> 2) & 0x1);
					byte byte151 = (byte)((data[27] >> 5) & 0x1);

					if (byte150 > 0)
					{
						data[27] |= 32;
					}
					else
					{
						data[27] &= unchecked((byte)-33);
					}

					if (byte151 > 0)
					{
						data[27] |= 4;
					}
					else
					{
						data[27] &= unchecked((byte)-5);
					}

					data[15] = (byte)(data[15] ^ 184);
					byte byte152 = (byte)((data[22] >> 2) & 0x1);
					byte byte153 = (byte)((data[22] >> 7) & 0x1);

					if (byte152 > 0)
					{
						data[22] |= 128;
					}
					else
					{
						data[22] &= unchecked((byte)-129);
					}

					if (byte153 > 0)
					{
						data[22] |= 4;
					}
					else
					{
						data[22] &= unchecked((byte)-5);
					}

					byte byte154 = (byte)((data[23] >> 4) & 0xFF);
					data[23] = (byte)((data[23] << 4) & 0xFF);
					data[23] = (byte)((data[23] | byte154) & 0xFF);
					byte byte155 = (byte)((data[30] >> 6) & 0xFF);
					data[30] = (byte)((data[30] << 2) & 0xFF);
					data[30] = (byte)((data[30] | byte155) & 0xFF);
					// Bits 1 and 2 of data[25] are swapped before it is rotated left by 3, so
					// Correct rotates it right by 3 first and then repeats the bit swap.
					byte byte156 = (byte)((data[25] >> 1) & 0x1);
					byte byte157 = (byte)((data[25] >> 2) & 0x1);

					if (byte156 > 0)
					{
						data[25] |= 4;
					}
					else
					{
						data[25] &= unchecked((byte)-5);
					}

					if (byte157 > 0)
					{
						data[25] |= 2;
					}
					else
					{
						data[25] &= unchecked((byte)-3);
					}

					byte byte158 = (byte)((data[25] >> 5) & 0xFF);
					data[25] = (byte)((data[25] << 3) & 0xFF);
					data[25] = (byte)((data[25] | byte158) & 0xFF);
					// Rotates data[5] right by 1.
					byte byte159 = (byte)((data[5] >> 1) & 0xFF);
					data[5] = (byte)((data[5] << 7) & 0xFF);
					data[5] = (byte)((data[5] | byte159) & 0xFF);
					byte char160 = data[13];
					data[13] = data[11];
					data[11] = char160;
					data[14] = (byte)(data[14] ^ 64);
				}
			}
		}

		/// <summary>
		/// Like Twist, this method caps length at data.Length.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			// Same thresholds as Twist, so a call with the same length lands in the matching
			// branch; another length runs a different branch's steps and does not undo the Twist.
			if (length >= 4)
			{
				if (length < 8)
				{
					// Rotates data[1] left by 3 (shift left 3, right 5) to undo Twist's last step
					// before the XOR with 204 is removed below.
					byte byte36 = (byte)((data[1] >> 5) & 0xFF);
					data[1] = (byte)((data[1] << 3) & 0xFF);
					data[1] = (byte)((data[1] | byte36) & 0xFF);
					byte byte37 = (byte)((data[2] >> 3) & 0x1);
					byte byte38 = (byte)((data[2] >> 6) & 0x1);

					if (byte37 > 0)
					{
						data[2] |= 64;
					}
					else
					{
						data[2] &= unchecked((byte)-65);
					}

					if (byte38 > 0)
					{
						data[2] |= 8;
					}
					else
					{
						data[2] &= unchecked((byte)-9);
					}

					// Swapping data[3] and data[0] first brings back the byte Twist rotated, so
					// the two left rotations that follow act on it at index 3.
					byte char39 = data[3];
					data[3] = data[0];
					data[0] = char39;
					byte byte40 = (byte)((data[3] >> 5) & 0xFF);
					data[3] = (byte)((data[3] << 3) & 0xFF);
					data[3] = (byte)((data[3] | byte40) & 0xFF);
					data[1] = (byte)(data[1] ^ 204);
					byte byte41 = (byte)((data[3] >> 5) & 0xFF);
					data[3] = (byte)((data[3] << 3) & 0xFF);
					data[3] = (byte)((data[3] | byte41) & 0xFF);
					// Bits 4 and 6 are swapped only after both rotations are reversed, so they are
					// the same bit positions Twist exchanged.
					byte byte42 = (byte)((data[3] >> 4) & 0x1);
					byte byte43 = (byte)((data[3] >> 6) & 0x1);

					if (byte42 > 0)
					{
						data[3] |= 64;
					}
					else
					{
						data[3] &= unchecked((byte)-65);
					}

					if (byte43 > 0)
					{
						data[3] |= 16;
					}
					else
					{
						data[3] &= unchecked((byte)-17);
					}

					// Rotating data[2] left by 1 undoes Twist's right rotation by 1.
					byte byte44 = (byte)((data[2] >> 7) & 0xFF);
					data[2] = (byte)((data[2] << 1) & 0xFF);
					data[2] = (byte)((data[2] | byte44) & 0xFF);
					byte char45 = (byte)data[2];
					data[2] = data[0];
					data[0] = char45;
					byte char46 = (byte)data[0];
					data[0] = data[2];
					data[2] = char46;
				}
				else
				{
					if (length < 16)
					{
						// The XOR on data[6] and the 3-with-0 swap come first because Twist
						// applied them last.
						data[6] = (byte)(data[6] ^ 202);
						byte char36 = (byte)data[3];
						data[3] = data[0];
						data[0] = char36;
						byte byte37 = (byte)((data[5] >> 6) & 0x1);
						byte byte38 = (byte)((data[5] >> 2) & 0x1);

						if (byte37 > 0)
						{
							data[5] |= 4;
						}
						else
						{
							data[5] &= unchecked((byte)-5);
						}

						if (byte38 > 0)
						{
							data[5] |= 64;
						}
						else
						{
							data[5] &= unchecked((byte)-65);
						}

						byte byte39 = (byte)((data[7] >> 1) & 0x1);
						byte byte40 = (byte)((data[7] >> 7) & 0x1);

						if (byte39 > 0)
						{
							data[7] |= 128;
						}
						else
						{
							data[7] &= unchecked((byte)-129);
						}

						if (byte40 > 0)
						{
							data[7] |= 2;
						}
						else
						{
							data[7] &= unchecked((byte)-3);
						}

						// Undoing the moves in reverse, 7 with 2 and then 6 with 2, returns each
						// byte to its starting index.
						byte char41 = data[7];
						data[7] = data[2];
						data[2] = char41;
						byte byte42 = (byte)((data[5] >> 2) & 0x1);
						byte byte43 = (byte)((data[5] >> 4) & 0x1);

						if (byte42 > 0)
						{
							data[5] |= 16;
						}
						else
						{
							data[5] &= unchecked((byte)-17);
						}

						if (byte43 > 0)
						{
							data[5] |= 4;
						}
						else
						{
							data[5] &= unchecked((byte)-5);
						}

						byte char44 = data[6];
						data[6] = data[2];
						data[2] = char44;
						// Right rotation by 2 undoes the left rotation Twist began with.
						byte byte45 = (byte)((data[3] >> 2) & 0xFF);
						data[3] = (byte)((data[3] << 6) & 0xFF);
						data[3] = (byte)((data[3] | byte45) & 0xFF);
					}
					else
					{
						if (length < 32)
						{
							// Reverses Twist's five steps for 16–31 bytes, starting with the XOR
							// on data[6].
							data[6] = (byte)(data[6] ^ 151);
							byte char36 = (byte)data[11];
							data[11] = data[0];
							data[0] = char36;
							byte byte37 = (byte)((data[5] >> 4) & 0xFF);
							data[5] = (byte)((data[5] << 4) & 0xFF);
							data[5] = (byte)((data[5] | byte37) & 0xFF);
							byte char38 = data[15];
							data[15] = data[4];
							data[4] = char38;
							// Rotating right by 1 after the byte returns from index 15 undoes
							// Twist's first step on data[4].
							byte byte39 = (byte)((data[4] >> 1) & 0xFF);
							data[4] = (byte)((data[4] << 7) & 0xFF);
							data[4] = (byte)((data[4] | byte39) & 0xFF);
						}
						else
						{
							// Reverses the twelve steps of Twist's 32-and-up branch in opposite
							// order, ending with the XOR on data[19].
							data[14] = (byte)(data[14] ^ 64);
							byte char36 = (byte)data[13];
							data[13] = data[11];
							data[11] = char36;
							byte byte37 = (byte)((data[5] >> 7) & 0xFF);
							data[5] = (byte)((data[5] << 1) & 0xFF);
							data[5] = (byte)((data[5] | byte37) & 0xFF);
							// Right rotation by 3 comes before the bit swap because Twist swapped
							// bits 1 and 2 before rotating left by 3.
							byte byte38 = (byte)((data[25] >> 3) & 0xFF);
							data[25] = (byte)((data[25] << 5) & 0xFF);
							data[25] = (byte)((data[25] | byte38) & 0xFF);
							byte byte39 = (byte)((data[25] >> 1) & 0x1);
							byte byte40 = (byte)((data[25] >> 2) & 0x1);

							if (byte39 > 0)
							{
								data[25] |= 4;
							}
							else
							{
								data[25] &= unchecked((byte)-5);
							}

							if (byte40 > 0)
							{
								data[25] |= 2;
							}
							else
							{
								data[25] &= unchecked((byte)-3);
							}

							byte byte41 = (byte)((data[30] >> 2) & 0xFF);
							data[30] = (byte)((data[30] << 6) & 0xFF);
							data[30] = (byte)((data[30] | byte41) & 0xFF);
							byte byte42 = (byte)((data[23] >> 4) & 0xFF);
							data[23] = (byte)((data[23] << 4) & 0xFF);
							data[23] = (byte)((data[23] | byte42) & 0xFF);
							byte byte43 = (byte)((data[22] >> 2) & 0x1);
							byte byte44 = (byte)((data[22] >> 7) & 0x1);

							if (byte43 > 0)
							{
								data[22] |= 128;
							}
							else
							{
								data[22] &= unchecked((byte)-129);
							}

							if (byte44 > 0)
							{
								data[22] |= 4;
							}
							else
							{
								data[22] &= unchecked((byte)-5);
							}

							data[15] = (byte)(data[15] ^ 184);
							byte byte45 = (byte)((data[27] >> 2) & 0x1);
							byte byte46 = (byte)((data[27] >> 5) & 0x1);

							if (byte45 > 0)
							{
								data[27] |= 32;
							}
							else
							{
								data[27] &= unchecked((byte)-33);
							}

							if (byte46 > 0)
							{
								data[27] |= 4;
							}
							else
							{
								data[27] &= unchecked((byte)-5);
							}

							byte byte47 = (byte)((data[31] >> 5) & 0xFF);
							data[31] = (byte)((data[31] << 3) & 0xFF);
							data[31] = (byte)((data[31] | byte47) & 0xFF);
							data[19] = (byte)(data[19] ^ 212);
						}
					}
				}
			}
		}
	}
}
