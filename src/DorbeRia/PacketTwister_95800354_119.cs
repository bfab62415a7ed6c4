using System;

namespace DorbeRia
{
    /// <summary>
    /// Each variant picks one fixed sequence of byte-level steps by packet length. Correct in the
    /// same class must apply the inverse steps in reverse order, so any change to one method needs
    /// the mirrored change in the other.
    /// </summary>
    public class PacketTwister_95800354_119 : PacketTwister
    {
        public PacketTwister_95800354_119()
        {
        }

        /// <summary>
        /// Scrambles the packet in place. Packets shorter than 4 bytes are left unchanged. The
        /// branch is chosen by length: 4-7, 8-15, 16-31, or 32 and up.
        /// </summary>
        public override void Twist(byte[] data, int length)
        {
            // Clamping to the buffer size means a length larger than the array selects the branch
            // for the bytes that actually exist.
            length = Math.Min(data.Length, length);
            
            if (length < 4) {
                return;
            }
            
            length = Math.Min(data.Length, length);            
            // The net effect of these three swaps is that bytes 0 and 3 change places, so for a
            // 4-byte packet a,b,c,d becomes d,b,c,a. Because the step is its own inverse, Correct
            // repeats the same three swaps.
            if (length < 8) {
                byte tmp0 = data[3];
                data[3] = data[1];
                data[1] = tmp0;
                byte tmp1 = data[1];
                data[1] = data[0];
                data[0] = tmp1;
                byte tmp2 = data[3];
                data[3] = data[1];
                data[1] = tmp2;
            } else if (length < 16) {
                // Rotates byte 0 left by 3. For example, 0x81 becomes 0x0C. Correct rotates left
                // by 5 to restore it, turning 0x0C back into 0x81.
                byte tmp0=(byte)((data[0]>>5)&0xFF);
                data[0]=(byte)((data[0]<<3)&0xFF);
                data[0]= (byte) ((data[0]|tmp0)&0xFF);
                data[3]=(byte)(data[3]^0xBA);
                // Bits 1 and 6 are both read before either is written, so they are exchanged
                // instead of one overwriting the other. An exchange is its own inverse, so Correct
                // repeats it unchanged.
                byte tmp1=(byte)((data[2]>>1)&0x01);
                byte tmp2=(byte)((data[2]>>6)&0x01);
                if(tmp1>0){
                    data[2]|=0x40;
                }else{
                    data[2]&=unchecked((byte)-65);
                }
                if(tmp2>0){
                    data[2]|=0x02;
                }else{
                    data[2]&=unchecked((byte)-3);
                }
                // Rotates byte 3 right by 1, so 0x03 becomes 0x81. This runs after the XOR with
                // 0xBA, so Correct must rotate back before removing that XOR.
                byte tmp3=(byte)((data[3]>>1)&(0xFF));
                data[3]=(byte)((data[3]<<7)&(0xFF));
                data[3]=(byte) ((data[3]|tmp3)&0xFF);
                data[2]=(byte)(data[2]^0x24);
                data[4]=(byte)(data[4]^0xFD);
                // Exchanges bits 2 and 3 of byte 7. Byte 1 below gets the same exchange.
                byte tmp4=(byte)((data[7]>>2)&0x01);
                byte tmp5=(byte)((data[7]>>3)&0x01);
                if(tmp4>0){
                    data[7]|=0x08;
                }else{
                    data[7]&=unchecked((byte)-9);
                }
                if(tmp5>0){
                    data[7]|=0x04;
                }else{
                    data[7]&=unchecked((byte)-5);
                }
                byte tmp6=(byte)((data[1]>>2)&0x01);
                byte tmp7=(byte)((data[1]>>3)&0x01);
                if(tmp6>0){
                    data[1]|=0x08;
                }else{
                    data[1]&=unchecked((byte)-9);
                }
                if(tmp7>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                byte tmp8 = data[5];
                data[5] = data[5];
                data[5] = tmp8;
            } else if (length < 32) {
                // Byte 14 has bits 1 and 6 exchanged here, and it is XORed with 0x94 further down.
                // Correct undoes the XOR first and the exchange last.
                byte tmp0=(byte)((data[14]>>6)&0x01);
                byte tmp1=(byte)((data[14]>>1)&0x01);
                if(tmp0>0){
                    data[14]|=0x02;
                }else{
                    data[14]&=unchecked((byte)-3);
                }
                if(tmp1>0){
                    data[14]|=0x40;
                }else{
                    data[14]&=unchecked((byte)-65);
                }
                data[13]=(byte)(data[13]^0xDB);
                // The exchange of bits 1 and 3 in byte 10 happens before byte 10 is swapped with
                // byte 9 and rotated. Correct therefore undoes the rotation and the swap before
                // repeating this exchange.
                byte tmp2=(byte)((data[10]>>3)&0x01);
                byte tmp3=(byte)((data[10]>>1)&0x01);
                if(tmp2>0){
                    data[10]|=0x02;
                }else{
                    data[10]&=unchecked((byte)-3);
                }
                if(tmp3>0){
                    data[10]|=0x08;
                }else{
                    data[10]&=unchecked((byte)-9);
                }
                data[14]=(byte)(data[14]^0x94);
                byte tmp4=(byte)((data[8]>>5)&0x01);
                byte tmp5=(byte)((data[8]>>2)&0x01);
                if(tmp4>0){
                    data[8]|=0x04;
                }else{
                    data[8]&=unchecked((byte)-5);
                }
                if(tmp5>0){
                    data[8]|=0x20;
                }else{
                    data[8]&=unchecked((byte)-33);
                }
                // Two XORs in a row have the same effect as one XOR with 0xAE (0x4E ^ 0xE0).
                // Correct applies them in the opposite order, which gives the same result.
                data[5]=(byte)(data[5]^0x4E);
                data[5]=(byte)(data[5]^0xE0);
                data[4]=(byte)(data[4]^0x22);
                byte tmp6 = data[10];
                data[10] = data[9];
                data[9] = tmp6;
                // Rotates the value that came from byte 9 left by 2, so 0xC0 becomes 0x03. Correct
                // rotates left by 6 before swapping the bytes back.
                byte tmp7=(byte)((data[10]>>6)&0xFF);
                data[10]=(byte)((data[10]<<2)&0xFF);
                data[10]= (byte) ((data[10]|tmp7)&0xFF);
            } else {
                byte tmp0=(byte)((data[17]>>2)&0x01);
                byte tmp1=(byte)((data[17]>>4)&0x01);
                if(tmp0>0){
                    data[17]|=0x10;
                }else{
                    data[17]&=unchecked((byte)-17);
                }
                if(tmp1>0){
                    data[17]|=0x04;
                }else{
                    data[17]&=unchecked((byte)-5);
                }
                data[7]=(byte)(data[7]^0xEC);
                // Exchanges bits 4 and 7 of byte 10. Byte 10 is swapped with byte 25 at the end,
                // so Correct swaps first and only then repeats this exchange.
                byte tmp2=(byte)((data[10]>>4)&0x01);
                byte tmp3=(byte)((data[10]>>7)&0x01);
                if(tmp2>0){
                    data[10]|=0x80;
                }else{
                    data[10]&=unchecked((byte)-129);
                }
                if(tmp3>0){
                    data[10]|=0x10;
                }else{
                    data[10]&=unchecked((byte)-17);
                }
                // Rotates byte 24 left by 5, so 0x01 becomes 0x20. Correct rotates left by 3 to
                // undo it.
                byte tmp4=(byte)((data[24]>>3)&0xFF);
                data[24]=(byte)((data[24]<<5)&0xFF);
                data[24]= (byte) ((data[24]|tmp4)&0xFF);
                data[31]=(byte)(data[31]^0x54);
                // Byte 1 first has bits 1 and 3 exchanged and is later rotated left by 2. Correct
                // rotates by 6 first and then repeats the exchange.
                byte tmp5=(byte)((data[1]>>1)&0x01);
                byte tmp6=(byte)((data[1]>>3)&0x01);
                if(tmp5>0){
                    data[1]|=0x08;
                }else{
                    data[1]&=unchecked((byte)-9);
                }
                if(tmp6>0){
                    data[1]|=0x02;
                }else{
                    data[1]&=unchecked((byte)-3);
                }
                byte tmp7=(byte)((data[21]>>6)&0x01);
                byte tmp8=(byte)((data[21]>>7)&0x01);
                if(tmp7>0){
                    data[21]|=0x80;
                }else{
                    data[21]&=unchecked((byte)-129);
                }
                if(tmp8>0){
                    data[21]|=0x40;
                }else{
                    data[21]&=unchecked((byte)-65);
                }
                // Rotates byte 8 left by 1, so 0x80 becomes 0x01. Correct undoes it with a rotate
                // left by 7.
                byte tmp9=(byte)((data[8]>>7)&(0xFF));
                data[8]=(byte)((data[8]<<1)&(0xFF));
                data[8]=(byte) ((data[8]|tmp9)&0xFF);
                data[23]=(byte)(data[23]^0x56);
                byte tmp10=(byte)((data[1]>>6)&0xFF);
                data[1]=(byte)((data[1]<<2)&0xFF);
                data[1]= (byte) ((data[1]|tmp10)&0xFF);
                byte tmp11 = data[10];
                data[10] = data[25];
                data[25] = tmp11;
            }
        }

        /// <summary>
        /// Restores a packet scrambled by Twist of this class, given the same length. It takes the
        /// same length branch and undoes each step in the reverse of Twist's order.
        /// </summary>
        public override void Correct(byte[] data, int length)
        {            
            length = Math.Min(data.Length, length);
            if (length < 4) {
                return;
            }
            
            // The same three swaps as in Twist. Together they exchange bytes 0 and 3, which is its
            // own inverse.
            if (length < 8) {
                byte tmp0 = data[3];
                data[3] = data[1];
                data[1] = tmp0;
                byte tmp1 = data[1];
                data[1] = data[0];
                data[0] = tmp1;
                byte tmp2 = data[3];
                data[3] = data[1];
                data[1] = tmp2;
            } else if (length < 16) {
                byte tmp0 = data[5];
                data[5] = data[5];
                data[5] = tmp0;
                byte tmp1=(byte)((data[1]>>2)&0x01);
                byte tmp2=(byte)((data[1]>>3)&0x01);
                if(tmp1>0){
                    data[1]|=0x08;
                }else{
                    data[1]&=unchecked((byte)-9);
                }
                if(tmp2>0){
                    data[1]|=0x04;
                }else{
                    data[1]&=unchecked((byte)-5);
                }
                byte tmp3=(byte)((data[7]>>2)&0x01);
                byte tmp4=(byte)((data[7]>>3)&0x01);
                if(tmp3>0){
                    data[7]|=0x08;
                }else{
                    data[7]&=unchecked((byte)-9);
                }
                if(tmp4>0){
                    data[7]|=0x04;
                }else{
                    data[7]&=unchecked((byte)-5);
                }
                data[4]=(byte)(data[4]^0xFD);
                data[2]=(byte)(data[2]^0x24);
                // Rotating left by 1 undoes Twist's rotate right by 1 on byte 3. It runs before
                // the XOR with 0xBA is removed, which mirrors Twist's order.
                byte tmp5=(byte)((data[3]>>7)&(0xFF));
                data[3]=(byte)((data[3]<<1)&(0xFF));
                data[3]=(byte) ((data[3]|tmp5)&0xFF);
                byte tmp6=(byte)((data[2]>>1)&0x01);
                byte tmp7=(byte)((data[2]>>6)&0x01);
                if(tmp6>0){
                    data[2]|=0x40;
                }else{
                    data[2]&=unchecked((byte)-65);
                }
                if(tmp7>0){
                    data[2]|=0x02;
                }else{
                    data[2]&=unchecked((byte)-3);
                }
                data[3]=(byte)(data[3]^0xBA);
                // Rotating left by 5 undoes Twist's rotate left by 3 on byte 0. It is the last
                // step here because it was the first step there.
                byte tmp8=(byte)((data[0]>>3)&(0xFF));
                data[0]=(byte)((data[0]<<5)&(0xFF));
                data[0]=(byte) ((data[0]|tmp8)&0xFF);
            } else if (length < 32) {
                // Rotating left by 6 undoes the rotate left by 2. It must come before the 9/10
                // swap because Twist rotated after swapping.
                byte tmp0=(byte)((data[10]>>2)&(0xFF));
                data[10]=(byte)((data[10]<<6)&(0xFF));
                data[10]=(byte) ((data[10]|tmp0)&0xFF);
                byte tmp1 = data[10];
                data[10] = data[9];
                data[9] = tmp1;
                data[4]=(byte)(data[4]^0x22);
                data[5]=(byte)(data[5]^0xE0);
                data[5]=(byte)(data[5]^0x4E);
                byte tmp2=(byte)((data[8]>>5)&0x01);
                byte tmp3=(byte)((data[8]>>2)&0x01);
                if(tmp2>0){
                    data[8]|=0x04;
                }else{
                    data[8]&=unchecked((byte)-5);
                }
                if(tmp3>0){
                    data[8]|=0x20;
                }else{
                    data[8]&=unchecked((byte)-33);
                }
                data[14]=(byte)(data[14]^0x94);
                byte tmp4=(byte)((data[10]>>3)&0x01);
                byte tmp5=(byte)((data[10]>>1)&0x01);
                if(tmp4>0){
                    data[10]|=0x02;
                }else{
                    data[10]&=unchecked((byte)-3);
                }
                if(tmp5>0){
                    data[10]|=0x08;
                }else{
                    data[10]&=unchecked((byte)-9);
                }
                data[13]=(byte)(data[13]^0xDB);
                byte tmp6=(byte)((data[14]>>6)&0x01);
                byte tmp7=(byte)((data[14]>>1)&0x01);
                if(tmp6>0){
                    data[14]|=0x02;
                }else{
                    data[14]&=unchecked((byte)-3);
                }
                if(tmp7>0){
                    data[14]|=0x40;
                }else{
                    data[14]&=unchecked((byte)-65);
                }
            } else {
                // Undoes the final swap of Twist first, so that byte 10 holds its own scrambled
                // value again before its bit exchange is reversed further down.
                byte tmp0 = data[10];
                data[10] = data[25];
                data[25] = tmp0;
                byte tmp1=(byte)((data[1]>>2)&(0xFF));
                data[1]=(byte)((data[1]<<6)&(0xFF));
                data[1]=(byte) ((data[1]|tmp1)&0xFF);
                data[23]=(byte)(data[23]^0x56);
                byte tmp2=(byte)((data[8]>>1)&(0xFF));
                data[8]=(byte)((data[8]<<7)&(0xFF));
                data[8]=(byte) ((data[8]|tmp2)&0xFF);
                byte tmp3=(byte)((data[21]>>6)&0x01);
                byte tmp4=(byte)((data[21]>>7)&0x01);
                if(tmp3>0){
                    data[21]|=0x80;
                }else{
                    data[21]&=unchecked((byte)-129);
                }
                if(tmp4>0){
                    data[21]|=0x40;
                }else{
                    data[21]&=unchecked((byte)-65);
                }
                byte tmp5=(byte)((data[1]>>1)&0x01);
                byte tmp6=(byte)((data[1]>>3)&0x01);
                if(tmp5>0){
                    data[1]|=0x08;
                }else{
                    data[1]&=unchecked((byte)-9);
                }
                if(tmp6>0){
                    data[1]|=0x02;
                }else{
                    data[1]&=unchecked((byte)-3);
                }
                data[31]=(byte)(data[31]^0x54);
                byte tmp7=(byte)((data[24]>>5)&(0xFF));
                data[24]=(byte)((data[24]<<3)&(0xFF));
                data[24]=(byte) ((data[24]|tmp7)&0xFF);
                byte tmp8=(byte)((data[10]>>4)&0x01);
                byte tmp9=(byte)((data[10]>>7)&0x01);
                if(tmp8>0){
                    data[10]|=0x80;
                }else{
                    data[10]&=unchecked((byte)-129);
                }
                if(tmp9>0){
                    data[10]|=0x10;
                }else{
                    data[10]&=unchecked((byte)-17);
                }
                data[7]=(byte)(data[7]^0xEC);
                byte tmp10=(byte)((data[17]>>2)&0x01);
                byte tmp11=(byte)((data[17]>>4)&0x01);
                if(tmp10>0){
                    data[17]|=0x10;
                }else{
                    data[17]&=unchecked((byte)-17);
                }
                if(tmp11>0){
                    data[17]|=0x04;
                }else{
                    data[17]&=unchecked((byte)-5);
                }
            }
        }
    }
}
