// Stand-in for Revit's API: a line pattern: a name and its dash, space and dot segments.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class LinePattern
    {
        private List<LinePatternSegment> m_segments = new List<LinePatternSegment>();
        public string Name { get; set; }
        public void SetSegments(IList<LinePatternSegment> segments) => m_segments = new List<LinePatternSegment>(segments);
    }

    public class LinePatternSegment
    {
        public LinePatternSegmentType Type { get; set; }
        public double Length { get; set; }
    }
}
