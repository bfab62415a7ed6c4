/*
 * Scrambles a byte buffer in place and restores it. Twist uses the clamped length to pick one of
 * four fixed recipes built from byte swaps, XORs with constants, bit rotations and swaps of two
 * bits inside one byte, and Correct runs the matching recipe backwards with each step inverted, so
 * Twist then Correct with the same length leaves the buffer as it was. The class holds no fields;
 * the length given to both calls is their only link. Each recipe names only indices below its
 * branch's lower bound (3, 7, 12 and 28 are the highest), so no write can pass the clamped length.
 */
namespace DorbeRia
{
	public class PacketTwister_95800354_072 : PacketTwister
	{
		/// <summary>
		/// Changes data in place; bytes the chosen branch does not name keep their values, so a
		/// 100-byte buffer can change only at indices 0, 4, 5, 16, 19 and 28. A null data throws on
		/// data.Length before anything is written.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamps to the array size, so an oversized length cannot select a branch whose fixed
			// indices exceed the buffer. Correct clamps the same way.
			length = System.Math.Min(data.Length, length);
			// Lengths 0 to 3, including any negative length, match no branch and leave data
			// untouched.
			bool flag = length < 4;
			if (!flag)
			{
				length = System.Math.Min(data.Length, length);
				// The remaining ranges are 4–7, 8–15, 16–31 and 32 or more; the length only
				// chooses the branch and is never used as an index.
				bool flag2 = length < 8;
				if (flag2)
				{
					byte b = data[2];
					data[2] = data[1];
					data[1] = b;
					// Rotates data[3] right by two, moving the low two bits to the top: 0x03
					// becomes 0xC0.
					byte b2 = (byte)((int)data[3] >> 2 & 255);
					data[3] = (byte)((int)data[3] << 6 & 255);
					data[3] = (byte)((int)data[3] | (int)b2 & 255);
					// Rotates data[0] left by two: 0x81 becomes 0x06.
					byte b3 = (byte)((int)data[0] >> 6 & 255);
					data[0] = (byte)((int)data[0] << 2 & 255);
					data[0] = (byte)((int)data[0] | (int)b3 & 255);
				}
				else
				{
					bool flag3 = length < 16;
					if (flag3)
					{
						data[1] ^= 250;
						data[6] ^= 19;
						byte b4 = data[0];
						data[0] = data[4];
						data[4] = b4;
						// Rotating by four swaps the nibbles, 0xAB to 0xBA, and is its own
						// inverse.
						byte b5 = (byte)((int)data[7] >> 4 & 255);
						data[7] = (byte)((int)data[7] << 4 & 255);
						data[7] = (byte)((int)data[7] | (int)b5 & 255);
						byte b6 = data[2];
						data[2] = data[1];
						data[1] = b6;
						// The byte moved from index 4 to 0 goes on to 7, and the nibble-swapped
						// old data[7] lands at 0.
						byte b7 = data[7];
						data[7] = data[0];
						data[0] = b7;
					}
					else
					{
						bool flag4 = length < 32;
						if (flag4)
						{
							data[1] ^= 28;
							byte b8 = data[4];
							data[4] = data[11];
							data[11] = b8;
							data[8] ^= 200;
							// Swaps bits 1 and 7 of data[0]: both are read before either is
							// written, so 0x02 becomes 0x80. The masks from -129 and -3 are 0x7F
							// and 0xFD, each clearing one bit.
							byte b9 = (byte)((int)data[0] >> 1 & 1);
							byte b10 = (byte)((int)data[0] >> 7 & 1);
							bool flag5 = b9 > 0;
							if (flag5)
							{
								data[0] |= 128;
							}
							else
							{
								data[0] &= unchecked((byte)-129);
							}
							bool flag6 = b10 > 0;
							if (flag6)
							{
								data[0] |= 2;
							}
							else
							{
								data[0] &= unchecked((byte)-3);
							}
							data[9] ^= 81;
							data[6] ^= 32;
							byte b11 = (byte)((int)data[12] >> 6 & 255);
							data[12] = (byte)((int)data[12] << 2 & 255);
							data[12] = (byte)((int)data[12] | (int)b11 & 255);
							// Done last, so the byte XORed with 200 at index 8 ends at index 10.
							byte b12 = data[8];
							data[8] = data[10];
							data[10] = b12;
						}
						else
						{
							// data[28] is XORed with 105 here and with 82 below, a net XOR of 59.
							data[28] ^= 105;
							byte b13 = (byte)((int)data[5] >> 2 & 255);
							data[5] = (byte)((int)data[5] << 6 & 255);
							data[5] = (byte)((int)data[5] | (int)b13 & 255);
							data[19] ^= 240;
							data[28] ^= 82;
							// Swaps bits 3 and 4 of data[4]; 0x08 becomes 0x10. The next pair
							// swaps bits 2 and 3 of data[16].
							byte b14 = (byte)((int)data[4] >> 3 & 1);
							byte b15 = (byte)((int)data[4] >> 4 & 1);
							bool flag7 = b14 > 0;
							if (flag7)
							{
								data[4] |= 16;
							}
							else
							{
								data[4] &= unchecked((byte)-17);
							}
							bool flag8 = b15 > 0;
							if (flag8)
							{
								data[4] |= 8;
							}
							else
							{
								data[4] &= unchecked((byte)-9);
							}
							byte b16 = (byte)((int)data[16] >> 2 & 1);
							byte b17 = (byte)((int)data[16] >> 3 & 1);
							bool flag9 = b16 > 0;
							if (flag9)
							{
								data[16] |= 8;
							}
							else
							{
								data[16] &= unchecked((byte)-9);
							}
							bool flag10 = b17 > 0;
							if (flag10)
							{
								data[16] |= 4;
							}
							else
							{
								data[16] &= unchecked((byte)-5);
							}
							byte b18 = (byte)((int)data[0] >> 4 & 255);
							data[0] = (byte)((int)data[0] << 4 & 255);
							data[0] = (byte)((int)data[0] | (int)b18 & 255);
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the inverse steps of Twist in reverse order. Like Twist, it
		/// clamps length to data.Length.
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
					// Rotates data[0] right by two, so 0x06 returns to 0x81; these three steps
					// touch different bytes, so their order here does not change the result.
					byte b = (byte)((int)data[0] >> 2 & 255);
					data[0] = (byte)((int)data[0] << 6 & 255);
					data[0] = (byte)((int)data[0] | (int)b & 255);
					byte b2 = (byte)((int)data[3] >> 6 & 255);
					data[3] = (byte)((int)data[3] << 2 & 255);
					data[3] = (byte)((int)data[3] | (int)b2 & 255);
					byte b3 = data[2];
					data[2] = data[1];
					data[1] = b3;
				}
				else
				{
					bool flag3 = length < 16;
					if (flag3)
					{
						// The swaps Twist did last are undone first, so index 7 again holds the
						// nibble-swapped byte before it is rotated back.
						byte b4 = data[7];
						data[7] = data[0];
						data[0] = b4;
						byte b5 = data[2];
						data[2] = data[1];
						data[1] = b5;
						byte b6 = (byte)((int)data[7] >> 4 & 255);
						data[7] = (byte)((int)data[7] << 4 & 255);
						data[7] = (byte)((int)data[7] | (int)b6 & 255);
						byte b7 = data[4];
						data[4] = data[0];
						data[0] = b7;
						data[6] ^= 19;
						data[1] ^= 250;
					}
					else
					{
						bool flag4 = length < 32;
						if (flag4)
						{
							byte b8 = data[8];
							data[8] = data[10];
							data[10] = b8;
							byte b9 = (byte)((int)data[12] >> 2 & 255);
							data[12] = (byte)((int)data[12] << 6 & 255);
							data[12] = (byte)((int)data[12] | (int)b9 & 255);
							data[6] ^= 32;
							data[9] ^= 81;
							// The bit-pair swap is its own inverse, so it repeats Twist's code
							// unchanged.
							byte b10 = (byte)((int)data[0] >> 1 & 1);
							byte b11 = (byte)((int)data[0] >> 7 & 1);
							bool flag5 = b10 > 0;
							if (flag5)
							{
								data[0] |= 128;
							}
							else
							{
								data[0] &= unchecked((byte)-129);
							}
							bool flag6 = b11 > 0;
							if (flag6)
							{
								data[0] |= 2;
							}
							else
							{
								data[0] &= unchecked((byte)-3);
							}
							data[8] ^= 200;
							byte b12 = data[4];
							data[4] = data[11];
							data[11] = b12;
							data[1] ^= 28;
						}
						else
						{
							// Twist's final nibble swap is undone first, and data[5] is rotated
							// left by two near the end to reverse its right rotation.
							byte b13 = (byte)((int)data[0] >> 4 & 255);
							data[0] = (byte)((int)data[0] << 4 & 255);
							data[0] = (byte)((int)data[0] | (int)b13 & 255);
							byte b14 = (byte)((int)data[16] >> 2 & 1);
							byte b15 = (byte)((int)data[16] >> 3 & 1);
							bool flag7 = b14 > 0;
							if (flag7)
							{
								data[16] |= 8;
							}
							else
							{
								data[16] &= unchecked((byte)-9);
							}
							bool flag8 = b15 > 0;
							if (flag8)
							{
								data[16] |= 4;
							}
							else
							{
								data[16] &= unchecked((byte)-5);
							}
							byte b16 = (byte)((int)data[4] >> 3 & 1);
							byte b17 = (byte)((int)data[4] >> 4 & 1);
							bool flag9 = b16 > 0;
							if (flag9)
							{
								data[4] |= 16;
							}
							else
							{
								data[4] &= unchecked((byte)-17);
							}
							bool flag10 = b17 > 0;
							if (flag10)
							{
								data[4] |= 8;
							}
							else
							{
								data[4] &= unchecked((byte)-9);
							}
							data[28] ^= 82;
							data[19] ^= 240;
							byte b18 = (byte)((int)data[5] >> 6 & 255);
							data[5] = (byte)((int)data[5] << 2 & 255);
							data[5] = (byte)((int)data[5] | (int)b18 & 255);
							data[28] ^= 105;
						}
					}
				}
			}
		}
	}
}
