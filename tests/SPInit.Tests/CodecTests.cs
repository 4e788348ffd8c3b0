using System;
using System.Text;
using EncDecLib;
using SP;
using Xunit;

namespace SPInit.Tests
{
    public class CodecTests
    {
        [Fact]
        public void LicenceIdEncodesToACodeThatDecodesBack()
        {
            Assert.Equal("1AE64B78", SPCodec.sEncLC(12340501));
            Assert.Equal(12340501, SPCodec.lDecLC("1AE64B78"));
            // Leading zeros lost in the hex code come back.
            Assert.Equal("000F4241", SPCodec.sEncLC(1));
            Assert.Equal(1, SPCodec.lDecLC("000F4241"));
        }

        [Fact]
        public void BadLicenceCodesAreRefused()
        {
            // One more in the last decimal digit, the check digit, of 1AE64B78.
            Assert.Equal(-1, SPCodec.lDecLC("1AE64B79"));
            Assert.Equal(0, SPCodec.lDecLC("XYZ"));
        }

        [Fact]
        public void ShiftJisTextRoundTripsThroughDes()
        {
            string text = "ライセンス先：株式会社テスト\r\n二行目";
            string crypt = DataEncDec.EncryptToString(text);
            Assert.Equal(text, DataEncDec.DecryptToString2(crypt));
            Assert.Equal("ライセンス先：株式会社テスト", DataEncDec.DecryptToString(crypt));
            Assert.Equal("", DataEncDec.EncryptToString("  "));
        }

        [Fact]
        public void BinaryImageRoundTripsThroughDes()
        {
            byte[] image = new byte[SPGet._SPDATA_SIZE];
            new Random(1).NextBytes(image);
            Assert.Equal(image, DataEncDec.DecryptToBinary(DataEncDec.EncryptToString(image)));
        }
    }
}
