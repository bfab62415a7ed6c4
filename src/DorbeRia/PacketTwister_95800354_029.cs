/*
 * Reversibly scrambles the leading bytes of a buffer in place, using one of four fixed recipes
 * chosen by the usable length: 4–7, 8–15, 16–31, or 32 and more bytes. Shorter input is left
 * alone. The recipes are built from XORs with constants, swaps of two bits within a byte,
 * exchanges of two bytes, and bit rotations. Correct runs the inverse of each step in reverse
 * order. Twist never changes the length, so calling Correct with the same length picks the
 * matching branch and restores the original bytes. Bytes beyond the highest index a recipe names
 * are never touched.
 */
using System;
namespace DorbeRia
{
	/// <summary>
	/// The class declares no fields, so each call works only on the array and length it is given.
	/// </summary>
	public class PacketTwister_95800354_029 : PacketTwister
	{
		public PacketTwister_95800354_029 ():base(){
		}
		
		/// <summary>
		/// Capping length at data.Length keeps every index a branch uses inside the array. For
		/// example, a length of 100 on a 20-byte array becomes 20 and takes the 16–31 branch.
		/// </summary>
		public override void Twist( byte[] data, int length ){
			length=System.Math.Min( data.Length, length );
			// A negative length or one below 4 returns with the buffer unchanged, in Twist and in
			// Correct alike.
			if(length<4){return;}
			length=System.Math.Min( data.Length, length );
			if(length<8){
				// Bit-swap pattern: both bits are read before either is written, so the second
				// write still sees the old value. Here both reads take bit 1, so writing them back
				// leaves data[1] as it was.
				byte foobar83ca5725cfdd =(byte)(data[1]>>1&1);
				byte foobard84598b421dc=(byte)(data[1]>>1&1);
				if(foobar83ca5725cfdd>0){
				data[1] |=2;}
				else{
				// unchecked((byte)-3) is 253, the complement of 2, so the AND clears bit 1 and
				// keeps the rest. The masks -5, -9, -17, -33, -65 and -129 clear bits 2 to 7 the
				// same way.
				data[1] &=unchecked((byte)-3);}
				if(foobard84598b421dc>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				// Swaps bits 6 and 4 of data[3]. For example, 0x40 becomes 0x10.
				byte foobar852ee21eb9a6=(byte)(data[3]>>6&1);
				byte foobarba9f572fac0a=(byte)(data[3]>>4&1);
				if(foobar852ee21eb9a6>0){
				data[3] |=16;}
				else{
				data[3] &=unchecked((byte)-17);}
				if(foobarba9f572fac0a>0){
				data[3] |=64;}
				else{
				data[3] &=unchecked((byte)-65);}
				// Rotates data[3] left by 2: the top two bits move to the bottom, and the int
				// result of the shift is masked to 8 bits. For example, 0xC1 becomes 0x07, and
				// Correct turns it back with a right rotation by 2.
				byte foobar7add0ae37105=(byte)(data[3]>>6&255);
				data[3] = (byte)(data[3]<<2&255);
				data[3] =(byte)((data[3] | foobar7add0ae37105)&255);
				// XOR with 12 flips bits 2 and 3. Correct applies the same XOR to undo it.
				data[1] =(byte)(data[1] ^ 12);
				// Swaps bits 7 and 1 of data[0].
				byte foobar425b16324c4f=(byte)(data[0]>>7&1);
				byte foobar1ff1de774005=(byte)(data[0]>>1&1);
				if(foobar425b16324c4f>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				if(foobar1ff1de774005>0){
				data[0] |=128;}
				else{
				data[0] &=unchecked((byte)-129);}
				// Swaps bits 3 and 2 of data[3]. This last step of the branch is the first one
				// Correct undoes.
				byte foobarb71875360753=(byte)(data[3]>>3&1);
				byte foobarbb25e69a2478=(byte)(data[3]>>2&1);
				if(foobarb71875360753>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				if(foobarbb25e69a2478>0){
				data[3] |=8;}
				else{
				data[3] &=unchecked((byte)-9);}
				return;
			}
			// With 8–15 bytes, indices 0 to 7 are all in range.
			if(length<16){
				byte foobar6b1563ec7b60=(byte)data[3];
				data[3] = (byte)data[0];
				data[0] = foobar6b1563ec7b60;
				byte foobar98428b1de114=(byte)(data[2]>>1&1);
				byte foobarc2a7e5a427d0=(byte)(data[2]>>1&1);
				if(foobar98428b1de114>0){
				data[2] |=2;}
				else{
				data[2] &=unchecked((byte)-3);}
				if(foobarc2a7e5a427d0>0){
				data[2] |=2;}
				else{
				data[2] &=unchecked((byte)-3);}
				// Swaps bits 4 and 7 of data[2] while it still holds its own byte, before the
				// exchanges below move it.
				byte foobarfc8b65c78367=(byte)(data[2]>>4&1);
				byte foobar0e0b8d1c81eb=(byte)(data[2]>>7&1);
				if(foobarfc8b65c78367>0){
				data[2] |=128;}
				else{
				data[2] &=unchecked((byte)-129);}
				if(foobar0e0b8d1c81eb>0){
				data[2] |=16;}
				else{
				data[2] &=unchecked((byte)-17);}
				// The two exchanges chain: data[4] receives the old data[2], data[2] the old
				// data[1], and data[1] the old data[4]. The later bit swaps on data[4] and data[2]
				// therefore act on the bytes that arrived there.
				byte foobara172fbbf0361=(byte)data[4];
				data[4] = (byte)data[2];
				data[2] = foobara172fbbf0361;
				byte foobar3cac87ccb516=(byte)data[2];
				data[2] = (byte)data[1];
				data[1] = foobar3cac87ccb516;
				byte foobar54984d4fff56=(byte)(data[6]>>6&1);
				byte foobare9bb531d6124=(byte)(data[6]>>3&1);
				if(foobar54984d4fff56>0){
				data[6] |=8;}
				else{
				data[6] &=unchecked((byte)-9);}
				if(foobare9bb531d6124>0){
				data[6] |=64;}
				else{
				data[6] &=unchecked((byte)-65);}
				byte foobar20a5ee280032=(byte)(data[4]>>3&1);
				byte foobar2be81b0033bf=(byte)(data[4]>>5&1);
				if(foobar20a5ee280032>0){
				data[4] |=32;}
				else{
				data[4] &=unchecked((byte)-33);}
				if(foobar2be81b0033bf>0){
				data[4] |=8;}
				else{
				data[4] &=unchecked((byte)-9);}
				// Rotates data[7] right by 3, moving its low three bits to the top. data[5] is
				// then rotated right by 1, so 0x01 becomes 0x80.
				byte foobar52d8d925a25a=(byte)(data[7]>>3&255);
				data[7] = (byte)(data[7]<<5&255);
				data[7] =(byte)((data[7] | foobar52d8d925a25a)&255);
				byte foobar8e3dbd08e399=(byte)(data[5]>>1&255);
				data[5] = (byte)(data[5]<<7&255);
				data[5] =(byte)((data[5] | foobar8e3dbd08e399)&255);
				byte foobaracf443882c42=(byte)(data[7]>>4&1);
				byte foobareee6f3c3d8ca=(byte)(data[7]>>4&1);
				if(foobaracf443882c42>0){
				data[7] |=16;}
				else{
				data[7] &=unchecked((byte)-17);}
				if(foobareee6f3c3d8ca>0){
				data[7] |=16;}
				else{
				data[7] &=unchecked((byte)-17);}
				byte foobarb594964c5197=(byte)(data[2]>>5&1);
				byte foobar133e4f35c2c3=(byte)(data[2]>>6&1);
				if(foobarb594964c5197>0){
				data[2] |=64;}
				else{
				data[2] &=unchecked((byte)-65);}
				if(foobar133e4f35c2c3>0){
				data[2] |=32;}
				else{
				data[2] &=unchecked((byte)-33);}
				// 28 flips bits 2–4 of data[6], and 14 flips bits 1–3 of data[4].
				data[6] =(byte)(data[6] ^ 28);
				data[4] =(byte)(data[4] ^ 14);
				return;
			}
			// With 16–31 bytes, the highest index used is 10.
			if(length<32){
				data[3] =(byte)(data[3] ^ 231);
				byte foobarb3763ef98ea6=(byte)data[0];
				data[0] = (byte)data[10];
				data[10] = foobarb3763ef98ea6;
				// Rotates data[9] left by 3.
				byte foobaraae14e736e6b=(byte)(data[9]>>5&255);
				data[9] = (byte)(data[9]<<3&255);
				data[9] =(byte)((data[9] | foobaraae14e736e6b)&255);
				byte foobaredd5c08bbdb0=(byte)(data[2]>>4&1);
				byte foobar283cd486c631=(byte)(data[2]>>2&1);
				if(foobaredd5c08bbdb0>0){
				data[2] |=4;}
				else{
				data[2] &=unchecked((byte)-5);}
				if(foobar283cd486c631>0){
				data[2] |=16;}
				else{
				data[2] &=unchecked((byte)-17);}
				// The XOR comes after the bit swap. Order matters because 199 flips bit 2 but not
				// bit 4: Twist turns 0 into 0xC7, and Correct's XOR-then-swap gives back 0,
				// whereas swapping first would give 0x14.
				data[2] =(byte)(data[2] ^ 199);
				// data[1] is exchanged with itself, so it keeps its value.
				byte foobara73e4aaa3a30=(byte)data[1];
				data[1] = (byte)data[1];
				data[1] = foobara73e4aaa3a30;
				return;
			}
			// With 32 or more bytes, only indices 3, 10, 24 and 31 change. Index 31 is the last of
			// the 32 bytes this branch needs.
			byte foobar47aba19aeee2=(byte)(data[3]>>6&255);
			data[3] = (byte)(data[3]<<2&255);
			data[3] =(byte)((data[3] | foobar47aba19aeee2)&255);
			data[24] =(byte)(data[24] ^ 30);
			data[10] =(byte)(data[10] ^ 230);
			byte foobarfb90500904e1=(byte)(data[31]>>7&1);
			byte foobar2c3a4336b959=(byte)(data[31]>>2&1);
			if(foobarfb90500904e1>0){
			data[31] |=4;}
			else{
			data[31] &=unchecked((byte)-5);}
			if(foobar2c3a4336b959>0){
			data[31] |=128;}
			else{
			data[31] &=unchecked((byte)-129);}
		}
		
		/// <summary>
		/// Each branch undoes the Twist branch for the same length. XORs and swaps are reused
		/// unchanged because each is its own inverse, while rotations run the other way.
		/// </summary>
		public override void Correct( byte[] data, int length ){
			length=System.Math.Min( data.Length, length );
			if(length<4){return;}
			if(length<8){
				// Starts with the last Twist step, the swap of bits 3 and 2 of data[3].
				byte foobare23c424b217d=(byte)(data[3]>>3&1);
				byte foobar1b9e4487acd6=(byte)(data[3]>>2&1);
				if(foobare23c424b217d>0){
				data[3] |=4;}
				else{
				data[3] &=unchecked((byte)-5);}
				if(foobar1b9e4487acd6>0){
				data[3] |=8;}
				else{
				data[3] &=unchecked((byte)-9);}
				byte foobar01e66b2a581a=(byte)(data[0]>>7&1);
				byte foobar69d9143731a4=(byte)(data[0]>>1&1);
				if(foobar01e66b2a581a>0){
				data[0] |=2;}
				else{
				data[0] &=unchecked((byte)-3);}
				if(foobar69d9143731a4>0){
				data[0] |=128;}
				else{
				data[0] &=unchecked((byte)-129);}
				data[1] =(byte)(data[1] ^ 12);
				// Rotates data[3] right by 2 to cancel Twist's left rotation, so 0x07 becomes
				// 0xC1. Only after this is the bit 6/4 swap undone, since Twist swapped before
				// rotating.
				byte foobarc183475f4eb7=(byte)(data[3]>>2&255);
				data[3] = (byte)(data[3]<<6&255);
				data[3] =(byte)((data[3] | foobarc183475f4eb7)&255);
				byte foobarb331d9b855d8=(byte)(data[3]>>6&1);
				byte foobar148fe287b465=(byte)(data[3]>>4&1);
				if(foobarb331d9b855d8>0){
				data[3] |=16;}
				else{
				data[3] &=unchecked((byte)-17);}
				if(foobar148fe287b465>0){
				data[3] |=64;}
				else{
				data[3] &=unchecked((byte)-65);}
				byte foobarfa81fda17c03=(byte)(data[1]>>1&1);
				byte foobar543f053105d7=(byte)(data[1]>>1&1);
				if(foobarfa81fda17c03>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				if(foobar543f053105d7>0){
				data[1] |=2;}
				else{
				data[1] &=unchecked((byte)-3);}
				return;
			}
			if(length<16){
				// Begins with the two XORs Twist applied last.
				data[4] =(byte)(data[4] ^ 14);
				data[6] =(byte)(data[6] ^ 28);
				byte foobar7d838d95921b=(byte)(data[2]>>5&1);
				byte foobar3bac0d9ab6c5=(byte)(data[2]>>6&1);
				if(foobar7d838d95921b>0){
				data[2] |=64;}
				else{
				data[2] &=unchecked((byte)-65);}
				if(foobar3bac0d9ab6c5>0){
				data[2] |=32;}
				else{
				data[2] &=unchecked((byte)-33);}
				byte foobar35e084ba1083=(byte)(data[7]>>4&1);
				byte foobarbe251f2d5b54=(byte)(data[7]>>4&1);
				if(foobar35e084ba1083>0){
				data[7] |=16;}
				else{
				data[7] &=unchecked((byte)-17);}
				if(foobarbe251f2d5b54>0){
				data[7] |=16;}
				else{
				data[7] &=unchecked((byte)-17);}
				// Rotates data[5] left by 1 and then data[7] left by 3, reversing Twist's right
				// rotations.
				byte foobar2492d73a5df8=(byte)(data[5]>>7&255);
				data[5] = (byte)(data[5]<<1&255);
				data[5] =(byte)((data[5] | foobar2492d73a5df8)&255);
				byte foobar3d8f1245bf4b=(byte)(data[7]>>5&255);
				data[7] = (byte)(data[7]<<3&255);
				data[7] =(byte)((data[7] | foobar3d8f1245bf4b)&255);
				byte foobar5b74401e6a9f=(byte)(data[4]>>3&1);
				byte foobarda9f35537c05=(byte)(data[4]>>5&1);
				if(foobar5b74401e6a9f>0){
				data[4] |=32;}
				else{
				data[4] &=unchecked((byte)-33);}
				if(foobarda9f35537c05>0){
				data[4] |=8;}
				else{
				data[4] &=unchecked((byte)-9);}
				byte foobarcfca9a7890a2=(byte)(data[6]>>6&1);
				byte foobar8888b2d8efdc=(byte)(data[6]>>3&1);
				if(foobarcfca9a7890a2>0){
				data[6] |=8;}
				else{
				data[6] &=unchecked((byte)-9);}
				if(foobar8888b2d8efdc>0){
				data[6] |=64;}
				else{
				data[6] &=unchecked((byte)-65);}
				// Undoes the exchanges in reverse: data[2]/data[1] first, then data[4]/data[2].
				// This returns each byte to its own slot before the bit 4/7 swap on data[2].
				byte foobar18d1557afa89=(byte)data[2];
				data[2] = (byte)data[1];
				data[1] = foobar18d1557afa89;
				byte foobar762a2b11139f=(byte)data[4];
				data[4] = (byte)data[2];
				data[2] = foobar762a2b11139f;
				byte foobar4d9da5ddbec9=(byte)(data[2]>>4&1);
				byte foobar00227ff72037=(byte)(data[2]>>7&1);
				if(foobar4d9da5ddbec9>0){
				data[2] |=128;}
				else{
				data[2] &=unchecked((byte)-129);}
				if(foobar00227ff72037>0){
				data[2] |=16;}
				else{
				data[2] &=unchecked((byte)-17);}
				byte foobar9e8ec1d3b285=(byte)(data[2]>>1&1);
				byte foobar6ace546e43b3=(byte)(data[2]>>1&1);
				if(foobar9e8ec1d3b285>0){
				data[2] |=2;}
				else{
				data[2] &=unchecked((byte)-3);}
				if(foobar6ace546e43b3>0){
				data[2] |=2;}
				else{
				data[2] &=unchecked((byte)-3);}
				// Exchanging data[3] and data[0] back is the final step, because it was the first
				// in Twist.
				byte foobara30bd48865ba=(byte)data[3];
				data[3] = (byte)data[0];
				data[0] = foobara30bd48865ba;
				return;
			}
			if(length<32){
				// Mirrors Twist's self-exchange of data[1]; the value is unchanged.
				byte foobarae45c43b187f=(byte)data[1];
				data[1] = (byte)data[1];
				data[1] = foobarae45c43b187f;
				data[2] =(byte)(data[2] ^ 199);
				byte foobara800761acedc=(byte)(data[2]>>4&1);
				byte foobar84fb51296021=(byte)(data[2]>>2&1);
				if(foobara800761acedc>0){
				data[2] |=4;}
				else{
				data[2] &=unchecked((byte)-5);}
				if(foobar84fb51296021>0){
				data[2] |=16;}
				else{
				data[2] &=unchecked((byte)-17);}
				// Rotates data[9] right by 3, undoing the left rotation by 3.
				byte foobar46efca8bf9e4=(byte)(data[9]>>3&255);
				data[9] = (byte)(data[9]<<5&255);
				data[9] =(byte)((data[9] | foobar46efca8bf9e4)&255);
				byte foobar80e9e1f56771=(byte)data[0];
				data[0] = (byte)data[10];
				data[10] = foobar80e9e1f56771;
				data[3] =(byte)(data[3] ^ 231);
				return;
			}
			// For 32 or more bytes, data[31] is handled first and data[3] last, the reverse of
			// Twist.
			byte foobar01bac88266f4=(byte)(data[31]>>7&1);
			byte foobarce867373aef8=(byte)(data[31]>>2&1);
			if(foobar01bac88266f4>0){
			data[31] |=4;}
			else{
			data[31] &=unchecked((byte)-5);}
			if(foobarce867373aef8>0){
			data[31] |=128;}
			else{
			data[31] &=unchecked((byte)-129);}
			data[10] =(byte)(data[10] ^ 230);
			data[24] =(byte)(data[24] ^ 30);
			// Rotates data[3] right by 2 to cancel Twist's opening left rotation.
			byte foobar4f140cdf0c73=(byte)(data[3]>>2&255);
			data[3] = (byte)(data[3]<<6&255);
			data[3] =(byte)((data[3] | foobar4f140cdf0c73)&255);
		}
		
	}
	
}
