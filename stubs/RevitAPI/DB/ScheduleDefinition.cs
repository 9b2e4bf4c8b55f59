// Stand-in for Revit's API: a schedule's definition (its category and fields), its fields and their ids.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ScheduleDefinition
    {
        private readonly List<ScheduleField> m_fields = new List<ScheduleField>();

        public ElementId CategoryId { get; internal set; } = ElementId.InvalidElementId;

        internal void AddField(View owner, string name, ScheduleFieldType type) =>
            m_fields.Add(new ScheduleField(owner, new ScheduleFieldId(m_fields.Count), name, type));

        internal IEnumerable<ScheduleField> VisibleFields() => m_fields.Where(f => !f.IsHidden);
        internal IEnumerable<Element> Rows(Document doc) =>
            doc.AllElements.Where(e => e.Category != null && e.Category.Id == CategoryId && !(e is ElementType));

        public IList<ScheduleFieldId> GetFieldOrder() => m_fields.Select(f => f.FieldId).ToList();
        /// <summary>
        /// An index out of range gives null in this stub, unlike Revit, which throws.
        /// </summary>
        public ScheduleFieldId GetFieldId(int index) => index >= 0 && index < m_fields.Count ? m_fields[index].FieldId : null;
        /// <summary>
        /// An id that matches no field gives null here, unlike Revit, which throws.
        /// </summary>
        public ScheduleField GetField(ScheduleFieldId fieldId) => m_fields.FirstOrDefault(f => f.FieldId.Equals(fieldId));
    }

    public class ScheduleField
    {
        private readonly View m_owner;
        private readonly string m_name;
        private bool m_hidden;

        internal ScheduleField(View owner, ScheduleFieldId id, string name, ScheduleFieldType type)
        {
            m_owner = owner; FieldId = id; m_name = name; FieldType = type;
        }

        public ScheduleFieldId FieldId { get; }
        public ScheduleFieldType FieldType { get; }
        public string GetName() => m_name;

        public bool IsHidden
        {
            get => m_hidden;
            set { bool old = m_hidden; m_owner.Document?.Modifying(() => m_hidden = old); m_hidden = value; }
        }
    }

    public class ScheduleFieldId
    {
        internal ScheduleFieldId(int value) { IntegerValue = value; }
        public int IntegerValue { get; }
        public override bool Equals(object obj) => obj is ScheduleFieldId o && o.IntegerValue == IntegerValue;
        public override int GetHashCode() => IntegerValue;
    }

    public enum ScheduleFieldType { Instance, ElementType, Count, ViewBased, Room, FromRoom, ToRoom, ProjectInfo, Material, MaterialQuantity, RevitLinkInstance, RevitLinkType, StructuralMaterial, Space, Analytical, Formula, Percentage }
}
