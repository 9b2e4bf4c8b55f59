/*
 * Configures Revit plan views, reads and writes element parameters, and finds element elevations,
 * along with small helpers for status-bar text, colour packing, localised labels and category
 * lookup. Most methods work on the document and application reached through PIC_V.V. Adding a
 * parameter follows a chain: fcn_parameter_add finds no parameter and calls fcn_parameter_new or
 * fcn_prj_param_new. Those first ask fcn_parameter_exist, then briefly point the application at an
 * empty temporary shared-parameter file to create the definition, and bind it to categories.
 * Methods that change the model either use a transaction passed in or open and commit their own.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using System.Windows.Forms;
using System.IO;
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// Applies a fixed view setup to a plan view. With dcl set, it first asks for ceiling
        /// height and scale in a dialog, and Cancel returns before anything changes. When tx is
        /// null the method opens and commits its own transaction. Otherwise it works inside the
        /// caller's transaction and leaves committing to the caller.
        /// </summary>
        public static void fcn_cfg_viewplan(ViewPlan viewp, double ped_mm, double alti_mm, int vesc, bool dcl, Autodesk.Revit.DB.Transaction tx)
        {
            if (viewp == null)
                return;
            Autodesk.Revit.DB.Document doc=viewp.Document;
            // Decided before the dialog so that the same flag later controls both the Start and
            // the Commit.
            bool outside_transaction=(tx == null);
            if (dcl)
            {
                GetValorParam gvp = PIC.Get_l_Dat_Zerar_Variaveis();
                gvp.m_tip01 = "EDT";
                gvp.m_tit01 = "Pé-Direito (m):";
                gvp.m_edt_w01 = 7;
                // The edit shows the height in metres, which is why the value read back is
                // multiplied by 1000. For example, if str_to_num yields 2.8, ped_mm becomes 2800.
                gvp.m_val01 = PIC.num_to_str(ped_mm, false, 0.001, 2);
                gvp.m_act01 = "[double+]";
                gvp.m_tip02 = "EDT";
                gvp.m_tit02 = "      Escala 1/";
                gvp.m_edt_w02 = 7;
                gvp.m_val02 = vesc.ToString();
                gvp.m_act02 = "[int+]";
                gvp.m_Titulo = "Configurar Planta Baixa";
                gvp.m_tit_ok = "Aplicar";
                gvp.m_tit_cancel = "Cancelar";
                using (GetValorForm fform = new GetValorForm(gvp))
                {
                    if (fform.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        return;
                }
                ped_mm = PIC.str_to_num(gvp.m_val01) * 1000;
                // Convert.ToInt32 throws on text that is not an integer, and this line is not
                // inside the try block below.
                vesc = Convert.ToInt32(gvp.m_val02);
            }
            if (outside_transaction)
            {
                tx = new Autodesk.Revit.DB.Transaction(doc);
                tx.Start("cfg viewplan");
            }
            // Each step below checks for a missing or read-only parameter and skips it. Any
            // exception abandons the remaining steps, but the transaction is still committed
            // afterwards.
            try
            {
                Parameter par=null;
                par = viewp.get_Parameter(BuiltInParameter.VIEW_SCALE);
                if (par != null)
                {
                    if (par.IsReadOnly == false)
                        par.Set(vesc);
                }
                par = viewp.get_Parameter(BuiltInParameter.VIEW_DETAIL_LEVEL);
                if (par != null)
                {
                    if (par.IsReadOnly == false)
                    {
                        // Only raises the detail level. A value already at 2 or above is left as
                        // it is.
                        if(par.AsInteger()<2)
                            par.Set(2);
                    }
                }
                par = viewp.get_Parameter(BuiltInParameter.VIEW_DISCIPLINE);
                if (par != null)
                {
                    if (par.IsReadOnly == false)
                        par.Set(8);
                }
                par = viewp.get_Parameter(BuiltInParameter.VIEW_SHOW_HIDDEN_LINES);
                if (par != null)
                {
                    if (par.IsReadOnly == false)
                        par.Set(1);
                }
                // Category visibility can only be changed when the view allows graphic overrides,
                // for example when it is not controlled by a template. A failure on any of the
                // three categories skips the ones after it.
                if (viewp.AreGraphicsOverridesAllowed() == true)
                {
                    Autodesk.Revit.DB.Categories categs = doc.Settings.Categories;
                    try
                    {
                        Category categ = categs[Autodesk.Revit.DB.BuiltInCategory.OST_RefPoints];
                        viewp.SetCategoryHidden(categ.Id, true);
                        categ = categs[Autodesk.Revit.DB.BuiltInCategory.OST_DataDevices];
                        viewp.SetCategoryHidden(categ.Id, true);
                        categ = categs[Autodesk.Revit.DB.BuiltInCategory.OST_Lines];
                        viewp.SetCategoryHidden(categ.Id, true);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // Cut and top planes go 50 mm above ped_mm, and bottom and depth planes go 50 mm
                // below alti_mm, converted to internal units. With ped_mm 2800 and alti_mm 0, the
                // offsets are 2850 mm and -50 mm.
                Autodesk.Revit.DB.PlanViewRange pvr = viewp.GetViewRange();
                if (pvr != null)
                {
                    pvr.SetOffset(Autodesk.Revit.DB.PlanViewPlane.CutPlane, PIC.mm_to_unit_int(ped_mm + 50));
                    pvr.SetOffset(Autodesk.Revit.DB.PlanViewPlane.TopClipPlane, PIC.mm_to_unit_int(ped_mm + 50));
                    pvr.SetOffset(Autodesk.Revit.DB.PlanViewPlane.BottomClipPlane, PIC.mm_to_unit_int(alti_mm - 50));
                    pvr.SetOffset(Autodesk.Revit.DB.PlanViewPlane.ViewDepthPlane, PIC.mm_to_unit_int(alti_mm - 50));
                    // The range object is a copy, so the offsets take effect only when it is
                    // written back here.
                    viewp.SetViewRange(pvr);
                }
                Level level = PIC.get_view_level(viewp);
                par = viewp.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                if (par != null)
                {
                    if ((par.IsReadOnly == false) && level != null)
                    {
                        ElementId eid = par.AsElementId();
                        Element ee = doc.GetElement(eid);
                        // The level is assigned only when the current associated level id no
                        // longer resolves to an element. A valid existing level is never replaced.
                        if (ee == null)
                        {
                            par.Set(level.Id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            if (outside_transaction)
            {
                tx.Commit();
            }
        }
        /// <summary>
        /// Looks for the first child window of the standard Win32 status-bar class under this
        /// process's main window and replaces its text. If no such window exists, nothing happens,
        /// and errors are ignored.
        /// </summary>
        public static void SetStatusText(string text)
        {
            try
            {
                IntPtr statusBar = FindWindowEx(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, IntPtr.Zero, "msctls_statusbar32", "");
                if (statusBar != IntPtr.Zero)
                {
                    SetWindowText(statusBar, text);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Packs the colour into the integer layout Revit colour parameters use, with red in the
        /// low byte, green next and blue above. For example, 255, 128, 0 gives 255 + 32768 + 0 =
        /// 33023.
        /// </summary>
        public static Int32 ToColorParameterValue(int red, int green, int blue)
        {
            return red + (green << 8) + (blue << 16);
        }
        /// <summary>
        /// Turns an English key into display text. The five electrical parameter names always come
        /// from LabelUtils in the running language. Four other keys get fixed Portuguese text only
        /// when the language enum name contains BRAZIL, BRASIL or PORTUGU. Anything else comes back
        /// unchanged.
        /// </summary>
        public static string fcn_string_in_lang(string str_enu)
        {
            LanguageType lt = PIC_V.V.App.Language;
            if (str_enu == "Circuit Number")
            {
                return LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER);
            }
            if (str_enu == "Switch ID")
            {
                return LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_SWITCH_ID_PARAM);
            }
            if (str_enu == "Panel Name")
            {
                return LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_PANEL_NAME);
            }
            if (str_enu == "Rating")
            {
                return LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_CIRCUIT_RATING_PARAM);
            }
            if (str_enu == "Load Name")
            {
                return LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_CIRCUIT_NAME);
            }
            // The language is matched by its enum name in upper case rather than by specific enum
            // values.
            if (lt.ToString().ToUpper().Contains("BRAZIL") || lt.ToString().ToUpper().Contains("BRASIL") || lt.ToString().ToUpper().Contains("PORTUGU"))
            {
                if (str_enu == "Arrowhead")
                    return "Ponta da seta";
                if (str_enu == "ENU")
                    return "PTB";
                if (str_enu == "Family")
                    return "Família";
                if (str_enu == "Finish")
                    return "Concluir";
            }
            return str_enu;
        }
        /// <summary>
        /// Rebuilds the string one character at a time, so the result has the same characters. Null
        /// and empty input are returned as they are.
        /// </summary>
        public static string cnv_utf_pic(string strx)
        {
            if (strx == null || strx.Length == 0)
                return strx;
            string tex = "";
            for (int i = 0; i < strx.Length; i++)
            {
                tex += strx.Substring(i, 1);
            }
            return tex;
        }
        /// <summary>
        /// Converts the category id's integer to the enum. INVALID stands for a null element or one
        /// without a category.
        /// </summary>
        public static BuiltInCategory fcn_getBuiltInCategory(Element e1)
        {
            if (e1 == null)
                return BuiltInCategory.INVALID;
            if (e1.Category == null)
                return BuiltInCategory.INVALID;
            return (BuiltInCategory)e1.Category.Id.IntegerValue;
        }
        public static BuiltInCategory fcn_getBuiltInCategory(ElementId eid)
        {
            if (eid == null)
                return BuiltInCategory.INVALID;
            // Resolves the id in PIC_V.V.Doc.Document, so ids from another document give INVALID
            // or a different element.
            Element e1 = PIC_V.V.Doc.Document.GetElement(eid);
            if (e1 == null)
                return BuiltInCategory.INVALID;

            if (e1.Category == null)
                return BuiltInCategory.INVALID;
            return (BuiltInCategory)e1.Category.Id.IntegerValue;
        }
        /// <summary>
        /// Returns a parameter of a nested family's host that matches e1 by name suffix. The result
        /// comes from the SuperComponent, not from e1 itself. The method returns null when e1 has
        /// no parameter of partype, is not a family instance, or is not nested.
        /// </summary>
        public static Parameter fcn_get_parameter_cjt(Element e1, ParameterType partype)
        {
            Parameter p = null;
            // p is the first parameter of the requested type in e1's parameter order. Only the
            // length of its name is used later.
            foreach (Parameter par in e1.Parameters)
            {
                ParameterType ptype = par.Definition.ParameterType;
                if (ptype.Equals(partype) == true)
                {
                    p = par;
                    break;
                }
            }
            if (p == null)
                return null;
            FamilyInstance fi = e1 as FamilyInstance;
            if (fi == null)
                return null;
            Element supercomp = fi.SuperComponent;
            if (supercomp == null)
                return null;
            fi = supercomp as FamilyInstance;
            if (fi == null)
                return null;
            foreach (Parameter par in fi.Parameters)
            {
                ParameterType ptype = par.Definition.ParameterType;
                if (ptype.Equals(partype) == true && par.Definition.Name.Length > p.Definition.Name.Length + 1)
                {
                    // Takes the last p-name-length + 1 characters of the host's parameter name.
                    // For example, if p is "Tipo" (4 characters) and the host has "Cabo Tipo" (9
                    // characters), 9 > 5 holds and the substring starting at index 4 is " Tipo",
                    // which is then looked up on e1.
                    string sname = par.Definition.Name.Substring(par.Definition.Name.Length - p.Definition.Name.Length - 1);
                    Parameter p2 = e1.LookupParameter(sname);
                    if (p2 != null)
                    {
                        ptype = p2.Definition.ParameterType;
                        if (ptype.Equals(partype) == true)
                        {
                            if (p2.HasValue == true)
                            {
                                // The first host parameter whose suffix exists on e1 with the same
                                // type and a stored value wins.
                                return par;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Checks the document's parameter bindings for a definition with exactly this name, case
        /// included, that is bound to the given category. Categories are compared by display name.
        /// More than one definition with the name is allowed, and any of them can give true.
        /// </summary>
        public static bool fcn_parameter_exist(BuiltInCategory builtin, string paramName)
        {
            Document doc = PIC_V.V.Doc.Document;

            BindingMap bindingMap = doc.ParameterBindings;
            DefinitionBindingMapIterator iterator = bindingMap.ForwardIterator();
            string sCategoryName = PIC_V.V.Doc.Document.Settings.Categories[builtin].Name;
            iterator.Reset();
            while (iterator.MoveNext())
            {
                Definition definition = iterator.Key;
                if (String.Compare(definition.Name, paramName) == 0)
                {
                    // The cast assumes every binding is an ElementBinding, which holds for
                    // instance and type bindings.
                    ElementBinding eleBinding = bindingMap[definition] as ElementBinding;
                    CategorySet categorySet = eleBinding.Categories;
                    foreach (Category c in categorySet)
                    {
                        if (c.Name == sCategoryName)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Creates a shared parameter definition and binds it to the project. The binding is a type
        /// binding unless instance is set, and it is inserted into a parameter group unless group
        /// is INVALID. The method returns true at once if the parameter already exists, and
        /// otherwise returns the result of the binding insert. Any exception gives false.
        /// </summary>
        public static bool fcn_prj_param_new(BuiltInCategory builtin, string paramName, ParameterType paramType, bool visible, BuiltInParameterGroup group, bool instance)
        {
            bool blret = false;
            string originFilename = null;
            string tempfilename = null;
            Autodesk.Revit.DB.Transaction tx = null;
            try
            {
                BuiltInCategory bic = builtin;
                // INVALID stands for the default set: electrical fixtures for the existence check,
                // plus equipment, lighting fixtures and lighting devices at binding time.
                if (builtin.Equals(BuiltInCategory.INVALID))
                    bic = BuiltInCategory.OST_ElectricalFixtures;
                // Existence is checked only against the primary category. A parameter bound to the
                // other three but not to electrical fixtures is created again.
                if (fcn_parameter_exist(bic, paramName) == true)
                    return true;
                //构建一个临时的共享参数文件
                Autodesk.Revit.ApplicationServices.Application application = PIC_V.V.App;
                originFilename = application.SharedParametersFilename;
                // The ".txt" path is a new name next to the file GetTempFileName creates.
                // File.Create makes it empty so that OpenSharedParameterFile can load it.
                tempfilename = System.IO.Path.GetTempFileName() + ".txt";
                using (System.IO.FileStream fs = System.IO.File.Create(tempfilename))
                {
                    fs.Close();
                }
                // Every definition created below lands in this temporary file. The user's
                // shared-parameter file path is restored right after.
                application.SharedParametersFilename = tempfilename;
                //打开一个transaction用于操作
                tx = new Autodesk.Revit.DB.Transaction(PIC_V.V.Doc.Document);
                tx.Start("insert parameter");
                Category targetCategory = PIC_V.V.Doc.Document.Settings.Categories[bic];
                CategorySet bindCategorySet = application.Create.NewCategorySet();
                bindCategorySet.Insert(targetCategory);
                if (builtin.Equals(BuiltInCategory.INVALID))
                {
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_ElectricalEquipment]);
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_LightingFixtures]);
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_LightingDevices]);
                }
                string sdesc = paramName;
                if (paramName.Equals("Seção do Condutor Adotado") == true)
                    sdesc = "Digite o valor da Seção do condutor adotado para esse circuito";

                // Only one parameter name gets a longer description. Every other name uses itself
                // as description.
                ExternalDefinitionCreationOptions edo = new ExternalDefinitionCreationOptions(paramName, paramType) { Visible = visible, UserModifiable = true, HideWhenNoValue = true, Description=sdesc };
                //把一个definition保存到上面的文件中
                ExternalDefinition param_definition = (application.OpenSharedParameterFile().Groups.Create("TemporaryDefintionGroup").Definitions.Create(edo)) as ExternalDefinition;
                //恢复原来的共享参数文件
                application.SharedParametersFilename = originFilename;
                System.IO.File.Delete(tempfilename);
                // A type binding is created first and replaced when instance binding is requested.
                Autodesk.Revit.DB.Binding param_binding=application.Create.NewTypeBinding(bindCategorySet);
                if (instance == true)
                {
                    param_binding = application.Create.NewInstanceBinding(bindCategorySet);
                }
                // Bindings are inserted into the active UI document of the application, which is
                // the document to use for Insert here.
                Autodesk.Revit.DB.BindingMap map = (new Autodesk.Revit.UI.UIApplication(application).ActiveUIDocument).Document.ParameterBindings;
                if (group.Equals(BuiltInParameterGroup.INVALID))
                    blret = map.Insert(param_definition, param_binding);
                else
                    blret = map.Insert(param_definition, param_binding, group);
                tx.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, including one raised while the temp shared parameter file is still
                // active, restores the file name, rolls back the transaction and returns false.
                if (tempfilename != null)
                    PIC_V.V.App.SharedParametersFilename = originFilename;
                if (tx != null && tx.GetStatus() == TransactionStatus.Started)
                    tx.RollBack();
                return false;
            }
            return blret;
        }
        /// <summary>
        /// The same creation path as fcn_prj_param_new, but the definition goes into a group named
        /// paramGroup and the binding is always an instance binding. The transaction covers only
        /// the binding insert. The method returns true whether or not Insert succeeded, and false
        /// on any exception.
        /// </summary>
        public static bool fcn_parameter_new(Autodesk.Revit.DB.BuiltInCategory builtin, string paramGroup, string paramName, ParameterType paramType, bool userModifiable, BuiltInParameterGroup biparg)
        {
            // This one name is sent to fcn_prj_param_new so that it is created visible and with
            // its description.
            if (paramName.Equals("Seção do Condutor Adotado") == true)
                return fcn_prj_param_new(builtin, paramName, paramType, true, biparg, true);
            string originFilename = null;
            string tempfilename = null;
            try
            {
                BuiltInCategory bic = builtin;
                if (builtin.Equals(BuiltInCategory.INVALID))
                    bic = BuiltInCategory.OST_ElectricalFixtures;
                // An existing binding for the primary category counts as success, so repeated
                // calls do not add a second definition.
                if (fcn_parameter_exist(bic, paramName) == true)
                    return true;
                //构建一个临时的共享参数文件
                Autodesk.Revit.ApplicationServices.Application application = PIC_V.V.App;
                originFilename = application.SharedParametersFilename;
                tempfilename = System.IO.Path.GetTempFileName() + ".txt";
                using (System.IO.FileStream fs = System.IO.File.Create(tempfilename))
                {
                    fs.Close();
                }
                application.SharedParametersFilename = tempfilename;
                //把一个definition保存到上面的文件中
                DefinitionGroup dg = application.OpenSharedParameterFile().Groups.Create(paramGroup);
                ExternalDefinitionCreationOptions edo = new ExternalDefinitionCreationOptions(paramName, paramType);
                edo.HideWhenNoValue = true;
                edo.UserModifiable = userModifiable;
                if (paramName.Equals("Seção do Condutor Adotado") == true)
                    edo.Description = "Digite o valor da Seção do condutor adotado para esse circuito";
                Definition definition = dg.Definitions.Create(edo);
                //恢复原来的共享参数文件
                application.SharedParametersFilename = originFilename;
                System.IO.File.Delete(tempfilename);
                Category targetCategory = PIC_V.V.Doc.Document.Settings.Categories[bic];
                CategorySet bindCategorySet = application.Create.NewCategorySet();
                bindCategorySet.Insert(targetCategory);
                if (builtin.Equals(BuiltInCategory.INVALID))
                {
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_ElectricalEquipment]);
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_LightingFixtures]);
                    bindCategorySet.Insert(PIC_V.V.Doc.Document.Settings.Categories[BuiltInCategory.OST_LightingDevices]);
                }
                // Built outside the transaction because only the insert into ParameterBindings
                // changes the document.
                InstanceBinding instanceBinding = application.Create.NewInstanceBinding(bindCategorySet);
                using (Autodesk.Revit.DB.Transaction tx = new Autodesk.Revit.DB.Transaction(PIC_V.V.Doc.Document))
                {
                    tx.Start("insert parameter");
                    if (!biparg.Equals(BuiltInParameterGroup.INVALID))
                        PIC_V.V.Doc.Document.ParameterBindings.Insert(definition, instanceBinding, biparg);
                    else
                        PIC_V.V.Doc.Document.ParameterBindings.Insert(definition, instanceBinding);
                    tx.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                if (tempfilename != null)
                    PIC_V.V.App.SharedParametersFilename = originFilename;
                return false;
            }
        }
        /// <summary>
        /// Reads or writes a named parameter through a resBuf whose v_type selects the field: 1 for
        /// v1_i (integer), 2 for v2_d (double), 3 for v3_s (text). A missing parameter is created
        /// for the given category and group, whether reading or writing. A read fills the matching
        /// field and returns the same rb1. A write, successful or not, returns null, as do unknown
        /// ids, unknown v_type and failures.
        /// </summary>
        public static resBuf fcn_parameter_add(ElementId e1, string sParam, resBuf rb1, bool setar, bool modificar, BuiltInCategory builtin, string sGrupo, BuiltInParameterGroup biparg)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element ee = doc.GetElement(e1);
            if (ee != null && ee.IsValidObject == true)
            {
                Parameter par = ee.LookupParameter(sParam);
                if (par == null)
                {
                    //不创建的话在当前ee中无法添加参数
                    ParameterType ptype = ParameterType.Invalid;
                    if (rb1.v_type == 1)
                        ptype = ParameterType.Integer;
                    else if (rb1.v_type == 2)
                        ptype = ParameterType.Number;
                    else if (rb1.v_type == 3)
                        ptype = ParameterType.Text;
                    // An empty group name falls back to PARAM_DALVAVAN.
                    if (sGrupo.Length == 0)
                        sGrupo = "PARAM_DALVAVAN";

                    // An unsupported v_type leaves ptype Invalid, so no parameter is created and
                    // the method returns null below.
                    if (!ptype.Equals(ParameterType.Invalid))
                    {
                        if (fcn_parameter_new(builtin, sGrupo, sParam, ptype, modificar, biparg))
                        {
                            // The lookup runs again because the new binding only now exposes the
                            // parameter on the element.
                            par = ee.LookupParameter(sParam);

                        }
                    }
                }
                if (par == null)
                    return null;
                if (setar == true)
                {
                    try
                    {
                        // The write gets its own transaction, so this method cannot be called
                        // while another transaction is open on the document.
                        using (Autodesk.Revit.DB.Transaction tt = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            tt.Start("change ext_data");
                            if (rb1.v_type == 1)
                                par.Set(rb1.v1_i);
                            else if (rb1.v_type == 2)
                                par.Set(rb1.v2_d);
                            else if (rb1.v_type == 3)
                                par.Set(rb1.v3_s);
                            tt.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
                else
                {
                    if (rb1.v_type == 1)
                    {
                        rb1.v1_i = par.AsInteger();
                        return rb1;
                    }
                    else if (rb1.v_type == 2)
                    {
                        rb1.v2_d = par.AsDouble();
                        return rb1;
                    }
                    else if (rb1.v_type == 3)
                    {
                        rb1.v3_s = par.AsString();
                        return rb1;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// A shorter form of fcn_parameter_add that creates a missing parameter only when writing,
        /// and a read of a missing parameter returns null. New parameters always go into the
        /// PARAM_DALVAVAN group, are not user-modifiable and have no parameter group. The return
        /// rules are the same as in the longer overload.
        /// </summary>
        public static resBuf fcn_parameter_add(ElementId e1, string sParam, resBuf rb1, bool setar)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element ee = doc.GetElement(e1);
            if (ee != null && ee.IsValidObject == true)
            {
                Parameter par = ee.LookupParameter(sParam);
                if (par == null && setar == true)
                {
                    //不创建的话在当前ee中无法添加参数
                    BuiltInCategory builtin=BuiltInCategory.INVALID;
                    BuiltInCategory fbic=fcn_getBuiltInCategory(ee);
                    // For the four electrical and lighting categories, builtin stays INVALID so
                    // that fcn_parameter_new binds to all four together. Any other category, and
                    // elements with no category, whose fbic is already INVALID, pass their own
                    // value.
                    if (!fbic.Equals(BuiltInCategory.OST_ElectricalFixtures)
                        && !fbic.Equals(BuiltInCategory.OST_ElectricalEquipment)
                        && !fbic.Equals(BuiltInCategory.OST_LightingFixtures)
                        && !fbic.Equals(BuiltInCategory.OST_LightingDevices))
                    {
                        builtin = fbic;
                    }
                    ParameterType ptype = ParameterType.Invalid;
                    if (rb1.v_type == 1)
                        ptype = ParameterType.Integer;
                    else if (rb1.v_type == 2)
                        ptype = ParameterType.Number;
                    else if (rb1.v_type == 3)
                        ptype = ParameterType.Text;
                    if (!ptype.Equals(ParameterType.Invalid))
                    {
                        if (fcn_parameter_new(builtin, "PARAM_DALVAVAN", sParam, ptype, false, BuiltInParameterGroup.INVALID))
                        {
                            par = ee.LookupParameter(sParam);

                        }
                    }
                }
                if (par == null)
                    return null;
                if (setar == true)
                {
                    try
                    {
                        using (Autodesk.Revit.DB.Transaction tt = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            tt.Start("change ext_data");
                            if (rb1.v_type == 1)
                                par.Set(rb1.v1_i);
                            else if (rb1.v_type == 2)
                                par.Set(rb1.v2_d);
                            else if (rb1.v_type == 3)
                                par.Set(rb1.v3_s);
                            tt.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
                else
                {
                    if (rb1.v_type == 1)
                    {
                        rb1.v1_i = par.AsInteger();
                        return rb1;
                    }
                    else if (rb1.v_type == 2)
                    {
                        rb1.v2_d = par.AsDouble();
                        return rb1;
                    }
                    else if (rb1.v_type == 3)
                    {
                        rb1.v3_s = par.AsString();
                        return rb1;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// For a Conduit or CableTray of exactly that runtime type, returns the Z of the unused,
        /// unconnected conduit/tray-domain end connector nearest to pt_prox, in internal units. It
        /// returns 0 when there is no such connector. Any other element falls back to the read-only
        /// form of the other overload.
        /// </summary>
        public static double fcn_elevation(ElementId e1, Autodesk.Revit.DB.XYZ pt_prox)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element ee1 = doc.GetElement(e1);
            if (ee1.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || ee1.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
            {
                ConnectorSetIterator esi = null;
                if(ee1.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                    esi = (ee1 as Autodesk.Revit.DB.Electrical.Conduit).ConnectorManager.UnusedConnectors.ForwardIterator();
                else
                    esi = (ee1 as Autodesk.Revit.DB.Electrical.CableTray).ConnectorManager.UnusedConnectors.ForwardIterator();

                double ret = 0.0;
                // -1 marks that no connector has been taken yet, so the first candidate always
                // wins.
                double dist = -1;
                // A null reference point measures from the origin.
                if (pt_prox == null)
                    pt_prox = new XYZ(0, 0, 0);
                if (esi != null)
                {
                    while (esi.MoveNext())
                    {
                        Connector ct = esi.Current as Connector;
                        if (ct != null)
                        {
                            if (ct.ConnectorType == ConnectorType.End || ct.ConnectorType == ConnectorType.Curve || ct.ConnectorType == ConnectorType.Physical)
                            {
                                if (ct.IsConnected == false && ct.Domain == Domain.DomainCableTrayConduit)
                                {
                                    if (dist < 0 || ct.Origin.DistanceTo(pt_prox) < dist)
                                    {
                                        dist = ct.Origin.DistanceTo(pt_prox);
                                        ret = ct.Origin.Z;
                                    }
                                }
                            }
                        }
                    }
                }
                return ret;
            }
            return fcn_elevation(e1, false, 0, false);
        }
        /// <summary>
        /// Finds an element's elevation from its instance elevation parameter or, failing that,
        /// from its largest positive geometry length. With setar set, it writes new_elev to the
        /// parameter chosen below. The write happens in the caller's transaction when
        /// in_transaction is true, otherwise in its own. Values are in internal units, and the 50
        /// mm threshold is checked through unit_int_to_mm.
        /// </summary>
        public static double fcn_elevation(ElementId e1, bool setar, double new_elev, bool in_transaction)
        {
            Document doc = PIC_V.V.Doc.Document;
            double dbm = 0;
            double dbz = 0;
            Element ee1 = doc.GetElement(e1);
            bool bccd = false;
            // Fittings are allowed zero or negative values, which the positive-only tests below
            // would otherwise reject.
            if (fcn_getBuiltInCategory(e1) == BuiltInCategory.OST_CableTrayFitting || fcn_getBuiltInCategory(e1) == BuiltInCategory.OST_ConduitFitting)
                bccd = true;
            Parameter pm = null;
            Parameter pz = null;
            if (ee1 != null)
            {
                Parameter ppz = ee1.get_Parameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM);
                if (ppz != null)
                {
                    if (ppz.HasValue == true && (ppz.AsDouble() > 0 || bccd))
                    {
                        dbm = ppz.AsDouble();
                        pm = ppz;
                    }
                }
                // The full parameter scan runs only when no elevation above 50 mm was found, so a
                // clear elevation parameter leaves pz null.
                if (unit_int_to_mm(dbm) <= 50)
                {
                    ParameterSetIterator psi = ee1.Parameters.ForwardIterator();
                    while (psi.MoveNext())
                    {
                        Parameter pp = psi.Current as Parameter;
                        if (pp != null && pp.HasValue == true)
                        {
                            InternalDefinition idef = pp.Definition as InternalDefinition;
                            if (pp.AsDouble() > 0 || bccd)
                            {
                                // Only length parameters in the geometry group, or the elevation
                                // parameter itself, get past this filter.
                                if (!(pp.Definition.ParameterType.Equals(ParameterType.Length) && pp.Definition.ParameterGroup.Equals(BuiltInParameterGroup.PG_GEOMETRY)))
                                {
                                    if (!idef.BuiltInParameter.Equals(BuiltInParameter.INSTANCE_ELEVATION_PARAM))
                                        continue;
                                }
                                if (idef.BuiltInParameter.Equals(BuiltInParameter.INSTANCE_ELEVATION_PARAM))
                                {

                                    // The elevation parameter can be met again here. It replaces
                                    // the first value only when larger.
                                    if (pp.AsDouble() > dbm)
                                    {
                                        dbm = pp.AsDouble();
                                        pm = pp;
                                    }

                                }
                                else
                                {
                                    // pz ends up as the largest qualifying geometry length, which
                                    // is a separate candidate from the elevation.
                                    if (pp.AsDouble() > dbz)
                                    {
                                        dbz = pp.AsDouble();
                                        pz = pp;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            bool bz = false;
            // A low elevation is replaced by a larger geometry length. For example, an elevation
            // of 30 mm and a length of 900 mm give dbm = 900 mm and bz = true, so a write goes to
            // that length parameter.
            if (unit_int_to_mm(dbm) <= 50 && pz != null && dbz > dbm)
            {
                dbm = dbz;
                bz = true;
            }
            if (setar == true)
            {
                if (pm != null || pz != null)
                {
                    Parameter pf = null;
                    // With only one candidate found, that one is written. With both, the choice
                    // follows bz when dbm is positive or above dbz, and otherwise the geometry
                    // length.
                    if (pz == null || pm == null)
                    {
                        if (pm != null)
                        {
                            pf = pm;
                        }
                        else
                        {
                            pf = pz;
                        }
                    }
                    else if (dbm > 0 || dbm > dbz)
                    {
                        if (bz)
                            pf = pz;
                        else
                            pf = pm;
                    }
                    else
                    {
                        pf = pz;
                    }
                    if (pf != null)
                    {
                        if (in_transaction == true)
                        {
                            pf.Set(new_elev);
                        }
                        else
                        {
                            using (Autodesk.Revit.DB.Transaction tx = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                tx.Start("set elevation");
                                pf.Set(new_elev);
                                tx.Commit();
                            }
                        }
                    }
                }
            }
            // Returns dbm unless dbm is not positive, is not above dbz, and a geometry length was
            // found, in which case dbz is returned.
            if (dbm > 0 || dbm > dbz || pz == null)
                return dbm;
            else
                return dbz;
        }
    }
}
