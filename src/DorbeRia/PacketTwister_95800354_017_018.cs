using System;

namespace DorbeRia {
    public class PacketTwister_95800354_017 : PacketTwister {
        public PacketTwister_95800354_017()
        {
        }

        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);

            // Check minimum length, we expect CMD(2B) STS(1B) SESSION_SEND(1B)
            if (length < 4)
            {
                return;
            }

            // Never acesses out of array data
            length = Math.Min(data.Length, length);

            if(length < 8)
            {
                byte tmp_u8_0x16yl3otoL = (byte)(data[2] >> 2 & 1);
                byte tmp_u8_0x16yl3otoR = (byte)(data[2] >> 2 & 1);
                if(tmp_u8_0x16yl3otoL > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }
                if(tmp_u8_0x16yl3otoR > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }

                byte tmp_u8_6zxT179oeE = data[1];
                data[1] = data[0];
                data[0] = tmp_u8_6zxT179oeE;

                byte tmp_u8_WqdMZOz7Hh0L = (byte)(data[0] >> 4 & 1);
                byte tmp_u8_WqdMZOz7Hh0R = (byte)(data[0] >> 1 & 1);
                if(tmp_u8_WqdMZOz7Hh0L > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)-3);
                }
                if(tmp_u8_WqdMZOz7Hh0R > 0)
                {
                    data[0] |= 0x10;
                }
                else
                {
                    data[0] &= unchecked((byte)-17);
                }

                data[3] = (byte)(data[3] ^ 147);

                byte tmp_u8_7Ek9NVtCAwL = (byte)(data[1] >> 2 & 1);
                byte tmp_u8_7Ek9NVtCAwR = (byte)(data[1] >> 6 & 1);
                if(tmp_u8_7Ek9NVtCAwL > 0)
                {
                    data[1] |= 0x40;
                }
                else
                {
                    data[1] &= unchecked((byte)-65);
                }
                if(tmp_u8_7Ek9NVtCAwR > 0)
                {
                    data[1] |= 0x04;
                }
                else
                {
                    data[1] &= unchecked((byte)-5);
                }

                byte tmp_u8_gts7sru5Vy0L = (byte)(data[2] >> 6 & 1);
                byte tmp_u8_gts7sru5Vy0R = (byte)(data[2] >> 3 & 1);
                if(tmp_u8_gts7sru5Vy0L > 0)
                {
                    data[2] |= 0x08;
                }
                else
                {
                    data[2] &= unchecked((byte)-9);
                }
                if(tmp_u8_gts7sru5Vy0R > 0)
                {
                    data[2] |= 0x40;
                }
                else
                {
                    data[2] &= unchecked((byte)-65);
                }

                byte tmp_u8_eIqVMbaLWq = data[3];
                data[3] = data[0];
                data[0] = tmp_u8_eIqVMbaLWq;
            }
            else if (length < 16)
            {
                data[5] = (byte)(data[5] ^ 245);

                byte tmp_u8_Ql9exVa7D4 = (byte)((data[5] >> 7) & 0xff);
                data[5] = (byte)((data[5] << 1) & 0xff);
                data[5] = (byte)((data[5] | tmp_u8_Ql9exVa7D4) & 0xff);

                byte tmp_u8_3WK3Vpm1JlL = (byte)(data[2] >> 1 & 1);
                byte tmp_u8_3WK3Vpm1JlR = (byte)(data[2] >> 7 & 1);
                if(tmp_u8_3WK3Vpm1JlL > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    data[2] &= unchecked((byte)-129);
                }
                if(tmp_u8_3WK3Vpm1JlR > 0)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }
            }
            else if (length < 32) 
            {
                data[10] = (byte)(data[10] ^ 105);
                data[4] = (byte)(data[4] ^ 123);
                data[3] = (byte)(data[3] ^ 235);

                byte tmp_u8_5wqAV5vUF0 = (byte)((data[12] >> 6) & 0xff);
                data[12] = (byte)((data[12] << 2) & 0xff);
                data[12] = (byte)((data[12] | tmp_u8_5wqAV5vUF0) & 0xff);

                byte tmp_u8_0LxvZFoNIfL = (byte)(data[14] >> 3 & 1);
                byte tmp_u8_0LxvZFoNIfR = (byte)(data[14] >> 7 & 1);
                if(tmp_u8_0LxvZFoNIfL > 0)
                {
                    data[14] |= 0x80;
                }
                else
                {
                    data[14] &= unchecked((byte)-129);
                }
                if(tmp_u8_0LxvZFoNIfR > 0)
                {
                    data[14] |= 0x08;
                }
                else
                {
                    data[14] &= unchecked((byte)-9);
                }
            }
            else
            {
                byte tmp_u8_MVcllVxBrM0 = (byte)((data[22] >> 7) & 0xff);
                data[22] = (byte)((data[22] << 1) & 0xff);
                data[22] = (byte)((data[22] | tmp_u8_MVcllVxBrM0) & 0xff);

                byte tmp_u8_6bU3cUmNXi0 = (byte)((data[28] >> 3) & 0xff);
                data[28] = (byte)((data[28] << 5) & 0xff);
                data[28] = (byte)((data[28] | tmp_u8_6bU3cUmNXi0) & 0xff);

                data[7] = (byte)(data[7] ^ 12);

                byte tmp_u8_jdckCuc9yU0 = (byte)((data[14] >> 2) & 0xff);
                data[14] = (byte)((data[14] << 6) & 0xff);
                data[14] = (byte)((data[14] | tmp_u8_jdckCuc9yU0) & 0xff);

                data[21] = (byte)(data[21] ^ 150);

                byte tmp_u8_RXkpGobZLiL = (byte)(data[9] >> 5 & 1);
                byte tmp_u8_RXkpGobZLiR = (byte)(data[9] >> 5 & 1);
                if(tmp_u8_RXkpGobZLiL > 0)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= unchecked((byte)-33);
                }
                if(tmp_u8_RXkpGobZLiR > 0)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= unchecked((byte)-33);
                }

                byte tmp_u8_JdP37wdYU20 = (byte)((data[22] >> 3) & 0xff);
                data[22] = (byte)((data[22] << 5) & 0xff);
                data[22] = (byte)((data[22] | tmp_u8_JdP37wdYU20) & 0xff);

                byte tmp_u8_jBmS8MCAGg0 = (byte)((data[11] >> 5) & 0xff);
                data[11] = (byte)((data[11] << 3) & 0xff);
                data[11] = (byte)((data[11] | tmp_u8_jBmS8MCAGg0) & 0xff);

                byte tmp_u8_0RiEiNhx540 = (byte)((data[31] >> 6) & 0xff);
                data[31] = (byte)((data[31] << 2) & 0xff);
                data[31] = (byte)((data[31] | tmp_u8_0RiEiNhx540) & 0xff);

                data[4] = (byte)(data[4] ^ 175);

                byte tmp_u8_x0g1GAJ0D40 = (byte)((data[29] >> 5) & 0xff);
                data[29] = (byte)((data[29] << 3) & 0xff);
                data[29] = (byte)((data[29] | tmp_u8_x0g1GAJ0D40) & 0xff);

                byte tmp_u8_pw23EPOR260 = (byte)((data[1] >> 1) & 0xff);
                data[1] = (byte)((data[1] << 7) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_pw23EPOR260) & 0xff);

                byte tmp_u8_51foafXji0 = data[22];
                data[22] = data[4];
                data[4] = tmp_u8_51foafXji0;
            }
        }

        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }

            if (length < 8)
            {
                byte tmp_u8_6191iDGBdf = data[3];
                data[3] = data[0];
                data[0] = tmp_u8_6191iDGBdf;

                byte tmp_u8_XFxzqpppbWL = (byte)(data[2] >> 6 & 1);
                byte tmp_u8_XFxzqpppbWR = (byte)(data[2] >> 3 & 1);
                if(tmp_u8_XFxzqpppbWL > 0)
                {
                    data[2] |= 0x08;
                }
                else
                {
                    data[2] &= unchecked((byte)-9);
                }
                if(tmp_u8_XFxzqpppbWR > 0)
                {
                    data[2] |= 0x40;
                }
                else
                {
                    data[2] &= unchecked((byte)-65);
                }

                byte tmp_u8_6EhLk9ZaIJL = (byte)(data[1] >> 2 & 1);
                byte tmp_u8_6EhLk9ZaIJR = (byte)(data[1] >> 6 & 1);
                if(tmp_u8_6EhLk9ZaIJL > 0)
                {
                    data[1] |= 0x40;
                }
                else
                {
                    data[1] &= unchecked((byte)-65);
                }
                if(tmp_u8_6EhLk9ZaIJR > 0)
                {
                    data[1] |= 0x04;
                }
                else
                {
                    data[1] &= unchecked((byte)-5);
                }

                data[3] = (byte)(data[3] ^ 147);

                byte tmp_u8_iYbfU1byKGL = (byte)(data[0] >> 4 & 1);
                byte tmp_u8_iYbfU1byKGR = (byte)(data[0] >> 1 & 1);
                if(tmp_u8_iYbfU1byKGL > 0)
                {
                    data[0] |= 0x02;
                }
                else
                {
                    data[0] &= unchecked((byte)-3);
                }
                if(tmp_u8_iYbfU1byKGR > 0)
                {
                    data[0] |= 0x10;
                }
                else
                {
                    data[0] &= unchecked((byte)-17);
                }

                byte tmp_u8_70Xr4nokdS = data[1];
                data[1] = data[0];
                data[0] = tmp_u8_70Xr4nokdS;

                byte tmp_u8_Hd4tliXwvFL = (byte)(data[2] >> 2 & 1);
                byte tmp_u8_Hd4tliXwvFR = (byte)(data[2] >> 2 & 1);
                if(tmp_u8_Hd4tliXwvFL > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }
                if(tmp_u8_Hd4tliXwvFR > 0)
                {
                    data[2] |= 0x04;
                }
                else
                {
                    data[2] &= unchecked((byte)-5);
                }
            }
            else if (length < 16) 
            {
                byte tmp_u8_6OJ7KzcA5VL = (byte)(data[2] >> 1 & 1);
                byte tmp_u8_6OJ7KzcA5VR = (byte)(data[2] >> 7 & 1);
                if(tmp_u8_6OJ7KzcA5VL > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    data[2] &= unchecked((byte)-129);
                }
                if(tmp_u8_6OJ7KzcA5VR > 0)
                {
                    data[2] |= 0x02;
                }
                else
                {
                    data[2] &= unchecked((byte)-3);
                }

                byte tmp_u8_GqOTkfpIQaq = (byte)((data[5] >> 1) & 0xff);
                data[5] = (byte)((data[5] << 7) & 0xff);
                data[5] = (byte)((data[5] | tmp_u8_GqOTkfpIQaq) & 0xff);

                data[5] = (byte)(data[5] ^ 245);
            }
            else if (length < 32) 
            {
                byte tmp_u8_1sW59s46j3L = (byte)(data[14] >> 3 & 1);
                byte tmp_u8_1sW59s46j3R = (byte)(data[14] >> 7 & 1);
                if(tmp_u8_1sW59s46j3L > 0)
                {
                    data[14] |= 0x80;
                }
                else
                {
                    data[14] &= unchecked((byte)-129);
                }
                if(tmp_u8_1sW59s46j3R > 0)
                {
                    data[14] |= 0x08;
                }
                else
                {
                    data[14] &= unchecked((byte)-9);
                }

                byte tmp_u8_5szOXjNwGl = (byte)((data[12] >> 2) & 0xff);
                data[12] = (byte)((data[12] << 6) & 0xff);
                data[12] = (byte)((data[12] | tmp_u8_5szOXjNwGl) & 0xff);

                data[3] = (byte)(data[3] ^ 235);
                data[4] = (byte)(data[4] ^ 123);
                data[10] = (byte)(data[10] ^ 105);
            }
            else
            {
                byte tmp_u8_SFdTiLHo8u = data[22];
                data[22] = data[4];
                data[4] = tmp_u8_SFdTiLHo8u;

                byte tmp_u8_74tK6PL4hW0 = (byte)((data[1] >> 7) & 0xff);
                data[1] = (byte)((data[1] << 1) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_74tK6PL4hW0) & 0xff);

                byte tmp_u8_gVuMI8xoxJ0 = (byte)((data[29] >> 3) & 0xff);
                data[29] = (byte)((data[29] << 5) & 0xff);
                data[29] = (byte)((data[29] | tmp_u8_gVuMI8xoxJ0) & 0xff);

                data[4] = (byte)(data[4] ^ 175);

                byte tmp_u8_DcRscTYnlR0 = (byte)((data[31] >> 2) & 0xff);
                data[31] = (byte)((data[31] << 6) & 0xff);
                data[31] = (byte)((data[31] | tmp_u8_DcRscTYnlR0) & 0xff);

                byte tmp_u8_ovRgDXC5QZ0 = (byte)((data[11] >> 3) & 0xff);
                data[11] = (byte)((data[11] << 5) & 0xff);
                data[11] = (byte)((data[11] | tmp_u8_ovRgDXC5QZ0) & 0xff);

                byte tmp_u8_H8nJQextaV0 = (byte)((data[22] >> 5) & 0xff);
                data[22] = (byte)((data[22] << 3) & 0xff);
                data[22] = (byte)((data[22] | tmp_u8_H8nJQextaV0) & 0xff);

                byte tmp_u8_RVI380bUCVL = (byte)(data[9] >> 5 & 1);
                byte tmp_u8_RVI380bUCVR = (byte)(data[9] >> 5 & 1);
                if(tmp_u8_RVI380bUCVL > 0)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= unchecked((byte)-33);
                }
                if(tmp_u8_RVI380bUCVR > 0)
                {
                    data[9] |= 0x20;
                }
                else
                {
                    data[9] &= unchecked((byte)-33);
                }

                data[21] = (byte)(data[21] ^ 150);

                byte tmp_u8_nFvluIy9tQ0 = (byte)((data[14] >> 6) & 0xff);
                data[14] = (byte)((data[14] << 2) & 0xff);
                data[14] = (byte)((data[14] | tmp_u8_nFvluIy9tQ0) & 0xff);

                data[7] = (byte)(data[7] ^ 12);

                byte tmp_u8_oxvRnvNy5U0 = (byte)((data[28] >> 5) & 0xff);
                data[28] = (byte)((data[28] << 3) & 0xff);
                data[28] = (byte)((data[28] | tmp_u8_oxvRnvNy5U0) & 0xff);

                byte tmp_u8_4INjiYCr3X0 = (byte)((data[22] >> 1) & 0xff);
                data[22] = (byte)((data[22] << 7) & 0xff);
                data[22] = (byte)((data[22] | tmp_u8_4INjiYCr3X0) & 0xff);
            }
        }
    }

    public class PacketTwister_95800354_018 : PacketTwister {
        public PacketTwister_95800354_018()
        {
        }

        public override void Twist(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);

            // Check minimum length, we expect CMD(2B) STS(1B) SESSION_SEND(1B)
            if (length < 4)
            {
                return;
            }

            // Never acesses out of array data
            length = Math.Min(data.Length, length);

            if(length < 8)
            {
                byte tmp_u8_UGbqMMj7OQ = data[1];
                data[1] = data[3];
                data[3] = tmp_u8_UGbqMMj7OQ;

                byte tmp_u8_RID9gV3iAQL = (byte)(data[0] >> 6 & 1);
                byte tmp_u8_RID9gV3iAQR = (byte)(data[0] >> 5 & 1);
                if(tmp_u8_RID9gV3iAQL > 0)
                {
                    data[0] |= 0x20;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }
                if(tmp_u8_RID9gV3iAQR > 0)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= unchecked((byte)-65);
                }

                byte tmp_u8_EWpxUQv2SI0 = (byte)((data[1] >> 6) & 0xff);
                data[1] = (byte)((data[1] << 2) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_EWpxUQv2SI0) & 0xff);

                data[3] = (byte)(data[3] ^ 242);

                byte tmp_u8_QzR8w4noKS0 = (byte)((data[0] >> 5) & 0xff);
                data[0] = (byte)((data[0] << 3) & 0xff);
                data[0] = (byte)((data[0] | tmp_u8_QzR8w4noKS0) & 0xff);

                byte tmp_u8_Wb6NFYIBuk = data[3];
                data[3] = data[3];
                data[3] = tmp_u8_Wb6NFYIBuk;

                byte tmp_u8_pgLs4YXhUp = data[2];
                data[2] = data[3];
                data[3] = tmp_u8_pgLs4YXhUp;
            }
            else if (length < 16) 
            {
                byte tmp_u8_Wrg5fOmh7a = data[1];
                data[1] = data[6];
                data[6] = tmp_u8_Wrg5fOmh7a;

                byte tmp_u8_efvWF0N8JtL = (byte)(data[1] >> 1 & 1);
                byte tmp_u8_efvWF0N8JtR = (byte)(data[1] >> 5 & 1);
                if(tmp_u8_efvWF0N8JtL > 0)
                {
                    data[1] |= 0x20;
                }
                else
                {
                    data[1] &= unchecked((byte)-33);
                }
                if(tmp_u8_efvWF0N8JtR > 0)
                {
                    data[1] |= 0x02;
                }
                else
                {
                    data[1] &= unchecked((byte)-3);
                }

                data[4] = (byte)(data[4] ^ 40);

                byte tmp_u8_QPO2EH861AL = (byte)(data[7] >> 3 & 1);
                byte tmp_u8_QPO2EH861AR = (byte)(data[7] >> 3 & 1);
                if(tmp_u8_QPO2EH861AL > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)-9);
                }
                if(tmp_u8_QPO2EH861AR > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)-9);
                }
            }
            else if (length < 32) 
            {
                byte tmp_u8_ezY3dAH32ML = (byte)(data[2] >> 3 & 1);
                byte tmp_u8_ezY3dAH32MR = (byte)(data[2] >> 7 & 1);
                if(tmp_u8_ezY3dAH32ML > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    data[2] &= unchecked((byte)-129);
                }
                if(tmp_u8_ezY3dAH32MR > 0)
                {
                    data[2] |= 0x08;
                }
                else
                {
                    data[2] &= unchecked((byte)-9);
                }

                byte tmp_u8_eS5QM1sh2FL = (byte)(data[10] >> 2 & 1);
                byte tmp_u8_eS5QM1sh2FR = (byte)(data[10] >> 6 & 1);
                if(tmp_u8_eS5QM1sh2FL > 0)
                {
                    data[10] |= 0x40;
                }
                else
                {
                    data[10] &= unchecked((byte)-65);
                }
                if(tmp_u8_eS5QM1sh2FR > 0)
                {
                    data[10] |= 0x04;
                }
                else
                {
                    data[10] &= unchecked((byte)-5);
                }

                byte tmp_u8_4h6XiWE6xe = data[5];
                data[5] = data[2];
                data[2] = tmp_u8_4h6XiWE6xe;
            }
            else
            {
                byte tmp_u8_JrjEBHLfvc0 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_JrjEBHLfvc0) & 0xff);

                byte tmp_u8_0hN9jylAUM0 = (byte)((data[5] >> 7) & 0xff);
                data[5] = (byte)((data[5] << 1) & 0xff);
                data[5] = (byte)((data[5] | tmp_u8_0hN9jylAUM0) & 0xff);

                byte tmp_u8_ldWEeGUD4s = (byte)(data[13] >> 1 & 1);
                byte tmp_u8_ldWEeGUD4S = (byte)(data[13] >> 7 & 1);
                if(tmp_u8_ldWEeGUD4s > 0)
                {
                    data[13] |= 0x80;
                }
                else
                {
                    data[13] &= unchecked((byte)-129);
                }
                if(tmp_u8_ldWEeGUD4S > 0)
                {
                    data[13] |= 0x02;
                }
                else
                {
                    data[13] &= unchecked((byte)-3);
                }

                byte tmp_u8_IhB612y64EL = (byte)(data[16] >> 6 & 1);
                byte tmp_u8_IhB612y64ER = (byte)(data[16] >> 7 & 1);
                if(tmp_u8_IhB612y64EL > 0)
                {
                    data[16] |= 0x80;
                }
                else
                {
                    data[16] &= unchecked((byte)-129);
                }
                if(tmp_u8_IhB612y64ER > 0)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= unchecked((byte)-65);
                }

                byte tmp_u8_RnVokf41sG = (byte)(data[15] >> 3 & 1);
                byte tmp_u8_RnVokf41sR = (byte)(data[15] >> 2 & 1);
                if(tmp_u8_RnVokf41sG > 0)
                {
                    data[15] |= 0x04;
                }
                else
                {
                    data[15] &= unchecked((byte)-5);
                }
                if(tmp_u8_RnVokf41sR > 0)
                {
                    data[15] |= 0x08;
                }
                else
                {
                    data[15] &= unchecked((byte)-9);
                }

                byte tmp_u8_bfmiuL4G110 = (byte)((data[23] >> 5) & 0xff);
                data[23] = (byte)((data[23] << 3) & 0xff);
                data[23] = (byte)((data[23] | tmp_u8_bfmiuL4G110) & 0xff);

                byte tmp_u8_NpQlVdXAEM = data[23];
                data[23] = data[19];
                data[19] = tmp_u8_NpQlVdXAEM;

                byte tmp_u8_8z8hnvbHoh0 = (byte)((data[3] >> 6) & 0xff);
                data[3] = (byte)((data[3] << 2) & 0xff);
                data[3] = (byte)((data[3] | tmp_u8_8z8hnvbHoh0) & 0xff);

                data[12] = (byte)(data[12] ^ 170);
                data[12] = (byte)(data[12] ^ 237);

                byte tmp_u8_yPJ6HuPExO0 = (byte)((data[11] >> 6) & 0xff);
                data[11] = (byte)((data[11] << 2) & 0xff);
                data[11] = (byte)((data[11] | tmp_u8_yPJ6HuPExO0) & 0xff);

                byte tmp_u8_Xng92UaKyp = data[14];
                data[14] = data[18];
                data[18] = tmp_u8_Xng92UaKyp;
            }
        }

        public override void Correct(byte[] data, int length)
        {
            length = Math.Min(data.Length, length);
            if (length < 4)
            {
                return;
            }

            if (length < 8)
            {
                byte tmp_u8_6zE7ymoXAK = data[2];
                data[2] = data[3];
                data[3] = tmp_u8_6zE7ymoXAK;

                byte tmp_u8_dPFGp873ya = data[3];
                data[3] = data[3];
                data[3] = tmp_u8_dPFGp873ya;

                byte tmp_u8_tAJKGybJCr0 = (byte)((data[0] >> 3) & 0xff);
                data[0] = (byte)((data[0] << 5) & 0xff);
                data[0] = (byte)((data[0] | tmp_u8_tAJKGybJCr0) & 0xff);

                data[3] = (byte)(data[3] ^ 242);

                byte tmp_u8_5Pl1Kk1VFq0 = (byte)((data[1] >> 2) & 0xff);
                data[1] = (byte)((data[1] << 6) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_5Pl1Kk1VFq0) & 0xff);

                byte tmp_u8_03JoqflJ2XL = (byte)(data[0] >> 6 & 1);
                byte tmp_u8_03JoqflJ2XR = (byte)(data[0] >> 5 & 1);
                if(tmp_u8_03JoqflJ2XL > 0)
                {
                    data[0] |= 0x20;
                }
                else
                {
                    data[0] &= unchecked((byte)-33);
                }
                if(tmp_u8_03JoqflJ2XR > 0)
                {
                    data[0] |= 0x40;
                }
                else
                {
                    data[0] &= unchecked((byte)-65);
                }

                byte tmp_u8_PExk8spZ7X = data[1];
                data[1] = data[3];
                data[3] = tmp_u8_PExk8spZ7X;
            }
            else if (length < 16) 
            {
                byte tmp_u8_1BAJSwjXr4L = (byte)(data[7] >> 3 & 1);
                byte tmp_u8_1BAJSwjXr4R = (byte)(data[7] >> 3 & 1);
                if(tmp_u8_1BAJSwjXr4L > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)-9);
                }
                if(tmp_u8_1BAJSwjXr4R > 0)
                {
                    data[7] |= 0x08;
                }
                else
                {
                    data[7] &= unchecked((byte)-9);
                }

                data[4] = (byte)(data[4] ^ 40);

                byte tmp_u8_IKKe4Je58pL = (byte)(data[1] >> 1 & 1);
                byte tmp_u8_IKKe4Je58pR = (byte)(data[1] >> 5 & 1);
                if(tmp_u8_IKKe4Je58pL > 0)
                {
                    data[1] |= 0x20;
                }
                else
                {
                    data[1] &= unchecked((byte)-33);
                }
                if(tmp_u8_IKKe4Je58pR > 0)
                {
                    data[1] |= 0x02;
                }
                else
                {
                    data[1] &= unchecked((byte)-3);
                }

                byte tmp_u8_YhbRLYkNSk = data[1];
                data[1] = data[6];
                data[6] = tmp_u8_YhbRLYkNSk;
            }
            else if (length < 32) 
            {
                byte tmp_u8_RJdKCiAH1W = data[5];
                data[5] = data[2];
                data[2] = tmp_u8_RJdKCiAH1W;

                byte tmp_u8_J2I4pY9Rj9L = (byte)(data[10] >> 2 & 1);
                byte tmp_u8_J2I4pY9Rj9R = (byte)(data[10] >> 6 & 1);
                if(tmp_u8_J2I4pY9Rj9L > 0)
                {
                    data[10] |= 0x40;
                }
                else
                {
                    data[10] &= unchecked((byte)-65);
                }
                if(tmp_u8_J2I4pY9Rj9R > 0)
                {
                    data[10] |= 0x04;
                }
                else
                {
                    data[10] &= unchecked((byte)-5);
                }

                byte tmp_u8_MLeOo1OgMRL = (byte)(data[2] >> 3 & 1);
                byte tmp_u8_MLeOo1OgMRR = (byte)(data[2] >> 7 & 1);
                if(tmp_u8_MLeOo1OgMRL > 0)
                {
                    data[2] |= 0x80;
                }
                else
                {
                    data[2] &= unchecked((byte)-129);
                }
                if(tmp_u8_MLeOo1OgMRR > 0)
                {
                    data[2] |= 0x08;
                }
                else
                {
                    data[2] &= unchecked((byte)-9);
                }
            }
            else
            {
                byte tmp_u8_XBBf7PaqMG = data[14];
                data[14] = data[18];
                data[18] = tmp_u8_XBBf7PaqMG;

                byte tmp_u8_IWOkJVjCbr0 = (byte)((data[11] >> 2) & 0xff);
                data[11] = (byte)((data[11] << 6) & 0xff);
                data[11] = (byte)((data[11] | tmp_u8_IWOkJVjCbr0) & 0xff);

                data[12] = (byte)(data[12] ^ 237);
                data[12] = (byte)(data[12] ^ 170);

                byte tmp_u8_i9x9z535Ij0 = (byte)((data[3] >> 2) & 0xff);
                data[3] = (byte)((data[3] << 6) & 0xff);
                data[3] = (byte)((data[3] | tmp_u8_i9x9z535Ij0) & 0xff);

                byte tmp_u8_tj9izLb5S9 = data[23];
                data[23] = data[19];
                data[19] = tmp_u8_tj9izLb5S9;

                byte tmp_u8_LMqO6UUVaz0 = (byte)((data[23] >> 3) & 0xff);
                data[23] = (byte)((data[23] << 5) & 0xff);
                data[23] = (byte)((data[23] | tmp_u8_LMqO6UUVaz0) & 0xff);

                byte tmp_u8_cjwqusoeZ9L = (byte)(data[15] >> 3 & 1);
                byte tmp_u8_cjwqusoeZ9R = (byte)(data[15] >> 2 & 1);
                if(tmp_u8_cjwqusoeZ9L > 0)
                {
                    data[15] |= 0x04;
                }
                else
                {
                    data[15] &= unchecked((byte)-5);
                }
                if(tmp_u8_cjwqusoeZ9R > 0)
                {
                    data[15] |= 0x08;
                }
                else
                {
                    data[15] &= unchecked((byte)-9);
                }

                byte tmp_u8_KV8E1I6dEaL = (byte)(data[16] >> 6 & 1);
                byte tmp_u8_KV8E1I6dEaR = (byte)(data[16] >> 7 & 1);
                if(tmp_u8_KV8E1I6dEaL > 0)
                {
                    data[16] |= 0x80;
                }
                else
                {
                    data[16] &= unchecked((byte)-129);
                }
                if(tmp_u8_KV8E1I6dEaR > 0)
                {
                    data[16] |= 0x40;
                }
                else
                {
                    data[16] &= unchecked((byte)-65);
                }

                byte tmp_u8_9OTT9a8w2DL = (byte)(data[13] >> 1 & 1);
                byte tmp_u8_9OTT9a8w2DR = (byte)(data[13] >> 7 & 1);
                if(tmp_u8_9OTT9a8w2DL > 0)
                {
                    data[13] |= 0x80;
                }
                else
                {
                    data[13] &= unchecked((byte)-129);
                }
                if(tmp_u8_9OTT9a8w2DR > 0)
                {
                    data[13] |= 0x02;
                }
                else
                {
                    data[13] &= unchecked((byte)-3);
                }

                byte tmp_u8_uhhCth5cp60 = (byte)((data[5] >> 1) & 0xff);
                data[5] = (byte)((data[5] << 7) & 0xff);
                data[5] = (byte)((data[5] | tmp_u8_uhhCth5cp60) & 0xff);

                byte tmp_u8_2WhVYESFLI0 = (byte)((data[1] >> 4) & 0xff);
                data[1] = (byte)((data[1] << 4) & 0xff);
                data[1] = (byte)((data[1] | tmp_u8_2WhVYESFLI0) & 0xff);
            }
        }
    }
}
