// Stand-in for Revit's API: enums of lines, text and views that the add-in names.
namespace Autodesk.Revit.DB
{
    public enum GraphicsStyleType { Projection, Cut }
    public enum LinePatternSegmentType { Dash, Space, Dot }
    public enum HorizontalTextAlignment { Left, Center, Right }
    public enum VerticalTextAlignment { Top, Middle, Bottom }
    public enum TextNoteLeaderTypes { TNLT_ARC_L, TNLT_ARC_R, TNLT_STRAIGHT_L, TNLT_STRAIGHT_R }
    public enum ViewFamily { Invalid, FloorPlan, CeilingPlan, Elevation, Section, ThreeDimensional, Drafting, Legend, Schedule, Sheet }
    public enum ElementTypeGroup { TextNoteType, WallType }
    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }
    public enum PlanViewPlane { TopClipPlane, CutPlane, BottomClipPlane, UnderlayBottom, ViewDepthPlane }
}
