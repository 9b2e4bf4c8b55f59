// Stand-in for Revit's API: the look of a schedule's cell (what a row copies from the one above): its font's
// weight and alignment, kept as set; a drawing matter, so nothing else reads them.
namespace Autodesk.Revit.DB
{
    public class TableCellStyle
    {
        public TableCellStyle() { }
        public TableCellStyle(TableCellStyle other)
        {
            IsFontBold = other.IsFontBold;
            FontHorizontalAlignment = other.FontHorizontalAlignment;
            FontVerticalAlignment = other.FontVerticalAlignment;
        }
        public bool IsFontBold { get; set; }
        public HorizontalAlignmentStyle FontHorizontalAlignment { get; set; }
        public VerticalAlignmentStyle FontVerticalAlignment { get; set; }
    }

    public enum HorizontalAlignmentStyle { Left, Center, Right }
    public enum VerticalAlignmentStyle { Top, Middle, Bottom }
}
