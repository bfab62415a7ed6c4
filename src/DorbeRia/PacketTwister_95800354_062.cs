/*
 * Scrambles a byte buffer in place with XORs against constants, byte swaps, 8-bit rotations and
 * swaps of two bits inside one byte, and Correct restores it. Both methods cap length at
 * data.Length and choose one of five cases from it. Under 4 bytes nothing changes. The 4–7, 8–15,
 * 16–31 and 32-and-up cases write only fixed indices below the smallest length of their case (at
 * most 3, 7, 13 and 31), so no index runs past the array. Correct undoes each step of the same
 * case, last step first, so it restores the bytes only when its length falls in the same case as
 * the one Twist got.
 */
using System;

namespace DorbeRia
{
    /// <summary>
    /// Declares no fields. Each call works only on the buffer passed in, so calls on different
    /// buffers do not affect each other.
    /// </summary>
    public class PacketTwister_95800354_062 : PacketTwister
    {
        public PacketTwister_95800354_062() : base() { }

        /// <summary>
        /// Changes data in place. Length only chooses the case and never limits which indices are
        /// written. A zero or negative length falls into the under-4 exit, and a null data throws
        /// when data.Length is read.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Capping length here keeps short arrays from being indexed past their end. Correct
            // caps it the same way.
            length = Math.Min(data.Length, length);
            // Every case below reads data[3] or higher, so buffers shorter than 4 bytes are
            // returned unchanged.
            if (length < 4)
            {
                return;
            }
            length = Math.Min(data.Length, length);
            // 4 to 7 bytes: only indices 0 to 3 are read or written.
            if (length < 8)
            {
                byte right_shift_09 = (byte)((data[3] >> 2) & 1);
                byte left_shift_36 = (byte)((data[3] >> 2) & 1);
                if(right_shift_09 > 0){
                    data[3] |= 4;
                }
                else{
                    data[3] &= unchecked((byte)-5);
                }
                if(left_shift_36 > 0){
                    data[3] |= 4;
                }
                else{
                    data[3] &= unchecked((byte)-5);
                }
                // An XOR with a constant is its own inverse (x ^ 211 ^ 211 = x), so Correct
                // repeats it as its final step.
                data[0] = (byte)(data[0] ^ 211);
                // Later steps hit whatever byte earlier swaps moved into an index, so reordering
                // any two steps changes the output, and Correct's mirrored order would have to
                // change with it.
                byte swap_0 = data[0];
                data[0] = data[1];
                data[1] = swap_0;
                data[3] = (byte)(data[3] ^ 85);
                // Swaps bits 2 and 5 of data[1]. Both bits are read before either write, so the
                // second write still sees the old value. For example, 0x04 (only bit 2 set)
                // becomes 0x20.
                byte right_shift_31 = (byte)((data[1] >> 2) & 1);
                byte left_shift_18 = (byte)((data[1] >> 5) & 1);
                if(right_shift_31 > 0){
                    data[1] |= 32;
                }
                else{
                    data[1] &= unchecked((byte)-33);
                }
                if(left_shift_18 > 0){
                    data[1] |= 4;
                }
                else{
                    data[1] &= unchecked((byte)-5);
                }
                // Rotates data[1] left by 7, which is right by 1. It ORs the byte shifted left 7
                // with the byte shifted right 1, and & 0xff drops the bits the int shift pushed
                // past bit 7. For example, 0x81 gives 0x80 | 0x40 = 0xC0.
                byte _r150 = (byte)((data[1] >> 1) & 0xff);
                data[1] = (byte)((data[1] << 7) & 0xff);
                data[1] = (byte)((data[1] | _r150) & 0xff);
                byte swap_3 = data[3];
                data[3] = data[2];
                data[2] = swap_3;
                // Rotations of data[2] left by 5 and then by 7 add up to a rotation left by 12 mod
                // 8 = 4. Correct cancels them with rotations left by 1 and 3.
                byte _r157 = (byte)((data[2] >> 3) & 0xff);
                data[2] = (byte)((data[2] << 5) & 0xff);
                data[2] = (byte)((data[2] | _r157) & 0xff);
                byte _r159 = (byte)((data[2] >> 1) & 0xff);
                data[2] = (byte)((data[2] << 7) & 0xff);
                data[2] = (byte)((data[2] | _r159) & 0xff);
                byte swap_5 = data[1];
                data[1] = data[2];
                data[2] = swap_5;
                // The XOR falls on the old data[1], which the swap just moved into index 2.
                data[2] = (byte)(data[2] ^ 137);
                return;
            }
            // 8 to 15 bytes: indices up to 7 are used.
            if (length < 16)
            {
                byte swap_15 = data[3];
                data[3] = data[2];
                data[2] = swap_15;
                // Swaps bits 1 and 2 of data[2], so 0x02 becomes 0x04. This happens after data[2]
                // received the old data[3].
                byte right_shift_25 = (byte)((data[2] >> 1) & 1);
                byte left_shift_25 = (byte)((data[2] >> 2) & 1);
                if(right_shift_25 > 0){
                    data[2] |= 4;
                }
                else{
                    data[2] &= unchecked((byte)-5);
                }
                if(left_shift_25 > 0){
                    data[2] |= 2;
                }
                else{
                    data[2] &= unchecked((byte)-3);
                }
                // Rotates data[7] left by 3. For example, 0x81 gives 0x08 | 0x04 = 0x0C. Correct
                // rotates it left by 5.
                byte _r179 = (byte)((data[7] >> 5) & 0xff);
                data[7] = (byte)((data[7] << 3) & 0xff);
                data[7] = (byte)((data[7] | _r179) & 0xff);
                byte swap_17 = data[2];
                data[2] = data[5];
                data[5] = swap_17;
                data[0] = (byte)(data[0] ^ 174);
                byte _r185 = (byte)((data[4] >> 5) & 0xff);
                data[4] = (byte)((data[4] << 3) & 0xff);
                data[4] = (byte)((data[4] | _r185) & 0xff);
                return;
            }
            // 16 to 31 bytes: indices up to 13 are used.
            if (length < 32)
            {
                // The two swaps chain. Old data[1] ends in data[3], old data[13] in data[1], and
                // old data[3] in data[13].
                byte swap_23 = data[3];
                data[3] = data[1];
                data[1] = swap_23;
                byte swap_25 = data[1];
                data[1] = data[13];
                data[13] = swap_25;
                data[2] = (byte)(data[2] ^ 240);
                // Rotates data[10] left by 6, which is right by 2.
                byte _r195 = (byte)((data[10] >> 2) & 0xff);
                data[10] = (byte)((data[10] << 6) & 0xff);
                data[10] = (byte)((data[10] | _r195) & 0xff);
                return;
            }
            // 32 bytes or more: fixed indices up to 31 are used, so bytes past index 31 keep their
            // values.
            byte swap_33 = data[24];
            data[24] = data[5];
            data[5] = swap_33;
            // Swaps bits 5 and 6 of data[19]. data[19] is swapped with data[25] further down, so
            // this change ends up in data[25].
            byte right_shift_121 = (byte)((data[19] >> 6) & 1);
            byte left_shift_90 = (byte)((data[19] >> 5) & 1);
            if(right_shift_121 > 0){
                data[19] |= 32;
            }
            else{
                data[19] &= unchecked((byte)-33);
            }
            if(left_shift_90 > 0){
                data[19] |= 64;
            }
            else{
                data[19] &= unchecked((byte)-65);
            }
            // Swaps bits 1 and 4 of data[4]. The final step moves data[4] into data[26], so
            // Correct must swap that pair back before it repeats this bit swap.
            byte right_shift_99 = (byte)((data[4] >> 1) & 1);
            byte left_shift_58 = (byte)((data[4] >> 4) & 1);
            if(right_shift_99 > 0){
                data[4] |= 16;
            }
            else{
                data[4] &= unchecked((byte)-17);
            }
            if(left_shift_58 > 0){
                data[4] |= 2;
            }
            else{
                data[4] &= unchecked((byte)-3);
            }
            byte swap_59 = data[0];
            data[0] = data[6];
            data[6] = swap_59;
            // Rotates data[27] left by 2. Correct rotates it left by 6.
            byte _r300 = (byte)((data[27] >> 6) & 0xff);
            data[27] = (byte)((data[27] << 2) & 0xff);
            data[27] = (byte)((data[27] | _r300) & 0xff);
            byte swap_66 = data[17];
            data[17] = data[10];
            data[10] = swap_66;
            data[13] = (byte)(data[13] ^ 76);
            byte swap_72 = data[25];
            data[25] = data[19];
            data[19] = swap_72;
            data[23] = (byte)(data[23] ^ 112);
            // data[31] is rotated left by 2 and data[30] left by 6. Correct cancels these with
            // rotations by 6 and 2.
            byte _r318 = (byte)((data[31] >> 6) & 0xff);
            data[31] = (byte)((data[31] << 2) & 0xff);
            data[31] = (byte)((data[31] | _r318) & 0xff);
            byte _r320 = (byte)((data[30] >> 2) & 0xff);
            data[30] = (byte)((data[30] << 6) & 0xff);
            data[30] = (byte)((data[30] | _r320) & 0xff);
            // This swap is the last step here, and Correct repeats it as its first.
            byte swap_80 = data[4];
            data[4] = data[26];
            data[26] = swap_80;
        }

        /// <summary>
        /// Applies the inverse of every Twist step in reverse order. Like Twist, length is
        /// capped to data.Length.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            // The case thresholds must match Twist's exactly, so that each length reaches the
            // inverse of the steps Twist ran for it.
            if (length < 4)
            {
                return;
            }
            if (length < 8)
            {
                // Twist's last two steps are undone first: the XOR with 137, then the swap of
                // data[1] and data[2].
                data[2] = (byte)(data[2] ^ 137);
                byte swap_84 = data[1];
                data[1] = data[2];
                data[2] = swap_84;
                // Rotations left by 1 and then 3 cancel Twist's rotations of data[2] by 5 and 7,
                // since 1 + 3 + 5 + 7 = 16, two whole turns.
                byte _r564 = (byte)((data[2] >> 7) & 0xff);
                data[2] = (byte)((data[2] << 1) & 0xff);
                data[2] = (byte)((data[2] | _r564) & 0xff);
                byte _r566 = (byte)((data[2] >> 5) & 0xff);
                data[2] = (byte)((data[2] << 3) & 0xff);
                data[2] = (byte)((data[2] | _r566) & 0xff);
                byte swap_90 = data[3];
                data[3] = data[2];
                data[2] = swap_90;
                // Rotating data[1] left by 1 cancels Twist's rotation left by 7. For example, 0xC0
                // goes back to 0x81.
                byte _r573 = (byte)((data[1] >> 7) & 0xff);
                data[1] = (byte)((data[1] << 1) & 0xff);
                data[1] = (byte)((data[1] | _r573) & 0xff);
                // Swapping bits 2 and 5 is its own inverse, so the step is repeated unchanged. It
                // must come after the rotation above, because Twist ran it before rotating.
                byte right_shift_600 = (byte)((data[1] >> 2) & 1);
                byte left_shift_480 = (byte)((data[1] >> 5) & 1);
                if(right_shift_600 > 0){
                    data[1] |= 32;
                }
                else{
                    data[1] &= unchecked((byte)-33);
                }
                if(left_shift_480 > 0){
                    data[1] |= 4;
                }
                else{
                    data[1] &= unchecked((byte)-5);
                }
                data[3] = (byte)(data[3] ^ 85);
                byte swap_603 = data[0];
                data[0] = data[1];
                data[1] = swap_603;
                // Restores the original data[0], which Twist XORed before moving it to data[1].
                data[0] = (byte)(data[0] ^ 211);
                byte right_shift_614 = (byte)((data[3] >> 2) & 1);
                byte left_shift_493 = (byte)((data[3] >> 2) & 1);
                if(right_shift_614 > 0){
                    data[3] |= 4;
                }
                else{
                    data[3] &= unchecked((byte)-5);
                }
                if(left_shift_493 > 0){
                    data[3] |= 4;
                }
                else{
                    data[3] &= unchecked((byte)-5);
                }
                return;
            }
            if (length < 16)
            {
                // A rotation left by 5 cancels Twist's rotation of data[4] left by 3. The XOR of
                // data[0] that follows touches a different byte.
                byte _r641 = (byte)((data[4] >> 3) & 0xff);
                data[4] = (byte)((data[4] << 5) & 0xff);
                data[4] = (byte)((data[4] | _r641) & 0xff);
                data[0] = (byte)(data[0] ^ 174);
                byte swap_647 = data[2];
                data[2] = data[5];
                data[5] = swap_647;
                // A rotation left by 5 cancels data[7]'s rotation left by 3.
                byte _r651 = (byte)((data[7] >> 3) & 0xff);
                data[7] = (byte)((data[7] << 5) & 0xff);
                data[7] = (byte)((data[7] | _r651) & 0xff);
                // Bits 1 and 2 of data[2] are swapped back while data[2] still holds the byte that
                // came from data[3]. Only after that does the last swap return it.
                byte right_shift_665 = (byte)((data[2] >> 1) & 1);
                byte left_shift_525 = (byte)((data[2] >> 2) & 1);
                if(right_shift_665 > 0){
                    data[2] |= 4;
                }
                else{
                    data[2] &= unchecked((byte)-5);
                }
                if(left_shift_525 > 0){
                    data[2] |= 2;
                }
                else{
                    data[2] &= unchecked((byte)-3);
                }
                byte swap_670 = data[3];
                data[3] = data[2];
                data[2] = swap_670;
                return;
            }
            if (length < 32)
            {
                // A rotation left by 2 cancels Twist's rotation of data[10] left by 6.
                byte _r679 = (byte)((data[10] >> 6) & 0xff);
                data[10] = (byte)((data[10] << 2) & 0xff);
                data[10] = (byte)((data[10] | _r679) & 0xff);
                data[2] = (byte)(data[2] ^ 240);
                // The swaps run in reverse order. In Twist's order, old data[1] would land in
                // data[13] instead of back in data[1].
                byte swap_686 = data[1];
                data[1] = data[13];
                data[13] = swap_686;
                byte swap_687 = data[3];
                data[3] = data[1];
                data[1] = swap_687;
                return;
            }
            // 32 bytes or more: each of Twist's steps in this case is undone, from last to first.
            byte swap_693 = data[4];
            data[4] = data[26];
            data[26] = swap_693;
            // data[30] rotated left by 2 and data[31] left by 6 cancel Twist's rotations by 6 and
            // 2.
            byte _r700 = (byte)((data[30] >> 6) & 0xff);
            data[30] = (byte)((data[30] << 2) & 0xff);
            data[30] = (byte)((data[30] | _r700) & 0xff);
            byte _r702 = (byte)((data[31] >> 2) & 0xff);
            data[31] = (byte)((data[31] << 6) & 0xff);
            data[31] = (byte)((data[31] | _r702) & 0xff);
            data[23] = (byte)(data[23] ^ 112);
            // data[19] and data[25] are swapped back before the bit swap on data[19] below, so
            // that bit swap hits the same byte Twist changed.
            byte swap_712 = data[25];
            data[25] = data[19];
            data[19] = swap_712;
            data[13] = (byte)(data[13] ^ 76);
            byte swap_718 = data[17];
            data[17] = data[10];
            data[10] = swap_718;
            byte _r716 = (byte)((data[27] >> 2) & 0xff);
            data[27] = (byte)((data[27] << 6) & 0xff);
            data[27] = (byte)((data[27] | _r716) & 0xff);
            byte swap_724 = data[0];
            data[0] = data[6];
            data[6] = swap_724;
            // data[4] came back from data[26] at the start of this case, so its bits 1 and 4 can
            // be swapped back here.
            byte right_shift_743 = (byte)((data[4] >> 1) & 1);
            byte left_shift_603 = (byte)((data[4] >> 4) & 1);
            if(right_shift_743 > 0){
                data[4] |= 16;
            }
            else{
                data[4] &= unchecked((byte)-17);
            }
            if(left_shift_603 > 0){
                data[4] |= 2;
            }
            else{
                data[4] &= unchecked((byte)-3);
            }
            byte right_shift_757 = (byte)((data[19] >> 6) & 1);
            byte left_shift_613 = (byte)((data[19] >> 5) & 1);
            if(right_shift_757 > 0){
                data[19] |= 32;
            }
            else{
                data[19] &= unchecked((byte)-33);
            }
            if(left_shift_613 > 0){
                data[19] |= 64;
            }
            else{
                data[19] &= unchecked((byte)-65);
            }
            byte swap_731 = data[24];
            data[24] = data[5];
            data[5] = swap_731;
        }
    }
}
