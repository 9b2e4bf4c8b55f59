using Autodesk.Revit.DB;
using BIM;

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// The schedule the bill of materials fills (B.A(bool)): prefix is its name, and A tells
        /// whether a schedule bears that name (case aside).
        /// </summary>
        internal class B_Sch1
        {
            public string prefix;

            public bool A(ViewSchedule schedule)
            {
                return schedule != null && prefix != null && schedule.Name.ToUpper() == prefix.ToUpper();
            }
        }

        /// <summary>
        /// True for the schedule that the bill of materials imports (Values.Segment_Schedule, by
        /// its name, case aside).
        /// </summary>
        static bool FilterFunction(ViewSchedule schedule)
        {
            return schedule != null && schedule.Name.ToUpper() == Values.Segment_Schedule.ToUpper();
        }
    }
}
