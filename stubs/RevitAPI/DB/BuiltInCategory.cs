// Stand-in for Revit's API: the built-in categories the add-in names. The values are the stand-in's own
// (a model file may also give a category by its raw negative id).
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Levels = -3000001, OST_Views, OST_Lines, OST_TextNotes, OST_GenericAnnotation, OST_GenericModel,
        OST_CableTray, OST_CableTrayFitting, OST_Cameras, OST_Casework, OST_Ceilings, OST_CommunicationDevices,
        OST_Conduit, OST_ConduitFitting, OST_ConduitRun, OST_ConduitStandards, OST_DataDevices, OST_Doors,
        OST_DuctCurves, OST_DuctFitting, OST_ElectricalCircuit, OST_ElectricalCircuitNaming, OST_ElectricalCircuitTags,
        OST_ElectricalEquipment, OST_ElectricalEquipmentTags, OST_ElectricalFixtureTags, OST_ElectricalFixtures,
        OST_ElectricalLoadClassifications, OST_ElevationMarks, OST_FireAlarmDevices, OST_Furniture, OST_LegendComponents,
        OST_LightingDeviceTags, OST_LightingDevices, OST_LightingFixtureTags, OST_LightingFixtures, OST_MEPSpaces,
        OST_NurseCallDevices, OST_PlumbingFixtures, OST_RefPoints, OST_RvtLinks, OST_SecurityDevices,
        OST_SpecialityEquipment, OST_SwitchSystem, OST_TelephoneDevices, OST_Viewers, OST_Windows, OST_Wire,
        OST_WireTags, OST_WireTickMarks, OST_Walls,
    }
}
