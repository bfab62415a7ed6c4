/*
 * Scrambles a byte buffer in place with Twist and restores it with Correct, as overrides of
 * PacketTwister. Both methods clamp the length to the array, return early on fewer than 4 bytes
 * and pick one tier by length: under 8, under 16, under 32, or 32 and up. Steps are constant XORs,
 * byte rotations, bit swaps and byte swaps, and several bytes are changed before or after they
 * move. Correct therefore has to run the exact inverse sequence in reverse order and see the same
 * effective length.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_040 : PacketTwister
    {
        public PacketTwister_95800354_040() { }

        /// <summary>
        /// Only the bytes of the tier picked by the clamped length change; a 10-byte buffer, for
        /// instance, gets the 8-to-15 tier, which changes only data[1], data[2], data[4], data[5]
        /// and data[6].
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps each tier's highest index (3, 7, 14 or 31) below the
            // array size whatever length is passed.
            length = Math.Min(data.Length, length);
            // Fewer than 4 bytes, an empty array or a negative length leaves the buffer unchanged.
            if (length < 4) return;
            length = Math.Min(data.Length, length);

            // Tier for 4 to 7 bytes; it changes all of data[0] to data[3] and ends with each byte
            // in a new position: the old data[0] in data[2], data[1] in data[3], data[2] in
            // data[1] and data[3] in data[0].
            if (length < 8)
            {
                // Swapping first means every later step on data[2] works on the old data[1], and
                // every step on data[1] works on the old data[2].
                byte temp1 = data[2];
                data[2] = data[1];
                data[1] = temp1;

                byte b1 = (byte)(((data[3] >> 1) & 0x01));
                byte b2 = (byte)(((data[3] >> 1) & 0x01));
                if (b1 > 0) data[3] |= 0x02; else data[3] &= unchecked((byte)~0x02);
                if (b2 > 0) data[3] |= 0x02; else data[3] &= unchecked((byte)~0x02);

                // Swaps bits 4 and 3 of data[0]; both bits are read before either is written.
                byte b3 = (byte)(((data[0] >> 4) & 0x01));
                byte b4 = (byte)(((data[0] >> 3) & 0x01));
                if (b3 > 0) data[0] |= 0x08; else data[0] &= unchecked((byte)~0x08);
                if (b4 > 0) data[0] |= 0x10; else data[0] &= unchecked((byte)~0x10);

                // Rotates data[2] right by 2, e.g. 0x01 to 0x40; Correct rotates it left by 2
                // after the bit swap below is undone.
                byte b5 = (byte)(((data[2] >> 2) & 0xFF));
                data[2] = (byte)(((data[2] << 6) & 0xFF));
                data[2] = (byte)(((data[2] | b5) & 0xFF));


                byte b6 = (byte)(((data[0] >> 6) & 0xFF));
                data[0] = (byte)(((data[0] << 2) & 0xFF));
                data[0] = (byte)(((data[0] | b6) & 0xFF));

                byte b7 = (byte)(((data[2] >> 6) & 0x01));
                byte b8 = (byte)(((data[2] >> 1) & 0x01));
                if (b7 > 0) data[2] |= 0x02; else data[2] &= unchecked((byte)~0x02);
                if (b8 > 0) data[2] |= 0x40; else data[2] &= unchecked((byte)~0x40);

                // data[0] is masked with 0xce and then swapped into data[2], so the masked byte
                // ends in data[2], where bits 4 and 5 are swapped last.
                data[0] = (byte)((data[0] ^ 0xce));

                byte temp2 = data[2];
                data[2] = data[0];
                data[0] = temp2;

                // data[3] is masked with 0x39 before the swap of 3 and 0 below moves it to
                // data[0].
                data[3] = (byte)((data[3] ^ 0x39));

                // The rotations by 4 and then by 2 add up to a left rotation by 6 of data[1];
                // Correct undoes them with a right rotation by 2 and then a nibble swap.
                byte b9 = (byte)(((data[1] >> 4) & 0xFF));
                data[1] = (byte)(((data[1] << 4) & 0xFF));
                data[1] = (byte)(((data[1] | b9) & 0xFF));

                byte b10 = (byte)(((data[1] >> 6) & 0xFF));
                data[1] = (byte)(((data[1] << 2) & 0xFF));
                data[1] = (byte)(((data[1] | b10) & 0xFF));

                byte temp3 = data[3];
                data[3] = data[0];
                data[0] = temp3;

                byte b11 = (byte)(((data[2] >> 4) & 0x01));
                byte b12 = (byte)(((data[2] >> 5) & 0x01));
                if (b11 > 0) data[2] |= 0x20; else data[2] &= unchecked((byte)~0x20);
                if (b12 > 0) data[2] |= 0x10; else data[2] &= unchecked((byte)~0x10);

                return;
            }

            // Tier for 8 to 15 bytes; indexes 0, 3 and 7 keep their values.
            if (length < 16)
            {
                data[1] = (byte)((data[1] ^ 0x1e));

                byte temp = data[2];
                data[2] = data[4];
                data[4] = temp;

                // Rotates data[5] left by 1, so 0x80 becomes 0x01.
                byte b15 = (byte)(((data[5] >> 7) & 0xFF));
                data[5] = (byte)(((data[5] << 1) & 0xFF));
                data[5] = (byte)(((data[5] | b15) & 0xFF));

                // Swaps bits 6 and 2 of data[6].
                byte b16 = (byte)(((data[6] >> 6) & 0x01));
                byte b17 = (byte)(((data[6] >> 2) & 0x01));
                if (b16 > 0) data[6] |= 0x04; else data[6] &= unchecked((byte)~0x04);
                if (b17 > 0) data[6] |= 0x40; else data[6] &= unchecked((byte)~0x40);

                return;
            }

            // Tier for 16 to 31 bytes: in the end data[5] holds the old data[12], rotated and
            // bit-swapped, data[12] the old data[5], data[9] the old data[7] masked with 0x77,
            // data[7] the old data[14], and data[14] the rotated old data[9] masked with 0xfe.
            if (length < 32)
            {
                byte temp = data[5];
                data[5] = data[12];
                data[12] = temp;

                data[7] = (byte)((data[7] ^ 0x77));

                // The rotated data[9] is moved to data[14] by the next swap and then masked, so
                // 0x20 rotated left by 3 gives 0x01 and becomes 0xff in data[14].
                byte b19 = (byte)(((data[9] >> 5) & 0xFF));
                data[9] = (byte)(((data[9] << 3) & 0xFF));
                data[9] = (byte)(((data[9] | b19) & 0xFF));

                temp = data[9];
                data[9] = data[14];
                data[14] = temp;

                data[14] = (byte)((data[14] ^ 0xfe));

                temp = data[5];
                data[5] = data[5];
                data[5] = temp;

                // data[5] holds the old data[12] from the first swap; it is rotated right by 2
                // here and then has bits 3 and 5 swapped.
                byte b21 = (byte)(((data[5] >> 2) & 0xFF));
                data[5] = (byte)(((data[5] << 6) & 0xFF));
                data[5] = (byte)(((data[5] | b21) & 0xFF));

                // This swap is reversed by the swap of 10 and 9 below, and only data[5] changes in
                // between, so data[9] and data[10] are back in place before data[9] is swapped
                // with data[7].
                temp = data[9];
                data[9] = data[10];
                data[10] = temp;

                byte b23 = (byte)(((data[5] >> 5) & 0x01));
                byte b24 = (byte)(((data[5] >> 3) & 0x01));
                if (b23 > 0) data[5] |= 0x08; else data[5] &= unchecked((byte)~0x08);
                if (b24 > 0) data[5] |= 0x20; else data[5] &= unchecked((byte)~0x20);

                temp = data[10];
                data[10] = data[9];
                data[9] = temp;

                temp = data[9];
                data[9] = data[7];
                data[7] = temp;

                // The 0x8a mask on data[8] is the last step of this tier and the first one Correct
                // removes.
                data[8] = (byte)((data[8] ^ 0x8a));

                return;
            }

            // Tier for 32 bytes and more; index 31 is the highest one touched, so bytes beyond it
            // keep their values.
            byte temp4 = data[31];
            data[31] = data[17];
            data[17] = temp4;

            // After this swap, the bit swap on data[2] below works on the old data[21], and the
            // bit swap on data[21] works on the old data[2].
            byte temp5 = data[2];
            data[2] = data[21];
            data[21] = temp5;

            byte b28 = (byte)(((data[26] >> 2) & 0xFF));
            data[26] = (byte)(((data[26] << 6) & 0xFF));
            data[26] = (byte)(((data[26] | b28) & 0xFF));

            byte b29 = (byte)(((data[2] >> 3) & 0x01));
            byte b30 = (byte)(((data[2] >> 2) & 0x01));
            if (b29 > 0) data[2] |= 0x04; else data[2] &= unchecked((byte)~0x04);
            if (b30 > 0) data[2] |= 0x08; else data[2] &= unchecked((byte)~0x08);

            temp4 = data[4];
            data[4] = data[1];
            data[1] = temp4;

            data[3] = (byte)((data[3] ^ 0xb6));

            // data[29] is rotated right by 3 here and left by 2 below, a net right rotation by 1:
            // 0x01 becomes 0x20 and then 0x80.
            byte b33 = (byte)(((data[29] >> 3) & 0xFF));
            data[29] = (byte)(((data[29] << 5) & 0xFF));
            data[29] = (byte)(((data[29] | b33) & 0xFF));

            data[16] = (byte)((data[16] ^ 0x0d));

            byte b34 = (byte)(((data[21] >> 4) & 0x01));
            byte b35 = (byte)(((data[21] >> 1) & 0x01));
            if (b34 > 0) data[21] |= 0x02; else data[21] &= unchecked((byte)~0x02);
            if (b35 > 0) data[21] |= 0x10; else data[21] &= unchecked((byte)~0x10);

            byte b36 = (byte)(((data[29] >> 6) & 0xFF));
            data[29] = (byte)(((data[29] << 2) & 0xFF));
            data[29] = (byte)(((data[29] | b36) & 0xFF));

            // Swapping data[11] and data[12] is the last step, so Correct does it first.
            byte temp6 = data[12];
            data[12] = data[11];
            data[11] = temp6;
        }

        /// <summary>
        /// Applies the inverse of each Twist step in reverse order within the same tier; XORs, bit
        /// swaps and byte swaps are repeated as they are, and each rotation is undone with the
        /// complementary shifts.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4) return;
            if (length < 8)
            {
                byte b1 = (byte)(((data[2] >> 4) & 0x01));
                byte b2 = (byte)(((data[2] >> 5) & 0x01));
                if (b1 > 0) data[2] |= 0x20; else data[2] &= unchecked((byte)~0x20);
                if (b2 > 0) data[2] |= 0x10; else data[2] &= unchecked((byte)~0x10);

                // The byte swaps are undone first, so each inverse acts on the byte Twist changed:
                // the masked byte goes back from data[0] to data[3] before the 0x39 mask is
                // removed.
                byte temp1 = data[3];
                data[3] = data[0];
                data[0] = temp1;

                // A right rotation by 2 and then a nibble swap undo Twist's net left rotation by 6
                // of data[1].
                byte b3 = (byte)(((data[1] >> 2) & 0xFF));
                data[1] = (byte)(((data[1] << 6) & 0xFF));
                data[1] = (byte)(((data[1] | b3) & 0xFF));

                byte b4 = (byte)(((data[1] >> 4) & 0xFF));
                data[1] = (byte)(((data[1] << 4) & 0xFF));
                data[1] = (byte)(((data[1] | b4) & 0xFF));

                data[3] = (byte)((data[3] ^ 0x39));

                // data[2] and data[0] are swapped back before the 0xce mask is removed, because
                // Twist masked data[0] before swapping it away.
                byte temp2 = data[2];
                data[2] = data[0];
                data[0] = temp2;

                data[0] = (byte)((data[0] ^ 0xce));

                byte b5 = (byte)(((data[2] >> 6) & 0x01));
                byte b6 = (byte)(((data[2] >> 1) & 0x01));
                if (b5 > 0) data[2] |= 0x02; else data[2] &= unchecked((byte)~0x02);
                if (b6 > 0) data[2] |= 0x40; else data[2] &= unchecked((byte)~0x40);

                // data[0] is rotated right by 2 and data[2] left by 2, reversing Twist's rotations
                // after the bit swap on data[2] is undone.
                byte b7 = (byte)(((data[0] >> 2) & 0xFF));
                data[0] = (byte)(((data[0] << 6) & 0xFF));
                data[0] = (byte)(((data[0] | b7) & 0xFF));

                byte b8 = (byte)(((data[2] >> 6) & 0xFF));
                data[2] = (byte)(((data[2] << 2) & 0xFF));
                data[2] = (byte)(((data[2] | b8) & 0xFF));

                byte b9 = (byte)(((data[0] >> 4) & 0x01));
                byte b10 = (byte)(((data[0] >> 3) & 0x01));
                if (b9 > 0) data[0] |= 0x08; else data[0] &= unchecked((byte)~0x08);
                if (b10 > 0) data[0] |= 0x10; else data[0] &= unchecked((byte)~0x10);

                byte b11 = (byte)(((data[3] >> 1) & 0x01));
                byte b12 = (byte)(((data[3] >> 1) & 0x01));
                if (b11 > 0) data[3] |= 0x02; else data[3] &= unchecked((byte)~0x02);
                if (b12 > 0) data[3] |= 0x02; else data[3] &= unchecked((byte)~0x02);

                // The swap of 2 and 1 comes last, the reverse of Twist's first step.
                byte temp3 = data[2];
                data[2] = data[1];
                data[1] = temp3;

                return;
            }

            if (length < 16)
            {
                // Reverse of the 8-to-15 tier: the bit swap, the rotation, the byte swap and the
                // XOR with 0x1e, in that order.
                byte b13 = (byte)(((data[6] >> 6) & 0x01));
                byte b14 = (byte)(((data[6] >> 2) & 0x01));
                if (b13 > 0) data[6] |= 0x04; else data[6] &= unchecked((byte)~0x04);
                if (b14 > 0) data[6] |= 0x40; else data[6] &= unchecked((byte)~0x40);

                // A right rotation by 1 turns Twist's 0x01 back into 0x80.
                byte b15 = (byte)(((data[5] >> 1) & 0xFF));
                data[5] = (byte)(((data[5] << 7) & 0xFF));
                data[5] = (byte)(((data[5] | b15) & 0xFF));

                byte temp = data[2];
                data[2] = data[4];
                data[4] = temp;

                data[1] = (byte)((data[1] ^ 0x1e));

                return;
            }

            // Reverse of the 16-to-31 tier, starting with the 0x8a mask Twist applied last.
            if (length < 32)
            {
                data[8] = (byte)((data[8] ^ 0x8a));

                byte temp = data[9];
                data[9] = data[7];
                data[7] = temp;

                byte temp2 = data[10];
                data[10] = data[9];
                data[9] = temp2;

                byte b2 = (byte)(((data[5] >> 5) & 0x01));
                byte b3 = (byte)(((data[5] >> 3) & 0x01));
                if (b2 > 0) data[5] |= 0x08; else data[5] &= unchecked((byte)~0x08);
                if (b3 > 0) data[5] |= 0x20; else data[5] &= unchecked((byte)~0x20);

                temp = data[9];
                data[9] = data[10];
                data[10] = temp;

                // A left rotation by 2 undoes Twist's right rotation of data[5], after the bit
                // swap that followed it in Twist is undone.
                byte b5 = (byte)(((data[5] >> 6) & 0xFF));
                data[5] = (byte)(((data[5] << 2) & 0xFF));
                data[5] = (byte)(((data[5] | b5) & 0xFF));

                temp = data[5];
                data[5] = data[5];
                data[5] = temp;

                // The 0xfe mask comes off data[14] before data[9] and data[14] are swapped back,
                // and the rotation of data[9] is undone after the swap, the reverse of Twist.
                data[14] = (byte)((data[14] ^ 0xfe));

                temp = data[9];
                data[9] = data[14];
                data[14] = temp;

                // A right rotation by 3 turns 0x01 back into 0x20.
                byte b8 = (byte)(((data[9] >> 3) & 0xFF));
                data[9] = (byte)(((data[9] << 5) & 0xFF));
                data[9] = (byte)(((data[9] | b8) & 0xFF));

                data[7] = (byte)((data[7] ^ 0x77));

                // Swapping data[5] and data[12] back last returns the old data[12] to its place.
                temp = data[5];
                data[5] = data[12];
                data[12] = temp;
                return;

            }

            // Reverse of the tier for 32 bytes and more, starting with the swap Twist did last.
            byte temp4 = data[12];
            data[12] = data[11];
            data[11] = temp4;

            // data[29] is rotated right by 2 here and left by 3 below, a net left rotation by 1
            // that undoes Twist's net right rotation by 1.
            byte b17 = (byte)(((data[29] >> 2) & 0xFF));
            data[29] = (byte)(((data[29] << 6) & 0xFF));
            data[29] = (byte)(((data[29] | b17) & 0xFF));

            byte b18 = (byte)(((data[21] >> 4) & 0x01));
            byte b19 = (byte)(((data[21] >> 1) & 0x01));
            if (b18 > 0) data[21] |= 0x02; else data[21] &= unchecked((byte)~0x02);
            if (b19 > 0) data[21] |= 0x10; else data[21] &= unchecked((byte)~0x10);

            data[16] = (byte)((data[16] ^ 0x0d));

            byte b20 = (byte)(((data[29] >> 5) & 0xFF));
            data[29] = (byte)(((data[29] << 3) & 0xFF));
            data[29] = (byte)(((data[29] | b20) & 0xFF));

            data[3] = (byte)((data[3] ^ 0xb6));

            temp4 = data[4];
            data[4] = data[1];
            data[1] = temp4;

            byte b21 = (byte)(((data[2] >> 3) & 0x01));
            byte b22 = (byte)(((data[2] >> 2) & 0x01));
            if (b21 > 0) data[2] |= 0x04; else data[2] &= unchecked((byte)~0x04);
            if (b22 > 0) data[2] |= 0x08; else data[2] &= unchecked((byte)~0x08);
            byte b16 = (byte)(((data[26] >> 6) & 0xFF));
            data[26] = (byte)(((data[26] << 2) & 0xFF));
            data[26] = (byte)(((data[26] | b16) & 0xFF));

            // The two byte swaps run last, in reverse of Twist, so the bit swaps above act on the
            // bytes where Twist left them.
            temp4 = data[2];
            data[2] = data[21];
            data[21] = temp4;

            temp4 = data[31];
            data[31] = data[17];
            data[17] = temp4;
        }
    }
}
