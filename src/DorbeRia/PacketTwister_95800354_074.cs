/*
 * Permutes and scrambles a byte buffer in place, with Correct as the exact inverse of Twist. The
 * clamped length picks one of four branches (4–7, 8–15, 16–31, 32 or more), and shorter buffers
 * are skipped. Each branch mixes XORs with constants, rotations of one byte, swaps of whole bytes
 * and swaps of two bits inside a byte. Because byte swaps move values between indices, a later
 * step often works on a byte an earlier swap brought in. Correct lists the same steps in reverse
 * with rotations turned the other way, so each inverse sees the byte its forward step produced.
 */
namespace DorbeRia
{
	public class PacketTwister_95800354_074 : PacketTwister
	{
		/// <summary>
		/// For a 40-byte buffer only indices 4, 5, 11, 13 and 23 can change; the rest of data is
		/// left alone.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamps length to data.Length before choosing a branch. Correct clamps the same way, so
			// the caller must keep the two lengths consistent.
			length = System.Math.Min(data.Length, length);
			// Lengths under 4, including negative ones, change nothing.
			bool flag = length < 4;
			if (!flag)
			{
				length = System.Math.Min(data.Length, length);
				bool flag2 = length < 8;
				if (flag2)
				{
					// Net effect: old data[2], XORed with 225, ends at 0; old data[0] ends at 3
					// after its bit swaps and XOR 121; old data[3], XORed with 248, ends at 2.
					data[2] ^= 225;
					// Rotates data[1] right by one: 0x01 becomes 0x80.
					byte b = (byte)((int)data[1] >> 1 & 255);
					data[1] = (byte)((int)data[1] << 7 & 255);
					data[1] = (byte)((int)data[1] | (int)b & 255);
					byte b2 = data[3];
					data[3] = data[0];
					data[0] = b2;
					// Swaps bits 6 and 2 of data[3], which now holds the old data[0]: 0x40 becomes
					// 0x04.
					byte b3 = (byte)((int)data[3] >> 6 & 1);
					byte b4 = (byte)((int)data[3] >> 2 & 1);
					bool flag3 = b3 > 0;
					if (flag3)
					{
						data[3] |= 4;
					}
					else
					{
						data[3] &= unchecked((byte)-5);
					}
					bool flag4 = b4 > 0;
					if (flag4)
					{
						data[3] |= 64;
					}
					else
					{
						data[3] &= unchecked((byte)-65);
					}
					// Then swaps bits 5 and 1; the two pairs share no bit, so their order does not
					// change the result.
					byte b5 = (byte)((int)data[3] >> 5 & 1);
					byte b6 = (byte)((int)data[3] >> 1 & 1);
					bool flag5 = b5 > 0;
					if (flag5)
					{
						data[3] |= 2;
					}
					else
					{
						data[3] &= unchecked((byte)-3);
					}
					bool flag6 = b6 > 0;
					if (flag6)
					{
						data[3] |= 32;
					}
					else
					{
						data[3] &= unchecked((byte)-33);
					}
					data[0] ^= 248;
					data[3] ^= 121;
					byte b7 = data[2];
					data[2] = data[0];
					data[0] = b7;
				}
				else
				{
					bool flag7 = length < 16;
					if (flag7)
					{
						// After this swap and the next, old data[3] sits at 0, old data[0] at 7
						// and old data[7] at 3.
						byte b8 = data[0];
						data[0] = data[3];
						data[3] = b8;
						byte b9 = data[3];
						data[3] = data[7];
						data[7] = b9;
						byte b10 = data[4];
						data[4] = data[6];
						data[6] = b10;
						byte b11 = data[7];
						data[7] = data[7];
						data[7] = b11;
						// Swaps bits 7 and 4 of data[4], which holds the old data[6].
						byte b12 = (byte)((int)data[4] >> 7 & 1);
						byte b13 = (byte)((int)data[4] >> 4 & 1);
						bool flag8 = b12 > 0;
						if (flag8)
						{
							data[4] |= 16;
						}
						else
						{
							data[4] &= unchecked((byte)-17);
						}
						bool flag9 = b13 > 0;
						if (flag9)
						{
							data[4] |= 128;
						}
						else
						{
							data[4] &= unchecked((byte)-129);
						}
						// Swaps bits 3 and 1 of data[0], the old data[3]: 0x08 becomes 0x02.
						byte b14 = (byte)((int)data[0] >> 3 & 1);
						byte b15 = (byte)((int)data[0] >> 1 & 1);
						bool flag10 = b14 > 0;
						if (flag10)
						{
							data[0] |= 2;
						}
						else
						{
							data[0] &= unchecked((byte)-3);
						}
						bool flag11 = b15 > 0;
						if (flag11)
						{
							data[0] |= 8;
						}
						else
						{
							data[0] &= unchecked((byte)-9);
						}
						// Returns old data[0] to index 0 and puts the bit-swapped old data[3] at
						// 7.
						byte b16 = data[0];
						data[0] = data[7];
						data[7] = b16;
						// Leaves the bit-swapped old data[6] at 5, old data[5] at 4 and old
						// data[4] at 6.
						byte b17 = data[5];
						data[5] = data[4];
						data[4] = b17;
					}
					else
					{
						bool flag12 = length < 32;
						if (flag12)
						{
							// data[8] is XORed with 44 and 78, a net XOR of 98, before it moves to
							// index 12.
							data[8] ^= 44;
							data[2] ^= 61;
							data[8] ^= 78;
							byte b18 = data[8];
							data[8] = data[12];
							data[12] = b18;
							byte b19 = (byte)((int)data[6] >> 6 & 255);
							data[6] = (byte)((int)data[6] << 2 & 255);
							data[6] = (byte)((int)data[6] | (int)b19 & 255);
							// The old data[12], brought to 8 by the previous swap, moves to 0, and
							// old data[0] moves to 8.
							byte b20 = data[8];
							data[8] = data[0];
							data[0] = b20;
						}
						else
						{
							// Rotates data[5] left by one: 0x80 becomes 0x01.
							byte b21 = (byte)((int)data[5] >> 7 & 255);
							data[5] = (byte)((int)data[5] << 1 & 255);
							data[5] = (byte)((int)data[5] | (int)b21 & 255);
							// Swaps bits 4 and 2 of data[13]; the next pair swaps bits 6 and 5 of
							// data[4].
							byte b22 = (byte)((int)data[13] >> 4 & 1);
							byte b23 = (byte)((int)data[13] >> 2 & 1);
							bool flag13 = b22 > 0;
							if (flag13)
							{
								data[13] |= 4;
							}
							else
							{
								data[13] &= unchecked((byte)-5);
							}
							bool flag14 = b23 > 0;
							if (flag14)
							{
								data[13] |= 16;
							}
							else
							{
								data[13] &= unchecked((byte)-17);
							}
							byte b24 = (byte)((int)data[4] >> 6 & 1);
							byte b25 = (byte)((int)data[4] >> 5 & 1);
							bool flag15 = b24 > 0;
							if (flag15)
							{
								data[4] |= 32;
							}
							else
							{
								data[4] &= unchecked((byte)-33);
							}
							bool flag16 = b25 > 0;
							if (flag16)
							{
								data[4] |= 64;
							}
							else
							{
								data[4] &= unchecked((byte)-65);
							}
							// Rotates data[11] right by two.
							byte b26 = (byte)((int)data[11] >> 2 & 255);
							data[11] = (byte)((int)data[11] << 6 & 255);
							data[11] = (byte)((int)data[11] | (int)b26 & 255);
							// Moves the bit-swapped data[13] to 23, so Correct must swap it back
							// before undoing those bits.
							byte b27 = data[23];
							data[23] = data[13];
							data[13] = b27;
						}
					}
				}
			}
		}

		/// <summary>
		/// Undoes Twist step by step in reverse order. It clamps length to data.Length, as
		/// Twist does.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = System.Math.Min(data.Length, length);
			bool flag = length < 4;
			if (!flag)
			{
				bool flag2 = length < 8;
				if (flag2)
				{
					// Undoes the final swap first, then the XORs, so the bit swaps below act on
					// data[3] with its XOR removed.
					byte b = data[2];
					data[2] = data[0];
					data[0] = b;
					data[3] ^= 121;
					data[0] ^= 248;
					// Bit pairs are undone in reverse: 5 and 1 first, then 6 and 2.
					byte b2 = (byte)((int)data[3] >> 5 & 1);
					byte b3 = (byte)((int)data[3] >> 1 & 1);
					bool flag3 = b2 > 0;
					if (flag3)
					{
						data[3] |= 2;
					}
					else
					{
						data[3] &= unchecked((byte)-3);
					}
					bool flag4 = b3 > 0;
					if (flag4)
					{
						data[3] |= 32;
					}
					else
					{
						data[3] &= unchecked((byte)-33);
					}
					byte b4 = (byte)((int)data[3] >> 6 & 1);
					byte b5 = (byte)((int)data[3] >> 2 & 1);
					bool flag5 = b4 > 0;
					if (flag5)
					{
						data[3] |= 4;
					}
					else
					{
						data[3] &= unchecked((byte)-5);
					}
					bool flag6 = b5 > 0;
					if (flag6)
					{
						data[3] |= 64;
					}
					else
					{
						data[3] &= unchecked((byte)-65);
					}
					// Puts old data[0] and data[3] back before rotating data[1] left by one and
					// removing the 225 XOR.
					byte b6 = data[3];
					data[3] = data[0];
					data[0] = b6;
					byte b7 = (byte)((int)data[1] >> 7 & 255);
					data[1] = (byte)((int)data[1] << 1 & 255);
					data[1] = (byte)((int)data[1] | (int)b7 & 255);
					data[2] ^= 225;
				}
				else
				{
					bool flag7 = length < 16;
					if (flag7)
					{
						// Swaps are unwound from last to first, and the bit swaps in between run
						// while indices 0 and 4 hold the same bytes Twist changed.
						byte b8 = data[5];
						data[5] = data[4];
						data[4] = b8;
						byte b9 = data[0];
						data[0] = data[7];
						data[7] = b9;
						byte b10 = (byte)((int)data[0] >> 3 & 1);
						byte b11 = (byte)((int)data[0] >> 1 & 1);
						bool flag8 = b10 > 0;
						if (flag8)
						{
							data[0] |= 2;
						}
						else
						{
							data[0] &= unchecked((byte)-3);
						}
						bool flag9 = b11 > 0;
						if (flag9)
						{
							data[0] |= 8;
						}
						else
						{
							data[0] &= unchecked((byte)-9);
						}
						byte b12 = (byte)((int)data[4] >> 7 & 1);
						byte b13 = (byte)((int)data[4] >> 4 & 1);
						bool flag10 = b12 > 0;
						if (flag10)
						{
							data[4] |= 16;
						}
						else
						{
							data[4] &= unchecked((byte)-17);
						}
						bool flag11 = b13 > 0;
						if (flag11)
						{
							data[4] |= 128;
						}
						else
						{
							data[4] &= unchecked((byte)-129);
						}
						byte b14 = data[7];
						data[7] = data[7];
						data[7] = b14;
						byte b15 = data[4];
						data[4] = data[6];
						data[6] = b15;
						byte b16 = data[3];
						data[3] = data[7];
						data[7] = b16;
						byte b17 = data[0];
						data[0] = data[3];
						data[3] = b17;
					}
					else
					{
						bool flag12 = length < 32;
						if (flag12)
						{
							// Swap 0 and 8, rotate data[6] right by two, swap 8 and 12, then
							// remove the XORs: the exact reverse of Twist.
							byte b18 = data[8];
							data[8] = data[0];
							data[0] = b18;
							byte b19 = (byte)((int)data[6] >> 2 & 255);
							data[6] = (byte)((int)data[6] << 6 & 255);
							data[6] = (byte)((int)data[6] | (int)b19 & 255);
							byte b20 = data[8];
							data[8] = data[12];
							data[12] = b20;
							data[8] ^= 78;
							data[2] ^= 61;
							data[8] ^= 44;
						}
						else
						{
							byte b21 = data[23];
							data[23] = data[13];
							data[13] = b21;
							byte b22 = (byte)((int)data[11] >> 6 & 255);
							data[11] = (byte)((int)data[11] << 2 & 255);
							data[11] = (byte)((int)data[11] | (int)b22 & 255);
							byte b23 = (byte)((int)data[4] >> 6 & 1);
							byte b24 = (byte)((int)data[4] >> 5 & 1);
							bool flag13 = b23 > 0;
							if (flag13)
							{
								data[4] |= 32;
							}
							else
							{
								data[4] &= unchecked((byte)-33);
							}
							bool flag14 = b24 > 0;
							if (flag14)
							{
								data[4] |= 64;
							}
							else
							{
								data[4] &= unchecked((byte)-65);
							}
							byte b25 = (byte)((int)data[13] >> 4 & 1);
							byte b26 = (byte)((int)data[13] >> 2 & 1);
							bool flag15 = b25 > 0;
							if (flag15)
							{
								data[13] |= 4;
							}
							else
							{
								data[13] &= unchecked((byte)-5);
							}
							bool flag16 = b26 > 0;
							if (flag16)
							{
								data[13] |= 16;
							}
							else
							{
								data[13] &= unchecked((byte)-17);
							}
							// Rotates data[5] right by one, undoing the left rotation last: 0x01
							// returns to 0x80.
							byte b27 = (byte)((int)data[5] >> 1 & 255);
							data[5] = (byte)((int)data[5] << 7 & 255);
							data[5] = (byte)((int)data[5] | (int)b27 & 255);
						}
					}
				}
			}
		}
	}
}
