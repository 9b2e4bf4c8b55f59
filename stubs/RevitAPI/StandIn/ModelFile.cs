// Stand-in for Revit's API: the stand-in's own project file, a small text model that the host opens.
// One element a line, fields split by '|':
//   id | class | category | name | type id | level id | location | connectors | parameters
// location: "x,y,z" (a point), "x,y,z x,y,z" (a line), "x,y,z x,y,z x,y,z" (an arc: ends, then a point on it),
//   or for a Level its elevation; coordinates in feet.
// connectors: space-separated "x,y,z[/domain][>element.connector]", domain c (conduit/tray, the default), e, h or p.
// parameters: "name=value;..."; a value is an integer, a number with '.', "#id" (an element id) or text;
//   "name:s=value" keeps it text; "name:Kind[:Group]=value" gives the ParameterType (and BuiltInParameterGroup). Names of BuiltInParameter members are those parameters; a raw id (e.g. -1001365) names one no member stands for. Keys starting with '@'
//   set the element itself: @host=id, @members=id,id (a system's elements), @super=id (the instance it is nested in), @view=id (a view-specific element), @family=name (a symbol's family),
//   @viewtype=FloorPlan, @rotation=radians, @scale=n, @Property=value (any other settable property), @fields=OST_Category:Name[/FieldType],... (a schedule's fields),
//   @sizes=standard:nominal/inner/outer,... (a ConduitSizeSettings' sizes) or nominal,... (a CableTraySizes'), in feet.
//   @categories=OST_Conduit,... (a view filter's categories, or those a project parameter is bound to), @rules=parameter id:text,... (a view filter's text rules).
// Other lines: "view = id" (the active view), "selection = id,id", "pick = id[,id...]" (one pick),
// "pickpoint = x,y,z", "units = centimeters" (the length unit shown); '#' starts a comment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.StandIn
{
    public static class ModelFile
    {
        public static Document Open(Application application, string path) => Read(application, File.ReadAllLines(path), Path.GetFullPath(path));

        public static Document Read(Application application, IEnumerable<string> lines, string pathName)
        {
            var doc = new Document(application, pathName) { Loading = true };
            var links = new List<Tuple<Connector, long, int>>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] fields = line.Split('|').Select(s => s.Trim()).ToArray();
                if (fields.Length == 1)
                {
                    string[] kv = line.Split(new[] { '=' }, 2).Select(s => s.Trim()).ToArray();
                    if (kv[0] == "view") doc.SetActiveView(new ElementId(long.Parse(kv[1])));
                    else if (kv[0] == "units") doc.GetUnits().Formats[SpecTypeId.Length] = new FormatOptions(new ForgeTypeId(kv[1]));
                    else if (kv[0] == "selection") doc.SelectionIds.AddRange(kv[1].Split(',').Select(s => new ElementId(long.Parse(s.Trim()))));
                    else doc.Picks.Enqueue(kv[0] + "=" + kv[1]);
                    continue;
                }
                Array.Resize(ref fields, 9);
                Type cls = typeof(Element).Assembly.GetTypes().FirstOrDefault(t => t.Name == fields[1] && typeof(Element).IsAssignableFrom(t))
                    ?? throw new InvalidDataException("Unknown element class: " + fields[1]);
                var e = (Element)Activator.CreateInstance(cls, true);
                e.Id = new ElementId(long.Parse(fields[0]));
                e.Name = fields[3] ?? "";
                if (!string.IsNullOrEmpty(fields[2]))
                    e.Category = doc.GetCategory(long.TryParse(fields[2], out long cid) ? new ElementId(cid) : new ElementId((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), fields[2])));
                if (!string.IsNullOrEmpty(fields[4])) e.SetTypeId(new ElementId(long.Parse(fields[4])));
                if (!string.IsNullOrEmpty(fields[5])) e.LevelId = new ElementId(long.Parse(fields[5]));
                doc.AddElement(e);
                SetLocation(e, fields[6]);
                int n = 0;
                foreach (string c in (fields[7] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] to = c.Split('>');
                    string[] pointAndDomain = to[0].Split('/');
                    Domain dom = pointAndDomain.Length < 2 ? Domain.DomainCableTrayConduit
                        : pointAndDomain[1] == "e" ? Domain.DomainElectrical : pointAndDomain[1] == "h" ? Domain.DomainHvac : pointAndDomain[1] == "p" ? Domain.DomainPiping : Domain.DomainCableTrayConduit;
                    var con = new Connector(e, ++n, Point(pointAndDomain[0]), dom);
                    e.ConnectorList.Add(con);
                    if (to.Length > 1) { string[] r = to[1].Split('.'); links.Add(Tuple.Create(con, long.Parse(r[0]), int.Parse(r[1]))); }
                }
                foreach (string p in (fields[8] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = p.Split(new[] { '=' }, 2);
                    SetParameter(doc, e, kv[0].Trim(), kv.Length > 1 ? kv[1].Trim() : "");
                }
            }
            foreach (var l in links)
                l.Item1.ConnectTo(doc.GetElement(new ElementId(l.Item2))?.ConnectorList.FirstOrDefault(c => c.Id == l.Item3)
                    ?? throw new InvalidDataException("No connector " + l.Item2 + "." + l.Item3));
            doc.Loading = false;
            application.DocumentList.Add(doc);
            return doc;
        }

        private static void SetLocation(Element e, string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            if (e is Level lv) { lv.Elevation = Num(s); return; }
            XYZ[] p = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Point).ToArray();
            if (p.Length == 1) e.Location = new LocationPoint(p[0]);
            else if (p.Length == 2) e.Location = new LocationCurve(Line.CreateBound(p[0], p[1]));
            else e.Location = new LocationCurve(Arc.Create(p[0], p[1], p[2]));
        }

        /// <summary>
        /// "@sizes=": a ConduitSizeSettings' sizes as "standard:nominal/inner/outer,...", a CableTraySizes' as "nominal,...".
        /// </summary>
        private static void SetSizes(Element e, string value)
        {
            foreach (string item in value.Split(','))
            {
                if (e is Autodesk.Revit.DB.Electrical.ConduitSizeSettings settings)
                {
                    string[] sd = item.Split(':');
                    double[] d = sd[1].Split('/').Select(Num).ToArray();
                    settings.Standard(sd[0].Trim()).Sizes.Add(new Autodesk.Revit.DB.Electrical.ConduitSize(d[0], d[1], d[2], 0, true, true));
                }
                else ((Autodesk.Revit.DB.Electrical.CableTraySizes)e).Sizes.Add(new MEPSize(Num(item), Num(item), Num(item), true, true));
            }
        }

        private static void SetParameter(Document doc, Element e, string key, string value)
        {
            switch (key)
            {
                case "@host": ((FamilyInstance)e).Host = doc.GetElement(new ElementId(long.Parse(value))); return;
                case "@super": ((FamilyInstance)e).SuperComponent = doc.GetElement(new ElementId(long.Parse(value))); return;
                case "@view": e.OwnerViewId = new ElementId(long.Parse(value)); return;
                case "@members": ((MEPSystem)e).Members.AddRange(value.Split(',').Select(v => new ElementId(long.Parse(v.Trim())))); return;
                case "@family": ((ElementType)e).FamilyName = value; return;
                case "@viewtype": ((View)e).ViewType = (ViewType)Enum.Parse(typeof(ViewType), value); return;
                case "@scale": ((View)e).Scale = int.Parse(value); return;
                case "@fields": ((ViewSchedule)e).SetFields(value); return;
                case "@sizes": SetSizes(e, value); return;
                case "@categories": if (e is ParameterElement pe) pe.Bind(value); else ((ParameterFilterElement)e).Read(key, value); return;
                case "@rules": ((ParameterFilterElement)e).Read(key, value); return;
                case "@rotation": e.Location = new LocationPoint(((LocationPoint)e.Location).Point, Num(value)); return;
            }
            if (key.StartsWith("@")) { SetProperty(e, key.Substring(1), value); return; }
            // name[:kind[:group]]: kind "s" (text) or a ParameterType, group a BuiltInParameterGroup
            string[] k = key.Split(':');
            key = k[0];
            bool text = k.Length > 1 && (k[1] == "s" || k[1] == "Text");
            ParameterType? kind = k.Length > 1 && k[1] != "s" ? (ParameterType)Enum.Parse(typeof(ParameterType), k[1]) : (ParameterType?)null;
            BuiltInParameterGroup? group = k.Length > 2 ? (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), k[2]) : (BuiltInParameterGroup?)null;
            BuiltInParameter bip = Enum.TryParse(key, out BuiltInParameter b) && (Enum.IsDefined(typeof(BuiltInParameter), b) || int.TryParse(key, out _)) ? b : BuiltInParameter.INVALID;
            bool isInt = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i);
            bool isNum = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d);
            // a kind decides the storage; else the value's form does
            StorageType st = text ? StorageType.String
                : kind.HasValue ? new InternalDefinition(key, bip) { ParameterType = kind.Value }.Storage
                : isInt ? StorageType.Integer : isNum && value.Contains(".") ? StorageType.Double : value.StartsWith("#") ? StorageType.ElementId : StorageType.String;
            object v = st == StorageType.Integer ? (object)i : st == StorageType.Double ? d
                : st == StorageType.ElementId ? new ElementId(long.Parse(value.TrimStart('#'))) : (object)value;
            Definition def = e.AddParameter(key, st, v, bip).Definition;
            if (kind.HasValue) def.ParameterType = kind.Value;
            if (group.HasValue) def.ParameterGroup = group.Value;
        }

        /// <summary>"@Name=value" for any other property of the element's class that has a setter (a number, bool, enum, text or #id).</summary>
        private static void SetProperty(Element e, string name, string value)
        {
            var pi = e.GetType().GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                ?? throw new InvalidDataException("No property " + name + " on " + e.GetType().Name);
            Type t = pi.PropertyType;
            object v = t == typeof(ElementId) ? new ElementId(long.Parse(value.TrimStart('#')))
                : t.IsEnum ? Enum.Parse(t, value)
                : t == typeof(Element) || t.IsSubclassOf(typeof(Element)) ? (object)e.Document.GetElement(new ElementId(long.Parse(value.TrimStart('#'))))
                : Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            pi.SetValue(e, v);
        }

        private static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        private static XYZ Point(string s)
        {
            double[] v = s.Split(',').Select(Num).ToArray();
            return new XYZ(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }

        /// <summary>The document in the model file's format (what Read reads back).</summary>
        public static IEnumerable<string> Write(Document doc)
        {
            Func<XYZ, string> pt = p => FormattableString.Invariant($"{p.X},{p.Y},{p.Z}");
            Func<Domain, string> dom = d => d == Domain.DomainElectrical ? "/e" : d == Domain.DomainHvac ? "/h" : d == Domain.DomainPiping ? "/p" : "";
            foreach (Element e in doc.AllElements)
            {
                string cat = e.Category == null ? "" : e.Category.BuiltInCategory != BuiltInCategory.INVALID ? e.Category.BuiltInCategory.ToString() : e.Category.Id.ToString();
                string loc = e is Level lv ? lv.Elevation.ToString(CultureInfo.InvariantCulture)
                    : e.Location is LocationPoint lp ? pt(lp.Point)
                    : e.Location is LocationCurve lc ? pt(lc.Curve.GetEndPoint(0)) + " " + pt(lc.Curve.GetEndPoint(1)) + (lc.Curve is Arc a ? " " + pt(a.Evaluate(0.5, true)) : "") : "";
                string cons = string.Join(" ", e.ConnectorList.Select(c => pt(c.Origin) + dom(c.Domain) + (c.IsConnected ? ">" + c.Refs[0].Owner.Id + "." + c.Refs[0].Id : "")));
                var pars = new List<string>();
                if (e is FamilyInstance fi && fi.Host != null) pars.Add("@host=" + fi.Host.Id);
                if (e is FamilyInstance nested && nested.SuperComponent != null) pars.Add("@super=" + nested.SuperComponent.Id);
                if (e.ViewSpecific) pars.Add("@view=" + e.OwnerViewId);
                if (e is View vw) pars.Add("@viewtype=" + vw.ViewType + ";@scale=" + vw.Scale);
                if (e is ElementType et && et.FamilyName != "") pars.Add("@family=" + et.FamilyName);
                if (e.Location is LocationPoint rotated && rotated.Rotation != 0) pars.Add("@rotation=" + rotated.Rotation.ToString("R", CultureInfo.InvariantCulture));
                foreach (Parameter p in e.ParameterList.Where(p => p.HasValue))
                {
                    object v = p.RawValue;
                    string s = p.StorageType == StorageType.Double ? ((double)v).ToString("0.0###############", CultureInfo.InvariantCulture)
                        : p.StorageType == StorageType.ElementId ? "#" + v : Convert.ToString(v, CultureInfo.InvariantCulture);
                    string kind = p.Definition.ParameterGroup != BuiltInParameterGroup.INVALID ? ":" + p.Definition.ParameterType + ":" + p.Definition.ParameterGroup
                        : p.StorageType == StorageType.String ? ":s" : p.Definition.ParameterType != ParameterType.Integer && p.Definition.ParameterType != ParameterType.Number ? ":" + p.Definition.ParameterType : "";
                    pars.Add(p.Definition.Name + kind + "=" + s);
                }
                yield return string.Join(" | ", e.Id, e.GetType().Name, cat, e.Name, e.GetTypeId().Value == -1 ? "" : e.GetTypeId().ToString(),
                    e.LevelId.Value == -1 ? "" : e.LevelId.ToString(), loc, cons, string.Join(";", pars));
            }
            if (doc.ActiveView != null) yield return "view = " + doc.ActiveView.Id;
            if (doc.SelectionIds.Count > 0) yield return "selection = " + string.Join(",", doc.SelectionIds);
        }

        /// <summary>One line that tells an element's state, so that a change shows as a different line.</summary>
        public static string Describe(Element e)
        {
            string loc = e.Location is LocationPoint lp ? "at " + lp.Point + (lp.Rotation != 0 ? " rot " + lp.Rotation.ToString("0.####", CultureInfo.InvariantCulture) : "")
                : e.Location is LocationCurve lc ? "from " + lc.Curve.GetEndPoint(0) + " to " + lc.Curve.GetEndPoint(1)
                : e is Level lv ? "elevation " + lv.Elevation.ToString(CultureInfo.InvariantCulture) : "";
            string pars = string.Join("; ", e.ParameterList.Where(p => p.HasValue).Select(p => p.Definition.Name + "=" + p.AsValueString()));
            if (e is ViewSchedule vs)
                pars = string.Join("; ", new[] { pars, "hidden fields=" + string.Join(",", vs.Definition.GetFieldOrder().Select(vs.Definition.GetField).Where(f => f.IsHidden).Select(f => f.GetName())) }.Where(x => x != ""));
            string cons = string.Join(" ", e.ConnectorList.Select(c => c.Origin + (c.IsConnected ? ">" + string.Join(",", c.Refs.Select(r => r.Owner.Id + "." + r.Id)) : "")));
            return string.Join(" | ", e.Id, e.GetType().Name, e.Category?.Name, e.Name, e.GetTypeId() is ElementId t && t.Value != -1 ? t.ToString() : "",
                e.LevelId.Value != -1 ? e.LevelId.ToString() : "", loc, cons, pars);
        }

        /// <summary>Registers an add-in application as loaded (the host does this before OnStartup).</summary>
        public static void AddLoadedApplication(Application application, Autodesk.Revit.UI.IExternalApplication app) => application.LoadedApplications.Add(app);
    }
}
