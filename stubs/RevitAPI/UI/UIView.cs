// Stand-in for Revit's API: an open view window. Zooming draws nothing here; the window keeps the corners it was zoomed to.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIView
    {
        private XYZ m_c1 = XYZ.Zero, m_c2 = XYZ.Zero;
        internal UIView(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        public void ZoomAndCenterRectangle(XYZ viewCorner1, XYZ viewCorner2) { m_c1 = viewCorner1; m_c2 = viewCorner2; }
    }
}
