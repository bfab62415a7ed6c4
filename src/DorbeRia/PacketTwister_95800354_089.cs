/*
 * Scrambles a byte buffer in place with fixed steps that can each be reversed, and undoes them.
 * The steps are swapping two bits inside a byte, swapping two bytes, XOR with a constant, and
 * rotating a byte. Twist and Correct each clamp length to the array size and ignore buffers under
 * 4 bytes. They then pick one of four step sequences by that clamped length: under 8, under 16,
 * under 32, or 32 and up. Correct applies the inverse of each Twist step in reverse order, so the
 * pair restores the bytes only when both see the same clamped length. Each branch reads and writes
 * only indices below its own lower length bound, and the class holds no fields.
 */
using System;
using System.Linq;

namespace DorbeRia
{
	
    public class PacketTwister_95800354_089 : PacketTwister
    {
		public PacketTwister_95800354_089()
		{
		}

		/// <summary>
		/// Scrambles data in place. Bytes at positions the chosen branch never names keep their
		/// values, and no index used can fall outside the array.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping makes a length larger than the array harmless and keeps every index used
			// below inside the array. A negative length stays under 4 and returns. A null array
			// throws NullReferenceException here.
			length = Math.Min(data.Length, length);

			// Below 4 bytes no branch applies, so the buffer is left unchanged.
			if(length < 4)
			{
				return;
			}

			

			length = Math.Min(data.Length, length);
				// Lengths 4 to 7 touch only bytes 0 to 3. The steps must stay in this order
				// because Correct undoes them from the last one back.
				if(length < 8) {
					// Swaps bits 4 and 2 of byte 3: both bits are read first, then each is written
					// into the other's place. Example: 0x10 has bit 4 set and bit 2 clear, so bit
					// 2 is set and bit 4 cleared, giving 0x04.
					byte __temp0 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					byte __temp1 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					if((int)__temp0 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						// unchecked((byte)-5) is 0xFB, a mask that clears only bit 2. The other
						// negative masks below clear bit n the same way, using -(2^n)-1.
						data[(int)3] &= unchecked((byte)-5);
					}
					if((int)__temp1 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					// Swaps bits 1 and 5 of byte 2.
					byte __temp2 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)1) & 1);
					byte __temp3 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)5) & 1);
					if((int)__temp2 > 0) {
						data[(int)2] |= (byte)32;
					}
					else {
						data[(int)2] &= unchecked((byte)-33);
					}
					if((int)__temp3 > 0) {
						data[(int)2] |= (byte)2;
					}
					else {
						data[(int)2] &= unchecked((byte)-3);
					}
					{
						// These two swaps cycle three bytes. Starting from a,b,c,d at 0..3,
						// swapping 3 with 0 gives d,b,c,a, and then swapping 0 with 2 gives
						// c,b,d,a. The bit swap that follows therefore works on the original byte
						// 0, now at index 3.
						byte v_1 = (data)[(int)3];
						data[(int)3] = (data)[(int)0];
						data[(int)0] = v_1;
					}
					{
						byte v_2 = (data)[(int)0];
						data[(int)0] = data[(int)2];
						data[(int)2] = v_2;
					}
					// Swaps bits 3 and 4 of byte 3.
					byte __temp4 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)3) & 1);
					byte __temp5 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					if((int)__temp4 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					if((int)__temp5 > 0) {
						data[(int)3] |= (byte)8;
					}
					else {
						data[(int)3] &= unchecked((byte)-9);
					}
					byte __temp6 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					byte __temp7 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					if((int)__temp6 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						data[(int)3] &= unchecked((byte)-5);
					}
					if((int)__temp7 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						data[(int)3] &= unchecked((byte)-5);
					}
					{
						// Swaps 0 and 2 again, giving d,b,c,a: original bytes 3 and 0 have traded
						// places and byte 2 is back at index 2.
						byte v_3 = (data)[(int)0];
						data[(int)0] = data[(int)2];
						data[(int)2] = v_3;
					}
					// XOR with a constant is its own inverse, so Correct repeats the same XORs.
					// These come after the swaps, so Correct must run them before undoing those
					// swaps.
					data[(int)2] = (byte)((data)[(int)2] ^ 11);
					data[(int)1] = (byte)((data)[(int)1] ^ 254);
					// Swaps bits 4 and 7 of byte 3.
					byte __temp8 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					byte __temp9 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)7) & 1);
					if((int)__temp8 > 0) {
						data[(int)3] |= (byte)128;
					}
					else {
						data[(int)3] &= unchecked((byte)-129);
					}
					if((int)__temp9 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					// Rotates byte 0 left by 2, moving the top two bits to the bottom. Example:
					// 0xC1 shifted left is 0x304, masked to 0x04, then ORed with 0xC1 >> 6 = 0x03,
					// giving 0x07.
					byte __temp10 = (byte)(((byte)((int)((uint)data[(int)0] >> (int)(int)6) & 255)));
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)2) & 255)) | __temp10);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					// Swaps bits 5 and 4 of byte 2. As the last step, it is the first one Correct
					// undoes.
					byte __temp11 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)5) & 1);
					byte __temp12 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)4) & 1);
					if((int)__temp11 > 0) {
						data[(int)2] |= (byte)16;
					}
					else {
						data[(int)2] &= unchecked((byte)-17);
					}
					if((int)__temp12 > 0) {
						data[(int)2] |= (byte)32;
					}
					else {
						data[(int)2] &= unchecked((byte)-33);
					}
					return;
				}
				// Lengths 8 to 15 touch only bytes 0 to 7.
				if(length < 16) {
					byte __temp13 = (byte)((int)((uint)(data)[(int)1] >> (int)(int)6) & 1);
					byte __temp14 = (byte)((int)((uint)(data)[(int)1] >> (int)(int)6) & 1);
					if((int)__temp13 > 0) {
						data[(int)1] |= (byte)64;
					}
					else {
						data[(int)1] &= unchecked((byte)-65);
					}
					if((int)__temp14 > 0) {
						data[(int)1] |= (byte)64;
					}
					else {
						data[(int)1] &= unchecked((byte)-65);
					}
					// Swaps bits 5 and 7 of byte 5.
					byte __temp15 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)5) & 1);
					byte __temp16 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
					if((int)__temp15 > 0) {
						data[(int)5] |= (byte)128;
					}
					else {
						data[(int)5] &= unchecked((byte)-129);
					}
					if((int)__temp16 > 0) {
						data[(int)5] |= (byte)32;
					}
					else {
						data[(int)5] &= unchecked((byte)-33);
					}
					// Swaps bits 1 and 4 of byte 7.
					byte __temp17 = (byte)((int)((uint)(data)[(int)7] >> (int)(int)1) & 1);
					byte __temp18 = (byte)((int)((uint)(data)[(int)7] >> (int)(int)4) & 1);
					if((int)__temp17 > 0) {
						data[(int)7] |= (byte)16;
					}
					else {
						data[(int)7] &= unchecked((byte)-17);
					}
					if((int)__temp18 > 0) {
						data[(int)7] |= (byte)2;
					}
					else {
						data[(int)7] &= unchecked((byte)-3);
					}
					{
						// Trades bytes 0 and 1, then bytes 3 and 4, so the rotation below acts on
						// the original byte 1.
						byte v_4 = (data)[(int)0];
						data[(int)0] = (data)[(int)1];
						data[(int)1] = v_4;
					}
					{
						byte v_5 = (data)[(int)3];
						data[(int)3] = (data)[(int)4];
						data[(int)4] = v_5;
					}
					// Flips bits of byte 7 with a self-inverse XOR.
					data[(int)7] = (byte)((data)[(int)7] ^ 167);
					// Rotates byte 0 left by 2, as in the shorter branch.
					byte __temp19 = (byte)(((byte)((int)((uint)data[(int)0] >> (int)(int)6) & 255)));
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)2) & 255)) | __temp19);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					{
						// Cycles three bytes. With p, q, r at 1, 5, 6, swapping 1 with 5 and then
						// 6 with 5 leaves q, r, p, so Correct must swap 6 with 5 before 1 with 5.
						byte v_6 = (data)[(int)1];
						data[(int)1] = data[(int)5];
						data[(int)5] = v_6;
					}
					{
						byte v_7 = (data)[(int)6];
						data[(int)6] = data[(int)5];
						data[(int)5] = v_7;
					}
					// Swaps bits 6 and 7 of byte 2.
					byte __temp20 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)6) & 1);
					byte __temp21 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)7) & 1);
					if((int)__temp20 > 0) {
						data[(int)2] |= (byte)128;
					}
					else {
						data[(int)2] &= unchecked((byte)-129);
					}
					if((int)__temp21 > 0) {
						data[(int)2] |= (byte)64;
					}
					else {
						data[(int)2] &= unchecked((byte)-65);
					}
					return;
				}
				// Lengths 16 to 31 change only bytes 4, 5 and 13.
				if(length < 32) {
					// Swaps bits 4 and 5 of byte 13.
					byte __temp22 = (byte)((int)((uint)(data)[(int)13] >> (int)(int)4) & 1);
					byte __temp23 = (byte)((int)((uint)(data)[(int)13] >> (int)(int)5) & 1);
					if((int)__temp22 > 0) {
						data[(int)13] |= (byte)32;
					}
					else {
						data[(int)13] &= unchecked((byte)-33);
					}
					if((int)__temp23 > 0) {
						data[(int)13] |= (byte)16;
					}
					else {
						data[(int)13] &= unchecked((byte)-17);
					}
					// Rotates byte 5 right by 1, since shifting left by 7 moves bit 0 to bit 7.
					// Example: 0x03 becomes 0x80 | 0x01 = 0x81.
					byte __temp24 = (byte)(((byte)((int)((uint)data[(int)5] >> (int)(int)1) & 255)));
					data[(int)5] = (byte)(((byte)((int)((uint)data[(int)5] << (int)(int)7) & 255)) | __temp24);
					data[(int)5] = (byte)(((byte)((int)((uint)data[(int)5] << (int)(int)0) & 255)));
					data[(int)4] = (byte)((data)[(int)4] ^ 62);

					return;
				}
				// At length 32 and up, only indices from 2 to 29 are named, so any byte past index
				// 29 passes through unchanged.
				byte __temp25 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)7) & 1);
				byte __temp26 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)2) & 1);
				if((int)__temp25 > 0) {
					data[(int)2] |= (byte)4;
				}
				else {
					data[(int)2] &= unchecked((byte)-5);
				}
				if((int)__temp26 > 0) {
					data[(int)2] |= (byte)128;
				}
				else {
					data[(int)2] &= unchecked((byte)-129);
				}
				data[(int)11] = (byte)((data)[(int)11] ^ 246);
				{
					// Together with the later swap of 24 and 8, these swaps send original byte 24
					// to index 5, 15 to 8, 5 to 15 and 8 to 24. Correct undoes the three swaps in
					// reverse order.
					byte v_8 = (data)[(int)15];
					data[(int)15] = data[(int)24];
					data[(int)24] = v_8;
				}
				{
					byte v_9 = (data)[(int)5];
					data[(int)5] = data[(int)15];
					data[(int)15] = v_9;
				}
				// The XOR must come before the bit swap. From 0x00, XOR with 140 gives 0x8C, and
				// swapping bits 7 and 5 then gives 0x2C, while swapping first would leave 0x8C.
				// Correct therefore swaps the bits before the XOR.
				data[(int)29] = (byte)((data)[(int)29] ^ 140);
				byte __temp27 = (byte)((int)((uint)(data)[(int)29] >> (int)(int)7) & 1);
				byte __temp28 = (byte)((int)((uint)(data)[(int)29] >> (int)(int)5) & 1);
				if((int)__temp27 > 0) {
					data[(int)29] |= (byte)32;
				}
				else {
					data[(int)29] &= unchecked((byte)-33);
				}
				if((int)__temp28 > 0) {
					data[(int)29] |= (byte)128;
				}
				else {
					data[(int)29] &= unchecked((byte)-129);
				}
				{
					byte v_10 = (data)[(int)24];
					data[(int)24] = data[(int)8];
					data[(int)8] = v_10;
				}
				byte __temp29 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
				byte __temp30 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
				if((int)__temp29 > 0) {
					data[(int)5] |= (byte)128;
				}
				else {
					data[(int)5] &= unchecked((byte)-129);
				}
				if((int)__temp30 > 0) {
					data[(int)5] |= (byte)128;
				}
				else {
					data[(int)5] &= unchecked((byte)-129);
				}
				// Swaps bits 4 and 2 of byte 6.
				byte __temp31 = (byte)((int)((uint)(data)[(int)6] >> (int)(int)4) & 1);
				byte __temp32 = (byte)((int)((uint)(data)[(int)6] >> (int)(int)2) & 1);
				if((int)__temp31 > 0) {
					data[(int)6] |= (byte)4;
				}
				else {
					data[(int)6] &= unchecked((byte)-5);
				}
				if((int)__temp32 > 0) {
					data[(int)6] |= (byte)16;
				}
				else {
					data[(int)6] &= unchecked((byte)-17);
				}
				// Swaps bits 1 and 7 of byte 26.
				byte __temp33 = (byte)((int)((uint)(data)[(int)26] >> (int)(int)1) & 1);
				byte __temp34 = (byte)((int)((uint)(data)[(int)26] >> (int)(int)7) & 1);
				if((int)__temp33 > 0) {
					data[(int)26] |= (byte)128;
				}
				else {
					data[(int)26] &= unchecked((byte)-129);
				}
				if((int)__temp34 > 0) {
					data[(int)26] |= (byte)2;
				}
				else {
					data[(int)26] &= unchecked((byte)-3);
				}
				// Rotates byte 22 left by 2. Correct's long branch starts by rotating it right by
				// 2.
				byte __temp35 = (byte)(((byte)((int)((uint)data[(int)22] >> (int)(int)6) & 255)));
				data[(int)22] = (byte)(((byte)((int)((uint)data[(int)22] << (int)(int)2) & 255)) | __temp35);
				data[(int)22] = (byte)(((byte)((int)((uint)data[(int)22] << (int)(int)0) & 255)));

		}

		/// <summary>
		/// Restores bytes scrambled by Twist, each branch undoing the matching Twist branch step by
		/// step from its end. The branch is chosen from length the same way, so the caller must
		/// pass the clamped length Twist received, or a different sequence runs and the bytes stay
		/// scrambled.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			// Same clamp and 4-byte floor as Twist; they must match for the branch choice to
			// match.
			length = Math.Min(data.Length, length);

			if(length < 4)
			{
				return;
			}

				if(length < 8) {
					// Undoes the last Twist step, the swap of bits 5 and 4 of byte 2; a bit swap
					// is its own inverse.
					byte __temp36 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)5) & 1);
					byte __temp37 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)4) & 1);
					if((int)__temp36 > 0) {
						data[(int)2] |= (byte)16;
					}
					else {
						data[(int)2] &= unchecked((byte)-17);
					}
					if((int)__temp37 > 0) {
						data[(int)2] |= (byte)32;
					}
					else {
						data[(int)2] &= unchecked((byte)-33);
					}
					// Rotates byte 0 right by 2, the inverse of Twist's left rotation. Example:
					// 0x07 shifted left by 6 and masked is 0xC0, ORed with 0x07 >> 2 = 0x01,
					// giving 0xC1.
					byte __temp38 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)2) & 255);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)6) & 255)) | __temp38);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					// Swaps bits 4 and 7 of byte 3 back.
					byte __temp39 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					byte __temp40 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)7) & 1);
					if((int)__temp39 > 0) {
						data[(int)3] |= (byte)128;
					}
					else {
						data[(int)3] &= unchecked((byte)-129);
					}
					if((int)__temp40 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					// Both XORs are undone before the swap of bytes 0 and 2, mirroring Twist,
					// where they came after it.
					data[(int)1] = (byte)((data)[(int)1] ^ 254);
					data[(int)2] = (byte)((data)[(int)2] ^ 11);
					{
						// Swapping 0 and 2 restores the c,b,d,a layout Twist had at this point.
						byte v_11 = (data)[(int)0];
						data[(int)0] = data[(int)2];
						data[(int)2] = v_11;
					}
					byte __temp41 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					byte __temp42 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					if((int)__temp41 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						data[(int)3] &= unchecked((byte)-5);
					}
					if((int)__temp42 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						data[(int)3] &= unchecked((byte)-5);
					}
					// Swaps bits 3 and 4 of byte 3 while it still holds the original byte 0.
					byte __temp43 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)3) & 1);
					byte __temp44 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					if((int)__temp43 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					if((int)__temp44 > 0) {
						data[(int)3] |= (byte)8;
					}
					else {
						data[(int)3] &= unchecked((byte)-9);
					}
					{
						// Swapping 0 with 2 and then 3 with 0 reverses the three-byte cycle:
						// c,b,d,a becomes d,b,c,a and then a,b,c,d.
						byte v_12 = (data)[(int)0];
						data[(int)0] = data[(int)2];
						data[(int)2] = v_12;
					}
					{
						byte v_13 = (data)[(int)3];
						data[(int)3] = data[(int)0];
						data[(int)0] = v_13;
					}
					// Swaps bits 1 and 5 of byte 2 back.
					byte __temp45 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)1) & 1);
					byte __temp46 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)5) & 1);
					if((int)__temp45 > 0) {
						data[(int)2] |= (byte)32;
					}
					else {
						data[(int)2] &= unchecked((byte)-33);
					}
					if((int)__temp46 > 0) {
						data[(int)2] |= (byte)2;
					}
					else {
						data[(int)2] &= unchecked((byte)-3);
					}
					// This last step undoes Twist's first, swapping bits 4 and 2 of byte 3.
					byte __temp47 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)4) & 1);
					byte __temp48 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
					if((int)__temp47 > 0) {
						data[(int)3] |= (byte)4;
					}
					else {
						data[(int)3] &= unchecked((byte)-5);
					}
					if((int)__temp48 > 0) {
						data[(int)3] |= (byte)16;
					}
					else {
						data[(int)3] &= unchecked((byte)-17);
					}
					return;
				}
				// Lengths 8 to 15 undo the matching Twist branch in reverse.
				if(length < 16) {
					byte __temp49 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)6) & 1);
					byte __temp50 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)7) & 1);
					if((int)__temp49 > 0) {
						data[(int)2] |= (byte)128;
					}
					else {
						data[(int)2] &= unchecked((byte)-129);
					}
					if((int)__temp50 > 0) {
						data[(int)2] |= (byte)64;
					}
					else {
						data[(int)2] &= unchecked((byte)-65);
					}
					{
						// Swapping 6 with 5 before 1 with 5 turns q, r, p at 1, 5, 6 back into p,
						// q, r.
						byte v_14 = (data)[(int)6];
						data[(int)6] = data[(int)5];
						data[(int)5] = v_14;
					}
					{
						byte v_15 = (data)[(int)1];
						data[(int)1] = data[(int)5];
						data[(int)5] = v_15;
					}
					// Rotates byte 0 right by 2, undoing Twist's left rotation.
					byte __temp51 = (byte)(((byte)((int)((uint)data[(int)0] >> (int)(int)2) & 255)));
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)6) & 255)) | __temp51);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					data[(int)7] = (byte)((data)[(int)7] ^ 167);
					{
						// Each of these two swaps is its own inverse, and they involve different
						// bytes.
						byte v_16 = (data)[(int)3];
						data[(int)3] = data[(int)4];
						data[(int)4] = v_16;
					}
					{
						byte v_17 = (data)[(int)0];
						data[(int)0] = data[(int)1];
						data[(int)1] = v_17;
					}
					// Swaps bits 1 and 4 of byte 7 back.
					byte __temp52 = (byte)((int)((uint)(data)[(int)7] >> (int)(int)1) & 1);
					byte __temp53 = (byte)((int)((uint)(data)[(int)7] >> (int)(int)4) & 1);
					if((int)__temp52 > 0) {
						data[(int)7] |= (byte)16;
					}
					else {
						data[(int)7] &= unchecked((byte)-17);
					}
					if((int)__temp53 > 0) {
						data[(int)7] |= (byte)2;
					}
					else {
						data[(int)7] &= unchecked((byte)-3);
					}
					byte __temp54 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)5) & 1);
					byte __temp55 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
					if((int)__temp54 > 0) {
						data[(int)5] |= (byte)128;
					}
					else {
						data[(int)5] &= unchecked((byte)-129);
					}
					if((int)__temp55 > 0) {
						data[(int)5] |= (byte)32;
					}
					else {
						data[(int)5] &= unchecked((byte)-33);
					}
					byte __temp56 = (byte)((int)((uint)(data)[(int)1] >> (int)(int)6) & 1);
					byte __temp57 = (byte)((int)((uint)(data)[(int)1] >> (int)(int)6) & 1);
					if((int)__temp56 > 0) {
						data[(int)1] |= (byte)64;
					}
					else {
						data[(int)1] &= unchecked((byte)-65);
					}
					if((int)__temp57 > 0) {
						data[(int)1] |= (byte)64;
					}
					else {
						data[(int)1] &= unchecked((byte)-65);
					}
					return;
				}
				// Lengths 16 to 31 run the three Twist steps backwards: XOR, then rotation, then
				// bit swap.
				if(length < 32) {
					data[(int)4] = (byte)((data)[(int)4] ^ 62);
					// Rotates byte 5 left by 1, undoing the right rotation. 0x81 shifted left and
					// masked is 0x02, ORed with 0x81 >> 7 = 0x01, giving 0x03.
					byte __temp58 = (byte)(((byte)((int)((uint)data[(int)5] >> (int)(int)7) & 255)));
					data[(int)5] = (byte)(((byte)((int)((uint)data[(int)5] << (int)(int)1) & 255)) | __temp58);
					data[(int)5] = (byte)(((byte)((int)((uint)data[(int)5] << (int)(int)0) & 255)));
					byte __temp59 = (byte)((int)((uint)(data)[(int)13] >> (int)(int)4) & 1);
					byte __temp60 = (byte)((int)((uint)(data)[(int)13] >> (int)(int)5) & 1);
					if((int)__temp59 > 0) {
						data[(int)13] |= (byte)32;
					}
					else {
						data[(int)13] &= unchecked((byte)-33);
					}
					if((int)__temp60 > 0) {
						data[(int)13] |= (byte)16;
					}
					else {
						data[(int)13] &= unchecked((byte)-17);
					}

					return;
				}
				// At length 32 and up, Twist's final rotation of byte 22 is undone first.
				byte __temp61 = (byte)(((byte)((int)((uint)data[(int)22] >> (int)(int)2) & 255)));
				data[(int)22] = (byte)(((byte)((int)((uint)data[(int)22] << (int)(int)6) & 255)) | __temp61);
				data[(int)22] = (byte)(((byte)((int)((uint)data[(int)22] << (int)(int)0) & 255)));
				byte __temp62 = (byte)((int)((uint)(data)[(int)26] >> (int)(int)1) & 1);
				byte __temp63 = (byte)((int)((uint)(data)[(int)26] >> (int)(int)7) & 1);
				if((int)__temp62 > 0) {
					data[(int)26] |= (byte)128;
				}
				else {
					data[(int)26] &= unchecked((byte)-129);
				}
				if((int)__temp63 > 0) {
					data[(int)26] |= (byte)2;
				}
				else {
					data[(int)26] &= unchecked((byte)-3);
				}
				byte __temp64 = (byte)((int)((uint)(data)[(int)6] >> (int)(int)4) & 1);
				byte __temp65 = (byte)((int)((uint)(data)[(int)6] >> (int)(int)2) & 1);
				if((int)__temp64 > 0) {
					data[(int)6] |= (byte)4;
				}
				else {
					data[(int)6] &= unchecked((byte)-5);
				}
				if((int)__temp65 > 0) {
					data[(int)6] |= (byte)16;
				}
				else {
					data[(int)6] &= unchecked((byte)-17);
				}
				byte __temp66 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
				byte __temp67 = (byte)((int)((uint)(data)[(int)5] >> (int)(int)7) & 1);
				if((int)__temp66 > 0) {
					data[(int)5] |= (byte)128;
				}
				else {
					data[(int)5] &= unchecked((byte)-129);
				}
				if((int)__temp67 > 0) {
					data[(int)5] |= (byte)128;
				}
				else {
					data[(int)5] &= unchecked((byte)-129);
				}
				{
					// The swap of 24 and 8 is undone before the other two byte swaps, because
					// Twist did it after them.
					byte v_18 = (data)[(int)24];
					data[(int)24] = data[(int)8];
					data[(int)8] = v_18;
				}
				// Bits 7 and 5 of byte 29 are swapped back before the XOR, the reverse of Twist's
				// order.
				byte __temp68 = (byte)((int)((uint)(data)[(int)29] >> (int)(int)7) & 1);
				byte __temp69 = (byte)((int)((uint)(data)[(int)29] >> (int)(int)5) & 1);
				if((int)__temp68 > 0) {
					data[(int)29] |= (byte)32;
				}
				else {
					data[(int)29] &= unchecked((byte)-33);
				}
				if((int)__temp69 > 0) {
					data[(int)29] |= (byte)128;
				}
				else {
					data[(int)29] &= unchecked((byte)-129);
				}
				data[(int)29] = (byte)((data)[(int)29] ^ 140);
				{
					// Swapping 5 with 15 and then 15 with 24 puts bytes 5, 15 and 24 back where
					// Twist found them.
					byte v_19 = (data)[(int)5];
					data[(int)5] = data[(int)15];
					data[(int)15] = v_19;
				}
				{
					byte v_20 = (data)[(int)15];
					data[(int)15] = data[(int)24];
					data[(int)24] = v_20;
				}
				data[(int)11] = (byte)((data)[(int)11] ^ 246);
				// The final step undoes Twist's first: it swaps bits 7 and 2 of byte 2.
				byte __temp70 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)7) & 1);
				byte __temp71 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)2) & 1);
				if((int)__temp70 > 0) {
					data[(int)2] |= (byte)4;
				}
				else {
					data[(int)2] &= unchecked((byte)-5);
				}
				if((int)__temp71 > 0) {
					data[(int)2] |= (byte)128;
				}
				else {
					data[(int)2] &= unchecked((byte)-129);
				}
		}
	}
}
