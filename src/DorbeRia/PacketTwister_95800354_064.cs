/*
 * Scrambles a byte buffer in place with XORs against constants, byte swaps, 8-bit rotations and
 * swaps of two bits inside one byte, and Correct undoes it. Length, capped at data.Length, picks
 * one case. Under 4 bytes nothing changes. The 4–7, 8–15, 16–31 and 32-and-up cases write fixed
 * indices that reach at most 3, 7, 14 and 20, so no index runs past the buffer. Correct inverts
 * the steps of the matching case in reverse order, so it needs a length in the same case as
 * Twist's. Bytes past index 20 are never written.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Holds no fields, so the result depends only on the buffer contents and the length passed in.
    /// </summary>
    public class PacketTwister_95800354_064 : PacketTwister
    {
        public PacketTwister_95800354_064() : base() { }

        /// <summary>
        /// Changes data in place. A zero or negative length ends in the under-4 exit with no
        /// writes.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Caps length at the array size. Correct caps it the same way.
            length = Math.Min(data.Length, length);
            // Each case indexes at least data[3], so shorter buffers are left unchanged.
            if (length < 4)
            {
                return;
            }
            length = Math.Min(data.Length, length);
            // 4 to 7 bytes: indices 0 to 3 are used.
            if (length < 8)
            {
                // Swaps bits 3 and 7 of data[0], reading both first, so 0x08 becomes 0x80.
                byte right_shift_0 = (byte)((data[0] >> 3) & 1);
                byte left_shift_126 = (byte)((data[0] >> 7) & 1);
                if(right_shift_0 > 0){
                    data[0] |= 128;
                }
                else{
                    data[0] &= unchecked((byte)-129);
                }
                if(left_shift_126 > 0){
                    data[0] |= 8;
                }
                else{
                    data[0] &= unchecked((byte)-9);
                }
                data[2] = (byte)(data[2] ^ 48);
                // A second bit swap on data[0], of bits 7 and 1, follows the first. Together they
                // send old bit 3 to bit 1, old bit 1 to bit 7 and old bit 7 to bit 3, so 0x08 ends
                // as 0x02. Correct therefore runs the two swaps in the opposite order.
                byte right_shift_8 = (byte)((data[0] >> 7) & 1);
                byte left_shift_105 = (byte)((data[0] >> 1) & 1);
                if(right_shift_8 > 0){
                    data[0] |= 2;
                }
                else{
                    data[0] &= unchecked((byte)-3);
                }
                if(left_shift_105 > 0){
                    data[0] |= 128;
                }
                else{
                    data[0] &= unchecked((byte)-129);
                }
                // Swaps the nibbles of data[1] and then moves it to data[3], so the rotated byte
                // ends in data[3] and old data[3] sits unrotated in data[1].
                byte _r20 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | _r20) & 0xff);
                byte swap_17 = data[3];
                data[3] = data[1];
                data[1] = swap_17;
                return;
            }
            // 8 to 15 bytes: indices up to 7 are used.
            if (length < 16)
            {
                // data[2] and data[7] trade places first, so the later rotation and bit swap on
                // data[7] act on the byte from index 2.
                byte swap_28 = data[2];
                data[2] = data[7];
                data[7] = swap_28;
                // Swaps bits 1 and 2 of data[1], so 0x02 becomes 0x04.
                byte right_shift_31 = (byte)((data[1] >> 1) & 1);
                byte left_shift_156 = (byte)((data[1] >> 2) & 1);
                if(right_shift_31 > 0){
                    data[1] |= 4;
                }
                else{
                    data[1] &= unchecked((byte)-5);
                }
                if(left_shift_156 > 0){
                    data[1] |= 2;
                }
                else{
                    data[1] &= unchecked((byte)-3);
                }
                data[5] = (byte)(data[5] ^ 44);
                // Rotates data[7] left by 6. Correct cancels it with a rotation left by 2.
                byte _r37 = (byte)((data[7] >> 2) & 0xff);
                data[7] = (byte)((data[7] << 6) & 0xff);
                data[7] = (byte)((data[7] | _r37) & 0xff);
                // data[0] is rotated left by 1 and then XORed with 30. Correct XORs first and then
                // rotates left by 7.
                byte _r39 = (byte)((data[0] >> 7) & 0xff);
                data[0] = (byte)((data[0] << 1) & 0xff);
                data[0] = (byte)((data[0] | _r39) & 0xff);
                data[0] = (byte)(data[0] ^ 30);
                // Swaps bits 3 and 7 of data[7] after the rotation above. Correct therefore swaps
                // them back before undoing that rotation.
                byte right_shift_47 = (byte)((data[7] >> 7) & 1);
                byte left_shift_192 = (byte)((data[7] >> 3) & 1);
                if(right_shift_47 > 0){
                    data[7] |= 8;
                }
                else{
                    data[7] &= unchecked((byte)-9);
                }
                if(left_shift_192 > 0){
                    data[7] |= 128;
                }
                else{
                    data[7] &= unchecked((byte)-129);
                }
                data[3] = (byte)(data[3] ^ 175);
                byte right_shift_53 = (byte)((data[2] >> 5) & 1);
                byte left_shift_198 = (byte)((data[2] >> 5) & 1);
                if(right_shift_53 > 0){
                    data[2] |= 32;
                }
                else{
                    data[2] &= unchecked((byte)-33);
                }
                if(left_shift_198 > 0){
                    data[2] |= 32;
                }
                else{
                    data[2] &= unchecked((byte)-33);
                }
                // Swaps bits 4 and 6 of data[5], so 0x10 becomes 0x40.
                byte right_shift_60 = (byte)((data[5] >> 4) & 1);
                byte left_shift_205 = (byte)((data[5] >> 6) & 1);
                if(right_shift_60 > 0){
                    data[5] |= 64;
                }
                else{
                    data[5] &= unchecked((byte)-65);
                }
                if(left_shift_205 > 0){
                    data[5] |= 16;
                }
                else{
                    data[5] &= unchecked((byte)-17);
                }
                return;
            }
            // 16 to 31 bytes: indices up to 14 are used.
            if (length < 32)
            {
                // The three swaps chain, leaving old data[14] in data[2], old data[13] in data[6],
                // old data[2] in data[13] and old data[6] in data[14]. Correct undoes them in
                // reverse order.
                byte swap_73 = data[14];
                data[14] = data[13];
                data[13] = swap_73;
                // Swaps bits 4 and 5 of data[9]. No swap in this case touches index 9, so its
                // position in the order does not matter.
                byte right_shift_79 = (byte)((data[9] >> 4) & 1);
                byte left_shift_224 = (byte)((data[9] >> 5) & 1);
                if(right_shift_79 > 0){
                    data[9] |= 32;
                }
                else{
                    data[9] &= unchecked((byte)-33);
                }
                if(left_shift_224 > 0){
                    data[9] |= 16;
                }
                else{
                    data[9] &= unchecked((byte)-17);
                }
                byte swap_83 = data[2];
                data[2] = data[13];
                data[13] = swap_83;
                byte swap_85 = data[6];
                data[6] = data[14];
                data[14] = swap_85;
                return;
            }
            // 32 bytes or more: indices up to 20 are used. First, data[6] is rotated left by 2, so
            // 0x81 becomes 0x04 | 0x02 = 0x06.
            byte _r90 = (byte)((data[6] >> 6) & 0xff);
            data[6] = (byte)((data[6] << 2) & 0xff);
            data[6] = (byte)((data[6] | _r90) & 0xff);
            data[20] = (byte)(data[20] ^ 32);
            // A rotation by 4 swaps the nibbles of data[9] and is its own inverse.
            byte _r100 = (byte)((data[9] >> 4) & 0xff);
            data[9] = (byte)((data[9] << 4) & 0xff);
            data[9] = (byte)((data[9] | _r100) & 0xff);
            // These XORs each touch one byte that no other step here changes.
            data[12] = (byte)(data[12] ^ 190);
            data[4] = (byte)(data[4] ^ 24);
        }

        /// <summary>
        /// Inverts Twist bucket by bucket in reverse order. Length is capped at the array size, as in Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // The thresholds must match Twist's so each length reaches the inverse of its own
            // case.
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // The swap of data[3] and data[1] is undone first, so the nibble swap below acts
                // again on the byte Twist rotated.
                byte swap_110 = data[3];
                data[3] = data[1];
                data[1] = swap_110;
                byte _r114 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | _r114) & 0xff);
                // The bit swaps on data[0] run in reverse: bits 7 and 1 first, then bits 3 and 7.
                // Starting from 0x02 this gives 0x80 and then 0x08, the value Twist began with.
                byte right_shift_115 = (byte)((data[0] >> 7) & 1);
                byte left_shift_215 = (byte)((data[0] >> 1) & 1);
                if(right_shift_115 > 0){
                    data[0] |= 2;
                }
                else{
                    data[0] &= unchecked((byte)-3);
                }
                if(left_shift_215 > 0){
                    data[0] |= 128;
                }
                else{
                    data[0] &= unchecked((byte)-129);
                }
                // The XOR with 48 sits between the bit swaps but touches only data[2].
                data[2] = (byte)(data[2] ^ 48);
                byte right_shift_123 = (byte)((data[0] >> 3) & 1);
                byte left_shift_225 = (byte)((data[0] >> 7) & 1);
                if(right_shift_123 > 0){
                    data[0] |= 128;
                }
                else{
                    data[0] &= unchecked((byte)-129);
                }
                if(left_shift_225 > 0){
                    data[0] |= 8;
                }
                else{
                    data[0] &= unchecked((byte)-9);
                }
                return;
            }
            if (length < 16)
            {
                // Twist's last steps are undone first. The bit swaps on data[5] and data[2] are
                // their own inverses and run unchanged.
                byte right_shift_129 = (byte)((data[5] >> 4) & 1);
                byte left_shift_235 = (byte)((data[5] >> 6) & 1);
                if(right_shift_129 > 0){
                    data[5] |= 64;
                }
                else{
                    data[5] &= unchecked((byte)-65);
                }
                if(left_shift_235 > 0){
                    data[5] |= 16;
                }
                else{
                    data[5] &= unchecked((byte)-17);
                }
                byte right_shift_134 = (byte)((data[2] >> 5) & 1);
                byte left_shift_240 = (byte)((data[2] >> 5) & 1);
                if(right_shift_134 > 0){
                    data[2] |= 32;
                }
                else{
                    data[2] &= unchecked((byte)-33);
                }
                if(left_shift_240 > 0){
                    data[2] |= 32;
                }
                else{
                    data[2] &= unchecked((byte)-33);
                }
                // The XOR with 175 restores data[3].
                data[3] = (byte)(data[3] ^ 175);
                // Bits 3 and 7 of data[7] are swapped back before the rotation below, because
                // Twist rotated data[7] before swapping them.
                byte right_shift_139 = (byte)((data[7] >> 7) & 1);
                byte left_shift_245 = (byte)((data[7] >> 3) & 1);
                if(right_shift_139 > 0){
                    data[7] |= 8;
                }
                else{
                    data[7] &= unchecked((byte)-9);
                }
                if(left_shift_245 > 0){
                    data[7] |= 128;
                }
                else{
                    data[7] &= unchecked((byte)-129);
                }
                // data[0] is XORed with 30 before the rotation left by 7 undoes Twist's rotation
                // by 1.
                data[0] = (byte)(data[0] ^ 30);
                byte _r147 = (byte)((data[0] >> 1) & 0xff);
                data[0] = (byte)((data[0] << 7) & 0xff);
                data[0] = (byte)((data[0] | _r147) & 0xff);
                // A rotation left by 2 cancels data[7]'s rotation by 6. data[7] still holds the
                // byte from index 2 until the final swap.
                byte _r149 = (byte)((data[7] >> 6) & 0xff);
                data[7] = (byte)((data[7] << 2) & 0xff);
                data[7] = (byte)((data[7] | _r149) & 0xff);
                data[5] = (byte)(data[5] ^ 44);
                // Bits 1 and 2 of data[1] are swapped back; this bit swap is its own inverse.
                byte right_shift_153 = (byte)((data[1] >> 1) & 1);
                byte left_shift_265 = (byte)((data[1] >> 2) & 1);
                if(right_shift_153 > 0){
                    data[1] |= 4;
                }
                else{
                    data[1] &= unchecked((byte)-5);
                }
                if(left_shift_265 > 0){
                    data[1] |= 2;
                }
                else{
                    data[1] &= unchecked((byte)-3);
                }
                byte swap_160 = data[2];
                data[2] = data[7];
                data[7] = swap_160;
                return;
            }
            if (length < 32)
            {
                // The swaps run as Twist's in reverse: 6 with 14, then 2 with 13, the bit swap of
                // data[9], and 14 with 13 last.
                byte swap_164 = data[6];
                data[6] = data[14];
                data[14] = swap_164;
                byte swap_166 = data[2];
                data[2] = data[13];
                data[13] = swap_166;
                byte right_shift_169 = (byte)((data[9] >> 4) & 1);
                byte left_shift_280 = (byte)((data[9] >> 5) & 1);
                if(right_shift_169 > 0){
                    data[9] |= 32;
                }
                else{
                    data[9] &= unchecked((byte)-33);
                }
                if(left_shift_280 > 0){
                    data[9] |= 16;
                }
                else{
                    data[9] &= unchecked((byte)-17);
                }
                byte swap_179 = data[14];
                data[14] = data[13];
                data[13] = swap_179;
                return;
            }
            // The XORs of data[4] and data[12] come first. The rotation of data[6] left by 6 at
            // the end undoes Twist's first step, a rotation left by 2.
            data[4] = (byte)(data[4] ^ 24);
            data[12] = (byte)(data[12] ^ 190);
            byte _r184 = (byte)((data[9] >> 4) & 0xff);
            data[9] = (byte)((data[9] << 4) & 0xff);
            data[9] = (byte)((data[9] | _r184) & 0xff);
            data[20] = (byte)(data[20] ^ 32);
            byte _r189 = (byte)((data[6] >> 2) & 0xff);
            data[6] = (byte)((data[6] << 6) & 0xff);
            data[6] = (byte)((data[6] | _r189) & 0xff);
        }
    }
}
