// Stand-in for Revit's API: a family connector's own data. The stand-in's connectors carry no parameters of their
// own: a connector's parameter value is its element's parameter of that id.
namespace Autodesk.Revit.DB
{
    public class MEPConnectorInfo
    {
        internal readonly Connector Connector;
        internal MEPConnectorInfo(Connector c) { Connector = c; }
    }

    public class MEPFamilyConnectorInfo : MEPConnectorInfo
    {
        internal MEPFamilyConnectorInfo(Connector c) : base(c) { }

        public ParameterValue GetConnectorParameterValue(ElementId parameterId)
        {
            Parameter p = Connector.Owner.BuiltInParameterOf(parameterId);
            if (p == null || !p.HasValue) return null;
            switch (p.StorageType)
            {
                case StorageType.Double: return new DoubleParameterValue(p.AsDouble());
                case StorageType.Integer: return new IntegerParameterValue(p.AsInteger());
                case StorageType.String: return new StringParameterValue(p.AsString());
                default: return new ElementIdParameterValue(p.AsElementId());
            }
        }
    }
}
