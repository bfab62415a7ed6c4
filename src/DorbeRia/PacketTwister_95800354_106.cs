/*
 * Scrambles a byte buffer in place with a fixed, reversible series of byte XORs, bit rotations,
 * bit-pair swaps and byte exchanges, and Correct undoes that series. Twist and Correct override
 * the PacketTwister pair. The given length, capped at the array size, picks one of four branches:
 * 4–7, 8–15, 16–31, or 32 and more bytes. Input shorter than 4 bytes is left as is. Correct
 * replays the chosen branch backwards, with each step inverted. Each branch touches only indices
 * below its lower bound, so bytes from index 32 on are never changed.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_106 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// Capping at data.Length keeps every index in range when the length passed exceeds the
			// array. A null array throws at data.Length, and a negative length takes the early
			// return.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// XOR with 8 flips only bit 3. The next three lines rotate data[2] left by 5; for
				// 0x81, 0x81 >> 3 = 0x10 and 0x81 << 5 masked gives 0x20, so the OR yields 0x30.
				data[2] = (byte)(data[2] ^ 8);
				byte b = (byte)((int)(data[2] >> 3) & 0xFF);
				data[2] = (byte)((int)(data[2] << 5) & 0xFF);
				data[2] = (byte)(((int)data[2] | (int)b) & 0xFF);
				data[3] = (byte)(data[3] ^ 0x4E);
				byte b2 = (byte)((int)(data[2] >> 6) & 0xFF);
				// This second rotation, by 2, means data[2] ends up rotated left by 7 in total
				// after its XOR with 8.
				data[2] = (byte)((int)(data[2] << 2) & 0xFF);
				data[2] = (byte)(((int)data[2] | (int)b2) & 0xFF);
				data[3] = (byte)(data[3] ^ 0xDE);
				byte b3 = data[0];
				data[0] = data[0];
				data[0] = b3;
				// Swaps bits 1 and 6 of data[3], reading both before writing either: 0x02 becomes
				// 0x40, while 0x42 stays 0x42. The swap is its own inverse, so Correct repeats it
				// unchanged.
				byte b4 = (byte)((int)(data[3] >> 1) & 1);
				byte b5 = (byte)((int)(data[3] >> 6) & 1);
				if (b4 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				if (b5 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				// Together, these two XORs equal a single XOR of data[0] with 0xCC.
				data[0] = (byte)(data[0] ^ 0x2A);
				data[0] = (byte)(data[0] ^ 0xE6);
			}
			else if (length < 16)
			{
				byte b6 = (byte)((int)(data[7] >> 7) & 1);
				byte b7 = (byte)((int)(data[7] >> 7) & 1);
				if (b6 > 0)
				{
					data[7] |= 128;
				}
				else
				{
					data[7] &= unchecked((byte)-129);
				}
				if (b7 > 0)
				{
					data[7] |= 128;
				}
				else
				{
					data[7] &= unchecked((byte)-129);
				}
				// The XOR of data[6] and the bit 3/6 swap of data[4] act on different bytes, so
				// their relative order does not matter to Correct.
				data[6] = (byte)(data[6] ^ 0xDD);
				byte b8 = (byte)((int)(data[4] >> 3) & 1);
				byte b9 = (byte)((int)(data[4] >> 6) & 1);
				if (b8 > 0)
				{
					data[4] |= 64;
				}
				else
				{
					data[4] &= unchecked((byte)-65);
				}
				if (b9 > 0)
				{
					data[4] |= 8;
				}
				else
				{
					data[4] &= unchecked((byte)-9);
				}
			}
			else if (length < 32)
			{
				// After the XOR with 0x95, a 4-bit rotation swaps the nibbles of data[6], so 0x12
				// becomes 0x21.
				data[6] = (byte)(data[6] ^ 0x95);
				byte b10 = (byte)((int)(data[6] >> 4) & 0xFF);
				data[6] = (byte)((int)(data[6] << 4) & 0xFF);
				data[6] = (byte)(((int)data[6] | (int)b10) & 0xFF);
				byte b11 = data[12];
				data[12] = data[7];
				data[7] = b11;
				data[4] = (byte)(data[4] ^ 0xDE);
				byte b12 = data[7];
				data[7] = data[7];
				data[7] = b12;
				// The scrambled data[6] moves to index 13. Correct must exchange the two back
				// before undoing the nibble swap and XOR, or it would work on the wrong byte.
				byte b13 = data[6];
				data[6] = data[13];
				data[13] = b13;
				data[1] = (byte)(data[1] ^ 0xC9);
				data[0] = (byte)(data[0] ^ 0x22);
			}
			else
			{
				// data[23] gets XOR 0x94 here and a swap of bits 4 and 5 further down. Because
				// 0x94 has bit 4 set and bit 5 clear, these two steps do not commute, and Correct
				// must swap before it XORs.
				data[22] = (byte)(data[22] ^ 0x20);
				data[23] = (byte)(data[23] ^ 0x94);
				// A left rotation by 7 equals a right rotation by 1: 0x03 becomes 0x81.
				byte b14 = (byte)((int)(data[6] >> 1) & 0xFF);
				data[6] = (byte)((int)(data[6] << 7) & 0xFF);
				data[6] = (byte)(((int)data[6] | (int)b14) & 0xFF);
				byte b15 = (byte)((int)(data[1] >> 1) & 1);
				byte b16 = (byte)((int)(data[1] >> 2) & 1);
				if (b15 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (b16 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				data[24] = (byte)(data[24] ^ 0x1E);
				// Rotates data[26] left by 5; Correct undoes this with a left rotation by 3.
				byte b17 = (byte)((int)(data[26] >> 3) & 0xFF);
				data[26] = (byte)((int)(data[26] << 5) & 0xFF);
				data[26] = (byte)(((int)data[26] | (int)b17) & 0xFF);
				data[17] = (byte)(data[17] ^ 0x3A);
				byte b18 = (byte)((int)(data[23] >> 5) & 1);
				byte b19 = (byte)((int)(data[23] >> 4) & 1);
				if (b18 > 0)
				{
					data[23] |= 16;
				}
				else
				{
					data[23] &= unchecked((byte)-17);
				}
				if (b19 > 0)
				{
					data[23] |= 32;
				}
				else
				{
					data[23] &= unchecked((byte)-33);
				}
				byte b20 = (byte)((int)(data[31] >> 1) & 1);
				byte b21 = (byte)((int)(data[31] >> 2) & 1);
				if (b20 > 0)
				{
					data[31] |= 4;
				}
				else
				{
					data[31] &= unchecked((byte)-5);
				}
				if (b21 > 0)
				{
					data[31] |= 2;
				}
				else
				{
					data[31] &= unchecked((byte)-3);
				}
				byte b22 = (byte)((int)(data[3] >> 4) & 0xFF);
				data[3] = (byte)((int)(data[3] << 4) & 0xFF);
				data[3] = (byte)(((int)data[3] | (int)b22) & 0xFF);
			}
		}

		/// <summary>
		/// Restores what Twist scrambled. Length is clamped as in Twist, so callers must pass the
		/// same length Twist was given, or a different branch runs.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// With fewer than 4 bytes, every branch is skipped and data is returned untouched.
			length = Math.Min(data.Length, length);
			if (length >= 4)
			{
				if (length < 8)
				{
					// Steps run in the reverse of Twist's order. XORs and bit-pair swaps repeat as
					// written, and a left rotation by k is undone by a left rotation by 8 − k.
					data[0] = (byte)(data[0] ^ 0xE6);
					data[0] = (byte)(data[0] ^ 0x2A);
					byte b = (byte)((int)(data[3] >> 1) & 1);
					byte b2 = (byte)((int)(data[3] >> 6) & 1);
					if (b > 0)
					{
						data[3] |= 64;
					}
					else
					{
						data[3] &= unchecked((byte)-65);
					}
					if (b2 > 0)
					{
						data[3] |= 2;
					}
					else
					{
						data[3] &= unchecked((byte)-3);
					}
					byte b3 = data[0];
					data[0] = data[0];
					data[0] = b3;
					data[3] = (byte)(data[3] ^ 0xDE);
					// The rotation by 6 undoes Twist's rotation by 2. The rotation by 3 below
					// undoes the one by 5, and they come in this order because Twist applied 5
					// first.
					byte b4 = (byte)((int)(data[2] >> 2) & 0xFF);
					data[2] = (byte)((int)(data[2] << 6) & 0xFF);
					data[2] = (byte)(((int)data[2] | (int)b4) & 0xFF);
					data[3] = (byte)(data[3] ^ 0x4E);
					byte b5 = (byte)((int)(data[2] >> 5) & 0xFF);
					data[2] = (byte)((int)(data[2] << 3) & 0xFF);
					data[2] = (byte)(((int)data[2] | (int)b5) & 0xFF);
					data[2] = (byte)(data[2] ^ 8);
				}
				else if (length < 16)
				{
					byte b6 = (byte)((int)(data[4] >> 3) & 1);
					byte b7 = (byte)((int)(data[4] >> 6) & 1);
					if (b6 > 0)
					{
						data[4] |= 64;
					}
					else
					{
						data[4] &= unchecked((byte)-65);
					}
					if (b7 > 0)
					{
						data[4] |= 8;
					}
					else
					{
						data[4] &= unchecked((byte)-9);
					}
					data[6] = (byte)(data[6] ^ 0xDD);
					byte b8 = (byte)((int)(data[7] >> 7) & 1);
					byte b9 = (byte)((int)(data[7] >> 7) & 1);
					if (b8 > 0)
					{
						data[7] |= 128;
					}
					else
					{
						data[7] &= unchecked((byte)-129);
					}
					if (b9 > 0)
					{
						data[7] |= 128;
					}
					else
					{
						data[7] &= unchecked((byte)-129);
					}
				}
				else if (length < 32)
				{
					data[0] = (byte)(data[0] ^ 0x22);
					data[1] = (byte)(data[1] ^ 0xC9);
					byte b10 = data[6];
					data[6] = data[13];
					data[13] = b10;
					byte b11 = data[7];
					data[7] = data[7];
					data[7] = b11;
					data[4] = (byte)(data[4] ^ 0xDE);
					byte b12 = data[12];
					data[12] = data[7];
					data[7] = b12;
					byte b13 = (byte)((int)(data[6] >> 4) & 0xFF);
					data[6] = (byte)((int)(data[6] << 4) & 0xFF);
					data[6] = (byte)(((int)data[6] | (int)b13) & 0xFF);
					data[6] = (byte)(data[6] ^ 0x95);
				}
				else
				{
					byte b14 = (byte)((int)(data[3] >> 4) & 0xFF);
					data[3] = (byte)((int)(data[3] << 4) & 0xFF);
					data[3] = (byte)(((int)data[3] | (int)b14) & 0xFF);
					byte b15 = (byte)((int)(data[31] >> 1) & 1);
					byte b16 = (byte)((int)(data[31] >> 2) & 1);
					if (b15 > 0)
					{
						data[31] |= 4;
					}
					else
					{
						data[31] &= unchecked((byte)-5);
					}
					if (b16 > 0)
					{
						data[31] |= 2;
					}
					else
					{
						data[31] &= unchecked((byte)-3);
					}
					// Bits 4 and 5 of data[23] are swapped back before the 0x94 XOR near the end.
					// For example, Twist turns 0x00 into 0x94 and then 0xA4; here 0xA4 swaps to
					// 0x94 and XORs back to 0x00. XORing first would instead give 0x30, which the
					// swap leaves at 0x30.
					byte b17 = (byte)((int)(data[23] >> 5) & 1);
					byte b18 = (byte)((int)(data[23] >> 4) & 1);
					if (b17 > 0)
					{
						data[23] |= 16;
					}
					else
					{
						data[23] &= unchecked((byte)-17);
					}
					if (b18 > 0)
					{
						data[23] |= 32;
					}
					else
					{
						data[23] &= unchecked((byte)-33);
					}
					data[17] = (byte)(data[17] ^ 0x3A);
					byte b19 = (byte)((int)(data[26] >> 5) & 0xFF);
					data[26] = (byte)((int)(data[26] << 3) & 0xFF);
					data[26] = (byte)(((int)data[26] | (int)b19) & 0xFF);
					data[24] = (byte)(data[24] ^ 0x1E);
					byte b20 = (byte)((int)(data[1] >> 1) & 1);
					byte b21 = (byte)((int)(data[1] >> 2) & 1);
					if (b20 > 0)
					{
						data[1] |= 4;
					}
					else
					{
						data[1] &= unchecked((byte)-5);
					}
					if (b21 > 0)
					{
						data[1] |= 2;
					}
					else
					{
						data[1] &= unchecked((byte)-3);
					}
					// A left rotation by 1 undoes Twist's rotation by 7 of data[6], taking 0x81
					// back to 0x03.
					byte b22 = (byte)((int)(data[6] >> 7) & 0xFF);
					data[6] = (byte)((int)(data[6] << 1) & 0xFF);
					data[6] = (byte)(((int)data[6] | (int)b22) & 0xFF);
					data[23] = (byte)(data[23] ^ 0x94);
					data[22] = (byte)(data[22] ^ 0x20);
				}
			}
		}
	}
}
