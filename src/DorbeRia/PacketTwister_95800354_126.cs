/*
 * Scrambles and unscrambles a byte buffer in place. Twist applies a fixed sequence of byte
 * exchanges, XORs with constants, rotations within a byte and swaps of two bits inside a byte, and
 * Correct applies the inverse of each step in reverse order, so Correct after Twist restores the
 * buffer. Both methods clamp the length to the array size and choose one of four step sequences by
 * that length: 4–7, 8–15, 16–31, or 32 and up. Buffers shorter than 4 are left as they are, and
 * only the first 31 bytes are ever touched, so trailing data passes through. The methods keep no
 * state, but a caller must pass the same length to both so that the same sequence is chosen.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Any change to a step in one method needs the mirrored change in the other, since nothing
	/// here checks that Correct undoes Twist.
	/// </summary>
	public class PacketTwister_95800354_126 : PacketTwister
	{
		public PacketTwister_95800354_126()
		{
		}

		/// <summary>
		/// Steps inside each branch act on overlapping bytes, so their order is part of the format.
		/// A step that moves a byte changes which later steps see it.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping keeps a length larger than the array from indexing past its end. A length
			// under 4, including zero or a negative value, leaves data untouched, and a null array
			// throws at data.Length.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			int num;
			// Buffers of 4–7 bytes change only data[0..2], so data[3] and any later bytes pass
			// through.
			if (length < 8)
			{
				// Two-bit swap: both bits are read before either is written, because setting bit 6
				// first would overwrite the value needed for bit 4. A mask such as
				// unchecked((byte)-65) is 0xBF, which clears only bit 6. Example: 0x10 (bit 4 set,
				// bit 6 clear) becomes 0x40.
				num = (int)(data[2] >> 4 & 1);
				int num2 = (int)(data[2] >> 6 & 1);
				if (num > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (num2 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				int num3 = (int)(data[0] >> 7 & 1);
				int num4 = (int)(data[0] >> 7 & 1);
				if (num3 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (num4 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				// XOR with a constant is its own inverse, so Correct removes it with the same
				// constant.
				int num5 = data[1];
				data[1] = (byte)(num5 ^ 191);
				// Exchanging after the XOR sends the XORed original data[1] to data[2], where the
				// rotation below acts on it. Correct must therefore rotate back, exchange, then
				// XOR, in that order.
				byte b = data[1];
				data[1] = data[2];
				data[2] = b;
				// Rotate right by 1, so the low bit wraps to bit 7. Example: 0x03 gives (0x03 >>
				// 1) | (0x03 << 7 & 255) = 0x01 | 0x80 = 0x81.
				int num6 = (int)(data[2] >> 1 & 255);
				data[2] = (byte)(data[2] << 7 & 255);
				data[2] = (byte)((int)(data[2] | (byte)num6) & 255);
				return;
			}
			// Buffers of 8–15 bytes change only data[0..7].
			if (length < 16)
			{
				int num7 = (int)(data[2] >> 1 & 255);
				data[2] = (byte)(data[2] << 7 & 255);
				data[2] = (byte)((int)(data[2] | (byte)num7) & 255);
				byte b2 = data[4];
				data[4] = data[3];
				data[3] = b2;
				int num8 = (int)(data[6] >> 4 & 1);
				int num9 = (int)(data[6] >> 2 & 1);
				if (num8 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				if (num9 > 0)
				{
					data[6] |= 16;
				}
				else
				{
					data[6] &= unchecked((byte)-17);
				}
				int num10 = data[5];
				data[5] = (byte)(num10 ^ 98);
				int num11 = data[0];
				data[0] = (byte)(num11 ^ 44);
				int num12 = (int)(data[1] >> 4 & 1);
				int num13 = (int)(data[1] >> 5 & 1);
				if (num12 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (num13 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				int num14 = (int)(data[4] >> 3 & 1);
				int num15 = (int)(data[4] >> 4 & 1);
				if (num14 > 0)
				{
					data[4] |= 16;
				}
				else
				{
					data[4] &= unchecked((byte)-17);
				}
				if (num15 > 0)
				{
					data[4] |= 8;
				}
				else
				{
					data[4] &= unchecked((byte)-9);
				}
				int num16 = (int)(data[3] >> 7 & 1);
				int num17 = (int)(data[3] >> 7 & 1);
				if (num16 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (num17 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				// Exchanging data[1] and data[7] here carries the bit swap just done on data[1]
				// over to data[7]. The next bit swap then acts on the byte that came from data[7].
				int num18 = data[1];
				data[1] = data[7];
				data[7] = (byte)num18;
				int num19 = (int)(data[1] >> 4 & 1);
				int num20 = (int)(data[1] >> 6 & 1);
				if (num19 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (num20 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				// This second swap on data[6] shares bit 4 with the earlier 4↔2 swap, so together
				// they cycle three bits: original bit 2 ends in bit 3, bit 3 in bit 4, and bit 4
				// in bit 2. Only undoing both, this one first, restores the byte.
				int num21 = (int)(data[6] >> 4 & 1);
				int num22 = (int)(data[6] >> 3 & 1);
				if (num21 > 0)
				{
					data[6] |= 8;
				}
				else
				{
					data[6] &= unchecked((byte)-9);
				}
				if (num22 > 0)
				{
					data[6] |= 16;
				}
				else
				{
					data[6] &= unchecked((byte)-17);
				}
				int num23 = (int)(data[2] >> 1 & 1);
				int num24 = (int)(data[2] >> 2 & 1);
				if (num23 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (num24 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				int num25 = data[4];
				data[4] = (byte)(num25 ^ 111);
				return;
			}
			// Buffers of 16–31 bytes change only bytes up to data[14].
			if (length < 32)
			{
				int num26 = data[4];
				data[4] = (byte)(num26 ^ 41);
				// data[8] gets four bit swaps in this branch: 5↔2, 1↔3, 5↔2 again, then 3↔5. They
				// overlap on bits 3 and 5, so the combined effect depends on their order, and
				// Correct replays them from last to first.
				int num27 = (int)(data[8] >> 5 & 1);
				int num28 = (int)(data[8] >> 2 & 1);
				if (num27 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (num28 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				// Rotate left by 3. Example: 0x21 gives (0x21 >> 5) | (0x21 << 3 & 255) = 0x01 |
				// 0x08 = 0x09.
				int num29 = (int)(data[14] >> 5 & 255);
				data[14] = (byte)(data[14] << 3 & 255);
				data[14] = (byte)((int)(data[14] | (byte)num29) & 255);
				int num30 = (int)(data[5] >> 1 & 255);
				data[5] = (byte)(data[5] << 7 & 255);
				data[5] = (byte)((int)(data[5] | (byte)num30) & 255);
				int num31 = data[10];
				data[10] = (byte)(num31 ^ 221);
				int num32 = (int)(data[10] >> 1 & 1);
				int num33 = (int)(data[10] >> 3 & 1);
				if (num32 > 0)
				{
					data[10] |= 8;
				}
				else
				{
					data[10] &= unchecked((byte)-9);
				}
				if (num33 > 0)
				{
					data[10] |= 2;
				}
				else
				{
					data[10] &= unchecked((byte)-3);
				}
				// The rotated data[14] moves to data[1], and the original data[1] moves to
				// data[14]. Correct exchanges them back before rotating data[14] right.
				byte b3 = data[14];
				data[14] = data[1];
				data[1] = b3;
				int num34 = (int)(data[12] >> 3 & 1);
				int num35 = (int)(data[12] >> 3 & 1);
				if (num34 > 0)
				{
					data[12] |= 8;
				}
				else
				{
					data[12] &= unchecked((byte)-9);
				}
				if (num35 > 0)
				{
					data[12] |= 8;
				}
				else
				{
					data[12] &= unchecked((byte)-9);
				}
				int num36 = (int)(data[8] >> 1 & 1);
				int num37 = (int)(data[8] >> 3 & 1);
				if (num36 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (num37 > 0)
				{
					data[8] |= 2;
				}
				else
				{
					data[8] &= unchecked((byte)-3);
				}
				int num38 = data[0];
				data[0] = (byte)(num38 ^ 32);
				int num39 = (int)(data[8] >> 5 & 1);
				int num40 = (int)(data[8] >> 2 & 1);
				if (num39 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (num40 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				int num41 = (int)(data[8] >> 3 & 1);
				int num42 = (int)(data[8] >> 5 & 1);
				if (num41 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				if (num42 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				return;
			}
			// Buffers of 32 bytes and up change only bytes up to data[30]. First data[2] is
			// rotated left by 2; for example 0xC1 gives 0x03 | 0x04 = 0x07.
			int num43 = (int)(data[2] >> 6 & 255);
			data[2] = (byte)(data[2] << 2 & 255);
			data[2] = (byte)((int)(data[2] | (byte)num43) & 255);
			int num44 = data[11];
			data[11] = (byte)(num44 ^ 111);
			// Bytes are exchanged 1↔22 and 18↔21. data[21] is XORed after it receives the former
			// data[18], and data[18] is exchanged again with data[19] at the end, so Correct must
			// undo these in mirror order.
			int num45 = data[22];
			data[22] = data[1];
			data[1] = (byte)num45;
			int num46 = data[18];
			data[18] = data[21];
			data[21] = (byte)num46;
			int num47 = (int)(data[13] >> 1 & 1);
			int num48 = (int)(data[13] >> 3 & 1);
			if (num47 > 0)
			{
				data[13] |= 8;
			}
			else
			{
				data[13] &= unchecked((byte)-9);
			}
			if (num48 > 0)
			{
				data[13] |= 2;
			}
			else
			{
				data[13] &= unchecked((byte)-3);
			}
			// The bit-swapped data[13] moves to data[10] here.
			int num49 = data[13];
			data[13] = data[10];
			data[10] = (byte)num49;
			int num50 = data[17];
			data[17] = (byte)(num50 ^ 252);
			int num51 = (int)(data[30] >> 6 & 255);
			data[30] = (byte)(data[30] << 2 & 255);
			data[30] = (byte)((int)(data[30] | (byte)num51) & 255);
			int num52 = data[21];
			data[21] = (byte)(num52 ^ 202);
			int num53 = (int)(data[3] >> 7 & 1);
			int num54 = (int)(data[3] >> 5 & 1);
			if (num53 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (num54 > 0)
			{
				data[3] |= 128;
			}
			else
			{
				data[3] &= unchecked((byte)-129);
			}
			int num55 = (int)(data[12] >> 3 & 1);
			int num56 = (int)(data[12] >> 3 & 1);
			if (num55 > 0)
			{
				data[12] |= 8;
			}
			else
			{
				data[12] &= unchecked((byte)-9);
			}
			if (num56 > 0)
			{
				data[12] |= 8;
			}
			else
			{
				data[12] &= unchecked((byte)-9);
			}
			int num57 = (int)(data[3] >> 7 & 1);
			int num58 = (int)(data[3] >> 5 & 1);
			if (num57 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (num58 > 0)
			{
				data[3] |= 128;
			}
			else
			{
				data[3] &= unchecked((byte)-129);
			}
			// This is Twist's last step, so Correct begins by repeating this exchange.
			byte b4 = data[18];
			data[18] = data[19];
			data[19] = b4;
		}

		/// <summary>
		/// Inverts Twist for the same length. Each branch lists Twist's steps in reverse, with
		/// every rotation turned the other way; exchanges, bit swaps and XORs are their own
		/// inverses. Only the length picks the branch, so a length on the other side of 4, 8, 16 or
		/// 32 applies the wrong inverse.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// Same clamp and early return as Twist, so both methods select the same branch for a
			// given array and length.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			int num;
			if (length < 8)
			{
				// Rotate left by 1 to undo Twist's final right rotation: 0x81 gives (0x81 >> 7) |
				// (0x81 << 1 & 255) = 0x01 | 0x02 = 0x03.
				num = (int)(data[2] >> 7 & 255);
				data[2] = (byte)(data[2] << 1 & 255);
				data[2] = (byte)((int)(data[2] | (byte)num) & 255);
				// Exchange back before removing the XOR, because the XORed byte is the one now
				// sitting in data[2].
				byte b = data[1];
				data[1] = data[2];
				data[2] = b;
				int num2 = data[1];
				data[1] = (byte)(num2 ^ 191);
				int num3 = (int)(data[0] >> 7 & 1);
				int num4 = (int)(data[0] >> 7 & 1);
				if (num3 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (num4 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				// The data[2] bit swap runs last here because Twist ran it first.
				int num5 = (int)(data[2] >> 4 & 1);
				int num6 = (int)(data[2] >> 6 & 1);
				if (num5 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (num6 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				return;
			}
			if (length < 16)
			{
				// The undo starts with data[4]'s XOR, the last step of Twist's 8–15 branch.
				int num7 = data[4];
				data[4] = (byte)(num7 ^ 111);
				int num8 = (int)(data[2] >> 1 & 1);
				int num9 = (int)(data[2] >> 2 & 1);
				if (num8 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (num9 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				int num10 = (int)(data[6] >> 4 & 1);
				int num11 = (int)(data[6] >> 3 & 1);
				if (num10 > 0)
				{
					data[6] |= 8;
				}
				else
				{
					data[6] &= unchecked((byte)-9);
				}
				if (num11 > 0)
				{
					data[6] |= 16;
				}
				else
				{
					data[6] &= unchecked((byte)-17);
				}
				int num12 = (int)(data[1] >> 4 & 1);
				int num13 = (int)(data[1] >> 6 & 1);
				if (num12 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (num13 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				int num14 = data[1];
				data[1] = data[7];
				data[7] = (byte)num14;
				int num15 = (int)(data[3] >> 7 & 1);
				int num16 = (int)(data[3] >> 7 & 1);
				if (num15 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (num16 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				int num17 = (int)(data[4] >> 3 & 1);
				int num18 = (int)(data[4] >> 4 & 1);
				if (num17 > 0)
				{
					data[4] |= 16;
				}
				else
				{
					data[4] &= unchecked((byte)-17);
				}
				if (num18 > 0)
				{
					data[4] |= 8;
				}
				else
				{
					data[4] &= unchecked((byte)-9);
				}
				int num19 = (int)(data[1] >> 4 & 1);
				int num20 = (int)(data[1] >> 5 & 1);
				if (num19 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					data[1] &= unchecked((byte)-33);
				}
				if (num20 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				int num21 = data[0];
				data[0] = (byte)(num21 ^ 44);
				int num22 = data[5];
				data[5] = (byte)(num22 ^ 98);
				int num23 = (int)(data[6] >> 4 & 1);
				int num24 = (int)(data[6] >> 2 & 1);
				if (num23 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					data[6] &= unchecked((byte)-5);
				}
				if (num24 > 0)
				{
					data[6] |= 16;
				}
				else
				{
					data[6] &= unchecked((byte)-17);
				}
				int num25 = data[4];
				data[4] = data[3];
				data[3] = (byte)num25;
				// The left rotation by 1 comes last because it was the first step of Twist's
				// branch.
				int num26 = (int)(data[2] >> 7 & 255);
				data[2] = (byte)(data[2] << 1 & 255);
				data[2] = (byte)((int)(data[2] | (byte)num26) & 255);
				return;
			}
			if (length < 32)
			{
				// data[8]'s bit swaps run in reverse order: 3↔5, 5↔2, 1↔3, then 5↔2, which is
				// Twist's sequence backwards.
				int num27 = (int)(data[8] >> 3 & 1);
				int num28 = (int)(data[8] >> 5 & 1);
				if (num27 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				if (num28 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				int num29 = (int)(data[8] >> 5 & 1);
				int num30 = (int)(data[8] >> 2 & 1);
				if (num29 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (num30 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				int num31 = data[0];
				data[0] = (byte)(num31 ^ 32);
				int num32 = (int)(data[8] >> 1 & 1);
				int num33 = (int)(data[8] >> 3 & 1);
				if (num32 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (num33 > 0)
				{
					data[8] |= 2;
				}
				else
				{
					data[8] &= unchecked((byte)-3);
				}
				int num34 = (int)(data[12] >> 3 & 1);
				int num35 = (int)(data[12] >> 3 & 1);
				if (num34 > 0)
				{
					data[12] |= 8;
				}
				else
				{
					data[12] &= unchecked((byte)-9);
				}
				if (num35 > 0)
				{
					data[12] |= 8;
				}
				else
				{
					data[12] &= unchecked((byte)-9);
				}
				byte b2 = data[14];
				data[14] = data[1];
				data[1] = b2;
				int num36 = (int)(data[10] >> 1 & 1);
				int num37 = (int)(data[10] >> 3 & 1);
				if (num36 > 0)
				{
					data[10] |= 8;
				}
				else
				{
					data[10] &= unchecked((byte)-9);
				}
				if (num37 > 0)
				{
					data[10] |= 2;
				}
				else
				{
					data[10] &= unchecked((byte)-3);
				}
				int num38 = data[10];
				data[10] = (byte)(num38 ^ 221);
				// Rotate data[5] left by 1 to undo Twist's right rotation.
				int num39 = (int)(data[5] >> 7 & 255);
				data[5] = (byte)(data[5] << 1 & 255);
				data[5] = (byte)((int)(data[5] | (byte)num39) & 255);
				// Rotate data[14] right by 3, after it has been exchanged back from data[1]: 0x09
				// gives 0x01 | 0x20 = 0x21.
				int num40 = (int)(data[14] >> 3 & 255);
				data[14] = (byte)(data[14] << 5 & 255);
				data[14] = (byte)((int)(data[14] | (byte)num40) & 255);
				int num41 = (int)(data[8] >> 5 & 1);
				int num42 = (int)(data[8] >> 2 & 1);
				if (num41 > 0)
				{
					data[8] |= 4;
				}
				else
				{
					data[8] &= unchecked((byte)-5);
				}
				if (num42 > 0)
				{
					data[8] |= 32;
				}
				else
				{
					data[8] &= unchecked((byte)-33);
				}
				int num43 = data[4];
				data[4] = (byte)(num43 ^ 41);
				return;
			}
			// The inverse for 32 bytes and up starts by undoing Twist's closing 18↔19 exchange.
			byte b3 = data[18];
			data[18] = data[19];
			data[19] = b3;
			int num44 = (int)(data[3] >> 7 & 1);
			int num45 = (int)(data[3] >> 5 & 1);
			if (num44 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (num45 > 0)
			{
				data[3] |= 128;
			}
			else
			{
				data[3] &= unchecked((byte)-129);
			}
			int num46 = (int)(data[12] >> 3 & 1);
			int num47 = (int)(data[12] >> 3 & 1);
			if (num46 > 0)
			{
				data[12] |= 8;
			}
			else
			{
				data[12] &= unchecked((byte)-9);
			}
			if (num47 > 0)
			{
				data[12] |= 8;
			}
			else
			{
				data[12] &= unchecked((byte)-9);
			}
			int num48 = (int)(data[3] >> 7 & 1);
			int num49 = (int)(data[3] >> 5 & 1);
			if (num48 > 0)
			{
				data[3] |= 32;
			}
			else
			{
				data[3] &= unchecked((byte)-33);
			}
			if (num49 > 0)
			{
				data[3] |= 128;
			}
			else
			{
				data[3] &= unchecked((byte)-129);
			}
			int num50 = data[21];
			data[21] = (byte)(num50 ^ 202);
			// Rotate right by 2: 0x07 gives (0x07 >> 2) | (0x07 << 6 & 255) = 0x01 | 0xC0 = 0xC1.
			int num51 = (int)(data[30] >> 2 & 255);
			data[30] = (byte)(data[30] << 6 & 255);
			data[30] = (byte)((int)(data[30] | (byte)num51) & 255);
			int num52 = data[17];
			data[17] = (byte)(num52 ^ 252);
			int num53 = data[10];
			data[10] = data[13];
			data[13] = (byte)num53;
			int num54 = (int)(data[13] >> 1 & 1);
			int num55 = (int)(data[13] >> 3 & 1);
			if (num54 > 0)
			{
				data[13] |= 8;
			}
			else
			{
				data[13] &= unchecked((byte)-9);
			}
			if (num55 > 0)
			{
				data[13] |= 2;
			}
			else
			{
				data[13] &= unchecked((byte)-3);
			}
			// The 18↔21 exchange is undone only after data[21]'s XOR is removed, because Twist
			// XORed data[21] after that exchange.
			int num56 = data[21];
			data[21] = data[18];
			data[18] = (byte)num56;
			int num57 = data[1];
			data[1] = data[22];
			data[22] = (byte)num57;
			// Rotating data[2] right by 2 and then removing data[11]'s XOR undoes Twist's first
			// two steps.
			int num58 = (int)(data[2] >> 2 & 255);
			data[2] = (byte)(data[2] << 6 & 255);
			data[2] = (byte)((int)(data[2] | (byte)num58) & 255);
			int num59 = data[11];
			data[11] = (byte)(num59 ^ 111);
		}
	}
}
