/*
 * Scrambles the leading bytes of a caller's array in place and puts them back, as a pair of
 * overrides on PacketTwister. Twist clamps the length to the array size and leaves anything
 * shorter than 4 bytes alone. Otherwise it runs one of four fixed step lists, chosen by length
 * bracket: 4–7, 8–15, 16–31, or 32 and up. The steps are byte swaps, XORs with constants, bit
 * rotations and exchanges of two bits inside one byte, and each is undone by repeating it or by
 * rotating the other way. Correct runs the undoing steps in reverse order, so Correct after Twist
 * restores the bytes as long as both calls land in the same bracket. No state is kept between
 * calls.
 */
using System;

namespace DorbeRia {
    /// <summary>
    /// Holds no fields, so one instance can serve any number of buffers; all work happens on the
    /// array passed to each call.
    /// </summary>
    public class PacketTwister_95800354_023: PacketTwister
    {
        public PacketTwister_95800354_023() {}
        /// <summary>
        /// Works in place and returns nothing. Each bracket touches only indices below its smallest
        /// length (at most 3, 7, 15 and 31 in turn), so once length is clamped no step indexes past
        /// the array, and bytes from index 32 on are never changed.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // A length above data.Length only picks the bracket for the real array size, and a
            // zero, negative or small length reaches the early return and leaves the buffer as it
            // was. A null array throws at data.Length before any byte changes.
            length = Math.Min(data.Length, length);
            if (length < 4) { return; }

            length = Math.Min(data.Length, length);
            // Bracket for 4 to 7 bytes; it works only on indices 0, 1 and 3.
            if (length < 8) {
                {
                    // Rotates data[1] right by one bit, so the low bit moves to the top and 0x01
                    // becomes 0x80. Correct rotates left by one as its last step in this bracket.
                    byte k = (byte)((data[1] << 7) & 0xFF | ((data[1] >> 1) & 0xFF));
                    data[1] = (byte)k;
                }

                    // The XOR acts on the rotated value, so Correct has to remove it before
                    // rotating back.
                    data[1] = (byte)(data[1] ^ 39);

                {
                    // Exchanges bits 5 and 7 of data[1]. Both bits are read into k and kk before
                    // either is written, so this is a true exchange: 0x20 becomes 0x80, while 0xA0
                    // and 0x00 stay as they are. Running it twice gives back the original byte.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 7) & 1);
                    if (k > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }



                {
                    // With the swap below, this moves three bytes around a cycle. From [a, b, c,
                    // d] the first swap gives [d, b, c, a] and the second gives [b, d, c, a], so
                    // byte 1 goes to 0, byte 3 to 1 and byte 0 to 3.
                    byte cc = data[0];
                    data[0] = (byte)data[3];
                    data[3] = (byte)cc;
                }


                {
                    byte cc = (byte)data[0];
                    data[0] = data[1];
                    data[1] = (byte)cc;
                }



                {
                    byte k = (byte)((data[3] >> 5) & 1);
                    byte kk = (byte)((data[3] >> 5) & 1);
                    if (k > 0) {
                        data[3] |= 0x20;
                    } else {
                        data[3] &= (byte)(~0x20 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x20;
                    } else {
                        data[3] &= (byte)(~0x20 & 0xFF);
                    }

                }



                    // By now index 1 holds the byte that started at index 3, so this XOR lands on
                    // a different byte from the XOR with 39 above. The byte that took the rotation
                    // and the XOR with 39 now sits at index 0.
                    data[1] = (byte)(data[1] ^ 216);


            } else if (length < 16) {
                {
                    // Bracket for 8 to 15 bytes; all indices used lie in 0 to 7.
                    byte cc = (byte)data[4];
                    data[4] = (byte)data[6];
                    data[6] = (byte)cc;
                }



                {
                    // Rotates data[2] right by one bit; Correct rotates it left by one near its
                    // end.
                    byte k = (byte)((data[2] >> 1) & 0xFF | ((data[2] << 7) & 0xFF));
                    data[2] = (byte)k;
                }


                // These three XORs touch separate bytes, so their order among themselves has no
                // effect. data[5] and data[7] take further steps below, which must follow their
                // XORs here.
                data[1] = (byte)(data[1] ^ 58);

                data[7] = (byte)(data[7] ^ 242);

                data[5] = (byte)(data[5] ^ 137);

                {
                    // Rotating a byte by four bits either way swaps its two halves, so 0x3C
                    // becomes 0xC3, and doing it again restores the byte.
                    byte k = (byte)((data[0] >> 4) & 0xFF | ((data[0] << 4) & 0xFF));
                    data[0] = (byte)k;
                }



                {
                    // data[7] gets this half swap after its XOR with 242, so Correct swaps the
                    // halves back before removing that XOR.
                    byte k = (byte)((data[7] >> 4) & 0xFF | ((data[7] << 4) & 0xFF));
                    data[7] = (byte)k;
                }

                // data[6] goes through an XOR with 194, a left rotation by one and then a right
                // rotation by two. Together the two rotations amount to a right rotation by one of
                // the XORed value.
                data[6] = (byte)(data[6] ^ 194);

                {
                    // Rotates data[6] left by one bit, so 0x80 becomes 0x01.
                    byte k = (byte)((data[6] >> 7) & 0xFF | ((data[6] << 1) & 0xFF));
                    data[6] = (byte)k;
                }



                {
                    // Exchanges bits 5 and 7 of data[5], after its XOR with 137.
                    byte k = (byte)((data[5] >> 5) & 1);
                    byte kk = (byte)((data[5] >> 7) & 1);
                    if (k > 0) {
                        data[5] |= 0x80;
                    } else {
                        data[5] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[5] |= 0x20;
                    } else {
                        data[5] &= (byte)(~0x20 & 0xFF);
                    }

                }


                {
                    // Rotates data[6] right by two bits. Following the rotation above, 0x01 goes
                    // to 0x02 and then to 0x80. Correct rotates left by two first, then right by
                    // one.
                    byte k = (byte)((data[6] >> 2) & 0xFF | ((data[6] << 6) & 0xFF));
                    data[6] = (byte)k;
                }



                {
                    // Exchanges bits 1 and 3 of data[7], so 0x02 becomes 0x08. This is the last
                    // change to data[7], so Correct starts with it.
                    byte k = (byte)((data[7] >> 3) & 1);
                    byte kk = (byte)((data[7] >> 1) & 1);
                    if (k > 0) {
                        data[7] |= 0x02;
                    } else {
                        data[7] &= (byte)(~0x02 & 0xFF);
                    }

                    if (kk > 0) {
                        data[7] |= 0x08;
                    } else {
                        data[7] &= (byte)(~0x08 & 0xFF);
                    }

                }



                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[2];
                    data[2] = (byte)cc;
                }
         

            } else if (length < 32) {
                {
                    // Bracket for 16 to 31 bytes; the highest index used is 15.
                    byte cc = (byte)data[4];
                    data[4] = (byte)data[7];
                    data[7] = (byte)cc;
                }



                {
                    byte cc = (byte)data[10];
                    data[10] = (byte)data[6];
                    data[6] = (byte)cc;
                }



                {
                    // Rotates data[5] left by two bits, so 0xC1 becomes 0x07.
                    byte k = (byte)((data[5] >> 6) & 0xFF | ((data[5] << 2) & 0xFF));
                    data[5] = (byte)k;
                }


                {
                    // This 13/12 swap, the bit exchange on index 13 after it and the 14/12 swap
                    // below leave indices 12, 13 and 14 holding the bytes that started at 14, 12
                    // (with bits 5 and 7 exchanged) and 13. Correct must undo the 14/12 swap, then
                    // the bit exchange, then this swap.
                    byte cc = (byte)data[13];
                    data[13] = (byte)data[12];
                    data[12] = (byte)cc;
                }


                // Nothing else touches data[5] between this XOR and the XOR with 241 below, so the
                // two together act as one XOR with 186. Correct still removes them one at a time.
                data[5] = (byte)(data[5] ^ 75);

                data[9] = (byte)(data[9] ^ 191);

                {
                    // Exchanges bits 5 and 7 of data[13], which by now holds the byte that started
                    // at index 12.
                    byte k = (byte)((data[13] >> 5) & 1);
                    byte kk = (byte)((data[13] >> 7) & 1);
                    if (k > 0) {
                        data[13] |= 0x80;
                    } else {
                        data[13] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[13] |= 0x20;
                    } else {
                        data[13] &= (byte)(~0x20 & 0xFF);
                    }

                }



                {
                    // Swaps the two halves of data[8].
                    byte k = (byte)((data[8] >> 4) & 0xFF | ((data[8] << 4) & 0xFF));
                    data[8] = (byte)k;
                }

                data[5] = (byte)(data[5] ^ 241);

                {
                    // The 15/3 and 2/0 swaps share no index with any other step in this bracket,
                    // so their place in the list does not matter. The 14/12 swap after them does
                    // depend on its place.
                    byte cc = (byte)data[15];
                    data[15] = (byte)data[3];
                    data[3] = (byte)cc;
                }


                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[0];
                    data[0] = (byte)cc;
                }


                {
                    byte cc = (byte)data[14];
                    data[14] = (byte)data[12];
                    data[12] = (byte)cc;
                }


                // XOR on data[11]. This is the last step, so Correct begins with it.
                data[11] = (byte)(data[11] ^ 162);

            } else {
                {
                    // Bracket for 32 bytes and up. No index above 31 is used, so a longer buffer
                    // keeps everything after that as it was.
                    byte cc = (byte)data[17];
                    data[17] = (byte)data[31];
                    data[31] = (byte)cc;
                }


                {
                    // Swaps bytes 0 and 14.
                    byte cc = (byte)data[0];
                    data[0] = (byte)data[14];
                    data[14] = (byte)cc;
                }


                data[15] = (byte)(data[15] ^ 208);

                {
                    // Swaps the halves of data[28].
                    byte k = (byte)((data[28] >> 4) & 0xFF | ((data[28] << 4) & 0xFF));
                    data[28] = (byte)k;
                }

                data[1] = (byte)(data[1] ^ 89);

                {
                    // Exchanges bits 6 and 7 of data[18], so 0x40 becomes 0x80.
                    byte k = (byte)((data[18] >> 6) & 1);
                    byte kk = (byte)((data[18] >> 7) & 1);
                    if (k > 0) {
                        data[18] |= 0x80;
                    } else {
                        data[18] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[18] |= 0x40;
                    } else {
                        data[18] &= (byte)(~0x40 & 0xFF);
                    }

                }



                {
                    // Exchanges bits 1 and 2 of data[16], so 0x02 becomes 0x04.
                    byte k = (byte)((data[16] >> 1) & 1);
                    byte kk = (byte)((data[16] >> 2) & 1);
                    if (k > 0) {
                        data[16] |= 0x04;
                    } else {
                        data[16] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[16] |= 0x02;
                    } else {
                        data[16] &= (byte)(~0x02 & 0xFF);
                    }

                }



                {
                    // Rotates data[8] left by three bits, so 0x81 becomes 0x0C. Correct rotates it
                    // right by three.
                    byte k = (byte)((data[8] >> 5) & 0xFF | ((data[8] << 3) & 0xFF));
                    data[8] = (byte)k;
                }


                {
                    // Index 31 is swapped twice, which cycles three bytes: the byte from 17 ends
                    // at 19, the one from 19 at 31 and the one from 31 at 17. Correct must swap 19
                    // with 31 before 17 with 31.
                    byte cc = (byte)data[19];
                    data[19] = (byte)data[31];
                    data[31] = (byte)cc;
                }


            }
            
        }
        /// <summary>
        /// Restores a buffer scrambled by Twist. It applies the inverse steps in exactly the
        /// reverse order. The length passed in must fall in the same bracket Twist used. Like Twist,
        /// length is first clamped to data.Length, so both sides pick the same bracket.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // A length under 4 after the clamp returns with the array untouched, as in Twist. A
            // null array throws at data.Length.
            length = Math.Min(data.Length, length);
            if (length < 4) { return; }
            if (length < 8) {
                // Twist's last step in this bracket was this XOR on index 1, so it comes off
                // first.
                data[1] = (byte)(data[1] ^ 216);

                {
                    byte k = (byte)((data[3] >> 5) & 1);
                    byte kk = (byte)((data[3] >> 5) & 1);
                    if (k > 0) {
                        data[3] |= 0x20;
                    } else {
                        data[3] &= (byte)(~0x20 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x20;
                    } else {
                        data[3] &= (byte)(~0x20 & 0xFF);
                    }

                }



                {
                    // Undoes Twist's two swaps in the opposite order. From [b, d, c, a] this swap
                    // gives [d, b, c, a] and the next gives [a, b, c, d]. Swapping 0 with 3 first
                    // instead would give [d, a, c, b].
                    byte cc = (byte)data[0];
                    data[0] = (byte)data[1];
                    data[1] = (byte)cc;
                }



                {
                    byte cc = (byte)data[0];
                    data[0] = (byte)data[3];
                    data[3] = (byte)cc;
                }



                {
                    // Index 1 again holds the byte Twist worked on, so repeating the bit 5/7
                    // exchange restores its bits.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 7) & 1);
                    if (k > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }


                // Removes the XOR with 39 before the rotation is undone, mirroring the order in
                // which Twist applied them.
                data[1] = (byte)(data[1] ^ 39);

                {
                    // Rotates left by one bit, the inverse of Twist's right rotation, so 0x80
                    // becomes 0x01.
                    byte k = (byte)((data[1] >> 7) & 0xFF | ((data[1] << 1) & 0xFF));
                    data[1] = (byte)k;
                }

            } else if (length < 16) {
                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    // Bracket for 8 to 15 bytes. Exchanging bits 1 and 3 of data[7] again undoes
                    // Twist's last change to that byte.
                    byte k = (byte)((data[7] >> 3) & 1);
                    byte kk = (byte)((data[7] >> 1) & 1);
                    if (k > 0) {
                        data[7] |= 0x02;
                    } else {
                        data[7] &= (byte)(~0x02 & 0xFF);
                    }

                    if (kk > 0) {
                        data[7] |= 0x08;
                    } else {
                        data[7] &= (byte)(~0x08 & 0xFF);
                    }

                }



                {
                    // Rotates data[6] left by two, undoing Twist's right rotation by two, so 0x80
                    // becomes 0x02.
                    byte k = (byte)((data[6] >> 6) & 0xFF | ((data[6] << 2) & 0xFF));
                    data[6] = (byte)k;
                }



                {
                    // Repeats the bit 5/7 exchange on data[5]; it must come before the XOR with
                    // 137 further down.
                    byte k = (byte)((data[5] >> 5) & 1);
                    byte kk = (byte)((data[5] >> 7) & 1);
                    if (k > 0) {
                        data[5] |= 0x80;
                    } else {
                        data[5] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[5] |= 0x20;
                    } else {
                        data[5] &= (byte)(~0x20 & 0xFF);
                    }

                }


                {
                    // Rotates data[6] right by one, undoing the left rotation, so 0x02 returns to
                    // 0x01. Only then can the XOR with 194 come off.
                    byte k = (byte)((data[6] >> 1) & 0xFF | ((data[6] << 7) & 0xFF));
                    data[6] = (byte)k;
                }

                data[6] = (byte)(data[6] ^ 194);

                {
                    // Swaps data[7]'s halves back before the XOR with 242 is removed.
                    byte k = (byte)((data[7] >> 4) & 0xFF | ((data[7] << 4) & 0xFF));
                    data[7] = (byte)k;
                }



                {
                    // Swaps data[0]'s halves back; no other step in this bracket touches index 0.
                    byte k = (byte)((data[0] >> 4) & 0xFF | ((data[0] << 4) & 0xFF));
                    data[0] = (byte)k;
                }

                // Removes the three XORs. They sit on separate bytes, so their order here does not
                // matter.
                data[5] = (byte)(data[5] ^ 137);

                data[7] = (byte)(data[7] ^ 242);

                data[1] = (byte)(data[1] ^ 58);

                {
                    // Rotates data[2] left by one, undoing Twist's right rotation, so 0x80 becomes
                    // 0x01.
                    byte k = (byte)((data[2] >> 7) & 0xFF | ((data[2] << 1) & 0xFF));
                    data[2] = (byte)k;
                }

                {
                    // Twist's first step was this swap, so it comes last.
                    byte cc = (byte)data[4];
                    data[4] = (byte)data[6];
                    data[6] = (byte)cc;
                }

            } else if (length < 32) {
                // Bracket for 16 to 31 bytes, starting with Twist's last step.
                data[11] = (byte)(data[11] ^ 162);

                {
                    // Undoes the 14/12 swap first, so index 13 again holds the byte whose bits
                    // were exchanged. The 13/12 swap further down then puts bytes 12 and 13 back.
                    byte cc = (byte)data[14];
                    data[14] = (byte)data[12];
                    data[12] = (byte)cc;
                }



                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[0];
                    data[0] = (byte)cc;
                }



                {
                    byte cc = (byte)data[15];
                    data[15] = (byte)data[3];
                    data[3] = (byte)cc;
                }


                // The XORs with 241 and later 75 undo Twist's two XORs on data[5]. Both must come
                // off before the rotation is undone.
                data[5] = (byte)(data[5] ^ 241);

                {
                    byte k = (byte)((data[8] >> 4) & 0xFF | ((data[8] << 4) & 0xFF));
                    data[8] = (byte)k;
                }



                {
                    // Repeats the bit 5/7 exchange on data[13] while it still holds the byte Twist
                    // changed, before the 13/12 swap.
                    byte k = (byte)((data[13] >> 5) & 1);
                    byte kk = (byte)((data[13] >> 7) & 1);
                    if (k > 0) {
                        data[13] |= 0x80;
                    } else {
                        data[13] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[13] |= 0x20;
                    } else {
                        data[13] &= (byte)(~0x20 & 0xFF);
                    }

                }

                data[9] = (byte)(data[9] ^ 191);

                data[5] = (byte)(data[5] ^ 75);

                {
                    byte cc = (byte)data[13];
                    data[13] = (byte)data[12];
                    data[12] = (byte)cc;
                }



                {
                    // Rotates data[5] right by two, undoing the left rotation, so 0x07 becomes
                    // 0xC1.
                    byte k = (byte)((data[5] >> 2) & 0xFF | ((data[5] << 6) & 0xFF));
                    data[5] = (byte)k;
                }


                {
                    // Puts bytes 10 and 6, then 4 and 7, back in place; these were Twist's first
                    // two steps.
                    byte cc = (byte)data[10];
                    data[10] = (byte)data[6];
                    data[6] = (byte)cc;
                }


                {
                    byte cc = (byte)data[4];
                    data[4] = (byte)data[7];
                    data[7] = (byte)cc;
                }


            } else {
                {
                    // Bracket for 32 bytes and up. Swapping 19 with 31 first breaks the three-byte
                    // cycle Twist built, and the 17/31 swap at the end completes the restore.
                    byte cc = (byte)data[19];
                    data[19] = (byte)data[31];
                    data[31] = (byte)cc;
                }



                {
                    // Rotates data[8] right by three, so 0x0C becomes 0x81.
                    byte k = (byte)((data[8] >> 3) & 0xFF | ((data[8] << 5) & 0xFF));
                    data[8] = (byte)k;
                }



                {
                    // The bit exchanges and the half swap are their own inverses, so they repeat
                    // Twist's steps; only their place in the order changes.
                    byte k = (byte)((data[16] >> 1) & 1);
                    byte kk = (byte)((data[16] >> 2) & 1);
                    if (k > 0) {
                        data[16] |= 0x04;
                    } else {
                        data[16] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[16] |= 0x02;
                    } else {
                        data[16] &= (byte)(~0x02 & 0xFF);
                    }

                }



                {
                    byte k = (byte)((data[18] >> 6) & 1);
                    byte kk = (byte)((data[18] >> 7) & 1);
                    if (k > 0) {
                        data[18] |= 0x80;
                    } else {
                        data[18] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[18] |= 0x40;
                    } else {
                        data[18] &= (byte)(~0x40 & 0xFF);
                    }

                }


                // Removes the XOR on data[1].
                data[1] = (byte)(data[1] ^ 89);

                {
                    byte k = (byte)((data[28] >> 4) & 0xFF | ((data[28] << 4) & 0xFF));
                    data[28] = (byte)k;
                }

                data[15] = (byte)(data[15] ^ 208);

                {
                    byte cc = (byte)data[0];
                    data[0] = (byte)data[14];
                    data[14] = (byte)cc;
                }


                {
                    // Final swap; after it every byte Twist touched is back at its starting index.
                    byte cc = (byte)data[17];
                    data[17] = (byte)data[31];
                    data[31] = (byte)cc;
                }


            } 
        }
    }
}
