/*
 * Pairs a scrambling step with its undo for the first bytes of an array, as overrides on
 * PacketTwister. Twist clamps the length to data.Length and returns at once for fewer than 4
 * bytes. Otherwise it runs a fixed list of steps chosen by bracket: 4–7, 8–15, 16–31, or 32 and
 * more. The steps are byte swaps, XORs with constants, bit rotations and exchanges of two bits
 * inside a byte. Correct checks the same brackets and runs the inverse steps in reverse order, so
 * calling it after Twist with a length from the same bracket restores the array. Both methods
 * change the array in place and keep no state.
 */
using System;

namespace DorbeRia {
    /// <summary>
    /// No fields; each call works only on the array it is given.
    /// </summary>
    public class PacketTwister_95800354_024: PacketTwister
    {
        public PacketTwister_95800354_024() {}
        /// <summary>
        /// Each bracket uses indices below its lowest length (at most 3, 7, 14 and 27), so after
        /// the clamp no index can run past the array. Bytes past index 27 are never touched.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping makes an oversized length act as data.Length, and zero, negative or short
            // lengths hit the early return with the array unchanged. A null array throws here.
            length = Math.Min(data.Length, length);
            if (length < 4) { return; }

            length = Math.Min(data.Length, length);
            // Bracket for 4 to 7 bytes. Starting from [a, b, c, d], the 1/3 swap gives [a, d, c,
            // b] and the bits of d are exchanged. The 1/2 swap then gives [a, c, d, b], after
            // which a is rotated and c has two bit pairs exchanged.
            if (length < 8) {
                {
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[3];
                    data[3] = (byte)cc;
                }


                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[2];
                    data[2] = (byte)cc;
                }


                {
                    // Exchanges bits 2 and 5 of the byte now at index 1 (the one that started at
                    // 3), so 0x20 becomes 0x04. Both bits are read before either is written.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 2) & 1);
                    if (k > 0) {
                        data[1] |= 0x04;
                    } else {
                        data[1] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }



                {
                    // Moves the bit-exchanged byte to index 2 and brings the byte from index 2
                    // into index 1 for the exchanges below.
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    // Rotates data[0] left by two bits, so 0x81 becomes 0x06. Correct rotates it
                    // right by two.
                    byte k = (byte)((data[0] >> 6) & 0xFF | ((data[0] << 2) & 0xFF));
                    data[0] = (byte)k;
                }



                {
                    // Exchanges bits 6 and 7 of data[1], so 0x40 becomes 0x80.
                    byte k = (byte)((data[1] >> 7) & 1);
                    byte kk = (byte)((data[1] >> 6) & 1);
                    if (k > 0) {
                        data[1] |= 0x40;
                    } else {
                        data[1] &= (byte)(~0x40 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                }



                {
                    // Exchanges bits 3 and 5 of data[1]. These bits are apart from 6 and 7, so the
                    // two exchanges give the same result in either order.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 3) & 1);
                    if (k > 0) {
                        data[1] |= 0x08;
                    } else {
                        data[1] &= (byte)(~0x08 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }



            } else if (length < 16) {
                {
                    // Bracket for 8 to 15 bytes. Swapping the halves of data[6] comes first here
                    // and its XOR with 3 comes later, so Correct removes the XOR before swapping
                    // the halves back.
                    byte k = (byte)((data[6] >> 4) & 0xFF | ((data[6] << 4) & 0xFF));
                    data[6] = (byte)k;
                }



                {
                    // Together with the 2/7 and 7/0 swaps below, this moves bytes around. Starting
                    // from d0 to d7, index 0 ends with d2, index 1 with d0, index 2 with d7 and
                    // index 7 with d1.
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[0];
                    data[0] = (byte)cc;
                }


                // The XOR lands on d0, which now sits at index 1.
                data[1] = (byte)(data[1] ^ 107);

                {
                    // Exchanges bits 3 and 4 of data[3] ahead of the rotation below, so 0x08
                    // becomes 0x10 and then 0x02.
                    byte k = (byte)((data[3] >> 3) & 1);
                    byte kk = (byte)((data[3] >> 4) & 1);
                    if (k > 0) {
                        data[3] |= 0x10;
                    } else {
                        data[3] &= (byte)(~0x10 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x08;
                    } else {
                        data[3] &= (byte)(~0x08 & 0xFF);
                    }

                }


                // XOR on data[4], which no other step in this bracket touches.
                data[4] = (byte)(data[4] ^ 161);

                {
                    // Rotates data[3] right by three bits. Correct rotates left by three, then
                    // repeats the bit exchange.
                    byte k = (byte)((data[3] >> 3) & 0xFF | ((data[3] << 5) & 0xFF));
                    data[3] = (byte)k;
                }



                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[7];
                    data[7] = (byte)cc;
                }



                {
                    // Rotates the byte at index 0, which is d1 at this point, left by one bit. The
                    // swap below then moves it to index 7.
                    byte k = (byte)((data[0] >> 7) & 0xFF | ((data[0] << 1) & 0xFF));
                    data[0] = (byte)k;
                }

                // XOR with 3 on data[6], after its half swap.
                data[6] = (byte)(data[6] ^ 3);

                {
                    // data[5] is rotated left by two here and right by three below, a net right
                    // rotation by one: 0x01 goes to 0x04 and then 0x80. Correct undoes the right
                    // rotation by three first.
                    byte k = (byte)((data[5] >> 6) & 0xFF | ((data[5] << 2) & 0xFF));
                    data[5] = (byte)k;
                }



                {
                    // Correct repeats this swap early, so the rotated byte is back at index 0
                    // before its rotation is undone.
                    byte cc = (byte)data[7];
                    data[7] = (byte)data[0];
                    data[0] = (byte)cc;
                }



                {
                    // Rotates data[5] right by three bits, so 0x04 becomes 0x80.
                    byte k = (byte)((data[5] >> 3) & 0xFF | ((data[5] << 5) & 0xFF));
                    data[5] = (byte)k;
                }



            } else if (length < 32) {
                // Bracket for 16 to 31 bytes; the highest index used is 14.
                data[4] = (byte)(data[4] ^ 98);

                {
                    // Rotates data[2] right by two bits before the 11/2 swap below carries it to
                    // index 11. Correct therefore swaps 11 and 2 back before rotating left by two.
                    byte k = (byte)((data[2] >> 2) & 0xFF | ((data[2] << 6) & 0xFF));
                    data[2] = (byte)k;
                }



                {
                    // Exchanges bits 1 and 3 of data[13], so 0x02 becomes 0x08.
                    byte k = (byte)((data[13] >> 1) & 1);
                    byte kk = (byte)((data[13] >> 3) & 1);
                    if (k > 0) {
                        data[13] |= 0x08;
                    } else {
                        data[13] &= (byte)(~0x08 & 0xFF);
                    }

                    if (kk > 0) {
                        data[13] |= 0x02;
                    } else {
                        data[13] &= (byte)(~0x02 & 0xFF);
                    }

                }


                // XOR on data[14], which no other step in this bracket touches.
                data[14] = (byte)(data[14] ^ 42);

                {
                    // Exchanges bits 4 and 7 of data[8]. With the rotation at the end, 0x80
                    // becomes 0x10 and then 0x08.
                    byte k = (byte)((data[8] >> 7) & 1);
                    byte kk = (byte)((data[8] >> 4) & 1);
                    if (k > 0) {
                        data[8] |= 0x10;
                    } else {
                        data[8] &= (byte)(~0x10 & 0xFF);
                    }

                    if (kk > 0) {
                        data[8] |= 0x80;
                    } else {
                        data[8] &= (byte)(~0x80 & 0xFF);
                    }

                }


                {
                    byte cc = (byte)data[11];
                    data[11] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    // Exchanges bits 2 and 3 of data[3], so 0x04 becomes 0x08.
                    byte k = (byte)((data[3] >> 3) & 1);
                    byte kk = (byte)((data[3] >> 2) & 1);
                    if (k > 0) {
                        data[3] |= 0x04;
                    } else {
                        data[3] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x08;
                    } else {
                        data[3] &= (byte)(~0x08 & 0xFF);
                    }

                }



                {
                    // Exchanges bits 6 and 7 of data[1].
                    byte k = (byte)((data[1] >> 6) & 1);
                    byte kk = (byte)((data[1] >> 7) & 1);
                    if (k > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x40;
                    } else {
                        data[1] &= (byte)(~0x40 & 0xFF);
                    }

                }


                {
                    // Rotates data[8] right by one bit. Correct undoes this first with a left
                    // rotation by one.
                    byte k = (byte)((data[8] >> 1) & 0xFF | ((data[8] << 7) & 0xFF));
                    data[8] = (byte)k;
                }



            } else {
                {
                    // Bracket for 32 bytes and up, opening with a right rotation of data[10] by
                    // one bit. The four steps each change a different byte (10, 21, 13, 27), so
                    // none depends on another; Correct still runs them in reverse order.
                    byte k = (byte)((data[10] >> 1) & 0xFF | ((data[10] << 7) & 0xFF));
                    data[10] = (byte)k;
                }



                {
                    // Exchanges bits 5 and 7 of data[21].
                    byte k = (byte)((data[21] >> 5) & 1);
                    byte kk = (byte)((data[21] >> 7) & 1);
                    if (k > 0) {
                        data[21] |= 0x80;
                    } else {
                        data[21] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[21] |= 0x20;
                    } else {
                        data[21] &= (byte)(~0x20 & 0xFF);
                    }

                }


                {
                    // Swaps the halves of data[13].
                    byte k = (byte)((data[13] >> 4) & 0xFF | ((data[13] << 4) & 0xFF));
                    data[13] = (byte)k;
                }



                {
                    // Exchanges bits 1 and 7 of data[27], so 0x02 becomes 0x80.
                    byte k = (byte)((data[27] >> 7) & 1);
                    byte kk = (byte)((data[27] >> 1) & 1);
                    if (k > 0) {
                        data[27] |= 0x02;
                    } else {
                        data[27] &= (byte)(~0x02 & 0xFF);
                    }

                    if (kk > 0) {
                        data[27] |= 0x80;
                    } else {
                        data[27] &= (byte)(~0x80 & 0xFF);
                    }

                }


            } 
            
        }
        /// <summary>
        /// Undoes Twist in place. It clamps and brackets length the same way, then applies each
        /// inverse step in the reverse of Twist's order within the chosen bracket. The result
        /// matches the bytes Twist started from, provided both calls see a length in the same
        /// bracket.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // A length under 4 after the clamp leaves the array as it is, as in Twist.
            length = Math.Min(data.Length, length);
            if (length < 4) { return; }
            if (length < 8) {
                {
                    // Bracket for 4 to 7 bytes. The two bit exchanges on data[1] are their own
                    // inverses and act on separate bits, so repeating them restores the byte Twist
                    // moved in from index 2.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 3) & 1);
                    if (k > 0) {
                        data[1] |= 0x08;
                    } else {
                        data[1] &= (byte)(~0x08 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }



                {
                    byte k = (byte)((data[1] >> 7) & 1);
                    byte kk = (byte)((data[1] >> 6) & 1);
                    if (k > 0) {
                        data[1] |= 0x40;
                    } else {
                        data[1] &= (byte)(~0x40 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                }


                {
                    // Rotates data[0] right by two bits, so 0x06 becomes 0x81.
                    byte k = (byte)((data[0] >> 2) & 0xFF | ((data[0] << 6) & 0xFF));
                    data[0] = (byte)k;
                }



                {
                    // Moves the bit-exchanged byte back from index 2 to index 1, so the next
                    // exchange acts on it.
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    // Exchanges bits 2 and 5 again, restoring that byte's bits, so 0x04 becomes
                    // 0x20.
                    byte k = (byte)((data[1] >> 5) & 1);
                    byte kk = (byte)((data[1] >> 2) & 1);
                    if (k > 0) {
                        data[1] |= 0x04;
                    } else {
                        data[1] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x20;
                    } else {
                        data[1] &= (byte)(~0x20 & 0xFF);
                    }

                }


                {
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    // Last step. From [a, c, d, b] the earlier swap gave [a, d, c, b], and this
                    // one gives [a, b, c, d].
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[3];
                    data[3] = (byte)cc;
                }


            } else if (length < 16) {
                {
                    // Bracket for 8 to 15 bytes. Rotating data[5] left by three, then right by two
                    // after the swap, reverses Twist's two rotations: 0x80 goes to 0x04 and then
                    // 0x01.
                    byte k = (byte)((data[5] >> 5) & 0xFF | ((data[5] << 3) & 0xFF));
                    data[5] = (byte)k;
                }



                {
                    // Brings the rotated byte back to index 0, so the right rotation below can
                    // undo it.
                    byte cc = (byte)data[7];
                    data[7] = (byte)data[0];
                    data[0] = (byte)cc;
                }



                {
                    byte k = (byte)((data[5] >> 2) & 0xFF | ((data[5] << 6) & 0xFF));
                    data[5] = (byte)k;
                }

                // The XOR with 3 comes off before data[6]'s halves are swapped back at the end.
                data[6] = (byte)(data[6] ^ 3);

                {
                    // Rotates data[0] right by one bit, undoing Twist's left rotation.
                    byte k = (byte)((data[0] >> 1) & 0xFF | ((data[0] << 7) & 0xFF));
                    data[0] = (byte)k;
                }



                {
                    // Reverses the 2/7 swap. After the 1/0 swap further down, indices 0, 1, 2 and
                    // 7 hold their starting bytes again.
                    byte cc = (byte)data[2];
                    data[2] = (byte)data[7];
                    data[7] = (byte)cc;
                }



                {
                    // Rotates data[3] left by three bits, so 0x02 becomes 0x10; the bit exchange
                    // below then turns it back to 0x08.
                    byte k = (byte)((data[3] >> 5) & 0xFF | ((data[3] << 3) & 0xFF));
                    data[3] = (byte)k;
                }

                // Removes the XOR on data[4].
                data[4] = (byte)(data[4] ^ 161);

                {
                    byte k = (byte)((data[3] >> 3) & 1);
                    byte kk = (byte)((data[3] >> 4) & 1);
                    if (k > 0) {
                        data[3] |= 0x10;
                    } else {
                        data[3] &= (byte)(~0x10 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x08;
                    } else {
                        data[3] &= (byte)(~0x08 & 0xFF);
                    }

                }


                // Removes the XOR on the byte at index 1 before the 1/0 swap moves it home to
                // index 0.
                data[1] = (byte)(data[1] ^ 107);

                {
                    byte cc = (byte)data[1];
                    data[1] = (byte)data[0];
                    data[0] = (byte)cc;
                }



                {
                    // Swaps data[6]'s halves back; this was Twist's first step in the bracket.
                    byte k = (byte)((data[6] >> 4) & 0xFF | ((data[6] << 4) & 0xFF));
                    data[6] = (byte)k;
                }



            } else if (length < 32) {
                {
                    // Bracket for 16 to 31 bytes. Rotating data[8] left by one undoes Twist's
                    // final step: 0x08 becomes 0x10, and the bit 4/7 exchange further down turns
                    // it into 0x80.
                    byte k = (byte)((data[8] >> 7) & 0xFF | ((data[8] << 1) & 0xFF));
                    data[8] = (byte)k;
                }



                {
                    // Repeats the bit 6/7 exchange on data[1].
                    byte k = (byte)((data[1] >> 6) & 1);
                    byte kk = (byte)((data[1] >> 7) & 1);
                    if (k > 0) {
                        data[1] |= 0x80;
                    } else {
                        data[1] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[1] |= 0x40;
                    } else {
                        data[1] &= (byte)(~0x40 & 0xFF);
                    }

                }



                {
                    // Repeats the bit 2/3 exchange on data[3].
                    byte k = (byte)((data[3] >> 3) & 1);
                    byte kk = (byte)((data[3] >> 2) & 1);
                    if (k > 0) {
                        data[3] |= 0x04;
                    } else {
                        data[3] &= (byte)(~0x04 & 0xFF);
                    }

                    if (kk > 0) {
                        data[3] |= 0x08;
                    } else {
                        data[3] &= (byte)(~0x08 & 0xFF);
                    }

                }



                {
                    // Swaps 11 and 2 back, so the rotated byte returns to index 2 before its
                    // rotation is undone at the end.
                    byte cc = (byte)data[11];
                    data[11] = (byte)data[2];
                    data[2] = (byte)cc;
                }



                {
                    byte k = (byte)((data[8] >> 7) & 1);
                    byte kk = (byte)((data[8] >> 4) & 1);
                    if (k > 0) {
                        data[8] |= 0x10;
                    } else {
                        data[8] &= (byte)(~0x10 & 0xFF);
                    }

                    if (kk > 0) {
                        data[8] |= 0x80;
                    } else {
                        data[8] &= (byte)(~0x80 & 0xFF);
                    }

                }

                // Removes the XOR on data[14].
                data[14] = (byte)(data[14] ^ 42);

                {
                    // Repeats the bit 1/3 exchange on data[13].
                    byte k = (byte)((data[13] >> 1) & 1);
                    byte kk = (byte)((data[13] >> 3) & 1);
                    if (k > 0) {
                        data[13] |= 0x08;
                    } else {
                        data[13] &= (byte)(~0x08 & 0xFF);
                    }

                    if (kk > 0) {
                        data[13] |= 0x02;
                    } else {
                        data[13] &= (byte)(~0x02 & 0xFF);
                    }

                }



                {
                    // Rotates data[2] left by two bits, undoing Twist's right rotation by two.
                    byte k = (byte)((data[2] >> 6) & 0xFF | ((data[2] << 2) & 0xFF));
                    data[2] = (byte)k;
                }

                // Removes the XOR on data[4], Twist's first step in this bracket.
                data[4] = (byte)(data[4] ^ 98);

            } else {
                {
                    // Bracket for 32 bytes and up. The four inverse steps each touch a different
                    // byte and mirror Twist's list in reverse.
                    byte k = (byte)((data[27] >> 7) & 1);
                    byte kk = (byte)((data[27] >> 1) & 1);
                    if (k > 0) {
                        data[27] |= 0x02;
                    } else {
                        data[27] &= (byte)(~0x02 & 0xFF);
                    }

                    if (kk > 0) {
                        data[27] |= 0x80;
                    } else {
                        data[27] &= (byte)(~0x80 & 0xFF);
                    }

                }



                {
                    byte k = (byte)((data[13] >> 4) & 0xFF | ((data[13] << 4) & 0xFF));
                    data[13] = (byte)k;
                }



                {
                    byte k = (byte)((data[21] >> 5) & 1);
                    byte kk = (byte)((data[21] >> 7) & 1);
                    if (k > 0) {
                        data[21] |= 0x80;
                    } else {
                        data[21] &= (byte)(~0x80 & 0xFF);
                    }

                    if (kk > 0) {
                        data[21] |= 0x20;
                    } else {
                        data[21] &= (byte)(~0x20 & 0xFF);
                    }

                }


                {
                    // Rotates data[10] left by one bit, undoing Twist's right rotation, so 0x80
                    // becomes 0x01.
                    byte k = (byte)((data[10] >> 7) & 0xFF | ((data[10] << 1) & 0xFF));
                    data[10] = (byte)k;
                }



            } 
        }
    }
}
