using System;
namespace DorbeRia
{
	public class PacketTwister_95800354_084 : PacketTwister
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
				byte b = (byte)(data[1] >> 6 & 1);
				byte b2 = (byte)(data[1] >> 3 & 1);
				if (b > 0)
				{
					data[1] |= 8;
				}
				else
				{
					data[1] &= unchecked((byte)-9);
				}
				if (b2 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
				byte b3 = (byte)(data[0] >> 6 & 1);
				byte b4 = (byte)(data[0] >> 7 & 1);
				if (b3 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (b4 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				byte b5 = (byte)(data[3] >> 3 & 0xFF);
				data[3] = (byte)(data[3] << 5 & 0xFF);
				data[3] = (byte)((data[3] | b5) & 0xFF);
			}
			else if (length < 16)
			{
				byte b6 = (byte)(data[4] >> 6 & 1);
				byte b7 = (byte)(data[4] >> 1 & 1);
				if (b6 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				if (b7 > 0)
				{
					data[4] |= 64;
				}
				else
				{
					data[4] &= unchecked((byte)-65);
				}
				data[7] = (byte)(data[7] ^ 0x91);
				byte b8 = (byte)(data[0] >> 6 & 0xFF);
				data[0] = (byte)(data[0] << 2 & 0xFF);
				data[0] = (byte)((data[0] | b8) & 0xFF);
			}
			else if (length < 32)
			{
				byte b9 = (byte)(data[5] >> 2 & 0xFF);
				data[5] = (byte)(data[5] << 6 & 0xFF);
				data[5] = (byte)((data[5] | b9) & 0xFF);
				byte b10 = data[13];
				data[13] = data[5];
				data[5] = b10;
				data[4] = (byte)(data[4] ^ 0x58);
				data[6] = (byte)(data[6] ^ 0x35);
				byte b11 = (byte)(data[2] >> 3 & 0xFF);
				data[2] = (byte)(data[2] << 5 & 0xFF);
				data[2] = (byte)((data[2] | b11) & 0xFF);
				data[0] = (byte)(data[0] ^ 0xA0);
				byte b12 = (byte)(data[13] >> 5 & 0xFF);
				data[13] = (byte)(data[13] << 3 & 0xFF);
				data[13] = (byte)((data[13] | b12) & 0xFF);
				data[0] = (byte)(data[0] ^ 0xF7);
				byte b13 = (byte)(data[1] >> 3 & 0xFF);
				data[1] = (byte)(data[1] << 5 & 0xFF);
				data[1] = (byte)((data[1] | b13) & 0xFF);
				byte b14 = (byte)(data[5] >> 5 & 0xFF);
				data[5] = (byte)(data[5] << 3 & 0xFF);
				data[5] = (byte)((data[5] | b14) & 0xFF);
				data[4] = (byte)(data[4] ^ 0xB6);
				byte b15 = data[12];
				data[12] = data[12];
				data[12] = b15;
				data[6] = (byte)(data[6] ^ 0xFD);
			}
			else
			{
				byte b16 = (byte)(data[10] >> 1 & 0xFF);
				data[10] = (byte)(data[10] << 7 & 0xFF);
				data[10] = (byte)((data[10] | b16) & 0xFF);
				byte b17 = data[12];
				data[12] = data[24];
				data[24] = b17;
				byte b18 = data[22];
				data[22] = data[21];
				data[21] = b18;
				byte b19 = (byte)(data[0] >> 1 & 0xFF);
				data[0] = (byte)(data[0] << 7 & 0xFF);
				data[0] = (byte)((data[0] | b19) & 0xFF);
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
				byte b = (byte)(data[3] >> 5 & 0xFF);
				data[3] = (byte)(data[3] << 3 & 0xFF);
				data[3] = (byte)((data[3] | b) & 0xFF);
				byte b2 = (byte)(data[0] >> 6 & 1);
				byte b3 = (byte)(data[0] >> 7 & 1);
				if (b2 > 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				if (b3 > 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				byte b4 = (byte)(data[1] >> 6 & 1);
				byte b5 = (byte)(data[1] >> 3 & 1);
				if (b4 > 0)
				{
					data[1] |= 8;
				}
				else
				{
					data[1] &= unchecked((byte)-9);
				}
				if (b5 > 0)
				{
					data[1] |= 64;
				}
				else
				{
					data[1] &= unchecked((byte)-65);
				}
			}
			else if (length < 16)
			{
				byte b6 = (byte)(data[0] >> 2 & 0xFF);
				data[0] = (byte)(data[0] << 6 & 0xFF);
				data[0] = (byte)((data[0] | b6) & 0xFF);
				data[7] = (byte)(data[7] ^ 0x91);
				byte b7 = (byte)(data[4] >> 6 & 1);
				byte b8 = (byte)(data[4] >> 1 & 1);
				if (b7 > 0)
				{
					data[4] |= 2;
				}
				else
				{
					data[4] &= unchecked((byte)-3);
				}
				if (b8 > 0)
				{
					data[4] |= 64;
				}
				else
				{
					data[4] &= unchecked((byte)-65);
				}
			}
			else if (length < 32)
			{
				data[6] = (byte)(data[6] ^ 0xFD);
				byte b9 = data[12];
				data[12] = data[12];
				data[12] = b9;
				data[4] = (byte)(data[4] ^ 0xB6);
				byte b10 = (byte)(data[5] >> 3 & 0xFF);
				data[5] = (byte)(data[5] << 5 & 0xFF);
				data[5] = (byte)((data[5] | b10) & 0xFF);
				byte b11 = (byte)(data[1] >> 5 & 0xFF);
				data[1] = (byte)(data[1] << 3 & 0xFF);
				data[1] = (byte)((data[1] | b11) & 0xFF);
				data[0] = (byte)(data[0] ^ 0xF7);
				byte b12 = (byte)(data[13] >> 3 & 0xFF);
				data[13] = (byte)(data[13] << 5 & 0xFF);
				data[13] = (byte)((data[13] | b12) & 0xFF);
				data[0] = (byte)(data[0] ^ 0xA0);
				byte b13 = (byte)(data[2] >> 5 & 0xFF);
				data[2] = (byte)(data[2] << 3 & 0xFF);
				data[2] = (byte)((data[2] | b13) & 0xFF);
				data[6] = (byte)(data[6] ^ 0x35);
				data[4] = (byte)(data[4] ^ 0x58);
				byte b14 = data[13];
				data[13] = data[5];
				data[5] = b14;
				byte b15 = (byte)(data[5] >> 6 & 0xFF);
				data[5] = (byte)(data[5] << 2 & 0xFF);
				data[5] = (byte)((data[5] | b15) & 0xFF);
			}
			else
			{
				byte b16 = (byte)(data[0] >> 7 & 0xFF);
				data[0] = (byte)(data[0] << 1 & 0xFF);
				data[0] = (byte)((data[0] | b16) & 0xFF);
				byte b17 = data[22];
				data[22] = data[21];
				data[21] = b17;
				byte b18 = data[12];
				data[12] = data[24];
				data[24] = b18;
				byte b19 = (byte)(data[10] >> 7 & 0xFF);
				data[10] = (byte)(data[10] << 1 & 0xFF);
				data[10] = (byte)((data[10] | b19) & 0xFF);
			}
		}
	}
}
