namespace EvteNix
{
    static partial class UpcEanF
    {
        private const string scO4 = "|";
        private const string scGr = "{|{";
        private const string scLc = "}";

        private const string scU2 = "m";
        private const string scA5 = "+,./:;=?@K";
        private const string scB5 = "LMNOP[\\]^_";
        private const string scAo = "n";

        private const string scCs = "X";
    }
}
