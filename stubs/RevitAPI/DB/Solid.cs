// Stand-in for Revit's API: a solid and its faces.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Solid : GeometryObject
    {
        internal readonly List<Face> FaceList = new List<Face>();
        public FaceArray Faces => new FaceArray(FaceList);
    }

    /// <summary>
    /// Only enumerates; Revit's FaceArray also has Size.
    /// </summary>
    public class FaceArray : IEnumerable
    {
        private readonly List<Face> m_list;
        internal FaceArray(List<Face> list) { m_list = list; }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
