/*
 * Defines an abstract component that carries exactly one script point called Execute, and a
 * factory that serializes such components to project content and rebuilds them. The component
 * takes its name from its handle when one exists, and otherwise from a stored field. It can be
 * exported only after a script definition for Execute is present, and export goes through
 * ProjectContentFactories. The factory is a System.Composition export of IProjectContentFactory
 * that accepts every ScriptItem subtype. It writes properties before scripts, and on load it
 * creates the component, applies its properties, and then applies its scripts.
 */
namespace Cognex.Designer.Scripting.Internal.Model {
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Diagnostics.Logging;
    #region Abstract class for user script items (function/external functions scripts)

    public abstract class ScriptItem : ScriptableComponentBase, IProjectComponent, IExportable {
        /// <summary>
        /// Initial single point with id and display name both Execute. SetScriptPoint swaps in
        /// another one-element array.
        /// </summary>
        private ScriptablePoint[] scriptPoints = new ScriptablePoint[] { 
            new ScriptablePoint(ScriptPointName, ScriptPointName, null, false) };

        /// <summary>
        /// Read by Name only while Handle is null.
        /// </summary>
        private string name;
        public const string ScriptPointName = "Execute";

        private static readonly ILogger log = LogManager.GetLogger(typeof(ScriptItem));

        private IProjectComponentContainer parent;

        protected ScriptItem() {
            // Each constructed script item sets Scripts.ScriptsEnabled to true.
            Scripts.ScriptsEnabled = true;
        }

        public string Name {
            get { return this.Handle != null ? this.Handle.ShortName : this.name; }
            // Raises a Name change on every assignment. If a handle exists, the getter keeps
            // returning the handle's short name instead of this value.
            set { this.name = value; base.OnPropertyChanged("Name"); }
        }

        public IProjectComponentContainer Parent {
            get { return this.parent; }
            set { this.parent = value; }
        }

        // IExportable

        public bool CanExport() {
            // False until a definition for the Execute point exists.
            return this.GetDefinition(ScriptPointName) != null;
        }

        public ProjectContent Export(ExportContext context) {
            return ProjectContentFactories.ToContent(this);
        }

        /// <summary>
        /// Handle renames are reported as Name changes, because the getter reads Handle.ShortName.
        /// </summary>
        protected override void OnNameChanged(object sender, NameChangedEventArgs e) {
            base.OnPropertyChanged("Name");
        }

        protected override ScriptablePoint[] GetScriptPoints() {
            return this.scriptPoints;
        }

        /// <summary>
        /// The id is reset to Execute so that lookups by ScriptPointName keep working. Only a null
        /// display name is replaced.
        /// </summary>
        protected void SetScriptPoint(ScriptablePoint point) {
            point.Id = ScriptPointName;
            if (point.DisplayName == null) {
                point.DisplayName = ScriptPointName;
            }
            this.scriptPoints = new ScriptablePoint[] { point };
        }
    }

    #endregion

    #region Content factory for user scripts

    [System.Composition.Export(typeof(IProjectContentFactory))]
    internal class ScriptItemContentFactory : IProjectContentFactory {
        public bool CanCreate(Type type) {
            return TypeHelper.IsSubType(type, typeof(ScriptItem));
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null) {
            // Creates the content from the component, then fills in properties and scripts.
            ProjectContent content = ProjectContentUtilities.CreateProjectContent(component);
            this.FillContent(component, content, largeObjects);
            return content;
        }

        /// <summary>
        /// Properties are applied before scripts, the same order FillContent writes them in.
        /// </summary>
        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null) {
            var component = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ScriptContentUtilities.ApplyScripts(component, content);
            return component;
        }

        private void FillContent(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects) {
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ScriptContentUtilities.FillScripts(component, content);
        }
    }

    #endregion
}
