/*
 * Scrambles a packet buffer in place and restores it, using XOR with fixed constants, byte swaps,
 * bit rotations and swaps of two bits inside one byte. Twist and Correct each clamp length to
 * data.Length and pick one of four bands: 4–7, 8–15, 16–31, or 32 and more bytes. Shorter input is
 * left as it is. Each band only touches indices below its own lower bound, so after the clamp
 * every access stays inside the array. Correct runs the inverse of every Twist step of the same
 * band in reverse order. No state is kept between calls, so a round trip depends only on both
 * calls seeing the same clamped length.
 */
namespace DorbeRia
{
	/// <summary>
	/// Scrambler with one fixed step sequence per length band; it has no fields, so a single
	/// instance can serve any number of buffers.
	/// </summary>
	public class PacketTwister_95800354_055 : PacketTwister
	{
		public PacketTwister_95800354_055()
		{
		}
		/// <summary>
		/// Changes only a handful of low indices chosen by band, and every other byte keeps its
		/// value. A null data throws on data.Length before any byte changes. A negative length
		/// stays negative after the clamp and takes the early return.
		/// </summary>
		public override void Twist(byte[] data, int length)

		{
			// The clamp keeps the band within the array: a 10-byte array passed with length 100
			// runs the 8–15 steps rather than the 32-and-more steps, which would read data[25].
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = System.Math.Min(data.Length, length);
			// Lengths 4 to 7 change only data[0] to data[3].
			if (length < 8)
			{
				// data[3] is XORed with 112 now and with 98 after the swap of data[0] and data[1].
				// The swap does not touch data[3], so Correct can undo these steps in mirrored
				// order.
				data[3] = (byte)(data[3] ^ 112);
				byte temporaryByte = data[0];
				data[0] = data[1];
				data[1] = temporaryByte;
				data[3] = (byte)(data[3] ^ 98);
				data[2] = (byte)(data[2] ^ 60);
				byte check_param_0 = 5;
				// Shifting right by 5 and left by 3, masking to 8 bits and OR-ing the halves
				// rotates data[2] left by 3. In every rotation here the two shift counts add to 8.
				// Example: 0x81 gives 0x04 | 0x08 = 0x0C.
				byte bitSet_check_var_0 = (byte)(data[2] >> check_param_0 & 255);
				check_param_0 = 3;
				data[2] = (byte)(data[2] << check_param_0 & 255);
				data[2] = (byte)((data[2] | bitSet_check_var_0) & 255);
				// After this swap, data[3] holds the XORed, rotated byte and data[2] holds the
				// twice-XORed old data[3], which is rotated later. Correct must undo that later
				// rotation before swapping back, and only then undo the rotation by 3.
				byte temporaryByte2 = data[3];
				data[3] = data[2];
				data[2] = temporaryByte2;
				byte check_param_1 = 1;
				byte check_param_2 = 1;
				check_param_1 = 1;
				byte bitGetValue_check_var_1 = (byte)(data[3] >> check_param_1 & 1);
				check_param_2 = 1;
				byte bitGetValue_check_var_2 = (byte)(data[3] >> check_param_2 & 1);
				if (bitGetValue_check_var_1 > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_2 > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				byte check_param_3 = 1;
				byte bitSet_check_var_0_ = (byte)(data[0] >> check_param_3 & 255);
				check_param_3 = 7;
				// Shifts 1 and 7 rotate data[0] left by 7, the same as right by 1: 0x01 becomes
				// 0x80. Correct uses shifts 7 and 1 to rotate left by 1.
				data[0] = (byte)(data[0] << check_param_3 & 255);
				data[0] = (byte)((data[0] | bitSet_check_var_0_) & 255);
				byte check_param_4 = 6;
				byte bitSet_check_var_0__ = (byte)(data[2] >> check_param_4 & 255);
				check_param_4 = 2;
				// Rotates data[2] left by 2. This is the band's last step, so it is the first one
				// Correct undoes.
				data[2] = (byte)(data[2] << check_param_4 & 255);
				data[2] = (byte)((data[2] | bitSet_check_var_0__) & 255);
				return;
			}
			// Lengths 8 to 15 change indices 0, 1, 3, 4, 5, 6 and 7; data[2] and every byte from
			// index 8 on stay as they are.
			if (length < 16)
			{
				// Together with the swap of data[0] and data[5] below, this cycles three bytes:
				// data[0] gets old data[5], data[4] gets old data[0], and data[5] gets old
				// data[4]. Correct must swap 0 with 5 first and 0 with 4 second, or the bytes land
				// in the wrong slots.
				byte temporaryByte3 = data[0];
				data[0] = data[4];
				data[4] = temporaryByte3;
				data[7] = (byte)(data[7] ^ 107);
				data[6] = (byte)(data[6] ^ 50);
				byte temporaryByte4 = data[0];
				data[0] = data[5];
				data[5] = temporaryByte4;
				data[1] = (byte)(data[1] ^ 155);
				byte check_param_5 = 4;
				// Equal shifts of 4 swap the two nibbles, e.g. 0x12 becomes 0x21, so this step
				// undoes itself.
				byte bitSet_check_var_5 = (byte)(data[3] >> check_param_5 & 255);
				check_param_5 = 4;
				data[3] = (byte)(data[3] << check_param_5 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_5) & 255);
				byte check_param_6 = 6;
				// data[7] is XORed with 107, rotated left by 2, then XORed with 64. XOR and
				// rotation do not commute, so Correct XORs 64, rotates left by 6, then XORs 107,
				// in that order.
				byte bitSet_check_var_6 = (byte)(data[7] >> check_param_6 & 255);
				check_param_6 = 2;
				data[7] = (byte)(data[7] << check_param_6 & 255);
				data[7] = (byte)((data[7] | bitSet_check_var_6) & 255);
				byte check_param_7 = 7;
				byte bitGetValue_check_var_6 = (byte)(data[6] >> check_param_7 & 1);
				check_param_7 = 7;
				byte bitGetValue_check_var_6_ = (byte)(data[6] >> check_param_7 & 1);
				if (bitGetValue_check_var_6 > 0)
				{
					data[6] |= (byte)(128);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(128);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-129));
				}
				data[7] = (byte)(data[7] ^ 64);
				byte check_param_8 = 6;
				// Both bits are read before either is written, so this swaps bits 6 and 1 of
				// data[1]: old bit 6 lands in mask 2 and old bit 1 in mask 64. Example: 0x40
				// becomes 0x02, while 0x42 stays 0x42.
				byte bitGetValue_check_var_1 = (byte)(data[1] >> check_param_8 & 1);
				check_param_8 = 1;
				byte bitGetValue_check_var_1_ = (byte)(data[1] >> check_param_8 & 1);
				if (bitGetValue_check_var_1 > 0)
				{
					data[1] |= (byte)(2);
				}
				else
				{
					// unchecked((uint)-3) has every bit set except bit 1, so the AND clears bit 1
					// and the byte cast drops the upper bits. The values -65, -17 and -129 clear
					// bits 6, 4 and 7 in the same way.
					data[1] = (byte)(data[1] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_1_ > 0)
				{
					data[1] |= (byte)(64);
				}
				else
				{
					data[1] = (byte)(data[1] & unchecked((uint)-65));
				}
				return;
			}
			// Lengths 16 to 31 change indices 1, 3, 11, 12 and 14. The highest index read is 15,
			// which is inside the band's minimum length.
			if (length < 32)
			{
				byte check_param_9 = 4;
				// Swaps bits 4 and 1 of data[14], e.g. 0x10 becomes 0x02.
				byte bitGetValue_check_var_14 = (byte)(data[14] >> check_param_9 & 1);
				check_param_9 = 1;
				byte bitGetValue_check_var_14_ = (byte)(data[14] >> check_param_9 & 1);
				if (bitGetValue_check_var_14 > 0)
				{
					data[14] |= (byte)(2);
				}
				else
				{
					data[14] = (byte)(data[14] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_14_ > 0)
				{
					data[14] |= (byte)(16);
				}
				else
				{
					data[14] = (byte)(data[14] & unchecked((uint)-17));
				}
				byte check_param_10 = 6;
				// data[12] has bits 6 and 7 swapped here and is rotated left by 7 further on.
				// Example: 0x40 swaps to 0x80 and rotates back to 0x40. Correct rotates 0x40 left
				// by 1 to 0x80, then swaps to 0x40, so on that side the rotation must come first.
				byte bitGetValue_check_var_12 = (byte)(data[12] >> check_param_10 & 1);
				check_param_10 = 7;
				byte bitGetValue_check_var_12_ = (byte)(data[12] >> check_param_10 & 1);
				if (bitGetValue_check_var_12 > 0)
				{
					data[12] |= (byte)(128);
				}
				else
				{
					data[12] = (byte)(data[12] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_12_ > 0)
				{
					data[12] |= (byte)(64);
				}
				else
				{
					data[12] = (byte)(data[12] & unchecked((uint)-65));
				}
				byte check_param_11 = 2;
				// Rotates data[3] left by 6, the same as right by 2: 0x04 becomes 0x01.
				byte bitSet_check_var_3 = (byte)(data[3] >> check_param_11 & 255);
				check_param_11 = 6;
				data[3] = (byte)(data[3] << check_param_11 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_3) & 255);
				byte check_param_12 = 7;
				// Rotates data[1] left by 1, carrying the top bit round: 0x80 becomes 0x01.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_12 & 255);
				check_param_12 = 1;
				data[1] = (byte)(data[1] << check_param_12 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				byte check_param_13 = 1;
				byte bitSet_check_var_12 = (byte)(data[12] >> check_param_13 & 255);
				check_param_13 = 7;
				data[12] = (byte)(data[12] << check_param_13 & 255);
				data[12] = (byte)((data[12] | bitSet_check_var_12) & 255);
				byte check_param_14 = 1;
				byte bitGetValue_check_var_15 = (byte)(data[15] >> check_param_14 & 1);
				check_param_14 = 1;
				byte bitGetValue_check_var_15_ = (byte)(data[15] >> check_param_14 & 1);
				if (bitGetValue_check_var_15 > 0)
				{
					data[15] |= (byte)(2);
				}
				else
				{
					data[15] = (byte)(data[15] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_15_ > 0)
				{
					data[15] |= (byte)(2);
				}
				else
				{
					data[15] = (byte)(data[15] & unchecked((uint)-3));
				}
				// XOR with 24 flips bits 3 and 4 of data[11]. It is this band's last step and the
				// first one Correct repeats.
				data[11] = (byte)(data[11] ^ 24);
				return;
			}
			// From 32 bytes on, the highest index touched is 26, so longer packets only ever have
			// their first 27 bytes altered. This first step swaps bits 7 and 1 of data[25].
			byte check_param_15 = 7;
			byte bitGetValue_check_var_25 = (byte)(data[25] >> check_param_15 & 1);
			check_param_15 = 1;
			byte bitGetValue_check_var_25_ = (byte)(data[25] >> check_param_15 & 1);
			if (bitGetValue_check_var_25 > 0)
			{
				data[25] |= (byte)(2);
			}
			else
			{
				data[25] = (byte)(data[25] & unchecked((uint)-3));
			}
			if (bitGetValue_check_var_25_ > 0)
			{
				data[25] |= (byte)(128);
			}
			else
			{
				data[25] = (byte)(data[25] & unchecked((uint)-129));
			}
			// data[22] is XORed before it is swapped with data[23], so the XORed value ends up in
			// data[23]. Correct swaps first and XORs data[22] afterwards.
			data[22] = (byte)(data[22] ^ 187);
			// The three swaps use disjoint pairs (13 and 18, 22 and 23, 20 and 26), so each is its
			// own inverse and their order among themselves does not matter.
			byte temporaryByte5 = data[13];
			data[13] = data[18];
			data[18] = temporaryByte5;
			byte temporaryByte6 = data[22];
			data[22] = data[23];
			data[23] = temporaryByte6;
			byte temporaryByte7 = data[26];
			data[26] = data[20];
			data[20] = temporaryByte7;
			byte check_param_16 = 1;
			// Swaps bits 1 and 3 of data[17]: 0x02 becomes 0x08.
			byte bitGetValue_check_var_17 = (byte)(data[17] >> check_param_16 & 1);
			check_param_16 = 3;
			byte bitGetValue_check_var_17_ = (byte)(data[17] >> check_param_16 & 1);
			if (bitGetValue_check_var_17 > 0)
			{
				data[17] |= (byte)(8);
			}
			else
			{
				data[17] = (byte)(data[17] & unchecked((uint)-9));
			}
			if (bitGetValue_check_var_17_ > 0)
			{
				data[17] |= (byte)(2);
			}
			else
			{
				data[17] = (byte)(data[17] & unchecked((uint)-3));
			}
			byte check_param_17 = 2;
			// Swaps bits 2 and 4 of data[5]: 0x04 becomes 0x10.
			byte bitGetValue_check_var_5 = (byte)(data[5] >> check_param_17 & 1);
			check_param_17 = 4;
			byte bitGetValue_check_var_5_ = (byte)(data[5] >> check_param_17 & 1);
			if (bitGetValue_check_var_5 > 0)
			{
				data[5] |= (byte)(16);
			}
			else
			{
				data[5] = (byte)(data[5] & unchecked((uint)-17));
			}
			if (bitGetValue_check_var_5_ > 0)
			{
				data[5] |= (byte)(4);
			}
			else
			{
				data[5] = (byte)(data[5] & unchecked((uint)-5));
			}
			byte check_param_18 = 7;
			// Shifts 7 and 1 rotate data[4] left by 1: 0x81 becomes 0x03.
			byte bitSet_check_var_4 = (byte)(data[4] >> check_param_18 & 255);
			check_param_18 = 1;
			data[4] = (byte)(data[4] << check_param_18 & 255);
			data[4] = (byte)((data[4] | bitSet_check_var_4) & 255);
		}

		/// <summary>
		/// Restores bytes scrambled by Twist, in place. Like Twist, the band is chosen from
		/// length after clamping to data.Length. The caller must pass the same length used for Twist,
		/// or the wrong band's steps will run.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// Lengths under 4 return before any index is read, as in Twist, so such buffers pass
			// through unchanged in both directions.
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				// Undoes Twist's 4–7 band from its last step back. Shifts 2 and 6 rotate data[2]
				// left by 6, cancelling the earlier left rotation by 2.
				byte check_param_0 = 2;
				byte bitSet_check_var_2 = (byte)(data[2] >> check_param_0 & 255);
				check_param_0 = 6;
				data[2] = (byte)(data[2] << check_param_0 & 255);
				data[2] = (byte)((data[2] | bitSet_check_var_2) & 255);
				byte check_param_1 = 7;
				// Shifts 7 and 1 rotate data[0] left by 1, cancelling the left rotation by 7: 0x80
				// returns to 0x01.
				byte bitSet_check_var_0 = (byte)(data[0] >> check_param_1 & 255);
				check_param_1 = 1;
				data[0] = (byte)(data[0] << check_param_1 & 255);
				data[0] = (byte)((data[0] | bitSet_check_var_0) & 255);
				byte check_param_2 = 1;
				byte check_param_3 = 1;
				check_param_2 = 1;
				byte bitGetValue_check_var_1 = (byte)(data[3] >> check_param_2 & 1);
				check_param_3 = 1;
				byte bitGetValue_check_var_1_ = (byte)(data[3] >> check_param_3 & 1);
				if (bitGetValue_check_var_1 > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_1_ > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				// Swapping data[2] and data[3] back puts the byte that was rotated by 3 into
				// data[2] again, and the next step rotates it left by 5.
				byte temporaryByte = data[3];
				data[3] = data[2];
				data[2] = temporaryByte;
				byte check_param_4 = 3;
				byte bitSet_check_var_2_ = (byte)(data[2] >> check_param_4 & 255);
				check_param_4 = 5;
				data[2] = (byte)(data[2] << check_param_4 & 255);
				data[2] = (byte)((data[2] | bitSet_check_var_2_) & 255);
				// Each XOR reuses Twist's constant for the same byte, and x ^ k ^ k = x restores
				// it. The swap of data[0] and data[1] is its own inverse.
				data[2] = (byte)(data[2] ^ 60);
				data[3] = (byte)(data[3] ^ 98);
				byte temporaryByte2 = data[0];
				data[0] = data[1];
				data[1] = temporaryByte2;
				data[3] = (byte)(data[3] ^ 112);
				return;
			}
			if (length < 16)
			{
				// The inverse of the 8–15 band begins with the bit 6 / bit 1 swap of data[1],
				// which Twist did last.
				byte check_param_5 = 6;
				byte bitGetValue_check_var_1 = (byte)(data[1] >> check_param_5 & 1);
				check_param_5 = 1;
				byte bitGetValue_check_var_1_ = (byte)(data[1] >> check_param_5 & 1);
				if (bitGetValue_check_var_1 > 0)
				{
					data[1] |= (byte)(2);
				}
				else
				{
					data[1] = (byte)(data[1] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_1_ > 0)
				{
					data[1] |= (byte)(64);
				}
				else
				{
					data[1] = (byte)(data[1] & unchecked((uint)-65));
				}
				// data[7] has its XOR with 64 removed before the rotation is undone, reversing
				// Twist's rotate-then-XOR order.
				data[7] = (byte)(data[7] ^ 64);
				byte check_param_6 = 7;
				byte bitGetValue_check_var_6 = (byte)(data[6] >> check_param_6 & 1);
				check_param_6 = 7;
				byte bitGetValue_check_var_6_ = (byte)(data[6] >> check_param_6 & 1);
				if (bitGetValue_check_var_6 > 0)
				{
					data[6] |= (byte)(128);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(128);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-129));
				}
				byte check_param_7 = 2;
				// Shifts 2 and 6 rotate data[7] left by 6: 0x14 becomes 0x05, the value that
				// Twist's rotation by 2 turned into 0x14.
				byte bitSet_check_var_7 = (byte)(data[7] >> check_param_7 & 255);
				check_param_7 = 6;
				data[7] = (byte)(data[7] << check_param_7 & 255);
				data[7] = (byte)((data[7] | bitSet_check_var_7) & 255);
				byte check_param_8 = 4;
				byte bitSet_check_var_3 = (byte)(data[3] >> check_param_8 & 255);
				check_param_8 = 4;
				data[3] = (byte)(data[3] << check_param_8 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_3) & 255);
				// The XOR with 155 on data[1] is removed only after the bit swap above. 155 flips
				// bit 1 but not bit 6, so doing the two steps in the other order would give a
				// different byte.
				data[1] = (byte)(data[1] ^ 155);
				// Swapping 0 with 5 and then 0 with 4 unwinds Twist's three-byte cycle.
				byte temporaryByte = data[0];
				data[0] = data[5];
				data[5] = temporaryByte;
				data[6] = (byte)(data[6] ^ 50);
				data[7] = (byte)(data[7] ^ 107);
				byte temporaryByte2 = data[0];
				data[0] = data[4];
				data[4] = temporaryByte2;
				return;
			}
			if (length < 32)
			{
				// The inverse of the 16–31 band opens with the XOR that Twist applied last.
				data[11] = (byte)(data[11] ^ 24);
				byte check_param_9 = 1;
				byte bitGetValue_check_var_15 = (byte)(data[15] >> check_param_9 & 1);
				check_param_9 = 1;
				byte bitGetValue_check_var_15_ = (byte)(data[15] >> check_param_9 & 1);
				if (bitGetValue_check_var_15 > 0)
				{
					data[15] |= (byte)(2);
				}
				else
				{
					data[15] = (byte)(data[15] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_15_ > 0)
				{
					data[15] |= (byte)(2);
				}
				else
				{
					data[15] = (byte)(data[15] & unchecked((uint)-3));
				}
				byte check_param_10 = 7;
				// Shifts 7 and 1 rotate data[12] left by 1. This cancels the rotation by 7 before
				// the bit 6 / bit 7 swap is undone below.
				byte bitSet_check_var_12 = (byte)(data[12] >> check_param_10 & 255);
				check_param_10 = 1;
				data[12] = (byte)(data[12] << check_param_10 & 255);
				data[12] = (byte)((data[12] | bitSet_check_var_12) & 255);
				byte check_param_11 = 1;
				// Rotates data[1] left by 7, undoing the left rotation by 1.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_11 & 255);
				check_param_11 = 7;
				data[1] = (byte)(data[1] << check_param_11 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				byte check_param_12 = 6;
				// Rotates data[3] left by 2, undoing the left rotation by 6.
				byte bitSet_check_var_3 = (byte)(data[3] >> check_param_12 & 255);
				check_param_12 = 2;
				data[3] = (byte)(data[3] << check_param_12 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_3) & 255);
				byte check_param_13 = 6;
				byte bitGetValue_check_var_12 = (byte)(data[12] >> check_param_13 & 1);
				check_param_13 = 7;
				byte bitGetValue_check_var_12_ = (byte)(data[12] >> check_param_13 & 1);
				if (bitGetValue_check_var_12 > 0)
				{
					data[12] |= (byte)(128);
				}
				else
				{
					data[12] = (byte)(data[12] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_12_ > 0)
				{
					data[12] |= (byte)(64);
				}
				else
				{
					data[12] = (byte)(data[12] & unchecked((uint)-65));
				}
				byte check_param_14 = 4;
				// The bit 4 / bit 1 swap of data[14] comes last here because it came first in
				// Twist.
				byte bitGetValue_check_var_14 = (byte)(data[14] >> check_param_14 & 1);
				check_param_14 = 1;
				byte bitGetValue_check_var_14_ = (byte)(data[14] >> check_param_14 & 1);
				if (bitGetValue_check_var_14 > 0)
				{
					data[14] |= (byte)(2);
				}
				else
				{
					data[14] = (byte)(data[14] & unchecked((uint)-3));
				}
				if (bitGetValue_check_var_14_ > 0)
				{
					data[14] |= (byte)(16);
				}
				else
				{
					data[14] = (byte)(data[14] & unchecked((uint)-17));
				}
				return;
			}
			// The inverse of the 32-and-more band starts with that band's last step: rotating
			// data[4] left by 7 returns 0x03 to 0x81.
			byte check_param_15 = 1;
			byte bitSet_check_var_4 = (byte)(data[4] >> check_param_15 & 255);
			check_param_15 = 7;
			data[4] = (byte)(data[4] << check_param_15 & 255);
			data[4] = (byte)((data[4] | bitSet_check_var_4) & 255);
			byte check_param_16 = 2;
			byte bitGetValue_check_var_5 = (byte)(data[5] >> check_param_16 & 1);
			check_param_16 = 4;
			byte bitGetValue_check_var_5_ = (byte)(data[5] >> check_param_16 & 1);
			if (bitGetValue_check_var_5 > 0)
			{
				data[5] |= (byte)(16);
			}
			else
			{
				data[5] = (byte)(data[5] & unchecked((uint)-17));
			}
			if (bitGetValue_check_var_5_ > 0)
			{
				data[5] |= (byte)(4);
			}
			else
			{
				data[5] = (byte)(data[5] & unchecked((uint)-5));
			}
			byte check_param_17 = 1;
			byte bitGetValue_check_var_17 = (byte)(data[17] >> check_param_17 & 1);
			check_param_17 = 3;
			byte bitGetValue_check_var_17_ = (byte)(data[17] >> check_param_17 & 1);
			if (bitGetValue_check_var_17 > 0)
			{
				data[17] |= (byte)(8);
			}
			else
			{
				data[17] = (byte)(data[17] & unchecked((uint)-9));
			}
			if (bitGetValue_check_var_17_ > 0)
			{
				data[17] |= (byte)(2);
			}
			else
			{
				data[17] = (byte)(data[17] & unchecked((uint)-3));
			}
			// Undoes the three pair swaps, which brings the XORed byte back into data[22] before
			// its XOR is removed.
			byte temporaryByte4 = data[26];
			data[26] = data[20];
			data[20] = temporaryByte4;
			byte temporaryByte5 = data[22];
			data[22] = data[23];
			data[23] = temporaryByte5;
			byte temporaryByte3 = data[13];
			data[13] = data[18];
			data[18] = temporaryByte3;
			data[22] = (byte)(data[22] ^ 187);
			byte check_param_18 = 7;
			// Swapping bits 7 and 1 of data[25] last mirrors Twist's first step and completes the
			// restore.
			byte bitGetValue_check_var_25 = (byte)(data[25] >> check_param_18 & 1);
			check_param_18 = 1;
			byte bitGetValue_check_var_25_ = (byte)(data[25] >> check_param_18 & 1);
			if (bitGetValue_check_var_25 > 0)
			{
				data[25] |= (byte)(2);
			}
			else
			{
				data[25] = (byte)(data[25] & unchecked((uint)-3));
			}
			if (bitGetValue_check_var_25_ > 0)
			{
				data[25] |= (byte)(128);
			}
			else
			{
				data[25] = (byte)(data[25] & unchecked((uint)-129));
			}
		}
	}
}
