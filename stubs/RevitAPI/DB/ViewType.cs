// Stand-in for Revit's API: the kinds of view.
namespace Autodesk.Revit.DB
{
    public enum ViewType { Undefined, FloorPlan, CeilingPlan, Elevation, Section, ThreeD, Schedule, DrawingSheet, Legend, DraftingView, EngineeringPlan, AreaPlan, Detail, ProjectBrowser, PanelSchedule }
}
