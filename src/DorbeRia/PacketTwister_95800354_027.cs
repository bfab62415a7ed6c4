/*
 * Scrambles a byte buffer in place and can undo it, choosing one of four fixed recipes from the
 * clamped length: under 4 nothing changes, then separate tiers for 4–7, 8–15, 16–31 and 32 or more
 * bytes. Each recipe is built only from steps with an exact inverse: XOR with a constant, rotating
 * one byte, swapping two bits inside a byte, and swapping two bytes. Correct runs the inverse of
 * each step of the same tier in reverse order, so Twist followed by Correct with the same length
 * restores every byte. Every index a tier touches is below that tier's lower bound, so indexing
 * stays inside the array and the rest of the buffer is never touched.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Concrete twister that overrides both Twist and Correct from PacketTwister with its own step
	/// lists.
	/// </summary>
	public class PacketTwister_95800354_027 : PacketTwister
	{
		public PacketTwister_95800354_027() : base()
		{
		}

		/// <summary>
		/// Mutates data in place and returns nothing. A length larger than the array falls back to
		/// data.Length, and a length under 4, including a negative one, leaves the buffer
		/// unchanged.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping to the array size makes the tier checks below also act as bounds checks: a
			// tier is entered only if the array really holds at least that many bytes.
			length = Math.Min(data.Length, length);
			if(length < 4)
			{
				return;
			}
			length = Math.Min(data.Length, length);
			// Tier for 4–7 bytes: it reads and writes only indices 0 to 3.
			if(length < 8)
			{
				byte _0 = data[0];
				byte _1 = data[0];
				data[0] = _0;
				data[0] = _1;
				// XOR with a constant is its own inverse, so Correct applies the same XOR again.
				data[1] = (byte)(data[1] ^ 91);
				// Both bits are read before either is written, which makes the two if/else pairs a
				// swap of bits 5 and 2. Example: 0x20 (bit 5 set, bit 2 clear) becomes 0x24 after
				// bit 2 is set, then 0x04 after bit 5 is cleared.
				byte _2 = (byte)(data[3] >> 5 & 1);
				byte _3 = (byte)(data[3] >> 2 & 1);
				if(_2 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					// -5 as uint is 0xFFFFFFFB, and casting it to byte leaves 0xFB, a mask that
					// clears only bit 2. The other negative masks work the same way, -(n+1)
					// clearing bit value n.
					var _4 = unchecked((uint)-5);
					data[3] &= (byte)_4;
				}
				if(_3 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					var _5 = unchecked((uint)-33);
					data[3] &= (byte)_5;
				}
				// Left rotation by 2: the top 2 bits wrap around to the bottom. Example: 0x81
				// gives 0x81 >> 6 = 0x02 and (0x81 << 2) & 0xFF = 0x04, so the result is 0x06.
				byte _6 = (byte)(data[3] >> 6 & 255);
				data[3] = (byte)(data[3] << 2 & 255);
				data[3] = (byte)((data[3] | _6) & 255);
				byte _7 = (byte)(data[0] >> 6 & 255);
				data[0] = (byte)(data[0] << 2 & 255);
				data[0] = (byte)((data[0] | _7) & 255);
				byte _8 = (byte)(data[3] >> 2 & 1);
				byte _9 = (byte)(data[3] >> 2 & 1);
				if(_8 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					var _10 = unchecked((uint)-5);
					data[3] &= (byte)_10;
				}
				if(_9 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					var _11 = unchecked((uint)-5);
					data[3] &= (byte)_11;
				}
				// Rotating by 4 swaps the two nibbles and is its own inverse, so Correct repeats
				// it unchanged.
				byte _12 = (byte)(data[2] >> 4 & 255);
				data[2] = (byte)(data[2] << 4 & 255);
				data[2] = (byte)((data[2] | _12) & 255);
				byte _13 = (byte)(data[0] >> 4 & 1);
				byte _14 = (byte)(data[0] >> 7 & 1);
				if(_13 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					var _15 = unchecked((uint)-129);
					data[0] &= (byte)_15;
				}
				if(_14 > 0)
				{
					data[0] |= 16;
				}
				else
				{
					var _16 = unchecked((uint)-17);
					data[0] &= (byte)_16;
				}
				return;
			}
			// Tier for 8–15 bytes: indices 0, 1, 2 and 6 only.
			if(length < 16)
			{
				byte _17 = (byte)(data[1] >> 7 & 1);
				byte _18 = (byte)(data[1] >> 1 & 1);
				if(_17 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					var _19 = unchecked((uint)-3);
					data[1] &= (byte)_19;
				}
				if(_18 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					var _20 = unchecked((uint)-129);
					data[1] &= (byte)_20;
				}
				byte _21 = (byte)(data[6] >> 7 & 1);
				byte _22 = (byte)(data[6] >> 1 & 1);
				if(_21 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					var _23 = unchecked((uint)-3);
					data[6] &= (byte)_23;
				}
				if(_22 > 0)
				{
					data[6] |= 128;
				}
				else
				{
					var _24 = unchecked((uint)-129);
					data[6] &= (byte)_24;
				}
				data[2] = (byte)(data[2] ^ 233);
				// Rotation left by 3. Correct undoes it with a rotation left by 5, because 3 + 5 =
				// 8 brings every bit back to its place.
				byte _25 = (byte)(data[0] >> 5 & 255);
				data[0] = (byte)(data[0] << 3 & 255);
				data[0] = (byte)((data[0] | _25) & 255);
				return;
			}
			// Tier for 16–31 bytes: the highest index used is 14.
			if(length < 32)
			{
				byte _26 = (byte)(data[2] >> 7 & 1);
				byte _27 = (byte)(data[2] >> 1 & 1);
				if(_26 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					var _28 = unchecked((uint)-3);
					data[2] &= (byte)_28;
				}
				if(_27 > 0)
				{
					data[2] |= 128;
				}
				else
				{
					var _29 = unchecked((uint)-129);
					data[2] &= (byte)_29;
				}
				// This swap and the one below share index 8, so together they cycle three bytes.
				// If 8, 11 and 12 hold a, b and c, the result is 8 = b, 11 = c and 12 = a. Correct
				// has to do the swaps in the opposite order to reverse the cycle.
				byte _30 = data[8];
				byte _31 = data[12];
				data[8] = _31;
				data[12] = _30;
				byte _32 = (byte)(data[14] >> 4 & 1);
				byte _33 = (byte)(data[14] >> 5 & 1);
				if(_32 > 0)
				{
					data[14] |= 32;
				}
				else
				{
					var _34 = unchecked((uint)-33);
					data[14] &= (byte)_34;
				}
				if(_33 > 0)
				{
					data[14] |= 16;
				}
				else
				{
					var _35 = unchecked((uint)-17);
					data[14] &= (byte)_35;
				}
				byte _36 = data[11];
				byte _37 = data[8];
				data[11] = _37;
				data[8] = _36;
				// Rotation left by 5, undone in Correct by a rotation left by 3.
				byte _38 = (byte)(data[9] >> 3 & 255);
				data[9] = (byte)(data[9] << 5 & 255);
				data[9] = (byte)((data[9] | _38) & 255);
				return;
			}
			// Tier for 32 or more bytes: the highest index used is 29, so bytes from 30 on keep
			// their values. Rotating left by 7 is the same as rotating right by 1.
			byte _39 = (byte)(data[5] >> 1 & 255);
			data[5] = (byte)(data[5] << 7 & 255);
			data[5] = (byte)((data[5] | _39) & 255);
			byte _40 = (byte)(data[10] >> 6 & 255);
			data[10] = (byte)(data[10] << 2 & 255);
			data[10] = (byte)((data[10] | _40) & 255);
			byte _41 = (byte)(data[13] >> 1 & 1);
			byte _42 = (byte)(data[13] >> 7 & 1);
			if(_41 > 0)
			{
				data[13] |= 128;
			}
			else
			{
				var _43 = unchecked((uint)-129);
				data[13] &= (byte)_43;
			}
			if(_42 > 0)
			{
				data[13] |= 2;
			}
			else
			{
				var _44 = unchecked((uint)-3);
				data[13] &= (byte)_44;
			}
			// Two swaps sharing index 7 form a three-byte cycle. If 7, 13 and 14 hold a, b and c,
			// the result is 7 = b, 13 = c and 14 = a.
			byte _45 = data[7];
			byte _46 = data[14];
			data[7] = _46;
			data[14] = _45;
			byte _47 = data[7];
			byte _48 = data[13];
			data[7] = _48;
			data[13] = _47;
			byte _49 = (byte)(data[9] >> 2 & 255);
			data[9] = (byte)(data[9] << 6 & 255);
			data[9] = (byte)((data[9] | _49) & 255);
			byte _50 = (byte)(data[11] >> 1 & 1);
			byte _51 = (byte)(data[11] >> 3 & 1);
			if(_50 > 0)
			{
				data[11] |= 8;
			}
			else
			{
				var _52 = unchecked((uint)-9);
				data[11] &= (byte)_52;
			}
			if(_51 > 0)
			{
				data[11] |= 2;
			}
			else
			{
				var _53 = unchecked((uint)-3);
				data[11] &= (byte)_53;
			}
			byte _54 = (byte)(data[8] >> 1 & 1);
			byte _55 = (byte)(data[8] >> 6 & 1);
			if(_54 > 0)
			{
				data[8] |= 64;
			}
			else
			{
				var _56 = unchecked((uint)-65);
				data[8] &= (byte)_56;
			}
			if(_55 > 0)
			{
				data[8] |= 2;
			}
			else
			{
				var _57 = unchecked((uint)-3);
				data[8] &= (byte)_57;
			}
			byte _58 = (byte)(data[29] >> 4 & 1);
			byte _59 = (byte)(data[29] >> 2 & 1);
			if(_58 > 0)
			{
				data[29] |= 4;
			}
			else
			{
				var _60 = unchecked((uint)-5);
				data[29] &= (byte)_60;
			}
			if(_59 > 0)
			{
				data[29] |= 16;
			}
			else
			{
				var _61 = unchecked((uint)-17);
				data[29] &= (byte)_61;
			}
			// Index 9 was rotated earlier, so the rotated byte ends up at index 1 and the old byte
			// 1 moves to index 9.
			byte _62 = data[1];
			byte _63 = data[9];
			data[1] = _63;
			data[9] = _62;
			byte _64 = data[17];
			byte _65 = data[22];
			data[17] = _65;
			data[22] = _64;
			data[21] = (byte)(data[21] ^ 176);
		}

		/// <summary>
		/// The steps of each tier's Twist are walked backwards: every rotation becomes the
		/// complementary rotation (left k becomes left 8−k), while XORs, bit swaps and byte swaps
		/// are reused as they are, because each is its own inverse.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			// The length is clamped here the way it is in Twist, so the caller must pass the
			// same length Twist chose. Otherwise a different tier is reversed and the bytes come
			// back wrong.
			if(length < 4)
			{
				return;
			}
			if(length < 8)
			{
				// Tier 4–7 starts by undoing Twist's last step, the swap of bits 4 and 7 of byte
				// 0.
				byte _0 = (byte)(data[0] >> 4 & 1);
				byte _1 = (byte)(data[0] >> 7 & 1);
				if(_0 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					var _2 = unchecked((uint)-129);
					data[0] &= (byte)_2;
				}
				if(_1 > 0)
				{
					data[0] |= 16;
				}
				else
				{
					var _3 = unchecked((uint)-17);
					data[0] &= (byte)_3;
				}
				byte _4 = (byte)(data[2] >> 4 & 255);
				data[2] = (byte)(data[2] << 4 & 255);
				data[2] = (byte)((data[2] | _4) & 255);
				byte _5 = (byte)(data[3] >> 2 & 1);
				byte _6 = (byte)(data[3] >> 2 & 1);
				if(_5 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					var _7 = unchecked((uint)-5);
					data[3] &= (byte)_7;
				}
				if(_6 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					var _8 = unchecked((uint)-5);
					data[3] &= (byte)_8;
				}
				// A left rotation by 6 cancels Twist's left rotation by 2. Example: 0x06 becomes
				// 0x81 again.
				byte _9 = (byte)(data[0] >> 2 & 255);
				data[0] = (byte)(data[0] << 6 & 255);
				data[0] = (byte)((data[0] | _9) & 255);
				byte _10 = (byte)(data[3] >> 2 & 255);
				data[3] = (byte)(data[3] << 6 & 255);
				data[3] = (byte)((data[3] | _10) & 255);
				// This swap of bits 5 and 2 comes after the rotation of byte 3 is undone, because
				// Twist swapped those bits before rotating.
				byte _11 = (byte)(data[3] >> 5 & 1);
				byte _12 = (byte)(data[3] >> 2 & 1);
				if(_11 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					var _13 = unchecked((uint)-5);
					data[3] &= (byte)_13;
				}
				if(_12 > 0)
				{
					data[3] |= 32;
				}
				else
				{
					var _14 = unchecked((uint)-33);
					data[3] &= (byte)_14;
				}
				data[1] = (byte)(data[1] ^ 91);
				byte _15 = data[0];
				byte _16 = data[0];
				data[0] = _15;
				data[0] = _16;
				return;
			}
			if(length < 16)
			{
				// A left rotation by 5 undoes the rotation left by 3 of byte 0 in tier 8–15, and
				// it must run first because Twist did that rotation last.
				byte _17 = (byte)(data[0] >> 3 & 255);
				data[0] = (byte)(data[0] << 5 & 255);
				data[0] = (byte)((data[0] | _17) & 255);
				data[2] = (byte)(data[2] ^ 233);
				byte _18 = (byte)(data[6] >> 7 & 1);
				byte _19 = (byte)(data[6] >> 1 & 1);
				if(_18 > 0)
				{
					data[6] |= 2;
				}
				else
				{
					var _20 = unchecked((uint)-3);
					data[6] &= (byte)_20;
				}
				if(_19 > 0)
				{
					data[6] |= 128;
				}
				else
				{
					var _21 = unchecked((uint)-129);
					data[6] &= (byte)_21;
				}
				byte _22 = (byte)(data[1] >> 7 & 1);
				byte _23 = (byte)(data[1] >> 1 & 1);
				if(_22 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					var _24 = unchecked((uint)-3);
					data[1] &= (byte)_24;
				}
				if(_23 > 0)
				{
					data[1] |= 128;
				}
				else
				{
					var _25 = unchecked((uint)-129);
					data[1] &= (byte)_25;
				}
				return;
			}
			if(length < 32)
			{
				// A left rotation by 3 undoes Twist's rotation by 5 of byte 9, before the byte
				// swaps are reversed.
				byte _26 = (byte)(data[9] >> 5 & 255);
				data[9] = (byte)(data[9] << 3 & 255);
				data[9] = (byte)((data[9] | _26) & 255);
				// Swap 11↔8 runs before 8↔12, the reverse of Twist. Doing them in Twist's order
				// would leave the three-byte cycle advanced rather than undone.
				byte _27 = data[11];
				byte _28 = data[8];
				data[11] = _28;
				data[8] = _27;
				byte _29 = (byte)(data[14] >> 4 & 1);
				byte _30 = (byte)(data[14] >> 5 & 1);
				if(_29 > 0)
				{
					data[14] |= 32;
				}
				else
				{
					var _31 = unchecked((uint)-33);
					data[14] &= (byte)_31;
				}
				if(_30 > 0)
				{
					data[14] |= 16;
				}
				else
				{
					var _32 = unchecked((uint)-17);
					data[14] &= (byte)_32;
				}
				byte _33 = data[8];
				byte _34 = data[12];
				data[8] = _34;
				data[12] = _33;
				byte _35 = (byte)(data[2] >> 7 & 1);
				byte _36 = (byte)(data[2] >> 1 & 1);
				if(_35 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					var _37 = unchecked((uint)-3);
					data[2] &= (byte)_37;
				}
				if(_36 > 0)
				{
					data[2] |= 128;
				}
				else
				{
					var _38 = unchecked((uint)-129);
					data[2] &= (byte)_38;
				}
				return;
			}
			// Tier 32+ undoes Twist's steps from the last one, the XOR of byte 21, back to the
			// first one, the rotation of byte 5.
			data[21] = (byte)(data[21] ^ 176);
			byte _39 = data[17];
			byte _40 = data[22];
			data[17] = _40;
			data[22] = _39;
			byte _41 = data[1];
			byte _42 = data[9];
			data[1] = _42;
			data[9] = _41;
			byte _43 = (byte)(data[29] >> 4 & 1);
			byte _44 = (byte)(data[29] >> 2 & 1);
			if(_43 > 0)
			{
				data[29] |= 4;
			}
			else
			{
				var _45 = unchecked((uint)-5);
				data[29] &= (byte)_45;
			}
			if(_44 > 0)
			{
				data[29] |= 16;
			}
			else
			{
				var _46 = unchecked((uint)-17);
				data[29] &= (byte)_46;
			}
			byte _47 = (byte)(data[8] >> 1 & 1);
			byte _48 = (byte)(data[8] >> 6 & 1);
			if(_47 > 0)
			{
				data[8] |= 64;
			}
			else
			{
				var _49 = unchecked((uint)-65);
				data[8] &= (byte)_49;
			}
			if(_48 > 0)
			{
				data[8] |= 2;
			}
			else
			{
				var _50 = unchecked((uint)-3);
				data[8] &= (byte)_50;
			}
			byte _51 = (byte)(data[11] >> 1 & 1);
			byte _52 = (byte)(data[11] >> 3 & 1);
			if(_51 > 0)
			{
				data[11] |= 8;
			}
			else
			{
				var _53 = unchecked((uint)-9);
				data[11] &= (byte)_53;
			}
			if(_52 > 0)
			{
				data[11] |= 2;
			}
			else
			{
				var _54 = unchecked((uint)-3);
				data[11] &= (byte)_54;
			}
			// A left rotation by 2 cancels Twist's left rotation by 6 of byte 9. This has to
			// happen before the cycles below move bytes 7, 13 and 14, because byte 9 was rotated
			// after those cycles.
			byte _55 = (byte)(data[9] >> 6 & 255);
			data[9] = (byte)(data[9] << 2 & 255);
			data[9] = (byte)((data[9] | _55) & 255);
			// Swapping 7↔13 before 7↔14 reverses Twist's cycle: from 7 = b, 13 = c, 14 = a it
			// gives back a, b and c.
			byte _56 = data[7];
			byte _57 = data[13];
			data[7] = _57;
			data[13] = _56;
			byte _58 = data[7];
			byte _59 = data[14];
			data[7] = _59;
			data[14] = _58;
			byte _60 = (byte)(data[13] >> 1 & 1);
			byte _61 = (byte)(data[13] >> 7 & 1);
			if(_60 > 0)
			{
				data[13] |= 128;
			}
			else
			{
				var _62 = unchecked((uint)-129);
				data[13] &= (byte)_62;
			}
			if(_61 > 0)
			{
				data[13] |= 2;
			}
			else
			{
				var _63 = unchecked((uint)-3);
				data[13] &= (byte)_63;
			}
			byte _64 = (byte)(data[10] >> 2 & 255);
			data[10] = (byte)(data[10] << 6 & 255);
			data[10] = (byte)((data[10] | _64) & 255);
			// A left rotation by 1 undoes Twist's left rotation by 7, restoring byte 5 last
			// because Twist changed it first.
			byte _65 = (byte)(data[5] >> 7 & 255);
			data[5] = (byte)(data[5] << 1 & 255);
			data[5] = (byte)((data[5] | _65) & 255);
		}
	}
}
