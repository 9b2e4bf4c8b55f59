using System;
using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    /// <summary>
    /// The level test of B.F(): PARC is the view's level parameter, and Habzono accepts the level
    /// whose name is that parameter's trimmed text.
    /// </summary>
    internal sealed class GEN
    {
        public Parameter PARC;

        public bool Habzono(Element level)
        {
            return level.Name == PARC.AsString().Trim();
        }
    }

    /// <summary>
    /// The tag test of B.F(): B accepts the VVS tags, the annotation symbols whose type name starts
    /// with Sep3D.pvc(), as B.F() also requires of a preselected one. INS keeps the delegate once
    /// made over the one instance INSI.
    /// </summary>
    internal sealed class GEN1
    {
        public static readonly GEN1 INSI = new GEN1();
        public static Func<Element, bool> INS;

        public bool B(Element ele)
        {
            return ele != null && ele.IsValidObject && ele.GetType() == typeof(AnnotationSymbol)
                && ele is FamilyInstance fi && fi.Symbol != null && fi.Symbol.Name != null && fi.Symbol.Name.StartsWith(Sep3D.pvc());
        }
    }
}
