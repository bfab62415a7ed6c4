/*
 * Scrambles a byte buffer in place and undoes it again, using fixed steps that can each be
 * reversed: byte swaps, XORs with constants, bit rotations and swaps of two bits within one byte.
 * Twist and Correct each clamp the length to the buffer. They then pick one of four step sequences
 * by that length: 4–7, 8–15, 16–31, or 32 and more bytes. Below 4 bytes nothing changes. Correct
 * runs the inverse of each Twist step in reverse order, so it restores the bytes only when it gets
 * the same effective length, because that length selects the branch; the two share no state, and
 * only the first 32 bytes are ever touched.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of buffers; all the work is in the two
	/// overrides of PacketTwister.
	/// </summary>
	public class PacketTwister_95800354_125 : PacketTwister
	{
		public PacketTwister_95800354_125() { }

		public override void Twist(byte[] data, int length)
		{
			// Clamping to data.Length keeps every index in range. The highest index each branch
			// touches is below its lower bound: 3, 7, 14 and 31. A zero or negative length falls
			// into the early return.
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}

			length = System.Math.Min(data.Length, length);
			if (length < 8)
			{
				// Rotates data[1] right by 3, then XORs it; for example 0x01 becomes 0x20, then
				// 0xF5.
				byte t7 = (byte)(data[1] >> 3 & 0xFF);
				data[1] = (byte)(data[1] << 5 & 0xFF);
				data[1] = (byte)((data[1] | t7) & 0xFF);
				data[1] = (byte)(data[1] ^ 0xD5);
				byte t8 = (byte)data[2];
				data[2] = (byte)data[3];
				data[3] = (byte)t8;
				return;
			}
			else if (length < 16)
			{
				data[6] = (byte)(data[6] ^ 0x66);
				// Swaps the two nibbles of data[0], for example 0x1F to 0xF1; a rotation by 4 is
				// its own inverse.
				byte t5 = (byte)(data[0] >> 4 & 0xFF);
				data[0] = (byte)(data[0] << 4 & 0xFF);
				data[0] = (byte)((data[0] | t5) & 0xFF);
				// Swaps bits 1 and 5 of data[6]. Both bits are read before either is written, so
				// 0x02 becomes 0x20. The same pattern with other masks recurs below, and each such
				// swap is its own inverse.
				byte t6 = (byte)(data[6] >> 1 & 0x01);
				byte t7 = (byte)(data[6] >> 5 & 0x01);
				if (t6 > 0) { data[6] |= 0x20; } else { data[6] &= unchecked((byte)~0x20); }
				if (t7 > 0) { data[6] |= 0x02; } else { data[6] &= unchecked((byte)~0x02); }
				// These three swaps exchange 1 with 2, 4 with 5, and 0 with 7. Since data[0] moves
				// to index 7 here, the later bit swap on data[0] acts on the byte that was at
				// index 7.
				byte t8 = (byte)data[2];
				data[2] = (byte)data[1];
				data[1] = (byte)t8;
				byte t9 = (byte)data[4];
				data[4] = (byte)data[5];
				data[5] = (byte)t9;
				byte t10 = (byte)data[7];
				data[7] = (byte)data[0];
				data[0] = (byte)t10;
				// The two XORs together equal one XOR with 0x9E.
				data[2] = (byte)(data[2] ^ 0xC3);
				data[2] = (byte)(data[2] ^ 0x5D);
				// Rotates data[5] right by 1, moving bit 0 to bit 7, before its bits 1 and 6 are
				// swapped; Correct must swap the bits back before rotating left.
				byte t11 = (byte)(data[5] >> 1 & 0xFF);
				data[5] = (byte)(data[5] << 7 & 0xFF);
				data[5] = (byte)((data[5] | t11) & 0xFF);
				byte t14 = (byte)(data[5] >> 1 & 0x01);
				byte t15 = (byte)(data[5] >> 6 & 0x01);
				if (t14 > 0) { data[5] |= 0x40; } else { data[5] &= unchecked((byte)~0x40); }
				if (t15 > 0) { data[5] |= 0x02; } else { data[5] &= unchecked((byte)~0x02); }
				data[4] = (byte)(data[4] ^ 0x42);
				byte t16 = (byte)(data[0] >> 6 & 0x01);
				byte t18 = (byte)(data[0] >> 2 & 0x01);
				if (t16 > 0) { data[0] |= 0x04; } else { data[0] &= unchecked((byte)~0x04); }
				if (t18 > 0) { data[0] |= 0x40; } else { data[0] &= unchecked((byte)~0x40); }
				return;
			}
			else if (length < 32)
			{
				// For 16 to 31 bytes only indices 0, 4, 7 and 9 to 14 are touched.
				data[4] = (byte)(data[4] ^ 0xF8);
				// Rotates data[14] left by 1, for example 0x81 becomes 0x03.
				byte t5 = (byte)(data[14] >> 7 & 0xFF);
				data[14] = (byte)(data[14] << 1 & 0xFF);
				data[14] = (byte)((data[14] | t5) & 0xFF);
				byte t6 = (byte)data[11];
				data[11] = (byte)data[13];
				data[13] = (byte)t6;
				byte t8 = (byte)(data[7] >> 7 & 0x01);
				byte t10 = (byte)(data[7] >> 4 & 0x01);
				if (t8 > 0) { data[7] |= 0x10; } else { data[7] &= unchecked((byte)~0x10); }
				if (t10 > 0) { data[7] |= 0x80; } else { data[7] &= unchecked((byte)~0x80); }
				byte t11 = (byte)(data[12] >> 6 & 0x01);
				byte t12 = (byte)(data[12] >> 3 & 0x01);
				if (t11 > 0) { data[12] |= 0x08; } else { data[12] &= unchecked((byte)~0x08); }
				if (t12 > 0) { data[12] |= 0x40; } else { data[12] &= unchecked((byte)~0x40); }
				data[10] = (byte)(data[10] ^ 0x56);
				byte t13 = (byte)(data[10] >> 4 & 0x01);
				byte t16 = (byte)(data[10] >> 4 & 0x01);
				if (t13 > 0) { data[10] |= 0x10; } else { data[10] &= unchecked((byte)~0x10); }
				if (t16 > 0) { data[10] |= 0x10; } else { data[10] &= unchecked((byte)~0x10); }
				// The XOR comes before data[14] is swapped with data[9], so the masked byte ends
				// up at index 9.
				data[14] = (byte)(data[14] ^ 0xBA);
				byte t17 = (byte)(data[14]);
				data[14] = (byte)data[9];
				data[9] = (byte)t17;
				// Rotates data[10] left by 3, after its XOR with 0x56.
				byte t18 = (byte)(data[10] >> 5 & 0xFF);
				data[10] = (byte)(data[10] << 3 & 0xFF);
				data[10] = (byte)((data[10] | t18) & 0xFF);
				byte t20 = (byte)(data[0]);
				data[0] = (byte)data[0];
				data[0] = (byte)t20;
				return;
			}
			else
			{
				// For 32 or more bytes the steps touch indices 4, 17, 20, 21, 24, 27, 29 and 31;
				// bytes past index 31 never change. data[29] receives the old data[4] and is XORed
				// with 0x90 further down.
				byte t9 = (byte)data[29];
				data[29] = (byte)data[4];
				data[4] = (byte)t9;
				byte t10 = (byte)(data[27] >> 7 & 0xFF);
				data[27] = (byte)(data[27] << 1 & 0xFF);
				data[27] = (byte)((data[27] | t10) & 0xFF);
				data[31] = (byte)(data[31] ^ 0xE2);
				byte t12 = (byte)(data[24] >> 5 & 0x01);
				byte t13 = (byte)(data[24] >> 1 & 0x01);
				if (t12 > 0) { data[24] |= 0x02; } else { data[24] &= unchecked((byte)~0x02); }
				if (t13 > 0) { data[24] |= 0x20; } else { data[24] &= unchecked((byte)~0x20); }
				data[29] = (byte)(data[29] ^ 0x90);
				byte t15 = (byte)(data[21] >> 1 & 0x01);
				byte t16 = (byte)(data[21] >> 7 & 0x01);
				if (t15 > 0) { data[21] |= 0x80; } else { data[21] &= unchecked((byte)~0x80); }
				if (t16 > 0) { data[21] |= 0x02; } else { data[21] &= unchecked((byte)~0x02); }
				// Rotates data[17] left by 2, for example 0xC0 becomes 0x03.
				byte t17 = (byte)(data[17] >> 6 & 0xFF);
				data[17] = (byte)(data[17] << 2 & 0xFF);
				data[17] = (byte)((data[17] | t17) & 0xFF);
				byte t18 = (byte)(data[20] >> 4 & 0x01);
				byte t19 = (byte)(data[20] >> 5 & 0x01);
				if (t18 > 0) { data[20] |= 0x20; } else { data[20] &= unchecked((byte)~0x20); }
				if (t19 > 0) { data[20] |= 0x10; } else { data[20] &= unchecked((byte)~0x10); }
				return;
			}
		}

		/// <summary>
		/// Restores a buffer scrambled by Twist when given the same effective length. Each block
		/// lists that size's Twist steps in reverse order. Rotations run in the opposite direction,
		/// while XORs and swaps stay unchanged because each is its own inverse.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			else if (length < 8)
			{
				// Swaps bytes 2 and 3 back, removes the XOR, then rotates data[1] left by 3: 0xF5
				// gives 0x20, then 0x01.
				byte t7 = (byte)(data[2]);
				data[2] = (byte)data[3];
				data[3] = (byte)t7;
				data[1] = (byte)(data[1] ^ 0xD5);
				byte t10 = (byte)(data[1] >> 5 & 0xFF);
				data[1] = (byte)(data[1] << 3 & 0xFF);
				data[1] = (byte)((data[1] | t10) & 0xFF);
				return;
			}
			else if (length < 16)
			{
				// Undoes the last Twist step first: the bit swap on data[0], while that byte still
				// sits at index 0.
				byte t6 = (byte)(data[0] >> 6 & 0x01);
				byte t7 = (byte)(data[0] >> 2 & 0x01);
				if (t6 > 0) { data[0] |= 0x04; } else { data[0] &= unchecked((byte)~0x04); }
				if (t7 > 0) { data[0] |= 0x40; } else { data[0] &= unchecked((byte)~0x40); }
				data[4] = (byte)(data[4] ^ 0x42);
				byte t8 = (byte)(data[5] >> 1 & 0x01);
				byte t10 = (byte)(data[5] >> 6 & 0x01);
				if (t8 > 0) { data[5] |= 0x40; } else { data[5] &= unchecked((byte)~0x40); }
				if (t10 > 0) { data[5] |= 0x02; } else { data[5] &= unchecked((byte)~0x02); }
				// Rotates data[5] left by 1, only after its bits 1 and 6 have been swapped back.
				byte t11 = (byte)(data[5] >> 7 & 0xFF);
				data[5] = (byte)(data[5] << 1 & 0xFF);
				data[5] = (byte)((data[5] | t11) & 0xFF);
				data[2] = (byte)(data[2] ^ 0x5D);
				data[2] = (byte)(data[2] ^ 0xC3);
				byte t13 = (byte)(data[7]);
				data[7] = (byte)data[0];
				data[0] = (byte)t13;
				byte t15 = (byte)(data[4]);
				data[4] = (byte)data[5];
				data[5] = (byte)t15;
				byte t17 = (byte)(data[2]);
				data[2] = (byte)data[1];
				data[1] = (byte)t17;
				byte t20 = (byte)(data[6] >> 1 & 0x01);
				byte t21 = (byte)(data[6] >> 5 & 0x01);
				if (t20 > 0) { data[6] |= 0x20; } else { data[6] &= unchecked((byte)~0x20); }
				if (t21 > 0) { data[6] |= 0x02; } else { data[6] &= unchecked((byte)~0x02); }
				// The nibble swap comes after the swap of bytes 0 and 7 is undone, so it acts on
				// the same byte Twist rotated.
				byte t22 = (byte)(data[0] >> 4 & 0xFF);
				data[0] = (byte)(data[0] << 4 & 0xFF);
				data[0] = (byte)((data[0] | t22) & 0xFF);
				data[6] = (byte)(data[6] ^ 0x66);
				return;
			}
			else if (length < 32)
			{
				byte t8 = (byte)data[0];
				data[0] = (byte)data[0];
				data[0] = (byte)t8;
				// Rotates data[10] right by 3, undoing Twist's left rotation before the 0x56 XOR
				// is removed.
				byte t9 = (byte)(data[10] >> 3 & 0xFF);
				data[10] = (byte)(data[10] << 5 & 0xFF);
				data[10] = (byte)((data[10] | t9) & 0xFF);
				// Swaps indices 14 and 9 back before removing 0xBA, the reverse of Twist, which
				// XORed before swapping.
				byte t10 = (byte)(data[14]);
				data[14] = (byte)data[9];
				data[9] = (byte)t10;
				data[14] = (byte)(data[14] ^ 0xBA);
				byte t11 = (byte)(data[10] >> 4 & 0x01);
				byte t14 = (byte)(data[10] >> 4 & 0x01);
				if (t11 > 0) { data[10] |= 0x10; } else { data[10] &= unchecked((byte)~0x10); }
				if (t14 > 0) { data[10] |= 0x10; } else { data[10] &= unchecked((byte)~0x10); }
				data[10] = (byte)(data[10] ^ 0x56);
				byte t15 = (byte)(data[12] >> 6 & 0x01);
				byte t16 = (byte)(data[12] >> 3 & 0x01);
				if (t15 > 0) { data[12] |= 0x08; } else { data[12] &= unchecked((byte)~0x08); }
				if (t16 > 0) { data[12] |= 0x40; } else { data[12] &= unchecked((byte)~0x40); }
				byte t17 = (byte)(data[7] >> 7 & 0x01);
				byte t18 = (byte)(data[7] >> 4 & 0x01);
				if (t17 > 0) { data[7] |= 0x10; } else { data[7] &= unchecked((byte)~0x10); }
				if (t18 > 0) { data[7] |= 0x80; } else { data[7] &= unchecked((byte)~0x80); }
				byte t19 = (byte)(data[11]);
				data[11] = (byte)data[13];
				data[13] = (byte)t19;
				// Rotates data[14] right by 1, for example 0x03 back to 0x81.
				byte t20 = (byte)(data[14] >> 1 & 0xFF);
				data[14] = (byte)(data[14] << 7 & 0xFF);
				data[14] = (byte)((data[14] | t20) & 0xFF);
				data[4] = (byte)(data[4] ^ 0xF8);
				return;
			}
			else
			{
				byte t9 = (byte)(data[20] >> 4 & 0x01);
				byte t10 = (byte)(data[20] >> 5 & 0x01);
				if (t9 > 0) { data[20] |= 0x20; } else { data[20] &= unchecked((byte)~0x20); }
				if (t10 > 0) { data[20] |= 0x10; } else { data[20] &= unchecked((byte)~0x10); }
				// Rotates data[17] right by 2, so 0x03 goes back to 0xC0.
				byte t12 = (byte)(data[17] >> 2 & 0xFF);
				data[17] = (byte)(data[17] << 6 & 0xFF);
				data[17] = (byte)((data[17] | t12) & 0xFF);
				byte t13 = (byte)(data[21] >> 1 & 0x01);
				byte t15 = (byte)(data[21] >> 7 & 0x01);
				if (t13 > 0) { data[21] |= 0x80; } else { data[21] &= unchecked((byte)~0x80); }
				if (t15 > 0) { data[21] |= 0x02; } else { data[21] &= unchecked((byte)~0x02); }
				data[29] = (byte)(data[29] ^ 0x90);
				byte t17 = (byte)(data[24] >> 5 & 0x01);
				byte t20 = (byte)(data[24] >> 1 & 0x01);
				if (t17 > 0) { data[24] |= 0x02; } else { data[24] &= unchecked((byte)~0x02); }
				if (t20 > 0) { data[24] |= 0x20; } else { data[24] &= unchecked((byte)~0x20); }
				data[31] = (byte)(data[31] ^ 0xE2);
				// Rotates data[27] right by 1, reversing Twist's left rotation.
				byte t21 = (byte)(data[27] >> 1 & 0xFF);
				data[27] = (byte)(data[27] << 7 & 0xFF);
				data[27] = (byte)((data[27] | t21) & 0xFF);
				// The swap of indices 29 and 4 is undone last, after the 0x90 XOR has been removed
				// from data[29].
				byte t22 = (byte)(data[29]);
				data[29] = (byte)data[4];
				data[4] = (byte)t22;
				return;
			}
		}
	}
}
