using System;
using Cognex.Designer.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;
using Xunit;

namespace Tests.InSight
{
    public class CellExtensionsTests
    {
        private static T NewCell<T>() where T : SolmetorCell
        {
            return (T)Activator.CreateInstance(typeof(T), nonPublic: true);
        }

        /// <summary>Cells that give a sequence output pin, and plain strings that give one only when they hold an image.</summary>
        [Fact]
        public void OutputPinsComeFromValueCellsButNotFromPlainStrings()
        {
            Assert.True(NewCell<SolmetorCellEditFloat>().CanBeOutputPin());
            Assert.True(NewCell<SolmetorCellCheckBox>().CanBeOutputPin());
            Assert.False(NewCell<SolmetorCellString>().CanBeOutputPin());

            var imageCell = NewCell<SolmetorCellString>();
            imageCell.CellResult = new SolmetorCogCellResult { Value = new SolmetorCogImage() };
            Assert.True(imageCell.CanBeOutputPin());
        }
    }
}
