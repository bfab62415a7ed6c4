/*
 * Scrambles a byte buffer in place and restores it, using steps that can each be undone: XOR with
 * a fixed constant, rotation of bits within one byte, exchange of two bytes, and exchange of two
 * bits inside one byte. Both methods use the smaller of length and data.Length and return at once
 * below 4. Otherwise they pick one of four fixed step sequences by that value: 4–7, 8–15, 16–31,
 * or 32 and up. Correct runs the inverse of each Twist step of the same sequence in reverse order,
 * so Twist then Correct with the same buffer size and length gives back the original bytes. No
 * state is kept between calls, and each sequence touches only fixed indexes below its bucket's
 * lower bound, so all other bytes stay as they are.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Holds no fields, so the empty constructor needs no setup and one instance can serve any
	/// number of buffers.
	/// </summary>
	public class PacketTwister_95800354_075 : PacketTwister
	{
		public PacketTwister_95800354_075()
		{
		}

		/// <summary>
		/// Changes data in place. Clamping length to data.Length keeps a too-large count from
		/// indexing past the array, and a negative or short length returns unchanged. A null data
		/// throws when its Length is read.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Rotates data[2] left by 1. The byte is promoted to int, the top bit wraps into
				// bit 0, and & 0xff keeps 8 bits. For example, 0x81 gives carry 1 and shifted
				// 0x02, so the result is 0x03; Correct undoes this with a left rotation by 7.
				byte carry1 = (byte)(data[2] >> 7 & 0xff);
				data[2] = (byte)(data[2] << 1 & 0xff);
				data[2] = (byte)((data[2] | carry1) & 0xff);
				byte temp1 = data[3];
				data[3] = data[2];
				data[2] = temp1;
				byte temp2 = data[2];
				data[2] = data[2];
				data[2] = temp2;
				// XOR with 148 is its own inverse, so Correct applies the same XOR at the mirrored
				// point.
				data[3] = (byte)(data[3] ^ 148);
				byte temp3 = data[2];
				data[2] = data[1];
				data[1] = temp3;
				// Swaps bits 1 and 6 of data[2]. Both bits are read before either write, so the
				// second write is not fed by the first. For example, 0x02 becomes 0x40. The mask
				// unchecked((byte)-65) is 0xBF and clears bit 6; -3 is 0xFD and clears bit 1.
				byte bitA1 = (byte)(data[2] >> 1 & 1);
				byte bitB1 = (byte)(data[2] >> 6 & 1);
				if (bitA1 > 0)
				{
					data[2] |= 0x40;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (bitB1 > 0)
				{
					data[2] |= 0x2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte temp4 = data[1];
				data[1] = data[2];
				data[2] = temp4;
				// Rotates data[2] left by 5: the right shift by 3 supplies the wrapped bits, so
				// 0x01 becomes 0x20. Correct reverses it with a left rotation by 3.
				byte carry2 = (byte)(data[2] >> 3 & 0xff);
				data[2] = (byte)(data[2] << 5 & 0xff);
				data[2] = (byte)((data[2] | carry2) & 0xff);
				data[0] = (byte)(data[0] ^ 187);
				byte temp5 = data[2];
				data[2] = data[3];
				data[3] = temp5;
				// Swaps bits 2 and 6 of data[1]; -5 is 0xFB and clears bit 2. As the last Twist
				// step here, it is the first one Correct undoes.
				byte bitA2 = (byte)(data[1] >> 2 & 1);
				byte bitB2 = (byte)(data[1] >> 6 & 1);
				if (bitA2 > 0)
				{
					data[1] |= 0x40;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (bitB2 > 0)
				{
					data[1] |= 0x4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
			}
			else if (length < 16)
			{
				// Handles 8–15 bytes, touching only data[0..7]. This step swaps bits 1 and 7 of
				// data[5]; -129 is 0x7F and clears bit 7.
				byte bitA1 = (byte)(data[5] >> 1 & 1);
				byte bitB1 = (byte)(data[5] >> 7 & 1);
				if (bitA1 > 0)
				{
					data[5] |= 0x80;
				}
				else
				{
					data[5] &= unchecked((byte)-129);
				}
				if (bitB1 > 0)
				{
					data[5] |= 0x2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				// Exchanging data[3] with data[7] before the rotation means the rotation acts on
				// the byte that came from index 7. Correct must rotate first and exchange
				// afterwards.
				byte temp1 = data[3];
				data[3] = data[7];
				data[7] = temp1;
				byte carry1 = (byte)(data[3] >> 6 & 0xff);
				data[3] = (byte)(data[3] << 2 & 0xff);
				data[3] = (byte)((data[3] | carry1) & 0xff);
				data[1] = (byte)(data[1] ^ 76);
				// data[0] gets two bit swaps, first bits 4 and 7, then bits 3 and 5. Correct
				// undoes them in the opposite order.
				byte bitA2 = (byte)(data[0] >> 4 & 1);
				byte bitB2 = (byte)(data[0] >> 7 & 1);
				if (bitA2 > 0)
				{
					data[0] |= 0x80;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (bitB2 > 0)
				{
					data[0] |= 0x10;
				}
				else
				{
					data[0] &= unchecked((byte)-17);
				}
				byte bitA3 = (byte)(data[0] >> 3 & 1);
				byte bitB3 = (byte)(data[0] >> 5 & 1);
				if (bitA3 > 0)
				{
					data[0] |= 0x20;
				}
				else
				{
					data[0] &= unchecked((byte)-33);
				}
				if (bitB3 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				// Swaps bits 5 and 1 of data[6]; -33 is 0xDF and clears bit 5.
				byte bitA4 = (byte)(data[6] >> 5 & 1);
				byte bitB4 = (byte)(data[6] >> 1 & 1);
				if (bitA4 > 0)
				{
					data[6] |= 0x2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
				if (bitB4 > 0)
				{
					data[6] |= 0x20;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				byte temp2 = data[3];
				data[3] = data[2];
				data[2] = temp2;
				// Rotates data[5] left by 6, so 0x04 becomes 0x01. This is the last step, so
				// Correct starts with a left rotation of data[5] by 2.
				byte carry2 = (byte)(data[5] >> 2 & 0xff);
				data[5] = (byte)(data[5] << 6 & 0xff);
				data[5] = (byte)((data[5] | carry2) & 0xff);
			}
			else if (length < 32)
			{
				// Handles 16–31 bytes, changing only indexes 1–4, 7–12 and 15. It opens by
				// swapping bits 7 and 6 of data[2].
				byte bitA1 = (byte)(data[2] >> 7 & 1);
				byte bitB1 = (byte)(data[2] >> 6 & 1);
				if (bitA1 > 0)
				{
					data[2] |= 0x40;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (bitB1 > 0)
				{
					data[2] |= 0x80;
				}
				else
				{
					data[2] &= unchecked((byte)-129);
				}
				byte carry1 = (byte)(data[10] >> 2 & 0xff);
				data[10] = (byte)(data[10] << 6 & 0xff);
				data[10] = (byte)((data[10] | carry1) & 0xff);
				// data[4] is XORed twice in this bucket, with 204 here and 58 later; Correct
				// applies 58 first and then 204.
				data[11] = (byte)(data[11] ^ 233);
				data[4] = (byte)(data[4] ^ 204);
				// data[9] is rotated left by 1 here and by 2 further on, 3 in total. Correct
				// undoes this with left rotations by 6 and then 7, which together make 13, that is
				// 5 within a byte.
				byte carry2 = (byte)(data[9] >> 7 & 0xff);
				data[9] = (byte)(data[9] << 1 & 0xff);
				data[9] = (byte)((data[9] | carry2) & 0xff);
				byte temp1 = data[1];
				data[1] = data[7];
				data[7] = temp1;
				byte carry3 = (byte)(data[3] >> 6 & 0xff);
				data[3] = (byte)(data[3] << 2 & 0xff);
				data[3] = (byte)((data[3] | carry3) & 0xff);
				data[12] = (byte)(data[12] ^ 96);
				byte carry4 = (byte)(data[9] >> 6 & 0xff);
				data[9] = (byte)(data[9] << 2 & 0xff);
				data[9] = (byte)((data[9] | carry4) & 0xff);
				data[4] = (byte)(data[4] ^ 58);
				// Rotates data[8] left by 7, which is right by 1, so 0x01 becomes 0x80.
				byte carry5 = (byte)(data[8] >> 1 & 0xff);
				data[8] = (byte)(data[8] << 7 & 0xff);
				data[8] = (byte)((data[8] | carry5) & 0xff);
				byte carry6 = (byte)(data[15] >> 6 & 0xff);
				data[15] = (byte)(data[15] << 2 & 0xff);
				data[15] = (byte)((data[15] | carry6) & 0xff);
			}
			else
			{
				// Handles 32 bytes or more; only indexes 4, 16, 19, 25, 26, 28 and 30 change,
				// however long the buffer is. This step rotates data[30] left by 7.
				byte carry1 = (byte)(data[30] >> 1 & 0xff);
				data[30] = (byte)(data[30] << 7 & 0xff);
				data[30] = (byte)((data[30] | carry1) & 0xff);
				// The exchange comes before the rotation, so the rotated byte at index 26 is the
				// one that came from index 28.
				byte temp1 = data[26];
				data[26] = data[28];
				data[28] = temp1;
				byte carry2 = (byte)(data[26] >> 6 & 0xff);
				data[26] = (byte)(data[26] << 2 & 0xff);
				data[26] = (byte)((data[26] | carry2) & 0xff);
				// Together with the left rotation by 7 above, this left rotation by 1 returns
				// data[30] to its value on entry, so the XOR with 103 below is what changes it.
				byte carry3 = (byte)(data[30] >> 7 & 0xff);
				data[30] = (byte)(data[30] << 1 & 0xff);
				data[30] = (byte)((data[30] | carry3) & 0xff);
				data[30] = (byte)(data[30] ^ 103);
				// Swaps bits 6 and 4 of data[25]; -17 is 0xEF and clears bit 4.
				byte bitA1 = (byte)(data[25] >> 6 & 1);
				byte bitB1 = (byte)(data[25] >> 4 & 1);
				if (bitA1 > 0)
				{
					data[25] |= 0x10;
				}
				else
				{
					data[25] &= unchecked((byte)-17);
				}
				if (bitB1 > 0)
				{
					data[25] |= 0x40;
				}
				else
				{
					data[25] &= unchecked((byte)-65);
				}
				byte carry4 = (byte)(data[19] >> 6 & 0xff);
				data[19] = (byte)(data[19] << 2 & 0xff);
				data[19] = (byte)((data[19] | carry4) & 0xff);
				byte carry5 = (byte)(data[16] >> 6 & 0xff);
				data[16] = (byte)(data[16] << 2 & 0xff);
				data[16] = (byte)((data[16] | carry5) & 0xff);
				// The XOR with 21 is the final Twist step, so Correct applies it first.
				data[4] = (byte)(data[4] ^ 21);
			}
		}

		/// <summary>
		/// Undoes Twist for the same data.Length and length. It clamps the same way, picks the same
		/// bucket and runs the inverses in reverse order. XORs and exchanges repeat unchanged, and
		/// a left rotation by n becomes a left rotation by 8 − n.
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
				// Swapping bits 2 and 6 of data[1] again reverses Twist's last step, because a bit
				// swap is its own inverse.
				byte bitA1 = (byte)(data[1] >> 2 & 1);
				byte bitB1 = (byte)(data[1] >> 6 & 1);
				if (bitA1 > 0)
				{
					data[1] |= 0x40;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (bitB1 > 0)
				{
					data[1] |= 0x4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				byte temp1 = data[2];
				data[2] = data[3];
				data[3] = temp1;
				data[0] = (byte)(data[0] ^ 187);
				// Rotates data[2] left by 3, undoing Twist's rotation by 5; for example, 0x20
				// returns to 0x01.
				byte carry1 = (byte)(data[2] >> 5 & 0xff);
				data[2] = (byte)(data[2] << 3 & 0xff);
				data[2] = (byte)((data[2] | carry1) & 0xff);
				byte temp2 = data[1];
				data[1] = data[2];
				data[2] = temp2;
				byte bitA2 = (byte)(data[2] >> 1 & 1);
				byte bitB2 = (byte)(data[2] >> 6 & 1);
				if (bitA2 > 0)
				{
					data[2] |= 0x40;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (bitB2 > 0)
				{
					data[2] |= 0x2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte temp3 = data[2];
				data[2] = data[1];
				data[1] = temp3;
				data[3] = (byte)(data[3] ^ 148);
				byte temp4 = data[2];
				data[2] = data[2];
				data[2] = temp4;
				byte temp5 = data[3];
				data[3] = data[2];
				data[2] = temp5;
				// A left rotation by 7 undoes Twist's first step; for example, 0x03 becomes 0x81.
				byte carry2 = (byte)(data[2] >> 1 & 0xff);
				data[2] = (byte)(data[2] << 7 & 0xff);
				data[2] = (byte)((data[2] | carry2) & 0xff);
			}
			else if (length < 16)
			{
				// Handles 8–15 bytes. The left rotation by 2 undoes Twist's final rotation by 6,
				// taking 0x01 back to 0x04.
				byte carry1 = (byte)(data[5] >> 6 & 0xff);
				data[5] = (byte)(data[5] << 2 & 0xff);
				data[5] = (byte)((data[5] | carry1) & 0xff);
				byte temp1 = data[3];
				data[3] = data[2];
				data[2] = temp1;
				byte bitA1 = (byte)(data[6] >> 5 & 1);
				byte bitB1 = (byte)(data[6] >> 1 & 1);
				if (bitA1 > 0)
				{
					data[6] |= 0x2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
				if (bitB1 > 0)
				{
					data[6] |= 0x20;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				// Bits 3 and 5 of data[0] are swapped before bits 4 and 7, the reverse of Twist's
				// order.
				byte bitA2 = (byte)(data[0] >> 3 & 1);
				byte bitB2 = (byte)(data[0] >> 5 & 1);
				if (bitA2 > 0)
				{
					data[0] |= 0x20;
				}
				else
				{
					data[0] &= unchecked((byte)-33);
				}
				if (bitB2 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				byte bitA3 = (byte)(data[0] >> 4 & 1);
				byte bitB3 = (byte)(data[0] >> 7 & 1);
				if (bitA3 > 0)
				{
					data[0] |= 0x80;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (bitB3 > 0)
				{
					data[0] |= 0x10;
				}
				else
				{
					data[0] &= unchecked((byte)-17);
				}
				data[1] = (byte)(data[1] ^ 76);
				// data[3] is rotated left by 6 before it is exchanged with data[7]. Exchanging
				// first would rotate the wrong byte.
				byte carry2 = (byte)(data[3] >> 2 & 0xff);
				data[3] = (byte)(data[3] << 6 & 0xff);
				data[3] = (byte)((data[3] | carry2) & 0xff);
				byte temp2 = data[3];
				data[3] = data[7];
				data[7] = temp2;
				byte bitA4 = (byte)(data[5] >> 1 & 1);
				byte bitB4 = (byte)(data[5] >> 7 & 1);
				if (bitA4 > 0)
				{
					data[5] |= 0x80;
				}
				else
				{
					data[5] &= unchecked((byte)-129);
				}
				if (bitB4 > 0)
				{
					data[5] |= 0x2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
			}
			else if (length < 32)
			{
				// Handles 16–31 bytes. The left rotation by 6 undoes Twist's last rotation of
				// data[15] by 2.
				byte carry1 = (byte)(data[15] >> 2 & 0xff);
				data[15] = (byte)(data[15] << 6 & 0xff);
				data[15] = (byte)((data[15] | carry1) & 0xff);
				// A left rotation by 1 undoes Twist's rotation of data[8] by 7.
				byte carry2 = (byte)(data[8] >> 7 & 0xff);
				data[8] = (byte)(data[8] << 1 & 0xff);
				data[8] = (byte)((data[8] | carry2) & 0xff);
				data[4] = (byte)(data[4] ^ 58);
				// These two rotations of data[9], by 6 here and by 7 below, undo Twist's rotations
				// by 2 and by 1 in reverse order.
				byte carry3 = (byte)(data[9] >> 2 & 0xff);
				data[9] = (byte)(data[9] << 6 & 0xff);
				data[9] = (byte)((data[9] | carry3) & 0xff);
				data[12] = (byte)(data[12] ^ 96);
				byte carry4 = (byte)(data[3] >> 2 & 0xff);
				data[3] = (byte)(data[3] << 6 & 0xff);
				data[3] = (byte)((data[3] | carry4) & 0xff);
				byte temp1 = data[1];
				data[1] = data[7];
				data[7] = temp1;
				byte carry5 = (byte)(data[9] >> 1 & 0xff);
				data[9] = (byte)(data[9] << 7 & 0xff);
				data[9] = (byte)((data[9] | carry5) & 0xff);
				data[4] = (byte)(data[4] ^ 204);
				data[11] = (byte)(data[11] ^ 233);
				byte carry6 = (byte)(data[10] >> 6 & 0xff);
				data[10] = (byte)(data[10] << 2 & 0xff);
				data[10] = (byte)((data[10] | carry6) & 0xff);
				// The final bit swap on data[2] reverses Twist's first step.
				byte bitA1 = (byte)(data[2] >> 7 & 1);
				byte bitB1 = (byte)(data[2] >> 6 & 1);
				if (bitA1 > 0)
				{
					data[2] |= 0x40;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (bitB1 > 0)
				{
					data[2] |= 0x80;
				}
				else
				{
					data[2] &= unchecked((byte)-129);
				}
			}
			else
			{
				// Handles 32 bytes or more. The XOR with 21 comes first because it was Twist's
				// last step.
				data[4] = (byte)(data[4] ^ 21);
				byte carry1 = (byte)(data[16] >> 2 & 0xff);
				data[16] = (byte)(data[16] << 6 & 0xff);
				data[16] = (byte)((data[16] | carry1) & 0xff);
				byte carry2 = (byte)(data[19] >> 2 & 0xff);
				data[19] = (byte)(data[19] << 6 & 0xff);
				data[19] = (byte)((data[19] | carry2) & 0xff);
				byte bitA1 = (byte)(data[25] >> 6 & 1);
				byte bitB1 = (byte)(data[25] >> 4 & 1);
				if (bitA1 > 0)
				{
					data[25] |= 0x10;
				}
				else
				{
					data[25] &= unchecked((byte)-17);
				}
				if (bitB1 > 0)
				{
					data[25] |= 0x40;
				}
				else
				{
					data[25] &= unchecked((byte)-65);
				}
				data[30] = (byte)(data[30] ^ 103);
				// Rotates data[30] left by 7, undoing Twist's later left rotation by 1. The
				// rotation at the end undoes the earlier one by 7.
				byte carry3 = (byte)(data[30] >> 1 & 0xff);
				data[30] = (byte)(data[30] << 7 & 0xff);
				data[30] = (byte)((data[30] | carry3) & 0xff);
				// data[26] is rotated back before the exchange, so the rotation acts on the byte
				// Twist rotated.
				byte carry4 = (byte)(data[26] >> 2 & 0xff);
				data[26] = (byte)(data[26] << 6 & 0xff);
				data[26] = (byte)((data[26] | carry4) & 0xff);
				byte temp1 = data[26];
				data[26] = data[28];
				data[28] = temp1;
				byte carry5 = (byte)(data[30] >> 7 & 0xff);
				data[30] = (byte)(data[30] << 1 & 0xff);
				data[30] = (byte)((data[30] | carry5) & 0xff);
			}
		}
	}
}
