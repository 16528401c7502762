/*
 * Represents one piece of a template's content as a row in an import view, holding the user's
 * choices of destination container, name, overwrite and ignore. The constructor goes through
 * SetModel and RefreshFromModel, which copy the template's profile and version and, through the
 * Content setter, default the name to the content path and work out which containers may receive
 * it. Validation is run on demand by the indexer and Error, checking target, name clash and
 * profile; an ignored item passes every check. GenerateUniqueName can be called later to rename
 * the item when its name clashes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    public class TemplateImportItem : NotifyObject, IValidatedViewModel
    {
        private ProjectContent content;
        private IProjectComponentContainer target;
        private string importName;
        /// <summary>
        /// Pairs the source template with the content taken from it, and is replaced only through
        /// SetModel.
        /// </summary>
        private Tuple<Template, ProjectContent> model;
        private bool overwrite;
        private bool ignore;
        private Version requiredVersion;
        private string profileName;

        public TemplateImportItem(Template template, ProjectContent content)
        {
            this.SetModel(new Tuple<Template, ProjectContent>(template, content));
        }

        public ObservableCollection<IProjectComponentContainer> AvailableTargets { get; private set; }

        public ProjectContent Content
        {
            get { return this.content; }
            // Each assignment resets ImportName to the content path and rebuilds AvailableTargets,
            // so a name the user typed is lost on refresh; the value must not be null because its
            // ContentPath is read.
            private set
            {
                this.content = value;

                this.ImportName = this.content.ContentPath;
                CheckAndSetTargets();
            }
        }

        public bool HasError => !string.IsNullOrEmpty(this.Error);

        public bool Ignore
        {
            get => this.ignore;
            // Raises change for the dependent properties so bound validation re-runs, because
            // ValidateProperty treats every property of an ignored item as valid.
            set
            {
                this.ignore = value;
                this.OnPropertyChanged(nameof(this.Overwrite));
                this.OnPropertyChanged(nameof(this.ImportName));
                this.OnPropertyChanged(nameof(this.Target));
            }
        }

        public string ImportName
        {
            get => this.importName;
            set
            {
                this.importName = value;
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        public bool Overwrite
        {
            get => this.overwrite;
            // Notifies ImportName because the name-clash error is suppressed while overwriting.
            set
            {
                this.overwrite = value;
                this.OnPropertyChanged(nameof(this.Ignore));
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        public string ProfileName
        {
            get => this.profileName;
            set
            {
                this.profileName = value;
                this.OnPropertyChanged(nameof(this.ProfileName));
            }
        }

        public Version RequiredApiVersion
        {
            get => this.requiredVersion;
            set
            {
                this.requiredVersion = value;
                this.OnPropertyChanged(nameof(this.RequiredApiVersion));
            }
        }

        public Template SourceTemplate { get; private set; }

        public IProjectComponentContainer Target
        {
            get => this.target;
            // Notifies ImportName because the name-clash check runs against the new target's
            // children.
            set
            {
                this.target = value;
                this.OnPropertyChanged(nameof(this.Target));
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        /// <summary>
        /// Returns the error text for one property; null means valid, and also results for any name
        /// other than Target, ImportName or ProfileName.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                this.ValidateProperty(columnName, out var error);
                return error;
            }
        }

        /// <summary>
        /// Recomputed on every read, and holds only the first failing check's message.
        /// </summary>
        public string Error
        {
            get
            {
                this.ValidateAll(out var error);
                return error;
            }
        }

        public void SetModel(object model)
        {
            // The cast throws InvalidCastException for anything other than a template and content
            // tuple.
            this.model = (Tuple<Template, ProjectContent>)model;
            this.RefreshFromModel();
        }

        public bool ValidateAll(out string errorMessage)
        {
            // The && chain stops at the first failure, so errorMessage keeps that check's text;
            // with no target and a wrong profile, only the missing-target message is returned.
            return this.ValidateProperty(nameof(this.Target), out errorMessage) &&
                   this.ValidateProperty(nameof(this.ImportName), out errorMessage) &&
                   this.ValidateProperty(nameof(this.ProfileName), out errorMessage);
        }

        public bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            if (this.Ignore)
            {
                return true;
            }

            if (propertyName == nameof(this.ImportName))
            {
                // The clash test ignores case, so importing "Foo" into a container holding "foo"
                // fails unless Overwrite is set.
                if (!this.Overwrite && this.Target != null && this.Target.ChildComponents.Any(this.SameName))
                {
                    errorMessage = string.Format(
                        Resources.Template0ContainsAnItemCalled1Which,
                        this.SourceTemplate.Name,
                        this.ImportName,
                        this.Target.Name);
                }
            }
            else if (propertyName == nameof(this.Target))
            {
                if (this.Target == null)
                {
                    errorMessage = string.Format(
                        Resources.Template0ContainsAnItemCalled1WhichHasNo,
                        this.SourceTemplate.Name,
                        this.ImportName);
                }
            }
            else if (propertyName == nameof(this.ProfileName))
            {
                // The profile must equal the running system's name exactly, using an ordinal,
                // case-sensitive comparison.
                var systemInformation = Locator.Current.GetInstance<ISystemInformation>();
                if (systemInformation.Name != this.ProfileName)
                {
                    errorMessage = string.Format(
                        Resources.TheTemplate0IsOnlyValidWithThe1Profile,
                        this.SourceTemplate.Name,
                        systemInformation.Name);
                }
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        internal void GenerateUniqueName(IEnumerable<string> otherNames)
        {
            // Without a target there are no children to clash with, so the name stays unchanged.
            if (this.Target == null)
            {
                return;
            }

            // Taking a snapshot means ChildComponents is enumerated only once, and that copy
            // serves both the clash test and the list of taken names.
            var existingComponents = this.Target.ChildComponents.ToArray();

            // A rename happens only when a child matches the name, ignoring case. Names from the other
            // items in the same import are added to the taken list, so two imported items cannot
            // be given the same new name.
            if (existingComponents.FirstOrDefault(this.SameName) != null)
            {
                var existingNames = existingComponents.Select(c => c.Name).ToList();
                existingNames.AddRange(otherNames);
                var newName = ObjectRegister.GenerateUniqueName(this.ImportName, existingNames, false);

                this.ImportName = newName;
            }
        }

        internal void RefreshFromModel()
        {
            this.SourceTemplate = this.model.Item1;
            this.Content = this.model.Item2;
            this.ProfileName = this.SourceTemplate.ProfileName;
            // If the version string does not parse, version stays null, and RequiredApiVersion
            // becomes null.
            Version.TryParse(this.model.Item1.ProjectVersionStr, out var version);
            this.RequiredApiVersion = version;
        }

        private void CheckAndSetTargets()
        {
            // Searches every registered container and keeps only those that accept the content's
            // resolved type and whose type carries AutoImportAttribute, including an inherited
            // one.
            var containers = Host.Register.FindComponents(typeof(IProjectComponentContainer))
                .Cast<IProjectComponentContainer>();
            var contentType = SystemTypeResolver.TypeFromName(this.content.ContentTypeId);
            var matches = containers.Where(c => c.CanContain(contentType, null));

            this.AvailableTargets = new ObservableCollection<IProjectComponentContainer>(matches.Where(t => AttributeManager.GetAttribute<AutoImportAttribute>(t.GetType(), true) != null));
            // A target is chosen automatically only when exactly one candidate exists; with zero
            // or several candidates Target keeps whatever value it had before.
            if (this.AvailableTargets.Count == 1)
            {
                this.Target = this.AvailableTargets.First();
            }
        }

        private bool SameName(IProjectComponent c)
        {
            // Shared by the clash validation and GenerateUniqueName, so both agree on what counts
            // as the same name.
            return c.Name.Equals(this.ImportName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
