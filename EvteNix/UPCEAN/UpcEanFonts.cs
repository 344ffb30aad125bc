/*
 * Exposes barcode and image helpers to COM through a dual interface with fixed DispIds. The class
 * uses ClassInterfaceType.None, so clients bind only through IUpcEanFonts. Each method forwards
 * its arguments to UpcEanF, MyMath or ImageMaker.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace EvteNix.UPCEAN
{
    [
        Guid("01F648E1-927F-45D8-B9FC-C61920F822EB"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IUpcEanFonts
    {
        /// <summary>
        /// Dispatch clients call members by these DispIds, so renumbering them changes what
        /// existing callers reach.
        /// </summary>
        [DispId(1)]
        string UPCA(string strBarcode);
        [DispId(2)]
        string UPCE(string strBarcode);
        [DispId(3)]
        string EAN13(string strBarcode);
        [DispId(4)]
        string EAN8(string strBarcode);
        [DispId(5)]
        string Mod10(string strBarcode);
        [DispId(6)]
        byte[] ToImageBytes(string stringText, string fontName, int fontSize = 12, float dpi = 96.0f, string imageType = "png");
    }

    [
        Guid("01667783-9A4E-4B20-BA31-A0936E7592B1"),
        ClassInterface(ClassInterfaceType.None)
    ]
    public class UpcEanFonts : IUpcEanFonts
    {
        /// <summary>
        /// Each barcode wrapper passes true as the second argument to the matching UpcEanF method.
        /// </summary>
        public string UPCA(string strBarcode) { return UpcEanF.ZALRONOR_UPCA(strBarcode, true); }
        public string UPCE(string strBarcode) { return UpcEanF.ZALRONOR_UPCE(strBarcode, true); }
        public string EAN13(string strBarcode) { return UpcEanF.ZALRONOR_EAN13(strBarcode, true); }
        public string EAN8(string strBarcode) { return UpcEanF.ZALRONOR_EAN8(strBarcode, true); }
        public string Mod10(string strBarcode) { return MyMath.Mod10(strBarcode); }
        public byte[] ToImageBytes(string strText,
                                   string fontName, int fontSize = 12,
                                   float dpi = 96, string imageType = "png")
        {
            // ImageMaker takes the font name first, so the arguments are swapped here, and the int
            // fontSize widens to float.
            return ImageMaker.ToImageBytes(fontName, strText, fontSize, dpi, imageType);
        }
    }
}
