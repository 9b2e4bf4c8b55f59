/*
 * Defines the selection filters handed to Revit's interactive picking. Each class implements
 * ISelectionFilter and decides in AllowElement whether an element may be picked, using its
 * category id, its exact runtime type, or both, while AllowReference accepts every reference. The
 * filters keep no state of their own, except listIdSelFilter, which holds the caller's id list,
 * and cnxSelFilter, which also reads the shared flag PIC_V.V.ter_conector_livre. The
 * connector-aware filters go further: they walk an element's connectors and admit it only when one
 * in the cable tray/conduit domain has a qualifying type and, in most of them, is not connected. A
 * few hand the final test to ElemUtil helpers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Admits the same categories as tagSelFilter, plus detail lines whose line style name matches
    /// the string returned by TextRes.GetLineStyleFia.
    /// </summary>
    public class fiaSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The null check comes first so that the later Category.Id reads cannot throw on an
            // element with no category.
            if (elem.Category == null) return false;

            // Comparing Id.Value with a BuiltInCategory cast to long works because the id of a
            // built-in category is the negative integer equal to its enum value.
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_GenericAnnotation) return true;

            // This and the next two checks compare against raw negative literals instead of named
            // BuiltInCategory members, and the same three literals recur in tagSelFilter.
            if (elem.Category.Id.Value == -2000150L) return true;

            if (elem.Category.Id.Value == -2005004L) return true;

            if (elem.Category.Id.Value == -2005008L) return true;
            
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDeviceTags) return true;

            // GetType() equality matches DetailLine exactly, not derived types. This test runs
            // only after every category test has failed, so a detail line in one of the listed
            // categories is accepted whatever its line style.
            if (elem.GetType() == typeof(Autodesk.Revit.DB.DetailLine))
            {
                CurveElement ce = elem as CurveElement;
                // Each step of the chain is null-checked, so a line with no style, or a style with
                // no name, is rejected instead of throwing. String.Equals here is ordinal and
                // case-sensitive.
                if (ce != null && ce.LineStyle != null && ce.LineStyle.Name != null && ce.LineStyle.Name.Equals(TextRes.GetLineStyleFia()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every reference is accepted, so this filter narrows a pick only through AllowElement, as
        /// do all the filters below.
        /// </summary>
        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Uses the category list of fiaSelFilter without the detail-line branch: generic annotations,
    /// lighting device tags and the three categories given by raw ids.
    /// </summary>
    public class tagSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_GenericAnnotation) return true;

            if (elem.Category.Id.Value == -2000150L) return true;

            if (elem.Category.Id.Value == -2005004L) return true;

            if (elem.Category.Id.Value == -2005008L) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDeviceTags) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits electrical equipment only. The match is on category id, so any element class in that
    /// category passes.
    /// </summary>
    public class qdSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits electrical fixtures and lighting fixtures by category, with no connector test.
    /// </summary>
    public class celSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }


    /// <summary>
    /// Takes celSelFilter's two fixture categories and adds electrical equipment. No connector or
    /// connection check is made.
    /// </summary>
    public class cnxCirSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits electrical fixtures only.
    /// </summary>
    public class tomSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures) return true;
            
            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits lighting devices and lighting fixtures.
    /// </summary>
    public class iluSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits lighting fixtures only.
    /// </summary>
    public class lumSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits lighting devices only.
    /// </summary>
    public class intSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits exactly the elements whose ids are in the list given at construction, whatever their
    /// category or type.
    /// </summary>
    public class listIdSelFilter : ISelectionFilter
    {
        /// <summary>
        /// The field holds the caller's own list object, so ids the caller adds or removes after
        /// construction change what the filter admits.
        /// </summary>
        private System.Collections.Generic.List<ElementId> _listIds;

        public listIdSelFilter(System.Collections.Generic.List<ElementId> listIds)
        {
            this._listIds = listIds; // Initialize the list of IDs to be filtered.
        }

        public bool AllowElement(Element element)
        {
            // List.Contains scans linearly, so each call costs time in proportion to the list
            // length. ElementId equality compares the id values, not object identity.
            return _listIds.Contains(element.Id); // Allow an element if its ID is in the list.
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true; // No restrictions on the reference.
        }
    }    

    /// <summary>
    /// Works in two stages: category membership first, then a connector scan that needs at least
    /// one cable tray/conduit connector of a listed type. The connection state of that connector
    /// matters only when PIC_V.V.ter_conector_livre is true.
    /// </summary>
    public class cnxSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // b collects the category result. Unlike the early-return filters, every if below
            // runs, but any single match is enough to set it.
            bool b = false;

            if (elem.Category == null)
            {
                return false;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices)
            {
                b = true;
            }
            
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices)
            {
                b = true;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures)
            {
                b = true;
            }
            
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices)
            {
                b = true;
            }
            
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices)
            {
                b = true;
            }            
            
            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices)
            {
                b = true;
            }

            if (b)
            {
                // Only FamilyInstance elements reach the connector scan. A category match on any
                // other element class leaves f null and ends at false.
                Autodesk.Revit.DB.FamilyInstance f = elem as Autodesk.Revit.DB.FamilyInstance;
                // A null ConnectorManager skips the scan, and the element is rejected.
                if (f != null && f.MEPModel.ConnectorManager != null)
                {
                    // ForwardIterator walks the connector set once. The loop returns on the first
                    // qualifying connector, so the order of connectors does not change the result.
                    ConnectorSetIterator connectorIterator = f.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                    while (connectorIterator.MoveNext())
                    {
                        Connector tempConnector = connectorIterator.Current as Connector;

                        // Connectors of other domains, such as electrical or piping, are skipped.
                        if (tempConnector != null && tempConnector.Domain == Domain.DomainCableTrayConduit)
                        {
                            // Only End, Curve, AllModes and MasterSurface connectors qualify;
                            // other types, such as Logical, are passed over.
                            if (tempConnector.ConnectorType == ConnectorType.End ||
                                tempConnector.ConnectorType == ConnectorType.Curve ||
                                tempConnector.ConnectorType == ConnectorType.AllModes ||
                                tempConnector.ConnectorType == ConnectorType.MasterSurface)
                            {
                                // When the flag is false, any qualifying connector admits the
                                // element; when it is true, only an unconnected one does. Example:
                                // a fixture whose single conduit connector is already joined
                                // passes with the flag false and is rejected with it true.
                                if (!tempConnector.IsConnected || !PIC_V.V.ter_conector_livre)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when the category did not match, the element is not a FamilyInstance with
            // connectors, or no connector met all the conditions.
            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Hands the whole decision to ElemUtil.IsSymOuCnxSemCurva with a second argument of true.
    /// There is no category pre-check here, so an element with a null category is left to that
    /// helper.
    /// </summary>
    public class SymOuCnxSemCurvaSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return ElemUtil.IsSymOuCnxSemCurva(elem, true);
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits ten device and equipment categories with no connector test. The list is
    /// cnxGenSelFilter's minus conduit fittings and cable tray fittings.
    /// </summary>
    public class symSelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits the twelve categories of cnxSelFilter by category alone, so elements whose connectors
    /// are all occupied are still admitted.
    /// </summary>
    public class cnxGenSelFilter : ISelectionFilter 
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null) return false;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices) return true;

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices) return true;

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }        
    }

    /// <summary>
    /// An exact CableTray passes at once. An exact Conduit, or an element in one of fourteen listed
    /// categories, passes only when the connector scan finds a free cable tray/conduit connector of
    /// a listed type.
    /// </summary>
    public class InsTub_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // b marks a category match, which is scanned through the FamilyInstance's MEPModel. b2
            // marks an exact Conduit, which is scanned through the element's own ConnectorManager.
            bool b = false;
            bool b2 = false;

            // This returns before any connector check, so a cable tray whose connectors are all
            // joined is still admitted.
            if (elem.GetType() == typeof(CableTray)) { return true; }

            // An exact Conduit skips the category chain, including the null-category guard, so it
            // needs no category to proceed.
            if (elem.GetType() == typeof(Conduit))
            {
                b2 = true;
            }
            else
            {
                if (elem.Category == null)
                {
                    return false;
                }

                // The else-if chain stops at the first match. An element in OST_Conduit or
                // OST_CableTray that is not of the exact Conduit type arrives here with b set.
                if (elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices)
                {
                    b = true;
                }
                else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices)
                {
                    b = true;
                }
            }

            if (b || b2)
            {
                ConnectorSetIterator connectorIterator = null;

                if (b2) 
                {
                    if (elem.GetType() == typeof(Conduit))
                    {                    
                        // A Conduit exposes its ConnectorManager directly, while family instances
                        // reach theirs through MEPModel.
                        connectorIterator = (elem as Conduit).ConnectorManager.Connectors.ForwardIterator();
                    }
                    else
                    {
                        connectorIterator = (elem as CableTray).ConnectorManager.Connectors.ForwardIterator();
                    }
                }
                else
                {
                    // A category match that is not a FamilyInstance leaves the iterator null and
                    // falls through to false.
                    Autodesk.Revit.DB.FamilyInstance f = elem as Autodesk.Revit.DB.FamilyInstance;
                    if (f != null && f.MEPModel.ConnectorManager != null)
                    {
                        connectorIterator = f.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                    }
                }

                // A null iterator means there is nothing to scan, so the element is rejected.
                if (connectorIterator != null)
                {
                    while (connectorIterator.MoveNext())
                    {
                        Connector tempConnector = connectorIterator.Current as Connector;

                        if (tempConnector != null && tempConnector.Domain == Domain.DomainCableTrayConduit)
                        {
                            if (tempConnector.ConnectorType == ConnectorType.End ||
                                tempConnector.ConnectorType == ConnectorType.Curve ||
                                tempConnector.ConnectorType == ConnectorType.AllModes ||
                                tempConnector.ConnectorType == ConnectorType.MasterSurface)
                            {
                                // Unlike cnxSelFilter, this filter always tests the connection
                                // state. Example: a conduit with both ends joined is rejected, and
                                // one with an open end is accepted on the first free end found.
                                if (!tempConnector.IsConnected)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {            
            return true;
        }
    }

    /// <summary>
    /// Uses the same fourteen categories and connector scan as InsTub_SelFilter but without the
    /// exact-type shortcuts. Every candidate must be a FamilyInstance with a free qualifying
    /// connector.
    /// </summary>
    public class InsTubC_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            bool b = false;                        

            if (elem.Category == null)
            {
                return false;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices)
            {
                b = true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices)
            {
                b = true;
            }

            if (b)
            {
                ConnectorSetIterator connectorIterator = null;

                // Elements that are not FamilyInstance, or that have no ConnectorManager, leave
                // the iterator null and end at false.
                Autodesk.Revit.DB.FamilyInstance f = elem as Autodesk.Revit.DB.FamilyInstance;
                if (f != null && f.MEPModel.ConnectorManager != null)
                {
                    connectorIterator = f.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                }

                if (connectorIterator != null)
                {
                    while (connectorIterator.MoveNext())
                    {
                        Connector tempConnector = connectorIterator.Current as Connector;

                        if (tempConnector != null && tempConnector.Domain == Domain.DomainCableTrayConduit)
                        {
                            if (tempConnector.ConnectorType == ConnectorType.End ||
                                tempConnector.ConnectorType == ConnectorType.Curve ||
                                tempConnector.ConnectorType == ConnectorType.AllModes ||
                                tempConnector.ConnectorType == ConnectorType.MasterSurface)
                            {
                                // Only an unconnected connector admits the element, and the loop
                                // returns on the first one found.
                                if (!tempConnector.IsConnected)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {            
            return true;
        }
    }    

    /// <summary>
    /// Accepts by type or category alone, with no connector test: exact Conduit or CableTray, their
    /// categories and fittings, and the ten device and equipment categories.
    /// </summary>
    public class cnx_tub_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // The exact-type checks run before the null-category guard, so these two classes pass
            // even without a category.
            if (elem.GetType() == typeof(Conduit)) { return true; }

            if (elem.GetType() == typeof(CableTray)) { return true; }

            if (elem.Category == null)
            {
                return false;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CommunicationDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_FireAlarmDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_NurseCallDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_SecurityDevices)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_TelephoneDevices)
            {
                return true;
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }        

    /// <summary>
    /// Exact Conduit and CableTray objects pass outright. Other elements in the two run categories,
    /// or in their fitting categories, pass only if ElemUtil.ValidaTubulacao accepts them.
    /// </summary>
    public class tub_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(Conduit)) { return true; }

            if (elem.GetType() == typeof(CableTray)) { return true; }

            if (elem.Category == null)
            {
                return false;
            }

            // && short-circuits, so ValidaTubulacao is called, with true and false, only for
            // elements already in one of the four categories.
            if ((elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit ||
                elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray ||
                elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting ||
                elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting) && ElemUtil.ValidaTubulacao(elem, true, false))
            {
                return true;
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Uses the same exact-type shortcuts and four categories as tub_SelFilter but without the
    /// ValidaTubulacao check, so any fitting in those categories passes.
    /// </summary>
    public class tub_fitting_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(Conduit)) { return true; }

            if (elem.GetType() == typeof(CableTray)) { return true; }

            if (elem.Category == null)
            {
                return false;
            }

            if (elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting)
            {
                return true;
            }
            else if (elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting)
            {
                return true;
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Compares the runtime type exactly, so category plays no part and no null-category guard is
    /// needed.
    /// </summary>
    public class conduit_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(Conduit)) { return true; }            

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits the exact CableTray type only. Category is never read.
    /// </summary>
    public class cabletray_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(CableTray)) { return true; }            

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Joins conduit_SelFilter and cabletray_SelFilter: the exact Conduit or CableTray type passes,
    /// and nothing else does.
    /// </summary>
    public class conduitCabletray_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(Conduit)) { return true; }

            if (elem.GetType() == typeof(CableTray)) { return true; }            

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// The conduit-only counterpart of tub_SelFilter. An exact Conduit passes outright, while
    /// conduit-category and conduit-fitting elements must also pass ElemUtil.ValidaTubulacao(elem,
    /// true, false).
    /// </summary>
    public class conduitComCnx_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(Conduit)) { return true; }
            
            if (elem.Category == null)
            {
                return false;
            }
            
            if ((elem.Category.Id.Value == (long)BuiltInCategory.OST_Conduit ||            
            elem.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting) && ElemUtil.ValidaTubulacao(elem, true, false))
            {
                return true;
            }

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// The cable tray counterpart of conduitComCnx_SelFilter. An exact CableTray passes, while
    /// cable tray and cable tray fitting elements must pass ValidaTubulacao.
    /// </summary>
    public class cabletrayComCnx_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.GetType() == typeof(CableTray)) { return true; }
            
            if (elem.Category == null)
            {
                return false;
            }
            
            if ((elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTray ||
                elem.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting) && ElemUtil.ValidaTubulacao(elem, true, false))
            {
                return true;
            }          

            return false;
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }    

    /// <summary>
    /// Admits only the category whose raw id -2000150 also appears in fiaSelFilter and
    /// tagSelFilter.
    /// </summary>
    public class tagFia_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {            
            if (elem.Category == null)
            {
                return false;
            }
            
            return (elem.Category.Id.Value == -2000150L);
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits MEP spaces only. Elements without a category are rejected first.
    /// </summary>
    public class space_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null)
            {
                return false;
            }

            return (elem.Category.Id.Value == (long)BuiltInCategory.OST_MEPSpaces);
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }

    /// <summary>
    /// Admits ceilings only. Elements without a category are rejected first.
    /// </summary>
    public class ceiling_SelFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category == null)
            {
                return false;
            }

            return (elem.Category.Id.Value == (long)BuiltInCategory.OST_Ceilings);
        }

        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }
}
