// Stand-in for Revit's API: a plan view of one level, with its view range.
namespace Autodesk.Revit.DB
{
    public class ViewPlan : View
    {
        private PlanViewRange m_range = new PlanViewRange();
        protected internal ViewPlan() { ViewType = ViewType.FloorPlan; }

        public PlanViewRange GetViewRange() => m_range.Copy();
        public void SetViewRange(PlanViewRange newViewRange)
        {
            var o = m_range; Log(() => m_range = o);
            m_range = newViewRange.Copy();
        }

        /// <summary>A plan of the level, of the view type (a floor or ceiling plan type), named after the level.</summary>
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType vft) || !(document.GetElement(levelId) is Level lv))
                throw new Autodesk.Revit.Exceptions.ArgumentException("No such view type or level.");
            var v = new ViewPlan { LevelId = levelId, Category = document.GetCategory(new ElementId(BuiltInCategory.OST_Views)) };
            if (vft.ViewFamily == ViewFamily.CeilingPlan) v.ViewType = ViewType.CeilingPlan;
            v.SetName(lv.Name);
            v.SetTypeId(viewFamilyTypeId);
            return document.AddElement(v);
        }
    }
}
