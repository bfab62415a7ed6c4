/*
 * Scrambles the start of a byte buffer in place, and Correct restores it. Twist clamps the length
 * to the array, leaves buffers shorter than 4 bytes untouched, and picks one of four fixed step
 * lists by length: under 8, under 16, under 32, or 32 and more. Correct runs the same list
 * backwards, with each step replaced by its inverse. Xor, Swap and SwapBits undo themselves, and a
 * left rotation by n is undone by a rotation by 8 − n.
 */
using System;
namespace DorbeRia
{
public class PacketTwister_95800354_037 : PacketTwister
{
public PacketTwister_95800354_037()
{
}
public override void Twist(byte[] data, int length)
{
// Clamping keeps a length larger than the array from choosing a branch whose indices run past the
// end. Each branch only touches indices below its own lower bound, so index 3 is the highest in
// the under-8 branch.
length = System.Math.Min(data.Length, length);
if (length < 4)
{
return;
}
if (length < 8)
{
SwapBits(data, 0, 1, 1);
Swap(data, 3, 2);
RotateLeft(data, 2, 6);
Swap(data, 2, 2);
Swap(data, 2, 3);
SwapBits(data, 3, 4, 6);
Xor(data, 0, 203);
Swap(data, 1, 3);
return;
}
if (length < 16)
{
RotateLeft(data, 1, 2);
Swap(data, 0, 3);
Xor(data, 7, 213);
Xor(data, 6, 102);
Xor(data, 3, 47);
Xor(data, 3, 168);
Swap(data, 6, 6);
SwapBits(data, 3, 2, 5);
return;
}
if (length < 32)
{
Xor(data, 4, 47);
SwapBits(data, 4, 1, 2);
SwapBits(data, 8, 5, 5);
Xor(data, 14, 0);
SwapBits(data, 2, 7, 1);
RotateLeft(data, 12, 1);
RotateLeft(data, 15, 4);
Xor(data, 10, 65);
Xor(data, 1, 137);
RotateLeft(data, 2, 7);
Swap(data, 4, 5);
Swap(data, 3, 1);
Xor(data, 9, 180);
return;
}
// This branch is reached only when at least 32 bytes are present, so indices up to 31 are in
// range.
RotateLeft(data, 7, 6);
SwapBits(data, 31, 1, 3);
Swap(data, 29, 2);
Swap(data, 27, 15);
Xor(data, 2, 126);
Swap(data, 31, 28);
Swap(data, 27, 2);
RotateLeft(data, 6, 5);
Xor(data, 29, 189);
SwapBits(data, 25, 7, 2);
RotateLeft(data, 5, 7);
}
public override void Correct(byte[] data, int length)
{
// Negative or tiny lengths return here. After clamping, the array's real size decides.
if (length < 4)
{
return;
}
length = System.Math.Min(data.Length, length);
if (length < 4)
{
return;
}
// Steps mirror Twist's under-8 list in reverse, so a buffer that gets Twist then Correct with the
// same length comes back unchanged.
if (length < 8)
{
Swap(data, 1, 3);
Xor(data, 0, 203);
SwapBits(data, 3, 4, 6);
Swap(data, 2, 3);
Swap(data, 2, 2);
// Rotating by 2 undoes Twist's rotation of byte 2 by 6, because 6 + 2 = 8.
RotateLeft(data, 2, 2);
Swap(data, 3, 2);
SwapBits(data, 0, 1, 1);
return;
}
if (length < 16)
{
SwapBits(data, 3, 2, 5);
Swap(data, 6, 6);
Xor(data, 3, 168);
Xor(data, 3, 47);
Xor(data, 6, 102);
Xor(data, 7, 213);
Swap(data, 0, 3);
RotateLeft(data, 1, 6);
return;
}
if (length < 32)
{
Xor(data, 9, 180);
Swap(data, 3, 1);
Swap(data, 4, 5);
RotateLeft(data, 2, 1);
Xor(data, 1, 137);
Xor(data, 10, 65);
RotateLeft(data, 15, 4);
RotateLeft(data, 12, 7);
SwapBits(data, 2, 7, 1);
Xor(data, 14, 0);
SwapBits(data, 8, 5, 5);
SwapBits(data, 4, 1, 2);
Xor(data, 4, 47);
return;
}
RotateLeft(data, 5, 1);
SwapBits(data, 25, 7, 2);
Xor(data, 29, 189);
RotateLeft(data, 6, 3);
Swap(data, 27, 2);
Swap(data, 31, 28);
Xor(data, 2, 126);
Swap(data, 27, 15);
Swap(data, 29, 2);
SwapBits(data, 31, 1, 3);
RotateLeft(data, 7, 2);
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
// For example, 129 shifted left by 1 gives 258, shifted right by 7 gives 1, and 259 & 255 gives 3.
data[index] = (byte)((data[index] << count | data[index] >> (8 - count)) & 255);
}
private static void SwapBits(byte[] data, int index, int firstBit, int secondBit)
{
// Both bits are read before either is written, so the second write cannot see the first.
int first = data[index] >> firstBit & 1;
int second = data[index] >> secondBit & 1;
SetBit(data, index, secondBit, first);
SetBit(data, index, firstBit, second);
}
private static void SetBit(byte[] data, int index, int bit, int value)
{
// Value is always 0 or 1 here, as taken from the shifted-and-masked bits in SwapBits.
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
