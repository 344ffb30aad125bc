using System;
using System.IO;
using EvteNix.UPCEAN;

namespace EvteNixExample
{
    /// <summary>
    /// Uses the library as a COM client would: through IUpcEanFonts only.
    /// Usage: EvteNixExample.exe digits [fontName imageFile]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: EvteNixExample.exe digits [fontName imageFile]");
                return 1;
            }

            IUpcEanFonts fonts = new UpcEanFonts();
            string digits = args[0];
            string upca = fonts.UPCA(digits);
            Console.WriteLine(upca);
            Console.WriteLine(fonts.UPCE(digits));
            Console.WriteLine(fonts.EAN13(digits));
            Console.WriteLine(fonts.EAN8(digits));
            Console.WriteLine(fonts.Mod10(digits));

            if (args.Length > 2)
            {
                // ToImageBytes gives null when the UPC-A string is empty.
                byte[] image = fonts.ToImageBytes(upca, args[1]);
                if (image != null) File.WriteAllBytes(args[2], image);
            }
            return 0;
        }
    }
}
