using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Element tests of the selection filters, made of PIC's own connector tests.
    /// </summary>
    public static class ElemUtil
    {
        /// <summary>
        /// A run piece (conduit, tray or one of their fittings) that, with com_conector, has a conduit
        /// or tray connector, and, with so_livre, a free one.
        /// </summary>
        public static bool ValidaTubulacao(Element elem, bool com_conector, bool so_livre)
        {
            if (elem == null || elem.Category == null || !PIC.eh_eletroduto(elem)) return false;
            if (!com_conector || !(elem is FamilyInstance)) return true;
            return PIC.tem_conector_para_eletroduto(elem, so_livre);
        }

        /// <summary>
        /// A symbol (a family instance that is no run piece) or a fitting that is no elbow (an elbow
        /// joins exactly two connectors); with com_conector it must have a conduit or tray connector.
        /// </summary>
        public static bool IsSymOuCnxSemCurva(Element elem, bool com_conector)
        {
            FamilyInstance fi = elem as FamilyInstance;
            if (fi == null || fi.Category == null) return false;
            if (PIC.eh_eletroduto(fi) && fi.MEPModel.ConnectorManager.Connectors.Size == 2) return false;
            return !com_conector || PIC.tem_conector_para_eletroduto(fi, false);
        }
    }
}
