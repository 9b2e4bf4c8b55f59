/*
 * Serves one-character strings decoded on demand from a fixed 29-byte store. Each accessor owns
 * the cache slot and the byte at the same position. The static constructor fills the store and
 * sizes the cache before any accessor runs. An accessor's first call decodes its byte through
 * Load, and later calls return the cached string.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    /// <summary>
    /// Hidden strings of the fitting-pieces step (PIC_V/B.cs).
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class Sep3D
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static Sep3D()
        {
            // Data and Cache both hold 29 entries, one for each accessor, so indices 0 to 28 stay
            // in range for both arrays.
            Data = new byte[29];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[29];
        }

        /// <summary>
        /// Load decodes count bytes from offset, keeps the result in slot index and returns it. A
        /// decoded string is never null, so a slot is decoded again only when concurrent first
        /// calls each find it empty.
        /// </summary>
        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string AboutMe() { return Cache[0] ?? Load(0, 0, 1); }
        /// <summary>
        /// GEN1.B uses this string as the required start of an annotation symbol's type name.
        /// </summary>
        public static string pvc() { return Cache[1] ?? Load(1, 1, 1); }
        public static string Va1() { return Cache[2] ?? Load(2, 2, 1); }
        public static string Vac() { return Cache[3] ?? Load(3, 3, 1); }
        public static string Ve1() { return Cache[4] ?? Load(4, 4, 1); }
        public static string VeI() { return Cache[5] ?? Load(5, 5, 1); }
        public static string Vec() { return Cache[6] ?? Load(6, 6, 1); }
        public static string Vea() { return Cache[7] ?? Load(7, 7, 1); }
        public static string Y() { return Cache[8] ?? Load(8, 8, 1); }
        public static string Dv() { return Cache[9] ?? Load(9, 9, 1); }
        public static string Cs() { return Cache[10] ?? Load(10, 10, 1); }
        public static string VeD() { return Cache[11] ?? Load(11, 11, 1); }
        public static string Vd() { return Cache[12] ?? Load(12, 12, 1); }
        public static string Vbd() { return Cache[13] ?? Load(13, 13, 1); }
        public static string Ve() { return Cache[14] ?? Load(14, 14, 1); }
        public static string Vde() { return Cache[15] ?? Load(15, 15, 1); }
        public static string VBD() { return Cache[16] ?? Load(16, 16, 1); }
        public static string GNB() { return Cache[17] ?? Load(17, 17, 1); }
        public static string GNN() { return Cache[18] ?? Load(18, 18, 1); }
        public static string GNE() { return Cache[19] ?? Load(19, 19, 1); }
        public static string GNV() { return Cache[20] ?? Load(20, 20, 1); }
        public static string GNM() { return Cache[21] ?? Load(21, 21, 1); }
        public static string GNW() { return Cache[22] ?? Load(22, 22, 1); }
        public static string GND() { return Cache[23] ?? Load(23, 23, 1); }
        public static string GNQ() { return Cache[24] ?? Load(24, 24, 1); }
        public static string GNC() { return Cache[25] ?? Load(25, 25, 1); }
        public static string GNK() { return Cache[26] ?? Load(26, 26, 1); }
        public static string GNS() { return Cache[27] ?? Load(27, 27, 1); }
        /// <summary>
        /// This accessor uses index 28, the highest the 29-entry arrays allow, so any further
        /// accessor needs both arrays enlarged.
        /// </summary>
        public static string GNA() { return Cache[28] ?? Load(28, 28, 1); }
    }
}
