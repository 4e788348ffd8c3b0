using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SPInit.Tests
{
    public class ProgramTests : IDisposable
    {
        public ProgramTests()
        {
            Boxes.Clean();
        }

        public void Dispose()
        {
            Boxes.Clean();
        }

        [Fact]
        public void StartShowsVolumeSerialAndMacAddressesThenTheSetupScreen()
        {
            string[] texts;
            Assert.Equal(0, Boxes.RunSPInit("", out texts));
            int vsn = 0;
            ulong[] mac = new ulong[10];
            SPGet.SpGetHWInfo(ref vsn, ref mac);
            Assert.Equal("ボリュームシリアル情報を取得します", texts[0]);
            Assert.Equal("ボリュームシリアル情報:" + vsn.ToString("X8"), texts[1]);
            Assert.Equal(mac.Where(m => m != 0).Select(m => string.Format("MACAddress:{0:X}", m)), texts.Skip(2).TakeWhile(t => t.StartsWith("MACAddress:")));
            // The setup screen was made, in Install mode.
            Assert.Contains("SPInitF()-6", texts);
            Assert.Equal("SPInitF()-10", texts.Last());
        }

        [Fact]
        public void DeleteModeWithoutALicenceEndsWithMinusOne()
        {
            string[] texts;
            // Environment.Exit(-1) leaves 255 as the process's exit status.
            Assert.Equal(255, Boxes.RunSPInit("/U", out texts));
            Assert.Equal("未導入では削除できません。", texts.Last());
        }

        [Fact]
        public void RefusedLicenceFilesAreMovedToATBak()
        {
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "ATADPS01.DAT"), new byte[10]);
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "ATADPS.DAT"), new byte[SPGet._SPDATA_SIZE]);
            Program.SPFile = "";
            DateTime before = DateTime.Now.AddSeconds(-1);
            using (new Boxes())
            {
                Assert.True((bool)typeof(Program).GetMethod("SelectLicense", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            }

            Assert.Equal(Path.Combine(Application.StartupPath, "ATADPS.DAT"), Program.SPFile);
            Assert.Empty(Directory.GetFiles(Application.StartupPath, "ATADPS*.DAT"));
            string[] moved = Directory.GetFiles(Path.Combine(Application.StartupPath, "ATBak")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(2, moved.Length);
            string stamp = moved[0].Substring(0, 14);
            Assert.Equal(new[] { stamp + "0", stamp + "1" }, moved);
            DateTime at = DateTime.ParseExact(stamp, "yyyyMMddHHmmss", null);
            Assert.InRange(at, before, DateTime.Now);
            Assert.Equal(0, Program.m_license.LicenseList.Count);
        }

        [Fact]
        public void LicenceChosenInTheListGivesItsFile()
        {
            dsLicense licences = new dsLicense();
            licences.LicenseList.AddLicenseListRow("1AE64B78", "1234-05-01", "05", "01", "テスト自動車", "V車検システム 検査員", "2030/01/31", "/a/ATADPS.DAT");
            licences.LicenseList.AddLicenseListRow("", "", "", "", "新規ライセンス追加", "", "", "/a/ATADPS01.DAT");
            using (wndSelectLicense window = new wndSelectLicense())
            {
                window.SetLicenseList(licences);
                window.Show();
                DataGridView grid = (DataGridView)window.Controls.Find("dataGridView1", true)[0];
                Assert.Equal(2, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[1].Cells[0];
                ((Button)window.Controls.Find("button1", true)[0]).PerformClick();
                Assert.Equal("/a/ATADPS01.DAT", window.LicenseFileName);
                Assert.Equal(DialogResult.OK, window.DialogResult);
            }
        }

        [Fact]
        public void UnhandledExceptionShowsItsMessageAndStackTrace()
        {
            Exception inner;
            try
            {
                throw new InvalidOperationException("壊れました");
            }
            catch (Exception e)
            {
                inner = e;
            }
            using (Boxes boxes = new Boxes())
            {
                boxes.Answer = DialogResult.Ignore;
                new ApplicationHandler().OnThreadException(null, new ThreadExceptionEventArgs(new TargetInvocationException(inner)));
                Assert.StartsWith("未定義の例外が発生しました。\n\n壊れました\n\nスタックトレース:\n", boxes.Texts.Single());
                Assert.Contains("UnhandledExceptionShowsItsMessageAndStackTrace", boxes.Texts.Single());
            }
        }
    }
}
