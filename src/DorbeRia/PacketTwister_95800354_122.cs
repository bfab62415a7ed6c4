/*
 * Scrambles and unscrambles the leading bytes of a byte buffer in place, using only fixed
 * constants and positions. Twist clamps the length to the array size and returns at once for fewer
 * than 4 bytes. Otherwise it runs one of four step lists, chosen by whether the length is under 8,
 * under 16, under 32, or larger. The steps are byte swaps, XORs with constants, single-byte
 * rotations and exchanges of two bits within a byte, and each is reversible on its own. Correct
 * walks the chosen list backwards with every rotation reversed, so it restores a buffer twisted
 * with the same length.
 */
using System;
using System.Linq;

namespace DorbeRia
{
    /// <summary>
    /// Keeps no instance state; all behaviour lives in the two overrides.
    /// </summary>
    public class PacketTwister_95800354_122 : PacketTwister
    {
        public PacketTwister_95800354_122()
        {
        }
        /// <summary>
        /// Works in place on data, and which positions change is fixed by the clamped length alone.
        /// For example, a 20-byte array passed with length 100 is treated as 20 bytes and takes the
        /// 16–31 branch.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // The clamp keeps every later index inside data. Lengths below 4, including negatives,
            // leave the buffer untouched.
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;
            length = Math.Min(data.Length, length);
            // Four to seven usable bytes: only positions 0 to 3 are used.
            if (length < 8)
            {
                // Exchanges bits 1 and 4 of data[0]. Both are read before either is written, so
                // 0x02 becomes 0x10.
                byte cp = (byte)((data[0] >> 1) & 0x01);
                byte cq = (byte)((data[0] >> 4) & 0x01);
                if (cp > 0)
                {
                    data[0] |= 0x10;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x10);
                }
                if (cq > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x02);
                }
                // Exchanges bits 2 and 5 of data[2].
                byte cr = (byte)((data[2] >> 2) & 0x01);
                byte cs = (byte)((data[2] >> 5) & 0x01);
                if (cr > 0)
                {
                    data[2] |= 0x20;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x20);
                }
                if (cs > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x04);
                }
                // Rotates data[0] right by 1: 0x03 gives 0x80 | 0x01 = 0x81. Correct rotates it
                // back left by 1 after moving it home from data[3].
                byte ct =
                    (byte)((data[0] >> 1) & 0xff);
                data[0] = (byte)((data[0] << 7) & 0xff);
                data[0] = (byte)((data[0] | ct) & 0xff);
                // The swap sends the rotated byte to data[3] and the old data[3] to data[0].
                byte cu = data[3];
                data[3] = data[0];
                data[0] = cu;
                byte cv = data[3];
                data[3] = data[3];
                data[3] = cv;
                // data[1] is rotated left by 2 here and again further down, and no step between
                // touches it. The net effect is a rotation by 4 that exchanges its halves, so 0x12
                // becomes 0x21.
                byte cw =
                    (byte)((data[1] >> 6) & 0xff);
                data[1] = (byte)((data[1] << 2) & 0xff);
                data[1] = (byte)((data[1] | cw) & 0xff);
                // The two XORs combine to XOR 0x90 on data[2]. Correct applies the same two
                // constants in reverse order.
                data[2] = (byte)(data[2] ^ 0x9a);
                data[2] = (byte)(data[2] ^ 0x0a);
                // Exchanges bits 6 and 3 of data[3], which holds the rotated original data[0].
                byte cx = (byte)((data[3] >> 6) & 0x01);
                byte cy = (byte)((data[3] >> 3) & 0x01);
                if (cx > 0)
                {
                    data[3] |= 0x08;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x08);
                }
                if (cy > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                // This swap moves the XORed byte into data[3] and the bit-exchanged one into
                // data[2].
                byte cz = data[2];
                data[2] = data[3];
                data[3] = cz;
                byte da =
                    (byte)((data[1] >> 6) & 0xff);
                data[1] = (byte)((data[1] << 2) & 0xff);
                data[1] = (byte)((data[1] | da) & 0xff);
                byte db = (byte)((data[3] >> 6) & 0x01);
                byte dc = (byte)((data[3] >> 6) & 0x01);
                if (db > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                if (dc > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                // Exchanges bits 1 and 2 of data[0], which holds the original data[3]. As the last
                // step, it is the first one undone in Correct.
                byte dd = (byte)((data[0] >> 1) & 0x01);
                byte de = (byte)((data[0] >> 2) & 0x01);
                if (dd > 0)
                {
                    data[0] |= 0x04;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x04);
                }
                if (de > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x02);
                }
                return;
            }
            // Eight to fifteen usable bytes: positions 1 and 4 to 7 are changed.
            if (length < 16)
            {
                // Rotates data[6] right by 2, so 0x03 becomes 0xC0.
                byte df =
                    (byte)((data[6] >> 2) & 0xff);
                data[6] = (byte)((data[6] << 6) & 0xff);
                data[6] = (byte)((data[6] | df) & 0xff);
                // XOR 0xc1 flips bits 7, 6 and 0 of data[4] before it is moved.
                data[4] = (byte)(data[4] ^ 0xc1);
                // Exchanges bits 5 and 2 of data[5].
                byte dg = (byte)((data[5] >> 5) & 0x01);
                byte dh = (byte)((data[5] >> 2) & 0x01);
                if (dg > 0)
                {
                    data[5] |= 0x04;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x04);
                }
                if (dh > 0)
                {
                    data[5] |= 0x20;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x20);
                }
                // Swapping data[7] with data[1], then data[4] with data[1], rotates three bytes.
                // The old data[1] ends in data[7], the old data[7] in data[4], and the XORed old
                // data[4] in data[1]. The swaps do not commute, so Correct undoes the second one
                // before the first.
                byte di = data[7];
                data[7] = data[1];
                data[1] = di;
                byte dj = data[4];
                data[4] = data[1];
                data[1] = dj;
                // Exchanges bits 2 and 6 of data[4], which now holds the original data[7].
                byte dk = (byte)((data[4] >> 2) & 0x01);
                byte dl = (byte)((data[4] >> 6) & 0x01);
                if (dk > 0)
                {
                    data[4] |= 0x40;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x40);
                }
                if (dl > 0)
                {
                    data[4] |= 0x04;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x04);
                }
                // Exchanges bits 6 and 2 of data[5], after the earlier exchange of its bits 5 and
                // 2. The two exchanges share bit 2, so their order matters and Correct reverses
                // it.
                byte dm = (byte)((data[5] >> 6) & 0x01);
                byte dn = (byte)((data[5] >> 2) & 0x01);
                if (dm > 0)
                {
                    data[5] |= 0x04;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x04);
                }
                if (dn > 0)
                {
                    data[5] |= 0x40;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x40);
                }
                byte @do =
                    (byte)((data[6] >> 6) & 0xff);
                data[6] = (byte)((data[6] << 2) & 0xff);
                data[6] = (byte)((data[6] | @do) & 0xff);
                // data[5] is rotated right by 2 and then, after a swap that does not touch it,
                // left by 3, giving a net left rotation by 1. For example, 0x81 goes to 0x60 and
                // then to 0x03.
                byte dp =
                    (byte)((data[5] >> 2) & 0xff);
                data[5] = (byte)((data[5] << 6) & 0xff);
                data[5] = (byte)((data[5] | dp) & 0xff);
                // Swaps data[4] and data[6], so the bit-exchanged former data[7] ends in data[6].
                byte dq = data[4];
                data[4] = data[6];
                data[6] = dq;
                byte dr =
                    (byte)((data[5] >> 5) & 0xff);
                data[5] = (byte)((data[5] << 3) & 0xff);
                data[5] = (byte)((data[5] | dr) & 0xff);
                // data[7], which holds the original data[1], is XORed with 0xed and then has bits
                // 3 and 1 exchanged.
                data[7] = (byte)(data[7] ^ 0xed);
                byte ds = (byte)((data[7] >> 3) & 0x01);
                byte dt = (byte)((data[7] >> 1) & 0x01);
                if (ds > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                if (dt > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x08);
                }
                return;
            }
            // Sixteen to thirty-one usable bytes: positions up to 14 are touched, all inside the
            // 16 the check guarantees.
            if (length < 32)
            {
                // Rotates data[11] right by 3, so 0x08 gives 0x01. The swap after it moves that
                // byte to data[4].
                byte du =
                    (byte)((data[11] >> 3) & 0xff);
                data[11] = (byte)((data[11] << 5) & 0xff);
                data[11] = (byte)((data[11] | du) & 0xff);
                byte dv = data[4];
                data[4] = data[11];
                data[11] = dv;
                // data[6] is XORed with 0xc9 and then moved to data[9] by the swap below.
                data[6] = (byte)(data[6] ^ 0xc9);
                // Exchanges bits 6 and 2 of data[8]. A second exchange of bits 1 and 3 follows
                // later, and since the two pairs share no bit they are independent.
                byte dw = (byte)((data[8] >> 6) & 0x01);
                byte dx = (byte)((data[8] >> 2) & 0x01);
                if (dw > 0)
                {
                    data[8] |= 0x04;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x04);
                }
                if (dx > 0)
                {
                    data[8] |= 0x40;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x40);
                }
                // Rotates data[2] left by 2, then the swap below sends it to data[13]. Correct
                // swaps it back before rotating right by 2.
                byte dy =
                    (byte)((data[2] >> 6) & 0xff);
                data[2] = (byte)((data[2] << 2) & 0xff);
                data[2] = (byte)((data[2] | dy) & 0xff);
                byte dz = data[9];
                data[9] = data[6];
                data[6] = dz;
                byte ea = data[2];
                data[2] = data[13];
                data[13] = ea;
                byte eb = (byte)((data[8] >> 1) & 0x01);
                byte ec = (byte)((data[8] >> 3) & 0x01);
                if (eb > 0)
                {
                    data[8] |= 0x08;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x08);
                }
                if (ec > 0)
                {
                    data[8] |= 0x02;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x02);
                }
                // XORs data[14] with 0xa4, then swaps data[1] and data[10]; these are the first
                // steps undone in Correct.
                data[14] = (byte)(data[14] ^ 0xa4);
                byte ed = data[1];
                data[1] = data[10];
                data[10] = ed;
                return;
            }
            // Thirty-two or more usable bytes: fixed positions from 2 to 30 change. Bits 4 and 3
            // of data[27] are exchanged here, and bits 4 and 5 below. Together these move old bit
            // 3 to bit 5, old bit 5 to bit 4, and old bit 4 to bit 3. Since the pairs share bit 4,
            // Correct undoes the second exchange first.
            byte ee = (byte)((data[27] >> 4) & 0x01);
            byte ef = (byte)((data[27] >> 3) & 0x01);
            if (ee > 0)
            {
                data[27] |= 0x08;
            }
            else
            {
                data[27] &= unchecked((byte)~0x08);
            }
            if (ef > 0)
            {
                data[27] |= 0x10;
            }
            else
            {
                data[27] &= unchecked((byte)~0x10);
            }
            // XOR 0xc5 on data[21], then bits 1 and 7 of data[15] are exchanged, so 0x02 becomes
            // 0x80.
            data[21] = (byte)(data[21] ^ 0xc5);
            byte eg = (byte)((data[15] >> 1) & 0x01);
            byte eh = (byte)((data[15] >> 7) & 0x01);
            if (eg > 0)
            {
                data[15] |= 0x80;
            }
            else
            {
                data[15] &= unchecked((byte)~0x80);
            }
            if (eh > 0)
            {
                data[15] |= 0x02;
            }
            else
            {
                data[15] &= unchecked((byte)~0x02);
            }
            byte ei = (byte)((data[27] >> 4) & 0x01);
            byte ej = (byte)((data[27] >> 5) & 0x01);
            if (ei > 0)
            {
                data[27] |= 0x20;
            }
            else
            {
                data[27] &= unchecked((byte)~0x20);
            }
            if (ej > 0)
            {
                data[27] |= 0x10;
            }
            else
            {
                data[27] &= unchecked((byte)~0x10);
            }
            // XOR with 0x0b on data[2], then data[14] and data[30] swap places.
            data[2] = (byte)(data[2] ^ 0x0b);
            byte ek = data[14];
            data[14] = data[30];
            data[30] = ek;
            // The two XORs on data[6] combine to XOR 0x61.
            data[6] = (byte)(data[6] ^ 0x6a);
            data[6] = (byte)(data[6] ^ 0x0b);
            // Rotates data[22] left by 2, so 0x40 becomes 0x01; then data[3] is XORed with 0x71.
            byte el =
                (byte)((data[22] >> 6) & 0xff);
            data[22] = (byte)((data[22] << 2) & 0xff);
            data[22] = (byte)((data[22] | el) & 0xff);
            data[3] = (byte)(data[3] ^ 0x71);
            return;
        }
        /// <summary>
        /// Undoes Twist when passed the same length, since the length alone selects the branch.
        /// Each branch lists its Twist counterpart's steps in reverse. Swaps, XORs and bit
        /// exchanges repeat as they are, and each rotation turns the other way by the same amount.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
                return;
            if (length < 8)
            {
                // Begins with the last Twist step, the exchange of bits 1 and 2 of data[0].
                byte em = (byte)((data[0] >> 1) & 0x01);
                byte en = (byte)((data[0] >> 2) & 0x01);
                if (em > 0)
                {
                    data[0] |= 0x04;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x04);
                }
                if (en > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x02);
                }
                byte eo = (byte)((data[3] >> 6) & 0x01);
                byte ep = (byte)((data[3] >> 6) & 0x01);
                if (eo > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                if (ep > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                // Two right rotations by 2 of data[1] undo Twist's net rotation by 4, since the
                // steps between leave data[1] alone: 0x21 returns to 0x12.
                byte eq =
                    (byte)((data[1] >> 2) & 0xff);
                data[1] = (byte)((data[1] << 6) & 0xff);
                data[1] = (byte)((data[1] | eq) & 0xff);
                // Swapping data[2] and data[3] first puts the XORed byte back in data[2] and the
                // bit-exchanged one in data[3].
                byte er = data[2];
                data[2] = data[3];
                data[3] = er;
                byte es = (byte)((data[3] >> 6) & 0x01);
                byte et = (byte)((data[3] >> 3) & 0x01);
                if (es > 0)
                {
                    data[3] |= 0x08;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x08);
                }
                if (et > 0)
                {
                    data[3] |= 0x40;
                }
                else
                {
                    data[3] &= unchecked((byte)~0x40);
                }
                // The XORs come in reverse order and together make XOR 0x90, which cancels
                // Twist's.
                data[2] = (byte)(data[2] ^ 0x0a);
                data[2] = (byte)(data[2] ^ 0x9a);
                byte eu =
                    (byte)((data[1] >> 2) & 0xff);
                data[1] = (byte)((data[1] << 6) & 0xff);
                data[1] = (byte)((data[1] | eu) & 0xff);
                byte ev = data[3];
                data[3] = data[3];
                data[3] = ev;
                // Swaps data[3] and data[0] back, then rotates data[0] left by 1, so 0x81 returns
                // to 0x03.
                byte ew = data[3];
                data[3] = data[0];
                data[0] = ew;
                byte ex =
                    (byte)((data[0] >> 7) & 0xff);
                data[0] = (byte)((data[0] << 1) & 0xff);
                data[0] = (byte)((data[0] | ex) & 0xff);
                // Bits 2 and 5 of data[2], then bits 1 and 4 of data[0], finish the reversal of
                // Twist's first two steps.
                byte ey = (byte)((data[2] >> 2) & 0x01);
                byte ez = (byte)((data[2] >> 5) & 0x01);
                if (ey > 0)
                {
                    data[2] |= 0x20;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x20);
                }
                if (ez > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)~0x04);
                }
                byte fa = (byte)((data[0] >> 1) & 0x01);
                byte fb = (byte)((data[0] >> 4) & 0x01);
                if (fa > 0)
                {
                    data[0] |= 0x10;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x10);
                }
                if (fb > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)~0x02);
                }
                return;
            }
            // Eight to fifteen: the undo starts with the bit exchange and the XOR on data[7].
            if (length < 16)
            {
                byte fc = (byte)((data[7] >> 3) & 0x01);
                byte fd = (byte)((data[7] >> 1) & 0x01);
                if (fc > 0)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x02);
                }
                if (fd > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)~0x08);
                }
                data[7] = (byte)(data[7] ^ 0xed);
                // Rotating data[5] right by 3 and, after the swap, left by 2 gives a net right
                // rotation by 1. This cancels Twist's net left rotation by 1: 0x03 goes to 0x60
                // and then back to 0x81.
                byte fe =
                    (byte)((data[5] >> 3) & 0xff);
                data[5] = (byte)((data[5] << 5) & 0xff);
                data[5] = (byte)((data[5] | fe) & 0xff);
                byte ff = data[4];
                data[4] = data[6];
                data[6] = ff;
                byte fg =
                    (byte)((data[5] >> 6) & 0xff);
                data[5] = (byte)((data[5] << 2) & 0xff);
                data[5] = (byte)((data[5] | fg) & 0xff);
                // Rotates data[6] right by 2, undoing the left rotation Twist applied after its
                // exchanges.
                byte fh =
                    (byte)((data[6] >> 2) & 0xff);
                data[6] = (byte)((data[6] << 6) & 0xff);
                data[6] = (byte)((data[6] | fh) & 0xff);
                byte fi = (byte)((data[5] >> 6) & 0x01);
                byte fj = (byte)((data[5] >> 2) & 0x01);
                if (fi > 0)
                {
                    data[5] |= 0x04;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x04);
                }
                if (fj > 0)
                {
                    data[5] |= 0x40;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x40);
                }
                byte fk = (byte)((data[4] >> 2) & 0x01);
                byte fl = (byte)((data[4] >> 6) & 0x01);
                if (fk > 0)
                {
                    data[4] |= 0x40;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x40);
                }
                if (fl > 0)
                {
                    data[4] |= 0x04;
                }
                else
                {
                    data[4] &= unchecked((byte)~0x04);
                }
                // These swaps undo Twist's three-byte rotation: data[4] with data[1] first, then
                // data[7] with data[1].
                byte fm = data[4];
                data[4] = data[1];
                data[1] = fm;
                byte fn = data[7];
                data[7] = data[1];
                data[1] = fn;
                byte fo = (byte)((data[5] >> 5) & 0x01);
                byte fp = (byte)((data[5] >> 2) & 0x01);
                if (fo > 0)
                {
                    data[5] |= 0x04;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x04);
                }
                if (fp > 0)
                {
                    data[5] |= 0x20;
                }
                else
                {
                    data[5] &= unchecked((byte)~0x20);
                }
                // XOR 0xc1 restores data[4], and a left rotation by 2 undoes Twist's first step on
                // data[6].
                data[4] = (byte)(data[4] ^ 0xc1);
                byte fq =
                    (byte)((data[6] >> 6) & 0xff);
                data[6] = (byte)((data[6] << 2) & 0xff);
                data[6] = (byte)((data[6] | fq) & 0xff);
                return;
            }
            // Sixteen to thirty-one: data[1] and data[10] swap back, and data[14] loses its 0xa4
            // XOR before the bit exchanges on data[8] are undone.
            if (length < 32)
            {
                byte fr = data[1];
                data[1] = data[10];
                data[10] = fr;
                data[14] = (byte)(data[14] ^ 0xa4);
                byte fs = (byte)((data[8] >> 1) & 0x01);
                byte ft = (byte)((data[8] >> 3) & 0x01);
                if (fs > 0)
                {
                    data[8] |= 0x08;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x08);
                }
                if (ft > 0)
                {
                    data[8] |= 0x02;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x02);
                }
                // data[2] and data[13] swap back before the right rotation by 2, since the rotated
                // byte sits in data[13] until then.
                byte fu = data[2];
                data[2] = data[13];
                data[13] = fu;
                byte fv = data[9];
                data[9] = data[6];
                data[6] = fv;
                byte fw =
                    (byte)((data[2] >> 2) & 0xff);
                data[2] = (byte)((data[2] << 6) & 0xff);
                data[2] = (byte)((data[2] | fw) & 0xff);
                byte fx = (byte)((data[8] >> 6) & 0x01);
                byte fy = (byte)((data[8] >> 2) & 0x01);
                if (fx > 0)
                {
                    data[8] |= 0x04;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x04);
                }
                if (fy > 0)
                {
                    data[8] |= 0x40;
                }
                else
                {
                    data[8] &= unchecked((byte)~0x40);
                }
                data[6] = (byte)(data[6] ^ 0xc9);
                // Swapping data[4] and data[11] brings the rotated byte home, then a left rotation
                // by 3 undoes it, so 0x01 returns to 0x08.
                byte fz = data[4];
                data[4] = data[11];
                data[11] = fz;
                byte ga =
                    (byte)((data[11] >> 5) & 0xff);
                data[11] = (byte)((data[11] << 3) & 0xff);
                data[11] = (byte)((data[11] | ga) & 0xff);
                return;
            }
            // Thirty-two or more: XOR 0x71 on data[3] and a right rotation by 2 of data[22] undo
            // Twist's last two steps.
            data[3] = (byte)(data[3] ^ 0x71);
            byte gb =
                (byte)((data[22] >> 2) & 0xff);
            data[22] = (byte)((data[22] << 6) & 0xff);
            data[22] = (byte)((data[22] | gb) & 0xff);
            data[6] = (byte)(data[6] ^ 0x0b);
            data[6] = (byte)(data[6] ^ 0x6a);
            byte gc = data[14];
            data[14] = data[30];
            data[30] = gc;
            data[2] = (byte)(data[2] ^ 0x0b);
            // The exchange of bits 4 and 5 on data[27] is undone before the exchange of bits 4 and
            // 3 below, the reverse of Twist's order. In Twist's order the three bits would not
            // return to place.
            byte gd = (byte)((data[27] >> 4) & 0x01);
            byte ge = (byte)((data[27] >> 5) & 0x01);
            if (gd > 0)
            {
                data[27] |= 0x20;
            }
            else
            {
                data[27] &= unchecked((byte)~0x20);
            }
            if (ge > 0)
            {
                data[27] |= 0x10;
            }
            else
            {
                data[27] &= unchecked((byte)~0x10);
            }
            byte gf = (byte)((data[15] >> 1) & 0x01);
            byte gg = (byte)((data[15] >> 7) & 0x01);
            if (gf > 0)
            {
                data[15] |= 0x80;
            }
            else
            {
                data[15] &= unchecked((byte)~0x80);
            }
            if (gg > 0)
            {
                data[15] |= 0x02;
            }
            else
            {
                data[15] &= unchecked((byte)~0x02);
            }
            data[21] = (byte)(data[21] ^ 0xc5);
            byte gh = (byte)((data[27] >> 4) & 0x01);
            byte gi = (byte)((data[27] >> 3) & 0x01);
            if (gh > 0)
            {
                data[27] |= 0x08;
            }
            else
            {
                data[27] &= unchecked((byte)~0x08);
            }
            if (gi > 0)
            {
                data[27] |= 0x10;
            }
            else
            {
                data[27] &= unchecked((byte)~0x10);
            }
        }
    }
}
