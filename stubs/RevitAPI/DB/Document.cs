// Stand-in for Revit's API: a project held in memory. Elements are kept by id; every change goes through
// Modifying, which needs an open transaction and logs how to undo it for RollBack.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public class Document : IDisposable
    {
        private readonly SortedDictionary<long, Element> m_elements = new SortedDictionary<long, Element>();
        private readonly Dictionary<long, Category> m_categories = new Dictionary<long, Category>();
        private long m_nextId = 1;
        internal readonly List<Action> UndoLog = new List<Action>();
        internal Transaction OpenTransaction;
        internal bool Loading;
        internal readonly List<ElementId> SelectionIds = new List<ElementId>();
        internal readonly Queue<string> Picks = new Queue<string>();
        private ElementId m_activeViewId = ElementId.InvalidElementId;

        internal Document(Application application, string pathName)
        {
            Application = application; PathName = pathName ?? "";
            Title = System.IO.Path.GetFileNameWithoutExtension(PathName);
        }

        public Application Application { get; }
        private readonly Units m_units = new Units();
        public Units GetUnits() => m_units;
        public string PathName { get; }
        public string Title { get; }
        /// <summary>The project's information: the model's ProjectInfo element, or a blank one when it lists none.</summary>
        public ProjectInfo ProjectInformation => AllElements.OfType<ProjectInfo>().FirstOrDefault() ?? (m_projectInfo ?? (m_projectInfo = new ProjectInfo()));
        private ProjectInfo m_projectInfo;
        public bool IsFamilyDocument => OwnerFamily != null;
        /// <summary>The family a family document edits (EditFamily opens one).</summary>
        internal Family OwnerFamily;
        public FamilyManager FamilyManager => IsFamilyDocument ? m_familyManager ?? (m_familyManager = new FamilyManager()) : null;
        private FamilyManager m_familyManager;

        /// <summary>Opens a family of the project as a family document: a copy of the family and its types.</summary>
        public Document EditFamily(Family loadedFamily)
        {
            var fd = new Document(Application, loadedFamily.Name + ".rfa") { Loading = true };
            Family f = (Family)fd.Copy(loadedFamily);
            foreach (ElementId id in loadedFamily.GetFamilySymbolIds()) fd.Copy(GetElement(id));
            fd.Loading = false;
            fd.OwnerFamily = f;
            return fd;
        }

        public void SaveAs(string filepath, SaveAsOptions options)
        {
            if (System.IO.File.Exists(filepath) && !options.OverwriteExistingFile) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The file exists already.");
            SaveAs(filepath);
        }
        public Autodesk.Revit.Creation.Document Create => new Autodesk.Revit.Creation.Document(this);
        public Autodesk.Revit.Creation.FamilyItemFactory FamilyCreate => IsFamilyDocument ? new Autodesk.Revit.Creation.FamilyItemFactory(this) : null;

        /// <summary>The default type of a group: the first type of that class in the document.</summary>
        public ElementId GetDefaultElementTypeId(ElementTypeGroup group) =>
            AllElements.OfType<ElementType>().FirstOrDefault(t => t.GetType().Name == group.ToString())?.Id ?? ElementId.InvalidElementId;

        /// <summary>Loads a family from a file in the stand-in's model format: its Family line and its symbols (ElementType
        /// lines) come in under new ids. False when the file is missing or the family is there already.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            if (!System.IO.File.Exists(filename)) return false;
            var src = Autodesk.Revit.StandIn.ModelFile.Read(new Application(), System.IO.File.ReadAllLines(filename), filename);
            Family f = src.AllElements.OfType<Family>().FirstOrDefault();
            if (f == null || AllElements.OfType<Family>().Any(x => x.Name == f.Name)) return false;
            family = (Family)Copy(f);
            foreach (ElementType t in src.AllElements.OfType<ElementType>()) Copy(t);
            return true;
        }

        /// <summary>Loads a family from a file as LoadFamily(filename, out family); a family of that name in the project
        /// already is loaded over when the options answer so (its old types go, the file's come in).</summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            family = null;
            if (!System.IO.File.Exists(filename)) return false;
            var src = Autodesk.Revit.StandIn.ModelFile.Read(new Application(), System.IO.File.ReadAllLines(filename), filename);
            Family f = src.AllElements.OfType<Family>().FirstOrDefault();
            Family old = f == null ? null : AllElements.OfType<Family>().FirstOrDefault(x => x.Name == f.Name);
            if (old != null)
            {
                if (!familyLoadOptions.OnFamilyFound(true, out bool overwrite)) return false;
                Delete(old.Id);
            }
            return LoadFamily(filename, out family);
        }

        /// <summary>Adds a copy of an element of another document (parameters, location and connectors), under a new id.</summary>
        internal Element Copy(Element e)
        {
            Element c = e.CloneElement();
            c.Category = e.Category == null ? null : GetCategory(e.Category.Id);
            AddElement(c);
            foreach (Connector k in e.ConnectorList) c.ConnectorList.Add(new Connector(c, k.Id, k.Origin, k.Domain) { ConnectorType = k.ConnectorType });
            return c;
        }

        /// <summary>Writes the model in the stand-in's model file format.</summary>
        public void SaveAs(string filepath) => System.IO.File.WriteAllLines(filepath, Autodesk.Revit.StandIn.ModelFile.Write(this));
        public Settings Settings => new Settings(this);
        public BindingMap ParameterBindings => m_bindings ?? (m_bindings = new BindingMap(this));
        private BindingMap m_bindings;
        internal Autodesk.Revit.DB.Electrical.ElectricalSetting ElectricalSetting => m_electrical ?? (m_electrical = new Autodesk.Revit.DB.Electrical.ElectricalSetting(this));
        private Autodesk.Revit.DB.Electrical.ElectricalSetting m_electrical;
        public View ActiveView => GetElement(m_activeViewId) as View;
        internal void SetActiveView(ElementId id) => m_activeViewId = id;

        internal IEnumerable<Element> AllElements => m_elements.Values;
        internal bool Contains(ElementId id) => id != null && m_elements.ContainsKey(id.Value);

        public Element GetElement(ElementId id) => id != null && m_elements.TryGetValue(id.Value, out Element e) ? e : null;
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);

        internal Category GetCategory(ElementId id)
        {
            if (id == null || id.Value == -1) return null;
            if (!m_categories.TryGetValue(id.Value, out Category c))
            {
                string name = Enum.IsDefined(typeof(BuiltInCategory), (int)id.Value) ? ((BuiltInCategory)(int)id.Value).ToString().Replace("OST_", "") : id.Value.ToString();
                m_categories[id.Value] = c = new Category(id, name) { Document = this };
            }
            return c;
        }

        internal IEnumerable<Category> SubCategoriesOf(Category parent) => m_categories.Values.Where(c => c.Parent == parent).ToList();

        /// <summary>A new subcategory (its id is the next free element id).</summary>
        internal Category NewSubcategory(Category parent, string name)
        {
            if (SubCategoriesOf(parent).Any(c => c.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("The subcategory exists already.");
            var c = new Category(new ElementId(m_nextId++), name) { Document = this, Parent = parent };
            Modifying(() => m_categories.Remove(c.Id.Value));
            m_categories[c.Id.Value] = c;
            return c;
        }

        /// <summary>Records one change; it needs an open transaction (the model file's loader aside).</summary>
        internal void Modifying(Action undo)
        {
            if (Loading) return;
            if (OpenTransaction == null)
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is being modified outside a transaction.");
            UndoLog.Add(undo);
        }

        internal void UndoTo(int mark)
        {
            for (int i = UndoLog.Count - 1; i >= mark; i--) UndoLog[i]();
            UndoLog.RemoveRange(mark, UndoLog.Count - mark);
        }

        /// <summary>Adds a new element to the model, giving it the next free id when it has none.</summary>
        internal T AddElement<T>(T e) where T : Element
        {
            if (e.Id == ElementId.InvalidElementId) e.Id = new ElementId(m_nextId);
            m_nextId = Math.Max(m_nextId, e.Id.Value + 1);
            Modifying(() => m_elements.Remove(e.Id.Value));
            e.Document = this;
            m_elements[e.Id.Value] = e;
            if (!Loading) ParameterBindings.ApplyAll(e);
            return e;
        }

        /// <summary>Adds an element that the document makes for itself (settings), outside the undo log.</summary>
        internal T AddInternal<T>(T e) where T : Element
        {
            bool was = Loading; Loading = true;
            try { return AddElement(e); } finally { Loading = was; }
        }

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        /// <summary>Deletes the elements, what they host and what views among them own, and parts their connectors.</summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            if (OpenTransaction == null && !Loading)
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is being modified outside a transaction.");
            var gone = new List<ElementId>();
            var todo = new Queue<ElementId>(elementIds);
            while (todo.Count > 0)
            {
                ElementId id = todo.Dequeue();
                if (!(GetElement(id) is Element e) || gone.Contains(id)) continue;
                foreach (Connector c in e.ConnectorList) foreach (Connector o in c.Refs.ToList()) c.DisconnectFrom(o);
                Modifying(() => m_elements[e.Id.Value] = e);
                m_elements.Remove(id.Value);
                gone.Add(id);
                foreach (Element d in m_elements.Values)
                    if ((d is FamilyInstance fi && fi.Host == e) || d.OwnerViewId == id) todo.Enqueue(d.Id);
            }
            SelectionIds.RemoveAll(gone.Contains);
            return gone;
        }

        /// <summary>Records a DWG import (the stand-in reads no DWG): an ImportInstance named for the file at the options'
        /// reference point, owned by the view when only for it, with the file, scale, colours and unit as parameters.</summary>
        public bool Import(string file, DWGImportOptions options, View pDBView, out ElementId elementId)
        {
            var e = AddElement(new ImportInstance { Name = System.IO.Path.GetFileName(file) });
            e.Location = new LocationPoint(options.ReferencePoint ?? XYZ.Zero);
            if (options.ThisViewOnly && pDBView != null) e.OwnerViewId = pDBView.Id;
            e.AddParameter("File", StorageType.String, file);
            e.AddParameter("Scale", StorageType.Double, options.CustomScale);
            e.AddParameter("ColorMode", StorageType.String, options.ColorMode.ToString());
            e.AddParameter("Unit", StorageType.String, options.Unit.ToString());
            elementId = e.Id;
            return true;
        }

        public void Regenerate() { }
        public bool Close(bool saveModified) { Application.DocumentList.Remove(this); return true; }
        public void Dispose() { }
    }
}
