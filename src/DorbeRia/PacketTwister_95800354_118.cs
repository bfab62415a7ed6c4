using System;

namespace DorbeRia
{
	public class PacketTwister_95800354_118 : PacketTwister
	{
		public PacketTwister_95800354_118()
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
				byte b = data[3];
				data[3] = data[3];
				data[3] = b;
				byte b2 = (byte)(data[0] >> 6 & 0xFF);
				data[0] = (byte)(data[0] << 2 & 0xFF);
				data[0] = (byte)((data[0] | b2) & 0xFF);
				byte b3 = (byte)((data[2] >> 1) & 1);
				byte b4 = (byte)((data[2] >> 1) & 1);
				if (b3 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				if (b4 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte b5 = (byte)(data[2] >> 4 & 0xFF);
				data[2] = (byte)(data[2] << 4 & 0xFF);
				data[2] = (byte)((data[2] | b5) & 0xFF);
				return;
			}
			if (length < 16)
			{
				byte b6 = (byte)(data[1] >> 5 & 0xFF);
				data[1] = (byte)(data[1] << 3 & 0xFF);
				data[1] = (byte)((data[1] | b6) & 0xFF);
				data[3] = (byte)((data[3] ^ 107) & 0xFF);
				data[6] = (byte)((data[6] ^ 248) & 0xFF);
				byte b7 = (byte)((data[6] >> 5) & 1);
				byte b8 = (byte)((data[6] >> 6) & 1);
				if (b7 != 0)
				{
					data[6] |= 64;
				}
				else
				{
					data[6] &= unchecked((byte)-65);
				}
				if (b8 != 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				byte b9 = (byte)((data[3] >> 2) & 1);
				byte b10 = (byte)((data[3] >> 2) & 1);
				if (b9 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (b10 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				byte b11 = data[4];
				data[4] = data[5];
				data[5] = b11;
				byte b12 = (byte)((data[7] >> 4) & 1);
				byte b13 = (byte)((data[7] >> 3) & 1);
				if (b12 != 0)
				{
					data[7] |= 8;
				}
				else
				{
					data[7] &= unchecked((byte)-9);
				}
				if (b13 != 0)
				{
					data[7] |= 16;
				}
				else
				{
					data[7] &= unchecked((byte)-17);
				}
				byte b14 = (byte)((data[0] >> 3) & 1);
				byte b15 = (byte)((data[0] >> 2) & 1);
				if (b14 != 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b15 != 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				data[2] = (byte)((data[2] ^ 129) & 0xFF);
				data[1] = (byte)((data[1] ^ 3) & 0xFF);
				return;
			}
			if (length < 32)
			{
				data[6] = (byte)((data[6] ^ 133) & 0xFF);
				byte b16 = (byte)(data[6] >> 2 & 0xFF);
				data[6] = (byte)(data[6] << 6 & 0xFF);
				data[6] = (byte)((data[6] | b16) & 0xFF);
				byte b17 = data[5];
				data[5] = data[1];
				data[1] = b17;
				byte b18 = (byte)((data[1] >> 2) & 1);
				byte b19 = (byte)((data[1] >> 2) & 1);
				if (b18 != 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (b19 != 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				data[12] = (byte)((data[12] ^ 16) & 0xFF);
				byte b20 = data[3];
				data[3] = data[11];
				data[11] = b20;
				byte b21 = (byte)((data[2] >> 3) & 1);
				byte b22 = (byte)((data[2] >> 2) & 1);
				if (b21 != 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b22 != 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				byte b23 = (byte)(data[12] >> 1 & 0xFF);
				data[12] = (byte)(data[12] << 7 & 0xFF);
				data[12] = (byte)((data[12] | b23) & 0xFF);
				byte b24 = (byte)((data[12] >> 6) & 1);
				byte b25 = (byte)((data[12] >> 7) & 1);
				if (b24 != 0)
				{
					data[12] |= 128;
				}
				else
				{
					data[12] &= unchecked((byte)-129);
				}
				if (b25 != 0)
				{
					data[12] |= 64;
				}
				else
				{
					data[12] &= unchecked((byte)-65);
				}
				data[5] = (byte)((data[5] ^ 166) & 0xFF);
				return;
			}
			byte b26 = data[11];
			data[11] = data[7];
			data[7] = b26;
			byte b27 = data[30];
			data[30] = data[22];
			data[22] = b27;
			byte b28 = data[15];
			data[15] = data[30];
			data[30] = b28;
			byte b29 = data[9];
			data[9] = data[14];
			data[14] = b29;
			byte b30 = (byte)(data[24] >> 3 & 0xFF);
			data[24] = (byte)(data[24] << 5 & 0xFF);
			data[24] = (byte)((data[24] | b30) & 0xFF);
			byte b31 = (byte)(data[1] >> 1 & 0xFF);
			data[1] = (byte)(data[1] << 7 & 0xFF);
			data[1] = (byte)((data[1] | b31) & 0xFF);
			data[6] = (byte)((data[6] ^ 51) & 0xFF);
			data[22] = (byte)((data[22] ^ 183) & 0xFF);
			byte b32 = (byte)((data[17] >> 2) & 1);
			byte b33 = (byte)((data[17] >> 1) & 1);
			if (b32 != 0)
			{
				data[17] |= 2;
			}
			else
			{
				data[17] &= unchecked((byte)-3);
			}
			if (b33 != 0)
			{
				data[17] |= 4;
			}
			else
			{
				data[17] &= unchecked((byte)-5);
			}
			byte b34 = data[22];
			data[22] = data[12];
			data[12] = b34;
			byte b35 = (byte)(data[22] >> 6 & 0xFF);
			data[22] = (byte)(data[22] << 2 & 0xFF);
			data[22] = (byte)((data[22] | b35) & 0xFF);
			byte b36 = (byte)((data[15] >> 4) & 1);
			byte b37 = (byte)((data[15] >> 2) & 1);
			if (b36 != 0)
			{
				data[15] |= 4;
			}
			else
			{
				data[15] &= unchecked((byte)-5);
			}
			if (b37 != 0)
			{
				data[15] |= 16;
			}
			else
			{
				data[15] &= unchecked((byte)-17);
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
				byte b = (byte)(data[2] >> 4 & 0xFF);
				data[2] = (byte)(data[2] << 4 & 0xFF);
				data[2] = (byte)((data[2] | b) & 0xFF);
				byte b2 = (byte)((data[2] >> 1) & 1);
				byte b3 = (byte)((data[2] >> 1) & 1);
				if (b2 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				if (b3 != 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte b4 = (byte)(data[0] >> 2 & 0xFF);
				data[0] = (byte)(data[0] << 6 & 0xFF);
				data[0] = (byte)((data[0] | b4) & 0xFF);
				byte b5 = data[3];
				data[3] = data[3];
				data[3] = b5;
				return;
			}
			if (length < 16)
			{
				data[1] = (byte)((data[1] ^ 3) & 0xFF);
				data[2] = (byte)((data[2] ^ 129) & 0xFF);
				byte b6 = (byte)((data[0] >> 3) & 1);
				byte b7 = (byte)((data[0] >> 2) & 1);
				if (b6 != 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b7 != 0)
				{
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				byte b8 = (byte)((data[7] >> 4) & 1);
				byte b9 = (byte)((data[7] >> 3) & 1);
				if (b8 != 0)
				{
					data[7] |= 8;
				}
				else
				{
					data[7] &= unchecked((byte)-9);
				}
				if (b9 != 0)
				{
					data[7] |= 16;
				}
				else
				{
					data[7] &= unchecked((byte)-17);
				}
				byte b10 = data[4];
				data[4] = data[5];
				data[5] = b10;
				byte b11 = (byte)((data[3] >> 2) & 1);
				byte b12 = (byte)((data[3] >> 2) & 1);
				if (b11 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				if (b12 != 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				byte b13 = (byte)((data[6] >> 5) & 1);
				byte b14 = (byte)((data[6] >> 6) & 1);
				if (b13 != 0)
				{
					data[6] |= 64;
				}
				else
				{
					data[6] &= unchecked((byte)-65);
				}
				if (b14 != 0)
				{
					data[6] |= 32;
				}
				else
				{
					data[6] &= unchecked((byte)-33);
				}
				data[6] = (byte)((data[6] ^ 248) & 0xFF);
				data[3] = (byte)((data[3] ^ 107) & 0xFF);
				byte b15 = (byte)(data[1] >> 3 & 0xFF);
				data[1] = (byte)(data[1] << 5 & 0xFF);
				data[1] = (byte)((data[1] | b15) & 0xFF);
				return;
			}
			if (length < 32)
			{
				data[5] = (byte)((data[5] ^ 166) & 0xFF);
				byte b16 = (byte)((data[12] >> 6) & 1);
				byte b17 = (byte)((data[12] >> 7) & 1);
				if (b16 != 0)
				{
					data[12] |= 128;
				}
				else
				{
					data[12] &= unchecked((byte)-129);
				}
				if (b17 != 0)
				{
					data[12] |= 64;
				}
				else
				{
					data[12] &= unchecked((byte)-65);
				}
				byte b18 = (byte)(data[12] >> 7 & 0xFF);
				data[12] = (byte)(data[12] << 1 & 0xFF);
				data[12] = (byte)((data[12] | b18) & 0xFF);
				byte b19 = (byte)((data[2] >> 3) & 1);
				byte b20 = (byte)((data[2] >> 2) & 1);
				if (b19 != 0)
				{
					data[2] |= 4;
				}
				else
				{
					data[2] &= unchecked((byte)-5);
				}
				if (b20 != 0)
				{
					data[2] |= 8;
				}
				else
				{
					data[2] &= unchecked((byte)-9);
				}
				byte b21 = data[3];
				data[3] = data[11];
				data[11] = b21;
				data[12] = (byte)((data[12] ^ 16) & 0xFF);
				byte b22 = (byte)((data[1] >> 2) & 1);
				byte b23 = (byte)((data[1] >> 2) & 1);
				if (b22 != 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (b23 != 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				byte b24 = data[5];
				data[5] = data[1];
				data[1] = b24;
				byte b25 = (byte)(data[6] >> 6 & 0xFF);
				data[6] = (byte)(data[6] << 2 & 0xFF);
				data[6] = (byte)((data[6] | b25) & 0xFF);
				data[6] = (byte)((data[6] ^ 133) & 0xFF);
				return;
			}
			byte b26 = (byte)((data[15] >> 4) & 1);
			byte b27 = (byte)((data[15] >> 2) & 1);
			if (b26 != 0)
			{
				data[15] |= 4;
			}
			else
			{
				data[15] &= unchecked((byte)-5);
			}
			if (b27 != 0)
			{
				data[15] |= 16;
			}
			else
			{
				data[15] &= unchecked((byte)-17);
			}
			byte b28 = (byte)(data[22] >> 2 & 0xFF);
			data[22] = (byte)(data[22] << 6 & 0xFF);
			data[22] = (byte)((data[22] | b28) & 0xFF);
			byte b29 = data[22];
			data[22] = data[12];
			data[12] = b29;
			byte b30 = (byte)((data[17] >> 2) & 1);
			byte b31 = (byte)((data[17] >> 1) & 1);
			if (b30 != 0)
			{
				data[17] |= 2;
			}
			else
			{
				data[17] &= unchecked((byte)-3);
			}
			if (b31 != 0)
			{
				data[17] |= 4;
			}
			else
			{
				data[17] &= unchecked((byte)-5);
			}
			data[22] = (byte)((data[22] ^ 183) & 0xFF);
			data[6] = (byte)((data[6] ^ 51) & 0xFF);
			byte b32 = (byte)(data[1] >> 7 & 0xFF);
			data[1] = (byte)(data[1] << 1 & 0xFF);
			data[1] = (byte)((data[1] | b32) & 0xFF);
			byte b33 = (byte)(data[24] >> 5 & 0xFF);
			data[24] = (byte)(data[24] << 3 & 0xFF);
			data[24] = (byte)((data[24] | b33) & 0xFF);
			byte b34 = data[9];
			data[9] = data[14];
			data[14] = b34;
			byte b35 = data[15];
			data[15] = data[30];
			data[30] = b35;
			byte b36 = data[30];
			data[30] = data[22];
			data[22] = b36;
			byte b37 = data[11];
			data[11] = data[7];
			data[7] = b37;
		}
	}
}
