/*
 * Scrambles a byte buffer in place and restores it using the same scheme as the class above, but
 * with different indices, masks and rotation amounts. Length is clamped to the array, and buffers
 * under 4 bytes are left unchanged. One of four recipes is chosen by length band: 4–7, 8–15,
 * 16–31, or 32 and up. Correct runs the chosen band's steps in reverse order. Every step is either
 * its own inverse or a rotation that Correct completes to a full turn. Nothing is stored between
 * calls, so Correct restores the bytes only when given the same effective length as Twist.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_066 : PacketTwister
	{
		public PacketTwister_95800354_066()
		{
		}

		/// <summary>
		/// Changes data in place. Within a band, only the fixed indices it names change; a null
		/// data throws on data.Length.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// As with the other twister, each band's highest index (3, 7, 15, 25) stays below the
			// band's lower bound. This holds once length is clamped to data.Length.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Swaps bits 2 and 6 of data[3] before any byte moves.
				byte b = (byte)((data[3] >> 2) & 1);
				byte b2 = (byte)((data[3] >> 6) & 1);
				if (b != 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (b2 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				data[2] ^= 241;
				data[1] ^= 61;
				// With bytes a, b, c, d at indices 0–3, the two swaps give d, a, c, b. The
				// original data[1], already XORed with 61, ends at index 3, and the original
				// data[3] ends at index 0.
				byte b3 = data[0];
				data[0] = data[1];
				data[1] = b3;
				byte b4 = data[0];
				data[0] = data[3];
				data[3] = b4;
				// (x >> 3) | (x << 5) rotates data[2] left by 5. Example: 0x01 becomes 0x20.
				byte b5 = (byte)((data[2] >> 3) & 0xFF);
				data[2] = (byte)((data[2] << 5) & 0xFF);
				data[2] = (byte)((data[2] | b5) & 0xFF);
				// This bit-1/6 swap and the later bit-1/5 swap share bit 1, so they do not
				// commute. Correct undoes the bit-1/5 swap first.
				byte b6 = (byte)((data[2] >> 1) & 1);
				byte b7 = (byte)((data[2] >> 6) & 1);
				if (b6 != 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				if (b7 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				// Swaps bits 7 and 2 of data[3], which now holds the byte that started at data[1].
				byte b8 = (byte)((data[3] >> 7) & 1);
				byte b9 = (byte)((data[3] >> 2) & 1);
				if (b8 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (b9 != 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				// Swaps bits 1 and 4 of data[1], which now holds the byte that started at data[0].
				byte b10 = (byte)((data[1] >> 1) & 1);
				byte b11 = (byte)((data[1] >> 4) & 1);
				if (b10 != 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				if (b11 != 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				byte b12 = (byte)((data[2] >> 1) & 1);
				byte b13 = (byte)((data[2] >> 5) & 1);
				if (b12 != 0)
				{
					data[2] |= 32;
				}
				else
				{
					data[2] &= unchecked((byte)-33);
				}
				if (b13 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte b14 = data[3];
				data[3] = data[3];
				data[3] = b14;
				return;
			}
			// Band of 8–15 bytes: indices 0, 2, 4, 5, 6 and 7 change, while data[1] and data[3]
			// keep their values.
			if (length < 16)
			{
				data[7] ^= 155;
				data[6] ^= 193;
				// data[5] is XORed with 105, 29 and 77 before it moves, a net 105 ^ 29 ^ 77 = 57.
				// The swap below then carries it to index 4.
				data[5] ^= 105;
				data[2] ^= 112;
				// Swaps the nibbles of data[0] (a 4-bit rotation), which is its own inverse.
				byte b15 = (byte)((data[0] >> 4) & 0xFF);
				data[0] = (byte)((data[0] << 4) & 0xFF);
				data[0] = (byte)((data[0] | b15) & 0xFF);
				data[5] ^= 29;
				data[5] ^= 77;
				byte b16 = data[3];
				data[3] = data[3];
				data[3] = b16;
				byte b17 = data[4];
				data[4] = data[5];
				data[5] = b17;
				// Swaps bits 1 and 2 of data[2], after its XOR with 112.
				byte b18 = (byte)((data[2] >> 1) & 1);
				byte b19 = (byte)((data[2] >> 2) & 1);
				if (b18 != 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b19 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				return;
			}
			// Band of 16–31 bytes: indices 0, 1, 3, 4, 5, 8, 10, 11, 12 and 15 change.
			if (length < 32)
			{
				// The swaps of 11/4 and 0/11 chain through index 11. The original data[4] moves to
				// 11, is rotated left by 5 there, and then moves on to index 0. The original
				// data[0] ends at 11 and the original data[11] at 4.
				byte b20 = data[11];
				data[11] = data[4];
				data[4] = b20;
				byte b21 = data[12];
				data[12] = data[1];
				data[1] = b21;
				byte b22 = (byte)((data[11] >> 3) & 0xFF);
				data[11] = (byte)((data[11] << 5) & 0xFF);
				data[11] = (byte)((data[11] | b22) & 0xFF);
				byte b23 = data[8];
				data[8] = data[15];
				data[15] = b23;
				byte b24 = data[0];
				data[0] = data[11];
				data[11] = b24;
				// data[10] is rotated left by 2 twice, 4 in total. The XOR of data[5] in between
				// does not touch it.
				byte b25 = (byte)((data[10] >> 6) & 0xFF);
				data[10] = (byte)((data[10] << 2) & 0xFF);
				data[10] = (byte)((data[10] | b25) & 0xFF);
				data[5] ^= 235;
				byte b26 = (byte)((data[10] >> 6) & 0xFF);
				data[10] = (byte)((data[10] << 2) & 0xFF);
				data[10] = (byte)((data[10] | b26) & 0xFF);
				// (x >> 1) | (x << 7) rotates data[3] right by 1.
				byte b27 = (byte)((data[3] >> 1) & 0xFF);
				data[3] = (byte)((data[3] << 7) & 0xFF);
				data[3] = (byte)((data[3] | b27) & 0xFF);
				return;
			}
			// Band of 32 bytes and up: only data[2], data[4], data[10] and data[25] change.
			byte b28 = (byte)((data[25] >> 1) & 1);
			byte b29 = (byte)((data[25] >> 4) & 1);
			if (b28 != 0)
			{
				data[25] |= 16;
			}
			else
			{
				data[25] &= unchecked((byte)-17);
			}
			if (b29 != 0)
			{
				data[25] |= 2;
			}
			else
			{
				data[25] &= unchecked((byte)-3);
			}
			// data[10] is XORed with 59; Correct repeats the same XOR.
			data[10] ^= 59;
			// Swaps bits 1 and 7 of data[4].
			byte b30 = (byte)((data[4] >> 1) & 1);
			byte b31 = (byte)((data[4] >> 7) & 1);
			if (b30 != 0)
			{
				data[4] |= 128;
			}
			else
			{
				data[4] &= unchecked((byte)-129);
			}
			if (b31 != 0)
			{
				data[4] |= 2;
			}
			else
			{
				data[4] &= unchecked((byte)-3);
			}
			// Swaps bits 6 and 1 of data[2]; the order of the two reads makes no difference, since
			// both bits are captured before either is written.
			byte b32 = (byte)((data[2] >> 6) & 1);
			byte b33 = (byte)((data[2] >> 1) & 1);
			if (b32 != 0)
			{
				data[2] |= 2;
			}
			else
			{
				data[2] &= unchecked((byte)-3);
			}
			if (b33 != 0)
			{
				data[2] |= 64;
			}
			else
			{
				data[2] &= unchecked((byte)-65);
			}
		}

		/// <summary>
		/// Reverses Twist for the band chosen by length. It clamps to data.Length, as Twist
		/// does.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
            // Clamped the same way as Twist. Correct must receive the same effective length, or it
            // undoes a different band.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                byte res = data[3];
                data[3] = data[3];
                data[3] = res;
                // The bit-1/5 swap of data[2] comes before the bit-1/6 swap, the reverse of Twist,
                // because both use bit 1.
                byte num = (byte)((data[2] >> 1) & 1);
                byte num2 = (byte)((data[2] >> 5) & 1);
                if (num != 0)
                {
                    data[2] |= 32;
                }
                else
                {
                    data[2] &= unchecked((byte)-33);
                }
                if (num2 != 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }
                byte num3 = (byte)((data[1] >> 1) & 1);
                byte num4 = (byte)((data[1] >> 4) & 1);
                if (num3 != 0)
                {
                    data[1] |= 16;
                }
                else
                {
                    data[1] &= unchecked((byte)-17);
                }
                if (num4 != 0)
                {
                    data[1] |= 2;
                }
                else
                {
                    data[1] &= unchecked((byte)-3);
                }
                // Undoes the bit-7/2 swap while the byte from the original data[1] is still at
                // index 3.
                byte num5 = (byte)((data[3] >> 7) & 1);
                byte num6 = (byte)((data[3] >> 2) & 1);
                if (num5 != 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }
                if (num6 != 0)
                {
                    data[3] |= 128;
                }
                else
                {
                    data[3] &= unchecked((byte)-129);
                }
                byte num7 = (byte)((data[2] >> 1) & 1);
                byte num8 = (byte)((data[2] >> 6) & 1);
                if (num7 != 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)-65);
                }
                if (num8 != 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }
                // Rotating left by 3 undoes Twist's rotation by 5 (5 + 3 = 8). Example: 0x20
                // becomes 0x01.
                byte num9 = (byte)((data[2] >> 5) & 0xFF);
                data[2] = (byte)((data[2] << 3) & 0xFF);
                data[2] = (byte)((data[2] | num9) & 0xFF);
                // The swaps are undone in reverse: first 0/3, then 0/1. Starting from d, a, c, b,
                // this gives b, a, c, d and then a, b, c, d.
                byte res2 = data[0];
                data[0] = data[3];
                data[3] = res2;
                byte res3 = data[0];
                data[0] = data[1];
                data[1] = res3;
                // The XORs follow the swaps, so 61 and 241 hit the same bytes they hit in Twist.
                data[1] ^= 61;
                data[2] ^= 241;
                byte num10 = (byte)((data[3] >> 2) & 1);
                byte num11 = (byte)((data[3] >> 6) & 1);
                if (num10 != 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)-65);
                }
                if (num11 != 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }
            }
            else if (length < 16)
            {
                // The bit swap of data[2] was Twist's last step in this band, so it is undone
                // first.
                byte num12 = (byte)((data[2] >> 1) & 1);
                byte num13 = (byte)((data[2] >> 2) & 1);
                if (num12 != 0)
                {
                    data[2] |= 4;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }
                if (num13 != 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }
                // Swapping index 4 and 5 back before the XORs puts the byte XORed with 57 in all
                // back at index 5.
                byte res4 = data[4];
                data[4] = data[5];
                data[5] = res4;
                byte res5 = data[3];
                data[3] = data[3];
                data[3] = res5;
                data[5] ^= 77;
                data[5] ^= 29;
                // The nibble swap of data[0] is its own inverse and is repeated unchanged.
                byte num14 = (byte)((data[0] >> 4) & 0xFF);
                data[0] = (byte)((data[0] << 4) & 0xFF);
                data[0] = (byte)((data[0] | num14) & 0xFF);
                data[2] ^= 112;
                data[5] ^= 105;
                data[6] ^= 193;
                data[7] ^= 155;
            }
            else if (length < 32)
            {
                // Rotating left by 1 undoes Twist's right rotation by 1 of data[3].
                byte num15 = (byte)((data[3] >> 7) & 0xFF);
                data[3] = (byte)((data[3] << 1) & 0xFF);
                data[3] = (byte)((data[3] | num15) & 0xFF);
                // Two left rotations by 6 make 12, which is a rotation by 4. That undoes Twist's
                // two rotations by 2.
                byte num16 = (byte)((data[10] >> 2) & 0xFF);
                data[10] = (byte)((data[10] << 6) & 0xFF);
                data[10] = (byte)((data[10] | num16) & 0xFF);
                data[5] ^= 235;
                byte num17 = (byte)((data[10] >> 2) & 0xFF);
                data[10] = (byte)((data[10] << 6) & 0xFF);
                data[10] = (byte)((data[10] | num17) & 0xFF);
                // The swap of 0 and 11 is undone before data[11] is rotated, so the rotation acts
                // on the byte that Twist rotated.
                byte res6 = data[0];
                data[0] = data[11];
                data[11] = res6;
                byte res7 = data[8];
                data[8] = data[15];
                data[15] = res7;
                // Rotating left by 3 undoes the rotation by 5 of the byte that started at data[4].
                byte num18 = (byte)((data[11] >> 5) & 0xFF);
                data[11] = (byte)((data[11] << 3) & 0xFF);
                data[11] = (byte)((data[11] | num18) & 0xFF);
                // The 12/1 and 11/4 swaps are undone last, because Twist did them first.
                byte res8 = data[12];
                data[12] = data[1];
                data[1] = res8;
                byte res9 = data[11];
                data[11] = data[4];
                data[4] = res9;
            }
            else
            {
                // For 32 bytes and up, the four independent steps run in reverse order; each bit
                // swap and the XOR with 59 are their own inverses.
                byte num19 = (byte)((data[2] >> 6) & 1);
                byte num20 = (byte)((data[2] >> 1) & 1);
                if (num19 != 0)
                {
                    data[2] |= 2;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }
                if (num20 != 0)
                {
                    data[2] |= 64;
                }
                else
                {
                    data[2] &= unchecked((byte)-65);
                }
                byte num21 = (byte)((data[4] >> 1) & 1);
                byte num22 = (byte)((data[4] >> 7) & 1);
                if (num21 != 0)
                {
                    data[4] |= 128;
                }
                else
                {
                    data[4] &= unchecked((byte)-129);
                }
                if (num22 != 0)
                {
                    data[4] |= 2;
                }
                else
                {
                    data[4] &= unchecked((byte)-3);
                }
                data[10] ^= 59;
                byte num23 = (byte)((data[25] >> 1) & 1);
                byte num24 = (byte)((data[25] >> 4) & 1);
                if (num23 != 0)
                {
                    data[25] |= 16;
                }
                else
                {
                    data[25] &= unchecked((byte)-17);
                }
                if (num24 != 0)
                {
                    data[25] |= 2;
                }
                else
                {
                    data[25] &= unchecked((byte)-3);
                }
            }
        }
	}
}
