using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_117 : PacketTwister
	{
		public PacketTwister_95800354_117()
		{
		}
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
				data[0] = (byte)((data[0] ^ 204) & 0xFF);
				data[3] = (byte)((data[3] ^ 73) & 0xFF);
				data[1] = (byte)((data[1] ^ 104) & 0xFF);
				byte b = (byte)(data[0] >> 3 & 0xFF);
				data[0] = (byte)(data[0] << 5 & 0xFF);
				data[0] = (byte)((data[0] | b) & 0xFF);
				data[2] = (byte)((data[2] ^ 95) & 0xFF);
				byte b2 = (byte)(data[2] >> 2 & 0xFF);
				data[2] = (byte)(data[2] << 6 & 0xFF);
				data[2] = (byte)((data[2] | b2) & 0xFF);
				byte b3 = (byte)(data[0] >> 3 & 0xFF);
				data[0] = (byte)(data[0] << 5 & 0xFF);
				data[0] = (byte)((data[0] | b3) & 0xFF);
				return;
			}
			if (length < 16)
			{
				byte b4 = data[3];
				data[3] = data[2];
				data[2] = b4;
				data[3] = (byte)((data[3] ^ 143) & 0xFF);
				data[2] = (byte)((data[2] ^ 142) & 0xFF);
				byte b5 = data[6];
				data[6] = data[6];
				data[6] = b5;
				byte b6 = data[3];
				data[3] = data[3];
				data[3] = b6;
				byte b7 = (byte)((data[0] >> 1) & 1);
				byte b8 = (byte)((data[0] >> 6) & 1);
				if (b7 != 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				if (b8 != 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				data[3] = (byte)((data[3] ^ 10) & 0xFF);
				byte b9 = (byte)((data[0] >> 4) & 1);
				byte b10 = (byte)((data[0] >> 3) & 1);
				if (b9 != 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (b10 != 0)
				{
					data[0] |= 16;
				}
				else
				{
					data[0] &= unchecked((byte)-17);
				}
				byte b11 = data[1];
				data[1] = data[0];
				data[0] = b11;
				byte b12 = (byte)(data[7] >> 5 & 0xFF);
				data[7] = (byte)(data[7] << 3 & 0xFF);
				data[7] = (byte)((data[7] | b12) & 0xFF);
				byte b13 = data[2];
				data[2] = data[6];
				data[6] = b13;
				byte b14 = (byte)(data[0] >> 7 & 0xFF);
				data[0] = (byte)(data[0] << 1 & 0xFF);
				data[0] = (byte)((data[0] | b14) & 0xFF);
				return;
			}
			if (length < 32)
			{
				data[1] = (byte)((data[1] ^ 37) & 0xFF);
				byte b15 = data[0];
				data[0] = data[9];
				data[9] = b15;
				byte b16 = (byte)(data[3] >> 4 & 0xFF);
				data[3] = (byte)(data[3] << 4 & 0xFF);
				data[3] = (byte)((data[3] | b16) & 0xFF);
				byte b17 = (byte)((data[0] >> 7) & 1);
				byte b18 = (byte)((data[0] >> 1) & 1);
				if (b17 != 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				if (b18 != 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				data[8] = (byte)((data[8] ^ 218) & 0xFF);
				byte b19 = (byte)((data[13] >> 2) & 1);
				byte b20 = (byte)((data[13] >> 7) & 1);
				if (b19 != 0)
				{
					data[13] |= 128;
				}
				else
				{
					data[13] &= unchecked((byte)-129);
				}
				if (b20 != 0)
				{
					data[13] |= 4;
				}
				else
				{
					data[13] &= unchecked((byte)-5);
				}
				byte b21 = (byte)((data[10] >> 1) & 1);
				byte b22 = (byte)((data[10] >> 7) & 1);
				if (b21 != 0)
				{
					data[10] |= 128;
				}
				else
				{
					data[10] &= unchecked((byte)-129);
				}
				if (b22 != 0)
				{
					data[10] |= 2;
				}
				else
				{
					data[10] &= unchecked((byte)-3);
				}
				byte b23 = data[0];
				data[0] = data[5];
				data[5] = b23;
				byte b24 = (byte)(data[7] >> 2 & 0xFF);
				data[7] = (byte)(data[7] << 6 & 0xFF);
				data[7] = (byte)((data[7] | b24) & 0xFF);
				byte b25 = (byte)(data[3] >> 1 & 0xFF);
				data[3] = (byte)(data[3] << 7 & 0xFF);
				data[3] = (byte)((data[3] | b25) & 0xFF);
				byte b26 = (byte)(data[0] >> 1 & 0xFF);
				data[0] = (byte)(data[0] << 7 & 0xFF);
				data[0] = (byte)((data[0] | b26) & 0xFF);
				data[1] = (byte)((data[1] ^ 196) & 0xFF);
				return;
			}
			byte b27 = data[2];
			data[2] = data[0];
			data[0] = b27;
			byte b28 = (byte)((data[19] >> 1) & 1);
			byte b29 = (byte)((data[19] >> 7) & 1);
			if (b28 != 0)
			{
				data[19] |= 128;
			}
			else
			{
				data[19] &= unchecked((byte)-129);
			}
			if (b29 != 0)
			{
				data[19] |= 2;
			}
			else
			{
				data[19] &= unchecked((byte)-3);
			}
			byte b30 = data[9];
			data[9] = data[24];
			data[24] = b30;
			byte b31 = (byte)(data[13] >> 7 & 0xFF);
			data[13] = (byte)(data[13] << 1 & 0xFF);
			data[13] = (byte)((data[13] | b31) & 0xFF);
			data[0] = (byte)((data[0] ^ 4) & 0xFF);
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
				byte b = (byte)(data[0] >> 5 & 0xFF);
				data[0] = (byte)(data[0] << 3 & 0xFF);
				data[0] = (byte)((data[0] | b) & 0xFF);
				byte b2 = (byte)(data[2] >> 6 & 0xFF);
				data[2] = (byte)(data[2] << 2 & 0xFF);
				data[2] = (byte)((data[2] | b2) & 0xFF);
				data[2] = (byte)((data[2] ^ 95) & 0xFF);
				byte b3 = (byte)(data[0] >> 5 & 0xFF);
				data[0] = (byte)(data[0] << 3 & 0xFF);
				data[0] = (byte)((data[0] | b3) & 0xFF);
				data[1] = (byte)((data[1] ^ 104) & 0xFF);
				data[3] = (byte)((data[3] ^ 73) & 0xFF);
				data[0] = (byte)((data[0] ^ 204) & 0xFF);
				return;
			}
			if (length < 16)
			{
				byte b4 = (byte)(data[0] >> 1 & 0xFF);
				data[0] = (byte)(data[0] << 7 & 0xFF);
				data[0] = (byte)((data[0] | b4) & 0xFF);
				byte b5 = data[2];
				data[2] = data[6];
				data[6] = b5;
				byte b6 = (byte)(data[7] >> 3 & 0xFF);
				data[7] = (byte)(data[7] << 5 & 0xFF);
				data[7] = (byte)((data[7] | b6) & 0xFF);
				byte b7 = data[1];
				data[1] = data[0];
				data[0] = b7;
				byte b8 = (byte)((data[0] >> 4) & 1);
				byte b9 = (byte)((data[0] >> 3) & 1);
				if (b8 != 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				if (b9 != 0)
				{
					data[0] |= 16;
				}
				else
				{
					data[0] &= unchecked((byte)-17);
				}
				data[3] = (byte)((data[3] ^ 10) & 0xFF);
				byte b10 = (byte)((data[0] >> 1) & 1);
				byte b11 = (byte)((data[0] >> 6) & 1);
				if (b10 != 0)
				{
					data[0] |= 64;
				}
				else
				{
					data[0] &= unchecked((byte)-65);
				}
				if (b11 != 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				byte b12 = data[3];
				data[3] = data[3];
				data[3] = b12;
				byte b13 = data[6];
				data[6] = data[6];
				data[6] = b13;
				data[2] = (byte)((data[2] ^ 142) & 0xFF);
				data[3] = (byte)((data[3] ^ 143) & 0xFF);
				byte b14 = data[3];
				data[3] = data[2];
				data[2] = b14;
				return;
			}
			if (length < 32)
			{
				data[1] = (byte)((data[1] ^ 196) & 0xFF);
				byte b15 = (byte)(data[0] >> 7 & 0xFF);
				data[0] = (byte)(data[0] << 1 & 0xFF);
				data[0] = (byte)((data[0] | b15) & 0xFF);
				byte b16 = (byte)(data[3] >> 7 & 0xFF);
				data[3] = (byte)(data[3] << 1 & 0xFF);
				data[3] = (byte)((data[3] | b16) & 0xFF);
				byte b17 = (byte)(data[7] >> 6 & 0xFF);
				data[7] = (byte)(data[7] << 2 & 0xFF);
				data[7] = (byte)((data[7] | b17) & 0xFF);
				byte b18 = data[0];
				data[0] = data[5];
				data[5] = b18;
				byte b19 = (byte)((data[10] >> 1) & 1);
				byte b20 = (byte)((data[10] >> 7) & 1);
				if (b19 != 0)
				{
					data[10] |= 128;
				}
				else
				{
					data[10] &= unchecked((byte)-129);
				}
				if (b20 != 0)
				{
					data[10] |= 2;
				}
				else
				{
					data[10] &= unchecked((byte)-3);
				}
				byte b21 = (byte)((data[13] >> 2) & 1);
				byte b22 = (byte)((data[13] >> 7) & 1);
				if (b21 != 0)
				{
					data[13] |= 128;
				}
				else
				{
					data[13] &= unchecked((byte)-129);
				}
				if (b22 != 0)
				{
					data[13] |= 4;
				}
				else
				{
					data[13] &= unchecked((byte)-5);
				}
				data[8] = (byte)((data[8] ^ 218) & 0xFF);
				byte b23 = (byte)((data[0] >> 7) & 1);
				byte b24 = (byte)((data[0] >> 1) & 1);
				if (b23 != 0)
				{
					data[0] |= 2;
				}
				else
				{
					data[0] &= unchecked((byte)-3);
				}
				if (b24 != 0)
				{
					data[0] |= 128;
				}
				else
				{
					data[0] &= unchecked((byte)-129);
				}
				byte b25 = (byte)(data[3] >> 4 & 0xFF);
				data[3] = (byte)(data[3] << 4 & 0xFF);
				data[3] = (byte)((data[3] | b25) & 0xFF);
				byte b26 = data[0];
				data[0] = data[9];
				data[9] = b26;
				data[1] = (byte)((data[1] ^ 37) & 0xFF);
				return;
			}
			data[0] = (byte)((data[0] ^ 4) & 0xFF);
			byte b27 = (byte)(data[13] >> 1 & 0xFF);
			data[13] = (byte)(data[13] << 7 & 0xFF);
			data[13] = (byte)((data[13] | b27) & 0xFF);
			byte b28 = data[9];
			data[9] = data[24];
			data[24] = b28;
			byte b29 = (byte)((data[19] >> 1) & 1);
			byte b30 = (byte)((data[19] >> 7) & 1);
			if (b29 != 0)
			{
				data[19] |= 128;
			}
			else
			{
				data[19] &= unchecked((byte)-129);
			}
			if (b30 != 0)
			{
				data[19] |= 2;
			}
			else
			{
				data[19] &= unchecked((byte)-3);
			}
			byte b31 = data[2];
			data[2] = data[0];
			data[0] = b31;
		}
	}
}
