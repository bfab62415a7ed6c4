/*
 * Scrambles the leading bytes of a packet buffer in place with Twist and restores them with
 * Correct. Each method picks its steps by the band of the clamped length: under 4 does nothing,
 * then 4–7, 8–15, 16–31, and 32 or more. The steps are byte exchanges, bit-pair exchanges,
 * rotations and XORs. Correct runs each band's steps from last to first, turns each rotation the
 * other way, and repeats exchanges and XORs because each undoes itself. Every band only touches
 * indices below its lower bound, so both calls must use the same length to reach the same band.
 */
using System;

namespace DorbeRia
{
	/// <summary>
	/// Declares no fields, so both methods act only on the array they are given.
	/// </summary>
	public class PacketTwister_95800354_111 : PacketTwister
	{
		public PacketTwister_95800354_111()
		{
		}

		/// <summary>
		/// Changes data in place. A null array throws at data.Length, and a length of zero or less
		/// takes the first early return.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}

			length = Math.Min(data.Length, length);
			if (length < 8)
			{
				byte firstBit1 = (byte)((data[1] >> 5) & 1);
				byte secondBit1 = (byte)((data[1] >> 5) & 1);
				if (firstBit1 > 0)
					data[1] = (byte)(data[1] | 32);
				else
					data[1] &= unchecked((byte)-33);
				if (secondBit1 > 0)
					data[1] = (byte)(data[1] | 32);
				else
					data[1] &= unchecked((byte)-33);
				// In this band, byte exchanges and bit exchanges take turns, so each bit exchange
				// acts on whichever original byte sits at that index at that moment. At the end,
				// data[0] holds the old data[2], data[1] the old data[3], data[2] the old data[1]
				// and data[3] the old data[0], with their bit exchanges applied.
				byte swap1 = data[3];
				data[3] = data[0];
				data[0] = swap1;
				byte swap2 = data[0];
				data[0] = data[1];
				data[1] = swap2;
				// Exchanges bits 1 and 2 of the byte still at index 2. Each mask clears one bit:
				// unchecked((byte)-5) is 0xFB and unchecked((byte)-3) is 0xFD.
				byte firstBit2 = (byte)((data[2] >> 1) & 1);
				byte secondBit2 = (byte)((data[2] >> 2) & 1);
				if (firstBit2 > 0)
					data[2] = (byte)(data[2] | 4);
				else
					data[2] &= unchecked((byte)-5);
				if (secondBit2 > 0)
					data[2] = (byte)(data[2] | 2);
				else
					data[2] &= unchecked((byte)-3);
				byte swap3 = data[1];
				data[1] = data[1];
				data[1] = swap3;
				// After the 3/0 and 0/1 exchanges, data[0] holds the original data[1], so this bit
				// 2/5 exchange changes that byte.
				byte firstBit3 = (byte)((data[0] >> 2) & 1);
				byte secondBit3 = (byte)((data[0] >> 5) & 1);
				if (firstBit3 > 0)
					data[0] = (byte)(data[0] | 32);
				else
					data[0] &= unchecked((byte)-33);
				if (secondBit3 > 0)
					data[0] = (byte)(data[0] | 4);
				else
					data[0] &= unchecked((byte)-5);
				byte swap4 = data[1];
				data[1] = data[0];
				data[0] = swap4;
				// data[3] now holds the original data[0]. It gets a bit 6/7 exchange here and a
				// bit 6/1 exchange at the end. The two share bit 6, so Correct must undo them in
				// the opposite order.
				byte firstBit4 = (byte)((data[3] >> 6) & 1);
				byte secondBit4 = (byte)((data[3] >> 7) & 1);
				if (firstBit4 > 0)
					data[3] = (byte)(data[3] | 128);
				else
					data[3] &= unchecked((byte)-129);
				if (secondBit4 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				byte swap5 = data[0];
				data[0] = data[2];
				data[2] = swap5;
				byte swap6 = data[1];
				data[1] = data[2];
				data[2] = swap6;
				byte firstBit5 = (byte)((data[3] >> 6) & 1);
				byte secondBit5 = (byte)((data[3] >> 1) & 1);
				if (firstBit5 > 0)
					data[3] = (byte)(data[3] | 2);
				else
					data[3] &= unchecked((byte)-3);
				if (secondBit5 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				return;
			}

			if (length < 16)
			{
				// Rotates data[2] left by 1, so 0x81 becomes 0x03.
				byte carry1 = (byte)((data[2] >> 7) & 0xff);
				data[2] = (byte)((data[2] << 1) & 0xff);
				data[2] = (byte)((data[2] | carry1) & 0xff);
				// A rotation by 4 exchanges the two nibbles, so 0x1F becomes 0xF1. The same
				// operation undoes itself, and Correct repeats it.
				byte carry2 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | carry2) & 0xff);
				data[1] = (byte)(data[1] ^ 12);
				byte firstBit6 = (byte)((data[5] >> 3) & 1);
				byte secondBit6 = (byte)((data[5] >> 2) & 1);
				if (firstBit6 > 0)
					data[5] = (byte)(data[5] | 4);
				else
					data[5] &= unchecked((byte)-5);
				if (secondBit6 > 0)
					data[5] = (byte)(data[5] | 8);
				else
					data[5] &= unchecked((byte)-9);
				byte swap7 = data[7];
				data[7] = data[6];
				data[6] = swap7;
				byte firstBit7 = (byte)((data[4] >> 2) & 1);
				byte secondBit7 = (byte)((data[4] >> 4) & 1);
				if (firstBit7 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				if (secondBit7 > 0)
					data[4] = (byte)(data[4] | 4);
				else
					data[4] &= unchecked((byte)-5);
				// data[2] is XORed after its rotation and before it moves to index 5. Correct
				// moves it back first, then XORs it, and rotates it right last.
				data[2] = (byte)(data[2] ^ 34);
				byte swap8 = data[3];
				data[3] = data[7];
				data[7] = swap8;
				// Rotates data[5] right by 2. The exchange with index 2 further down then carries
				// the rotated byte to index 2.
				byte carry3 = (byte)((data[5] >> 2) & 0xff);
				data[5] = (byte)((data[5] << 6) & 0xff);
				data[5] = (byte)((data[5] | carry3) & 0xff);
				byte swap9 = data[7];
				data[7] = data[0];
				data[0] = swap9;
				byte swap10 = data[5];
				data[5] = data[2];
				data[2] = swap10;
				// After the 3/7 and 7/0 exchanges, data[0] holds the byte that started at index 3.
				// This right rotation by 2 is the step Correct undoes first.
				byte carry4 = (byte)((data[0] >> 2) & 0xff);
				data[0] = (byte)((data[0] << 6) & 0xff);
				data[0] = (byte)((data[0] | carry4) & 0xff);
				return;
			}

			if (length < 32)
			{
				// Exchanges the nibbles of data[1]. Correct repeats this as its last step.
				byte carry5 = (byte)((data[1] >> 4) & 0xff);
				data[1] = (byte)((data[1] << 4) & 0xff);
				data[1] = (byte)((data[1] | carry5) & 0xff);
				// After this exchange and the 9/2 exchange, data[2] holds the old data[9], data[9]
				// the old data[15] and data[15] the old data[2]. The closing rotation therefore
				// acts on the byte from index 9.
				byte swap11 = data[15];
				data[15] = data[2];
				data[2] = swap11;
				data[6] = (byte)(data[6] ^ 55);
				byte swap12 = data[12];
				data[12] = data[3];
				data[3] = swap12;
				byte swap13 = data[9];
				data[9] = data[2];
				data[2] = swap13;
				// Rotates data[2] right by 3. Correct rotates it left by 3 before it undoes the
				// exchanges.
				byte carry6 = (byte)((data[2] >> 3) & 0xff);
				data[2] = (byte)((data[2] << 5) & 0xff);
				data[2] = (byte)((data[2] | carry6) & 0xff);
				return;
			}

			// Each step in this band touches its own bytes (19, 26, 4 and 12, 22, 5, 25), so no
			// step reads another's output. Correct still runs them in reverse.
			data[19] = (byte)(data[19] ^ 33);
			byte carry7 = (byte)((data[26] >> 2) & 0xff);
			data[26] = (byte)((data[26] << 6) & 0xff);
			data[26] = (byte)((data[26] | carry7) & 0xff);
			byte swap14 = data[12];
			data[12] = data[4];
			data[4] = swap14;
			// Exchanges bits 6 and 5 of data[22].
			byte firstBit8 = (byte)((data[22] >> 6) & 1);
			byte secondBit8 = (byte)((data[22] >> 5) & 1);
			if (firstBit8 > 0)
				data[22] = (byte)(data[22] | 32);
			else
				data[22] &= unchecked((byte)-33);
			if (secondBit8 > 0)
				data[22] = (byte)(data[22] | 64);
			else
				data[22] &= unchecked((byte)-65);
			data[5] = (byte)(data[5] ^ 66);
			data[25] = (byte)(data[25] ^ 125);
		}

		/// <summary>
		/// Reverses Twist for the same length band. It must be given the same length, and
		/// clamps it to data.Length as Twist does.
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
				// Begins with Twist's last step, the bit 6/1 exchange on data[3], and then undoes
				// the 1/2 and 0/2 byte exchanges before the bit 6/7 exchange.
				byte firstBit1 = (byte)((data[3] >> 6) & 1);
				byte secondBit1 = (byte)((data[3] >> 1) & 1);
				if (firstBit1 > 0)
					data[3] = (byte)(data[3] | 2);
				else
					data[3] &= unchecked((byte)-3);
				if (secondBit1 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				byte swap1 = data[1];
				data[1] = data[2];
				data[2] = swap1;
				byte swap2 = data[0];
				data[0] = data[2];
				data[2] = swap2;
				byte firstBit2 = (byte)((data[3] >> 6) & 1);
				byte secondBit2 = (byte)((data[3] >> 7) & 1);
				if (firstBit2 > 0)
					data[3] = (byte)(data[3] | 128);
				else
					data[3] &= unchecked((byte)-129);
				if (secondBit2 > 0)
					data[3] = (byte)(data[3] | 64);
				else
					data[3] &= unchecked((byte)-65);
				byte swap3 = data[1];
				data[1] = data[0];
				data[0] = swap3;
				// At this point data[0] again holds the original data[1], as it did when Twist
				// exchanged these bits. Repeating the exchange restores that byte.
				byte firstBit3 = (byte)((data[0] >> 2) & 1);
				byte secondBit3 = (byte)((data[0] >> 5) & 1);
				if (firstBit3 > 0)
					data[0] = (byte)(data[0] | 32);
				else
					data[0] &= unchecked((byte)-33);
				if (secondBit3 > 0)
					data[0] = (byte)(data[0] | 4);
				else
					data[0] &= unchecked((byte)-5);
				byte swap4 = data[1];
				data[1] = data[1];
				data[1] = swap4;
				byte firstBit4 = (byte)((data[2] >> 1) & 1);
				byte secondBit4 = (byte)((data[2] >> 2) & 1);
				if (firstBit4 > 0)
					data[2] = (byte)(data[2] | 4);
				else
					data[2] &= unchecked((byte)-5);
				if (secondBit4 > 0)
					data[2] = (byte)(data[2] | 2);
				else
					data[2] &= unchecked((byte)-3);
				// Undoing the 0/1 exchange and then the 3/0 exchange puts every byte back at its
				// starting index.
				byte swap5 = data[0];
				data[0] = data[1];
				data[1] = swap5;
				byte swap6 = data[3];
				data[3] = data[0];
				data[0] = swap6;
				byte firstBit5 = (byte)((data[1] >> 5) & 1);
				byte secondBit5 = (byte)((data[1] >> 5) & 1);
				if (firstBit5 > 0)
					data[1] = (byte)(data[1] | 32);
				else
					data[1] &= unchecked((byte)-33);
				if (secondBit5 > 0)
					data[1] = (byte)(data[1] | 32);
				else
					data[1] &= unchecked((byte)-33);
				return;
			}
			if (length < 16)
			{
				// Rotates data[0] left by 2, cancelling Twist's last step, which was a right
				// rotation by 2.
				byte carry1 = (byte)((data[0] >> 6) & 0xff);
				data[0] = (byte)((data[0] << 2) & 0xff);
				data[0] = (byte)((data[0] | carry1) & 0xff);
				byte swap7 = data[5];
				data[5] = data[2];
				data[2] = swap7;
				byte swap8 = data[7];
				data[7] = data[0];
				data[0] = swap8;
				// Rotates data[5] left by 2 once the byte has moved back from index 2, undoing
				// Twist's right rotation.
				byte carry2 = (byte)((data[5] >> 6) & 0xff);
				data[5] = (byte)((data[5] << 2) & 0xff);
				data[5] = (byte)((data[5] | carry2) & 0xff);
				byte swap9 = data[3];
				data[3] = data[7];
				data[7] = swap9;
				data[2] = (byte)(data[2] ^ 34);
				byte firstBit6 = (byte)((data[4] >> 2) & 1);
				byte secondBit6 = (byte)((data[4] >> 4) & 1);
				if (firstBit6 > 0)
					data[4] = (byte)(data[4] | 16);
				else
					data[4] &= unchecked((byte)-17);
				if (secondBit6 > 0)
					data[4] = (byte)(data[4] | 4);
				else
					data[4] &= unchecked((byte)-5);
				byte swap10 = data[7];
				data[7] = data[6];
				data[6] = swap10;
				byte firstBit7 = (byte)((data[5] >> 3) & 1);
				byte secondBit7 = (byte)((data[5] >> 2) & 1);
				if (firstBit7 > 0)
					data[5] = (byte)(data[5] | 4);
				else
					data[5] &= unchecked((byte)-5);
				if (secondBit7 > 0)
					data[5] = (byte)(data[5] | 8);
				else
					data[5] &= unchecked((byte)-9);
				data[1] = (byte)(data[1] ^ 12);
				byte carry3 = (byte)((data[0] >> 4) & 0xff);
				data[0] = (byte)((data[0] << 4) & 0xff);
				data[0] = (byte)((data[0] | carry3) & 0xff);
				// Right shift 1 with left shift 7 rotates data[2] right by 1, which undoes Twist's
				// first step, the left rotation.
				byte carry4 = (byte)((data[2] >> 1) & 0xff);
				data[2] = (byte)((data[2] << 7) & 0xff);
				data[2] = (byte)((data[2] | carry4) & 0xff);
				return;
			}

			if (length < 32)
			{
				// Left shift 3 with right shift 5 rotates data[2] left by 3, cancelling Twist's
				// final rotation while the byte from index 9 still sits at index 2.
				byte carry5 = (byte)((data[2] >> 5) & 0xff);
				data[2] = (byte)((data[2] << 3) & 0xff);
				data[2] = (byte)((data[2] | carry5) & 0xff);
				// Undoes the exchanges in reverse order, 9/2 then 12/3 then 15/2, which returns
				// indices 2, 3, 9, 12 and 15 to their original bytes.
				byte swap11 = data[9];
				data[9] = data[2];
				data[2] = swap11;
				byte swap12 = data[12];
				data[12] = data[3];
				data[3] = swap12;
				data[6] = (byte)(data[6] ^ 55);
				byte swap13 = data[15];
				data[15] = data[2];
				data[2] = swap13;
				// Repeats the nibble exchange of data[1], which undoes itself.
				byte carry6 = (byte)((data[1] >> 4) & 0xff);
				data[1] = (byte)((data[1] << 4) & 0xff);
				data[1] = (byte)((data[1] | carry6) & 0xff);
				return;
			}
			data[25] = (byte)(data[25] ^ 125);
			data[5] = (byte)(data[5] ^ 66);
			byte firstBit8 = (byte)((data[22] >> 6) & 1);
			byte secondBit8 = (byte)((data[22] >> 5) & 1);
			if (firstBit8 > 0)
				data[22] = (byte)(data[22] | 32);
			else
				data[22] &= unchecked((byte)-33);
			if (secondBit8 > 0)
				data[22] = (byte)(data[22] | 64);
			else
				data[22] &= unchecked((byte)-65);
			byte swap14 = data[12];
			data[12] = data[4];
			data[4] = swap14;
			// Rotates data[26] left by 2. Twist turned 0x81 into 0x60, and this turns 0x60 back
			// into 0x81.
			byte carry7 = (byte)((data[26] >> 6) & 0xff);
			data[26] = (byte)((data[26] << 2) & 0xff);
			data[26] = (byte)((data[26] | carry7) & 0xff);
			data[19] = (byte)(data[19] ^ 33);
		}
	}
}
