// Stand-in for Revit's API: copies, moves and rotates elements of the in-memory model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class ElementTransformUtils
    {
        /// <summary>A copy of the element (name, category, type, level, view, parameters, location and free
        /// connectors) moved by translation; it gets the next free id.</summary>
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementId, XYZ translation)
        {
            Element source = document.GetElement(elementId) ?? throw new ArgumentException("The element is not in the document.");
            var copy = (Element)Activator.CreateInstance(source.GetType(), true);
            copy.Category = source.Category;
            copy.LevelId = source.LevelId;
            copy.OwnerViewId = source.OwnerViewId;
            copy.SetTypeId(source.GetTypeId());
            document.AddElement(copy);
            copy.Name = source.Name;
            foreach (Parameter p in source.ParameterList)
                copy.AddParameter(p.Definition.Name, p.StorageType, p.RawValue, (p.Definition as InternalDefinition)?.BuiltInParameter ?? BuiltInParameter.INVALID).IsReadOnly = p.IsReadOnly;
            if (source.Location is LocationPoint lp) copy.Location = new LocationPoint(lp.Point + translation, lp.Rotation);
            else if (source.Location is LocationCurve lc) copy.Location = new LocationCurve(lc.Curve.CreateTransformed(Transform.CreateTranslation(translation)));
            foreach (Connector c in source.ConnectorList) copy.ConnectorList.Add(new Connector(copy, c.Id, c.Origin + translation, c.Domain));
            return new List<ElementId> { copy.Id };
        }

        /// <summary>Copies elements of one document into another, under new ids, placed by the transform. A type whose
        /// class and name the destination holds already is not copied (the destination's is used).</summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            var ids = new List<ElementId>();
            foreach (Element e in elementsToCopy.Select(sourceDocument.GetElement).Where(x => x != null))
            {
                if (e is ElementType && destinationDocument.AllElements.Any(d => d.GetType() == e.GetType() && d.Name == e.Name)) continue;
                Element c = destinationDocument.Copy(e);
                if (c.Location is LocationPoint lp) c.Location = new LocationPoint(transform.OfPoint(lp.Point), lp.Rotation);
                else if (c.Location is LocationCurve lc) c.Location = new LocationCurve(lc.Curve.CreateTransformed(transform));
                foreach (Connector k in c.ConnectorList) k.Origin = transform.OfPoint(k.Origin);
                ids.Add(c.Id);
            }
            return ids;
        }

        /// <summary>Copies elements within their document, moved by the translation.</summary>
        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> elementsToCopy, XYZ translation) =>
            elementsToCopy.SelectMany(id => CopyElement(document, id, translation)).ToList();

        /// <summary>Copies elements from one view into another of the same document: what stands on the source view's
        /// level goes onto the destination's, raised by the difference of their elevations (and moved by the
        /// transform's translation); what the source view owns, the destination view owns.</summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            Level from = sourceView.GenLevel, to = destinationView.GenLevel;
            var move = new XYZ(0, 0, from != null && to != null ? to.Elevation - from.Elevation : 0) + (additionalTransform?.Origin ?? XYZ.Zero);
            var ids = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element source = sourceView.Document.GetElement(id);
                if (source == null) continue;
                foreach (ElementId c in CopyElement(sourceView.Document, id, move))
                {
                    Element copy = sourceView.Document.GetElement(c);
                    if (from != null && to != null && source.LevelId == from.Id) copy.LevelId = to.Id;
                    if (source.OwnerViewId == sourceView.Id) copy.OwnerViewId = destinationView.Id;
                    ids.Add(c);
                }
            }
            return ids;
        }

        public static void MoveElement(Document document, ElementId elementId, XYZ translation) =>
            document.GetElement(elementId)?.Location?.Move(translation);

        public static void RotateElement(Document document, ElementId elementId, Line axis, double angle) =>
            document.GetElement(elementId)?.Location?.Rotate(axis, angle);
    }
}
