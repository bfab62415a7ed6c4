using System;
namespace DorbeRia
{
	public class PacketTwister_95800354_083 : PacketTwister
	{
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
				byte b = (byte)(data[0] >> 2 & 1);
				byte b2 = (byte)(data[0] >> 2 & 1);
				if (b > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b2 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				data[1] = (byte)(data[1] ^ 0x85);
				byte b3 = (byte)(data[2] >> 4 & 0xFF);
				data[2] = (byte)(data[2] << 4 & 0xFF);
				data[2] = (byte)((data[2] | b3) & 0xFF);
				data[0] = (byte)(data[0] ^ 0xAE);
				byte b4 = (byte)(data[0] >> 3 & 1);
				byte b5 = (byte)(data[0] >> 3 & 1);
				if (b4 > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (b5 > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
			}
			else if (length < 16)
			{
				data[6] = (byte)(data[6] ^ 0xD4);
				byte b6 = (byte)(data[0] >> 6 & 0xFF);
				data[0] = (byte)(data[0] << 2 & 0xFF);
				data[0] = (byte)((data[0] | b6) & 0xFF);
				data[7] = (byte)(data[7] ^ 0xC1);
				data[6] = (byte)(data[6] ^ 0x71);
			}
			else if (length < 32)
			{
				byte b7 = (byte)(data[15] >> 7 & 1);
				byte b8 = (byte)(data[15] >> 3 & 1);
				if (b7 > 0)
				{
					data[15] |= 8;
				}
				else
				{
					data[15] &= unchecked((byte)-9);
				}
				if (b8 > 0)
				{
					data[15] |= 128;
				}
				else
				{
					data[15] &= unchecked((byte)-129);
				}
				byte b9 = data[4];
				data[4] = data[3];
				data[3] = b9;
				byte b10 = data[7];
				data[7] = data[9];
				data[9] = b10;
				byte b11 = (byte)(data[11] >> 4 & 0xFF);
				data[11] = (byte)(data[11] << 4 & 0xFF);
				data[11] = (byte)((data[11] | b11) & 0xFF);
				byte b12 = (byte)(data[13] >> 1 & 1);
				byte b13 = (byte)(data[13] >> 7 & 1);
				if (b12 > 0)
				{
					data[13] |= 128;
				}
				else
				{
					data[13] &= unchecked((byte)-129);
				}
				if (b13 > 0)
				{
					data[13] |= 2;
				}
				else
				{
					data[13] &= unchecked((byte)-3);
				}
				byte b14 = data[8];
				data[8] = data[11];
				data[11] = b14;
				byte b15 = (byte)(data[7] >> 6 & 0xFF);
				data[7] = (byte)(data[7] << 2 & 0xFF);
				data[7] = (byte)((data[7] | b15) & 0xFF);
				byte b16 = (byte)(data[3] >> 6 & 0xFF);
				data[3] = (byte)(data[3] << 2 & 0xFF);
				data[3] = (byte)((data[3] | b16) & 0xFF);
			}
			else
			{
				byte b17 = (byte)(data[19] >> 6 & 0xFF);
				data[19] = (byte)(data[19] << 2 & 0xFF);
				data[19] = (byte)((data[19] | b17) & 0xFF);
				byte b18 = (byte)(data[6] >> 6 & 0xFF);
				data[6] = (byte)(data[6] << 2 & 0xFF);
				data[6] = (byte)((data[6] | b18) & 0xFF);
				data[17] = (byte)(data[17] ^ 0xDE);
				byte b19 = (byte)(data[20] >> 4 & 1);
				byte b20 = (byte)(data[20] >> 2 & 1);
				if (b19 > 0)
				{
					data[20] |= 4;
				}
				else
				{
					data[20] &= unchecked((byte)-5);
				}
				if (b20 > 0)
				{
					data[20] |= 16;
				}
				else
				{
					data[20] &= unchecked((byte)-17);
				}
				byte b21 = data[24];
				data[24] = data[28];
				data[28] = b21;
			}
		}

		public override void Correct(byte[] data, int length)
		{
			length = Math.Min(data.Length, length);
			if (length < 4)
			{
				return;
			}
			if (length < 8)
			{
				byte b = (byte)(data[0] >> 3 & 1);
				byte b2 = (byte)(data[0] >> 3 & 1);
				if (b > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (b2 > 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				data[0] = (byte)(data[0] ^ 0xAE);
				byte b3 = (byte)(data[2] >> 4 & 0xFF);
				data[2] = (byte)(data[2] << 4 & 0xFF);
				data[2] = (byte)((data[2] | b3) & 0xFF);
				data[1] = (byte)(data[1] ^ 0x85);
				byte b4 = (byte)(data[0] >> 2 & 1);
				byte b5 = (byte)(data[0] >> 2 & 1);
				if (b4 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b5 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
			}
			else if (length < 16)
			{
				data[6] = (byte)(data[6] ^ 0x71);
				data[7] = (byte)(data[7] ^ 0xC1);
				byte b6 = (byte)(data[0] >> 2 & 0xFF);
				data[0] = (byte)(data[0] << 6 & 0xFF);
				data[0] = (byte)((data[0] | b6) & 0xFF);
				data[6] = (byte)(data[6] ^ 0xD4);
			}
			else if (length < 32)
			{
				byte b7 = (byte)(data[3] >> 2 & 0xFF);
				data[3] = (byte)(data[3] << 6 & 0xFF);
				data[3] = (byte)((data[3] | b7) & 0xFF);
				byte b8 = (byte)(data[7] >> 2 & 0xFF);
				data[7] = (byte)(data[7] << 6 & 0xFF);
				data[7] = (byte)((data[7] | b8) & 0xFF);
				byte b9 = data[8];
				data[8] = data[11];
				data[11] = b9;
				byte b10 = (byte)(data[13] >> 1 & 1);
				byte b11 = (byte)(data[13] >> 7 & 1);
				if (b10 > 0)
				{
					data[13] |= 128;
				}
				else
				{
					data[13] &= unchecked((byte)-129);
				}
				if (b11 > 0)
				{
					data[13] |= 2;
				}
				else
				{
					data[13] &= unchecked((byte)-3);
				}
				byte b12 = (byte)(data[11] >> 4 & 0xFF);
				data[11] = (byte)(data[11] << 4 & 0xFF);
				data[11] = (byte)((data[11] | b12) & 0xFF);
				byte b13 = data[7];
				data[7] = data[9];
				data[9] = b13;
				byte b14 = data[4];
				data[4] = data[3];
				data[3] = b14;
				byte b15 = (byte)(data[15] >> 7 & 1);
				byte b16 = (byte)(data[15] >> 3 & 1);
				if (b15 > 0)
				{
					data[15] |= 8;
				}
				else
				{
					data[15] &= unchecked((byte)-9);
				}
				if (b16 > 0)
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
				byte b17 = data[24];
				data[24] = data[28];
				data[28] = b17;
				byte b18 = (byte)(data[20] >> 4 & 1);
				byte b19 = (byte)(data[20] >> 2 & 1);
				if (b18 > 0)
				{
					data[20] |= 4;
				}
				else
				{
					data[20] &= unchecked((byte)-5);
				}
				if (b19 > 0)
				{
					data[20] |= 16;
				}
				else
				{
					data[20] &= unchecked((byte)-17);
				}
				data[17] = (byte)(data[17] ^ 0xDE);
				byte b20 = (byte)(data[6] >> 2 & 0xFF);
				data[6] = (byte)(data[6] << 6 & 0xFF);
				data[6] = (byte)((data[6] | b20) & 0xFF);
				byte b21 = (byte)(data[19] >> 2 & 0xFF);
				data[19] = (byte)(data[19] << 6 & 0xFF);
				data[19] = (byte)((data[19] | b21) & 0xFF);
			}
		}
	}
}
