using System.Windows;
using Bootstrap;

namespace Cognex.Designer.ProjectDiff
{
    /// <summary>
    /// The project diff's host (part 408's <see cref="ProjectHost"/>) under the name that its second start
    /// (<c>ProjectDiffWpf.App</c>) and that start's builder (<c>ProjectArchiveDiff.ProjectDiffView</c>; <c>PluginHost</c> in the
    /// builder <c>ProjectComparison.ProjectDiffBuilder</c>) give it: it loads
    /// a project that needs no password, and <see cref="Write"/> stands where the other builders shut the host down
    /// after reading the project's tool blocks.
    /// </summary>
    internal class ProgressReporter : ProjectHost
    {
        public ProgressReporter(Application app)
            : base(app)
        {
        }

        public void Load(string path)
        {
            this.Load(path, null, out string _);
        }

        public void Write()
        {
            this.Shutdown();
        }
    }
}
