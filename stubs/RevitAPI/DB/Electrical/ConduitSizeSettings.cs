// Stand-in for Revit's API: the document's conduit standards, each with its sizes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitSizeSettings : Element, IEnumerable<KeyValuePair<string, ConduitSizes>>
    {
        internal readonly Dictionary<string, ConduitSizes> Standards = new Dictionary<string, ConduitSizes>();
        protected internal ConduitSizeSettings() { }

        /// <summary>The document's one settings element (made on first use).</summary>
        public static ConduitSizeSettings GetConduitSizeSettings(Document document) =>
            document.AllElements.OfType<ConduitSizeSettings>().FirstOrDefault() ?? document.AddInternal(new ConduitSizeSettings());

        public bool AddSize(string standardName, ConduitSize size)
        {
            if (!Standards.TryGetValue(standardName, out ConduitSizes s) || s.Sizes.Any(x => System.Math.Abs(x.NominalDiameter - size.NominalDiameter) < 1e-9))
                throw new Autodesk.Revit.Exceptions.ArgumentException("No such standard, or the size is there already.");
            Document?.Modifying(() => s.Sizes.Remove(size));
            s.Sizes.Add(size);
            return true;
        }

        public bool RemoveSize(string standardName, double nominalDiameter)
        {
            if (!Standards.TryGetValue(standardName, out ConduitSizes s)) return false;
            ConduitSize size = s.Sizes.FirstOrDefault(x => System.Math.Abs(x.NominalDiameter - nominalDiameter) < 1e-9);
            if (size == null) return false;
            Document?.Modifying(() => s.Sizes.Add(size));
            s.Sizes.Remove(size);
            return true;
        }

        public bool CreateConduitStandardTypeFromExisingStandardType(Document document, string newStandardName, string existingStandardName)
        {
            if (Standards.ContainsKey(newStandardName) || !Standards.TryGetValue(existingStandardName, out ConduitSizes from))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The new standard exists already, or the existing one does not.");
            var copy = new ConduitSizes();
            copy.Sizes.AddRange(from.Sizes);
            Document?.Modifying(() => Standards.Remove(newStandardName));
            Standards[newStandardName] = copy;
            return true;
        }

        internal ConduitSizes Standard(string name) => Standards.TryGetValue(name, out ConduitSizes s) ? s : Standards[name] = new ConduitSizes();

        public ConduitSizeSettingIterator GetConduitSizeSettingsIterator() => new ConduitSizeSettingIterator(Standards.ToList());
        public IEnumerator<KeyValuePair<string, ConduitSizes>> GetEnumerator() => Standards.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ConduitSizeSettingIterator
    {
        private readonly List<KeyValuePair<string, ConduitSizes>> m_list; private int m_i = -1;
        internal ConduitSizeSettingIterator(List<KeyValuePair<string, ConduitSizes>> list) { m_list = list; }
        public bool MoveNext() => ++m_i < m_list.Count;
        public void Reset() => m_i = -1;
        public KeyValuePair<string, ConduitSizes> Current => m_list[m_i];
    }
}
