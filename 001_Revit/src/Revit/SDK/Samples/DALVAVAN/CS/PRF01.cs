namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Hidden prompts and transaction names of the conduit routing command (E_.cs), read as
    /// properties. Its m_...L members are built-in parameters, not strings, and are not here.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class PRF01
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static PRF01()
        {
            Data = new byte[10];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[10];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string U1 { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string D4U1 { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string D4U2 { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string D4U3 { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string msg08 { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string msg09 { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string m01_0 { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string Pt402 { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string Pt403 { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string Pt400 { get { return Cache[9] ?? Load(9, 9, 1); } }
    }
}
