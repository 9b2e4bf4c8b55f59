namespace BIM
{
    /// <summary>
    /// Hidden strings: the imperial names of the conduit and cable-tray size terms the bill of materials maps (BOM_Merge_Conduits_and_Cable_Trays_MF.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class SchedTermsMapped_Imperial
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static SchedTermsMapped_Imperial()
        {
            Data = new byte[12];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[12];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string CONDUIT_SIZE { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string CONDUIT_TRADE_SIZE { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string CONDUIT_WIDTH { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string CONDUIT_HEIGHT { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string CONDUIT_USABLE_INTERIOR_WIDTH { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string CONDUIT_USABLE_INTERIOR_HEIGHT { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string CONDUIT_DUCT_SERVICE_WIDTH { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string CONDUIT_DUCT_SERVICE_HEIGHT { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string CONDUIT_DUCT_SERVICE_CORE_DEPTH { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string CONDUIT_OVERALL_DIAMETER { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string CONDUIT_OVERALL_WIDTH { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string CONDUIT_OVERALL_HEIGHT { get { return Cache[11] ?? Load(11, 11, 1); } }
    }
}
