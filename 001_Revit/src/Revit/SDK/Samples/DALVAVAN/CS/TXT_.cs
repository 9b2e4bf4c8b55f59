namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Hidden strings of the conduit routing command (E_.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class TXT_
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static TXT_()
        {
            Data = new byte[2];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[2];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string F_V { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string P_False { get { return Cache[1] ?? Load(1, 1, 1); } }
    }
}
