/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct. The recipe is picked
 * from the effective length, in buckets of 4–7, 8–15, 16–31, or 32 and up; shorter input is left
 * unchanged. Each recipe is a short, fixed chain of byte swaps, XORs with constants, bit rotations
 * and swaps of two bits within one byte. Every index it touches lies below the bucket's lower
 * bound, and later bytes pass through as they are. Correct runs the inverse of each Twist step in
 * reverse order, so Twist followed by Correct with the same length gives back the original bytes.
 */
using System;

namespace DorbeRia {
    public class PacketTwister_95800354_021 : PacketTwister {
        public PacketTwister_95800354_021() { }

        /// <summary>
        /// Works in place and returns nothing. The highest index each bucket touches (3, 7, 14 and
        /// 22) stays below that bucket's lower bound, so no recipe can run past the array.
        /// </summary>
        public override void Twist(byte[] data, int length) {
            // A length larger than the array is clamped: length 100 on a 20-byte array becomes 20
            // and selects the 16–31 recipe. A negative length falls below 4 and exits on the next
            // line.
            length = Math.Min(data.Length, length);

            if (length < 4) return;

            length = Math.Min(data.Length, length);

            if (length < 8) {
                // The 4–7 recipe changes only bytes 0 to 3. After this exchange, the XOR with 19
                // below lands on the byte that started at index 0.
                byte Temp4 = data[0];
                data[0] = data[3];
                data[3] = Temp4;

                data[2] = (byte) ((data[2] ^ 46) & 0xFF);

                data[3] = (byte) ((data[3] ^ 19) & 0xFF);

                byte Temp5 = data[3];
                data[3] = data[3];
                data[3] = Temp5;

                // The two rotations add up to a right rotation by 3 of the byte that started at
                // index 3: 0x01 becomes 0x80, then 0x20. The bits shifted out are saved first and
                // ORed back in. The & 0xFF drops bits that the int shift pushes above bit 7.
                byte Temp6 = (byte) (data[0] >> 1 & 0xFF);
                data[0] = (byte) (data[0] << 7 & 0xFF);
                data[0] = (byte) ((data[0] | Temp6) & 0xFF);

                byte Temp1 = (byte) (data[0] >> 2 & 0xFF);
                data[0] = (byte) (data[0] << 6 & 0xFF);
                data[0] = (byte) ((data[0] | Temp1) & 0xFF);

                // After this swap, index 0 holds the byte from index 2 XORed with 46, and index 2
                // holds the rotated byte from index 3.
                byte Temp2 = data[2];
                data[2] = data[0];
                data[0] = Temp2;

                data[1] = (byte) ((data[1] ^ 152) & 0xFF);

                byte Temp7 = (byte) (data[0] >> 4 & 1);
                byte Temp8 = (byte) (data[0] >> 4 & 1);
                if (Temp7 > 0) data[0] |= 16;

                else
                    data[0] &= unchecked((byte) -17);
                if (Temp8 > 0) data[0] |= 16;
                else
                    data[0] &= unchecked((byte) -17);

                // Swaps bits 2 and 7 of data[1]. Both bits are read before either is written. Each
                // bit is then set with an OR or cleared with a mask such as (byte)-129, which is
                // 0x7F, every bit but bit 7. For example, 0x04 becomes 0x80.
                byte Temp9 = (byte) (data[1] >> 2 & 1);
                byte Temp10 = (byte) (data[1] >> 7 & 1);
                if (Temp9 > 0) data[1] |= 128;
                else
                    data[1] &= unchecked((byte) -129);
                if (Temp10 > 0) data[1] |= 4;
                else
                    data[1] &= unchecked((byte) -5);

                // Rotates left by 2 the byte that started at index 0, already XORed with 19.
                // Correct begins by rotating it back.
                byte Temp3 = (byte) (data[3] >> 6 & 0xFF);
                data[3] = (byte) (data[3] << 2 & 0xFF);
                data[3] = (byte) ((data[3] | Temp3) & 0xFF);
            } else if (length < 16) {
                // The 8–15 recipe changes bytes 0, 1 and 4 to 7. Rotating by 4 swaps the two
                // halves of data[0], so 0x12 becomes 0x21. The left rotation by 2 below brings the
                // total to a left rotation by 6.
                byte Temp13 = (byte) (data[0] >> 4 & 0xFF);
                data[0] = (byte) (data[0] << 4 & 0xFF);
                data[0] = (byte) ((data[0] | Temp13) & 0xFF);

                byte Temp14 = data[4];
                data[4] = data[5];
                data[5] = Temp14;

                // This runs after the swap, so the left rotation by 3 applies to the byte that
                // came from index 5: 0x20 becomes 0x01.
                byte Temp16 = (byte) (data[4] >> 5 & 0xFF);
                data[4] = (byte) (data[4] << 3 & 0xFF);
                data[4] = (byte) ((data[4] | Temp16) & 0xFF);

                byte Temp17 = (byte) (data[0] >> 6 & 0xFF);
                data[0] = (byte) (data[0] << 2 & 0xFF);
                data[0] = (byte) ((data[0] | Temp17) & 0xFF);

                byte Temp18 = data[1];
                data[1] = data[1];
                data[1] = Temp18;

                byte Temp20 = (byte) (data[6] >> 2 & 0xFF);
                data[6] = (byte) (data[6] << 6 & 0xFF);
                data[6] = (byte) ((data[6] | Temp20) & 0xFF);

                // Swaps bits 4 and 5 of data[1]; the block below swaps bits 1 and 2 of data[7]. A
                // bit swap is its own inverse, so Correct repeats the same code.
                byte Temp22 = (byte) (data[1] >> 4 & 1);
                byte Temp23 = (byte) (data[1] >> 5 & 1);
                if (Temp22 > 0) data[1] |= 32;
                else
                    data[1] &= unchecked((byte) -33);
                if (Temp23 > 0) data[1] |= 16;
                else
                    data[1] &= unchecked((byte) -17);

                byte Temp25 = (byte) (data[7] >> 1 & 1);
                byte Temp26 = (byte) (data[7] >> 2 & 1);
                if (Temp25 > 0) data[7] |= 4;
                else
                    data[7] &= unchecked((byte) -5);
                if (Temp26 > 0) data[7] |= 2;
                else
                    data[7] &= unchecked((byte) -3);

                // Both XORs run after the rotations. Correct must therefore undo them first, or a
                // different bit would be flipped.
                data[0] = (byte) ((data[0] ^ 3) & 0xFF);

                data[6] = (byte) ((data[6] ^ 16) & 0xFF);
            } else if (length < 32) {
                // The 16–31 recipe only swaps bits: 1↔5 in byte 14, 3↔7 in byte 8 and 4↔6 in byte
                // 12. These are separate bytes, so the order of the three blocks does not change
                // the result.
                byte Temp31 = (byte) (data[14] >> 1 & 1);
                byte Temp32 = (byte) (data[14] >> 5 & 1);
                if (Temp31 > 0) data[14] |= 32;
                else
                    data[14] &= unchecked((byte) -33);
                if (Temp32 > 0) data[14] |= 2;
                else
                    data[14] &= unchecked((byte) -3);

                byte Temp34 = (byte) (data[8] >> 3 & 1);
                byte Temp35 = (byte) (data[8] >> 7 & 1);
                if (Temp34 > 0) data[8] |= 128;
                else
                    data[8] &= unchecked((byte) -129);
                if (Temp35 > 0) data[8] |= 8;
                else
                    data[8] &= unchecked((byte) -9);

                byte Temp37 = (byte) (data[12] >> 6 & 1);
                byte Temp38 = (byte) (data[12] >> 4 & 1);
                if (Temp37 > 0) data[12] |= 16;
                else
                    data[12] &= unchecked((byte) -17);
                if (Temp38 > 0) data[12] |= 64;
                else
                    data[12] &= unchecked((byte) -65);
            } else {
                // The 32-and-up recipe changes bytes 0, 3, 10, 12, 15, 17, 19 and 22 only. This
                // first step rotates data[10] left by 3.
                byte Temp44 = (byte) (data[10] >> 5 & 0xFF);
                data[10] = (byte) (data[10] << 3 & 0xFF);
                data[10] = (byte) ((data[10] | Temp44) & 0xFF);

                data[15] = (byte) ((data[15] ^ 91) & 0xFF);

                byte Temp46 = data[17];
                data[17] = data[0];
                data[0] = Temp46;

                // The XOR with 240 (0xF0) hits data[19] before the swap with data[22]. The
                // inverted byte therefore ends up at index 22, and the old data[22] moves to index
                // 19 unchanged.
                data[19] = (byte) ((data[19] ^ 240) & 0xFF);

                byte Temp52 = data[12];
                data[12] = data[3];
                data[3] = Temp52;

                byte Temp53 = data[22];
                data[22] = data[19];
                data[19] = Temp53;
            }
        }

        /// <summary>
        /// Reverses Twist for the same length. Each bucket replays Twist's steps backwards, turning
        /// rotations the other way. XORs and swaps are repeated as they stand, because each is its
        /// own inverse.
        /// </summary>
        public override void Correct(byte[] data, int length) {
            // The bucket is chosen from length clamped to the array, as in Twist, so the caller
            // must pass the same length that picked the Twist bucket.
            length = Math.Min(data.Length, length);
            if (length < 4) return;

            if (length < 8) {
                byte Temp4 = (byte) (data[3] >> 2 & 0xFF);
                data[3] = (byte) (data[3] << 6 & 0xFF);
                data[3] = (byte) ((data[3] | Temp4) & 0xFF);

                byte Temp7 = (byte) (data[1] >> 2 & 1);
                byte Temp8 = (byte) (data[1] >> 7 & 1);
                if (Temp7 > 0) data[1] |= 128;
                else
                    data[1] &= unchecked((byte) -129);
                if (Temp8 > 0) data[1] |= 4;
                else
                    data[1] &= unchecked((byte) -5);

                byte Temp9 = (byte) (data[0] >> 4 & 1);
                byte Temp10 = (byte) (data[0] >> 4 & 1);
                if (Temp9 > 0) data[0] |= 16;
                else
                    data[0] &= unchecked((byte) -17);
                if (Temp10 > 0) data[0] |= 16;
                else
                    data[0] &= unchecked((byte) -17);

                data[1] = (byte) ((data[1] ^ 152) & 0xFF);

                byte Temp13 = data[2];
                data[2] = data[0];
                data[0] = Temp13;

                // Left rotations by 2 and then 1 cancel Twist's right rotations by 1 and then 2:
                // 0x20 becomes 0x80 and then 0x01.
                byte Temp1 = (byte) (data[0] >> 6 & 0xFF);
                data[0] = (byte) (data[0] << 2 & 0xFF);
                data[0] = (byte) ((data[0] | Temp1) & 0xFF);

                byte Temp2 = (byte) (data[0] >> 7 & 0xFF);
                data[0] = (byte) (data[0] << 1 & 0xFF);
                data[0] = (byte) ((data[0] | Temp2) & 0xFF);

                byte Temp14 = data[3];
                data[3] = data[3];
                data[3] = Temp14;

                data[3] = (byte) ((data[3] ^ 19) & 0xFF);

                data[2] = (byte) ((data[2] ^ 46) & 0xFF);

                // This swap comes last because it was Twist's first step; after it, bytes 0 to 3
                // are back in place.
                byte Temp15 = data[0];
                data[0] = data[3];
                data[3] = Temp15;
            } else if (length < 16) {
                // Twist applied these XORs to bytes that were already rotated. Rotating data[6]
                // back before XORing with 16 would flip the wrong bit.
                data[6] = (byte) ((data[6] ^ 16) & 0xFF);

                data[0] = (byte) ((data[0] ^ 3) & 0xFF);

                byte Temp34 = (byte) (data[7] >> 1 & 1);
                byte Temp35 = (byte) (data[7] >> 2 & 1);
                if (Temp34 > 0) data[7] |= 4;
                else
                    data[7] &= unchecked((byte) -5);
                if (Temp35 > 0) data[7] |= 2;
                else
                    data[7] &= unchecked((byte) -3);

                byte Temp36 = (byte) (data[1] >> 4 & 1);
                byte Temp37 = (byte) (data[1] >> 5 & 1);
                if (Temp36 > 0) data[1] |= 32;
                else
                    data[1] &= unchecked((byte) -33);
                if (Temp37 > 0) data[1] |= 16;
                else
                    data[1] &= unchecked((byte) -17);

                byte Temp45 = (byte) (data[6] >> 6 & 0xFF);
                data[6] = (byte) (data[6] << 2 & 0xFF);
                data[6] = (byte) ((data[6] | Temp45) & 0xFF);

                byte Temp47 = data[1];
                data[1] = data[1];
                data[1] = Temp47;

                // This right rotation by 2, together with the rotation by 4 at the end of this
                // block, cancels Twist's rotations of data[0].
                byte Temp58 = (byte) (data[0] >> 2 & 0xFF);
                data[0] = (byte) (data[0] << 6 & 0xFF);
                data[0] = (byte) ((data[0] | Temp58) & 0xFF);

                byte Temp59 = (byte) (data[4] >> 3 & 0xFF);
                data[4] = (byte) (data[4] << 5 & 0xFF);
                data[4] = (byte) ((data[4] | Temp59) & 0xFF);

                byte Temp61 = data[4];
                data[4] = data[5];
                data[5] = Temp61;

                byte Temp63 = (byte) (data[0] >> 4 & 0xFF);
                data[0] = (byte) (data[0] << 4 & 0xFF);
                data[0] = (byte) ((data[0] | Temp63) & 0xFF);
            } else if (length < 32) {
                byte Temp34 = (byte) (data[12] >> 6 & 1);
                byte Temp35 = (byte) (data[12] >> 4 & 1);
                if (Temp34 > 0) data[12] |= 16;
                else
                    data[12] &= unchecked((byte) -17);
                if (Temp35 > 0) data[12] |= 64;
                else
                    data[12] &= unchecked((byte) -65);

                byte Temp36 = (byte) (data[8] >> 3 & 1);
                byte Temp37 = (byte) (data[8] >> 7 & 1);
                if (Temp36 > 0) data[8] |= 128;
                else
                    data[8] &= unchecked((byte) -129);
                if (Temp37 > 0) data[8] |= 8;
                else
                    data[8] &= unchecked((byte) -9);

                byte Temp34_ = (byte) (data[14] >> 1 & 1);
                byte Temp35_ = (byte) (data[14] >> 5 & 1);
                if (Temp34_ > 0) data[14] |= 32;
                else
                    data[14] &= unchecked((byte) -33);
                if (Temp35_ > 0) data[14] |= 2;
                else
                    data[14] &= unchecked((byte) -3);
            } else {
                // The byte swaps are undone first, so that data[19] again holds the byte Twist
                // XORed with 240 before that XOR is repeated.
                byte Temp44 = data[22];
                data[22] = data[19];
                data[19] = Temp44;

                byte Temp52 = data[12];
                data[12] = data[3];
                data[3] = Temp52;

                data[19] = (byte) ((data[19] ^ 240) & 0xFF);

                byte Temp46 = data[17];
                data[17] = data[0];
                data[0] = Temp46;

                data[15] = (byte) ((data[15] ^ 91) & 0xFF);

                // A right rotation by 3 cancels Twist's left rotation by 3: 0x01 becomes 0x20, and
                // Twist had turned 0x20 into 0x01.
                byte Temp68 = (byte) (data[10] >> 3 & 0xFF);
                data[10] = (byte) (data[10] << 5 & 0xFF);
                data[10] = (byte) ((data[10] | Temp68) & 0xFF);
            }
        }
    }
}
