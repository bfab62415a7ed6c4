namespace DorbeRia
{
    using System;

    public class PacketTwister_95800354_001 : PacketTwister
    {
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length >= 4)
            {
                if (length < 8)
                {
                    byte num = (byte) ((data[0] >> 1) & 0xff);
                    data[0] = (byte) ((data[0] << 7) & 0xff);
                    data[0] = (byte) ((data[0] | num) & 0xff);
                    byte num2 = (byte) ((data[3] >> 1) & 1);
                    byte num3 = (byte) ((data[3] >> 3) & 1);
                    if (num2 > 0)
                    {
                        data[3] = (byte) (data[3] | 8);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-9));
                    }
                    if (num3 > 0)
                    {
                        data[3] = (byte) (data[3] | 2);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-3));
                    }
                    byte num4 = (byte) ((data[2] >> 4) & 1);
                    byte num5 = (byte) ((data[2] >> 2) & 1);
                    if (num4 > 0)
                    {
                        data[2] = (byte) (data[2] | 4);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-5));
                    }
                    if (num5 > 0)
                    {
                        data[2] = (byte) (data[2] | 0x10);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-17));
                    }
                    data[1] = (byte) (data[1] ^ 0xd5);
                    byte num6 = (byte) ((data[3] >> 2) & 0xff);
                    data[3] = (byte) ((data[3] << 6) & 0xff);
                    data[3] = (byte) ((data[3] | num6) & 0xff);
                    byte num7 = (byte) ((data[3] >> 5) & 0xff);
                    data[3] = (byte) ((data[3] << 3) & 0xff);
                    data[3] = (byte) ((data[3] | num7) & 0xff);
                    byte num8 = data[1];
                    data[1] = data[0];
                    data[0] = num8;
                    data[1] = (byte) (data[1] ^ 0xc6);
                    byte num9 = (byte) ((data[1] >> 4) & 0xff);
                    data[1] = (byte) ((data[1] << 4) & 0xff);
                    data[1] = (byte) ((data[1] | num9) & 0xff);
                }
                else if (length < 0x10)
                {
                    byte num10 = (byte) ((data[3] >> 2) & 0xff);
                    data[3] = (byte) ((data[3] << 6) & 0xff);
                    data[3] = (byte) ((data[3] | num10) & 0xff);
                    byte num11 = (byte) ((data[2] >> 6) & 0xff);
                    data[2] = (byte) ((data[2] << 2) & 0xff);
                    data[2] = (byte) ((data[2] | num11) & 0xff);
                    byte num12 = (byte) ((data[5] >> 6) & 1);
                    byte num13 = (byte) ((data[5] >> 2) & 1);
                    if (num12 > 0)
                    {
                        data[5] = (byte) (data[5] | 4);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-5));
                    }
                    if (num13 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                    data[2] = (byte) (data[2] ^ 0xca);
                    byte num14 = data[1];
                    data[1] = data[0];
                    data[0] = num14;
                    byte num15 = (byte) ((data[5] >> 4) & 0xff);
                    data[5] = (byte) ((data[5] << 4) & 0xff);
                    data[5] = (byte) ((data[5] | num15) & 0xff);
                    data[5] = (byte) (data[5] ^ 0xba);
                    byte num16 = data[3];
                    data[3] = data[7];
                    data[7] = num16;
                    byte num17 = (byte) ((data[3] >> 6) & 0xff);
                    data[3] = (byte) ((data[3] << 2) & 0xff);
                    data[3] = (byte) ((data[3] | num17) & 0xff);
                    byte num18 = (byte) ((data[4] >> 2) & 1);
                    byte num19 = (byte) ((data[4] >> 7) & 1);
                    if (num18 > 0)
                    {
                        data[4] = (byte) (data[4] | 0x80);
                    }
                    else
                    {
                        data[4] = (byte) (data[4] & unchecked((uint)-129));
                    }
                    if (num19 > 0)
                    {
                        data[4] = (byte) (data[4] | 4);
                    }
                    else
                    {
                        data[4] = (byte) (data[4] & unchecked((uint)-5));
                    }
                    byte num20 = (byte) ((data[0] >> 3) & 0xff);
                    data[0] = (byte) ((data[0] << 5) & 0xff);
                    data[0] = (byte) ((data[0] | num20) & 0xff);
                }
                else if (length < 0x20)
                {
                    data[5] = (byte) (data[5] ^ 0x68);
                    byte num21 = data[9];
                    data[9] = data[10];
                    data[10] = num21;
                    byte num22 = (byte) ((data[3] >> 3) & 1);
                    byte num23 = (byte) ((data[3] >> 6) & 1);
                    if (num22 > 0)
                    {
                        data[3] = (byte) (data[3] | 0x40);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-65));
                    }
                    if (num23 > 0)
                    {
                        data[3] = (byte) (data[3] | 8);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-9));
                    }
                    byte num24 = (byte) ((data[5] >> 5) & 1);
                    byte num25 = (byte) ((data[5] >> 6) & 1);
                    if (num24 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                    if (num25 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x20);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-33));
                    }
                    byte num26 = data[8];
                    data[8] = data[11];
                    data[11] = num26;
                    data[7] = (byte) (data[7] ^ 0xbf);
                    byte num27 = (byte) ((data[15] >> 5) & 0xff);
                    data[15] = (byte) ((data[15] << 3) & 0xff);
                    data[15] = (byte) ((data[15] | num27) & 0xff);
                    data[14] = (byte) (data[14] ^ 0x8f);
                    data[6] = (byte) (data[6] ^ 140);
                    byte num28 = data[2];
                    data[2] = data[14];
                    data[14] = num28;
                }
                else
                {
                    byte num29 = (byte) ((data[17] >> 4) & 0xff);
                    data[17] = (byte) ((data[17] << 4) & 0xff);
                    data[17] = (byte) ((data[17] | num29) & 0xff);
                    data[4] = (byte) (data[4] ^ 0xf7);
                    data[30] = (byte) (data[30] ^ 230);
                    byte num30 = (byte) ((data[17] >> 6) & 0xff);
                    data[17] = (byte) ((data[17] << 2) & 0xff);
                    data[17] = (byte) ((data[17] | num30) & 0xff);
                    byte num31 = (byte) ((data[16] >> 2) & 1);
                    byte num32 = (byte) ((data[16] >> 4) & 1);
                    if (num31 > 0)
                    {
                        data[16] = (byte) (data[16] | 0x10);
                    }
                    else
                    {
                        data[16] = (byte) (data[16] & unchecked((uint)-17));
                    }
                    if (num32 > 0)
                    {
                        data[16] = (byte) (data[16] | 4);
                    }
                    else
                    {
                        data[16] = (byte) (data[16] & unchecked((uint)-5));
                    }
                    byte num33 = (byte) ((data[5] >> 2) & 0xff);
                    data[5] = (byte) ((data[5] << 6) & 0xff);
                    data[5] = (byte) ((data[5] | num33) & 0xff);
                    byte num34 = (byte) ((data[6] >> 4) & 1);
                    byte num35 = (byte) ((data[6] >> 3) & 1);
                    if (num34 > 0)
                    {
                        data[6] = (byte) (data[6] | 8);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-9));
                    }
                    if (num35 > 0)
                    {
                        data[6] = (byte) (data[6] | 0x10);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-17));
                    }
                    byte num36 = (byte) ((data[25] >> 7) & 0xff);
                    data[25] = (byte) ((data[25] << 1) & 0xff);
                    data[25] = (byte) ((data[25] | num36) & 0xff);
                    data[27] = (byte) (data[27] ^ 0x68);
                    byte num37 = (byte) ((data[9] >> 1) & 0xff);
                    data[9] = (byte) ((data[9] << 7) & 0xff);
                    data[9] = (byte) ((data[9] | num37) & 0xff);
                    byte num38 = (byte) ((data[5] >> 5) & 0xff);
                    data[5] = (byte) ((data[5] << 3) & 0xff);
                    data[5] = (byte) ((data[5] | num38) & 0xff);
                }
            }
        }

        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length >= 4)
            {
                length = Math.Min(data.Length, length);
                if (length < 8)
                {
                    byte num = (byte) ((data[1] >> 4) & 0xff);
                    data[1] = (byte) ((data[1] << 4) & 0xff);
                    data[1] = (byte) ((data[1] | num) & 0xff);
                    data[1] = (byte) (data[1] ^ 0xc6);
                    byte num2 = data[1];
                    data[1] = data[0];
                    data[0] = num2;
                    byte num3 = (byte) ((data[3] >> 3) & 0xff);
                    data[3] = (byte) ((data[3] << 5) & 0xff);
                    data[3] = (byte) ((data[3] | num3) & 0xff);
                    byte num4 = (byte) ((data[3] >> 6) & 0xff);
                    data[3] = (byte) ((data[3] << 2) & 0xff);
                    data[3] = (byte) ((data[3] | num4) & 0xff);
                    data[1] = (byte) (data[1] ^ 0xd5);
                    byte num5 = (byte) ((data[2] >> 4) & 1);
                    byte num6 = (byte) ((data[2] >> 2) & 1);
                    if (num5 > 0)
                    {
                        data[2] = (byte) (data[2] | 4);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-5));
                    }
                    if (num6 > 0)
                    {
                        data[2] = (byte) (data[2] | 0x10);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-17));
                    }
                    byte num7 = (byte) ((data[3] >> 1) & 1);
                    byte num8 = (byte) ((data[3] >> 3) & 1);
                    if (num7 > 0)
                    {
                        data[3] = (byte) (data[3] | 8);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-9));
                    }
                    if (num8 > 0)
                    {
                        data[3] = (byte) (data[3] | 2);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-3));
                    }
                    byte num9 = (byte) ((data[0] >> 7) & 0xff);
                    data[0] = (byte) ((data[0] << 1) & 0xff);
                    data[0] = (byte) ((data[0] | num9) & 0xff);
                }
                else if (length < 0x10)
                {
                    byte num10 = (byte) ((data[0] >> 5) & 0xff);
                    data[0] = (byte) ((data[0] << 3) & 0xff);
                    data[0] = (byte) ((data[0] | num10) & 0xff);
                    byte num11 = (byte) ((data[4] >> 2) & 1);
                    byte num12 = (byte) ((data[4] >> 7) & 1);
                    if (num11 > 0)
                    {
                        data[4] = (byte) (data[4] | 0x80);
                    }
                    else
                    {
                        data[4] = (byte) (data[4] & unchecked((uint)-129));
                    }
                    if (num12 > 0)
                    {
                        data[4] = (byte) (data[4] | 4);
                    }
                    else
                    {
                        data[4] = (byte) (data[4] & unchecked((uint)-5));
                    }
                    byte num13 = (byte) ((data[3] >> 2) & 0xff);
                    data[3] = (byte) ((data[3] << 6) & 0xff);
                    data[3] = (byte) ((data[3] | num13) & 0xff);
                    byte num14 = data[3];
                    data[3] = data[7];
                    data[7] = num14;
                    data[5] = (byte) (data[5] ^ 0xba);
                    byte num15 = (byte) ((data[5] >> 4) & 0xff);
                    data[5] = (byte) ((data[5] << 4) & 0xff);
                    data[5] = (byte) ((data[5] | num15) & 0xff);
                    byte num16 = data[1];
                    data[1] = data[0];
                    data[0] = num16;
                    data[2] = (byte) (data[2] ^ 0xca);
                    byte num17 = (byte) ((data[3] >> 6) & 0xff);
                    data[3] = (byte) ((data[3] << 2) & 0xff);
                    data[3] = (byte) ((data[3] | num17) & 0xff);
                    byte num18 = (byte) ((data[2] >> 2) & 0xff);
                    data[2] = (byte) ((data[2] << 6) & 0xff);
                    data[2] = (byte) ((data[2] | num18) & 0xff);
                    byte num19 = (byte) ((data[5] >> 6) & 1);
                    byte num20 = (byte) ((data[5] >> 2) & 1);
                    if (num19 > 0)
                    {
                        data[5] = (byte) (data[5] | 4);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-5));
                    }
                    if (num20 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                }
                else if (length < 0x20)
                {
                    byte num21 = data[2];
                    data[2] = data[14];
                    data[14] = num21;
                    data[6] = (byte) (data[6] ^ 140);
                    data[14] = (byte) (data[14] ^ 0x8f);
                    byte num22 = (byte) ((data[15] >> 3) & 0xff);
                    data[15] = (byte) ((data[15] << 5) & 0xff);
                    data[15] = (byte) ((data[15] | num22) & 0xff);
                    data[7] = (byte) (data[7] ^ 0xbf);
                    byte num23 = data[8];
                    data[8] = data[11];
                    data[11] = num23;
                    byte num24 = (byte) ((data[5] >> 5) & 1);
                    byte num25 = (byte) ((data[5] >> 6) & 1);
                    if (num24 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                    if (num25 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x20);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-33));
                    }
                    byte num26 = (byte) ((data[3] >> 3) & 1);
                    byte num27 = (byte) ((data[3] >> 6) & 1);
                    if (num26 > 0)
                    {
                        data[3] = (byte) (data[3] | 0x40);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-65));
                    }
                    if (num27 > 0)
                    {
                        data[3] = (byte) (data[3] | 8);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-9));
                    }
                    byte num28 = data[9];
                    data[9] = data[10];
                    data[10] = num28;
                    data[5] = (byte) (data[5] ^ 0x68);
                }
                else
                {
                    byte num21 = (byte) ((data[5] >> 3) & 0xff);
                    data[5] = (byte) ((data[5] << 5) & 0xff);
                    data[5] = (byte) ((data[5] | num21) & 0xff);
                    byte num22 = (byte) ((data[9] >> 7) & 0xff);
                    data[9] = (byte) ((data[9] << 1) & 0xff);
                    data[9] = (byte) ((data[9] | num22) & 0xff);
                    data[27] = (byte) (data[27] ^ 0x68);
                    byte num23 = (byte) ((data[25] >> 1) & 0xff);
                    data[25] = (byte) ((data[25] << 7) & 0xff);
                    data[25] = (byte) ((data[25] | num23) & 0xff);
                    byte num24 = (byte) ((data[6] >> 4) & 1);
                    byte num25 = (byte) ((data[6] >> 3) & 1);
                    if (num24 > 0)
                    {
                        data[6] = (byte) (data[6] | 8);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-9));
                    }
                    if (num25 > 0)
                    {
                        data[6] = (byte) (data[6] | 0x10);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-17));
                    }
                    byte num26 = (byte) ((data[5] >> 6) & 0xff);
                    data[5] = (byte) ((data[5] << 2) & 0xff);
                    data[5] = (byte) ((data[5] | num26) & 0xff);
                    byte num27 = (byte) ((data[16] >> 2) & 1);
                    byte num28 = (byte) ((data[16] >> 4) & 1);
                    if (num27 > 0)
                    {
                        data[16] = (byte) (data[16] | 0x10);
                    }
                    else
                    {
                        data[16] = (byte) (data[16] & unchecked((uint)-17));
                    }
                    if (num28 > 0)
                    {
                        data[16] = (byte) (data[16] | 4);
                    }
                    else
                    {
                        data[16] = (byte) (data[16] & unchecked((uint)-5));
                    }
                    byte num29 = (byte) ((data[17] >> 2) & 0xff);
                    data[17] = (byte) ((data[17] << 6) & 0xff);
                    data[17] = (byte) ((data[17] | num29) & 0xff);
                    data[30] = (byte) (data[30] ^ 230);
                    data[4] = (byte) (data[4] ^ 0xf7);
                    byte num30 = (byte) ((data[17] >> 4) & 0xff);
                    data[17] = (byte) ((data[17] << 4) & 0xff);
                    data[17] = (byte) ((data[17] | num30) & 0xff);
                }
            }
        }
    }
}
