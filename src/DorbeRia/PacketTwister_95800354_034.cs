namespace DorbeRia {
    /// <summary>
    /// Generated code
    /// </summary>
    public class PacketTwister_95800354_034 : PacketTwister
    {
        public PacketTwister_95800354_034() : base() { }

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
                data[0] = (byte)(data[0] ^ 0x29);
                byte t_b4602497 = (byte)(data[1] >> 7 & 0xff);
                data[1] = (byte)(data[1] << 1 & 0xff);
                data[1] = (byte)((data[1] | t_b4602497) & 0xff);
                byte t_70b7cb94 = data[0];
                data[0] = data[0];
                data[0] = t_70b7cb94;
                byte t_c25bda61 = (byte)(data[3] >> 3 & 0x01);
                byte t_b579e522 = (byte)(data[3] >> 2 & 0x01);
                if (t_c25bda61 > 0x00)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= 0xfb;
                }

                if (t_b579e522 > 0x00)
                {
                    data[3] |= 0x08;
                }
                else
                {
                    data[3] &= 0xf7;
                }

                data[0] = (byte)(data[0] ^ 0x98);
            }
            else if (length < 16)
            {
                // 8 <= length < 16
                byte t_fc98c191 = (byte)(data[2] >> 4 & 0xff);
                data[2] = (byte)(data[2] << 4 & 0xff);
                data[2] = (byte)((data[2] | t_fc98c191) & 0xff);
                data[3] = (byte)(data[3] ^ 0xe8);
                byte t_e3706619 = (byte)(data[0] >> 2 & 0xff);
                data[0] = (byte)(data[0] << 6 & 0xff);
                data[0] = (byte)((data[0] | t_e3706619) & 0xff);
                data[3] = (byte)(data[3] ^ 0x80);
            }
            else if (length < 32)
            {
                // 16 <= length < 32
                byte t_247d5eb4 = (byte)(data[15] >> 7 & 0x01);
                byte t_ddd971b4 = (byte)(data[15] >> 5 & 0x01);
                if (t_247d5eb4 > 0x00)
                {
                    data[15] |= 0x20;
                }
                else
                {
                    data[15] &= 0xdf;
                }

                if (t_ddd971b4 > 0x00)
                {
                    data[15] |= 0x80;
                }
                else
                {
                    data[15] &= 0x7f;
                }

                data[13] = (byte)(data[13] ^ 0xfe);
                data[12] = (byte)(data[12] ^ 0xdd);
                byte t_addb3aef = (byte)(data[11] >> 7 & 0xff);
                data[11] = (byte)(data[11] << 1 & 0xff);
                data[11] = (byte)((data[11] | t_addb3aef) & 0xff);
                data[13] = (byte)(data[13] ^ 0x28);
                byte t_a9bffd78 = data[15];
                data[15] = data[0];
                data[0] = t_a9bffd78;
                byte t_665e8638 = (byte)(data[13] >> 6 & 0x01);
                byte t_02403e54 = (byte)(data[13] >> 1 & 0x01);
                if (t_665e8638 > 0x00)
                {
                    data[13] |= 0x02;
                }
                else
                {
                    data[13] &= 0xfd;
                }

                if (t_02403e54 > 0x00)
                {
                    data[13] |= 0x40;
                }
                else
                {
                    data[13] &= 0xbf;
                }

                byte t_fb1991ab = data[9];
                data[9] = data[0];
                data[0] = t_fb1991ab;
                data[14] = (byte)(data[14] ^ 0xd1);
                byte t_1c79ac94 = data[0];
                data[0] = data[11];
                data[11] = t_1c79ac94;
                data[7] = (byte)(data[7] ^ 0xf0);
                byte t_c81ec5b3 = data[7];
                data[7] = data[0];
                data[0] = t_c81ec5b3;
                data[13] = (byte)(data[13] ^ 0xb8);
            }
            else
            {
                // 32 <= length
                byte t_e0d283fe = (byte)(data[9] >> 5 & 0x01);
                byte t_225eabef = (byte)(data[9] >> 6 & 0x01);
                if (t_e0d283fe > 0x00)
                {
                    data[9] |= 0x40;
                }
                else
                {
                    data[9] &= 0xbf;
                }

                if (t_225eabef > 0x00)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= 0xdf;
                }

                byte t_df0f7356 = (byte)(data[31] >> 6 & 0xff);
                data[31] = (byte)(data[31] << 2 & 0xff);
                data[31] = (byte)((data[31] | t_df0f7356) & 0xff);
                byte t_b150d180 = (byte)(data[25] >> 6 & 0x01);
                byte t_84870bd9 = (byte)(data[25] >> 4 & 0x01);
                if (t_b150d180 > 0x00)
                {
                    data[25] |= 0x10;
                }
                else
                {
                    data[25] &= 0xef;
                }

                if (t_84870bd9 > 0x00)
                {
                    data[25] |= 0x40;
                }
                else
                {
                    data[25] &= 0xbf;
                }

                byte t_c78c53c5 = data[31];
                data[31] = data[15];
                data[15] = t_c78c53c5;
                byte t_943e2f96 = data[10];
                data[10] = data[24];
                data[24] = t_943e2f96;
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
                data[0] = (byte)(data[0] ^ 0x98);
                byte t_64f15649 = (byte)(data[3] >> 3 & 0x01);
                byte t_8c711bd5 = (byte)(data[3] >> 2 & 0x01);
                if (t_64f15649 > 0x00)
                {
                    data[3] |= 0x04;
                }
                else
                {
                    data[3] &= 0xfb;
                }

                if (t_8c711bd5 > 0x00)
                {
                    data[3] |= 0x08;
                }
                else
                {
                    data[3] &= 0xf7;
                }

                byte t_6d2ee8d6 = data[0];
                data[0] = data[0];
                data[0] = t_6d2ee8d6;
                byte t_de575c16 = (byte)(data[1] >> 1 & 0xff);
                data[1] = (byte)(data[1] << 7 & 0xff);
                data[1] = (byte)((data[1] | t_de575c16) & 0xff);
                data[0] = (byte)(data[0] ^ 0x29);
            }
            else if (length < 16)
            {
                // 8 <= length < 16
                data[3] = (byte)(data[3] ^ 0x80);
                byte t_839585fe = (byte)(data[0] >> 6 & 0xff);
                data[0] = (byte)(data[0] << 2 & 0xff);
                data[0] = (byte)((data[0] | t_839585fe) & 0xff);
                data[3] = (byte)(data[3] ^ 0xe8);
                byte t_6bf2f4c8 = (byte)(data[2] >> 4 & 0xff);
                data[2] = (byte)(data[2] << 4 & 0xff);
                data[2] = (byte)((data[2] | t_6bf2f4c8) & 0xff);
            }
            else if (length < 32)
            {
                // 16 <= length < 32
                data[13] = (byte)(data[13] ^ 0xb8);
                byte t_825d4455 = data[7];
                data[7] = data[0];
                data[0] = t_825d4455;
                data[7] = (byte)(data[7] ^ 0xf0);
                byte t_71a3e8cc = data[0];
                data[0] = data[11];
                data[11] = t_71a3e8cc;
                data[14] = (byte)(data[14] ^ 0xd1);
                byte t_84cb4654 = data[9];
                data[9] = data[0];
                data[0] = t_84cb4654;
                byte t_9bdfc18c = (byte)(data[13] >> 6 & 0x01);
                byte t_e0ab712b = (byte)(data[13] >> 1 & 0x01);
                if (t_9bdfc18c > 0x00)
                {
                    data[13] |= 0x02;
                }
                else
                {
                    data[13] &= 0xfd;
                }

                if (t_e0ab712b > 0x00)
                {
                    data[13] |= 0x40;
                }
                else
                {
                    data[13] &= 0xbf;
                }

                byte t_00328d2f = data[15];
                data[15] = data[0];
                data[0] = t_00328d2f;
                data[13] = (byte)(data[13] ^ 0x28);
                byte t_ab3ae31c = (byte)(data[11] >> 1 & 0xff);
                data[11] = (byte)(data[11] << 7 & 0xff);
                data[11] = (byte)((data[11] | t_ab3ae31c) & 0xff);
                data[12] = (byte)(data[12] ^ 0xdd);
                data[13] = (byte)(data[13] ^ 0xfe);
                byte t_5ed33313 = (byte)(data[15] >> 7 & 0x01);
                byte t_be0878af = (byte)(data[15] >> 5 & 0x01);
                if (t_5ed33313 > 0x00)
                {
                    data[15] |= 0x20;
                }
                else
                {
                    data[15] &= 0xdf;
                }

                if (t_be0878af > 0x00)
                {
                    data[15] |= 0x80;
                }
                else
                {
                    data[15] &= 0x7f;
                }
            }
            else
            {
                // 32 <= length
                byte t_54f5f9af = data[10];
                data[10] = data[24];
                data[24] = t_54f5f9af;
                byte t_c0686235 = data[31];
                data[31] = data[15];
                data[15] = t_c0686235;
                byte t_10a274be = (byte)(data[25] >> 6 & 0x01);
                byte t_cfd60d43 = (byte)(data[25] >> 4 & 0x01);
                if (t_10a274be > 0x00)
                {
                    data[25] |= 0x10;
                }
                else
                {
                    data[25] &= 0xef;
                }

                if (t_cfd60d43 > 0x00)
                {
                    data[25] |= 0x40;
                }
                else
                {
                    data[25] &= 0xbf;
                }

                byte t_f137f0c9 = (byte)(data[31] >> 2 & 0xff);
                data[31] = (byte)(data[31] << 6 & 0xff);
                data[31] = (byte)((data[31] | t_f137f0c9) & 0xff);
                byte t_3d643767 = (byte)(data[9] >> 5 & 0x01);
                byte t_012a6fa4 = (byte)(data[9] >> 6 & 0x01);
                if (t_3d643767 > 0x00)
                {
                    data[9] |= 0x40;
                }
                else
                {
                    data[9] &= 0xbf;
                }

                if (t_012a6fa4 > 0x00)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= 0xdf;
                }
            }
            // end packet twister generated code
        }
    }
}
