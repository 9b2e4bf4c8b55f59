namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Hidden messages of the conduit routing command (E_.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class TXT_Msg
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static TXT_Msg()
        {
            Data = new byte[16];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[16];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string INF04 { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string INF04_msg { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string INF10 { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string INF10_msg { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string INF { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string INF4_Msg { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string INF4_m2 { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string INF4_m3 { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string INF4_m4 { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string INF4_m5 { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string INFs3 { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string INF1 { get { return Cache[11] ?? Load(11, 11, 1); } }
        public static string FatG01 { get { return Cache[12] ?? Load(12, 12, 1); } }
        public static string FatG02 { get { return Cache[13] ?? Load(13, 13, 1); } }
        public static string FatG03 { get { return Cache[14] ?? Load(14, 14, 1); } }
        public static string INF1_msg { get { return Cache[15] ?? Load(15, 15, 1); } }
    }
}
