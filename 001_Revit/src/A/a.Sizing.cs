using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the fill sizing (B.FillSizing.cs, a() in B.PhaseBalance.cs, bfn in B.WireTypes.cs) and the panel phase balance
    /// (B.PhaseBalance.cs) call, that class PIC does not hold under a readable name and no other part of a
    /// holds, written from those callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>
        /// The option dialog: a title, an instruction, a text and up to four choices, each a
        /// command link. Returns the number of the choice taken (1 to 4), or 0 when the dialog is
        /// closed without one.
        /// </summary>
        public static int A(string title, string instruction, string text, string option1, string option2, string option3, string option4)
        {
            TaskDialog dialog = new TaskDialog(title);
            dialog.MainInstruction = instruction;
            dialog.MainContent = text;
            string[] options = { option1, option2, option3, option4 };
            for (int i = 0; i < options.Length; i++)
            {
                if (options[i] != null)
                {
                    dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1 + i, options[i]);
                }
            }
            TaskDialogResult result = dialog.Show();
            return result >= TaskDialogResult.CommandLink1 && result <= TaskDialogResult.CommandLink4 ? result - TaskDialogResult.CommandLink1 + 1 : 0;
        }

        /// <summary>Shows the lines, one under the other, as a notice.</summary>
        public static void A(List<string> lines, bool warning, bool withCancel)
        {
            TaskDialog dialog = new TaskDialog(EX.Resource1.sTituloMens);
            dialog.MainContent = string.Join(Environment.NewLine, lines);
            if (warning)
            {
                dialog.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
            }
            dialog.CommonButtons = withCancel ? TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel : TaskDialogCommonButtons.Ok;
            dialog.Show();
        }

        /// <summary>
        /// Creates the schedule that the sizing looks for (EX.Resource1.sTitVisaoBlank): a
        /// schedule of the conduits, under that name.
        /// </summary>
        public static void c()
        {
            Document document = PIC_V.V.Doc.Document;
            using (Transaction transaction = new Transaction(document))
            {
                transaction.Start(EX.Resource1.sTransDEL);
                ViewSchedule schedule = ViewSchedule.CreateSchedule(document, new ElementId(BuiltInCategory.OST_Conduit));
                schedule.Name = EX.Resource1.sTitVisaoBlank;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Reads (set false) or writes (set true) the parameter name of the element through
        /// value, as PIC.fcn_parameter_add does, inside the caller's open transaction when one is
        /// given. When writing, a missing parameter is first made a project parameter of the
        /// categories, in the shared-parameter group groupName, shown under parameterGroup.
        /// Returns the value read, or null when writing or when there is no parameter.
        /// </summary>
        public static resBuf A(ElementId id, string name, resBuf value, bool set, bool userModifiable, List<BuiltInCategory> categories, string groupName, ForgeTypeId parameterGroup, Transaction transaction)
        {
            Document document = PIC_V.V.Doc.Document;
            Element element = document.GetElement(id);
            if (element == null || !element.IsValidObject)
            {
                return null;
            }
            bool ownTransaction = transaction == null || transaction.GetStatus() != TransactionStatus.Started;
            Transaction active = ownTransaction ? new Transaction(document, EX.Resource1.sTransDEL) : transaction;
            if (ownTransaction)
            {
                active.Start();
            }
            try
            {
                Parameter parameter = element.LookupParameter(name);
                if (parameter == null && set)
                {
                    ParameterType type = value.v_type == 1 ? ParameterType.Integer : value.v_type == 2 ? ParameterType.Number : ParameterType.Text;
                    CategorySet set1 = PIC_V.V.App.Create.NewCategorySet();
                    foreach (BuiltInCategory category in categories)
                    {
                        set1.Insert(document.Settings.Categories[category]);
                    }
                    // The definition is made in a passing shared-parameter file, as PIC.fcn_parameter_new
                    // makes it; its binding goes into the open transaction.
                    Autodesk.Revit.ApplicationServices.Application application = PIC_V.V.App;
                    string sharedFile = application.SharedParametersFilename;
                    string passingFile = System.IO.Path.GetTempFileName();
                    application.SharedParametersFilename = passingFile;
                    Definition definition;
                    try
                    {
                        ExternalDefinitionCreationOptions options = new ExternalDefinitionCreationOptions(name, type);
                        options.UserModifiable = userModifiable;
                        definition = application.OpenSharedParameterFile().Groups.Create(groupName.Trim().Length == 0 ? "PARAM_DALVAVAN" : groupName).Definitions.Create(options);
                    }
                    finally
                    {
                        application.SharedParametersFilename = sharedFile;
                    }
                    System.IO.File.Delete(passingFile);
                    InstanceBinding binding = application.Create.NewInstanceBinding(set1);
                    if (parameterGroup == null || parameterGroup.TypeId.Length == 0)
                    {
                        document.ParameterBindings.Insert(definition, binding);
                    }
                    else
                    {
                        document.ParameterBindings.Insert(definition, binding, parameterGroup);
                    }
                    parameter = element.LookupParameter(name);
                }
                if (parameter == null)
                {
                    return null;
                }
                if (!set)
                {
                    if (value.v_type == 1) value.v1_i = parameter.AsInteger();
                    else if (value.v_type == 2) value.v2_d = parameter.AsDouble();
                    else if (value.v_type == 3) value.v3_s = parameter.AsString();
                    return value;
                }
                if (value.v_type == 1) parameter.Set(value.v1_i);
                else if (value.v_type == 2) parameter.Set(value.v2_d);
                else if (value.v_type == 3) parameter.Set(value.v3_s);
                return null;
            }
            finally
            {
                if (ownTransaction)
                {
                    active.Commit();
                }
            }
        }

        /// <summary>The connectors of other elements that the connector is joined to.</summary>
        public static List<Connector> A(Connector connector)
        {
            List<Connector> joined = new List<Connector>();
            foreach (Connector other in connector.AllRefs)
            {
                if (other.Owner != null && !other.Owner.Id.Equals(connector.Owner.Id))
                {
                    joined.Add(other);
                }
            }
            return joined;
        }

        /// <summary>The key of a pair of elements: both ids, in order (reversed when swap is set).</summary>
        public static string A(ElementId first, ElementId second, bool swap)
        {
            return swap ? second.Value + ASD.TP_MAIN.sSEPARADOR() + first.Value : first.Value + ASD.TP_MAIN.sSEPARADOR() + second.Value;
        }

        /// <summary>
        /// The key of the size table of a conduit or cable tray run element: its type's name
        /// (a fitting takes the name of its family type).
        /// </summary>
        public static string L(Element element)
        {
            Element type = element.Document.GetElement(element.GetTypeId());
            return type != null ? type.Name : element.Name;
        }

        /// <summary>True for a conduit or a cable tray, and for their fittings when fittings is set.</summary>
        public static bool B(Element element, bool fittings, bool trays)
        {
            if (element == null || element.Category == null)
            {
                return false;
            }
            long category = element.Category.Id.Value;
            return category == (long)BuiltInCategory.OST_Conduit || (trays && category == (long)BuiltInCategory.OST_CableTray)
                || (fittings && (category == (long)BuiltInCategory.OST_ConduitFitting || (trays && category == (long)BuiltInCategory.OST_CableTrayFitting)));
        }

        /// <summary>True for a conduit fitting, and for a cable-tray fitting when trays is set.</summary>
        public static bool F(Element element, bool trays)
        {
            return element is FamilyInstance && element.Category != null && (element.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting
                || (trays && element.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting));
        }

        /// <summary>
        /// A panel's data: [0] its number of phases (from its distribution system; 1 without one),
        /// [1] its number of wires, [2] the distribution system's name, [3] its voltage, [4] the
        /// number of circuits it feeds and [5] its panel name.
        /// </summary>
        public static List<string> b(Element panel)
        {
            Parameter system = panel.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_DISTR_SYS_PARAM);
            DistributionSysType distribution = system != null ? panel.Document.GetElement(system.AsElementId()) as DistributionSysType : null;
            Parameter voltage = panel.get_Parameter(BuiltInParameter.RBS_ELEC_VOLTAGE);
            Parameter name = panel.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);
            return new List<string>
            {
                distribution != null && distribution.ElectricalPhase == ElectricalPhase.ThreePhase ? "3" : "1",
                distribution != null ? distribution.NumWires.ToString() : "2",
                distribution != null ? distribution.Name : "",
                voltage != null ? PIC.num_to_str(voltage.AsDouble(), false, 1.0, 0) : "",
                m(panel).Count.ToString(),
                name != null && name.AsString() != null ? name.AsString() : panel.Name
            };
        }

        /// <summary>A circuit's conductors: [0] its poles, [1] hot, [2] neutral and [3] ground conductors.</summary>
        public static List<int> b(ElectricalSystem circuit)
        {
            return new List<int> { circuit.PolesNumber, circuit.HotConductorsNumber, circuit.NeutralConductorsNumber, circuit.GroundConductorsNumber };
        }

        /// <summary>The circuits that the panel feeds, in circuit-number order.</summary>
        public static List<ElectricalSystem> m(Element panel)
        {
            FamilyInstance equipment = panel as FamilyInstance;
            if (equipment == null || equipment.MEPModel == null)
            {
                return new List<ElectricalSystem>();
            }
            return equipment.MEPModel.GetAssignedElectricalSystems().OrderBy(s => j(s.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER)?.AsString())).ToList();
        }

        /// <summary>The circuit that the element is a load of, or null.</summary>
        public static ElectricalSystem N(Element element)
        {
            FamilyInstance instance = element as FamilyInstance;
            return instance != null && instance.MEPModel != null ? instance.MEPModel.GetElectricalSystems().FirstOrDefault() : null;
        }

        /// <summary>True for a digit: the trailing digits of a name form its number.</summary>
        public static bool A(char character)
        {
            return char.IsDigit(character);
        }

        /// <summary>The ids of the element's hosts: its host, then the family it is nested in.</summary>
        public static List<ElementId> L(ElementId id)
        {
            List<ElementId> hosts = new List<ElementId>();
            FamilyInstance instance = PIC_V.V.Doc.Document.GetElement(id) as FamilyInstance;
            if (instance != null && instance.Host != null)
            {
                hosts.Add(instance.Host.Id);
            }
            if (instance != null && instance.SuperComponent != null)
            {
                hosts.Add(instance.SuperComponent.Id);
            }
            return hosts;
        }

        /// <summary>The words of the text, split at blanks.</summary>
        public static List<string> d(string text)
        {
            return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>The settings list stored under name in the add-in's settings folder (as b(name, values) stores it), or null; a
        /// name that is a whole path already (the ecpic commands give the folder with it) is read as it is.</summary>
        public static List<string> g(string name)
        {
            return PIC.le_arq_dat(System.IO.Path.Combine(PIC.get_path_app(true), name));
        }

        /// <summary>The family instance that the element is nested in (the outermost one when top is set), or null.</summary>
        public static Element bdn(ElementId id, bool top)
        {
            FamilyInstance instance = PIC_V.V.Doc.Document.GetElement(id) as FamilyInstance;
            Element parent = instance != null ? instance.SuperComponent : null;
            while (top && parent is FamilyInstance outer && outer.SuperComponent != null)
            {
                parent = outer.SuperComponent;
            }
            return parent;
        }

        /// <summary>True for a family instance with an electrical connector, which can carry a wire type: b(element, false, false).</summary>
        public static bool G(Element element) { return b(element, false, false); }

        /// <summary>
        /// The ids of the family instances nested in the element: those of every depth when
        /// nested is set, only the ones with an electrical connector when electrical is set, and
        /// the element's own id first when withSelf is set.
        /// </summary>
        public static List<ElementId> A(ElementId id, bool nested, bool withSelf, bool electrical)
        {
            List<ElementId> found = new List<ElementId>();
            FamilyInstance instance = PIC_V.V.Doc.Document.GetElement(id) as FamilyInstance;
            if (instance == null)
            {
                return found;
            }
            if (withSelf)
            {
                found.Add(id);
            }
            foreach (ElementId sub in instance.GetSubComponentIds())
            {
                if (!electrical || G(PIC_V.V.Doc.Document.GetElement(sub)))
                {
                    found.Add(sub);
                }
                if (nested)
                {
                    found.AddRange(A(sub, true, false, electrical));
                }
            }
            return found;
        }

        /// <summary>The failure preprocessor of the sizing's transactions: it lets warnings pass.</summary>
        internal class deleteEFailPrepro : IFailuresPreprocessor
        {
            public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
            {
                foreach (FailureMessageAccessor failure in failuresAccessor.GetFailureMessages())
                {
                    if (failure.GetSeverity() == FailureSeverity.Warning)
                    {
                        failuresAccessor.DeleteWarning(failure);
                    }
                }
                return FailureProcessingResult.Continue;
            }
        }
    }
}
