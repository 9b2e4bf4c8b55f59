namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    /// <summary>
    /// Hidden strings of the replace-ducts step (PIC_V/V.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class TTxt
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static TTxt()
        {
            Data = new byte[36];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[36];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string ESLw { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string ESLi { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string ESLe { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string VSEP { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string Pfd { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string Pfs { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string Pfr { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string TLey { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string VFE { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string ETD { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string VFN { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string FRE { get { return Cache[11] ?? Load(11, 11, 1); } }
        public static string PYes { get { return Cache[12] ?? Load(12, 12, 1); } }
        public static string PN { get { return Cache[13] ?? Load(13, 13, 1); } }
        public static string PA { get { return Cache[14] ?? Load(14, 14, 1); } }
        public static string PEM { get { return Cache[15] ?? Load(15, 15, 1); } }
        public static string VBH { get { return Cache[16] ?? Load(16, 16, 1); } }
        public static string PH { get { return Cache[17] ?? Load(17, 17, 1); } }
        public static string VOD { get { return Cache[18] ?? Load(18, 18, 1); } }
        public static string VES { get { return Cache[19] ?? Load(19, 19, 1); } }
        public static string VSF { get { return Cache[20] ?? Load(20, 20, 1); } }
        public static string PD { get { return Cache[21] ?? Load(21, 21, 1); } }
        public static string PNoDucts { get { return Cache[22] ?? Load(22, 22, 1); } }
        public static string PRUF { get { return Cache[23] ?? Load(23, 23, 1); } }
        public static string SRD { get { return Cache[24] ?? Load(24, 24, 1); } }
        public static string RFWu { get { return Cache[25] ?? Load(25, 25, 1); } }
        public static string SRA { get { return Cache[26] ?? Load(26, 26, 1); } }
        public static string PMBds { get { return Cache[27] ?? Load(27, 27, 1); } }
        public static string PLOD { get { return Cache[28] ?? Load(28, 28, 1); } }
        public static string PAPA { get { return Cache[29] ?? Load(29, 29, 1); } }
        public static string PBHD { get { return Cache[30] ?? Load(30, 30, 1); } }
        public static string PFEF { get { return Cache[31] ?? Load(31, 31, 1); } }
        public static string PFA { get { return Cache[32] ?? Load(32, 32, 1); } }
        public static string PFJ { get { return Cache[33] ?? Load(33, 33, 1); } }
        public static string TAW { get { return Cache[34] ?? Load(34, 34, 1); } }
        public static string ECPw { get { return Cache[35] ?? Load(35, 35, 1); } }
    }
}
