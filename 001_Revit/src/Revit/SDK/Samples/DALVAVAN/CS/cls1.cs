using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Holds session state shared by the commands and forms of the add-in. One instance is reached
    /// through PIC_V.V, so every field here lives as long as the add-in's loaded assembly unless
    /// code resets it.
    /// </summary>
    public class PIC_var_glb
    {
        /// <summary>
        /// The string fields start from TextRes rather than from literals; keep that when adding
        /// new ones so every default comes from the same source.
        /// </summary>
        public string str_g = TextRes.GetStr();
        public string sseed_g = TextRes.GetSeed();
        public string sseed_PRO0 = TextRes.GetSeed();
        public string sseed_PRO1 = TextRes.GetSeed();
        public int versao;
        public bool student;
        public System.Collections.Generic.List<string> lpreSel01 = new System.Collections.Generic.List<string>();
        public Element e1_g;
        public Element e2_g;
        public Element e3_g;
        public bool sseed_ok;
        /// <summary>
        /// Read by cnxSelFilter on every element it tests. When false, any cable tray or conduit
        /// connector passes whether or not it is connected; when true, only unconnected ones do.
        /// </summary>
        public bool ter_conector_livre;
        public System.Collections.Generic.List<double> lDsj;
        public System.Collections.Generic.List<double> lDr;
        public bool QdsSel01Travado;
        /// <summary>
        /// Two-entry lists with starting values 1 and 150; code that reads them should expect
        /// exactly two entries.
        /// </summary>
        public System.Collections.Generic.List<int> PosDCL01 = new() { 1, 150 };
        public System.Collections.Generic.List<int> PosDCL03 = new() { 1, 150 };
        public System.Windows.Forms.Form Form01;
        public System.Collections.Generic.List<string> l_foi_load_fam_not_found = new();
        /// <summary>
        /// Keyed by Document, so entries for a closed document stay in the map until they are
        /// removed.
        /// </summary>
        public System.Collections.Generic.Dictionary<Document, long> DocsVerifConectorTubulacao = new();
        public Document document01;
        public Document document02;
        public Document docInsTubM;
        public System.Windows.Forms.Form FormInsTubM;
        public Level LvInsTubM;
        public System.Collections.Generic.List<string> l_param_ins_tub = new();
        public GetValorParam l_DatInsTubM;
        public Autodesk.Revit.UI.Selection.Selection selectionInsTubM;
        public System.Collections.Generic.List<string> ltypInsTubM;
        public System.Collections.Generic.List<string> ltubgInsTubM;
        public System.Collections.Generic.List<string> lstdatInsTubM;
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> ldiaInsTubM;
        public System.Collections.Generic.Dictionary<string, ParameterFilterElement> dtypInsTubM;
        public int idx_myEE7ActionParameter;
        public string sidpg = TextRes.GetStr();
        public System.Collections.Generic.List<string> lDefImpCir = new();
        public string sQdDefDcl = TextRes.GetStr();
        public System.Collections.Generic.List<string> lDefPrefRotas = new();
        /// <summary>
        /// Starts at -1, which is kept apart from any value set later; code that reads it should
        /// treat -1 as not yet set.
        /// </summary>
        public int ForcaCnxRotaPrincipal = -1;
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> dAcoplados;
        public System.Collections.Generic.List<ElementId> lNiveisWay;
        public Autodesk.Revit.DB.Electrical.ConduitType type_ins_tub;
        public bool error_elbow_ins_tub;
        public int idxTipFiaLog;
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> dTipFiaLog;
        public System.Collections.Generic.List<string> lDefFiaLog;    
        /// <summary>
        /// Also starts at -1, with the same not-yet-set meaning as ForcaCnxRotaPrincipal.
        /// </summary>
        public int ValidaNeutroCirBif = -1;
        public string NPIC = TextRes.GetNPic();
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> dPrefRotas;
        public Document PrefRotasDoc;
        public bool OkTrechoTub;
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<ElementId>> lTrechoTub;
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFT;
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFF;
        public System.Collections.Generic.Dictionary<ElementId, System.Collections.Generic.List<Autodesk.Revit.DB.Connector>> lConectCnxFTT;
        public System.Collections.Generic.Dictionary<Autodesk.Revit.DB.Connector, Autodesk.Revit.DB.Connector> lConectCnctd;
        public System.Collections.Generic.List<string> lStrxTmp;
        public string StrxTmp;
        public Autodesk.Revit.UI.UIDocument Doc;
        public Autodesk.Revit.ApplicationServices.Application App;
        public Autodesk.Revit.UI.UIApplication UiApp;
        public double rot_norte_prj;
        public System.Collections.Generic.List<string> lretLuxNBR;
        public System.Collections.Generic.Dictionary<long, ElementId> dElemXDATA_I;
        public ElementId idQdAtual;
        public bool AvisoTemplateComoProjeto;
    }

    /// <summary>
    /// V is static and is created once, when the type is first used, so every caller shares the
    /// same PIC_var_glb.
    /// </summary>
    public class PIC_V
    {
        public static PIC_var_glb V = new();
        public PIC_var_glb myGlobalVariable;
    }    

    /// <summary>
    /// One field per value kind; v_type records which of them is in use.
    /// </summary>
    public class resBuf
    {
        public bool v0_b;
        public int v1_i_yn;
        public double v2_d;
        public string v3_s = TextRes.GetStr();
        public Autodesk.Revit.DB.ElementId v4_id;
        public int v_type;
    }

    /// <summary>
    /// A recursive node: trechos maps an ElementId to the next node, which forms a tree.
    /// </summary>
    public class trcTreeWay
    {
        public ElementId ori;
        public ElementId tub;
        public ElementId des;
        public System.Collections.Generic.Dictionary<ElementId, trcTreeWay> trechos;
    }

    /// <summary>
    /// Recursive like trcTreeWay; quadros maps an ElementId to its child node.
    /// </summary>
    public class TreeHierarquia
    {
        public ElementId ori;
        public System.Collections.Generic.Dictionary<ElementId, TreeHierarquia> quadros;
    }    
}
