/*
 * Scrambles and unscrambles the leading bytes of a byte buffer in place, with no keys or state.
 * Twist picks one of four fixed step sequences from the usable length, which is the smaller of the
 * array length and the length argument: 4–7, 8–15, 16–31, or 32 and up. Under 4 it does nothing.
 * Each step is a byte swap, an XOR with a constant, a rotation of one byte, or an exchange of two
 * bits inside one byte, and every step can be undone. Correct runs the same branch's steps in
 * reverse order, with each rotation turned the other way, so Correct after Twist with the same
 * length gives back the original bytes.
 */
using System;
using System.Linq;

namespace DorbeRia
{
    /// <summary>
    /// Declares no fields of its own, so calls on one instance affect each other only through the
    /// buffers passed in.
    /// </summary>
    public class PacketTwister_95800354_121 : PacketTwister
    {
        public PacketTwister_95800354_121()
        {
        }
        /// <summary>
        /// Changes data in place and returns nothing. The branch, and so the set of touched
        /// positions, depends only on the clamped length: a 40-byte buffer passed with length 10
        /// takes the 8–15 branch, and only positions within 0 to 7 can change.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to data.Length keeps every index used below inside the array even when
            // length overstates it. A negative length, or one under 4, returns without touching
            // data. A null data throws NullReferenceException when its Length is read.
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;
            length = Math.Min(data.Length, length);
            // Four to seven usable bytes: only positions 0 to 3 are read or written, and the check
            // above guarantees they exist.
            if (length < 8)
            {
                // Rotates data[2] right by 2, moving the low two bits to the top: 0x81 gives 0x20
                // | 0x40 = 0x60. Correct ends with the matching left rotation.
                byte aa =
                    (byte)((data[2] >> 2) & 0xff);
                data[2] = (byte)((data[2] << 6) & 0xff);
                data[2] = (byte)((data[2] | aa) & 0xff);
                byte ab = data[0];
                data[0] = data[2];
                data[2] = ab;
                // Exchanges bits 6 and 7 of data[2]. Both bits are read before either is written,
                // because writing bit 7 first would change what is read afterwards. Example: 0x40
                // becomes 0x80.
                byte ac = (byte)((data[2] >> 6) & 0x01);
                byte ad = (byte)((data[2] >> 7) & 0x01);
                if (ac > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    // The unchecked cast of the inverted int mask gives the 8-bit clear mask for this
                    // bit.
                    data[2] &= unchecked((byte)~0x80);
                }
                if (ad > 0)
                {
                    data[2] |= 0x40;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x40);
                }
                byte ae = data[2];
                data[2] = data[1];
                data[1] = ae;
                byte af = data[2];
                data[2] = data[0];
                data[0] = af;
                // XOR with 0x0d is undone by the same XOR, so Correct repeats it unchanged.
                data[3] = (byte)(data[3] ^ 0x0d);
                byte ag = data[2];
                data[2] = data[0];
                data[0] = ag;
                // Rotates data[0] left by 3: 0x21 gives 0x08 | 0x01 = 0x09. Correct turns it back
                // with a left rotation by 5.
                byte ah =
                    (byte)((data[0] >> 5) & 0xff);
                data[0] = (byte)((data[0] << 3) & 0xff);
                data[0] = (byte)((data[0] | ah) & 0xff);
                // Exchanges bits 1 and 2 of data[3]. This is the last step, so it is the first one
                // Correct undoes.
                byte ai = (byte)((data[3] >> 1) & 0x01);
                byte aj = (byte)((data[3] >> 2) & 0x01);
                if (ai > 0)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x04);
                }
                if (aj > 0)
                {
                    data[3] |= 0x02;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x02);
                }
                // Returning here keeps the larger-length branches, which index up to position 31,
                // from running on a short buffer.
                return;
            }
            // Eight to fifteen usable bytes: positions up to 7 are touched.
            if (length < 16)
            {
                byte ak = data[0];
                data[0] = data[4];
                data[4] = ak;
                byte al = data[2];
                data[2] = data[5];
                data[5] = al;
                // Exchanges bits 4 and 1 of data[2], which after the swap above holds the byte
                // that came from data[5].
                byte am = (byte)((data[2] >> 4) & 0x01);
                byte an = (byte)((data[2] >> 1) & 0x01);
                if (am > 0)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x02);
                }
                if (an > 0)
                {
                    data[2] |= 0x10;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x10);
                }
                byte ao = (byte)((data[7] >> 1) & 0x01);
                byte ap = (byte)((data[7] >> 1) & 0x01);
                if (ao > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                if (ap > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                // Exchanges bits 4 and 7 of data[7], so 0x10 becomes 0x80.
                byte aq = (byte)((data[7] >> 4) & 0x01);
                byte ar = (byte)((data[7] >> 7) & 0x01);
                if (aq > 0)
                {
                    data[7] |= 0x80;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x80);
                }
                if (ar > 0)
                {
                    data[7] |= 0x10;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x10);
                }
                // XOR with 0x81 flips bits 7 and 0 of data[1], so 0x00 becomes 0x81.
                data[1] = (byte)(data[1] ^ 0x81);
                // Exchanges bits 1 and 4 of data[4], which now holds the original data[0].
                byte at = (byte)((data[4] >> 1) & 0x01);
                byte au = (byte)((data[4] >> 4) & 0x01);
                if (at > 0)
                {
                    data[4] |= 0x10;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x10);
                }
                if (au > 0)
                {
                    data[4] |= 0x02;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x02);
                }
                return;
            }
            // Sixteen to thirty-one usable bytes: positions up to 14 are touched.
            if (length < 32)
            {
                // Rotating by 4 swaps the two halves of data[14], so 0xA5 becomes 0x5A. The same
                // rotation in Correct undoes it.
                byte av =
                    (byte)((data[14] >> 4) & 0xff);
                data[14] = (byte)((data[14] << 4) & 0xff);
                data[14] = (byte)((data[14] | av) & 0xff);
                // The swap moves that byte to data[1] and the old data[1] to data[14].
                byte aw = data[14];
                data[14] = data[1];
                data[1] = aw;
                data[0] = (byte)(data[0] ^ 0xee);
                byte ax = data[4];
                data[4] = data[4];
                data[4] = ax;
                // Exchanges bits 5 and 6 of data[10].
                byte ay = (byte)((data[10] >> 5) & 0x01);
                byte az = (byte)((data[10] >> 6) & 0x01);
                if (ay > 0)
                {
                    data[10] |= 0x40;
                }
                else
                {
                    data[10] &= unchecked((byte)~0x40);
                }
                if (az > 0)
                {
                    data[10] |= 0x20;
                }
                else
                {
                    data[10] &= unchecked((byte)~0x20);
                }
                return;
            }
            // Thirty-two or more usable bytes: only fixed positions between 2 and 31 change, and
            // anything from position 32 on stays as it was.
            byte ba = data[28];
            data[28] = data[31];
            data[31] = ba;
            // data[27] is XORed with 0xe0 here and with 0xad below, and no step between touches
            // it, so its net change is XOR 0x4d.
            data[27] = (byte)(data[27] ^ 0xe0);
            byte bb =
                (byte)((data[7] >> 6) & 0xff);
            // Rotates data[7] left by 2: 0xC1 gives 0x04 | 0x03 = 0x07.
            data[7] = (byte)((data[7] << 2) & 0xff);
            data[7] = (byte)((data[7] | bb) & 0xff);
            data[27] = (byte)(data[27] ^ 0xad);
            // data[5] gets the same left rotation by 2, while data[8] next gets a right rotation
            // by 2. Correct must turn each one the opposite way.
            byte bc =
                (byte)((data[5] >> 6) & 0xff);
            data[5] = (byte)((data[5] << 2) & 0xff);
            data[5] = (byte)((data[5] | bc) & 0xff);
            byte bd =
                (byte)((data[8] >> 2) & 0xff);
            data[8] = (byte)((data[8] << 6) & 0xff);
            data[8] = (byte)((data[8] | bd) & 0xff);
            data[30] = (byte)(data[30] ^ 0x57);
            // Exchanges bits 4 and 2 of data[16].
            byte be = (byte)((data[16] >> 4) & 0x01);
            byte bf = (byte)((data[16] >> 2) & 0x01);
            if (be > 0)
            {
                data[16] |= 0x04;
            }
            else
            {
                data[16] &= unchecked((byte)~0x04);
            }
            if (bf > 0)
            {
                data[16] |= 0x10;
            }
            else
            {
                data[16] &= unchecked((byte)~0x10);
            }
            // Rotates data[4] and then data[2] right by 2. Correct starts by rotating these two
            // left by 2.
            byte bg =
                (byte)((data[4] >> 2) & 0xff);
            data[4] = (byte)((data[4] << 6) & 0xff);
            data[4] = (byte)((data[4] | bg) & 0xff);
            byte bh =
                (byte)((data[2] >> 2) & 0xff);
            data[2] = (byte)((data[2] << 6) & 0xff);
            data[2] = (byte)((data[2] | bh) & 0xff);
            return;
        }
        /// <summary>
        /// Reverses Twist for a buffer twisted with the same length; a different length can select
        /// a different branch and leave the bytes scrambled. Each branch runs its Twist
        /// counterpart's steps last to first. XORs, swaps and bit exchanges repeat as they are, and
        /// a rotation by n is undone by a rotation the other way by n.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            // Uses the same clamp and thresholds as Twist, so both methods pick matching branches
            // for the same input.
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;
            if (length < 8)
            {
                // Undoes the final Twist step first; the exchange of bits 1 and 2 of data[3] is
                // its own inverse.
                byte bi = (byte)((data[3] >> 1) & 0x01);
                byte bj = (byte)((data[3] >> 2) & 0x01);
                if (bi > 0)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x04);
                }
                if (bj > 0)
                {
                    data[3] |= 0x02;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x02);
                }
                // Rotating left by 5 equals rotating right by 3, which undoes Twist's left
                // rotation by 3: 0x09 gives 0x20 | 0x01 = 0x21.
                byte bk =
                    (byte)((data[0] >> 3) & 0xff);
                data[0] = (byte)((data[0] << 5) & 0xff);
                data[0] = (byte)((data[0] | bk) & 0xff);
                byte bl = data[2];
                data[2] = data[0];
                data[0] = bl;
                data[3] = (byte)(data[3] ^ 0x0d);
                byte bm = data[2];
                data[2] = data[0];
                data[0] = bm;
                byte bn = data[2];
                data[2] = data[1];
                data[1] = bn;
                byte bo = (byte)((data[2] >> 6) & 0x01);
                byte bp = (byte)((data[2] >> 7) & 0x01);
                if (bo > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x80);
                }
                if (bp > 0)
                {
                    data[2] |= 0x40;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x40);
                }
                // This swap of data[0] and data[2] undoes the first Twist swap, bringing the
                // rotated byte back to data[2].
                byte bq = data[0];
                data[0] = data[2];
                data[2] = bq;
                // Rotates data[2] left by 2, undoing Twist's opening right rotation: 0x60 gives
                // 0x80 | 0x01 = 0x81.
                byte br =
                    (byte)((data[2] >> 6) & 0xff);
                data[2] = (byte)((data[2] << 2) & 0xff);
                data[2] = (byte)((data[2] | br) & 0xff);
                return;
            }
            if (length < 16)
            {
                // Starts from the last Twist step of this branch: bits 1 and 4 of data[4], then
                // the 0x81 XOR on data[1].
                byte bs = (byte)((data[4] >> 1) & 0x01);
                byte bt = (byte)((data[4] >> 4) & 0x01);
                if (bs > 0)
                {
                    data[4] |= 0x10;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x10);
                }
                if (bt > 0)
                {
                    data[4] |= 0x02;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x02);
                }
                data[1] = (byte)(data[1] ^ 0x81);
                byte bu = (byte)((data[7] >> 4) & 0x01);
                byte bv = (byte)((data[7] >> 7) & 0x01);
                if (bu > 0)
                {
                    data[7] |= 0x80;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x80);
                }
                if (bv > 0)
                {
                    data[7] |= 0x10;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x10);
                }
                byte bw = (byte)((data[7] >> 1) & 0x01);
                byte bx = (byte)((data[7] >> 1) & 0x01);
                if (bw > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                if (bx > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                // Bits 4 and 1 of data[2] are exchanged while it still holds the byte moved in
                // from data[5], before the swaps below put both bytes back.
                byte by = (byte)((data[2] >> 4) & 0x01);
                byte bz = (byte)((data[2] >> 1) & 0x01);
                if (by > 0)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x02);
                }
                if (bz > 0)
                {
                    data[2] |= 0x10;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x10);
                }
                // These two swaps restore data[2] with data[5] and data[0] with data[4]. They come
                // last because Twist did them first.
                byte ca = data[2];
                data[2] = data[5];
                data[5] = ca;
                byte cb = data[0];
                data[0] = data[4];
                data[4] = cb;
                return;
            }
            if (length < 32)
            {
                // Undoes bits 5 and 6 of data[10] first, then the XOR with 0xee on data[0].
                byte cc = (byte)((data[10] >> 5) & 0x01);
                byte cd = (byte)((data[10] >> 6) & 0x01);
                if (cc > 0)
                {
                    data[10] |= 0x40;
                }
                else
                {
                    data[10] &= unchecked((byte)~0x40);
                }
                if (cd > 0)
                {
                    data[10] |= 0x20;
                }
                else
                {
                    data[10] &= unchecked((byte)~0x20);
                }
                byte ce = data[4];
                data[4] = data[4];
                data[4] = ce;
                data[0] = (byte)(data[0] ^ 0xee);
                // Swapping data[14] and data[1] back must come before the half-swap, because the
                // rotated byte sits in data[1] until then.
                byte cf = data[14];
                data[14] = data[1];
                data[1] = cf;
                byte cg =
                    (byte)((data[14] >> 4) & 0xff);
                data[14] = (byte)((data[14] << 4) & 0xff);
                data[14] = (byte)((data[14] | cg) & 0xff);
                return;
            }
            // Thirty-two or more: Twist's last step was a right rotation of data[2] by 2, so this
            // branch opens with left rotations by 2 of data[2] and then data[4].
            byte ch =
                (byte)((data[2] >> 6) & 0xff);
            data[2] = (byte)((data[2] << 2) & 0xff);
            data[2] = (byte)((data[2] | ch) & 0xff);
            byte ci =
                (byte)((data[4] >> 6) & 0xff);
            data[4] = (byte)((data[4] << 2) & 0xff);
            data[4] = (byte)((data[4] | ci) & 0xff);
            byte cj = (byte)((data[16] >> 4) & 0x01);
            byte ck = (byte)((data[16] >> 2) & 0x01);
            if (cj > 0)
            {
                data[16] |= 0x04;
            }
            else
            {
                data[16] &= unchecked((byte)~0x04);
            }
            if (ck > 0)
            {
                data[16] |= 0x10;
            }
            else
            {
                data[16] &= unchecked((byte)~0x10);
            }
            data[30] = (byte)(data[30] ^ 0x57);
            byte cl =
                (byte)((data[8] >> 6) & 0xff);
            data[8] = (byte)((data[8] << 2) & 0xff);
            data[8] = (byte)((data[8] | cl) & 0xff);
            // data[5] was rotated left by 2 in Twist, so here it goes right by 2; data[7] below is
            // handled the same way.
            byte cm =
                (byte)((data[5] >> 2) & 0xff);
            data[5] = (byte)((data[5] << 6) & 0xff);
            data[5] = (byte)((data[5] | cm) & 0xff);
            // The two XORs on data[27] commute, so together they are XOR 0x4d again and cancel
            // Twist's net change.
            data[27] = (byte)(data[27] ^ 0xad);
            byte cn =
                (byte)((data[7] >> 2) & 0xff);
            data[7] = (byte)((data[7] << 6) & 0xff);
            data[7] = (byte)((data[7] | cn) & 0xff);
            data[27] = (byte)(data[27] ^ 0xe0);
            // The swap of data[28] and data[31] was Twist's first step, so it is the last one
            // undone here.
            byte co = data[28];
            data[28] = data[31];
            data[31] = co;
        }
    }
}
