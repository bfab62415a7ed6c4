/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct, as overrides of
 * PacketTwister. Both methods clamp the length to the array size and leave buffers under 4 bytes
 * alone. Otherwise they pick one of four tiers by that length: under 8, under 16, under 32, or 32
 * and up. Each step in a tier is a byte rotation, a swap of two bits, a swap of two bytes or a
 * constant XOR, so every step can be reversed. Correct runs the inverses of Twist's steps in
 * reverse order, so it restores a buffer only when it sees the same effective length, since
 * another length selects another tier.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_039 : PacketTwister
    {
        public PacketTwister_95800354_039() { }

        /// <summary>
        /// Only the bytes of the chosen tier change; a 20-byte buffer, for example, takes the
        /// under-32 tier, which touches indexes 2, 5, 6, 8, 12 and 14 and then returns.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps every index in range: each tier reads no index above
            // its own lower length limit minus one, so a length larger than the array cannot cause
            // an out-of-range access.
            length = Math.Min(data.Length, length);
            // Buffers under 4 bytes, including empty arrays and negative lengths, come back
            // unchanged.
            if (length < 4) return;
            length = Math.Min(data.Length, length);
            // Tier for 4 to 7 bytes: only data[1], data[2] and data[3] change, and data[0] is left
            // as is.
            if (length < 8)
            {
                // Shifting right by 6 and left by 2 and merging with OR rotates left by 2, so 0x81
                // becomes 0x06.
                byte b1 = (byte)(((data[1] >> 6) & 0xFF));
                data[1] = (byte)(((data[1] << 2) & 0xFF));
                data[1] = (byte)(((data[1] | b1) & 0xFF));

                data[1] = (byte)((data[1] ^ 0xa6));

                // Both bits are read before either is written, which swaps bit 4 with bit 1;
                // writing first would copy one bit onto both places.
                byte b2 = (byte)(((data[1] >> 4) & 0x01));
                byte b3 = (byte)(((data[1] >> 1) & 0x01));
                if (b2 > 0) data[1] |= 0x02; else data[1] &= unchecked((byte)~0x02);
                if (b3 > 0) data[1] |= 0x10; else data[1] &= unchecked((byte)~0x10);

                // Shifting right by 1 and left by 7 rotates right by 1, so 0x03 becomes 0x81.
                byte b4 = (byte)(((data[1] >> 1) & 0xFF));
                data[1] = (byte)(((data[1] << 7) & 0xFF));
                data[1] = (byte)(((data[1] | b4) & 0xFF));

                data[1] = (byte)((data[1] ^ 0x4f));

                // data[2] is rotated right by 1 here and left by 2 below, a net left rotation by 1
                // that Correct undoes as a net right rotation by 1.
                byte b5 = (byte)(((data[2] >> 1) & 0xFF));
                data[2] = (byte)(((data[2] << 7) & 0xFF));
                data[2] = (byte)(((data[2] | b5) & 0xFF));


                byte b6 = (byte)(((data[1] >> 2) & 0x01));
                byte b7 = (byte)(((data[1] >> 2) & 0x01));
                if (b6 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);
                if (b7 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);

                // Swaps bits 3 and 2 of data[1]; every bit swap here is its own inverse, so
                // Correct repeats it unchanged.
                byte b8 = (byte)(((data[1] >> 3) & 0x01));
                byte b9 = (byte)(((data[1] >> 2) & 0x01));
                if (b8 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);
                if (b9 > 0) data[1] |= 0x08; else data[1] &= unchecked((byte)~0x08);

                byte b10 = (byte)(((data[2] >> 6) & 0xFF));
                data[2] = (byte)(((data[2] << 2) & 0xFF));
                data[2] = (byte)(((data[2] | b10) & 0xFF));

                // Swaps bits 3 and 4 of data[3], the last step of this tier and so the first one
                // Correct undoes.
                byte b11 = (byte)(((data[3] >> 3) & 0x01));
                byte b12 = (byte)(((data[3] >> 4) & 0x01));
                if (b11 > 0) data[3] |= 0x10; else data[3] &= unchecked((byte)~0x10);
                if (b12 > 0) data[3] |= 0x08; else data[3] &= unchecked((byte)~0x08);

                return;
            }

            // Tier for 8 to 15 bytes, touching indexes 1 to 7 and leaving data[0] as is.
            if (length < 16)
            {
                byte b13 = (byte)(((data[3] >> 5) & 0x01));
                byte b14 = (byte)(((data[3] >> 6) & 0x01));
                if (b13 > 0) data[3] |= 0x40; else data[3] &= unchecked((byte)~0x40);
                if (b14 > 0) data[3] |= 0x20; else data[3] &= unchecked((byte)~0x20);

                // data[5] is rotated left by 1 (0x80 becomes 0x01) before the swaps below move it.
                byte b15 = (byte)(((data[5] >> 7) & 0xFF));
                data[5] = (byte)(((data[5] << 1) & 0xFF));
                data[5] = (byte)(((data[5] | b15) & 0xFF));

                byte b16 = (byte)(((data[6] >> 2) & 0xFF));
                data[6] = (byte)(((data[6] << 6) & 0xFF));
                data[6] = (byte)(((data[6] | b16) & 0xFF));

                // The swaps chain bytes across positions: the rotated old data[5] goes to data[7]
                // and has bits 1 and 4 swapped there, while the old data[7] goes to data[5] and
                // then on to data[2].
                byte temp1 = data[7];
                data[7] = data[5];
                data[5] = temp1;

                byte b17 = (byte)(((data[7] >> 1) & 0x01));
                byte b18 = (byte)(((data[7] >> 4) & 0x01));
                if (b17 > 0) data[7] |= 0x10; else data[7] &= unchecked((byte)~0x10);
                if (b18 > 0) data[7] |= 0x02; else data[7] &= unchecked((byte)~0x02);

                byte temp2 = data[4];
                data[4] = data[1];
                data[1] = temp2;

                byte temp3 = data[5];
                data[5] = data[2];
                data[2] = temp3;

                // data[1] now holds the old data[4], which is rotated left by 3, and the old
                // data[1], now in data[4], has its nibbles swapped by the rotation by 4 below;
                // Correct has to undo these rotations before moving the bytes back.
                byte b19 = (byte)(((data[1] >> 5) & 0xFF));
                data[1] = (byte)(((data[1] << 3) & 0xFF));
                data[1] = (byte)(((data[1] | b19) & 0xFF));


                byte b20 = (byte)(((data[4] >> 4) & 0xFF));
                data[4] = (byte)(((data[4] << 4) & 0xFF));
                data[4] = (byte)(((data[4] | b20) & 0xFF));

                return;
            }

            // Tier for 16 to 31 bytes; it touches only indexes 2, 5, 6, 8, 12 and 14.
            if (length < 32)
            {
                byte b21 = (byte)(((data[12] >> 3) & 0x01));
                byte b22 = (byte)(((data[12] >> 2) & 0x01));
                if (b21 > 0) data[12] |= 0x04; else data[12] &= unchecked((byte)~0x04);
                if (b22 > 0) data[12] |= 0x08; else data[12] &= unchecked((byte)~0x08);

                byte temp = data[14];
                data[14] = data[5];
                data[5] = temp;

                // Rotates data[8] right by 1, e.g. 0x03 to 0x81; Correct rotates it left by 1.
                byte b23 = (byte)(((data[8] >> 1) & 0xFF));
                data[8] = (byte)(((data[8] << 7) & 0xFF));
                data[8] = (byte)(((data[8] | b23) & 0xFF));


                temp = data[2];
                data[2] = data[6];
                data[6] = temp;

                return;
            }

            // Tier for 32 bytes and more, reached when all three length checks fail; index 31 is
            // the highest one touched, so bytes past the first 32 keep their values.
            byte b24 = (byte)(((data[22] >> 2) & 0xFF));
            data[22] = (byte)(((data[22] << 6) & 0xFF));
            data[22] = (byte)(((data[22] | b24) & 0xFF));

            // Together with the later swap through data[17], three bytes move: the old data[16]
            // ends in data[19], the old data[17] in data[16] and the old data[19] in data[17].
            byte temp4 = data[16];
            data[16] = data[17];
            data[17] = temp4;

            byte b25 = (byte)(((data[18] >> 1) & 0x01));
            byte b26 = (byte)(((data[18] >> 5) & 0x01));
            if (b25 > 0) data[18] |= 0x20; else data[18] &= unchecked((byte)~0x20);
            if (b26 > 0) data[18] |= 0x02; else data[18] &= unchecked((byte)~0x02);

            byte b27 = (byte)(((data[31] >> 6) & 0x01));
            byte b28 = (byte)(((data[31] >> 1) & 0x01));
            if (b27 > 0) data[31] |= 0x02; else data[31] &= unchecked((byte)~0x02);
            if (b28 > 0) data[31] |= 0x40; else data[31] &= unchecked((byte)~0x40);

            temp4 = data[17];
            data[17] = data[19];
            data[19] = temp4;

            // XOR with 0x06 flips bits 1 and 2 of data[12] and is undone by the same XOR, which
            // Correct applies first.
            data[12] = (byte)((data[12] ^ 0x06));
        }

        /// <summary>
        /// Runs the inverse of each Twist step in reverse order within the same tier, so a twisted
        /// buffer comes back when both calls see the same length; each rotation is undone with the
        /// complementary shifts, e.g. a left rotation by 2 by shifting right 2 and left 6.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4) return;

            if (length < 8)
            {
                byte b1 = (byte)(((data[3] >> 3) & 0x01));
                byte b2 = (byte)(((data[3] >> 4) & 0x01));
                if (b1 > 0) data[3] |= 0x10; else data[3] &= unchecked((byte)~0x10);
                if (b2 > 0) data[3] |= 0x08; else data[3] &= unchecked((byte)~0x08);

                // Undoes Twist's net left rotation of data[2] in two steps: right by 2 here, then
                // left by 1 below.
                byte b3 = (byte)(((data[2] >> 2) & 0xFF));
                data[2] = (byte)(((data[2] << 6) & 0xFF));
                data[2] = (byte)(((data[2] | b3) & 0xFF));

                byte b4 = (byte)(((data[1] >> 3) & 0x01));
                byte b5 = (byte)(((data[1] >> 2) & 0x01));
                if (b4 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);
                if (b5 > 0) data[1] |= 0x08; else data[1] &= unchecked((byte)~0x08);

                byte b6 = (byte)(((data[1] >> 2) & 0x01));
                byte b7 = (byte)(((data[1] >> 2) & 0x01));
                if (b6 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);
                if (b7 > 0) data[1] |= 0x04; else data[1] &= unchecked((byte)~0x04);

                byte b8 = (byte)(((data[2] >> 7) & 0xFF));
                data[2] = (byte)(((data[2] << 1) & 0xFF));
                data[2] = (byte)(((data[2] | b8) & 0xFF));

                // The 0x4f mask comes off before the rotation below because Twist rotated first
                // and masked after; in the other order the mask would hit the wrong bits.
                data[1] = (byte)((data[1] ^ 0x4f));

                byte b9 = (byte)(((data[1] >> 7) & 0xFF));
                data[1] = (byte)(((data[1] << 1) & 0xFF));
                data[1] = (byte)(((data[1] | b9) & 0xFF));

                byte b10 = (byte)(((data[1] >> 4) & 0x01));
                byte b11 = (byte)(((data[1] >> 1) & 0x01));
                if (b10 > 0) data[1] |= 0x02; else data[1] &= unchecked((byte)~0x02);
                if (b11 > 0) data[1] |= 0x10; else data[1] &= unchecked((byte)~0x10);

                data[1] = (byte)((data[1] ^ 0xa6));

                // Rotating right by 2 undoes Twist's first step on data[1], turning 0x06 back into
                // 0x81.
                byte b12 = (byte)(((data[1] >> 2) & 0xFF));
                data[1] = (byte)(((data[1] << 6) & 0xFF));
                data[1] = (byte)(((data[1] | b12) & 0xFF));

                return;
            }

            if (length < 16)
            {
                // The rotations are undone before the byte swaps, since Twist rotated data[1] and
                // data[4] only after moving them.
                byte b13 = (byte)(((data[4] >> 4) & 0xFF));
                data[4] = (byte)(((data[4] << 4) & 0xFF));
                data[4] = (byte)(((data[4] | b13) & 0xFF));

                // A right rotation by 3 reverses Twist's left rotation by 3 of data[1], e.g. 0x08
                // back to 0x01.
                byte b14 = (byte)(((data[1] >> 3) & 0xFF));
                data[1] = (byte)(((data[1] << 5) & 0xFF));
                data[1] = (byte)(((data[1] | b14) & 0xFF));

                byte temp = data[5];
                data[5] = data[2];
                data[2] = temp;

                temp = data[4];
                data[4] = data[1];
                data[1] = temp;


                byte b16 = (byte)(((data[7] >> 1) & 0x01));
                byte b17 = (byte)(((data[7] >> 4) & 0x01));
                if (b16 > 0) data[7] |= 0x10; else data[7] &= unchecked((byte)~0x10);
                if (b17 > 0) data[7] |= 0x02; else data[7] &= unchecked((byte)~0x02);

                // data[7] and data[5] are swapped back only after the bit swap, so the bits are
                // restored on the byte Twist changed.
                temp = data[7];
                data[7] = data[5];
                data[5] = temp;

                byte b18 = (byte)(((data[6] >> 6) & 0xFF));
                data[6] = (byte)(((data[6] << 2) & 0xFF));
                data[6] = (byte)(((data[6] | b18) & 0xFF));

                byte b19 = (byte)(((data[5] >> 1) & 0xFF));
                data[5] = (byte)(((data[5] << 7) & 0xFF));
                data[5] = (byte)(((data[5] | b19) & 0xFF));

                byte b20 = (byte)(((data[3] >> 5) & 0x01));
                byte b21 = (byte)(((data[3] >> 6) & 0x01));
                if (b20 > 0) data[3] |= 0x40; else data[3] &= unchecked((byte)~0x40);
                if (b21 > 0) data[3] |= 0x20; else data[3] &= unchecked((byte)~0x20);

                return;
            }

            if (length < 32)
            {
                byte temp = data[2];
                data[2] = data[6];
                data[6] = temp;

                // A left rotation by 1 reverses Twist's right rotation of data[8], e.g. 0x81 back
                // to 0x03.
                byte b23 = (byte)(((data[8] >> 7) & 0xFF));
                data[8] = (byte)(((data[8] << 1) & 0xFF));
                data[8] = (byte)(((data[8] | b23) & 0xFF));

                temp = data[14];
                data[14] = data[5];
                data[5] = temp;

                byte b24 = (byte)(((data[12] >> 3) & 0x01));
                byte b25 = (byte)(((data[12] >> 2) & 0x01));
                if (b24 > 0) data[12] |= 0x04; else data[12] &= unchecked((byte)~0x04);
                if (b25 > 0) data[12] |= 0x08; else data[12] &= unchecked((byte)~0x08);

                return;
            }

            // Reverse of the tier for 32 bytes and more, starting with the XOR that Twist applied
            // last.
            data[12] = (byte)((data[12] ^ 0x06));

            byte temp4 = data[17];
            data[17] = data[19];
            data[19] = temp4;

            byte b27 = (byte)(((data[31] >> 6) & 0x01));
            byte b28 = (byte)(((data[31] >> 1) & 0x01));
            if (b27 > 0) data[31] |= 0x02; else data[31] &= unchecked((byte)~0x02);
            if (b28 > 0) data[31] |= 0x40; else data[31] &= unchecked((byte)~0x40);

            byte b29 = (byte)(((data[18] >> 1) & 0x01));
            byte b30 = (byte)(((data[18] >> 5) & 0x01));
            if (b29 > 0) data[18] |= 0x20; else data[18] &= unchecked((byte)~0x20);
            if (b30 > 0) data[18] |= 0x02; else data[18] &= unchecked((byte)~0x02);

            // The swap of 16 and 17 comes after the swap of 17 and 19, the reverse of Twist;
            // because both swaps share index 17, the other order would leave the three bytes in
            // the wrong places.
            temp4 = data[16];
            data[16] = data[17];
            data[17] = temp4;

            // A left rotation by 2 of data[22] undoes Twist's first step, a right rotation by 2.
            byte b33 = (byte)(((data[22] >> 6) & 0xFF));
            data[22] = (byte)(((data[22] << 2) & 0xFF));
            data[22] = (byte)(((data[22] | b33) & 0xFF));
        }
    }
}
