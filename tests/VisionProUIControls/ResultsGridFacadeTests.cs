using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;
using Xunit;

namespace Tests.VisionProUIControls
{
    // Part 145: until the results grid is first painted, its facade keeps the selection on the row
    // that carries the ID selected when the grid's window was made, wherever that row stands.
    [Collection("Windows")]
    public class ResultsGridFacadeTests
    {
        [Fact]
        public void StartupSelectionStaysOnTheRowWithTheID()
        {
            using (var grid = new DataGridView())
            {
                var facade = new ResultsGridFacade(grid);
                facade.AddIDColumn("ID");
                grid.Rows.Add(new object[] { 5 });
                grid.Rows.Add(new object[] { 6 });
                facade.SelectedResultID = 6;

                grid.CreateControl();
                grid.Rows[0].Selected = true;

                Assert.Equal(6, facade.SelectedResultID);
                facade.Dispose();
            }
        }
    }
}
