/*
 * Scrambles and restores a byte buffer in place with four length-selected recipes: lengths 4–7,
 * 8–15, 16–31 and 32 or more each get a fixed sequence of XORs, bit rotations, byte swaps and
 * single-bit swaps, and anything shorter is left unchanged. Correct walks the same recipe
 * backwards with each step inverted, so Twist then Correct with the same length restores the
 * original bytes. The two methods share no fields; the length passed to both is the only link, and
 * a different length would pick a different recipe. No recipe touches an index at or beyond its
 * branch's lower bound, so the clamp to data.Length keeps every write in range.
 */
namespace DorbeRia
{
	public class PacketTwister_95800354_073 : PacketTwister
	{
		/// <summary>
		/// Works on data in place; for a length of 20, only indices 4, 5, 6, 12, 13 and 14 can
		/// change.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = System.Math.Min(data.Length, length);
			// Lengths under 4, and negative ones, leave data unchanged.
			bool flag = length < 4;
			if (!flag)
			{
				length = System.Math.Min(data.Length, length);
				bool flag2 = length < 8;
				if (flag2)
				{
					// XOR with 50 then 15 equals one XOR with 61.
					data[2] ^= 50;
					data[2] ^= 15;
					// Rotates data[0] right by one: 0x01 becomes 0x80, 0x02 becomes 0x01.
					byte b = (byte)((int)data[0] >> 1 & 255);
					data[0] = (byte)((int)data[0] << 7 & 255);
					data[0] = (byte)((int)data[0] | (int)b & 255);
					// The XOR comes after the rotation, so Correct must XOR before rotating back.
					data[0] ^= 61;
					// Swaps bits 3 and 7 of data[2], reading both before writing: 0x08 becomes
					// 0x80.
					byte b2 = (byte)((int)data[2] >> 3 & 1);
					byte b3 = (byte)((int)data[2] >> 7 & 1);
					bool flag3 = b2 > 0;
					if (flag3)
					{
						data[2] |= 128;
					}
					else
					{
						data[2] &= unchecked((byte)-129);
					}
					bool flag4 = b3 > 0;
					if (flag4)
					{
						data[2] |= 8;
					}
					else
					{
						data[2] &= unchecked((byte)-9);
					}
					// Rotates data[3] left by two: 0xC0 becomes 0x03.
					byte b4 = (byte)((int)data[3] >> 6 & 255);
					data[3] = (byte)((int)data[3] << 2 & 255);
					data[3] = (byte)((int)data[3] | (int)b4 & 255);
					// Nibble swap of data[2], which is its own inverse.
					byte b5 = (byte)((int)data[2] >> 4 & 255);
					data[2] = (byte)((int)data[2] << 4 & 255);
					data[2] = (byte)((int)data[2] | (int)b5 & 255);
					// Moves the rotated and XORed byte from index 0 to index 3, and the rotated
					// data[3] to index 0.
					byte b6 = data[3];
					data[3] = data[0];
					data[0] = b6;
					byte b7 = data[0];
					data[0] = data[0];
					data[0] = b7;
				}
				else
				{
					bool flag5 = length < 16;
					if (flag5)
					{
						// Swaps bits 1 and 6 of data[5]; 0x02 becomes 0x40.
						byte b8 = (byte)((int)data[5] >> 1 & 1);
						byte b9 = (byte)((int)data[5] >> 6 & 1);
						bool flag6 = b8 > 0;
						if (flag6)
						{
							data[5] |= 64;
						}
						else
						{
							data[5] &= unchecked((byte)-65);
						}
						bool flag7 = b9 > 0;
						if (flag7)
						{
							data[5] |= 2;
						}
						else
						{
							data[5] &= unchecked((byte)-3);
						}
						byte b10 = (byte)((int)data[2] >> 1 & 1);
						byte b11 = (byte)((int)data[2] >> 1 & 1);
						bool flag8 = b10 > 0;
						if (flag8)
						{
							data[2] |= 2;
						}
						else
						{
							data[2] &= unchecked((byte)-3);
						}
						bool flag9 = b11 > 0;
						if (flag9)
						{
							data[2] |= 2;
						}
						else
						{
							data[2] &= unchecked((byte)-3);
						}
						byte b12 = (byte)((int)data[5] >> 7 & 1);
						byte b13 = (byte)((int)data[5] >> 7 & 1);
						bool flag10 = b12 > 0;
						if (flag10)
						{
							data[5] |= 128;
						}
						else
						{
							data[5] &= unchecked((byte)-129);
						}
						bool flag11 = b13 > 0;
						if (flag11)
						{
							data[5] |= 128;
						}
						else
						{
							data[5] &= unchecked((byte)-129);
						}
						// Rotates data[5] right by two after its bit swaps, so Correct rotates
						// first and swaps bits last.
						byte b14 = (byte)((int)data[5] >> 2 & 255);
						data[5] = (byte)((int)data[5] << 6 & 255);
						data[5] = (byte)((int)data[5] | (int)b14 & 255);
					}
					else
					{
						bool flag12 = length < 32;
						if (flag12)
						{
							// The three swaps form a cycle: bytes a, b and c at indices 4, 12 and
							// 14 end with a at 12, b at 14 and c at 4.
							byte b15 = data[12];
							data[12] = data[4];
							data[4] = b15;
							byte b16 = data[13];
							data[13] = data[6];
							data[6] = b16;
							byte b17 = data[4];
							data[4] = data[14];
							data[14] = b17;
							// data[5] is not touched by the swaps, so this XOR does not depend on
							// their order.
							data[5] ^= 206;
						}
						else
						{
							data[29] ^= 13;
							// Rotates data[8] left by one: 0x80 becomes 0x01.
							byte b18 = (byte)((int)data[8] >> 7 & 255);
							data[8] = (byte)((int)data[8] << 1 & 255);
							data[8] = (byte)((int)data[8] | (int)b18 & 255);
							// Swaps bits 7 and 2 of data[21]; the later pairs swap bits 3 and 6 of
							// data[24] and bits 2 and 6 of data[5].
							byte b19 = (byte)((int)data[21] >> 7 & 1);
							byte b20 = (byte)((int)data[21] >> 2 & 1);
							bool flag13 = b19 > 0;
							if (flag13)
							{
								data[21] |= 4;
							}
							else
							{
								data[21] &= unchecked((byte)-5);
							}
							bool flag14 = b20 > 0;
							if (flag14)
							{
								data[21] |= 128;
							}
							else
							{
								data[21] &= unchecked((byte)-129);
							}
							byte b21 = (byte)((int)data[24] >> 3 & 1);
							byte b22 = (byte)((int)data[24] >> 6 & 1);
							bool flag15 = b21 > 0;
							if (flag15)
							{
								data[24] |= 64;
							}
							else
							{
								data[24] &= unchecked((byte)-65);
							}
							bool flag16 = b22 > 0;
							if (flag16)
							{
								data[24] |= 8;
							}
							else
							{
								data[24] &= unchecked((byte)-9);
							}
							byte b23 = (byte)((int)data[5] >> 2 & 1);
							byte b24 = (byte)((int)data[5] >> 6 & 1);
							bool flag17 = b23 > 0;
							if (flag17)
							{
								data[5] |= 64;
							}
							else
							{
								data[5] &= unchecked((byte)-65);
							}
							bool flag18 = b24 > 0;
							if (flag18)
							{
								data[5] |= 4;
							}
							else
							{
								data[5] &= unchecked((byte)-5);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs Twist's steps backwards, inverting each one. The length is clamped to data, as
		/// in Twist.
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
					byte b = data[0];
					data[0] = data[0];
					data[0] = b;
					// Reverses Twist's swap of indices 0 and 3 before any rotation, so each
					// rotation is undone on the byte it was applied to.
					byte b2 = data[3];
					data[3] = data[0];
					data[0] = b2;
					byte b3 = (byte)((int)data[2] >> 4 & 255);
					data[2] = (byte)((int)data[2] << 4 & 255);
					data[2] = (byte)((int)data[2] | (int)b3 & 255);
					// Rotates data[3] right by two, undoing Twist's left rotation: 0x03 returns to
					// 0xC0.
					byte b4 = (byte)((int)data[3] >> 2 & 255);
					data[3] = (byte)((int)data[3] << 6 & 255);
					data[3] = (byte)((int)data[3] | (int)b4 & 255);
					byte b5 = (byte)((int)data[2] >> 3 & 1);
					byte b6 = (byte)((int)data[2] >> 7 & 1);
					bool flag3 = b5 > 0;
					if (flag3)
					{
						data[2] |= 128;
					}
					else
					{
						data[2] &= unchecked((byte)-129);
					}
					bool flag4 = b6 > 0;
					if (flag4)
					{
						data[2] |= 8;
					}
					else
					{
						data[2] &= unchecked((byte)-9);
					}
					// XOR first, then rotate left by one, the mirror of Twist's rotate-then-XOR.
					data[0] ^= 61;
					byte b7 = (byte)((int)data[0] >> 7 & 255);
					data[0] = (byte)((int)data[0] << 1 & 255);
					data[0] = (byte)((int)data[0] | (int)b7 & 255);
					data[2] ^= 15;
					data[2] ^= 50;
				}
				else
				{
					bool flag5 = length < 16;
					if (flag5)
					{
						// Undoes the last Twist step first: data[5] rotates left by two.
						byte b8 = (byte)((int)data[5] >> 6 & 255);
						data[5] = (byte)((int)data[5] << 2 & 255);
						data[5] = (byte)((int)data[5] | (int)b8 & 255);
						byte b9 = (byte)((int)data[5] >> 7 & 1);
						byte b10 = (byte)((int)data[5] >> 7 & 1);
						bool flag6 = b9 > 0;
						if (flag6)
						{
							data[5] |= 128;
						}
						else
						{
							data[5] &= unchecked((byte)-129);
						}
						bool flag7 = b10 > 0;
						if (flag7)
						{
							data[5] |= 128;
						}
						else
						{
							data[5] &= unchecked((byte)-129);
						}
						byte b11 = (byte)((int)data[2] >> 1 & 1);
						byte b12 = (byte)((int)data[2] >> 1 & 1);
						bool flag8 = b11 > 0;
						if (flag8)
						{
							data[2] |= 2;
						}
						else
						{
							data[2] &= unchecked((byte)-3);
						}
						bool flag9 = b12 > 0;
						if (flag9)
						{
							data[2] |= 2;
						}
						else
						{
							data[2] &= unchecked((byte)-3);
						}
						// The bit 1 and 6 swap of data[5] is undone last, as Twist did it first.
						byte b13 = (byte)((int)data[5] >> 1 & 1);
						byte b14 = (byte)((int)data[5] >> 6 & 1);
						bool flag10 = b13 > 0;
						if (flag10)
						{
							data[5] |= 64;
						}
						else
						{
							data[5] &= unchecked((byte)-65);
						}
						bool flag11 = b14 > 0;
						if (flag11)
						{
							data[5] |= 2;
						}
						else
						{
							data[5] &= unchecked((byte)-3);
						}
					}
					else
					{
						bool flag12 = length < 32;
						if (flag12)
						{
							// Running the swaps in reverse order turns the cycle back, so a, b and
							// c return to indices 4, 12 and 14.
							data[5] ^= 206;
							byte b15 = data[4];
							data[4] = data[14];
							data[14] = b15;
							byte b16 = data[13];
							data[13] = data[6];
							data[6] = b16;
							byte b17 = data[12];
							data[12] = data[4];
							data[4] = b17;
						}
						else
						{
							// Each bit-pair swap is its own inverse; they run in reverse of
							// Twist's order.
							byte b18 = (byte)((int)data[5] >> 2 & 1);
							byte b19 = (byte)((int)data[5] >> 6 & 1);
							bool flag13 = b18 > 0;
							if (flag13)
							{
								data[5] |= 64;
							}
							else
							{
								data[5] &= unchecked((byte)-65);
							}
							bool flag14 = b19 > 0;
							if (flag14)
							{
								data[5] |= 4;
							}
							else
							{
								data[5] &= unchecked((byte)-5);
							}
							byte b20 = (byte)((int)data[24] >> 3 & 1);
							byte b21 = (byte)((int)data[24] >> 6 & 1);
							bool flag15 = b20 > 0;
							if (flag15)
							{
								data[24] |= 64;
							}
							else
							{
								data[24] &= unchecked((byte)-65);
							}
							bool flag16 = b21 > 0;
							if (flag16)
							{
								data[24] |= 8;
							}
							else
							{
								data[24] &= unchecked((byte)-9);
							}
							byte b22 = (byte)((int)data[21] >> 7 & 1);
							byte b23 = (byte)((int)data[21] >> 2 & 1);
							bool flag17 = b22 > 0;
							if (flag17)
							{
								data[21] |= 4;
							}
							else
							{
								data[21] &= unchecked((byte)-5);
							}
							bool flag18 = b23 > 0;
							if (flag18)
							{
								data[21] |= 128;
							}
							else
							{
								data[21] &= unchecked((byte)-129);
							}
							// Rotates data[8] right by one, so 0x01 returns to 0x80.
							byte b24 = (byte)((int)data[8] >> 1 & 255);
							data[8] = (byte)((int)data[8] << 7 & 255);
							data[8] = (byte)((int)data[8] | (int)b24 & 255);
							data[29] ^= 13;
						}
					}
				}
			}
		}
	}
}
