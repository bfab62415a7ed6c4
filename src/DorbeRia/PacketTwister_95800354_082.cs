using System;
namespace DorbeRia
{
	public class PacketTwister_95800354_082 : PacketTwister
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
				byte b = (byte)(data[2] >> 1 & 0xFF);
				data[2] = (byte)(data[2] << 7 & 0xFF);
				data[2] = (byte)((data[2] | b) & 0xFF);
				byte b2 = data[1];
				data[1] = data[3];
				data[3] = b2;
				byte b3 = (byte)(data[1] >> 3 & 0xFF);
				data[1] = (byte)(data[1] << 5 & 0xFF);
				data[1] = (byte)((data[1] | b3) & 0xFF);
				data[2] = (byte)(data[2] ^ 0xC3);
				byte b4 = (byte)(data[2] >> 6 & 1);
				byte b5 = (byte)(data[2] >> 5 & 1);
				if (b4 > 0)
				{
					data[2] |= 32;
				}
				else
				{
					data[2] &= unchecked((byte)-33);
				}
				if (b5 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				byte b6 = (byte)(data[3] >> 6 & 0xFF);
				data[3] = (byte)(data[3] << 2 & 0xFF);
				data[3] = (byte)((data[3] | b6) & 0xFF);
				byte b7 = (byte)(data[1] >> 1 & 1);
				byte b8 = (byte)(data[1] >> 2 & 1);
				if (b7 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (b8 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				data[3] = (byte)(data[3] ^ 0x39);
				byte b9 = data[2];
				data[2] = data[3];
				data[3] = b9;
				byte b10 = (byte)(data[3] >> 2 & 1);
				byte b11 = (byte)(data[3] >> 1 & 1);
				if (b10 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (b11 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				data[1] = (byte)(data[1] ^ 1);
				byte b12 = (byte)(data[3] >> 6 & 0xFF);
				data[3] = (byte)(data[3] << 2 & 0xFF);
				data[3] = (byte)((data[3] | b12) & 0xFF);
				byte b13 = (byte)(data[0] >> 3 & 1);
				byte b14 = (byte)(data[0] >> 2 & 1);
				if (b13 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b14 > 0)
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
				data[2] = (byte)(data[2] ^ 0xFD);
				byte b15 = (byte)(data[5] >> 5 & 0xFF);
				data[5] = (byte)(data[5] << 3 & 0xFF);
				data[5] = (byte)((data[5] | b15) & 0xFF);
				byte b16 = (byte)(data[7] >> 2 & 0xFF);
				data[7] = (byte)(data[7] << 6 & 0xFF);
				data[7] = (byte)((data[7] | b16) & 0xFF);
				data[5] = (byte)(data[5] ^ 0x33);
				byte b17 = (byte)(data[4] >> 3 & 0xFF);
				data[4] = (byte)(data[4] << 5 & 0xFF);
				data[4] = (byte)((data[4] | b17) & 0xFF);
				data[7] = (byte)(data[7] ^ 0xD2);
				data[1] = (byte)(data[1] ^ 0x24);
				byte b18 = data[5];
				data[5] = data[5];
				data[5] = b18;
				byte b19 = data[4];
				data[4] = data[2];
				data[2] = b19;
			}
			else if (length < 32)
			{
				byte b20 = (byte)(data[0] >> 1 & 0xFF);
				data[0] = (byte)(data[0] << 7 & 0xFF);
				data[0] = (byte)((data[0] | b20) & 0xFF);
				data[9] = (byte)(data[9] ^ 0xDD);
				byte b21 = (byte)(data[14] >> 1 & 1);
				byte b22 = (byte)(data[14] >> 6 & 1);
				if (b21 > 0)
				{
					data[14] |= 64;
				}
				else
				{
					data[14] &= unchecked((byte)-65);
				}
				if (b22 > 0)
				{
					data[14] |= 2;
				}
				else
				{
					data[14] &= unchecked((byte)-3);
				}
				data[4] = (byte)(data[4] ^ 0x74);
				byte b23 = (byte)(data[2] >> 1 & 1);
				byte b24 = (byte)(data[2] >> 4 & 1);
				if (b23 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				if (b24 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				byte b25 = data[7];
				data[7] = data[1];
				data[1] = b25;
				byte b26 = (byte)(data[11] >> 5 & 1);
				byte b27 = (byte)(data[11] >> 3 & 1);
				if (b26 > 0)
				{
					data[11] |= 8;
				}
				else
				{
					data[11] &= unchecked((byte)-9);
				}
				if (b27 > 0)
				{
					data[11] |= 32;
				}
				else
				{
					data[11] &= unchecked((byte)-33);
				}
				byte b28 = (byte)(data[0] >> 5 & 1);
				byte b29 = (byte)(data[0] >> 2 & 1);
				if (b28 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b29 > 0)
				{
					data[0] |= 32;
				}
				else
				{
					data[0] &= unchecked((byte)-33);
				}
				byte b30 = data[9];
				data[9] = data[14];
				data[14] = b30;
				byte b31 = (byte)(data[13] >> 3 & 0xFF);
				data[13] = (byte)(data[13] << 5 & 0xFF);
				data[13] = (byte)((data[13] | b31) & 0xFF);
				byte b32 = data[7];
				data[7] = data[11];
				data[11] = b32;
				byte b33 = data[11];
				data[11] = data[0];
				data[0] = b33;
				data[13] = (byte)(data[13] ^ 0x05);
			}
			else
			{
				data[15] = (byte)(data[15] ^ 0x57);
				byte b34 = data[27];
				data[27] = data[25];
				data[25] = b34;
				byte b35 = (byte)(data[26] >> 5 & 0xFF);
				data[26] = (byte)(data[26] << 3 & 0xFF);
				data[26] = (byte)((data[26] | b35) & 0xFF);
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
					data[0] |= 8;
				}
				else
				{
					data[0] &= unchecked((byte)-9);
				}
				byte b3 = (byte)(data[3] >> 2 & 0xFF);
				data[3] = (byte)(data[3] << 6 & 0xFF);
				data[3] = (byte)((data[3] | b3) & 0xFF);
				data[1] = (byte)(data[1] ^ 1);
				byte b4 = (byte)(data[3] >> 2 & 1);
				byte b5 = (byte)(data[3] >> 1 & 1);
				if (b4 > 0)
				{
					data[3] |= 2;
				}
				else
				{
					data[3] &= unchecked((byte)-3);
				}
				if (b5 > 0)
				{
					data[3] |= 4;
				}
				else
				{
					data[3] &= unchecked((byte)-5);
				}
				byte b6 = data[2];
				data[2] = data[3];
				data[3] = b6;
				data[3] = (byte)(data[3] ^ 0x39);
				byte b7 = (byte)(data[1] >> 1 & 1);
				byte b8 = (byte)(data[1] >> 2 & 1);
				if (b7 > 0)
				{
					data[1] |= 4;
				}
				else
				{
					data[1] &= unchecked((byte)-5);
				}
				if (b8 > 0)
				{
					data[1] |= 2;
				}
				else
				{
					data[1] &= unchecked((byte)-3);
				}
				byte b9 = (byte)(data[3] >> 2 & 0xFF);
				data[3] = (byte)(data[3] << 6 & 0xFF);
				data[3] = (byte)((data[3] | b9) & 0xFF);
				byte b10 = (byte)(data[2] >> 6 & 1);
				byte b11 = (byte)(data[2] >> 5 & 1);
				if (b10 > 0)
				{
					data[2] |= 32;
				}
				else
				{
					data[2] &= unchecked((byte)-33);
				}
				if (b11 > 0)
				{
					data[2] |= 64;
				}
				else
				{
					data[2] &= unchecked((byte)-65);
				}
				data[2] = (byte)(data[2] ^ 0xC3);
				byte b12 = (byte)(data[1] >> 5 & 0xFF);
				data[1] = (byte)(data[1] << 3 & 0xFF);
				data[1] = (byte)((data[1] | b12) & 0xFF);
				byte b13 = data[1];
				data[1] = data[3];
				data[3] = b13;
				byte b14 = (byte)(data[2] >> 7 & 0xFF);
				data[2] = (byte)(data[2] << 1 & 0xFF);
				data[2] = (byte)((data[2] | b14) & 0xFF);
			}
			else if (length < 16)
			{
				byte b15 = data[4];
				data[4] = data[2];
				data[2] = b15;
				byte b16 = data[5];
				data[5] = data[5];
				data[5] = b16;
				data[1] = (byte)(data[1] ^ 0x24);
				data[7] = (byte)(data[7] ^ 0xD2);
				byte b17 = (byte)(data[4] >> 5 & 0xFF);
				data[4] = (byte)(data[4] << 3 & 0xFF);
				data[4] = (byte)((data[4] | b17) & 0xFF);
				data[5] = (byte)(data[5] ^ 0x33);
				byte b18 = (byte)(data[7] >> 6 & 0xFF);
				data[7] = (byte)(data[7] << 2 & 0xFF);
				data[7] = (byte)((data[7] | b18) & 0xFF);
				byte b19 = (byte)(data[5] >> 3 & 0xFF);
				data[5] = (byte)(data[5] << 5 & 0xFF);
				data[5] = (byte)((data[5] | b19) & 0xFF);
				data[2] = (byte)(data[2] ^ 0xFD);
			}
			else if (length < 32)
			{
				data[13] = (byte)(data[13] ^ 0x05);
				byte b20 = data[11];
				data[11] = data[0];
				data[0] = b20;
				byte b21 = data[7];
				data[7] = data[11];
				data[11] = b21;
				byte b22 = (byte)(data[13] >> 5 & 0xFF);
				data[13] = (byte)(data[13] << 3 & 0xFF);
				data[13] = (byte)((data[13] | b22) & 0xFF);
				byte b23 = data[9];
				data[9] = data[14];
				data[14] = b23;
				byte b24 = (byte)(data[0] >> 5 & 1);
				byte b25 = (byte)(data[0] >> 2 & 1);
				if (b24 > 0)
				{
					data[0] |= 4;
				}
				else
				{
					data[0] &= unchecked((byte)-5);
				}
				if (b25 > 0)
				{
					data[0] |= 32;
				}
				else
				{
					data[0] &= unchecked((byte)-33);
				}
				byte b26 = (byte)(data[11] >> 5 & 1);
				byte b27 = (byte)(data[11] >> 3 & 1);
				if (b26 > 0)
				{
					data[11] |= 8;
				}
				else
				{
					data[11] &= unchecked((byte)-9);
				}
				if (b27 > 0)
				{
					data[11] |= 32;
				}
				else
				{
					data[11] &= unchecked((byte)-33);
				}
				byte b28 = data[7];
				data[7] = data[1];
				data[1] = b28;
				byte b29 = (byte)(data[2] >> 1 & 1);
				byte b30 = (byte)(data[2] >> 4 & 1);
				if (b29 > 0)
				{
					data[2] |= 16;
				}
				else
				{
					data[2] &= unchecked((byte)-17);
				}
				if (b30 > 0)
				{
					data[2] |= 2;
				}
				else
				{
					data[2] &= unchecked((byte)-3);
				}
				data[4] = (byte)(data[4] ^ 0x74);
				byte b31 = (byte)(data[14] >> 1 & 1);
				byte b32 = (byte)(data[14] >> 6 & 1);
				if (b31 > 0)
				{
					data[14] |= 64;
				}
				else
				{
					data[14] &= unchecked((byte)-65);
				}
				if (b32 > 0)
				{
					data[14] |= 2;
				}
				else
				{
					data[14] &= unchecked((byte)-3);
				}
				data[9] = (byte)(data[9] ^ 0xDD);
				byte b33 = (byte)(data[0] >> 7 & 0xFF);
				data[0] = (byte)(data[0] << 1 & 0xFF);
				data[0] = (byte)((data[0] | b33) & 0xFF);
			}
			else
			{
				byte b34 = (byte)(data[26] >> 3 & 0xFF);
				data[26] = (byte)(data[26] << 5 & 0xFF);
				data[26] = (byte)((data[26] | b34) & 0xFF);
				byte b35 = data[27];
				data[27] = data[25];
				data[25] = b35;
				data[15] = (byte)(data[15] ^ 0x57);
			}
		}
	}
}
