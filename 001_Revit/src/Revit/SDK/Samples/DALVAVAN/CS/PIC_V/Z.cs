using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    // Written from ButtonEE7Parameter's call: no file holds this class.
    public static class Z
    {
        /// <summary>
        /// The number the next order takes: one more than the elements of e1_g's document whose
        /// "Herstellungskommentar" already holds an order.
        /// </summary>
        public static string pz1_strgetCountForNewOrders()
        {
            int n = 0;
            foreach (Element e in new FilteredElementCollector(V.e1_g.Document).WhereElementIsNotElementType())
            {
                Parameter p = e.LookupParameter("Herstellungskommentar");
                if (p != null && p.HasValue && !string.IsNullOrEmpty(p.AsString())) n++;
            }
            return (n + 1).ToString();
        }
    }
}
