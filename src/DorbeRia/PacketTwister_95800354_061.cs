/*
 * Scrambles and restores the leading bytes of a buffer in place, using four fixed step lists
 * chosen by the clamped length: 4–7, 8–15, 16–31, and 32 or more, with shorter lengths left alone.
 * The steps are XORs with constants, byte swaps, exchanges of two bits within a byte, and left
 * rotations. Correct replays the chosen list from its last step to its first. The 4–7, 8–15 and
 * 32-or-more lists move bytes between indices in between other steps, which makes that reverse
 * order required. Both methods keep no state and change only bytes at indices the chosen list
 * names.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Carries no fields; the same bytes and length always give the same output, so Twist and
    /// Correct may run on different instances.
    /// </summary>
    public class PacketTwister_95800354_061 : PacketTwister
    {
        public PacketTwister_95800354_061()
        {
        }

        /// <summary>
        /// Runs the steps of exactly one bucket and returns. The highest index each bucket names is
        /// 3, 6, 14 and 31, each below that bucket's lower bound, so after the clamp every index is
        /// in range. The 32-and-up bucket reaches index 31, so its lower bound leaves no slack.
        /// Passing null throws at data.Length before any byte changes.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps the bucket choice within the array bounds. Correct
            // clamps the same way, so both sides must agree on the length.
            length = Math.Min(data.Length, length);
            // Lengths below 4, zero and negative included, leave the buffer as it is.
            if (length < (int)4) {
                return;
            }
            else
            {
                length = Math.Min(data.Length, length);
                // Bucket 4–7 uses indices 0 to 3 and shuffles them between steps, so Correct must
                // mirror every step in reverse. The two swaps below rotate the first three bytes:
                // starting from (a, b, c) at indices 0–2, swapping 2 with 0 gives (c, b, a), then
                // swapping 2 with 1 gives (c, a, b).
                if (length < (int)8) {
                    var data2 = data[2];
                    data[2] = data[0];
                    data[0] = data2;
                    var data3 = data[2];
                    data[2] = data[1];
                    data[1] = data3;
                    // Reads bits 4 and 7 of data[1] before writing either, so the pair below swaps
                    // them: 0x80 becomes 0x10. The masks from unchecked((uint)-129) and
                    // unchecked((uint)-17) clear only bit 7 or bit 4.
                    var flag = (byte)((int)data[1] >> 4 &  1);
                    var flag2 = (byte)((int)data[1] >> 7 &  1);
                    if (flag > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  128);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-129));
                    }
                    if (flag2 > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  16);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-17));
                    }
                    // Swaps bits 5 and 7 of data[2]; 0x20 becomes 0x80.
                    var flag3 = (byte)((int)data[2] >> 5 &  1);
                    var flag4 = (byte)((int)data[2] >> 7 &  1);
                    if (flag3 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  128);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-129));
                    }
                    if (flag4 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  32);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-33));
                    }
                    // These four lines XOR data[1] with 15, move it to index 2 for an XOR with
                    // 191, and swap it back, so data[2] ends holding its starting value. The net
                    // effect on data[1] is an XOR with 176 (15 XOR 191), but Correct still undoes
                    // each step one by one.
                    data[1] = (byte)(data[1] ^ 15);
                    var data4 = data[2];
                    data[2] = data[1];
                    data[1] = data4;
                    data[2] = (byte)(data[2] ^ 191);
                    var data5 = data[1];
                    data[1] = data[2];
                    data[2] = data5;
                    // Rotates data[1] left by 5; 0x01 becomes 0x20 and 0x0F becomes 0xE1.
                    var b = (byte)((int)data[1] >> 3 &  255);
                    data[1] = (byte)((int)data[1] << 5 &  255);
                    data[1] |=  b; data[1] = (byte)((int)data[1] &  255);
                    // Swaps bits 1 and 4 of data[3] while it is still at index 3.
                    var flag5 = (byte)((int)data[3] >> 1 &  1);
                    var flag6 = (byte)((int)data[3] >> 4 &  1);
                    if (flag5 > (byte)0)
                    {
                        data[3] = (byte)(data[3] |  16);
                    }
                    else
                    {
                        data[3] = (byte)(data[3] &  unchecked((uint)-17));
                    }
                    if (flag6 > (byte)0)
                    {
                        data[3] = (byte)(data[3] |  2);
                    }
                    else
                    {
                        data[3] = (byte)(data[3] &  unchecked((uint)-3));
                    }
                    // The last two swaps move (x, y, z) at indices 1–3 to (z, x, y): swapping 1
                    // with 3 gives (z, y, x), then 2 with 3 gives (z, x, y).
                    var data6 = data[1];
                    data[1] = data[3];
                    data[3] = data6;
                    var data7 = data[2];
                    data[2] = data[3];
                    data[3] = data7;
                    return;
                }
                else if (length < (int)16)
                {
                    // Bucket 8–15 uses indices 2, 4, 5 and 6. The rotation of data[2] and the bit
                    // exchange in data[4] both happen before those two bytes trade places, so the
                    // rotated byte ends at index 4 and Correct must swap back first. Example
                    // rotation: for 0xC0, b is 3 and the masked shift is 0x00, so the result is
                    // 0x03.
                    var b2 = (byte)((int)data[2] >> 6 &  255);
                    data[2] = (byte)((int)data[2] << 2 &  255);
                    data[2] |=  b2; data[2] = (byte)((int)data[2] &  255);
                    // Swaps bits 7 and 2 of data[4]; 0x80 becomes 0x04, while 0x84 stays 0x84.
                    var flag7 = (byte)((int)data[4] >> 7 &  1);
                    var flag8 = (byte)((int)data[4] >> 2 &  1);
                    if (flag7 > (byte)0)
                    {
                        data[4] = (byte)(data[4] |  4);
                    }
                    else
                    {
                        data[4] = (byte)(data[4] &  unchecked((uint)-5));
                    }
                    if (flag8 > (byte)0)
                    {
                        data[4] = (byte)(data[4] |  128);
                    }
                    else
                    {
                        data[4] = (byte)(data[4] &  unchecked((uint)-129));
                    }
                    // Rotates data[5] left by 1, moving the top bit to the bottom: 0x80 becomes
                    // 0x01 and 0x81 becomes 0x03.
                    var b3 = (byte)((int)data[5] >> 7 &  255);
                    data[5] = (byte)((int)data[5] << 1 &  255);
                    data[5] |=  b3; data[5] = (byte)((int)data[5] &  255);
                    // Trades data[4] and data[2] after both were altered above.
                    var data8 = data[4];
                    data[4] = data[2];
                    data[2] = data8;
                    // Rotates data[6] left by 5: 0x08 becomes 0x01.
                    var b4 = (byte)((int)data[6] >> 3 &  255);
                    data[6] = (byte)((int)data[6] << 5 &  255);
                    data[6] |=  b4; data[6] = (byte)((int)data[6] &  255);
                    return;
                }
                else
                {
                    // Bucket 16–31 uses indices 0, 3, 7, 10, 11 and 14 and moves no byte between
                    // indices.
                    if (length < (int)32)
                    {
                        // Swaps bits 4 and 7 of data[7]: 0x10 becomes 0x80.
                        var flag9 = (byte)((int)data[7] >> 4 &  1);
                        var flag10 = (byte)((int)data[7] >> 7 &  1);
                        if (flag9 > (byte)0)
                        {
                            data[7] = (byte)(data[7] |  128);
                        }
                        else
                        {
                            data[7] = (byte)(data[7] &  unchecked((uint)-129));
                        }
                        if (flag10 > (byte)0)
                        {
                            data[7] = (byte)(data[7] |  16);
                        }
                        else
                        {
                            data[7] = (byte)(data[7] &  unchecked((uint)-17));
                        }
                        // Swaps bits 2 and 1 of data[0]: 0x04 becomes 0x02.
                        var flag11 = (byte)((int)data[0] >> 2 &  1);
                        var flag12 = (byte)((int)data[0] >> 1 &  1);
                        if (flag11 > (byte)0)
                        {
                            data[0] = (byte)(data[0] |  2);
                        }
                        else
                        {
                            data[0] = (byte)(data[0] &  unchecked((uint)-3));
                        }
                        if (flag12 > (byte)0)
                        {
                            data[0] = (byte)(data[0] |  4);
                        }
                        else
                        {
                            data[0] = (byte)(data[0] &  unchecked((uint)-5));
                        }
                        // Swaps bits 4 and 3 of data[3]; the XOR with 4 further down flips bit 2,
                        // which this exchange does not touch.
                        var flag13 = (byte)((int)data[3] >> 4 &  1);
                        var flag14 = (byte)((int)data[3] >> 3 &  1);
                        if (flag13 > (byte)0)
                        {
                            data[3] = (byte)(data[3] |  8);
                        }
                        else
                        {
                            data[3] = (byte)(data[3] &  unchecked((uint)-9));
                        }
                        if (flag14 > (byte)0)
                        {
                            data[3] = (byte)(data[3] |  16);
                        }
                        else
                        {
                            data[3] = (byte)(data[3] &  unchecked((uint)-17));
                        }
                        // Rotates data[11] left by 2: for 0x40, b is 1 and the shift gives 0x00,
                        // so the result is 0x01.
                        var b5 = (byte)((int)data[11] >> 6 &  255);
                        data[11] = (byte)((int)data[11] << 2 &  255);
                        data[11] |=  b5; data[11] = (byte)((int)data[11] &  255);
                        // Both XORs with constants are undone in Correct by the same XOR.
                        data[14] = (byte)(data[14] ^ 83);
                        data[3] = (byte)(data[3] ^ 4);
                        // Swaps bits 5 and 2 of data[10]; this is the last step in the bucket, so
                        // Correct undoes it first.
                        var flag15 = (byte)((int)data[10] >> 5 &  1);
                        var flag16 = (byte)((int)data[10] >> 2 &  1);
                        if (flag15 > (byte)0)
                        {
                            data[10] = (byte)(data[10] |  4);
                        }
                        else
                        {
                            data[10] = (byte)(data[10] &  unchecked((uint)-5));
                        }
                        if (flag16 > (byte)0)
                        {
                            data[10] = (byte)(data[10] |  32);
                        }
                        else
                        {
                            data[10] = (byte)(data[10] &  unchecked((uint)-33));
                        }
                        return;
                    }
                    // Bucket 32 and up uses indices 4, 6, 7, 10, 18, 19, 20, 22, 24, 25, 29 and
                    // 31. Swapping data[24] with data[29] first means the later rotation of
                    // data[24] works on the byte that started at index 29, so Correct must undo
                    // that rotation before swapping back.
                    var data9 = data[24];
                    data[24] = data[29];
                    data[29] = data9;
                    // Rotates data[31] left by 1; this is the only step touching index 31, the
                    // last byte a 32-byte length allows.
                    var b6 = (byte)((int)data[31] >> 7 &  255);
                    data[31] = (byte)((int)data[31] << 1 &  255);
                    data[31] |=  b6; data[31] = (byte)((int)data[31] &  255);
                    // XOR on data[19]; no other step in this bucket reads that byte.
                    data[19] = (byte)(data[19] ^ 35);
                    // Swaps bits 6 and 3 of data[18]: 0x40 becomes 0x08.
                    var flag17 = (byte)((int)data[18] >> 6 &  1);
                    var flag18 = (byte)((int)data[18] >> 3 &  1);
                    if (flag17 > (byte)0)
                    {
                        data[18] = (byte)(data[18] |  8);
                    }
                    else
                    {
                        data[18] = (byte)(data[18] &  unchecked((uint)-9));
                    }
                    if (flag18 > (byte)0)
                    {
                        data[18] = (byte)(data[18] |  64);
                    }
                    else
                    {
                        data[18] = (byte)(data[18] &  unchecked((uint)-65));
                    }
                    // Rotates the byte now at index 24, which started at index 29, left by 2.
                    var b7 = (byte)((int)data[24] >> 6 &  255);
                    data[24] = (byte)((int)data[24] << 2 &  255);
                    data[24] |=  b7; data[24] = (byte)((int)data[24] &  255);
                    var flag19 = (byte)((int)data[20] >> 6 &  1);
                    var flag20 = (byte)((int)data[20] >> 5 &  1);
                    if (flag19 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  32);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-33));
                    }
                    if (flag20 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  64);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-65));
                    }
                    // Trades data[22] and data[10]; neither is altered elsewhere in this bucket,
                    // so only their positions change.
                    var data10 = data[22];
                    data[22] = data[10];
                    data[10] = data10;
                    // Rotates data[4] left by 2: 0x81 becomes 0x06.
                    var b8 = (byte)((int)data[4] >> 6 &  255);
                    data[4] = (byte)((int)data[4] << 2 &  255);
                    data[4] |=  b8; data[4] = (byte)((int)data[4] &  255);
                    data[6] = (byte)(data[6] ^ 208);
                    var flag21 = (byte)((int)data[25] >> 4 &  1);
                    var flag22 = (byte)((int)data[25] >> 2 &  1);
                    if (flag21 > (byte)0)
                    {
                        data[25] = (byte)(data[25] |  4);
                    }
                    else
                    {
                        data[25] = (byte)(data[25] &  unchecked((uint)-5));
                    }
                    if (flag22 > (byte)0)
                    {
                        data[25] = (byte)(data[25] |  16);
                    }
                    else
                    {
                        data[25] = (byte)(data[25] &  unchecked((uint)-17));
                    }
                    // Rotates data[7] left by 5 as the final step, so Correct starts by rotating
                    // it left by 3.
                    var b9 = (byte)((int)data[7] >> 3 &  255);
                    data[7] = (byte)((int)data[7] << 5 &  255);
                    data[7] |=  b9; data[7] = (byte)((int)data[7] &  255);
                    return;
                }
            }
        }

        /// <summary>
        /// Undoes Twist in the exact reverse order. Rotations are inverted, and XORs, swaps and bit
        /// exchanges are repeated as they are. Length is clamped as in Twist: it must equal the
        /// length given to Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // Any length in the same bucket as Twist's selects the same steps, since only the
            // bucket is used: 16 and 31 both pick bucket 16–31.
            length = Math.Min(data.Length, length);
            if (length < (int)4) {
                return;
            }
            else
            {
                if (length < (int)8) {
                    // Undoes Twist's closing swaps in reverse: from (z, x, y) at indices 1–3,
                    // swapping 2 with 3 gives (z, y, x), and then 1 with 3 gives (x, y, z).
                    var data2 = data[2];
                    data[2] = data[3];
                    data[3] = data2;
                    var data3 = data[1];
                    data[1] = data[3];
                    data[3] = data3;
                    // With data[3] back in place, repeating its exchange of bits 1 and 4 restores
                    // it.
                    var flag = (byte)((int)data[3] >> 1 &  1);
                    var flag2 = (byte)((int)data[3] >> 4 &  1);
                    if (flag > (byte)0)
                    {
                        data[3] = (byte)(data[3] |  16);
                    }
                    else
                    {
                        data[3] = (byte)(data[3] &  unchecked((uint)-17));
                    }
                    if (flag2 > (byte)0)
                    {
                        data[3] = (byte)(data[3] |  2);
                    }
                    else
                    {
                        data[3] = (byte)(data[3] &  unchecked((uint)-3));
                    }
                    // Rotation by 3 reverses the rotation by 5: for 0xE1, b is 7 and the masked
                    // shift is 0x08, so the result is 0x0F.
                    var b = (byte)((int)data[1] >> 5 &  255);
                    data[1] = (byte)((int)data[1] << 3 &  255);
                    data[1] |=  b; data[1] = (byte)((int)data[1] &  255);
                    // Mirrors Twist's sequence of swap, XOR with 191, swap and XOR with 15 in
                    // reverse, removing the combined XOR of 176 from data[1] and leaving data[2]
                    // unchanged.
                    var data4 = data[1];
                    data[1] = data[2];
                    data[2] = data4;
                    data[2] = (byte)(data[2] ^ 191);
                    var data5 = data[2];
                    data[2] = data[1];
                    data[1] = data5;
                    data[1] = (byte)(data[1] ^ 15);
                    // Repeats the exchange of bits 5 and 7 of data[2], then below that of bits 4
                    // and 7 of data[1]. These two touch different bytes, so their relative order
                    // does not matter, but both must follow the XOR steps above.
                    var flag3 = (byte)((int)data[2] >> 5 &  1);
                    var flag4 = (byte)((int)data[2] >> 7 &  1);
                    if (flag3 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  128);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-129));
                    }
                    if (flag4 > (byte)0)
                    {
                        data[2] = (byte)(data[2] |  32);
                    }
                    else
                    {
                        data[2] = (byte)(data[2] &  unchecked((uint)-33));
                    }
                    var flag5 = (byte)((int)data[1] >> 4 &  1);
                    var flag6 = (byte)((int)data[1] >> 7 &  1);
                    if (flag5 > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  128);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-129));
                    }
                    if (flag6 > (byte)0)
                    {
                        data[1] = (byte)(data[1] |  16);
                    }
                    else
                    {
                        data[1] = (byte)(data[1] &  unchecked((uint)-17));
                    }
                    // Undoes the opening rotation of the first three bytes: from (c, a, b),
                    // swapping 2 with 1 gives (c, b, a), and swapping 2 with 0 gives (a, b, c).
                    var data6 = data[2];
                    data[2] = data[1];
                    data[1] = data6;
                    var data7 = data[2];
                    data[2] = data[0];
                    data[0] = data7;
                    return;
                }
                else if (length < (int)16)
                {
                    // Bucket 8–15 backwards: rotation by 3 undoes the rotation by 5 on data[6], so
                    // 0x01 becomes 0x08 again.
                    var b2 = (byte)((int)data[6] >> 5 &  255);
                    data[6] = (byte)((int)data[6] << 3 &  255);
                    data[6] |=  b2; data[6] = (byte)((int)data[6] &  255);
                    // Swapping data[4] and data[2] back must come before the next steps. Those
                    // steps undo the bit exchange on the byte that belongs at index 4 and the
                    // rotation on the one that belongs at index 2.
                    var data8 = data[4];
                    data[4] = data[2];
                    data[2] = data8;
                    // Rotation by 7 reverses the rotation by 1: for 0x03, b is 1 and the masked
                    // shift is 0x80, so the result is 0x81.
                    var b3 = (byte)((int)data[5] >> 1 &  255);
                    data[5] = (byte)((int)data[5] << 7 &  255);
                    data[5] |=  b3; data[5] = (byte)((int)data[5] &  255);
                    var flag7 = (byte)((int)data[4] >> 7 &  1);
                    var flag8 = (byte)((int)data[4] >> 2 &  1);
                    if (flag7 > (byte)0)
                    {
                        data[4] = (byte)(data[4] |  4);
                    }
                    else
                    {
                        data[4] = (byte)(data[4] &  unchecked((uint)-5));
                    }
                    if (flag8 > (byte)0)
                    {
                        data[4] = (byte)(data[4] |  128);
                    }
                    else
                    {
                        data[4] = (byte)(data[4] &  unchecked((uint)-129));
                    }
                    // Rotation by 6 reverses the rotation by 2: 0x03 becomes 0xC0.
                    var b4 = (byte)((int)data[2] >> 2 &  255);
                    data[2] = (byte)((int)data[2] << 6 &  255);
                    data[2] |=  b4; data[2] = (byte)((int)data[2] &  255);
                    return;
                }
                else
                {
                    if (length < (int)32)
                    {
                        // Bucket 16–31 backwards: no byte moves here, so each step undoes itself
                        // on its own byte, starting with data[10]'s bit exchange.
                        var flag9 = (byte)((int)data[10] >> 5 &  1);
                        var flag10 = (byte)((int)data[10] >> 2 &  1);
                        if (flag9 > (byte)0)
                        {
                            data[10] = (byte)(data[10] |  4);
                        }
                        else
                        {
                            data[10] = (byte)(data[10] &  unchecked((uint)-5));
                        }
                        if (flag10 > (byte)0)
                        {
                            data[10] = (byte)(data[10] |  32);
                        }
                        else
                        {
                            data[10] = (byte)(data[10] &  unchecked((uint)-33));
                        }
                        // The two XORs are repeated to restore data[3] and data[14].
                        data[3] = (byte)(data[3] ^ 4);
                        data[14] = (byte)(data[14] ^ 83);
                        // Rotation by 6 reverses the rotation by 2: 0x01 returns to 0x40.
                        var b5 = (byte)((int)data[11] >> 2 &  255);
                        data[11] = (byte)((int)data[11] << 6 &  255);
                        data[11] |=  b5; data[11] = (byte)((int)data[11] &  255);
                        // Repeats the exchanges on data[3], data[0] and data[7] in the opposite
                        // order to Twist.
                        var flag11 = (byte)((int)data[3] >> 4 &  1);
                        var flag12 = (byte)((int)data[3] >> 3 &  1);
                        if (flag11 > (byte)0)
                        {
                            data[3] = (byte)(data[3] |  8);
                        }
                        else
                        {
                            data[3] = (byte)(data[3] &  unchecked((uint)-9));
                        }
                        if (flag12 > (byte)0)
                        {
                            data[3] = (byte)(data[3] |  16);
                        }
                        else
                        {
                            data[3] = (byte)(data[3] &  unchecked((uint)-17));
                        }
                        var flag13 = (byte)((int)data[0] >> 2 &  1);
                        var flag14 = (byte)((int)data[0] >> 1 &  1);
                        if (flag13 > (byte)0)
                        {
                            data[0] = (byte)(data[0] |  2);
                        }
                        else
                        {
                            data[0] = (byte)(data[0] &  unchecked((uint)-3));
                        }
                        if (flag14 > (byte)0)
                        {
                            data[0] = (byte)(data[0] |  4);
                        }
                        else
                        {
                            data[0] = (byte)(data[0] &  unchecked((uint)-5));
                        }
                        var flag15 = (byte)((int)data[7] >> 4 &  1);
                        var flag16 = (byte)((int)data[7] >> 7 &  1);
                        if (flag15 > (byte)0)
                        {
                            data[7] = (byte)(data[7] |  128);
                        }
                        else
                        {
                            data[7] = (byte)(data[7] &  unchecked((uint)-129));
                        }
                        if (flag16 > (byte)0)
                        {
                            data[7] = (byte)(data[7] |  16);
                        }
                        else
                        {
                            data[7] = (byte)(data[7] &  unchecked((uint)-17));
                        }
                        return;
                    }
                    // Bucket 32 and up backwards: rotation by 3 on data[7] reverses Twist's last
                    // step, the rotation by 5.
                    var b6 = (byte)((int)data[7] >> 5 &  255);
                    data[7] = (byte)((int)data[7] << 3 &  255);
                    data[7] |=  b6; data[7] = (byte)((int)data[7] &  255);
                    var flag17 = (byte)((int)data[25] >> 4 &  1);
                    var flag18 = (byte)((int)data[25] >> 2 &  1);
                    if (flag17 > (byte)0)
                    {
                        data[25] = (byte)(data[25] |  4);
                    }
                    else
                    {
                        data[25] = (byte)(data[25] &  unchecked((uint)-5));
                    }
                    if (flag18 > (byte)0)
                    {
                        data[25] = (byte)(data[25] |  16);
                    }
                    else
                    {
                        data[25] = (byte)(data[25] &  unchecked((uint)-17));
                    }
                    data[6] = (byte)(data[6] ^ 208);
                    // Rotation by 6 reverses the rotation by 2 on data[4]: 0x06 becomes 0x81.
                    var b7 = (byte)((int)data[4] >> 2 &  255);
                    data[4] = (byte)((int)data[4] << 6 &  255);
                    data[4] |=  b7; data[4] = (byte)((int)data[4] &  255);
                    var data9 = data[22];
                    data[22] = data[10];
                    data[10] = data9;
                    var flag19 = (byte)((int)data[20] >> 6 &  1);
                    var flag20 = (byte)((int)data[20] >> 5 &  1);
                    if (flag19 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  32);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-33));
                    }
                    if (flag20 > (byte)0)
                    {
                        data[20] = (byte)(data[20] |  64);
                    }
                    else
                    {
                        data[20] = (byte)(data[20] &  unchecked((uint)-65));
                    }
                    // Rotation by 6 on data[24] undoes the rotation by 2 while the byte from index
                    // 29 still sits at index 24.
                    var b8 = (byte)((int)data[24] >> 2 &  255);
                    data[24] = (byte)((int)data[24] << 6 &  255);
                    data[24] |=  b8; data[24] = (byte)((int)data[24] &  255);
                    // Repeats the exchange of bits 6 and 3 on data[18], then the XOR with 35 on
                    // data[19].
                    var flag21 = (byte)((int)data[18] >> 6 &  1);
                    var flag22 = (byte)((int)data[18] >> 3 &  1);
                    if (flag21 > (byte)0)
                    {
                        data[18] = (byte)(data[18] |  8);
                    }
                    else
                    {
                        data[18] = (byte)(data[18] &  unchecked((uint)-9));
                    }
                    if (flag22 > (byte)0)
                    {
                        data[18] = (byte)(data[18] |  64);
                    }
                    else
                    {
                        data[18] = (byte)(data[18] &  unchecked((uint)-65));
                    }
                    data[19] = (byte)(data[19] ^ 35);
                    // Rotation by 7 reverses the rotation by 1 on data[31]: 0x03 returns to 0x81.
                    var b9 = (byte)((int)data[31] >> 1 &  255);
                    data[31] = (byte)((int)data[31] << 7 &  255);
                    data[31] |=  b9; data[31] = (byte)((int)data[31] &  255);
                    // The swap was Twist's first step in this bucket, so it comes last, returning
                    // the byte at index 24 to index 29.
                    var data10 = data[24];
                    data[24] = data[29];
                    data[29] = data10;
                    return;
                }
            }
        }
    }
}
