namespace DorbeRia {
    /// <summary>
    /// Generated code
    /// </summary>
    public class PacketTwister_95800354_033 : PacketTwister
    {
        public PacketTwister_95800354_033() : base() { }

        // Twist(byte[] data, int length)
        //   Packet TWIST function
        //   input: byte[] data
        //       original packet data
        //   input: int length
        //       original packet length (header + body)
        //   output: byte[] data
        //       modified packet data by twisting function
        public override void Twist(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);

            // start packet twister generated code (do not edit or remove this comment block)
            if (length < 4)
            {
                return;
            }

            length = System.Math.Min(data.Length, length);

            if (length < 8)
            {
                // 4 <= length < 8
                byte t_03290d10 = (byte)(data[0] >> 6 & 0x01);
                byte t_db019c51 = (byte)(data[0] >> 6 & 0x01);
                if (t_03290d10 > 0x00)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= 0xbf;
                }

                if (t_db019c51 > 0x00)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= 0xbf;
                }

                byte t_eb841b60 = data[1];
                data[1] = data[1];
                data[1] = t_eb841b60;
                byte t_9affcb46 = (byte)(data[0] >> 5 & 0xff);
                data[0] = (byte)(data[0] << 3 & 0xff);
                data[0] = (byte)((data[0] | t_9affcb46) & 0xff);
                data[3] = (byte)(data[3] ^ 0x47);
                byte t_2b6d5d12 = data[1];
                data[1] = data[3];
                data[3] = t_2b6d5d12;
                data[2] = (byte)(data[2] ^ 0x9a);
            }
            else if (length < 16)
            {
                // 8 <= length < 16
                byte t_e12acb70 = (byte)(data[7] >> 1 & 0x01);
                byte t_34c9882b = (byte)(data[7] >> 6 & 0x01);
                if (t_e12acb70 > 0x00)
                {
                    data[7] |= 0x40;
                }
                else
                {
                    data[7] &= 0xbf;
                }

                if (t_34c9882b > 0x00)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= 0xfd;
                }

                byte t_1114950d = (byte)(data[6] >> 7 & 0xff);
                data[6] = (byte)(data[6] << 1 & 0xff);
                data[6] = (byte)((data[6] | t_1114950d) & 0xff);
                byte t_97b04c30 = (byte)(data[5] >> 6 & 0xff);
                data[5] = (byte)(data[5] << 2 & 0xff);
                data[5] = (byte)((data[5] | t_97b04c30) & 0xff);
                byte t_b21a6bad = data[4];
                data[4] = data[4];
                data[4] = t_b21a6bad;
                byte t_ebd9ca1d = data[1];
                data[1] = data[4];
                data[4] = t_ebd9ca1d;
                byte t_06cf8b4e = (byte)(data[4] >> 3 & 0xff);
                data[4] = (byte)(data[4] << 5 & 0xff);
                data[4] = (byte)((data[4] | t_06cf8b4e) & 0xff);
                byte t_102393fe = (byte)(data[1] >> 2 & 0xff);
                data[1] = (byte)(data[1] << 6 & 0xff);
                data[1] = (byte)((data[1] | t_102393fe) & 0xff);
                byte t_3d5f5a58 = data[7];
                data[7] = data[5];
                data[5] = t_3d5f5a58;
                byte t_4b739083 = (byte)(data[2] >> 2 & 0x01);
                byte t_b7be8516 = (byte)(data[2] >> 1 & 0x01);
                if (t_4b739083 > 0x00)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= 0xfd;
                }

                if (t_b7be8516 > 0x00)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= 0xfb;
                }

                data[5] = (byte)(data[5] ^ 0x67);
            }
            else if (length < 32)
            {
                // 16 <= length < 32
                byte t_226e6055 = (byte)(data[14] >> 2 & 0xff);
                data[14] = (byte)(data[14] << 6 & 0xff);
                data[14] = (byte)((data[14] | t_226e6055) & 0xff);
                data[2] = (byte)(data[2] ^ 0x28);
                data[1] = (byte)(data[1] ^ 0x0c);
                data[9] = (byte)(data[9] ^ 0x35);
                byte t_15eff89e = data[4];
                data[4] = data[12];
                data[12] = t_15eff89e;
                byte t_240af7c3 = (byte)(data[11] >> 1 & 0x01);
                byte t_6c34aca9 = (byte)(data[11] >> 2 & 0x01);
                if (t_240af7c3 > 0x00)
                {
                    data[11] |= 0x04;
                }
                else
                {
                    data[11] &= 0xfb;
                }

                if (t_6c34aca9 > 0x00)
                {
                    data[11] |= 0x02;
                }
                else
                {
                    data[11] &= 0xfd;
                }
            }
            else
            {
                // 32 <= length
                byte t_c2af3ff5 = (byte)(data[30] >> 6 & 0x01);
                byte t_1a83fdb3 = (byte)(data[30] >> 5 & 0x01);
                if (t_c2af3ff5 > 0x00)
                {
                    data[30] |= 0x20;
                }
                else
                {
                    data[30] &= 0xdf;
                }

                if (t_1a83fdb3 > 0x00)
                {
                    data[30] |= 0x40;
                }
                else
                {
                    data[30] &= 0xbf;
                }

                byte t_4ffee7d1 = data[17];
                data[17] = data[18];
                data[18] = t_4ffee7d1;
                byte t_bbdf5b65 = (byte)(data[19] >> 6 & 0xff);
                data[19] = (byte)(data[19] << 2 & 0xff);
                data[19] = (byte)((data[19] | t_bbdf5b65) & 0xff);
                data[0] = (byte)(data[0] ^ 0x73);
                data[20] = (byte)(data[20] ^ 0x31);
                data[24] = (byte)(data[24] ^ 0xe6);
                data[0] = (byte)(data[0] ^ 0xcb);
                byte t_beb198b7 = (byte)(data[0] >> 6 & 0xff);
                data[0] = (byte)(data[0] << 2 & 0xff);
                data[0] = (byte)((data[0] | t_beb198b7) & 0xff);
                byte t_c4c83387 = (byte)(data[28] >> 5 & 0xff);
                data[28] = (byte)(data[28] << 3 & 0xff);
                data[28] = (byte)((data[28] | t_c4c83387) & 0xff);
                byte t_cb58eba4 = (byte)(data[26] >> 4 & 0x01);
                byte t_5e8b8687 = (byte)(data[26] >> 7 & 0x01);
                if (t_cb58eba4 > 0x00)
                {
                    data[26] |= 0x80;
                }
                else
                {
                    data[26] &= 0x7f;
                }

                if (t_5e8b8687 > 0x00)
                {
                    data[26] |= 0x10;
                }
                else
                {
                    data[26] &= 0xef;
                }

                byte t_36026461 = (byte)(data[18] >> 1 & 0x01);
                byte t_489b171b = (byte)(data[18] >> 3 & 0x01);
                if (t_36026461 > 0x00)
                {
                    data[18] |= 0x08;
                }
                else
                {
                    data[18] &= 0xf7;
                }

                if (t_489b171b > 0x00)
                {
                    data[18] |= 0x02;
                }
                else
                {
                    data[18] &= 0xfd;
                }

                byte t_8ddd2f24 = (byte)(data[16] >> 6 & 0x01);
                byte t_18ffec20 = (byte)(data[16] >> 6 & 0x01);
                if (t_8ddd2f24 > 0x00)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= 0xbf;
                }

                if (t_18ffec20 > 0x00)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= 0xbf;
                }
            }
            // end packet twister generated code
        }

        // Correct(byte[] data, int length)
        //   Packet TWIST correct function
        //   input: byte[] data
        //       corrupted packet data by twisting function
        //   input: int length
        //   output: byte[] data
        //       corrected packet data by this correct function
        public override void Correct(byte[] data, int length)
        {
            length = System.Math.Min(data.Length, length);
            // start packet twister generated code (do not edit or remove this comment block)
            if (length < 4)
            {
                return;
            }

            if (length < 8)
            {
                // 4 <= length < 8
                data[2] = (byte)(data[2] ^ 0x9a);
                byte t_4d6e3192 = data[1];
                data[1] = data[3];
                data[3] = t_4d6e3192;
                data[3] = (byte)(data[3] ^ 0x47);
                byte t_f7bff4ac = (byte)(data[0] >> 3 & 0xff);
                data[0] = (byte)(data[0] << 5 & 0xff);
                data[0] = (byte)((data[0] | t_f7bff4ac) & 0xff);
                byte t_14457066 = data[1];
                data[1] = data[1];
                data[1] = t_14457066;
                byte t_5c536421 = (byte)(data[0] >> 6 & 0x01);
                byte t_e55d4e55 = (byte)(data[0] >> 6 & 0x01);
                if (t_5c536421 > 0x00)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= 0xbf;
                }

                if (t_e55d4e55 > 0x00)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= 0xbf;
                }
            }
            else if (length < 16)
            {
                // 8 <= length < 16
                data[5] = (byte)(data[5] ^ 0x67);
                byte t_7a2f3bdd = (byte)(data[2] >> 2 & 0x01);
                byte t_301ffb8a = (byte)(data[2] >> 1 & 0x01);
                if (t_7a2f3bdd > 0x00)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= 0xfd;
                }

                if (t_301ffb8a > 0x00)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= 0xfb;
                }

                byte t_995d2991 = data[7];
                data[7] = data[5];
                data[5] = t_995d2991;
                byte t_ee2ad87f = (byte)(data[1] >> 6 & 0xff);
                data[1] = (byte)(data[1] << 2 & 0xff);
                data[1] = (byte)((data[1] | t_ee2ad87f) & 0xff);
                byte t_516082f2 = (byte)(data[4] >> 5 & 0xff);
                data[4] = (byte)(data[4] << 3 & 0xff);
                data[4] = (byte)((data[4] | t_516082f2) & 0xff);
                byte t_717108d6 = data[1];
                data[1] = data[4];
                data[4] = t_717108d6;
                byte t_b9955ecc = data[4];
                data[4] = data[4];
                data[4] = t_b9955ecc;
                byte t_2cc4150c = (byte)(data[5] >> 2 & 0xff);
                data[5] = (byte)(data[5] << 6 & 0xff);
                data[5] = (byte)((data[5] | t_2cc4150c) & 0xff);
                byte t_471ae3e6 = (byte)(data[6] >> 1 & 0xff);
                data[6] = (byte)(data[6] << 7 & 0xff);
                data[6] = (byte)((data[6] | t_471ae3e6) & 0xff);
                byte t_ff2fc411 = (byte)(data[7] >> 1 & 0x01);
                byte t_9157e8fa = (byte)(data[7] >> 6 & 0x01);
                if (t_ff2fc411 > 0x00)
                {
                    data[7] |= 0x40;
                }
                else
                {
                    data[7] &= 0xbf;
                }

                if (t_9157e8fa > 0x00)
                {
                    data[7] |= 0x02;
                }
                else
                {
                    data[7] &= 0xfd;
                }
            }
            else if (length < 32)
            {
                // 16 <= length < 32
                byte t_9e494cf7 = (byte)(data[11] >> 1 & 0x01);
                byte t_f5621aed = (byte)(data[11] >> 2 & 0x01);
                if (t_9e494cf7 > 0x00)
                {
                    data[11] |= 0x04;
                }
                else
                {
                    data[11] &= 0xfb;
                }

                if (t_f5621aed > 0x00)
                {
                    data[11] |= 0x02;
                }
                else
                {
                    data[11] &= 0xfd;
                }

                byte t_8015c576 = data[4];
                data[4] = data[12];
                data[12] = t_8015c576;
                data[9] = (byte)(data[9] ^ 0x35);
                data[1] = (byte)(data[1] ^ 0x0c);
                data[2] = (byte)(data[2] ^ 0x28);
                byte t_6080ed4c = (byte)(data[14] >> 6 & 0xff);
                data[14] = (byte)(data[14] << 2 & 0xff);
                data[14] = (byte)((data[14] | t_6080ed4c) & 0xff);
            }
            else
            {
                // 32 <= length
                byte t_b85940d8 = (byte)(data[16] >> 6 & 0x01);
                byte t_e27f7f98 = (byte)(data[16] >> 6 & 0x01);
                if (t_b85940d8 > 0x00)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= 0xbf;
                }

                if (t_e27f7f98 > 0x00)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= 0xbf;
                }

                byte t_7a5010c0 = (byte)(data[18] >> 1 & 0x01);
                byte t_99072a3b = (byte)(data[18] >> 3 & 0x01);
                if (t_7a5010c0 > 0x00)
                {
                    data[18] |= 0x08;
                }
                else
                {
                    data[18] &= 0xf7;
                }

                if (t_99072a3b > 0x00)
                {
                    data[18] |= 0x02;
                }
                else
                {
                    data[18] &= 0xfd;
                }

                byte t_e8611f75 = (byte)(data[26] >> 4 & 0x01);
                byte t_c9625205 = (byte)(data[26] >> 7 & 0x01);
                if (t_e8611f75 > 0x00)
                {
                    data[26] |= 0x80;
                }
                else
                {
                    data[26] &= 0x7f;
                }

                if (t_c9625205 > 0x00)
                {
                    data[26] |= 0x10;
                }
                else
                {
                    data[26] &= 0xef;
                }

                byte t_8dda2ee8 = (byte)(data[28] >> 3 & 0xff);
                data[28] = (byte)(data[28] << 5 & 0xff);
                data[28] = (byte)((data[28] | t_8dda2ee8) & 0xff);
                byte t_6b3ebfd6 = (byte)(data[0] >> 2 & 0xff);
                data[0] = (byte)(data[0] << 6 & 0xff);
                data[0] = (byte)((data[0] | t_6b3ebfd6) & 0xff);
                data[0] = (byte)(data[0] ^ 0xcb);
                data[24] = (byte)(data[24] ^ 0xe6);
                data[20] = (byte)(data[20] ^ 0x31);
                data[0] = (byte)(data[0] ^ 0x73);
                byte t_35b671b8 = (byte)(data[19] >> 2 & 0xff);
                data[19] = (byte)(data[19] << 6 & 0xff);
                data[19] = (byte)((data[19] | t_35b671b8) & 0xff);
                byte t_d07a26b5 = data[17];
                data[17] = data[18];
                data[18] = t_d07a26b5;
                byte t_7060b15d = (byte)(data[30] >> 6 & 0x01);
                byte t_08ca179b = (byte)(data[30] >> 5 & 0x01);
                if (t_7060b15d > 0x00)
                {
                    data[30] |= 0x20;
                }
                else
                {
                    data[30] &= 0xdf;
                }

                if (t_08ca179b > 0x00)
                {
                    data[30] |= 0x40;
                }
                else
                {
                    data[30] &= 0xbf;
                }
            }
            // end packet twister generated code
        }
    }
}
