using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        private void A(object ba, EventArgs bb)
        {
            StoreValues();
            if(ave.modeless) {
                if(ave.m_actOk.Equals(asa.auj.CN()) && ave.ldat_aux != null && ave.ldat_aux.Count > 1) {
                    string bc = asa.auj.F();
                    string bd = asa.auj.F();
                    if(ave.ldat_aux.Count > 2) {
                        bc = PIC.list_to_str(ave.ldat_aux, asa.auj.Cn());
                    }
                    if(!bc.Contains(asa.auj.CO())) {
                        bc = asa.auj.F();
                    }
                    if(PIC_V.V.e2_g != null && PIC_V.V.e2_g.IsValidObject
                        && PIC_V.V.e3_g != null && PIC_V.V.e3_g.IsValidObject) {
                        Parameter be = PIC_V.V.e3_g.LookupParameter(asa.auj.Co());
                        if(be != null && be.StorageType == StorageType.String && be.HasValue) {
                            System.Collections.Generic.List<string> bf = PIC.str_to_list(be.AsString().Trim(), asa.auj.CP());
                            string bg = global::A.a.A(PIC_V.V.e2_g.Id, null, false, asa.auj.F());
                            string bh = global::A.a.A(PIC_V.V.e3_g.Id, null, false, asa.auj.F());
                            if(bf != null && bf.Count > 0) {
                                foreach(string bj in bf) {
                                    if(bj.StartsWith(bg) && bj.EndsWith(bh)) {
                                        bd = bj;
                                    }
                                }
                            }
                        }
                    }
                    if(!bd.Equals(bc)) {
                        if(TaskDialog.Show(asa.auj.Bw(),
                            asa.auj.Cp(),
                            TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes)
                            == TaskDialogResult.Yes) {
                            global::A.a.bdn(9, ave);
                            PIC_V.V.idx_myEE7ActionParameter = 1;
                            ext_EE7.Raise();
                        }
                    }
                    Close();
                    return;
                }
                if(ave.m_actOk.Equals(asa.auj.CQ())) {
                    PIC_V.V.l_DatInsTubM = ave;
                    PIC_V.V.idx_myEE7ActionParameter = 2;
                    ext_EE7.Raise();
                    return;
                }
                Close();
            }
        }

        private void a(object ba, EventArgs bb)
        {
            if(ave.m_processa_campos_se_cancelar) {
                StoreValues();
            }
            if(ave.modeless) {
                Close();
            }
        }

        private void B(object ba, EventArgs bb)
        {
            if(ave.modeless) {
                PIC_V.V.PosDCL03[0] = Location.X;
                PIC_V.V.PosDCL03[1] = Location.Y;
                if(ave.m_actOk.Equals(asa.auj.CM())) {
                    System.Collections.Generic.List<string> bd = PIC_V.V.lpreSel01;
                    if(bd != null && bd.Count > 0 && bd[0].Length > 1) {
                        bd[0] = asa.auj.d() + bd[0].Substring(1);
                        PIC_V.V.lpreSel01 = new System.Collections.Generic.List<string>(bd);
                    }
                }
            }
        }
    }
}
