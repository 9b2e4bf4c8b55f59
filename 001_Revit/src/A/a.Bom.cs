using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the bill of materials of conduits and cable trays (B.A(bool),
    /// BIM/BOM_Merge_Conduits_and_Cable_Trays_MF.cs) calls, that class PIC does not hold under a
    /// readable name and no other part of a holds, written from those callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>A word of a pick prompt (a button's label) in the user interface's language: PIC.fcn_string_in_lang.</summary>
        public static string b(string word)
        {
            return PIC.fcn_string_in_lang(word);
        }

        /// <summary>
        /// The power systems (the electrical equipment) by name; a name that repeats gets blanks
        /// appended until it is unique.
        /// </summary>
        public static Dictionary<string, Element> bdn()
        {
            Dictionary<string, Element> systems = new Dictionary<string, Element>();
            foreach (Element equipment in new FilteredElementCollector(PIC_V.V.Doc.Document).OfCategory(BuiltInCategory.OST_ElectricalEquipment).WhereElementIsNotElementType())
            {
                string name = A(equipment, true, false, string.Empty);
                while (systems.ContainsKey(name))
                {
                    name += " ";
                }
                systems.Add(name, equipment);
            }
            return systems;
        }

        /// <summary>A list to choose one item from, the first chosen first; the index taken, or -1 on cancel: PIC.get_list.</summary>
        public static int A(string title, List<string> items)
        {
            return PIC.get_list(title, items);
        }

        /// <summary>
        /// A list to choose one item from, with a description and a width; the index taken, or -1
        /// on cancel: PIC.get_list.
        /// </summary>
        public static int A(string title, List<string> items, int index, int width, bool multiple, string description, string caption)
        {
            return PIC.get_list(title, description, items, width, index);
        }

        /// <summary>The name of a power system (a panel's name, else the element's), after prefix.</summary>
        public static string A(Element element, bool withName, bool withId, string prefix)
        {
            Parameter name = element.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);
            return prefix + (name != null && !string.IsNullOrEmpty(name.AsString()) ? name.AsString() : element.Name);
        }

        /// <summary>The circuits that the power system with this id feeds, in circuit-number order.</summary>
        public static List<ElectricalSystem> j(ElementId powerSystemId)
        {
            return m(PIC_V.V.Doc.Document.GetElement(powerSystemId));
        }

        /// <summary>The items of the text split at separator (PIC.str_to_list), trimmed, the empty ones left out when trim is set.</summary>
        public static List<string> bdn(string text, string separator, bool trim)
        {
            List<string> items = PIC.str_to_list(text, separator);
            if (items == null || !trim)
            {
                return items;
            }
            return items.Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
        }

        /// <summary>The element whose id is the first whole number in the text, or null.</summary>
        public static Element k(string idText)
        {
            return PIC_V.V.Doc.Document.GetElement(new ElementId((long)j(idText)));
        }

        /// <summary>The circuit (electrical system) with this id, or null.</summary>
        public static ElectricalSystem bdn(long id, bool validOnly)
        {
            ElectricalSystem system = PIC_V.V.Doc.Document.GetElement(new ElementId(id)) as ElectricalSystem;
            return system != null && (!validOnly || system.IsValidObject) ? system : null;
        }

        /// <summary>A circuit's cable data: the ten values the sizing writes on it, as B.A reads them.</summary>
        public static List<string> c(ElectricalSystem circuit)
        {
            return global::A.B.A(circuit, 0, null, 0, null);
        }

        /// <summary>A circuit's data rows (the same ten values as c(circuit)).</summary>
        public static List<string> A(ElectricalSystem circuit, bool read)
        {
            return c(circuit);
        }

        /// <summary>The number as text with decimals (no trailing zeros when withoutZeros is set), its decimal sign written as decimalSign.</summary>
        public static string A(double value, int decimals, bool withoutZeros, string decimalSign)
        {
            return A(value, decimals, withoutZeros).Replace(PIC.get_sDec(), decimalSign);
        }

        /// <summary>
        /// The elements joined to the element through its connectors (each once, the element
        /// itself left out); only through connected connectors when connectedOnly is set.
        /// </summary>
        public static List<Element> A(Element element, bool connectedOnly, bool otherOnly)
        {
            List<Element> joined = new List<Element>();
            List<Connector> connectors = PIC.get_lconectores(element, false, connectedOnly);
            if (connectors == null)
            {
                return joined;
            }
            foreach (Connector connector in connectors)
            {
                Connector other = PIC.get_conector_connected(connector, false, false, -1);
                if (other != null && other.Owner != null && !joined.Any(e => e.Id.Equals(other.Owner.Id)) && (!otherOnly || !other.Owner.Id.Equals(element.Id)))
                {
                    joined.Add(other.Owner);
                }
            }
            return joined;
        }

        /// <summary>
        /// The length a run element counts for: a conduit's or tray's length; a fitting's, the
        /// path from its connectors through its location point; -1 when it has neither. In metres
        /// when inMetres is set, else in internal units.
        /// </summary>
        public static double c(Element element, bool inMetres, bool fitting)
        {
            double length = -1;
            LocationCurve curve = element.Location as LocationCurve;
            LocationPoint point = element.Location as LocationPoint;
            if (!fitting && curve != null)
            {
                length = curve.Curve.Length;
            }
            else if (fitting && point != null)
            {
                List<Connector> connectors = PIC.get_lconectores(element, false);
                if (connectors != null && connectors.Count > 0)
                {
                    length = connectors.Sum(c => c.Origin.DistanceTo(point.Point));
                }
            }
            return length > 0 && inMetres ? b(length) / 1000d : length;
        }

        /// <summary>A text input: one box under label holding value, width characters wide; the text typed, or null on cancel.</summary>
        public static string A(string title, string instruction, string label, string value, int width)
        {
            List<string> values = A(title, new List<string> { label }, new List<string> { value }, new List<int> { width });
            return values != null && values.Count > 0 ? values[0] : null;
        }

        /// <summary>Writes the lines to the file, with the extension added when its name lacks it (codePage is not read).</summary>
        public static void A(string fileName, string extension, List<string> lines, int codePage, bool overwrite, bool append)
        {
            if (!fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                fileName += extension;
            }
            if (append && !overwrite)
            {
                File.AppendAllLines(fileName, lines);
            }
            else
            {
                File.WriteAllLines(fileName, lines);
            }
        }

        /// <summary>Tells that the file was written: the message, then the file's path.</summary>
        public static void b(string fileName, string message)
        {
            Autodesk.Revit.UI.TaskDialog.Show(message, message + Environment.NewLine + fileName);
        }

        /// <summary>A list to choose one row from, the row at index chosen first, width characters wide; the index taken, or -1 on cancel: PIC.get_list.</summary>
        public static int A(string title, List<string> rows, int index, int width, bool fixedWidth)
        {
            return PIC.get_list(title, asa.auj.F(), rows, width, index);
        }

        /// <summary>The decimal separator of the running culture: PIC.get_sDec.</summary>
        public static string D()
        {
            return PIC.get_sDec();
        }
    }
}
