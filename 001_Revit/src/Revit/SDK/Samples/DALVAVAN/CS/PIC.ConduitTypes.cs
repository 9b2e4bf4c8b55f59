/*
 * Creates or reuses a Revit conduit type named sfam and makes its conduit standard's size list
 * match a set of diameters taken from a connection description. The first string of lCnxTub sets
 * the fitting mode and the diameter list, and later strings marked "CURVA" name a bend family and
 * type to load. A type that already has the target name is reused. Otherwise a type with the same
 * fitting mode and a known standard is duplicated, given the bend and given its own standard.
 * Missing sizes are then added and unlisted sizes removed through the shared ConduitSizeSettings,
 * inside the caller's transaction or in short transactions opened here.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    internal partial class PIC
    {
    	/// <summary>
    	/// sfam is both the new type's name and the name of its conduit standard. sdia is a
    	/// diameter string that is always kept. For that diameter, ndia, idia and edia give the
    	/// nominal, inner and outer values, each used only when positive. The result is null when
    	/// lCnxTub is null, when no type can be reused or used as a template, or when the duplicate
    	/// cannot be found afterwards.
    	/// </summary>
    	public static ConduitType create_type_tub( string sfam, string sdia, double ndia, double idia, double edia, Transaction tx, List<string> lCnxTub)
        {
            // Every lookup and edit below works on this one active document, including the size
            // settings shared by all conduit types.
            Document doc = PIC_V.V.Doc.Document;

            if ( lCnxTub == null)
            {                
            	return null;
            }
            
        	Family fa = null;
        	string sTip = "";
            // When the caller passes tx, nothing here starts or commits a transaction, so the
            // caller must already hold an open one. Otherwise each group of edits gets its own
            // short transaction, and the flag records which mode is in use.
            bool inner_transaction = false;
            if ( tx == null)
            {
                tx = new Transaction( doc);
                tx.Start( "parameter");
                inner_transaction = true;
            }
        	
        	// The first string must have at least 8 characters: characters 4–5 are read as the
        	// mode, and the text from index 8 is the diameter list. Any "_F" there turns fittings
        	// off, which later selects templates without fittings and uses the shorter bend
        	// radius.
        	bool bCurve = true;
            if ( lCnxTub[0].Substring(4,2) == "_F")
            {
                bCurve = false;
            }
            
            List<string> lDia = str_to_list( lCnxTub[0].Substring(8), " ");
            
            // Each later string needs at least 6 characters, or Substring throws. Only strings
            // with "CURVA" at index 1 are used. Their text from index 7 is split on ':' into a
            // family name and a type name, and the last such string wins.
            for ( int k = 1; k < lCnxTub.Count; k++)
            {
            	if ( lCnxTub[k].Substring(1,5) == "CURVA")
                {
                    List<string> arc = str_to_list( lCnxTub[k].Substring(7), ":");
                    if ( arc != null && arc.Count > 1)
                    {
                       // fa and sTip stay null and empty when there is no CURVA entry, and the
                       // bend is then never set further down.
                       fa = fcn_load_family( arc[0], true, true, tx);
                       sTip = arc[1];
                    }
                }
            }
            
            // In inner mode this closes the "parameter" transaction, so the family load is kept
            // even if later steps return null.
            if ( inner_transaction) tx.Commit();

            bool bModify = false;
            FilteredElementCollector collector = new FilteredElementCollector( doc);
            ICollection<Element> collection = collector.OfClass( typeof( ConduitType)).ToElements();                        
            ConduitSizeSettings cs_settings = ConduitSizeSettings.GetConduitSizeSettings( doc);
            ConduitType existType = null;
            // This scan finds a type that already has the target name; if several match, the last
            // one found is used. A found type skips the template and duplication branch, and only
            // the size sync at the end runs for it.
            foreach( Element e in collection)
            {
                ConduitType ct2 = null;
                if ( e != null) ct2 = e as ConduitType;
                if ( e != null && ct2 != null && e.Name == sfam)
                {
                    existType = e as ConduitType;
                }
            } 
            
            if ( existType == null)
            {                
                // A template must have the same fitting mode as the request, and its conduit
                // standard's name must be a key in the size settings. Keys are trimmed before
                // comparing. The last template that qualifies is chosen.
                foreach( Element e in collection)
                {
                    ConduitType ct = null;
                    if ( e != null) ct = e as ConduitType;
                    if ( e != null && ct != null && ct.IsWithFitting == bCurve)
                    {
                        Element le = null;
                        ParameterSetIterator iter = ct.Parameters.ForwardIterator();
                        while ( iter.MoveNext())
                        {
                            Parameter para = iter.Current as Parameter;
                            if ( para != null)
                            {
                                // A parameter whose definition is not an InternalDefinition would
                                // throw here, because the cast gives null before BuiltInParameter
                                // is read.
                                BuiltInParameter bip = ( para.Definition as InternalDefinition).BuiltInParameter;
                                if ( bip.Equals( BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                                {
                                    if ( para.HasValue) le = ct.Document.GetElement( para.AsElementId());
                                }
                            }
                        }
                        
                        string le_text = "";
                        if ( le != null) le_text = le.Name;
                        ConduitSizes csizes = null; 
                        foreach(KeyValuePair<string,ConduitSizes> settings_pair in cs_settings)
                        {
                            if ( settings_pair.Key.Trim() == le_text)
                            {
                                csizes = settings_pair.Value;
                                break;
                            }
                        }
                        
                        // Only a type whose standard has an entry in the settings is accepted.
                        // This means the later size edits always have an existing standard to copy
                        // from.
                        if ( csizes != null) existType = ct;
                    }
                }
            
                if ( existType != null)
                {                
                    if ( inner_transaction)
                    {
                        tx = new Transaction( doc);
                        tx.Start( "duplica");
                    }
                    
                    // If Duplicate throws, nothing is reported here. The collector scan below
                    // decides whether a type named sfam exists.
                    try
                    {
                        existType.Duplicate( sfam);
                    }
                    catch ( Exception e){ }
                    
                    if ( inner_transaction) tx.Commit();   
                            
                    // The collection is gathered again so that it includes the new type. Finding
                    // the type sets bModify, which also turns on the standard and size setup in
                    // the block further down.
                    collection = new FilteredElementCollector( doc).OfClass( typeof( ConduitType)).ToElements();  
                    foreach( Element e in collection)
                    {
                        ConduitType ct = null;
                        if ( e != null) ct = e as ConduitType;
                        if ( e != null && ct != null && ct.Name == sfam)
                        {
                            existType = e as ConduitType;
                            bModify = true;
                        }
                    }                
                    
                    // A failed duplicate ends the call with null. In inner mode, the family load
                    // and the "duplica" transaction have already been committed by this point.
                    if ( !bModify) return null;
                    
                    ParameterSetIterator iter_more = existType.Parameters.ForwardIterator();
                    while ( iter_more.MoveNext())
                    {
                        Parameter pm = iter_more.Current as Parameter;
                        if ( pm != null)
                        {
                            BuiltInParameter bip = ( pm.Definition as InternalDefinition).BuiltInParameter;
                            // The bend is filled in only when the default bend parameter points to
                            // no element, so a bend copied over from the template is kept.
                            if ( bip.Equals( BuiltInParameter.RBS_CURVETYPE_DEFAULT_BEND_PARAM) && existType.Document.GetElement( pm.AsElementId()) == null)
                            {
                                Family fa_load = fa;
                                if ( fa_load != null)
                                {
                                    FamilySymbol fs_load = null;
                                    ICollection<ElementId> sids = fa_load.GetFamilySymbolIds();
                                    // The bend is the symbol of the loaded family whose name
                                    // equals sTip, and the last match wins. If no symbol matches,
                                    // the transaction still opens and commits but the parameter is
                                    // left as it was.
                                    foreach ( ElementId id in sids)
                                    {
                                        FamilySymbol fsi =  doc.GetElement( id) as FamilySymbol;
                                        if ( fsi != null && fsi.Name == sTip)
                                        {
                                            fs_load = fsi;
                                        }
                                    }
                                    
                                    if ( inner_transaction)
                                    {
                                        tx = new Transaction( doc);
                                        tx.Start( "parameter");
                                    }
                                    
                                    if ( fs_load != null) pm.Set( fs_load.Id);
                                    
                                    if ( inner_transaction) tx.Commit();
                                }                            
                            }
                        }
                    }
                }
            }
            
            if ( existType != null)
            {
                // Adding sdia means the requested diameter is always created if it is missing. It
                // is never removed, and it is the one entry that takes ndia, idia and edia.
                if ( !lDia.Contains( sdia)) lDia.Add( sdia);
                
                // This block runs only for a type duplicated in this call. It gives that type its
                // own standard, named sfam, so that editing its sizes does not change the
                // template's standard.
                if ( bModify)
                {	
                    Element existSize = null;
                    ParameterSetIterator iter1 = existType.Parameters.ForwardIterator();
                    while ( iter1.MoveNext())
                    {
                        Parameter para = iter1.Current as Parameter;
                        if (  para != null)
                        {
                            BuiltInParameter bip = ( para.Definition as InternalDefinition).BuiltInParameter;
                            if ( bip.Equals( BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                            {
                                if ( para.HasValue) existSize = existType.Document.GetElement( para.AsElementId());
                            }
                        }
                    }
                    
                    if ( inner_transaction)
                    {
                        tx = new Transaction( doc);
                        tx.Start( "insert diameter");
                    }
                    
                    if ( existSize != null)
                    {
                        // The copy is made only when the standard's name differs from sfam. If a
                        // standard named sfam already exists and creation throws, the existing one
                        // is used.
                        if ( sfam != existSize.Name)
                        {
                            try
                            {
                                cs_settings.CreateConduitStandardTypeFromExisingStandardType( doc, sfam, existSize.Name);
                            }
                            catch ( Exception e){ }
                        }                        
                        
                        // Settings keys are trimmed before comparing with sfam. If no key matches,
                        // pm_csizes stays null: no existing sizes count as matches, nothing is
                        // removed, and the type's standard is not reassigned.
                        ConduitSizes pm_csizes = null;
                        foreach(KeyValuePair<string,ConduitSizes> settings_pair in cs_settings)
                        {
                            if ( settings_pair.Key.Trim() == sfam)
                            {
                                pm_csizes = settings_pair.Value;
                                break;
                            }
                        }
                        
                        // A diameter counts as present only when a size is used in size lists and
                        // its nominal diameter, formatted by num_to_str, equals the diameter
                        // string exactly. Text that is formatted differently adds a new size.
                        foreach( string diam in lDia)
                        {
                            bool bIdent = false;
                            if ( pm_csizes != null)
                            {
                                foreach ( ConduitSize csize in pm_csizes)
                                {
                                    if ( csize.UsedInSizeLists && num_to_str( csize.NominalDiameter, true, 1, 0) == diam)
                                    {
                                        bIdent = true;
                                    }
                                }   
                            } 
                            
                            if ( !bIdent)
                            {
                                double ang_diap = ndia;
                                double ang_diai = idia;
                                double ang_diae = edia;
                                // Only sdia uses the values passed in. Every other diameter is
                                // built entirely from its own string, and the same happens for
                                // sdia when a passed value is zero or negative.
                                if ( diam != sdia)
                                {
                                    ang_diap = 0;
                                    ang_diai = 0;
                                    ang_diae = 0;
                                }
                                
                                // For example, if str_to_num gives 25 for "25", the sizes are
                                // nominal 25, inner 22.5 and outer 26.25. The bend radius is 250
                                // with fittings or 75 without.
                                if ( ang_diap <= 0) ang_diap = str_to_num( diam);
                                if ( ang_diai <= 0) ang_diai = str_to_num( diam) * 0.9;
                                if ( ang_diae <= 0) ang_diae = str_to_num( diam) * 1.05;
                                
                                double R = ang_diap * 10;
                                if ( !bCurve) R = ang_diap * 3;
                                
                                try
                                {
                                    // The values go through mm_to_unit_int before ConduitSize is
                                    // built. If AddSize throws, for example on a clash with an
                                    // existing size, that diameter is skipped.
                                    ConduitSize csize = new ConduitSize( mm_to_unit_int( ang_diap), mm_to_unit_int( ang_diai), mm_to_unit_int( ang_diae), mm_to_unit_int( R), true, true);
                                    cs_settings.AddSize( sfam, csize);
                                }
                                catch ( Exception e){ }
                            }
                        } 
                        
                        // Every size in the standard that is not used in size lists, or whose
                        // formatted nominal diameter is not in lDia, is removed. This leaves only
                        // the requested diameters.
                        List<ConduitSize> unnecessaries = new List<ConduitSize>();
                        if ( pm_csizes != null)
                        {
                            foreach ( ConduitSize csize in pm_csizes)
                            {
                                bool bIdent = false;
                                foreach( string diam in lDia)
                                {
                            		if ( csize.UsedInSizeLists && num_to_str( csize.NominalDiameter, true, 1, 0) == diam)
                                    {
                                        bIdent = true;
                                    }
                                }

                                if ( !bIdent) unnecessaries.Add( csize);
                            }   
                        }
                        
                        if ( unnecessaries.Count > 0)
                        {
                            foreach ( ConduitSize csize in unnecessaries)
                            {
                                try
                                {
                                    cs_settings.RemoveSize( sfam, csize.NominalDiameter);
                                } 
                                catch ( Exception e){ }
                            }
                        }
                        
                        // When the sfam entry is found, the type's standard parameter is set to
                        // the first ElementType in the conduit standards category named sfam. This
                        // links the duplicate to the standard created above rather than the
                        // template's.
                        ConduitSizes diams = null;
                        if ( pm_csizes != null)
                        {
                            ConduitSizeSettingIterator csit = cs_settings.GetConduitSizeSettingsIterator();
                            csit.Reset();
                            while ( csit.MoveNext())
                            {
                                if ( csit.Current.Key.Trim() == sfam)
                                {
                                    diams = csit.Current.Value;
                                    
                                    ParameterSetIterator iter = existType.Parameters.ForwardIterator();
                                    while ( iter.MoveNext())
                                    {
                                        Parameter para = iter.Current as Parameter;
                                        if ( para != null)
                                        {
                                            BuiltInParameter bip = ( para.Definition as InternalDefinition).BuiltInParameter;
                                            if ( bip.Equals( BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM) && para.HasValue && diams != null)
                                            {
                                                FilteredElementCollector collector_pcons = new FilteredElementCollector( doc);
                                                ICollection<Element> collection_pcons = collector_pcons.OfClass( typeof( ElementType)).ToElements();  
                                                foreach( Element e in collection_pcons)
                                                {
                                                    ElementType ct2 = e as ElementType;
                                                    if ( ct2 != null && e.Name == sfam && e.Category != null && e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitStandards)
                                                    {
                                                        para.Set( ct2.Id);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                } 
                            }
                        }                            
                    }
                    
                    // In inner mode this commits the standard, the sizes and the parameter change
                    // together.
                    if ( inner_transaction) tx.Commit();   
                }
                
                // This pass runs for every returned type, whether found by name or duplicated. It
                // reads the type's current standard, which may be sfam after the block above, and
                // syncs that standard's sizes.
                Element neSize = null;
                {
                	ParameterSetIterator iter2 = existType.Parameters.ForwardIterator();
                    while ( iter2.MoveNext())
                    {
                        Parameter para = iter2.Current as Parameter;
                        if ( para != null)
                        {
                            BuiltInParameter bip = ( para.Definition as InternalDefinition).BuiltInParameter;
                            if ( bip.Equals( BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                            {
                                if ( para.HasValue) neSize = existType.Document.GetElement( para.AsElementId());
                            }
                        }
                    }
                    
                    if ( neSize != null)
                    {
                        string neSize_text = neSize.Name;
                        ConduitSizes sizes = null; 
                        foreach(KeyValuePair<string,ConduitSizes> settings_pair in cs_settings)
                        {
                            if ( settings_pair.Key.Trim() == neSize_text)
                            {
                                sizes = settings_pair.Value;
                                break;
                            }
                        }
                        
                        // If the standard's name has no entry in the settings, no sizes are added
                        // or removed and the type is returned as it is.
                        if ( sizes != null)
                        {
                            if ( inner_transaction)
                            {
                                tx = new Transaction( doc);
                                tx.Start( "insert diameter");
                            }
                            
                            // The sizes are added to neSize_text, the standard the type actually
                            // points to. For a type found by name, this may be a standard shared
                            // with other conduit types.
                            foreach( string diam in lDia)
                            {
                                bool bIdent = false;
                                foreach ( ConduitSize csize in sizes)
                                {
                                    if ( csize.UsedInSizeLists && num_to_str( csize.NominalDiameter, true, 1, 0) == diam)
                                    {
                                        bIdent = true;
                                    }
                                }   
                                
                                if ( !bIdent)
                                {
                                    double ang_diap = ndia;
                                    double ang_diai = idia;
                                    double ang_diae = edia;
                                    if ( diam != sdia)
                                    {
                                        ang_diap = 0;
                                        ang_diai = 0;
                                        ang_diae = 0;
                                    }
                                    
                                    if ( ang_diap <= 0) ang_diap = str_to_num( diam);
                                    if ( ang_diai <= 0) ang_diai = str_to_num( diam) * 0.9;
                                    if ( ang_diae <= 0) ang_diae = str_to_num( diam) * 1.05;
                                    
                                    double R = ang_diap * 10;
                                    if ( !bCurve) R = ang_diap * 3;
                                    
                                    try
                                    {
                                        ConduitSize csize = new ConduitSize( mm_to_unit_int( ang_diap), mm_to_unit_int( ang_diai), mm_to_unit_int( ang_diae), mm_to_unit_int( R), true, true);
                                        cs_settings.AddSize( neSize_text, csize);
                                    }
                                    catch ( Exception e){ }
                                }
                            }  
                            
                            // The entry is looked up again after the adds, so the removal check
                            // below sees the sizes that were just inserted and does not remove
                            // them.
                            sizes = null; 
                            foreach(KeyValuePair<string,ConduitSizes> settings_pair in cs_settings)
                            {
                                if ( settings_pair.Key.Trim() == neSize_text)
                                {
                                    sizes = settings_pair.Value;
                                    break;
                                }
                            }
                            
                            if ( sizes != null)
                            {
                                List<ConduitSize> unnecessaries = new List<ConduitSize>();
                                foreach ( ConduitSize csize in sizes)
                                {
                                    bool bIdent = false;
                                    foreach( string diam in lDia)
                                    {
                                        if ( csize.UsedInSizeLists && num_to_str( csize.NominalDiameter, true, 1, 0) == diam)
                                        {
                                            bIdent = true;
                                        }
                                    }

                                    if ( !bIdent) unnecessaries.Add( csize);
                                }    
                                
                                if ( unnecessaries.Count > 0)
                                {
                                    foreach ( ConduitSize csize in unnecessaries)
                                    {
                                        try
                                        {
                                            cs_settings.RemoveSize( neSize_text, csize.NominalDiameter);
                                        } 
                                        catch ( Exception e){ }
                                    }
                                }   
                            }
                            
                            // This commit matches the "insert diameter" transaction opened above.
                            // Both are skipped in caller mode, where the caller must commit.
                            if ( inner_transaction) tx.Commit();
                        }
                    }                               
                }
            }            

            // Null when no type with the target name and no template was found. Otherwise this is
            // the type named sfam, or the type found by name, with its sizes synced.
            return existType;
        }
    }
}
