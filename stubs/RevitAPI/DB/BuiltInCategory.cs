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
        OST_ElectricalEquipmentTags, OST_ElectricalFixtureTags,
        OST_ElectricalLoadClassifications, OST_ElevationMarks, OST_FireAlarmDevices, OST_Furniture, OST_LegendComponents,
        OST_LightingDeviceTags, OST_LightingFixtureTags, OST_MEPSpaces,
        OST_NurseCallDevices, OST_PlumbingFixtures, OST_RefPoints, OST_RvtLinks, OST_SecurityDevices,
        OST_SpecialityEquipment, OST_SwitchSystem, OST_TelephoneDevices, OST_Viewers, OST_Windows, OST_Wire,
        OST_WireTags, OST_WireTickMarks, OST_Walls,
        // The raw ids that the add-in's code compares categories with, where another copy of the same check names
        // the member (e.g. Instag_t_PE's -2001060 where Instag_i_PE names OST_LightingDevices, ecpic_145's -2008087).
        OST_ElectricalEquipment = -2001040, OST_ElectricalFixtures = -2001060, OST_LightingFixtures = -2001120, OST_LightingDevices = -2008087,
    }
}
