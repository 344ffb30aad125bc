/*
 * Exercises the IUpcEanFonts surface with fixed inputs: the encoded text of each symbology,
 * trimming of surrounding spaces, empty results for refused input, recomputed check digits, add-on
 * placement and the ToImageBytes output. Expected values are whole encoded strings, so any change
 * to a character set or guard piece fails here.
 */
using System.Drawing;
using EvteNix.UPCEAN;
using Xunit;

namespace UpcEan.Tests
{
    /// <summary>
    /// The EvteNix library, used as a COM client uses it: through IUpcEanFonts.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so no test sees another's instance.
        /// </summary>
        readonly IUpcEanFonts fonts = new UpcEanFonts();

        [Fact]
        public void UpcA()
        {
            Assert.Equal("0|~~{m!DGAAA{{{cjbef2m|~~{2", fonts.UPCA("03600029145"));
            Assert.Equal("0|~~{m!DGAAA{{{cjbef2m|~~{2", fonts.UPCA(" 03600029145 "));
        }

        [Fact]
        public void UpcE()
        {
            Assert.Equal("0{{{+,./:;=?@KeCfcGBLMNOP[\\]^_{{{4", fonts.UPCE("0425261"));
            Assert.Equal("0{{{+,./:;=?@KeCfcGBLMNOP[\\]^_{{{4", fonts.UPCE(" 0425261 "));
        }

        [Fact]
        public void Ean13()
        {
            Assert.Equal("Z|~~}xYQtQw+,./:;=?@K%!'\"&(}", fonts.EAN13("9780306406157"));
            Assert.Equal("Z|~~}xYQtQw+,./:;=?@K%!'\"&(}", fonts.EAN13(" 9780306406157 "));
        }

        [Fact]
        public void Ean8()
        {
            Assert.Equal("|&&\"#{|{TUVX|", fonts.EAN8("5512345"));
            Assert.Equal("|&&\"#{|{TUVX|", fonts.EAN8(" 5512345 "));
        }

        [Fact]
        public void Mod10()
        {
            Assert.Equal("2", fonts.Mod10("03600029145"));
            Assert.Equal("", fonts.Mod10("0360002914A"));
        }

        [Fact]
        public void ToImageBytesMakesAPng()
        {
            byte[] png = fonts.ToImageBytes(fonts.UPCA("03600029145"), "DejaVu Sans");

            // A PNG file begins with the byte 0x89 followed by the letters PNG.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { png[0], png[1], png[2], png[3] });
        }

        [Fact]
        public void ToImageBytesShowsAFontThatIsNotFound()
        {
            // System.Drawing substitutes a fallback family for an unknown name, and its Name is
            // the font the not-found message is expected to be drawn in.
            string fallback = new Font("No Such Font", 12).Name;

            Assert.Equal(fonts.ToImageBytes("Font 'No Such Font' not found", fallback),
                         fonts.ToImageBytes("0123", "No Such Font"));
        }

        [Fact]
        public void ToImageBytesRefusesOtherTypesAndEmptyText()
        {
            // Only tiff is shown being refused here; empty text is refused whatever the font.
            Assert.Null(fonts.ToImageBytes("0123", "DejaVu Sans", 12, 96, "tiff"));
            Assert.Null(fonts.ToImageBytes("", "DejaVu Sans"));
        }

        [Fact]
        public void RefusedInputGivesNothing()
        {
            Assert.Equal("", fonts.UPCA("0360002914A"));
            Assert.Equal("", fonts.UPCA("0360002914"));
            Assert.Equal("", fonts.UPCE("1425261"));
        }

        [Fact]
        public void SuppliedCheckDigitIsRecomputed()
        {
            // The supplied thirteenth digit 0 is discarded and replaced by the computed 7, so the
            // output equals that of the 12-digit input.
            Assert.Equal(fonts.EAN13("978030640615"), fonts.EAN13("9780306406150"));
        }

        [Fact]
        public void AddOnsFollowTheMainSymbol()
        {
            string upca = fonts.UPCA("03600029145");

            // A 2-digit add-on follows the main text after |~~{. A 12-digit body with a 5-digit
            // add-on drops the supplied check the same way.
            Assert.Equal(upca + "|~~{mOn:", fonts.UPCA("03600029145" + "34"));
            Assert.Equal(upca + "|~~{m[n.nPnKn;", fonts.UPCA("036000291452" + "52495"));
        }

        [Theory]
        [InlineData("6", "W|~~}qQQQqq+,./:;=?@K!!!!!%}")]
        [InlineData("7", "X|~~}qQqQqQ+,./:;=?@K!!!!!$}")]
        [InlineData("8", "Y|~~}qQqQQq+,./:;=?@K!!!!!#}")]
        [InlineData("9", "Z|~~}qQQqQq+,./:;=?@K!!!!!\"}")]
        public void Ean13FirstDigitPicksTheParity(string first, string encoded)
        {
            // With eleven zeros the check digit is 10 minus the first digit, and the zero data
            // digits expose the parity row directly: q marks O and Q marks E.
            Assert.Equal(encoded, fonts.EAN13(first + "00000000000"));
        }

        [Theory]
        [InlineData("0001100", "aABBaa", "6")]
        [InlineData("0001000", "aAbAaA", "7")]
        [InlineData("0001030", "aAbADa", "8")]
        [InlineData("0001060", "aABaGa", "9")]
        public void UpcECheckDigitPicksTheParity(string digits, string data, string check)
        {
            // Each input expands to an 11-digit UPC-A whose check picks the row. For example,
            // 0001100 expands to 00000000110, whose weighted sum of 4 gives check 6.
            Assert.Equal("0{{{+,./:;=?@K" + data + "LMNOP[\\]^_{{{" + check, fonts.UPCE(digits));
        }
    }
}
