// Stand-in for Revit's API: the system domain of a connector.
namespace Autodesk.Revit.DB
{
    public enum Domain { DomainUndefined, DomainHvac, DomainElectrical, DomainPiping, DomainCableTrayConduit }
}
