using System;

namespace DorbeRia
{
	/// <summary>
	/// This is a second scheme with the same layout and the same length bands as the 004 class, but
	/// with different steps. Both sides of a connection must use the same class.
	/// </summary>
	public class PacketTwister_95800354_005 : PacketTwister
	{
		public PacketTwister_95800354_005()
		{
		}
		
		/// <summary>
		/// As in the other scheme, no branch writes at or past its own lower size limit. In the
		/// 32-and-over branch, the highest index used is 30.
		/// </summary>
		public override void Twist( byte[] data, int length ) 
		{
			// Clamping to data.Length keeps the chosen branch inside the array when the stated
			// length is larger than the array.
			length = Math.Min( data.Length, length );
			if( length < 4 ){
				return;
			}
			length = Math.Min( data.Length, length );
			if( length < 8 ){
				data[0] = (byte)(data[0] ^ 86);
				data[3] = (byte)(data[3] ^ 88);
				Byte rot_out_2_0 = (byte)((data[2] >> 2)  & 0xFF);
				data[2] = (byte)((data[2] << 6) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_0) & 0xFF);
				Byte temp_1_1 = data[1];
				data[1] = data[1];
				data[1] = temp_1_1;
				// Rotating byte 2 left by 6 and then left by 3 adds up to a left rotation by 1 (9
				// mod 8). Correct undoes this with rotations by 5 and 2, which add up to 7.
				Byte rot_out_2_2 = (byte)((data[2] >> 5)  & 0xFF);
				data[2] = (byte)((data[2] << 3) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_2) & 0xFF);
				// Both reads take bit 1 of byte 0. Because of that, both writes store the bit that
				// was already there, and byte 0 ends up changed only by the earlier XOR with 86.
				Byte get_bit_out_0_1_3 = (byte)((data[0] >> 1)  & 0x1);
				Byte get_bit_out_0_1_4 = (byte)((data[0] >> 1)  & 0x1);
				if( get_bit_out_0_1_3 > 0 ){
					data[0] |= (0x01 << 1);
				}else{
					data[0] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_0_1_4 > 0 ){
					data[0] |= (0x01 << 1);
				}else{
					data[0] &= unchecked((byte)~(0x01 << 1));
				}
				Byte rot_out_1_5 = (byte)((data[1] >> 4)  & 0xFF);
				data[1] = (byte)((data[1] << 4) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_1_5) & 0xFF);
				// Two XORs in a row combine into a single XOR with 13 ^ 193, which is 204. Correct
				// applies 193 and then 13, which gives the same result, because XOR order does not
				// matter.
				data[3] = (byte)(data[3] ^ 13);
				data[3] = (byte)(data[3] ^ 193);
				// This swaps bits 3 and 1 of byte 3. Because the swap comes after the XORs,
				// Correct has to undo it first.
				Byte get_bit_out_3_3_6 = (byte)((data[3] >> 3)  & 0x1);
				Byte get_bit_out_3_1_7 = (byte)((data[3] >> 1)  & 0x1);
				if( get_bit_out_3_3_6 > 0 ){
					data[3] |= (0x01 << 1);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_3_1_7 > 0 ){
					data[3] |= (0x01 << 3);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 3));
				}
				return;
			}
			if( length < 16 ){
				Byte get_bit_out_7_6_8 = (byte)((data[7] >> 6)  & 0x1);
				Byte get_bit_out_7_3_9 = (byte)((data[7] >> 3)  & 0x1);
				if( get_bit_out_7_6_8 > 0 ){
					data[7] |= (0x01 << 3);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 3));
				}
				if( get_bit_out_7_3_9 > 0 ){
					data[7] |= (0x01 << 6);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 6));
				}
				// Both reads take bit 7, so this pair leaves byte 3 unchanged. Correct contains
				// the same pair.
				Byte get_bit_out_3_7_10 = (byte)((data[3] >> 7)  & 0x1);
				Byte get_bit_out_3_7_11 = (byte)((data[3] >> 7)  & 0x1);
				if( get_bit_out_3_7_10 > 0 ){
					data[3] |= (0x01 << 7);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_3_7_11 > 0 ){
					data[3] |= (0x01 << 7);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 7));
				}
				// This second bit swap on byte 7 comes after the swap of bits 6 and 3. Correct
				// reverses the 5/7 swap first and the 6/3 swap after it.
				Byte get_bit_out_7_5_12 = (byte)((data[7] >> 5)  & 0x1);
				Byte get_bit_out_7_7_13 = (byte)((data[7] >> 7)  & 0x1);
				if( get_bit_out_7_5_12 > 0 ){
					data[7] |= (0x01 << 7);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_7_7_13 > 0 ){
					data[7] |= (0x01 << 5);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 5));
				}
				data[7] = (byte)(data[7] ^ 236);
				Byte rot_out_6_14 = (byte)((data[6] >> 6)  & 0xFF);
				data[6] = (byte)((data[6] << 2) & 0xFF);
				data[6] = (byte)((data[6] | rot_out_6_14) & 0xFF);
				// The temporary variable holds byte 3, and the two lines still swap bytes 2 and 3.
				// This swap comes after byte 3's no-op bit pair and before byte 4 is rotated.
				Byte temp_2_15 = data[3];
				data[3] = data[2];
				data[2] = temp_2_15;
				Byte rot_out_4_16 = (byte)((data[4] >> 5)  & 0xFF);
				data[4] = (byte)((data[4] << 3) & 0xFF);
				data[4] = (byte)((data[4] | rot_out_4_16) & 0xFF);
				return;
			}
			if( length < 32 ){
				// Byte 3 is rotated left by 5, has bits 6 and 2 swapped, and is rotated left by 5
				// again. Because the bit swap sits between the two rotations, Correct must rotate
				// left by 3, swap the bits, and rotate left by 3 again, in that order.
				Byte rot_out_3_17 = (byte)((data[3] >> 3)  & 0xFF);
				data[3] = (byte)((data[3] << 5) & 0xFF);
				data[3] = (byte)((data[3] | rot_out_3_17) & 0xFF);
				// Byte 15 is rotated before it is swapped with byte 4. The rotated value ends up
				// at index 4, so Correct swaps first and then rotates byte 15 back.
				Byte rot_out_15_18 = (byte)((data[15] >> 5)  & 0xFF);
				data[15] = (byte)((data[15] << 3) & 0xFF);
				data[15] = (byte)((data[15] | rot_out_15_18) & 0xFF);
				Byte temp_4_19 = data[4];
				data[4] = data[15];
				data[15] = temp_4_19;
				Byte get_bit_out_3_6_20 = (byte)((data[3] >> 6)  & 0x1);
				Byte get_bit_out_3_2_21 = (byte)((data[3] >> 2)  & 0x1);
				if( get_bit_out_3_6_20 > 0 ){
					data[3] |= (0x01 << 2);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 2));
				}
				if( get_bit_out_3_2_21 > 0 ){
					data[3] |= (0x01 << 6);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 6));
				}
				Byte rot_out_3_5_22 = (byte)((data[3] >> 3)  & 0xFF);
				data[3] = (byte)((data[3] << 5) & 0xFF);
				data[3] = (byte)((data[3] | rot_out_3_5_22) & 0xFF);
				Byte rot_out_12_23 = (byte)((data[12] >> 6)  & 0xFF);
				data[12] = (byte)((data[12] << 2) & 0xFF);
				data[12] = (byte)((data[12] | rot_out_12_23) & 0xFF);
				Byte get_bit_out_14_6_24 = (byte)((data[14] >> 6)  & 0x1);
				Byte get_bit_out_14_1_25 = (byte)((data[14] >> 1)  & 0x1);
				if( get_bit_out_14_6_24 > 0 ){
					data[14] |= (0x01 << 1);
				}else{
					data[14] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_14_1_25 > 0 ){
					data[14] |= (0x01 << 6);
				}else{
					data[14] &= unchecked((byte)~(0x01 << 6));
				}
				Byte get_bit_out_10_6_26 = (byte)((data[10] >> 6)  & 0x1);
				Byte get_bit_out_10_5_27 = (byte)((data[10] >> 5)  & 0x1);
				if( get_bit_out_10_6_26 > 0 ){
					data[10] |= (0x01 << 5);
				}else{
					data[10] &= unchecked((byte)~(0x01 << 5));
				}
				if( get_bit_out_10_5_27 > 0 ){
					data[10] |= (0x01 << 6);
				}else{
					data[10] &= unchecked((byte)~(0x01 << 6));
				}
				// This is a left rotation by 2. Correct undoes it first, with a left rotation by
				// 6.
				Byte rot_out_1_6_28 = (byte)((data[1] >> 6)  & 0xFF);
				data[1] = (byte)((data[1] << 2) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_1_6_28) & 0xFF);
				return;
			}
			// For messages of 32 bytes and more. Only indexes 1, 2, 8, 10, 14, 15, 20, 24, 26 and
			// 30 are changed.
			data[14] = (byte)(data[14] ^ 134);
			Byte rot_out_2_7_29 = (byte)((data[2] >> 7)  & 0xFF);
			data[2] = (byte)((data[2] << 1) & 0xFF);
			data[2] = (byte)((data[2] | rot_out_2_7_29) & 0xFF);
			Byte temp_26_30 = data[26];
			data[26] = data[24];
			data[24] = temp_26_30;
			// Both reads take bit 1 of byte 20, so byte 20 comes out unchanged.
			Byte get_bit_out_20_1_31 = (byte)((data[20] >> 1)  & 0x1);
			Byte get_bit_out_20_1_32 = (byte)((data[20] >> 1)  & 0x1);
			if( get_bit_out_20_1_31 > 0 ){
				data[20] |= (0x01 << 1);
			}else{
				data[20] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_20_1_32 > 0 ){
				data[20] |= (0x01 << 1);
			}else{
				data[20] &= unchecked((byte)~(0x01 << 1));
			}
			// Rotating a byte by 4 in either direction swaps its two nibbles, so Correct uses the
			// same rotation by 4 for bytes 30 and 1.
			Byte rot_out_30_4_33 = (byte)((data[30] >> 4)  & 0xFF);
			data[30] = (byte)((data[30] << 4) & 0xFF);
			data[30] = (byte)((data[30] | rot_out_30_4_33) & 0xFF);
			Byte rot_out_1_4_34 = (byte)((data[1] >> 4)  & 0xFF);
			data[1] = (byte)((data[1] << 4) & 0xFF);
			data[1] = (byte)((data[1] | rot_out_1_4_34) & 0xFF);
			data[8] = (byte)(data[8] ^ 185);
			Byte get_bit_out_15_2_35 = (byte)((data[15] >> 2)  & 0x1);
			Byte get_bit_out_15_1_36 = (byte)((data[15] >> 1)  & 0x1);
			if( get_bit_out_15_2_35 > 0 ){
				data[15] |= (0x01 << 1);
			}else{
				data[15] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_15_1_36 > 0 ){
				data[15] |= (0x01 << 2);
			}else{
				data[15] &= unchecked((byte)~(0x01 << 2));
			}
			Byte get_bit_out_10_2_37 = (byte)((data[10] >> 2)  & 0x1);
			Byte get_bit_out_10_7_38 = (byte)((data[10] >> 7)  & 0x1);
			if( get_bit_out_10_2_37 > 0 ){
				data[10] |= (0x01 << 7);
			}else{
				data[10] &= unchecked((byte)~(0x01 << 7));
			}
			if( get_bit_out_10_7_38 > 0 ){
				data[10] |= (0x01 << 2);
			}else{
				data[10] &= unchecked((byte)~(0x01 << 2));
			}
		}
		
		/// <summary>
		/// This reverses Twist in opposite step order. Like Twist, it clamps
		/// length to data.Length before choosing a branch.
		/// </summary>
		public override void Correct( byte[] data, int length ) 
		{
			length = Math.Min( data.Length, length );
			if( length < 4 ){
				return;
			}
			if( length < 8 ){
				Byte get_bit_out_3_3_0 = (byte)((data[3] >> 3)  & 0x1);
				Byte get_bit_out_3_1_1 = (byte)((data[3] >> 1)  & 0x1);
				if( get_bit_out_3_3_0 > 0 ){
					data[3] |= (0x01 << 1);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_3_1_1 > 0 ){
					data[3] |= (0x01 << 3);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 3));
				}
				data[3] = (byte)(data[3] ^ 193);
				data[3] = (byte)(data[3] ^ 13);
				Byte rot_out_1_2 = (byte)((data[1] >> 4)  & 0xFF);
				data[1] = (byte)((data[1] << 4) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_1_2) & 0xFF);
				// Bit 1 is written back unchanged here, so this pair has no effect and its
				// position in the sequence does not matter.
				Byte get_bit_out_0_1_3 = (byte)((data[0] >> 1)  & 0x1);
				Byte get_bit_out_0_1_4 = (byte)((data[0] >> 1)  & 0x1);
				if( get_bit_out_0_1_3 > 0 ){
					data[0] |= (0x01 << 1);
				}else{
					data[0] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_0_1_4 > 0 ){
					data[0] |= (0x01 << 1);
				}else{
					data[0] &= unchecked((byte)~(0x01 << 1));
				}
				// Rotating left by 5 and then left by 2 totals 7. This undoes Twist's combined
				// left rotation by 1 before bytes 3 and 0 are XORed back.
				Byte rot_out_2_3_5 = (byte)((data[2] >> 3)  & 0xFF);
				data[2] = (byte)((data[2] << 5) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_3_5) & 0xFF);
				Byte temp_1_6 = data[1];
				data[1] = data[1];
				data[1] = temp_1_6;
				Byte rot_out_2_2_7 = (byte)((data[2] >> 6)  & 0xFF);
				data[2] = (byte)((data[2] << 2) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_2_7) & 0xFF);
				data[3] = (byte)(data[3] ^ 88);
				data[0] = (byte)(data[0] ^ 86);
				return;
			}
			if( length < 16 ){
				// A left rotation by 5 undoes the left rotation by 3 that Twist applied to byte 4.
				Byte rot_out_4_3_8 = (byte)((data[4] >> 3)  & 0xFF);
				data[4] = (byte)((data[4] << 5) & 0xFF);
				data[4] = (byte)((data[4] | rot_out_4_3_8) & 0xFF);
				Byte temp_3_9 = data[3];
				data[3] = data[2];
				data[2] = temp_3_9;
				Byte rot_out_6_2_10 = (byte)((data[6] >> 2)  & 0xFF);
				data[6] = (byte)((data[6] << 6) & 0xFF);
				data[6] = (byte)((data[6] | rot_out_6_2_10) & 0xFF);
				data[7] = (byte)(data[7] ^ 236);
				Byte get_bit_out_7_5_11 = (byte)((data[7] >> 5)  & 0x1);
				Byte get_bit_out_7_7_12 = (byte)((data[7] >> 7)  & 0x1);
				if( get_bit_out_7_5_11 > 0 ){
					data[7] |= (0x01 << 7);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_7_7_12 > 0 ){
					data[7] |= (0x01 << 5);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 5));
				}
				Byte get_bit_out_3_7_13 = (byte)((data[3] >> 7)  & 0x1);
				Byte get_bit_out_3_7_14 = (byte)((data[3] >> 7)  & 0x1);
				if( get_bit_out_3_7_13 > 0 ){
					data[3] |= (0x01 << 7);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_3_7_14 > 0 ){
					data[3] |= (0x01 << 7);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 7));
				}
				Byte get_bit_out_7_3_15 = (byte)((data[7] >> 3)  & 0x1);
				Byte get_bit_out_7_6_16 = (byte)((data[7] >> 6)  & 0x1);
				if( get_bit_out_7_3_15 > 0 ){
					data[7] |= (0x01 << 6);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 6));
				}
				if( get_bit_out_7_6_16 > 0 ){
					data[7] |= (0x01 << 3);
				}else{
					data[7] &= unchecked((byte)~(0x01 << 3));
				}
				return;
			}
			if( length < 32 ){
				// This is a left rotation by 6. It undoes Twist's final left rotation of byte 1 by
				// 2.
				Byte rot_out_1_6_17 = (byte)((data[1] >> 2)  & 0xFF);
				data[1] = (byte)((data[1] << 6) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_1_6_17) & 0xFF);
				Byte get_bit_out_10_6_18 = (byte)((data[10] >> 6)  & 0x1);
				Byte get_bit_out_10_5_19 = (byte)((data[10] >> 5)  & 0x1);
				if( get_bit_out_10_6_18 > 0 ){
					data[10] |= (0x01 << 5);
				}else{
					data[10] &= unchecked((byte)~(0x01 << 5));
				}
				if( get_bit_out_10_5_19 > 0 ){
					data[10] |= (0x01 << 6);
				}else{
					data[10] &= unchecked((byte)~(0x01 << 6));
				}
				Byte get_bit_out_14_6_20 = (byte)((data[14] >> 6)  & 0x1);
				Byte get_bit_out_14_1_21 = (byte)((data[14] >> 1)  & 0x1);
				if( get_bit_out_14_6_20 > 0 ){
					data[14] |= (0x01 << 1);
				}else{
					data[14] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_14_1_21 > 0 ){
					data[14] |= (0x01 << 6);
				}else{
					data[14] &= unchecked((byte)~(0x01 << 6));
				}
				Byte rot_out_12_2_22 = (byte)((data[12] >> 2)  & 0xFF);
				data[12] = (byte)((data[12] << 6) & 0xFF);
				data[12] = (byte)((data[12] | rot_out_12_2_22) & 0xFF);
				// This reverses the second left rotation by 5 on byte 3. The bits 2 and 6 are then
				// swapped back, the bytes 4 and 15 are swapped back, byte 15's rotation is undone,
				// and byte 3's first rotation is undone last.
				Byte rot_out_3_5_23 = (byte)((data[3] >> 5)  & 0xFF);
				data[3] = (byte)((data[3] << 3) & 0xFF);
				data[3] = (byte)((data[3] | rot_out_3_5_23) & 0xFF);
				Byte get_bit_out_3_2_24 = (byte)((data[3] >> 2)  & 0x1);
				Byte get_bit_out_3_6_25 = (byte)((data[3] >> 6)  & 0x1);
				if( get_bit_out_3_2_24 > 0 ){
					data[3] |= (0x01 << 6);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 6));
				}
				if( get_bit_out_3_6_25 > 0 ){
					data[3] |= (0x01 << 2);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 2));
				}
				Byte temp_4_26 = data[4];
				data[4] = data[15];
				data[15] = temp_4_26;
				Byte rot_out_15_3_27 = (byte)((data[15] >> 3)  & 0xFF);
				data[15] = (byte)((data[15] << 5) & 0xFF);
				data[15] = (byte)((data[15] | rot_out_15_3_27) & 0xFF);
				Byte rot_out_3_5_28 = (byte)((data[3] >> 5)  & 0xFF);
				data[3] = (byte)((data[3] << 3) & 0xFF);
				data[3] = (byte)((data[3] | rot_out_3_5_28) & 0xFF);
				return;
			}
			Byte get_bit_out_10_2_29 = (byte)((data[10] >> 2)  & 0x1);
			Byte get_bit_out_10_7_30 = (byte)((data[10] >> 7)  & 0x1);
			if( get_bit_out_10_2_29 > 0 ){
				data[10] |= (0x01 << 7);
			}else{
				data[10] &= unchecked((byte)~(0x01 << 7));
			}
			if( get_bit_out_10_7_30 > 0 ){
				data[10] |= (0x01 << 2);
			}else{
				data[10] &= unchecked((byte)~(0x01 << 2));
			}
			Byte get_bit_out_15_2_31 = (byte)((data[15] >> 2)  & 0x1);
			Byte get_bit_out_15_1_32 = (byte)((data[15] >> 1)  & 0x1);
			if( get_bit_out_15_2_31 > 0 ){
				data[15] |= (0x01 << 1);
			}else{
				data[15] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_15_1_32 > 0 ){
				data[15] |= (0x01 << 2);
			}else{
				data[15] &= unchecked((byte)~(0x01 << 2));
			}
			data[8] = (byte)(data[8] ^ 185);
			Byte rot_out_1_4_33 = (byte)((data[1] >> 4)  & 0xFF);
			data[1] = (byte)((data[1] << 4) & 0xFF);
			data[1] = (byte)((data[1] | rot_out_1_4_33) & 0xFF);
			Byte rot_out_30_4_34 = (byte)((data[30] >> 4)  & 0xFF);
			data[30] = (byte)((data[30] << 4) & 0xFF);
			data[30] = (byte)((data[30] | rot_out_30_4_34) & 0xFF);
			Byte get_bit_out_20_1_35 = (byte)((data[20] >> 1)  & 0x1);
			Byte get_bit_out_20_1_36 = (byte)((data[20] >> 1)  & 0x1);
			if( get_bit_out_20_1_35 > 0 ){
				data[20] |= (0x01 << 1);
			}else{
				data[20] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_20_1_36 > 0 ){
				data[20] |= (0x01 << 1);
			}else{
				data[20] &= unchecked((byte)~(0x01 << 1));
			}
			Byte temp_26_37 = data[26];
			data[26] = data[24];
			data[24] = temp_26_37;
			// This is a left rotation by 7, which undoes Twist's left rotation by 1 on byte 2.
			// Byte 14 is XORed last because it was XORed first in Twist.
			Byte rot_out_2_1_38 = (byte)((data[2] >> 1)  & 0xFF);
			data[2] = (byte)((data[2] << 7) & 0xFF);
			data[2] = (byte)((data[2] | rot_out_2_1_38) & 0xFF);
			data[14] = (byte)(data[14] ^ 134);
			return;
		}
		
	}
	

}
