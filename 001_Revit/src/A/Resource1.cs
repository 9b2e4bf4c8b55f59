/*
 * Serves a fixed set of named strings from one shared byte store, decoding each on its first read
 * and reusing the decoded text afterwards. Each property pairs a cache slot with an offset into
 * Data, and all thirty-two read one byte at the offset equal to their slot, so both arrays need
 * exactly thirty-two entries.
 */
namespace EX
{
    /// <summary>
    /// Hidden strings of the command-code dispatcher (B.FillSizing.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class Resource1
    {
        /// <summary>
        /// The static constructor fills this once, and it is only read afterwards; every accessor's
        /// offset plus count must stay within its length, or GetString throws.
        /// </summary>
        static readonly byte[] Data;
        /// <summary>
        /// A null slot means the string is not loaded yet; the ?? in each property is what calls
        /// Load.
        /// </summary>
        static readonly string[] Cache;

        /// <summary>
        /// The runtime runs this before the first property read, so Data and Cache are both set
        /// before any Load.
        /// </summary>
        static Resource1()
        {
            Data = new byte[32];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[32];
        }

        /// <summary>
        /// Decodes count bytes from offset as UTF-8 and stores the text under index before
        /// returning it, so later reads of the same property skip decoding.
        /// </summary>
        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        /// <summary>
        /// Slot and offset match: property 0 reads byte 0 into Cache[0], and so on up to property
        /// 31, which reads byte 31 into Cache[31].
        /// </summary>
        public static string sTituloMens { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string sSelEleEle_1 { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string sSelEleEle_2 { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string sTitVisaoBlank { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string sTitVisaoAuxDi { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string sTitanalisar { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string bd_f_dtFiap { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string sExtn { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string sConfForm { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string sTransDEL { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string p_FPR_TipSFio { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string p_FD_AltByTb { get { return Cache[11] ?? Load(11, 11, 1); } }
        public static string p_ABr { get { return Cache[12] ?? Load(12, 12, 1); } }
        public static string p_FE_AltIni { get { return Cache[13] ?? Load(13, 13, 1); } }
        public static string p_FE_AltIni_2 { get { return Cache[14] ?? Load(14, 14, 1); } }
        public static string p_Id_Calc { get { return Cache[15] ?? Load(15, 15, 1); } }
        public static string tSIN { get { return Cache[16] ?? Load(16, 16, 1); } }
        public static string tSTR { get { return Cache[17] ?? Load(17, 17, 1); } }
        public static string p_EleIni { get { return Cache[18] ?? Load(18, 18, 1); } }
        public static string p_EleFim { get { return Cache[19] ?? Load(19, 19, 1); } }
        public static string p_Como { get { return Cache[20] ?? Load(20, 20, 1); } }
        public static string p_CoS { get { return Cache[21] ?? Load(21, 21, 1); } }
        public static string tSDB { get { return Cache[22] ?? Load(22, 22, 1); } }
        public static string p_NPH { get { return Cache[23] ?? Load(23, 23, 1); } }
        public static string p_ETI_ACO { get { return Cache[24] ?? Load(24, 24, 1); } }
        public static string a_ACO { get { return Cache[25] ?? Load(25, 25, 1); } }
        public static string p_ETI_ACT { get { return Cache[26] ?? Load(26, 26, 1); } }
        public static string a_ACT { get { return Cache[27] ?? Load(27, 27, 1); } }
        public static string p_ETI_ACC { get { return Cache[28] ?? Load(28, 28, 1); } }
        public static string a_ACC { get { return Cache[29] ?? Load(29, 29, 1); } }
        public static string sBasR { get { return Cache[30] ?? Load(30, 30, 1); } }
        public static string p_FE_HDA { get { return Cache[31] ?? Load(31, 31, 1); } }
    }
}
