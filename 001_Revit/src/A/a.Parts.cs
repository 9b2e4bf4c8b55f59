using Revit.SDK.Samples.DALVAVAN.CS;

namespace A
{
    /// <summary>
    /// The members of a that the parts of B brought into the build without a command of their own
    /// call and no other part of a holds. Where class PIC does the work under its readable name,
    /// the member hands on to it.
    /// </summary>
    internal partial class a
    {
        /// <summary>A number as text, scaled and rounded, with or without trailing zeros: PIC.num_to_str.</summary>
        public static string A(double value, bool toMillimetres, double factor, int decimals, bool withoutZeros) { return PIC.num_to_str(value, toMillimetres, factor, decimals, withoutZeros); }

        /// <summary>A number as text with the given decimals: PIC.num_to_str.</summary>
        public static string A(double value, int decimals) { return PIC.num_to_str(value, false, 1.0, decimals); }
    }
}
