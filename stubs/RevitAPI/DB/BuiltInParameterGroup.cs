// Stand-in for Revit's API: the groups parameters are shown under.
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup
    {
        INVALID = -1, PG_CONSTRAINTS, PG_ELECTRICAL, PG_ELECTRICAL_CIRCUITING, PG_ELECTRICAL_ENGINEERING, PG_ELECTRICAL_FIXTURES,
        PG_ELECTRICAL_LIGHTING, PG_ELECTRICAL_LOADS, PG_GEOMETRY, PG_IDENTITY_DATA, PG_PHASING, PG_TEXT,
    }
}
