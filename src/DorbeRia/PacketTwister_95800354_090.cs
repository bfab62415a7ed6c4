/*
 * Scrambles a byte buffer in place with fixed steps that can each be reversed, and undoes them.
 * The steps are bit swaps within a byte, byte swaps, XOR with constants and byte rotations. Twist
 * and Correct clamp length to the array size, skip buffers under 4 bytes, and pick a step sequence
 * for lengths under 8, under 16, under 32, or 32 and up. Correct runs the inverse of each Twist
 * step in reverse order, so it restores the bytes only when given the same clamped length. Each
 * branch touches only indices below its lower length bound.
 */
using System;
using System.Linq;

namespace DorbeRia
{
	
    public class PacketTwister_95800354_090 : PacketTwister
    {
		public PacketTwister_95800354_090()
		{
		}

		/// <summary>
		/// Scrambles data in place. Bytes at positions the chosen branch never names are left as
		/// they are.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping keeps every index below inside the array. Lengths under 4, including
			// negative ones, return without changes.
			length = Math.Min(data.Length, length);

			if(length < 4)
			{
				return;
			}

			

			length = Math.Min(data.Length, length);
				// Lengths 4 to 7 touch only bytes 0 to 3.
				if(length < 8) {
					// Rotates byte 1 right by 3. Example: 0x09 shifted left by 5 and masked is
					// 0x20, ORed with 0x09 >> 3 = 0x01, giving 0x21.
					byte __temp0 = (byte)(((byte)((int)((uint)data[(int)1] >> (int)(int)3) & 255)));
					data[(int)1] = (byte)(((byte)((int)((uint)data[(int)1] << (int)(int)5) & 255)) | __temp0);
					data[(int)1] = (byte)(((byte)((int)((uint)data[(int)1] << (int)(int)0) & 255)));
					// Rotates byte 0 right by 2.
					byte __temp1 = (byte)(((byte)((int)((uint)data[(int)0] >> (int)(int)2) & 255)));
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)6) & 255)) | __temp1);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					{
						// Byte 0 and byte 3 are swapped here and swapped back at the end. The swap
						// of bits 1 and 4 therefore acts on original byte 3, while byte 0 keeps
						// its rotated value.
						byte v_21 = (data)[(int)3];
						data[(int)3] = (data)[(int)0];
						data[(int)0] = v_21;
					}
					byte __temp2 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)1) & 1);
					byte __temp3 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)4) & 1);
					if((int)__temp2 > 0) {
						data[(int)0] |= (byte)16;
					}
					else {
						data[(int)0] &= unchecked((byte)-17);
					}
					if((int)__temp3 > 0) {
						data[(int)0] |= (byte)2;
					}
					else {
						data[(int)0] &= unchecked((byte)-3);
					}
					data[(int)1] = (byte)((data)[(int)1] ^ 10);
					{
						byte v_22 = (data)[(int)0];
						data[(int)0] = data[(int)3];
						data[(int)3] = v_22;
					}
					return;
				}
				// Lengths 8 to 15 rotate byte 6 left by 2 twice, 4 in all, which swaps its halves:
				// 0x1E becomes 0xE1.
				if(length < 16) {
					byte __temp4 = (byte)(((byte)((int)((uint)data[(int)6] >> (int)(int)6) & 255)));
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)2) & 255)) | __temp4);
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)0) & 255)));
					{
						byte v_23 = (data)[(int)2];
						data[(int)2] = (data)[(int)0];
						data[(int)0] = v_23;
					}
					data[(int)3] = (byte)((data)[(int)3] ^ 22);
					byte __temp5 = (byte)(((byte)((int)((uint)data[(int)6] >> (int)(int)6) & 255)));
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)2) & 255)) | __temp5);
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)0) & 255)));
					data[(int)7] = (byte)((data)[(int)7] ^ 141);
					return;
				}
				// Lengths 16 to 31 change bytes 0, 1, 2, 4, 9, 10, 11 and 14.
				if(length < 32) {
					// Swaps bits 1 and 7 of byte 0.
					byte __temp6 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)1) & 1);
					byte __temp7 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)7) & 1);
					if((int)__temp6 > 0) {
						data[(int)0] |= (byte)128;
					}
					else {
						data[(int)0] &= unchecked((byte)-129);
					}
					if((int)__temp7 > 0) {
						data[(int)0] |= (byte)2;
					}
					else {
						data[(int)0] &= unchecked((byte)-3);
					}
					// Byte 11 is XORed before it moves to index 4, so Correct must swap 11 and 4
					// back before XORing byte 11.
					data[(int)11] = (byte)((data)[(int)11] ^ 134);
					{
						byte v_24 = (data)[(int)11];
						data[(int)11] = data[(int)4];
						data[(int)4] = v_24;
					}
					data[(int)10] = (byte)((data)[(int)10] ^ 39);
					// Rotates byte 9 left by 1, and the next step rotates byte 14 right by 1.
					// Correct rotates each the other way.
					byte __temp8 = (byte)(((byte)((int)((uint)data[(int)9] >> (int)(int)7) & 255)));
					data[(int)9] = (byte)(((byte)((int)((uint)data[(int)9] << (int)(int)1) & 255)) | __temp8);
					data[(int)9] = (byte)(((byte)((int)((uint)data[(int)9] << (int)(int)0) & 255)));
					byte __temp9 = (byte)(((byte)((int)((uint)data[(int)14] >> (int)(int)1) & 255)));
					data[(int)14] = (byte)(((byte)((int)((uint)data[(int)14] << (int)(int)7) & 255)) | __temp9);
					data[(int)14] = (byte)(((byte)((int)((uint)data[(int)14] << (int)(int)0) & 255)));
					data[(int)1] = (byte)((data)[(int)1] ^ 19);
					// Swaps bits 2 and 1 of byte 2.
					byte __temp10 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)2) & 1);
					byte __temp11 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)1) & 1);
					if((int)__temp10 > 0) {
						data[(int)2] |= (byte)2;
					}
					else {
						data[(int)2] &= unchecked((byte)-3);
					}
					if((int)__temp11 > 0) {
						data[(int)2] |= (byte)4;
					}
					else {
						data[(int)2] &= unchecked((byte)-5);
					}

					return;
				}
				// Length 32 and up changes only bytes 3, 5, 8, 9, 20, 23 and 25.
				byte __temp12 = (byte)((int)((uint)(data)[(int)20] >> (int)(int)7) & 1);
				byte __temp13 = (byte)((int)((uint)(data)[(int)20] >> (int)(int)3) & 1);
				if((int)__temp12 > 0) {
					data[(int)20] |= (byte)8;
				}
				else {
					data[(int)20] &= unchecked((byte)-9);
				}
				if((int)__temp13 > 0) {
					data[(int)20] |= (byte)128;
				}
				else {
					data[(int)20] &= unchecked((byte)-129);
				}
				{
					byte v_25 = (data)[(int)25];
					data[(int)25] = data[(int)23];
					data[(int)23] = v_25;
				}
				byte __temp14 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
				byte __temp15 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)6) & 1);
				if((int)__temp14 > 0) {
					data[(int)3] |= (byte)64;
				}
				else {
					data[(int)3] &= unchecked((byte)-65);
				}
				if((int)__temp15 > 0) {
					data[(int)3] |= (byte)4;
				}
				else {
					data[(int)3] &= unchecked((byte)-5);
				}
				// Self-inverse XORs; Correct repeats them between the same neighbouring steps.
				data[(int)9] = (byte)((data)[(int)9] ^ 64);
				data[(int)5] = (byte)((data)[(int)5] ^ 238);
				// Swaps bits 4 and 2 of byte 8, the step Correct undoes first.
				byte __temp16 = (byte)((int)((uint)(data)[(int)8] >> (int)(int)4) & 1);
				byte __temp17 = (byte)((int)((uint)(data)[(int)8] >> (int)(int)2) & 1);
				if((int)__temp16 > 0) {
					data[(int)8] |= (byte)4;
				}
				else {
					data[(int)8] &= unchecked((byte)-5);
				}
				if((int)__temp17 > 0) {
					data[(int)8] |= (byte)16;
				}
				else {
					data[(int)8] &= unchecked((byte)-17);
				}

		}

		/// <summary>
		/// Restores bytes scrambled by Twist, choosing the branch by the same clamped length. A
		/// different length picks a different sequence and leaves the bytes scrambled.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if(length < 4)
			{
				return;
			}

				// The undo starts with the last Twist step, the swap of bytes 0 and 3.
				if(length < 8) {
					{
						byte v_26 = (data)[(int)0];
						data[(int)0] = data[(int)3];
						data[(int)3] = v_26;
					}
					data[(int)1] = (byte)((data)[(int)1] ^ 10);
					byte __temp18 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)1) & 1);
					byte __temp19 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)4) & 1);
					if((int)__temp18 > 0) {
						data[(int)0] |= (byte)16;
					}
					else {
						data[(int)0] &= unchecked((byte)-17);
					}
					if((int)__temp19 > 0) {
						data[(int)0] |= (byte)2;
					}
					else {
						data[(int)0] &= unchecked((byte)-3);
					}
					{
						byte v_27 = (data)[(int)3];
						data[(int)3] = data[(int)0];
						data[(int)0] = v_27;
					}
					// Rotates byte 0 left by 2 and byte 1 left by 3, undoing Twist's right
					// rotations. They act on different bytes, so their order does not matter.
					byte __temp20 = (byte)(((byte)((int)((uint)data[(int)0] >> (int)(int)6) & 255)));
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)2) & 255)) | __temp20);
					data[(int)0] = (byte)(((byte)((int)((uint)data[(int)0] << (int)(int)0) & 255)));
					byte __temp21 = (byte)(((byte)((int)((uint)data[(int)1] >> (int)(int)5) & 255)));
					data[(int)1] = (byte)(((byte)((int)((uint)data[(int)1] << (int)(int)3) & 255)) | __temp21);
					data[(int)1] = (byte)(((byte)((int)((uint)data[(int)1] << (int)(int)0) & 255)));
					return;
				}
				// The two right rotations of byte 6 by 2 surround the XOR and byte swap, just as
				// Twist's left rotations did.
				if(length < 16) {
					data[(int)7] = (byte)((data)[(int)7] ^ 141);
					byte __temp22 = (byte)(((byte)((int)((uint)data[(int)6] >> (int)(int)2) & 255)));
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)6) & 255)) | __temp22);
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)0) & 255)));
					data[(int)3] = (byte)((data)[(int)3] ^ 22);
					{
						byte v_28 = (data)[(int)2];
						data[(int)2] = (data)[(int)0];
						data[(int)0] = v_28;
					}
					byte __temp23 = (byte)(((byte)((int)((uint)data[(int)6] >> (int)(int)2) & 255)));
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)6) & 255)) | __temp23);
					data[(int)6] = (byte)(((byte)((int)((uint)data[(int)6] << (int)(int)0) & 255)));
					return;
				}
				// Lengths 16 to 31 undo the Twist steps from the last back to the first.
				if(length < 32) {
					byte __temp24 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)2) & 1);
					byte __temp25 = (byte)((int)((uint)(data)[(int)2] >> (int)(int)1) & 1);
					if((int)__temp24 > 0) {
						data[(int)2] |= (byte)2;
					}
					else {
						data[(int)2] &= unchecked((byte)-3);
					}
					if((int)__temp25 > 0) {
						data[(int)2] |= (byte)4;
					}
					else {
						data[(int)2] &= unchecked((byte)-5);
					}
					data[(int)1] = (byte)((data)[(int)1] ^ 19);
					// Rotates byte 14 left by 1 and then byte 9 right by 1.
					byte __temp26 = (byte)(((byte)((int)((uint)data[(int)14] >> (int)(int)7) & 255)));
					data[(int)14] = (byte)(((byte)((int)((uint)data[(int)14] << (int)(int)1) & 255)) | __temp26);
					data[(int)14] = (byte)(((byte)((int)((uint)data[(int)14] << (int)(int)0) & 255)));
					byte __temp27 = (byte)(((byte)((int)((uint)data[(int)9] >> (int)(int)1) & 255)));
					data[(int)9] = (byte)(((byte)((int)((uint)data[(int)9] << (int)(int)7) & 255)) | __temp27);
					data[(int)9] = (byte)(((byte)((int)((uint)data[(int)9] << (int)(int)0) & 255)));
					data[(int)10] = (byte)((data)[(int)10] ^ 39);
					{
						// The swap is undone before the XOR of byte 11, so the XOR hits the byte
						// Twist XORed.
						byte v_29 = (data)[(int)11];
						data[(int)11] = data[(int)4];
						data[(int)4] = v_29;
					}
					data[(int)11] = (byte)((data)[(int)11] ^ 134);
					byte __temp28 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)1) & 1);
					byte __temp29 = (byte)((int)((uint)(data)[(int)0] >> (int)(int)7) & 1);
					if((int)__temp28 > 0) {
						data[(int)0] |= (byte)128;
					}
					else {
						data[(int)0] &= unchecked((byte)-129);
					}
					if((int)__temp29 > 0) {
						data[(int)0] |= (byte)2;
					}
					else {
						data[(int)0] &= unchecked((byte)-3);
					}

					return;
				}
				// At length 32 and up, the steps run in reverse starting with byte 8's bit swap.
				byte __temp30 = (byte)((int)((uint)(data)[(int)8] >> (int)(int)4) & 1);
				byte __temp31 = (byte)((int)((uint)(data)[(int)8] >> (int)(int)2) & 1);
				if((int)__temp30 > 0) {
					data[(int)8] |= (byte)4;
				}
				else {
					data[(int)8] &= unchecked((byte)-5);
				}
				if((int)__temp31 > 0) {
					data[(int)8] |= (byte)16;
				}
				else {
					data[(int)8] &= unchecked((byte)-17);
				}
				data[(int)5] = (byte)((data)[(int)5] ^ 238);
				data[(int)9] = (byte)((data)[(int)9] ^ 64);
				byte __temp32 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)2) & 1);
				byte __temp33 = (byte)((int)((uint)(data)[(int)3] >> (int)(int)6) & 1);
				if((int)__temp32 > 0) {
					data[(int)3] |= (byte)64;
				}
				else {
					data[(int)3] &= unchecked((byte)-65);
				}
				if((int)__temp33 > 0) {
					data[(int)3] |= (byte)4;
				}
				else {
					data[(int)3] &= unchecked((byte)-5);
				}
				{
					// Swaps bytes 25 and 23 back; a byte swap is its own inverse.
					byte v_30 = (data)[(int)25];
					data[(int)25] = data[(int)23];
					data[(int)23] = v_30;
				}
				// The last step undoes Twist's first, swapping bits 7 and 3 of byte 20.
				byte __temp34 = (byte)((int)((uint)(data)[(int)20] >> (int)(int)7) & 1);
				byte __temp35 = (byte)((int)((uint)(data)[(int)20] >> (int)(int)3) & 1);
				if((int)__temp34 > 0) {
					data[(int)20] |= (byte)8;
				}
				else {
					data[(int)20] &= unchecked((byte)-9);
				}
				if((int)__temp35 > 0) {
					data[(int)20] |= (byte)128;
				}
				else {
					data[(int)20] &= unchecked((byte)-129);
				}
		}
	}
}
