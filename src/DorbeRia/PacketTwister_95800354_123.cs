using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_123 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// Clamping to the array size keeps every index used below inside data; the length
			// thresholds then pick a branch.
			length = Math.Min(data.Length, length);
			// Packets under 4 bytes are left unchanged, because even the smallest branch touches
			// indices 0 to 3.
			if (length < 4)
				return;

			length = Math.Min(data.Length, length);
			// Lengths 4 to 7 only use indices 0 to 3, so any packet that reaches this branch has
			// them.
			if (length < 8)
			{
				//RotateBitsL
				byte r0 = (byte)((data[3] >> 1) & (255));
				data[3] = (byte)((data[3] << 7) & (255));
				data[3] = (byte)((data[3] | r0) & (255));

				//Swap i with j
				byte i1 = data[0];
				data[0] = data[1];
				data[1] = i1;

				//Set k at j by destructing i
				byte b0 = (byte)((data[3] >> 6) & 1);
				byte b1 = (byte)((data[3] >> 2) & 1);

				if (b0 > 0)
					data[3] |= (1 << 2);
				else
					data[3] &= unchecked((byte)~(1 << 2));

				if (b1 > 0)
					data[3] |= (1 << 6);
				else
					data[3] &= unchecked((byte)~(1 << 6));

				//Swap i with j
				byte i2 = data[2];
				data[2] = data[3];
				data[3] = i2;

				//RotateBitsR
				byte r1 = (byte)((data[0] >> 6) & (255));
				data[0] = (byte)((data[0] << 2) & (255));
				data[0] = (byte)((data[0] | r1) & (255));

				//Swap i with j
				byte i4 = data[3];
				data[3] = data[1];
				data[1] = i4;

				//Set k at i by destructing j
				byte b2 = (byte)((data[1] >> 2) & 1);
				byte b3 = (byte)((data[1] >> 1) & 1);

				if (b2 > 0)
					data[1] |= (1 << 1);
				else
					data[1] &= unchecked((byte)~(1 << 1));

				if (b3 > 0)
					data[1] |= (1 << 2);
				else
					data[1] &= unchecked((byte)~(1 << 2));

				//RotateBitsR
				byte r2 = (byte)((data[2] >> 4) & (255));
				data[2] = (byte)((data[2] << 4) & (255));
				data[2] = (byte)((data[2] | r2) & (255));

				//Swap i with j
				byte i5 = data[2];
				data[2] = data[3];
				data[3] = i5;

				//RotateBitsL
				byte r3 = (byte)((data[3] >> 7) & (255));
				data[3] = (byte)((data[3] << 1) & (255));
				data[3] = (byte)((data[3] | r3) & (255));

				//Set k at j by destructing i
				byte b4 = (byte)((data[3] >> 4) & 1);
				byte b5 = (byte)((data[3] >> 4) & 1);

				if (b4 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));

				if (b5 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));

				//Xor obfuscate
				data[3] ^= 227;

				return;
			}

			// Lengths 8 to 15 reach indices up to 7.
			if (length < 16)
			{
				//Xor obfuscate
				data[2] ^= 4;
				data[0] ^= 24;

				//Swap i with j
				byte i0 = data[5];
				data[5] = data[3];
				data[3] = i0;

				//Set k at j by destructing i
				byte b0 = (byte)((data[3] >> 5) & 1);
				byte b1 = (byte)((data[3] >> 5) & 1);

				if (b0 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				if (b1 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				//Swap i with j
				byte i1 = data[3];
				data[3] = data[1];
				data[1] = i1;

				//Set k at i by destructing j
				byte b2 = (byte)((data[0] >> 3) & 1);
				byte b3 = (byte)((data[0] >> 3) & 1);

				if (b2 > 0)
					data[0] |= (1 << 3);
				else
					data[0] &= unchecked((byte)~(1 << 3));

				if (b3 > 0)
					data[0] |= (1 << 3);
				else
					data[0] &= unchecked((byte)~(1 << 3));

				//RotateBitsR
				byte r0 = (byte)((data[2] >> 6) & (255));
				data[2] = (byte)((data[2] << 2) & (255));
				data[2] = (byte)((data[2] | r0) & (255));

				//RotateBitsR
				byte r1 = (byte)((data[4] >> 4) & (255));
				data[4] = (byte)((data[4] << 4) & (255));
				data[4] = (byte)((data[4] | r1) & (255));

				//Swap i with j
				byte i2 = data[1];
				data[1] = data[6];
				data[6] = i2;

				//RotateBitsL
				byte r2 = (byte)((data[7] >> 2) & (255));
				data[7] = (byte)((data[7] << 6) & (255));
				data[7] = (byte)((data[7] | r2) & (255));

				return;
			}

			// Lengths 16 to 31 reach indices up to 15.
			if (length < 32)
			{
				//RotateBitsL
				byte r0 = (byte)((data[15] >> 2) & (255));
				data[15] = (byte)((data[15] << 6) & (255));
				data[15] = (byte)((data[15] | r0) & (255));

				//Swap i with j
				byte i1 = data[11];
				data[11] = data[12];
				data[12] = i1;

				//Xor obfuscate
				data[15] ^= 105;

				//Xor obfuscate
				data[14] ^= 254;

				//Xor obfuscate
				data[4] ^= 126;

				//RotateBitsL
				byte r1 = (byte)((data[14] >> 3) & (255));
				data[14] = (byte)((data[14] << 5) & (255));
				data[14] = (byte)((data[14] | r1) & (255));

				//Swap i with j
				byte i2 = data[0];
				data[0] = data[0];
				data[0] = i2;

				//RotateBitsR
				byte r2 = (byte)((data[8] >> 2) & (255));
				data[8] = (byte)((data[8] << 6) & (255));
				data[8] = (byte)((data[8] | r2) & (255));

				return;
			}

			//RotateBitsL
			byte r = (byte)((data[7] >> 3) & (255));
			data[7] = (byte)((data[7] << 5) & (255));
			data[7] = (byte)((data[7] | r) & (255));

			//Xor obfuscate
			data[11] ^= 58;

			//RotateBitsL
			byte r4 = (byte)((data[1] >> 6) & (255));
			data[1] = (byte)((data[1] << 2) & (255));
			data[1] = (byte)((data[1] | r4) & (255));
		}

		/// <summary>
		/// Correct uses the same length thresholds as Twist. A packet must arrive with the same
		/// length it was twisted with, or a different branch runs and the bytes do not come back.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
				return;

			if (length < 8)
			{
				//Xor Deobfuscate
				data[3] ^= 227;

				//Set k at i by destructing j
				byte b0 = (byte)((data[3] >> 4) & 1);
				byte b1 = (byte)((data[3] >> 4) & 1);

				if (b0 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));

				if (b1 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));
				
				//RotateBitsL
				byte r0 = (byte)((data[3] >> 1) & (255));
				data[3] = (byte)((data[3] << 7) & (255));
				data[3] = (byte)((data[3] | r0) & (255));

				//Swap i with j
				byte i1 = data[2];
				data[2] = data[3];
				data[3] = i1;

				//RotateBitsL
				byte r1 = (byte)((data[2] >> 4) & (255));
				data[2] = (byte)((data[2] << 4) & (255));
				data[2] = (byte)((data[2] | r1) & (255));

				//Set k at j by destructing i
				byte b2 = (byte)((data[1] >> 2) & 1);
				byte b3 = (byte)((data[1] >> 1) & 1);

				if (b2 > 0)
					data[1] |= (1 << 1);
				else
					data[1] &= unchecked((byte)~(1 << 1));

				if (b3 > 0)
					data[1] |= (1 << 2);
				else
					data[1] &= unchecked((byte)~(1 << 2));

				//Swap i with j
				byte i2 = data[3];
				data[3] = data[1];
				data[1] = i2;

				//RotateBitsL
				byte r2 = (byte)((data[0] >> 2) & (255));
				data[0] = (byte)((data[0] << 6) & (255));
				data[0] = (byte)((data[0] | r2) & (255));

				//Swap i with j
				byte i4 = data[2];
				data[2] = data[3];
				data[3] = i4;

				//Set k at j by destructing i
				byte b4 = (byte)((data[3] >> 6) & 1);
				byte b5 = (byte)((data[3] >> 2) & 1);

				if (b4 > 0)
					data[3] |= (1 << 2);
				else
					data[3] &= unchecked((byte)~(1 << 2));

				if (b5 > 0)
					data[3] |= (1 << 6);
				else
					data[3] &= unchecked((byte)~(1 << 6));

				//Swap i with j
				byte i5 = data[0];
				data[0] = data[1];
				data[1] = i5;

				//RotateBitsR
				byte r3 = (byte)((data[3] >> 7) & (255));
				data[3] = (byte)((data[3] << 1) & (255));
				data[3] = (byte)((data[3] | r3) & (255));

				return;
			}

			// The mirrored steps end with the two XORs, since those were the first steps in Twist.
			if (length < 16)
			{
				//RotateBitsR
				byte r0 = (byte)((data[7] >> 6) & (255));
				data[7] = (byte)((data[7] << 2) & (255));
				data[7] = (byte)((data[7] | r0) & (255));

				//Swap i with j
				byte i1 = data[1];
				data[1] = data[6];
				data[6] = i1;

				//RotateBitsR
				byte r1 = (byte)((data[4] >> 4) & (255));
				data[4] = (byte)((data[4] << 4) & (255));
				data[4] = (byte)((data[4] | r1) & (255));

				//RotateBitsL
				byte r2 = (byte)((data[2] >> 2) & (255));
				data[2] = (byte)((data[2] << 6) & (255));
				data[2] = (byte)((data[2] | r2) & (255));

				//Set k at i by destructing j
				byte b0 = (byte)((data[0] >> 3) & 1);
				byte b1 = (byte)((data[0] >> 3) & 1);

				if (b0 > 0)
					data[0] |= (1 << 3);
				else
					data[0] &= unchecked((byte)~(1 << 3));

				if (b1 > 0)
					data[0] |= (1 << 3);
				else
					data[0] &= unchecked((byte)~(1 << 3));

				//Swap i with j
				byte i2 = data[3];
				data[3] = data[1];
				data[1] = i2;

				//Set k at j by destructing i
				byte b2 = (byte)((data[3] >> 5) & 1);
				byte b3 = (byte)((data[3] >> 5) & 1);

				if (b2 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				if (b3 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				//Swap i with j
				byte i4 = data[5];
				data[5] = data[3];
				data[3] = i4;

				//Xor Deobfuscate
				data[0] ^= 24;

				//Xor Deobfuscate
				data[2] ^= 4;

				return;
			}

			if (length < 32)
			{
				//RotateBitsL
				byte r0 = (byte)((data[8] >> 6) & (255));
				data[8] = (byte)((data[8] << 2) & (255));
				data[8] = (byte)((data[8] | r0) & (255));

				//Swap i with j
				byte i1 = data[0];
				data[0] = data[0];
				data[0] = i1;

				//RotateBitsR
				byte r1 = (byte)((data[14] >> 5) & (255));
				data[14] = (byte)((data[14] << 3) & (255));
				data[14] = (byte)((data[14] | r1) & (255));

				//Xor Deobfuscate
				data[4] ^= 126;

				//Xor Deobfuscate
				data[14] ^= 254;

				//Xor Deobfuscate
				data[15] ^= 105;

				//Swap i with j
				byte i2 = data[11];
				data[11] = data[12];
				data[12] = i2;

				//RotateBitsR
				byte r2 = (byte)((data[15] >> 6) & (255));
				data[15] = (byte)((data[15] << 2) & (255));
				data[15] = (byte)((data[15] | r2) & (255));

				return;
			}

			//RotateBitsR
			byte r = (byte)((data[1] >> 2) & (255));
			data[1] = (byte)((data[1] << 6) & (255));
			data[1] = (byte)((data[1] | r) & (255));

			//Xor Deobfuscate
			data[11] ^= 58;

			//RotateBitsR
			byte r4 = (byte)((data[7] >> 5) & (255));
			data[7] = (byte)((data[7] << 3) & (255));
			data[7] = (byte)((data[7] | r4) & (255));
		}
	}
}
