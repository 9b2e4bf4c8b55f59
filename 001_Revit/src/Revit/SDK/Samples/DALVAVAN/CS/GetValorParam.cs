/*
 * Plain holder of public fields with no methods or constructor, so callers fill it and other code
 * reads it. Most fields come in groups of 25 slots numbered 01 to 25, one group each of strings,
 * ints, doubles, bools, string lists and string-keyed dictionaries of string lists. Nothing in the
 * class ties a slot in one group to the same number in another. No field has an initializer, so
 * reference fields start null, numbers zero and bools false, and each list or dictionary must be
 * created before use.
 */
using System.Collections.Generic;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public class GetValorParam
    {
        /// <summary>
        /// Flag and coordinate pair default to false, 0 and 0; no range is enforced on the ints
        /// here.
        /// </summary>
        public bool modeless;
        public int posX;
        public int posY;

        /// <summary>
        /// Both lists start null, so a caller must assign an instance before calling Add or reading
        /// Count.
        /// </summary>
        public List<string> ldat_aux;
        public List<string> ldat_aux1;                

        /// <summary>
        /// processando starts false and the two strings start null until a caller sets them.
        /// </summary>
        public bool processando;
        public string m_actOk;
        public string str_aux;

        /// <summary>
        /// The four int lists start null, while the scalar ints below them start at zero.
        /// </summary>
        public List<int>    v_lw;
        public List<int>    v_lh;
        public List<int>    v_lhm;
        public List<int>    v_lhchg;
        public int v_spc;
        public int v_tot_lin;
        public int v_y_delta;
        public int press_button;

        /// <summary>
        /// Twenty-five string slots, each null until assigned.
        /// </summary>
        public string m_tit01;
        public string m_tit02;
        public string m_tit03;
        public string m_tit04;
        public string m_tit05;
        public string m_tit06;
        public string m_tit07;
        public string m_tit08;
        public string m_tit09;
        public string m_tit10;
        public string m_tit11;
        public string m_tit12;
        public string m_tit13;
        public string m_tit14;
        public string m_tit15;
        public string m_tit16;
        public string m_tit17;
        public string m_tit18;
        public string m_tit19;
        public string m_tit20;
        public string m_tit21;
        public string m_tit22;
        public string m_tit23;
        public string m_tit24;
        public string m_tit25;

        /// <summary>
        /// Int slots default to 0, so an unset slot reads as zero rather than as missing.
        /// </summary>
        public int m_edt_w01;
        public int m_edt_w02;
        public int m_edt_w03;
        public int m_edt_w04;
        public int m_edt_w05;
        public int m_edt_w06;
        public int m_edt_w07;
        public int m_edt_w08;
        public int m_edt_w09;
        public int m_edt_w10;
        public int m_edt_w11;
        public int m_edt_w12;
        public int m_edt_w13;
        public int m_edt_w14;
        public int m_edt_w15;
        public int m_edt_w16;
        public int m_edt_w17;
        public int m_edt_w18;
        public int m_edt_w19;
        public int m_edt_w20;
        public int m_edt_w21;
        public int m_edt_w22;
        public int m_edt_w23;
        public int m_edt_w24;
        public int m_edt_w25;

        /// <summary>
        /// Same shape as the group above: 25 ints defaulting to 0 with no bounds checked.
        /// </summary>
        public int m_w01;
        public int m_w02;
        public int m_w03;
        public int m_w04;
        public int m_w05;
        public int m_w06;
        public int m_w07;
        public int m_w08;
        public int m_w09;
        public int m_w10;
        public int m_w11;
        public int m_w12;
        public int m_w13;
        public int m_w14;
        public int m_w15;
        public int m_w16;
        public int m_w17;
        public int m_w18;
        public int m_w19;
        public int m_w20;
        public int m_w21;
        public int m_w22;
        public int m_w23;
        public int m_w24;
        public int m_w25;

        /// <summary>
        /// Another 25 ints that default to 0; nothing here keeps them in step with the other int
        /// groups.
        /// </summary>
        public int m_h01;
        public int m_h02;
        public int m_h03;
        public int m_h04;
        public int m_h05;
        public int m_h06;
        public int m_h07;
        public int m_h08;
        public int m_h09;
        public int m_h10;
        public int m_h11;
        public int m_h12;
        public int m_h13;
        public int m_h14;
        public int m_h15;
        public int m_h16;
        public int m_h17;
        public int m_h18;
        public int m_h19;
        public int m_h20;
        public int m_h21;
        public int m_h22;
        public int m_h23;
        public int m_h24;
        public int m_h25;

        /// <summary>
        /// Each list slot is null rather than empty until assigned; reading Count on an unassigned
        /// slot throws NullReferenceException.
        /// </summary>
        public List<string> m_lst01;
        public List<string> m_lst02;
        public List<string> m_lst03;
        public List<string> m_lst04;
        public List<string> m_lst05;
        public List<string> m_lst06;
        public List<string> m_lst07;
        public List<string> m_lst08;
        public List<string> m_lst09;
        public List<string> m_lst10;
        public List<string> m_lst11;
        public List<string> m_lst12;
        public List<string> m_lst13;
        public List<string> m_lst14;
        public List<string> m_lst15;
        public List<string> m_lst16;
        public List<string> m_lst17;
        public List<string> m_lst18;
        public List<string> m_lst19;
        public List<string> m_lst20;
        public List<string> m_lst21;
        public List<string> m_lst22;
        public List<string> m_lst23;
        public List<string> m_lst24;
        public List<string> m_lst25;

        /// <summary>
        /// Each dictionary maps a string key to a list of strings; the dictionary and every value
        /// list must be created by the caller, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        public Dictionary<string, List<string>> m_dic01;
        public Dictionary<string, List<string>> m_dic02;
        public Dictionary<string, List<string>> m_dic03;
        public Dictionary<string, List<string>> m_dic04;
        public Dictionary<string, List<string>> m_dic05;
        public Dictionary<string, List<string>> m_dic06;
        public Dictionary<string, List<string>> m_dic07;
        public Dictionary<string, List<string>> m_dic08;
        public Dictionary<string, List<string>> m_dic09;
        public Dictionary<string, List<string>> m_dic10;
        public Dictionary<string, List<string>> m_dic11;
        public Dictionary<string, List<string>> m_dic12;
        public Dictionary<string, List<string>> m_dic13;
        public Dictionary<string, List<string>> m_dic14;
        public Dictionary<string, List<string>> m_dic15;
        public Dictionary<string, List<string>> m_dic16;
        public Dictionary<string, List<string>> m_dic17;
        public Dictionary<string, List<string>> m_dic18;
        public Dictionary<string, List<string>> m_dic19;
        public Dictionary<string, List<string>> m_dic20;
        public Dictionary<string, List<string>> m_dic21;
        public Dictionary<string, List<string>> m_dic22;
        public Dictionary<string, List<string>> m_dic23;
        public Dictionary<string, List<string>> m_dic24;
        public Dictionary<string, List<string>> m_dic25;


        /// <summary>
        /// Twenty-five more ints starting at 0.
        /// </summary>
        public int m_i_d01;
        public int m_i_d02;
        public int m_i_d03;
        public int m_i_d04;
        public int m_i_d05;
        public int m_i_d06;
        public int m_i_d07;
        public int m_i_d08;
        public int m_i_d09;
        public int m_i_d10;
        public int m_i_d11;
        public int m_i_d12;
        public int m_i_d13;
        public int m_i_d14;
        public int m_i_d15;
        public int m_i_d16;
        public int m_i_d17;
        public int m_i_d18;
        public int m_i_d19;
        public int m_i_d20;
        public int m_i_d21;
        public int m_i_d22;
        public int m_i_d23;
        public int m_i_d24;
        public int m_i_d25;

        /// <summary>
        /// String slots that start null, so callers comparing them must allow for null.
        /// </summary>
        public string m_val01;
        public string m_val02;
        public string m_val03;
        public string m_val04;
        public string m_val05;
        public string m_val06;
        public string m_val07;
        public string m_val08;
        public string m_val09;
        public string m_val10;
        public string m_val11;
        public string m_val12;
        public string m_val13;
        public string m_val14;
        public string m_val15;
        public string m_val16;
        public string m_val17;
        public string m_val18;
        public string m_val19;
        public string m_val20;
        public string m_val21;
        public string m_val22;
        public string m_val23;
        public string m_val24;
        public string m_val25;

        /// <summary>
        /// Double slots default to 0.0.
        /// </summary>
        public double m_lin01;
        public double m_lin02;
        public double m_lin03;
        public double m_lin04;
        public double m_lin05;
        public double m_lin06;
        public double m_lin07;
        public double m_lin08;
        public double m_lin09;
        public double m_lin10;
        public double m_lin11;
        public double m_lin12;
        public double m_lin13;
        public double m_lin14;
        public double m_lin15;
        public double m_lin16;
        public double m_lin17;
        public double m_lin18;
        public double m_lin19;
        public double m_lin20;
        public double m_lin21;
        public double m_lin22;
        public double m_lin23;
        public double m_lin24;
        public double m_lin25;

        /// <summary>
        /// Twenty-five string slots, null by default.
        /// </summary>
        public string m_tip01;
        public string m_tip02;
        public string m_tip03;
        public string m_tip04;
        public string m_tip05;
        public string m_tip06;
        public string m_tip07;
        public string m_tip08;
        public string m_tip09;
        public string m_tip10;
        public string m_tip11;
        public string m_tip12;
        public string m_tip13;
        public string m_tip14;
        public string m_tip15;
        public string m_tip16;
        public string m_tip17;
        public string m_tip18;
        public string m_tip19;
        public string m_tip20;
        public string m_tip21;
        public string m_tip22;
        public string m_tip23;
        public string m_tip24;
        public string m_tip25;

        /// <summary>
        /// Bool slots default to false.
        /// </summary>
        public bool m_dis01;
        public bool m_dis02;
        public bool m_dis03;
        public bool m_dis04;
        public bool m_dis05;
        public bool m_dis06;
        public bool m_dis07;
        public bool m_dis08;
        public bool m_dis09;
        public bool m_dis10;
        public bool m_dis11;
        public bool m_dis12;
        public bool m_dis13;
        public bool m_dis14;
        public bool m_dis15;
        public bool m_dis16;
        public bool m_dis17;
        public bool m_dis18;
        public bool m_dis19;
        public bool m_dis20;
        public bool m_dis21;
        public bool m_dis22;
        public bool m_dis23;
        public bool m_dis24;
        public bool m_dis25;

        /// <summary>
        /// String slots, null until set.
        /// </summary>
        public string m_act01;
        public string m_act02;
        public string m_act03;
        public string m_act04;
        public string m_act05;
        public string m_act06;
        public string m_act07;
        public string m_act08;
        public string m_act09;
        public string m_act10;
        public string m_act11;
        public string m_act12;
        public string m_act13;
        public string m_act14;
        public string m_act15;
        public string m_act16;
        public string m_act17;
        public string m_act18;
        public string m_act19;
        public string m_act20;
        public string m_act21;
        public string m_act22;
        public string m_act23;
        public string m_act24;
        public string m_act25;

        /// <summary>
        /// Double slots starting at 0.0 with no range enforced.
        /// </summary>
        public double m_delta_h01;
        public double m_delta_h02;
        public double m_delta_h03;
        public double m_delta_h04;
        public double m_delta_h05;
        public double m_delta_h06;
        public double m_delta_h07;
        public double m_delta_h08;
        public double m_delta_h09;
        public double m_delta_h10;
        public double m_delta_h11;
        public double m_delta_h12;
        public double m_delta_h13;
        public double m_delta_h14;
        public double m_delta_h15;
        public double m_delta_h16;
        public double m_delta_h17;
        public double m_delta_h18;
        public double m_delta_h19;
        public double m_delta_h20;
        public double m_delta_h21;
        public double m_delta_h22;
        public double m_delta_h23;
        public double m_delta_h24;
        public double m_delta_h25;

        /// <summary>
        /// String slots, null by default.
        /// </summary>
        public string m_str01;
        public string m_str02;
        public string m_str03;
        public string m_str04;
        public string m_str05;
        public string m_str06;
        public string m_str07;
        public string m_str08;
        public string m_str09;
        public string m_str10;
        public string m_str11;
        public string m_str12;
        public string m_str13;
        public string m_str14;
        public string m_str15;
        public string m_str16;
        public string m_str17;
        public string m_str18;
        public string m_str19;
        public string m_str20;
        public string m_str21;
        public string m_str22;
        public string m_str23;
        public string m_str24;
        public string m_str25;

        /// <summary>
        /// Bool slots that start false until a caller sets them.
        /// </summary>
        public bool m_multSel01;
        public bool m_multSel02;
        public bool m_multSel03;
        public bool m_multSel04;
        public bool m_multSel05;
        public bool m_multSel06;
        public bool m_multSel07;
        public bool m_multSel08;
        public bool m_multSel09;
        public bool m_multSel10;
        public bool m_multSel11;
        public bool m_multSel12;
        public bool m_multSel13;
        public bool m_multSel14;
        public bool m_multSel15;
        public bool m_multSel16;
        public bool m_multSel17;
        public bool m_multSel18;
        public bool m_multSel19;
        public bool m_multSel20;
        public bool m_multSel21;
        public bool m_multSel22;
        public bool m_multSel23;
        public bool m_multSel24;
        public bool m_multSel25;


        /// <summary>
        /// Single settings outside the numbered groups: the strings start null and the bools false,
        /// so a fresh instance has m_tem_ok, m_tem_cancel and m_iniciou all false.
        /// </summary>
        public string m_Titulo;
        public string m_tit_ok;
        public string m_tit_cancel;
        public bool m_tem_cancel;
        public bool m_tem_ok;
        public bool m_iniciou;
        public bool m_processa_campos_se_cancelar;

        /// <summary>
        /// The list starts null like the others, and m_ini_focus is a plain string with no
        /// validation.
        /// </summary>
        public List<string> m_LastValEdt;
        public string m_ini_focus;
    }
}
