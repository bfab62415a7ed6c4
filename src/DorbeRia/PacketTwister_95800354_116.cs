using System;

namespace DorbeRia
{

	/// <summary>
	/// The same Twist/Correct contract as above, with different steps per length band.
	/// </summary>
	public class PacketTwister_95800354_116 : PacketTwister
	{

		public PacketTwister_95800354_116()
		{
		}

		public override void Twist(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			if (length < 4)
				return;

			length = Math.Min (data.Length, length);
			if (length < 8) { // 4 - 7
				// Slot 2
				byte var0 = (byte)((data [1] >> 6) & byte.MaxValue);
				// A left rotation by 2, done before the swaps move data[1] into slot 3. Correct
				// therefore swaps back first and rotates data[1] last.
				data [1] = (byte)((data [1] << 2) & byte.MaxValue);
				data [1] = (byte)((data [1] | var0) & byte.MaxValue);

				// Slot 3 & 1
				byte var1 = data [1];
				data [1] = data [3];
				data [3] = var1;

				// Slot 2 & 0
				byte var2 = data [0];
				data [0] = data [2];
				data [2] = var2;

				// This rotates the byte that the previous swap just placed in slot 0, so in
				// Correct its undo must come before that swap.
				byte var3 = (byte)((data [0] >> 6) & byte.MaxValue);
				data [0] = (byte)((data [0] << 2) & byte.MaxValue);
				data [0] = (byte)((data [0] | var3) & byte.MaxValue);

				byte var4 = (byte)((data [2] >> 1) & 1);
				byte var5 = (byte)((data [2] >> 4) & 1);

				if (var4 > 0)
					data [2] |= 1 << 4;
				else
					data [2] &= unchecked((byte)~(1 << 4));

				if (var5 > 0)
					data [2] |= 1 << 1;
				else
					data [2] &= unchecked((byte)~(1 << 1));
			} else if (length < 16) { // 8 - 15
				// The two XORs on data[5] combine to a single XOR with 206 (114 ^ 188). Their
				// order does not matter, because XOR commutes and data[6] is the only byte touched
				// between them.
				data [5] = (byte)(data [5] ^ 114);

				byte var0 = (byte)((data [6] >> 6) & byte.MaxValue);
				data [6] = (byte)((data [6] << 2) & byte.MaxValue);
				data [6] = (byte)((data [6] | var0) & byte.MaxValue);

				data [5] = (byte)(data [5] ^ 188);

				data [0] = (byte)(data [0] ^ 213);

				// These three swaps together rotate the values of slots 6, 3, 4 and 1. Reversing
				// their order in Correct is what puts each byte back in its own slot.
				byte var1 = data [6];
				data [6] = data [3];
				data [3] = var1;

				// Slot 3 & 4
				byte var2 = data [3];
				data [3] = data [4];
				data [4] = var2;

				// Slot 4 & 1
				byte var3 = data [4];
				data [4] = data [1];
				data [1] = var3;

				// This XOR hits the value that now sits in slot 6, so Correct must apply it before
				// undoing the swaps.
				data [6] = (byte)(data [6] ^ 235);
			} else if (length < 32) { // 16 - 31
				// The XOR on data[0] happens before the data[0]/data[13] swap, so Correct undoes
				// the swap first and the XOR last.
				data [0] = (byte)(data [0] ^ 114);

				// Slot 2
				byte var0 = (byte)((data [1] >> 3) & byte.MaxValue);
				data [1] = (byte)((data [1] << 5) & byte.MaxValue);
				data [1] = (byte)((data [1] | var0) & byte.MaxValue);

				data [12] = (byte)(data [12] ^ 129);

				// Swap bits index 1 with 4
				byte var1 = (byte)((data [9] >> 4) & 1);
				byte var2 = (byte)((data [9] >> 1) & 1);

				if (var1 > 0)
					data [9] |= 1 << 1;
				else
					data [9] &= unchecked((byte)~(1 << 1));

				if (var2 > 0)
					data [9] |= 1 << 4;
				else
					data [9] &= unchecked((byte)~(1 << 4));

				// Swap bits index 1 with 4
				byte var3 = (byte)((data [6] >> 4) & 1);
				byte var4 = (byte)((data [6] >> 1) & 1);

				if (var3 > 0)
					data [6] |= 1 << 1;
				else
					data [6] &= unchecked((byte)~(1 << 1));

				if (var4 > 0)
					data [6] |= 1 << 4;
				else
					data [6] &= unchecked((byte)~(1 << 4));

				// Slot 13
				byte var5 = (byte)((data [13] >> 6) & byte.MaxValue);
				data [13] = (byte)((data [13] << 2) & byte.MaxValue);
				data [13] = (byte)((data [13] | var5) & byte.MaxValue);

				// Swap bits index 4 with 6
				byte var6 = (byte)((data [4] >> 4) & 1);
				byte var7 = (byte)((data [4] >> 6) & 1);

				if (var6 > 0)
					data [4] |= 1 << 6;
				else
					data [4] &= unchecked((byte)~(1 << 6));

				if (var7 > 0)
					data [4] |= 1 << 4;
				else
					data [4] &= unchecked((byte)~(1 << 4));


				byte var8 = (byte)((data [8] >> 5) & 1);
				byte var9 = (byte)((data [8] >> 1) & 1);

				if (var8 > 0)
					data [8] |= 1 << 1;
				else
					data [8] &= unchecked((byte)~(1 << 1));

				if (var9 > 0)
					data [8] |= 1 << 5;
				else
					data [8] &= unchecked((byte)~(1 << 5));

				// Slot 13 & 0
				byte var10 = data [0];
				data [0] = data [13];
				data [13] = var10;

				data [10] = (byte)(data [10] ^ 159);
			} else { // 32 >
				// Two bit exchanges on data[8] use disjoint pairs (1/5 and 7/6), so they do not
				// affect each other. Correct still keeps the reverse order.
				byte var0 = (byte)((data [8] >> 1) & 1);
				byte var1 = (byte)((data [8] >> 5) & 1);

				if (var0 > 0)
					data [8] |= 1 << 5;
				else
					data [8] &= unchecked((byte)~(1 << 5));

				if (var1 > 0)
					data [8] |= 1 << 1;
				else
					data [8] &= unchecked((byte)~(1 << 1));

				// A left rotation by 3, which Correct undoes with a left rotation by 5.
				byte var2 = (byte)((data [25] >> 5) & byte.MaxValue);
				data [25] = (byte)((data [25] << 3) & byte.MaxValue);
				data [25] = (byte)((data [25] | var2) & byte.MaxValue);

				byte var3 = (byte)((data [8] >> 7) & 1);
				byte var4 = (byte)((data [8] >> 6) & 1);

				if (var3 > 0)
					data [8] |= 1 << 6;
				else
					data [8] &= unchecked((byte)~(1 << 6));

				if (var4 > 0)
					data [8] |= 1 << 7;
				else
					data [8] &= unchecked((byte)~(1 << 7));

				byte var7 = (byte)((data [18] >> 2) & byte.MaxValue);
				data [18] = (byte)((data [18] << 6) & byte.MaxValue);
				data [18] = (byte)((data [18] | var7) & byte.MaxValue);

				// Slot 14 & 17
				byte var8 = data [14];
				data [14] = data [17];
				data [17] = var8;

				// Swap bits index 1 with 2
				byte var9 = (byte)((data [20] >> 2) & 1);
				byte var10 = (byte)((data [20] >> 1) & 1);

				if (var9 > 0)
					data [20] |= 1 << 1;
				else
					data [20] &= unchecked((byte)~(1 << 1));

				if (var10 > 0)
					data [20] |= 1 << 2;
				else
					data [20] &= unchecked((byte)~(1 << 2));

				// data[3] and data[28] use the same constant, and each XOR is its own inverse.
				data [3] = (byte)(data [3] ^ 254);

				byte var11 = (byte)((data [4] >> 5) & byte.MaxValue);
				data [4] = (byte)((data [4] << 3) & byte.MaxValue);
				data [4] = (byte)((data [4] | var11) & byte.MaxValue);

				byte var12 = (byte)((data [0] >> 4) & byte.MaxValue);
				data [0] = (byte)((data [0] << 4) & byte.MaxValue);
				data [0] = (byte)((data [0] | var12) & byte.MaxValue);

				data [28] = (byte)(data [28] ^ 254);

				// A left rotation by 7, equivalent to a right rotation by 1. Correct undoes it
				// with a left rotation by 1.
				byte var13 = (byte)((data [15] >> 1) & byte.MaxValue);
				data [15] = (byte)((data [15] << 7) & byte.MaxValue);
				data [15] = (byte)((data [15] | var13) & byte.MaxValue);

				// Swap bits index 2 with 3
				byte var14 = (byte)((data [1] >> 1) & 1);
				byte var15 = (byte)((data [1] >> 2) & 1);

				if (var14 > 0)
					data [1] |= 1 << 2;
				else
					data [1] &= unchecked((byte)~(1 << 2));

				if (var15 > 0)
					data [1] |= 1 << 1;
				else
					data [1] &= unchecked((byte)~(1 << 1));
			}
		}

		/// <summary>
		/// Applies Twist's inverse steps in reverse order for the band selected by length.
		/// </summary>
		public override void Correct(byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			if (length < 4)
				return;

			if (length < 8) { // 4 - 7
				// The bit swap is its own inverse, so it repeats the last Twist step as written.
				byte var0 = (byte)((data [2] >> 1) & 1);
				byte var1 = (byte)((data [2] >> 4) & 1);

				if (var0 > 0)
					data [2] |= 1 << 4;
				else
					data [2] &= unchecked((byte)~(1 << 4));

				if (var1 > 0)
					data [2] |= 1 << 1;
				else
					data [2] &= unchecked((byte)~(1 << 1));

				// Slot 0
				byte var2 = (byte)((data [0] >> 2) & byte.MaxValue);
				data [0] = (byte)((data [0] << 6) & byte.MaxValue);
				data [0] = (byte)((data [0] | var2) & byte.MaxValue);

				// Slot 2 & 0
				byte var3 = data [0];
				data [0] = data [2];
				data [2] = var3;

				// Slot 3 & 1
				byte var4 = data [1];
				data [1] = data [3];
				data [3] = var4;

				// Slot 2
				byte var5 = (byte)((data [1] >> 2) & byte.MaxValue);
				data [1] = (byte)((data [1] << 6) & byte.MaxValue);
				data [1] = (byte)((data [1] | var5) & byte.MaxValue);
			} else if (length < 16) { // 8 - 15
				data [6] = (byte)(data [6] ^ 235);

				// Slot 4 & 1
				byte var0 = data [4];
				data [4] = data [1];
				data [1] = var0;

				// Slot 3 & 4
				byte var1 = data [3];
				data [3] = data [4];
				data [4] = var1;

				byte var2 = data [6];
				data [6] = data [3];
				data [3] = var2;

				data [0] = (byte)(data [0] ^ 213);

				data [5] = (byte)(data [5] ^ 188);

				// A left rotation by 6 undoes Twist's left rotation by 2 on data[6]. It must run
				// after the swaps are undone, so that the byte is back in slot 6 first.
				byte var3 = (byte)((data [6] >> 2) & byte.MaxValue);
				data [6] = (byte)((data [6] << 6) & byte.MaxValue);
				data [6] = (byte)((data [6] | var3) & byte.MaxValue);

				data [5] = (byte)(data [5] ^ 114);
			} else if (length < 32) { // 16 - 31
				data [10] = (byte)(data [10] ^ 159);

				// Slot 13 & 0
				byte var0 = data [0];
				data [0] = data [13];
				data [13] = var0;

				byte var1 = (byte)((data [8] >> 5) & 1);
				byte var2 = (byte)((data [8] >> 1) & 1);

				if (var1 > 0)
					data [8] |= 1 << 1;
				else
					data [8] &= unchecked((byte)~(1 << 1));

				if (var2 > 0)
					data [8] |= 1 << 5;
				else
					data [8] &= unchecked((byte)~(1 << 5));

				// Swap bits index 4 with 6
				byte var3 = (byte)((data [4] >> 4) & 1);
				byte var4 = (byte)((data [4] >> 6) & 1);

				if (var3 > 0)
					data [4] |= 1 << 6;
				else
					data [4] &= unchecked((byte)~(1 << 6));

				if (var4 > 0)
					data [4] |= 1 << 4;
				else
					data [4] &= unchecked((byte)~(1 << 4));

				// Slot 13
				byte var5 = (byte)((data [13] >> 2) & byte.MaxValue);
				data [13] = (byte)((data [13] << 6) & byte.MaxValue);
				data [13] = (byte)((data [13] | var5) & byte.MaxValue);

				// Swap bits index 1 with 4
				byte var6 = (byte)((data [6] >> 4) & 1);
				byte var7 = (byte)((data [6] >> 1) & 1);

				if (var6 > 0)
					data [6] |= 1 << 1;
				else
					data [6] &= unchecked((byte)~(1 << 1));

				if (var7 > 0)
					data [6] |= 1 << 4;
				else
					data [6] &= unchecked((byte)~(1 << 4));

				// Swap bits index 1 with 4
				byte var8 = (byte)((data [9] >> 4) & 1);
				byte var9 = (byte)((data [9] >> 1) & 1);

				if (var8 > 0)
					data [9] |= 1 << 1;
				else
					data [9] &= unchecked((byte)~(1 << 1));

				if (var9 > 0)
					data [9] |= 1 << 4;
				else
					data [9] &= unchecked((byte)~(1 << 4));

				data [12] = (byte)(data [12] ^ 129);

				// Slot 2
				byte var10 = (byte)((data [1] >> 5) & byte.MaxValue);
				data [1] = (byte)((data [1] << 3) & byte.MaxValue);
				data [1] = (byte)((data [1] | var10) & byte.MaxValue);

				data [0] = (byte)(data [0] ^ 114);
			} else { // 32 >
				// Swap bits index 2 with 3
				byte var0 = (byte)((data [1] >> 1) & 1);
				byte var1 = (byte)((data [1] >> 2) & 1);

				if (var0 > 0)
					data [1] |= 1 << 2;
				else
					data [1] &= unchecked((byte)~(1 << 2));

				if (var1 > 0)
					data [1] |= 1 << 1;
				else
					data [1] &= unchecked((byte)~(1 << 1));

				// A left rotation by 1 undoes Twist's left rotation by 7 on data[15].
				byte var2 = (byte)((data [15] >> 7) & byte.MaxValue);
				data [15] = (byte)((data [15] << 1) & byte.MaxValue);
				data [15] = (byte)((data [15] | var2) & byte.MaxValue);

				data [28] = (byte)(data [28] ^ 254);

				byte var3 = (byte)((data [0] >> 4) & byte.MaxValue);
				data [0] = (byte)((data [0] << 4) & byte.MaxValue);
				data [0] = (byte)((data [0] | var3) & byte.MaxValue);

				byte var4 = (byte)((data [4] >> 3) & byte.MaxValue);
				data [4] = (byte)((data [4] << 5) & byte.MaxValue);
				data [4] = (byte)((data [4] | var4) & byte.MaxValue);

				data [3] = (byte)(data [3] ^ 254);

				// Swap bits index 1 with 2
				byte var5 = (byte)((data [20] >> 2) & 1);
				byte var6 = (byte)((data [20] >> 1) & 1);

				if (var5 > 0)
					data [20] |= 1 << 1;
				else
					data [20] &= unchecked((byte)~(1 << 1));

				if (var6 > 0)
					data [20] |= 1 << 2;
				else
					data [20] &= unchecked((byte)~(1 << 2));

				// Slot 14 & 17
				byte var7 = data [14];
				data [14] = data [17];
				data [17] = var7;

				byte var8 = (byte)((data [18] >> 6) & byte.MaxValue);
				data [18] = (byte)((data [18] << 2) & byte.MaxValue);
				data [18] = (byte)((data [18] | var8) & byte.MaxValue);

				byte var9 = (byte)((data [8] >> 7) & 1);
				byte var10 = (byte)((data [8] >> 6) & 1);

				if (var9 > 0)
					data [8] |= 1 << 6;
				else
					data [8] &= unchecked((byte)~(1 << 6));

				if (var10 > 0)
					data [8] |= 1 << 7;
				else
					data [8] &= unchecked((byte)~(1 << 7));

				byte var11 = (byte)((data [25] >> 3) & byte.MaxValue);
				data [25] = (byte)((data [25] << 5) & byte.MaxValue);
				data [25] = (byte)((data [25] | var11) & byte.MaxValue);

				byte var12 = (byte)((data [8] >> 1) & 1);
				byte var13 = (byte)((data [8] >> 5) & 1);

				if (var12 > 0)
					data [8] |= 1 << 5;
				else
					data [8] &= unchecked((byte)~(1 << 5));

				if (var13 > 0)
					data [8] |= 1 << 1;
				else
					data [8] &= unchecked((byte)~(1 << 1));
			}
		}
	}
}
