using System;

namespace DorbeRia
{
/// <summary>
/// Same layout as the other twister: four length branches, each undone by the matching branch of
/// Correct in reverse order.
/// </summary>
public class PacketTwister_95800354_003 : PacketTwister
{
public override void Twist(byte[] data, int length)
{
length = Math.Min(data.Length, length);
if (length < 4) {
return;
}
length = Math.Min(data.Length, length);
if (length < 8) {
byte firstBit1 = (byte)((data[3] >> 1) & 0x01);
byte secondBit1 = (byte)((data[3] >> 4) & 0x01);
if (firstBit1 > 0) {
data[3] |= 16;
} else {data[3] &= unchecked((byte)~16);
}
if (secondBit1 > 0) {
data[3] |= 2;
} else {data[3] &= unchecked((byte)~2);
}
byte firstBit2 = (byte)((data[2] >> 6) & 0x01);
byte secondBit2 = (byte)((data[2] >> 1) & 0x01);
if (firstBit2 > 0) {
data[2] |= 2;
} else {data[2] &= unchecked((byte)~2);
}
if (secondBit2 > 0) {
data[2] |= 64;
} else {data[2] &= unchecked((byte)~64);
}
data[3] = (byte)(data[3] ^ 42);
byte firstBit3 = (byte)((data[1] >> 6) & 0x01);
byte secondBit3 = (byte)((data[1] >> 2) & 0x01);
if (firstBit3 > 0) {
data[1] |= 4;
} else {data[1] &= unchecked((byte)~4);
}
if (secondBit3 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
return;
}
if (length < 16) {
// Rotate left by 1; Correct's final step rotates left by 7 to restore it. Example: 0x81 becomes
// 0x03.
byte carry1 = (byte)((data[0] >> 7) & 0xFF);
data[0] = (byte)((data[0] << 1) & 0xFF);
data[0] = (byte)((data[0] | carry1) & 0xFF);
byte swap1 = data[2];
data[2] = data[3];
data[3] = swap1;
byte carry2 = (byte)((data[3] >> 5) & 0xFF);
data[3] = (byte)((data[3] << 3) & 0xFF);
data[3] = (byte)((data[3] | carry2) & 0xFF);
// This swaps data[3] with itself and changes nothing; Correct has the same no-op, so the two
// sequences still line up.
byte swap2 = data[3];
data[3] = data[3];
data[3] = swap2;
data[0] = (byte)(data[0] ^ 226);
byte firstBit4 = (byte)((data[7] >> 3) & 0x01);
byte secondBit4 = (byte)((data[7] >> 1) & 0x01);
if (firstBit4 > 0) {
data[7] |= 2;
} else {data[7] &= unchecked((byte)~2);
}
if (secondBit4 > 0) {
data[7] |= 8;
} else {data[7] &= unchecked((byte)~8);
}
// data[3] is swapped with data[2] earlier and data[4] here, so after the swap the rotates and XORs
// act on bytes that have moved; Correct must reverse the swaps in exactly the opposite order.
byte swap3 = data[3];
data[3] = data[4];
data[4] = swap3;
byte carry3 = (byte)((data[2] >> 5) & 0xFF);
data[2] = (byte)((data[2] << 3) & 0xFF);
data[2] = (byte)((data[2] | carry3) & 0xFF);
byte firstBit5 = (byte)((data[1] >> 4) & 0x01);
byte secondBit5 = (byte)((data[1] >> 6) & 0x01);
if (firstBit5 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
if (secondBit5 > 0) {
data[1] |= 16;
} else {data[1] &= unchecked((byte)~16);
}
byte firstBit6 = (byte)((data[6] >> 3) & 0x01);
byte secondBit6 = (byte)((data[6] >> 2) & 0x01);
if (firstBit6 > 0) {
data[6] |= 4;
} else {data[6] &= unchecked((byte)~4);
}
if (secondBit6 > 0) {
data[6] |= 8;
} else {data[6] &= unchecked((byte)~8);
}
data[4] = (byte)(data[4] ^ 227);
// Bits 6 and 4 of data[6] swap after bits 3 and 2 were swapped; the two pairs share no bit, but
// Correct still undoes them in reverse order.
byte firstBit7 = (byte)((data[6] >> 6) & 0x01);
byte secondBit7 = (byte)((data[6] >> 4) & 0x01);
if (firstBit7 > 0) {
data[6] |= 16;
} else {data[6] &= unchecked((byte)~16);
}
if (secondBit7 > 0) {
data[6] |= 64;
} else {data[6] &= unchecked((byte)~64);
}
return;
}
if (length < 32) {
byte firstBit8 = (byte)((data[10] >> 4) & 0x01);
byte secondBit8 = (byte)((data[10] >> 5) & 0x01);
if (firstBit8 > 0) {
data[10] |= 32;
} else {data[10] &= unchecked((byte)~32);
}
if (secondBit8 > 0) {
data[10] |= 16;
} else {data[10] &= unchecked((byte)~16);
}
byte carry4 = (byte)((data[3] >> 5) & 0xFF);
data[3] = (byte)((data[3] << 3) & 0xFF);
data[3] = (byte)((data[3] | carry4) & 0xFF);
data[10] = (byte)(data[10] ^ 229);
// Chained swaps through data[7] move three bytes in a cycle: 13 goes to 7, 7 to 12, and 12 to 13.
// Doing them in a different order gives a different permutation.
byte swap4 = data[13];
data[13] = data[7];
data[7] = swap4;
byte swap5 = data[12];
data[12] = data[7];
data[7] = swap5;
byte swap6 = data[14];
data[14] = data[9];
data[9] = swap6;
byte swap7 = data[3];
data[3] = data[6];
data[6] = swap7;
byte swap8 = data[5];
data[5] = data[0];
data[0] = swap8;
// data[0] here holds the byte that started at index 5, because of the swap just before.
byte carry5 = (byte)((data[2] >> 6) & 0xFF);
data[2] = (byte)((data[2] << 2) & 0xFF);
data[2] = (byte)((data[2] | carry5) & 0xFF);
byte carry6 = (byte)((data[0] >> 7) & 0xFF);
data[0] = (byte)((data[0] << 1) & 0xFF);
data[0] = (byte)((data[0] | carry6) & 0xFF);
return;
}
// For 32 bytes or more only indices 6, 7, 16 and 24 change.
byte swap9 = data[7];
data[7] = data[16];
data[16] = swap9;
byte firstBit9 = (byte)((data[6] >> 1) & 0x01);
byte secondBit9 = (byte)((data[6] >> 2) & 0x01);
if (firstBit9 > 0) {
data[6] |= 4;
} else {data[6] &= unchecked((byte)~4);
}
if (secondBit9 > 0) {
data[6] |= 2;
} else {data[6] &= unchecked((byte)~2);
}
data[24] = (byte)(data[24] ^ 44);
}
/// <summary>
/// Each branch reverses the matching Twist branch in reverse order; rotates become rotates by 8−n,
/// while swaps and XORs undo themselves.
/// </summary>
public override void Correct(byte[] data, int length)
{
length = Math.Min(data.Length, length);
if (length < 4) {
return;
}
if (length < 8) {
byte firstBit1 = (byte)((data[1] >> 6) & 0x01);
byte secondBit1 = (byte)((data[1] >> 2) & 0x01);
if (firstBit1 > 0) {
data[1] |= 4;
} else {data[1] &= unchecked((byte)~4);
}
if (secondBit1 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
data[3] = (byte)(data[3] ^ 42);
byte firstBit2 = (byte)((data[2] >> 6) & 0x01);
byte secondBit2 = (byte)((data[2] >> 1) & 0x01);
if (firstBit2 > 0) {
data[2] |= 2;
} else {data[2] &= unchecked((byte)~2);
}
if (secondBit2 > 0) {
data[2] |= 64;
} else {data[2] &= unchecked((byte)~64);
}
byte firstBit3 = (byte)((data[3] >> 1) & 0x01);
byte secondBit3 = (byte)((data[3] >> 4) & 0x01);
if (firstBit3 > 0) {
data[3] |= 16;
} else {data[3] &= unchecked((byte)~16);
}
if (secondBit3 > 0) {
data[3] |= 2;
} else {data[3] &= unchecked((byte)~2);
}
return;
}
if (length < 16) {
byte firstBit4 = (byte)((data[6] >> 6) & 0x01);
byte secondBit4 = (byte)((data[6] >> 4) & 0x01);
if (firstBit4 > 0) {
data[6] |= 16;
} else {data[6] &= unchecked((byte)~16);
}
if (secondBit4 > 0) {
data[6] |= 64;
} else {data[6] &= unchecked((byte)~64);
}
data[4] = (byte)(data[4] ^ 227);
byte firstBit5 = (byte)((data[6] >> 3) & 0x01);
byte secondBit5 = (byte)((data[6] >> 2) & 0x01);
if (firstBit5 > 0) {
data[6] |= 4;
} else {data[6] &= unchecked((byte)~4);
}
if (secondBit5 > 0) {
data[6] |= 8;
} else {data[6] &= unchecked((byte)~8);
}
byte firstBit6 = (byte)((data[1] >> 4) & 0x01);
byte secondBit6 = (byte)((data[1] >> 6) & 0x01);
if (firstBit6 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
if (secondBit6 > 0) {
data[1] |= 16;
} else {data[1] &= unchecked((byte)~16);
}
byte carry1 = (byte)((data[2] >> 3) & 0xFF);
data[2] = (byte)((data[2] << 5) & 0xFF);
data[2] = (byte)((data[2] | carry1) & 0xFF);
byte swap1 = data[3];
data[3] = data[4];
data[4] = swap1;
byte firstBit7 = (byte)((data[7] >> 3) & 0x01);
byte secondBit7 = (byte)((data[7] >> 1) & 0x01);
if (firstBit7 > 0) {
data[7] |= 2;
} else {data[7] &= unchecked((byte)~2);
}
if (secondBit7 > 0) {
data[7] |= 8;
} else {data[7] &= unchecked((byte)~8);
}
data[0] = (byte)(data[0] ^ 226);
byte swap2 = data[3];
data[3] = data[3];
data[3] = swap2;
byte carry2 = (byte)((data[3] >> 3) & 0xFF);
data[3] = (byte)((data[3] << 5) & 0xFF);
data[3] = (byte)((data[3] | carry2) & 0xFF);
byte swap3 = data[2];
data[2] = data[3];
data[3] = swap3;
byte carry3 = (byte)((data[0] >> 1) & 0xFF);
data[0] = (byte)((data[0] << 7) & 0xFF);
data[0] = (byte)((data[0] | carry3) & 0xFF);
return;
}
if (length < 32) {
// Rotates by 7 and 6 undo Twist's rotates by 1 and 2, and they run first because those rotates
// came last in Twist.
byte carry4 = (byte)((data[0] >> 1) & 0xFF);
data[0] = (byte)((data[0] << 7) & 0xFF);
data[0] = (byte)((data[0] | carry4) & 0xFF);
byte carry5 = (byte)((data[2] >> 2) & 0xFF);
data[2] = (byte)((data[2] << 6) & 0xFF);
data[2] = (byte)((data[2] | carry5) & 0xFF);
byte swap4 = data[5];
data[5] = data[0];
data[0] = swap4;
byte swap5 = data[3];
data[3] = data[6];
data[6] = swap5;
byte swap6 = data[14];
data[14] = data[9];
data[9] = swap6;
// The swap pairs are reversed here (12/7, then 13/7) to undo Twist's three-byte cycle.
byte swap7 = data[12];
data[12] = data[7];
data[7] = swap7;
byte swap8 = data[13];
data[13] = data[7];
data[7] = swap8;
data[10] = (byte)(data[10] ^ 229);
byte carry6 = (byte)((data[3] >> 3) & 0xFF);
data[3] = (byte)((data[3] << 5) & 0xFF);
data[3] = (byte)((data[3] | carry6) & 0xFF);
byte firstBit8 = (byte)((data[10] >> 4) & 0x01);
byte secondBit8 = (byte)((data[10] >> 5) & 0x01);
if (firstBit8 > 0) {
data[10] |= 32;
} else {data[10] &= unchecked((byte)~32);
}
if (secondBit8 > 0) {
data[10] |= 16;
} else {data[10] &= unchecked((byte)~16);
}
return;
}
// The XOR, bit swap and byte swap touch separate bytes, but the order still mirrors Twist.
data[24] = (byte)(data[24] ^ 44);
byte firstBit9 = (byte)((data[6] >> 1) & 0x01);
byte secondBit9 = (byte)((data[6] >> 2) & 0x01);
if (firstBit9 > 0) {
data[6] |= 4;
} else {data[6] &= unchecked((byte)~4);
}
if (secondBit9 > 0) {
data[6] |= 2;
} else {data[6] &= unchecked((byte)~2);
}
byte swap9 = data[7];
data[7] = data[16];
data[16] = swap9;
}
}
}
