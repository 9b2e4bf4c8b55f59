using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class E_
    {
        /// <summary>
        /// The store of the insert's hidden strings, which its holders below (TXT_Msg, TXT_Var, TXT_ and PRF01) read as
        /// properties. The text of its strings is not in the source: the store is a blank placeholder, one space for
        /// each byte that the accessors read, with one cache slot for each accessor.
        /// </summary>
        internal static readonly byte[] txtData;
        internal static readonly string[] txtCache;

        static E_()
        {
            txtData = new byte[42];
            for (int i = 0; i < txtData.Length; i++)
            {
                txtData[i] = 0x20;
            }
            txtCache = new string[42];
        }

        internal static string txtLoad(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(txtData, offset, count);
            txtCache[index] = value;
            return value;
        }
    }

    /// <summary>The insert's messages and prompts: hidden strings, read from E_'s store.</summary>
    internal static class TXT_Msg
    {
        public static string INF04 { get { return E_.txtCache[0] ?? E_.txtLoad(0, 0, 1); } }
        public static string INF04_msg { get { return E_.txtCache[1] ?? E_.txtLoad(1, 1, 1); } }
        public static string INF10 { get { return E_.txtCache[2] ?? E_.txtLoad(2, 2, 1); } }
        public static string INF10_msg { get { return E_.txtCache[3] ?? E_.txtLoad(3, 3, 1); } }
        public static string INF { get { return E_.txtCache[4] ?? E_.txtLoad(4, 4, 1); } }
        public static string INF4_Msg { get { return E_.txtCache[5] ?? E_.txtLoad(5, 5, 1); } }
        public static string INF4_m2 { get { return E_.txtCache[6] ?? E_.txtLoad(6, 6, 1); } }
        public static string INF4_m3 { get { return E_.txtCache[7] ?? E_.txtLoad(7, 7, 1); } }
        public static string INF4_m4 { get { return E_.txtCache[8] ?? E_.txtLoad(8, 8, 1); } }
        public static string INF4_m5 { get { return E_.txtCache[9] ?? E_.txtLoad(9, 9, 1); } }
        public static string INFs3 { get { return E_.txtCache[10] ?? E_.txtLoad(10, 10, 1); } }
        public static string INF1 { get { return E_.txtCache[11] ?? E_.txtLoad(11, 11, 1); } }
        public static string FatG01 { get { return E_.txtCache[12] ?? E_.txtLoad(12, 12, 1); } }
        public static string FatG02 { get { return E_.txtCache[13] ?? E_.txtLoad(13, 13, 1); } }
        public static string FatG03 { get { return E_.txtCache[14] ?? E_.txtLoad(14, 14, 1); } }
        public static string INF1_msg { get { return E_.txtCache[15] ?? E_.txtLoad(15, 15, 1); } }
    }

    /// <summary>The insert's list entries, separator, settings file name and route tags: hidden strings, read from E_'s store.</summary>
    internal static class TXT_Var
    {
        public static string None { get { return E_.txtCache[16] ?? E_.txtLoad(16, 16, 1); } }
        public static string Var28 { get { return E_.txtCache[17] ?? E_.txtLoad(17, 17, 1); } }
        public static string Span01 { get { return E_.txtCache[18] ?? E_.txtLoad(18, 18, 1); } }
        public static string SH0 { get { return E_.txtCache[19] ?? E_.txtLoad(19, 19, 1); } }
        public static string N0 { get { return E_.txtCache[20] ?? E_.txtLoad(20, 20, 1); } }
        public static string SH5 { get { return E_.txtCache[21] ?? E_.txtLoad(21, 21, 1); } }
        public static string SH10 { get { return E_.txtCache[22] ?? E_.txtLoad(22, 22, 1); } }
        public static string SH4 { get { return E_.txtCache[23] ?? E_.txtLoad(23, 23, 1); } }
        public static string SH9 { get { return E_.txtCache[24] ?? E_.txtLoad(24, 24, 1); } }
        public static string Hff { get { return E_.txtCache[25] ?? E_.txtLoad(25, 25, 1); } }
        public static string Hf { get { return E_.txtCache[26] ?? E_.txtLoad(26, 26, 1); } }
        public static string HfI { get { return E_.txtCache[27] ?? E_.txtLoad(27, 27, 1); } }
        public static string HfF { get { return E_.txtCache[28] ?? E_.txtLoad(28, 28, 1); } }
        public static string SHff { get { return E_.txtCache[29] ?? E_.txtLoad(29, 29, 1); } }
    }

    /// <summary>The insert's empty and false values: hidden strings, read from E_'s store.</summary>
    internal static class TXT_
    {
        public static string F_V { get { return E_.txtCache[30] ?? E_.txtLoad(30, 30, 1); } }
        public static string P_False { get { return E_.txtCache[31] ?? E_.txtLoad(31, 31, 1); } }
    }

    /// <summary>The insert's pick prompts, tolerance dialog and transaction names: hidden strings, read from E_'s store.</summary>
    internal static class PRF01
    {
        public static string U1 { get { return E_.txtCache[32] ?? E_.txtLoad(32, 32, 1); } }
        public static string D4U1 { get { return E_.txtCache[33] ?? E_.txtLoad(33, 33, 1); } }
        public static string D4U2 { get { return E_.txtCache[34] ?? E_.txtLoad(34, 34, 1); } }
        public static string D4U3 { get { return E_.txtCache[35] ?? E_.txtLoad(35, 35, 1); } }
        public static string msg08 { get { return E_.txtCache[36] ?? E_.txtLoad(36, 36, 1); } }
        public static string msg09 { get { return E_.txtCache[37] ?? E_.txtLoad(37, 37, 1); } }
        public static string m01_0 { get { return E_.txtCache[38] ?? E_.txtLoad(38, 38, 1); } }
        public static string Pt402 { get { return E_.txtCache[39] ?? E_.txtLoad(39, 39, 1); } }
        public static string Pt403 { get { return E_.txtCache[40] ?? E_.txtLoad(40, 40, 1); } }
        public static string Pt400 { get { return E_.txtCache[41] ?? E_.txtLoad(41, 41, 1); } }

        /// <summary>The built-in parameters the insert reads, each named by Revit's id for it, as ecpic_148 casts them.</summary>
        public const BuiltInParameter m_1001365L = (BuiltInParameter)(-1001365);
        public const BuiltInParameter m_1005166L = (BuiltInParameter)(-1005166);
        public const BuiltInParameter m_1140118L = (BuiltInParameter)(-1140118);
        public const BuiltInParameter m_1140123L = (BuiltInParameter)(-1140123);
        public const BuiltInParameter m_1140126L = (BuiltInParameter)(-1140126);
        public const BuiltInParameter m_2126759L = (BuiltInParameter)(-2126759);
    }
}
