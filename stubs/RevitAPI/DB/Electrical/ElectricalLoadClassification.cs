// Stand-in for Revit's API: a load classification (lighting, power...).
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalLoadClassification : Element
    {
        protected internal ElectricalLoadClassification() { }
    }
}
