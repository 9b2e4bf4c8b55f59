namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Hidden strings of the conduit routing command (E_.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class TXT_Var
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static TXT_Var()
        {
            Data = new byte[14];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[14];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string None { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string Var28 { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string Span01 { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string SH0 { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string N0 { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string SH5 { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string SH10 { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string SH4 { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string SH9 { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string Hff { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string Hf { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string HfI { get { return Cache[11] ?? Load(11, 11, 1); } }
        public static string HfF { get { return Cache[12] ?? Load(12, 12, 1); } }
        public static string SHff { get { return Cache[13] ?? Load(13, 13, 1); } }
    }
}
