using System;
using System.Linq;

namespace DorbeRia
{
    public class PacketTwister_95800354_041:PacketTwister
    {
		public PacketTwister_95800354_041()
        {
        }

		public override void Twist (byte[] data, int length)
		{
			length = Math.Min (data.Length, length);

			if (length < 4) {
				return;
			}

			length = Math.Min (data.Length, length);
			if (length < 8) {
				byte tmp_1 = data [0];
				data [0] = data [2];
				data [2] = tmp_1;
				byte tmp8 = (byte)((data [0]>>7) & 1);
				byte tmp9 = (byte)((data [0]>>5) & 1);
				if (tmp8 > 0) {
					data [0] |= 32;
				} else {
					data [0] &= unchecked((byte)(uint)-33);
				}
				if (tmp9 > 0) {
					data [0] |= 128;
				} else {
					data [0] &= unchecked((byte)(uint)-129);
				}

				byte tmp10 = (byte)((data [3]>>4) & 1);
				byte tmp11 = (byte)((data [3]>>4) & 1);
				if (tmp10 > 0) {
					data [3] |= 16;
				} else {
					data [3] &= unchecked((byte)(uint)-17);
				}
				if (tmp11 > 0) {
					data [3] |= 16;
				} else {
					data [3] &= unchecked((byte)(uint)-17);
				}
				int tmp12 = (data [0] >> 2) & 0xFF; data [0] = (byte)((data [0] << 6) & 0xFF); data [0] = (byte)((data [0] | tmp12) & 0xFF);
				return;
			}

			if (length < 16) {
				byte tmp13 = (byte)((data[2]>>3) & 1);
				byte tmp14 = (byte)((data[2]>>6) & 1);
				if (tmp13 > 0) {
					data [2] |= 64;
				} else {
					data [2] &= unchecked((byte)(uint)-65);
				}
				if (tmp14 > 0) {
					data [2] |= 8;
				} else {
					data [2] &= unchecked((byte)(uint)-9);
				}
				byte tmp15 = (byte)((data[6]>>6) & 1);
				byte tmp18 = (byte)((data[6]>>1) & 1);
				if (tmp15 > 0) {
					data [6] |= 2;
				} else {
					data [6] &= unchecked((byte)(uint)-3);
				}
				if (tmp18 > 0) {
					data [6] |= 64;
				} else {
					data [6] &= unchecked((byte)(uint)-65);
				}
				byte tmp19 = data [4];
				data [4] = data [2];
				data [2] = tmp19;
				int tmp20 = (data [4] >> 6) & 0xFF; data [4] = (byte)((data [4] << 2) & 0xFF); data [4] = (byte)((data [4] | tmp20) & 0xFF);
				byte tmp22 = data [1];
				data [1] = data [3];
				data [3] = tmp22;
				byte tmp23 = (byte)((data[3]>>3) & 1);
				byte tmp24 = (byte)((data[3]>>5) & 1);
				if (tmp23 > 0) {
					data [3] |= 32;
				} else {
					data [3] &= unchecked((byte)(uint)-33);
				}
				if (tmp24 > 0) {
					data [3] |= 8;
				} else {
					data [3] &= unchecked((byte)(uint)-9);
				}
				return;
			}

			if (length < 32) {
				int tmp25 = (data [6] >> 2) & 0xFF; data [6] = (byte)((data [6] << 6) & 0xFF); data [6] = (byte)((data [6] | tmp25) & 0xFF);
				byte tmp26 = (byte)((data[5]>>7) & 1);
				byte tmp27 = (byte)((data[5]>>4) & 1);
				if (tmp26 > 0) {
					data [5] |= 16;
				} else {
					data [5] &= unchecked((byte)(uint)-17);
				}
				if (tmp27 > 0) {
					data [5] |= 128;
				} else {
					data [5] &= unchecked((byte)(uint)-129);
				}
				byte tmp28 = data [12];
				data [12] = data [5];
				data [5] = tmp28;
				byte tmp29 = (byte)((data[10]>>5) & 1);
				byte tmp32 = (byte)((data[10]>>2) & 1);
				if (tmp29 > 0) {
					data [10] |= 4;
				} else {
					data [10] &= unchecked((byte)(uint)-5);
				}
				if (tmp32 > 0) {
					data [10] |= 32;
				} else {
					data [10] &= unchecked((byte)(uint)-33);
				}
				byte tmp33 = data [2];
				data [2] = data [12];
				data [12] = tmp33;
				byte tmp34 = data [0];
				data [0] = data [14];
				data [14] = tmp34;
				data [13] ^= 125;
				return;
			}
				
			data [18] ^= 186;
			int tmp35 = (data [25] >> 6) & 0xFF; data [25] = (byte)((data [25] << 2) & 0xFF); data [25] = (byte)((data [25] | tmp35) & 0xFF);
			byte tmp37 = data [14];
			data [14] = data [13];
			data [13] = tmp37;
			byte tmp38 = data [10];
			data [10] = data [16];
			data [16] = tmp38;
			byte tmp39 = (byte)((data[13]>>2) & 1);
			byte tmp40 = (byte)((data[13]>>3) & 1);
			if (tmp39 > 0) {
				data [13] |= 8;
			} else {
				data [13] &= unchecked((byte)(uint)-9);
			}
			if (tmp40 > 0) {
				data [13] |= 4;
			} else {
				data [13] &= unchecked((byte)(uint)-5);
			}
			byte tmp41 = (byte)((data[3]>>3) & 1);
			byte tmp46 = (byte)((data[3]>>6) & 1);
			if (tmp41 > 0) {
				data [3] |= 64;
			} else {
				data [3] &= unchecked((byte)(uint)-65);
			}
			if (tmp46 > 0) {
				data [3] |= 8;
			} else {
				data [3] &= unchecked((byte)(uint)-9);
			}
			int tmp47 = (data [26] >> 7) & 0xFF; data [26] = (byte)((data [26] << 1) & 0xFF); data [26] = (byte)((data [26] | tmp47) & 0xFF);
			data [23] ^= 183;
			data [22] ^= 213;
			data [10] ^= 153;
			byte tmp50 = data [14];
			data [14] = data [8];
			data [8] = tmp50;
		}

		public override void Correct (byte[] data, int length)
		{
			length = Math.Min (data.Length, length);
			if (length < 4) {
				return;
			}

			if (length < 8) {
				int tmp_51 = (data [0] >> 6) & 0xFF; data [0] = (byte)((data [0] << 2) & 0xFF); data [0] = (byte)((data [0] | tmp_51) & 0xFF);
				byte tmp52 = (byte)((data[3]>>4)&1);
				byte tmp53 = (byte)((data[3]>>4)&1);
				if (tmp52 > 0) {
					data [3] |= 16;
				} else {
					data [3] &= unchecked((byte)(uint)-17);
				}
				if (tmp53 > 0) {
					data [3] |= 16;
				} else {
					data [3] &= unchecked((byte)(uint)-17);
				}
				byte tmp54 = (byte)((data[0]>>7)&1);
				byte tmp55 = (byte)((data[0]>>5)&1);
				if (tmp54 > 0) {
					data [0] |= 32;
				} else {
					data [0] &= unchecked((byte)(uint)-33);
				}
				if (tmp55 > 0) {
					data [0] |= 128;
				} else {
					data [0] &= unchecked((byte)(uint)-129);
				}
				byte tmp56 = data [0];
				data [0] = data [2];
				data [2] = tmp56;
				return;
			}

			if (length < 16) {
				byte tmp57 = (byte)((data[3]>>3)&1);
				byte tmp58 = (byte)((data[3]>>5)&1);
				if (tmp57 > 0) {
					data [3] |= 32;
				} else {
					data [3] &= unchecked((byte)(uint)-33);
				}
				if (tmp58 > 0) {
					data [3] |= 8;
				} else {
					data [3] &= unchecked((byte)(uint)-9);
				}
				byte tmp59 = data [1];
				data [1] = data [3];
				data [3] = tmp59;
				int tmp60 = (data [4] >> 2) & 0xFF; data [4] = (byte)((data [4] << 6) & 0xFF); data [4] = (byte)((data [4] | tmp60) & 0xFF);
				byte tmp61 = data [4];
				data [4] = data [2];
				data [2] = tmp61;
				byte tmp62 = (byte)((data[6]>>6)&1);
				byte tmp63 = (byte)((data[6]>>1)&1);
				if (tmp62 > 0) {
					data [6] |= 2;
				} else {
					data [6] &= unchecked((byte)(uint)-3);
				}
				if (tmp63 > 0) {
					data [6] |= 64;
				} else {
					data [6] &= unchecked((byte)(uint)-65);
				}
				byte tmp64 = (byte)((data[2]>>3)&1);
				byte tmp65 = (byte)((data[2]>>6)&1);
				if (tmp64 > 0) {
					data [2] |= 64;
				} else {
					data [2] &= unchecked((byte)(uint)-65);
				}
				if (tmp65 > 0) {
					data [2] |= 8;
				} else {
					data [2] &= unchecked((byte)(uint)-9);
				}
				return;
			}

			if (length < 32) {
				data [13] ^= 125;
				byte tmp66 = data [0];
				data [0] = data [14];
				data [14] = tmp66;
				byte tmp67 = data [2];
				data [2] = data [12];
				data [12] = tmp67;
				byte tmp68 = (byte)((data[10]>>5)&1);
				byte tmp69 = (byte)((data[10]>>2)&1);
				if (tmp68 > 0) {
					data [10] |= 4;
				} else {
					data [10] &= unchecked((byte)(uint)-5);
				}
				if (tmp69 > 0) {
					data [10] |= 32;
				} else {
					data [10] &= unchecked((byte)(uint)-33);
				}
				byte tmp70 = data [12];
				data [12] = data [5];
				data [5] = tmp70;
				byte tmp71 = (byte)((data[5]>>7)&1);
				byte tmp72 = (byte)((data[5]>>4)&1);
				if (tmp71 > 0) {
					data [5] |= 16;
				} else {
					data [5] &= unchecked((byte)(uint)-17);
				}
				if (tmp72 > 0) {
					data [5] |= 128;
				} else {
					data [5] &= unchecked((byte)(uint)-129);
				}
				int tmp73 = (data [6] >> 6) & 0xFF; data [6] = (byte)((data [6] << 2) & 0xFF); data [6] = (byte)((data [6] | tmp73) & 0xFF);
				return;
			}

			byte tmp77 = data [14];
			data [14] = data [8];
			data [8] = tmp77;
			data [10] ^= 153;
			data [22] ^= 213;
			data [23] ^= 183;
			int tmp78 = (data [26] >> 1) & 0xFF; data [26] = (byte)((data [26] << 7) & 0xFF); data [26] = (byte)((data [26] | tmp78) & 0xFF);
			byte tmp79 = (byte)((data[3]>>3)&1);
			byte tmp80 = (byte)((data[3]>>6)&1);
			if (tmp79 > 0) {
				data [3] |= 64;
			} else {
				data [3] &= unchecked((byte)(uint)-65);
			}
			if (tmp80 > 0) {
				data [3] |= 8;
			} else {
				data [3] &= unchecked((byte)(uint)-9);
			}
			byte tmp81 = (byte)((data[13]>>2)&1);
			byte tmp82 = (byte)((data[13]>>3)&1);
			if (tmp81 > 0) {
				data [13] |= 8;
			} else {
				data [13] &= unchecked((byte)(uint)-9);
			}
			if (tmp82 > 0) {
				data [13] |= 4;
			} else {
				data [13] &= unchecked((byte)(uint)-5);
			}
			byte tmp85 = data [10];
			data [10] = data [16];
			data [16] = tmp85;
			byte tmp86 = data [14];
			data [14] = data [13];
			data [13] = tmp86;
			int tmp89 = (data [25] >> 2) & 0xFF; data [25] = (byte)((data [25] << 6) & 0xFF); data [25] = (byte)((data [25] | tmp89) & 0xFF);
			data [18] ^= 186;
		}
    }
}
