using Autodesk.Revit.DB;

namespace A
{
	internal partial class B
	{
		/// <summary>
		/// The state that I() shares with its level lookup: the plan view's level parameter, and the
		/// test that a level bears the name it holds (names compared trimmed, as i() does).
		/// </summary>
		internal sealed class aug
		{
			public Parameter bhe;

			internal bool A(Element level)
			{
				return level.Name.Trim() == bhe.AsString().Trim();
			}
		}
	}
}
