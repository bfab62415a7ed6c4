/*
 * Scrambles a byte array in place with Twist and restores it with Correct, which runs the inverse
 * of each Twist step in reverse order. The length, clamped to data.Length, picks a chain for 4–7,
 * 8–15, 16–31, or 32 and more bytes; with fewer than 4 nothing changes. Steps are XORs with
 * constants, bit rotations built from a shift pair and an OR, byte swaps and swaps of two bits
 * inside one byte. All of them work at fixed indexes below the branch's minimum length. Both
 * methods keep no state, so a round trip needs only the same length in each call.
 */
using System;
using UnityEngine;

namespace DorbeRia
{
	public class PacketTwister_95800354_114 : PacketTwister
	{
		public PacketTwister_95800354_114()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// A length past the array end is cut to data.Length; a length under 4, or negative,
			// leaves data as it is.
			length = Math.Min(data.Length, length);
			bool longEnough = length >= 4;
			if (longEnough)
			{
				length = Math.Min(data.Length, length);
				bool underEight = length < 8;
				if (underEight)
				{
					// Lengths 4 to 7. Rotates data[1] left by 2 and data[3] left by 5, then XORs
					// data[3] with 181. Correct XORs first, then rotates them left by 3 and 6.
					byte firstCarry = (byte)((int)(data[1] >> 6) & 255);
					data[1] = (byte)((int)(data[1] << 2) & 255);
					data[1] = (byte)((int)(data[1] | firstCarry) & 255);
					byte secondCarry = (byte)((int)(data[3] >> 3) & 255);
					data[3] = (byte)((int)(data[3] << 5) & 255);
					data[3] = (byte)((int)(data[3] | secondCarry) & 255);
					data[3] = (byte)(data[3] ^ 181);
					// Bits 7 and 3 of data[0] trade places; both are read before either is
					// written.
					byte firstBit = (byte)((int)(data[0] >> 7) & 1);
					byte secondBit = (byte)((int)(data[0] >> 3) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[0] = (byte)(data[0] | 8);
					}
					else
					{
						data[0] = (byte)(data[0] & ~8);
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
					byte thirdBit = (byte)((int)(data[3] >> 2) & 1);
					byte fourthBit = (byte)((int)(data[3] >> 2) & 1);
					bool thirdBitSet = thirdBit > 0;
					if (thirdBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					bool fourthBitSet = fourthBit > 0;
					if (fourthBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					byte fifthBit = (byte)((int)(data[0] >> 1) & 1);
					byte sixthBit = (byte)((int)(data[0] >> 1) & 1);
					bool fifthBitSet = fifthBit > 0;
					if (fifthBitSet)
					{
						data[0] = (byte)(data[0] | 2);
					}
					else
					{
						data[0] = (byte)(data[0] & ~2);
					}
					bool sixthBitSet = sixthBit > 0;
					if (sixthBitSet)
					{
						data[0] = (byte)(data[0] | 2);
					}
					else
					{
						data[0] = (byte)(data[0] & ~2);
					}
					// Bits 7 and 2 of data[3] trade places.
					byte seventhBit = (byte)((int)(data[3] >> 7) & 1);
					byte eighthBit = (byte)((int)(data[3] >> 2) & 1);
					bool seventhBitSet = seventhBit > 0;
					if (seventhBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					bool eighthBitSet = eighthBit > 0;
					if (eighthBitSet)
					{
						data[3] = (byte)(data[3] | 128);
					}
					else
					{
						data[3] = (byte)(data[3] & ~128);
					}
					// Bits 2 and 6 of data[1] trade places.
					byte ninthBit = (byte)((int)(data[1] >> 2) & 1);
					byte tenthBit = (byte)((int)(data[1] >> 6) & 1);
					bool ninthBitSet = ninthBit > 0;
					if (ninthBitSet)
					{
						data[1] = (byte)(data[1] | 64);
					}
					else
					{
						data[1] = (byte)(data[1] & ~64);
					}
					bool tenthBitSet = tenthBit > 0;
					if (tenthBitSet)
					{
						data[1] = (byte)(data[1] | 4);
					}
					else
					{
						data[1] = (byte)(data[1] & ~4);
					}
					// data[0] and data[2] trade places, so the 4-bit rotation below acts on the
					// byte from data[0] and the 3-bit one on the byte from data[2]. Correct
					// rotates before swapping back.
					byte firstTemp = data[0];
					data[0] = data[2];
					data[2] = firstTemp;
					// A 4-bit rotation swaps nibbles, e.g. 0x3A gives 0xA3, and undoes itself.
					byte thirdCarry = (byte)((int)(data[2] >> 4) & 255);
					data[2] = (byte)((int)(data[2] << 4) & 255);
					data[2] = (byte)((int)(data[2] | thirdCarry) & 255);
					// Rotates data[0] left by 3, e.g. 0xE0 gives 0x07; Correct rotates left by 5.
					byte fourthCarry = (byte)((int)(data[0] >> 5) & 255);
					data[0] = (byte)((int)(data[0] << 3) & 255);
					data[0] = (byte)((int)(data[0] | fourthCarry) & 255);
				}
				else
				{
					bool underSixteen = length < 16;
					if (underSixteen)
					{
						// Lengths 8 to 15. data[6] is XORed with 58 and later 27, a net XOR with
						// 33, before moving to data[3] in the final swap.
						data[6] = (byte)(data[6] ^ 58);
						// Rotates data[7] left by 6; Correct rotates left by 2.
						byte firstCarry = (byte)((int)(data[7] >> 2) & 255);
						data[7] = (byte)((int)(data[7] << 6) & 255);
						data[7] = (byte)((int)(data[7] | firstCarry) & 255);
						// data[4] is rotated left by 1 and then by 6, 7 in total, e.g. 0x01 gives
						// 0x02 and then 0x80.
						byte secondCarry = (byte)((int)(data[4] >> 7) & 255);
						data[4] = (byte)((int)(data[4] << 1) & 255);
						data[4] = (byte)((int)(data[4] | secondCarry) & 255);
						data[6] = (byte)(data[6] ^ 27);
						byte thirdCarry = (byte)((int)(data[4] >> 2) & 255);
						data[4] = (byte)((int)(data[4] << 6) & 255);
						data[4] = (byte)((int)(data[4] | thirdCarry) & 255);
						// Swapping data[6] and data[3] last means Correct must swap them first.
						byte firstTemp = data[6];
						data[6] = data[3];
						data[3] = firstTemp;
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							// Lengths 16 to 31. data[6] and data[8] trade places, then data[4] is
							// rotated left by 2 and XORed with 233. Correct XORs first, rotates
							// left by 6, then swaps.
							byte firstTemp = data[6];
							data[6] = data[8];
							data[8] = firstTemp;
							byte firstCarry = (byte)((int)(data[4] >> 6) & 255);
							data[4] = (byte)((int)(data[4] << 2) & 255);
							data[4] = (byte)((int)(data[4] | firstCarry) & 255);
							data[4] = (byte)(data[4] ^ 233);
						}
						else
						{
							// 32 bytes and up. The four steps touch four different bytes, 25, 21,
							// 0 and 17, so their order does not change the result; bytes from
							// index 26 on never change.
							data[25] = (byte)(data[25] ^ 71);
							byte firstCarry = (byte)((int)(data[21] >> 4) & 255);
							data[21] = (byte)((int)(data[21] << 4) & 255);
							data[21] = (byte)((int)(data[21] | firstCarry) & 255);
							data[0] = (byte)(data[0] ^ 253);
							byte secondCarry = (byte)((int)(data[17] >> 7) & 255);
							data[17] = (byte)((int)(data[17] << 1) & 255);
							data[17] = (byte)((int)(data[17] | secondCarry) & 255);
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
					// Lengths 4 to 7: rotating data[0] left by 5 and nibble-swapping data[2] undo
					// Twist's last rotations. These must happen before the bytes are swapped back.
					byte firstCarry = (byte)((int)(data[0] >> 3) & 255);
					data[0] = (byte)((int)(data[0] << 5) & 255);
					data[0] = (byte)((int)(data[0] | firstCarry) & 255);
					byte secondCarry = (byte)((int)(data[2] >> 4) & 255);
					data[2] = (byte)((int)(data[2] << 4) & 255);
					data[2] = (byte)((int)(data[2] | secondCarry) & 255);
					byte firstTemp = data[0];
					data[0] = data[2];
					data[2] = firstTemp;
					// The bit swaps of data[1], data[3] and data[0] follow in reverse of Twist's
					// order; each undoes itself.
					byte firstBit = (byte)((int)(data[1] >> 2) & 1);
					byte secondBit = (byte)((int)(data[1] >> 6) & 1);
					bool firstBitSet = firstBit > 0;
					if (firstBitSet)
					{
						data[1] = (byte)(data[1] | 64);
					}
					else
					{
						data[1] = (byte)(data[1] & ~64);
					}
					bool secondBitSet = secondBit > 0;
					if (secondBitSet)
					{
						data[1] = (byte)(data[1] | 4);
					}
					else
					{
						data[1] = (byte)(data[1] & ~4);
					}
					byte thirdBit = (byte)((int)(data[3] >> 7) & 1);
					byte fourthBit = (byte)((int)(data[3] >> 2) & 1);
					bool thirdBitSet = thirdBit > 0;
					if (thirdBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					bool fourthBitSet = fourthBit > 0;
					if (fourthBitSet)
					{
						data[3] = (byte)(data[3] | 128);
					}
					else
					{
						data[3] = (byte)(data[3] & ~128);
					}
					byte fifthBit = (byte)((int)(data[0] >> 1) & 1);
					byte sixthBit = (byte)((int)(data[0] >> 1) & 1);
					bool fifthBitSet = fifthBit > 0;
					if (fifthBitSet)
					{
						data[0] = (byte)(data[0] | 2);
					}
					else
					{
						data[0] = (byte)(data[0] & ~2);
					}
					bool sixthBitSet = sixthBit > 0;
					if (sixthBitSet)
					{
						data[0] = (byte)(data[0] | 2);
					}
					else
					{
						data[0] = (byte)(data[0] & ~2);
					}
					byte seventhBit = (byte)((int)(data[3] >> 2) & 1);
					byte eighthBit = (byte)((int)(data[3] >> 2) & 1);
					bool seventhBitSet = seventhBit > 0;
					if (seventhBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					bool eighthBitSet = eighthBit > 0;
					if (eighthBitSet)
					{
						data[3] = (byte)(data[3] | 4);
					}
					else
					{
						data[3] = (byte)(data[3] & ~4);
					}
					byte ninthBit = (byte)((int)(data[0] >> 7) & 1);
					byte tenthBit = (byte)((int)(data[0] >> 3) & 1);
					bool ninthBitSet = ninthBit > 0;
					if (ninthBitSet)
					{
						data[0] = (byte)(data[0] | 8);
					}
					else
					{
						data[0] = (byte)(data[0] & ~8);
					}
					bool tenthBitSet = tenthBit > 0;
					if (tenthBitSet)
					{
						data[0] = (byte)(data[0] | 128);
					}
					else
					{
						data[0] = (byte)(data[0] & ~128);
					}
					// XOR with 181 comes before rotating data[3] left by 3, the reverse of Twist.
					// Rotating data[1] left by 6 undoes the rotation by 2.
					data[3] = (byte)(data[3] ^ 181);
					byte thirdCarry = (byte)((int)(data[3] >> 5) & 255);
					data[3] = (byte)((int)(data[3] << 3) & 255);
					data[3] = (byte)((int)(data[3] | thirdCarry) & 255);
					byte fourthCarry = (byte)((int)(data[1] >> 2) & 255);
					data[1] = (byte)((int)(data[1] << 6) & 255);
					data[1] = (byte)((int)(data[1] | fourthCarry) & 255);
				}
				else
				{
					bool underSixteen = length < 16;
					if (underSixteen)
					{
						// Lengths 8 to 15: the last swap of Twist is undone first. Then data[4] is
						// rotated left by 2 and by 7 around the XOR with 27, since 6 + 2 and 1 + 7
						// both make 8.
						byte firstTemp = data[6];
						data[6] = data[3];
						data[3] = firstTemp;
						byte firstCarry = (byte)((int)(data[4] >> 6) & 255);
						data[4] = (byte)((int)(data[4] << 2) & 255);
						data[4] = (byte)((int)(data[4] | firstCarry) & 255);
						data[6] = (byte)(data[6] ^ 27);
						byte secondCarry = (byte)((int)(data[4] >> 1) & 255);
						data[4] = (byte)((int)(data[4] << 7) & 255);
						data[4] = (byte)((int)(data[4] | secondCarry) & 255);
						byte thirdCarry = (byte)((int)(data[7] >> 6) & 255);
						data[7] = (byte)((int)(data[7] << 2) & 255);
						data[7] = (byte)((int)(data[7] | thirdCarry) & 255);
						data[6] = (byte)(data[6] ^ 58);
					}
					else
					{
						bool underThirtyTwo = length < 32;
						if (underThirtyTwo)
						{
							// Lengths 16 to 31: XOR with 233 first, then rotate left by 6 to undo
							// the rotation by 2, then swap back.
							data[4] = (byte)(data[4] ^ 233);
							byte firstCarry = (byte)((int)(data[4] >> 2) & 255);
							data[4] = (byte)((int)(data[4] << 6) & 255);
							data[4] = (byte)((int)(data[4] | firstCarry) & 255);
							byte firstTemp = data[6];
							data[6] = data[8];
							data[8] = firstTemp;
						}
						else
						{
							// Rotating left by 7 undoes the rotation by 1, e.g. 0x02 returns to
							// 0x01.
							byte firstCarry = (byte)((int)(data[17] >> 1) & 255);
							data[17] = (byte)((int)(data[17] << 7) & 255);
							data[17] = (byte)((int)(data[17] | firstCarry) & 255);
							data[0] = (byte)(data[0] ^ 253);
							byte secondCarry = (byte)((int)(data[21] >> 4) & 255);
							data[21] = (byte)((int)(data[21] << 4) & 255);
							data[21] = (byte)((int)(data[21] | secondCarry) & 255);
							data[25] = (byte)(data[25] ^ 71);
						}
					}
				}
			}
		}
	}
}
