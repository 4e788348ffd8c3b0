using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SP;
using Xunit;

namespace SPInit.Tests
{
    /// <summary>
    /// The setup screen, with the licence server's stand-in refusing every call.
    /// </summary>
    public class SPInitFTests : IDisposable
    {
        private readonly Boxes boxes = new Boxes();
        private readonly HttpListener server = VersionLog.VersionLogStub.Start();
        private SPInitF form;

        public SPInitFTests()
        {
            Boxes.Clean();
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
            server.Close();
            boxes.Dispose();
            Boxes.Clean();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private void Press(Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        private void Open()
        {
            form = new SPInitF();
            form.Show();
        }

        [Fact]
        public void LicenceCodeAndEnterShowTheCodesThenTheServersRefusal()
        {
            Open();
            Assert.Equal("ライセンスコードを入力して Enterキーを押してください。", Find<Label>("lblMessage").Text);
            TextBox code = Find<TextBox>("txtLicCd");
            code.Focus();
            code.Text = SPCodec.sEncLC(12340501);
            Press(Keys.Return);

            Assert.Equal(new[] { "1234", "05", "01" }, new[] { Find<Label>("lblCpCd").Text, Find<Label>("lblBrCd").Text, Find<Label>("lblPcCd").Text });
            Assert.Equal("サーバーから情報を取得する際にエラーが発生しました。", Find<Label>("lblMessage").Text);
            Assert.Contains("サーバーから情報を取得する際にエラーが発生しました。\r\nThe request is refused", Boxes.Log);
            Assert.False(Find<Button>("btnRead").Enabled);
        }

        [Fact]
        public void BadOrInstalledLicenceCodesAreRefused()
        {
            Program.m_license.LicenseList.AddLicenseListRow("1AE64B78", "1234-05-01", "05", "01", "", "", "", "ATADPS.DAT");
            Open();
            TextBox code = Find<TextBox>("txtLicCd");
            code.Text = "1AE64B79";
            Assert.False(form.ValidateChildren());
            Assert.Equal("正しい値を入力してください", boxes.Texts[boxes.Texts.Count - 1]);
            Assert.Equal("", Find<Label>("lblCpCd").Text);

            code.Text = "1ae64b78";
            Assert.False(form.ValidateChildren());
            Assert.Equal("入力されたライセンスコードはすでに導入されています。", boxes.Texts[boxes.Texts.Count - 1]);
            Assert.Equal("", (string)code.Tag);
        }

        [Fact]
        public void LicenceFileOpensInUpdateModeAndAsksTheServer()
        {
            SPGetTests.WriteLicence(20200131, 1);
            Open();
            Assert.Equal("更　　新", Find<Button>("btnRead").Text);
            Assert.Equal("1AE64B78", Find<TextBox>("txtLicCd").Text);
            Assert.Equal("テスト自動車", Find<TextBox>("txtRemark").Text);
            Assert.Equal("2020/01/31", Find<TextBox>("txtTrmDt").Text);
            Assert.Equal("サーバーから情報を取得する際にエラーが発生しました。", Find<Label>("lblMessage").Text);
        }

        [Fact]
        public void PageKeysStepThroughTheSoftwareSlots()
        {
            Open();
            SPInitF.dSoftIdx = 0;
            SPInitF.dSoft[1] = 1200;
            SPInitF.dType[1] = 23;
            SPInitF.dSoft[2] = 9999;
            SPInitF.dSoft[9] = 2100;
            TextBox name = Find<TextBox>("txtBase");
            Press(Keys.PageDown);
            Assert.Equal("V車検システム 検査員", name.Text);
            Press(Keys.PageDown);
            Assert.Equal("", name.Text);
            for (int i = 0; i < 10; i++) Press(Keys.PageDown);
            Assert.Equal("部品システム", name.Text);
            Assert.Equal(9, SPInitF.dSoftIdx);
            for (int i = 0; i < 10; i++) Press(Keys.PageUp);
            Assert.Equal(0, SPInitF.dSoftIdx);
        }
    }
}
