/*
 * Scrambles the leading bytes of a buffer in place with fixed XOR masks, bit rotations, exchanges
 * of two bits within a byte and swaps of two bytes, and Correct puts them back. Both methods clamp
 * length to the array size and choose one of four step sequences by it: 4–7, 8–15, 16–31, or 32
 * and up. Below 4 nothing changes. Correct runs the inverse of each Twist step in the opposite
 * order, so it restores the data only when it gets the same length and so takes the same branch.
 * No state is kept between calls, and every step edits data directly.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_051 : PacketTwister
	{
		/// <summary>
		/// Only fixed positions change: bytes at index 31 and beyond are never read or written, and
		/// within a branch the same positions are touched for every input.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping stops a length larger than the array from selecting a branch whose indices
			// lie past its end. A negative length falls into the early return, and a null array
			// throws on data.Length.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Both bits are read before either is written, so the writes below exchange bits 4
				// and 7 of data[3]: 0x10 becomes 0x80, while 0x90 stays 0x90. The masks (byte)-129
				// and (byte)-17 are 0x7F and 0xEF, and each clears one of the two bits.
				byte firstBit1 = (byte)(data[3] >> 4 & 1);
				byte secondBit1 = (byte)(data[3] >> 7 & 1);
				if (firstBit1 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (secondBit1 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				// Both XOR masks are their own inverse, and so is the bit exchange. 202 (0xCA)
				// sets bit 7 but not bit 4, so mask and exchange do not commute, and Correct
				// removes the masks before exchanging again.
				data[0] = (byte)(data[0] ^ 190);
				data[3] = (byte)(data[3] ^ 202);
				return;
			}
			if (length < 16)
			{
				// Shifting left by k and or-ing in the bits shifted right by 8 - k rotates the
				// byte left by k. Here k is 1, so 0x81 becomes 0x03. Correct undoes a rotation by
				// k with a left rotation by 8 - k.
				byte carry1 = (byte)(data[6] >> 7 & 255);
				data[6] = (byte)(data[6] << 1 & 255);
				data[6] = (byte)((data[6] | carry1) & 255);
				// A rotation by 4 swaps the nibbles, so 0xA5 becomes 0x5A, and repeating it
				// restores the byte.
				byte carry2 = (byte)(data[5] >> 4 & 255);
				data[5] = (byte)(data[5] << 4 & 255);
				data[5] = (byte)((data[5] | carry2) & 255);
				byte firstBit2 = (byte)(data[6] >> 1 & 1);
				byte secondBit2 = (byte)(data[6] >> 2 & 1);
				if (firstBit2 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				if (secondBit2 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
				// After this swap data[1] holds the processed byte from index 6. The later swap
				// with data[7] moves it on to index 7, so Correct must undo the two swaps in the
				// opposite order.
				byte temp1 = data[6];
				data[6] = data[1];
				data[1] = temp1;
				// Shifting left by 7 and or-ing in the byte shifted right by 1 rotates right by
				// one, so 0x01 becomes 0x80. Correct rotates left by 1.
				byte carry3 = (byte)(data[3] >> 1 & 255);
				data[3] = (byte)(data[3] << 7 & 255);
				data[3] = (byte)((data[3] | carry3) & 255);
				byte firstBit3 = (byte)(data[7] >> 6 & 1);
				byte secondBit3 = (byte)(data[7] >> 4 & 1);
				if (firstBit3 > 0)
				{
					data[7] |= 16;
				}
				else
				{
					data[7] &= unchecked((byte)-17);
				}
				if (secondBit3 > 0)
				{
					data[7] |= 64;
				}
				else
				{
					data[7] &= unchecked((byte)-65);
				}
				byte firstBit4 = (byte)(data[4] >> 1 & 1);
				byte secondBit4 = (byte)(data[4] >> 2 & 1);
				if (firstBit4 > 0)
				{
					data[4] |= 4;
				}
				else
				{
					data[4] &= unchecked((byte)-5);
				}
				if (secondBit4 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				byte temp2 = data[7];
				data[7] = data[1];
				data[1] = temp2;
				// From here on data[7] holds the value that started at index 6, so this mask and
				// the following exchange of bits 1 and 7 act on it, not on the original data[7].
				data[7] = (byte)(data[7] ^ 123);
				byte carry4 = (byte)(data[0] >> 3 & 255);
				data[0] = (byte)(data[0] << 5 & 255);
				data[0] = (byte)((data[0] | carry4) & 255);
				byte firstBit5 = (byte)(data[7] >> 1 & 1);
				byte secondBit5 = (byte)(data[7] >> 7 & 1);
				if (firstBit5 > 0)
				{
					data[7] |= 128;
				}
				else
				{
					data[7] &= unchecked((byte)-129);
				}
				if (secondBit5 > 0)
				{
					data[7] |= 2;
				}
				else
				{
					data[7] &= unchecked((byte)-3);
				}
				data[5] = (byte)(data[5] ^ 141);
				return;
			}
			if (length < 32)
			{
				// This branch reaches index 15, which is in range because length is at least 16
				// here.
				byte temp3 = data[3];
				data[3] = data[1];
				data[1] = temp3;
				byte firstBit6 = (byte)(data[5] >> 6 & 1);
				byte secondBit6 = (byte)(data[5] >> 3 & 1);
				if (firstBit6 > 0)
				{
					data[5] |= 8;
				}
				else
				{
					data[5] &= unchecked((byte)-9);
				}
				if (secondBit6 > 0)
				{
					data[5] |= 64;
				}
				else
				{
					data[5] &= unchecked((byte)-65);
				}
				// data[15] is rotated twice in this branch, left 2 here and left 5 below, for a
				// net rotation of 7. Correct's rotations by 3 and 6 total 9, one further step,
				// which completes the full turn of 8.
				byte carry5 = (byte)(data[15] >> 6 & 255);
				data[15] = (byte)(data[15] << 2 & 255);
				data[15] = (byte)((data[15] | carry5) & 255);
				data[9] = (byte)(data[9] ^ 213);
				byte firstBit7 = (byte)(data[10] >> 6 & 1);
				byte secondBit7 = (byte)(data[10] >> 7 & 1);
				if (firstBit7 > 0)
				{
					data[10] |= 128;
				}
				else
				{
					data[10] &= unchecked((byte)-129);
				}
				if (secondBit7 > 0)
				{
					data[10] |= 64;
				}
				else
				{
					data[10] &= unchecked((byte)-65);
				}
				data[11] = (byte)(data[11] ^ 17);
				data[0] = (byte)(data[0] ^ 122);
				byte carry6 = (byte)(data[15] >> 3 & 255);
				data[15] = (byte)(data[15] << 5 & 255);
				data[15] = (byte)((data[15] | carry6) & 255);
				byte carry7 = (byte)(data[14] >> 3 & 255);
				data[14] = (byte)(data[14] << 5 & 255);
				data[14] = (byte)((data[14] | carry7) & 255);
				byte carry8 = (byte)(data[12] >> 2 & 255);
				data[12] = (byte)(data[12] << 6 & 255);
				data[12] = (byte)((data[12] | carry8) & 255);
				// data[11] was masked with 17 before this swap, so the masked byte ends at index
				// 7. Correct swaps back before removing the mask.
				byte temp4 = data[11];
				data[11] = data[7];
				data[7] = temp4;
				data[2] = (byte)(data[2] ^ 91);
				data[6] = (byte)(data[6] ^ 27);
				return;
			}
			// The highest index here is 30, covered because length is at least 32.
			data[4] = (byte)(data[4] ^ 12);
			data[19] = (byte)(data[19] ^ 118);
			byte firstBit8 = (byte)(data[11] >> 6 & 1);
			byte secondBit8 = (byte)(data[11] >> 4 & 1);
			if (firstBit8 > 0)
			{
				data[11] |= 16;
			}
			else
			{
				data[11] &= unchecked((byte)-17);
			}
			if (secondBit8 > 0)
			{
				data[11] |= 64;
			}
			else
			{
				data[11] &= unchecked((byte)-65);
			}
			byte carry9 = (byte)(data[5] >> 5 & 255);
			data[5] = (byte)(data[5] << 3 & 255);
			data[5] = (byte)((data[5] | carry9) & 255);
			// data[24] is rotated before it trades places with data[9]. After Twist, index 9 holds
			// the rotated byte and index 24 holds the original data[9]. Correct swaps first and
			// then rotates data[24] left by 5.
			byte carry10 = (byte)(data[24] >> 5 & 255);
			data[24] = (byte)(data[24] << 3 & 255);
			data[24] = (byte)((data[24] | carry10) & 255);
			byte temp5 = data[9];
			data[9] = data[24];
			data[24] = temp5;
			data[15] = (byte)(data[15] ^ 204);
			byte firstBit9 = (byte)(data[20] >> 1 & 1);
			byte secondBit9 = (byte)(data[20] >> 7 & 1);
			if (firstBit9 > 0)
			{
				data[20] |= 128;
			}
			else
			{
				data[20] &= unchecked((byte)-129);
			}
			if (secondBit9 > 0)
			{
				data[20] |= 2;
			}
			else
			{
				data[20] &= unchecked((byte)-3);
			}
			// A byte swap is its own inverse, so Correct repeats it unchanged at the mirrored
			// point of its sequence.
			byte temp6 = data[25];
			data[25] = data[8];
			data[8] = temp6;
			byte firstBit10 = (byte)(data[3] >> 5 & 1);
			byte secondBit10 = (byte)(data[3] >> 5 & 1);
			if (firstBit10 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (secondBit10 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			byte temp7 = data[11];
			data[11] = data[30];
			data[30] = temp7;
		}

		/// <summary>
		/// Mirrors Twist branch for branch, applying each block's steps backwards. Rotations are
		/// undone with the complementary count, while XORs, byte swaps and bit exchanges repeat as
		/// they are. A length different from the one Twist got can select another branch and leave
		/// the bytes scrambled.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				data[3] = (byte)(data[3] ^ 202);
				data[0] = (byte)(data[0] ^ 190);
				byte firstBit1 = (byte)(data[3] >> 4 & 1);
				byte secondBit1 = (byte)(data[3] >> 7 & 1);
				if (firstBit1 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (secondBit1 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				return;
			}
			if (length < 16)
			{
				data[5] = (byte)(data[5] ^ 141);
				byte firstBit2 = (byte)(data[7] >> 1 & 1);
				byte secondBit2 = (byte)(data[7] >> 7 & 1);
				if (firstBit2 > 0)
				{
					data[7] |= 128;
				}
				else
				{
					data[7] &= unchecked((byte)-129);
				}
				if (secondBit2 > 0)
				{
					data[7] |= 2;
				}
				else
				{
					data[7] &= unchecked((byte)-3);
				}
				// A left rotation by 3 undoes Twist's rotation of data[0] by 5, since 5 + 3 = 8.
				byte carry1 = (byte)(data[0] >> 5 & 255);
				data[0] = (byte)(data[0] << 3 & 255);
				data[0] = (byte)((data[0] | carry1) & 255);
				data[7] = (byte)(data[7] ^ 123);
				byte temp1 = data[7];
				data[7] = data[1];
				data[1] = temp1;
				byte firstBit3 = (byte)(data[4] >> 1 & 1);
				byte secondBit3 = (byte)(data[4] >> 2 & 1);
				if (firstBit3 > 0)
				{
					data[4] |= 4;
				}
				else
				{
					data[4] &= unchecked((byte)-5);
				}
				if (secondBit3 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				byte firstBit4 = (byte)(data[7] >> 6 & 1);
				byte secondBit4 = (byte)(data[7] >> 4 & 1);
				if (firstBit4 > 0)
				{
					data[7] |= 16;
				}
				else
				{
					data[7] &= unchecked((byte)-17);
				}
				if (secondBit4 > 0)
				{
					data[7] |= 64;
				}
				else
				{
					data[7] &= unchecked((byte)-65);
				}
				byte carry2 = (byte)(data[3] >> 7 & 255);
				data[3] = (byte)(data[3] << 1 & 255);
				data[3] = (byte)((data[3] | carry2) & 255);
				byte temp2 = data[6];
				data[6] = data[1];
				data[1] = temp2;
				byte firstBit5 = (byte)(data[6] >> 1 & 1);
				byte secondBit5 = (byte)(data[6] >> 2 & 1);
				if (firstBit5 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				if (secondBit5 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
				byte carry3 = (byte)(data[5] >> 4 & 255);
				data[5] = (byte)(data[5] << 4 & 255);
				data[5] = (byte)((data[5] | carry3) & 255);
				// A left rotation by 7 is a right rotation by one, restoring Twist's left rotation
				// of data[6] by 1. It comes last because that rotation was Twist's first step in
				// this branch.
				byte carry4 = (byte)(data[6] >> 1 & 255);
				data[6] = (byte)(data[6] << 7 & 255);
				data[6] = (byte)((data[6] | carry4) & 255);
				return;
			}
			if (length < 32)
			{
				data[6] = (byte)(data[6] ^ 27);
				data[2] = (byte)(data[2] ^ 91);
				byte temp3 = data[11];
				data[11] = data[7];
				data[7] = temp3;
				byte carry5 = (byte)(data[12] >> 6 & 255);
				data[12] = (byte)(data[12] << 2 & 255);
				data[12] = (byte)((data[12] | carry5) & 255);
				byte carry6 = (byte)(data[14] >> 5 & 255);
				data[14] = (byte)(data[14] << 3 & 255);
				data[14] = (byte)((data[14] | carry6) & 255);
				// Together with the rotation by 6 below, this undoes Twist's rotations of data[15]
				// by 5 and then by 2.
				byte carry7 = (byte)(data[15] >> 5 & 255);
				data[15] = (byte)(data[15] << 3 & 255);
				data[15] = (byte)((data[15] | carry7) & 255);
				data[0] = (byte)(data[0] ^ 122);
				data[11] = (byte)(data[11] ^ 17);
				byte firstBit6 = (byte)(data[10] >> 6 & 1);
				byte secondBit6 = (byte)(data[10] >> 7 & 1);
				if (firstBit6 > 0)
				{
					data[10] |= 128;
				}
				else
				{
					data[10] &= unchecked((byte)-129);
				}
				if (secondBit6 > 0)
				{
					data[10] |= 64;
				}
				else
				{
					data[10] &= unchecked((byte)-65);
				}
				data[9] = (byte)(data[9] ^ 213);
				byte carry8 = (byte)(data[15] >> 2 & 255);
				data[15] = (byte)(data[15] << 6 & 255);
				data[15] = (byte)((data[15] | carry8) & 255);
				byte firstBit7 = (byte)(data[5] >> 6 & 1);
				byte secondBit7 = (byte)(data[5] >> 3 & 1);
				if (firstBit7 > 0)
				{
					data[5] |= 8;
				}
				else
				{
					data[5] &= unchecked((byte)-9);
				}
				if (secondBit7 > 0)
				{
					data[5] |= 64;
				}
				else
				{
					data[5] &= unchecked((byte)-65);
				}
				byte temp4 = data[3];
				data[3] = data[1];
				data[1] = temp4;
				return;
			}
			// Undoing starts with the last swap Twist made.
			byte temp5 = data[11];
			data[11] = data[30];
			data[30] = temp5;
			byte firstBit8 = (byte)(data[3] >> 5 & 1);
			byte secondBit8 = (byte)(data[3] >> 5 & 1);
			if (firstBit8 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (secondBit8 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			byte temp6 = data[25];
			data[25] = data[8];
			data[8] = temp6;
			byte firstBit9 = (byte)(data[20] >> 1 & 1);
			byte secondBit9 = (byte)(data[20] >> 7 & 1);
			if (firstBit9 > 0)
			{
				data[20] |= 128;
			}
			else
			{
				data[20] &= unchecked((byte)-129);
			}
			if (secondBit9 > 0)
			{
				data[20] |= 2;
			}
			else
			{
				data[20] &= unchecked((byte)-3);
			}
			data[15] = (byte)(data[15] ^ 204);
			byte temp7 = data[9];
			data[9] = data[24];
			data[24] = temp7;
			// After swapping back, data[24] holds the byte Twist rotated left by 3, so a rotation
			// by 5 restores it. data[5] is restored the same way.
			byte carry9 = (byte)(data[24] >> 3 & 255);
			data[24] = (byte)(data[24] << 5 & 255);
			data[24] = (byte)((data[24] | carry9) & 255);
			byte carry10 = (byte)(data[5] >> 3 & 255);
			data[5] = (byte)(data[5] << 5 & 255);
			data[5] = (byte)((data[5] | carry10) & 255);
			byte firstBit10 = (byte)(data[11] >> 6 & 1);
			byte secondBit10 = (byte)(data[11] >> 4 & 1);
			if (firstBit10 > 0)
			{
				data[11] |= 16;
			}
			else
			{
				data[11] &= unchecked((byte)-17);
			}
			if (secondBit10 > 0)
			{
				data[11] |= 64;
			}
			else
			{
				data[11] &= unchecked((byte)-65);
			}
			// The two masks that opened Twist are removed last.
			data[19] = (byte)(data[19] ^ 118);
			data[4] = (byte)(data[4] ^ 12);
		}
	}
}
