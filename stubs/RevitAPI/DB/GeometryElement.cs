// Stand-in for Revit's API: an element's geometry. The stand-in's model holds no solids or faces, so it is empty.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> m_list = new List<GeometryObject>();
        internal GeometryElement() { }
        public IEnumerator<GeometryObject> GetEnumerator() => m_list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
