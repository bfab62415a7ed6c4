/*
 * Two PacketTwister subclasses scramble the leading bytes of a buffer in place, in a way that can
 * be reversed. Twist applies a fixed sequence of byte XORs, bit swaps, byte swaps and left
 * rotations. Correct undoes it by running the inverse of each step in reverse order. Each class
 * picks one of four sequences by effective length, which is the smaller of the array size and the
 * length argument. The buckets are 4–7, 8–15, 16–31 and 32 or more bytes, and shorter inputs are
 * left untouched. The private static helpers do the per-byte work and keep no state.
 */
using System;
using System.Linq;
namespace DorbeRia
{
    /// <summary>
    /// Within each length bucket, Twist and Correct must mirror each other exactly. Changing a step
    /// in one without changing its inverse in the other breaks the round trip.
    /// </summary>
    public class PacketTwister_95800354_097 : PacketTwister
    {
        public PacketTwister_95800354_097() { }
        public override void Twist(byte[] data, int length)
        {
            // Clamping makes a length larger than the array fall back to data.Length, and a
            // negative length falls into the early return below.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            // This bucket touches only indices 1 to 3, so a 4-byte buffer is enough. XORs and bit
            // swaps on the same byte don't commute, so Correct has to undo them in the reverse
            // order.
            if (length < 8)
            {
                data[2] ^= 34;
                SwapBits(data, 3, 2, 6);
                SwapBits(data, 2, 5, 4);
                SwapBits(data, 2, 3, 4);
                SwapBits(data, 2, 7, 2);
                SwapBits(data, 2, 6, 1);
                SwapBytes(data, 1, 3);
                data[2] ^= 123;
                SwapBits(data, 1, 7, 6);
                data[1] ^= 54;
                return;
            }
            // Indices used here (0, 2, 4, 5) all stay below 8, the bucket's lower bound.
            if (length < 16)
            {
                data[4] ^= 170;
                SwapBits(data, 0, 3, 7);
                SwapBytes(data, 2, 0);
                RotateLeft(data, 5, 4);
                return;
            }
            // The largest index touched is 15, which fits any length from 16 to 31.
            if (length < 32)
            {
                data[1] ^= 169;
                RotateLeft(data, 8, 2);
                data[3] ^= 19;
                RotateLeft(data, 9, 5);
                SwapBits(data, 15, 7, 2);
                data[11] ^= 238;
                RotateLeft(data, 11, 5);
                data[6] ^= 204;
                return;
            }
            // For 32 or more bytes, only indices up to 31 change, and every later byte passes
            // through as is.
            RotateLeft(data, 6, 2);
            RotateLeft(data, 7, 1);
            SwapBits(data, 23, 1, 6);
            RotateLeft(data, 31, 3);
            SwapBytes(data, 16, 6);
            RotateLeft(data, 26, 3);
            RotateLeft(data, 8, 5);
            RotateLeft(data, 2, 5);
            data[2] ^= 166;
            RotateLeft(data, 6, 1);
            SwapBits(data, 30, 6, 2);
            SwapBits(data, 16, 7, 3);
            SwapBits(data, 15, 2, 2);
        }
        public override void Correct(byte[] data, int length)
        {
            // Clamping matches Twist, so both methods choose the same bucket for the same buffer.
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            // XORs and swaps undo themselves, so they reappear unchanged here, only in reverse
            // order.
            if (length < 8)
            {
                data[1] ^= 54;
                SwapBits(data, 1, 7, 6);
                data[2] ^= 123;
                SwapBytes(data, 1, 3);
                SwapBits(data, 2, 6, 1);
                SwapBits(data, 2, 7, 2);
                SwapBits(data, 2, 3, 4);
                SwapBits(data, 2, 5, 4);
                SwapBits(data, 3, 2, 6);
                data[2] ^= 34;
                return;
            }
            if (length < 16)
            {
                // A rotation by 4 is its own inverse, because 4 + 4 = 8.
                RotateLeft(data, 5, 4);
                SwapBytes(data, 2, 0);
                SwapBits(data, 0, 3, 7);
                data[4] ^= 170;
                return;
            }
            if (length < 32)
            {
                data[6] ^= 204;
                // Rotating left by 3 undoes Twist's rotation of byte 11 by 5. For example, 1
                // becomes 32 after the rotation by 5, and 32 becomes 1 again after the rotation by
                // 3.
                RotateLeft(data, 11, 3);
                data[11] ^= 238;
                SwapBits(data, 15, 7, 2);
                RotateLeft(data, 9, 3);
                data[3] ^= 19;
                RotateLeft(data, 8, 6);
                data[1] ^= 169;
                return;
            }
            SwapBits(data, 15, 2, 2);
            SwapBits(data, 16, 7, 3);
            SwapBits(data, 30, 6, 2);
            // A rotation by 7 undoes Twist's rotation of byte 6 by 1. Byte 6 was rotated twice in
            // Twist, and this one is undone first because it was applied last.
            RotateLeft(data, 6, 7);
            data[2] ^= 166;
            RotateLeft(data, 2, 3);
            RotateLeft(data, 8, 3);
            RotateLeft(data, 26, 5);
            SwapBytes(data, 16, 6);
            RotateLeft(data, 31, 5);
            SwapBits(data, 23, 1, 6);
            RotateLeft(data, 7, 7);
            RotateLeft(data, 6, 6);
        }
        /// <summary>
        /// Both bits are read before either is written, so the first write cannot corrupt the
        /// second bit. For example, 8 (bit 3 set) with first 3 and second 4 becomes 16. Equal bit
        /// positions leave the byte unchanged.
        /// </summary>
        private static void SwapBits(byte[] data, int index, int first, int second)
        {
            int firstBit = data[index] >> first & 1;
            int secondBit = data[index] >> second & 1;
            SetBit(data, index, second, firstBit);
            SetBit(data, index, first, secondBit);
        }
        /// <summary>
        /// Any positive value sets the bit, and zero or a negative value clears it. The callers
        /// pass only the 0 or 1 extracted by SwapBits.
        /// </summary>
        private static void SetBit(byte[] data, int index, int bit, int value)
        {
            if (value > 0)
            {
                data[index] |= (byte)(1 << bit);
            }
            else
            {
                data[index] &= (byte)~(1 << bit);
            }
        }
        /// <summary>
        /// The byte is widened to int, so the left shift keeps the bits pushed past bit 7. The
        /// right shift by 8 - shift brings those bits back in at the bottom, and the 0xff mask
        /// drops the high copy. All callers use shifts from 1 to 7.
        /// </summary>
        private static void RotateLeft(byte[] data, int index, int shift)
        {
            data[index] = (byte)((data[index] << shift | data[index] >> (8 - shift)) & 0xff);
        }
        /// <summary>
        /// When first equals second, the byte is unchanged.
        /// </summary>
        private static void SwapBytes(byte[] data, int first, int second)
        {
            byte temp = data[first];
            data[first] = data[second];
            data[second] = temp;
        }
    }
    /// <summary>
    /// This class uses the same scheme and helpers as the 097 class, with different step sequences.
    /// Its 32-plus bucket changes only bytes 5, 11, 19 and 27.
    /// </summary>
    public class PacketTwister_95800354_098 : PacketTwister
    {
        public PacketTwister_95800354_098() { }
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            // This bucket touches indices 0 to 3. Steps with equal indices, such as
            // SwapBytes(data, 3, 3) and SwapBits(data, 1, 2, 2), leave the data unchanged.
            if (length < 8)
            {
                RotateLeft(data, 1, 7);
                RotateLeft(data, 3, 5);
                SwapBytes(data, 3, 3);
                SwapBytes(data, 2, 0);
                RotateLeft(data, 0, 2);
                SwapBits(data, 1, 2, 2);
                RotateLeft(data, 3, 6);
                SwapBytes(data, 2, 3);
                data[2] ^= 17;
                SwapBytes(data, 2, 0);
                SwapBits(data, 2, 3, 4);
                data[2] ^= 216;
                SwapBytes(data, 3, 3);
                return;
            }
            if (length < 16)
            {
                // Every index in this bucket stays below 8.
                SwapBits(data, 5, 2, 2);
                data[1] ^= 193;
                SwapBytes(data, 6, 5);
                SwapBits(data, 1, 3, 6);
                SwapBytes(data, 5, 5);
                SwapBytes(data, 1, 5);
                SwapBits(data, 6, 5, 1);
                SwapBytes(data, 6, 2);
                SwapBytes(data, 0, 0);
                RotateLeft(data, 3, 6);
                SwapBits(data, 1, 4, 6);
                SwapBits(data, 1, 1, 3);
                return;
            }
            if (length < 32)
            {
                // This bucket touches indices 1, 4, 8 and 12 to 15.
                SwapBytes(data, 13, 13);
                data[15] ^= 7;
                SwapBytes(data, 15, 12);
                data[8] ^= 35;
                SwapBytes(data, 8, 1);
                SwapBits(data, 14, 1, 3);
                data[14] ^= 171;
                RotateLeft(data, 4, 3);
                return;
            }
            // These three steps touch different bytes, so they would give the same result in any
            // order.
            RotateLeft(data, 5, 4);
            data[11] ^= 94;
            SwapBytes(data, 19, 27);
        }
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                SwapBytes(data, 3, 3);
                data[2] ^= 216;
                SwapBits(data, 2, 3, 4);
                SwapBytes(data, 2, 0);
                data[2] ^= 17;
                SwapBytes(data, 2, 3);
                // A rotation by 2 undoes Twist's rotation of byte 3 by 6. The later rotations by 3
                // and 1 undo Twist's first rotations of bytes 3 and 1.
                RotateLeft(data, 3, 2);
                SwapBits(data, 1, 2, 2);
                RotateLeft(data, 0, 6);
                SwapBytes(data, 2, 0);
                SwapBytes(data, 3, 3);
                RotateLeft(data, 3, 3);
                RotateLeft(data, 1, 1);
                return;
            }
            if (length < 16)
            {
                // A rotation by 2 below undoes Twist's rotation of byte 3 by 6.
                SwapBits(data, 1, 1, 3);
                SwapBits(data, 1, 4, 6);
                RotateLeft(data, 3, 2);
                SwapBytes(data, 0, 0);
                SwapBytes(data, 6, 2);
                SwapBits(data, 6, 5, 1);
                SwapBytes(data, 1, 5);
                SwapBytes(data, 5, 5);
                SwapBits(data, 1, 3, 6);
                SwapBytes(data, 6, 5);
                data[1] ^= 193;
                SwapBits(data, 5, 2, 2);
                return;
            }
            if (length < 32)
            {
                // A rotation by 5 undoes Twist's rotation of byte 4 by 3.
                RotateLeft(data, 4, 5);
                data[14] ^= 171;
                SwapBits(data, 14, 1, 3);
                SwapBytes(data, 8, 1);
                data[8] ^= 35;
                SwapBytes(data, 15, 12);
                data[15] ^= 7;
                SwapBytes(data, 13, 13);
                return;
            }
            // Correct reverses the order here as well, even though these steps are independent.
            SwapBytes(data, 19, 27);
            data[11] ^= 94;
            RotateLeft(data, 5, 4);
        }
        /// <summary>
        /// Each class keeps its own private copy of these helpers, and the code matches the 097
        /// class. Both bits are read before either is set.
        /// </summary>
        private static void SwapBits(byte[] data, int index, int first, int second)
        {
            int firstBit = data[index] >> first & 1;
            int secondBit = data[index] >> second & 1;
            SetBit(data, index, second, firstBit);
            SetBit(data, index, first, secondBit);
        }
        /// <summary>
        /// Any positive value sets the bit, and zero or a negative value clears it.
        /// </summary>
        private static void SetBit(byte[] data, int index, int bit, int value)
        {
            if (value > 0)
            {
                data[index] |= (byte)(1 << bit);
            }
            else
            {
                data[index] &= (byte)~(1 << bit);
            }
        }
        /// <summary>
        /// The int widening keeps the overflowed bits, and the mask restores an 8-bit result.
        /// </summary>
        private static void RotateLeft(byte[] data, int index, int shift)
        {
            data[index] = (byte)((data[index] << shift | data[index] >> (8 - shift)) & 0xff);
        }
        /// <summary>
        /// When first equals second, the byte stays as it was.
        /// </summary>
        private static void SwapBytes(byte[] data, int first, int second)
        {
            byte temp = data[first];
            data[first] = data[second];
            data[second] = temp;
        }
    }
}
