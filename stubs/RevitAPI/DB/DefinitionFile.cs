// Stand-in for Revit's API: a shared-parameter file, its groups and their definitions (kept in memory by the application).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Groups and definitions live only in memory; creating one under a name already taken throws,
    /// and an unknown name looks up as null.
    /// </summary>
    public class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public class DefinitionGroups : IEnumerable
    {
        private readonly List<DefinitionGroup> m_list = new List<DefinitionGroup>();
        public DefinitionGroup this[string name] => m_list.FirstOrDefault(g => g.Name == name);
        public DefinitionGroup Create(string name)
        {
            if (this[name] != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The group already exists.");
            var g = new DefinitionGroup(name); m_list.Add(g); return g;
        }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class Definitions : IEnumerable
    {
        private readonly List<Definition> m_list = new List<Definition>();
        public Definition this[string name] => m_list.FirstOrDefault(d => d.Name == name);
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (this[options.Name] != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The definition already exists.");
            var d = new ExternalDefinition(options); m_list.Add(d); return d;
        }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
