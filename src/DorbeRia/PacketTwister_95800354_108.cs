/*
 * Scrambles the start of a byte buffer in place in a way that can be undone. The clamped length
 * picks one of four fixed step sequences: 4–7, 8–15, 16–31, or 32 and more bytes. The steps are
 * XORs with constants, rotations within a byte, swaps of two bits inside one byte, and swaps of
 * two bytes. Each sequence touches only indexes below its bracket's lower bound, so no index past
 * 24 ever changes and no access runs off the array. The class has no fields, so the buffer passed
 * in is the only thing Twist and Correct share.
 */
using System;
using UnityEngine;
using System.Linq;

namespace DorbeRia
{
	public class PacketTwister_95800354_108 : PacketTwister
	{
        public PacketTwister_95800354_108()
        {
        }

        /// <summary>
        /// Works in place and returns nothing. A null array throws at data.Length before any byte
        /// changes. No bracket reads or writes a byte at index length or above. Bytes inside the
        /// bracket that no step names keep their values.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
                        // Clamping stops a length larger than the array from picking a bracket
                        // whose indexes the array lacks. For example, a 10-byte array passed with
                        // length 40 runs the 8–15 steps, not the 32-and-up steps that reach index
                        // 24.
                        length = Math.Min(data.Length, length);
            // Buffers under 4 bytes, and zero or negative lengths, come back unchanged, since the
            // smallest bracket writes up to index 3.
            if (length < 4) { return; } 
		                    length = Math.Min(data.Length, length);
                    // The brackets are tested from smallest upward and each one returns at its
                    // end, so one sequence runs per call.
                    if (length < 8)
                    {
                byte MXTmpVar_0;
                // Rotates data[1] left by 2. The top two bits, saved in the temporary, come back
                // in at the bottom after the shift, which the byte cast truncates. Example: 193
                // (1100_0001) gives 3 from the right shift and 4 from the left shift, so the
                // result is 7.
                MXTmpVar_0 = (byte)((data[1] >> 6) & 255);
                data[1] <<= 2; 
                data[1] = (byte)((data[1] | MXTmpVar_0) & 255);

                // The XOR with 236 undoes itself. It comes before the bit 1/6 swap below, and the
                // order matters: 236 has bit 6 set and bit 1 clear, so swapping those bits first
                // would change which bit the mask flips.
                data[3] = (byte)(data[3] ^ 236);

                byte MXTmpVar_1;
                MXTmpVar_1 = data[0];
                data[0] = data[0];
                data[0] = MXTmpVar_1;

                byte MXTmpVar_2;
                byte MXTmpVar_3;
                // Swaps bits 1 and 6 of data[3]. Both bits are read into temporaries before either
                // is written, so each write uses the old value. Example: 2 (only bit 1 set)
                // becomes 64 (only bit 6 set). Running it twice restores the byte.
                MXTmpVar_2 = (byte)((data[3] >> 1) & 1);
                MXTmpVar_3 = (byte)((data[3] >> 6) & 1);
                if (MXTmpVar_2 > 0) { data[3] |= 64; }else { data[3] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_3 > 0) { data[3] |= 2; }else { data[3] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_4;
                // A second left rotation by 2, so data[1] ends up rotated left by 4 in total.
                // Correct rotates it right by 2 twice.
                MXTmpVar_4 = (byte)((data[1] >> 6) & 255);
                data[1] <<= 2; 
                data[1] = (byte)((data[1] | MXTmpVar_4) & 255);

                byte MXTmpVar_5;
                MXTmpVar_5 = data[1];
                data[1] = data[1];
                data[1] = MXTmpVar_5;

                // In this bracket data[2] is changed by this XOR alone; for example, 0 becomes 18.
                data[2] = (byte)(data[2] ^ 18);

                byte MXTmpVar_6;
                byte MXTmpVar_7;
                MXTmpVar_6 = (byte)((data[2] >> 2) & 1);
                MXTmpVar_7 = (byte)((data[2] >> 2) & 1);
                if (MXTmpVar_6 > 0) { data[2] |= 4; }else { data[2] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_7 > 0) { data[2] |= 4; }else { data[2] &= unchecked((byte)~(1<<2));}

                    return;
                }
                // 8 to 15 bytes: the steps touch indexes 0 to 4 and 7, so bytes 5 and 6 keep their
                // values.
                if (length < 16)
                    {
                byte MXTmpVar_8;
                MXTmpVar_8 = data[7];
                data[7] = data[7];
                data[7] = MXTmpVar_8;

                byte MXTmpVar_10;
                byte MXTmpVar_11;
                // Swaps bits 3 and 7 of data[7] before the XORs with 59 and 240. No step between
                // those two XORs touches data[7], so together they act as an XOR with 203. Correct
                // removes both before undoing this swap.
                MXTmpVar_10 = (byte)((data[7] >> 3) & 1);
                MXTmpVar_11 = (byte)((data[7] >> 7) & 1);
                if (MXTmpVar_10 > 0) { data[7] |= 128; }else { data[7] &= unchecked((byte)~(1<<7));}
                if (MXTmpVar_11 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}

                data[7] = (byte)(data[7] ^ 59);

                byte MXTmpVar_12;
                byte MXTmpVar_13;
                MXTmpVar_12 = (byte)((data[1] >> 5) & 1);
                MXTmpVar_13 = (byte)((data[1] >> 2) & 1);
                if (MXTmpVar_12 > 0) { data[1] |= 4; }else { data[1] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_13 > 0) { data[1] |= 32; }else { data[1] &= unchecked((byte)~(1<<5));}

                byte MXTmpVar_14;
                // Rotates data[3] right by 1, written as a left shift by 7 joined with a right
                // shift by 1; for example, 1 becomes 128. The swap below then moves this byte to
                // index 2.
                MXTmpVar_14 = (byte)((data[3] >> 1) & 255);
                data[3] <<= 7; 
                data[3] = (byte)((data[3] | MXTmpVar_14) & 255);

                data[7] = (byte)(data[7] ^ 240);

                byte MXTmpVar_15;
                // After this exchange data[2] holds the rotated old data[3], and data[3] holds the
                // old data[2], which no later step in this bracket changes.
                MXTmpVar_15 = data[2];
                data[2] = data[3];
                data[3] = MXTmpVar_15;

                byte MXTmpVar_16;
                // Rotates data[0] left by 2, and just below data[4] left by 3. Neither byte is
                // touched anywhere else in this bracket.
                MXTmpVar_16 = (byte)((data[0] >> 6) & 255);
                data[0] <<= 2; 
                data[0] = (byte)((data[0] | MXTmpVar_16) & 255);

                byte MXTmpVar_17;
                MXTmpVar_17 = (byte)((data[4] >> 5) & 255);
                data[4] <<= 3; 
                data[4] = (byte)((data[4] | MXTmpVar_17) & 255);

                byte MXTmpVar_18;
                byte MXTmpVar_19;
                MXTmpVar_18 = (byte)((data[7] >> 3) & 1);
                MXTmpVar_19 = (byte)((data[7] >> 3) & 1);
                if (MXTmpVar_18 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_19 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}

                byte MXTmpVar_20;
                MXTmpVar_20 = data[3];
                data[3] = data[3];
                data[3] = MXTmpVar_20;

                byte MXTmpVar_21;
                // Rotates data[1] right by 1 after its bit 2/5 swap. Correct must undo this
                // rotation first, because a rotated byte no longer has the swapped bits at
                // positions 2 and 5.
                MXTmpVar_21 = (byte)((data[1] >> 1) & 255);
                data[1] <<= 7; 
                data[1] = (byte)((data[1] | MXTmpVar_21) & 255);

                    return;
                }

                // 16 to 31 bytes: only indexes 1, 3, 4, 5, 8, 9, 10, 11, 12, 14 and 15 change.
                if (length < 32)
                        {
                byte MXTmpVar_22;
                MXTmpVar_22 = data[5];
                // The byte swapped into index 5 is the old data[10], so the rotation below acts on
                // that value, while the old data[5] sits unrotated at index 10.
                data[5] = data[10];
                data[10] = MXTmpVar_22;

                data[12] = (byte)(data[12] ^ 89);

                byte MXTmpVar_23;
                MXTmpVar_23 = (byte)((data[5] >> 1) & 255);
                data[5] <<= 7; 
                data[5] = (byte)((data[5] | MXTmpVar_23) & 255);

                byte MXTmpVar_24;
                MXTmpVar_24 = data[1];
                data[1] = data[14];
                data[14] = MXTmpVar_24;

                byte MXTmpVar_25;
                MXTmpVar_25 = (byte)((data[9] >> 1) & 255);
                data[9] <<= 7; 
                data[9] = (byte)((data[9] | MXTmpVar_25) & 255);

                byte MXTmpVar_26;
                // Rotating by 4 swaps the two nibbles; for example, 0x12 (18) becomes 0x21 (33).
                // The step undoes itself, so Correct repeats it unchanged.
                MXTmpVar_26 = (byte)((data[8] >> 4) & 255);
                data[8] <<= 4; 
                data[8] = (byte)((data[8] | MXTmpVar_26) & 255);

                byte MXTmpVar_27;
                MXTmpVar_27 = (byte)((data[15] >> 1) & 255);
                data[15] <<= 7; 
                data[15] = (byte)((data[15] | MXTmpVar_27) & 255);

                byte MXTmpVar_28;
                MXTmpVar_28 = data[4];
                data[4] = data[3];
                data[3] = MXTmpVar_28;

                byte MXTmpVar_29;
                byte MXTmpVar_30;
                // Swaps bits 4 and 7 of data[11]; for example, 16 becomes 128.
                MXTmpVar_29 = (byte)((data[11] >> 4) & 1);
                MXTmpVar_30 = (byte)((data[11] >> 7) & 1);
                if (MXTmpVar_29 > 0) { data[11] |= 128; }else { data[11] &= unchecked((byte)~(1<<7));}
                if (MXTmpVar_30 > 0) { data[11] |= 16; }else { data[11] &= unchecked((byte)~(1<<4));}

                    return;
                }

                // 32 bytes or more: no later bracket exists, so this sequence runs for every
                // remaining length and never touches an index past 24, whatever the buffer size.
                data[8] = (byte)(data[8] ^ 52);

                byte MXTmpVar_31;
                // Together with the swap of 14 and 21 below, this makes a three-way move: the old
                // data[21] ends at index 2, the old data[2] at index 14, and the old data[14] at
                // index 21.
                MXTmpVar_31 = data[21];
                data[21] = data[2];
                data[2] = MXTmpVar_31;

                byte MXTmpVar_32;
                byte MXTmpVar_33;
                MXTmpVar_32 = (byte)((data[15] >> 1) & 1);
                MXTmpVar_33 = (byte)((data[15] >> 6) & 1);
                if (MXTmpVar_32 > 0) { data[15] |= 64; }else { data[15] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_33 > 0) { data[15] |= 2; }else { data[15] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_34;
                MXTmpVar_34 = data[14];
                data[14] = data[21];
                data[21] = MXTmpVar_34;

                // data[7] and data[24] are each changed by one step only, so where those steps sit
                // in the sequence does not affect the result.
                data[7] = (byte)(data[7] ^ 54);

                byte MXTmpVar_35;
                byte MXTmpVar_36;
                MXTmpVar_35 = (byte)((data[24] >> 2) & 1);
                MXTmpVar_36 = (byte)((data[24] >> 1) & 1);
                if (MXTmpVar_35 > 0) { data[24] |= 2; }else { data[24] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_36 > 0) { data[24] |= 4; }else { data[24] &= unchecked((byte)~(1<<2));}

                byte MXTmpVar_37;
                // data[8] was XORed with 52 first and is rotated left by 2 last. Correct rotates
                // it back before removing the XOR, because 52 rotated is a different mask.
                MXTmpVar_37 = (byte)((data[8] >> 6) & 255);
                data[8] <<= 2; 
                data[8] = (byte)((data[8] | MXTmpVar_37) & 255);
        }

        /// <summary>
        /// Inverse of Twist. It runs each bracket's steps backwards. length must select the same
        /// bracket Twist used, or the bytes come out scrambled differently. Like Twist, length is
        /// clamped to data.Length here.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {
                        length = Math.Min(data.Length, length);
                        // Same cutoff as Twist: below 4 bytes Twist changed nothing, so nothing is
                        // undone.
                        if (length < 4) { return; } 
		                    // Each step list here mirrors Twist's for the same bracket. Adding or
		                    // reordering a step in one method needs the matching inverse at the
		                    // mirrored position in the other.
		                    if (length < 8)
                    {
                byte MXTmpVar_38;
                byte MXTmpVar_39;
                MXTmpVar_38 = (byte)((data[2] >> 2) & 1);
                MXTmpVar_39 = (byte)((data[2] >> 2) & 1);
                if (MXTmpVar_38 > 0) { data[2] |= 4; }else { data[2] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_39 > 0) { data[2] |= 4; }else { data[2] &= unchecked((byte)~(1<<2));}

                // Removes the XOR with 18, using the same constant, since XOR undoes itself.
                data[2] = (byte)(data[2] ^ 18);

                byte MXTmpVar_40;
                MXTmpVar_40 = data[1];
                data[1] = data[1];
                data[1] = MXTmpVar_40;

                byte MXTmpVar_41;
                // Rotates data[1] right by 2, written as a left shift by 6 joined with a right
                // shift by 2. Example: 7 gives 1 and 192, so 193, which reverses Twist's example.
                // It runs twice in this bracket to undo Twist's two left rotations.
                MXTmpVar_41 = (byte)((data[1] >> 2) & 255);
                data[1] <<= 6; 
                data[1] = (byte)((data[1] | MXTmpVar_41) & 255);

                byte MXTmpVar_42;
                byte MXTmpVar_43;
                // The same bit 1/6 swap as in Twist, which undoes itself. It runs before the XOR
                // with 236 below because Twist applied the XOR first.
                MXTmpVar_42 = (byte)((data[3] >> 1) & 1);
                MXTmpVar_43 = (byte)((data[3] >> 6) & 1);
                if (MXTmpVar_42 > 0) { data[3] |= 64; }else { data[3] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_43 > 0) { data[3] |= 2; }else { data[3] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_44;
                MXTmpVar_44 = data[0];
                data[0] = data[0];
                data[0] = MXTmpVar_44;

                data[3] = (byte)(data[3] ^ 236);

                byte MXTmpVar_45;
                MXTmpVar_45 = (byte)((data[1] >> 2) & 255);
                data[1] <<= 6; 
                data[1] = (byte)((data[1] | MXTmpVar_45) & 255);

                    return;
                }
                if (length < 16)
                    {
                byte MXTmpVar_46;
                // Rotates data[1] left by 1, undoing Twist's last step. The bit 2/5 swap of
                // data[1] comes later, once its bits are back in place.
                MXTmpVar_46 = (byte)((data[1] >> 7) & 255);
                data[1] <<= 1; 
                data[1] = (byte)((data[1] | MXTmpVar_46) & 255);

                byte MXTmpVar_47;
                MXTmpVar_47 = data[3];
                data[3] = data[3];
                data[3] = MXTmpVar_47;

                byte MXTmpVar_48;
                byte MXTmpVar_49;
                MXTmpVar_48 = (byte)((data[7] >> 3) & 1);
                MXTmpVar_49 = (byte)((data[7] >> 3) & 1);
                if (MXTmpVar_48 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_49 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}

                byte MXTmpVar_50;
                // Rotates data[4] right by 3 (as a left rotation by 5), and just below data[0]
                // right by 2 (as a left rotation by 6), undoing Twist's rotations of those bytes.
                MXTmpVar_50 = (byte)((data[4] >> 3) & 255);
                data[4] <<= 5; 
                data[4] = (byte)((data[4] | MXTmpVar_50) & 255);

                byte MXTmpVar_51;
                MXTmpVar_51 = (byte)((data[0] >> 2) & 255);
                data[0] <<= 6; 
                data[0] = (byte)((data[0] | MXTmpVar_51) & 255);

                byte MXTmpVar_52;
                // Swaps data[2] and data[3] back before the rotation below, so the rotation acts
                // on the byte Twist rotated rather than on the old data[2].
                MXTmpVar_52 = data[2];
                data[2] = data[3];
                data[3] = MXTmpVar_52;

                data[7] = (byte)(data[7] ^ 240);

                byte MXTmpVar_53;
                // Rotates data[3] left by 1, undoing Twist's right rotation by 1; for example, 128
                // becomes 1.
                MXTmpVar_53 = (byte)((data[3] >> 7) & 255);
                data[3] <<= 1; 
                data[3] = (byte)((data[3] | MXTmpVar_53) & 255);

                byte MXTmpVar_54;
                byte MXTmpVar_55;
                MXTmpVar_54 = (byte)((data[1] >> 5) & 1);
                MXTmpVar_55 = (byte)((data[1] >> 2) & 1);
                if (MXTmpVar_54 > 0) { data[1] |= 4; }else { data[1] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_55 > 0) { data[1] |= 32; }else { data[1] &= unchecked((byte)~(1<<5));}

                // Removes the XOR with 59. The XOR with 240 was removed above, and the bit 3/7
                // swap just after is undone only once both masks are gone.
                data[7] = (byte)(data[7] ^ 59);

                byte MXTmpVar_56;
                byte MXTmpVar_57;
                MXTmpVar_56 = (byte)((data[7] >> 3) & 1);
                MXTmpVar_57 = (byte)((data[7] >> 7) & 1);
                if (MXTmpVar_56 > 0) { data[7] |= 128; }else { data[7] &= unchecked((byte)~(1<<7));}
                if (MXTmpVar_57 > 0) { data[7] |= 8; }else { data[7] &= unchecked((byte)~(1<<3));}

                byte MXTmpVar_58;
                MXTmpVar_58 = data[7];
                data[7] = data[7];
                data[7] = MXTmpVar_58;

                    return;
                }

                if (length < 32)
                        {
                byte MXTmpVar_59;
                byte MXTmpVar_60;
                // Starts with the bit 4/7 swap of data[11], which was Twist's last step in this
                // bracket.
                MXTmpVar_59 = (byte)((data[11] >> 4) & 1);
                MXTmpVar_60 = (byte)((data[11] >> 7) & 1);
                if (MXTmpVar_59 > 0) { data[11] |= 128; }else { data[11] &= unchecked((byte)~(1<<7));}
                if (MXTmpVar_60 > 0) { data[11] |= 16; }else { data[11] &= unchecked((byte)~(1<<4));}

                byte MXTmpVar_61;
                MXTmpVar_61 = data[4];
                data[4] = data[3];
                data[3] = MXTmpVar_61;

                byte MXTmpVar_62;
                MXTmpVar_62 = (byte)((data[15] >> 7) & 255);
                data[15] <<= 1; 
                data[15] = (byte)((data[15] | MXTmpVar_62) & 255);

                byte MXTmpVar_63;
                // The nibble swap of data[8] undoes itself, so this step is the same as in Twist.
                MXTmpVar_63 = (byte)((data[8] >> 4) & 255);
                data[8] <<= 4; 
                data[8] = (byte)((data[8] | MXTmpVar_63) & 255);

                byte MXTmpVar_64;
                MXTmpVar_64 = (byte)((data[9] >> 7) & 255);
                data[9] <<= 1; 
                data[9] = (byte)((data[9] | MXTmpVar_64) & 255);

                byte MXTmpVar_65;
                MXTmpVar_65 = data[1];
                data[1] = data[14];
                data[14] = MXTmpVar_65;

                byte MXTmpVar_66;
                MXTmpVar_66 = (byte)((data[5] >> 7) & 255);
                data[5] <<= 1; 
                data[5] = (byte)((data[5] | MXTmpVar_66) & 255);

                data[12] = (byte)(data[12] ^ 89);

                byte MXTmpVar_67;
                // Moving data[5] back to index 10 comes after its left rotation by 1, because
                // Twist swapped first and rotated afterwards.
                MXTmpVar_67 = data[5];
                data[5] = data[10];
                data[10] = MXTmpVar_67;

                    return;
                }

                byte MXTmpVar_68;
                // Rotates data[8] right by 2 (as a left rotation by 6) before the XOR with 52 is
                // removed at the end; for example, 4 becomes 1.
                MXTmpVar_68 = (byte)((data[8] >> 2) & 255);
                data[8] <<= 6; 
                data[8] = (byte)((data[8] | MXTmpVar_68) & 255);

                byte MXTmpVar_69;
                byte MXTmpVar_70;
                MXTmpVar_69 = (byte)((data[24] >> 2) & 1);
                MXTmpVar_70 = (byte)((data[24] >> 1) & 1);
                if (MXTmpVar_69 > 0) { data[24] |= 2; }else { data[24] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_70 > 0) { data[24] |= 4; }else { data[24] &= unchecked((byte)~(1<<2));}

                data[7] = (byte)(data[7] ^ 54);

                byte MXTmpVar_71;
                // Reverses the three-way byte move. Swapping 14 and 21 first puts the old data[2]
                // at index 21, then the swap of 21 and 2 returns it to index 2 and the old
                // data[21] to index 21.
                MXTmpVar_71 = data[14];
                data[14] = data[21];
                data[21] = MXTmpVar_71;

                byte MXTmpVar_72;
                byte MXTmpVar_73;
                MXTmpVar_72 = (byte)((data[15] >> 1) & 1);
                MXTmpVar_73 = (byte)((data[15] >> 6) & 1);
                if (MXTmpVar_72 > 0) { data[15] |= 64; }else { data[15] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_73 > 0) { data[15] |= 2; }else { data[15] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_74;
                MXTmpVar_74 = data[21];
                data[21] = data[2];
                data[2] = MXTmpVar_74;

                // Removes the XOR with 52 last, since Twist applied it first.
                data[8] = (byte)(data[8] ^ 52);
        }

	}
}
