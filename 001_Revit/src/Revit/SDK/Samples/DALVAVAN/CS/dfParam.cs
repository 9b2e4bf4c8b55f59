using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Plain data holder with public fields and no logic; every collection field starts null
    /// because the constructor assigns nothing, so callers must create each list or dictionary
    /// before use.
    /// </summary>
    public class dfParam
    {
        public string m_Titulo;              //titulo da janela
        public string m_tit_ok;              //ok
        public string m_tit_cancel;          //cancelar
        public string m_Nome_Quadro;         //nome do quadro
        public bool m_tem_cancel;           //aparece o botao cancelar
        public bool m_iniciou;              // se ja iniciou para nao assumir os valores com click na validacao
        public Autodesk.Revit.DB.Element entqd;  //enterty do quadro
        public List<string> m_lcir;           //lista dos nome dos circuitos que estao na janela
        /// <summary>
        /// Each inner list is one row; the column order 0 circuit, 1 panel, 2 load kind must match
        /// wherever rows are read or written.
        /// </summary>
        public List<List<string>> m_lst;             // coluna 0 - nome do circuito; coluna 1 quadro; coluna 2 Nome do watts, se tem energia ou luminaria ou nada
        /// <summary>
        /// Rows returned from the spreadsheet, kept apart from m_lst so the values sent out are not
        /// overwritten by what comes back.
        /// </summary>
        public List<List<string>> m_planilha;        // retorno da planilha
        //dados daos circuitos do quadro
        public Dictionary<string, Autodesk.Revit.DB.Electrical.ElectricalSystem> lst_cir;
        public Dictionary<string, List<Autodesk.Revit.DB.ElementId>> lent_cir;
        //sistema, energia
        public Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>> lway;
        //sistema, luminaria
        public Dictionary<string, List<Autodesk.Revit.DB.ElementId>> lwayLum;
        public Dictionary<string, List<double>> ldatcir;
        public Dictionary<string, List<double>> ldatcir0;
        public Dictionary<string, List<string>> lret;
        public List<Dictionary<Autodesk.Revit.DB.ElementId, List<Autodesk.Revit.DB.ElementId>>> lImpCir;
        public List<string> m_ltit;          // titulos das colunas onde [0]
        public double tfn;                   //true e fase neutro
        public double tff;                   //true e fase fase
        public int qfq;                      //trifasico +qd
        public int qnq;                      // bifasico +qd


        // Results CIRCUIT DATA

        public List<string> l_opt;
        public Dictionary<Autodesk.Revit.DB.ElementId, List<string>> ltubcir;
        //[circ]  //0 1 2 3 4 5 6 7 8 9
        //         I K T n N S V O C_unit m
        public Dictionary<double, List<List<double>>> lcc;
        public List<string> lmsg;
        public double CC_BIT_TMP_PE;
        public List<int> l_n_dsj; // numero de campos para saida os dados de termo de fronteira
        public List<double> lf_agrp;     //fator de agrupamento
        public Dictionary<string, string> l_desccir;
        public Dictionary<string, List<double>> dTensaoQd;
        //<ElementId do alimetador, numero de circuitos> 
        public Dictionary<Autodesk.Revit.DB.ElementId, int> l_NcirAgrOtherQds;
        public Dictionary<int, Autodesk.Revit.DB.ElementId> licnx_exist;
        public List<int> l_wid;

        // Parameteres REVIT vs EXCEL
        public bool QT_com_FP;
        public double magnification;
        public double fator_tela_usr;
        public bool CorrenteContinua;
        public double percentual_correcao_pic;
        public double max_QT;
        public Dictionary<string, double> dQTacum;
        public Dictionary<string, Autodesk.Revit.DB.Element> dEntQdCir;

        /// <summary>
        /// Leaves every field at its default: null references, zero numbers and false flags.
        /// </summary>
        public dfParam()
        {
        }
    }
}
