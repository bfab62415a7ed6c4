/*
 * Another fixed in-place byte scrambler with the same five length bands as its sibling (nothing
 * under 4 bytes, then 4–7, 8–15, 16–31 and 32+), but with its own mix of XOR constants, byte
 * rotations, bit-pair swaps and byte swaps for each band. Correct is the step-by-step mirror of
 * Twist for the band chosen. Each band uses only indices below its lower bound, and the length is
 * first clamped to the array size, so indexing cannot overrun. Several swaps in a band share an
 * index, which turns them into cycles, so reversing them depends strictly on order.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Subclass of PacketTwister that provides this band layout through its Twist and Correct
	/// overrides.
	/// </summary>
	public class PacketTwister_95800354_028 : PacketTwister
	{
		public PacketTwister_95800354_028() : base()
		{
		}

		/// <summary>
		/// Works in place. If length is larger than the array, data.Length is used, and below 4 the
		/// method returns without changes.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if(length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			// Band for 4–7 bytes: all steps work on indices 0 to 3.
			if(length < 8)
			{
				// Rotating by 4 swaps the nibbles of byte 0. The same step is its own inverse, so
				// Correct repeats it.
				byte _0 = (byte)(data[0] >> 4 & 255);
				data[0] = (byte)(data[0] << 4 & 255);
				data[0] = (byte)((data[0] | _0) & 255);
				// The XOR comes before the bit swap on byte 3, and Correct undoes them in the
				// opposite order: first the bit swap, then the XOR.
				data[3] = (byte)(data[3] ^ 193);
				byte _1 = (byte)(data[3] >> 4 & 1);
				byte _2 = (byte)(data[3] >> 5 & 1);
				if(_1 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					var _3 = unchecked((uint)-33);
					data[3] &= (byte)_3;
				}
				if(_2 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					var _4 = unchecked((uint)-17);
					data[3] &= (byte)_4;
				}
				byte _5 = (byte)(data[1] >> 3 & 1);
				byte _6 = (byte)(data[1] >> 1 & 1);
				if(_5 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					var _7 = unchecked((uint)-3);
					data[1] &= (byte)_7;
				}
				if(_6 > 0)
				{
					data[1] |= 8;
				}
				else
				{
					var _8 = unchecked((uint)-9);
					data[1] &= (byte)_8;
				}
				byte _9 = (byte)(data[2] >> 2 & 255);
				data[2] = (byte)(data[2] << 6 & 255);
				data[2] = (byte)((data[2] | _9) & 255);
				// Together with the swap after the two rotations, these swaps reverse the first
				// four bytes. Starting from A, B, C, D the order becomes B, A, C, D, then C, A, B,
				// D, then C, D, B, A, and finally D, C, B, A. The rotations in between act on
				// whichever byte is at index 0 or 2 at that moment.
				byte _10 = data[0];
				byte _11 = data[1];
				data[0] = _11;
				data[1] = _10;
				byte _12 = (byte)(data[1] >> 5 & 1);
				byte _13 = (byte)(data[1] >> 5 & 1);
				if(_12 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					var _14 = unchecked((uint)-33);
					data[1] &= (byte)_14;
				}
				if(_13 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					var _15 = unchecked((uint)-33);
					data[1] &= (byte)_15;
				}
				byte _16 = data[2];
				byte _17 = data[0];
				data[2] = _17;
				data[0] = _16;
				byte _18 = data[1];
				byte _19 = data[3];
				data[1] = _19;
				data[3] = _18;
				byte _20 = (byte)(data[0] >> 4 & 255);
				data[0] = (byte)(data[0] << 4 & 255);
				data[0] = (byte)((data[0] | _20) & 255);
				byte _21 = (byte)(data[2] >> 6 & 255);
				data[2] = (byte)(data[2] << 2 & 255);
				data[2] = (byte)((data[2] | _21) & 255);
				byte _22 = data[1];
				byte _23 = data[0];
				data[1] = _23;
				data[0] = _22;
				byte _24 = (byte)(data[1] >> 4 & 1);
				byte _25 = (byte)(data[1] >> 2 & 1);
				if(_24 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					var _26 = unchecked((uint)-5);
					data[1] &= (byte)_26;
				}
				if(_25 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					var _27 = unchecked((uint)-17);
					data[1] &= (byte)_27;
				}
				return;
			}
			// Band for 8–15 bytes, with indices 0, 1, 2, 5, 6 and 7.
			if(length < 16)
			{
				byte _28 = (byte)(data[1] >> 6 & 255);
				data[1] = (byte)(data[1] << 2 & 255);
				data[1] = (byte)((data[1] | _28) & 255);
				byte _29 = data[0];
				byte _30 = data[5];
				data[0] = _30;
				data[5] = _29;
				data[2] = (byte)(data[2] ^ 205);
				byte _31 = (byte)(data[0] >> 1 & 1);
				byte _32 = (byte)(data[0] >> 6 & 1);
				if(_31 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					var _33 = unchecked((uint)-65);
					data[0] &= (byte)_33;
				}
				if(_32 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					var _34 = unchecked((uint)-3);
					data[0] &= (byte)_34;
				}
				// After this swap, the byte rotated earlier at index 1 sits at index 2, and index
				// 1 holds the former byte 2, already XORed with 205. The rotations below act on
				// that byte.
				byte _35 = data[2];
				byte _36 = data[1];
				data[2] = _36;
				data[1] = _35;
				byte _37 = (byte)(data[7] >> 7 & 255);
				data[7] = (byte)(data[7] << 1 & 255);
				data[7] = (byte)((data[7] | _37) & 255);
				data[0] = (byte)(data[0] ^ 237);
				byte _38 = (byte)(data[6] >> 2 & 1);
				byte _39 = (byte)(data[6] >> 5 & 1);
				if(_38 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					var _40 = unchecked((uint)-33);
					data[6] &= (byte)_40;
				}
				if(_39 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					var _41 = unchecked((uint)-5);
					data[6] &= (byte)_41;
				}
				byte _42 = (byte)(data[5] >> 1 & 1);
				byte _43 = (byte)(data[5] >> 4 & 1);
				if(_42 > 0)
				{
					data[5] |= 16;
				}
				else
				{
					var _44 = unchecked((uint)-17);
					data[5] &= (byte)_44;
				}
				if(_43 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					var _45 = unchecked((uint)-3);
					data[5] &= (byte)_45;
				}
				// A rotation left by 7 followed by one left by 6 adds up to a rotation left by 5
				// (13 mod 8). Example: 0x01 becomes 0x80, then 0x20. Correct undoes them with
				// rotations left by 2 and then left by 1.
				byte _46 = (byte)(data[1] >> 1 & 255);
				data[1] = (byte)(data[1] << 7 & 255);
				data[1] = (byte)((data[1] | _46) & 255);
				byte _47 = (byte)(data[1] >> 2 & 255);
				data[1] = (byte)(data[1] << 6 & 255);
				data[1] = (byte)((data[1] | _47) & 255);
				return;
			}
			// Band for 16–31 bytes. The swaps 3↔15 and 14↔15 share index 15: the old byte 3 ends
			// at index 14, the old byte 15 ends at index 3 (XORed with 55), and the old byte 14
			// ends at index 15.
			if(length < 32)
			{
				byte _48 = data[3];
				byte _49 = data[15];
				data[3] = _49;
				data[15] = _48;
				data[3] = (byte)(data[3] ^ 55);
				byte _50 = data[14];
				byte _51 = data[15];
				data[14] = _51;
				data[15] = _50;
				data[1] = (byte)(data[1] ^ 250);
				data[7] = (byte)(data[7] ^ 225);
				data[5] = (byte)(data[5] ^ 224);
				return;
			}
			// Band for 32+ bytes, with indices up to 24. Swaps 19↔3 and then 3↔9 cycle three
			// bytes: if 3, 9 and 19 hold a, b and c, the result is 3 = b, 9 = c and 19 = a.
			byte _52 = (byte)(data[8] >> 5 & 255);
			data[8] = (byte)(data[8] << 3 & 255);
			data[8] = (byte)((data[8] | _52) & 255);
			byte _53 = data[19];
			byte _54 = data[3];
			data[19] = _54;
			data[3] = _53;
			byte _55 = data[3];
			byte _56 = data[9];
			data[3] = _56;
			data[9] = _55;
			byte _57 = data[15];
			byte _58 = data[24];
			data[15] = _58;
			data[24] = _57;
		}

		/// <summary>
		/// Reverses Twist for the same tier, running each step's inverse from last to first. The
		/// length is clamped as in Twist, so the caller must pass the length that Twist used.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if(length < 4)
			{
				return;
			}
			if(length < 8)
			{
				// Starts with the inverse of Twist's last step in the 4–7 band, the swap of bits 4
				// and 2 of byte 1.
				byte _0 = (byte)(data[1] >> 4 & 1);
				byte _1 = (byte)(data[1] >> 2 & 1);
				if(_0 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					var _2 = unchecked((uint)-5);
					data[1] &= (byte)_2;
				}
				if(_1 > 0)
				{
					data[1] |= 16;
				}
				else
				{
					var _3 = unchecked((uint)-17);
					data[1] &= (byte)_3;
				}
				// This swap and the two after the rotations undo the reversal of the four bytes.
				// They run in the opposite order from Twist, so each rotation finds its byte at
				// the same index where Twist rotated it.
				byte _4 = data[1];
				byte _5 = data[0];
				data[1] = _5;
				data[0] = _4;
				byte _6 = (byte)(data[2] >> 2 & 255);
				data[2] = (byte)(data[2] << 6 & 255);
				data[2] = (byte)((data[2] | _6) & 255);
				byte _7 = (byte)(data[0] >> 4 & 255);
				data[0] = (byte)(data[0] << 4 & 255);
				data[0] = (byte)((data[0] | _7) & 255);
				byte _8 = data[1];
				byte _9 = data[3];
				data[1] = _9;
				data[3] = _8;
				byte _10 = data[2];
				byte _11 = data[0];
				data[2] = _11;
				data[0] = _10;
				byte _12 = (byte)(data[1] >> 5 & 1);
				byte _13 = (byte)(data[1] >> 5 & 1);
				if(_12 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					var _14 = unchecked((uint)-33);
					data[1] &= (byte)_14;
				}
				if(_13 > 0)
				{
					data[1] |= 32;
				}
				else
				{
					var _15 = unchecked((uint)-33);
					data[1] &= (byte)_15;
				}
				byte _16 = data[0];
				byte _17 = data[1];
				data[0] = _17;
				data[1] = _16;
				byte _18 = (byte)(data[2] >> 6 & 255);
				data[2] = (byte)(data[2] << 2 & 255);
				data[2] = (byte)((data[2] | _18) & 255);
				byte _19 = (byte)(data[1] >> 3 & 1);
				byte _20 = (byte)(data[1] >> 1 & 1);
				if(_19 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					var _21 = unchecked((uint)-3);
					data[1] &= (byte)_21;
				}
				if(_20 > 0)
				{
					data[1] |= 8;
				}
				else
				{
					var _22 = unchecked((uint)-9);
					data[1] &= (byte)_22;
				}
				byte _23 = (byte)(data[3] >> 4 & 1);
				byte _24 = (byte)(data[3] >> 5 & 1);
				if(_23 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					var _25 = unchecked((uint)-33);
					data[3] &= (byte)_25;
				}
				if(_24 > 0)
				{
					data[3] |= 16;
				}
				else
				{
					var _26 = unchecked((uint)-17);
					data[3] &= (byte)_26;
				}
				data[3] = (byte)(data[3] ^ 193);
				byte _27 = (byte)(data[0] >> 4 & 255);
				data[0] = (byte)(data[0] << 4 & 255);
				data[0] = (byte)((data[0] | _27) & 255);
				return;
			}
			if(length < 16)
			{
				// A rotation left by 2 then left by 1 cancels Twist's rotations left by 6 and left
				// by 7, which add up to 13. 13 + 3 is a multiple of 8.
				byte _28 = (byte)(data[1] >> 6 & 255);
				data[1] = (byte)(data[1] << 2 & 255);
				data[1] = (byte)((data[1] | _28) & 255);
				byte _29 = (byte)(data[1] >> 7 & 255);
				data[1] = (byte)(data[1] << 1 & 255);
				data[1] = (byte)((data[1] | _29) & 255);
				byte _30 = (byte)(data[5] >> 1 & 1);
				byte _31 = (byte)(data[5] >> 4 & 1);
				if(_30 > 0)
				{
					data[5] |= 16;
				}
				else
				{
					var _32 = unchecked((uint)-17);
					data[5] &= (byte)_32;
				}
				if(_31 > 0)
				{
					data[5] |= 2;
				}
				else
				{
					var _33 = unchecked((uint)-3);
					data[5] &= (byte)_33;
				}
				byte _34 = (byte)(data[6] >> 2 & 1);
				byte _35 = (byte)(data[6] >> 5 & 1);
				if(_34 > 0)
				{
					data[6] |= 32;
				}
				else
				{
					var _36 = unchecked((uint)-33);
					data[6] &= (byte)_36;
				}
				if(_35 > 0)
				{
					data[6] |= 4;
				}
				else
				{
					var _37 = unchecked((uint)-5);
					data[6] &= (byte)_37;
				}
				data[0] = (byte)(data[0] ^ 237);
				// A rotation left by 7 undoes Twist's rotation left by 1 of byte 7.
				byte _38 = (byte)(data[7] >> 1 & 255);
				data[7] = (byte)(data[7] << 7 & 255);
				data[7] = (byte)((data[7] | _38) & 255);
				// Swaps bytes 2 and 1 back, so that the XOR with 205 and the final rotation reach
				// the bytes Twist applied them to.
				byte _39 = data[2];
				byte _40 = data[1];
				data[2] = _40;
				data[1] = _39;
				byte _41 = (byte)(data[0] >> 1 & 1);
				byte _42 = (byte)(data[0] >> 6 & 1);
				if(_41 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					var _43 = unchecked((uint)-65);
					data[0] &= (byte)_43;
				}
				if(_42 > 0)
				{
					data[0] |= 2;
				}
				else
				{
					var _44 = unchecked((uint)-3);
					data[0] &= (byte)_44;
				}
				data[2] = (byte)(data[2] ^ 205);
				byte _45 = data[0];
				byte _46 = data[5];
				data[0] = _46;
				data[5] = _45;
				// A left rotation by 6 cancels Twist's first step, the rotation left by 2 of byte
				// 1.
				byte _47 = (byte)(data[1] >> 2 & 255);
				data[1] = (byte)(data[1] << 6 & 255);
				data[1] = (byte)((data[1] | _47) & 255);
				return;
			}
			if(length < 32)
			{
				// These three XORs touch separate bytes, so their order among themselves does not
				// matter. They must still run before the swaps, which move byte 3.
				data[5] = (byte)(data[5] ^ 224);
				data[7] = (byte)(data[7] ^ 225);
				data[1] = (byte)(data[1] ^ 250);
				byte _48 = data[14];
				byte _49 = data[15];
				data[14] = _49;
				data[15] = _48;
				// The XOR with 55 is applied at index 3 after swap 14↔15 is undone, which is where
				// Twist applied it before that swap.
				data[3] = (byte)(data[3] ^ 55);
				byte _50 = data[3];
				byte _51 = data[15];
				data[3] = _51;
				data[15] = _50;
				return;
			}
			// The swaps are undone in reverse order: 15↔24 first, then 3↔9 before 19↔3, which
			// turns the three-byte cycle back.
			byte _52 = data[15];
			byte _53 = data[24];
			data[15] = _53;
			data[24] = _52;
			byte _54 = data[3];
			byte _55 = data[9];
			data[3] = _55;
			data[9] = _54;
			byte _56 = data[19];
			byte _57 = data[3];
			data[19] = _57;
			data[3] = _56;
			// A left rotation by 5 undoes Twist's rotation left by 3 of byte 8.
			byte _58 = (byte)(data[8] >> 3 & 255);
			data[8] = (byte)(data[8] << 5 & 255);
			data[8] = (byte)((data[8] | _58) & 255);
		}
	}
}
