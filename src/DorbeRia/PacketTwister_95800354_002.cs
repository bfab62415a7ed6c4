using System;

namespace DorbeRia
{
/// <summary>
/// Twist and Correct must stay exact mirrors: Correct runs the inverse of every Twist step in
/// reverse order, so any edit to one branch needs the matching edit in the other.
/// </summary>
public class PacketTwister_95800354_002 : PacketTwister
{
/// <summary>
/// Which branch runs depends only on the clamped length: under 4 bytes nothing changes, then one
/// branch each for 4–7, 8–15, 16–31 and 32 or more.
/// </summary>
public override void Twist(byte[] data, int length)
{
// Clamping to the array size keeps an oversized length from selecting a branch whose indices fall
// outside the buffer.
length = Math.Min(data.Length, length);
if (length < 4) {
return;
}
length = Math.Min(data.Length, length);
if (length < 8) {
// Rotate left by 2; Correct undoes it with a rotate left by 6. Example: 0xC1 becomes 0x07.
byte carry1 = (byte)((data[3] >> 6) & 0xFF);
data[3] = (byte)((data[3] << 2) & 0xFF);
data[3] = (byte)((data[3] | carry1) & 0xFF);
// Both bits are read before either is written, so this swaps bits 6 and 3 instead of copying one
// over the other.
byte firstBit1 = (byte)((data[2] >> 6) & 0x01);
byte secondBit1 = (byte)((data[2] >> 3) & 0x01);
if (firstBit1 > 0) {
data[2] |= 8;
} else {data[2] &= unchecked((byte)~8);
}
if (secondBit1 > 0) {
data[2] |= 64;
} else {data[2] &= unchecked((byte)~64);
}
byte firstBit2 = (byte)((data[2] >> 1) & 0x01);
byte secondBit2 = (byte)((data[2] >> 2) & 0x01);
if (firstBit2 > 0) {
data[2] |= 4;
} else {data[2] &= unchecked((byte)~4);
}
if (secondBit2 > 0) {
data[2] |= 2;
} else {data[2] &= unchecked((byte)~2);
}
byte carry2 = (byte)((data[2] >> 6) & 0xFF);
data[2] = (byte)((data[2] << 2) & 0xFF);
data[2] = (byte)((data[2] | carry2) & 0xFF);
byte firstBit3 = (byte)((data[1] >> 4) & 0x01);
byte secondBit3 = (byte)((data[1] >> 6) & 0x01);
if (firstBit3 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
if (secondBit3 > 0) {
data[1] |= 16;
} else {data[1] &= unchecked((byte)~16);
}
// XOR with the same constant is its own inverse, so Correct applies 122 again at the mirrored
// point.
data[3] = (byte)(data[3] ^ 122);
byte firstBit4 = (byte)((data[0] >> 1) & 0x01);
byte secondBit4 = (byte)((data[0] >> 3) & 0x01);
if (firstBit4 > 0) {
data[0] |= 8;
} else {data[0] &= unchecked((byte)~8);
}
if (secondBit4 > 0) {
data[0] |= 2;
} else {data[0] &= unchecked((byte)~2);
}
return;
}
if (length < 16) {
// Both reads take bit 4 and write it back to bit 4, so this block leaves the byte unchanged;
// Correct carries the same block so the two stay in step.
byte firstBit5 = (byte)((data[4] >> 4) & 0x01);
byte secondBit5 = (byte)((data[4] >> 4) & 0x01);
if (firstBit5 > 0) {
data[4] |= 16;
} else {data[4] &= unchecked((byte)~16);
}
if (secondBit5 > 0) {
data[4] |= 16;
} else {data[4] &= unchecked((byte)~16);
}
// Swaps must be undone in reverse order because index 5 is swapped with 1 here and later with 7.
byte swap1 = data[5];
data[5] = data[1];
data[1] = swap1;
byte swap2 = data[3];
data[3] = data[0];
data[0] = swap2;
byte carry3 = (byte)((data[1] >> 3) & 0xFF);
data[1] = (byte)((data[1] << 5) & 0xFF);
data[1] = (byte)((data[1] | carry3) & 0xFF);
byte carry4 = (byte)((data[3] >> 3) & 0xFF);
data[3] = (byte)((data[3] << 5) & 0xFF);
data[3] = (byte)((data[3] | carry4) & 0xFF);
byte swap3 = data[5];
data[5] = data[7];
data[7] = swap3;
byte firstBit6 = (byte)((data[3] >> 3) & 0x01);
byte secondBit6 = (byte)((data[3] >> 2) & 0x01);
if (firstBit6 > 0) {
data[3] |= 4;
} else {data[3] &= unchecked((byte)~4);
}
if (secondBit6 > 0) {
data[3] |= 8;
} else {data[3] &= unchecked((byte)~8);
}
// Two left rotates by 2 give a total rotate of 4, so Correct's two rotates by 6 add up to 12,
// which is 4 mod 8.
byte carry5 = (byte)((data[0] >> 6) & 0xFF);
data[0] = (byte)((data[0] << 2) & 0xFF);
data[0] = (byte)((data[0] | carry5) & 0xFF);
byte carry6 = (byte)((data[0] >> 6) & 0xFF);
data[0] = (byte)((data[0] << 2) & 0xFF);
data[0] = (byte)((data[0] | carry6) & 0xFF);
data[7] = (byte)(data[7] ^ 18);
return;
}
if (length < 32) {
byte swap4 = data[5];
data[5] = data[13];
data[13] = swap4;
byte firstBit7 = (byte)((data[11] >> 6) & 0x01);
byte secondBit7 = (byte)((data[11] >> 5) & 0x01);
if (firstBit7 > 0) {
data[11] |= 32;
} else {data[11] &= unchecked((byte)~32);
}
if (secondBit7 > 0) {
data[11] |= 64;
} else {data[11] &= unchecked((byte)~64);
}
byte carry7 = (byte)((data[0] >> 4) & 0xFF);
data[0] = (byte)((data[0] << 4) & 0xFF);
data[0] = (byte)((data[0] | carry7) & 0xFF);
byte firstBit8 = (byte)((data[6] >> 6) & 0x01);
byte secondBit8 = (byte)((data[6] >> 3) & 0x01);
if (firstBit8 > 0) {
data[6] |= 8;
} else {data[6] &= unchecked((byte)~8);
}
if (secondBit8 > 0) {
data[6] |= 64;
} else {data[6] &= unchecked((byte)~64);
}
byte carry8 = (byte)((data[4] >> 5) & 0xFF);
data[4] = (byte)((data[4] << 3) & 0xFF);
data[4] = (byte)((data[4] | carry8) & 0xFF);
byte swap5 = data[12];
data[12] = data[9];
data[9] = swap5;
byte firstBit9 = (byte)((data[15] >> 1) & 0x01);
byte secondBit9 = (byte)((data[15] >> 3) & 0x01);
if (firstBit9 > 0) {
data[15] |= 8;
} else {data[15] &= unchecked((byte)~8);
}
if (secondBit9 > 0) {
data[15] |= 2;
} else {data[15] &= unchecked((byte)~2);
}
data[0] = (byte)(data[0] ^ 16);
byte swap6 = data[3];
data[3] = data[6];
data[6] = swap6;
return;
}
// Only indices 4, 11, 19, 24, 28 and 29 change here, so any buffer of 32 or more bytes is handled,
// and bytes past index 29 stay as they are.
data[19] = (byte)(data[19] ^ 112);
byte swap7 = data[24];
data[24] = data[11];
data[11] = swap7;
byte swap8 = data[4];
data[4] = data[28];
data[28] = swap8;
data[29] = (byte)(data[29] ^ 200);
}
/// <summary>
/// Every branch applies Twist's steps backwards, each step replaced by its inverse: a rotate by n
/// becomes a rotate by 8−n, while swaps and XORs undo themselves.
/// </summary>
public override void Correct(byte[] data, int length)
{
length = Math.Min(data.Length, length);
if (length < 4) {
return;
}
// The length test matches Twist's, so a buffer is unscrambled by the branch that scrambled it only
// if its length has not changed in between.
if (length < 8) {
byte firstBit1 = (byte)((data[0] >> 1) & 0x01);
byte secondBit1 = (byte)((data[0] >> 3) & 0x01);
if (firstBit1 > 0) {
data[0] |= 8;
} else {data[0] &= unchecked((byte)~8);
}
if (secondBit1 > 0) {
data[0] |= 2;
} else {data[0] &= unchecked((byte)~2);
}
data[3] = (byte)(data[3] ^ 122);
byte firstBit2 = (byte)((data[1] >> 4) & 0x01);
byte secondBit2 = (byte)((data[1] >> 6) & 0x01);
if (firstBit2 > 0) {
data[1] |= 64;
} else {data[1] &= unchecked((byte)~64);
}
if (secondBit2 > 0) {
data[1] |= 16;
} else {data[1] &= unchecked((byte)~16);
}
// Rotate left by 6, which equals rotate right by 2, undoing Twist's rotate left by 2 on data[2].
// This must run before the bit swaps, because Twist swapped those bits before rotating.
byte carry1 = (byte)((data[2] >> 2) & 0xFF);
data[2] = (byte)((data[2] << 6) & 0xFF);
data[2] = (byte)((data[2] | carry1) & 0xFF);
byte firstBit3 = (byte)((data[2] >> 1) & 0x01);
byte secondBit3 = (byte)((data[2] >> 2) & 0x01);
if (firstBit3 > 0) {
data[2] |= 4;
} else {data[2] &= unchecked((byte)~4);
}
if (secondBit3 > 0) {
data[2] |= 2;
} else {data[2] &= unchecked((byte)~2);
}
byte firstBit4 = (byte)((data[2] >> 6) & 0x01);
byte secondBit4 = (byte)((data[2] >> 3) & 0x01);
if (firstBit4 > 0) {
data[2] |= 8;
} else {data[2] &= unchecked((byte)~8);
}
if (secondBit4 > 0) {
data[2] |= 64;
} else {data[2] &= unchecked((byte)~64);
}
byte carry2 = (byte)((data[3] >> 2) & 0xFF);
data[3] = (byte)((data[3] << 6) & 0xFF);
data[3] = (byte)((data[3] | carry2) & 0xFF);
return;
}
if (length < 16) {
data[7] = (byte)(data[7] ^ 18);
byte carry3 = (byte)((data[0] >> 2) & 0xFF);
data[0] = (byte)((data[0] << 6) & 0xFF);
data[0] = (byte)((data[0] | carry3) & 0xFF);
byte carry4 = (byte)((data[0] >> 2) & 0xFF);
data[0] = (byte)((data[0] << 6) & 0xFF);
data[0] = (byte)((data[0] | carry4) & 0xFF);
byte firstBit5 = (byte)((data[3] >> 3) & 0x01);
byte secondBit5 = (byte)((data[3] >> 2) & 0x01);
if (firstBit5 > 0) {
data[3] |= 4;
} else {data[3] &= unchecked((byte)~4);
}
if (secondBit5 > 0) {
data[3] |= 8;
} else {data[3] &= unchecked((byte)~8);
}
byte swap1 = data[5];
data[5] = data[7];
data[7] = swap1;
byte carry5 = (byte)((data[3] >> 5) & 0xFF);
data[3] = (byte)((data[3] << 3) & 0xFF);
data[3] = (byte)((data[3] | carry5) & 0xFF);
byte carry6 = (byte)((data[1] >> 5) & 0xFF);
data[1] = (byte)((data[1] << 3) & 0xFF);
data[1] = (byte)((data[1] | carry6) & 0xFF);
byte swap2 = data[3];
data[3] = data[0];
data[0] = swap2;
byte swap3 = data[5];
data[5] = data[1];
data[1] = swap3;
byte firstBit6 = (byte)((data[4] >> 4) & 0x01);
byte secondBit6 = (byte)((data[4] >> 4) & 0x01);
if (firstBit6 > 0) {
data[4] |= 16;
} else {data[4] &= unchecked((byte)~16);
}
if (secondBit6 > 0) {
data[4] |= 16;
} else {data[4] &= unchecked((byte)~16);
}
return;
}
if (length < 32) {
byte swap4 = data[3];
data[3] = data[6];
data[6] = swap4;
data[0] = (byte)(data[0] ^ 16);
byte firstBit7 = (byte)((data[15] >> 1) & 0x01);
byte secondBit7 = (byte)((data[15] >> 3) & 0x01);
if (firstBit7 > 0) {
data[15] |= 8;
} else {data[15] &= unchecked((byte)~8);
}
if (secondBit7 > 0) {
data[15] |= 2;
} else {data[15] &= unchecked((byte)~2);
}
byte swap5 = data[12];
data[12] = data[9];
data[9] = swap5;
byte carry7 = (byte)((data[4] >> 3) & 0xFF);
data[4] = (byte)((data[4] << 5) & 0xFF);
data[4] = (byte)((data[4] | carry7) & 0xFF);
byte firstBit8 = (byte)((data[6] >> 6) & 0x01);
byte secondBit8 = (byte)((data[6] >> 3) & 0x01);
if (firstBit8 > 0) {
data[6] |= 8;
} else {data[6] &= unchecked((byte)~8);
}
if (secondBit8 > 0) {
data[6] |= 64;
} else {data[6] &= unchecked((byte)~64);
}
byte carry8 = (byte)((data[0] >> 4) & 0xFF);
data[0] = (byte)((data[0] << 4) & 0xFF);
data[0] = (byte)((data[0] | carry8) & 0xFF);
byte firstBit9 = (byte)((data[11] >> 6) & 0x01);
byte secondBit9 = (byte)((data[11] >> 5) & 0x01);
if (firstBit9 > 0) {
data[11] |= 32;
} else {data[11] &= unchecked((byte)~32);
}
if (secondBit9 > 0) {
data[11] |= 64;
} else {data[11] &= unchecked((byte)~64);
}
byte swap6 = data[5];
data[5] = data[13];
data[13] = swap6;
return;
}
// Steps run in the opposite order to Twist's last branch; the two swaps share no index, but
// keeping the mirrored order makes the pairing easy to check.
data[29] = (byte)(data[29] ^ 200);
byte swap7 = data[4];
data[4] = data[28];
data[28] = swap7;
byte swap8 = data[24];
data[24] = data[11];
data[11] = swap8;
data[19] = (byte)(data[19] ^ 112);
}
}
}
