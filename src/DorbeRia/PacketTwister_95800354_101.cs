/*
 * Scrambles the leading bytes of a buffer in place, and reverses that scrambling. Twist picks one
 * of four fixed step lists by the clamped length (4–7, 8–15, 16–31, or 32 or more bytes). The
 * steps are byte swaps, swaps of two bits within a byte, bit rotations and XORs with constants.
 * Correct runs the inverse of each step of the same list in reverse order, so Correct(data, n)
 * after Twist(data, n) restores the buffer. Only the indices named in the chosen list change, and
 * nothing is kept between calls.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields, so one instance can handle any number of buffers.
	/// </summary>
	public class PacketTwister_95800354_101 : PacketTwister
	{
		public PacketTwister_95800354_101()
		{
		}

		/// <summary>
		/// Each band touches only indices below its own lower bound (at most 3, 6, 15 and 30), so
		/// the shortest length in a band never reads past the array. A null array throws on
		/// data.Length before any byte changes.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping lets a caller pass a length larger than the buffer. For example, length 100
			// with a 20-byte array picks the 16–31 band. The result never exceeds data.Length, so
			// the cast back to int is exact.
			length = (int)Math.Min((long)data.Length, (long)length);
			// Buffers shorter than 4 bytes, and negative lengths, are left unchanged; Correct has
			// the same guard, so they round-trip.
			if (length < 4)
			{
				return;
			}
			length = (int)Math.Min((long)data.Length, (long)length);
			if (length < 8)
			{
				// Swaps bits 4 and 6 of data[1]. Both bits are read before either is written, so
				// each is set from the other's old value; for example, 0x10 becomes 0x40.
				byte b = (byte)(data[1] >> 4 & 1);
				byte b2 = (byte)(data[1] >> 6 & 1);
				if (b > 0)
				{
					data[1] |= 64;
				}
				else
				{
					// unchecked((byte)-65) is 0xBF, the mask that clears bit 6. The other negative
					// masks clear one bit the same way: -17 bit 4, -129 bit 7, -9 bit 3, -3 bit 1,
					// -33 bit 5, -5 bit 2.
					data[1] &= unchecked((byte)-65);
				}
				if (b2 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
				// XOR is its own inverse, so Correct removes this with the same constant.
				data[2] ^= 149;
				byte b3 = data[0];
				data[0] = data[0];
				data[0] = b3;
				// Swaps bits 3 and 7 of data[3].
				byte b4 = (byte)(data[3] >> 3 & 1);
				byte b5 = (byte)(data[3] >> 7 & 1);
				if (b4 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (b5 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				// Together these two swaps rotate three bytes: old data[2] ends at index 3, old
				// data[3] at index 0, and old data[0] at index 2.
				byte b6 = data[2];
				data[2] = data[0];
				data[0] = b6;
				byte b7 = data[0];
				data[0] = data[3];
				data[3] = b7;
				// This XOR hits the byte that came from index 3, so Correct must apply it before
				// moving the bytes back.
				data[0] ^= 78;
				// Swaps bits 3 and 6 of data[3].
				byte b8 = (byte)(data[3] >> 6 & 1);
				byte b9 = (byte)(data[3] >> 3 & 1);
				if (b8 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (b9 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				// After this trade, index 3 holds the byte that started at index 0, so the last
				// bit swap (bits 1 and 3) acts on that byte.
				byte b10 = data[2];
				data[2] = data[3];
				data[3] = b10;
				byte b11 = (byte)(data[3] >> 3 & 1);
				byte b12 = (byte)(data[3] >> 1 & 1);
				if (b11 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (b12 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
			}
			else if (length < 16)
			{
				// Swaps bits 1 and 5 of data[6].
				byte b13 = (byte)(data[6] >> 1 & 1);
				byte b14 = (byte)(data[6] >> 5 & 1);
				if (b13 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				if (b14 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
				byte b15 = data[3];
				data[3] = data[1];
				data[1] = b15;
				// Rotates data[1] left by 5 (right by 3), so 0x01 becomes 0x20. Correct rotates
				// left by 3 to undo it.
				byte b16 = (byte)(data[1] >> 3 & 255);
				// The shift is done in int, so & 255 drops the bits pushed past bit 7.
				data[1] = (byte)(data[1] << 5 & 255);
				data[1] = (byte)((data[1] | b16) & 255);
				byte b17 = data[2];
				data[2] = data[0];
				data[0] = b17;
				byte b18 = data[4];
				data[4] = data[2];
				data[2] = b18;
				data[1] ^= 117;
				byte b19 = data[0];
				data[0] = data[5];
				data[5] = b19;
				byte b20 = data[5];
				data[5] = data[0];
				data[0] = b20;
				// Swaps bits 1 and 5 of data[4], which at this point holds the byte that started
				// at index 0.
				byte b21 = (byte)(data[4] >> 1 & 1);
				byte b22 = (byte)(data[4] >> 5 & 1);
				if (b21 > 0)
				{
					data[4] |= 32;
				}
				else
				{
					data[4] &= unchecked((byte)-33);
				}
				if (b22 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				// After the last two swaps, old data[0] sits at index 6, old data[6] at index 1,
				// and the rotated, XORed old data[3] at index 4.
				byte b23 = data[6];
				data[6] = data[4];
				data[4] = b23;
				byte b24 = data[1];
				data[1] = data[4];
				data[4] = b24;
			}
			else if (length < 32)
			{
				// Lengths 16–31 only change bytes in place and move none. Correct therefore just
				// runs the same kinds of steps in the opposite order.
				data[10] ^= 154;
				// Rotates data[5] left by 2; Correct rotates it left by 6, which completes a full
				// 8-bit turn.
				byte b25 = (byte)(data[5] >> 6 & 255);
				data[5] = (byte)(data[5] << 2 & 255);
				data[5] = (byte)((data[5] | b25) & 255);
				data[9] ^= 164;
				data[14] ^= 197;
				// Swaps bits 3 and 7 of data[15].
				byte b26 = (byte)(data[15] >> 7 & 1);
				byte b27 = (byte)(data[15] >> 3 & 1);
				if (b26 > 0)
				{
					data[15] |= 8;
				}
				else
				{
					data[15] &= unchecked((byte)-9);
				}
				if (b27 > 0)
				{
					data[15] |= 128;
				}
				else
				{
					data[15] &= unchecked((byte)-129);
				}
			}
			else
			{
				// Only bytes 4, 10, 13, 14, 17, 18 and 30 change, however long the buffer is.
				byte b28 = data[18];
				data[18] = data[14];
				data[14] = b28;
				byte b29 = (byte)(data[13] >> 6 & 1);
				byte b30 = (byte)(data[13] >> 5 & 1);
				if (b29 > 0)
				{
					data[13] |= 32;
				}
				else
				{
					data[13] &= unchecked((byte)-33);
				}
				if (b30 > 0)
				{
					data[13] |= 64;
				}
				else
				{
					data[13] &= unchecked((byte)-65);
				}
				// The bit swap on data[30] that follows acts on the byte moved there from index 4.
				byte b31 = data[4];
				data[4] = data[30];
				data[30] = b31;
				// Rotates data[17] left by 5. data[10] gets the same rotation below, and Correct
				// undoes both with a left rotation by 3.
				byte b32 = (byte)(data[17] >> 3 & 255);
				data[17] = (byte)(data[17] << 5 & 255);
				data[17] = (byte)((data[17] | b32) & 255);
				byte b33 = (byte)(data[30] >> 2 & 1);
				byte b34 = (byte)(data[30] >> 4 & 1);
				if (b33 > 0)
				{
					data[30] |= 16;
				}
				else
				{
					data[30] &= unchecked((byte)-17);
				}
				if (b34 > 0)
				{
					data[30] |= 4;
				}
				else
				{
					data[30] &= unchecked((byte)-5);
				}
				byte b35 = (byte)(data[10] >> 3 & 255);
				data[10] = (byte)(data[10] << 5 & 255);
				data[10] = (byte)((data[10] | b35) & 255);
				// Swaps bits 1 and 5 of data[18], which now holds the byte that started at index
				// 14.
				byte b36 = (byte)(data[18] >> 5 & 1);
				byte b37 = (byte)(data[18] >> 1 & 1);
				if (b36 > 0)
				{
					data[18] |= 2;
				}
				else
				{
					data[18] &= unchecked((byte)-3);
				}
				if (b37 > 0)
				{
					data[18] |= 32;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
			}
		}

		/// <summary>
		/// Reverses Twist step by step, last step first. The length is clamped as in Twist. It
		/// must be the same length Twist was given, or a different band is reversed.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = (int)Math.Min((long)data.Length, (long)length);
			if (length < 4)
			{
				return;
			}
			// Each block below runs its band's Twist steps from the bottom up. Byte swaps, bit
			// swaps and XORs are their own inverses, so only the rotation amounts differ from
			// Twist.
			if (length < 8)
			{
				byte b = (byte)(data[3] >> 3 & 1);
				byte b2 = (byte)(data[3] >> 1 & 1);
				if (b > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (b2 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				byte b3 = data[2];
				data[2] = data[3];
				data[3] = b3;
				byte b4 = (byte)(data[3] >> 6 & 1);
				byte b5 = (byte)(data[3] >> 3 & 1);
				if (b4 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				if (b5 > 0)
				{
					data[3] |= 64;
				}
				else
				{
					data[3] &= unchecked((byte)-65);
				}
				// This XOR comes after the later byte moves are undone, so it lands on the same
				// byte that Twist XORed.
				data[0] ^= 78;
				byte b6 = data[0];
				data[0] = data[3];
				data[3] = b6;
				byte b7 = data[2];
				data[2] = data[0];
				data[0] = b7;
				byte b8 = (byte)(data[3] >> 3 & 1);
				byte b9 = (byte)(data[3] >> 7 & 1);
				if (b8 > 0)
				{
					data[3] |= 128;
				}
				else
				{
					data[3] &= unchecked((byte)-129);
				}
				if (b9 > 0)
				{
					data[3] |= 8;
				}
				else
				{
					data[3] &= unchecked((byte)-9);
				}
				byte b10 = data[0];
				data[0] = data[0];
				data[0] = b10;
				data[2] ^= 149;
				byte b11 = (byte)(data[1] >> 4 & 1);
				byte b12 = (byte)(data[1] >> 6 & 1);
				if (b11 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				if (b12 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					data[1] &= unchecked((byte)-17);
				}
			}
			else if (length < 16)
			{
				byte b13 = data[1];
				data[1] = data[4];
				data[4] = b13;
				byte b14 = data[6];
				data[6] = data[4];
				data[4] = b14;
				byte b15 = (byte)(data[4] >> 1 & 1);
				byte b16 = (byte)(data[4] >> 5 & 1);
				if (b15 > 0)
				{
					data[4] |= 32;
				}
				else
				{
					data[4] &= unchecked((byte)-33);
				}
				if (b16 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				byte b17 = data[5];
				data[5] = data[0];
				data[0] = b17;
				byte b18 = data[0];
				data[0] = data[5];
				data[5] = b18;
				data[1] ^= 117;
				byte b19 = data[4];
				data[4] = data[2];
				data[2] = b19;
				byte b20 = data[2];
				data[2] = data[0];
				data[0] = b20;
				// Rotating left by 3 adds to Twist's 5 to make a full 8, restoring data[1]. It
				// must run after the 117 XOR is removed, because Twist XORed after rotating.
				byte b21 = (byte)(data[1] >> 5 & 255);
				data[1] = (byte)(data[1] << 3 & 255);
				data[1] = (byte)((data[1] | b21) & 255);
				byte b22 = data[3];
				data[3] = data[1];
				data[1] = b22;
				byte b23 = (byte)(data[6] >> 1 & 1);
				byte b24 = (byte)(data[6] >> 5 & 1);
				if (b23 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				if (b24 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					data[6] &= unchecked((byte)-3);
				}
			}
			else if (length < 32)
			{
				byte b25 = (byte)(data[15] >> 7 & 1);
				byte b26 = (byte)(data[15] >> 3 & 1);
				if (b25 > 0)
				{
					data[15] |= 8;
				}
				else
				{
					data[15] &= unchecked((byte)-9);
				}
				if (b26 > 0)
				{
					data[15] |= 128;
				}
				else
				{
					data[15] &= unchecked((byte)-129);
				}
				data[14] ^= 197;
				data[9] ^= 164;
				// A left rotation by 6 completes Twist's rotation by 2 to a full turn.
				byte b27 = (byte)(data[5] >> 2 & 255);
				data[5] = (byte)(data[5] << 6 & 255);
				data[5] = (byte)((data[5] | b27) & 255);
				data[10] ^= 154;
			}
			else
			{
				byte b28 = (byte)(data[18] >> 5 & 1);
				byte b29 = (byte)(data[18] >> 1 & 1);
				if (b28 > 0)
				{
					data[18] |= 2;
				}
				else
				{
					data[18] &= unchecked((byte)-3);
				}
				if (b29 > 0)
				{
					data[18] |= 32;
				}
				else
				{
					data[18] &= unchecked((byte)-33);
				}
				// Left rotations by 3 undo Twist's rotations by 5 on data[10] and, below,
				// data[17]. These bytes are never moved, so their place in the order does not
				// matter.
				byte b30 = (byte)(data[10] >> 5 & 255);
				data[10] = (byte)(data[10] << 3 & 255);
				data[10] = (byte)((data[10] | b30) & 255);
				byte b31 = (byte)(data[30] >> 2 & 1);
				byte b32 = (byte)(data[30] >> 4 & 1);
				if (b31 > 0)
				{
					data[30] |= 16;
				}
				else
				{
					data[30] &= unchecked((byte)-17);
				}
				if (b32 > 0)
				{
					data[30] |= 4;
				}
				else
				{
					data[30] &= unchecked((byte)-5);
				}
				byte b33 = (byte)(data[17] >> 5 & 255);
				data[17] = (byte)(data[17] << 3 & 255);
				data[17] = (byte)((data[17] | b33) & 255);
				// Index 30 trades back with index 4 only after its bit swap is undone, because
				// Twist swapped them first.
				byte b34 = data[4];
				data[4] = data[30];
				data[30] = b34;
				byte b35 = (byte)(data[13] >> 6 & 1);
				byte b36 = (byte)(data[13] >> 5 & 1);
				if (b35 > 0)
				{
					data[13] |= 32;
				}
				else
				{
					data[13] &= unchecked((byte)-33);
				}
				if (b36 > 0)
				{
					data[13] |= 64;
				}
				else
				{
					data[13] &= unchecked((byte)-65);
				}
				// This swap must come last, because the bit swap on data[18] above targeted the
				// byte that Twist had moved there from index 14.
				byte b37 = data[18];
				data[18] = data[14];
				data[14] = b37;
			}
		}
	}
}
