/*
 * Scrambles the leading bytes of a buffer in place and puts them back, using one of four fixed
 * step lists chosen by the clamped length: 4–7, 8–15, 16–31, and 32 or more, with shorter lengths
 * left alone. Twist applies XORs with constants, swaps of two bytes, exchanges of two bits inside
 * one byte, and left rotations. Correct runs the same list backwards, so Twist followed by Correct
 * with a length in the same bucket restores the bytes. Neither method keeps state, and bytes
 * beyond the highest index a list names stay as they are.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Has no fields, so the output depends only on the bytes and length passed in, and a Twist on
    /// one instance can be undone by Correct on another.
    /// </summary>
    public class PacketTwister_95800354_060 : PacketTwister
    {
        public PacketTwister_95800354_060()
        {
        }

        /// <summary>
        /// Runs the steps of exactly one bucket, and each branch ends in return. Every index a
        /// bucket names lies below that bucket's lower bound: 4–7 reaches index 3, 8–15 reaches 6,
        /// 16–31 reaches 14, and 32 and up reaches 27. Once length is clamped, no branch reads past
        /// the array. A null data throws at data.Length before any byte changes.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps an oversized length from choosing a bucket whose
            // indices run past the array. Correct clamps the same way, so the receiver must pass
            // the same length.
            length = Math.Min(data.Length, length);
            // Zero, negative and short lengths all end here with the buffer untouched; a negative
            // length passes through Math.Min unchanged and is caught by this test.
            if (length < (int)4) {
                return;
            }
            else
            {
                length = Math.Min(data.Length, length);
                // Bucket 4–7 uses indices 0 to 3 only. Order matters here: data[0] is XORed before
                // it is rotated, and the final XOR on data[2] comes after the swap, so it lands on
                // the byte that began at index 3.
                if (length < (int)8) {
                    // XOR with a fixed constant undoes itself, which is why Correct ends by
                    // repeating this same XOR.
                    data[0] = (byte)(data[0] ^ 219);
                    // Both bits are read before either is written, so the two if/else pairs below
                    // swap bits 4 and 3 of data[1]. For 0x10, flag is 1 and flag2 is 0, so bit 3
                    // is set and bit 4 cleared, giving 0x08. The masks from unchecked((uint)-9)
                    // and unchecked((uint)-17) have every bit set except bit 3 or bit 4, so the
                    // AND clears just that bit.
                    var flag = (byte)((int)data[1] >> 4 &  1);
                    var flag2 = (byte)((int)data[1] >> 3 &  1);
                    if (flag > (byte)0) {
                        data[1] = (byte)(data[1] |  8);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-9));
                    }
                    if (flag2 > (byte)0) {
                        data[1] = (byte)(data[1] |  16);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-17));
                    }
                    var flag3 = (byte)((int)data[0] >> 5 &  1);
                    var flag4 = (byte)((int)data[0] >> 5 &  1);
                    if (flag3 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  32);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-33));
                    }
                    if (flag4 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  32);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-33));
                    }
                    var data2 = data[3];
                    data[3] = data[2];
                    data[2] = data2;
                    // Left rotation by 2: b keeps the top two bits, the shift masked with 255
                    // drops them, and the OR puts them back at the bottom. For 0xC1, b is 3 and
                    // the shift gives 0x04, so the result is 0x07; Correct rotates by 6 to get
                    // 0xC1 back.
                    var b = (byte)((int)data[0] >> 6 &  255);
                    data[0] = (byte)((int)data[0] << 2 &  255);
                    data[0] |=  b; data[0] = (byte)((int)data[0] &  255);
                    data[2] = (byte)(data[2] ^ 70);
                    return;
                }
                else if (length < (int)16)
                {
                    // Bucket 8–15 uses indices 0, 2, 5 and 6, and no byte changes position, so its
                    // four steps act on separate bytes and their order does not affect the result.
                    // This first pair swaps bits 1 and 6 of data[0]: 0x02 becomes 0x40.
                    var flag5 = (byte)((int)data[0] >> 1 &  1);
                    var flag6 = (byte)((int)data[0] >> 6 &  1);
                    if (flag5 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  64);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-65));
                    }
                    if (flag6 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  2);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-3));
                    }
                    // Swaps bits 5 and 4 of data[5]; 0x20 becomes 0x10, while 0x30 stays 0x30.
                    var flag7 = (byte)((int)data[5] >> 5 &  1);
                    var flag8 = (byte)((int)data[5] >> 4 &  1);
                    if (flag7 > (byte)0)
                    {
                        data[5] = (byte)(data[5] |  16);
                    }
                    else
                    {
                        data[5] = (byte)(data[5] &  unchecked((uint)-17));
                    }
                    if (flag8 > (byte)0)
                    {
                        data[5] = (byte)(data[5] |  32);
                    }
                    else
                    {
                        data[5] = (byte)(data[5] &  unchecked((uint)-33));
                    }
                    data[6] = (byte)(data[6] ^ 242);
                    var flag9 = (byte)((int)data[2] >> 4 &  1);
                    var flag10 = (byte)((int)data[2] >> 5 &  1);
                    if (flag9 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  32);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-33));
                    }
                    if (flag10 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  16);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-17));
                    }
                    return;
                }
                else if (length < (int)32)
                {
                    // Bucket 16–31 uses indices 2, 5, 8, 11, 13 and 14. data[11] and data[13] get
                    // bit exchanges on different bit pairs before they trade places. data[2] is
                    // bit-exchanged, rotated and XORed in that order. Correct must therefore undo
                    // the XOR, the swap and the rotation before the exchanges.
                    var flag11 = (byte)((int)data[11] >> 1 &  1);
                    var flag12 = (byte)((int)data[11] >> 3 &  1);
                    if (flag11 > (byte)0)
                    {
                        data[11] = (byte)(data[11] |  8);
                    }
                    else
                    {
                        data[11] = (byte)(data[11] &  unchecked((uint)-9));
                    }
                    if (flag12 > (byte)0)
                    {
                        data[11] = (byte)(data[11] |  2);
                    }
                    else
                    {
                        data[11] = (byte)(data[11] &  unchecked((uint)-3));
                    }
                    // Rotates data[5] left by 3, with b holding the top three bits. For 0xE0, b is
                    // 7 and the masked shift is 0x00, so the result is 0x07; Correct rotates by 5
                    // to return 0xE0.
                    var b2 = (byte)((int)data[5] >> 5 &  255);
                    data[5] = (byte)((int)data[5] << 3 &  255);
                    data[5] |=  b2; data[5] = (byte)((int)data[5] &  255);
                    data[14] = (byte)(data[14] ^ 140);
                    // Swaps bits 1 and 4 of data[13] while it is still at index 13, before it
                    // trades places with data[11] below.
                    var flag13 = (byte)((int)data[13] >> 1 &  1);
                    var flag14 = (byte)((int)data[13] >> 4 &  1);
                    if (flag13 > (byte)0)
                    {
                        data[13] = (byte)(data[13] |  16);
                    }
                    else
                    {
                        data[13] = (byte)(data[13] &  unchecked((uint)-17));
                    }
                    if (flag14 > (byte)0)
                    {
                        data[13] = (byte)(data[13] |  2);
                    }
                    else
                    {
                        data[13] = (byte)(data[13] &  unchecked((uint)-3));
                    }
                    // Swaps bits 4 and 1 of data[2]; the rotation below moves both bits, so this
                    // exchange can only be undone after that rotation is reversed.
                    var flag15 = (byte)((int)data[2] >> 4 &  1);
                    var flag16 = (byte)((int)data[2] >> 1 &  1);
                    if (flag15 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  2);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-3));
                    }
                    if (flag16 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  16);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-17));
                    }
                    // A left rotation by 4 trades the two nibbles, so it is its own inverse and
                    // Correct repeats it as is: 0x3A becomes 0xA3.
                    var b3 = (byte)((int)data[8] >> 4 &  255);
                    data[8] = (byte)((int)data[8] << 4 &  255);
                    data[8] |=  b3; data[8] = (byte)((int)data[8] &  255);
                    // Rotates data[2] left by 5; 0x01 becomes 0x20 and 0x80 becomes 0x10.
                    var b4 = (byte)((int)data[2] >> 3 &  255);
                    data[2] = (byte)((int)data[2] << 5 &  255);
                    data[2] |=  b4; data[2] = (byte)((int)data[2] &  255);
                    // Trades data[11] and data[13] after their bit exchanges, so each value leaves
                    // Twist at the other index.
                    var data3 = data[11];
                    data[11] = data[13];
                    data[13] = data3;
                    data[2] = (byte)(data[2] ^ 38);
                    return;
                }
                else
                {
                    // Bucket 32 and up uses indices 2, 20 and 27 only, so the rest of a long
                    // buffer passes through unchanged. This pair swaps bits 1 and 2 of data[2].
                    var flag17 = (byte)((int)data[2] >> 1 &  1);
                    var flag18 = (byte)((int)data[2] >> 2 &  1);
                    if (flag17 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  4);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-5));
                    }
                    if (flag18 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  2);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-3));
                    }
                    var flag19 = (byte)((int)data[20] >> 1 &  1);
                    var flag20 = (byte)((int)data[20] >> 4 &  1);
                    if (flag19 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  16);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-17));
                    }
                    if (flag20 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  2);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-3));
                    }
                    // Rotates data[27] left by 5; for 0x08, b is 1 and the masked shift is 0x00,
                    // so the result is 0x01.
                    var b5 = (byte)((int)data[27] >> 3 &  255);
                    data[27] = (byte)((int)data[27] << 5 &  255);
                    data[27] |=  b5; data[27] = (byte)((int)data[27] &  255);
                    return;
                }
            }
        }

        /// <summary>
        /// Undoes Twist by running its steps backwards with inverted rotations. XORs, swaps and bit
        /// exchanges are self-inverse. Length is clamped as in Twist: it must equal the
        /// length Twist was given.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // Only the bucket counts, so any length in the same range as the one given to Twist
            // selects the same steps: 10 and 15 both pick bucket 8–15.
            length = Math.Min(data.Length, length);
            if (length < (int)4) {
                return;
            }
            else
            {
                if (length < (int)8) {
                    // Twist XORed data[2] after the swap, so the XOR comes off while that byte
                    // still sits at index 2, before the swap moves it back to index 3.
                    data[2] = (byte)(data[2] ^ 70);
                    // Left rotation by 6 is the inverse of Twist's rotation by 2: for 0x07, b is 1
                    // and the shift gives 0xC0, so the result is 0xC1.
                    var b = (byte)((int)data[0] >> 2 &  255);
                    data[0] = (byte)((int)data[0] << 6 &  255);
                    data[0] |=  b; data[0] = (byte)((int)data[0] &  255);
                    var data2 = data[3];
                    data[3] = data[2];
                    data[2] = data2;
                    var flag = (byte)((int)data[0] >> 5 &  1);
                    var flag2 = (byte)((int)data[0] >> 5 &  1);
                    if (flag > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  32);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-33));
                    }
                    if (flag2 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  32);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-33));
                    }
                    // Repeating the exchange of bits 4 and 3 restores data[1], since swapping two
                    // bits twice leaves the byte as it was.
                    var flag3 = (byte)((int)data[1] >> 4 &  1);
                    var flag4 = (byte)((int)data[1] >> 3 &  1);
                    if (flag3 > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  8);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-9));
                    }
                    if (flag4 > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  16);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-17));
                    }
                    // This was Twist's first step, so it is undone last, after data[0]'s rotation
                    // has been reversed.
                    data[0] = (byte)(data[0] ^ 219);
                    return;
                }
                else if (length < (int)16)
                {
                    // Bucket 8–15 backwards: the bit exchanges and the XOR are repeated on the
                    // same bytes, and because none of them moves a byte, each one restores its own
                    // byte.
                    var flag5 = (byte)((int)data[2] >> 4 &  1);
                    var flag6 = (byte)((int)data[2] >> 5 &  1);
                    if (flag5 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  32);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-33));
                    }
                    if (flag6 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  16);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-17));
                    }
                    data[6] = (byte)(data[6] ^ 242);
                    var flag7 = (byte)((int)data[5] >> 5 &  1);
                    var flag8 = (byte)((int)data[5] >> 4 &  1);
                    if (flag7 > (byte)0)
                    {
                        data[5] = (byte)(data[5] |  16);
                    }
                    else
                    {
                        data[5] = (byte)(data[5] &  unchecked((uint)-17));
                    }
                    if (flag8 > (byte)0)
                    {
                        data[5] = (byte)(data[5] |  32);
                    }
                    else
                    {
                        data[5] = (byte)(data[5] &  unchecked((uint)-33));
                    }
                    var flag9 = (byte)((int)data[0] >> 1 &  1);
                    var flag10 = (byte)((int)data[0] >> 6 &  1);
                    if (flag9 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  64);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-65));
                    }
                    if (flag10 > (byte)0)
                    {
                        data[0] = (byte)(data[0] |  2);
                    }
                    else
                    {
                        data[0] = (byte)(data[0] &  unchecked((uint)-3));
                    }
                    return;
                }
                else
                {
                    if (length < (int)32)
                    {
                        // Bucket 16–31 backwards: the XOR on data[2] came last in Twist, so it is
                        // removed while data[2] is still rotated.
                        data[2] = (byte)(data[2] ^ 38);
                        // Trading data[11] and data[13] back must come before their bit exchanges
                        // are undone, because those exchanges use a different bit pair at each
                        // index.
                        var data3 = data[11];
                        data[11] = data[13];
                        data[13] = data3;
                        // Rotation by 3 undoes the rotation by 5: for 0x20, b is 1 and the masked
                        // shift is 0x00, so the result is 0x01.
                        var b2 = (byte)((int)data[2] >> 5 &  255);
                        data[2] = (byte)((int)data[2] << 3 &  255);
                        data[2] |=  b2; data[2] = (byte)((int)data[2] &  255);
                        var b3 = (byte)((int)data[8] >> 4 &  255);
                        data[8] = (byte)((int)data[8] << 4 &  255);
                        data[8] |=  b3; data[8] = (byte)((int)data[8] &  255);
                        // With the rotation undone, bits 4 and 1 of data[2] are back in place and
                        // can be exchanged back.
                        var flag11 = (byte)((int)data[2] >> 4 &  1);
                        var flag12 = (byte)((int)data[2] >> 1 &  1);
                        if (flag11 > (byte)0)
                        {
                            data[2] = (byte)(data[2] |  2);
                        }
                        else
                        {
                            data[2] = (byte)(data[2] &  unchecked((uint)-3));
                        }
                        if (flag12 > (byte)0)
                        {
                            data[2] = (byte)(data[2] |  16);
                        }
                        else
                        {
                            data[2] = (byte)(data[2] &  unchecked((uint)-17));
                        }
                        var flag13 = (byte)((int)data[13] >> 1 &  1);
                        var flag14 = (byte)((int)data[13] >> 4 &  1);
                        if (flag13 > (byte)0)
                        {
                            data[13] = (byte)(data[13] |  16);
                        }
                        else
                        {
                            data[13] = (byte)(data[13] &  unchecked((uint)-17));
                        }
                        if (flag14 > (byte)0)
                        {
                            data[13] = (byte)(data[13] |  2);
                        }
                        else
                        {
                            data[13] = (byte)(data[13] &  unchecked((uint)-3));
                        }
                        data[14] = (byte)(data[14] ^ 140);
                        // Rotation by 5 reverses the rotation by 3: for 0x07, b is 0 and the shift
                        // gives 0xE0, so the result is 0xE0.
                        var b4 = (byte)((int)data[5] >> 3 &  255);
                        data[5] = (byte)((int)data[5] << 5 &  255);
                        data[5] |=  b4; data[5] = (byte)((int)data[5] &  255);
                        var flag15 = (byte)((int)data[11] >> 1 &  1);
                        var flag16 = (byte)((int)data[11] >> 3 &  1);
                        if (flag15 > (byte)0)
                        {
                            data[11] = (byte)(data[11] |  8);
                        }
                        else
                        {
                            data[11] = (byte)(data[11] &  unchecked((uint)-9));
                        }
                        if (flag16 > (byte)0)
                        {
                            data[11] = (byte)(data[11] |  2);
                        }
                        else
                        {
                            data[11] = (byte)(data[11] &  unchecked((uint)-3));
                        }
                        return;
                    }
                    // Bucket 32 and up backwards: rotating data[27] left by 3 reverses the
                    // rotation by 5, turning 0x01 back into 0x08.
                    var b5 = (byte)((int)data[27] >> 5 &  255);
                    data[27] = (byte)((int)data[27] << 3 &  255);
                    data[27] |=  b5; data[27] = (byte)((int)data[27] &  255);
                    var flag17 = (byte)((int)data[20] >> 1 &  1);
                    var flag18 = (byte)((int)data[20] >> 4 &  1);
                    if (flag17 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  16);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-17));
                    }
                    if (flag18 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  2);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-3));
                    }
                    var flag19 = (byte)((int)data[2] >> 1 &  1);
                    var flag20 = (byte)((int)data[2] >> 2 &  1);
                    if (flag19 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  4);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-5));
                    }
                    if (flag20 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  2);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-3));
                    }
                    return;
                }
            }
        }
    }
}
