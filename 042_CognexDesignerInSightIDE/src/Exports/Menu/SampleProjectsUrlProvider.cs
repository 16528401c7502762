namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    using System;
    using Cognex.Designer.Remote.Editor.ProjectSelection;
    using System.Composition;
    using DesignerSettings;

    /// <summary>
    /// SampleProjectsUrlProvider class.
    /// </summary>
    [Export(typeof(ISampleProjectsUrlProvider))]
    public class SampleProjectsUrlProvider : ISampleProjectsUrlProvider
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SampleProjectsUrlProvider"/> class.
        /// </summary>
        public SampleProjectsUrlProvider()
        {
        }

        /// <summary>
        /// Gets Url to sample projects.
        /// </summary>
        public Uri Samples => new Uri(DesignerSettings.Default.InSightAdmin_SampleProjects);
    }
}
