using System.Text;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// The texts that PIC_V.V and resBuf start from, kept like the add-in's other hidden strings: a byte
    /// store read through one accessor per text. The store is a blank placeholder (see TextRes.Store.cs).
    /// </summary>
    internal static partial class TextRes
    {
        internal static byte[] bhy;
        internal static string[] bhz;

        static string bia(int index, int offset, int count)
        {
            string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value;
            return value;
        }

        public static string GetStr() { return bhz[0] ?? bia(0, 0, 1); }
        public static string GetSeed() { return bhz[1] ?? bia(1, 1, 1); }
        public static string GetNPic() { return bhz[2] ?? bia(2, 2, 1); }
        public static string GetLineStyleFia() { return bhz[3] ?? bia(3, 3, 1); }
    }
}
