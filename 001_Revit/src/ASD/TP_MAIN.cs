namespace ASD
{
    /// <summary>The kinds of value of a resBuf (its v_type), as class PIC numbers them.</summary>
    public enum TYP
    {
        _int = 1,
        _dbl = 2,
        _str = 3
    }

    /// <summary>Shared settings of the sizing.</summary>
    public static class TP_MAIN
    {
        /// <summary>The separator of the parts of a size (height and width of a cable tray) and of a pair of element ids.</summary>
        public static string sSEPARADOR()
        {
            return ";";
        }
    }
}
