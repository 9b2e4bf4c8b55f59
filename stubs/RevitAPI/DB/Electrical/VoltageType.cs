// Stand-in for Revit's API: a voltage the project uses.
namespace Autodesk.Revit.DB.Electrical
{
    public class VoltageType : ElementType
    {
        protected internal VoltageType() { }
    }
}
