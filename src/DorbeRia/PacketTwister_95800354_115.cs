using System;

namespace DorbeRia
{

	/// <summary>
	/// Holds the scramble for one packet: Twist scrambles it and Correct undoes it. Each length
	/// band (4-7, 8-15, 16-31, 32 and up) has its own steps, and Correct runs the inverse of each
	/// Twist step in reverse order.
	/// </summary>
	public class PacketTwister_95800354_115 : PacketTwister
	{

		public PacketTwister_95800354_115()
		{
		}

		/// <summary>
		/// Scrambles the first length bytes of data in place. The band chosen by length decides
		/// which steps run, so the receiver must call Correct with the same length.
		/// </summary>
		public override void Twist(byte[] data, int length)
		{
			// Clamping to the buffer size means a length larger than the array picks the band the
			// array can actually hold.
			length = Math.Min (data.Length, length);

			if (length < 4)
				return;

			length = Math.Min (data.Length, length);
			// Every index used below is under 4, so any length from 4 to 7 stays in range.
			if (length < 8) { // 4 - 7
				// Slot 3
				byte var0 = (byte)((data [2] >> 2) & byte.MaxValue);
				// Together with the next line this is a right rotation by 2 (a left rotation by
				// 6). For example 0x81 becomes 0x60. Correct undoes it last, with a left rotation
				// by 2.
				data [2] = (byte)((data [2] << 6) & byte.MaxValue);
				data [2] = (byte)((data [2] | var0) & byte.MaxValue);

				byte var1 = data [0];
				data [0] = data [3];
				data [3] = var1;

				// Slot 1 & 0 :D
				byte var2 = data [1];
				// The swaps in this band do not commute. Correct must perform them in exactly the
				// reverse order, or the bytes end up in the wrong slots.
				data [1] = data [0];
				data [0] = var2;

				// Slot 2 & 1 \m/
				byte var3 = data [2];
				data [2] = data [1];
				data [1] = var3;

				// Slot 3

				byte var4 = (byte)((data [3] >> 4) & byte.MaxValue);
				// A rotation by 4 swaps the two nibbles, so the same code undoes it. For example
				// 0xA5 becomes 0x5A.
				data [3] = (byte)((data [3] << 4) & byte.MaxValue);
				data [3] = (byte)((data [3] | var4) & byte.MaxValue);

				// Inverse bits 1
				data [1] = (byte)(data [1] ^ 95);

				// Slot 3 & 0 8-)
				byte var5 = data [3];
				data [3] = data [0];
				data [0] = var5;

				// Slot 1
				byte var6 = (byte)((data [1] >> 3) & byte.MaxValue);
				// A left rotation by 5. Correct pairs it with a left rotation by 3, since 5 + 3 =
				// 8.
				data [1] = (byte)((data [1] << 5) & byte.MaxValue);
				data [1] = (byte)((data [1] | var6) & byte.MaxValue);

				// Bit 3 & 2 (reversed)
				byte var7 = (byte)((data [2] >> 1) & 1);
				byte var8 = (byte)((data [2] >> 2) & 1);

				// The compound |= and &= convert the int result back to byte. The unchecked cast
				// is needed because ~(1 << 2) is a negative int constant, and converting a
				// negative constant to byte without it fails to compile.
				if (var7 > 0)
					data [2] |= 1 << 2;
				else
					data [2] &= unchecked((byte)~(1 << 2));

				// Swapping two bits is its own inverse, so Correct repeats this block unchanged.
				if (var8 > 0)
					data [2] |= 1 << 1;
				else
					data [2] &= unchecked((byte)~(1 << 1));

				// Slot 3 & 1
				byte var9 = data [1];
				data [1] = data [3];
				data [3] = var9;
			} else if (length < 16) { // 8 - 15
				// A left rotation by 2 on data[2]. The step at the end of this branch rotates the
				// same byte again, so Correct must undo both rotations, the later one first.
				byte var0 = (byte)((data [2] >> 6) & byte.MaxValue);
				data [2] = (byte)((data [2] << 2) & byte.MaxValue);
				data [2] = (byte)((data [2] | var0) & byte.MaxValue);

				// Bit 7 & 5 (reversed)
				byte var1 = (byte)((data [7] >> 7) & 1);
				byte var2 = (byte)((data [7] >> 5) & 1);

				// Exchanges bits 7 and 5 of data[7]. Bits that are equal stay as they are.
				if (var1 > 0)
					data[7] |= 1 << 5;
				else
					data[7] &= unchecked((byte)~(1 << 5));

				if(var2 > 0)
					data[7] |= 1 << 7;
				else
					data[7] &= unchecked((byte)~(1 << 7));

				byte var3 = (byte)((data [4] >> 6) & byte.MaxValue);
				data [4] = (byte)((data [4] << 2) & byte.MaxValue);
				data [4] = (byte)((data [4] | var3) & byte.MaxValue);

				byte var4 = (byte)((data [5] >> 7) & byte.MaxValue);
				data [5] = (byte)((data [5] << 1) & byte.MaxValue);
				data [5] = (byte)((data [5] | var4) & byte.MaxValue);

				byte var5 = (byte)((data [6] >> 4) & byte.MaxValue);
				data [6] = (byte)((data [6] << 4) & byte.MaxValue);
				data [6] = (byte)((data [6] | var5) & byte.MaxValue);

				// Slot 3
				byte var6 = (byte)((data [2] >> 5) & byte.MaxValue);
				data [2] = (byte)((data [2] << 3) & byte.MaxValue);
				data [2] = (byte)((data [2] | var6) & byte.MaxValue);
			} else if (length < 32) { // 16 - 31
				byte var0 = (byte)((data [11] >> 3) & 1);
				byte var1 = (byte)((data [11] >> 2) & 1);

				if (var0 > 0)
					data [11] |= 1 << 2;
				else
					data [11] &= unchecked((byte)~(1 << 2));

				if (var1 > 0)
					data [11] |= 1 << 3;
				else
					data [11] &= unchecked((byte)~(1 << 3));

				data [3] = (byte)(data [3] ^ 22);

				// Slot 14
				byte var2 = (byte)((data [14] >> 7) & byte.MaxValue);
				data [14] = (byte)((data [14] << 1) & byte.MaxValue);
				data [14] = (byte)((data [14] | var2) & byte.MaxValue);

				byte var3 = (byte)((data [5] >> 6) & byte.MaxValue);
				data [5] = (byte)((data [5] << 2) & byte.MaxValue);
				data [5] = (byte)((data [5] | var3) & byte.MaxValue);
			} else { // 32 >
				// 5+1 and 0+1 evaluate to 6 and 1, so this block swaps bits 6 and 1 of data[28].
				byte var0 = (byte)((data [28] >> 5+1) & 1);
				byte var1 = (byte)((data [28] >> 0+1) & 1);

				if (var0 > 0)
					data [28] |= 1 << 0+1;
				else
					data [28] &= unchecked((byte)~(1 << 0+1));

				if (var1 > 0)
					data [28] |= 1 << 5+1;
				else
					data [28] &= unchecked((byte)~(1 << 5+1));

				// A right rotation by 2, which Correct undoes with a left rotation by 2.
				byte var2 = (byte)((data [17] >> 2) & byte.MaxValue);
				data [17] = (byte)((data [17] << 6) & byte.MaxValue);
				data [17] = (byte)((data [17] | var2) & byte.MaxValue);

				byte var3 = (byte)((data [27] >> 1) & byte.MaxValue);
				data [27] = (byte)((data [27] << 7) & byte.MaxValue);
				data [27] = (byte)((data [27] | var3) & byte.MaxValue);

				// Inverse byte 25 bits
				data [25] = (byte)(data [25] ^ 207);

				// Slot 32 & 17
				byte var4 = data [31];
				data [31] = data [16];
				data [16] = var4;
			}
		}

		/// <summary>
		/// Restores bytes scrambled by Twist with the same length. Each band runs Twist's steps
		/// inverted, in reverse order.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			if (length < 4)
				return;

			if (length < 8) { // 4 - 7
				// Slot 3 & 1
				Byte var1 = data [1];
				data [1] = data [3];
				data [3] = var1;

				// Bit 3 & 2 (reversed)
				byte var2 = (byte) ((data [2] >> 1) & 1);
				byte var3 = (byte) ((data [2] >> 2) & 1);

				if (var2 > 0)
					data [2] |= 1 << 2;
				else
					data [2] &= unchecked((byte)~(1 << 2));

				if (var3 > 0)
					data [2] |= 1 << 1;
				else
					data [2] &= unchecked((byte)~(1 << 1));

				// Slot 1
				byte var4 = (byte) ((data [1] >> 5) & byte.MaxValue);
				data [1] = (byte) ((data [1] << 3) & byte.MaxValue);
				data [1] = (byte)((data [1] | var4) & byte.MaxValue);

				// Slot 3 & 0
				byte var5 = data [3];
				data [3] = data [0];
				data [0] = var5;

				// Inverse bits 1
				data[1] = (byte)(data[1] ^ 95);

				// Slot 3
				byte var6 = (byte) ((data [3] >> 4) & byte.MaxValue);
				data [3] = (byte) ((data [3] << 4) & byte.MaxValue);
				data [3] = (byte)((data [3] | var6) & byte.MaxValue);

				// Slot 1 & 2 (reversed)
				byte var7 = data [2];
				data [2] = data [1];
				data [1] = var7;

				// Slot 1 & 0 :D
				byte var8 = data [1];
				data [1] = data [0];
				data [0] = var8;

				// Slot 0 & 3 :)	
				byte var9 = data [0];
				data [0] = data [3];
				data [3] = var9;

				// Slot 2
				byte var10 = (byte) ((data [2] >> 6) & byte.MaxValue);
				// Undoes the first Twist step, the right rotation by 2 on data[2]. It has to run
				// last.
				data [2] = (byte) ((data [2] << 2) & byte.MaxValue);
				data [2] = (byte)((data [2] | var10) & byte.MaxValue);
			} else if (length < 16) { // 8 - 15
				// Slot 3
				byte var0 = (byte)((data [2] >> 3) & byte.MaxValue);
				data [2] = (byte)((data [2] << 5) & byte.MaxValue);
				data [2] = (byte)((data [2] | var0) & byte.MaxValue);

				byte var1 = (byte)((data [6] >> 4) & byte.MaxValue);
				data [6] = (byte)((data [6] << 4) & byte.MaxValue);
				data [6] = (byte)((data [6] | var1) & byte.MaxValue);

				byte var2 = (byte)((data [5] >> 1) & byte.MaxValue);
				data [5] = (byte)((data [5] << 7) & byte.MaxValue);
				data [5] = (byte)((data [5] | var2) & byte.MaxValue);

				byte var3 = (byte)((data [4] >> 2) & byte.MaxValue);
				data [4] = (byte)((data [4] << 6) & byte.MaxValue);
				data [4] = (byte)((data [4] | var3) & byte.MaxValue);

				// Bit 7 & 5 (reversed)
				byte var4 = (byte)((data [7] >> 7) & 1);
				byte var5 = (byte)((data [7] >> 5) & 1);

				if (var4 > 0)
					data [7] |= 1 << 5;
				else
					data [7] &= unchecked((byte)~(1 << 5));

				if (var5 > 0)
					data [7] |= 1 << 7;
				else
					data [7] &= unchecked((byte)~(1 << 7));

				byte var6 = (byte)((data [2] >> 2) & byte.MaxValue);
				data [2] = (byte)((data [2] << 6) & byte.MaxValue);
				data [2] = (byte)((data [2] | var6) & byte.MaxValue);
			} else if (length < 32) { // 16 - 31
				// Each rotation pair adds up to 8: data[5] was rotated left by 2, so it is rotated
				// left by 6 here, and data[14] was rotated left by 1, so it is rotated left by 7.
				byte var0 = (byte)((data [5] >> 2) & byte.MaxValue);
				data [5] = (byte)((data [5] << 6) & byte.MaxValue);
				data [5] = (byte)((data [5] | var0) & byte.MaxValue);

				// Slot 14
				byte var1 = (byte)((data [14] >> 1) & byte.MaxValue);
				data [14] = (byte)((data [14] << 7) & byte.MaxValue);
				data [14] = (byte)((data [14] | var1) & byte.MaxValue);

				data [3] = (byte)(data [3] ^ 22);

				byte var2 = (byte)((data [11] >> 3) & 1);
				byte var3 = (byte)((data [11] >> 2) & 1);

				if (var2 > 0)
					data [11] |= 1 << 2;
				else
					data [11] &= unchecked((byte)~(1 << 2));

				if (var3 > 0)
					data [11] |= 1 << 3;
				else
					data [11] &= unchecked((byte)~(1 << 3));
			} else { // 32 >
				// Slot 32 & 17
				byte var0 = data [31];
				data [31] = data [16];
				data [16] = var0;

				// Inverse byte 25 bits
				data [25] = (byte)(data [25] ^ 207);

				byte var1 = (byte)((data [27] >> 7) & byte.MaxValue);
				data [27] = (byte)((data [27] << 1) & byte.MaxValue);
				data [27] = (byte)((data [27] | var1) & byte.MaxValue);

				byte var2 = (byte)((data [17] >> 6) & byte.MaxValue);
				data [17] = (byte)((data [17] << 2) & byte.MaxValue);
				data [17] = (byte)((data [17] | var2) & byte.MaxValue);

				byte var3 = (byte)((data [28] >> 5+1) & 1);
				// 29-1 is index 28, the same byte as the line above.
				byte var4 = (byte)((data [29-1] >> 0+1) & 1);

				if (var3 > 0)
					data [28] |= 1 << 0+1;
				else
					data [28] &= unchecked((byte)~(1 << 0+1));

				if (var4 > 0)
					data [28] |= 1 << 5+1;
				else
					data [28] &= unchecked((byte)~(1 << 5+1));
			}
		}
	}
}
