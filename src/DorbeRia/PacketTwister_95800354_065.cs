/*
 * Scrambles a byte buffer in place with a fixed series of byte swaps, bit swaps, XORs and bit
 * rotations, and Correct undoes it. Both methods clamp length to the array and return at once when
 * fewer than 4 bytes remain. Otherwise they pick one of four fixed recipes by length band: 4–7,
 * 8–15, 16–31, or 32 and up. Correct replays the same band's steps in reverse order. Swaps, bit
 * swaps, XORs and nibble swaps are their own inverses, and each other rotation is paired with the
 * rotation that completes a full turn. No state is kept between calls, so a buffer comes back only
 * if both calls see the same effective length.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_065 : PacketTwister
	{
		public PacketTwister_95800354_065()
		{
		}

		/// <summary>
		/// Changes data in place and returns nothing. Only a few fixed indices change: within the
		/// first 4, 8, 16 or 28 bytes, depending on the band. For example, a 100-byte buffer
		/// changes only at indices 21, 24 and 27. A null data throws on data.Length.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// After clamping, each band's highest index is below its lower bound (3, 7, 15, 27
			// against 4, 8, 16, 32). A too-large length becomes data.Length, and a negative one
			// takes the early return, so no index below can run past the array.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			// Band of 4–7 bytes: only data[0]..data[3] are touched.
			if (length < 8)
			{
				byte b = data[1];
				data[1] = data[0];
				data[0] = b;
				// The two XORs combine into one: 205 ^ 46 = 227 (0xE3).
				data[3] ^= 205;
				data[3] ^= 46;
				// Bit-swap pattern: read bits 4 and 5, then write each into the other's place.
				// Example: data[0] = 0x10 gives b2 = 1 and b3 = 0, so bit 5 is set and bit 4
				// cleared, giving 0x20. unchecked((byte)-33) is 0xDF, the mask that clears bit 5.
				byte b2 = (byte)((data[0] >> 4) & 1);
				byte b3 = (byte)((data[0] >> 5) & 1);
				if (b2 != 0)
				{
					data[0] |= 32;
				}
				else
				{
					data[0] &= unchecked((byte)-33);
				}
				if (b3 != 0)
				{
					data[0] |= 16;
				}
				else
				{
					data[0] &= unchecked((byte)-17);
				}
				// Swapping data[0] and data[1] a second time puts the bytes back in place. So the
				// bit swap above lands on the byte that started at data[1].
				byte b4 = data[0];
				data[0] = data[1];
				data[1] = b4;
				byte b5 = (byte)((data[3] >> 1) & 1);
				byte b6 = (byte)((data[3] >> 2) & 1);
				if (b5 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (b6 != 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				// Net XOR on data[2] is 170 ^ 199 = 109.
				data[2] ^= 170;
				data[2] ^= 199;
				byte b7 = (byte)((data[2] >> 2) & 1);
				byte b8 = (byte)((data[2] >> 3) & 1);
				if (b7 != 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				if (b8 != 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				// These XORs cannot be merged with 227 above, because the bit swap on data[3] sits
				// between them; this pair alone is 21 ^ 27 = 14.
				data[3] ^= 21;
				data[3] ^= 27;
				byte b9 = data[0];
				data[0] = data[2];
				data[2] = b9;
				// Rotates data[3] by 4 bits, which swaps its nibbles: 0xAB becomes 0xBA. The &
				// 0xFF and the byte cast drop bits shifted past bit 7. A 4-bit rotation is its own
				// inverse.
				byte b10 = (byte)((data[3] >> 4) & 0xFF);
				data[3] = (byte)((data[3] << 4) & 0xFF);
				data[3] = (byte)((data[3] | b10) & 0xFF);
				return;
			}
			// Band of 8–15 bytes: indices 0, 1, 2, 4, 5, 6 and 7 change, and data[3] is left
			// alone.
			if (length < 16)
			{
				byte b11 = (byte)((data[7] >> 6) & 1);
				byte b12 = (byte)((data[7] >> 7) & 1);
				if (b11 != 0)
				{
					data[7] |= 128;
				}
				else
				{
					data[7] &= unchecked((byte)-129);
				}
				if (b12 != 0)
				{
					data[7] |= 64;
				}
				else
				{
					data[7] &= unchecked((byte)-65);
				}
				byte b13 = data[2];
				data[2] = data[4];
				data[4] = b13;
				byte b14 = data[1];
				data[1] = data[0];
				data[0] = b14;
				// Rotates left by 1; the top bit b15 wraps to bit 0. Example: 0x81 becomes 0x03.
				byte b15 = (byte)((data[0] >> 7) & 0xFF);
				data[0] = (byte)((data[0] << 1) & 0xFF);
				data[0] = (byte)((data[0] | b15) & 0xFF);
				data[0] ^= 28;
				data[0] ^= 71;
				data[2] ^= 33;
				// Rotates data[2] left by 2; Correct undoes this with a left rotation by 6.
				byte b16 = (byte)((data[2] >> 6) & 0xFF);
				data[2] = (byte)((data[2] << 2) & 0xFF);
				data[2] = (byte)((data[2] | b16) & 0xFF);
				data[6] ^= 207;
				// (x >> 2) | (x << 6) rotates right by 2, the same as left by 6.
				byte b17 = (byte)((data[0] >> 2) & 0xFF);
				data[0] = (byte)((data[0] << 6) & 0xFF);
				data[0] = (byte)((data[0] | b17) & 0xFF);
				// These last swaps carry the rotated data[0] to index 4 and the rotated data[2] to
				// index 5. Correct must swap them back before it can undo either rotation.
				byte b18 = data[0];
				data[0] = data[4];
				data[4] = b18;
				byte b19 = data[2];
				data[2] = data[5];
				data[5] = b19;
				return;
			}
			// Band of 16–31 bytes: indices 2, 3, 5, 7, 8, 10, 12, 13 and 15 change.
			if (length < 32)
			{
				// Rotates data[10] left by 3; Correct rotates it left by 5, since 3 + 5 = 8 is a
				// full turn.
				byte b20 = (byte)((data[10] >> 5) & 0xFF);
				data[10] = (byte)((data[10] << 3) & 0xFF);
				data[10] = (byte)((data[10] | b20) & 0xFF);
				byte b21 = (byte)((data[8] >> 2) & 0xFF);
				data[8] = (byte)((data[8] << 6) & 0xFF);
				data[8] = (byte)((data[8] | b21) & 0xFF);
				byte b22 = data[7];
				data[7] = data[15];
				data[15] = b22;
				// The byte that starts at data[13] is rotated left by 7 and then moved to index 2.
				// The byte from index 2 moves to 13 and gets the rotation by 5 further down.
				byte b23 = (byte)((data[13] >> 1) & 0xFF);
				data[13] = (byte)((data[13] << 7) & 0xFF);
				data[13] = (byte)((data[13] | b23) & 0xFF);
				byte b24 = (byte)((data[12] >> 3) & 1);
				byte b25 = (byte)((data[12] >> 4) & 1);
				if (b24 != 0)
				{
					data[12] |= 16;
				}
				else
				{
					data[12] &= unchecked((byte)-17);
				}
				if (b25 != 0)
				{
					data[12] |= 8;
				}
				else
				{
					data[12] &= unchecked((byte)-9);
				}
				// The nibble swap follows the bit-3/4 swap. The two do not commute, because the
				// nibble swap moves bits 3 and 4 to bits 7 and 0. Correct therefore undoes the
				// nibble swap first.
				byte b26 = (byte)((data[12] >> 4) & 0xFF);
				data[12] = (byte)((data[12] << 4) & 0xFF);
				data[12] = (byte)((data[12] | b26) & 0xFF);
				byte b27 = data[2];
				data[2] = data[13];
				data[13] = b27;
				byte b28 = (byte)((data[5] >> 4) & 0xFF);
				data[5] = (byte)((data[5] << 4) & 0xFF);
				data[5] = (byte)((data[5] | b28) & 0xFF);
				// Swaps bits 6 and 5 of data[3].
				byte b29 = (byte)((data[3] >> 6) & 1);
				byte b30 = (byte)((data[3] >> 5) & 1);
				if (b29 != 0)
				{
					data[3] |= 32;
				}
				else
				{
					data[3] &= unchecked((byte)-33);
				}
				if (b30 != 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				byte b31 = (byte)((data[13] >> 3) & 0xFF);
				data[13] = (byte)((data[13] << 5) & 0xFF);
				data[13] = (byte)((data[13] | b31) & 0xFF);
				return;
			}
			// Band of 32 bytes and up: only data[21], data[24] and data[27] change, however long
			// the buffer is.
			byte b32 = (byte)((data[24] >> 3) & 1);
			byte b33 = (byte)((data[24] >> 4) & 1);
			if (b32 != 0)
			{
				data[24] |= 16;
			}
			else
			{
				data[24] &= unchecked((byte)-17);
			}
			if (b33 != 0)
			{
				data[24] |= 8;
			}
			else
			{
				data[24] &= unchecked((byte)-9);
			}
			data[27] ^= 228;
			// Swaps bits 4 and 6 of data[21].
			byte b34 = (byte)((data[21] >> 4) & 1);
			byte b35 = (byte)((data[21] >> 6) & 1);
			if (b34 != 0)
			{
				data[21] |= 64;
			}
			else
			{
				data[21] &= unchecked((byte)-65);
			}
			if (b35 != 0)
			{
				data[21] |= 16;
			}
			else
			{
				data[21] &= unchecked((byte)-17);
			}
		}

		/// <summary>
		/// Reverses Twist for the band chosen by length. Like Twist it clamps length to
		/// data.Length.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
            // Correct must see the same effective length Twist used. Otherwise it runs another
            // band's steps and leaves the bytes scrambled.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // The nibble swap was Twist's last step here, so it is undone first.
                byte num = (byte)((data[3] >> 4) & 0xFF);
                data[3] = (byte)((data[3] << 4) & 0xFF);
                data[3] = (byte)((data[3] | num) & 0xFF);
                // The data[0]/data[2] swap is undone before the data[2] bit and XOR steps, so
                // those steps act on the same byte they did in Twist.
                byte res = data[0];
                data[0] = data[2];
                data[2] = res;
                // Order inside an XOR pair does not matter; 27 ^ 21 is still 14.
                data[3] ^= 27;
                data[3] ^= 21;
                byte num2 = (byte)((data[2] >> 2) & 1);
                byte num3 = (byte)((data[2] >> 3) & 1);
                if (num2 != 0)
                {
                    data[2] |= 8;
                }
                else
                {
                    data[2] &= unchecked((byte)-9);
                }
                if (num3 != 0)
                {
                    data[2] |= 4;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }
                data[2] ^= 199;
                data[2] ^= 170;
                byte num4 = (byte)((data[3] >> 1) & 1);
                byte num5 = (byte)((data[3] >> 2) & 1);
                if (num4 != 0)
                {
                    data[3] |= 4;
                }
                else
                {
                    data[3] &= unchecked((byte)-5);
                }
                if (num5 != 0)
                {
                    data[3] |= 2;
                }
                else
                {
                    data[3] &= unchecked((byte)-3);
                }
                // Swapping data[0] and data[1] here brings the original data[1] to index 0 for the
                // bit-4/5 swap. The swap at the end puts it back.
                byte res2 = data[0];
                data[0] = data[1];
                data[1] = res2;
                byte num6 = (byte)((data[0] >> 4) & 1);
                byte num7 = (byte)((data[0] >> 5) & 1);
                if (num6 != 0)
                {
                    data[0] |= 32;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }
                if (num7 != 0)
                {
                    data[0] |= 16;
                }
                else
                {
                    data[0] &= unchecked((byte)-17);
                }
                data[3] ^= 46;
                data[3] ^= 205;
                byte res3 = data[1];
                data[1] = data[0];
                data[0] = res3;
            }
            else if (length < 16)
            {
                // The index swaps come first because they were Twist's last steps.
                byte res4 = data[2];
                data[2] = data[5];
                data[5] = res4;
                byte res5 = data[0];
                data[0] = data[4];
                data[4] = res5;
                // Rotating left by 2 undoes Twist's right rotation by 2 on this byte.
                byte num8 = (byte)((data[0] >> 6) & 0xFF);
                data[0] = (byte)((data[0] << 2) & 0xFF);
                data[0] = (byte)((data[0] | num8) & 0xFF);
                data[6] ^= 207;
                // Rotating left by 6 undoes Twist's left rotation by 2 on data[2], and it has to
                // come before the XOR with 33.
                byte num9 = (byte)((data[2] >> 2) & 0xFF);
                data[2] = (byte)((data[2] << 6) & 0xFF);
                data[2] = (byte)((data[2] | num9) & 0xFF);
                data[2] ^= 33;
                data[0] ^= 71;
                data[0] ^= 28;
                // Rotating left by 7 undoes Twist's left rotation by 1: 0x03 becomes 0x81.
                byte num10 = (byte)((data[0] >> 1) & 0xFF);
                data[0] = (byte)((data[0] << 7) & 0xFF);
                data[0] = (byte)((data[0] | num10) & 0xFF);
                byte res6 = data[1];
                data[1] = data[0];
                data[0] = res6;
                byte res7 = data[2];
                data[2] = data[4];
                data[4] = res7;
                byte num11 = (byte)((data[7] >> 6) & 1);
                byte num12 = (byte)((data[7] >> 7) & 1);
                if (num11 != 0)
                {
                    data[7] |= 128;
                }
                else
                {
                    data[7] &= unchecked((byte)-129);
                }
                if (num12 != 0)
                {
                    data[7] |= 64;
                }
                else
                {
                    data[7] &= unchecked((byte)-65);
                }
            }
            else if (length < 32)
            {
                // Rotating left by 3 undoes the rotation by 5 that Twist applied to data[13] last.
                byte num13 = (byte)((data[13] >> 5) & 0xFF);
                data[13] = (byte)((data[13] << 3) & 0xFF);
                data[13] = (byte)((data[13] | num13) & 0xFF);
                byte num14 = (byte)((data[3] >> 6) & 1);
                byte num15 = (byte)((data[3] >> 5) & 1);
                if (num14 != 0)
                {
                    data[3] |= 32;
                }
                else
                {
                    data[3] &= unchecked((byte)-33);
                }
                if (num15 != 0)
                {
                    data[3] |= 64;
                }
                else
                {
                    data[3] &= unchecked((byte)-65);
                }
                byte num16 = (byte)((data[5] >> 4) & 0xFF);
                data[5] = (byte)((data[5] << 4) & 0xFF);
                data[5] = (byte)((data[5] | num16) & 0xFF);
                byte res8 = data[2];
                data[2] = data[13];
                data[13] = res8;
                // The nibble swap of data[12] is undone before its bit-3/4 swap, the reverse of
                // Twist.
                byte num17 = (byte)((data[12] >> 4) & 0xFF);
                data[12] = (byte)((data[12] << 4) & 0xFF);
                data[12] = (byte)((data[12] | num17) & 0xFF);
                byte num18 = (byte)((data[12] >> 3) & 1);
                byte num19 = (byte)((data[12] >> 4) & 1);
                if (num18 != 0)
                {
                    data[12] |= 16;
                }
                else
                {
                    data[12] &= unchecked((byte)-17);
                }
                if (num19 != 0)
                {
                    data[12] |= 8;
                }
                else
                {
                    data[12] &= unchecked((byte)-9);
                }
                // Rotating left by 1 undoes the rotation by 7, once the data[2]/data[13] swap has
                // brought that byte back to index 13.
                byte num20 = (byte)((data[13] >> 7) & 0xFF);
                data[13] = (byte)((data[13] << 1) & 0xFF);
                data[13] = (byte)((data[13] | num20) & 0xFF);
                byte res9 = data[7];
                data[7] = data[15];
                data[15] = res9;
                byte num21 = (byte)((data[8] >> 6) & 0xFF);
                data[8] = (byte)((data[8] << 2) & 0xFF);
                data[8] = (byte)((data[8] | num21) & 0xFF);
                // Rotating left by 5 undoes Twist's first step, a left rotation by 3 of data[10].
                byte num22 = (byte)((data[10] >> 3) & 0xFF);
                data[10] = (byte)((data[10] << 5) & 0xFF);
                data[10] = (byte)((data[10] | num22) & 0xFF);
            }
            else
            {
                // For 32 bytes and up, the three independent steps run in reverse order; each is
                // its own inverse.
                byte num23 = (byte)((data[21] >> 4) & 1);
                byte num24 = (byte)((data[21] >> 6) & 1);
                if (num23 != 0)
                {
                    data[21] |= 64;
                }
                else
                {
                    data[21] &= unchecked((byte)-65);
                }
                if (num24 != 0)
                {
                    data[21] |= 16;
                }
                else
                {
                    data[21] &= unchecked((byte)-17);
                }
                data[27] ^= 228;
                byte num25 = (byte)((data[24] >> 3) & 1);
                byte num26 = (byte)((data[24] >> 4) & 1);
                if (num25 != 0)
                {
                    data[24] |= 16;
                }
                else
                {
                    data[24] &= unchecked((byte)-17);
                }
                if (num26 != 0)
                {
                    data[24] |= 8;
                }
                else
                {
                    data[24] &= unchecked((byte)-9);
                }
            }
        }
	}
}
