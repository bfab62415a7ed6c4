/*
 * Two PacketTwister subclasses scramble and unscramble a byte buffer in place. They use only four
 * kinds of step: XOR with fixed bytes, rotation of a single byte, swapping two bits inside a byte,
 * and swapping two bytes. In each class, Correct runs the inverse of every Twist step in reverse
 * order, so Correct after Twist restores the buffer when both calls see the same effective length.
 * The effective length is the smaller of the length argument and data.Length, and it picks one of
 * four bands (4–7, 8–15, 16–31, 32 and up), each with its own recipe over a fixed set of low
 * indices. Buffers under 4 bytes pass through untouched, and neither class keeps any state between
 * calls.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Security.Cryptography;
namespace DorbeRia
{
    /// <summary>
    /// First recipe set. The 4–7 band works on bytes 0–3, the 8–15 band on bytes 2 and 5–7, the
    /// 16–31 band on bytes 0, 1, 2, 5, 7, 9, 12 and 13, and the 32-and-up band on bytes 12, 14, 20,
    /// 23 and 26. Every other byte is left as it is.
    /// </summary>
    public class PacketTwister_95800354_091 : PacketTwister
    {
        /// <summary>
        /// Nothing to set up: the class has no fields, and each call works only on the buffer it is
        /// given.
        /// </summary>
        public PacketTwister_95800354_091()
        {

        }
        /// <summary>
        /// Scrambles data in place. The largest index used in each band (3, 7, 13, 27) is below
        /// that band's lower bound, so once length is clamped no access goes past the array.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping stops a length larger than the array from choosing a band whose indices the
            // array lacks.
            length = System.Math.Min(data.Length, length);
            // Fewer than four bytes come back unchanged, and so do an empty array and a zero or
            // negative length.
            if (length < 4)
            {
                return ;
            }
            length = System.Math.Min(data.Length, length);
            if (length < 8)
            {
                // Rotates byte 3 left by two, wrapping the top two bits to the bottom. For 0x81,
                // the right shift gives 0x02 and the masked left shift gives 0x04, so the result
                // is 0x06.
                byte __local0 = (byte)((data[3] >> 6) & 0xFF);
                data[(3)] = (byte)((data[3] << 2) & 0xFF);
                data[(3)] = (byte)((data[3] | __local0) & 0xFF);
                // Swaps bits 3 and 5 of byte 0. Both bits are read before either is written, so
                // 0x08 becomes 0x20, and a byte with both or neither bit set stays the same.
                byte __local1 = (byte)((data[0] >> 3) & 0x1);
                byte __local2 = (byte)((data[0] >> 5) & 0x1);
                if (__local1 > 0)
                {
                    data[(0)] |= (byte)(32);
                }
                else
                {
                    data[(0)] &= unchecked((byte)~32);
                }
                if (__local2 > 0)
                {
                    data[(0)] |= (byte)(8);
                }
                else
                {
                    data[(0)] &= unchecked((byte)~8);
                }
                // Same bit-swap pattern on byte 3 for bits 5 and 7. It runs after the rotation
                // above, so it acts on the already rotated bits.
                byte __local3 = (byte)((data[3] >> 5) & 0x1);
                byte __local4 = (byte)((data[3] >> 7) & 0x1);
                if (__local3 > 0)
                {
                    data[(3)] |= (byte)(128);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~128);
                }
                if (__local4 > 0)
                {
                    data[(3)] |= (byte)(32);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~32);
                }
                // Exchanges bytes 0 and 2 through a temporary, so the XOR with 0xB9 that follows
                // lands on what was byte 2.
                byte __local5 = (byte)(data[0]);
                data[(0)] = (byte)data[2];
                data[(2)] = (byte)__local5;
                data[(0)] = (byte)((data[0]) ^ 0xB9);
                data[(1)] = (byte)((data[1]) ^ 0x29);
                // Rotates byte 3 left by one more. Correct must undo the two rotations as right
                // rotations by one and then by two, with the bit swap in between.
                byte __local6 = (byte)((data[3] >> 7) & 0xFF);
                data[(3)] = (byte)((data[3] << 1) & 0xFF);
                data[(3)] = (byte)((data[3] | __local6) & 0xFF);
                // Byte 1 gets two XORs, 0x29 and then 0x9D, which together equal a single XOR with
                // 0xB4. Correct applies both again.
                data[(1)] = (byte)((data[1]) ^ 0x9D);

                return ;
            }
            // 8–15 band: bit swaps in bytes 5 and 6, an XOR of byte 2, then an exchange of bytes 5
            // and 7.
            if (length < 16)
            {
                // Swaps bits 1 and 2 of byte 5, so 0x04 becomes 0x02 and 0x06 stays 0x06.
                byte __local7 = (byte)((data[5] >> 2) & 0x1);
                byte __local8 = (byte)((data[5] >> 1) & 0x1);
                if (__local7 > 0)
                {
                    data[(5)] |= (byte)(2);
                }
                else
                {
                    data[(5)] &= unchecked((byte)~2);
                }
                if (__local8 > 0)
                {
                    data[(5)] |= (byte)(4);
                }
                else
                {
                    data[(5)] &= unchecked((byte)~4);
                }
                // Swaps bits 1 and 6 of byte 6, so 0x40 becomes 0x02.
                byte __local9 = (byte)((data[6] >> 6) & 0x1);
                byte __local10 = (byte)((data[6] >> 1) & 0x1);
                if (__local9 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                if (__local10 > 0)
                {
                    data[(6)] |= (byte)(64);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~64);
                }
                data[(2)] = (byte)((data[2]) ^ 0x66);
                // Exchanges bytes 5 and 7, which carries the bit swap above into byte 7.
                byte __local11 = (byte)(data[5]);
                data[(5)] = (byte)data[7];
                data[(7)] = (byte)__local11;
                data[(5)] = (byte)((data[5]) ^ 0x0);

                return ;
            }
            // 16–31 band: a chain of exchanges, rotations, bit swaps and XORs over bytes 0, 1, 2,
            // 5, 7, 9, 12 and 13. Several bytes are moved more than once, so Correct has to follow
            // the exact reverse order.
            if (length < 32)
            {
                byte __local12 = (byte)(data[0]);
                data[(0)] = (byte)data[13];
                data[(13)] = (byte)__local12;
                // Rotates byte 9 left by six, which is the same as right by two: 0x04 gives 0x01
                // from the right shift and 0x00 from the masked left shift, so 0x01.
                byte __local13 = (byte)((data[9] >> 2) & 0xFF);
                data[(9)] = (byte)((data[9] << 6) & 0xFF);
                data[(9)] = (byte)((data[9] | __local13) & 0xFF);
                byte __local14 = (byte)((data[12] >> 6) & 0x1);
                byte __local15 = (byte)((data[12] >> 1) & 0x1);
                if (__local14 > 0)
                {
                    data[(12)] |= (byte)(2);
                }
                else
                {
                    data[(12)] &= unchecked((byte)~2);
                }
                if (__local15 > 0)
                {
                    data[(12)] |= (byte)(64);
                }
                else
                {
                    data[(12)] &= unchecked((byte)~64);
                }
                // Two exchanges through slot 5 move three bytes in a cycle. Old byte 5 lands in 2,
                // old byte 9 lands in 5, and old byte 2 lands in 9.
                byte __local16 = (byte)(data[5]);
                data[(5)] = (byte)data[2];
                data[(2)] = (byte)__local16;
                byte __local17 = (byte)(data[5]);
                data[(5)] = (byte)data[9];
                data[(9)] = (byte)__local17;
                // Rotation by four swaps the nibbles of byte 12, e.g. 0x3C to 0xC3, and is its own
                // inverse.
                byte __local18 = (byte)((data[12] >> 4) & 0xFF);
                data[(12)] = (byte)((data[12] << 4) & 0xFF);
                data[(12)] = (byte)((data[12] | __local18) & 0xFF);
                data[(1)] = (byte)((data[1]) ^ 0xCD);
                // Rotates byte 5, which now holds what was byte 9, left by five. Correct undoes
                // this with a left rotation by three.
                byte __local19 = (byte)((data[5] >> 3) & 0xFF);
                data[(5)] = (byte)((data[5] << 5) & 0xFF);
                data[(5)] = (byte)((data[5] | __local19) & 0xFF);
                data[(5)] = (byte)((data[5]) ^ 0x0);
                // Swaps bits 3 and 6 of byte 9, which at this point holds the original byte 2.
                byte __local20 = (byte)((data[9] >> 3) & 0x1);
                byte __local21 = (byte)((data[9] >> 6) & 0x1);
                if (__local20 > 0)
                {
                    data[(9)] |= (byte)(64);
                }
                else
                {
                    data[(9)] &= unchecked((byte)~64);
                }
                if (__local21 > 0)
                {
                    data[(9)] |= (byte)(8);
                }
                else
                {
                    data[(9)] &= unchecked((byte)~8);
                }
                // Byte 0 already holds the original byte 13 from the first exchange. This exchange
                // moves it to 7 and puts the original byte 7 in slot 0.
                byte __local22 = (byte)(data[7]);
                data[(7)] = (byte)data[0];
                data[(0)] = (byte)__local22;
                // Rotates byte 2, which holds the original byte 5, left by six.
                byte __local23 = (byte)((data[2] >> 2) & 0xFF);
                data[(2)] = (byte)((data[2] << 6) & 0xFF);
                data[(2)] = (byte)((data[2] | __local23) & 0xFF);

                return ;
            }
            else
            {
                // 32-and-up band: XORs byte 26 with 0x91 and byte 12 with 0x14, and swaps bits 1
                // and 2 of byte 14.
                data[(26)] = (byte)((data[26]) ^ 0x91);
                byte __local24 = (byte)((data[23] >> 1) & 0x1);
                byte __local25 = (byte)((data[23] >> 1) & 0x1);
                if (__local24 > 0)
                {
                    data[(23)] |= (byte)(2);
                }
                else
                {
                    data[(23)] &= unchecked((byte)~2);
                }
                if (__local25 > 0)
                {
                    data[(23)] |= (byte)(2);
                }
                else
                {
                    data[(23)] &= unchecked((byte)~2);
                }
                byte __local26 = (byte)(data[20]);
                data[(20)] = (byte)data[20];
                data[(20)] = (byte)__local26;
                // Swaps bits 1 and 2 of byte 14, so 0x02 becomes 0x04.
                byte __local27 = (byte)((data[14] >> 1) & 0x1);
                byte __local28 = (byte)((data[14] >> 2) & 0x1);
                if (__local27 > 0)
                {
                    data[(14)] |= (byte)(4);
                }
                else
                {
                    data[(14)] &= unchecked((byte)~4);
                }
                if (__local28 > 0)
                {
                    data[(14)] |= (byte)(2);
                }
                else
                {
                    data[(14)] &= unchecked((byte)~2);
                }
                data[(12)] = (byte)((data[12]) ^ 0x14);
                return ;
            }
        }
        /// <summary>
        /// Undoes Twist for the same band. It needs the same effective length that Twist saw;
        /// otherwise it runs a different band's recipe and the bytes stay scrambled.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            // Twist left short buffers unchanged, so there is nothing to undo.
            if (length < 4)
            {
                return ;
            }
            if (length < 8)
            {
                // Steps run in the reverse of Twist's order, so the last XOR on byte 1 comes off
                // first.
                data[(1)] = (byte)((data[1]) ^ 0x9D);
                // Rotates byte 3 right by one to undo Twist's final left rotation. 0x06 gives 0x03
                // from the right shift and 0x00 from the masked left shift, so 0x03.
                byte __local29 = (byte)((data[3] >> 1) & 0xFF);
                data[(3)] = (byte)((data[3] << 7) & 0xFF);
                data[(3)] = (byte)((data[3] | __local29) & 0xFF);
                data[(1)] = (byte)((data[1]) ^ 0x29);
                // Byte 0 is XORed before the exchange, because in Twist the XOR came after it.
                data[(0)] = (byte)((data[0]) ^ 0xB9);
                byte __local30 = (byte)(data[0]);
                data[(0)] = (byte)data[2];
                data[(2)] = (byte)__local30;
                // Bit swaps are their own inverses, so the same code as in Twist runs here, in
                // reverse order: byte 3 first, then byte 0.
                byte __local31 = (byte)((data[3] >> 5) & 0x1);
                byte __local32 = (byte)((data[3] >> 7) & 0x1);
                if (__local31 > 0)
                {
                    data[(3)] |= (byte)(128);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~128);
                }
                if (__local32 > 0)
                {
                    data[(3)] |= (byte)(32);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~32);
                }
                byte __local33 = (byte)((data[0] >> 3) & 0x1);
                byte __local34 = (byte)((data[0] >> 5) & 0x1);
                if (__local33 > 0)
                {
                    data[(0)] |= (byte)(32);
                }
                else
                {
                    data[(0)] &= unchecked((byte)~32);
                }
                if (__local34 > 0)
                {
                    data[(0)] |= (byte)(8);
                }
                else
                {
                    data[(0)] &= unchecked((byte)~8);
                }
                // A right rotation by two undoes Twist's first step. 0x06 gives 0x01 and 0x80, so
                // 0x81 again.
                byte __local35 = (byte)((data[3] >> 2) & 0xFF);
                data[(3)] = (byte)((data[3] << 6) & 0xFF);
                data[(3)] = (byte)((data[3] | __local35) & 0xFF);

                return ;
            }
            if (length < 16)
            {
                data[(5)] = (byte)((data[5]) ^ 0x0);
                // Bytes 5 and 7 are exchanged back before the bit swaps, since Twist swapped bits
                // in byte 5 before moving it.
                byte __local36 = (byte)(data[5]);
                data[(5)] = (byte)data[7];
                data[(7)] = (byte)__local36;
                // XOR with the same constant removes Twist's 0x66.
                data[(2)] = (byte)((data[2]) ^ 0x66);
                byte __local37 = (byte)((data[6] >> 6) & 0x1);
                byte __local38 = (byte)((data[6] >> 1) & 0x1);
                if (__local37 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                if (__local38 > 0)
                {
                    data[(6)] |= (byte)(64);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~64);
                }
                // The bit swap of byte 5 comes last because it came first in Twist.
                byte __local39 = (byte)((data[5] >> 2) & 0x1);
                byte __local40 = (byte)((data[5] >> 1) & 0x1);
                if (__local39 > 0)
                {
                    data[(5)] |= (byte)(2);
                }
                else
                {
                    data[(5)] &= unchecked((byte)~2);
                }
                if (__local40 > 0)
                {
                    data[(5)] |= (byte)(4);
                }
                else
                {
                    data[(5)] &= unchecked((byte)~4);
                }
                return ;
            }
            if (length < 32)
            {
                // Rotates byte 2 left by two to undo Twist's left rotation by six, since rotations
                // by k and by 8−k cancel.
                byte __local41 = (byte)((data[2] >> 6) & 0xFF);
                data[(2)] = (byte)((data[2] << 2) & 0xFF);
                data[(2)] = (byte)((data[2] | __local41) & 0xFF);
                // Exchanges bytes 7 and 0 back, the reverse of Twist's second-to-last step.
                byte __local42 = (byte)(data[7]);
                data[(7)] = (byte)data[0];
                data[(0)] = (byte)__local42;
                byte __local43 = (byte)((data[9] >> 3) & 0x1);
                byte __local44 = (byte)((data[9] >> 6) & 0x1);
                if (__local43 > 0)
                {
                    data[(9)] |= (byte)(64);
                }
                else
                {
                    data[(9)] &= unchecked((byte)~64);
                }
                if (__local44 > 0)
                {
                    data[(9)] |= (byte)(8);
                }
                else
                {
                    data[(9)] &= unchecked((byte)~8);
                }
                data[(5)] = (byte)((data[5]) ^ 0x0);
                // A left rotation by three undoes Twist's left rotation by five on byte 5.
                byte __local45 = (byte)((data[5] >> 5) & 0xFF);
                data[(5)] = (byte)((data[5] << 3) & 0xFF);
                data[(5)] = (byte)((data[5] | __local45) & 0xFF);
                data[(1)] = (byte)((data[1]) ^ 0xCD);
                // The nibble swap is its own inverse, so the same code serves both directions.
                byte __local46 = (byte)((data[12] >> 4) & 0xFF);
                data[(12)] = (byte)((data[12] << 4) & 0xFF);
                data[(12)] = (byte)((data[12] | __local46) & 0xFF);
                // Reverses the three-byte cycle of bytes 2, 5 and 9. It swaps 5 with 9 first, then
                // 5 with 2, which is the reverse of Twist's order.
                byte __local47 = (byte)(data[5]);
                data[(5)] = (byte)data[9];
                data[(9)] = (byte)__local47;
                byte __local48 = (byte)(data[5]);
                data[(5)] = (byte)data[2];
                data[(2)] = (byte)__local48;
                byte __local49 = (byte)((data[12] >> 6) & 0x1);
                byte __local50 = (byte)((data[12] >> 1) & 0x1);
                if (__local49 > 0)
                {
                    data[(12)] |= (byte)(2);
                }
                else
                {
                    data[(12)] &= unchecked((byte)~2);
                }
                if (__local50 > 0)
                {
                    data[(12)] |= (byte)(64);
                }
                else
                {
                    data[(12)] &= unchecked((byte)~64);
                }
                // A left rotation by two undoes the left rotation by six on byte 9.
                byte __local51 = (byte)((data[9] >> 6) & 0xFF);
                data[(9)] = (byte)((data[9] << 2) & 0xFF);
                data[(9)] = (byte)((data[9] | __local51) & 0xFF);
                // The final exchange of bytes 0 and 13 mirrors Twist's first step.
                byte __local52 = (byte)(data[0]);
                data[(0)] = (byte)data[13];
                data[(13)] = (byte)__local52;

                return ;
            }
            else
            {
                // Runs the 32-and-up steps in reverse. Each XOR and the bit swap of byte 14 undo
                // themselves.
                data[(12)] = (byte)((data[12]) ^ 0x14);
                byte __local53 = (byte)((data[14] >> 1) & 0x1);
                byte __local54 = (byte)((data[14] >> 2) & 0x1);
                if (__local53 > 0)
                {
                    data[(14)] |= (byte)(4);
                }
                else
                {
                    data[(14)] &= unchecked((byte)~4);
                }
                if (__local54 > 0)
                {
                    data[(14)] |= (byte)(2);
                }
                else
                {
                    data[(14)] &= unchecked((byte)~2);
                }
                byte __local55 = (byte)(data[20]);
                data[(20)] = (byte)data[20];
                data[(20)] = (byte)__local55;
                byte __local56 = (byte)((data[23] >> 1) & 0x1);
                byte __local57 = (byte)((data[23] >> 1) & 0x1);
                if (__local56 > 0)
                {
                    data[(23)] |= (byte)(2);
                }
                else
                {
                    data[(23)] &= unchecked((byte)~2);
                }
                if (__local57 > 0)
                {
                    data[(23)] |= (byte)(2);
                }
                else
                {
                    data[(23)] &= unchecked((byte)~2);
                }
                data[(26)] = (byte)((data[26]) ^ 0x91);
                return ;
            }
        }
    }
    /// <summary>
    /// Second recipe set, with the same bands and the same pairing of Twist and Correct as the
    /// class above. The 4–7 band works on bytes 0–3, the 8–15 band on bytes 2, 3, 4, 6 and 7, the
    /// 16–31 band on bytes 5, 7, 11, 12 and 13, and the 32-and-up band on bytes 0, 3, 6, 8 and 27.
    /// </summary>
    public class PacketTwister_95800354_092 : PacketTwister
    {
        /// <summary>
        /// No fields to initialise; each call depends only on its arguments.
        /// </summary>
        public PacketTwister_95800354_092()
        {

        }
        /// <summary>
        /// Scrambles data in place. The largest index in each band (3, 7, 13, 27) is below the
        /// band's lower bound, so a clamped length keeps every access in range.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            if (length < 4)
            {
                return ;
            }
            length = System.Math.Min(data.Length, length);
            if (length < 8)
            {
                // Swaps bits 4 and 5 of byte 1, so 0x10 becomes 0x20.
                byte __local58 = (byte)((data[1] >> 5) & 0x1);
                byte __local59 = (byte)((data[1] >> 4) & 0x1);
                if (__local58 > 0)
                {
                    data[(1)] |= (byte)(16);
                }
                else
                {
                    data[(1)] &= unchecked((byte)~16);
                }
                if (__local59 > 0)
                {
                    data[(1)] |= (byte)(32);
                }
                else
                {
                    data[(1)] &= unchecked((byte)~32);
                }
                // Swaps bits 4 and 6 of byte 3, so 0x40 becomes 0x10.
                byte __local60 = (byte)((data[3] >> 4) & 0x1);
                byte __local61 = (byte)((data[3] >> 6) & 0x1);
                if (__local60 > 0)
                {
                    data[(3)] |= (byte)(64);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~64);
                }
                if (__local61 > 0)
                {
                    data[(3)] |= (byte)(16);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~16);
                }
                byte __local62 = (byte)(data[2]);
                data[(2)] = (byte)data[2];
                data[(2)] = (byte)__local62;
                // Rotates byte 0 right by one. Together with the second rotation below, byte 0
                // ends up rotated right by two.
                byte __local63 = (byte)((data[0] >> 1) & 0xFF);
                data[(0)] = (byte)((data[0] << 7) & 0xFF);
                data[(0)] = (byte)((data[0] | __local63) & 0xFF);
                data[(2)] = (byte)((data[2]) ^ 0x89);
                data[(3)] = (byte)((data[3]) ^ 0xE4);
                byte __local64 = (byte)((data[0] >> 1) & 0xFF);
                data[(0)] = (byte)((data[0] << 7) & 0xFF);
                data[(0)] = (byte)((data[0] | __local64) & 0xFF);
                // Bytes 0 and 2 are exchanged here and exchanged back a few steps later, with only
                // byte 3 changed in between, so each ends in its own slot. For example, byte 0 =
                // 0x01 becomes 0x80, then 0x40, and after the XOR with 0x45 it is 0x05.
                byte __local65 = (byte)(data[0]);
                data[(0)] = (byte)data[2];
                data[(2)] = (byte)__local65;
                // Swaps bits 1 and 4 of byte 3, after the XOR with 0xE4 above.
                byte __local66 = (byte)((data[3] >> 4) & 0x1);
                byte __local67 = (byte)((data[3] >> 1) & 0x1);
                if (__local66 > 0)
                {
                    data[(3)] |= (byte)(2);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~2);
                }
                if (__local67 > 0)
                {
                    data[(3)] |= (byte)(16);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~16);
                }
                byte __local68 = (byte)(data[2]);
                data[(2)] = (byte)data[0];
                data[(0)] = (byte)__local68;
                data[(0)] = (byte)((data[0]) ^ 0x45);
                // Rotates byte 1 right by two; Correct begins by rotating it left by two.
                byte __local69 = (byte)((data[1] >> 2) & 0xFF);
                data[(1)] = (byte)((data[1] << 6) & 0xFF);
                data[(1)] = (byte)((data[1] | __local69) & 0xFF);

                return ;
            }
            if (length < 16)
            {
                // 8–15 band: XORs of bytes 3 and 4, plus bit swaps in bytes 2 and 7.
                data[(3)] = (byte)((data[3]) ^ 0xA2);
                // Swaps bits 5 and 7 of byte 2, so 0x80 becomes 0x20.
                byte __local70 = (byte)((data[2] >> 7) & 0x1);
                byte __local71 = (byte)((data[2] >> 5) & 0x1);
                if (__local70 > 0)
                {
                    data[(2)] |= (byte)(32);
                }
                else
                {
                    data[(2)] &= unchecked((byte)~32);
                }
                if (__local71 > 0)
                {
                    data[(2)] |= (byte)(128);
                }
                else
                {
                    data[(2)] &= unchecked((byte)~128);
                }
                // Swaps bits 2 and 6 of byte 7, so 0x04 becomes 0x40.
                byte __local72 = (byte)((data[7] >> 2) & 0x1);
                byte __local73 = (byte)((data[7] >> 6) & 0x1);
                if (__local72 > 0)
                {
                    data[(7)] |= (byte)(64);
                }
                else
                {
                    data[(7)] &= unchecked((byte)~64);
                }
                if (__local73 > 0)
                {
                    data[(7)] |= (byte)(4);
                }
                else
                {
                    data[(7)] &= unchecked((byte)~4);
                }
                data[(4)] = (byte)((data[4]) ^ 0x63);
                byte __local74 = (byte)((data[6] >> 1) & 0x1);
                byte __local75 = (byte)((data[6] >> 1) & 0x1);
                if (__local74 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                if (__local75 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                return ;
            }
            if (length < 32)
            {
                // Rotates byte 7 right by two, e.g. 0x04 to 0x01.
                byte __local76 = (byte)((data[7] >> 2) & 0xFF);
                data[(7)] = (byte)((data[7] << 6) & 0xFF);
                data[(7)] = (byte)((data[7] | __local76) & 0xFF);
                data[(5)] = (byte)((data[5]) ^ 0x7C);
                byte __local77 = (byte)((data[13] >> 7) & 0x1);
                byte __local78 = (byte)((data[13] >> 7) & 0x1);
                if (__local77 > 0)
                {
                    data[(13)] |= (byte)(128);
                }
                else
                {
                    data[(13)] &= unchecked((byte)~128);
                }
                if (__local78 > 0)
                {
                    data[(13)] |= (byte)(128);
                }
                else
                {
                    data[(13)] &= unchecked((byte)~128);
                }
                // Exchanges bytes 11 and 12 through a temporary.
                byte __local79 = (byte)(data[11]);
                data[(11)] = (byte)data[12];
                data[(12)] = (byte)__local79;

                return ;
            }
            else
            {
                // Rotates bytes 3 and 27 right by one each, so 0x01 becomes 0x80.
                byte __local80 = (byte)((data[3] >> 1) & 0xFF);
                data[(3)] = (byte)((data[3] << 7) & 0xFF);
                data[(3)] = (byte)((data[3] | __local80) & 0xFF);
                byte __local81 = (byte)((data[27] >> 1) & 0xFF);
                data[(27)] = (byte)((data[27] << 7) & 0xFF);
                data[(27)] = (byte)((data[27] | __local81) & 0xFF);
                // Swaps bits 3 and 5 of byte 6, so 0x08 becomes 0x20.
                byte __local82 = (byte)((data[6] >> 5) & 0x1);
                byte __local83 = (byte)((data[6] >> 3) & 0x1);
                if (__local82 > 0)
                {
                    data[(6)] |= (byte)(8);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~8);
                }
                if (__local83 > 0)
                {
                    data[(6)] |= (byte)(32);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~32);
                }
                // Exchanges bytes 0 and 8.
                byte __local84 = (byte)(data[8]);
                data[(8)] = (byte)data[0];
                data[(0)] = (byte)__local84;

                return ;
            }
        }
        /// <summary>
        /// Reverses Twist for the band chosen by the same effective length, running each inverse
        /// step in reverse order.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            if (length < 4)
            {
                return ;
            }
            if (length < 8)
            {
                // A left rotation by two undoes Twist's right rotation of byte 1. 0x01 gives 0x00
                // from the right shift and 0x04 from the left shift, so 0x04.
                byte __local85 = (byte)((data[1] >> 6) & 0xFF);
                data[(1)] = (byte)((data[1] << 2) & 0xFF);
                data[(1)] = (byte)((data[1] | __local85) & 0xFF);
                // Byte 0 is XORed before the exchange, because Twist applied that XOR after
                // exchanging back.
                data[(0)] = (byte)((data[0]) ^ 0x45);
                byte __local86 = (byte)(data[2]);
                data[(2)] = (byte)data[0];
                data[(0)] = (byte)__local86;
                // Swapping bits 1 and 4 of byte 3 again restores them.
                byte __local87 = (byte)((data[3] >> 4) & 0x1);
                byte __local88 = (byte)((data[3] >> 1) & 0x1);
                if (__local87 > 0)
                {
                    data[(3)] |= (byte)(2);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~2);
                }
                if (__local88 > 0)
                {
                    data[(3)] |= (byte)(16);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~16);
                }
                byte __local89 = (byte)(data[0]);
                data[(0)] = (byte)data[2];
                data[(2)] = (byte)__local89;
                // Two left rotations by one undo Twist's two right rotations of byte 0. The XORs
                // of bytes 2 and 3 in between do not touch byte 0, so their position among the
                // rotations does not matter.
                byte __local90 = (byte)((data[0] >> 7) & 0xFF);
                data[(0)] = (byte)((data[0] << 1) & 0xFF);
                data[(0)] = (byte)((data[0] | __local90) & 0xFF);
                data[(3)] = (byte)((data[3]) ^ 0xE4);
                data[(2)] = (byte)((data[2]) ^ 0x89);
                byte __local91 = (byte)((data[0] >> 7) & 0xFF);
                data[(0)] = (byte)((data[0] << 1) & 0xFF);
                data[(0)] = (byte)((data[0] | __local91) & 0xFF);
                byte __local92 = (byte)(data[2]);
                data[(2)] = (byte)data[2];
                data[(2)] = (byte)__local92;
                // The bit swaps of byte 3 (bits 4 and 6) and byte 1 (bits 4 and 5) come last, as
                // they came first in Twist.
                byte __local93 = (byte)((data[3] >> 4) & 0x1);
                byte __local94 = (byte)((data[3] >> 6) & 0x1);
                if (__local93 > 0)
                {
                    data[(3)] |= (byte)(64);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~64);
                }
                if (__local94 > 0)
                {
                    data[(3)] |= (byte)(16);
                }
                else
                {
                    data[(3)] &= unchecked((byte)~16);
                }
                byte __local95 = (byte)((data[1] >> 5) & 0x1);
                byte __local96 = (byte)((data[1] >> 4) & 0x1);
                if (__local95 > 0)
                {
                    data[(1)] |= (byte)(16);
                }
                else
                {
                    data[(1)] &= unchecked((byte)~16);
                }
                if (__local96 > 0)
                {
                    data[(1)] |= (byte)(32);
                }
                else
                {
                    data[(1)] &= unchecked((byte)~32);
                }
                return ;
            }
            if (length < 16)
            {
                byte __local97 = (byte)((data[6] >> 1) & 0x1);
                byte __local98 = (byte)((data[6] >> 1) & 0x1);
                if (__local97 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                if (__local98 > 0)
                {
                    data[(6)] |= (byte)(2);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~2);
                }
                // XOR with 0x63 removes Twist's XOR of byte 4.
                data[(4)] = (byte)((data[4]) ^ 0x63);
                byte __local99 = (byte)((data[7] >> 2) & 0x1);
                byte __local100 = (byte)((data[7] >> 6) & 0x1);
                if (__local99 > 0)
                {
                    data[(7)] |= (byte)(64);
                }
                else
                {
                    data[(7)] &= unchecked((byte)~64);
                }
                if (__local100 > 0)
                {
                    data[(7)] |= (byte)(4);
                }
                else
                {
                    data[(7)] &= unchecked((byte)~4);
                }
                // Bits 5 and 7 of byte 2 are swapped back before byte 3's XOR, the reverse of
                // Twist's opening steps.
                byte __local101 = (byte)((data[2] >> 7) & 0x1);
                byte __local102 = (byte)((data[2] >> 5) & 0x1);
                if (__local101 > 0)
                {
                    data[(2)] |= (byte)(32);
                }
                else
                {
                    data[(2)] &= unchecked((byte)~32);
                }
                if (__local102 > 0)
                {
                    data[(2)] |= (byte)(128);
                }
                else
                {
                    data[(2)] &= unchecked((byte)~128);
                }
                // Byte 3's XOR comes off last, since it was first in Twist.
                data[(3)] = (byte)((data[3]) ^ 0xA2);
                return ;
            }
            if (length < 32)
            {
                // The exchange of bytes 11 and 12 is undone first, since it was Twist's last step.
                byte __local103 = (byte)(data[11]);
                data[(11)] = (byte)data[12];
                data[(12)] = (byte)__local103;
                byte __local104 = (byte)((data[13] >> 7) & 0x1);
                byte __local105 = (byte)((data[13] >> 7) & 0x1);
                if (__local104 > 0)
                {
                    data[(13)] |= (byte)(128);
                }
                else
                {
                    data[(13)] &= unchecked((byte)~128);
                }
                if (__local105 > 0)
                {
                    data[(13)] |= (byte)(128);
                }
                else
                {
                    data[(13)] &= unchecked((byte)~128);
                }
                data[(5)] = (byte)((data[5]) ^ 0x7C);
                // A left rotation by two undoes Twist's right rotation of byte 7, e.g. 0x01 back
                // to 0x04.
                byte __local106 = (byte)((data[7] >> 6) & 0xFF);
                data[(7)] = (byte)((data[7] << 2) & 0xFF);
                data[(7)] = (byte)((data[7] | __local106) & 0xFF);

                return ;
            }
            else
            {
                // The exchange of bytes 0 and 8 comes off first, then the bit swap of byte 6.
                byte __local107 = (byte)(data[8]);
                data[(8)] = (byte)data[0];
                data[(0)] = (byte)__local107;
                byte __local108 = (byte)((data[6] >> 5) & 0x1);
                byte __local109 = (byte)((data[6] >> 3) & 0x1);
                if (__local108 > 0)
                {
                    data[(6)] |= (byte)(8);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~8);
                }
                if (__local109 > 0)
                {
                    data[(6)] |= (byte)(32);
                }
                else
                {
                    data[(6)] &= unchecked((byte)~32);
                }
                // Left rotations by one undo the right rotations of bytes 27 and 3, e.g. 0x80 back
                // to 0x01.
                byte __local110 = (byte)((data[27] >> 7) & 0xFF);
                data[(27)] = (byte)((data[27] << 1) & 0xFF);
                data[(27)] = (byte)((data[27] | __local110) & 0xFF);
                byte __local111 = (byte)((data[3] >> 7) & 0xFF);
                data[(3)] = (byte)((data[3] << 1) & 0xFF);
                data[(3)] = (byte)((data[3] | __local111) & 0xFF);

                return ;
            }
        }
    }
}
