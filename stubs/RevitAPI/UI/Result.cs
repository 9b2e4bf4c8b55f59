// Stand-in for Revit's API: how a command or an application's start ended.
namespace Autodesk.Revit.UI
{
    public enum Result { Cancelled = 1, Succeeded = 0, Failed = -1 }
}
