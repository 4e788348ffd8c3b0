/*
 * Converts between a nine-digit ID and a hex code: sEncLC appends a mod-10 checksum digit of the
 * ID's digits, shuffles the ten digits and emits hex, while lDecLC undoes the shuffle and verifies
 * that checksum.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace SP
{
    public class SPCodec
    {
        //ハードウェアIDから自分のIDを生成
        public static Int64 lDecLC(string sHex)
        {
            Int64 lLC = 0;
            try
            {
                lLC = Convert.ToInt64(sHex, 16);
            }
            catch
            {
            }
            // A parse failure or a zero value both return 0, distinct from the -1 checksum
            // failure.
            if (lLC == 0) return 0;

            // Padding restores leading zeros lost when sEncLC parsed its shuffled digits as a
            // number.
            string strNum = lLC.ToString("D10");

            char[] cCode = strNum.ToCharArray();
            char[] cEsc = strNum.ToCharArray();

            // Inverse of the shuffle in sEncLC; the checksum digit at index 9 stays in place.
            cEsc[0] = cCode[0];
            cEsc[4] = cCode[1];
            cEsc[6] = cCode[2];
            cEsc[8] = cCode[3];
            cEsc[3] = cCode[4];
            cEsc[5] = cCode[5];
            cEsc[7] = cCode[6];
            cEsc[2] = cCode[7];
            cEsc[1] = cCode[8];

            int w = 0;
            string r = "";
            for (int i = 0; i < cEsc.Length - 1; i++)
            {
                w += cEsc[i] - 48;
                r += cEsc[i];
            }
            w %= 10;

            if (w != cEsc[9] - 48) return -1;

            long id;

            long.TryParse(r, out id);
            return id;
        }


        //インストールＣＤ作成用：自分のIDからハードウェアIDを作成
        public static string sEncLC(Int64 lInCd)
        {
            // The "C" only reserves index 9 for the checksum written below.
            string sLC = lInCd.ToString("D9") + "C";

            char[] cCode = sLC.ToCharArray();
            char[] cEsc = sLC.ToCharArray();

            int w = 0;
            for (int i = 0; i < cCode.Length - 1; i++)
            {
                w += cCode[i] - 48;
            }
            w %= 10;

            // For 123456789 the digits sum to 45, so the checksum is 5.
            cCode[cCode.Length - 1] = (char)(w + 48);

            cEsc[0] = cCode[0];
            cEsc[1] = cCode[4];
            cEsc[2] = cCode[6];
            cEsc[3] = cCode[8];
            cEsc[4] = cCode[3];
            cEsc[5] = cCode[5];
            cEsc[6] = cCode[7];
            cEsc[7] = cCode[2];
            cEsc[8] = cCode[1];
            // Needed because cEsc was copied before the checksum replaced the placeholder; the
            // 123456789 example shuffles to 1579468325.
            cEsc[9] = cCode[9];

            string tmp = "";
            for (int i = 0; i < cCode.Length; i++)
            {
                tmp += cEsc[i].ToString();
            }
            long l1;
            long.TryParse(tmp, out l1);

            string sHex1 = l1.ToString("X8");

            return sHex1;
        }


    }
}
