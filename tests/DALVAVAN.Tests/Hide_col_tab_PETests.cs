using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Hide_col_tab_PETests
    {
        [Fact]
        public void HidesTheColumnsOfTheActiveScheduleThatHoldOnlyBlanksOrZeros()
        {
            Document doc = PECommand.Run("Hide_col_tab_PE.model", "Hide_col_tab_PE", out Result result);

            Assert.Equal(Result.Succeeded, result);
            ScheduleDefinition def = ((ViewSchedule)doc.ActiveView).Definition;
            var hidden = def.GetFieldOrder().Select(def.GetField).ToDictionary(f => f.GetName(), f => f.IsHidden);
            Assert.False(hidden["Potencia"]);
            // zeros are stripped from the end of a value, so "10" still counts as filled
            Assert.False(hidden["Circuito"]);
            Assert.True(hidden["Reserva"]);
            Assert.True(hidden["Fase"]);
        }

        [Fact]
        public void KeepsAFilledColumnOfAnyFieldTypeVisible()
        {
            Document doc = PECommand.Run("Hide_col_tab_PE_text.model", "Hide_col_tab_PE", out Result result);

            ScheduleDefinition def = ((ViewSchedule)doc.ActiveView).Definition;
            var hidden = def.GetFieldOrder().Select(def.GetField).ToDictionary(f => f.GetName(), f => f.IsHidden);
            Assert.False(hidden["Descricao"]);
            Assert.True(hidden["Observacao"]);
        }
    }
}
