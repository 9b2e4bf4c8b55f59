/*
 * Declares the process-wide static store PIC_V.V, which the commands and selection filters read
 * and write, plus three small data holders. resBuf carries one value of each of several types, and
 * two node types nest through ElementId-keyed dictionaries to form trees. The string fields take
 * their starting values from TextRes calls when the type is first initialized. Most collection
 * fields declared here stay null until some caller assigns them.
 */
using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    namespace PIC_V
    {
    /// <summary>
    /// Holds session state shared by the commands and forms of the add-in: one static store,
    /// PIC_V.V, so every field here lives as long as the add-in's loaded assembly unless
    /// code resets it.
    /// </summary>
    public static partial class V
    {
        public static string str_g = TextRes.GetStr();
        /// <summary>
        /// Each of the three seed fields makes its own GetSeed() call, so whether they hold equal
        /// values depends on TextRes.
        /// </summary>
        public static string sseed_g = TextRes.GetSeed();
        public static string sseed_PRO0 = TextRes.GetSeed();
        public static string sseed_PRO1 = TextRes.GetSeed();
        public static int versao;
        public static bool student;
        public static System.Collections.Generic.List<string> lpreSel01 = new System.Collections.Generic.List<string>();
        public static Element e1_g;
        public static Element e2_g;
        public static Element e3_g;
        public static bool sseed_ok;
        /// <summary>
        /// Read by cnxSelFilter. False, the default, lets a connector that is already connected
        /// qualify; true demands a free one.
        /// </summary>
        public static bool ter_conector_livre;
        public static System.Collections.Generic.List<double> lDsj;
        public static System.Collections.Generic.List<double> lDr;
        public static bool QdsSel01Travado;
        /// <summary>
        /// Both position lists start as the two values 1 and 150, and new() infers List&lt;int&gt;
        /// from the field type.
        /// </summary>
        public static System.Collections.Generic.List<int> PosDCL01 = new() { 1, 150 };
        public static System.Collections.Generic.List<int> PosDCL03 = new() { 1, 150 };
        public static System.Windows.Forms.Form Form01;
        public static System.Collections.Generic.List<string> l_foi_load_fam_not_found = new();
        /// <summary>
        /// Keyed by Document, so each document has at most one entry.
        /// </summary>
        public static System.Collections.Generic.Dictionary<Document, long> DocsVerifConectorTubulacao = new();
        public static Document document01;
        public static Document document02;
        public static Document docInsTubM;
        public static System.Windows.Forms.Form FormInsTubM;
        public static Level LvInsTubM;
        public static System.Collections.Generic.List<string> l_param_ins_tub = new();
        public static GetValorParam l_DatInsTubM;
        public static Autodesk.Revit.UI.Selection.Selection selectionInsTubM;
        public static System.Collections.Generic.List<string> ltypInsTubM;
        public static System.Collections.Generic.List<string> ltubgInsTubM;
        public static System.Collections.Generic.List<string> lstdatInsTubM;
        public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> ldiaInsTubM;
        public static System.Collections.Generic.Dictionary<string, ParameterFilterElement> dtypInsTubM;
        public static int idx_myEE7ActionParameter;
        public static string sidpg = TextRes.GetStr();
        public static System.Collections.Generic.List<string> lDefImpCir = new();
        public static string sQdDefDcl = TextRes.GetStr();
        public static System.Collections.Generic.List<string> lDefPrefRotas = new();
        /// <summary>
        /// Starts at -1 rather than the int default of 0, as ValidaNeutroCirBif does.
        /// </summary>
        public static int ForcaCnxRotaPrincipal = -1;
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> dAcoplados;
        public static System.Collections.Generic.List<ElementId> lNiveisWay;
        public static Autodesk.Revit.DB.Electrical.ConduitType type_ins_tub;
        public static bool error_elbow_ins_tub;
        public static int idxTipFiaLog;
        public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> dTipFiaLog;
        public static System.Collections.Generic.List<string> lDefFiaLog;    
        public static int ValidaNeutroCirBif = -1;
        public static string NPIC = TextRes.GetNPic();
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> dPrefRotas;
        public static Document PrefRotasDoc;
        public static bool OkTrechoTub;
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> lTrechoTub;
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFT;
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFF;
        public static System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFTT;
        public static System.Collections.Generic.Dictionary<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector> lConectCnctd;
        public static System.Collections.Generic.List<string> lStrxTmp;
        public static string StrxTmp;
        public static Autodesk.Revit.UI.UIDocument Doc;
        public static Autodesk.Revit.ApplicationServices.Application App;
        public static Autodesk.Revit.UI.UIApplication UiApp;
        public static double rot_norte_prj;
        public static System.Collections.Generic.List<string> lretLuxNBR;
        public static System.Collections.Generic.Dictionary<long, ElementId> dElemXDATA_I;
        public static ElementId idQdAtual;
        public static bool AvisoTemplateComoProjeto;
    }
    }

    public class resBuf
    {
        public bool v0_b;
        public int v1_i_yn;
        /// <summary>
        /// An alias of v1_i_yn: both names read and write the same int.
        /// </summary>
        public int v1_i { get => v1_i_yn; set => v1_i_yn = value; }
        public double v2_d;
        /// <summary>
        /// v3_s starts from TextRes.GetStr() rather than null, unlike v4_id, which starts null.
        /// </summary>
        public string v3_s = TextRes.GetStr();
        public Autodesk.Revit.DB.ElementId v4_id;
        public int v_type;
    }

    /// <summary>
    /// A node linking three ElementIds. trechos maps an ElementId to a child node, so nodes can
    /// nest to any depth, and it stays null until assigned.
    /// </summary>
    public class trcTreeWay
    {
        public ElementId ori;
        public ElementId tub;
        public ElementId des;
        public System.Collections.Generic.Dictionary<ElementId, trcTreeWay> trechos;
    }

    /// <summary>
    /// Recursive like trcTreeWay: quadros maps each ElementId to a child TreeHierarquia node and
    /// stays null until assigned.
    /// </summary>
    public class TreeHierarquia
    {
        public ElementId ori;
        public System.Collections.Generic.Dictionary<ElementId, TreeHierarquia> quadros;
    }    
}
