// Stand-in for Revit's API: a document's settings: its categories and its electrical setup.
namespace Autodesk.Revit.DB
{
    public class Settings
    {
        private readonly Document m_doc;
        internal Settings(Document doc) { m_doc = doc; }
        public Categories Categories => new Categories(m_doc);
        public Autodesk.Revit.DB.Electrical.ElectricalSetting ElectricalSetting => m_doc.ElectricalSetting;
    }
}
