using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_124 : PacketTwister
	{
		public override void Twist(byte[] data, int length)
		{
			// Clamping to the array size keeps every index used below inside data.
			length = Math.Min(data.Length, length);
			if (length < 4)
				return;

			length = Math.Min(data.Length, length);
			// Lengths 4 to 7 only touch indices 0 to 3.
			if (length < 8)
			{
				//RotateBitsL
				byte r0 = (byte)((data[0] >> 6) & (255));
				data[0] = (byte)((data[0] << 2) & (255));
				data[0] = (byte)((data[0] | r0) & (255));

				//Set k at j by destructing i
				byte b0 = (byte)((data[2] >> 6) & 1);
				byte b1 = (byte)((data[2] >> 1) & 1);

				if (b0 > 0)
					data[2] |= (1 << 1);
				else
					data[2] &= unchecked((byte)~(1 << 1));

				if (b1 > 0)
					data[2] |= (1 << 6);
				else
					data[2] &= unchecked((byte)~(1 << 6));

				//Xor obfuscate
				data[3] ^= 220;

				//Set k at j by destructing i
				byte b2 = (byte)((data[0] >> 1) & 1);
				byte b3 = (byte)((data[0] >> 7) & 1);

				if (b2 > 0)
					data[0] |= (1 << 7);
				else
					data[0] &= unchecked((byte)~(1 << 7));

				if (b3 > 0)
					data[0] |= (1 << 1);
				else
					data[0] &= unchecked((byte)~(1 << 1));

				//Set k at j by destructing i
				byte b4 = (byte)((data[3] >> 1) & 1);
				byte b5 = (byte)((data[3] >> 7) & 1);

				if (b4 > 0)
					data[3] |= (1 << 7);
				else
					data[3] &= unchecked((byte)~(1 << 7));

				if (b5 > 0)
					data[3] |= (1 << 1);
				else
					data[3] &= unchecked((byte)~(1 << 1));

				//RotateBitsL
				byte r1 = (byte)((data[1] >> 4) & (255));
				data[1] = (byte)((data[1] << 4) & (255));
				data[1] = (byte)((data[1] | r1) & (255));

				//Swap i with j
				byte i2 = data[2];
				data[2] = data[3];
				data[3] = i2;

				//RotateBitsL
				byte r2 = (byte)((data[2] >> 5) & (255));
				data[2] = (byte)((data[2] << 3) & (255));
				data[2] = (byte)((data[2] | r2) & (255));

				//RotateBitsL
				byte r3 = (byte)((data[1] >> 2) & (255));
				data[1] = (byte)((data[1] << 6) & (255));
				data[1] = (byte)((data[1] | r3) & (255));

				return;
			}

			// Lengths 8 to 15 touch indices 2 to 5 only.
			if (length < 16)
			{
				//Xor obfuscate
				data[3] ^= 234;

				//RotateBitsL
				byte r0 = (byte)((data[4] >> 3) & (255));
				data[4] = (byte)((data[4] << 5) & (255));
				data[4] = (byte)((data[4] | r0) & (255));

				//Set k at j by destructing i
				byte b0 = (byte)((data[2] >> 6) & 1);
				byte b1 = (byte)((data[2] >> 1) & 1);

				if (b0 > 0)
					data[2] |= (1 << 1);
				else
					data[2] &= unchecked((byte)~(1 << 1));

				if (b1 > 0)
					data[2] |= (1 << 6);
				else
					data[2] &= unchecked((byte)~(1 << 6));

				//RotateBitsL
				byte r1 = (byte)((data[5] >> 7) & (255));
				data[5] = (byte)((data[5] << 1) & (255));
				data[5] = (byte)((data[5] | r1) & (255));

				//Set k at i by destructing j
				byte b2 = (byte)((data[3] >> 4) & 1);
				byte b3 = (byte)((data[3] >> 5) & 1);

				if (b2 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				if (b3 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));

				return;
			}

			// Lengths 16 to 31 touch indices up to 14.
			if (length < 32)
			{
				//Swap i with j
				byte i0 = data[11];
				data[11] = data[7];
				data[7] = i0;

				//RotateBitsL
				byte r0 = (byte)((data[6] >> 7) & (255));
				data[6] = (byte)((data[6] << 1) & (255));
				data[6] = (byte)((data[6] | r0) & (255));

				//Xor obfuscate
				data[4] ^= 122;

				//Set k at j by destructing i
				byte b0 = (byte)((data[11] >> 1) & 1);
				byte b1 = (byte)((data[11] >> 2) & 1);

				if (b0 > 0)
					data[11] |= (1 << 2);
				else
					data[11] &= unchecked((byte)~(1 << 2));

				if (b1 > 0)
					data[11] |= (1 << 1);
				else
					data[11] &= unchecked((byte)~(1 << 1));

				//Set k at i by destructing j
				byte b2 = (byte)((data[12] >> 7) & 1);
				byte b3 = (byte)((data[12] >> 6) & 1);

				if (b2 > 0)
					data[12] |= (1 << 6);
				else
					data[12] &= unchecked((byte)~(1 << 6));

				if (b3 > 0)
					data[12] |= (1 << 7);
				else
					data[12] &= unchecked((byte)~(1 << 7));

				//RotateBitsL
				byte r1 = (byte)((data[14] >> 6) & (255));
				data[14] = (byte)((data[14] << 2) & (255));
				data[14] = (byte)((data[14] | r1) & (255));

				//Set k at i by destructing j
				byte b4 = (byte)((data[1] >> 6) & 1);
				byte b5 = (byte)((data[1] >> 4) & 1);

				if (b4 > 0)
					data[1] |= (1 << 4);
				else
					data[1] &= unchecked((byte)~(1 << 4));

				if (b5 > 0)
					data[1] |= (1 << 6);
				else
					data[1] &= unchecked((byte)~(1 << 6));

				//RotateBitsL
				byte r2 = (byte)((data[4] >> 6) & (255));
				data[4] = (byte)((data[4] << 2) & (255));
				data[4] = (byte)((data[4] | r2) & (255));

				return;
			}

			//Set k at i by destructing j
			byte b = (byte)((data[24] >> 7) & 1);
			byte b7 = (byte)((data[24] >> 3) & 1);

			if (b > 0)
				data[24] |= (1 << 3);
			else
				data[24] &= unchecked((byte)~(1 << 3));

			if (b7 > 0)
				data[24] |= (1 << 7);
			else
				data[24] &= unchecked((byte)~(1 << 7));

			//RotateBitsL
			byte r = (byte)((data[9] >> 6) & (255));
			data[9] = (byte)((data[9] << 2) & (255));
			data[9] = (byte)((data[9] | r) & (255));

			//Swap i with j
			byte i1 = data[14];
			data[14] = data[2];
			data[2] = i1;

			//Swap i with j
			byte i5 = data[18];
			data[18] = data[23];
			data[23] = i5;

			//Xor obfuscate
			data[5] ^= 226;

			//Set k at j by destructing i
			byte b8 = (byte)((data[0] >> 3) & 1);
			byte b9 = (byte)((data[0] >> 2) & 1);

			if (b8 > 0)
				data[0] |= (1 << 2);
			else
				data[0] &= unchecked((byte)~(1 << 2));

			if (b9 > 0)
				data[0] |= (1 << 3);
			else
				data[0] &= unchecked((byte)~(1 << 3));

			//RotateBitsL
			byte r5 = (byte)((data[20] >> 7) & (255));
			data[20] = (byte)((data[20] << 1) & (255));
			data[20] = (byte)((data[20] | r5) & (255));

			//Xor obfuscate
			data[21] ^= 250;

			//Xor obfuscate
			data[15] ^= 203;

			//Xor obfuscate
			data[1] ^= 58;

			//RotateBitsL
			byte r6 = (byte)((data[28] >> 1) & (255));
			data[28] = (byte)((data[28] << 7) & (255));
			data[28] = (byte)((data[28] | r6) & (255));

			//Swap i with j
			byte i4 = data[23];
			data[23] = data[9];
			data[9] = i4;
		}

		/// <summary>
		/// Correct chooses its branch from length clamped to data.Length, as Twist does. A length
		/// different from the one given to Twist leaves the packet unrecovered.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
				return;

			if (length < 8)
			{
				//RotateBitsR
				byte r0 = (byte)((data[1] >> 6) & (255));
				data[1] = (byte)((data[1] << 2) & (255));
				data[1] = (byte)((data[1] | r0) & (255));

				//RotateBitsR
				byte r1 = (byte)((data[2] >> 3) & (255));
				data[2] = (byte)((data[2] << 5) & (255));
				data[2] = (byte)((data[2] | r1) & (255));

				//Swap i with j
				byte i0 = data[2];
				data[2] = data[3];
				// This swap comes after the data[2] rotation is undone and before data[3]'s bit
				// exchange, mirroring where it sat in Twist.
				data[3] = i0;

				//RotateBitsR
				byte r2 = (byte)((data[1] >> 4) & (255));
				data[1] = (byte)((data[1] << 4) & (255));
				data[1] = (byte)((data[1] | r2) & (255));

				//Set k at i by destructing j
				byte b0 = (byte)((data[3] >> 1) & 1);
				byte b1 = (byte)((data[3] >> 7) & 1);

				if (b0 > 0)
					data[3] |= (1 << 7);
				else
					data[3] &= unchecked((byte)~(1 << 7));

				if (b1 > 0)
					data[3] |= (1 << 1);
				else
					data[3] &= unchecked((byte)~(1 << 1));

				//Set k at j by destructing i
				byte b2 = (byte)((data[0] >> 1) & 1);
				byte b3 = (byte)((data[0] >> 7) & 1);

				if (b2 > 0)
					data[0] |= (1 << 7);
				else
					data[0] &= unchecked((byte)~(1 << 7));

				if (b3 > 0)
					data[0] |= (1 << 1);
				else
					data[0] &= unchecked((byte)~(1 << 1));

				//Xor Deobfuscate
				data[3] ^= 220;

				//Set k at i by destructing j
				byte b4 = (byte)((data[2] >> 6) & 1);
				byte b5 = (byte)((data[2] >> 1) & 1);

				if (b4 > 0)
					data[2] |= (1 << 1);
				else
					data[2] &= unchecked((byte)~(1 << 1));

				if (b5 > 0)
					data[2] |= (1 << 6);
				else
					data[2] &= unchecked((byte)~(1 << 6));

				//RotateBitsR
				byte r3 = (byte)((data[0] >> 2) & (255));
				data[0] = (byte)((data[0] << 6) & (255));
				data[0] = (byte)((data[0] | r3) & (255));

				return;
			}

			if (length < 16)
			{
				//Set k at j by destructing i
				byte b0 = (byte)((data[3] >> 4) & 1);
				byte b1 = (byte)((data[3] >> 5) & 1);

				if (b0 > 0)
					data[3] |= (1 << 5);
				else
					data[3] &= unchecked((byte)~(1 << 5));

				if (b1 > 0)
					data[3] |= (1 << 4);
				else
					data[3] &= unchecked((byte)~(1 << 4));

				//RotateBitsR
				byte r0 = (byte)((data[5] >> 1) & (255));
				data[5] = (byte)((data[5] << 7) & (255));
				data[5] = (byte)((data[5] | r0) & (255));

				//Set k at j by destructing i
				byte b2 = (byte)((data[2] >> 6) & 1);
				byte b3 = (byte)((data[2] >> 1) & 1);

				if (b2 > 0)
					data[2] |= (1 << 1);
				else
					data[2] &= unchecked((byte)~(1 << 1));

				if (b3 > 0)
					data[2] |= (1 << 6);
				else
					data[2] &= unchecked((byte)~(1 << 6));

				//RotateBitsR
				byte r1 = (byte)((data[4] >> 5) & (255));
				data[4] = (byte)((data[4] << 3) & (255));
				data[4] = (byte)((data[4] | r1) & (255));

				//Xor Deobfuscate
				data[3] ^= 234;

				return;
			}

			if (length < 32)
			{
				//RotateBitsR
				byte r0 = (byte)((data[4] >> 2) & (255));
				data[4] = (byte)((data[4] << 6) & (255));
				data[4] = (byte)((data[4] | r0) & (255));

				//Set k at i by destructing j
				byte b0 = (byte)((data[1] >> 6) & 1);
				byte b1 = (byte)((data[1] >> 4) & 1);

				if (b0 > 0)
					data[1] |= (1 << 4);
				else
					data[1] &= unchecked((byte)~(1 << 4));

				if (b1 > 0)
					data[1] |= (1 << 6);
				else
					data[1] &= unchecked((byte)~(1 << 6));

				//RotateBitsR
				byte r1 = (byte)((data[14] >> 2) & (255));
				data[14] = (byte)((data[14] << 6) & (255));
				data[14] = (byte)((data[14] | r1) & (255));

				//Set k at i by destructing j
				byte b2 = (byte)((data[12] >> 7) & 1);
				byte b3 = (byte)((data[12] >> 6) & 1);

				if (b2 > 0)
					data[12] |= (1 << 6);
				else
					data[12] &= unchecked((byte)~(1 << 6));

				if (b3 > 0)
					data[12] |= (1 << 7);
				else
					data[12] &= unchecked((byte)~(1 << 7));

				//Set k at j by destructing i
				byte b4 = (byte)((data[11] >> 1) & 1);
				byte b5 = (byte)((data[11] >> 2) & 1);

				if (b4 > 0)
					data[11] |= (1 << 2);
				else
					data[11] &= unchecked((byte)~(1 << 2));

				if (b5 > 0)
					data[11] |= (1 << 1);
				else
					data[11] &= unchecked((byte)~(1 << 1));

				//Xor Deobfuscate
				data[4] ^= 122;

				//RotateBitsR
				byte r2 = (byte)((data[6] >> 1) & (255));
				data[6] = (byte)((data[6] << 7) & (255));
				data[6] = (byte)((data[6] | r2) & (255));

				//Swap i with j
				byte i0 = data[11];
				data[11] = data[7];
				data[7] = i0;

				return;
			}

			//Swap i with j
			byte i1 = data[23];
			data[23] = data[9];
			data[9] = i1;

			//RotateBitsR
			byte r = (byte)((data[28] >> 7) & (255));
			data[28] = (byte)((data[28] << 1) & (255));
			data[28] = (byte)((data[28] | r) & (255));

			//Xor Deobfuscate
			data[1] ^= 58;

			//Xor Deobfuscate
			data[15] ^= 203;

			//Xor Deobfuscate
			data[21] ^= 250;

			//RotateBitsR
			byte r4 = (byte)((data[20] >> 1) & (255));
			data[20] = (byte)((data[20] << 7) & (255));
			data[20] = (byte)((data[20] | r4) & (255));

			//Set k at j by destructing i
			byte b = (byte)((data[0] >> 3) & 1);
			byte b6 = (byte)((data[0] >> 2) & 1);

			if (b > 0)
				data[0] |= (1 << 2);
			else
				data[0] &= unchecked((byte)~(1 << 2));

			if (b6 > 0)
				data[0] |= (1 << 3);
			else
				data[0] &= unchecked((byte)~(1 << 3));

			//Xor Deobfuscate
			data[5] ^= 226;

			//Swap i with j
			byte i2 = data[18];
			data[18] = data[23];
			data[23] = i2;

			//Swap i with j
			byte i4 = data[14];
			data[14] = data[2];
			data[2] = i4;

			//RotateBitsR
			byte r5 = (byte)((data[9] >> 2) & (255));
			data[9] = (byte)((data[9] << 6) & (255));
			data[9] = (byte)((data[9] | r5) & (255));

			//Set k at i by destructing j
			byte b7 = (byte)((data[24] >> 7) & 1);
			byte b8 = (byte)((data[24] >> 3) & 1);

			if (b7 > 0)
				data[24] |= (1 << 3);
			else
				data[24] &= unchecked((byte)~(1 << 3));

			if (b8 > 0)
				data[24] |= (1 << 7);
			else
				data[24] &= unchecked((byte)~(1 << 7));
		}
	}
}
