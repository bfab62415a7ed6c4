/*
 * Scrambles a byte buffer in place and restores it, using XOR with fixed constants, rotations
 * within a byte, byte exchanges and bit exchanges within a byte. Both methods clamp length to
 * data.Length, return below 4, and pick one of four step sequences by the buckets 4–7, 8–15, 16–31
 * and 32 or more. Correct runs the inverse of each Twist step in reverse order for the same
 * bucket, so Twist then Correct with the same buffer and length gives back the bytes. No state is
 * kept between calls.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Holds no fields, so instances carry nothing from one call to the next.
	/// </summary>
	public class PacketTwister_95800354_076 : PacketTwister
	{
		public PacketTwister_95800354_076()
		{
		}

		/// <summary>
		/// Changes data in place. The bytes outside the fixed indexes of the chosen sequence are
		/// left as they are, and a null data throws when its Length is read.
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
				// Exchanges data[0] and data[1], so the XOR with 152 below lands on the byte that
				// came from index 1.
				byte temp1 = data[0];
				data[0] = data[1];
				data[1] = temp1;
				byte temp2 = data[0];
				data[0] = data[0];
				data[0] = temp2;
				data[0] = (byte)(data[0] ^ 152);
				// Swaps bits 3 and 4 of data[3]: 0x08 becomes 0x10. -17 is 0xEF and clears bit 4;
				// -9 is 0xF7 and clears bit 3.
				byte bitA1 = (byte)(data[3] >> 3 & 1);
				byte bitB1 = (byte)(data[3] >> 4 & 1);
				if (bitA1 > 0)
				{
					data[3] |= 0x10;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				if (bitB1 > 0)
				{
					data[3] |= 0x8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
			}
			else if (length < 16)
			{
				// Handles 8–15 bytes. data[0] is XORed before it is exchanged with data[6] at the
				// end, so the XORed byte ends up at index 6.
				data[0] = (byte)(data[0] ^ 141);
				// Rotates data[2] left by 5, so 0x01 becomes 0x20; Correct rotates it left by 3.
				byte carry1 = (byte)(data[2] >> 3 & 0xff);
				data[2] = (byte)(data[2] << 5 & 0xff);
				data[2] = (byte)((data[2] | carry1) & 0xff);
				// The rotation comes before the XOR with 31, and the two steps do not commute.
				// Correct therefore XORs first and rotates afterwards.
				byte carry2 = (byte)(data[5] >> 3 & 0xff);
				data[5] = (byte)(data[5] << 5 & 0xff);
				data[5] = (byte)((data[5] | carry2) & 0xff);
				data[5] = (byte)(data[5] ^ 31);
				byte temp1 = data[6];
				data[6] = data[0];
				data[0] = temp1;
			}
			else if (length < 32)
			{
				byte bitA1 = (byte)(data[14] >> 4 & 1);
				byte bitB1 = (byte)(data[14] >> 4 & 1);
				if (bitA1 > 0)
				{
					data[14] |= 0x10;
				}
				else
				{
					data[14] &= unchecked((byte)-17);
				}
				if (bitB1 > 0)
				{
					data[14] |= 0x10;
				}
				else
				{
					data[14] &= unchecked((byte)-17);
				}
				// Handles 16–31 bytes. data[4] is rotated left by 1, so 0x80 becomes 0x01.
				byte carry1 = (byte)(data[4] >> 7 & 0xff);
				data[4] = (byte)(data[4] << 1 & 0xff);
				data[4] = (byte)((data[4] | carry1) & 0xff);
				// Swaps bits 5 and 4 of data[5]; -33 is 0xDF and clears bit 5.
				byte bitA2 = (byte)(data[5] >> 5 & 1);
				byte bitB2 = (byte)(data[5] >> 4 & 1);
				if (bitA2 > 0)
				{
					data[5] |= 0x10;
				}
				else
				{
					data[5] &= unchecked((byte)-17);
				}
				if (bitB2 > 0)
				{
					data[5] |= 0x20;
				}
				else
				{
					data[5] &= unchecked((byte)-33);
				}
				// Bits 4 and 3 of data[3] are swapped before the XOR with 223, so Correct must XOR
				// first and swap afterwards.
				byte bitA3 = (byte)(data[3] >> 4 & 1);
				byte bitB3 = (byte)(data[3] >> 3 & 1);
				if (bitA3 > 0)
				{
					data[3] |= 0x8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (bitB3 > 0)
				{
					data[3] |= 0x10;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				// Rotates data[10] left by 2; Correct rotates it left by 6.
				byte carry2 = (byte)(data[10] >> 6 & 0xff);
				data[10] = (byte)(data[10] << 2 & 0xff);
				data[10] = (byte)((data[10] | carry2) & 0xff);
				data[3] = (byte)(data[3] ^ 223);
			}
			else
			{
				// Handles 32 bytes or more. This step swaps bits 4 and 6 of data[31]; -65 is 0xBF
				// and clears bit 6.
				byte bitA1 = (byte)(data[31] >> 4 & 1);
				byte bitB1 = (byte)(data[31] >> 6 & 1);
				if (bitA1 > 0)
				{
					data[31] |= 0x40;
				}
				else
				{
					data[31] &= unchecked((byte)-65);
				}
				if (bitB1 > 0)
				{
					data[31] |= 0x10;
				}
				else
				{
					data[31] &= unchecked((byte)-17);
				}
				byte temp1 = data[28];
				data[28] = data[11];
				data[11] = temp1;
				byte bitA2 = (byte)(data[18] >> 5 & 1);
				byte bitB2 = (byte)(data[18] >> 5 & 1);
				if (bitA2 > 0)
				{
					data[18] |= 0x20;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
				if (bitB2 > 0)
				{
					data[18] |= 0x20;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
				data[25] = (byte)(data[25] ^ 67);
				// Swaps bits 1 and 6 of data[18]. data[18] is XORed with 220 further on, so
				// Correct XORs it before this swap.
				byte bitA3 = (byte)(data[18] >> 1 & 1);
				byte bitB3 = (byte)(data[18] >> 6 & 1);
				if (bitA3 > 0)
				{
					data[18] |= 0x40;
				}
				else
				{
					data[18] &= unchecked((byte)-65);
				}
				if (bitB3 > 0)
				{
					data[18] |= 0x2;
				}
				else
				{
					data[18] &= unchecked((byte)-3);
				}
				byte carry1 = (byte)(data[13] >> 2 & 0xff);
				data[13] = (byte)(data[13] << 6 & 0xff);
				data[13] = (byte)((data[13] | carry1) & 0xff);
				// A rotation by 4 exchanges the two halves of the byte and is its own inverse:
				// 0xAB becomes 0xBA.
				byte carry2 = (byte)(data[20] >> 4 & 0xff);
				data[20] = (byte)(data[20] << 4 & 0xff);
				data[20] = (byte)((data[20] | carry2) & 0xff);
				// Rotates data[0] left by 2, so 0x01 becomes 0x04; Correct rotates it left by 6.
				byte carry3 = (byte)(data[0] >> 6 & 0xff);
				data[0] = (byte)(data[0] << 2 & 0xff);
				data[0] = (byte)((data[0] | carry3) & 0xff);
				// Swaps bits 7 and 1 of data[8]; -3 clears bit 1 and -129 clears bit 7.
				byte bitA4 = (byte)(data[8] >> 7 & 1);
				byte bitB4 = (byte)(data[8] >> 1 & 1);
				if (bitA4 > 0)
				{
					data[8] |= 0x2;
				}
				else
				{
					data[8] &= unchecked((byte)-3);
				}
				if (bitB4 > 0)
				{
					data[8] |= 0x80;
				}
				else
				{
					data[8] &= unchecked((byte)-129);
				}
				data[18] = (byte)(data[18] ^ 220);
				byte bitA5 = (byte)(data[0] >> 3 & 1);
				byte bitB5 = (byte)(data[0] >> 3 & 1);
				if (bitA5 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (bitB5 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
			}
		}

		/// <summary>
		/// Undoes Twist for the same buffer size and length by clamping the same way, picking the
		/// same bucket and running the inverse steps in reverse order. Each left rotation by n is
		/// undone by a left rotation by 8 − n.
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
				// Starts with Twist's last step, the swap of bits 3 and 4 in data[3].
				byte bitA1 = (byte)(data[3] >> 3 & 1);
				byte bitB1 = (byte)(data[3] >> 4 & 1);
				if (bitA1 > 0)
				{
					data[3] |= 0x10;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				if (bitB1 > 0)
				{
					data[3] |= 0x8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				// XORs before exchanging, so the constant 152 is removed from the byte Twist
				// XORed, which still sits at index 0.
				data[0] = (byte)(data[0] ^ 152);
				byte temp1 = data[0];
				data[0] = data[0];
				data[0] = temp1;
				byte temp2 = data[0];
				data[0] = data[1];
				data[1] = temp2;
			}
			else if (length < 16)
			{
				// Handles 8–15 bytes. Exchanging data[6] and data[0] back first lets the XOR with
				// 141 at the end land on index 0, where Twist applied it.
				byte temp1 = data[6];
				data[6] = data[0];
				data[0] = temp1;
				// Worked case: Twist takes 0x01 to 0x20 by rotation, then to 0x3F by the XOR. Here
				// 0x3F XOR 31 gives 0x20, and the left rotation by 3 gives 0x01.
				data[5] = (byte)(data[5] ^ 31);
				byte carry1 = (byte)(data[5] >> 5 & 0xff);
				data[5] = (byte)(data[5] << 3 & 0xff);
				data[5] = (byte)((data[5] | carry1) & 0xff);
				byte carry2 = (byte)(data[2] >> 5 & 0xff);
				data[2] = (byte)(data[2] << 3 & 0xff);
				data[2] = (byte)((data[2] | carry2) & 0xff);
				data[0] = (byte)(data[0] ^ 141);
			}
			else if (length < 32)
			{
				// Handles 16–31 bytes. The XOR with 223 is undone first, so the bit swap below
				// sees the byte as Twist swapped it.
				data[3] = (byte)(data[3] ^ 223);
				byte carry1 = (byte)(data[10] >> 2 & 0xff);
				data[10] = (byte)(data[10] << 6 & 0xff);
				data[10] = (byte)((data[10] | carry1) & 0xff);
				byte bitA1 = (byte)(data[3] >> 4 & 1);
				byte bitB1 = (byte)(data[3] >> 3 & 1);
				if (bitA1 > 0)
				{
					data[3] |= 0x8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (bitB1 > 0)
				{
					data[3] |= 0x10;
				}
				else
				{
					data[3] &= unchecked((byte)-17);
				}
				byte bitA2 = (byte)(data[5] >> 5 & 1);
				byte bitB2 = (byte)(data[5] >> 4 & 1);
				if (bitA2 > 0)
				{
					data[5] |= 0x10;
				}
				else
				{
					data[5] &= unchecked((byte)-17);
				}
				if (bitB2 > 0)
				{
					data[5] |= 0x20;
				}
				else
				{
					data[5] &= unchecked((byte)-33);
				}
				// Rotates data[4] left by 7, undoing Twist's rotation by 1; for example, 0x01
				// returns to 0x80.
				byte carry2 = (byte)(data[4] >> 1 & 0xff);
				data[4] = (byte)(data[4] << 7 & 0xff);
				data[4] = (byte)((data[4] | carry2) & 0xff);
				byte bitA3 = (byte)(data[14] >> 4 & 1);
				byte bitB3 = (byte)(data[14] >> 4 & 1);
				if (bitA3 > 0)
				{
					data[14] |= 0x10;
				}
				else
				{
					data[14] &= unchecked((byte)-17);
				}
				if (bitB3 > 0)
				{
					data[14] |= 0x10;
				}
				else
				{
					data[14] &= unchecked((byte)-17);
				}
			}
			else
			{
				byte bitA1 = (byte)(data[0] >> 3 & 1);
				byte bitB1 = (byte)(data[0] >> 3 & 1);
				if (bitA1 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (bitB1 > 0)
				{
					data[0] |= 0x8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				// Handles 32 bytes or more. data[18] loses its XOR with 220 before its bits 1 and
				// 6 are swapped back, reversing Twist's order.
				data[18] = (byte)(data[18] ^ 220);
				byte bitA2 = (byte)(data[8] >> 7 & 1);
				byte bitB2 = (byte)(data[8] >> 1 & 1);
				if (bitA2 > 0)
				{
					data[8] |= 0x2;
				}
				else
				{
					data[8] &= unchecked((byte)-3);
				}
				if (bitB2 > 0)
				{
					data[8] |= 0x80;
				}
				else
				{
					data[8] &= unchecked((byte)-129);
				}
				// Rotates data[0] left by 6, so 0x04 returns to 0x01.
				byte carry1 = (byte)(data[0] >> 2 & 0xff);
				data[0] = (byte)(data[0] << 6 & 0xff);
				data[0] = (byte)((data[0] | carry1) & 0xff);
				byte carry2 = (byte)(data[20] >> 4 & 0xff);
				data[20] = (byte)(data[20] << 4 & 0xff);
				data[20] = (byte)((data[20] | carry2) & 0xff);
				// A left rotation by 2 undoes Twist's rotation of data[13] by 6.
				byte carry3 = (byte)(data[13] >> 6 & 0xff);
				data[13] = (byte)(data[13] << 2 & 0xff);
				data[13] = (byte)((data[13] | carry3) & 0xff);
				byte bitA3 = (byte)(data[18] >> 1 & 1);
				byte bitB3 = (byte)(data[18] >> 6 & 1);
				if (bitA3 > 0)
				{
					data[18] |= 0x40;
				}
				else
				{
					data[18] &= unchecked((byte)-65);
				}
				if (bitB3 > 0)
				{
					data[18] |= 0x2;
				}
				else
				{
					data[18] &= unchecked((byte)-3);
				}
				data[25] = (byte)(data[25] ^ 67);
				byte bitA4 = (byte)(data[18] >> 5 & 1);
				byte bitB4 = (byte)(data[18] >> 5 & 1);
				if (bitA4 > 0)
				{
					data[18] |= 0x20;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
				if (bitB4 > 0)
				{
					data[18] |= 0x20;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
				// Exchanges data[28] and data[11] back, then undoes Twist's first step, the swap
				// of bits 4 and 6 in data[31].
				byte temp1 = data[28];
				data[28] = data[11];
				data[11] = temp1;
				byte bitA5 = (byte)(data[31] >> 4 & 1);
				byte bitB5 = (byte)(data[31] >> 6 & 1);
				if (bitA5 > 0)
				{
					data[31] |= 0x40;
				}
				else
				{
					data[31] &= unchecked((byte)-65);
				}
				if (bitB5 > 0)
				{
					data[31] |= 0x10;
				}
				else
				{
					data[31] &= unchecked((byte)-17);
				}
			}
		}
	}
}
