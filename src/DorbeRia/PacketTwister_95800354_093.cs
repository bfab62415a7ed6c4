/*
 * Scrambles and unscrambles a byte buffer in place as a PacketTwister override, using a fixed
 * recipe of byte swaps, bit-pair swaps, bit rotations and XOR masks. Twist picks one of four
 * recipes by the clamped length: 4–7, 8–15, 16–31, or 32 and up. The highest index each recipe
 * touches is 3, 7, 15 and 29, so every branch stays inside its minimum length, and buffers shorter
 * than 4 come back unchanged. Correct runs the same band's steps in reverse order with each step
 * inverted, so both calls must clamp to the same band. Nothing is kept between calls.
 */
using System;

namespace DorbeRia
{
    public class PacketTwister_95800354_093 : PacketTwister {
        public PacketTwister_95800354_093(){ }
        
        /// <summary>
        /// Works on data in place and returns nothing. A length above data.Length is cut down to
        /// it, so a 10-byte array passed length 100 is handled as length 10 and takes the 8–15
        /// branch.
        /// </summary>
        public override void Twist(byte[] data, int length){
            length = System.Math.Min(data.Length, length);
            // Lengths under 4 return here untouched; this includes zero and negative values, which
            // Min leaves as they are. This guard also guarantees that indices 0–3 exist for the
            // branch below.
            if( length < 4 ){ return; }
                    	
        	length = System.Math.Min(data.Length, length);
        	// Band 4–7: only bytes 0, 1 and 3 are worked on; byte 2 and bytes 4–6 pass through.
        	if( length < 8 ){
        		// Rotates data[3] left by 3: the top three bits are saved, the byte is shifted up
        		// and masked back to 8 bits, and the saved bits fill the bottom. Example: 0x81
        		// gives 0x08 from the shift and 4 from the carry, so 0x0C.
        		byte num = (byte)((data[3] >> 5) & 0xff);
        		data[3] = (byte)((data[3] << 3) & 0xff);
        		data[3] = (byte)((data[3] | num) & 0xff);
        		// Bit-pair swap: bits 6 and 3 are both read before either is written, then bit 3
        		// takes old bit 6 and bit 6 takes old bit 3. unchecked((byte)-9) is 0xF7, the mask
        		// that clears bit 3, and -65 is 0xBF, which clears bit 6. Example: 0x40 becomes
        		// 0x08.
        		byte num2 = (byte)((data[1] >> 6) & 1);
        		byte num3 = (byte)((data[1] >> 3) & 1);
        		if (num2 > 0){
        			data[1] |= 8;
        		}else{
        			data[1] &= unchecked((byte)-9);
        		}
        		if (num3 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		// An XOR mask undoes itself, so Correct reuses the same constants, but it must
        		// still place them in reverse order around the rotations.
        		data[3] = (byte)((data[3] ^ 0xe7));
        		data[0] = (byte)((data[0] ^ 0x19));
        		byte num4 = (byte)((data[1] >> 5) & 0xff);
        		data[1] = (byte)((data[1] << 3) & 0xff);
        		data[1] = (byte)((data[1] | num4) & 0xff);
        		byte swap = data[1];
        		data[1] = data[0];
        		data[0] = swap;
        		byte num5 = data[0];
        		data[0] = data[1];
        		data[1] = num5;
        		data[0] = (byte)((data[0] ^ 0xbf));
        		// Swaps bits 7 and 2 of data[0]; -5 is 0xFB and -129 is 0x7F.
        		byte num6 = (byte)((data[0] >> 7) & 1);
        		byte num7 = (byte)((data[0] >> 2) & 1);
        		if (num6 > 0){
        			data[0] |= 4;
        		}else{
        			data[0] &= unchecked((byte)-5);
        		}
        		if (num7 > 0){
        			data[0] |= 0x80;
        		}else{
        			data[0] &= unchecked((byte)-129);
        		}
        		// This final swap is the first step Correct undoes.
        		byte num8 = data[1];
        		data[1] = data[0];
        		data[0] = num8;
                return;
        	}
            
            // Band 8–15: bytes 0 and 2–7 are worked on, and data[1] passes through.
            if( length < 16 ){
        		// The two masks combine into a single XOR with 0x80 (0x88 ^ 0x08), so only the top
        		// bit of data[7] flips. Example: 0x12 becomes 0x92.
        		data[7] = (byte)((data[7] ^ 0x88));
        		data[7] = (byte)((data[7] ^ 8));
        		byte num9 = (byte)((data[6] >> 6) & 1);
        		byte num10 = (byte)((data[6] >> 2) & 1);
        		if (num9 > 0){
        			data[6] |= 4;
        		}else{
        			data[6] &= unchecked((byte)-5);
        		}
        		if (num10 > 0){
        			data[6] |= 0x40;
        		}else{
        			data[6] &= unchecked((byte)-65);
        		}
        		// Swaps bits 1 and 3 of data[5] with masks 0xF7 (-9) and 0xFD (-3).
        		byte num11 = (byte)((data[5] >> 1) & 1);
        		byte num12 = (byte)((data[5] >> 3) & 1);
        		if (num11 > 0){
        			data[5] |= 8;
        		}else{
        			data[5] &= unchecked((byte)-9);
        		}
        		if (num12 > 0){
        			data[5] |= 2;
        		}else{
        			data[5] &= unchecked((byte)-3);
        		}
        		byte num13 = (byte)((data[2] >> 7) & 0xff);
        		data[2] = (byte)((data[2] << 1) & 0xff);
        		data[2] = (byte)((data[2] | num13) & 0xff);
        		// After the swaps below, the old data[2] (rotated left by 1) ends in data[3]. The
        		// old data[5] (bits swapped, then rotated left by 3) ends in data[2], the old
        		// data[4] (bits 5 and 1 swapped) ends in data[5], and the old data[3] ends in
        		// data[4].
        		byte num14 = data[2];
        		data[2] = data[5];
        		data[5] = num14;
        		data[6] = (byte)((data[6] ^ 0x57));
        		byte num15 = (byte)((data[4] >> 5) & 1);
        		byte num16 = (byte)((data[4] >> 1) & 1);
        		if (num15 > 0){
        			data[4] |= 2;
        		}else{
        			data[4] &= unchecked((byte)-3);
        		}
        		if (num16 > 0){
        			data[4] |= 0x20;
        		}else{
        			data[4] &= unchecked((byte)-33);
        		}
        		// (x >> 1) | (x << 7) rotates right by 1, so 0x01 becomes 0x80. Correct undoes
        		// this with a rotate left by 1.
        		byte num17 = (byte)((data[0] >> 1) & 0xff);
        		data[0] = (byte)((data[0] << 7) & 0xff);
        		data[0] = (byte)((data[0] | num17) & 0xff);
        		byte num18 = data[4];
        		data[4] = data[5];
        		data[5] = num18;
        		byte num19 = (byte)((data[2] >> 5) & 0xff);
        		data[2] = (byte)((data[2] << 3) & 0xff);
        		data[2] = (byte)((data[2] | num19) & 0xff);
        		byte num20 = data[3];
        		data[3] = data[4];
        		data[4] = num20;
                return;
        	}
        	// Band 16–31: index 15 is the highest one touched.
        	if( length < 32 ){
        		// data[6] and data[9] swap first, so the rotate right by 2 further down applies to
        		// what was data[9]. data[9] then receives the old data[0] through the 0↔9 swap and
        		// is rotated left by 1.
        		byte num21 = data[6];
        		data[6] = data[9];
        		data[9] = num21;
        		byte num22 = (byte)((data[2] >> 5) & 0xff);
        		data[2] = (byte)((data[2] << 3) & 0xff);
        		data[2] = (byte)((data[2] | num22) & 0xff);
        		byte num23 = (byte)((data[10] >> 3) & 1);
        		byte num24 = (byte)((data[10] >> 7) & 1);
        		if (num23 > 0){
        			data[10] |= 0x80;
        		}else{
        			data[10] &= unchecked((byte)-129);
        		}
        		if (num24 > 0){
        			data[10] |= 8;
        		}else{
        			data[10] &= unchecked((byte)-9);
        		}
        		byte num25 = data[8];
        		data[8] = data[3];
        		data[3] = num25;
        		byte num26 = data[0];
        		data[0] = data[9];
        		data[9] = num26;
        		byte num27 = (byte)((data[9] >> 7) & 0xff);
        		data[9] = (byte)((data[9] << 1) & 0xff);
        		data[9] = (byte)((data[9] | num27) & 0xff);
        		// (x >> 2) | (x << 6) rotates right by 2, so 0x03 becomes 0xC0. It runs before the
        		// XOR with 0x33, so Correct XORs first and then rotates left by 2.
        		byte num28 = (byte)((data[6] >> 2) & 0xff);
        		data[6] = (byte)((data[6] << 6) & 0xff);
        		data[6] = (byte)((data[6] | num28) & 0xff);
        		data[10] = (byte)((data[10] ^ 0x11));
        		data[5] = (byte)((data[5] ^ 0xf2));
        		data[6] = (byte)((data[6] ^ 0x33));
        		// data[5] is XORed with 0xF2 before it moves, so the masked byte ends at data[14].
        		byte num29 = data[5];
        		data[5] = data[14];
        		data[14] = num29;
        		byte num30 = data[15];
        		data[15] = data[7];
        		data[7] = num30;
                return;
        	}
           	// Band 32 and up: index 29 is the highest one touched, and bytes past it pass through
           	// whatever length is.
           	data[17] = (byte)((data[17] ^ 0x86));
        	byte num31 = (byte)((data[2] >> 6) & 1);
        	byte num32 = (byte)((data[2] >> 3) & 1);
        	if (num31 > 0){
        		data[2] |= 8;
        	}else{
        		data[2] &= unchecked((byte)-9);
        	}
        	if (num32 > 0){
        		data[2] |= 0x40;
        	}else{
        		data[2] &= unchecked((byte)-65);
        	}
        	// (x >> 3) | (x << 5) rotates data[8] left by 5, which equals right by 3. Example:
        	// 0x08 becomes 0x01.
        	byte num33 = (byte)((data[8] >> 3) & 0xff);
        	data[8] = (byte)((data[8] << 5) & 0xff);
        	data[8] = (byte)((data[8] | num33) & 0xff);
        	byte num34 = (byte)((data[7] >> 7) & 1);
        	byte num35 = (byte)((data[7] >> 7) & 1);
        	if (num34 > 0){
        		data[7] |= 0x80;
        	}else{
        		data[7] &= unchecked((byte)-129);
        	}
        	if (num35 > 0){
        		data[7] |= 0x80;
        	}else{
        		data[7] &= unchecked((byte)-129);
        	}
        	// The 4↔18 swap followed by the 18↔29 swap moves three bytes in a cycle. With a, b, c
        	// at positions 4, 18 and 29, the result is b, c, a. Correct must swap 18↔29 before
        	// 4↔18 to get them back.
        	byte num36 = data[4];
        	data[4] = data[18];
        	data[18] = num36;
        	data[6] = (byte)((data[6] ^ 0xc7));
        	byte num37 = data[18];
        	data[18] = data[29];
        	data[29] = num37;
        	byte num38 = (byte)((data[15] >> 3) & 1);
        	byte num39 = (byte)((data[15] >> 6) & 1);
        	if (num38 > 0){
        		data[15] |= 0x40;
        	}else{
        		data[15] &= unchecked((byte)-65);
        	}
        	if (num39 > 0){
        		data[15] |= 8;
        	}else{
        		data[15] &= unchecked((byte)-9);
        	}
        	// Rotates data[24] left by 2; for example, 0xC0 becomes 0x03.
        	byte num40 = (byte)((data[24] >> 6) & 0xff);
        	data[24] = (byte)((data[24] << 2) & 0xff);
        	data[24] = (byte)((data[24] | num40) & 0xff);
        	// data[8] was rotated earlier, so the rotated byte ends in data[5] and the old data[5]
        	// ends in data[8].
        	byte num41 = data[8];
        	data[8] = data[5];
        	data[5] = num41;
        }
        
        /// <summary>
        /// Restores a buffer scrambled by Twist with the same length, running its steps backwards.
        /// Like Twist, it clamps length to data.Length.
        /// </summary>
        public override void Correct(byte[] data, int length){
        	// The same clamped length picks the mirrored branch. A length from another band undoes
        	// a different recipe and leaves the bytes scrambled.
        	length = System.Math.Min(data.Length, length);
        	if( length < 4 ){ return; }

        	if( length < 8 ){
        	    // Undoes Twist's final swap first. The bit swap that follows is its own inverse.
        	    byte num = data[1];
        		data[1] = data[0];
        		data[0] = num;
        		byte num2 = (byte)((data[0] >> 7) & 1);
        		byte num3 = (byte)((data[0] >> 2) & 1);
        		if (num2 > 0){
        			data[0] |= 4;
        		}else{
        			data[0] &= unchecked((byte)-5);
        		}
        		if (num3 > 0){
        			data[0] |= 0x80;
        		}else{
        			data[0] &= unchecked((byte)-129);
        		}
        		data[0] = (byte)((data[0] ^ 0xbf));
        		byte num4 = data[0];
        		data[0] = data[1];
        		data[1] = num4;
        		byte num5 = data[1];
        		data[1] = data[0];
        		data[0] = num5;
        		// (x >> 3) | (x << 5) rotates right by 3, which inverts Twist's rotate left by 3
        		// on data[1]. Example: 0x0C goes back to 0x81.
        		byte num6 = (byte)((data[1] >> 3) & 0xff);
        		data[1] = (byte)((data[1] << 5) & 0xff);
        		data[1] = (byte)((data[1] | num6) & 0xff);
        		data[0] = (byte)((data[0] ^ 0x19));
        		data[3] = (byte)((data[3] ^ 0xe7));
        		byte num7 = (byte)((data[1] >> 6) & 1);
        		byte num8 = (byte)((data[1] >> 3) & 1);
        		if (num7 > 0){
        			data[1] |= 8;
        		}else{
        			data[1] &= unchecked((byte)-9);
        		}
        		if (num8 > 0){
        			data[1] |= 0x40;
        		}else{
        			data[1] &= unchecked((byte)-65);
        		}
        		byte num9 = (byte)((data[3] >> 3) & 0xff);
        		data[3] = (byte)((data[3] << 5) & 0xff);
        		data[3] = (byte)((data[3] | num9) & 0xff);
                return;
        	}
        	if( length < 16 ){
        		// Runs Twist's 8–15 steps in exact reverse. Undoing the 3↔4 and 4↔5 swaps before
        		// rotating data[2] ensures the rotation hits the byte Twist rotated.
        		byte num10 = data[3];
        		data[3] = data[4];
        		data[4] = num10;
        		byte num11 = (byte)((data[2] >> 3) & 0xff);
        		data[2] = (byte)((data[2] << 5) & 0xff);
        		data[2] = (byte)((data[2] | num11) & 0xff);
        		byte num12 = data[4];
        		data[4] = data[5];
        		data[5] = num12;
        		// A rotate left by 1 reverses Twist's rotate right by 1 on data[0].
        		byte num13 = (byte)((data[0] >> 7) & 0xff);
        		data[0] = (byte)((data[0] << 1) & 0xff);
        		data[0] = (byte)((data[0] | num13) & 0xff);
        		byte num14 = (byte)((data[4] >> 5) & 1);
        		byte num15 = (byte)((data[4] >> 1) & 1);
        		if (num14 > 0){
        			data[4] |= 2;
        		}else{
        			data[4] &= unchecked((byte)-3);
        		}
        		if (num15 > 0){
        			data[4] |= 0x20;
        		}else{
        			data[4] &= unchecked((byte)-33);
        		}
        		data[6] = (byte)((data[6] ^ 0x57));
        		byte num16 = data[2];
        		data[2] = data[5];
        		data[5] = num16;
        		byte num17 = (byte)((data[2] >> 1) & 0xff);
        		data[2] = (byte)((data[2] << 7) & 0xff);
        		data[2] = (byte)((data[2] | num17) & 0xff);
        		byte num18 = (byte)((data[5] >> 1) & 1);
        		byte num19 = (byte)((data[5] >> 3) & 1);
        		if (num18 > 0){
        			data[5] |= 8;
        		}else{
        			data[5] &= unchecked((byte)-9);
        		}
        		if (num19 > 0){
        			data[5] |= 2;
        		}else{
        			data[5] &= unchecked((byte)-3);
        		}
        		byte num20 = (byte)((data[6] >> 6) & 1);
        		byte num21 = (byte)((data[6] >> 2) & 1);
        		if (num20 > 0){
        			data[6] |= 4;
        		}else{
        			data[6] &= unchecked((byte)-5);
        		}
        		if (num21 > 0){
        			data[6] |= 0x40;
        		}else{
        			data[6] &= unchecked((byte)-65);
        		}
        		// Together these two XORs flip bit 7 of data[7] back.
        		data[7] = (byte)((data[7] ^ 0x8));
        		data[7] = (byte)((data[7] ^ 0x88));
                return;
        	}
        	if( length < 32 ){
        		// The swaps are undone before the XORs, so each mask meets the byte it was applied
        		// to.
        		byte num22 = data[15];
        		data[15] = data[7];
        		data[7] = num22;
        		byte num23 = data[5];
        		data[5] = data[14];
        		data[14] = num23;
        		data[6] = (byte)((data[6] ^ 0x33));
        		data[5] = (byte)((data[5] ^ 0xf2));
        		data[10] = (byte)((data[10] ^ 0x11));
        		// (x >> 6) | (x << 2) rotates data[6] left by 2 once the XOR is gone, so 0xC0
        		// returns to 0x03. data[9] is then rotated right by 1 before it swaps back to
        		// data[0].
        		byte num24 = (byte)((data[6] >> 6) & 0xff);
        		data[6] = (byte)((data[6] << 2) & 0xff);
        		data[6] = (byte)((data[6] | num24) & 0xff);
        		byte num25 = (byte)((data[9] >> 1) & 0xff);
        		data[9] = (byte)((data[9] << 7) & 0xff);
        		data[9] = (byte)((data[9] | num25) & 0xff);
        		byte num26 = data[0];
        		data[0] = data[9];
        		data[9] = num26;
        		byte num27 = data[8];
        		data[8] = data[3];
        		data[3] = num27;
        		byte num28 = (byte)((data[10] >> 3) & 1);
        		byte num29 = (byte)((data[10] >> 7) & 1);
        		if (num28 > 0){
        			data[10] |= 0x80;
        		}else{
        			data[10] &= unchecked((byte)-129);
        		}
        		if (num29 > 0){
        			data[10] |= 8;
        		}else{
        			data[10] &= unchecked((byte)-9);
        		}
        		byte num30 = (byte)((data[2] >> 3) & 0xff);
        		data[2] = (byte)((data[2] << 5) & 0xff);
        		data[2] = (byte)((data[2] | num30) & 0xff);
        		byte num31 = data[6];
        		data[6] = data[9];
        		data[9] = num31;
                return;
        	}
        	// Starts by undoing Twist's last step, the 8↔5 swap, so the rotation of data[8]
        	// further down applies to the byte Twist rotated.
        	byte num32 = data[8];
        	data[8] = data[5];
        	data[5] = num32;
        	byte num33 = (byte)((data[24] >> 2) & 0xff);
        	data[24] = (byte)((data[24] << 6) & 0xff);
        	data[24] = (byte)((data[24] | num33) & 0xff);
        	byte num34 = (byte)((data[15] >> 3) & 1);
        	byte num35 = (byte)((data[15] >> 6) & 1);
        	if (num34 > 0){
        		data[15] |= 0x40;
        	}else{
        		data[15] &= unchecked((byte)-65);
        	}
        	if (num35 > 0){
        		data[15] |= 8;
        	}else{
        		data[15] &= unchecked((byte)-9);
        	}
        	// Undoes the three-byte cycle by swapping 18↔29 first and then 4↔18. Reversing that
        	// order would leave the bytes cycled the wrong way.
        	byte num36 = data[18];
        	data[18] = data[29];
        	data[29] = num36;
        	data[6] = (byte)((data[6] ^ 0xc7));
        	byte num37 = data[4];
        	data[4] = data[18];
        	data[18] = num37;
        	byte num38 = (byte)((data[7] >> 7) & 1);
        	byte num39 = (byte)((data[7] >> 7) & 1);
        	if (num38 > 0){
        		data[7] |= 0x80;
        	}else{
        		data[7] &= unchecked((byte)-129);
        	}
        	if (num39 > 0){
        		data[7] |= 0x80;
        	}else{
        		data[7] &= unchecked((byte)-129);
        	}
        	// A rotate left by 3 undoes Twist's rotate left by 5, since 3 + 5 makes a full 8-bit
        	// turn.
        	byte num40 = (byte)((data[8] >> 5) & 0xff);
        	data[8] = (byte)((data[8] << 3) & 0xff);
        	data[8] = (byte)((data[8] | num40) & 0xff);
        	byte num41 = (byte)((data[2] >> 6) & 1);
        	byte num42 = (byte)((data[2] >> 3) & 1);
        	if (num41 > 0){
        		data[2] |= 8;
        	}else{
        		data[2] &= unchecked((byte)-9);
        	}
        	if (num42 > 0){
        		data[2] |= 0x40;
        	}else{
        		data[2] &= unchecked((byte)-65);
        	}
        	// The XOR with 0x86 comes last because it was Twist's first step.
        	data[17] = (byte)((data[17] ^ 0x86));
        }
		
    }
}
