using System;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.ServiceLocator;
using Xunit;

namespace Tests.NameEntry
{
    // Part 117: the name entry of an existing component checks a rename through the register.
    public class NameEntryViewModelTests : IDisposable
    {
        public NameEntryViewModelTests() => Locator.Init(new ServedInstances(new Cognex.Designer.Implementation.ComponentRegister()));

        public void Dispose() => Locator.Reset();

        [Fact]
        public void RenamingToANameWithASpaceIsAnError()
        {
            var viewModel = new NameEntryViewModel(Handle.Create("Camera"));

            viewModel.ShortName = "Two words";

            Assert.True(viewModel.HasError);
        }
    }
}
