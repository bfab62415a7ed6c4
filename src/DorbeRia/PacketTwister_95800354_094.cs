/*
 * Scrambles and unscrambles a byte buffer in place with a second fixed recipe of the same kind:
 * byte swaps, bit-pair swaps, bit rotations and XOR masks. The recipe is chosen by clamped length
 * in the bands 4–7, 8–15, 16–31, and 32 and up. Twist applies the band's steps, and Correct
 * applies their inverses in reverse order, so a round trip works only when both calls clamp to the
 * same band. Lengths under 4 leave the buffer unchanged, and the highest index touched is 3, 7, 8
 * and 29 per band.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_094 : PacketTwister {
        public PacketTwister_95800354_094(){ }
        
        /// <summary>
        /// A length larger than the array is cut to data.Length before the band is picked.
        /// </summary>
        public override void Twist(byte[] data, int length){
            length = System.Math.Min(data.Length, length);
            if( length < 4 ){ return; }
                    	
        	length = System.Math.Min(data.Length, length);
        	if( length < 8 ){
        	    byte num = data[1];
        		data[1] = data[0];
        		data[0] = num;
        		byte num2 = data[1];
        		data[1] = data[0];
        		data[0] = num2;
        		// (x >> 1) | (x << 7) rotates data[1] right by 1; for example, 0x03 becomes 0x81.
        		byte num3 = (byte)((data[1] >> 1) & 0xff);
        		data[1] = (byte)((data[1] << 7) & 0xff);
        		data[1] = (byte)((data[1] | num3) & 0xff);
        		// Swaps bits 6 and 4 of data[0] with masks 0xEF (-17) and 0xBF (-65).
        		byte num4 = (byte)((data[0] >> 6) & 1);
        		byte num5 = (byte)((data[0] >> 4) & 1);
        		if (num4 > 0){
        			data[0] |= 0x10;
        		}else{
        			data[0] &= unchecked((byte)-17);
        		}
        		if (num5 > 0){
        			data[0] |= 0x40;
        		}else{
        			data[0] &= unchecked((byte)-65);
        		}
        		// Rotates data[0] left by 5, which equals right by 3, so 0x08 becomes 0x01.
        		// data[1] is then rotated left by 3, and the two bytes trade places, so the old
        		// data[0] ends in data[1].
        		byte num6 = (byte)((data[0] >> 3) & 0xff);
        		data[0] = (byte)((data[0] << 5) & 0xff);
        		data[0] = (byte)((data[0] | num6) & 0xff);
        		byte num7 = (byte)((data[1] >> 5) & 0xff);
        		data[1] = (byte)((data[1] << 3) & 0xff);
        		data[1] = (byte)((data[1] | num7) & 0xff);
        		byte swap = data[1];
        		data[1] = data[0];
        		data[0] = swap;
        		// data[3] is rotated left by 3 before its XOR, so Correct strips 0x5a before
        		// rotating back.
        		byte num8 = (byte)((data[3] >> 5) & 0xff);
        		data[3] = (byte)((data[3] << 3) & 0xff);
        		data[3] = (byte)((data[3] | num8) & 0xff);
        		data[3] = (byte)((data[3] ^ 0x5a));
        		data[0] = (byte)((data[0] ^ 0xab));
                return;
        	}
            
            if( length < 16 ){
        		// After the 7↔3 and 6↔5 swaps, data[7] holds the old data[3] and is XORed with
        		// 0x9f, then traded with data[5]. The old data[3] ends masked in data[5], the old
        		// data[6] ends in data[7] with bits 2 and 7 swapped, and the old data[7] ends in
        		// data[3].
        		byte num9 = data[7];
        		data[7] = data[3];
        		data[3] = num9;
        		byte num10 = data[6];
        		data[6] = data[5];
        		data[5] = num10;
        		byte num11 = data[5];
        		data[5] = data[5];
        		data[5] = num11;
        		data[7] = (byte)((data[7] ^ 0x9f));
        		byte num12 = data[7];
        		data[7] = data[5];
        		data[5] = num12;
        		// Swaps bits 2 and 7 of data[7]; -129 as a byte is 0x7F, which clears bit 7.
        		byte num13 = (byte)((data[7] >> 2) & 1);
        		byte num14 = (byte)((data[7] >> 7) & 1);
        		if (num13 > 0){
        			data[7] |= 0x80;
        		}else{
        			data[7] &= unchecked((byte)-129);
        		}
        		if (num14 > 0){
        			data[7] |= 4;
        		}else{
        			data[7] &= unchecked((byte)-5);
        		}
        		byte num15 = (byte)((data[1] >> 6) & 1);
        		byte num16 = (byte)((data[1] >> 6) & 1);
        		if (num15 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		if (num16 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		// Rotates data[4] left by 1; Correct's 8–15 branch begins with the matching rotate
        		// right.
        		byte num17 = (byte)((data[4] >> 7) & 0xff);
        		data[4] = (byte)((data[4] << 1) & 0xff);
        		data[4] = (byte)((data[4] | num17) & 0xff);
                return;
        	}
        	if( length < 32 ){
        		// data[2] is XORed first here, so Correct removes this mask last.
        		data[2] = (byte)((data[2] ^ 0xbe));
        		byte num18 = (byte)((data[8] >> 5) & 1);
        		byte num19 = (byte)((data[8] >> 5) & 1);
        		if (num18 > 0){
        			data[8] |= 0x20;
        		}else{
        			data[8] &= unchecked((byte)-33);
        		}
        		if (num19 > 0){
        			data[8] |= 0x20;
        		}else{
        			data[8] &= unchecked((byte)-33);
        		}
        		// (x >> 6) | (x << 2) rotates data[4] left by 2, so 0x81 becomes 0x06; data[0] is
        		// then rotated left by 1.
        		byte num20 = (byte)((data[4] >> 6) & 0xff);
        		data[4] = (byte)((data[4] << 2) & 0xff);
        		data[4] = (byte)((data[4] | num20) & 0xff);
        		byte num21 = (byte)((data[0] >> 7) & 0xff);
        		data[0] = (byte)((data[0] << 1) & 0xff);
        		data[0] = (byte)((data[0] | num21) & 0xff);
                return;
        	}
        	// Band 32 and up: data[8] is rotated left by 2, then bytes 13↔2 and 6↔29 trade places.
        	byte num22 = (byte)((data[8] >> 6) & 0xff);
        	data[8] = (byte)((data[8] << 2) & 0xff);
        	data[8] = (byte)((data[8] | num22) & 0xff);
        	byte num23 = data[13];
        	data[13] = data[2];
        	data[2] = num23;
        	byte num24 = data[6];
        	data[6] = data[29];
        	data[29] = num24;
        	// The XOR with 4 lands on data[29] after the swap, so it marks the byte that came from
        	// data[6]. A 0x10 from data[6] becomes 0x14, so Correct must XOR before swapping back.
        	data[29] = (byte)((data[29] ^ 0x4));
        	data[24] = (byte)((data[24] ^ 0xdc));
        	byte num25 = (byte)((data[12] >> 1) & 1);
        	byte num26 = (byte)((data[12] >> 1) & 1);
        	if (num25 > 0){
        		data[12] |= 2;
        	}else{
        		data[12] &= unchecked((byte)-3);
        	}
        	if (num26 > 0){
        		data[12] |= 2;
        	}else{
        		data[12] &= unchecked((byte)-3);
        	}
        	data[10] = (byte)((data[10] ^ 0xfe));
        	byte num27 = (byte)((data[20] >> 6) & 0xff);
        	data[20] = (byte)((data[20] << 2) & 0xff);
        	data[20] = (byte)((data[20] | num27) & 0xff);
        	// Swaps bits 5 and 2 of data[14] with masks 0xFB (-5) and 0xDF (-33).
        	byte num28 = (byte)((data[14] >> 5) & 1);
        	byte num29 = (byte)((data[14] >> 2) & 1);
        	if (num28 > 0){
        		data[14] |= 4;
        	}else{
        		data[14] &= unchecked((byte)-5);
        	}
        	if (num29 > 0){
        		data[14] |= 0x20;
        	}else{
        		data[14] &= unchecked((byte)-33);
        	}
        }
        
        /// <summary>
        /// Restores data scrambled by Twist with the same length, running its steps in reverse.
        /// Length is clamped to the buffer here too.
        /// </summary>
        public override void Correct(byte[] data, int length){
        	// Lengths in the same band decode the same way; for example, 20 and 31 both take the
        	// 16–31 branch.
        	length = System.Math.Min(data.Length, length);
        	if( length < 4 ){ return; }

        	if( length < 8 ){
        		// The XORs come first because they were Twist's last steps in this band.
        		data[0] = (byte)((data[0] ^ 0xab));
        		data[3] = (byte)((data[3] ^ 0x5a));
        		byte num = (byte)((data[3] >> 3) & 0xff);
        		data[3] = (byte)((data[3] << 5) & 0xff);
        		data[3] = (byte)((data[3] | num) & 0xff);
        		byte num2 = data[1];
        		data[1] = data[0];
        		data[0] = num2;
        		// (x >> 3) | (x << 5) rotates data[1] right by 3, undoing Twist's rotate left by
        		// 3. data[0] is then rotated left by 3 to undo its rotate left by 5.
        		byte num3 = (byte)((data[1] >> 3) & 0xff);
        		data[1] = (byte)((data[1] << 5) & 0xff);
        		data[1] = (byte)((data[1] | num3) & 0xff);
        		byte num4 = (byte)((data[0] >> 5) & 0xff);
        		data[0] = (byte)((data[0] << 3) & 0xff);
        		data[0] = (byte)((data[0] | num4) & 0xff);
        		byte num5 = (byte)((data[0] >> 6) & 1);
        		byte num6 = (byte)((data[0] >> 4) & 1);
        		if (num5 > 0){
        			data[0] |= 0x10;
        		}else{
        			data[0] &= unchecked((byte)-17);
        		}
        		if (num6 > 0){
        			data[0] |= 0x40;
        		}else{
        			data[0] &= unchecked((byte)-65);
        		}
        		// A rotate left by 1 reverses Twist's rotate right by 1 on data[1], so 0x81
        		// returns to 0x03.
        		byte num7 = (byte)((data[1] >> 7) & 0xff);
        		data[1] = (byte)((data[1] << 1) & 0xff);
        		data[1] = (byte)((data[1] | num7) & 0xff);
        		byte num8 = data[1];
        		data[1] = data[0];
        		data[0] = num8;
        		byte num9 = data[1];
        		data[1] = data[0];
        		data[0] = num9;
                return;
        	}
        	if( length < 16 ){
        		// Starts with a rotate right by 1 of data[4], undoing Twist's last step.
        		byte num10 = (byte)((data[4] >> 1) & 0xff);
        		data[4] = (byte)((data[4] << 7) & 0xff);
        		data[4] = (byte)((data[4] | num10) & 0xff);
        		byte num11 = (byte)((data[1] >> 6) & 1);
        		byte num12 = (byte)((data[1] >> 6) & 1);
        		if (num11 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		if (num12 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		byte num13 = (byte)((data[7] >> 2) & 1);
        		byte num14 = (byte)((data[7] >> 7) & 1);
        		if (num13 > 0){
        			data[7] |= 0x80;
        		}else{
        			data[7] &= unchecked((byte)-129);
        		}
        		if (num14 > 0){
        			data[7] |= 4;
        		}else{
        			data[7] &= unchecked((byte)-5);
        		}
        		// The 7↔5 swap must come before the 0x9f XOR, so the mask meets the same byte it
        		// was put on.
        		byte num15 = data[7];
        		data[7] = data[5];
        		data[5] = num15;
        		data[7] = (byte)((data[7] ^ 0x9f));
        		byte num16 = data[5];
        		data[5] = data[5];
        		data[5] = num16;
        		byte num17 = data[6];
        		data[6] = data[5];
        		data[5] = num17;
        		byte num18 = data[7];
        		data[7] = data[3];
        		data[3] = num18;
                return;
        	}
        	if( length < 32 ){
        		// The rotations are undone in reverse: data[0] right by 1, then data[4] right by
        		// 2.
        		byte num19 = (byte)((data[0] >> 1) & 0xff);
        		data[0] = (byte)((data[0] << 7) & 0xff);
        		data[0] = (byte)((data[0] | num19) & 0xff);
        		byte num20 = (byte)((data[4] >> 2) & 0xff);
        		data[4] = (byte)((data[4] << 6) & 0xff);
        		data[4] = (byte)((data[4] | num20) & 0xff);
        		byte num21 = (byte)((data[8] >> 5) & 1);
        		byte num22 = (byte)((data[8] >> 5) & 1);
        		if (num21 > 0){
        			data[8] |= 0x20;
        		}else{
        			data[8] &= unchecked((byte)-33);
        		}
        		if (num22 > 0){
        			data[8] |= 0x20;
        		}else{
        			data[8] &= unchecked((byte)-33);
        		}
        		data[2] = (byte)((data[2] ^ 0xbe));
                return;
        	}
        	// Reverses the 32-and-up steps, from the bit swap on data[14] back to the rotation of
        	// data[8].
        	byte num23 = (byte)((data[14] >> 5) & 1);
        	byte num24 = (byte)((data[14] >> 2) & 1);
        	if (num23 > 0){
        		data[14] |= 4;
        	}else{
        		data[14] &= unchecked((byte)-5);
        	}
        	if (num24 > 0){
        		data[14] |= 0x20;
        	}else{
        		data[14] &= unchecked((byte)-33);
        	}
        	// Rotates data[20] right by 2, undoing its rotate left by 2.
        	byte num25 = (byte)((data[20] >> 2) & 0xff);
        	data[20] = (byte)((data[20] << 6) & 0xff);
        	data[20] = (byte)((data[20] | num25) & 0xff);
        	data[10] = (byte)((data[10] ^ 0xfe));
        	byte num26 = (byte)((data[12] >> 1) & 1);
        	byte num27 = (byte)((data[12] >> 1) & 1);
        	if (num26 > 0){
        		data[12] |= 2;
        	}else{
        		data[12] &= unchecked((byte)-3);
        	}
        	if (num27 > 0){
        		data[12] |= 2;
        	}else{
        		data[12] &= unchecked((byte)-3);
        	}
        	data[24] = (byte)((data[24] ^ 0xdc));
        	data[29] = (byte)((data[29] ^ 0x4));
        	// Swaps 6↔29 back only after the XOR with 4 is removed, then swaps 13↔2.
        	byte num28 = data[6];
        	data[6] = data[29];
        	data[29] = num28;
        	byte num29 = data[13];
        	data[13] = data[2];
        	data[2] = num29;
        	// (x >> 2) | (x << 6) rotates data[8] right by 2, which undoes Twist's first step.
        	byte num30 = (byte)((data[8] >> 2) & 0xff);
        	data[8] = (byte)((data[8] << 6) & 0xff);
        	data[8] = (byte)((data[8] | num30) & 0xff);
        }
		
    }
}
