using System;

namespace DorbeRia
{
    /// <summary>
    /// Same scheme as the other variant with a different step sequence. Twist and Correct must stay
    /// exact mirrors of each other.
    /// </summary>
    public class PacketTwister_95800354_120 : PacketTwister
    {
        public PacketTwister_95800354_120()
        {
        }

        /// <summary>
        /// Scrambles the packet in place. Packets shorter than 4 bytes are unchanged, and the
        /// branch is chosen by clamped length: 4-7, 8-15, 16-31, or 32 and up.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            
            if (length < 4) {
                return;
            }
            
            length = Math.Min(data.Length, length);            
            if (length < 8) {
                byte tmp0 = data[2];
                data[2] = data[2];
                data[2] = tmp0;
                // Swaps bytes 0 and 2, then rotates the new byte 0 left by 6, so 0x01 becomes
                // 0x40. Correct rotates left by 2 and then swaps back, in that order.
                byte tmp1 = data[2];
                data[2] = data[0];
                data[0] = tmp1;
                byte tmp2=(byte)((data[0]>>2)&0xFF);
                data[0]=(byte)((data[0]<<6)&0xFF);
                data[0]= (byte) ((data[0]|tmp2)&0xFF);
                // Exchanges bits 2 and 4 of byte 1. The later byte swaps move this byte around, so
                // Correct repeats this only after undoing those swaps.
                byte tmp3=(byte)((data[1]>>2)&0x01);
                byte tmp4=(byte)((data[1]>>4)&0x01);
                if(tmp3>0){
                    data[1]|=0x10;
                }else{
                    data[1]&=unchecked((byte)-17);
                }
                if(tmp4>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                byte tmp5=(byte)((data[2]>>3)&0x01);
                byte tmp6=(byte)((data[2]>>3)&0x01);
                if(tmp5>0){
                    data[2]|=0x08;
                }else{
                    data[2]&=unchecked((byte)-9);
                }
                if(tmp6>0){
                    data[2]|=0x08;
                }else{
                    data[2]&=unchecked((byte)-9);
                }
                // These three swaps run in this order, and Correct replays them in the opposite
                // order. Swapping 1/3 twice around 0/2 leaves only the 0/2 swap in effect, but
                // keeping the mirror order keeps the inverse exact.
                byte tmp7 = data[1];
                data[1] = data[3];
                data[3] = tmp7;
                byte tmp8 = data[2];
                data[2] = data[0];
                data[0] = tmp8;
                byte tmp9 = data[3];
                data[3] = data[1];
                data[1] = tmp9;
                // Exchanges bits 2 and 6 of byte 1 after the swaps. Because this is the last real
                // step here, it is the first step Correct undoes.
                byte tmp10=(byte)((data[1]>>2)&0x01);
                byte tmp11=(byte)((data[1]>>6)&0x01);
                if(tmp10>0){
                    data[1]|=0x40;
                }else{
                    data[1]&=unchecked((byte)-65);
                }
                if(tmp11>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                byte tmp12 = data[2];
                data[2] = data[2];
                data[2] = tmp12;
            } else if (length < 16) {
                // Exchanges bits 1 and 5 of byte 7 before byte 7 moves to position 1. Correct
                // swaps it back first and then repeats the exchange.
                byte tmp0=(byte)((data[7]>>1)&0x01);
                byte tmp1=(byte)((data[7]>>5)&0x01);
                if(tmp0>0){
                    data[7]|=0x20;
                }else{
                    data[7]&=unchecked((byte)-33);
                }
                if(tmp1>0){
                    data[7]|=0x02;
                }else{
                    data[7]&=unchecked((byte)-3);
                }
                byte tmp2 = data[2];
                data[2] = data[0];
                data[0] = tmp2;
                byte tmp3 = data[7];
                data[7] = data[1];
                data[1] = tmp3;
                // Rotates byte 2 left by 3, so 0x20 becomes 0x01. It sits between two 0/2 swaps,
                // so Correct swaps, rotates left by 5, and then swaps again.
                byte tmp4=(byte)((data[2]>>5)&(0xFF));
                data[2]=(byte)((data[2]<<3)&(0xFF));
                data[2]= (byte) ((data[2]|tmp4)&0xFF);
                byte tmp5 = data[2];
                data[2] = data[0];
                data[0] = tmp5;
            } else if (length < 32) {
                // Byte 2 is XORed with 0x8E here, then with 0xFB later, and has a bit exchange
                // after that. Correct must remove these in the reverse order, which makes the 0x8E
                // XOR its very last step.
                data[2]=(byte)(data[2]^0x8E);
                byte tmp0=(byte)((data[15]>>7)&0x01);
                byte tmp1=(byte)((data[15]>>2)&0x01);
                if(tmp0>0){
                    data[15]|=0x04;
                }else{
                    data[15]&=unchecked((byte)-5);
                }
                if(tmp1>0){
                    data[15]|=0x80;
                }else{
                    data[15]&=unchecked((byte)-129);
                }
                // Rotates byte 10 left by 2, so 0xC0 becomes 0x03. Correct rotates left by 6.
                byte tmp2=(byte)((data[10]>>6)&(0xFF));
                data[10]=(byte)((data[10]<<2)&(0xFF));
                data[10]= (byte) ((data[10]|tmp2)&0xFF);
                // Swaps 0/13 and 7/12. Byte 13 has bits 3 and 4 exchanged afterwards, so Correct
                // undoes that exchange before swapping these bytes back.
                byte tmp3 = data[13];
                data[13] = data[0];
                data[0] = tmp3;
                byte tmp4 = data[12];
                data[12] = data[7];
                data[7] = tmp4;
                data[2]=(byte)(data[2]^0xFB);
                byte tmp5=(byte)((data[2]>>1)&0x01);
                byte tmp6=(byte)((data[2]>>4)&0x01);
                if(tmp5>0){
                    data[2]|=0x10;
                }else{
                    data[2]&=unchecked((byte)-17);
                }
                if(tmp6>0){
                    data[2]|=0x02;
                }else{
                    data[2]&=unchecked((byte)-3);
                }
                byte tmp7=(byte)((data[5]>>1)&0x01);
                byte tmp8=(byte)((data[5]>>2)&0x01);
                if(tmp7>0){
                    data[5]|=0x04;
                }else{
                    data[5]&=unchecked((byte)-5);
                }
                if(tmp8>0){
                    data[5]|=0x02;
                }else{
                    data[5]&=unchecked((byte)-3);
                }
                // Rotates byte 8 left by 1. Correct rotates left by 7.
                byte tmp9=(byte)((data[8]>>7)&(0xFF));
                data[8]=(byte)((data[8]<<1)&(0xFF));
                data[8]=(byte) ((data[8]|tmp9)&0xFF);
                // The XOR with 0x0E is applied to byte 3 before it moves to position 6. Correct
                // swaps the bytes back first and then removes the XOR.
                data[3]=(byte)(data[3]^0x0E);
                byte tmp10 = data[3];
                data[3] = data[6];
                data[6] = tmp10;
                byte tmp11=(byte)((data[13]>>3)&0x01);
                byte tmp12=(byte)((data[13]>>4)&0x01);
                if(tmp11>0){
                    data[13]|=0x10;
                }else{
                    data[13]&=unchecked((byte)-17);
                }
                if(tmp12>0){
                    data[13]|=0x08;
                }else{
                    data[13]&=unchecked((byte)-9);
                }
            } else {
                data[31]=(byte)(data[31]^0xF8);
                byte tmp0 = data[14];
                data[14] = data[6];
                data[6] = tmp0;
                data[9]=(byte)(data[9]^0x9E);
                byte tmp1=(byte)((data[15]>>2)&0x01);
                byte tmp2=(byte)((data[15]>>7)&0x01);
                if(tmp1>0){
                    data[15]|=0x80;
                }else{
                    data[15]&=unchecked((byte)-129);
                }
                if(tmp2>0){
                    data[15]|=0x04;
                }else{
                    data[15]&=unchecked((byte)-5);
                }
                byte tmp3=(byte)((data[13]>>7)&0x01);
                byte tmp4=(byte)((data[13]>>2)&0x01);
                if(tmp3>0){
                    data[13]|=0x04;
                }else{
                    data[13]&=unchecked((byte)-5);
                }
                if(tmp4>0){
                    data[13]|=0x80;
                }else{
                    data[13]&=unchecked((byte)-129);
                }
                byte tmp5 = data[3];
                data[3] = data[27];
                data[27] = tmp5;
            }
        }

        /// <summary>
        /// Restores a packet scrambled by Twist of this class, given the same length. It uses the
        /// same length branch and runs the inverse steps in reverse order.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {            
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            }
            
            if (length < 8) {
                byte tmp0 = data[2];
                data[2] = data[2];
                data[2] = tmp0;
                // This first undoes Twist's last exchange on byte 1, and only then undoes the byte
                // swaps that came before it.
                byte tmp1=(byte)((data[1]>>2)&0x01);
                byte tmp2=(byte)((data[1]>>6)&0x01);
                if(tmp1>0){
                    data[1]|=0x40;
                }else{
                    data[1]&=unchecked((byte)-65);
                }
                if(tmp2>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                byte tmp3 = data[3];
                data[3] = data[1];
                data[1] = tmp3;
                byte tmp4 = data[2];
                data[2] = data[0];
                data[0] = tmp4;
                byte tmp5 = data[1];
                data[1] = data[3];
                data[3] = tmp5;
                byte tmp6=(byte)((data[2]>>3)&0x01);
                byte tmp7=(byte)((data[2]>>3)&0x01);
                if(tmp6>0){
                    data[2]|=0x08;
                }else{
                    data[2]&=unchecked((byte)-9);
                }
                if(tmp7>0){
                    data[2]|=0x08;
                }else{
                    data[2]&=unchecked((byte)-9);
                }
                byte tmp8=(byte)((data[1]>>2)&0x01);
                byte tmp9=(byte)((data[1]>>4)&0x01);
                if(tmp8>0){
                    data[1]|=0x10;
                }else{
                    data[1]&=unchecked((byte)-17);
                }
                if(tmp9>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                // Rotating left by 2 undoes Twist's rotate left by 6 on byte 0. The following swap
                // then puts byte 2 back in place.
                byte tmp10=(byte)((data[0]>>6)&(0xFF));
                data[0]=(byte)((data[0]<<2)&(0xFF));
                data[0]= (byte) ((data[0]|tmp10)&0xFF);
                byte tmp11 = data[2];
                data[2] = data[0];
                data[0] = tmp11;
                byte tmp12 = data[2];
                data[2] = data[2];
                data[2] = tmp12;
            } else if (length < 16) {
                byte tmp0 = data[2];
                data[2] = data[0];
                data[0] = tmp0;
                // Rotating left by 5 undoes the rotate left by 3. It runs between the two 0/2
                // swaps, mirroring Twist.
                byte tmp1=(byte)((data[2]>>3)&(0xFF));
                data[2]=(byte)((data[2]<<5)&(0xFF));
                data[2]= (byte) ((data[2]|tmp1)&0xFF);
                byte tmp2 = data[7];
                data[7] = data[1];
                data[1] = tmp2;
                byte tmp3 = data[2];
                data[2] = data[0];
                data[0] = tmp3;
                byte tmp4=(byte)((data[7]>>1)&0x01);
                byte tmp5=(byte)((data[7]>>5)&0x01);
                if(tmp4>0){
                    data[7]|=0x20;
                }else{
                    data[7]&=unchecked((byte)-33);
                }
                if(tmp5>0){
                    data[7]|=0x02;
                }else{
                    data[7]&=unchecked((byte)-3);
                }
            } else if (length < 32) {
                byte tmp0=(byte)((data[13]>>3)&0x01);
                byte tmp1=(byte)((data[13]>>4)&0x01);
                if(tmp0>0){
                    data[13]|=0x10;
                }else{
                    data[13]&=unchecked((byte)-17);
                }
                if(tmp1>0){
                    data[13]|=0x08;
                }else{
                    data[13]&=unchecked((byte)-9);
                }
                byte tmp2 = data[3];
                data[3] = data[6];
                data[6] = tmp2;
                data[3]=(byte)(data[3]^0x0E);
                byte tmp3=(byte)((data[8]>>1)&(0xFF));
                data[8]=(byte)((data[8]<<7)&(0xFF));
                data[8]=(byte) ((data[8]|tmp3)&0xFF);
                byte tmp4=(byte)((data[5]>>1)&0x01);
                byte tmp5=(byte)((data[5]>>2)&0x01);
                if(tmp4>0){
                    data[5]|=0x04;
                }else{
                    data[5]&=unchecked((byte)-5);
                }
                if(tmp5>0){
                    data[5]|=0x02;
                }else{
                    data[5]&=unchecked((byte)-3);
                }
                byte tmp6=(byte)((data[2]>>1)&0x01);
                byte tmp7=(byte)((data[2]>>4)&0x01);
                if(tmp6>0){
                    data[2]|=0x10;
                }else{
                    data[2]&=unchecked((byte)-17);
                }
                if(tmp7>0){
                    data[2]|=0x02;
                }else{
                    data[2]&=unchecked((byte)-3);
                }
                // Removes the 0xFB XOR only after the bit exchange on byte 2 has been undone,
                // because Twist applied the XOR before that exchange.
                data[2]=(byte)(data[2]^0xFB);
                byte tmp8 = data[12];
                data[12] = data[7];
                data[7] = tmp8;
                byte tmp9 = data[13];
                data[13] = data[0];
                data[0] = tmp9;
                // Rotating left by 6 undoes Twist's rotate left by 2 on byte 10.
                byte tmp10=(byte)((data[10]>>2)&0xFF);
                data[10]=(byte)((data[10]<<6)&0xFF);
                data[10]= (byte) ((data[10]|tmp10)&0xFF);
                byte tmp11=(byte)((data[15]>>7)&0x01);
                byte tmp12=(byte)((data[15]>>2)&0x01);
                if(tmp11>0){
                    data[15]|=0x04;
                }else{
                    data[15]&=unchecked((byte)-5);
                }
                if(tmp12>0){
                    data[15]|=0x80;
                }else{
                    data[15]&=unchecked((byte)-129);
                }
                data[2]=(byte)(data[2]^0x8E);
            } else {
                // Undoes Twist's last step first, the 3/27 swap, and then steps back through the
                // rest in reverse order.
                byte tmp0 = data[3];
                data[3] = data[27];
                data[27] = tmp0;
                byte tmp1=(byte)((data[13]>>7)&0x01);
                byte tmp2=(byte)((data[13]>>2)&0x01);
                if(tmp1>0){
                    data[13]|=0x04;
                }else{
                    data[13]&=unchecked((byte)-5);
                }
                if(tmp2>0){
                    data[13]|=0x80;
                }else{
                    data[13]&=unchecked((byte)-129);
                }
                byte tmp3=(byte)((data[15]>>2)&0x01);
                byte tmp4=(byte)((data[15]>>7)&0x01);
                if(tmp3>0){
                    data[15]|=0x80;
                }else{
                    data[15]&=unchecked((byte)-129);
                }
                if(tmp4>0){
                    data[15]|=0x04;
                }else{
                    data[15]&=unchecked((byte)-5);
                }
                data[9]=(byte)(data[9]^0x9E);
                byte tmp5 = data[14];
                data[14] = data[6];
                data[6] = tmp5;
                data[31]=(byte)(data[31]^0xF8);
            }
        }
    }
}
