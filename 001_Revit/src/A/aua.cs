using Autodesk.Revit.DB;

namespace A
{
    /// <summary>
    /// The state that B.b(bool) (B.CumulativeReport.cs) shares with its schedule lookup: the report's name, and the
    /// test that a schedule bears it (letter case ignored, as the rename check beside it compares).
    /// </summary>
    internal sealed class aua
    {
        public string bgy;

        internal bool A(ViewSchedule schedule)
        {
            return schedule.Name.ToUpper() == bgy.ToUpper();
        }
    }
}
