// Stand-in for Revit's API: a parameter's definition (its name, value kind and group); InternalDefinition names
// the built-in parameter behind it, ExternalDefinition is a shared parameter's.
namespace Autodesk.Revit.DB
{
    public abstract class Definition
    {
        public string Name { get; internal set; }
        public ParameterType ParameterType { get; internal set; }
        public BuiltInParameterGroup ParameterGroup { get; internal set; } = BuiltInParameterGroup.INVALID;

        /// <summary>The kind of its values, as a spec id named after its ParameterType ("length" for a length, as SpecTypeId.Length).</summary>
        public ForgeTypeId GetDataType() => new ForgeTypeId(ParameterType == ParameterType.Length ? SpecTypeId.Length.TypeId : ParameterType.ToString());

        /// <summary>The id of the group it is shown under, named after its BuiltInParameterGroup
        /// (PG_ELECTRICAL_LOADS: "electricalLoads", as GroupTypeId.ElectricalLoads); blank when it has none.</summary>
        public ForgeTypeId GetGroupTypeId()
        {
            if (ParameterGroup == BuiltInParameterGroup.INVALID) return new ForgeTypeId("");
            string[] words = ParameterGroup.ToString().Substring(3).ToLowerInvariant().Split('_');
            for (int i = 1; i < words.Length; i++) words[i] = char.ToUpperInvariant(words[i][0]) + words[i].Substring(1);
            return new ForgeTypeId(string.Concat(words));
        }

        /// <summary>How a value of this kind is stored.</summary>
        internal StorageType Storage
        {
            get
            {
                switch (ParameterType)
                {
                    case ParameterType.Text: return StorageType.String;
                    case ParameterType.Integer: case ParameterType.YesNo: case ParameterType.NumberOfPoles: return StorageType.Integer;
                    case ParameterType.LoadClassification: case ParameterType.Invalid: return StorageType.ElementId;
                    default: return StorageType.Double;
                }
            }
        }
    }

    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, BuiltInParameter bip) { Name = name; BuiltInParameter = bip; }
        public BuiltInParameter BuiltInParameter { get; }
    }

    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(ExternalDefinitionCreationOptions o) { Name = o.Name; ParameterType = o.Type; }
    }
}
