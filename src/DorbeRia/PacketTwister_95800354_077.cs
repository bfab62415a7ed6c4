using System;
using System.Net.Sockets;

namespace DorbeRia
{
    /// <summary>
    /// Length-keyed reversible scrambler. Twist picks one of four fixed recipes from the message
    /// length: 4–7, 8–15, 16–31, or 32 and up. Correct runs the same recipe's steps in reverse
    /// order. Both sides must therefore see the same length, or Correct undoes a different recipe
    /// and corrupts the message.
    /// </summary>
    public class PacketTwister_95800354_077 : PacketTwister
    {
        public PacketTwister_95800354_077()
            : base()
        { }

        /// <summary>
        /// Scrambles data in place. Only bytes below the chosen length bracket's highest index are
        /// touched, so everything past index 22 is carried unchanged.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to the buffer size means an oversized length cannot pick a recipe that
            // indexes past the end of the array.
            length = Math.Min(data.Length, length);
            // Messages under four bytes are sent unchanged, because every recipe below touches at
            // least indices 0–3.
            if (length < 4)
                return;

            length = Math.Min(data.Length, length);
            if (length < 8)
            {
                // Bit swap: both bits are read before either is written, so the second write sees
                // the original value. For data[0] = 0x02 (bit 1 set, bit 7 clear), the result is
                // 0x80.
                byte b1 = (byte)(data[0] >> 1 & 1);
                byte b7 = (byte)(data[0] >> 7 & 1);
                if (b1 > 0)
                    data[0] |= 1 << 7;
                else
                    data[0] &= unchecked((byte)~(1 << 7));
                if (b7 > 0)
                    data[0] |= 1 << 1;
                else
                    data[0] &= unchecked((byte)~(1 << 1));
                byte b6 = (byte)(data[0] >> 6 & 1);
                byte b62 = (byte)(data[0] >> 6 & 1);
                if (b6 > 0)
                    data[0] |= 1 << 6;
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                if (b62 > 0)
                    data[0] |= 1 << 6;
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                // Rotate left by 4, which swaps the nibbles. The compound shift on a byte keeps
                // only the low 8 bits, so the high bits are saved first and ORed back in. For
                // example, 0xA5 becomes 0x5A.
                byte b4 = (byte)(data[1] >> 4 & 255);
                data[1] <<= 4;
                data[1] = (byte)((data[1] | b4) & 255);
                // Rotate left by 3. For example, 0x81 becomes 0x0C. Correct restores it with a
                // rotate left by 5, since 3 + 5 = 8.
                byte b32 = (byte)(data[3] >> 5 & 255);
                data[3] <<= 3;
                data[3] = (byte)((data[3] | b32) & 255);
                byte b5 = (byte)(data[1] >> 5 & 1);
                byte b12 = (byte)(data[1] >> 1 & 1);
                if (b5 > 0)
                    data[1] |= 1 << 1;
                else
                    data[1] &= unchecked((byte)~(1 << 1));
                if (b12 > 0)
                    data[1] |= 1 << 5;
                else
                    data[1] &= unchecked((byte)~(1 << 5));
                // This swap runs before data[2] is rotated and swapped into slot 0. Reordering the
                // two swaps changes which original byte ends up where.
                byte b8 = data[3];
                data[3] = data[0];
                data[0] = b8;
                byte b42 = (byte)(data[2] >> 4 & 255);
                data[2] <<= 4;
                data[2] = (byte)((data[2] | b42) & 255);
                byte b9 = data[2];
                data[2] = data[0];
                data[0] = b9;
                byte b52 = (byte)(data[1] >> 3 & 255);
                data[1] <<= 5;
                data[1] = (byte)((data[1] | b52) & 255);
                return;
            }

            // The 8–15 branch reaches index 7, so it needs at least 8 bytes; the bracket
            // guarantees that.
            if (length < 16)
            {
                // XOR with a constant is its own inverse. Correct applies the same mask as its
                // final step.
                data[0] ^= (byte)28;
                byte b5 = (byte)(data[1] >> 6 & 255);
                data[1] <<= 2;
                data[1] = (byte)((data[1] | b5) & 255);
                byte b12 = data[4];
                data[4] = data[1];
                data[1] = b12;
                data[2] ^= (byte)101;
                byte b6 = (byte)(data[0] >> 4 & 1);
                byte b62 = (byte)(data[0] >> 5 & 1);
                if (b6 > 0)
                    data[0] |= 1 << 5;
                else
                    data[0] &= unchecked((byte)~(1 << 5));
                if (b62 > 0)
                    data[0] |= 1 << 4;
                else
                    data[0] &= unchecked((byte)~(1 << 4));
                byte b7 = (byte)(data[5] >> 7 & 255);
                data[5] <<= 1;
                data[5] = (byte)((data[5] | b7) & 255);
                byte b42 = (byte)(data[1] >> 4 & 255);
                data[1] <<= 4;
                data[1] = (byte)((data[1] | b42) & 255);
                byte b4 = (byte)(data[4] >> 7 & 255);
                data[4] <<= 1;
                data[4] = (byte)((data[4] | b4) & 255);
                // This swap sits between the rotations of 4 and 5 and the bit swap on 5. Correct
                // must undo it at the matching point, after undoing the bit swap and before
                // undoing those rotations.
                byte b9 = data[5];
                data[5] = data[7];
                data[7] = b9;
                byte b32 = (byte)(data[5] >> 7 & 1);
                byte b13 = (byte)(data[5] >> 5 & 1);
                if (b32 > 0)
                    data[5] |= 1 << 5;
                else
                    data[5] &= unchecked((byte)~(1 << 5));
                if (b13 > 0)
                    data[5] |= 1 << 7;
                else
                    data[5] &= unchecked((byte)~(1 << 7));
                byte b52 = (byte)(data[3] >> 6 & 255);
                data[3] <<= 2;
                data[3] = (byte)((data[3] | b52) & 255);
                return;
            }

            // The 16–31 branch reaches index 15, the last index that length 16 guarantees.
            if (length < 32)
            {
                byte b5 = (byte)(data[15] >> 2 & 1);
                byte b6 = (byte)(data[15] >> 5 & 1);
                if (b5 > 0)
                    data[15] |= 1 << 5;
                else
                    data[15] &= unchecked((byte)~(1 << 5));
                if (b6 > 0)
                    data[15] |= 1 << 2;
                else
                    data[15] &= unchecked((byte)~(1 << 2));
                byte b4 = (byte)(data[14] >> 4 & 255);
                data[14] <<= 4;
                data[14] = (byte)((data[14] | b4) & 255);
                data[11] ^= (byte)132;
                return;
            }

            // The 32-and-up branch reaches index 22. Its steps each touch a different byte, but
            // Correct still lists them in reverse.
            byte b43 = (byte)(data[6] >> 3 & 255);
            data[6] <<= 5;
            data[6] = (byte)((data[6] | b43) & 255);
            byte b7c = (byte)(data[10] >> 7 & 255);
            data[10] <<= 1;
            data[10] = (byte)((data[10] | b7c) & 255);
            byte b53 = (byte)(data[4] >> 6 & 1);
            byte b52c = (byte)(data[4] >> 1 & 1);
            if (b53 > 0)
                data[4] |= 1 << 1;
            else
                data[4] &= unchecked((byte)~(1 << 1));
            if (b52c > 0)
                data[4] |= 1 << 6;
            else
                data[4] &= unchecked((byte)~(1 << 6));
            byte b3 = (byte)(data[22] >> 3 & 1);
            byte b12c = (byte)(data[22] >> 4 & 1);
            if (b3 > 0)
                data[22] |= 1 << 4;
            else
                data[22] &= unchecked((byte)~(1 << 4));
            if (b12c > 0)
                data[22] |= 1 << 3;
            else
                data[22] &= unchecked((byte)~(1 << 3));
            data[8] ^= (byte)209;
        }

        /// <summary>
        /// Reverses Twist step by step. Like Twist, it clamps length to data.Length, so
        /// the caller must pass the same length Twist used.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;

            if (length < 8)
            {
                // Undoes the final rotate-left-5 on data[1] with a rotate left by 3 (5 + 3 = 8).
                byte b4 = (byte)(data[1] >> 5 & 255);
                data[1] <<= 3;
                data[1] = (byte)((data[1] | b4) & 255);
                byte b5 = data[2];
                data[2] = data[0];
                data[0] = b5;
                byte b12 = (byte)(data[2] >> 4 & 255);
                data[2] <<= 4;
                data[2] = (byte)((data[2] | b12) & 255);
                byte b6 = data[3];
                data[3] = data[0];
                data[0] = b6;
                byte b62 = (byte)(data[1] >> 5 & 1);
                byte b7 = (byte)(data[1] >> 1 & 1);
                if (b62 > 0)
                    data[1] |= 1 << 1;
                else
                    data[1] &= unchecked((byte)~(1 << 1));
                if (b7 > 0)
                    data[1] |= 1 << 5;
                else
                    data[1] &= unchecked((byte)~(1 << 5));
                // Rotate left by 5 undoes Twist's rotate left by 3 on data[3].
                byte b42 = (byte)(data[3] >> 3 & 255);
                data[3] <<= 5;
                data[3] = (byte)((data[3] | b42) & 255);
                byte b32 = (byte)(data[1] >> 4 & 255);
                data[1] <<= 4;
                data[1] = (byte)((data[1] | b32) & 255);
                byte b32b = (byte)(data[0] >> 6 & 1);
                byte b13 = (byte)(data[0] >> 6 & 1);
                if (b32b > 0)
                    data[0] |= 1 << 6;
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                if (b13 > 0)
                    data[0] |= 1 << 6;
                else
                    data[0] &= unchecked((byte)~(1 << 6));
                byte b52 = (byte)(data[0] >> 1 & 1);
                byte b9 = (byte)(data[0] >> 7 & 1);
                if (b52 > 0)
                    data[0] |= 1 << 7;
                else
                    data[0] &= unchecked((byte)~(1 << 7));
                if (b9 > 0)
                    data[0] |= 1 << 1;
                else
                    data[0] &= unchecked((byte)~(1 << 1));
                return;
            }
            // Mirror of Twist's 8–15 branch. A rotate left by n is undone by a rotate left by 8 −
            // n; for example, the rotate by 2 on data[3] is undone by 6.
            if (length < 16)
            {
                byte b8 = (byte)(data[3] >> 2 & 255);
                data[3] <<= 6;
                data[3] = (byte)((data[3] | b8) & 255);
                byte b9 = (byte)(data[5] >> 7 & 1);
                byte b10 = (byte)(data[5] >> 5 & 1);
                if (b9 > 0)
                    data[5] |= 1 << 5;
                else
                    data[5] &= unchecked((byte)~(1 << 5));
                if (b10 > 0)
                    data[5] |= 1 << 7;
                else
                    data[5] &= unchecked((byte)~(1 << 7));
                byte b11 = data[5];
                data[5] = data[7];
                data[7] = b11;
                byte b12 = (byte)(data[4] >> 1 & 255);
                data[4] <<= 7;
                data[4] = (byte)((data[4] | b12) & 255);
                byte b13 = (byte)(data[1] >> 4 & 255);
                data[1] <<= 4;
                data[1] = (byte)((data[1] | b13) & 255);
                byte b14 = (byte)(data[5] >> 1 & 255);
                data[5] <<= 7;
                data[5] = (byte)((data[5] | b14) & 255);
                byte b15 = (byte)(data[0] >> 4 & 1);
                byte b16 = (byte)(data[0] >> 5 & 1);
                if (b15 > 0)
                    data[0] |= 1 << 5;
                else
                    data[0] &= unchecked((byte)~(1 << 5));
                if (b16 > 0)
                    data[0] |= 1 << 4;
                else
                    data[0] &= unchecked((byte)~(1 << 4));
                data[2] ^= (byte)101;
                byte b17 = data[4];
                data[4] = data[1];
                data[1] = b17;
                byte b18 = (byte)(data[1] >> 2 & 255);
                data[1] <<= 6;
                data[1] = (byte)((data[1] | b18) & 255);
                data[0] ^= (byte)28;
                return;
            }
            // Each step here touches a different byte, so the order does not matter for
            // correctness, yet it is kept reversed.
            if (length < 32)
            {
                data[11] ^= (byte)132;
                byte b8 = (byte)(data[14] >> 4 & 255);
                data[14] <<= 4;
                data[14] = (byte)((data[14] | b8) & 255);
                byte b9 = (byte)(data[15] >> 2 & 1);
                byte b10 = (byte)(data[15] >> 5 & 1);
                if (b9 > 0)
                    data[15] |= 1 << 5;
                else
                    data[15] &= unchecked((byte)~(1 << 5));
                if (b10 > 0)
                    data[15] |= 1 << 2;
                else
                    data[15] &= unchecked((byte)~(1 << 2));
                return;
            }
            // The XOR and the bit swaps are self-inverse. Only the two rotations need
            // complementary amounts: 7 for data[10] and 3 for data[6].
            data[8] ^= (byte)209;
            byte b3 = (byte)(data[22] >> 3 & 1);
            byte b19 = (byte)(data[22] >> 4 & 1);
            if (b3 > 0)
                data[22] |= 1 << 4;
            else
                data[22] &= unchecked((byte)~(1 << 4));
            if (b19 > 0)
                data[22] |= 1 << 3;
            else
                data[22] &= unchecked((byte)~(1 << 3));
            byte b4c = (byte)(data[4] >> 6 & 1);
            byte b5c = (byte)(data[4] >> 1 & 1);
            if (b4c > 0)
                data[4] |= 1 << 1;
            else
                data[4] &= unchecked((byte)~(1 << 1));
            if (b5c > 0)
                data[4] |= 1 << 6;
            else
                data[4] &= unchecked((byte)~(1 << 6));
            byte b20 = (byte)(data[10] >> 1 & 255);
            data[10] <<= 7;
            data[10] = (byte)((data[10] | b20) & 255);
            byte b21 = (byte)(data[6] >> 5 & 255);
            data[6] <<= 3;
            data[6] = (byte)((data[6] | b21) & 255);
        }

    }
}
