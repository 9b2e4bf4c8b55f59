// Stand-in for Revit's API: an element category; one object per category and document, with its subcategories
// and line graphics (colour, weight, pattern).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Keeps one object per category id and document; each graphics setter logs a restore of the
    /// old value with the document before writing, so rolling back the transaction undoes it.
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Weights and patterns are only stored here, with no getter, unlike Revit's GetLineWeight
        /// and GetLinePatternId.
        /// </summary>
        private readonly Dictionary<GraphicsStyleType, int> m_weights = new Dictionary<GraphicsStyleType, int>();
        private readonly Dictionary<GraphicsStyleType, ElementId> m_patterns = new Dictionary<GraphicsStyleType, ElementId>();
        private Color m_color = new Color(0, 0, 0);
        internal Document Document;

        internal Category(ElementId id, string name) { Id = id; Name = name; }

        public ElementId Id { get; }
        public string Name { get; internal set; }
        public Category Parent { get; internal set; }
        public BuiltInCategory BuiltInCategory => System.Enum.IsDefined(typeof(BuiltInCategory), (int)Id.Value) ? (BuiltInCategory)(int)Id.Value : BuiltInCategory.INVALID;

        /// <summary>Tags, notes, symbols and marks are annotation; the rest are model categories.</summary>
        public CategoryType CategoryType
        {
            get
            {
                string n = (Parent ?? this).BuiltInCategory.ToString();
                return n.EndsWith("Tags") || n.EndsWith("Marks") || n == "OST_TextNotes" || n == "OST_GenericAnnotation" || n == "OST_Viewers" || n == "OST_LegendComponents"
                    ? CategoryType.Annotation : CategoryType.Model;
            }
        }

        public CategoryNameMap SubCategories => new CategoryNameMap(Document?.SubCategoriesOf(this) ?? new List<Category>());

        public Color LineColor
        {
            get => m_color;
            set { var o = m_color; Document?.Modifying(() => m_color = o); m_color = value; }
        }

        public void SetLineWeight(int lineWeight, GraphicsStyleType graphicsStyleType)
        {
            bool had = m_weights.TryGetValue(graphicsStyleType, out int o);
            Document?.Modifying(() => { if (had) m_weights[graphicsStyleType] = o; else m_weights.Remove(graphicsStyleType); });
            m_weights[graphicsStyleType] = lineWeight;
        }

        public void SetLinePatternId(ElementId linePatternId, GraphicsStyleType graphicsStyleType)
        {
            bool had = m_patterns.TryGetValue(graphicsStyleType, out ElementId o);
            Document?.Modifying(() => { if (had) m_patterns[graphicsStyleType] = o; else m_patterns.Remove(graphicsStyleType); });
            m_patterns[graphicsStyleType] = linePatternId;
        }

        /// <summary>The category's graphics style element (made on first use).</summary>
        public GraphicsStyle GetGraphicsStyle(GraphicsStyleType graphicsStyleType) =>
            Document.AllElements.OfType<GraphicsStyle>().FirstOrDefault(g => g.GraphicsStyleCategory == this && g.GraphicsStyleType == graphicsStyleType)
            ?? Document.AddInternal(new GraphicsStyle(this, graphicsStyleType));

        public static Category GetCategory(Document document, BuiltInCategory categoryId) => document.GetCategory(new ElementId(categoryId));
        public static Category GetCategory(Document document, ElementId categoryId) => document.GetCategory(categoryId);
    }

    /// <summary>
    /// Only enumeration is offered here, unlike Revit's map, which also looks a subcategory up by
    /// name.
    /// </summary>
    public class CategoryNameMap : IEnumerable
    {
        private readonly List<Category> m_list;
        internal CategoryNameMap(IEnumerable<Category> list) { m_list = list.ToList(); }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
