/*
 * Reversibly scrambles the leading bytes of a buffer in place, with one of four fixed recipes
 * picked by the usable length: 4–7, 8–15, 16–31, or 32 and more bytes. Shorter input is left
 * unchanged. The steps are XORs with constants, swaps of two bits or two bytes, and rotations, and
 * Correct undoes them one by one in reverse order. Because Twist keeps the length, calling Correct
 * on its output with the same length selects the matching branch and yields the original bytes.
 */
using System;
namespace DorbeRia
{
	/// <summary>
	/// The class declares no fields, so each call depends only on its arguments.
	/// </summary>
	public class PacketTwister_95800354_030 : PacketTwister
	{
		public PacketTwister_95800354_030 ():base(){
		}
		
		/// <summary>
		/// Capping length at the array size bounds every index. For example, 10 on a 6-byte array
		/// becomes 6 and takes the 4–7 branch.
		/// </summary>
		public override void Twist( byte[] data, int length ){
			length=System.Math.Min( data.Length, length );
			// Fewer than four bytes, or a negative length, leaves data untouched.
			if(length<4){return;}
			length=System.Math.Min( data.Length, length );
			if(length<8){
				// This XOR with 243 is applied to data[0], but after the exchange below the byte
				// sits in data[1], where it is then nibble-swapped.
				data[0] =(byte)(data[0] ^ 243);
				// Swaps bits 3 and 2 of data[1]. Both bits are read before either is written.
				byte foobarfd9e9f8f66b0=(byte)(data[1]>>3&1);
				byte foobardc27302c40b1=(byte)(data[1]>>2&1);
				if(foobarfd9e9f8f66b0>0){
				data[1] |=4;}
				else{
				data[1] &=unchecked((byte)-5);}
				if(foobardc27302c40b1>0){
				data[1] |=8;}
				else{
				data[1] &=unchecked((byte)-9);}
				byte foobarf91990ef5017=(byte)data[1];
				data[1] = (byte)data[0];
				data[0] = foobarf91990ef5017;
				// Rotating by 4 swaps the two halves, so 0x3A becomes 0xA3. This rotation is its
				// own inverse.
				byte foobarf39547d84f63=(byte)(data[1]>>4&255);
				data[1] = (byte)(data[1]<<4&255);
				data[1] =(byte)((data[1] | foobarf39547d84f63)&255);
				// data[3] is rotated left by 2 here and right by 2 a few steps later, with only
				// data[1] changing in between, so data[3] ends this stretch as it began.
				byte foobarf8cbc377f060=(byte)(data[3]>>6&255);
				data[3] = (byte)(data[3]<<2&255);
				data[3] =(byte)((data[3] | foobarf8cbc377f060)&255);
				// Both reads take bit 1, so writing them back leaves data[1] unchanged. The same
				// holds for data[0] below.
				byte foobarf8db218d1354=(byte)(data[1]>>1&1);
				byte foobar53d1c463d6d2=(byte)(data[1]>>1&1);
				if(foobarf8db218d1354>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				if(foobar53d1c463d6d2>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				byte foobar9c677d190741=(byte)(data[3]>>2&255);
				data[3] = (byte)(data[3]<<6&255);
				data[3] =(byte)((data[3] | foobar9c677d190741)&255);
				byte foobar6cd3c0d04bd8=(byte)(data[0]>>1&1);
				byte foobar3aa17f0847ab=(byte)(data[0]>>1&1);
				if(foobar6cd3c0d04bd8>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				if(foobar3aa17f0847ab>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				// data[3] is XORed with 199 and data[0] with 75. The byte XORed with 199 then
				// moves to data[1] in the exchange that follows.
				data[3] =(byte)(data[3] ^ 199);
				data[0] =(byte)(data[0] ^ 75);
				byte foobarccb964d2030f=(byte)data[1];
				data[1] = (byte)data[3];
				data[3] = foobarccb964d2030f;
				// data[2] takes part in this branch only through this single XOR.
				data[2] =(byte)(data[2] ^ 248);
				byte foobarc0a919005ed4=(byte)(data[3]>>2&1);
				byte foobar1ba74cfa31b7=(byte)(data[3]>>2&1);
				if(foobarc0a919005ed4>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				if(foobar1ba74cfa31b7>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				return;
			}
			// With 8–15 bytes, indices up to 6 are used.
			if(length<16){
				byte foobarcc208927f9f0=(byte)data[6];
				data[6] = (byte)data[0];
				data[0] = foobarcc208927f9f0;
				// Swaps bits 6 and 1 of data[4]. For example, 0x02 becomes 0x40.
				byte foobared37a0b47c5e=(byte)(data[4]>>6&1);
				byte foobar830b72c17af4=(byte)(data[4]>>1&1);
				if(foobared37a0b47c5e>0){
				data[4] |=2;}
				else{
				data[4] &=unchecked((byte)-3);}
				if(foobar830b72c17af4>0){
				data[4] |=64;}
				else{
				data[4] &=unchecked((byte)-65);}
				byte foobarc81e49bbe5c3=(byte)(data[1]>>3&1);
				byte foobar9866462fb948=(byte)(data[1]>>2&1);
				if(foobarc81e49bbe5c3>0){
				data[1] |=4;}
				else{
				data[1] &=unchecked((byte)-5);}
				if(foobar9866462fb948>0){
				data[1] |=8;}
				else{
				data[1] &=unchecked((byte)-9);}
				// Rotates data[6] left by 1 after it has received the old data[0]. For example,
				// 0x81 becomes 0x03.
				byte foobar806c40f19bd4=(byte)(data[6]>>7&255);
				data[6] = (byte)(data[6]<<1&255);
				data[6] =(byte)((data[6] | foobar806c40f19bd4)&255);
				return;
			}
			if(length<32){
				// Swaps bits 1 and 4 of data[8] before data[8] is exchanged with data[5], so those
				// swapped bits end up in data[5].
				byte foobar698547c06b79=(byte)(data[8]>>1&1);
				byte foobar506be35b8065=(byte)(data[8]>>4&1);
				if(foobar698547c06b79>0){
				data[8] |=16;}
				else{
				data[8] &=unchecked((byte)-17);}
				if(foobar506be35b8065>0){
				data[8] |=2;}
				else{
				data[8] &=unchecked((byte)-3);}
				data[7] =(byte)(data[7] ^ 18);
				byte foobar8fab6b680957=(byte)data[8];
				data[8] = (byte)data[5];
				data[5] = foobar8fab6b680957;
				data[0] =(byte)(data[0] ^ 77);
				return;
			}
			// With 32 or more bytes, only indices 0, 5, 10, 21 and 24 change.
			data[10] =(byte)(data[10] ^ 48);
			byte foobar88644b4c05a1=(byte)(data[21]>>1&1);
			byte foobar20427d4b77dc=(byte)(data[21]>>2&1);
			if(foobar88644b4c05a1>0){
			data[21] |=4;}
			else{
			data[21] &=unchecked((byte)-5);}
			if(foobar20427d4b77dc>0){
			data[21] |=2;}
			else{
			data[21] &=unchecked((byte)-3);}
			byte foobar28aa68fe8bf8=(byte)(data[24]>>6&255);
			data[24] = (byte)(data[24]<<2&255);
			data[24] =(byte)((data[24] | foobar28aa68fe8bf8)&255);
			// Bit 6 is read twice, so data[0] keeps its value.
			byte foobar3ff66483f134=(byte)(data[0]>>6&1);
			byte foobarf514af75d2d0=(byte)(data[0]>>6&1);
			if(foobar3ff66483f134>0){
			data[0] |=64;}
			else{
			data[0] &=unchecked((byte)-65);}
			if(foobarf514af75d2d0>0){
			data[0] |=64;}
			else{
			data[0] &=unchecked((byte)-65);}
			data[5] =(byte)(data[5] ^ 97);
		}
		
		/// <summary>
		/// Each branch applies the inverses of the matching Twist branch in reverse order. XORs,
		/// bit swaps and exchanges are repeated as they are, and rotations go the opposite way.
		/// </summary>
		public override void Correct( byte[] data, int length ){
			length=System.Math.Min( data.Length, length );
			if(length<4){return;}
			if(length<8){
				// Starts with the last Twist step, the self-swap of bit 2 of data[3].
				byte foobareb33e04a59fd=(byte)(data[3]>>2&1);
				byte foobarfa3a544a158b=(byte)(data[3]>>2&1);
				if(foobareb33e04a59fd>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				if(foobarfa3a544a158b>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				data[2] =(byte)(data[2] ^ 248);
				// Exchanging data[1] and data[3] back has to come before the XORs with 75 and 199,
				// so each XOR meets the byte it originally changed.
				byte foobarbfa0f90a3cba=(byte)data[1];
				data[1] = (byte)data[3];
				data[3] = foobarbfa0f90a3cba;
				data[0] =(byte)(data[0] ^ 75);
				data[3] =(byte)(data[3] ^ 199);
				byte foobar9aaae5ff6370=(byte)(data[0]>>1&1);
				byte foobarfccb644447bb=(byte)(data[0]>>1&1);
				if(foobar9aaae5ff6370>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				if(foobarfccb644447bb>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				// Left by 2 and then right by 2, matching Twist's pair on data[3].
				byte foobar5843c23c8b90=(byte)(data[3]>>6&255);
				data[3] = (byte)(data[3]<<2&255);
				data[3] =(byte)((data[3] | foobar5843c23c8b90)&255);
				byte foobar03ab7a8a9067=(byte)(data[1]>>1&1);
				byte foobar5d9a0f08130e=(byte)(data[1]>>1&1);
				if(foobar03ab7a8a9067>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				if(foobar5d9a0f08130e>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				byte foobar8344f0d32a94=(byte)(data[3]>>2&255);
				data[3] = (byte)(data[3]<<6&255);
				data[3] =(byte)((data[3] | foobar8344f0d32a94)&255);
				// The nibble swap is undone by repeating it. The exchange that follows returns the
				// byte XORed with 243 to data[0] for the final XOR.
				byte foobare25138d02ca8=(byte)(data[1]>>4&255);
				data[1] = (byte)(data[1]<<4&255);
				data[1] =(byte)((data[1] | foobare25138d02ca8)&255);
				byte foobarb99f2b4a4aeb=(byte)data[1];
				data[1] = (byte)data[0];
				data[0] = foobarb99f2b4a4aeb;
				byte foobarbb47538298a1=(byte)(data[1]>>3&1);
				byte foobaree5667f6be05=(byte)(data[1]>>2&1);
				if(foobarbb47538298a1>0){
				data[1] |=4;}
				else{
				data[1] &=unchecked((byte)-5);}
				if(foobaree5667f6be05>0){
				data[1] |=8;}
				else{
				data[1] &=unchecked((byte)-9);}
				data[0] =(byte)(data[0] ^ 243);
				return;
			}
			if(length<16){
				// Rotates data[6] right by 1, so 0x03 becomes 0x81. This comes before data[6] and
				// data[0] are exchanged back.
				byte foobaref33ca3a3ed9=(byte)(data[6]>>1&255);
				data[6] = (byte)(data[6]<<7&255);
				data[6] =(byte)((data[6] | foobaref33ca3a3ed9)&255);
				byte foobar9849b8eb5af2=(byte)(data[1]>>3&1);
				byte foobar2d13a930b6d9=(byte)(data[1]>>2&1);
				if(foobar9849b8eb5af2>0){
				data[1] |=4;}
				else{
				data[1] &=unchecked((byte)-5);}
				if(foobar2d13a930b6d9>0){
				data[1] |=8;}
				else{
				data[1] &=unchecked((byte)-9);}
				byte foobar207d1211eac4=(byte)(data[4]>>6&1);
				byte foobar7dbc71c96c4c=(byte)(data[4]>>1&1);
				if(foobar207d1211eac4>0){
				data[4] |=2;}
				else{
				data[4] &=unchecked((byte)-3);}
				if(foobar7dbc71c96c4c>0){
				data[4] |=64;}
				else{
				data[4] &=unchecked((byte)-65);}
				byte foobar7e18665f0535=(byte)data[6];
				data[6] = (byte)data[0];
				data[0] = foobar7e18665f0535;
				return;
			}
			if(length<32){
				// Reverses Twist's order: XOR data[0], exchange data[8] and data[5] back, XOR
				// data[7], and finally re-swap bits 1 and 4 of data[8].
				data[0] =(byte)(data[0] ^ 77);
				byte foobarf46b6dd937b5=(byte)data[8];
				data[8] = (byte)data[5];
				data[5] = foobarf46b6dd937b5;
				data[7] =(byte)(data[7] ^ 18);
				byte foobar2e3be9da5e2e=(byte)(data[8]>>1&1);
				byte foobar5b985ee54b88=(byte)(data[8]>>4&1);
				if(foobar2e3be9da5e2e>0){
				data[8] |=16;}
				else{
				data[8] &=unchecked((byte)-17);}
				if(foobar5b985ee54b88>0){
				data[8] |=2;}
				else{
				data[8] &=unchecked((byte)-3);}
				return;
			}
			// For 32 or more bytes, the undo starts with data[5] and ends with data[10].
			data[5] =(byte)(data[5] ^ 97);
			byte foobarbd96fb6418aa=(byte)(data[0]>>6&1);
			byte foobarf571472c45c7=(byte)(data[0]>>6&1);
			if(foobarbd96fb6418aa>0){
			data[0] |=64;}
			else{
			data[0] &=unchecked((byte)-65);}
			if(foobarf571472c45c7>0){
			data[0] |=64;}
			else{
			data[0] &=unchecked((byte)-65);}
			// Rotates data[24] right by 2 to cancel Twist's left rotation.
			byte foobare460d2c016fc=(byte)(data[24]>>2&255);
			data[24] = (byte)(data[24]<<6&255);
			data[24] =(byte)((data[24] | foobare460d2c016fc)&255);
			byte foobar90a49eba317f=(byte)(data[21]>>1&1);
			byte foobar0d806e8afc6b=(byte)(data[21]>>2&1);
			if(foobar90a49eba317f>0){
			data[21] |=4;}
			else{
			data[21] &=unchecked((byte)-5);}
			if(foobar0d806e8afc6b>0){
			data[21] |=2;}
			else{
			data[21] &=unchecked((byte)-3);}
			data[10] =(byte)(data[10] ^ 48);
		}
		
	}
	
}
