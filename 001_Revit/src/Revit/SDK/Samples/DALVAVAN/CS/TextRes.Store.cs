namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Fills TextRes's store once with a blank placeholder: the texts are not in the first commit.
    /// </summary>
    internal static partial class TextRes
    {
        static TextRes()
        {
            bhy = new byte[4];
            for (int i = 0; i < bhy.Length; i++) bhy[i] = 0x20;
            bhz = new string[4];
        }
    }
}
