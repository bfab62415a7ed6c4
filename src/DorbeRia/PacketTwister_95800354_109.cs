/*
 * Scrambles the start of a byte buffer in place in a way that can be undone. Twist picks one of
 * four fixed step sequences by the clamped length (4–7, 8–15, 16–31, or 32 and more bytes), and
 * Correct walks the same sequence from its end. Each step is an XOR with a constant, a rotation
 * within a byte, a swap of two bits inside one byte, or a swap of two bytes, and each can be
 * undone on its own. Each sequence touches only indexes below its bracket's lower bound, so index
 * 28 is the highest ever changed. Buffers or lengths under 4 are left alone.
 */
using System;
using UnityEngine;
using System.Linq;

namespace DorbeRia
{
	public class PacketTwister_95800354_109 : PacketTwister
	{
        public PacketTwister_95800354_109()
        {
        }

        public override void Twist(byte[] data, int length)
        {
                        // The bracket depends on the smaller of the array size and length; for
                        // example, length 100 on a 20-byte array runs the 16–31 steps.
                        length = Math.Min(data.Length, length);
            if (length < 4) { return; } 
		                    length = Math.Min(data.Length, length);
                    // 4 to 7 bytes: only indexes 1, 2 and 3 change. Index 0 and any bytes past 3
                    // keep their values.
                    if (length < 8)
                    {
                byte MXTmpVar_0;
                byte MXTmpVar_1;
                MXTmpVar_0 = (byte)((data[1] >> 3) & 1);
                MXTmpVar_1 = (byte)((data[1] >> 3) & 1);
                if (MXTmpVar_0 > 0) { data[1] |= 8; }else { data[1] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_1 > 0) { data[1] |= 8; }else { data[1] &= unchecked((byte)~(1<<3));}

                // Both XORs run before the swap below, so the 164 mask ends up on the byte that
                // moves to index 1, and the old data[1] arrives at index 3 unmasked.
                data[2] = (byte)(data[2] ^ 167);

                data[3] = (byte)(data[3] ^ 164);

                byte MXTmpVar_2;
                MXTmpVar_2 = data[1];
                data[1] = data[3];
                data[3] = MXTmpVar_2;

                byte MXTmpVar_3;
                byte MXTmpVar_4;
                // Swaps bits 2 and 4 of the new data[3], which holds the old data[1]; for example,
                // 16 becomes 4.
                MXTmpVar_3 = (byte)((data[3] >> 4) & 1);
                MXTmpVar_4 = (byte)((data[3] >> 2) & 1);
                if (MXTmpVar_3 > 0) { data[3] |= 4; }else { data[3] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_4 > 0) { data[3] |= 16; }else { data[3] &= unchecked((byte)~(1<<4));}

                    return;
                }
                // 8 to 15 bytes: only data[5] and data[6] change, and only by bit swaps.
                if (length < 16)
                    {
                byte MXTmpVar_5;
                byte MXTmpVar_6;
                // The two swaps on data[5] share bit 2, so together they move bit 5 to bit 1, bit
                // 1 to bit 2 and bit 2 to bit 5. For example, 32 becomes 2 and 4 becomes 32.
                // Because of the shared bit, their order cannot be exchanged.
                MXTmpVar_5 = (byte)((data[5] >> 2) & 1);
                MXTmpVar_6 = (byte)((data[5] >> 5) & 1);
                if (MXTmpVar_5 > 0) { data[5] |= 32; }else { data[5] &= unchecked((byte)~(1<<5));}
                if (MXTmpVar_6 > 0) { data[5] |= 4; }else { data[5] &= unchecked((byte)~(1<<2));}

                byte MXTmpVar_7;
                byte MXTmpVar_8;
                MXTmpVar_7 = (byte)((data[6] >> 2) & 1);
                // Swaps bits 2 and 6 of data[6]. This step does not interact with the data[5]
                // steps around it.
                MXTmpVar_8 = (byte)((data[6] >> 6) & 1);
                if (MXTmpVar_7 > 0) { data[6] |= 64; }else { data[6] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_8 > 0) { data[6] |= 4; }else { data[6] &= unchecked((byte)~(1<<2));}

                byte MXTmpVar_9;
                byte MXTmpVar_10;
                MXTmpVar_9 = (byte)((data[5] >> 2) & 1);
                MXTmpVar_10 = (byte)((data[5] >> 1) & 1);
                if (MXTmpVar_9 > 0) { data[5] |= 2; }else { data[5] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_10 > 0) { data[5] |= 4; }else { data[5] &= unchecked((byte)~(1<<2));}

                    return;
                }
                // 16 to 31 bytes: only indexes 1, 5, 6, 9, 11, 12, 13, 14 and 15 change.
                if (length < 32)
                        {
                byte MXTmpVar_11;
                // After this swap data[1] holds the old data[5], so the XOR with 196 below masks
                // that value, while the old data[1] sits unmasked at index 5.
                MXTmpVar_11 = data[1];
                data[1] = data[5];
                data[5] = MXTmpVar_11;

                byte MXTmpVar_12;
                byte MXTmpVar_13;
                MXTmpVar_12 = (byte)((data[9] >> 7) & 1);
                MXTmpVar_13 = (byte)((data[9] >> 3) & 1);
                if (MXTmpVar_12 > 0) { data[9] |= 8; }else { data[9] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_13 > 0) { data[9] |= 128; }else { data[9] &= unchecked((byte)~(1<<7));}

                // XORs the bit-swapped data[9] with 23. The swaps with indexes 6 and 13 below then
                // move this byte.
                data[9] = (byte)(data[9] ^ 23);

                data[1] = (byte)(data[1] ^ 196);

                data[14] = (byte)(data[14] ^ 143);

                byte MXTmpVar_14;
                byte MXTmpVar_15;
                MXTmpVar_14 = (byte)((data[11] >> 1) & 1);
                MXTmpVar_15 = (byte)((data[11] >> 2) & 1);
                if (MXTmpVar_14 > 0) { data[11] |= 4; }else { data[11] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_15 > 0) { data[11] |= 2; }else { data[11] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_16;
                MXTmpVar_16 = data[6];
                // The two swaps move three bytes: the old data[9], swapped and XORed, ends at
                // index 6, the old data[6] at index 13, and the old data[13] at index 9.
                data[6] = data[9];
                data[9] = MXTmpVar_16;

                byte MXTmpVar_17;
                // data[12] is rotated left by 3 here and by 2 more at the end, 5 in all. Correct
                // rotates it right by 2, then by 3.
                MXTmpVar_17 = (byte)((data[12] >> 5) & 255);
                data[12] <<= 3; 
                data[12] = (byte)((data[12] | MXTmpVar_17) & 255);

                byte MXTmpVar_18;
                // Rotates data[15] left by 2; for example, 64 becomes 1.
                MXTmpVar_18 = (byte)((data[15] >> 6) & 255);
                data[15] <<= 2; 
                data[15] = (byte)((data[15] | MXTmpVar_18) & 255);

                byte MXTmpVar_19;
                MXTmpVar_19 = data[13];
                data[13] = data[9];
                data[9] = MXTmpVar_19;

                byte MXTmpVar_20;
                byte MXTmpVar_21;
                MXTmpVar_20 = (byte)((data[8] >> 1) & 1);
                MXTmpVar_21 = (byte)((data[8] >> 1) & 1);
                if (MXTmpVar_20 > 0) { data[8] |= 2; }else { data[8] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_21 > 0) { data[8] |= 2; }else { data[8] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_62;
                MXTmpVar_62 = data[2];
                data[2] = data[2];
                data[2] = MXTmpVar_62;

                byte MXTmpVar_63;
                MXTmpVar_63 = (byte)((data[12] >> 6) & 255);
                data[12] <<= 2; 
                data[12] = (byte)((data[12] | MXTmpVar_63) & 255);

                    return;
                }

                // 32 bytes or more: the last sequence, touching indexes 2, 3, 10, 11, 14, 19, 23,
                // 24 and 28 whatever the buffer size.
                byte MXTmpVar_22;
                MXTmpVar_22 = (byte)((data[14] >> 7) & 255);
                data[14] <<= 1; 
                data[14] = (byte)((data[14] | MXTmpVar_22) & 255);

                byte MXTmpVar_23;
                // data[28] is rotated left by 1 before the swap below moves it to index 19, so
                // Correct swaps 19 and 28 back before rotating index 28.
                MXTmpVar_23 = (byte)((data[28] >> 7) & 255);
                data[28] <<= 1; 
                data[28] = (byte)((data[28] | MXTmpVar_23) & 255);

                byte MXTmpVar_24;
                MXTmpVar_24 = (byte)((data[11] >> 7) & 255);
                data[11] <<= 1; 
                data[11] = (byte)((data[11] | MXTmpVar_24) & 255);

                byte MXTmpVar_25;
                MXTmpVar_25 = data[19];
                data[19] = data[28];
                data[28] = MXTmpVar_25;

                byte MXTmpVar_26;
                // Rotates data[23] left by 5, written as a left shift by 5 joined with a right
                // shift by 3; for example, 1 becomes 32.
                MXTmpVar_26 = (byte)((data[23] >> 3) & 255);
                data[23] <<= 5; 
                data[23] = (byte)((data[23] | MXTmpVar_26) & 255);

                byte MXTmpVar_27;
                MXTmpVar_27 = data[24];
                data[24] = data[10];
                data[10] = MXTmpVar_27;

                data[3] = (byte)(data[3] ^ 233);

                byte MXTmpVar_28;
                byte MXTmpVar_29;
                // Swaps bits 4 and 5 of data[2]. As Twist's last step, it is the first one Correct
                // undoes.
                MXTmpVar_28 = (byte)((data[2] >> 4) & 1);
                MXTmpVar_29 = (byte)((data[2] >> 5) & 1);
                if (MXTmpVar_28 > 0) { data[2] |= 32; }else { data[2] &= unchecked((byte)~(1<<5));}
                if (MXTmpVar_29 > 0) { data[2] |= 16; }else { data[2] &= unchecked((byte)~(1<<4));}

        }

        public override void Correct(byte[] data, int length)
        {
                        // Clamped the same way as Twist, so both methods pick the same bracket for
                        // a given array and length.
                        length = Math.Min(data.Length, length);
                        if (length < 4) { return; } 
		                    // Each bracket here lists Twist's steps in reverse. Every rotation is
		                    // replaced by the opposite one, while XORs and swaps repeat unchanged,
		                    // since they undo themselves.
		                    if (length < 8)
                    {
                byte MXTmpVar_30;
                byte MXTmpVar_31;
                // Undoes the bit 2/4 swap first, while the byte Twist swapped still sits at index
                // 3.
                MXTmpVar_30 = (byte)((data[3] >> 4) & 1);
                MXTmpVar_31 = (byte)((data[3] >> 2) & 1);
                if (MXTmpVar_30 > 0) { data[3] |= 4; }else { data[3] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_31 > 0) { data[3] |= 16; }else { data[3] &= unchecked((byte)~(1<<4));}

                byte MXTmpVar_32;
                // Swapping 1 and 3 back puts the byte masked with 164 at index 3 again, so the XOR
                // below removes the mask from the right byte.
                MXTmpVar_32 = data[1];
                data[1] = data[3];
                data[3] = MXTmpVar_32;

                data[3] = (byte)(data[3] ^ 164);

                data[2] = (byte)(data[2] ^ 167);

                byte MXTmpVar_33;
                byte MXTmpVar_34;
                MXTmpVar_33 = (byte)((data[1] >> 3) & 1);
                MXTmpVar_34 = (byte)((data[1] >> 3) & 1);
                if (MXTmpVar_33 > 0) { data[1] |= 8; }else { data[1] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_34 > 0) { data[1] |= 8; }else { data[1] &= unchecked((byte)~(1<<3));}

                    return;
                }
                if (length < 16)
                    {
                byte MXTmpVar_35;
                byte MXTmpVar_36;
                // Undoes the data[5] bit swaps in reverse order, bits 1/2 before bits 2/5; for
                // example, 2 goes back to 32.
                MXTmpVar_35 = (byte)((data[5] >> 2) & 1);
                MXTmpVar_36 = (byte)((data[5] >> 1) & 1);
                if (MXTmpVar_35 > 0) { data[5] |= 2; }else { data[5] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_36 > 0) { data[5] |= 4; }else { data[5] &= unchecked((byte)~(1<<2));}

                byte MXTmpVar_37;
                byte MXTmpVar_38;
                MXTmpVar_37 = (byte)((data[6] >> 2) & 1);
                MXTmpVar_38 = (byte)((data[6] >> 6) & 1);
                if (MXTmpVar_37 > 0) { data[6] |= 64; }else { data[6] &= unchecked((byte)~(1<<6));}
                if (MXTmpVar_38 > 0) { data[6] |= 4; }else { data[6] &= unchecked((byte)~(1<<2));}

                byte MXTmpVar_39;
                byte MXTmpVar_40;
                MXTmpVar_39 = (byte)((data[5] >> 2) & 1);
                MXTmpVar_40 = (byte)((data[5] >> 5) & 1);
                if (MXTmpVar_39 > 0) { data[5] |= 32; }else { data[5] &= unchecked((byte)~(1<<5));}
                if (MXTmpVar_40 > 0) { data[5] |= 4; }else { data[5] &= unchecked((byte)~(1<<2));}

                    return;
                }
                if (length < 32)
                        {
                byte MXTmpVar_41;
                // Rotates data[12] right by 2 (as a left rotation by 6), the first part of undoing
                // Twist's total left rotation by 5. The remaining right rotation by 3 follows
                // after the data[15] step.
                MXTmpVar_41 = (byte)((data[12] >> 2) & 255);
                data[12] <<= 6; 
                data[12] = (byte)((data[12] | MXTmpVar_41) & 255);

                byte MXTmpVar_42;
                MXTmpVar_42 = data[2];
                data[2] = data[2];
                data[2] = MXTmpVar_42;

                byte MXTmpVar_43;
                byte MXTmpVar_44;
                MXTmpVar_43 = (byte)((data[8] >> 1) & 1);
                MXTmpVar_44 = (byte)((data[8] >> 1) & 1);
                if (MXTmpVar_43 > 0) { data[8] |= 2; }else { data[8] &= unchecked((byte)~(1<<1));}
                if (MXTmpVar_44 > 0) { data[8] |= 2; }else { data[8] &= unchecked((byte)~(1<<1));}

                byte MXTmpVar_45;
                MXTmpVar_45 = data[13];
                // Swaps 13 and 9 before 6 and 9. This returns the old data[6] to index 6, the old
                // data[13] to index 13, and the masked old data[9] to index 9.
                data[13] = data[9];
                data[9] = MXTmpVar_45;

                byte MXTmpVar_46;
                // Rotates data[15] right by 2; for example, 1 returns to 64.
                MXTmpVar_46 = (byte)((data[15] >> 2) & 255);
                data[15] <<= 6; 
                data[15] = (byte)((data[15] | MXTmpVar_46) & 255);

                byte MXTmpVar_47;
                MXTmpVar_47 = (byte)((data[12] >> 3) & 255);
                data[12] <<= 5; 
                data[12] = (byte)((data[12] | MXTmpVar_47) & 255);

                byte MXTmpVar_48;
                MXTmpVar_48 = data[6];
                data[6] = data[9];
                data[9] = MXTmpVar_48;

                byte MXTmpVar_49;
                byte MXTmpVar_50;
                MXTmpVar_49 = (byte)((data[11] >> 1) & 1);
                MXTmpVar_50 = (byte)((data[11] >> 2) & 1);
                if (MXTmpVar_49 > 0) { data[11] |= 4; }else { data[11] &= unchecked((byte)~(1<<2));}
                if (MXTmpVar_50 > 0) { data[11] |= 2; }else { data[11] &= unchecked((byte)~(1<<1));}

                data[14] = (byte)(data[14] ^ 143);

                // Removes 196 from data[1] while it still holds the old data[5], before the final
                // swap puts both bytes back.
                data[1] = (byte)(data[1] ^ 196);

                data[9] = (byte)(data[9] ^ 23);

                byte MXTmpVar_51;
                byte MXTmpVar_52;
                // Undoes the bit 3/7 swap of data[9] once its XOR with 23 has been removed above.
                MXTmpVar_51 = (byte)((data[9] >> 7) & 1);
                MXTmpVar_52 = (byte)((data[9] >> 3) & 1);
                if (MXTmpVar_51 > 0) { data[9] |= 8; }else { data[9] &= unchecked((byte)~(1<<3));}
                if (MXTmpVar_52 > 0) { data[9] |= 128; }else { data[9] &= unchecked((byte)~(1<<7));}

                byte MXTmpVar_53;
                MXTmpVar_53 = data[1];
                data[1] = data[5];
                data[5] = MXTmpVar_53;

                    return;
                }

                byte MXTmpVar_54;
                byte MXTmpVar_55;
                MXTmpVar_54 = (byte)((data[2] >> 4) & 1);
                MXTmpVar_55 = (byte)((data[2] >> 5) & 1);
                if (MXTmpVar_54 > 0) { data[2] |= 32; }else { data[2] &= unchecked((byte)~(1<<5));}
                if (MXTmpVar_55 > 0) { data[2] |= 16; }else { data[2] &= unchecked((byte)~(1<<4));}

                data[3] = (byte)(data[3] ^ 233);

                byte MXTmpVar_56;
                MXTmpVar_56 = data[24];
                data[24] = data[10];
                data[10] = MXTmpVar_56;

                byte MXTmpVar_57;
                // Rotates data[23] right by 5 (as a left rotation by 3); for example, 32 returns
                // to 1.
                MXTmpVar_57 = (byte)((data[23] >> 5) & 255);
                data[23] <<= 3; 
                data[23] = (byte)((data[23] | MXTmpVar_57) & 255);

                byte MXTmpVar_58;
                // Puts the rotated byte back at index 28 before it is rotated right below.
                MXTmpVar_58 = data[19];
                data[19] = data[28];
                data[28] = MXTmpVar_58;

                byte MXTmpVar_59;
                // Rotates data[11], data[28] and data[14] right by 1 each (as a left rotation by
                // 7), undoing Twist's three left rotations. For example, Twist turns 128 into 1
                // and this step turns 1 back into 128.
                MXTmpVar_59 = (byte)((data[11] >> 1) & 255);
                data[11] <<= 7; 
                data[11] = (byte)((data[11] | MXTmpVar_59) & 255);

                byte MXTmpVar_60;
                MXTmpVar_60 = (byte)((data[28] >> 1) & 255);
                data[28] <<= 7; 
                data[28] = (byte)((data[28] | MXTmpVar_60) & 255);

                byte MXTmpVar_61;
                MXTmpVar_61 = (byte)((data[14] >> 1) & 255);
                data[14] <<= 7; 
                data[14] = (byte)((data[14] | MXTmpVar_61) & 255);
        }

	}
}
