/*
 * Scrambles the leading bytes of a buffer in place (Twist) and restores them (Correct), the two
 * methods being exact inverses. Both clamp length to the array size and leave buffers shorter than
 * 4 bytes alone. The clamped length then picks one of four fixed step lists: 4–7, 8–15, 16–31, or
 * 32 and up. Every step is a byte XOR, a byte swap, a left rotation or a swap of two bits inside
 * one byte, and Correct runs the inverses in reverse order. Restoring therefore needs a length in
 * the same band on both calls.
 */
using System;
 
namespace DorbeRia
{
  /// <summary>
  /// At most bytes 0 to 30 can change; bytes at higher indices, and any byte not named in the
  /// chosen band, keep their value.
  /// </summary>
  public class PacketTwister_95800354_011 : PacketTwister
  {
    public PacketTwister_95800354_011()
      : base()
    {
    }
 
    /// <summary>
    /// Works in place and returns nothing. A null data throws at data.Length before any byte
    /// changes, and a zero or negative length falls under 4 and returns.
    /// </summary>
    public override void Twist(byte[] data, int length)
    {
      // Clamping keeps every index inside the array: a 10-byte array passed length 20 gets length
      // 10, so the 8–15 band runs and touches indices up to 7.
      length = Math.Min(data.Length, length);
      if (length <4)
      {
        return;
      }
 
      length = Math.Min(data.Length, length);
      // This band touches only indices 0 to 2, all below its minimum length of 4.
      if (length <8)
      {
        // The swap comes first, so the XOR with 105 below lands on the byte that started in
        // data[2].
        byte var_0 = data[1];
        data[1] = data[2];
        data[2] = var_0;
        data[1] = (byte)(data[1] ^ 105);
        // Both bits are read before either is written, which makes this a swap of bits 4 and 1.
        // For data[2] = 0x10, var_1 = 1 and var_2 = 0, so bit 1 is set and bit 4 cleared, giving
        // 0x02. A bit swap is its own inverse, so Correct repeats it as is.
        byte var_1 = (byte)((data[2] >> 4) & 1);
        byte var_2 = (byte)((data[2] >> 1) & 1);
        if (var_1 > 0)
        {
          data[2] = (byte)(data[2] | 2);
        }
        else
        {
          data[2] = (byte)(data[2] & ~2);
        }
        if (var_2 > 0)
        {
          data[2] = (byte)(data[2] | 16);
        }
        else
        {
          data[2] = (byte)(data[2] & ~16);
        }
    
        // The XOR follows the bit swap, so Correct must XOR with 47 before it swaps the bits back.
        data[2] = (byte)(data[2] ^ 47);
        // Swaps bits 6 and 3 of data[0]; as the last step here it is the first one Correct undoes.
        byte var_3 = (byte)((data[0] >> 6) & 1);
        byte var_4 = (byte)((data[0] >> 3) & 1);
        if (var_3 > 0)
        {
          data[0] = (byte)(data[0] | 8);
        }
        else
        {
          data[0] = (byte)(data[0] & ~8);
        }
        if (var_4 > 0)
        {
          data[0] = (byte)(data[0] | 64);
        }
        else
        {
          data[0] = (byte)(data[0] & ~64);
        }
      }
      else
        if (length <16)
        {
          // Swaps bits 7 and 1 of data[4] before that byte moves to data[6] below, so Correct
          // swaps the bytes back before restoring these bits.
          byte var_5 = (byte)((data[4] >> 7) & 1);
          byte var_6 = (byte)((data[4] >> 1) & 1);
          if (var_5 > 0)
          {
            data[4] = (byte)(data[4] | 2);
          }
          else
          {
            data[4] = (byte)(data[4] & ~2);
          }
          if (var_6 > 0)
          {
            data[4] = (byte)(data[4] | 128);
          }
          else
          {
            // (40 - 169) is -129, whose low byte is 0x7F, so the AND clears bit 7.
            data[4] = (byte)((40 -169)&data[4]);
          }
    
          byte var_7 = data[3];
          data[3] = data[7];
          data[7] = var_7;
          byte var_8 = data[4];
          data[4] = data[6];
          data[6] = var_8;
          // Rotates data[7] left by 5, so its top 3 bits wrap to the bottom. For 0x81, var_9 =
          // 0x10 and the shift gives 0x20, so the result is 0x30. Correct rotates left by 3 to get
          // 0x81 back.
          byte var_9 = (byte)((data[7] >> 3) & 0xFF);
          data[7] = (byte)((data[7] << 5) & 0xFF);
          data[7] = (byte)((data[7] | var_9) & 0xFF);
          // Rotate left by 7, the same as right by 1; Correct undoes it with a rotate left by 1.
          byte var_10 = (byte)((data[3] >> 1) & 0xFF);
          data[3] = (byte)((data[3] << 7) & 0xFF);
          data[3] = (byte)((data[3] | var_10) & 0xFF);
          // Swaps bits 7 and 6 of data[6], which now holds the byte that started in data[4].
          byte var_11 = (byte)((data[6] >> 7) & 1);
          byte var_12 = (byte)((data[6] >> 6) & 1);
          if (var_11 > 0)
          {
            data[6] = (byte)(data[6] | 64);
          }
          else
          {
            // (40 - 105) is -65, low byte 0xBF, which clears bit 6.
            data[6] = (byte)((40 -105)&data[6]);
          }
          if (var_12 > 0)
          {
            data[6] = (byte)(data[6] | 128);
          }
          else
          {
            data[6] = (byte)((40 -169)&data[6]);
          }
        }
        else
          if (length <32)
          {
            // Indices here reach 15, within the band's minimum length of 16.
            byte var_13 = data[2];
            data[2] = data[6];
            data[6] = var_13;
            // data[3] is rotated left by 2 here and again after the swap with data[2], so two
            // different bytes get rotated. Correct undoes each one separately with a rotate left
            // by 6.
            byte var_14 = (byte)((data[3] >> 6) & 0xFF);
            data[3] = (byte)((data[3] << 2) & 0xFF);
            data[3] = (byte)((data[3] | var_14) & 0xFF);
            // Rotate left by 7, undone in Correct by a rotate left by 1.
            byte var_15 = (byte)((data[14] >> 1) & 0xFF);
            data[14] = (byte)((data[14] << 7) & 0xFF);
            data[14] = (byte)((data[14] | var_15) & 0xFF);
            data[13] = (byte)(data[13] ^ 139);
            // Swaps bits 4 and 6 of data[0]. (40 - 105) clears bit 6, and (40 - 57), which is -17
            // with low byte 0xEF, clears bit 4.
            byte var_16 = (byte)((data[0] >> 4) & 1);
            byte var_17 = (byte)((data[0] >> 6) & 1);
            if (var_16 > 0)
            {
              data[0] = (byte)(data[0] | 64);
            }
            else
            {
              data[0] = (byte)((40 -105)&data[0]);
            }
            if (var_17 > 0)
            {
              data[0] = (byte)(data[0] | 16);
            }
            else
            {
              data[0] = (byte)((40 -57)&data[0]);
            }
    
            byte var_18 = data[2];
            data[2] = data[3];
            data[3] = var_18;
            data[15] = (byte)(data[15] ^ 178);
            data[1] = (byte)(data[1] ^ 120);
            byte var_19 = (byte)((data[3] >> 6) & 0xFF);
            data[3] = (byte)((data[3] << 2) & 0xFF);
            data[3] = (byte)((data[3] | var_19) & 0xFF);
            data[9] = (byte)(data[9] ^ 128);
          }
          else
          {
            // (2 - 2) is zero, so the XOR leaves data[21] with its own value.
            data[21] = (byte)((2 -2)^((byte)(data[21] & 255)));
            data[26] = (byte)(data[26] ^ 248);
            data[2] = (byte)(data[2] ^ 89);
            // Rotate left by 5; Correct rotates data[10] left by 3.
            byte var_20 = (byte)((data[10] >> 3) & 0xFF);
            data[10] = (byte)((data[10] << 5) & 0xFF);
            data[10] = (byte)((data[10] | var_20) & 0xFF);
            byte var_21 = (byte)((data[30] >> 6) & 0xFF);
            data[30] = (byte)((data[30] << 2) & 0xFF);
            data[30] = (byte)((data[30] | var_21) & 0xFF);
            byte var_22 = data[27];
            data[27] = data[16];
            data[16] = var_22;
            byte var_23 = (byte)((data[17] >> 2) & 0xFF);
            data[17] = (byte)((data[17] << 6) & 0xFF);
            data[17] = (byte)((data[17] | var_23) & 0xFF);
            data[3] = (byte)(data[3] ^ 204);
            // Both flags read bit 3 of data[4], so either branch writes bit 3 back as it was and
            // data[4] keeps its value. (40 - 49) is -9 with low byte 0xF7, the mask for bit 3.
            byte var_24 = (byte)((data[4] >> 3) & 1);
            byte var_25 = (byte)((data[4] >> 3) & 1);
            if (var_24 > 0)
            {
              data[4] = (byte)(data[4] | 8);
            }
            else
            {
              data[4] = (byte)((40 -49)&data[4]);
            }
            if (var_25 > 0)
            {
              data[4] = (byte)(data[4] | 8);
            }
            else
            {
              data[4] = (byte)((40 -49)&data[4]);
            }
    
            // Same pattern on bit 1 of data[5]: the bit is written back unchanged.
            byte var_26 = (byte)((data[5] >> 1) & 1);
            byte var_27 = (byte)((data[5] >> 1) & 1);
            if (var_26 > 0)
            {
              data[5] = (byte)(data[5] | 2);
            }
            else
            {
              data[5] = (byte)(data[5] & ~2);
            }
            if (var_27 > 0)
            {
              data[5] = (byte)(data[5] | 2);
            }
            else
            {
              data[5] = (byte)(data[5] & ~2);
            }
    
            data[6] = (byte)(data[6] ^ 126);
            // Rotate left by 3; Correct rotates data[19] left by 5.
            byte var_28 = (byte)((data[19] >> 5) & 0xFF);
            data[19] = (byte)((data[19] << 3) & 0xFF);
            data[19] = (byte)((data[19] | var_28) & 0xFF);
            // Swaps bits 3 and 5 of data[22]; this last Twist step is the first one Correct
            // reverses.
            byte var_29 = (byte)((data[22] >> 3) & 1);
            byte var_30 = (byte)((data[22] >> 5) & 1);
            if (var_29 > 0)
            {
              data[22] = (byte)(data[22] | 32);
            }
            else
            {
              data[22] = (byte)(data[22] & ~32);
            }
            if (var_30 > 0)
            {
              data[22] = (byte)(data[22] | 8);
            }
            else
            {
              data[22] = (byte)((40 -49)&data[22]);
            }
          }
    }
 
    /// <summary>
    /// Reverses Twist for the same band by running each step's inverse in reverse order. XORs and
    /// bit or byte swaps are repeated as they are, and a rotate left by n becomes a rotate left by
    /// 8 − n. Given a length in another band, it does not in general restore the bytes.
    /// </summary>
    public override void Correct(byte[] data, int length)
    {
      // Clamped exactly as in Twist, so equal arrays and lengths select the same band.
      length = Math.Min(data.Length, length);
      if (length <4)
      {
        return;
      }
 
      if (length <8)
      {
        // The data[0] bit swap comes first because it was Twist's last step in this band.
        byte var_0 = (byte)((data[0] >> 6) & 1);
        byte var_1 = (byte)((data[0] >> 3) & 1);
        if (var_0 > 0)
        {
          data[0] = (byte)(data[0] | 8);
        }
        else
        {
          data[0] = (byte)(data[0] & ~8);
        }
        if (var_1 > 0)
        {
          data[0] = (byte)(data[0] | 64);
        }
        else
        {
          data[0] = (byte)(data[0] & ~64);
        }
    
        // The XOR is undone before the swap of bits 4 and 1, the mirror of Twist, where it came
        // after.
        data[2] = (byte)(data[2] ^ 47);
        byte var_2 = (byte)((data[2] >> 4) & 1);
        byte var_3 = (byte)((data[2] >> 1) & 1);
        if (var_2 > 0)
        {
          data[2] = (byte)(data[2] | 2);
        }
        else
        {
          data[2] = (byte)(data[2] & ~2);
        }
        if (var_3 > 0)
        {
          data[2] = (byte)(data[2] | 16);
        }
        else
        {
          data[2] = (byte)(data[2] & ~16);
        }
    
        // The byte swap runs last, so this XOR acts on the byte Twist XORed, which still sits in
        // data[1].
        data[1] = (byte)(data[1] ^ 105);
        byte var_4 = data[1];
        data[1] = data[2];
        data[2] = var_4;
      }
      else
        if (length <16)
        {
          // Undo order: bits of data[6], the two rotations, the two byte swaps, then the bits of
          // data[4].
          byte var_5 = (byte)((data[6] >> 7) & 1);
          byte var_6 = (byte)((data[6] >> 6) & 1);
          if (var_5 > 0)
          {
            data[6] = (byte)(data[6] | 64);
          }
          else
          {
            data[6] = (byte)((40 -105)&data[6]);
          }
          if (var_6 > 0)
          {
            data[6] = (byte)(data[6] | 128);
          }
          else
          {
            data[6] = (byte)((40 -169)&data[6]);
          }
    
          // Rotate left by 1 reverses Twist's rotate left by 7: Twist turned 0x01 into 0x80, and
          // here 0x80 becomes 0x01.
          byte var_7 = (byte)((data[3] >> 7) & 0xFF);
          data[3] = (byte)((data[3] << 1) & 0xFF);
          data[3] = (byte)((data[3] | var_7) & 0xFF);
          // Rotate left by 3 reverses Twist's rotate left by 5, turning 0x30 back into 0x81.
          byte var_8 = (byte)((data[7] >> 5) & 0xFF);
          data[7] = (byte)((data[7] << 3) & 0xFF);
          data[7] = (byte)((data[7] | var_8) & 0xFF);
          byte var_9 = data[4];
          data[4] = data[6];
          data[6] = var_9;
          byte var_10 = data[3];
          data[3] = data[7];
          data[7] = var_10;
          byte var_11 = (byte)((data[4] >> 7) & 1);
          byte var_12 = (byte)((data[4] >> 1) & 1);
          if (var_11 > 0)
          {
            data[4] = (byte)(data[4] | 2);
          }
          else
          {
            data[4] = (byte)(data[4] & ~2);
          }
          if (var_12 > 0)
          {
            data[4] = (byte)(data[4] | 128);
          }
          else
          {
            data[4] = (byte)((40 -169)&data[4]);
          }
        }
        else
          if (length <32)
          {
            // Runs from Twist's last step in this band, data[9] ^ 128, back to its first, the swap
            // of data[2] and data[6].
            data[9] = (byte)(data[9] ^ 128);
            // This rotate left by 6 undoes Twist's second rotation, while that byte is still in
            // data[3], before bytes 2 and 3 swap back.
            byte var_13 = (byte)((data[3] >> 2) & 0xFF);
            data[3] = (byte)((data[3] << 6) & 0xFF);
            data[3] = (byte)((data[3] | var_13) & 0xFF);
            data[1] = (byte)(data[1] ^ 120);
            data[15] = (byte)(data[15] ^ 178);
            byte var_14 = data[2];
            data[2] = data[3];
            data[3] = var_14;
            byte var_15 = (byte)((data[0] >> 4) & 1);
            byte var_16 = (byte)((data[0] >> 6) & 1);
            if (var_15 > 0)
            {
              data[0] = (byte)(data[0] | 64);
            }
            else
            {
              data[0] = (byte)((40 -105)&data[0]);
            }
            if (var_16 > 0)
            {
              data[0] = (byte)(data[0] | 16);
            }
            else
            {
              data[0] = (byte)((40 -57)&data[0]);
            }
    
            data[13] = (byte)(data[13] ^ 139);
            byte var_17 = (byte)((data[14] >> 7) & 0xFF);
            data[14] = (byte)((data[14] << 1) & 0xFF);
            data[14] = (byte)((data[14] | var_17) & 0xFF);
            // The second rotate left by 6 undoes the first rotation, now that data[3] holds that
            // byte again.
            byte var_18 = (byte)((data[3] >> 2) & 0xFF);
            data[3] = (byte)((data[3] << 6) & 0xFF);
            data[3] = (byte)((data[3] | var_18) & 0xFF);
            byte var_19 = data[2];
            data[2] = data[6];
            data[6] = var_19;
          }
          else
          {
            // Reverses the 32-and-up band, from the data[22] bit swap back to data[21], which the
            // XOR with zero leaves as it is.
            byte var_20 = (byte)((data[22] >> 3) & 1);
            byte var_21 = (byte)((data[22] >> 5) & 1);
            if (var_20 > 0)
            {
              data[22] = (byte)(data[22] | 32);
            }
            else
            {
              data[22] = (byte)(data[22] & ~32);
            }
            if (var_21 > 0)
            {
              data[22] = (byte)(data[22] | 8);
            }
            else
            {
              data[22] = (byte)((40 -49)&data[22]);
            }
    
            // Rotations in this band are undone by their complements: 5 for 3 here, then 2 for 6,
            // 2 for 6 and 3 for 5 below.
            byte var_22 = (byte)((data[19] >> 3) & 0xFF);
            data[19] = (byte)((data[19] << 5) & 0xFF);
            data[19] = (byte)((data[19] | var_22) & 0xFF);
            data[6] = (byte)(data[6] ^ 126);
            byte var_23 = (byte)((data[5] >> 1) & 1);
            byte var_24 = (byte)((data[5] >> 1) & 1);
            if (var_23 > 0)
            {
              data[5] = (byte)(data[5] | 2);
            }
            else
            {
              data[5] = (byte)(data[5] & ~2);
            }
            if (var_24 > 0)
            {
              data[5] = (byte)(data[5] | 2);
            }
            else
            {
              data[5] = (byte)(data[5] & ~2);
            }
    
            byte var_25 = (byte)((data[4] >> 3) & 1);
            byte var_26 = (byte)((data[4] >> 3) & 1);
            if (var_25 > 0)
            {
              data[4] = (byte)(data[4] | 8);
            }
            else
            {
              data[4] = (byte)((40 -49)&data[4]);
            }
            if (var_26 > 0)
            {
              data[4] = (byte)(data[4] | 8);
            }
            else
            {
              data[4] = (byte)((40 -49)&data[4]);
            }
    
            data[3] = (byte)(data[3] ^ 204);
            byte var_27 = (byte)((data[17] >> 6) & 0xFF);
            data[17] = (byte)((data[17] << 2) & 0xFF);
            data[17] = (byte)((data[17] | var_27) & 0xFF);
            byte var_28 = data[27];
            data[27] = data[16];
            data[16] = var_28;
            byte var_29 = (byte)((data[30] >> 2) & 0xFF);
            data[30] = (byte)((data[30] << 6) & 0xFF);
            data[30] = (byte)((data[30] | var_29) & 0xFF);
            byte var_30 = (byte)((data[10] >> 5) & 0xFF);
            data[10] = (byte)((data[10] << 3) & 0xFF);
            data[10] = (byte)((data[10] | var_30) & 0xFF);
            data[2] = (byte)(data[2] ^ 89);
            data[26] = (byte)(data[26] ^ 248);
            data[21] = (byte)((2 -2)^((byte)(data[21] & 255)));
          }
    }
  }
}
