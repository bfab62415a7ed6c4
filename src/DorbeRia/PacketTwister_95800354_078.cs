using System;
using System.Net.Sockets;

namespace DorbeRia
{
    /// <summary>
    /// Second length-keyed scrambler, with the same brackets (4–7, 8–15, 16–31, 32+) but different
    /// bytes, masks and rotations. Its Correct must mirror this class's Twist, not the other
    /// class's.
    /// </summary>
    public class PacketTwister_95800354_078 : PacketTwister
    {
        public PacketTwister_95800354_078()
            : base()
        { }

        /// <summary>
        /// Scrambles data in place. The 32-and-up branch reaches index 31, so it relies on the
        /// length being at least 32, which the bracket guarantees.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to the buffer keeps a caller-supplied length from selecting a recipe that
            // indexes past the array.
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;

            length = Math.Min(data.Length, length);
            if (length < 8)
            {
                // Rotate left by 1. For example, 0x81 becomes 0x03. Correct undoes it with a
                // rotate left by 7.
                byte b1 = (byte)(data[2] >> 7 & 255);
                data[2] <<= 1;
                data[2] = (byte)((data[2] | b1) & 255);
                // Two successive bit swaps on data[3] (1↔5, then 1↔4) share bit 1. Their order
                // matters, and Correct undoes 1↔4 before 1↔5.
                byte b7 = (byte)(data[3] >> 5 & 1);
                byte b6 = (byte)(data[3] >> 1 & 1);
                if (b7 > 0)
                    data[3] |= 1 << 1;
                else
                    data[3] &= unchecked((byte)~(1 << 1));
                if (b6 > 0)
                    data[3] |= 1 << 5;
                else
                    data[3] &= unchecked((byte)~(1 << 5));
                byte b62 = (byte)(data[3] >> 6 & 1);
                byte b62b = (byte)(data[3] >> 6 & 1);
                if (b62 > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                if (b62b > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                byte b5 = (byte)(data[3] >> 1 & 1);
                byte b4 = (byte)(data[3] >> 4 & 1);
                if (b5 > 0)
                    data[3] |= 1 << 4;
                else
                    data[3] &= unchecked((byte)~(1 << 4));
                if (b4 > 0)
                    data[3] |= 1 << 1;
                else
                    data[3] &= unchecked((byte)~(1 << 1));
                // This XOR happens while the byte is still in slot 0. After the swap further down
                // it lives in slot 2, so Correct XORs with 133 only after swapping back.
                data[0] ^= (byte)133;
                byte b42 = (byte)(data[1] >> 7 & 1);
                byte b8 = (byte)(data[1] >> 3 & 1);
                if (b42 > 0)
                    data[1] |= 1 << 3;
                else
                    data[1] &= unchecked((byte)~(1 << 3));
                if (b8 > 0)
                    data[1] |= 1 << 7;
                else
                    data[1] &= unchecked((byte)~(1 << 7));
                // This XOR comes before the 4↔6 bit swap on data[2]. Correct undoes the bit swap
                // first and then XORs with 19; applying the XOR first would flip the wrong bits.
                data[2] ^= (byte)19;
                byte b32 = (byte)(data[2] >> 6 & 1);
                byte b9 = (byte)(data[2] >> 4 & 1);
                if (b32 > 0)
                    data[2] |= 1 << 4;
                else
                    data[2] &= unchecked((byte)~(1 << 4));
                if (b9 > 0)
                    data[2] |= 1 << 6;
                else
                    data[2] &= unchecked((byte)~(1 << 6));
                // From here on, the byte scrambled as data[0] is handled in slot 2. The later bit
                // swap and rotation on data[2] therefore act on that byte.
                byte b10 = data[0];
                data[0] = data[2];
                data[2] = b10;
                byte b32b = (byte)(data[3] >> 6 & 1);
                byte b13 = (byte)(data[3] >> 7 & 1);
                if (b32b > 0)
                    data[3] |= 1 << 7;
                else
                    data[3] &= unchecked((byte)~(1 << 7));
                if (b13 > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                byte b12 = (byte)(data[2] >> 1 & 1);
                byte b52 = (byte)(data[2] >> 7 & 1);
                if (b12 > 0)
                    data[2] |= 1 << 7;
                else
                    data[2] &= unchecked((byte)~(1 << 7));
                if (b52 > 0)
                    data[2] |= 1 << 1;
                else
                    data[2] &= unchecked((byte)~(1 << 1));
                // Rotate left by 5. For example, 0x81 becomes 0x30. Correct's first touch on
                // data[2] is a rotate left by 3, after it restores data[1].
                byte b52b = (byte)(data[2] >> 3 & 255);
                data[2] <<= 5;
                data[2] = (byte)((data[2] | b52b) & 255);
                byte b11 = (byte)(data[1] >> 4 & 1);
                byte b14 = (byte)(data[1] >> 2 & 1);
                if (b11 > 0)
                    data[1] |= 1 << 2;
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b14 > 0)
                    data[1] |= 1 << 4;
                else
                    data[1] &= unchecked((byte)~(1 << 4));
                return;
            }
            // Chained swaps: 5↔6, then a rotation on the new data[6], then 5↔4, then 2↔7. Correct
            // must unswap in the reverse chain, or the rotation lands on the wrong byte.
            if (length < 16)
            {
                byte b7 = data[5];
                data[5] = data[6];
                data[6] = b7;
                byte b42 = (byte)(data[6] >> 6 & 255);
                data[6] <<= 2;
                data[6] = (byte)((data[6] | b42) & 255);
                byte b8 = data[5];
                data[5] = data[4];
                data[4] = b8;
                byte b9 = data[2];
                data[2] = data[7];
                data[7] = b9;
                byte b52 = (byte)(data[1] >> 2 & 1);
                byte b32 = (byte)(data[1] >> 6 & 1);
                if (b52 > 0)
                    data[1] |= 1 << 6;
                else
                    data[1] &= unchecked((byte)~(1 << 6));
                if (b32 > 0)
                    data[1] |= 1 << 2;
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                // XOR 103 hits the byte that came from slot 5 via the earlier swap. Correct XORs
                // before swapping 4 and 5 back.
                data[4] ^= (byte)103;
                byte b6 = (byte)(data[3] >> 7 & 255);
                data[3] <<= 1;
                data[3] = (byte)((data[3] | b6) & 255);
                return;
            }
            // The 16–31 branch reaches index 15, the last index guaranteed by length 16.
            if (length < 32)
            {
                // Nibble swap on data[7]. It is its own inverse, so Correct repeats the identical
                // rotate by 4.
                byte b7 = (byte)(data[7] >> 4 & 255);
                data[7] <<= 4;
                data[7] = (byte)((data[7] | b7) & 255);
                byte b62 = data[4];
                data[4] = data[1];
                data[1] = b62;
                data[9] ^= (byte)74;
                data[15] ^= (byte)33;
                return;
            }
            // After this bit swap, data[10] is also rotated left by 3 further down. Correct must
            // undo that rotation (by 5) before repeating this 2↔7 swap.
            byte b63 = (byte)(data[10] >> 7 & 1);
            byte b13c = (byte)(data[10] >> 2 & 1);
            if (b63 > 0)
                data[10] |= 1 << 2;
            else
                data[10] &= unchecked((byte)~(1 << 2));
            if (b13c > 0)
                data[10] |= 1 << 7;
            else
                data[10] &= unchecked((byte)~(1 << 7));
            data[8] ^= (byte)34;
            byte b72 = (byte)(data[7] >> 7 & 255);
            data[7] <<= 1;
            data[7] = (byte)((data[7] | b72) & 255);
            // This swap needs at least 31 bytes, and the bit swap on data[31] needs 32; both are
            // guaranteed because this branch runs only for length ≥ 32.
            byte b82 = data[30];
            data[30] = data[13];
            data[13] = b82;
            byte b92 = (byte)(data[15] >> 6 & 1);
            byte b102 = (byte)(data[15] >> 5 & 1);
            if (b92 > 0)
                data[15] |= 1 << 5;
            else
                data[15] &= unchecked((byte)~(1 << 5));
            if (b102 > 0)
                data[15] |= 1 << 6;
            else
                data[15] &= unchecked((byte)~(1 << 6));
            byte b112 = (byte)(data[26] >> 3 & 1);
            byte b122 = (byte)(data[26] >> 5 & 1);
            if (b112 > 0)
                data[26] |= 1 << 5;
            else
                data[26] &= unchecked((byte)~(1 << 5));
            if (b122 > 0)
                data[26] |= 1 << 3;
            else
                data[26] &= unchecked((byte)~(1 << 3));
            byte b14c = (byte)(data[31] >> 3 & 1);
            byte b15 = (byte)(data[31] >> 2 & 1);
            if (b14c > 0)
                data[31] |= 1 << 2;
            else
                data[31] &= unchecked((byte)~(1 << 2));
            if (b15 > 0)
                data[31] |= 1 << 3;
            else
                data[31] &= unchecked((byte)~(1 << 3));
            byte b16 = (byte)(data[16] >> 6 & 255);
            data[16] <<= 2;
            data[16] = (byte)((data[16] | b16) & 255);
            byte b17 = (byte)(data[10] >> 5 & 255);
            data[10] <<= 3;
            data[10] = (byte)((data[10] | b17) & 255);
            byte b18 = data[5];
            data[5] = data[2];
            data[2] = b18;
            byte b19 = (byte)(data[18] >> 5 & 255);
            data[18] <<= 3;
            data[18] = (byte)((data[18] | b19) & 255);
        }

        /// <summary>
        /// Reverses Twist. Like Twist, length is clamped to data.Length, so it must be the
        /// same length Twist received.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;

            if (length < 8)
            {
                // Undoes the last Twist step first: the data[1] 2↔4 bit swap is self-inverse.
                byte b5 = (byte)(data[1] >> 4 & 1);
                byte b6 = (byte)(data[1] >> 2 & 1);
                if (b5 > 0)
                    data[1] |= 1 << 2;
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                if (b6 > 0)
                    data[1] |= 1 << 4;
                else
                    data[1] &= unchecked((byte)~(1 << 4));
                // Rotate left by 3 undoes Twist's rotate left by 5 on data[2].
                byte b62 = (byte)(data[2] >> 5 & 255);
                data[2] <<= 3;
                data[2] = (byte)((data[2] | b62) & 255);
                byte b4 = (byte)(data[2] >> 1 & 1);
                byte b42 = (byte)(data[2] >> 7 & 1);
                if (b4 > 0)
                    data[2] |= 1 << 7;
                else
                    data[2] &= unchecked((byte)~(1 << 7));
                if (b42 > 0)
                    data[2] |= 1 << 1;
                else
                    data[2] &= unchecked((byte)~(1 << 1));
                byte b7 = (byte)(data[3] >> 6 & 1);
                byte b8 = (byte)(data[3] >> 7 & 1);
                if (b7 > 0)
                    data[3] |= 1 << 7;
                else
                    data[3] &= unchecked((byte)~(1 << 7));
                if (b8 > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                // Swaps slots 0 and 2 back before the XORs, so 19 and 133 hit the same bytes they
                // hit in Twist.
                byte b32 = data[0];
                data[0] = data[2];
                data[2] = b32;
                byte b32b = (byte)(data[2] >> 6 & 1);
                byte b9 = (byte)(data[2] >> 4 & 1);
                if (b32b > 0)
                    data[2] |= 1 << 4;
                else
                    data[2] &= unchecked((byte)~(1 << 4));
                if (b9 > 0)
                    data[2] |= 1 << 6;
                else
                    data[2] &= unchecked((byte)~(1 << 6));
                data[2] ^= (byte)19;
                byte b10 = (byte)(data[1] >> 7 & 1);
                byte b13 = (byte)(data[1] >> 3 & 1);
                if (b10 > 0)
                    data[1] |= 1 << 3;
                else
                    data[1] &= unchecked((byte)~(1 << 3));
                if (b13 > 0)
                    data[1] |= 1 << 7;
                else
                    data[1] &= unchecked((byte)~(1 << 7));
                data[0] ^= (byte)133;
                byte b12 = (byte)(data[3] >> 1 & 1);
                byte b52 = (byte)(data[3] >> 4 & 1);
                if (b12 > 0)
                    data[3] |= 1 << 4;
                else
                    data[3] &= unchecked((byte)~(1 << 4));
                if (b52 > 0)
                    data[3] |= 1 << 1;
                else
                    data[3] &= unchecked((byte)~(1 << 1));
                byte b52b = (byte)(data[3] >> 6 & 1);
                byte b11 = (byte)(data[3] >> 6 & 1);
                if (b52b > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                if (b11 > 0)
                    data[3] |= 1 << 6;
                else
                    data[3] &= unchecked((byte)~(1 << 6));
                // The 1↔5 swap is undone last because Twist applied it first on data[3]. Swapping
                // this order with the 1↔4 undo scrambles bits 1, 4 and 5.
                byte b14 = (byte)(data[3] >> 5 & 1);
                byte b15 = (byte)(data[3] >> 1 & 1);
                if (b14 > 0)
                    data[3] |= 1 << 1;
                else
                    data[3] &= unchecked((byte)~(1 << 1));
                if (b15 > 0)
                    data[3] |= 1 << 5;
                else
                    data[3] &= unchecked((byte)~(1 << 5));
                // Rotate left by 7 undoes Twist's initial rotate left by 1 on data[2]. For
                // example, 0x03 goes back to 0x81.
                byte b16 = (byte)(data[2] >> 1 & 255);
                data[2] <<= 7;
                data[2] = (byte)((data[2] | b16) & 255);
                return;
            }
            if (length < 16)
            {
                // Rotate left by 7 undoes Twist's rotate left by 1 on data[3], its final step in
                // that branch.
                byte b12 = (byte)(data[3] >> 1 & 255);
                data[3] <<= 7;
                data[3] = (byte)((data[3] | b12) & 255);
                data[4] ^= (byte)103;
                byte b9 = (byte)(data[1] >> 2 & 1);
                byte b10 = (byte)(data[1] >> 6 & 1);
                if (b9 > 0)
                    data[1] |= 1 << 6;
                else
                    data[1] &= unchecked((byte)~(1 << 6));
                if (b10 > 0)
                    data[1] |= 1 << 2;
                else
                    data[1] &= unchecked((byte)~(1 << 2));
                byte b17 = data[2];
                data[2] = data[7];
                data[7] = b17;
                byte b18 = data[5];
                data[5] = data[4];
                data[4] = b18;
                // Rotate left by 6 undoes the rotate left by 2. It must run after swapping 4 and 5
                // back and before swapping 5 and 6, so it acts on the same byte Twist rotated.
                byte b5 = (byte)(data[6] >> 2 & 255);
                data[6] <<= 6;
                data[6] = (byte)((data[6] | b5) & 255);
                byte b52 = data[5];
                data[5] = data[6];
                data[6] = b52;
                return;
            }
            if (length < 32)
            {
                // The two XORs and the swap touch distinct bytes. They are kept in reverse order
                // to match Twist.
                data[15] ^= (byte)33;
                data[9] ^= (byte)74;
                byte b6 = data[4];
                data[4] = data[1];
                data[1] = b6;
                byte b61 = (byte)(data[7] >> 4 & 255);
                data[7] <<= 4;
                data[7] = (byte)((data[7] | b61) & 255);
                return;
            }
            // Rotate left by 5 undoes Twist's final rotate left by 3 on data[18].
            byte b7c = (byte)(data[18] >> 3 & 255);
            data[18] <<= 5;
            data[18] = (byte)((data[18] | b7c) & 255);
            byte b8c = data[5];
            data[5] = data[2];
            data[2] = b8c;
            // Undoes the rotate left by 3 on data[10] before the 2↔7 bit swap below, which mirrors
            // the order Twist used.
            byte b13c = (byte)(data[10] >> 3 & 255);
            data[10] <<= 5;
            data[10] = (byte)((data[10] | b13c) & 255);
            byte b14c = (byte)(data[16] >> 2 & 255);
            data[16] <<= 6;
            data[16] = (byte)((data[16] | b14c) & 255);
            byte b15c = (byte)(data[31] >> 3 & 1);
            byte b16c = (byte)(data[31] >> 2 & 1);
            if (b15c > 0)
                data[31] |= 1 << 2;
            else
                data[31] &= unchecked((byte)~(1 << 2));
            if (b16c > 0)
                data[31] |= 1 << 3;
            else
                data[31] &= unchecked((byte)~(1 << 3));
            byte b17c = (byte)(data[26] >> 3 & 1);
            byte b19 = (byte)(data[26] >> 5 & 1);
            if (b17c > 0)
                data[26] |= 1 << 5;
            else
                data[26] &= unchecked((byte)~(1 << 5));
            if (b19 > 0)
                data[26] |= 1 << 3;
            else
                data[26] &= unchecked((byte)~(1 << 3));
            byte b18c = (byte)(data[15] >> 6 & 1);
            byte b110 = (byte)(data[15] >> 5 & 1);
            if (b18c > 0)
                data[15] |= 1 << 5;
            else
                data[15] &= unchecked((byte)~(1 << 5));
            if (b110 > 0)
                data[15] |= 1 << 6;
            else
                data[15] &= unchecked((byte)~(1 << 6));
            byte b19b = data[30];
            data[30] = data[13];
            data[13] = b19b;
            // Rotate left by 7 undoes Twist's rotate left by 1 on data[7].
            byte b20 = (byte)(data[7] >> 1 & 255);
            data[7] <<= 7;
            data[7] = (byte)((data[7] | b20) & 255);
            data[8] ^= (byte)34;
            byte b32c = (byte)(data[10] >> 7 & 1);
            byte b13b = (byte)(data[10] >> 2 & 1);
            if (b32c > 0)
                data[10] |= 1 << 2;
            else
                data[10] &= unchecked((byte)~(1 << 2));
            if (b13b > 0)
                data[10] |= 1 << 7;
            else
                data[10] &= unchecked((byte)~(1 << 7));
        }

    }
}
