/*
 * Scrambles the first bytes of a buffer in place and restores them, as an override of
 * PacketTwister. Twist clamps length to the array size, returns below 4, and otherwise applies one
 * fixed step list for 4–7, 8–15, 16–31 or 32-plus bytes. Each list mixes constant XORs, byte
 * swaps, bit-pair swaps and left rotations, and stays below its tier's minimum length. Correct
 * selects the tier the same way and runs each step's inverse from last to first. Many steps act on
 * bytes that earlier steps moved or changed, so the order inside each list carries the meaning.
 */
using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_020 : PacketTwister
	{
		/// <summary>
		/// Changes data in place and returns nothing; a null data throws when data.Length is read.
		/// For an 8-to-15-byte buffer, changes fall within indices 0 to 7, and data[5] is left as
		/// is.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			// A clamped length under 4, including a negative one, leaves data unchanged.
			if (length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Rotate data[1] and data[0] left by 1, so 0x81 becomes 0x03; Correct later undoes
				// this with rotations by 7.
				byte b = (byte)(data[1] >> 7 & 255);
				data[1] = (byte)(data[1] << 1 & 255);
				data[1] = (byte)(data[1] | b & 255);
				byte b2 = (byte)(data[0] >> 7 & 255);
				data[0] = (byte)(data[0] << 1 & 255);
				data[0] = (byte)(data[0] | b2 & 255);
				// Both bits are read first, so these ifs swap bits 1 and 3 of data[2].
				// unchecked((byte)-9) is 0xF7, which clears bit 3, and -3 is 0xFD, which clears
				// bit 1.
				byte b3 = (byte)(data[2] >> 1 & 1);
				byte b4 = (byte)(data[2] >> 3 & 1);
				if (b3 > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				if (b4 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				// The XOR comes after the rotation, so Correct removes 215 before rotating back.
				data[1] ^= 215;
				return;
			}
			if (length < 16)
			{
				// The swap runs first, so the bit swap below works on the byte that came from
				// data[4].
				byte b5 = data[2];
				data[2] = data[4];
				data[4] = b5;
				byte b6 = (byte)(data[1] >> 2 & 255);
				data[1] = (byte)(data[1] << 6 & 255);
				data[1] = (byte)(data[1] | b6 & 255);
				// data[7] is rotated left by 3 here and by 6 below, 9 in all, the same as a
				// rotation by 1. Its XOR with 58 comes after both rotations.
				byte b7 = (byte)(data[7] >> 5 & 255);
				data[7] = (byte)(data[7] << 3 & 255);
				data[7] = (byte)(data[7] | b7 & 255);
				byte b8 = (byte)(data[2] >> 4 & 1);
				byte b9 = (byte)(data[2] >> 2 & 1);
				if (b8 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b9 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				// data[0] is XORed with 111 and later swapped with data[6], which by then has been
				// rotated left by 6. The byte ending in data[6] therefore carries the XOR, and
				// data[0] carries the rotation.
				data[0] ^= 111;
				byte b10 = (byte)(data[3] >> 3 & 255);
				data[3] = (byte)(data[3] << 5 & 255);
				data[3] = (byte)(data[3] | b10 & 255);
				byte b11 = (byte)(data[6] >> 2 & 255);
				data[6] = (byte)(data[6] << 6 & 255);
				data[6] = (byte)(data[6] | b11 & 255);
				byte b12 = (byte)(data[7] >> 2 & 255);
				data[7] = (byte)(data[7] << 6 & 255);
				data[7] = (byte)(data[7] | b12 & 255);
				// data[4] holds the former data[2] here; it is rotated left by 1 and then has bits
				// 3 and 4 swapped.
				byte b13 = (byte)(data[4] >> 7 & 255);
				data[4] = (byte)(data[4] << 1 & 255);
				data[4] = (byte)(data[4] | b13 & 255);
				data[7] ^= 58;
				byte b14 = data[0];
				data[0] = data[6];
				data[6] = b14;
				byte b15 = (byte)(data[4] >> 3 & 1);
				byte b16 = (byte)(data[4] >> 4 & 1);
				if (b15 > 0)
				{
					data[4] |= 16;
				}
				else
				{
					data[4] &= unchecked((byte)-17);
				}
				if (b16 > 0)
				{
					data[4] |= 8;
				}
				else
				{
					data[4] &= unchecked((byte)-9);
				}
				return;
			}
			if (length < 32)
			{
				// The 16-to-31-byte tier reaches no index above 15. data[15] is rotated left by 5
				// and XORed with 180, and the final swap moves it into data[0].
				byte b17 = (byte)(data[15] >> 3 & 255);
				data[15] = (byte)(data[15] << 5 & 255);
				data[15] = (byte)(data[15] | b17 & 255);
				byte b18 = data[12];
				data[12] = data[13];
				data[13] = b18;
				// Bits 5 and 7 of data[11] swap here and bits 2 and 7 below. Because both share
				// bit 7, they do not commute: together they send the bit at 5 to 2, 7 to 5 and 2
				// to 7.
				byte b19 = (byte)(data[11] >> 5 & 1);
				byte b20 = (byte)(data[11] >> 7 & 1);
				if (b19 > 0)
				{
					data[11] |= 128;
				}
				else
				{
					data[11] &= unchecked((byte)-129);
				}
				if (b20 > 0)
				{
					data[11] |= 32;
				}
				else
				{
					data[11] &= unchecked((byte)-33);
				}
				data[7] ^= 232;
				// Rotating data[0] left by 3 turns 0x81 into 0x0C; that byte is later exchanged
				// with data[15].
				byte b21 = (byte)(data[0] >> 5 & 255);
				data[0] = (byte)(data[0] << 3 & 255);
				data[0] = (byte)(data[0] | b21 & 255);
				byte b22 = (byte)(data[11] >> 2 & 1);
				byte b23 = (byte)(data[11] >> 7 & 1);
				if (b22 > 0)
				{
					data[11] |= 128;
				}
				else
				{
					data[11] &= unchecked((byte)-129);
				}
				if (b23 > 0)
				{
					data[11] |= 4;
				}
				else
				{
					data[11] &= unchecked((byte)-5);
				}
				byte b24 = (byte)(data[8] >> 6 & 1);
				byte b25 = (byte)(data[8] >> 3 & 1);
				if (b24 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (b25 > 0)
				{
					data[8] |= 64;
				}
				else
				{
					data[8] &= unchecked((byte)-65);
				}
				data[15] ^= 180;
				byte b26 = (byte)(data[3] >> 3 & 1);
				byte b27 = (byte)(data[3] >> 5 & 1);
				if (b26 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					data[3] &= unchecked((byte)-33);
				}
				if (b27 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				data[14] ^= 107;
				// These two swaps run last, so Correct performs them first, before any step on
				// data[0], data[3], data[5] or data[15].
				byte b28 = data[3];
				data[3] = data[5];
				data[5] = b28;
				byte b29 = data[0];
				data[0] = data[15];
				data[15] = b29;
				return;
			}
			// The 32-byte-and-up tier touches only data[2], data[3], data[8], data[9], data[12],
			// data[17], data[23] and data[25]. data[8] is rotated left by 7 and then swapped into
			// data[25].
			byte b30 = (byte)(data[8] >> 1 & 255);
			data[8] = (byte)(data[8] << 7 & 255);
			data[8] = (byte)(data[8] | b30 & 255);
			byte b31 = (byte)(data[17] >> 6 & 255);
			data[17] = (byte)(data[17] << 2 & 255);
			data[17] = (byte)(data[17] | b31 & 255);
			byte b32 = data[25];
			data[25] = data[8];
			data[8] = b32;
			data[12] ^= 192;
			byte b33 = (byte)(data[23] >> 5 & 255);
			data[23] = (byte)(data[23] << 3 & 255);
			data[23] = (byte)(data[23] | b33 & 255);
			byte b34 = (byte)(data[9] >> 6 & 255);
			data[9] = (byte)(data[9] << 2 & 255);
			data[9] = (byte)(data[9] | b34 & 255);
			byte b35 = data[2];
			data[2] = data[3];
			data[3] = b35;
		}

		/// <summary>
		/// Applies the inverse of each Twist tier in reverse order. Rotations by n become rotations
		/// by 8 - n. Length is clamped as in Twist, so callers must give the value Twist was given.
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
				// Undoes the short tier from its last step: the XOR, the self-inverse bit swap,
				// then rotations by 7 for data[0] and data[1], taking 0x03 back to 0x81.
				data[1] ^= 215;
				byte b = (byte)(data[2] >> 1 & 1);
				byte b2 = (byte)(data[2] >> 3 & 1);
				if (b > 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				if (b2 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte b3 = (byte)(data[0] >> 1 & 255);
				data[0] = (byte)(data[0] << 7 & 255);
				data[0] = (byte)(data[0] | b3 & 255);
				byte b4 = (byte)(data[1] >> 1 & 255);
				data[1] = (byte)(data[1] << 7 & 255);
				data[1] = (byte)(data[1] | b4 & 255);
				return;
			}
			if (length < 16)
			{
				// Starts with the bit swap and the data[0]/data[6] exchange that ended Twist's
				// tier, so XOR 111 is removed later from the byte back in data[0].
				byte b5 = (byte)(data[4] >> 3 & 1);
				byte b6 = (byte)(data[4] >> 4 & 1);
				if (b5 > 0)
				{
					data[4] |= 16;
				}
				else
				{
					data[4] &= unchecked((byte)-17);
				}
				if (b6 > 0)
				{
					data[4] |= 8;
				}
				else
				{
					data[4] &= unchecked((byte)-9);
				}
				byte b7 = data[0];
				data[0] = data[6];
				data[6] = b7;
				data[7] ^= 58;
				// Rotations by 7, 2, 2 and 3 undo Twist's rotations by 1, 6, 6 and 5 on data[4],
				// data[7], data[6] and data[3]. data[7] still needs the rotation by 5 below to
				// undo its first rotation by 3.
				byte b8 = (byte)(data[4] >> 1 & 255);
				data[4] = (byte)(data[4] << 7 & 255);
				data[4] = (byte)(data[4] | b8 & 255);
				byte b9 = (byte)(data[7] >> 6 & 255);
				data[7] = (byte)(data[7] << 2 & 255);
				data[7] = (byte)(data[7] | b9 & 255);
				byte b10 = (byte)(data[6] >> 6 & 255);
				data[6] = (byte)(data[6] << 2 & 255);
				data[6] = (byte)(data[6] | b10 & 255);
				byte b11 = (byte)(data[3] >> 5 & 255);
				data[3] = (byte)(data[3] << 3 & 255);
				data[3] = (byte)(data[3] | b11 & 255);
				data[0] ^= 111;
				byte b12 = (byte)(data[2] >> 4 & 1);
				byte b13 = (byte)(data[2] >> 2 & 1);
				if (b12 > 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b13 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				byte b14 = (byte)(data[7] >> 3 & 255);
				data[7] = (byte)(data[7] << 5 & 255);
				data[7] = (byte)(data[7] | b14 & 255);
				byte b15 = (byte)(data[1] >> 6 & 255);
				data[1] = (byte)(data[1] << 2 & 255);
				data[1] = (byte)(data[1] | b15 & 255);
				// The data[2]/data[4] swap comes last because Twist did it first.
				byte b16 = data[2];
				data[2] = data[4];
				data[4] = b16;
				return;
			}
			if (length < 32)
			{
				// The two closing swaps are undone before anything else, so each later step finds
				// its byte where Twist had it.
				byte b17 = data[0];
				data[0] = data[15];
				data[15] = b17;
				byte b18 = data[3];
				data[3] = data[5];
				data[5] = b18;
				data[14] ^= 107;
				byte b19 = (byte)(data[3] >> 3 & 1);
				byte b20 = (byte)(data[3] >> 5 & 1);
				if (b19 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					data[3] &= unchecked((byte)-33);
				}
				if (b20 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				data[15] ^= 180;
				byte b21 = (byte)(data[8] >> 6 & 1);
				byte b22 = (byte)(data[8] >> 3 & 1);
				if (b21 > 0)
				{
					data[8] |= 8;
				}
				else
				{
					data[8] &= unchecked((byte)-9);
				}
				if (b22 > 0)
				{
					data[8] |= 64;
				}
				else
				{
					data[8] &= unchecked((byte)-65);
				}
				// The bits 2/7 swap is undone before the bits 5/7 swap, the reverse of Twist,
				// because the two share bit 7.
				byte b23 = (byte)(data[11] >> 2 & 1);
				byte b24 = (byte)(data[11] >> 7 & 1);
				if (b23 > 0)
				{
					data[11] |= 128;
				}
				else
				{
					data[11] &= unchecked((byte)-129);
				}
				if (b24 > 0)
				{
					data[11] |= 4;
				}
				else
				{
					data[11] &= unchecked((byte)-5);
				}
				// A rotation by 5 reverses Twist's rotation by 3 on data[0], so 0x0C returns to
				// 0x81.
				byte b25 = (byte)(data[0] >> 3 & 255);
				data[0] = (byte)(data[0] << 5 & 255);
				data[0] = (byte)(data[0] | b25 & 255);
				data[7] ^= 232;
				byte b26 = (byte)(data[11] >> 5 & 1);
				byte b27 = (byte)(data[11] >> 7 & 1);
				if (b26 > 0)
				{
					data[11] |= 128;
				}
				else
				{
					data[11] &= unchecked((byte)-129);
				}
				if (b27 > 0)
				{
					data[11] |= 32;
				}
				else
				{
					data[11] &= unchecked((byte)-33);
				}
				byte b28 = data[12];
				data[12] = data[13];
				data[13] = b28;
				// A rotation by 3 undoes Twist's very first step, the rotation by 5 of data[15].
				byte b29 = (byte)(data[15] >> 5 & 255);
				data[15] = (byte)(data[15] << 3 & 255);
				data[15] = (byte)(data[15] | b29 & 255);
				return;
			}
			// The long tier runs in reverse: swap data[2]/data[3], then rotations by 6, 5 and 6
			// for data[9], data[23] and data[17]. data[8] gets its rotation by 1 only after it is
			// swapped back from data[25].
			byte b30 = data[2];
			data[2] = data[3];
			data[3] = b30;
			byte b31 = (byte)(data[9] >> 2 & 255);
			data[9] = (byte)(data[9] << 6 & 255);
			data[9] = (byte)(data[9] | b31 & 255);
			byte b32 = (byte)(data[23] >> 3 & 255);
			data[23] = (byte)(data[23] << 5 & 255);
			data[23] = (byte)(data[23] | b32 & 255);
			data[12] ^= 192;
			byte b33 = data[25];
			data[25] = data[8];
			data[8] = b33;
			byte b34 = (byte)(data[17] >> 2 & 255);
			data[17] = (byte)(data[17] << 6 & 255);
			data[17] = (byte)(data[17] | b34 & 255);
			byte b35 = (byte)(data[8] >> 7 & 255);
			data[8] = (byte)(data[8] << 1 & 255);
			data[8] = (byte)(data[8] | b35 & 255);
		}
	}
}
