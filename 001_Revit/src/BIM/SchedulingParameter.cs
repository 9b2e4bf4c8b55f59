namespace BIM
{
    /// <summary>
    /// Hidden strings: the names of the shared parameters the bill of materials reads and adds (BOM_Merge_Conduits_and_Cable_Trays_MF.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class SchedulingParameter
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static SchedulingParameter()
        {
            Data = new byte[1];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[1];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string TXT_DRADEREX_ConnectedConduitsOrCableTraysID { get { return Cache[0] ?? Load(0, 0, 1); } }
    }
}
