/*
 * Scrambles and unscrambles the leading bytes of a buffer in place. Twist applies a fixed chain of
 * byte XORs, bit rotations, bit-pair swaps and byte exchanges, and Correct applies the inverse of
 * each step in reverse order, so Correct after Twist restores the buffer when both get the same
 * effective length. Both clamp the length to the array size and pick one of four tiers: 4 to 7, 8
 * to 15, 16 to 31, or 32 and more; below 4 nothing changes. Each tier touches only indices below
 * its lower bound, so every access stays in range. No state is kept between calls.
 */
namespace DorbeRia
{
    using System;

    /// <summary>
    /// Has no fields; all behaviour is fixed in the two methods.
    /// </summary>
    public class PacketTwister_95800354_000 : PacketTwister
    {
        /// <summary>
        /// Undoes Twist: within the tier picked by the clamped length it runs the mirror of each
        /// Twist step, last step first, so Twist's final rotation or exchange is reversed here
        /// before anything else. The caller must pass the same length Twist used, since a different
        /// length can pick a different tier and scramble instead of restore. A null array throws on
        /// data.Length.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // An oversized length such as 100 on a 10-byte array acts as 10 and takes the 8 to 15
            // tier.
            length = Math.Min(data.Length, length);
            // Lengths 0 to 3, and any negative length, leave the buffer unchanged.
            if (length >= 4)
            {
                // Tier for 4 to 7 bytes; only indices 0 to 3 are read or written.
                if (length < 8)
                {
                    // Rotates data[2] right by 2, undoing Twist's rotate left by 2: for 0x81, 0x81
                    // >> 2 is 0x20 and (0x81 << 6) & 0xff is 0x40, so the result is 0x60.
                    byte num = (byte) ((data[2] >> 2) & 0xff);
                    data[2] = (byte) ((data[2] << 6) & 0xff);
                    data[2] = (byte) ((data[2] | num) & 0xff);
                    // Swaps bits 1 and 2 of data[3]: both bits are read first, then each is
                    // written into the other's place, so 0x02 becomes 0x04. A swap is its own
                    // inverse, so Twist uses the same code.
                    byte num2 = (byte) ((data[3] >> 1) & 1);
                    byte num3 = (byte) ((data[3] >> 2) & 1);
                    if (num2 > 0)
                    {
                        data[3] = (byte) (data[3] | 4);
                    }
                    else
                    {
                        // unchecked((uint)-5) is 0xFFFFFFFB, a mask with only bit 2 clear; the
                        // other negative masks work the same way, -3 clearing bit 1, -9 bit 3, -17
                        // bit 4, -33 bit 5 and -65 bit 6.
                        data[3] = (byte) (data[3] & unchecked((uint)-5));
                    }
                    if (num3 > 0)
                    {
                        data[3] = (byte) (data[3] | 2);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-3));
                    }
                    // Flips the bits of data[0] that Twist flipped last on it, then swaps bits 1
                    // and 3 back.
                    data[0] = (byte) (data[0] ^ 0x6a);
                    byte num4 = (byte) ((data[0] >> 1) & 1);
                    byte num5 = (byte) ((data[0] >> 3) & 1);
                    if (num4 > 0)
                    {
                        data[0] = (byte) (data[0] | 8);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-9));
                    }
                    if (num5 > 0)
                    {
                        data[0] = (byte) (data[0] | 2);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-3));
                    }
                    // Swaps bits 4 and 6 of data[1].
                    byte num6 = (byte) ((data[1] >> 6) & 1);
                    byte num7 = (byte) ((data[1] >> 4) & 1);
                    if (num6 > 0)
                    {
                        data[1] = (byte) (data[1] | 0x10);
                    }
                    else
                    {
                        data[1] = (byte) (data[1] & unchecked((uint)-17));
                    }
                    if (num7 > 0)
                    {
                        data[1] = (byte) (data[1] | 0x40);
                    }
                    else
                    {
                        data[1] = (byte) (data[1] & unchecked((uint)-65));
                    }
                    // Reverses Twist's first step; XOR with the same constant is self-inverse.
                    data[2] = (byte) (data[2] ^ 0xfe);
                }
                else if (length < 0x10)
                {
                    // Tier for 8 to 15 bytes; indices 0, 3, 4, 5 and 7 change. Twist ends by
                    // exchanging data[3] and data[5], so that exchange comes first here and the
                    // following steps on data[5] act on the byte Twist had processed.
                    byte num8 = data[3];
                    data[3] = data[5];
                    data[5] = num8;
                    // XOR with 0xf2 followed by a rotate right by 2 undo Twist's rotate left by 2
                    // followed by the same XOR.
                    data[5] = (byte) (data[5] ^ 0xf2);
                    byte num9 = (byte) ((data[5] >> 2) & 0xff);
                    data[5] = (byte) ((data[5] << 6) & 0xff);
                    data[5] = (byte) ((data[5] | num9) & 0xff);
                    // Swaps bits 4 and 6 of data[5], the first step Twist applied to it.
                    byte num10 = (byte) ((data[5] >> 4) & 1);
                    byte num11 = (byte) ((data[5] >> 6) & 1);
                    if (num10 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                    if (num11 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x10);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-17));
                    }
                    // Rotate left by 3 then right by 2 nets a rotate left by 1, cancelling Twist's
                    // net rotate right by 1: 0x80 becomes 0x04, then 0x01.
                    byte num12 = (byte) ((data[7] >> 5) & 0xff);
                    data[7] = (byte) ((data[7] << 3) & 0xff);
                    data[7] = (byte) ((data[7] | num12) & 0xff);
                    byte num13 = (byte) ((data[7] >> 2) & 0xff);
                    data[7] = (byte) ((data[7] << 6) & 0xff);
                    data[7] = (byte) ((data[7] | num13) & 0xff);
                    // Rotating by 4 swaps the two nibbles and is its own inverse: 0x1F becomes
                    // 0xF1.
                    byte num14 = (byte) ((data[4] >> 4) & 0xff);
                    data[4] = (byte) ((data[4] << 4) & 0xff);
                    data[4] = (byte) ((data[4] | num14) & 0xff);
                    // Swaps bits 2 and 6 of data[0].
                    byte num15 = (byte) ((data[0] >> 6) & 1);
                    byte num16 = (byte) ((data[0] >> 2) & 1);
                    if (num15 > 0)
                    {
                        data[0] = (byte) (data[0] | 4);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-5));
                    }
                    if (num16 > 0)
                    {
                        data[0] = (byte) (data[0] | 0x40);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-65));
                    }
                    // Rotate left by 3 cancels Twist's opening rotate left by 5, since 3 + 5 = 8:
                    // 0x01 became 0x20 under Twist and returns here to 0x01.
                    byte num17 = (byte) ((data[0] >> 5) & 0xff);
                    data[0] = (byte) ((data[0] << 3) & 0xff);
                    data[0] = (byte) ((data[0] | num17) & 0xff);
                }
                else if (length < 0x20)
                {
                    // Tier for 16 to 31 bytes; indices 0, 2, 3, 6, 7, 8, 14 and 15 change. Rotates
                    // data[8] right by 2 to cancel Twist's closing rotate left, then swaps its
                    // bits 1 and 5.
                    byte num19 = (byte) ((data[8] >> 2) & 0xff);
                    data[8] = (byte) ((data[8] << 6) & 0xff);
                    data[8] = (byte) ((data[8] | num19) & 0xff);
                    byte num20 = (byte) ((data[8] >> 1) & 1);
                    byte num21 = (byte) ((data[8] >> 5) & 1);
                    if (num20 > 0)
                    {
                        data[8] = (byte) (data[8] | 0x20);
                    }
                    else
                    {
                        data[8] = (byte) (data[8] & unchecked((uint)-33));
                    }
                    if (num21 > 0)
                    {
                        data[8] = (byte) (data[8] | 2);
                    }
                    else
                    {
                        data[8] = (byte) (data[8] & unchecked((uint)-3));
                    }
                    // Same bit 1 and bit 5 swap on data[14]; no other step touches this byte.
                    byte num22 = (byte) ((data[14] >> 1) & 1);
                    byte num23 = (byte) ((data[14] >> 5) & 1);
                    if (num22 > 0)
                    {
                        data[14] = (byte) (data[14] | 0x20);
                    }
                    else
                    {
                        data[14] = (byte) (data[14] & unchecked((uint)-33));
                    }
                    if (num23 > 0)
                    {
                        data[14] = (byte) (data[14] | 2);
                    }
                    else
                    {
                        data[14] = (byte) (data[14] & unchecked((uint)-3));
                    }
                    // Rotates data[3] right by 3 before the XOR with 0x8a below, because Twist
                    // XORed it first and rotated it left by 3 afterwards.
                    byte num24 = (byte) ((data[3] >> 3) & 0xff);
                    data[3] = (byte) ((data[3] << 5) & 0xff);
                    data[3] = (byte) ((data[3] | num24) & 0xff);
                    // Swaps bits 3 and 6 of data[2].
                    byte num25 = (byte) ((data[2] >> 3) & 1);
                    byte num26 = (byte) ((data[2] >> 6) & 1);
                    if (num25 > 0)
                    {
                        data[2] = (byte) (data[2] | 0x40);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-65));
                    }
                    if (num26 > 0)
                    {
                        data[2] = (byte) (data[2] | 8);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-9));
                    }
                    // Swaps bits 1 and 3 of data[6].
                    byte num27 = (byte) ((data[6] >> 1) & 1);
                    byte num28 = (byte) ((data[6] >> 3) & 1);
                    if (num27 > 0)
                    {
                        data[6] = (byte) (data[6] | 8);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-9));
                    }
                    if (num28 > 0)
                    {
                        data[6] = (byte) (data[6] | 2);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-3));
                    }
                    // These four XORs reverse the ones Twist applies first in this tier; 200 is
                    // 0xC8.
                    data[15] = (byte) (data[15] ^ 0xdf);
                    data[0] = (byte) (data[0] ^ 0xbb);
                    data[7] = (byte) (data[7] ^ 200);
                    data[3] = (byte) (data[3] ^ 0x8a);
                }
                else
                {
                    // Tier for 32 or more bytes: three disjoint exchanges, 18 with 25, 0 with 29
                    // and 4 with 23. Each exchange is self-inverse, so Twist runs the same code;
                    // every other byte stays unchanged, however long the buffer.
                    byte num29 = data[18];
                    data[18] = data[25];
                    data[25] = num29;
                    byte num30 = data[0];
                    data[0] = data[0x1d];
                    data[0x1d] = num30;
                    byte num31 = data[4];
                    data[4] = data[0x17];
                    data[0x17] = num31;
                }
            }
        }

        /// <summary>
        /// Scrambles the leading bytes in place, picking its tier from the clamped length exactly
        /// as Correct does; Correct must later receive the same length to restore the buffer.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length >= 4)
            {
                length = Math.Min(data.Length, length);
                // Tier for 4 to 7 bytes; its steps run in the reverse of Correct's order for this
                // tier.
                if (length < 8)
                {
                    data[2] = (byte) (data[2] ^ 0xfe);
                    byte num = (byte) ((data[1] >> 6) & 1);
                    byte num2 = (byte) ((data[1] >> 4) & 1);
                    if (num > 0)
                    {
                        data[1] = (byte) (data[1] | 0x10);
                    }
                    else
                    {
                        data[1] = (byte) (data[1] & unchecked((uint)-17));
                    }
                    if (num2 > 0)
                    {
                        data[1] = (byte) (data[1] | 0x40);
                    }
                    else
                    {
                        data[1] = (byte) (data[1] & unchecked((uint)-65));
                    }
                    byte num3 = (byte) ((data[0] >> 1) & 1);
                    byte num4 = (byte) ((data[0] >> 3) & 1);
                    if (num3 > 0)
                    {
                        data[0] = (byte) (data[0] | 8);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-9));
                    }
                    if (num4 > 0)
                    {
                        data[0] = (byte) (data[0] | 2);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-3));
                    }
                    data[0] = (byte) (data[0] ^ 0x6a);
                    byte num5 = (byte) ((data[3] >> 1) & 1);
                    byte num6 = (byte) ((data[3] >> 2) & 1);
                    if (num5 > 0)
                    {
                        data[3] = (byte) (data[3] | 4);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-5));
                    }
                    if (num6 > 0)
                    {
                        data[3] = (byte) (data[3] | 2);
                    }
                    else
                    {
                        data[3] = (byte) (data[3] & unchecked((uint)-3));
                    }
                    // Rotates data[2] left by 2 after its XOR with 0xfe, which is why Correct
                    // rotates right before XORing: 0x60 becomes 0x81.
                    byte num7 = (byte) ((data[2] >> 6) & 0xff);
                    data[2] = (byte) ((data[2] << 2) & 0xff);
                    data[2] = (byte) ((data[2] | num7) & 0xff);
                }
                else if (length < 0x10)
                {
                    // Rotates data[0] left by 5, the same as right by 3: 0x01 becomes 0x20.
                    byte num8 = (byte) ((data[0] >> 3) & 0xff);
                    data[0] = (byte) ((data[0] << 5) & 0xff);
                    data[0] = (byte) ((data[0] | num8) & 0xff);
                    byte num9 = (byte) ((data[0] >> 6) & 1);
                    byte num10 = (byte) ((data[0] >> 2) & 1);
                    if (num9 > 0)
                    {
                        data[0] = (byte) (data[0] | 4);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-5));
                    }
                    if (num10 > 0)
                    {
                        data[0] = (byte) (data[0] | 0x40);
                    }
                    else
                    {
                        data[0] = (byte) (data[0] & unchecked((uint)-65));
                    }
                    byte num11 = (byte) ((data[4] >> 4) & 0xff);
                    data[4] = (byte) ((data[4] << 4) & 0xff);
                    data[4] = (byte) ((data[4] | num11) & 0xff);
                    // Rotating data[7] left by 2 and then by 5 nets left by 7, that is right by 1:
                    // 0x01 becomes 0x04, then 0x80.
                    byte num12 = (byte) ((data[7] >> 6) & 0xff);
                    data[7] = (byte) ((data[7] << 2) & 0xff);
                    data[7] = (byte) ((data[7] | num12) & 0xff);
                    byte num13 = (byte) ((data[7] >> 3) & 0xff);
                    data[7] = (byte) ((data[7] << 5) & 0xff);
                    data[7] = (byte) ((data[7] | num13) & 0xff);
                    byte num14 = (byte) ((data[5] >> 4) & 1);
                    byte num15 = (byte) ((data[5] >> 6) & 1);
                    if (num14 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x40);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-65));
                    }
                    if (num15 > 0)
                    {
                        data[5] = (byte) (data[5] | 0x10);
                    }
                    else
                    {
                        data[5] = (byte) (data[5] & unchecked((uint)-17));
                    }
                    // After the bit swap, data[5] is rotated left by 2 and XORed with 0xf2;
                    // Correct reverses these as XOR first, then rotate right.
                    byte num16 = (byte) ((data[5] >> 6) & 0xff);
                    data[5] = (byte) ((data[5] << 2) & 0xff);
                    data[5] = (byte) ((data[5] | num16) & 0xff);
                    data[5] = (byte) (data[5] ^ 0xf2);
                    // Exchanging data[3] and data[5] last moves the processed byte to index 3 and
                    // leaves the unchanged original data[3] at index 5.
                    byte num17 = data[3];
                    data[3] = data[5];
                    data[5] = num17;
                }
                else if (length < 0x20)
                {
                    // Tier for 16 to 31 bytes; the four XORs come first, so data[3] is rotated
                    // below only after its XOR.
                    data[3] = (byte) (data[3] ^ 0x8a);
                    data[7] = (byte) (data[7] ^ 200);
                    data[0] = (byte) (data[0] ^ 0xbb);
                    data[15] = (byte) (data[15] ^ 0xdf);
                    byte num18 = (byte) ((data[6] >> 1) & 1);
                    byte num19 = (byte) ((data[6] >> 3) & 1);
                    if (num18 > 0)
                    {
                        data[6] = (byte) (data[6] | 8);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-9));
                    }
                    if (num19 > 0)
                    {
                        data[6] = (byte) (data[6] | 2);
                    }
                    else
                    {
                        data[6] = (byte) (data[6] & unchecked((uint)-3));
                    }
                    byte num20 = (byte) ((data[2] >> 3) & 1);
                    byte num21 = (byte) ((data[2] >> 6) & 1);
                    if (num20 > 0)
                    {
                        data[2] = (byte) (data[2] | 0x40);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-65));
                    }
                    if (num21 > 0)
                    {
                        data[2] = (byte) (data[2] | 8);
                    }
                    else
                    {
                        data[2] = (byte) (data[2] & unchecked((uint)-9));
                    }
                    // Rotates data[3] left by 3: 0x01 becomes 0x08.
                    byte num22 = (byte) ((data[3] >> 5) & 0xff);
                    data[3] = (byte) ((data[3] << 3) & 0xff);
                    data[3] = (byte) ((data[3] | num22) & 0xff);
                    byte num23 = (byte) ((data[14] >> 1) & 1);
                    byte num24 = (byte) ((data[14] >> 5) & 1);
                    if (num23 > 0)
                    {
                        data[14] = (byte) (data[14] | 0x20);
                    }
                    else
                    {
                        data[14] = (byte) (data[14] & unchecked((uint)-33));
                    }
                    if (num24 > 0)
                    {
                        data[14] = (byte) (data[14] | 2);
                    }
                    else
                    {
                        data[14] = (byte) (data[14] & unchecked((uint)-3));
                    }
                    // data[8] gets its bit 1 and bit 5 swap before the closing rotate left by 2;
                    // Correct rotates back first and then swaps.
                    byte num25 = (byte) ((data[8] >> 1) & 1);
                    byte num26 = (byte) ((data[8] >> 5) & 1);
                    if (num25 > 0)
                    {
                        data[8] = (byte) (data[8] | 0x20);
                    }
                    else
                    {
                        data[8] = (byte) (data[8] & unchecked((uint)-33));
                    }
                    if (num26 > 0)
                    {
                        data[8] = (byte) (data[8] | 2);
                    }
                    else
                    {
                        data[8] = (byte) (data[8] & unchecked((uint)-3));
                    }
                    byte num27 = (byte) ((data[8] >> 6) & 0xff);
                    data[8] = (byte) ((data[8] << 2) & 0xff);
                    data[8] = (byte) ((data[8] | num27) & 0xff);
                }
                else
                {
                    // Same three exchanges as Correct's largest tier; running them twice gives
                    // back the original buffer.
                    byte num28 = data[18];
                    data[18] = data[0x19];
                    data[0x19] = num28;
                    byte num29 = data[0];
                    data[0] = data[0x1d];
                    data[0x1d] = num29;
                    byte num30 = data[4];
                    data[4] = data[0x17];
                    data[0x17] = num30;
                }
            }
        }
    }
}
