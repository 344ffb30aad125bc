/*
 * Pins down the behaviour of RenlaLia.UPCEANFonts that the program relies on. This covers UPC-E
 * expansion by the last digit, add-on parity and placement, recomputed check digits, and the empty
 * result for refused input.
 */
using RenlaLia;
using Xunit;

namespace UpcEan.Tests
{
    /// <summary>
    /// The rules of RenlaLia.UPCEANFonts that the program's encoding rests on.
    /// </summary>
    public class UpcEanFontsTests
    {
        [Theory]
        [InlineData("0425261", "04210000526")]
        [InlineData("0123453", "01230000045")]
        [InlineData("0123444", "01234000004")]
        [InlineData("0123457", "01234500007")]
        [InlineData("123457", "01234500007")]
        public void UpcEExpandsToUpcAByItsLastDigit(string upce, string upca)
        {
            // A 6-digit input gains a leading 0, so 123457 expands the same way as 0123457.
            Assert.Equal(upca, UPCEANFonts.UPCEtoUPCA(upce));
        }

        [Theory]
        [InlineData("34", "mOn:")]
        [InlineData("52495", "m[n.nPnKn;")]
        public void AddOnDigitsTakeTheirParity(string digits, string encoded)
        {
            Assert.Equal(encoded, UPCEANFonts.AddOn(digits));
        }

        [Fact]
        public void AddOnFollowsTheMainSymbol()
        {
            string upca = UPCEANFonts.BCW_UPCA("03600029145");

            // In this library the add-on follows the main text after {{{ rather than a longer
            // separator.
            Assert.Equal(upca + "{{{mOn:", UPCEANFonts.BCW_UPCA("03600029145" + "34"));
            Assert.Equal(upca + "{{{m[n.nPnKn;", UPCEANFonts.BCW_UPCA("036000291452" + "52495"));
        }

        [Fact]
        public void CheckDigitIsRecomputedAndUpcEInputExpanded()
        {
            string upca = UPCEANFonts.BCW_UPCA("04210000526");

            // The supplied check 9 is ignored, and 0425261 read as UPC-E expands to the same 11
            // digits.
            Assert.Equal(upca, UPCEANFonts.BCW_UPCA("042100005269"));
            Assert.Equal(upca, UPCEANFonts.BCW_UPCA("0425261"));
        }

        [Theory]
        [InlineData("0360002914", true)]
        [InlineData(" 03600029145 ", false)]
        [InlineData("", true)]
        public void UpcARefusesOtherLengthsAndUntrimmedSpaces(string digits, bool trimSpaces)
        {
            // With trimSpaces false the padded input fails; empty and 10-digit inputs fail even
            // with trimming on.
            Assert.Equal("", UPCEANFonts.BCW_UPCA(digits, trimSpaces));
        }

        [Fact]
        public void OtherSymbologiesRefuseTheirWrongLengths()
        {
            Assert.Equal("", UPCEANFonts.BCW_EAN13("97803064061"));
            Assert.Equal("", UPCEANFonts.BCW_UPCE("04252"));
            Assert.Equal("", UPCEANFonts.BCW_UPCE("1425261"));
            Assert.Equal("", UPCEANFonts.BCW_EAN8("551234"));
        }
    }
}
