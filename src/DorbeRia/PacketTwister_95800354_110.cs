/*
 * Scrambles the leading bytes of a packet buffer in place with Twist and restores them with
 * Correct. Each method picks a fixed sequence of byte exchanges, bit-pair exchanges, rotations and
 * XORs from the clamped length: under 4 does nothing, then there are bands for 4–7, 8–15, 16–31,
 * and 32 or more. Correct runs the inverse of each step in reverse order. Each band only touches
 * indices below its own lower bound, so bytes at or past that bound never change and no index can
 * run off the array. Correct restores the buffer only when it gets the same length value Twist
 * got, since another length can pick another band.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields, so Twist and Correct work only on the array they are given.
	/// </summary>
	public class PacketTwister_95800354_110 : PacketTwister
	{
		public PacketTwister_95800354_110()
		{
		}

		/// <summary>
		/// Changes data in place and returns nothing. A null array throws at the data.Length read,
		/// and a length of zero or less takes the first early return.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping keeps a length larger than the array from picking a band whose indices
			// would run past the end. For example, length 40 on a 10-byte array is treated as 10
			// and takes the 8–15 band.
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}

			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				// Each firstBit/secondBit pair exchanges two bits of one byte, here bits 7 and 2
				// of data[1]. Both bits are read before either is written, so the second write
				// still sees the old value. Each mask clears one bit: unchecked((byte)-5) is 0xFB,
				// every bit but bit 2. The exchange undoes itself, so Correct repeats the same
				// block.
				byte firstBit1 = (byte)((data[1] >> 7) & 1);
				byte secondBit1 = (byte)((data[1] >> 2) & 1);
				if (firstBit1 > 0)
					data[1] = (byte)(data[1] | 4);
				else
					data[1] &= unchecked((byte)-5);
				if (secondBit1 > 0)
					data[1] = (byte)(data[1] | 128);
				else
					data[1] &= unchecked((byte)-129);
				byte firstBit2 = (byte)((data[0] >> 7) & 1);
				byte secondBit2 = (byte)((data[0] >> 2) & 1);
				if (firstBit2 > 0)
					data[0] = (byte)(data[0] | 4);
				else
					data[0] &= unchecked((byte)-5);
				if (secondBit2 > 0)
					data[0] = (byte)(data[0] | 128);
				else
					data[0] &= unchecked((byte)-129);
				byte swap1 = data[1];
				data[1] = data[0];
				data[0] = swap1;
				byte swap2 = data[0];
				data[0] = data[1];
				data[1] = swap2;
				// The carry, shift and OR lines rotate the byte right by n, where n is the
				// right-shift count and 8-n the left-shift count. Here n is 1, so 0x03 becomes
				// 0x81, and Correct's left rotation by 1 turns 0x81 back into 0x03.
				byte carry1 = (byte)((data[3] >> 1) & 0xff);
				data[3] = (byte)((data[3] << 7) & 0xff);
				data[3] = (byte)((data[3] | carry1) & 0xff);
				// This exchange acts on the rotated byte. A bit exchange and a rotation of the
				// same byte do not commute in general, so Correct must undo this exchange before
				// it rotates back.
				byte firstBit3 = (byte)((data[3] >> 6) & 1);
				byte secondBit3 = (byte)((data[3] >> 2) & 1);
				if (firstBit3 > 0)
					data[3] = (byte)(data[3] | 4);
				else
					data[3] &= unchecked((byte)-5);
				if (secondBit3 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				return;
			}

			if (length < 16)
			{
				byte firstBit4 = (byte)((data[4] >> 4) & 1);
				byte secondBit4 = (byte)((data[4] >> 4) & 1);
				if (firstBit4 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				if (secondBit4 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				byte firstBit5 = (byte)((data[5] >> 7) & 1);
				byte secondBit5 = (byte)((data[5] >> 7) & 1);
				if (firstBit5 > 0)
					data[5] = (byte)(data[5] | 128);
				else
					data[5] &= unchecked((byte)-129);
				if (secondBit5 > 0)
					data[5] = (byte)(data[5] | 128);
				else
					data[5] &= unchecked((byte)-129);
				// XOR with a constant undoes itself, so Correct applies the same value to the same
				// byte.
				data[5] = (byte)(data[5] ^ 248);
				byte firstBit6 = (byte)((data[7] >> 6) & 1);
				byte secondBit6 = (byte)((data[7] >> 2) & 1);
				if (firstBit6 > 0)
					data[7] = (byte)(data[7] | 4);
				else
					data[7] &= unchecked((byte)-5);
				if (secondBit6 > 0)
					data[7] = (byte)(data[7] | 64);
				else
					data[7] &= unchecked((byte)-65);
				// Exchanges bits 4 and 5 of data[2].
				byte firstBit7 = (byte)((data[2] >> 4) & 1);
				byte secondBit7 = (byte)((data[2] >> 5) & 1);
				if (firstBit7 > 0)
					data[2] = (byte)(data[2] | 32);
				else
					data[2] &= unchecked((byte)-33);
				if (secondBit7 > 0)
					data[2] = (byte)(data[2] | 16);
				else
					data[2] &= unchecked((byte)-17);
				// Rotates data[7] left by 1, after the bit 6/2 exchange on the same byte. Correct
				// rotates right by 1 first and then repeats the exchange.
				byte carry2 = (byte)((data[7] >> 7) & 0xff);
				data[7] = (byte)((data[7] << 1) & 0xff);
				data[7] = (byte)((data[7] | carry2) & 0xff);
				byte firstBit8 = (byte)((data[3] >> 7) & 1);
				byte secondBit8 = (byte)((data[3] >> 3) & 1);
				if (firstBit8 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				if (secondBit8 > 0)
					data[3] = (byte)(data[3] | 128);
				else
					data[3] &= unchecked((byte)-129);
				// These two XORs touch different bytes, so their order does not matter. Correct
				// applies them in the reverse order anyway.
				data[6] = (byte)(data[6] ^ 192);
				data[4] = (byte)(data[4] ^ 189);
				// Right shift 5 with left shift 3 rotates data[0] left by 3, so 0x81 becomes 0x0C.
				// Correct's right-3/left-5 pair turns 0x0C back into 0x81.
				byte carry3 = (byte)((data[0] >> 5) & 0xff);
				data[0] = (byte)((data[0] << 3) & 0xff);
				data[0] = (byte)((data[0] | carry3) & 0xff);
				return;
			}

			// The highest index this band touches is 13, which a clamped length of at least 16
			// keeps inside the array.
			if (length < 32)
			{
				// Rotates data[11] right by 2. Correct undoes this last, because it comes first
				// here.
				byte carry4 = (byte)((data[11] >> 2) & 0xff);
				data[11] = (byte)((data[11] << 6) & 0xff);
				data[11] = (byte)((data[11] | carry4) & 0xff);
				byte firstBit9 = (byte)((data[3] >> 3) & 1);
				byte secondBit9 = (byte)((data[3] >> 3) & 1);
				if (firstBit9 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				if (secondBit9 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				// Exchanges bits 4 and 7 of data[1] before the byte is rotated further down.
				// Correct rotates it back before repeating this exchange.
				byte firstBit10 = (byte)((data[1] >> 4) & 1);
				byte secondBit10 = (byte)((data[1] >> 7) & 1);
				if (firstBit10 > 0)
					data[1] = (byte)(data[1] | 128);
				else
					data[1] &= unchecked((byte)-129);
				if (secondBit10 > 0)
					data[1] = (byte)(data[1] | 16);
				else
					data[1] &= unchecked((byte)-17);
				// The pairs 9/4 and 5/7 share no index, so either exchange can come first.
				byte swap3 = data[9];
				data[9] = data[4];
				data[4] = swap3;
				byte swap4 = data[5];
				data[5] = data[7];
				data[7] = swap4;
				// Rotates data[1] left by 2 and data[3] right by 2. Correct turns each one the
				// other way.
				byte carry5 = (byte)((data[1] >> 6) & 0xff);
				data[1] = (byte)((data[1] << 2) & 0xff);
				data[1] = (byte)((data[1] | carry5) & 0xff);
				byte carry6 = (byte)((data[3] >> 2) & 0xff);
				data[3] = (byte)((data[3] << 6) & 0xff);
				data[3] = (byte)((data[3] | carry6) & 0xff);
				data[13] = (byte)(data[13] ^ 181);
				return;
			}
			// Rotates data[1] right by 3, so 0x81 becomes 0x30. This is the first step, so Correct
			// undoes it last.
			byte carry7 = (byte)((data[1] >> 3) & 0xff);
			data[1] = (byte)((data[1] << 5) & 0xff);
			data[1] = (byte)((data[1] | carry7) & 0xff);
			// This and the two later exchanges through index 27 leave data[0] holding the old
			// data[21], data[21] the old data[27], data[27] the old data[2] and data[2] the old
			// data[0]. The rotation of data[2] further down therefore acts on the original byte 0.
			byte swap5 = data[21];
			data[21] = data[27];
			data[27] = swap5;
			byte swap6 = data[0];
			data[0] = data[27];
			data[27] = swap6;
			data[14] = (byte)(data[14] ^ 40);
			// Exchanges bits 4 and 3 of data[13].
			byte firstBit11 = (byte)((data[13] >> 4) & 1);
			byte secondBit11 = (byte)((data[13] >> 3) & 1);
			if (firstBit11 > 0)
				data[13] = (byte)(data[13] | 8);
			else
				data[13] &= unchecked((byte)-9);
			if (secondBit11 > 0)
				data[13] = (byte)(data[13] | 16);
			else
				data[13] &= unchecked((byte)-17);
			byte swap7 = data[27];
			data[27] = data[2];
			data[2] = swap7;
			// Exchanges bits 3 and 6 of data[19]. The next exchange then moves that byte to index
			// 25, so Correct moves it back to 19 before repeating the bit exchange.
			byte firstBit12 = (byte)((data[19] >> 3) & 1);
			byte secondBit12 = (byte)((data[19] >> 6) & 1);
			if (firstBit12 > 0)
				data[19] = (byte)(data[19] | 64);
			else
				data[19] &= unchecked((byte)-65);
			if (secondBit12 > 0)
				data[19] = (byte)(data[19] | 8);
			else
				data[19] &= unchecked((byte)-9);
			byte swap8 = data[25];
			data[25] = data[19];
			data[19] = swap8;
			// Rotates data[2] left by 1, data[20] right by 1 and data[8] right by 3. Correct turns
			// each the other way.
			byte carry8 = (byte)((data[2] >> 7) & 0xff);
			data[2] = (byte)((data[2] << 1) & 0xff);
			data[2] = (byte)((data[2] | carry8) & 0xff);
			byte carry9 = (byte)((data[20] >> 1) & 0xff);
			data[20] = (byte)((data[20] << 7) & 0xff);
			data[20] = (byte)((data[20] | carry9) & 0xff);
			byte carry10 = (byte)((data[8] >> 3) & 0xff);
			data[8] = (byte)((data[8] << 5) & 0xff);
			data[8] = (byte)((data[8] | carry10) & 0xff);
			// Flips only the top bit of data[5].
			data[5] = (byte)(data[5] ^ 128);
		}

		/// <summary>
		/// Uses the same clamping and band thresholds as Twist, then undoes that band's steps from
		/// last to first. Rotations turn the other way, while exchanges and XORs repeat unchanged.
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
				// Starts with Twist's last step, the bit 6/2 exchange on data[3], and only then
				// rotates data[3] left by 1 to undo the right rotation.
				byte firstBit1 = (byte)((data[3] >> 6) & 1);
				byte secondBit1 = (byte)((data[3] >> 2) & 1);
				if (firstBit1 > 0)
					data[3] = (byte)(data[3] | 4);
				else
					data[3] &= unchecked((byte)-5);
				if (secondBit1 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				byte carry1 = (byte)((data[3] >> 7) & 0xff);
				data[3] = (byte)((data[3] << 1) & 0xff);
				data[3] = (byte)((data[3] | carry1) & 0xff);
				byte swap1 = data[0];
				data[0] = data[1];
				data[1] = swap1;
				byte swap2 = data[1];
				data[1] = data[0];
				data[0] = swap2;
				// The bit exchanges on data[0] and data[1] come last here because Twist did them
				// first.
				byte firstBit2 = (byte)((data[0] >> 7) & 1);
				byte secondBit2 = (byte)((data[0] >> 2) & 1);
				if (firstBit2 > 0)
					data[0] = (byte)(data[0] | 4);
				else
					data[0] &= unchecked((byte)-5);
				if (secondBit2 > 0)
					data[0] = (byte)(data[0] | 128);
				else
					data[0] &= unchecked((byte)-129);
				byte firstBit3 = (byte)((data[1] >> 7) & 1);
				byte secondBit3 = (byte)((data[1] >> 2) & 1);
				if (firstBit3 > 0)
					data[1] = (byte)(data[1] | 4);
				else
					data[1] &= unchecked((byte)-5);
				if (secondBit3 > 0)
					data[1] = (byte)(data[1] | 128);
				else
					data[1] &= unchecked((byte)-129);
				return;
			}
			if (length < 16)
			{
				// Right shift 3 with left shift 5 rotates data[0] left by 5, which is a right
				// rotation by 3. This cancels Twist's final left rotation by 3.
				byte carry2 = (byte)((data[0] >> 3) & 0xff);
				data[0] = (byte)((data[0] << 5) & 0xff);
				data[0] = (byte)((data[0] | carry2) & 0xff);
				data[4] = (byte)(data[4] ^ 189);
				data[6] = (byte)(data[6] ^ 192);
				byte firstBit4 = (byte)((data[3] >> 7) & 1);
				byte secondBit4 = (byte)((data[3] >> 3) & 1);
				if (firstBit4 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				if (secondBit4 > 0)
					data[3] = (byte)(data[3] | 128);
				else
					data[3] &= unchecked((byte)-129);
				// Rotates data[7] right by 1 to undo Twist's left rotation, before the bit 6/2
				// exchange further down, which Twist did before rotating.
				byte carry3 = (byte)((data[7] >> 1) & 0xff);
				data[7] = (byte)((data[7] << 7) & 0xff);
				data[7] = (byte)((data[7] | carry3) & 0xff);
				byte firstBit5 = (byte)((data[2] >> 4) & 1);
				byte secondBit5 = (byte)((data[2] >> 5) & 1);
				if (firstBit5 > 0)
					data[2] = (byte)(data[2] | 32);
				else
					data[2] &= unchecked((byte)-33);
				if (secondBit5 > 0)
					data[2] = (byte)(data[2] | 16);
				else
					data[2] &= unchecked((byte)-17);
				byte firstBit6 = (byte)((data[7] >> 6) & 1);
				byte secondBit6 = (byte)((data[7] >> 2) & 1);
				if (firstBit6 > 0)
					data[7] = (byte)(data[7] | 4);
				else
					data[7] &= unchecked((byte)-5);
				if (secondBit6 > 0)
					data[7] = (byte)(data[7] | 64);
				else
					data[7] &= unchecked((byte)-65);
				data[5] = (byte)(data[5] ^ 248);
				byte firstBit7 = (byte)((data[5] >> 7) & 1);
				byte secondBit7 = (byte)((data[5] >> 7) & 1);
				if (firstBit7 > 0)
					data[5] = (byte)(data[5] | 128);
				else
					data[5] &= unchecked((byte)-129);
				if (secondBit7 > 0)
					data[5] = (byte)(data[5] | 128);
				else
					data[5] &= unchecked((byte)-129);
				byte firstBit8 = (byte)((data[4] >> 4) & 1);
				byte secondBit8 = (byte)((data[4] >> 4) & 1);
				if (firstBit8 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				if (secondBit8 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				return;
			}

			if (length < 32)
			{
				// Twist XORs data[13] last in this band, so Correct does it first.
				data[13] = (byte)(data[13] ^ 181);
				// Rotates data[3] left by 2 and data[1] right by 2, cancelling Twist's opposite
				// rotations.
				byte carry4 = (byte)((data[3] >> 6) & 0xff);
				data[3] = (byte)((data[3] << 2) & 0xff);
				data[3] = (byte)((data[3] | carry4) & 0xff);
				byte carry5 = (byte)((data[1] >> 2) & 0xff);
				data[1] = (byte)((data[1] << 6) & 0xff);
				data[1] = (byte)((data[1] | carry5) & 0xff);
				byte swap3 = data[5];
				data[5] = data[7];
				data[7] = swap3;
				byte swap4 = data[9];
				data[9] = data[4];
				data[4] = swap4;
				// Repeats the bit 4/7 exchange on data[1] only after the rotation has been undone,
				// so it hits the same bit positions Twist changed.
				byte firstBit9 = (byte)((data[1] >> 4) & 1);
				byte secondBit9 = (byte)((data[1] >> 7) & 1);
				if (firstBit9 > 0)
					data[1] = (byte)(data[1] | 128);
				else
					data[1] &= unchecked((byte)-129);
				if (secondBit9 > 0)
					data[1] = (byte)(data[1] | 16);
				else
					data[1] &= unchecked((byte)-17);
				byte firstBit10 = (byte)((data[3] >> 3) & 1);
				byte secondBit10 = (byte)((data[3] >> 3) & 1);
				if (firstBit10 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				if (secondBit10 > 0)
					data[3] = (byte)(data[3] | 8);
				else
					data[3] &= unchecked((byte)-9);
				// Rotates data[11] left by 2, undoing Twist's first step in this band.
				byte carry6 = (byte)((data[11] >> 6) & 0xff);
				data[11] = (byte)((data[11] << 2) & 0xff);
				data[11] = (byte)((data[11] | carry6) & 0xff);
				return;
			}

			// Flips the top bit of data[5] back first, since Twist flipped it last.
			data[5] = (byte)(data[5] ^ 128);
			// Rotates data[8] left by 3, data[20] left by 1 and data[2] right by 1, each the
			// reverse of Twist's rotation.
			byte carry7 = (byte)((data[8] >> 5) & 0xff);
			data[8] = (byte)((data[8] << 3) & 0xff);
			data[8] = (byte)((data[8] | carry7) & 0xff);
			byte carry8 = (byte)((data[20] >> 7) & 0xff);
			data[20] = (byte)((data[20] << 1) & 0xff);
			data[20] = (byte)((data[20] | carry8) & 0xff);
			byte carry9 = (byte)((data[2] >> 1) & 0xff);
			data[2] = (byte)((data[2] << 7) & 0xff);
			data[2] = (byte)((data[2] | carry9) & 0xff);
			// Puts the byte Twist moved to index 25 back at 19 before the bit exchange, so the
			// exchange acts on the same byte it changed in Twist.
			byte swap5 = data[25];
			data[25] = data[19];
			data[19] = swap5;
			byte firstBit11 = (byte)((data[19] >> 3) & 1);
			byte secondBit11 = (byte)((data[19] >> 6) & 1);
			if (firstBit11 > 0)
				data[19] = (byte)(data[19] | 64);
			else
				data[19] &= unchecked((byte)-65);
			if (secondBit11 > 0)
				data[19] = (byte)(data[19] | 8);
			else
				data[19] &= unchecked((byte)-9);
			// Undoes the chain through index 27 in reverse, 27/2 then 0/27 then 21/27, which
			// returns data[0], data[2], data[21] and data[27] to where they started.
			byte swap6 = data[27];
			data[27] = data[2];
			data[2] = swap6;
			byte firstBit12 = (byte)((data[13] >> 4) & 1);
			byte secondBit12 = (byte)((data[13] >> 3) & 1);
			if (firstBit12 > 0)
				data[13] = (byte)(data[13] | 8);
			else
				data[13] &= unchecked((byte)-9);
			if (secondBit12 > 0)
				data[13] = (byte)(data[13] | 16);
			else
				data[13] &= unchecked((byte)-17);
			data[14] = (byte)(data[14] ^ 40);
			byte swap7 = data[0];
			data[0] = data[27];
			data[27] = swap7;
			byte swap8 = data[21];
			data[21] = data[27];
			data[27] = swap8;
			// Rotates data[1] left by 3, undoing Twist's first step in this band.
			byte carry10 = (byte)((data[1] >> 5) & 0xff);
			data[1] = (byte)((data[1] << 3) & 0xff);
			data[1] = (byte)((data[1] | carry10) & 0xff);
		}
	}
}
