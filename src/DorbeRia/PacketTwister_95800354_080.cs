using System;

namespace DorbeRia
{
  public class PacketTwister_95800354_080 : PacketTwister
  {
    public PacketTwister_95800354_080()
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
        byte bitA1 = (byte)((int)data[3] >> 5 & 1);
        byte bitB1 = (byte)((int)data[3] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[3] |= 4;
        }
        else
        {
          data[3] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[3] |= 32;
        }
        else
        {
          data[3] &= unchecked((byte)-33);
        }
        byte temp1 = data[0];
        data[0] = data[1];
        data[1] = temp1;
        byte temp2 = data[1];
        data[1] = data[1];
        data[1] = temp2;
        byte carry1 = (byte)((int)data[3] >> 6 & 255);
        data[3] = (byte)((int)data[3] << 2 & 255);
        data[3] = (byte)((int)data[3] | (int)carry1 & 255);
        data[2] = (byte)((int)data[2] ^ 147);
        data[0] = (byte)((int)data[0] ^ 245);
        byte temp3 = data[1];
        data[1] = data[0];
        data[0] = temp3;
        byte carry2 = (byte)((int)data[1] >> 4 & 255);
        data[1] = (byte)((int)data[1] << 4 & 255);
        data[1] = (byte)((int)data[1] | (int)carry2 & 255);
      }
      else if(length < 16)
      {
        data[3] = (byte)((int)data[3] ^ 208);
        byte temp1 = data[0];
        data[0] = data[2];
        data[2] = temp1;
        byte carry1 = (byte)((int)data[4] >> 6 & 255);
        data[4] = (byte)((int)data[4] << 2 & 255);
        data[4] = (byte)((int)data[4] | (int)carry1 & 255);
      }
      else if(length < 32)
      {
        byte bitA1 = (byte)((int)data[5] >> 4 & 1);
        byte bitB1 = (byte)((int)data[5] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[5] |= 4;
        }
        else
        {
          data[5] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[5] |= 16;
        }
        else
        {
          data[5] &= unchecked((byte)-17);
        }
        byte temp1 = data[13];
        data[13] = data[13];
        data[13] = temp1;
        byte bitA2 = (byte)((int)data[5] >> 1 & 1);
        byte bitB2 = (byte)((int)data[5] >> 3 & 1);
        if((int)bitA2 > 0)
        {
          data[5] |= 8;
        }
        else
        {
          data[5] &= unchecked((byte)-9);
        }
        if((int)bitB2 > 0)
        {
          data[5] |= 2;
        }
        else
        {
          data[5] &= unchecked((byte)-3);
        }
        byte bitA3 = (byte)((int)data[0] >> 1 & 1);
        byte bitB3 = (byte)((int)data[0] >> 4 & 1);
        if((int)bitA3 > 0)
        {
          data[0] |= 16;
        }
        else
        {
          data[0] &= unchecked((byte)-17);
        }
        if((int)bitB3 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        byte bitA4 = (byte)((int)data[14] >> 5 & 1);
        byte bitB4 = (byte)((int)data[14] >> 3 & 1);
        if((int)bitA4 > 0)
        {
          data[14] |= 8;
        }
        else
        {
          data[14] &= unchecked((byte)-9);
        }
        if((int)bitB4 > 0)
        {
          data[14] |= 32;
        }
        else
        {
          data[14] &= unchecked((byte)-33);
        }
        byte temp2 = data[15];
        data[15] = data[5];
        data[5] = temp2;
        byte bitA5 = (byte)((int)data[11] >> 6 & 1);
        byte bitB5 = (byte)((int)data[11] >> 2 & 1);
        if((int)bitA5 > 0)
        {
          data[11] |= 4;
        }
        else
        {
          data[11] &= unchecked((byte)-5);
        }
        if((int)bitB5 > 0)
        {
          data[11] |= 64;
        }
        else
        {
          data[11] &= unchecked((byte)-65);
        }
        byte temp3 = data[15];
        data[15] = data[13];
        data[13] = temp3;
      }
      else
      {
        data[15] = (byte)((int)data[15] ^ 8);
        byte temp1 = data[19];
        data[19] = data[10];
        data[10] = temp1;
        byte carry1 = (byte)((int)data[11] >> 2 & 255);
        data[11] = (byte)((int)data[11] << 6 & 255);
        data[11] = (byte)((int)data[11] | (int)carry1 & 255);
        byte bitA1 = (byte)((int)data[22] >> 1 & 1);
        byte bitB1 = (byte)((int)data[22] >> 3 & 1);
        if((int)bitA1 > 0)
        {
          data[22] |= 8;
        }
        else
        {
          data[22] &= unchecked((byte)-9);
        }
        if((int)bitB1 > 0)
        {
          data[22] |= 2;
        }
        else
        {
          data[22] &= unchecked((byte)-3);
        }
        byte bitA2 = (byte)((int)data[30] >> 2 & 1);
        byte bitB2 = (byte)((int)data[30] >> 2 & 1);
        if((int)bitA2 > 0)
        {
          data[30] |= 4;
        }
        else
        {
          data[30] &= unchecked((byte)-5);
        }
        if((int)bitB2 > 0)
        {
          data[30] |= 4;
        }
        else
        {
          data[30] &= unchecked((byte)-5);
        }
        byte temp2 = data[2];
        data[2] = data[15];
        data[15] = temp2;
        byte temp3 = data[21];
        data[21] = data[10];
        data[10] = temp3;
        byte bitA3 = (byte)((int)data[20] >> 5 & 1);
        byte bitB3 = (byte)((int)data[20] >> 5 & 1);
        if((int)bitA3 > 0)
        {
          data[20] |= 32;
        }
        else
        {
          data[20] &= unchecked((byte)-33);
        }
        if((int)bitB3 > 0)
        {
          data[20] |= 32;
        }
        else
        {
          data[20] &= unchecked((byte)-33);
        }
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
        byte carry1 = (byte)((int)data[1] >> 4 & 255);
        data[1] = (byte)((int)data[1] << 4 & 255);
        data[1] = (byte)((int)data[1] | (int)carry1 & 255);
        byte temp1 = data[1];
        data[1] = data[0];
        data[0] = temp1;
        data[0] = (byte)((int)data[0] ^ 245);
        data[2] = (byte)((int)data[2] ^ 147);
        byte carry2 = (byte)((int)data[3] >> 2 & 255);
        data[3] = (byte)((int)data[3] << 6 & 255);
        data[3] = (byte)((int)data[3] | (int)carry2 & 255);
        byte temp2 = data[1];
        data[1] = data[1];
        data[1] = temp2;
        byte temp3 = data[0];
        data[0] = data[1];
        data[1] = temp3;
        byte bitA1 = (byte)((int)data[3] >> 5 & 1);
        byte bitB1 = (byte)((int)data[3] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[3] |= 4;
        }
        else
        {
          data[3] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[3] |= 32;
        }
        else
        {
          data[3] &= unchecked((byte)-33);
        }
      }
      else if(length < 16)
      {
        byte carry1 = (byte)((int)data[4] >> 2 & 255);
        data[4] = (byte)((int)data[4] << 6 & 255);
        data[4] = (byte)((int)data[4] | (int)carry1 & 255);
        byte temp1 = data[0];
        data[0] = data[2];
        data[2] = temp1;
        data[3] = (byte)((int)data[3] ^ 208);
      }
      else if(length < 32)
      {
        byte temp1 = data[15];
        data[15] = data[13];
        data[13] = temp1;
        byte bitA1 = (byte)((int)data[11] >> 6 & 1);
        byte bitB1 = (byte)((int)data[11] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[11] |= 4;
        }
        else
        {
          data[11] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[11] |= 64;
        }
        else
        {
          data[11] &= unchecked((byte)-65);
        }
        byte temp2 = data[15];
        data[15] = data[5];
        data[5] = temp2;
        byte bitA2 = (byte)((int)data[14] >> 5 & 1);
        byte bitB2 = (byte)((int)data[14] >> 3 & 1);
        if((int)bitA2 > 0)
        {
          data[14] |= 8;
        }
        else
        {
          data[14] &= unchecked((byte)-9);
        }
        if((int)bitB2 > 0)
        {
          data[14] |= 32;
        }
        else
        {
          data[14] &= unchecked((byte)-33);
        }
        byte bitA3 = (byte)((int)data[0] >> 1 & 1);
        byte bitB3 = (byte)((int)data[0] >> 4 & 1);
        if((int)bitA3 > 0)
        {
          data[0] |= 16;
        }
        else
        {
          data[0] &= unchecked((byte)-17);
        }
        if((int)bitB3 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        byte bitA4 = (byte)((int)data[5] >> 1 & 1);
        byte bitB4 = (byte)((int)data[5] >> 3 & 1);
        if((int)bitA4 > 0)
        {
          data[5] |= 8;
        }
        else
        {
          data[5] &= unchecked((byte)-9);
        }
        if((int)bitB4 > 0)
        {
          data[5] |= 2;
        }
        else
        {
          data[5] &= unchecked((byte)-3);
        }
        byte temp3 = data[13];
        data[13] = data[13];
        data[13] = temp3;
        byte bitA5 = (byte)((int)data[5] >> 4 & 1);
        byte bitB5 = (byte)((int)data[5] >> 2 & 1);
        if((int)bitA5 > 0)
        {
          data[5] |= 4;
        }
        else
        {
          data[5] &= unchecked((byte)-5);
        }
        if((int)bitB5 > 0)
        {
          data[5] |= 16;
        }
        else
        {
          data[5] &= unchecked((byte)-17);
        }
      }
      else
      {
        byte bitA1 = (byte)((int)data[20] >> 5 & 1);
        byte bitB1 = (byte)((int)data[20] >> 5 & 1);
        if((int)bitA1 > 0)
        {
          data[20] |= 32;
        }
        else
        {
          data[20] &= unchecked((byte)-33);
        }
        if((int)bitB1 > 0)
        {
          data[20] |= 32;
        }
        else
        {
          data[20] &= unchecked((byte)-33);
        }
        byte temp1 = data[21];
        data[21] = data[10];
        data[10] = temp1;
        byte temp2 = data[2];
        data[2] = data[15];
        data[15] = temp2;
        byte bitA2 = (byte)((int)data[30] >> 2 & 1);
        byte bitB2 = (byte)((int)data[30] >> 2 & 1);
        if((int)bitA2 > 0)
        {
          data[30] |= 4;
        }
        else
        {
          data[30] &= unchecked((byte)-5);
        }
        if((int)bitB2 > 0)
        {
          data[30] |= 4;
        }
        else
        {
          data[30] &= unchecked((byte)-5);
        }
        byte bitA3 = (byte)((int)data[22] >> 1 & 1);
        byte bitB3 = (byte)((int)data[22] >> 3 & 1);
        if((int)bitA3 > 0)
        {
          data[22] |= 8;
        }
        else
        {
          data[22] &= unchecked((byte)-9);
        }
        if((int)bitB3 > 0)
        {
          data[22] |= 2;
        }
        else
        {
          data[22] &= unchecked((byte)-3);
        }
        byte carry1 = (byte)((int)data[11] >> 6 & 255);
        data[11] = (byte)((int)data[11] << 2 & 255);
        data[11] = (byte)((int)data[11] | (int)carry1 & 255);
        byte temp3 = data[19];
        data[19] = data[10];
        data[10] = temp3;
        data[15] = (byte)((int)data[15] ^ 8);
      }
    }
  }
}
