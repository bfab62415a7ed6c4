/*
 * Scrambles a byte buffer in place with XORs against constants, byte swaps, 8-bit rotations and
 * swaps of two bits inside one byte, and Correct reverses it. Length, capped at data.Length,
 * chooses one case. Under 4 bytes the buffer is left as is. The 4–7, 8–15, 16–31 and 32-and-up
 * cases write fixed indices that reach at most 3, 7, 15 and 26, each below the shortest length of
 * its case. Correct applies each step's inverse in reverse order within a case, so both calls must
 * get lengths in the same case. Indices past 26 are never written.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Keeps no state of its own, so each call depends only on the buffer and length given to it.
    /// </summary>
    public class PacketTwister_95800354_063 : PacketTwister
    {
        public PacketTwister_95800354_063() : base() { }

        /// <summary>
        /// Changes data in place. A zero, negative or small length leaves through the under-4 exit
        /// before any byte is touched.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Caps length at the array size before the bucket is picked. Correct caps it the same
            // way.
            length = Math.Min(data.Length, length);
            // Every case below reads index 3 or higher, so anything shorter is returned unchanged.
            if (length < 4)
            {
                return;
            }
            length = Math.Min(data.Length, length);
            // 4 to 7 bytes: only indices 1 to 3 are written here, and data[0] is left as is.
            if (length < 8)
            {
                byte swap_0 = data[1];
                data[1] = data[2];
                data[2] = swap_0;
                byte swap_1 = data[2];
                data[2] = data[1];
                data[1] = swap_1;
                // XOR with 81 is undone by the same XOR, since x ^ 81 ^ 81 = x.
                data[2] = (byte)(data[2] ^ 81);
                // A rotation by 4 exchanges the nibbles of data[1], so 0x12 becomes 0x21. Two of
                // them make a full turn, so Correct reuses the same rotation.
                byte _r3 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | _r3) & 0xff);
                byte swap_2 = data[2];
                data[2] = data[2];
                data[2] = swap_2;
                // The XOR with 19 falls between two rotations of data[1]. XOR and rotation do not
                // commute in general, so Correct must undo them in exact reverse order.
                data[1] = (byte)(data[1] ^ 19);
                // Rotates data[3] left by 1. For example, 0x81 gives 0x02 | 0x01 = 0x03. Correct
                // rotates it left by 7.
                byte _r11 = (byte)((data[3] >> 7) & 0xff);
                data[3] = (byte)((data[3] << 1) & 0xff);
                data[3] = (byte)((data[3] | _r11) & 0xff);
                // Rotates data[1] left by 2. This is the last change to data[1], so Correct undoes
                // it first, with a rotation left by 6.
                byte _r13 = (byte)((data[1] >> 6) & 0xff);
                data[1] = (byte)((data[1] << 2) & 0xff);
                data[1] = (byte)((data[1] | _r13) & 0xff);
                return;
            }
            // 8 to 15 bytes: indices 0 to 7 are used.
            if (length < 16)
            {
                // data[4] is rotated left by 6 here and XORed with 218 at the end of the case.
                // Correct XORs first and then rotates left by 2.
                byte _r22 = (byte)((data[4] >> 2) & 0xff);
                data[4] = (byte)((data[4] << 6) & 0xff);
                data[4] = (byte)((data[4] | _r22) & 0xff);
                byte swap_16 = data[2];
                data[2] = data[2];
                data[2] = swap_16;
                // data[5] is XORed with 80 and then rotated left by 6. Correct rotates by 2 first
                // and XORs after.
                data[5] = (byte)(data[5] ^ 80);
                byte _r31 = (byte)((data[5] >> 2) & 0xff);
                data[5] = (byte)((data[5] << 6) & 0xff);
                data[5] = (byte)((data[5] | _r31) & 0xff);
                // Rotates data[7] left by 1, which Correct cancels with a rotation left by 7.
                byte _r33 = (byte)((data[7] >> 7) & 0xff);
                data[7] = (byte)((data[7] << 1) & 0xff);
                data[7] = (byte)((data[7] | _r33) & 0xff);
                byte right_shift_48 = (byte)((data[3] >> 3) & 1);
                byte left_shift_33 = (byte)((data[3] >> 3) & 1);
                if(right_shift_48 > 0){
                    data[3] |= 8;
                }
                else{
                    data[3] &= unchecked((byte)-9);
                }
                if(left_shift_33 > 0){
                    data[3] |= 8;
                }
                else{
                    data[3] &= unchecked((byte)-9);
                }
                // data[3] moves to data[0] before the XOR with 56 and the rotation left by 2, so
                // those changes fall on the byte that came from index 3.
                byte swap_43 = data[3];
                data[3] = data[0];
                data[0] = swap_43;
                data[0] = (byte)(data[0] ^ 56);
                byte _r54 = (byte)((data[0] >> 6) & 0xff);
                data[0] = (byte)((data[0] << 2) & 0xff);
                data[0] = (byte)((data[0] | _r54) & 0xff);
                data[4] = (byte)(data[4] ^ 218);
                return;
            }
            // 16 to 31 bytes: indices up to 15 are used.
            if (length < 32)
            {
                // XOR with 129 flips bits 0 and 7 of data[10]. Correct repeats it as its last
                // step.
                data[10] = (byte)(data[10] ^ 129);
                byte swap_63 = data[15];
                data[15] = data[15];
                data[15] = swap_63;
                // Swaps bits 4 and 5 of data[7], reading both before writing, so 0x10 becomes
                // 0x20.
                byte right_shift_74 = (byte)((data[7] >> 4) & 1);
                byte left_shift_54 = (byte)((data[7] >> 5) & 1);
                if(right_shift_74 > 0){
                    data[7] |= 32;
                }
                else{
                    data[7] &= unchecked((byte)-33);
                }
                if(left_shift_54 > 0){
                    data[7] |= 16;
                }
                else{
                    data[7] &= unchecked((byte)-17);
                }
                // data[9] and data[8] trade places before data[8] is rotated left by 6, so the
                // rotation lands on the byte from index 9.
                byte swap_76 = data[9];
                data[9] = data[8];
                data[8] = swap_76;
                // Rotates data[2] left by 1. Correct rotates it left by 7.
                byte _r72 = (byte)((data[2] >> 7) & 0xff);
                data[2] = (byte)((data[2] << 1) & 0xff);
                data[2] = (byte)((data[2] | _r72) & 0xff);
                byte _r74 = (byte)((data[8] >> 2) & 0xff);
                data[8] = (byte)((data[8] << 6) & 0xff);
                data[8] = (byte)((data[8] | _r74) & 0xff);
                return;
            }
            // 32 bytes or more: indices up to 26 are used, and bytes after that keep their values.
            byte _r80 = (byte)((data[7] >> 7) & 0xff);
            data[7] = (byte)((data[7] << 1) & 0xff);
            data[7] = (byte)((data[7] | _r80) & 0xff);
            byte swap_82 = data[1];
            data[1] = data[24];
            data[24] = swap_82;
            data[25] = (byte)(data[25] ^ 185);
            // Swaps bits 1 and 2 of data[13], so 0x02 becomes 0x04.
            byte right_shift_98 = (byte)((data[13] >> 2) & 1);
            byte left_shift_75 = (byte)((data[13] >> 1) & 1);
            if(right_shift_98 > 0){
                data[13] |= 2;
            }
            else{
                data[13] &= unchecked((byte)-3);
            }
            if(left_shift_75 > 0){
                data[13] |= 4;
            }
            else{
                data[13] &= unchecked((byte)-5);
            }
            // data[22] and data[18] trade places. The swap is its own inverse.
            byte swap_93 = data[22];
            data[22] = data[18];
            data[18] = swap_93;
            data[26] = (byte)(data[26] ^ 107);
            data[3] = (byte)(data[3] ^ 133);
            // Swaps bits 4 and 6 of data[23]. Both are read first, so 0x40 becomes 0x10.
            byte right_shift_103 = (byte)((data[23] >> 6) & 1);
            byte left_shift_79 = (byte)((data[23] >> 4) & 1);
            if(right_shift_103 > 0){
                data[23] |= 16;
            }
            else{
                data[23] &= unchecked((byte)-17);
            }
            if(left_shift_79 > 0){
                data[23] |= 64;
            }
            else{
                data[23] &= unchecked((byte)-65);
            }
            data[12] = (byte)(data[12] ^ 60);
        }

        /// <summary>
        /// Inverts Twist. Each rotation left by n is undone by a rotation left by 8−n, and every
        /// step runs in reverse order. Length is capped as in Twist.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // The thresholds match Twist's, which pairs each length with the inverse of the steps
            // Twist ran for it.
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // Twist's last steps are undone first. A rotation left by 6 cancels data[1]'s
                // rotation by 2, and a rotation left by 7 cancels data[3]'s rotation by 1.
                byte _r110 = (byte)((data[1] >> 2) & 0xff);
                data[1] = (byte)((data[1] << 6) & 0xff);
                data[1] = (byte)((data[1] | _r110) & 0xff);
                byte _r112 = (byte)((data[3] >> 1) & 0xff);
                data[3] = (byte)((data[3] << 7) & 0xff);
                data[3] = (byte)((data[3] | _r112) & 0xff);
                // XOR with 19 comes only after data[1]'s rotation is undone, reversing Twist's
                // XOR-then-rotate order.
                data[1] = (byte)(data[1] ^ 19);
                byte swap_127 = data[2];
                data[2] = data[2];
                data[2] = swap_127;
                // The nibble swap of data[1] is repeated unchanged, since two rotations by 4 make
                // a full turn.
                byte _r124 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | _r124) & 0xff);
                // The XOR with 81 is repeated to restore data[2].
                data[2] = (byte)(data[2] ^ 81);
                byte swap_141 = data[2];
                data[2] = data[1];
                data[1] = swap_141;
                byte swap_143 = data[1];
                data[1] = data[2];
                data[2] = swap_143;
                return;
            }
            if (length < 16)
            {
                // data[4] is XORed with 218 first here and rotated last, the reverse of Twist,
                // which rotated first.
                data[4] = (byte)(data[4] ^ 218);
                // data[0] is rotated back (left by 6), XORed with 56, and only then swapped back
                // into data[3], undoing Twist's steps on it in reverse.
                byte _r154 = (byte)((data[0] >> 2) & 0xff);
                data[0] = (byte)((data[0] << 6) & 0xff);
                data[0] = (byte)((data[0] | _r154) & 0xff);
                data[0] = (byte)(data[0] ^ 56);
                byte swap_153 = data[3];
                data[3] = data[0];
                data[0] = swap_153;
                byte right_shift_163 = (byte)((data[3] >> 3) & 1);
                byte left_shift_135 = (byte)((data[3] >> 3) & 1);
                if(right_shift_163 > 0){
                    data[3] |= 8;
                }
                else{
                    data[3] &= unchecked((byte)-9);
                }
                if(left_shift_135 > 0){
                    data[3] |= 8;
                }
                else{
                    data[3] &= unchecked((byte)-9);
                }
                // Rotations left by 7 and 2 cancel Twist's rotations of data[7] by 1 and data[5]
                // by 6.
                byte _r167 = (byte)((data[7] >> 1) & 0xff);
                data[7] = (byte)((data[7] << 7) & 0xff);
                data[7] = (byte)((data[7] | _r167) & 0xff);
                byte _r169 = (byte)((data[5] >> 6) & 0xff);
                data[5] = (byte)((data[5] << 2) & 0xff);
                data[5] = (byte)((data[5] | _r169) & 0xff);
                // data[5] is XORed only after its rotation is undone.
                data[5] = (byte)(data[5] ^ 80);
                byte swap_176 = data[2];
                data[2] = data[2];
                data[2] = swap_176;
                byte _r178 = (byte)((data[4] >> 6) & 0xff);
                data[4] = (byte)((data[4] << 2) & 0xff);
                data[4] = (byte)((data[4] | _r178) & 0xff);
                return;
            }
            if (length < 32)
            {
                // Rotations left by 2 and 7 cancel Twist's rotations of data[8] by 6 and data[2]
                // by 1. data[8] is rotated back while it still holds the byte Twist rotated,
                // before the swap returns it to index 9.
                byte _r182 = (byte)((data[8] >> 6) & 0xff);
                data[8] = (byte)((data[8] << 2) & 0xff);
                data[8] = (byte)((data[8] | _r182) & 0xff);
                byte _r184 = (byte)((data[2] >> 1) & 0xff);
                data[2] = (byte)((data[2] << 7) & 0xff);
                data[2] = (byte)((data[2] | _r184) & 0xff);
                byte swap_186 = data[9];
                data[9] = data[8];
                data[8] = swap_186;
                // Swapping bits 4 and 5 is its own inverse, so the step is repeated unchanged.
                byte right_shift_203 = (byte)((data[7] >> 4) & 1);
                byte left_shift_168 = (byte)((data[7] >> 5) & 1);
                if(right_shift_203 > 0){
                    data[7] |= 32;
                }
                else{
                    data[7] &= unchecked((byte)-33);
                }
                if(left_shift_168 > 0){
                    data[7] |= 16;
                }
                else{
                    data[7] &= unchecked((byte)-17);
                }
                byte swap_205 = data[15];
                data[15] = data[15];
                data[15] = swap_205;
                // The XOR with 129 restores data[10], which Twist changed first.
                data[10] = (byte)(data[10] ^ 129);
                return;
            }
            // 32 bytes or more: Twist's last step, the XOR of data[12], is undone first.
            data[12] = (byte)(data[12] ^ 60);
            // The bit swaps on data[23] and data[13] are their own inverses and run as in Twist,
            // only at mirrored positions in the sequence.
            byte right_shift_223 = (byte)((data[23] >> 6) & 1);
            byte left_shift_185 = (byte)((data[23] >> 4) & 1);
            if(right_shift_223 > 0){
                data[23] |= 16;
            }
            else{
                data[23] &= unchecked((byte)-17);
            }
            if(left_shift_185 > 0){
                data[23] |= 64;
            }
            else{
                data[23] &= unchecked((byte)-65);
            }
            data[3] = (byte)(data[3] ^ 133);
            data[26] = (byte)(data[26] ^ 107);
            byte swap_224 = data[22];
            data[22] = data[18];
            data[18] = swap_224;
            byte right_shift_232 = (byte)((data[13] >> 2) & 1);
            byte left_shift_195 = (byte)((data[13] >> 1) & 1);
            if(right_shift_232 > 0){
                data[13] |= 2;
            }
            else{
                data[13] &= unchecked((byte)-3);
            }
            if(left_shift_195 > 0){
                data[13] |= 4;
            }
            else{
                data[13] &= unchecked((byte)-5);
            }
            // The XORs with 185, 107 and 133 each touch a byte no other step in this case changes,
            // so only the swaps and rotations need exact ordering.
            data[25] = (byte)(data[25] ^ 185);
            byte swap_243 = data[1];
            data[1] = data[24];
            data[24] = swap_243;
            // A rotation left by 7 undoes Twist's first step, the rotation of data[7] left by 1.
            byte _r248 = (byte)((data[7] >> 1) & 0xff);
            data[7] = (byte)((data[7] << 7) & 0xff);
            data[7] = (byte)((data[7] | _r248) & 0xff);
        }
    }
}
