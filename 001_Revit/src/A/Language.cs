namespace Msg
{
    /// <summary>
    /// Hidden strings of Transform (Transform.cs).
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class Language
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static Language()
        {
            Data = new byte[6];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[6];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string Information() { return Cache[0] ?? Load(0, 0, 1); }
        public static string MsgMoreSystemInResur() { return Cache[1] ?? Load(1, 1, 1); }
        public static string Transform() { return Cache[2] ?? Load(2, 2, 1); }
        public static string Ok() { return Cache[3] ?? Load(3, 3, 1); }
        public static string MsgTransformComplete() { return Cache[4] ?? Load(4, 4, 1); }
        public static string MsgErrorCanNotTransformTheTape() { return Cache[5] ?? Load(5, 5, 1); }
    }
}
