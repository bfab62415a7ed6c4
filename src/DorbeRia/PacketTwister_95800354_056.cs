/*
 * Reversibly scrambles the first bytes of a packet buffer in place, using XOR with constants, byte
 * swaps, left rotations and exchanges of two bits within one byte. Twist and Correct clamp length
 * to data.Length and branch into one of four bands: 4–7, 8–15, 16–31, or 32 and more bytes. Under
 * 4 bytes nothing changes. Each Correct band repeats the matching Twist band's steps inverted and
 * in reverse order, which matters wherever two steps act on the same byte. The indices used in
 * each band stay below that band's smallest length, and neither method keeps state.
 */
namespace DorbeRia
{
	/// <summary>
	/// Scrambler with its own fixed step list per band; it holds no fields.
	/// </summary>
	public class PacketTwister_95800354_056 : PacketTwister
	{
		public PacketTwister_95800354_056()
		{
		}
		/// <summary>
		/// Applies the steps of the band selected from the clamped length and leaves every other
		/// byte unchanged. A negative length ends in the early return.
		/// </summary>
		public override void Twist(byte[] data, int length)

		{
			// Because of the clamp, a short array passed a large length uses the band for its own
			// size, so every index stays in range.
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			length = System.Math.Min(data.Length, length);
			// For lengths 4 to 7, data[1] ends up rotated left by 7 and data[3] rotated left by 2.
			if (length < 8)
			{
				byte check_param_0 = 1;
				// Shifts 1 and 7 rotate data[1] left by 7: 0x01 becomes 0x80. Correct's shifts 7
				// and 1 bring it back.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_0 & 255);
				check_param_0 = 7;
				data[1] = (byte)(data[1] << check_param_0 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				byte check_param_1 = 3;
				byte check_param_2 = 3;
				check_param_1 = 5;
				byte bitGetValue_check_var_2 = (byte)(data[2] >> check_param_1 & 1);
				byte bitSetValue_check_var_2_ = bitGetValue_check_var_2;
				check_param_2 = 5;
				byte bitGetValue_check_var_2_ = (byte)(data[2] >> check_param_2 & 1);
				if (bitSetValue_check_var_2_ > 0)
				{
					data[2] |= (byte)(32);
				}
				else
				{
					data[2] = (byte)(data[2] & unchecked((uint)-33));
				}
				if (bitGetValue_check_var_2_ > 0)
				{
					data[2] |= (byte)(32);
				}
				else
				{
					data[2] = (byte)(data[2] & unchecked((uint)-33));
				}
				byte check_param_4 = 6;
				// Shifts 6 and 2 rotate data[3] left by 2: 0xC0 becomes 0x03.
				byte bitSet_check_var_3 = (byte)(data[3] >> check_param_4 & 255);
				check_param_4 = 2;
				data[3] = (byte)(data[3] << check_param_4 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_3) & 255);
				byte temporaryByte = data[1];
				data[1] = data[1];
				data[1] = temporaryByte;
				return;
			}
			// Lengths 8 to 15 change data[0] and data[3] to data[7]; data[1] and data[2] stay as
			// they are.
			if (length < 16)
			{
				byte check_param_6 = 4;
				byte check_param_7 = 4;
				check_param_6 = 4;
				byte bitGetValue_check_var_6 = (byte)(data[6] >> check_param_6 & 1);
				byte bitSetValue_check_var_6_ = bitGetValue_check_var_6;
				check_param_7 = 4;
				byte bitGetValue_check_var_6_ = (byte)(data[6] >> check_param_7 & 1);
				if (bitSetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(16);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-17));
				}
				if (bitGetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(16);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-17));
				}
				// data[3] and data[6] are XORed, swapped, XORed again and swapped back. The net
				// result is data[3] = old data[3] ^ 224 ^ 23 and data[6] = old data[6] ^ 149.
				// Correct must mirror both swaps so that each constant meets its own byte again.
				data[3] = (byte)(data[3] ^ 224);
				data[7] = (byte)(data[7] ^ 123);
				// Swaps data[4] and data[5]. Nothing else in the band uses them, so the same swap
				// alone restores them in Correct.
				byte temporaryByte = data[5];
				data[5] = data[4];
				data[4] = temporaryByte;
				byte temporaryByte2 = data[3];
				data[3] = data[6];
				data[6] = temporaryByte2;
				data[3] = (byte)(data[3] ^ 149);
				byte check_param_9 = 2;
				// Swaps bits 2 and 6 of data[0], e.g. 0x04 becomes 0x40. Both bits are read before
				// either write.
				byte bitGetValue_check_var_0 = (byte)(data[0] >> check_param_9 & 1);
				check_param_9 = 6;
				byte bitGetValue_check_var_0_ = (byte)(data[0] >> check_param_9 & 1);
				if (bitGetValue_check_var_0 > 0)
				{
					data[0] |= (byte)(64);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-65));
				}
				if (bitGetValue_check_var_0_ > 0)
				{
					data[0] |= (byte)(4);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-5));
				}
				data[6] = (byte)(data[6] ^ 23);
				byte temporaryByte3 = data[6];
				data[6] = data[3];
				data[3] = temporaryByte3;
				return;
			}
			// Lengths 16 to 31 change indices 0, 1, 3, 4, 6, 7, 9 and 11.
			if (length < 32)
			{
				byte check_param_11 = 6;
				// Rotates data[7] left by 2. Correct undoes this as its last step, with shifts 2
				// and 6.
				byte bitSet_check_var_7 = (byte)(data[7] >> check_param_11 & 255);
				check_param_11 = 2;
				data[7] = (byte)(data[7] << check_param_11 & 255);
				data[7] = (byte)((data[7] | bitSet_check_var_7) & 255);
				byte check_param_12 = 1;
				byte check_param_13 = 1;
				check_param_12 = 1;
				// The first bit is read into one local and copied to a second before any write, so
				// this is a plain swap of bits 1 and 7 of data[3]: 0x02 becomes 0x80.
				byte bitGetValue_check_var_3 = (byte)(data[3] >> check_param_12 & 1);
				byte bitSetValue_check_var_3_ = bitGetValue_check_var_3;
				check_param_13 = 7;
				byte bitGetValue_check_var_3_ = (byte)(data[3] >> check_param_13 & 1);
				if (bitSetValue_check_var_3_ > 0)
				{
					data[3] |= (byte)(128);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_3_ > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				byte check_param_15 = 1;
				byte check_param_16 = 1;
				check_param_15 = 1;
				// data[0] goes through two bit swaps, bits 1 and 5 here and bits 5 and 6 below,
				// and then a rotation left by 7. Example: 0x02 becomes 0x20, then 0x40, then 0x20.
				// Correct rotates left by 1, swaps bits 5 and 6, then bits 1 and 5, and gets 0x02
				// back.
				byte bitGetValue_check_var_0 = (byte)(data[0] >> check_param_15 & 1);
				byte bitSetValue_check_var_0_ = bitGetValue_check_var_0;
				check_param_16 = 5;
				byte bitGetValue_check_var_0_ = (byte)(data[0] >> check_param_16 & 1);
				if (bitSetValue_check_var_0_ > 0)
				{
					data[0] |= (byte)(32);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-33));
				}
				if (bitGetValue_check_var_0_ > 0)
				{
					data[0] |= (byte)(2);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-3));
				}
				byte check_param_18 = 6;
				// data[4] is rotated left by 2 here and later swapped with data[9], so the rotated
				// value ends up in data[9]. Correct swaps first and rotates data[4] afterwards.
				byte bitSet_check_var_4 = (byte)(data[4] >> check_param_18 & 255);
				check_param_18 = 2;
				data[4] = (byte)(data[4] << check_param_18 & 255);
				data[4] = (byte)((data[4] | bitSet_check_var_4) & 255);
				// data[6] gets only this XOR in the band, so one XOR with 183 in Correct restores
				// it.
				data[6] = (byte)(data[6] ^ 183);
				byte check_param_19 = 5;
				byte bitGetValue_check_var_0__ = (byte)(data[0] >> check_param_19 & 1);
				check_param_19 = 6;
				byte bitGetValue_check_var_0___ = (byte)(data[0] >> check_param_19 & 1);
				if (bitGetValue_check_var_0__ > 0)
				{
					data[0] |= (byte)(64);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-65));
				}
				if (bitGetValue_check_var_0___ > 0)
				{
					data[0] |= (byte)(32);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-33));
				}
				byte check_param_21 = 6;
				// data[1] is rotated left by 2 and then has bits 3 and 1 swapped. Correct swaps
				// the bits before rotating left by 6, because swapping after the rotation would
				// pick different bits.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_21 & 255);
				check_param_21 = 2;
				data[1] = (byte)(data[1] << check_param_21 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				byte check_param_22 = 3;
				byte bitGetValue_check_var_1 = (byte)(data[1] >> check_param_22 & 1);
				check_param_22 = 1;
				byte bitGetValue_check_var_1_ = (byte)(data[1] >> check_param_22 & 1);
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
					data[1] |= (byte)(8);
				}
				else
				{
					data[1] = (byte)(data[1] & unchecked((uint)-9));
				}
				byte check_param_24 = 7;
				// Swaps bits 7 and 3 of data[11]: 0x80 becomes 0x08, while 0x88 is unchanged.
				byte bitGetValue_check_var_11 = (byte)(data[11] >> check_param_24 & 1);
				check_param_24 = 3;
				byte bitGetValue_check_var_11_ = (byte)(data[11] >> check_param_24 & 1);
				if (bitGetValue_check_var_11 > 0)
				{
					data[11] |= (byte)(8);
				}
				else
				{
					data[11] = (byte)(data[11] & unchecked((uint)-9));
				}
				if (bitGetValue_check_var_11_ > 0)
				{
					data[11] |= (byte)(128);
				}
				else
				{
					data[11] = (byte)(data[11] & unchecked((uint)-129));
				}
				byte temporaryByte4 = data[0];
				data[0] = data[0];
				data[0] = temporaryByte4;
				byte temporaryByte5 = data[4];
				data[4] = data[9];
				data[9] = temporaryByte5;
				byte check_param_26 = 1;
				byte bitSet_check_var_0 = (byte)(data[0] >> check_param_26 & 255);
				check_param_26 = 7;
				data[0] = (byte)(data[0] << check_param_26 & 255);
				data[0] = (byte)((data[0] | bitSet_check_var_0) & 255);
				// The XOR with 197 follows the bit 1 / bit 7 swap of data[3]. 197 flips bit 7 but
				// not bit 1, so Correct has to remove it before swapping those bits back.
				data[3] = (byte)(data[3] ^ 197);
				return;
			}
			// From 32 bytes on, indices up to 30 are used, and bytes from index 31 on are never
			// changed.
			data[30] = (byte)(data[30] ^ 178);
			byte check_param_27 = 3;
			// Rotates data[1] left by 5 before it is XORed with 46 further on. Example: 0x81
			// rotates to 0x30 and XORs to 0x1E. Correct XORs back to 0x30 and rotates left by 3 to
			// 0x81.
			byte bitSet_check_var_1_ = (byte)(data[1] >> check_param_27 & 255);
			check_param_27 = 5;
			data[1] = (byte)(data[1] << check_param_27 & 255);
			data[1] = (byte)((data[1] | bitSet_check_var_1_) & 255);
			byte check_param_28 = 3;
			// data[3] gets the same rotation left by 5 and no other step in this band.
			byte bitSet_check_var_3_ = (byte)(data[3] >> check_param_28 & 255);
			check_param_28 = 5;
			data[3] = (byte)(data[3] << check_param_28 & 255);
			data[3] = (byte)((data[3] | bitSet_check_var_3_) & 255);
			// data[10], data[20], data[30] and data[6] each get a single XOR, which Correct undoes
			// with the same constant.
			data[10] = (byte)(data[10] ^ 112);
			byte check_param_29 = 6;
			byte bitGetValue_check_var_27 = (byte)(data[27] >> check_param_29 & 1);
			check_param_29 = 6;
			byte bitGetValue_check_var_27_ = (byte)(data[27] >> check_param_29 & 1);
			if (bitGetValue_check_var_27 > 0)
			{
				data[27] |= (byte)(64);
			}
			else
			{
				data[27] = (byte)(data[27] & unchecked((uint)-65));
			}
			if (bitGetValue_check_var_27_ > 0)
			{
				data[27] |= (byte)(64);
			}
			else
			{
				data[27] = (byte)(data[27] & unchecked((uint)-65));
			}
			data[20] = (byte)(data[20] ^ 204);
			data[1] = (byte)(data[1] ^ 46);
			byte check_param_32 = 2;
			// Swaps bits 2 and 7 of data[23]: 0x04 becomes 0x80.
			byte bitGetValue_check_var_23 = (byte)(data[23] >> check_param_32 & 1);
			check_param_32 = 7;
			byte bitGetValue_check_var_23_ = (byte)(data[23] >> check_param_32 & 1);
			if (bitGetValue_check_var_23 > 0)
			{
				data[23] |= (byte)(128);
			}
			else
			{
				data[23] = (byte)(data[23] & unchecked((uint)-129));
			}
			if (bitGetValue_check_var_23_ > 0)
			{
				data[23] |= (byte)(4);
			}
			else
			{
				data[23] = (byte)(data[23] & unchecked((uint)-5));
			}
			data[6] = (byte)(data[6] ^ 10);
		}

		/// <summary>
		/// Undoes Twist by running the same band's steps inverted and from last to first. Bands
		/// share no steps, so a length that lands in a different band than Twist's runs an
		/// unrelated inverse and leaves the bytes scrambled.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// Under 4 bytes the buffer is returned untouched, matching Twist.
			length = System.Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				byte temporaryByte = data[1];
				data[1] = data[1];
				data[1] = temporaryByte;
				byte check_param_1 = 2;
				// Shifts 2 and 6 rotate data[3] left by 6, cancelling Twist's rotation by 2: 0x03
				// returns to 0xC0.
				byte bitSet_check_var_3 = (byte)(data[3] >> check_param_1 & 255);
				check_param_1 = 6;
				data[3] = (byte)(data[3] << check_param_1 & 255);
				data[3] = (byte)((data[3] | bitSet_check_var_3) & 255);
				byte check_param_2 = 5;
				byte check_param_3 = 5;
				check_param_2 = 5;
				byte bitGetValue_check_var_2 = (byte)(data[2] >> check_param_2 & 1);
				byte bitSetValue_check_var_2_ = bitGetValue_check_var_2;
				check_param_3 = 5;
				byte bitGetValue_check_var_2_ = (byte)(data[2] >> check_param_3 & 1);
				if (bitSetValue_check_var_2_ > 0)
				{
					data[2] |= (byte)(32);
				}
				else
				{
					data[2] = (byte)(data[2] & unchecked((uint)-33));
				}
				if (bitGetValue_check_var_2_ > 0)
				{
					data[2] |= (byte)(32);
				}
				else
				{
					data[2] = (byte)(data[2] & unchecked((uint)-33));
				}
				byte check_param_5 = 7;
				// Rotates data[1] left by 1, cancelling the left rotation by 7.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_5 & 255);
				check_param_5 = 1;
				data[1] = (byte)(data[1] << check_param_5 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				return;
			}
			if (length < 16)
			{
				// The inverse of the 8–15 band starts by swapping data[6] and data[3], which puts
				// each byte back where Twist applied its last XOR.
				byte temporaryByte2 = data[6];
				data[6] = data[3];
				data[3] = temporaryByte2;
				data[6] = (byte)(data[6] ^ 23);
				byte check_param_6 = 2;
				byte bitGetValue_check_var_0 = (byte)(data[0] >> check_param_6 & 1);
				check_param_6 = 6;
				byte bitGetValue_check_var_0_ = (byte)(data[0] >> check_param_6 & 1);
				if (bitGetValue_check_var_0 > 0)
				{
					data[0] |= (byte)(64);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-65));
				}
				if (bitGetValue_check_var_0_ > 0)
				{
					data[0] |= (byte)(4);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-5));
				}
				// Removing 149 from data[3] and swapping again returns both bytes to the slots
				// they had before Twist's first swap, where the XOR with 224 then applies to
				// data[3].
				data[3] = (byte)(data[3] ^ 149);
				byte temporaryByte3 = data[3];
				data[3] = data[6];
				data[6] = temporaryByte3;
				// Swaps data[4] and data[5] back.
				byte temporaryByte4 = data[5];
				data[5] = data[4];
				data[4] = temporaryByte4;
				data[7] = (byte)(data[7] ^ 123);
				data[3] = (byte)(data[3] ^ 224);
				byte check_param_9 = 4;
				byte check_param_10 = 4;
				check_param_9 = 4;
				byte bitGetValue_check_var_6 = (byte)(data[6] >> check_param_9 & 1);
				byte bitSetValue_check_var_6_ = bitGetValue_check_var_6;
				check_param_10 = 4;
				byte bitGetValue_check_var_6_ = (byte)(data[6] >> check_param_10 & 1);
				if (bitSetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(16);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-17));
				}
				if (bitGetValue_check_var_6_ > 0)
				{
					data[6] |= (byte)(16);
				}
				else
				{
					data[6] = (byte)(data[6] & unchecked((uint)-17));
				}
				return;
			}
			if (length < 32)
			{
				// The inverse of the 16–31 band opens with the XOR of data[3] that Twist did last,
				// ahead of that byte's bit swap.
				data[3] = (byte)(data[3] ^ 197);
				byte check_param_13 = 7;
				byte bitSet_check_var_0 = (byte)(data[0] >> check_param_13 & 255);
				check_param_13 = 1;
				data[0] = (byte)(data[0] << check_param_13 & 255);
				data[0] = (byte)((data[0] | bitSet_check_var_0) & 255);
				// data[4] and data[9] swap back before the rotation of data[4] is undone below.
				byte temporaryByte5 = data[4];
				data[4] = data[9];
				data[9] = temporaryByte5;
				byte temporaryByte6 = data[0];
				data[0] = data[0];
				data[0] = temporaryByte6;
				byte check_param_16 = 7;
				byte bitGetValue_check_var_11 = (byte)(data[11] >> check_param_16 & 1);
				check_param_16 = 3;
				byte bitGetValue_check_var_11_ = (byte)(data[11] >> check_param_16 & 1);
				if (bitGetValue_check_var_11 > 0)
				{
					data[11] |= (byte)(8);
				}
				else
				{
					data[11] = (byte)(data[11] & unchecked((uint)-9));
				}
				if (bitGetValue_check_var_11_ > 0)
				{
					data[11] |= (byte)(128);
				}
				else
				{
					data[11] = (byte)(data[11] & unchecked((uint)-129));
				}
				byte check_param_18 = 3;
				byte bitGetValue_check_var_1 = (byte)(data[1] >> check_param_18 & 1);
				check_param_18 = 1;
				byte bitGetValue_check_var_1_ = (byte)(data[1] >> check_param_18 & 1);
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
					data[1] |= (byte)(8);
				}
				else
				{
					data[1] = (byte)(data[1] & unchecked((uint)-9));
				}
				byte check_param_20 = 2;
				// Shifts 2 and 6 rotate data[1] left by 6, now that its bit swap has been undone.
				byte bitSet_check_var_1 = (byte)(data[1] >> check_param_20 & 255);
				check_param_20 = 6;
				data[1] = (byte)(data[1] << check_param_20 & 255);
				data[1] = (byte)((data[1] | bitSet_check_var_1) & 255);
				byte check_param_21 = 5;
				// Undoes the bit 5 / bit 6 swap of data[0] before the bit 1 / bit 5 swap below,
				// the reverse of Twist's order.
				byte bitGetValue_check_var_0 = (byte)(data[0] >> check_param_21 & 1);
				check_param_21 = 6;
				byte bitGetValue_check_var_0_ = (byte)(data[0] >> check_param_21 & 1);
				if (bitGetValue_check_var_0 > 0)
				{
					data[0] |= (byte)(64);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-65));
				}
				if (bitGetValue_check_var_0_ > 0)
				{
					data[0] |= (byte)(32);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-33));
				}
				data[6] = (byte)(data[6] ^ 183);
				byte check_param_23 = 2;
				// Rotates data[4] left by 6, now that data[4] holds its own rotated value again.
				byte bitSet_check_var_4 = (byte)(data[4] >> check_param_23 & 255);
				check_param_23 = 6;
				data[4] = (byte)(data[4] << check_param_23 & 255);
				data[4] = (byte)((data[4] | bitSet_check_var_4) & 255);
				byte check_param_24 = 1;
				byte bitGetValue_check_var_0__ = (byte)(data[0] >> check_param_24 & 1);
				check_param_24 = 5;
				byte bitGetValue_check_var_0___ = (byte)(data[0] >> check_param_24 & 1);
				if (bitGetValue_check_var_0__ > 0)
				{
					data[0] |= (byte)(32);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-33));
				}
				if (bitGetValue_check_var_0___ > 0)
				{
					data[0] |= (byte)(2);
				}
				else
				{
					data[0] = (byte)(data[0] & unchecked((uint)-3));
				}
				byte check_param_26 = 1;
				// Swaps bits 1 and 7 of data[3] back, after the XOR with 197 has been removed.
				byte bitGetValue_check_var_3 = (byte)(data[3] >> check_param_26 & 1);
				check_param_26 = 7;
				byte bitGetValue_check_var_3_ = (byte)(data[3] >> check_param_26 & 1);
				if (bitGetValue_check_var_3 > 0)
				{
					data[3] |= (byte)(128);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-129));
				}
				if (bitGetValue_check_var_3_ > 0)
				{
					data[3] |= (byte)(2);
				}
				else
				{
					data[3] = (byte)(data[3] & unchecked((uint)-3));
				}
				byte check_param_28 = 2;
				// Rotates data[7] left by 6. This final step cancels Twist's first step in this
				// band.
				byte bitSet_check_var_7 = (byte)(data[7] >> check_param_28 & 255);
				check_param_28 = 6;
				data[7] = (byte)(data[7] << check_param_28 & 255);
				data[7] = (byte)((data[7] | bitSet_check_var_7) & 255);
				return;
			}
			// The inverse of the 32-and-more band starts with the XOR that Twist did last.
			data[6] = (byte)(data[6] ^ 10);
			byte check_param_29 = 2;
			byte bitGetValue_check_var_23 = (byte)(data[23] >> check_param_29 & 1);
			check_param_29 = 7;
			byte bitGetValue_check_var_23_ = (byte)(data[23] >> check_param_29 & 1);
			if (bitGetValue_check_var_23 > 0)
			{
				data[23] |= (byte)(128);
			}
			else
			{
				data[23] = (byte)(data[23] & unchecked((uint)-129));
			}
			if (bitGetValue_check_var_23_ > 0)
			{
				data[23] |= (byte)(4);
			}
			else
			{
				data[23] = (byte)(data[23] & unchecked((uint)-5));
			}
			// data[1] has its XOR with 46 removed before its rotation is undone below.
			data[1] = (byte)(data[1] ^ 46);
			data[20] = (byte)(data[20] ^ 204);
			byte check_param_32 = 6;
			byte bitGetValue_check_var_27 = (byte)(data[27] >> check_param_32 & 1);
			check_param_32 = 6;
			byte bitGetValue_check_var_27_ = (byte)(data[27] >> check_param_32 & 1);
			if (bitGetValue_check_var_27 > 0)
			{
				data[27] |= (byte)(64);
			}
			else
			{
				data[27] = (byte)(data[27] & unchecked((uint)-65));
			}
			if (bitGetValue_check_var_27_ > 0)
			{
				data[27] |= (byte)(64);
			}
			else
			{
				data[27] = (byte)(data[27] & unchecked((uint)-65));
			}
			data[10] = (byte)(data[10] ^ 112);
			byte check_param_33 = 5;
			// Shifts 5 and 3 rotate data[3] left by 3, cancelling the left rotation by 5. data[1]
			// follows with the same shifts.
			byte bitSet_check_var_3_ = (byte)(data[3] >> check_param_33 & 255);
			check_param_33 = 3;
			data[3] = (byte)(data[3] << check_param_33 & 255);
			data[3] = (byte)((data[3] | bitSet_check_var_3_) & 255);
			byte check_param_34 = 5;
			byte bitSet_check_var_1_ = (byte)(data[1] >> check_param_34 & 255);
			check_param_34 = 3;
			data[1] = (byte)(data[1] << check_param_34 & 255);
			data[1] = (byte)((data[1] | bitSet_check_var_1_) & 255);
			data[30] = (byte)(data[30] ^ 178);
		}
	}
}
