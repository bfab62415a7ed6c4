/*
 * Scrambles a byte buffer in place and reverses it. Twist runs one of four fixed step sequences,
 * chosen by the clamped length (4–7, 8–15, 16–31, or 32 and up), made of byte exchanges, XORs with
 * constants, rotations within a byte and two-bit swaps. Correct runs the same steps inverted and
 * in reverse order. Buffers under 4 bytes are unchanged, and no more than the first 32 bytes are
 * touched. The methods share no state, and Correct restores the data only when given the same
 * length Twist was.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_127 : PacketTwister
	{
		public PacketTwister_95800354_127()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			// Clamp the length, then return for lengths below 4; a zero or negative length also
			// returns here.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			int num;
			// Buffers of 4–7 bytes: exchange data[0] and data[1], then swap bits 6 and 1 of
			// data[3]. For example, 0x40 becomes 0x02.
			if (length < 8)
			{
				byte b = data[1];
				data[1] = data[0];
				data[0] = b;
				num = (int)(data[3] >> 3 & 1);
				int num2 = (int)(data[3] >> 3 & 1);
				if (num > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (num2 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				int num3 = (int)(data[3] >> 6 & 1);
				int num4 = (int)(data[3] >> 1 & 1);
				if (num3 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (num4 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				return;
			}
			// Buffers of 8–15 bytes change only data[1..7].
			if (length < 16)
			{
				int num5 = (int)(data[3] >> 5 & 1);
				int num6 = (int)(data[3] >> 6 & 1);
				if (num5 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (num6 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					data[3] &= unchecked((byte)-33);
				}
				int num7 = (int)(data[5] >> 1 & 1);
				int num8 = (int)(data[5] >> 2 & 1);
				if (num7 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				if (num8 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				// The original data[7] is XORed with 81, moved to data[4] by the next exchange,
				// and XORed there with 22. It ends as x ^ 71, since 0x51 ^ 0x16 = 0x47.
				int num9 = data[7];
				data[7] = (byte)(num9 ^ 81);
				byte b2 = data[1];
				data[1] = data[2];
				data[2] = b2;
				byte b3 = data[4];
				data[4] = data[7];
				data[7] = b3;
				// Rotate left by 2 the byte that came from data[4]: 0xC1 gives 0x03 | 0x04 = 0x07.
				int num10 = (int)(data[7] >> 6 & 255);
				data[7] = (byte)(data[7] << 2 & 255);
				data[7] = (byte)((int)(data[7] | (byte)num10) & 255);
				int num11 = data[4];
				data[4] = (byte)(num11 ^ 22);
				// That rotated byte then moves to data[3], and the bit-swapped data[3] moves to
				// data[7]. Correct exchanges them back before rotating data[7].
				byte b4 = data[7];
				data[7] = data[3];
				data[3] = b4;
				int num12 = (int)(data[5] >> 3 & 1);
				int num13 = (int)(data[5] >> 1 & 1);
				if (num12 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				if (num13 > 0)
				{
					data[5] |= 8;
				}
				else
				{
					data[5] &= unchecked((byte)-9);
				}
				// Rotate data[6] left by 3; Correct undoes this first with a right rotation by 3.
				int num14 = (int)(data[6] >> 5 & 255);
				data[6] = (byte)(data[6] << 3 & 255);
				data[6] = (byte)((int)(data[6] | (byte)num14) & 255);
				return;
			}
			// Buffers of 16–31 bytes: each step works on a different byte (13, 0, 15, 14), so
			// their order does not change the result.
			if (length < 32)
			{
				int num15 = data[13];
				data[13] = (byte)(num15 ^ 27);
				int num16 = data[0];
				data[0] = (byte)(num16 ^ 114);
				int num17 = (int)(data[15] >> 7 & 255);
				data[15] = (byte)(data[15] << 1 & 255);
				data[15] = (byte)((int)(data[15] | (byte)num17) & 255);
				// Rotate right by 3. Example: 0x21 gives (0x21 >> 3) | (0x21 << 5 & 255) = 0x04 |
				// 0x20 = 0x24.
				int num18 = (int)(data[14] >> 3 & 255);
				data[14] = (byte)(data[14] << 5 & 255);
				data[14] = (byte)((int)(data[14] | (byte)num18) & 255);
				return;
			}
			// Buffers of 32 bytes and up: data[29] is rotated left by 2, data[16] and data[19]
			// right by 3, and data[12] right by 1, followed by exchanges and a bit swap.
			int num19 = (int)(data[29] >> 6 & 255);
			data[29] = (byte)(data[29] << 2 & 255);
			data[29] = (byte)((int)(data[29] | (byte)num19) & 255);
			int num20 = (int)(data[16] >> 3 & 255);
			data[16] = (byte)(data[16] << 5 & 255);
			data[16] = (byte)((int)(data[16] | (byte)num20) & 255);
			int num21 = (int)(data[19] >> 3 & 255);
			data[19] = (byte)(data[19] << 5 & 255);
			data[19] = (byte)((int)(data[19] | (byte)num21) & 255);
			int num22 = (int)(data[12] >> 1 & 255);
			data[12] = (byte)(data[12] << 7 & 255);
			data[12] = (byte)((int)(data[12] | (byte)num22) & 255);
			// Index 31 is in range because this branch needs a length of at least 32, and the
			// length never exceeds data.Length.
			byte b5 = data[31];
			data[31] = data[14];
			data[14] = b5;
			int num23 = (int)(data[21] >> 2 & 1);
			int num24 = (int)(data[21] >> 1 & 1);
			if (num23 > 0)
			{
				data[21] |= 2;
			}
			else
			{
				data[21] &= unchecked((byte)-3);
			}
			if (num24 > 0)
			{
				data[21] |= 4;
			}
			else
			{
				data[21] &= unchecked((byte)-5);
			}
			// The rotated data[29] moves to data[6], so Correct exchanges first and only then
			// rotates data[29] back.
			int num25 = data[29];
			data[29] = data[6];
			data[6] = (byte)num25;
		}

		/// <summary>
		/// Mirrors Twist: same clamp and branch choice, with the steps in reverse order and the
		/// rotations turned the other way.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			int num;
			if (length < 8)
			{
				num = (int)(data[3] >> 6 & 1);
				int num2 = (int)(data[3] >> 1 & 1);
				if (num > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (num2 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				int num3 = (int)(data[3] >> 3 & 1);
				int num4 = (int)(data[3] >> 3 & 1);
				if (num3 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (num4 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				int num5 = data[1];
				data[1] = data[0];
				data[0] = (byte)num5;
				return;
			}
			if (length < 16)
			{
				// Undo Twist's last step first by rotating data[6] right by 3.
				int num6 = (int)(data[6] >> 3 & 255);
				data[6] = (byte)(data[6] << 5 & 255);
				data[6] = (byte)((int)(data[6] | (byte)num6) & 255);
				int num7 = (int)(data[5] >> 3 & 1);
				int num8 = (int)(data[5] >> 1 & 1);
				if (num7 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				if (num8 > 0)
				{
					data[5] |= 8;
				}
				else
				{
					data[5] &= unchecked((byte)-9);
				}
				int num9 = data[7];
				data[7] = data[3];
				data[3] = (byte)num9;
				int num10 = data[4];
				data[4] = (byte)(num10 ^ 22);
				// The right rotation by 2 undoes the left rotation, now that data[7] again holds
				// that byte.
				int num11 = (int)(data[7] >> 2 & 255);
				data[7] = (byte)(data[7] << 6 & 255);
				data[7] = (byte)((int)(data[7] | (byte)num11) & 255);
				int num12 = data[4];
				data[4] = data[7];
				data[7] = (byte)num12;
				int num13 = data[1];
				data[1] = data[2];
				data[2] = (byte)num13;
				// The XOR with 81 is removed only after the exchanges have put the byte back in
				// data[7].
				int num14 = data[7];
				data[7] = (byte)(num14 ^ 81);
				int num15 = (int)(data[5] >> 1 & 1);
				int num16 = (int)(data[5] >> 2 & 1);
				if (num15 > 0)
				{
					data[5] |= 4;
				}
				else
				{
					data[5] &= unchecked((byte)-5);
				}
				if (num16 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					data[5] &= unchecked((byte)-3);
				}
				int num17 = (int)(data[3] >> 5 & 1);
				int num18 = (int)(data[3] >> 6 & 1);
				if (num17 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (num18 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					data[3] &= unchecked((byte)-33);
				}
				return;
			}
			if (length < 32)
			{
				// Rotations here turn the opposite way from Twist: data[14] left by 3 and data[15]
				// right by 1.
				int num19 = (int)(data[14] >> 5 & 255);
				data[14] = (byte)(data[14] << 3 & 255);
				data[14] = (byte)((int)(data[14] | (byte)num19) & 255);
				int num20 = (int)(data[15] >> 1 & 255);
				data[15] = (byte)(data[15] << 7 & 255);
				data[15] = (byte)((int)(data[15] | (byte)num20) & 255);
				int num21 = data[0];
				data[0] = (byte)(num21 ^ 114);
				int num22 = data[13];
				data[13] = (byte)(num22 ^ 27);
				return;
			}
			int num23 = data[29];
			data[29] = data[6];
			data[6] = (byte)num23;
			int num24 = (int)(data[21] >> 2 & 1);
			int num25 = (int)(data[21] >> 1 & 1);
			if (num24 > 0)
			{
				data[21] |= 2;
			}
			else
			{
				data[21] &= unchecked((byte)-3);
			}
			if (num25 > 0)
			{
				data[21] |= 4;
			}
			else
			{
				data[21] &= unchecked((byte)-5);
			}
			int num26 = data[31];
			data[31] = data[14];
			data[14] = (byte)num26;
			int num27 = (int)(data[12] >> 7 & 255);
			data[12] = (byte)(data[12] << 1 & 255);
			data[12] = (byte)((int)(data[12] | (byte)num27) & 255);
			int num28 = (int)(data[19] >> 5 & 255);
			data[19] = (byte)(data[19] << 3 & 255);
			data[19] = (byte)((int)(data[19] | (byte)num28) & 255);
			int num29 = (int)(data[16] >> 5 & 255);
			data[16] = (byte)(data[16] << 3 & 255);
			data[16] = (byte)((int)(data[16] | (byte)num29) & 255);
			// Rotate data[29] right by 2 last, after the exchange with data[6] has returned its
			// byte.
			int num30 = (int)(data[29] >> 2 & 255);
			data[29] = (byte)(data[29] << 6 & 255);
			data[29] = (byte)((int)(data[29] | (byte)num30) & 255);
		}
	}
}
