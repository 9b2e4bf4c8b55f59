/*
 * Replaces an MEP system's base equipment with the given clone element's family type, placement
 * and parameters, all within one transaction. It scans every system in the target category that
 * has a valid base equipment and picks the one with the fewest elements. It copies that system,
 * its equipment and its members in place, then finds the copy as the system not recorded before
 * the copy. The copy is emptied, and connectors of the deleted-id elements and of the clone are
 * added to it. The copied equipment then takes the clone's symbol, location, rotation and writable
 * parameters, and the clone's connections move to it before the clone is deleted.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

using A;
using System.Linq;

namespace A
{
	/// <summary>
	/// MEP系统下的构件的类型转换
	/// </summary>
	class Transform
	{
		/// <summary>
		/// The category is checked twice: once through the collector filter and again against each
		/// system's category id, so changing it affects both scans.
		/// </summary>
		private const BuiltInCategory TargetSystemCategory = (BuiltInCategory)(-2008101);
		
		/// <summary>
		/// 将删除掉的构件转变成指定类型并插入到原来的位置(构件放置到原来构建相近位置)
		/// </summary>
		/// <param name="deletedIds">已删除的构件Id列表，用来与原构件id区分</param>
		public static MEPSystem TransformFitting(ElementId cloneId, List<ElementId> deletedIds, Boolean showTaskDialog, Autodesk.Revit.DB.Transaction transaction)
		{
			Autodesk.Revit.DB.Document doc = Doc.Document;

			Element clone = doc.GetElement(cloneId);  // 用来替换的原构件
			
			// Returns null before any transaction is started or any model change is made.
			if(clone == null || !clone.IsValidObject || deletedIds == null || deletedIds.Count == 0)
			{
				return null;
			}
			MEPSystem comp = null;
			
			
			ElementCategoryFilter categoryFilter = new ElementCategoryFilter(TargetSystemCategory);
			FilteredElementCollector collector = new FilteredElementCollector(doc);
			
			
			ICollection<Autodesk.Revit.DB.Element> ductSystems = collector.WherePasses(categoryFilter).ToElements();
			if(ductSystems == null || ductSystems.Count == 0)
			{
				
				if (showTaskDialog)
					TaskDialog.Show(Msg.Language.Information(), Msg.Language.MsgMoreSystemInResur());
				return null;
			}
			else
			{
				// Every qualifying original system id is recorded before copying, so the second
				// scan can tell the copy apart by exclusion.
				List<ElementId> orgChanged = new List<ElementId>();
				foreach(Autodesk.Revit.DB.Element ele in ductSystems)
				{
					MEPSystem sys = ele as MEPSystem;
					if(sys!=null && sys.Category!=null && sys.Category.Id.Value == (long)TargetSystemCategory && sys.BaseEquipment != null && sys.BaseEquipment.IsValidObject)
					{
					  orgChanged.Add(ele.Id);
					  // Keeps the system with the smallest element count, and on ties the first
					  // one met stays; for sizes 5, 3, 3, the first size-3 system is kept.
					  if(comp == null || comp.Elements.Size > sys.Elements.Size)
					  {
						  comp = sys;
					  }
					}
				}
				if(comp == null)
				{
					if (showTaskDialog)
						TaskDialog.Show(Msg.Language.Information(), Msg.Language.MsgMoreSystemInResur());
					return null;
				}
				
				// The system, its base equipment and all members are copied together so the copy
				// forms a complete system with its own base equipment.
				List<ElementId> elesInSystem = new List<ElementId>(){comp.Id, comp.BaseEquipment.Id};
				foreach (Autodesk.Revit.DB.Element ele in comp.Elements)
				{
					elesInSystem.Add(ele.Id);
				}
				Autodesk.Revit.DB.Transaction trans = transaction;
				// Only a transaction started here is committed or rolled back by this method; a
				// caller's transaction is left open for the caller.
				if (transaction == null)
				{
					trans = new Autodesk.Revit.DB.Transaction(doc);
					FailureHandlingOptions option = trans.GetFailureHandlingOptions();
					option.SetFailuresPreprocessor(new A.CombineSystemFailurePreprocessor());
					trans.SetFailureHandlingOptions(option);
					trans.Start(Msg.Language.Transform());
				}
				
				CopyPasteOptions cloneOptions = new CopyPasteOptions();
				// The identity transform puts the copies at the same positions as the originals.
				Autodesk.Revit.DB.ElementTransformUtils.CopyElements(doc, elesInSystem, doc, Autodesk.Revit.DB.Transform.Identity, cloneOptions);
				
				
				
				// A fresh collector returns the systems again, now including those created by the
				// copy.
				ICollection<Autodesk.Revit.DB.Element> ductSystems_clone = new FilteredElementCollector(doc).WherePasses(categoryFilter).ToElements();
				comp = null; // 有副本的类型参数改变，需要从复制后的系统中找到副本
				foreach(Autodesk.Revit.DB.Element ele in ductSystems_clone)
				{
					MEPSystem sys = ele as MEPSystem;
					// The first qualifying system absent from orgChanged is taken as the copy; any
					// further new systems are ignored.
					if(sys!=null && sys.Category!=null && sys.Category.Id.Value == (long)TargetSystemCategory && sys.BaseEquipment != null && sys.BaseEquipment.IsValidObject && !orgChanged.Contains(ele.Id))
					{
						comp = ele as MEPSystem;
						break;
					}
				}
				
				var cloneConnectors = UtilityFuncs.GetConnectors(clone, true);
				if (cloneConnectors != null)
				{
					if (showTaskDialog)
						TaskDialog.Show(Msg.Language.Ok(), Msg.Language.MsgTransformComplete());
				}
				
				if (comp != null)
				{
					List<ElementId> componentIds = new List<ElementId>();
					foreach (Autodesk.Revit.DB.Element ele in comp.Elements)
					{
						componentIds.Add(ele.Id);
					}
					try
					{
						// Removing all copied members leaves the system holding only its base
						// equipment, so the connectors added next make up its members; removal
						// errors are ignored.
						comp.Remove(componentIds);
					}
					catch
					{
						
					}
					
					
					
					// The clone joins the deleted-id elements so its connectors are added to the
					// copied system too.
					List<ElementId> allids = new List<ElementId>(deletedIds);  // 删除的构件的id列表
					allids.Add(clone.Id);
					
					
					foreach (ElementId id in allids)
					{
						Element ele = doc.GetElement(id);

						if (ele != null && ele.IsValidObject)
						{
							foreach (Connector conn in UtilityFuncs.GetConnectors(ele, Domain.DomainPiping))
							{
								ConnectorSet set = new ConnectorSet();
								set.Insert(conn);
								try
								{
								   // Each connector is added on its own, so one failure only shows
								   // a dialog and the loop goes on.
								   comp.Add(set);
								}
								catch(Exception error)
								{
									TaskDialog.Show(Msg.Language.Information(), error.Message);
								}
							}
						}
					}
					
				    try
					{
			            // Deletes the copied members that were removed from the system above;
			            // errors are ignored.
			            doc.Delete(componentIds);
					}
					catch
					{
						
					}
					
					Element baseEquipent		 = comp.BaseEquipment;
					FamilyInstance sourceInstance  = clone as FamilyInstance;
					FamilyInstance targetInstance  = baseEquipent as FamilyInstance;
					
					// The symbol is assigned only when it differs.
					if(!targetInstance.Symbol.Equals(sourceInstance.Symbol))
					{
						targetInstance.Symbol = sourceInstance.Symbol;
					}
					
					
					
					LocationPoint locSouInstance   = sourceInstance.Location as LocationPoint;
					LocationPoint locTarInstance   = targetInstance.Location as LocationPoint;
					if(locSouInstance != null && locTarInstance != null)
					{
						XYZ pt = locSouInstance.Point;
						locTarInstance.Point = pt;
						// The rotation difference is applied about a vertical axis through the new
						// point; with source 1.57 rad and target 0, the target turns by 1.57. A
						// difference of 0.0001 rad or less is left alone.
						if(Math.Abs(locSouInstance.Rotation - locTarInstance.Rotation)>0.0001)
						{
							Line axis = Line.CreateBound(pt, pt+XYZ.BasisZ);
							ElementTransformUtils.RotateElement(doc, targetInstance.Id, axis, locSouInstance.Rotation - locTarInstance.Rotation);
						}
					}
					
					
					foreach (Parameter sourceP in sourceInstance.Parameters)
					{
						foreach (Parameter targetP in targetInstance.Parameters)
						{
							// Every source/target pair is compared, and a value is copied only
							// between writable parameters with the same name and group, using the
							// source's storage type.
							if (!targetP.IsReadOnly && sourceP.Definition.Name.Equals(targetP.Definition.Name) && sourceP.Definition.GetGroupTypeId().Equals(targetP.Definition.GetGroupTypeId()))
							{
								switch (sourceP.StorageType) {
									case StorageType.Double:
										targetP.Set(sourceP.AsDouble());
										break;
									case StorageType.Integer:
										targetP.Set(sourceP.AsInteger());
										break;
									case StorageType.String:
										targetP.Set(sourceP.AsString());
										break;
									case StorageType.ElementId:
										targetP.Set(sourceP.AsElementId());
										break;
								}
							}
						}
					}
				
				List<Connector> conns_s         = UtilityFuncs.GetConnectors(clone, false, true, true);
					List<Connector> conns_r         = UtilityFuncs.GetConnectors(baseEquipent, true, false, true);
					foreach (Connector conn_s in conns_s)
					{
						foreach (Connector conn_c in conns_r)
						{
							// Connectors match when their origins lie within MiniToFeet(1) of each
							// other and their Z directions agree within 0.01.
							if (conn_c.Origin.IsAlmostEqualTo(conn_s.Origin, UtilityFuncs.MiniToFeet(1))
							    && conn_c.CoordinateSystem.BasisZ.IsAlmostEqualTo(conn_s.CoordinateSystem.BasisZ, 0.01))
							{
								// The element joined to the clone's connector is moved onto the
								// matching equipment connector; failures are skipped so other
								// pairs still proceed.
								Connector otherconn = UtilityFuncs.GetOtherConnector(conn_s, false, false, -1);
								if(otherconn != null)
								{
									try
									{
										otherconn.DisconnectFrom(conn_s);
										otherconn.ConnectTo(conn_c);
									}
									catch
									{
									}
								}
							}
						}
					}
					// The clone is deleted only after its connections have moved to the equipment.
					doc.Delete(clone.Id);
					if (showTaskDialog)
					{
						TaskDialog.Show(Msg.Language.Ok(),Msg.Language.MsgTransformComplete());
					}
				}
				else
				{
					// When no copied system is found, a transaction opened here is rolled back; a
					// caller's transaction is left to the caller.
					if (transaction == null)
					{
						// Rolling back undoes the copy made above.
						trans.RollBack();
					}
					
					if (showTaskDialog)
					{
						TaskDialog.Show(Msg.Language.Information(),Msg.Language.MsgErrorCanNotTransformTheTape());
					}
					return null;
				}
				if (transaction == null)
				{
					trans.Commit();
				}
			}
			// Returns the copied system, or null from the early exits.
			return comp;
		}
	}
}
