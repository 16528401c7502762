/*
 * Provides the base for user script components that expose one script point named Execute, plus
 * the factory that turns those components into saved project content and back. ScriptItem owns a
 * one-entry script point array, reports its name from its handle once it has one, and can be
 * exported only after a script definition is attached to the Execute point. Export goes through
 * ProjectContentFactories. ScriptItemContentFactory is exported to System.Composition as an
 * IProjectContentFactory, and its CanCreate accepts any subtype of ScriptItem. When saving, that
 * factory writes properties and then scripts. When loading, it creates the component, applies its
 * properties, and then applies its scripts.
 */
namespace Cognex.Designer.Scripting.Internal.Model
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Diagnostics.Logging;
    #region Abstract class for user script items (function/external functions scripts)

    public abstract class ScriptItem : ScriptableComponentBase, IProjectComponent, IExportable
    {
        /// <summary>
        /// Starts with a single point whose id and display name are both Execute. SetScriptPoint
        /// replaces the whole array with another one-element array, so the point stays alone.
        /// </summary>
        private ScriptablePoint[] scriptPoints = new ScriptablePoint[]
        {
            new ScriptablePoint(ScriptPointName, ScriptPointName, null, false)
        };

        /// <summary>
        /// This value is used only while Handle is null. Once a handle exists, the Name getter
        /// returns Handle.ShortName and ignores this field.
        /// </summary>
        private string name;

        public const string ScriptPointName = "Execute";

        private static readonly ILogger log = LogManager.GetLogger(typeof(ScriptItem));

        private IProjectComponentContainer parent;

        protected ScriptItem()
        {
            // Each construction of any script item sets the shared Scripts.ScriptsEnabled flag to
            // true.
            Scripts.ScriptsEnabled = true;
        }

        public string Name
        {
            get => this.Handle != null ? this.Handle.ShortName : this.name;
            // The setter stores the value and raises a Name change even when a handle exists,
            // although the getter will still return the handle's short name.
            set
            {
                this.name = value;
                base.OnPropertyChanged("Name");
            }
        }

        public IProjectComponentContainer Parent
        {
            get => this.parent;
            set => this.parent = value;
        }

        // IExportable

        public bool CanExport()
        {
            // An item that has no definition yet for the Execute point reports false.
            return this.GetDefinition(ScriptPointName) != null;
        }

        public ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this);
        }

        /// <summary>
        /// A rename on the handle changes what the Name getter returns, so it is surfaced as a Name
        /// property change.
        /// </summary>
        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            base.OnPropertyChanged("Name");
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return this.scriptPoints;
        }

        /// <summary>
        /// The id is forced to Execute so that lookups by ScriptPointName still find this point. A
        /// null display name becomes Execute, while a non-null one is kept.
        /// </summary>
        protected void SetScriptPoint(ScriptablePoint point)
        {
            point.Id = ScriptPointName;
            if (point.DisplayName == null)
            {
                point.DisplayName = ScriptPointName;
            }

            this.scriptPoints = new ScriptablePoint[] { point };
        }
    }

    #endregion

    #region Content factory for user scripts

    [System.Composition.ExportAttribute(typeof(IProjectContentFactory))]
    internal class ScriptItemContentFactory : IProjectContentFactory
    {
        public bool CanCreate(Type type)
        {
            return TypeHelper.IsSubType(type, typeof(ScriptItem));
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects = null)
        {
            ProjectContent content = ProjectContentUtilities.CreateProjectContent(component);
            // The content object is created from the component first, and only then filled with
            // properties and scripts.
            this.FillContent(component, content, largeObjects);
            return content;
        }

        /// <summary>
        /// Mirrors FillContent's order: properties are applied before scripts.
        /// </summary>
        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects = null)
        {
            var component = ProjectContentUtilities.CreateProjectComponent(content);
            ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
            ScriptContentUtilities.ApplyScripts(component, content);
            return component;
        }

        private void FillContent(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects)
        {
            ProjectContentUtilities.FillProperties(component, content, largeObjects);
            ScriptContentUtilities.FillScripts(component, content);
        }
    }

    #endregion
}
