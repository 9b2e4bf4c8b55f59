using System.Collections.Generic;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// What PIC.get_list hands the list dialog and reads back: the items, the chosen index (or, with
    /// m_mult_select, the chosen items in m_LstItems), the title, the description and the width in
    /// characters (0 leaves the dialog's own width).
    /// </summary>
    public class ListBoxParam
    {
        public int m_Index;
        public List<string> m_LstItems;
        public string m_Titulo;
        public string m_Descricao;
        public int m_Width;
        public bool m_mult_select;
    }
}
