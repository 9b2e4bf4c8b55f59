// Stand-in for Revit's API: a leader of a text note, from the note to its end point.
namespace Autodesk.Revit.DB
{
    public class Leader
    {
        internal Leader(XYZ anchor) { End = anchor; Elbow = anchor; }
        public XYZ Elbow { get; set; }
        public XYZ End { get; set; }
    }
}
