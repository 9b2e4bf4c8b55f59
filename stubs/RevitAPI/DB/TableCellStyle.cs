// Stand-in for Revit's API: the look of a schedule's cell (what a row copies from the one above); a drawing
// matter, so it holds nothing the stand-in reads.
namespace Autodesk.Revit.DB
{
    public class TableCellStyle
    {
        public TableCellStyle() { }
        public TableCellStyle(TableCellStyle other) { }
    }
}
