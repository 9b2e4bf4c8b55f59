// Stand-in for Revit's API: a scheme that names a panel's circuits (an element by its name).
namespace Autodesk.Revit.DB.Electrical
{
    public class CircuitNamingScheme : Element
    {
        protected internal CircuitNamingScheme() { }
    }
}
