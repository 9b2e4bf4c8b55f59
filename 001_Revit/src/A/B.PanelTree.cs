/*
 * Lays out a feed tree of electrical panels in a drafting view. Every circuit and spare is grouped
 * under a key for its base equipment, one panel is chosen from those keys, and the circuits are
 * followed downstream to collect every panel fed from it. Once a drafting view is found or created
 * and made active, elements that a.B returns for it are deleted. Repeated descents then hand each
 * panel's label to a.A leaf-first, so each parent is placed beside children already placed. The
 * label anchors of placed panels live in one shared dictionary, and the root panel is placed last,
 * after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Application = Autodesk.Revit.ApplicationServices.Application;
using View = Autodesk.Revit.DB.View;
using Environment = System.Environment;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    partial class B
    {
      /// <summary>
      /// Runs the whole command in one pass with no parameters. Each early return (no keys,
      /// negative index, failed a.bdn(19) check, no view) happens before any anchor or tree state
      /// is built.
      /// </summary>
      public static void c()
        {
            Document xxdoc = V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection xxselections = V.Doc.Selection;
            Element xxel = null;
            // A preselected element is kept only when exactly one element is selected. It is
            // dropped if its category is not electrical equipment, though an element whose
            // category is null passes this test.
            if (xxselections.GetElementIds().Count == 1)
            {
                xxel = xxdoc.GetElement(xxselections.GetElementIds().ElementAt(0));
                if (xxel != null && xxel.Category != null && xxel.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment)
                {
                    xxel = null;
                }
                
            }

            View xxviow = null;

            Dictionary<string, View> xxdictionarydetailview = new Dictionary<string, View>();
            List<string> xxnamesqad = new List<string>();

            View xxtemp_cadquadro_fixed = null;

            // Every element id in the electrical circuit category is collected first. The loop
            // below keeps only ElectricalSystem objects.
            ICollection<ElementId> xxallviews = global::A.a.bdn(new List<BuiltInCategory>() { BuiltInCategory.OST_ElectricalCircuit });



            List<string> xxnomes = new List<string>();
            // Maps a panel key to the circuits whose base equipment matches that key. Later both
            // the chosen panel's circuit list and the per-equipment lookup used by the tree build
            // are read from this dictionary.
            Dictionary<string, List<ElectricalSystem>> xxisset = new Dictionary<string, List<ElectricalSystem>>();
            // Maps each equipment id to the key first built for it, so a preselected panel can be
            // turned back into its key.
            Dictionary<ElementId, string> xxbaseequipments = new Dictionary<ElementId, string>();

            // Starts at 10 and grows to the longest key prefix (panel name plus level name) seen.
            // It is then passed to a.A together with the key list.
            int xxmax = 10;
            
            foreach (ElementId xxidt in xxallviews)
            {
                Element xxex = xxdoc.GetElement(xxidt);
                if (xxex != null && xxex.IsValidObject)
                {
                    ElectricalSystem xxsvs = xxex as ElectricalSystem;
                    if (xxsvs != null && xxsvs.IsValidObject)
                    {
                        // Spares are grouped here as well as normal circuits. They are left out
                        // later only when circuit names are listed.
                        if (xxsvs.CircuitType == CircuitType.Circuit || xxsvs.CircuitType == CircuitType.Spare)
                        {

                            if (xxsvs != null && xxsvs.IsValidObject && xxsvs.BaseEquipment != null)
                            {
                                Element xxsz = xxdoc.GetElement(xxsvs.BaseEquipment.Id);
                                if (xxsz != null)
                                {
                                    // A panel is skipped unless its panel name parameter exists
                                    // and holds a string. Its level must also resolve through a.I.
                                    Parameter xxvv = xxsz.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);
                                    if (xxvv != null && xxvv.StorageType == StorageType.String)
                                    {
                                        Level xxclv = global::A.a.I(xxsz);
                                        if (xxclv != null)
                                        {
                                            // Measures the key length before the equipment id is
                                            // appended. The measured prefix therefore covers only
                                            // the name, the level and the fixed separators.
                                            string xxnome = xxvv.AsString() +asa.auj.No()+ xxclv.Name +asa.auj.Cc() ;


                                            xxmax = Math.Max(xxmax, xxnome.Length);



                                            // Appending the equipment id keeps two panels with the
                                            // same name on the same level under separate keys.
                                            xxnome += asa.auj.NP()+ xxsz.Id.Value ;

                                            
                                            
                                            List<ElectricalSystem> xxvecetorelemento = null;
                                            

                                            // An existing list is taken out, extended and added
                                            // back under the same key. A new key gets a fresh
                                            // list, so each key ends up holding every matching
                                            // circuit.
                                            if (xxisset.ContainsKey(xxnome))
                                            {
                                                xxvecetorelemento = xxisset[xxnome];
                                                xxisset.Remove(xxnome);
                                            }
                                            else
                                            {
                                                xxvecetorelemento = new List<ElectricalSystem>();
                                                
                                                
                                            }
                                            xxvecetorelemento.Add(xxsvs);
                                            xxisset.Add(xxnome, xxvecetorelemento);


                                            // Only the first key seen for an equipment id is
                                            // recorded. For one equipment element, later circuits
                                            // build the same key anyway.
                                            if (!xxbaseequipments.ContainsKey(xxsz.Id))
                                            {
                                                xxbaseequipments.Add(xxsz.Id, xxnome);
                                            }

                                            if (!xxnomes.Contains(xxnome))
                                            {
                                                xxnomes.Add(xxnome);
                                            }
                                        }
                                    }
                                    
                                    
                                    
                                }
                            }

                        }
                    }
                }
            }
            
            

            
            // When the preselected panel feeds at least one collected circuit, the key list
            // shrinks to that single key. Otherwise the preselection is cleared, so the choice
            // below goes through a.A.
            if (xxnomes.Count > 0 && xxel!=null  && xxbaseequipments.ContainsKey(xxel.Id))
            {
                xxnomes.Clear();
                xxnomes.Add(xxbaseequipments[xxel.Id]);
            }
            else
            {
                xxel = null;
            }
            

            // No qualifying circuits (or, after the step above, no keys at all) ends the command
            // with a message and no changes.
            if (xxnomes.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.Np());
                return;
            }

            

            // The keys are sorted here, so any index used below refers to this sorted order.
            xxnomes.Sort();


            int xxordem = 0;
            // With a matching preselection the single key sits at index 0, and a.A is not called.
            if(xxel!=null && xxnomes.Count==1 )
            {
                xxmax = 0;
            }
            else
            {
                xxmax = global::A.a.A(asa.auj.aKE(), asa.auj.F(), xxnomes, xxmax, xxordem);
            }
            // A negative result from a.A ends the command before any view is touched.
            if (xxmax < 0)
            {
                return;
            }

            string xxnomeq = xxnomes[xxmax];

            // The drafting view name is aKe() plus a piece of the chosen key. That piece is the
            // first element returned by a.bdn for the key and kj(), passed through a.bdn again
            // with m().
            string xxsulfixos = asa.auj.aKe() + global::A.a.bdn( global::A.a.bdn(xxnomeq, asa.auj.kj())[0], asa.auj.m())[0];

            // Maps equipment id to its circuit list. Only the first group whose first circuit has
            // a valid base equipment is kept for each id. The tree build reads this map to find
            // what each panel feeds.
            Dictionary<ElementId, List<ElectricalSystem>> xxestetop = new Dictionary<ElementId, List<ElectricalSystem>>();

            for (int xxivs=0;xxivs < xxisset.Count;xxivs++)
            {
                System.Collections.Generic.KeyValuePair<string, List<ElectricalSystem>> xxhutmis =  xxisset.ElementAt(xxivs);
                if(xxhutmis.Value!=null) 
                {
                    xxhutmis = xxisset.ElementAt(xxivs);
                    if ( xxhutmis.Value.Count> 0)
                    {
                        xxhutmis = xxisset.ElementAt(xxivs);
                        if (  xxhutmis.Value[0].BaseEquipment != null)
                        {
                            xxhutmis = xxisset.ElementAt(xxivs);
                            if (  xxhutmis.Value[0].BaseEquipment.IsValidObject)
                            {
                               
                                    // Because each key already contains its equipment id, a second
                                    // group for the same equipment can only come from a differing
                                    // level name. The first group found wins.
                                    if (!xxestetop.ContainsKey(  xxhutmis.Value[0].BaseEquipment.Id))
                                    {
                                        
                                        xxestetop.Add(  xxhutmis.Value[0].BaseEquipment.Id, xxhutmis.Value);
                                    }

                            }
                        }

                    }
                }
            }





            

            // The chosen panel becomes the root of the tree. Its circuit list is taken from the
            // same group, indexed by the chosen key.
            Element xxbeze = xxdoc.GetElement( xxisset[xxnomeq][0].BaseEquipment.Id);
            List<ElectricalSystem> xxlistasset = xxisset[xxnomeq];



            FilteredElementCollector xxcollector = new FilteredElementCollector(xxdoc);
            xxcollector.OfClass(typeof(View));

            // Existing drafting views whose name equals the computed name are reused. The
            // dictionary keyed by name keeps at most one of them.
            foreach (View xxexponteq in (from View q in xxcollector
                                         select q).ToList())
            {
                if (xxexponteq != null && xxexponteq.ViewType == ViewType.DraftingView)
                {
                    if (xxexponteq.Name.Equals(xxsulfixos)) 
                    { 
                        if (!xxdictionarydetailview.ContainsKey(xxexponteq.Name))
                        {
                            xxtemp_cadquadro_fixed = xxexponteq;
                            xxdictionarydetailview.Add(xxexponteq.Name, xxexponteq);
                            xxnamesqad.Add(xxexponteq.Name); 
                        }
                    }
                }

            }

            if (xxnamesqad.Count > 1)
            {
                xxnamesqad.Sort();
            }

            // With no matching view, the computed name itself is used when a new view is created
            // below.
            if (xxnamesqad.Count == 0)
            {
                xxnamesqad.Add(xxsulfixos);
            }

            // Valid non-spare circuits of the chosen panel are keyed by name. A duplicate name
            // gets E() appended until it is unique, so a name like "1" shared twice becomes "1"
            // and "1" plus E().
            Dictionary<string, ElectricalSystem> xxestepos_temp = new Dictionary<string, ElectricalSystem>();
            xxnomes.Clear();
            foreach (ElectricalSystem xxiScxt in xxlistasset)
            {
                if (xxiScxt.IsValidObject && xxiScxt.CircuitType != CircuitType.Spare)
                {
                    string xxqwd = xxiScxt.Name;
                    while (xxestepos_temp.ContainsKey(xxqwd))
                    {
                        xxqwd += asa.auj.E() ;
                    }

                    xxnomes.Add(xxqwd);
                    xxestepos_temp.Add(xxqwd, xxiScxt);
                }
            }

            // The key list is replaced by what a.A returns for it. That list is not read again in
            // this method.
            xxnomes = global::A.a.A(xxnomes);

            // When a.bdn(19) returns false, the command stops with a message before any view is
            // created or changed.
            if (!global::A.a.bdn(19))
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                return;
            }

            if (xxtemp_cadquadro_fixed != null)
            {
                // xxviow is still null at this point, so a found view is always made the active
                // view.
                if (xxviow == null || (xxviow != null && xxtemp_cadquadro_fixed.Id.Value != xxdoc.ActiveView.Id.Value))
                {
                    V.UiApp.ActiveUIDocument.ActiveView = xxtemp_cadquadro_fixed;
                }
            }
            else
            {
                

                using (Transaction xxtqee = new Transaction(xxdoc))
                {
                    xxtqee.Start(asa.auj.mu());
                    
                    // A new drafting view uses the first view family type whose family is
                    // Drafting. Its name comes from a.A applied to the first candidate name.
                    ViewFamilyType xxvft = new FilteredElementCollector(xxdoc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().FirstOrDefault((ViewFamilyType q) => q.ViewFamily == ViewFamily.Drafting);

                    xxtemp_cadquadro_fixed = ViewDrafting.Create(xxdoc, xxvft.Id);

                    xxtemp_cadquadro_fixed.Name = global::A.a.A(xxnamesqad[0]);

                    xxtqee.Commit();
                }

                if (xxtemp_cadquadro_fixed != null)
                {
                    V.UiApp.ActiveUIDocument.ActiveView = xxtemp_cadquadro_fixed;
                }
            }
            
        

            // Past this point the method needs a view to work in. Without one it shows a message
            // and returns.
            if (xxtemp_cadquadro_fixed == null)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aKF() );
                return;
            }


            xxviow = xxtemp_cadquadro_fixed;


            // Scale factor for every spacing below. It defaults to 50 and is replaced by the
            // integer value, or rounded double value, of the view parameter returned by a.A, but
            // only when that parameter is writable.
            int xxtempwithfixed = 50 ;
      
            using (Transaction xxqwwwqe = new Transaction(xxdoc))
            {
                xxqwwwqe.Start(asa.auj.aKf());
                Parameter xxqweq = global::A.a.A(xxviow);
                if (xxqweq != null && !xxqweq.IsReadOnly)
                {
                    if (xxqweq.StorageType == StorageType.Integer)
                    {
                        xxtempwithfixed = xxqweq.AsInteger();
                    }
                    else if (xxqweq.StorageType == StorageType.Double)
                    {
                        xxtempwithfixed =  Convert.ToInt32( xxqweq.AsDouble() );
                    }
                }

                xxqwwwqe.Commit();
            }
            

            XYZ xxqwddssqq = null; 
            // Every element a.B returns for the view is deleted in a single transaction, except
            // elements in the views category. A failed delete is swallowed, so one bad id does not
            // stop the others.
            ICollection<ElementId> xxsvsaaa = global::A.a.B(xxviow);

           
            if (xxsvsaaa!=null && xxsvsaaa.Count > 0)
            {
                using (Transaction xxqwedqeqwe = new Transaction(xxdoc))
                {
                    xxqwedqeqwe.Start(asa.auj.sE());
                    foreach (ElementId xxexexexe  in xxsvsaaa)
                    {
                        try
                        {
                            Element xxexexex = xxdoc.GetElement(xxexexexe);
                            if (xxexexex != null && xxexexex.Category != null && xxexexex.Category.Id.Value != (int)BuiltInCategory.OST_Views)
                            {
                                xxdoc.Delete(xxexexexe);
                            }
                        }
                        catch 
                        {
                        }
                    }
                    xxqwedqeqwe.Commit();
                }
            }
           

            // Layout starts at the origin. This position is also the fallback Y for the first
            // leaf, since at that point no anchors exist yet.
            xxqwddssqq = new XYZ(0, 0, 0);

            XYZ xxposition = new XYZ(xxqwddssqq.X, xxqwddssqq.Y, 0);

            // Maps each panel id to the dictionary of its child nodes. The tree build and the
            // layout both reach children through it without walking TreeHierarquia objects.
            Dictionary<ElementId, Dictionary<ElementId, TreeHierarquia>> xxrestree = new Dictionary<ElementId, Dictionary<ElementId, TreeHierarquia>>();

            // The root node has no parent (ori is null). Its quadros dictionary is the same object
            // stored for the root id in xxrestree.
            TreeHierarquia xxmodeltree = new TreeHierarquia();
            xxmodeltree.ori = null;
            xxmodeltree.quadros = new Dictionary<ElementId, TreeHierarquia>();
            xxrestree.Add(xxbeze.Id, xxmodeltree.quadros);


            List<ElementId> xxlistelementid = new List<ElementId>();

            xxlistelementid.Add(xxbeze.Id);

            // Breadth-first walk. The list doubles as the queue and the visited set, and it grows
            // while being indexed. A panel found on a circuit of panel P becomes a child of P only
            // if it was never queued. This blocks cycles and gives each panel one parent.
            for (int xxlcvkij = 0; xxlcvkij < xxlistelementid.Count; xxlcvkij++)
            {
                if (xxestetop.ContainsKey(xxlistelementid[xxlcvkij]))
                {
                    if (xxrestree.ContainsKey(xxlistelementid[xxlcvkij]))
                    {
                        xxlistasset = xxestetop[xxlistelementid[xxlcvkij]];
                        if (xxlistasset != null && xxlistasset.Count > 0)
                        {
                            foreach (ElectricalSystem xxexexe in xxlistasset)
                            {
                                if (xxexexe.Elements.Size > 0)
                                {
                                    foreach (Element xxexq in xxexexe.Elements)
                                    {
                                        if (xxexq != null && xxexq.IsValidObject)
                                        {
                                            if (xxexq.Category != null && xxexq.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment)
                                            {
                                                // A panel reached from two parents is attached only
                                                // under the one processed first.
                                                if (!xxlistelementid.Contains(xxexq.Id))
                                                {
                                                    if (!xxrestree[xxlistelementid[xxlcvkij]].ContainsKey(xxexq.Id))
                                                    {
                                                        xxlistelementid.Add(xxexq.Id);

                                                        // Each child node records its parent id in ori. Its
                                                        // own child dictionary is also registered in
                                                        // xxrestree, so it can be filled when the queue
                                                        // reaches it.
                                                        TreeHierarquia xxmodelo = new TreeHierarquia();
                                                        xxmodelo.ori = xxlistelementid[xxlcvkij];
                                                        xxmodelo.quadros = new Dictionary<ElementId, TreeHierarquia>();
                                                        xxrestree[xxlistelementid[xxlcvkij]].Add(xxexq.Id, xxmodelo);
                                                        xxrestree.Add(xxexq.Id, xxmodelo.quadros);
                                                    }
                                                }

                                            }
                                            
                                        }
                                       
                                    }
                                }
                            }
                        }
                    }
                }
            }



            // Ids of panels already placed. Both the descent and its stop condition depend on this
            // list.
            List<ElementId> xxjaasareas = new List<ElementId>();

            // Maps a placed panel id to two values: the left X of its label box and the box's
            // vertical midpoint. That pair is the point where connectors from its parent meet it.
            Dictionary<ElementId, List<double>> xxvetordecadrados = new Dictionary<ElementId, List<double>>();

            // Each pass descends from the root to one unplaced panel whose children are all
            // placed, then places it. Passes repeat until a descent finds nothing, which makes the
            // order post-order: children always before parents.
            bool xxsss = true;
            while (xxsss)
            {
                xxsss = false;

                // These hold per-pass state. The node being scanned, the panel picked at the
                // deepest level reached, and a horizontal offset that grows with each level
                // descended all reset at the start of each pass.
                TreeHierarquia xxtreetempo = xxmodeltree;
                ElementId xxsavedelemnto = null;
                bool xxflalkp = true;
                double xxtempR = 0;
                while (xxflalkp)
                {
                    xxflalkp = false;
                    ElementId xxbifurcation = null;

                    if (xxtreetempo.quadros != null && xxtreetempo.quadros.Count > 0)
                    {
                        bool xxbtimore = false;
                        double xxpp = 0;
                        TreeHierarquia xxofefe = null;

                        // Labels of unplaced children map to their index in the child dictionary.
                        // Duplicate labels get E() appended so every child stays reachable after
                        // sorting.
                        Dictionary<string, int> xxdictionarymemory = new Dictionary<string, int>();
                        List<string> xxmemoria = new List<string>();

                        for (int xxyy = 0; xxyy < xxtreetempo.quadros.Count; xxyy++)
                        {

                            if (!xxjaasareas.Contains(  xxtreetempo.quadros.ElementAt(xxyy).Key)) 
                            {
                                Element xxexemplo = xxdoc.GetElement( xxtreetempo.quadros.ElementAt(xxyy).Key);
                                if (xxexemplo != null && xxexemplo.IsValidObject)
                                {
                                    string xxqwdvv = global::A.a.A(xxexemplo, true,false, asa.auj.F() ); 
                                    while (xxdictionarymemory.ContainsKey(xxqwdvv))
                                    {
                                        xxqwdvv += asa.auj.E();
                                    }

                                    xxdictionarymemory.Add(xxqwdvv, xxyy);
                                    xxmemoria.Add(xxqwdvv);
                                }
                            }


                        }

                        // Sorting by label makes the candidate order independent of dictionary
                        // order.
                        xxmemoria.Sort();


                        foreach (string xxvvssoiurwe in xxmemoria) 
                        {

                            if( xxdictionarymemory.ContainsKey(xxvvssoiurwe )) 
                            {

                                int xxserpcmi = xxdictionarymemory[xxvvssoiurwe];

                                if (!xxjaasareas.Contains(  xxtreetempo.quadros.ElementAt(xxserpcmi ).Key))
                                {
                                    Element xxqpk = xxdoc.GetElement( xxtreetempo.quadros.ElementAt(xxserpcmi).Key);
                                    if (xxqpk != null && xxqpk.IsValidObject)
                                    {
                                        Level xxgsas = global::A.a.I(xxqpk);
                                        // The first candidate is always taken. A later one
                                        // replaces it if it has no level, or if its level
                                        // elevation plus project elevation exceeds the running
                                        // best by more than a.C(100). The pick is the last sorted
                                        // candidate meeting that test.
                                        if (xxgsas == null || (!xxbtimore || (xxgsas.Elevation + xxgsas.ProjectElevation) > (xxpp + global::A.a.C(100) )))
                                        {
                                            xxbtimore = true;
                                            xxpp = xxgsas != null ? xxgsas.Elevation + xxgsas.ProjectElevation : xxpp;


                                            xxbifurcation = xxtreetempo.quadros.ElementAt(xxserpcmi ).Key;

                                            xxsavedelemnto = xxbifurcation;

                                            xxflalkp = false;


                                            // The descent continues into the picked child only if
                                            // it still has an unplaced child. Otherwise the picked
                                            // child is the panel placed in this pass.
                                            if (xxtreetempo.quadros.ElementAt(xxserpcmi ).Value.quadros != null )
                                            { 
                                                if( xxtreetempo.quadros.ElementAt(xxserpcmi ).Value.quadros.Count > 0)
                                                {
                                                    for (int ii = 0; ii < xxtreetempo.quadros.ElementAt(xxserpcmi).Value.quadros.Count; ii++)
                                                    {
                                                        if (!xxjaasareas.Contains(xxtreetempo.quadros.ElementAt(xxserpcmi).Value.quadros.ElementAt(ii).Key))
                                                        {
                                                            xxflalkp = true;
                                                            xxofefe = xxtreetempo.quadros.ElementAt(xxserpcmi).Value;

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The horizontal offset grows by the label width of the picked child. For
                        // a scale of 50 and a 10-character wrapped label, the first level adds
                        // a.C(50·3·10·0.5 + 50·30) = a.C(2250), and each deeper level adds
                        // a.C(50·3·10 + 1500) = a.C(3000).
                        if (null != xxbifurcation && !xxjaasareas.Contains( xxbifurcation ))
                        {
                            Element xxbbcbvbvb = xxdoc.GetElement( xxbifurcation);
                            string xxqwdsasazxc = asa.auj.aAY() + global::A.a.A(xxbbcbvbvb, true,false, asa.auj.F() ) + asa.auj.aAY();
                            if ( xxtempR == 0) 
                            { 
                                xxtempR += global::A.a.C(xxtempwithfixed * 3 * xxqwdsasazxc.Length * 0.5 +  xxtempwithfixed * 30); 
                            }
                            else
                            {
                                xxtempR += global::A.a.C(xxtempwithfixed * 3 * xxqwdsasazxc.Length +  xxtempwithfixed * 30);
                            }

                            if (xxflalkp)
                            {
                                xxtreetempo = xxofefe;
                            }
                        }
                    }
                }


                // A pass that picked nothing leaves xxsss false, and the loop ends. Otherwise the
                // picked panel is marked placed before its position is worked out.
                if (null != xxsavedelemnto && !xxjaasareas.Contains(xxsavedelemnto))
                {
                    
                    xxsss = true;
                    xxjaasareas.Add(xxsavedelemnto);
                    Element xxee = xxdoc.GetElement( xxsavedelemnto );
                    if (xxee != null && xxee.IsValidObject)
                    {
                        double xxzz = 0;
                        bool xxmm = false;
                        string xxsvssvs = asa.auj.aAY() + global::A.a.A(xxee, true,false, asa.auj.F() ) +asa.auj.aAY();
                       

                        // A panel with placed children is positioned relative to them. It gets
                        // xxls as the children's smallest left X, and the lowest and highest of
                        // their midpoints, both read from index 1 of the anchors.
                        if (xxrestree.ContainsKey(xxee.Id) && xxrestree[xxee.Id].Count>0)
                        {
                            double xxls = 0;
                            double xxkrpq = 0;
                            double xxytt = 0;
                            bool xxngm = false;

                            


                            for (int xxfff = 0; xxfff< xxrestree[xxee.Id].Count; xxfff++)
                            {


                                

                                if (xxvetordecadrados.ContainsKey(xxrestree[xxee.Id].ElementAt( xxfff).Key)) 
                                {

                                    if(!xxngm) 
                                    { 
                                        xxls = xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][0];
                                        xxkrpq = xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][1];
                                        xxytt = xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][1];
                                        xxngm = true;
                                    }
                                    else
                                    {
                                        xxls = Math.Min(xxls, xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][0] );
                                        xxkrpq = Math.Min(xxkrpq, xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][1] );

                                        xxytt = Math.Max(xxytt, xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xxfff).Key][1]);

                                    }
                                }



                            }




                            if (xxngm) 
                            {
                                // The vertical line for the children sits a.C(scale·15) left of
                                // the leftmost child. With a scale of 50, that is a.C(750).
                                xxzz = xxls - global::A.a.C(xxtempwithfixed * 15);
                                xxmm = true;


                                for(int xfiuejowur =0;xfiuejowur < xxrestree[xxee.Id].Count; xfiuejowur++)
                                {
                                    if (xxvetordecadrados.ContainsKey(xxrestree[xxee.Id].ElementAt(xfiuejowur).Key))
                                    {
                                        XYZ xxpqwwq = new XYZ(xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xfiuejowur).Key][0], 
                                                              xxvetordecadrados[xxrestree[xxee.Id].ElementAt(xfiuejowur).Key][1], 
                                                              0);

                                        // For each placed child, a.A receives the child's anchor
                                        // and the point at the shared X on the same Y.
                                        global::A.a.A(xxdoc, false, xxpqwwq, new XYZ(xxzz, xxpqwwq.Y, 0), 0, 0, 0, null, false, asa.auj.F(), 0, asa.auj.aKG() ); 
                                    }
                                }



                                // With two or more children, a.A also gets the two points on the
                                // shared X that span from the highest to the lowest child
                                // midpoint.
                                if (xxrestree[ xxee.Id].Count > 1 ) 
                                { 
                                    global::A.a.A(xxdoc, false, new XYZ(xxzz, xxytt, 0), new XYZ(xxzz, xxkrpq, 0), 0, 0, 0, null, false, asa.auj.F(), 0, asa.auj.aKG() );
                                    
                                }

                                // The parent is centred vertically between its outer children. It
                                // is pushed left of the shared X by half its label width (from
                                // a.e) plus a.C(scale·15).
                                xxposition = new XYZ( xxzz - global::A.a.C(xxtempwithfixed * 3 * global::A.a.e(xxsvssvs) * 0.5 +  xxtempwithfixed * 15), (xxytt + xxkrpq) / 2, 0);
                            }

                        }

                        // A panel with no placed children goes below every anchor placed so far,
                        // a.C(scale·13) under the lowest midpoint. Its X comes from the offset
                        // built up during the descent plus half its label width.
                        if (!xxmm)
                        {
                            double xxpositivity_1 = xxposition.Y;
                            bool xxflgstyr = false;
                            if(xxvetordecadrados.Count > 0) 
                            {

                                
                                for (int xxmnqwer = 0; xxmnqwer < xxvetordecadrados.Count; xxmnqwer++)
                                {

                                    

                                    if (!xxflgstyr)
                                    {
                                        xxpositivity_1 = xxvetordecadrados.ElementAt(xxmnqwer).Value[1];
                                        xxflgstyr = true;
                                    }
                                    else
                                    {
                                        xxpositivity_1 = Math.Min(xxpositivity_1, xxvetordecadrados.ElementAt(xxmnqwer).Value[1] );
                                    }
                                }




                                xxpositivity_1 -= global::A.a.C(xxtempwithfixed * 13);
                            }

                            xxposition = new XYZ(xxtempR + global::A.a.C(xxtempwithfixed * 3 * global::A.a.e(xxsvssvs) * 0.5),
                                                 xxpositivity_1,
                                                 0);

                        }


                        // The label string and position go to a.A. The bounding box of what it
                        // returns, taken in this view, decides the stored anchor; without a box,
                        // the requested position is stored instead.
                        BoundingBoxXYZ xxbbb = global::A.a.A(xxdoc, xxsvssvs,
                                                        xxposition, null,0, 0, 0, 0, true, false, asa.auj.F(), asa.auj.aKG(),  global::A.a.C(3) ).get_BoundingBox(xxviow);

                        if (xxbbb != null)
                        {
                            xxvetordecadrados.Add(xxsavedelemnto, new List<double>() { xxbbb.Min.X, (xxbbb.Max.Y + xxbbb.Min.Y) / 2 });
                        }
                        else
                        {
                            xxvetordecadrados.Add(xxsavedelemnto, new List<double>() { xxposition.X , xxposition.Y });
                        }


                        // A parent also gets a point pair from the shared X to the right edge of
                        // its own label box, at the box's vertical middle.
                        if (xxmm)
                        {
                            

                            XYZ xxqddina= new XYZ( xxzz , xxposition.Y  ,0 ); 

                            if( xxbbb!=null)
                            {
                                xxqddina = new XYZ( xxzz  , (xxbbb.Max.Y + xxbbb.Min.Y) / 2 , 0 );
                            }

                            

                            global::A.a.A(xxdoc, false, xxqddina, new XYZ(xxbbb.Max.X, xxqddina.Y, 0), 0, 0, 0, null, false, asa.auj.F(), 0, asa.auj.aKG() );

                        }

                        // Shifting the position down by a.C(scale·13) affects only a later leaf
                        // placed when no anchors exist, since every other case recomputes the
                        // position.
                        xxposition = new XYZ( xxposition.X, xxposition.Y - global::A.a.C(xxtempwithfixed * 13) , 0);
                        

                    }
                }
              

            }



            // The root was never a layout candidate, so it is placed here with the same rules for
            // panels that have children. Its children are the top-level panels placed in the loop.
            if (xxbeze != null && xxbeze.IsValidObject)
            { 
                   

                double cqavbb = 0;
                bool qpreskmm = false;
                // Unlike the loop, the root's label width is measured without the aAY wrappers. It
                // is drawn with E() in front and aAY() after.
                string qncdge = global::A.a.A(xxbeze, true, false, asa.auj.F());


                // If the root has no placed children, its position stays where the loop left it:
                // the origin when nothing was placed.
                if (xxrestree.ContainsKey(xxbeze.Id) && xxrestree[xxbeze.Id].Count>0)
                {
                    double yghnhg = 0;
                    double hlkpjk = 0;
                    double dhvsvf = 0;
                    bool fghnvh = false;

                    


                    for (int fdssfds = 0; fdssfds < xxrestree[xxbeze.Id].Count; fdssfds++)
                    {




                        if (xxvetordecadrados.ContainsKey(xxrestree[xxbeze.Id].ElementAt(fdssfds).Key))
                        {

                            if (!fghnvh)
                            {
                                yghnhg = xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][0];
                                hlkpjk = xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][1];
                                dhvsvf = xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][1];
                                fghnvh = true;
                            }
                            else
                            {
                                yghnhg = Math.Min(yghnhg, xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][0]);
                                hlkpjk = Math.Min(hlkpjk, xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][1]);

                                dhvsvf = Math.Max(dhvsvf, xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fdssfds).Key][1]);

                            }
                        }



                    }




                    // The root's connecting points follow the same pattern as for inner panels.
                    // They are offset a.C(scale·15) left of its leftmost child.
                    if (fghnvh)
                    {
                        cqavbb = yghnhg - global::A.a.C(xxtempwithfixed * 15);
                        qpreskmm = true;


                        for (int fsdfsffr = 0; fsdfsffr < xxrestree[xxbeze.Id].Count; fsdfsffr++)
                        {
                            if (xxvetordecadrados.ContainsKey(xxrestree[xxbeze.Id].ElementAt(fsdfsffr).Key))
                            {
                                XYZ yfgjyhuby = new XYZ(xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fsdfsffr).Key][0], 
                                                      xxvetordecadrados[xxrestree[xxbeze.Id].ElementAt(fsdfsffr).Key][1], 
                                                      0);

                                global::A.a.A(xxdoc, false, yfgjyhuby, new XYZ(cqavbb, yfgjyhuby.Y, 0), 0, 0, 0, null, false, asa.auj.F(), 0, asa.auj.aKG() );
                            }
                        }



                        if (xxrestree[xxbeze.Id].Count > 1)
                        {
                            global::A.a.A(xxdoc, false, new XYZ(cqavbb, dhvsvf, 0), new XYZ(cqavbb, hlkpjk, 0), 0, 0, 0, null, false, asa.auj.F(), 0, asa.auj.aKG() );

                        }

                        // The root is centred between its highest and lowest child midpoints, left
                        // of the shared X by half its label width plus a.C(scale·15).
                        xxposition = new XYZ(cqavbb - global::A.a.C(xxtempwithfixed * 3 * global::A.a.e(qncdge) * 0.5 + xxtempwithfixed * 15), (hlkpjk + dhvsvf) / 2, 0);
                    }

                }


                BoundingBoxXYZ xxbbb = global::A.a.A(xxdoc, asa.auj.E() + qncdge + asa.auj.aAY(),
                                                xxposition, null,0, 0, 0, 0, true, false, asa.auj.F(), asa.auj.aKG(), global::A.a.C(3) ).get_BoundingBox(xxviow);




                // Only a root with placed children gets the point pair from the shared X to the
                // right edge of its own label box.
                if (qpreskmm) 
                { 
                    XYZ yuiguykv = new XYZ(cqavbb , xxposition.Y , 0);

                    if( xxbbb!=null) 
                    {
                        yuiguykv = new XYZ(cqavbb, (xxbbb.Max.Y + xxbbb.Min.Y) / 2 , 0);
                    }

                    global::A.a.A(xxdoc, false, yuiguykv, new XYZ(xxbbb.Max.X, yuiguykv.Y, 0), 0, 0, 0, null,false, asa.auj.F(), 0, asa.auj.aKG() );

                }
            

            }
        }

    }
}
