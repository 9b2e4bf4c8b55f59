// Stand-in for Revit's API: a document's electrical setup: voltages, distribution systems, wire types and their parts.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSetting
    {
        private readonly Document m_doc;
        internal ElectricalSetting(Document doc) { m_doc = doc; }
    }
}
