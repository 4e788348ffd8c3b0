/*
 * Main installs a handler for unhandled UI-thread exceptions. It then shows the C: volume serial
 * and each network adapter's MAC address in message boxes. Next it calls SelectLicense and starts
 * SPInitF only if that returns true. SelectLicense reads every ATADPS*.DAT file in the startup
 * folder through SPGet. Files that fail to read are moved into ATBak, and each file that reads is
 * added as a row of m_license. It then picks the first unused ATADPS file name and lets the user
 * choose a row, or uses that free name when there are none, leaving the result in the shared
 * SPFile.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management; // ManagementObjectSearcher、ManagementObject を使用するため
using SP;

namespace SPInit
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationHandler ah = new ApplicationHandler();
            // Registered before any form runs, so exceptions on the UI thread reach
            // ApplicationHandler's dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(ah.OnThreadException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

           MessageBox.Show("ボリュームシリアル情報を取得します");
            // WMI object for drive C:, whose VolumeSerialNumber property comes back as a hex
            // string.
            ManagementObject disk = new ManagementObject("Win32_LogicalDisk.DeviceID='C:'");
            string VolumeSerial = disk["VolumeSerialNumber"].ToString();
            MessageBox.Show("ボリュームシリアル情報:" + VolumeSerial);

            // Eight bytes, so BitConverter.ToUInt64 can read a whole 64-bit value from a six-byte
            // MAC, with the upper two bytes left zero.
            byte[] macbyte = new byte[8];
            ulong[] dwmaclist = new ulong[10];

            // 単にPCのMACアドレスを取得する場合（仮想マシン等のMACも含まれるため、主にテスト用）
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nifs = NetworkInterface.GetAllNetworkInterfaces();
            if (nifs == null || nifs.Length < 1)
                Array.Clear(dwmaclist, 0, dwmaclist.Length);//初期化
            // Parses the serial as hex: "1A2B3C4D" gives 439041101, and strings above 7FFFFFFF,
            // such as "FFFFFFFF", come out negative (-1).
            int intVolumeSerial = Convert.ToInt32(VolumeSerial,16);
            

            // Mac AddressをULong 64bitの値に変換して表示する。
            if (nifs != null && nifs.Length >= 1)
            {
                foreach (NetworkInterface nif in nifs)
                {
                    // MAC アドレスを出力
                    PhysicalAddress pa = nif.GetPhysicalAddress();

                    byte[] address = pa.GetAddressBytes();
                    if (address.Length > 0)
                    {
                        // Cleared first, so no byte of a longer earlier address joins a shorter one.
                        Array.Clear(macbyte, 0, macbyte.Length);
                        Array.Copy(address, 0, macbyte, 0, address.Length);
                        // Uses machine byte order, so on a little-endian PC 00-11-22-33-44-55
                        // becomes 0x554433221100 and is shown as "554433221100".
                        ulong mac = BitConverter.ToUInt64(macbyte, 0);
                        if (mac != 0 && mac != 0xE000000000000000) // 仮想アダプタのMac addressを無効マック対象とする
                        {
                            MessageBox.Show(String.Format("MACAddress:{0:X}",mac));
                        }
                    }
                }
            }

            // A false result means no license file was chosen, so the program ends without opening
            // SPInitF.
            if (SelectLicense() == false) return;
      
            Application.Run(new SPInitF());
        }

        /// <summary>
        /// Set to each file's path in turn while scanning, then finally to the chosen or new
        /// license file path.
        /// </summary>
        public static string SPFile = "";
        /// <summary>
        /// Gets one row per readable license file, plus a "新規ライセンス追加" row unless /U is given.
        /// </summary>
        public static dsLicense m_license = new dsLicense();
        static private bool SelectLicense()
        {
            string[] sFiles = System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath, "ATADPS*.DAT");
            string sFileName;
            DateTime dt = DateTime.Now;
            try
            {
                #region ライセンスファイルを一覧にして選択させる
                sFileName = "";
                for (long itr = 0; itr < sFiles.Length; itr++)
                {
                    SPFile = sFiles[itr];
                    // A nonzero result is treated as a bad file; the SPGet values below are read
                    // only after a zero result.
                    if (SPGet.itDataGet( false) != 0)
                    {
                        #region フォーマットが間違ったファイルはATBakフォルダに日時のファイル名で退避する
                        try
                        {
                            // 配置端末の時刻を元にリネームを行う
                            string bakfol = System.Windows.Forms.Application.StartupPath + "\\ATBak";

                            // ディレクトリがなければ作成する
                            if (Directory.Exists(bakfol) == false)
                            {
                                Directory.CreateDirectory(bakfol);
                            }

                            // The name is a four-digit year, then month through second as two
                            // digits each, then the loop index, so files moved within the same
                            // second still differ.
                            File.Move(sFiles[itr], System.Windows.Forms.Application.StartupPath + "\\ATBak\\" + String.Format("{0:0###}{1:0#}{2:0#}{3:0#}{4:0#}{5:0#}{6:0}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, itr));
                        }
                        catch (Exception eX)
                        {
                        }

                        #endregion
                        // If the move fails, the exception is swallowed and the file is still
                        // skipped.
                        continue;
                    }

                    // ライセンス内容を一覧に追加する
                    int CpCd = SPGet.gCpCd;
                    int BrCd = SPGet.gBrCd;
                    int PcCd = SPGet.gPcCd;
                    string TrmDt = SPInitF.sIntToDate(SPGet.gTrmDt);
                    // Packs the three codes into one number before encoding: 123, 4 and 5 give
                    // 1230405. The code stays empty when the customer code is 0.
                    string LiCd = SPGet.gCpCd == 0 ? "" : SP.SPCodec.sEncLC((SPGet.gCpCd * 10000) + (SPGet.gBrCd * 100) + SPGet.gPcCd);
                    string Remark = SPGet.gRemark;
                    // Set just before vDispSoft is called for this file's system name.
                    SPInitF.dSoft = SPGet.gSoft;
                    SPInitF.dType = SPGet.gType;
                    string SName = SPInitF.vDispSoft(0);

                    SPInit.dsLicense.LicenseListRow nr = m_license.LicenseList.NewLicenseListRow();
                    // Zero-padded display form: codes 12, 3 and 7 give "0012-03-07".
                    nr.customer_code = string.Format("{0:0###}-{1:0#}-{2:0#}", CpCd, BrCd, PcCd);
                    nr.kyoten_code = string.Format("{0:0#}", BrCd);
                    nr.pc_code = string.Format("{0:0#}", PcCd);
                    nr.limit_date = TrmDt;
                    nr.license_code = LiCd;
                    nr.customer_name = Remark;
                    nr.system_name = SName;
                    nr.filename = SPFile;
                    m_license.LicenseList.AddLicenseListRow(nr);
                }

                // 未使用のファイル名を探す
                sFiles = System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath, "ATADPS*.DAT");
                // Tries ATADPS.DAT, then ATADPS01.DAT up to ATADPS98.DAT, comparing names
                // case-insensitively. The list is reread first, so names freed by moving bad files
                // count as unused. If all 99 names exist, the last name tried is kept.
                for (int d = 0; d < 99; d++)
                {
                    if (d == 0) sFileName = "ATADPS.DAT";
                    else sFileName = string.Format("ATADPS{0:0#}.DAT", d);

                    bool found = false;
                    foreach (string f in sFiles)
                    {
                        string nf = System.IO.Path.GetFileName(f);
                        if (string.Compare(nf, sFileName, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found == false) break;
                }

                // With at least one readable license the user chooses; with none, the free file
                // name is used directly.
                if (m_license.LicenseList.Count > 0)
                {
                    // /U 指定でない場合には新規ライセンス追加を行う
                    string CLine = Environment.CommandLine.ToUpper();
                    // Matches "/U" anywhere in the command line, which also includes the program
                    // path.
                    if (CLine.ToUpper().Contains("/U") == false)
                    {
                        string NFileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, sFileName);
                        // This row has empty codes and carries the free file path, so choosing it
                        // points SPFile at a file that does not exist yet.
                        m_license.LicenseList.AddLicenseListRow("", "", "", "", "新規ライセンス追加", "", "", NFileName);
                    }
                    wndSelectLicense s = new wndSelectLicense();
                    s.SetLicenseList(m_license);
                    s.ShowDialog();
                    SPFile = s.LicenseFileName;
                    // Closing the dialog without pressing the button leaves the name empty, which
                    // cancels startup.
                    if (SPFile == "") return false;
                }
                else
                {
                    SPFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, sFileName);
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return true;
        }
    }

    /// <summary>
    /// Shows unhandled UI-thread exceptions and lets the user abort the program or carry on.
    /// </summary>
    internal class ApplicationHandler
    {
        public void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // Starts as Cancel, so if the dialog itself fails, the Abort check below does nothing
            // more.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = this.ShowThreadExceptionDialog(t.Exception);
            }
            catch
            {
                // Fallback when building or showing the error dialog throws: the app exits
                // whatever button is pressed.
                try
                {
                    MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
                Application.Exit();
        }

        // Creates the error message and displays it.
        private DialogResult ShowThreadExceptionDialog(Exception e)
        {
            // Unwraps one level, so the message shows the exception thrown inside the invoked
            // method.
            if (e is System.Reflection.TargetInvocationException)
            {
                e = e.InnerException;
            }
            string errorMessage = "未定義の例外が発生しました。\n\n";
            errorMessage = errorMessage + e.Message + "\n\nスタックトレース:\n" + e.StackTrace;
            // Abort makes the caller exit; Retry and Ignore both return to the message loop.
            return MessageBox.Show(errorMessage, "SPInit", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }
    }
}
