// Stand-in for Revit's API: a wall type, its kind and its layers (its width is theirs). The model file gives the
// layers as "@Layers=Finish1/0.05,Structure/0.4,Finish2/0.05" (function/width in feet).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class WallType : ElementType
    {
        private CompoundStructure m_structure = new CompoundStructure();
        protected internal WallType() { }

        public WallKind Kind { get; internal set; } = WallKind.Basic;
        public double Width => m_structure.GetWidth();

        internal string Layers
        {
            set => m_structure.SetLayers(value.Split(',').Select(l => l.Split('/'))
                .Select(f => new CompoundStructureLayer(double.Parse(f[1], System.Globalization.CultureInfo.InvariantCulture), (MaterialFunctionAssignment)Enum.Parse(typeof(MaterialFunctionAssignment), f[0]), ElementId.InvalidElementId)).ToList());
        }

        /// <summary>
        /// This returns a copy even for a curtain or stacked type, whereas Revit gives null for
        /// types with no compound structure.
        /// </summary>
        public CompoundStructure GetCompoundStructure() => m_structure.Copy();
        /// <summary>
        /// No validity check here, whereas Revit rejects a structure that is not valid for the
        /// type.
        /// </summary>
        public void SetCompoundStructure(CompoundStructure structure)
        {
            var old = m_structure;
            Log(() => m_structure = old);
            m_structure = structure.Copy();
        }
    }

    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }

    public class CompoundStructure
    {
        private List<CompoundStructureLayer> m_layers = new List<CompoundStructureLayer>();
        internal CompoundStructure Copy() => new CompoundStructure { m_layers = m_layers.Select(l => new CompoundStructureLayer(l.Width, l.Function, l.MaterialId)).ToList() };
        public IList<CompoundStructureLayer> GetLayers() => m_layers.ToList();
        public void SetLayers(IList<CompoundStructureLayer> layers) => m_layers = layers.ToList();
        public double GetWidth() => m_layers.Sum(l => l.Width);
    }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width; Function = function; MaterialId = materialId;
        }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }
}
