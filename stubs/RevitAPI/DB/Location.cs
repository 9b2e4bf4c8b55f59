// Stand-in for Revit's API: where an element is; LocationPoint and LocationCurve hold the geometry.
namespace Autodesk.Revit.DB
{
    public class Location
    {
        internal Element Owner;

        public virtual bool Move(XYZ translation) => false;
        public virtual bool Rotate(Line axis, double angle) => false;
    }
}
