/*
 * Scrambles a byte array in place and restores it. Twist applies a fixed chain of constant XORs,
 * bit rotations, byte swaps and swaps of two bits inside one byte. Correct applies the inverse of
 * each step in reverse order. The length, clamped to data.Length, picks one of four chains: 4–7,
 * 8–15, 16–31, or 32 and more bytes; below 4 nothing changes. Each chain reads and writes only
 * fixed indexes under its branch's minimum length, so it stays in range and leaves other bytes as
 * they are. A round trip needs the same length in both calls.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
	public class PacketTwister_95800354_112 : PacketTwister
	{
		public PacketTwister_95800354_112()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// A length larger than the array is cut to data.Length, so a 20-byte array passed with
			// length 40 takes the 16–31 branch. A length under 4, including a negative one, leaves
			// data untouched.
			length = Math.Min(data.Length, length);
			bool longEnough = length >= 4;
			if (longEnough)
			{
				length = Math.Min(data.Length, length);
				bool underEight = length < 8;
				if (underEight)
				{
					// Lengths 4 to 7. XOR with a constant undoes itself, so Correct repeats this
					// exact step as its last one.
					data[3] = (byte)(data[3] ^ 123);
					// Both bits are read before either is written, so bits 5 and 2 of data[1]
					// trade places. The byte changes only when the two bits differ, e.g. 0x20
					// becomes 0x04.
					byte firstBit = (byte)((int)(data[1] >> 5) & 1);
					byte secondBit = (byte)((int)(data[1] >> 2) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[1] = (byte)(data[1] | 4);
					}
					else
					{
						data[1] = (byte)(data[1] & ~4);
					}
					bool secondBitSet = secondBit > 0;
					if (secondBitSet)
					{
						data[1] = (byte)(data[1] | 32);
					}
					else
					{
						data[1] = (byte)(data[1] & ~32);
					}
					// data[0] and data[1] trade places before the rotations, so the 6-bit rotation
					// below lands on the byte that started in data[0] and the 4-bit one on the
					// former data[1].
					byte firstTemp = data[0];
					data[0] = data[1];
					data[1] = firstTemp;
					// Rotates data[1] left by 6: bits pushed out by the left shift come back
					// through the right shift by 2, e.g. 0x81 gives 0x40 | 0x20 = 0x60. Correct
					// rotates left by 2 to get back, since 6 + 2 = 8.
					byte firstCarry = (byte)((int)(data[1] >> 2) & 255);
					data[1] = (byte)((int)(data[1] << 6) & 255);
					data[1] = (byte)((int)(data[1] | firstCarry) & 255);
					// A 4-bit rotation swaps the two nibbles, e.g. 0x3A becomes 0xA3, and is its
					// own inverse.
					byte secondCarry = (byte)((int)(data[0] >> 4) & 255);
					data[0] = (byte)((int)(data[0] << 4) & 255);
					data[0] = (byte)((int)(data[0] | secondCarry) & 255);
					// Bits 1 and 2 of data[2] trade places; this is the last step, so Correct
					// starts with it.
					byte thirdBit = (byte)((int)(data[2] >> 1) & 1);
					byte fourthBit = (byte)((int)(data[2] >> 2) & 1);
					bool thirdBitSet = thirdBit > 0;
					if (thirdBitSet)
					{
						data[2] = (byte)(data[2] | 4);
					}
					else
					{
						data[2] = (byte)(data[2] & ~4);
					}
					bool fourthBitSet = fourthBit > 0;
					if (fourthBitSet)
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
						// Lengths 8 to 15. The two swaps form a three-way rotation: data[1] takes
						// the old data[2], data[2] the old data[4] and data[4] the old data[1].
						byte firstTemp = data[2];
						data[2] = data[4];
						data[4] = firstTemp;
						byte secondTemp = data[1];
						data[1] = data[4];
						data[4] = secondTemp;
						// The XOR lands on the byte that came from data[4], so Correct must XOR
						// data[2] before swapping back.
						data[2] = (byte)(data[2] ^ 229);
						byte firstBit = (byte)((int)(data[0] >> 7) & 1);
						byte secondBit = (byte)((int)(data[0] >> 7) & 1);
						bool firstBitSet = firstBit > 0;
						if (firstBitSet)
						{
							data[0] = (byte)(data[0] | 128);
						}
						else
						{
							data[0] = (byte)(data[0] & ~128);
						}
						bool secondBitSet = secondBit > 0;
						if (secondBitSet)
						{
							data[0] = (byte)(data[0] | 128);
						}
						else
						{
							data[0] = (byte)(data[0] & ~128);
						}
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							// Lengths 16 to 31. Rotates data[5] left by 2 with the same
							// shift-and-OR pattern; Correct rotates it left by 6.
							byte firstCarry = (byte)((int)(data[5] >> 6) & 255);
							data[5] = (byte)((int)(data[5] << 2) & 255);
							data[5] = (byte)((int)(data[5] | firstCarry) & 255);
							// Two swaps through data[0] rotate three bytes: data[0] takes the old
							// data[13], data[13] the old data[14] and data[14] the old data[0].
							byte firstTemp = data[0];
							data[0] = data[14];
							data[14] = firstTemp;
							byte secondTemp = data[13];
							data[13] = data[0];
							data[0] = secondTemp;
							// Rotates data[3] left by 3, e.g. 0xE0 gives 0x07; Correct rotates
							// left by 5.
							byte secondCarry = (byte)((int)(data[3] >> 5) & 255);
							data[3] = (byte)((int)(data[3] << 3) & 255);
							data[3] = (byte)((int)(data[3] | secondCarry) & 255);
							// Bits 1 and 7 of data[6] trade places, with both read first.
							byte firstBit = (byte)((int)(data[6] >> 1) & 1);
							byte secondBit = (byte)((int)(data[6] >> 7) & 1);
							bool firstBitSet = firstBit > 0;
							if (firstBitSet)
							{
								data[6] = (byte)(data[6] | 128);
							}
							else
							{
								data[6] = (byte)(data[6] & ~128);
							}
							bool secondBitSet = secondBit > 0;
							if (secondBitSet)
							{
								data[6] = (byte)(data[6] | 2);
							}
							else
							{
								data[6] = (byte)(data[6] & ~2);
							}
						}
						else
						{
							// 32 bytes and up. The highest index touched is 23, so every length
							// from 32 on gets the same treatment and bytes from index 24 on never
							// change. First, bits 4 and 2 of data[14] trade places.
							byte firstBit = (byte)((int)(data[14] >> 4) & 1);
							byte secondBit = (byte)((int)(data[14] >> 2) & 1);
							bool firstBitSet = firstBit > 0;
							if (firstBitSet)
							{
								data[14] = (byte)(data[14] | 4);
							}
							else
							{
								data[14] = (byte)(data[14] & ~4);
							}
							bool secondBitSet = secondBit > 0;
							if (secondBitSet)
							{
								data[14] = (byte)(data[14] | 16);
							}
							else
							{
								data[14] = (byte)(data[14] & ~16);
							}
							// Left rotations of data[15] by 6, data[8] by 4 and data[19] by 1;
							// Correct undoes them with 2, 4 and 7.
							byte firstCarry = (byte)((int)(data[15] >> 2) & 255);
							data[15] = (byte)((int)(data[15] << 6) & 255);
							data[15] = (byte)((int)(data[15] | firstCarry) & 255);
							byte secondCarry = (byte)((int)(data[8] >> 4) & 255);
							data[8] = (byte)((int)(data[8] << 4) & 255);
							data[8] = (byte)((int)(data[8] | secondCarry) & 255);
							byte thirdCarry = (byte)((int)(data[19] >> 7) & 255);
							data[19] = (byte)((int)(data[19] << 1) & 255);
							data[19] = (byte)((int)(data[19] | thirdCarry) & 255);
							// This swap of bits 1 and 6 runs on data[8] after its nibble swap,
							// which moved those bits there from positions 5 and 2. Correct
							// therefore swaps the bits before swapping the nibbles back.
							byte thirdBit = (byte)((int)(data[8] >> 1) & 1);
							byte fourthBit = (byte)((int)(data[8] >> 6) & 1);
							bool thirdBitSet = thirdBit > 0;
							if (thirdBitSet)
							{
								data[8] = (byte)(data[8] | 64);
							}
							else
							{
								data[8] = (byte)(data[8] & ~64);
							}
							bool fourthBitSet = fourthBit > 0;
							if (fourthBitSet)
							{
								data[8] = (byte)(data[8] | 2);
							}
							else
							{
								data[8] = (byte)(data[8] & ~2);
							}
							// No other step in this branch touches data[0], so the place of this
							// XOR in the order does not matter.
							data[0] = (byte)(data[0] ^ 219);
							// Bits 4 and 6 of data[23] trade places.
							byte fifthBit = (byte)((int)(data[23] >> 4) & 1);
							byte sixthBit = (byte)((int)(data[23] >> 6) & 1);
							bool fifthBitSet = fifthBit > 0;
							if (fifthBitSet)
							{
								data[23] = (byte)(data[23] | 64);
							}
							else
							{
								data[23] = (byte)(data[23] & ~64);
							}
							bool sixthBitSet = sixthBit > 0;
							if (sixthBitSet)
							{
								data[23] = (byte)(data[23] | 16);
							}
							else
							{
								data[23] = (byte)(data[23] & ~16);
							}
							byte seventhBit = (byte)((int)(data[12] >> 2) & 1);
							byte eighthBit = (byte)((int)(data[12] >> 2) & 1);
							bool seventhBitSet = seventhBit > 0;
							if (seventhBitSet)
							{
								data[12] = (byte)(data[12] | 4);
							}
							else
							{
								data[12] = (byte)(data[12] & ~4);
							}
							bool eighthBitSet = eighthBit > 0;
							if (eighthBitSet)
							{
								data[12] = (byte)(data[12] | 4);
							}
							else
							{
								data[12] = (byte)(data[12] & ~4);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Restores data scrambled by Twist with the same length. length is clamped as in Twist,
		/// so it selects the same branch that Twist used.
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
					// Lengths 4 to 7: Twist's steps are undone in reverse order, starting with its
					// last bit swap on data[2].
					byte firstBit = (byte)((int)(data[2] >> 1) & 1);
					byte secondBit = (byte)((int)(data[2] >> 2) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[2] = (byte)(data[2] | 4);
					}
					else
					{
						data[2] = (byte)(data[2] & ~4);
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
					// The nibble swap undoes itself. Rotating data[1] left by 2 undoes Twist's
					// rotation by 6, e.g. 0x60 returns to 0x81.
					byte firstCarry = (byte)((int)(data[0] >> 4) & 255);
					data[0] = (byte)((int)(data[0] << 4) & 255);
					data[0] = (byte)((int)(data[0] | firstCarry) & 255);
					byte secondCarry = (byte)((int)(data[1] >> 6) & 255);
					data[1] = (byte)((int)(data[1] << 2) & 255);
					data[1] = (byte)((int)(data[1] | secondCarry) & 255);
					// Bytes are swapped back only after both rotations, since Twist rotated them
					// after swapping.
					byte firstTemp = data[0];
					data[0] = data[1];
					data[1] = firstTemp;
					byte thirdBit = (byte)((int)(data[1] >> 5) & 1);
					byte fourthBit = (byte)((int)(data[1] >> 2) & 1);
					bool thirdBitSet = thirdBit > 0;
					if (thirdBitSet)
					{
						data[1] = (byte)(data[1] | 4);
					}
					else
					{
						data[1] = (byte)(data[1] & ~4);
					}
					bool fourthBitSet = fourthBit > 0;
					if (fourthBitSet)
					{
						data[1] = (byte)(data[1] | 32);
					}
					else
					{
						data[1] = (byte)(data[1] & ~32);
					}
					data[3] = (byte)(data[3] ^ 123);
				}
				else
				{
					bool underSixteen = length < 16;
					if (underSixteen)
					{
						byte firstBit = (byte)((int)(data[0] >> 7) & 1);
						byte secondBit = (byte)((int)(data[0] >> 7) & 1);
						bool firstBitSet = firstBit > 0;
						if (firstBitSet)
						{
							data[0] = (byte)(data[0] | 128);
						}
						else
						{
							data[0] = (byte)(data[0] & ~128);
						}
						bool secondBitSet = secondBit > 0;
						if (secondBitSet)
						{
							data[0] = (byte)(data[0] | 128);
						}
						else
						{
							data[0] = (byte)(data[0] & ~128);
						}
						// Lengths 8 to 15: data[2] is XORed before the swaps, and the swaps run in
						// reverse order, 1/4 then 2/4.
						data[2] = (byte)(data[2] ^ 229);
						byte firstTemp = data[1];
						data[1] = data[4];
						data[4] = firstTemp;
						byte secondTemp = data[2];
						data[2] = data[4];
						data[4] = secondTemp;
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							byte firstBit = (byte)((int)(data[6] >> 1) & 1);
							byte secondBit = (byte)((int)(data[6] >> 7) & 1);
							bool firstBitSet = firstBit > 0;
							if (firstBitSet)
							{
								data[6] = (byte)(data[6] | 128);
							}
							else
							{
								data[6] = (byte)(data[6] & ~128);
							}
							bool secondBitSet = secondBit > 0;
							if (secondBitSet)
							{
								data[6] = (byte)(data[6] | 2);
							}
							else
							{
								data[6] = (byte)(data[6] & ~2);
							}
							// Rotating left by 5 undoes Twist's rotation by 3, e.g. 0x07 returns
							// to 0xE0.
							byte firstCarry = (byte)((int)(data[3] >> 3) & 255);
							data[3] = (byte)((int)(data[3] << 5) & 255);
							data[3] = (byte)((int)(data[3] | firstCarry) & 255);
							byte firstTemp = data[13];
							data[13] = data[0];
							data[0] = firstTemp;
							byte secondTemp = data[0];
							data[0] = data[14];
							data[14] = secondTemp;
							byte secondCarry = (byte)((int)(data[5] >> 2) & 255);
							data[5] = (byte)((int)(data[5] << 6) & 255);
							data[5] = (byte)((int)(data[5] | secondCarry) & 255);
						}
						else
						{
							byte firstBit = (byte)((int)(data[12] >> 2) & 1);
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
								data[12] = (byte)(data[12] | 4);
							}
							else
							{
								data[12] = (byte)(data[12] & ~4);
							}
							byte thirdBit = (byte)((int)(data[23] >> 4) & 1);
							byte fourthBit = (byte)((int)(data[23] >> 6) & 1);
							bool thirdBitSet = thirdBit > 0;
							if (thirdBitSet)
							{
								data[23] = (byte)(data[23] | 64);
							}
							else
							{
								data[23] = (byte)(data[23] & ~64);
							}
							bool fourthBitSet = fourthBit > 0;
							if (fourthBitSet)
							{
								data[23] = (byte)(data[23] | 16);
							}
							else
							{
								data[23] = (byte)(data[23] & ~16);
							}
							data[0] = (byte)(data[0] ^ 219);
							// data[8]'s bit swap comes before its nibble swap, the reverse of
							// Twist.
							byte fifthBit = (byte)((int)(data[8] >> 1) & 1);
							byte sixthBit = (byte)((int)(data[8] >> 6) & 1);
							bool fifthBitSet = fifthBit > 0;
							if (fifthBitSet)
							{
								data[8] = (byte)(data[8] | 64);
							}
							else
							{
								data[8] = (byte)(data[8] & ~64);
							}
							bool sixthBitSet = sixthBit > 0;
							if (sixthBitSet)
							{
								data[8] = (byte)(data[8] | 2);
							}
							else
							{
								data[8] = (byte)(data[8] & ~2);
							}
							// Rotating left by 7 undoes Twist's rotation by 1: 0x01 gives 0x80.
							byte firstCarry = (byte)((int)(data[19] >> 1) & 255);
							data[19] = (byte)((int)(data[19] << 7) & 255);
							data[19] = (byte)((int)(data[19] | firstCarry) & 255);
							byte secondCarry = (byte)((int)(data[8] >> 4) & 255);
							data[8] = (byte)((int)(data[8] << 4) & 255);
							data[8] = (byte)((int)(data[8] | secondCarry) & 255);
							byte thirdCarry = (byte)((int)(data[15] >> 6) & 255);
							data[15] = (byte)((int)(data[15] << 2) & 255);
							data[15] = (byte)((int)(data[15] | thirdCarry) & 255);
							byte seventhBit = (byte)((int)(data[14] >> 4) & 1);
							byte eighthBit = (byte)((int)(data[14] >> 2) & 1);
							bool seventhBitSet = seventhBit > 0;
							if (seventhBitSet)
							{
								data[14] = (byte)(data[14] | 4);
							}
							else
							{
								data[14] = (byte)(data[14] & ~4);
							}
							bool eighthBitSet = eighthBit > 0;
							if (eighthBitSet)
							{
								data[14] = (byte)(data[14] | 16);
							}
							else
							{
								data[14] = (byte)(data[14] & ~16);
							}
						}
					}
				}
			}
		}
	}
}
