/*
 * Scrambles the start of a byte buffer in place by length bucket, and Correct inverts it by
 * running each bucket's steps backwards with inverse operations. The length is clamped to the
 * array, and anything under 4 bytes is left alone. The four branches cover under 8, under 16,
 * under 32, and 32 or more bytes.
 */
using System;
namespace DorbeRia
{
public class PacketTwister_95800354_038 : PacketTwister
{
public PacketTwister_95800354_038()
{
}
public override void Twist(byte[] data, int length)
{
length = System.Math.Min(data.Length, length);
if (length < 4)
{
return;
}
if (length < 8)
{
SwapBits(data, 2, 7, 4);
Xor(data, 1, 222);
RotateLeft(data, 3, 2);
RotateLeft(data, 0, 3);
RotateLeft(data, 1, 3);
Xor(data, 3, 48);
Xor(data, 2, 141);
RotateLeft(data, 2, 1);
RotateLeft(data, 0, 7);
RotateLeft(data, 0, 1);
RotateLeft(data, 1, 5);
SwapBits(data, 3, 1, 7);
Xor(data, 1, 231);
return;
}
if (length < 16)
{
SwapBits(data, 2, 4, 7);
// Two rotations of byte 0 by 6 total 12, which is 4 modulo 8. Correct undoes them with two
// rotations by 2.
RotateLeft(data, 0, 6);
RotateLeft(data, 0, 6);
Swap(data, 6, 5);
Xor(data, 3, 75);
Swap(data, 6, 3);
Swap(data, 4, 3);
SwapBits(data, 6, 5, 4);
Xor(data, 5, 57);
Swap(data, 0, 6);
SwapBits(data, 0, 1, 2);
Swap(data, 7, 0);
Xor(data, 4, 224);
return;
}
// The highest index used is 13, which stays below the branch's 16-byte minimum.
if (length < 32)
{
RotateLeft(data, 4, 1);
SwapBits(data, 11, 1, 5);
Xor(data, 13, 79);
return;
}
// Only indices up to 26 are used, so buffers of 32 bytes or more keep every later byte as it is.
Swap(data, 17, 14);
Swap(data, 22, 9);
RotateLeft(data, 6, 2);
SwapBits(data, 24, 3, 6);
Xor(data, 26, 152);
}
public override void Correct(byte[] data, int length)
{
if (length < 4)
{
return;
}
length = System.Math.Min(data.Length, length);
if (length < 4)
{
return;
}
if (length < 8)
{
Xor(data, 1, 231);
SwapBits(data, 3, 1, 7);
RotateLeft(data, 1, 3);
RotateLeft(data, 0, 7);
RotateLeft(data, 0, 1);
RotateLeft(data, 2, 7);
Xor(data, 2, 141);
Xor(data, 3, 48);
RotateLeft(data, 1, 5);
// Rotating by 5 undoes Twist's rotation of byte 0 by 3. Steps on different bytes commute, so only
// the order within each byte matters.
RotateLeft(data, 0, 5);
RotateLeft(data, 3, 6);
Xor(data, 1, 222);
SwapBits(data, 2, 7, 4);
return;
}
if (length < 16)
{
Xor(data, 4, 224);
Swap(data, 7, 0);
SwapBits(data, 0, 1, 2);
Swap(data, 0, 6);
Xor(data, 5, 57);
SwapBits(data, 6, 5, 4);
Swap(data, 4, 3);
Swap(data, 6, 3);
Xor(data, 3, 75);
Swap(data, 6, 5);
RotateLeft(data, 0, 2);
RotateLeft(data, 0, 2);
SwapBits(data, 2, 4, 7);
return;
}
if (length < 32)
{
Xor(data, 13, 79);
SwapBits(data, 11, 1, 5);
RotateLeft(data, 4, 7);
return;
}
Xor(data, 26, 152);
SwapBits(data, 24, 3, 6);
RotateLeft(data, 6, 6);
Swap(data, 22, 9);
Swap(data, 17, 14);
}
private static void Xor(byte[] data, int index, int value)
{
data[index] = (byte)(data[index] ^ value);
}
private static void Swap(byte[] data, int first, int second)
{
byte temp = data[first];
data[first] = data[second];
data[second] = temp;
}
private static void RotateLeft(byte[] data, int index, int count)
{
// Count stays between 1 and 7 in every call here. The right shift by 8 − count brings the high
// bits around to the low end.
data[index] = (byte)((data[index] << count | data[index] >> (8 - count)) & 255);
}
private static void SwapBits(byte[] data, int index, int firstBit, int secondBit)
{
int first = data[index] >> firstBit & 1;
int second = data[index] >> secondBit & 1;
// Writing the bits crosswise exchanges them. With bits 1 and 5, the value 2 becomes 32.
SetBit(data, index, secondBit, first);
SetBit(data, index, firstBit, second);
}
private static void SetBit(byte[] data, int index, int bit, int value)
{
if (value > 0)
{
data[index] |= (byte)(1 << bit);
}
else
{
data[index] &= (byte)~(1 << bit);
}
}
}
}
