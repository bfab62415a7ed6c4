using System;

namespace DorbeRia
{
	/// <summary>
	/// Scrambles message bytes in place with XOR, bit rotation, bit swaps and byte swaps. The
	/// branch is chosen by length (under 4, under 8, under 16, under 32, 32 and over), and Correct
	/// runs the same steps in reverse order with each rotation turned the other way.
	/// </summary>
	public class PacketTwister_95800354_004 : PacketTwister
	{
		public PacketTwister_95800354_004()
		{
		}
		
		/// <summary>
		/// Every branch writes only to indexes below its own lower size limit. The 32-and-over
		/// branch touches nothing past index 30, so bytes from 31 up are sent unchanged.
		/// </summary>
		public override void Twist( byte[] data, int length ) 
		{
			// Clamping keeps a length larger than the buffer from picking a branch whose indexes
			// run past the array. A length of 40 on a 20-byte array is treated as 20.
			length = Math.Min( data.Length, length );
			// Messages shorter than 4 bytes are left exactly as they are. Correct uses the same
			// cutoff, so they also come back unchanged.
			if( length < 4 ){
				return;
			}
			length = Math.Min( data.Length, length );
			if( length < 8 ){
				data[2] = (byte)(data[2] ^ 25);
				data[1] = (byte)(data[1] ^ 151);
				// This step and the next two rotate the byte left by 2. For example, 0xC1 becomes
				// 0x07. Correct undoes it by rotating left by 6.
				Byte rot_out_0_1 = (byte)((data[1] >> 6)  & 0xFF);
				data[1] = (byte)((data[1] << 2) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_0_1) & 0xFF);
				return;
			}
			if( length < 16 ){
				Byte rot_out_0_2 = (byte)((data[0] >> 7)  & 0xFF);
				data[0] = (byte)((data[0] << 1) & 0xFF);
				data[0] = (byte)((data[0] | rot_out_0_2) & 0xFF);
				Byte rot_out_4_3 = (byte)((data[4] >> 4)  & 0xFF);
				data[4] = (byte)((data[4] << 4) & 0xFF);
				data[4] = (byte)((data[4] | rot_out_4_3) & 0xFF);
				data[7] = (byte)(data[7] ^ 28);
				// Swapping byte 1 with itself changes nothing. Correct repeats it, so removing it
				// from one side means removing it from the other as well.
				Byte temp_1_4 = data[1];
				data[1] = data[1];
				data[1] = temp_1_4;
				Byte temp_6_5 = data[6];
				data[6] = data[7];
				data[7] = temp_6_5;
				// Both bits are read before either one is written, which makes this a true swap of
				// bits 4 and 1. Reading one of them after the first write would copy a bit instead
				// of exchanging it.
				Byte get_bit_out_5_4_6 = (byte)((data[5] >> 4)  & 0x1);
				Byte get_bit_out_5_1_7 = (byte)((data[5] >> 1)  & 0x1);
				if( get_bit_out_5_4_6 > 0 ){
					data[5] |= (0x01 << 1);
				}else{
					data[5] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_5_1_7 > 0 ){
					data[5] |= (0x01 << 4);
				}else{
					data[5] &= unchecked((byte)~(0x01 << 4));
				}
				// This is a left rotation by 5. Correct applies a left rotation by 3 after it has
				// undone the bit 3/4 swap that follows here.
				Byte rot_out_2_8 = (byte)((data[2] >> 3)  & 0xFF);
				data[2] = (byte)((data[2] << 5) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_8) & 0xFF);
				Byte get_bit_out_2_3_9 = (byte)((data[2] >> 3)  & 0x1);
				Byte get_bit_out_2_4_10 = (byte)((data[2] >> 4)  & 0x1);
				if( get_bit_out_2_3_9 > 0 ){
					data[2] |= (0x01 << 4);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 4));
				}
				if( get_bit_out_2_4_10 > 0 ){
					data[2] |= (0x01 << 3);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 3));
				}
				// Byte 7 is XORed twice with two different values, and a byte swap with byte 6
				// happens in between. So the original byte 6 ends up as byte 7 XOR 241, and the
				// original byte 7 ends up as byte 6 XOR 28. Correct has to keep that order.
				data[7] = (byte)(data[7] ^ 241);
				return;
			}
			if( length < 32 ){
				Byte get_bit_out_3_3_11 = (byte)((data[3] >> 3)  & 0x1);
				Byte get_bit_out_3_2_12 = (byte)((data[3] >> 2)  & 0x1);
				if( get_bit_out_3_3_11 > 0 ){
					data[3] |= (0x01 << 2);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 2));
				}
				if( get_bit_out_3_2_12 > 0 ){
					data[3] |= (0x01 << 3);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 3));
				}
				data[7] = (byte)(data[7] ^ 56);
				Byte get_bit_out_13_4_13 = (byte)((data[13] >> 4)  & 0x1);
				Byte get_bit_out_13_2_14 = (byte)((data[13] >> 2)  & 0x1);
				if( get_bit_out_13_4_13 > 0 ){
					data[13] |= (0x01 << 2);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 2));
				}
				if( get_bit_out_13_2_14 > 0 ){
					data[13] |= (0x01 << 4);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 4));
				}
				// Bytes 12 and 15 are swapped before byte 15 is XORed and then swapped with byte
				// 9. As a result, the original byte 12 travels to index 9 and is then rotated
				// there.
				Byte temp_12_15 = data[12];
				data[12] = data[15];
				data[15] = temp_12_15;
				Byte get_bit_out_13_3_16 = (byte)((data[13] >> 3)  & 0x1);
				Byte get_bit_out_13_7_17 = (byte)((data[13] >> 7)  & 0x1);
				if( get_bit_out_13_3_16 > 0 ){
					data[13] |= (0x01 << 7);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_13_7_17 > 0 ){
					data[13] |= (0x01 << 3);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 3));
				}
				data[15] = (byte)(data[15] ^ 109);
				Byte temp_15_18 = data[15];
				data[15] = data[9];
				data[9] = temp_15_18;
				Byte rot_out_10_19 = (byte)((data[10] >> 6)  & 0xFF);
				data[10] = (byte)((data[10] << 2) & 0xFF);
				data[10] = (byte)((data[10] | rot_out_10_19) & 0xFF);
				Byte get_bit_out_2_7_20 = (byte)((data[2] >> 7)  & 0x1);
				Byte get_bit_out_2_1_21 = (byte)((data[2] >> 1)  & 0x1);
				if( get_bit_out_2_7_20 > 0 ){
					data[2] |= (0x01 << 1);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_2_1_21 > 0 ){
					data[2] |= (0x01 << 7);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 7));
				}
				Byte rot_out_9_22 = (byte)((data[9] >> 7)  & 0xFF);
				data[9] = (byte)((data[9] << 1) & 0xFF);
				data[9] = (byte)((data[9] | rot_out_9_22) & 0xFF);
				// These XORs come last here, so Correct applies them first, before it swaps bit 1
				// and bit 7 of byte 2.
				data[0] = (byte)(data[0] ^ 247);
				data[1] = (byte)(data[1] ^ 11);
				data[2] = (byte)(data[2] ^ 106);
				return;
			}
			// Only messages of 32 bytes or more reach this point. Every index used here is below
			// 31.
			Byte temp_11_23 = data[11];
			data[11] = data[28];
			data[28] = temp_11_23;
			data[16] = (byte)(data[16] ^ 248);
			Byte get_bit_out_25_6_24 = (byte)((data[25] >> 6)  & 0x1);
			Byte get_bit_out_25_1_25 = (byte)((data[25] >> 1)  & 0x1);
			if( get_bit_out_25_6_24 > 0 ){
				data[25] |= (0x01 << 1);
			}else{
				data[25] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_25_1_25 > 0 ){
				data[25] |= (0x01 << 6);
			}else{
				data[25] &= unchecked((byte)~(0x01 << 6));
			}
			Byte rot_out_10_26 = (byte)((data[10] >> 5)  & 0xFF);
			data[10] = (byte)((data[10] << 3) & 0xFF);
			data[10] = (byte)((data[10] | rot_out_10_26) & 0xFF);
			// Byte 24 is XORed with 32, which flips bit 5 only, and then bits 3 and 4 are swapped.
			// Because neither step touches the other's bits, they would commute, but Correct still
			// reverses them in order.
			data[24] = (byte)(data[24] ^ 32);
			Byte get_bit_out_24_3_27 = (byte)((data[24] >> 3)  & 0x1);
			Byte get_bit_out_24_4_28 = (byte)((data[24] >> 4)  & 0x1);
			if( get_bit_out_24_3_27 > 0 ){
				data[24] |= (0x01 << 4);
			}else{
				data[24] &= unchecked((byte)~(0x01 << 4));
			}
			if( get_bit_out_24_4_28 > 0 ){
				data[24] |= (0x01 << 3);
			}else{
				data[24] &= unchecked((byte)~(0x01 << 3));
			}
			Byte rot_out_30_29 = (byte)((data[30] >> 7)  & 0xFF);
			data[30] = (byte)((data[30] << 1) & 0xFF);
			data[30] = (byte)((data[30] | rot_out_30_29) & 0xFF);
			Byte get_bit_out_29_3_30 = (byte)((data[29] >> 3)  & 0x1);
			Byte get_bit_out_29_7_31 = (byte)((data[29] >> 7)  & 0x1);
			if( get_bit_out_29_3_30 > 0 ){
				data[29] |= (0x01 << 7);
			}else{
				data[29] &= unchecked((byte)~(0x01 << 7));
			}
			if( get_bit_out_29_7_31 > 0 ){
				data[29] |= (0x01 << 3);
			}else{
				data[29] &= unchecked((byte)~(0x01 << 3));
			}
			Byte temp_2_32 = data[2];
			data[2] = data[8];
			data[8] = temp_2_32;
			Byte get_bit_out_26_5_33 = (byte)((data[26] >> 5)  & 0x1);
			Byte get_bit_out_26_4_34 = (byte)((data[26] >> 4)  & 0x1);
			if( get_bit_out_26_5_33 > 0 ){
				data[26] |= (0x01 << 4);
			}else{
				data[26] &= unchecked((byte)~(0x01 << 4));
			}
			if( get_bit_out_26_4_34 > 0 ){
				data[26] |= (0x01 << 5);
			}else{
				data[26] &= unchecked((byte)~(0x01 << 5));
			}
		}
		
		/// <summary>
		/// This reverses Twist step by step, last step first. Any change to one method has to be
		/// mirrored in the other, or messages in that length band will not round-trip.
		/// </summary>
		public override void Correct( byte[] data, int length ) 
		{
			
			length = Math.Min( data.Length, length );
			if( length < 4 ){
				return;
			}
			if( length < 8 ){
				// This is a left rotation by 6, which is the same as a right rotation by 2. It
				// undoes the left rotation by 2 in Twist before byte 1 is XORed back.
				Byte rot_out_1_2 = (byte)((data[1] >> 2)  & 0xFF);
				data[1] = (byte)((data[1] << 6) & 0xFF);
				data[1] = (byte)((data[1] | rot_out_1_2) & 0xFF);
				data[1] = (byte)(data[1] ^ 151);
				data[2] = (byte)(data[2] ^ 25);
				return;
			}
			if( length < 16 ){
				data[7] = (byte)(data[7] ^ 241);
				Byte get_bit_out_2_3_0 = (byte)((data[2] >> 3)  & 0x1);
				Byte get_bit_out_2_4_1 = (byte)((data[2] >> 4)  & 0x1);
				if( get_bit_out_2_3_0 > 0 ){
					data[2] |= (0x01 << 4);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 4));
				}
				if( get_bit_out_2_4_1 > 0 ){
					data[2] |= (0x01 << 3);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 3));
				}
				Byte rot_out_2_4_2 = (byte)((data[2] >> 5)  & 0xFF);
				data[2] = (byte)((data[2] << 3) & 0xFF);
				data[2] = (byte)((data[2] | rot_out_2_4_2) & 0xFF);
				Byte get_bit_out_5_4_3 = (byte)((data[5] >> 4)  & 0x1);
				Byte get_bit_out_5_1_4 = (byte)((data[5] >> 1)  & 0x1);
				if( get_bit_out_5_4_3 > 0 ){
					data[5] |= (0x01 << 1);
				}else{
					data[5] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_5_1_4 > 0 ){
					data[5] |= (0x01 << 4);
				}else{
					data[5] &= unchecked((byte)~(0x01 << 4));
				}
				// These swaps come after the bit swap on byte 5 and before the XOR with 28. This
				// mirrors Twist, where the swap happened between the two XORs on byte 7.
				Byte temp_6_7 = data[6];
				data[6] = data[7];
				data[7] = temp_6_7;
				Byte temp_1_8 = data[1];
				data[1] = data[1];
				data[1] = temp_1_8;
				data[7] = (byte)(data[7] ^ 28);
				Byte rot_out_4_9 = (byte)((data[4] >> 4)  & 0xFF);
				data[4] = (byte)((data[4] << 4) & 0xFF);
				data[4] = (byte)((data[4] | rot_out_4_9) & 0xFF);
				// This is a left rotation by 7, which undoes the left rotation by 1 applied to
				// byte 0 in Twist. For example, 0x03 twisted becomes 0x06, and this turns it back
				// into 0x03.
				Byte rot_out_0_10 = (byte)((data[0] >> 1)  & 0xFF);
				data[0] = (byte)((data[0] << 7) & 0xFF);
				data[0] = (byte)((data[0] | rot_out_0_10) & 0xFF);
				return;
			}
			if( length < 32 ){
				data[2] = (byte)(data[2] ^ 106);
				data[1] = (byte)(data[1] ^ 11);
				data[0] = (byte)(data[0] ^ 247);
				Byte rot_out_9_11 = (byte)((data[9] >> 1)  & 0xFF);
				data[9] = (byte)((data[9] << 7) & 0xFF);
				data[9] = (byte)((data[9] | rot_out_9_11) & 0xFF);
				Byte get_bit_out_2_7_12 = (byte)((data[2] >> 7)  & 0x1);
				Byte get_bit_out_2_1_13 = (byte)((data[2] >> 1)  & 0x1);
				if( get_bit_out_2_7_12 > 0 ){
					data[2] |= (0x01 << 1);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 1));
				}
				if( get_bit_out_2_1_13 > 0 ){
					data[2] |= (0x01 << 7);
				}else{
					data[2] &= unchecked((byte)~(0x01 << 7));
				}
				Byte rot_out_10_14 = (byte)((data[10] >> 2)  & 0xFF);
				data[10] = (byte)((data[10] << 6) & 0xFF);
				data[10] = (byte)((data[10] | rot_out_10_14) & 0xFF);
				// The temporary holds byte 15 even though its name says 9. This still swaps bytes
				// 9 and 15, reversing Twist's swap of 15 and 9.
				Byte temp_9_15 = data[15];
				data[15] = data[9];
				data[9] = temp_9_15;
				data[15] = (byte)(data[15] ^ 109);
				Byte get_bit_out_13_3_16 = (byte)((data[13] >> 3)  & 0x1);
				Byte get_bit_out_13_7_17 = (byte)((data[13] >> 7)  & 0x1);
				if( get_bit_out_13_3_16 > 0 ){
					data[13] |= (0x01 << 7);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 7));
				}
				if( get_bit_out_13_7_17 > 0 ){
					data[13] |= (0x01 << 3);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 3));
				}
				Byte temp_12_18 = data[12];
				data[12] = data[15];
				data[15] = temp_12_18;
				Byte get_bit_out_13_4_19 = (byte)((data[13] >> 4)  & 0x1);
				Byte get_bit_out_13_2_20 = (byte)((data[13] >> 2)  & 0x1);
				if( get_bit_out_13_4_19 > 0 ){
					data[13] |= (0x01 << 2);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 2));
				}
				if( get_bit_out_13_2_20 > 0 ){
					data[13] |= (0x01 << 4);
				}else{
					data[13] &= unchecked((byte)~(0x01 << 4));
				}
				data[7] = (byte)(data[7] ^ 56);
				Byte get_bit_out_3_3_21 = (byte)((data[3] >> 3)  & 0x1);
				Byte get_bit_out_3_2_22 = (byte)((data[3] >> 2)  & 0x1);
				if( get_bit_out_3_3_21 > 0 ){
					data[3] |= (0x01 << 2);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 2));
				}
				if( get_bit_out_3_2_22 > 0 ){
					data[3] |= (0x01 << 3);
				}else{
					data[3] &= unchecked((byte)~(0x01 << 3));
				}
				return;
			}
			// In this band, Correct lists Twist's steps in exact reverse order, ending with the
			// swap of bytes 11 and 28.
			Byte get_bit_out_26_5_23 = (byte)((data[26] >> 5)  & 0x1);
			Byte get_bit_out_26_4_24 = (byte)((data[26] >> 4)  & 0x1);
			if( get_bit_out_26_5_23 > 0 ){
				data[26] |= (0x01 << 4);
			}else{
				data[26] &= unchecked((byte)~(0x01 << 4));
			}
			if( get_bit_out_26_4_24 > 0 ){
				data[26] |= (0x01 << 5);
			}else{
				data[26] &= unchecked((byte)~(0x01 << 5));
			}
			Byte temp_2_25 = data[2];
			data[2] = data[8];
			data[8] = temp_2_25;
			Byte get_bit_out_29_3_26 = (byte)((data[29] >> 3)  & 0x1);
			Byte get_bit_out_29_7_27 = (byte)((data[29] >> 7)  & 0x1);
			if( get_bit_out_29_3_26 > 0 ){
				data[29] |= (0x01 << 7);
			}else{
				data[29] &= unchecked((byte)~(0x01 << 7));
			}
			if( get_bit_out_29_7_27 > 0 ){
				data[29] |= (0x01 << 3);
			}else{
				data[29] &= unchecked((byte)~(0x01 << 3));
			}
			Byte rot_out_30_28 = (byte)((data[30] >> 1)  & 0xFF);
			data[30] = (byte)((data[30] << 7) & 0xFF);
			data[30] = (byte)((data[30] | rot_out_30_28) & 0xFF);
			Byte get_bit_out_24_3_29 = (byte)((data[24] >> 3)  & 0x1);
			Byte get_bit_out_24_4_30 = (byte)((data[24] >> 4)  & 0x1);
			if( get_bit_out_24_3_29 > 0 ){
				data[24] |= (0x01 << 4);
			}else{
				data[24] &= unchecked((byte)~(0x01 << 4));
			}
			if( get_bit_out_24_4_30 > 0 ){
				data[24] |= (0x01 << 3);
			}else{
				data[24] &= unchecked((byte)~(0x01 << 3));
			}
			data[24] = (byte)(data[24] ^ 32);
			Byte rot_out_10_31 = (byte)((data[10] >> 3)  & 0xFF);
			data[10] = (byte)((data[10] << 5) & 0xFF);
			data[10] = (byte)((data[10] | rot_out_10_31) & 0xFF);
			Byte get_bit_out_25_6_32 = (byte)((data[25] >> 6)  & 0x1);
			Byte get_bit_out_25_1_33 = (byte)((data[25] >> 1)  & 0x1);
			if( get_bit_out_25_6_32 > 0 ){
				data[25] |= (0x01 << 1);
			}else{
				data[25] &= unchecked((byte)~(0x01 << 1));
			}
			if( get_bit_out_25_1_33 > 0 ){
				data[25] |= (0x01 << 6);
			}else{
				data[25] &= unchecked((byte)~(0x01 << 6));
			}
			data[16] = (byte)(data[16] ^ 248);
			Byte temp_11_34 = data[11];
			data[11] = data[28];
			data[28] = temp_11_34;
		}
		
	}
	

}
