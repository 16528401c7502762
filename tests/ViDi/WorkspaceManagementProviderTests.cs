using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Xunit;

namespace Tests.ViDi
{
    /// <summary>055's workspace management: the runtime workspaces of the project's workspace folder.</summary>
    public class WorkspaceManagementProviderTests
    {
        /// <summary>A provider on a folder of its own, without the training control (as without its licence).</summary>
        private sealed class FolderProvider : BaseViDiWorkspaceManagementProvider
        {
            private readonly DirectoryInfo folder;

            public FolderProvider(DirectoryInfo folder)
            {
                this.folder = folder;
            }

            protected override ViDi2.Training.Local.Control Control => null;

            public override DirectoryInfo WorkspaceFolder => folder;

            public override bool DoesTrainingWorkspaceExistInRecipe(string name) => false;

            public override IEnumerable<string> GetRecipeWorkspaces() => Enumerable.Empty<string>();
        }

        [Fact]
        public void RuntimeWorkspaceFilesOfTheFolderAreListed()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            try
            {
                var provider = new FolderProvider(folder);
                File.WriteAllText(provider.GetRuntimeWorkspace("Inspect").FullName, "runtime");
                File.WriteAllText(Path.Combine(folder.FullName, "Locate.virws"), "runtime");

                var names = provider.GetAllRuntimeWorkspaces().Select(f => f.Name).OrderBy(n => n);

                Assert.Equal(new[] { "Inspect.vrws", "Locate.virws" }, names);
            }
            finally
            {
                folder.Delete(true);
            }
        }
    }
}
