using System;
using System.IO;
using Xunit;

namespace SPInit.Tests
{
    /// <summary>
    /// Each licence file written here is one that itDataGet refuses.
    /// </summary>
    public class SPGetTests : IDisposable
    {
        private readonly Boxes boxes = new Boxes();

        public SPGetTests()
        {
            Boxes.Clean();
        }

        public void Dispose()
        {
            boxes.Dispose();
            Boxes.Clean();
        }

        /// <summary>
        /// Writes Program.SPFile for licence 1234-05-01 of another PC, expiring on trmDt.
        /// </summary>
        internal static void WriteLicence(int trmDt, int vsn)
        {
            SPGet.Init();
            SPGet.SpSet(1234, 5, 1, 0, trmDt, 12);
            int[] option = new int[SPGet._OPTION_CNT];
            option[0] = 777;
            SPGet.SpSet(0, 1200, 23, 4, 20200101, 20201231, option);
            SPGet.gRemark = "テスト自動車";
            SPGet.gitVSN = vsn;
            // Another PC's MAC address.
            SPGet.glgMAC[0] = 1;
            SPGet.SpCombine();
            SPGet.SpFileWrite();
        }

        [Fact]
        public void WrittenLicenceReadsBackAndAnExpiredOneIsRefused()
        {
            WriteLicence(20200131, 1);
            SPGet.Init();
            Assert.True(SPGet.SpFileRead());
            SPGet.SpParse();
            Assert.Equal(new[] { 1234, 5, 1, 20200131 }, new[] { SPGet.gCpCd, SPGet.gBrCd, SPGet.gPcCd, SPGet.gTrmDt });
            Assert.Equal(new[] { 1200, 23, 4, 20200101, 20201231, 777 }, new[] { SPGet.gSoft[0], SPGet.gType[0], SPGet.gModel[0], SPGet.gSInsDt[0], SPGet.gSTrmDt[0], SPGet.gOptCd[0, 0] });
            Assert.Equal("テスト自動車", SPGet.gRemark);

            Assert.Equal(SPGet._SPERR_TERMINAL, SPGet.itDataGet(false));
            Assert.Equal(99, SPGet.gWarMt);
            Assert.Matches(@"^\*\*\*\*\* \d{4}-\d\d-\d\d \d\d:\d\d:\d\dZ:有効期限\r\n$", Boxes.Log);
        }

        [Fact]
        public void MissingShortOrOtherVersionFilesAreNotFound()
        {
            Assert.Equal(SPGet._SPERR_NOTFOUND, SPGet.itDataGet(false));
            File.WriteAllBytes(Program.SPFile, new byte[SPGet._SPDATA_SIZE - 1]);
            Assert.Equal(SPGet._SPERR_NOTFOUND, SPGet.itDataGet(false));
            // Zero bytes descramble to a version of -1.
            File.WriteAllBytes(Program.SPFile, new byte[SPGet._SPDATA_SIZE]);
            Assert.Equal(SPGet._SPERR_NOTFOUND, SPGet.itDataGet(false));
            Assert.Contains("DATA File Not Found", Boxes.Log);
            Assert.Contains("DATA File Too Short", Boxes.Log);
            Assert.Contains("バージョン誤り", Boxes.Log);
        }

        [Fact]
        public void LicenceOfAnotherDiskIsRefusedWithThreeMonthsWarning()
        {
            int vsn = 0;
            ulong[] mac = new ulong[10];
            SPGet.SpGetHWInfo(ref vsn, ref mac);
            DateTime expiry = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(3);
            WriteLicence(expiry.Year * 10000 + expiry.Month * 100 + expiry.Day, vsn + 1);
            Assert.Equal(SPGet._SPERR_PC_VSN, SPGet.itDataGet(false));
            Assert.Equal(3, SPGet.gWarMt);
        }

        [Fact]
        public void MonthDayAddKeepsTheMonthsLastDay()
        {
            Assert.Equal(new DateTime(2024, 2, 29), SPGet.MonthDayAdd(new DateTime(2024, 1, 31), 1));
            Assert.Equal(new DateTime(2024, 3, 15), SPGet.MonthDayAdd(new DateTime(2024, 2, 15), 1));
        }
    }
}
