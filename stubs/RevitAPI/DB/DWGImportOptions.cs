// Stand-in for Revit's API: the options of a DWG import. The import itself is Revit's: Document.Import records it
// as an ImportInstance.
namespace Autodesk.Revit.DB
{
    public class DWGImportOptions
    {
        public ImportColorMode ColorMode { get; set; } = ImportColorMode.Preserved;
        public ImportUnit Unit { get; set; } = ImportUnit.Default;
        public double CustomScale { get; set; } = 1;
        public bool OrientToView { get; set; }
        public ImportPlacement Placement { get; set; } = ImportPlacement.Centered;
        public bool ThisViewOnly { get; set; }
        public XYZ ReferencePoint { get; set; }
    }

    public enum ImportColorMode { Inverted, Preserved, BlackAndWhite }
    public enum ImportUnit { Default, Foot, Inch, Meter, Decimeter, Centimeter, Millimeter, Custom }
    public enum ImportPlacement { Origin, Centered, Shared, Site }
}
