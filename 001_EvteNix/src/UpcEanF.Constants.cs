namespace EvteNix
{
    static partial class UpcEanF
    {
        private const string scGr = "{|{";
        private const string scCs = "X";
    }
}
