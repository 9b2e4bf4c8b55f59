// Stand-in for Revit's API: a tag of an element, placed in a view at its head position, with or without a leader.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element
    {
        private XYZ m_head; private bool m_leader; private XYZ m_leaderEnd;
        protected internal IndependentTag() { }

        public LinkElementId TaggedElementId { get; internal set; }
        public ElementId TaggedLocalElementId => TaggedElementId.HostElementId;
        public TagOrientation TagOrientation { get; set; }
        public XYZ TagHeadPosition { get => m_head; set { var o = m_head; Log(() => m_head = o); m_head = value; } }
        public bool HasLeader { get => m_leader; set { var o = m_leader; Log(() => m_leader = o); m_leader = value; } }
        public LeaderEndCondition LeaderEndCondition { get; set; } = LeaderEndCondition.Attached;
        /// <summary>
        /// This stub reads and writes LeaderEnd in any state, unlike Revit, which throws when the
        /// tag has no leader or its leader end condition is attached.
        /// </summary>
        public XYZ LeaderEnd { get => m_leaderEnd; set { var o = m_leaderEnd; Log(() => m_leaderEnd = o); m_leaderEnd = value; } }

        /// <summary>A tag of the referenced element in the view, of the tag type; its category is the type's.</summary>
        public static IndependentTag Create(Document document, ElementId symbolId, ElementId ownerDBViewId, Reference referenceToTag, bool addLeader, TagOrientation tagOrientation, XYZ pnt)
        {
            Element type = document.GetElement(symbolId);
            if (type == null || document.GetElement(referenceToTag.ElementId) == null) throw new Autodesk.Revit.Exceptions.ArgumentException("No such tag type or element.");
            var t = new IndependentTag
            {
                Category = type.Category, OwnerViewId = ownerDBViewId, TaggedElementId = new LinkElementId(referenceToTag.ElementId),
                TagOrientation = tagOrientation, m_head = pnt, m_leader = addLeader, m_leaderEnd = referenceToTag.GlobalPoint ?? pnt,
            };
            t.SetName(type.Name);
            t.SetTypeId(symbolId);
            t.Location = new LocationPoint(pnt);
            return document.AddElement(t);
        }
    }

    public enum LeaderEndCondition { Attached, Free }

    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }
        public ElementId HostElementId { get; }
    }
}
