/*
 * Scrambles and restores a buffer's leading bytes in place with a second set of step lists. Length
 * is clamped to the array, buffers under 4 bytes are left alone, and the clamped length picks one
 * of four bands (4–7, 8–15, 16–31, 32 and up). Steps are byte XORs, byte swaps, left rotations and
 * swaps of two bits within a byte. Correct runs their inverses in reverse order, so Twist and
 * Correct need lengths in the same band.
 */
using System;
 
namespace DorbeRia
{
  /// <summary>
  /// At most bytes 0 to 26 can change; higher indices keep their value.
  /// </summary>
  public class PacketTwister_95800354_012 : PacketTwister
  {
    public PacketTwister_95800354_012()
      : base()
    {
    }
 
    /// <summary>
    /// Works in place; a null data throws at data.Length, and any clamped length under 4 returns
    /// with no change.
    /// </summary>
    public override void Twist(byte[] data, int length)
    {
      // Clamping keeps indices inside the array; a 20-byte array passed length 100 is treated as
      // length 20 and runs the 16–31 band.
      length = Math.Min(data.Length, length);
      if (length <4)
      {
        return;
      }
 
      length = Math.Min(data.Length, length);
      // This band touches indices 0, 2 and 3 only.
      if (length <8)
      {
        // Each byte is XORed twice: data[3] ends up XORed with 16 ^ 187 = 171, and data[0] with 33
        // ^ 190 = 159.
        data[3] = (byte)(data[3] ^ 16);
        data[0] = (byte)(data[0] ^ 33);
        data[3] = (byte)(data[3] ^ 187);
        data[0] = (byte)(data[0] ^ 190);
        // Rotate data[0] left by 1 after its XORs, so Correct rotates left by 7 before undoing
        // them: 0x80 becomes 0x01 here.
        byte var_0 = (byte)((data[0] >> 7) & 0xFF);
        data[0] = (byte)((data[0] << 1) & 0xFF);
        data[0] = (byte)((data[0] | var_0) & 0xFF);
        // Swaps bits 3 and 2 of data[2]; both are read first, so 0x08 becomes 0x04.
        byte var_1 = (byte)((data[2] >> 3) & 1);
        byte var_2 = (byte)((data[2] >> 2) & 1);
        if (var_1 > 0)
        {
          data[2] = (byte)(data[2] | 4);
        }
        else
        {
          data[2] = (byte)(data[2] & ~4);
        }
        if (var_2 > 0)
        {
          data[2] = (byte)(data[2] | 8);
        }
        else
        {
          data[2] = (byte)(data[2] & ~8);
        }
    
        byte var_3 = data[0];
        data[0] = data[0];
        data[0] = var_3;
        // Swaps bits 7 and 6 of data[3]. (40 - 105) is -65, low byte 0xBF, clearing bit 6; (40 -
        // 169) is -129, low byte 0x7F, clearing bit 7.
        byte var_4 = (byte)((data[3] >> 7) & 1);
        byte var_5 = (byte)((data[3] >> 6) & 1);
        if (var_4 > 0)
        {
          data[3] = (byte)(data[3] | 64);
        }
        else
        {
          data[3] = (byte)((40 -105)&data[3]);
        }
        if (var_5 > 0)
        {
          data[3] = (byte)(data[3] | 128);
        }
        else
        {
          data[3] = (byte)((40 -169)&data[3]);
        }
      }
      else
        if (length <16)
        {
          // The XORs come first in this band, so in Correct they are the last steps.
          data[1] = (byte)(data[1] ^ 235);
          data[7] = (byte)(data[7] ^ 121);
          data[0] = (byte)(data[0] ^ 61);
          // Swaps bits 7 and 2 of data[6]: 0x80 becomes 0x04.
          byte var_6 = (byte)((data[6] >> 7) & 1);
          byte var_7 = (byte)((data[6] >> 2) & 1);
          if (var_6 > 0)
          {
            data[6] = (byte)(data[6] | 4);
          }
          else
          {
            data[6] = (byte)(data[6] & ~4);
          }
          if (var_7 > 0)
          {
            data[6] = (byte)(data[6] | 128);
          }
          else
          {
            data[6] = (byte)((40 -169)&data[6]);
          }
    
          // Both flags read bit 1 of data[5], so bit 1 is written back as it was and data[5] keeps
          // its value.
          byte var_8 = (byte)((data[5] >> 1) & 1);
          byte var_9 = (byte)((data[5] >> 1) & 1);
          if (var_8 > 0)
          {
            data[5] = (byte)(data[5] | 2);
          }
          else
          {
            data[5] = (byte)(data[5] & ~2);
          }
          if (var_9 > 0)
          {
            data[5] = (byte)(data[5] | 2);
          }
          else
          {
            data[5] = (byte)(data[5] & ~2);
          }
    
          // These swaps move data[7], already XORed with 121, into data[2], and data[1], XORed
          // with 235, into data[4]. Correct swaps back before undoing the XORs.
          byte var_10 = data[7];
          data[7] = data[2];
          data[2] = var_10;
          byte var_11 = data[1];
          data[1] = data[4];
          data[4] = var_11;
          // Swaps bits 4 and 5 of data[5]; (40 - 57) is -17, low byte 0xEF, clearing bit 4.
          byte var_12 = (byte)((data[5] >> 4) & 1);
          byte var_13 = (byte)((data[5] >> 5) & 1);
          if (var_12 > 0)
          {
            data[5] = (byte)(data[5] | 32);
          }
          else
          {
            data[5] = (byte)(data[5] & ~32);
          }
          if (var_13 > 0)
          {
            data[5] = (byte)(data[5] | 16);
          }
          else
          {
            data[5] = (byte)((40 -57)&data[5]);
          }
        }
        else
          if (length <32)
          {
            // Swaps bits 2 and 6 of data[7] before data[7] trades places with data[3]. (40 - 45)
            // is -5, low byte 0xFB, clearing bit 2.
            byte var_14 = (byte)((data[7] >> 2) & 1);
            byte var_15 = (byte)((data[7] >> 6) & 1);
            if (var_14 > 0)
            {
              data[7] = (byte)(data[7] | 64);
            }
            else
            {
              data[7] = (byte)(data[7] & ~64);
            }
            if (var_15 > 0)
            {
              data[7] = (byte)(data[7] | 4);
            }
            else
            {
              data[7] = (byte)((40 -45)&data[7]);
            }
    
            // Swaps bits 2 and 1 of data[11], which is later XORed with 241 and moved to data[9].
            byte var_16 = (byte)((data[11] >> 2) & 1);
            byte var_17 = (byte)((data[11] >> 1) & 1);
            if (var_16 > 0)
            {
              data[11] = (byte)(data[11] | 2);
            }
            else
            {
              data[11] = (byte)(data[11] & ~2);
            }
            if (var_17 > 0)
            {
              data[11] = (byte)(data[11] | 4);
            }
            else
            {
              data[11] = (byte)((40 -45)&data[11]);
            }
    
            // Indices here reach 15, within the band's minimum length of 16.
            byte var_18 = data[7];
            data[7] = data[3];
            data[3] = var_18;
            byte var_19 = data[4];
            data[4] = data[15];
            data[15] = var_19;
            data[1] = (byte)(data[1] ^ 112);
            byte var_21 = data[14];
            data[14] = data[8];
            data[8] = var_21;
            data[0] = (byte)(data[0] ^ 85);
            data[5] = (byte)(data[5] ^ 29);
            byte var_22 = (byte)((data[10] >> 5) & 1);
            byte var_23 = (byte)((data[10] >> 2) & 1);
            if (var_22 > 0)
            {
              data[10] = (byte)(data[10] | 4);
            }
            else
            {
              data[10] = (byte)(data[10] & ~4);
            }
            if (var_23 > 0)
            {
              data[10] = (byte)(data[10] | 32);
            }
            else
            {
              data[10] = (byte)(data[10] & ~32);
            }
    
            // data[11] is XORed before its swap with data[9], so the 241 ends up on the byte now
            // in data[9]. Correct swaps first and then XORs data[11].
            data[11] = (byte)(data[11] ^ 241);
            byte var_24 = data[9];
            data[9] = data[11];
            data[11] = var_24;
            data[12] = (byte)(data[12] ^ 21);
          }
          else
          {
            // Rotate data[21] left by 3; Correct rotates it left by 5.
            byte var_25 = (byte)((data[21] >> 5) & 0xFF);
            data[21] = (byte)((data[21] << 3) & 0xFF);
            data[21] = (byte)((data[21] | var_25) & 0xFF);
            byte var_26 = data[10];
            data[10] = data[10];
            data[10] = var_26;
            byte var_27 = data[5];
            data[5] = data[20];
            data[20] = var_27;
            // Rotate left by 6, the same as right by 2; Correct rotates left by 2.
            byte var_28 = (byte)((data[4] >> 2) & 0xFF);
            data[4] = (byte)((data[4] << 6) & 0xFF);
            data[4] = (byte)((data[4] | var_28) & 0xFF);
            byte var_29 = data[11];
            data[11] = data[16];
            data[16] = var_29;
            data[26] = (byte)(data[26] ^ 231);
          }
    }
 
    /// <summary>
    /// Reverses Twist for the same band, step by step in reverse order: swaps and XORs repeat, and
    /// a rotate left by n becomes a rotate left by 8 − n.
    /// </summary>
    public override void Correct(byte[] data, int length)
    {
      // Same clamp as Twist, so equal arrays and lengths choose the same band.
      length = Math.Min(data.Length, length);
      if (length <4)
      {
        return;
      }
 
      if (length <8)
      {
        // The data[3] bit swap is undone first because it was Twist's last step here.
        byte var_0 = (byte)((data[3] >> 7) & 1);
        byte var_1 = (byte)((data[3] >> 6) & 1);
        if (var_0 > 0)
        {
          data[3] = (byte)(data[3] | 64);
        }
        else
        {
          data[3] = (byte)((40 -105)&data[3]);
        }
        if (var_1 > 0)
        {
          data[3] = (byte)(data[3] | 128);
        }
        else
        {
          data[3] = (byte)((40 -169)&data[3]);
        }
    
        byte var_2 = data[0];
        data[0] = data[0];
        data[0] = var_2;
        byte var_3 = (byte)((data[2] >> 3) & 1);
        byte var_4 = (byte)((data[2] >> 2) & 1);
        if (var_3 > 0)
        {
          data[2] = (byte)(data[2] | 4);
        }
        else
        {
          data[2] = (byte)(data[2] & ~4);
        }
        if (var_4 > 0)
        {
          data[2] = (byte)(data[2] | 8);
        }
        else
        {
          data[2] = (byte)(data[2] & ~8);
        }
    
        // Rotate left by 7 undoes Twist's rotate left by 1 and must run before the XORs are
        // reversed.
        byte var_5 = (byte)((data[0] >> 1) & 0xFF);
        data[0] = (byte)((data[0] << 7) & 0xFF);
        data[0] = (byte)((data[0] | var_5) & 0xFF);
        data[0] = (byte)(data[0] ^ 190);
        data[3] = (byte)(data[3] ^ 187);
        data[0] = (byte)(data[0] ^ 33);
        data[3] = (byte)(data[3] ^ 16);
      }
      else
        if (length <16)
        {
          // Reverses the 8–15 band: bit and byte swaps first, the three XORs last.
          byte var_6 = (byte)((data[5] >> 4) & 1);
          byte var_7 = (byte)((data[5] >> 5) & 1);
          if (var_6 > 0)
          {
            data[5] = (byte)(data[5] | 32);
          }
          else
          {
            data[5] = (byte)(data[5] & ~32);
          }
          if (var_7 > 0)
          {
            data[5] = (byte)(data[5] | 16);
          }
          else
          {
            data[5] = (byte)((40 -57)&data[5]);
          }
    
          // Swapping data[1]/data[4] and data[7]/data[2] back returns the XORed bytes to data[1]
          // and data[7] for the XORs below.
          byte var_8 = data[1];
          data[1] = data[4];
          data[4] = var_8;
          byte var_9 = data[7];
          data[7] = data[2];
          data[2] = var_9;
          byte var_10 = (byte)((data[5] >> 1) & 1);
          byte var_11 = (byte)((data[5] >> 1) & 1);
          if (var_10 > 0)
          {
            data[5] = (byte)(data[5] | 2);
          }
          else
          {
            data[5] = (byte)(data[5] & ~2);
          }
          if (var_11 > 0)
          {
            data[5] = (byte)(data[5] | 2);
          }
          else
          {
            data[5] = (byte)(data[5] & ~2);
          }
    
          byte var_12 = (byte)((data[6] >> 7) & 1);
          byte var_13 = (byte)((data[6] >> 2) & 1);
          if (var_12 > 0)
          {
            data[6] = (byte)(data[6] | 4);
          }
          else
          {
            data[6] = (byte)(data[6] & ~4);
          }
          if (var_13 > 0)
          {
            data[6] = (byte)(data[6] | 128);
          }
          else
          {
            data[6] = (byte)((40 -169)&data[6]);
          }
    
          data[0] = (byte)(data[0] ^ 61);
          data[7] = (byte)(data[7] ^ 121);
          data[1] = (byte)(data[1] ^ 235);
        }
        else
          if (length <32)
          {
            // Runs from Twist's last step in this band, data[12] ^ 21, back to the bit swap in
            // data[7].
            data[12] = (byte)(data[12] ^ 21);
            // Swap before XOR: the byte Twist XORed with 241 sits in data[9] until this swap
            // returns it to data[11].
            byte var_14 = data[9];
            data[9] = data[11];
            data[11] = var_14;
            data[11] = (byte)(data[11] ^ 241);
            byte var_15 = (byte)((data[10] >> 5) & 1);
            byte var_16 = (byte)((data[10] >> 2) & 1);
            if (var_15 > 0)
            {
              data[10] = (byte)(data[10] | 4);
            }
            else
            {
              data[10] = (byte)(data[10] & ~4);
            }
            if (var_16 > 0)
            {
              data[10] = (byte)(data[10] | 32);
            }
            else
            {
              data[10] = (byte)(data[10] & ~32);
            }
    
            data[5] = (byte)(data[5] ^ 29);
            data[0] = (byte)(data[0] ^ 85);
            byte var_17 = data[14];
            data[14] = data[8];
            data[8] = var_17;
            data[1] = (byte)(data[1] ^ 112);
            byte var_18 = data[4];
            data[4] = data[15];
            data[15] = var_18;
            // data[3] and data[7] swap back before bits 2 and 6 of data[7] are restored.
            byte var_19 = data[7];
            data[7] = data[3];
            data[3] = var_19;
            byte var_20 = (byte)((data[11] >> 2) & 1);
            byte var_21 = (byte)((data[11] >> 1) & 1);
            if (var_20 > 0)
            {
              data[11] = (byte)(data[11] | 2);
            }
            else
            {
              data[11] = (byte)(data[11] & ~2);
            }
            if (var_21 > 0)
            {
              data[11] = (byte)(data[11] | 4);
            }
            else
            {
              data[11] = (byte)((40 -45)&data[11]);
            }
    
            byte var_22 = (byte)((data[7] >> 2) & 1);
            byte var_23 = (byte)((data[7] >> 6) & 1);
            if (var_22 > 0)
            {
              data[7] = (byte)(data[7] | 64);
            }
            else
            {
              data[7] = (byte)(data[7] & ~64);
            }
            if (var_23 > 0)
            {
              data[7] = (byte)(data[7] | 4);
            }
            else
            {
              data[7] = (byte)((40 -45)&data[7]);
            }
    
          }
          else
          {
            // Reverses the 32-and-up band; indices reach 26, within its minimum length of 32.
            data[26] = (byte)(data[26] ^ 231);
            byte var_24 = data[11];
            data[11] = data[16];
            data[16] = var_24;
            // Rotate left by 2 undoes Twist's rotate left by 6.
            byte var_25 = (byte)((data[4] >> 6) & 0xFF);
            data[4] = (byte)((data[4] << 2) & 0xFF);
            data[4] = (byte)((data[4] | var_25) & 0xFF);
            byte var_26 = data[5];
            data[5] = data[20];
            data[20] = var_26;
            byte var_27 = data[10];
            data[10] = data[10];
            data[10] = var_27;
            // Rotate left by 5 undoes Twist's rotate left by 3; this last step matches Twist's
            // first.
            byte var_28 = (byte)((data[21] >> 3) & 0xFF);
            data[21] = (byte)((data[21] << 5) & 0xFF);
            data[21] = (byte)((data[21] | var_28) & 0xFF);
          }
    }
  }
}
