/*
 * Scrambles a byte array in place with Twist and restores it with Correct, which undoes Twist's
 * steps in reverse order. The length, clamped to data.Length, selects a chain for 4–7, 8–15,
 * 16–31, or 32 and more bytes; under 4 bytes nothing happens. Steps are constant XORs, bit
 * rotations, byte swaps and swaps of two bits in one byte. Each works at fixed indexes below the
 * branch's minimum length, and no state is kept between calls.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
	public class PacketTwister_95800354_113 : PacketTwister
	{
		public PacketTwister_95800354_113()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// A length past the array end is cut to data.Length; under 4, or negative, nothing
			// changes.
			length = Math.Min(data.Length, length);
			bool longEnough = length >= 4;
			if (longEnough)
			{
				length = Math.Min(data.Length, length);
				bool underEight = length < 8;
				if (underEight)
				{
					// Lengths 4 to 7. The two swaps rotate three bytes: data[1] takes the old
					// data[2], data[2] the old data[3] and data[3] the old data[1].
					byte firstTemp = data[2];
					data[2] = data[3];
					data[3] = firstTemp;
					byte secondTemp = data[3];
					data[3] = data[1];
					data[1] = secondTemp;
					// Bits 1 and 4 of data[2] trade places; both are read before either is
					// written.
					byte firstBit = (byte)((int)(data[2] >> 1) & 1);
					byte secondBit = (byte)((int)(data[2] >> 4) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[2] = (byte)(data[2] | 16);
					}
					else
					{
						data[2] = (byte)(data[2] & ~16);
					}
					bool secondBitSet = secondBit > 0;
					if (secondBitSet)
					{
						data[2] = (byte)(data[2] | 2);
					}
					else
					{
						data[2] = (byte)(data[2] & ~2);
					}
				}
				else
				{
					bool underSixteen = length < 16;
					if (underSixteen)
					{
						// Lengths 8 to 15. Bits 2 and 5 of data[5] trade places first.
						byte firstBit = (byte)((int)(data[5] >> 2) & 1);
						byte secondBit = (byte)((int)(data[5] >> 5) & 1);
						bool firstBitSet = firstBit > 0;
						if (firstBitSet)
						{
							data[5] = (byte)(data[5] | 32);
						}
						else
						{
							data[5] = (byte)(data[5] & ~32);
						}
						bool secondBitSet = secondBit > 0;
						if (secondBitSet)
						{
							data[5] = (byte)(data[5] | 4);
						}
						else
						{
							data[5] = (byte)(data[5] & ~4);
						}
						// XOR with 15 and later 213 amounts to XOR with 218 on data[2] before its
						// bit swap. Because 218 has bit 4 set and bit 5 clear, moving the bit swap
						// ahead of the XORs would change the output.
						data[2] = (byte)(data[2] ^ 15);
						byte firstTemp = data[5];
						data[5] = data[5];
						data[5] = firstTemp;
						data[5] = (byte)(data[5] ^ 250);
						data[2] = (byte)(data[2] ^ 213);
						data[0] = (byte)(data[0] ^ 184);
						byte secondTemp = data[3];
						data[3] = data[3];
						data[3] = secondTemp;
						byte thirdBit = (byte)((int)(data[2] >> 5) & 1);
						byte fourthBit = (byte)((int)(data[2] >> 4) & 1);
						bool thirdBitSet = thirdBit > 0;
						if (thirdBitSet)
						{
							data[2] = (byte)(data[2] | 16);
						}
						else
						{
							data[2] = (byte)(data[2] & ~16);
						}
						bool fourthBitSet = fourthBit > 0;
						if (fourthBitSet)
						{
							data[2] = (byte)(data[2] | 32);
						}
						else
						{
							data[2] = (byte)(data[2] & ~32);
						}
						data[1] = (byte)(data[1] ^ 28);
						// The XOR with 20 below hits the byte that came from data[6], so Correct
						// XORs data[4] before swapping back.
						byte thirdTemp = data[4];
						data[4] = data[6];
						data[6] = thirdTemp;
						data[4] = (byte)(data[4] ^ 20);
						// With the XOR by 250 above and no other step on data[5] in between, the
						// net effect is XOR with 1, flipping only bit 0.
						data[5] = (byte)(data[5] ^ 251);
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							// Lengths 16 to 31. After the swap, the XOR with 26 lands on the byte
							// that started in data[1].
							byte firstTemp = data[1];
							data[1] = data[6];
							data[6] = firstTemp;
							data[6] = (byte)(data[6] ^ 26);
							// Rotates data[7] left by 2: the top two bits return at the bottom,
							// e.g. 0xC1 gives 0x07. Correct rotates left by 6.
							byte firstCarry = (byte)((int)(data[7] >> 6) & 255);
							data[7] = (byte)((int)(data[7] << 2) & 255);
							data[7] = (byte)((int)(data[7] | firstCarry) & 255);
							// Bits 4 and 2 of data[12] trade places.
							byte firstBit = (byte)((int)(data[12] >> 4) & 1);
							byte secondBit = (byte)((int)(data[12] >> 2) & 1);
							bool firstBitSet = firstBit > 0;
							if (firstBitSet)
							{
								data[12] = (byte)(data[12] | 4);
							}
							else
							{
								data[12] = (byte)(data[12] & ~4);
							}
							bool secondBitSet = secondBit > 0;
							if (secondBitSet)
							{
								data[12] = (byte)(data[12] | 16);
							}
							else
							{
								data[12] = (byte)(data[12] & ~16);
							}
						}
						else
						{
							// 32 bytes and up; index 30 is the highest touched. The swaps through
							// data[30] rotate three bytes: data[16] takes the old data[25],
							// data[25] the old data[30] and data[30] the old data[16].
							byte firstTemp = data[30];
							data[30] = data[25];
							data[25] = firstTemp;
							data[12] = (byte)(data[12] ^ 40);
							// Rotates data[2] left by 3; Correct undoes it by rotating left by 5.
							byte firstCarry = (byte)((int)(data[2] >> 5) & 255);
							data[2] = (byte)((int)(data[2] << 3) & 255);
							data[2] = (byte)((int)(data[2] | firstCarry) & 255);
							byte secondTemp = data[30];
							data[30] = data[16];
							data[16] = secondTemp;
						}
					}
				}
			}
		}

		/// <summary>
		/// This is the inverse of Twist for the same length. length is clamped to data.Length, as
		/// in Twist.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			bool longEnough = length >= 4;
			if (longEnough)
			{
				bool underEight = length < 8;
				if (underEight)
				{
					// Lengths 4 to 7: the bit swap comes first, then the byte swaps run in reverse
					// order, 3/1 then 2/3.
					byte firstBit = (byte)((int)(data[2] >> 1) & 1);
					byte secondBit = (byte)((int)(data[2] >> 4) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[2] = (byte)(data[2] | 16);
					}
					else
					{
						data[2] = (byte)(data[2] & ~16);
					}
					bool secondBitSet = secondBit > 0;
					if (secondBitSet)
					{
						data[2] = (byte)(data[2] | 2);
					}
					else
					{
						data[2] = (byte)(data[2] & ~2);
					}
					byte firstTemp = data[3];
					data[3] = data[1];
					data[1] = firstTemp;
					byte secondTemp = data[2];
					data[2] = data[3];
					data[3] = secondTemp;
				}
				else
				{
					bool underSixteen = length < 16;
					if (underSixteen)
					{
						// Lengths 8 to 15: data[5] and data[4] are XORed before the 4/6 swap,
						// because Twist XORed them after it. The rest reverses Twist step by step.
						data[5] = (byte)(data[5] ^ 251);
						data[4] = (byte)(data[4] ^ 20);
						byte firstTemp = data[4];
						data[4] = data[6];
						data[6] = firstTemp;
						data[1] = (byte)(data[1] ^ 28);
						byte firstBit = (byte)((int)(data[2] >> 5) & 1);
						byte secondBit = (byte)((int)(data[2] >> 4) & 1);
						bool firstBitSet = firstBit > 0;
						if (firstBitSet)
						{
							data[2] = (byte)(data[2] | 16);
						}
						else
						{
							data[2] = (byte)(data[2] & ~16);
						}
						bool secondBitSet = secondBit > 0;
						if (secondBitSet)
						{
							data[2] = (byte)(data[2] | 32);
						}
						else
						{
							data[2] = (byte)(data[2] & ~32);
						}
						byte secondTemp = data[3];
						data[3] = data[3];
						data[3] = secondTemp;
						data[0] = (byte)(data[0] ^ 184);
						data[2] = (byte)(data[2] ^ 213);
						data[5] = (byte)(data[5] ^ 250);
						byte thirdTemp = data[5];
						data[5] = data[5];
						data[5] = thirdTemp;
						data[2] = (byte)(data[2] ^ 15);
						byte thirdBit = (byte)((int)(data[5] >> 2) & 1);
						byte fourthBit = (byte)((int)(data[5] >> 5) & 1);
						bool thirdBitSet = thirdBit > 0;
						if (thirdBitSet)
						{
							data[5] = (byte)(data[5] | 32);
						}
						else
						{
							data[5] = (byte)(data[5] & ~32);
						}
						bool fourthBitSet = fourthBit > 0;
						if (fourthBitSet)
						{
							data[5] = (byte)(data[5] | 4);
						}
						else
						{
							data[5] = (byte)(data[5] & ~4);
						}
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							byte firstBit = (byte)((int)(data[12] >> 4) & 1);
							byte secondBit = (byte)((int)(data[12] >> 2) & 1);
							bool firstBitSet = firstBit > 0;
							if (firstBitSet)
							{
								data[12] = (byte)(data[12] | 4);
							}
							else
							{
								data[12] = (byte)(data[12] & ~4);
							}
							bool secondBitSet = secondBit > 0;
							if (secondBitSet)
							{
								data[12] = (byte)(data[12] | 16);
							}
							else
							{
								data[12] = (byte)(data[12] & ~16);
							}
							// Rotating left by 6 undoes the rotation by 2: 0x07 returns to 0xC1.
							byte firstCarry = (byte)((int)(data[7] >> 2) & 255);
							data[7] = (byte)((int)(data[7] << 6) & 255);
							data[7] = (byte)((int)(data[7] | firstCarry) & 255);
							data[6] = (byte)(data[6] ^ 26);
							byte firstTemp = data[1];
							data[1] = data[6];
							data[6] = firstTemp;
						}
						else
						{
							// 32 bytes and up: the swaps run in reverse order, 30/16 then 30/25,
							// around the inverse rotation and XOR.
							byte firstTemp = data[30];
							data[30] = data[16];
							data[16] = firstTemp;
							byte firstCarry = (byte)((int)(data[2] >> 3) & 255);
							data[2] = (byte)((int)(data[2] << 5) & 255);
							data[2] = (byte)((int)(data[2] | firstCarry) & 255);
							data[12] = (byte)(data[12] ^ 40);
							byte secondTemp = data[30];
							data[30] = data[25];
							data[25] = secondTemp;
						}
					}
				}
			}
		}
	}
}
