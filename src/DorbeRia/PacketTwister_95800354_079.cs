using System;

namespace DorbeRia
{
  public class PacketTwister_95800354_079 : PacketTwister
  {
    public PacketTwister_95800354_079()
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
        data[1] = (byte)((int)data[1] ^ 213);
        byte temp1 = data[1];
        data[1] = data[3];
        data[3] = temp1;
        data[0] = (byte)((int)data[0] ^ 159);
        data[1] = (byte)((int)data[1] ^ 231);
        byte temp2 = data[3];
        data[3] = data[2];
        data[2] = temp2;
        byte bitA1 = (byte)((int)data[3] >> 4 & 1);
        byte bitB1 = (byte)((int)data[3] >> 6 & 1);
        if((int)bitA1 > 0)
        {
          data[3] |= 64;
        }
        else
        {
          data[3] &= unchecked((byte)-65);
        }
        if((int)bitB1 > 0)
        {
          data[3] |= 16;
        }
        else
        {
          data[3] &= unchecked((byte)-17);
        }
        byte temp3 = data[0];
        data[0] = data[0];
        data[0] = temp3;
        byte bitA2 = (byte)((int)data[2] >> 7 & 1);
        byte bitB2 = (byte)((int)data[2] >> 2 & 1);
        if((int)bitA2 > 0)
        {
          data[2] |= 4;
        }
        else
        {
          data[2] &= unchecked((byte)-5);
        }
        if((int)bitB2 > 0)
        {
          data[2] |= 128;
        }
        else
        {
          data[2] &= unchecked((byte)-129);
        }
        byte carry1 = (byte)((int)data[3] >> 3 & 255);
        data[3] = (byte)((int)data[3] << 5 & 255);
        data[3] = (byte)((int)data[3] | (int)carry1 & 255);
        data[2] = (byte)((int)data[2] ^ 150);
        byte temp4 = data[3];
        data[3] = data[2];
        data[2] = temp4;
        data[2] = (byte)((int)data[2] ^ 23);
        byte bitA3 = (byte)((int)data[2] >> 1 & 1);
        byte bitB3 = (byte)((int)data[2] >> 1 & 1);
        if((int)bitA3 > 0)
        {
          data[2] |= 2;
        }
        else
        {
          data[2] &= unchecked((byte)-3);
        }
        if((int)bitB3 > 0)
        {
          data[2] |= 2;
        }
        else
        {
          data[2] &= unchecked((byte)-3);
        }
      }
      else if(length < 16)
      {
        byte bitA1 = (byte)((int)data[1] >> 1 & 1);
        byte bitB1 = (byte)((int)data[1] >> 4 & 1);
        if((int)bitA1 > 0)
        {
          data[1] |= 16;
        }
        else
        {
          data[1] &= unchecked((byte)-17);
        }
        if((int)bitB1 > 0)
        {
          data[1] |= 2;
        }
        else
        {
          data[1] &= unchecked((byte)-3);
        }
        data[3] = (byte)((int)data[3] ^ 200);
        data[6] = (byte)((int)data[6] ^ 218);
        byte bitA2 = (byte)((int)data[0] >> 2 & 1);
        byte bitB2 = (byte)((int)data[0] >> 1 & 1);
        if((int)bitA2 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        if((int)bitB2 > 0)
        {
          data[0] |= 4;
        }
        else
        {
          data[0] &= unchecked((byte)-5);
        }
        byte carry1 = (byte)((int)data[0] >> 6 & 255);
        data[0] = (byte)((int)data[0] << 2 & 255);
        data[0] = (byte)((int)data[0] | (int)carry1 & 255);
      }
      else if(length < 32)
      {
        data[2] = (byte)((int)data[2] ^ 245);
        byte bitA1 = (byte)((int)data[8] >> 1 & 1);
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
          data[8] |= 2;
        }
        else
        {
          data[8] &= unchecked((byte)-3);
        }
        byte bitA2 = (byte)((int)data[7] >> 3 & 1);
        byte bitB2 = (byte)((int)data[7] >> 6 & 1);
        if((int)bitA2 > 0)
        {
          data[7] |= 64;
        }
        else
        {
          data[7] &= unchecked((byte)-65);
        }
        if((int)bitB2 > 0)
        {
          data[7] |= 8;
        }
        else
        {
          data[7] &= unchecked((byte)-9);
        }
        byte bitA3 = (byte)((int)data[12] >> 3 & 1);
        byte bitB3 = (byte)((int)data[12] >> 2 & 1);
        if((int)bitA3 > 0)
        {
          data[12] |= 4;
        }
        else
        {
          data[12] &= unchecked((byte)-5);
        }
        if((int)bitB3 > 0)
        {
          data[12] |= 8;
        }
        else
        {
          data[12] &= unchecked((byte)-9);
        }
        byte carry1 = (byte)((int)data[4] >> 4 & 255);
        data[4] = (byte)((int)data[4] << 4 & 255);
        data[4] = (byte)((int)data[4] | (int)carry1 & 255);
        byte temp1 = data[7];
        data[7] = data[0];
        data[0] = temp1;
        data[11] = (byte)((int)data[11] ^ 82);
        byte carry2 = (byte)((int)data[7] >> 1 & 255);
        data[7] = (byte)((int)data[7] << 7 & 255);
        data[7] = (byte)((int)data[7] | (int)carry2 & 255);
      }
      else
      {
        byte temp1 = data[3];
        data[3] = data[27];
        data[27] = temp1;
        data[12] = (byte)((int)data[12] ^ 181);
        byte bitA1 = (byte)((int)data[26] >> 5 & 1);
        byte bitB1 = (byte)((int)data[26] >> 7 & 1);
        if((int)bitA1 > 0)
        {
          data[26] |= 128;
        }
        else
        {
          data[26] &= unchecked((byte)-129);
        }
        if((int)bitB1 > 0)
        {
          data[26] |= 32;
        }
        else
        {
          data[26] &= unchecked((byte)-33);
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
        byte bitA1 = (byte)((int)data[2] >> 1 & 1);
        byte bitB1 = (byte)((int)data[2] >> 1 & 1);
        if((int)bitA1 > 0)
        {
          data[2] |= 2;
        }
        else
        {
          data[2] &= unchecked((byte)-3);
        }
        if((int)bitB1 > 0)
        {
          data[2] |= 2;
        }
        else
        {
          data[2] &= unchecked((byte)-3);
        }
        data[2] = (byte)((int)data[2] ^ 23);
        byte temp1 = data[3];
        data[3] = data[2];
        data[2] = temp1;
        data[2] = (byte)((int)data[2] ^ 150);
        byte carry1 = (byte)((int)data[3] >> 5 & 255);
        data[3] = (byte)((int)data[3] << 3 & 255);
        data[3] = (byte)((int)data[3] | (int)carry1 & 255);
        byte bitA2 = (byte)((int)data[2] >> 7 & 1);
        byte bitB2 = (byte)((int)data[2] >> 2 & 1);
        if((int)bitA2 > 0)
        {
          data[2] |= 4;
        }
        else
        {
          data[2] &= unchecked((byte)-5);
        }
        if((int)bitB2 > 0)
        {
          data[2] |= 128;
        }
        else
        {
          data[2] &= unchecked((byte)-129);
        }
        byte temp2 = data[0];
        data[0] = data[0];
        data[0] = temp2;
        byte bitA3 = (byte)((int)data[3] >> 4 & 1);
        byte bitB3 = (byte)((int)data[3] >> 6 & 1);
        if((int)bitA3 > 0)
        {
          data[3] |= 64;
        }
        else
        {
          data[3] &= unchecked((byte)-65);
        }
        if((int)bitB3 > 0)
        {
          data[3] |= 16;
        }
        else
        {
          data[3] &= unchecked((byte)-17);
        }
        byte temp3 = data[3];
        data[3] = data[2];
        data[2] = temp3;
        data[1] = (byte)((int)data[1] ^ 231);
        data[0] = (byte)((int)data[0] ^ 159);
        byte temp4 = data[1];
        data[1] = data[3];
        data[3] = temp4;
        data[1] = (byte)((int)data[1] ^ 213);
      }
      else if(length < 16)
      {
        byte carry1 = (byte)((int)data[0] >> 2 & 255);
        data[0] = (byte)((int)data[0] << 6 & 255);
        data[0] = (byte)((int)data[0] | (int)carry1 & 255);
        byte bitA1 = (byte)((int)data[0] >> 2 & 1);
        byte bitB1 = (byte)((int)data[0] >> 1 & 1);
        if((int)bitA1 > 0)
        {
          data[0] |= 2;
        }
        else
        {
          data[0] &= unchecked((byte)-3);
        }
        if((int)bitB1 > 0)
        {
          data[0] |= 4;
        }
        else
        {
          data[0] &= unchecked((byte)-5);
        }
        data[6] = (byte)((int)data[6] ^ 218);
        data[3] = (byte)((int)data[3] ^ 200);
        byte bitA2 = (byte)((int)data[1] >> 1 & 1);
        byte bitB2 = (byte)((int)data[1] >> 4 & 1);
        if((int)bitA2 > 0)
        {
          data[1] |= 16;
        }
        else
        {
          data[1] &= unchecked((byte)-17);
        }
        if((int)bitB2 > 0)
        {
          data[1] |= 2;
        }
        else
        {
          data[1] &= unchecked((byte)-3);
        }
      }
      else if(length < 32)
      {
        byte carry1 = (byte)((int)data[7] >> 7 & 255);
        data[7] = (byte)((int)data[7] << 1 & 255);
        data[7] = (byte)((int)data[7] | (int)carry1 & 255);
        data[11] = (byte)((int)data[11] ^ 82);
        byte temp1 = data[7];
        data[7] = data[0];
        data[0] = temp1;
        byte carry2 = (byte)((int)data[4] >> 4 & 255);
        data[4] = (byte)((int)data[4] << 4 & 255);
        data[4] = (byte)((int)data[4] | (int)carry2 & 255);
        byte bitA1 = (byte)((int)data[12] >> 3 & 1);
        byte bitB1 = (byte)((int)data[12] >> 2 & 1);
        if((int)bitA1 > 0)
        {
          data[12] |= 4;
        }
        else
        {
          data[12] &= unchecked((byte)-5);
        }
        if((int)bitB1 > 0)
        {
          data[12] |= 8;
        }
        else
        {
          data[12] &= unchecked((byte)-9);
        }
        byte bitA2 = (byte)((int)data[7] >> 3 & 1);
        byte bitB2 = (byte)((int)data[7] >> 6 & 1);
        if((int)bitA2 > 0)
        {
          data[7] |= 64;
        }
        else
        {
          data[7] &= unchecked((byte)-65);
        }
        if((int)bitB2 > 0)
        {
          data[7] |= 8;
        }
        else
        {
          data[7] &= unchecked((byte)-9);
        }
        byte bitA3 = (byte)((int)data[8] >> 1 & 1);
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
          data[8] |= 2;
        }
        else
        {
          data[8] &= unchecked((byte)-3);
        }
        data[2] = (byte)((int)data[2] ^ 245);
      }
      else
      {
        byte bitA1 = (byte)((int)data[26] >> 5 & 1);
        byte bitB1 = (byte)((int)data[26] >> 7 & 1);
        if((int)bitA1 > 0)
        {
          data[26] |= 128;
        }
        else
        {
          data[26] &= unchecked((byte)-129);
        }
        if((int)bitB1 > 0)
        {
          data[26] |= 32;
        }
        else
        {
          data[26] &= unchecked((byte)-33);
        }
        data[12] = (byte)((int)data[12] ^ 181);
        byte temp1 = data[3];
        data[3] = data[27];
        data[27] = temp1;
      }
    }
  }
}
