using System;

namespace DorbeRia
{
  public class PacketTwister_95800354_081 : PacketTwister
  {
    public PacketTwister_95800354_081()
        : base()
    {
    }

    public override void Twist(byte[] data, int length)
    {
      length = Math.Min(data.Length, length);
      if(length < 4)
      {
        return;
      }
      length = Math.Min(data.Length, length);
      if(length < 8)
      {
        byte carry1 = (byte)((int)data[0] >> 3 & 255);
        data[0] = (byte)((int)data[0] << 5 & 255);
        data[0] = (byte)((int)data[0] | (int)carry1 & 255);
        byte bitA1 = (byte)((int)data[0] >> 1 & 1);
        byte bitB1 = (byte)((int)data[0] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[0] |= 4;
        }
        else
        {
          data[0] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        data[0] = (byte)((int)data[0] ^ 223);
        byte temp1 = data[2];
        data[2] = data[2];
        data[2] = temp1;
        byte temp2 = data[3];
        data[3] = data[1];
        data[1] = temp2;
        byte carry2 = (byte)((int)data[1] >> 6 & 255);
        data[1] = (byte)((int)data[1] << 2 & 255);
        data[1] = (byte)((int)data[1] | (int)carry2 & 255);
      }
      else if(length < 16)
      {
        byte temp1 = data[7];
        data[7] = data[4];
        data[4] = temp1;
        byte carry1 = (byte)((int)data[6] >> 4 & 255);
        data[6] = (byte)((int)data[6] << 4 & 255);
        data[6] = (byte)((int)data[6] | (int)carry1 & 255);
        byte temp2 = data[7];
        data[7] = data[5];
        data[5] = temp2;
        data[3] = (byte)((int)data[3] ^ 39);
      }
      else if(length < 32)
      {
        byte temp1 = data[6];
        data[6] = data[1];
        data[1] = temp1;
        byte bitA1 = (byte)((int)data[7] >> 6 & 1);
        byte bitB1 = (byte)((int)data[7] >> 3 & 1);
        if((int)bitA1 > 0)
        {
          data[7] |= 8;
        }
        else
        {
          data[7] &= unchecked((byte)-9);
        }
        if((int)bitB1 > 0)
        {
          data[7] |= 64;
        }
        else
        {
          data[7] &= unchecked((byte)-65);
        }
        byte bitA2 = (byte)((int)data[1] >> 5 & 1);
        byte bitB2 = (byte)((int)data[1] >> 2 & 1);
        if((int)bitA2 > 0)
        {
          data[1] |= 4;
        }
        else
        {
          data[1] &= unchecked((byte)-5);
        }
        if((int)bitB2 > 0)
        {
          data[1] |= 32;
        }
        else
        {
          data[1] &= unchecked((byte)-33);
        }
        data[6] = (byte)((int)data[6] ^ 94);
        byte temp2 = data[0];
        data[0] = data[4];
        data[4] = temp2;
        data[6] = (byte)((int)data[6] ^ 227);
        byte carry1 = (byte)((int)data[12] >> 7 & 255);
        data[12] = (byte)((int)data[12] << 1 & 255);
        data[12] = (byte)((int)data[12] | (int)carry1 & 255);
        byte temp3 = data[8];
        data[8] = data[14];
        data[14] = temp3;
        data[0] = (byte)((int)data[0] ^ 85);
        byte carry2 = (byte)((int)data[11] >> 6 & 255);
        data[11] = (byte)((int)data[11] << 2 & 255);
        data[11] = (byte)((int)data[11] | (int)carry2 & 255);
      }
      else
      {
        byte bitA1 = (byte)((int)data[14] >> 5 & 1);
        byte bitB1 = (byte)((int)data[14] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[14] |= 4;
        }
        else
        {
          data[14] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[14] |= 32;
        }
        else
        {
          data[14] &= unchecked((byte)-33);
        }
        byte bitA2 = (byte)((int)data[5] >> 7 & 1);
        byte bitB2 = (byte)((int)data[5] >> 7 & 1);
        if((int)bitA2 > 0)
        {
          data[5] |= 128;
        }
        else
        {
          data[5] &= unchecked((byte)-129);
        }
        if((int)bitB2 > 0)
        {
          data[5] |= 128;
        }
        else
        {
          data[5] &= unchecked((byte)-129);
        }
        byte bitA3 = (byte)((int)data[8] >> 5 & 1);
        byte bitB3 = (byte)((int)data[8] >> 6 & 1);
        if((int)bitA3 > 0)
        {
          data[8] |= 64;
        }
        else
        {
          data[8] &= unchecked((byte)-65);
        }
        if((int)bitB3 > 0)
        {
          data[8] |= 32;
        }
        else
        {
          data[8] &= unchecked((byte)-33);
        }
        data[6] = (byte)((int)data[6] ^ 1);
        byte carry1 = (byte)((int)data[25] >> 1 & 255);
        data[25] = (byte)((int)data[25] << 7 & 255);
        data[25] = (byte)((int)data[25] | (int)carry1 & 255);
        data[22] = (byte)((int)data[22] ^ 77);
        byte carry2 = (byte)((int)data[20] >> 6 & 255);
        data[20] = (byte)((int)data[20] << 2 & 255);
        data[20] = (byte)((int)data[20] | (int)carry2 & 255);
        data[17] = (byte)((int)data[17] ^ 115);
      }
    }

    public override void Correct(byte[] data, int length)
    {
      length = Math.Min(data.Length, length);
      if(length < 4)
      {
        return;
      }
      if(length < 8)
      {
        byte carry1 = (byte)((int)data[1] >> 2 & 255);
        data[1] = (byte)((int)data[1] << 6 & 255);
        data[1] = (byte)((int)data[1] | (int)carry1 & 255);
        byte temp1 = data[3];
        data[3] = data[1];
        data[1] = temp1;
        byte temp2 = data[2];
        data[2] = data[2];
        data[2] = temp2;
        data[0] = (byte)((int)data[0] ^ 223);
        byte bitA1 = (byte)((int)data[0] >> 1 & 1);
        byte bitB1 = (byte)((int)data[0] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[0] |= 4;
        }
        else
        {
          data[0] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        byte carry2 = (byte)((int)data[0] >> 5 & 255);
        data[0] = (byte)((int)data[0] << 3 & 255);
        data[0] = (byte)((int)data[0] | (int)carry2 & 255);
      }
      else if(length < 16)
      {
        data[3] = (byte)((int)data[3] ^ 39);
        byte temp1 = data[7];
        data[7] = data[5];
        data[5] = temp1;
        byte carry1 = (byte)((int)data[6] >> 4 & 255);
        data[6] = (byte)((int)data[6] << 4 & 255);
        data[6] = (byte)((int)data[6] | (int)carry1 & 255);
        byte temp2 = data[7];
        data[7] = data[4];
        data[4] = temp2;
      }
      else if(length < 32)
      {
        byte carry1 = (byte)((int)data[11] >> 2 & 255);
        data[11] = (byte)((int)data[11] << 6 & 255);
        data[11] = (byte)((int)data[11] | (int)carry1 & 255);
        data[0] = (byte)((int)data[0] ^ 85);
        byte temp1 = data[8];
        data[8] = data[14];
        data[14] = temp1;
        byte carry2 = (byte)((int)data[12] >> 1 & 255);
        data[12] = (byte)((int)data[12] << 7 & 255);
        data[12] = (byte)((int)data[12] | (int)carry2 & 255);
        data[6] = (byte)((int)data[6] ^ 227);
        byte temp2 = data[0];
        data[0] = data[4];
        data[4] = temp2;
        data[6] = (byte)((int)data[6] ^ 94);
        byte bitA1 = (byte)((int)data[1] >> 5 & 1);
        byte bitB1 = (byte)((int)data[1] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[1] |= 4;
        }
        else
        {
          data[1] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[1] |= 32;
        }
        else
        {
          data[1] &= unchecked((byte)-33);
        }
        byte bitA2 = (byte)((int)data[7] >> 6 & 1);
        byte bitB2 = (byte)((int)data[7] >> 3 & 1);
        if((int)bitA2 > 0)
        {
          data[7] |= 8;
        }
        else
        {
          data[7] &= unchecked((byte)-9);
        }
        if((int)bitB2 > 0)
        {
          data[7] |= 64;
        }
        else
        {
          data[7] &= unchecked((byte)-65);
        }
        byte temp3 = data[6];
        data[6] = data[1];
        data[1] = temp3;
      }
      else
      {
        data[17] = (byte)((int)data[17] ^ 115);
        byte carry1 = (byte)((int)data[20] >> 2 & 255);
        data[20] = (byte)((int)data[20] << 6 & 255);
        data[20] = (byte)((int)data[20] | (int)carry1 & 255);
        data[22] = (byte)((int)data[22] ^ 77);
        byte carry2 = (byte)((int)data[25] >> 7 & 255);
        data[25] = (byte)((int)data[25] << 1 & 255);
        data[25] = (byte)((int)data[25] | (int)carry2 & 255);
        data[6] = (byte)((int)data[6] ^ 1);
        byte bitA1 = (byte)((int)data[8] >> 5 & 1);
        byte bitB1 = (byte)((int)data[8] >> 6 & 1);
        if((int)bitA1 > 0)
        {
          data[8] |= 64;
        }
        else
        {
          data[8] &= unchecked((byte)-65);
        }
        if((int)bitB1 > 0)
        {
          data[8] |= 32;
        }
        else
        {
          data[8] &= unchecked((byte)-33);
        }
        byte bitA2 = (byte)((int)data[5] >> 7 & 1);
        byte bitB2 = (byte)((int)data[5] >> 7 & 1);
        if((int)bitA2 > 0)
        {
          data[5] |= 128;
        }
        else
        {
          data[5] &= unchecked((byte)-129);
        }
        if((int)bitB2 > 0)
        {
          data[5] |= 128;
        }
        else
        {
          data[5] &= unchecked((byte)-129);
        }
        byte bitA3 = (byte)((int)data[14] >> 5 & 1);
        byte bitB3 = (byte)((int)data[14] >> 2 & 1);
        if((int)bitA3 > 0)
        {
          data[14] |= 4;
        }
        else
        {
          data[14] &= unchecked((byte)-5);
        }
        if((int)bitB3 > 0)
        {
          data[14] |= 32;
        }
        else
        {
          data[14] &= unchecked((byte)-33);
        }
      }
    }
  }
}
