namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.Templates.IDE.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Defines the <see cref="TemplateImportItem" />
    /// </summary>
    public class TemplateImportItem : NotifyObject, IValidatedViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Defines the content
        /// </summary>
        private ProjectContent content;

        /// <summary>
        /// Defines the importName
        /// </summary>
        private string importName;

        /// <summary>
        /// Defines the originalModel
        /// </summary>
        private Tuple<Template, ProjectContent> originalModel;

        /// <summary>
        /// Defines the overwrite
        /// </summary>
        private bool overwrite;

        /// <summary>
        /// Defines the ignore
        /// </summary>
        private bool ignore;

        /// <summary>
        /// Defines the requiredApiVersion
        /// </summary>
        private Version requiredApiVersion;

        /// <summary>
        /// Defines the safeInformationText
        /// </summary>
        private string safeInformationText;

        /// <summary>
        /// Defines the sourceProfiles
        /// </summary>
        private ObservableCollection<IProjectComponentContainer> sourceProfiles;

        /// <summary>
        /// Defines the sourceTemplate
        /// </summary>
        private Template sourceTemplate;

        /// <summary>
        /// Defines the target
        /// </summary>
        private IProjectComponentContainer target;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateImportItem"/> class.
        /// </summary>
        /// <param name="template">The template<see cref="Template"/></param>
        /// <param name="content">The content<see cref="ProjectContent"/></param>
        public TemplateImportItem(Template template, ProjectContent content)
        {
            // The full refresh runs here, so a new item already has a name, a target list and
            // possibly a target.
            this.SetModel(new Tuple<Template, ProjectContent>(template, content));
        }

        /// <summary>
        /// Gets the AvailableTargets
        /// </summary>
        public ObservableCollection<IProjectComponentContainer> AvailableTargets
        {
            get
            {
                return this.sourceProfiles;
            }
            private set
            {
                this.sourceProfiles = value;
            }
        }

        /// <summary>
        /// Gets the Content
        /// </summary>
        public ProjectContent Content
        {
            get { return this.content; }
            private set
            {
                this.content = value;
                this.Reset(this.content);
            }
        }

        /// <summary>
        /// Gets a value indicating whether HasError
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(this.Error); } }

        /// <summary>
        /// Gets or sets a value indicating whether Ignore
        /// </summary>
        public bool Ignore
        {
            get
            {
                return this.ignore;
            }

            set
            {
                this.ignore = value;
                // Ignore turns validation on or off for the name and target, so their bindings are
                // told to read their errors again.
                this.OnPropertyChanged(nameof(this.Ignore));
                this.OnPropertyChanged(nameof(this.ImportName));
                this.OnPropertyChanged(nameof(this.Target));
            }
        }

        /// <summary>
        /// Gets or sets the ImportName
        /// </summary>
        public string ImportName
        {
            get
            {
                return this.importName;
            }

            set
            {
                this.importName = value;
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Overwrite
        /// </summary>
        public bool Overwrite
        {
            get
            {
                return this.overwrite;
            }

            set
            {
                this.overwrite = value;
                this.OnPropertyChanged(nameof(this.Overwrite));
                // Overwrite only affects the ImportName check, so that binding is refreshed as
                // well.
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        /// <summary>
        /// Gets the ProfileName
        /// </summary>
        public string ProfileName
        {
            get { return this.safeInformationText; }
            set
            {
                this.safeInformationText = value;
                this.OnPropertyChanged(nameof(this.ProfileName));
            }
        }

        /// <summary>
        /// Gets the RequiredApiVersion
        /// </summary>
        public Version RequiredApiVersion
        {
            get { return this.requiredApiVersion; }
            set
            {
                this.requiredApiVersion = value;
                this.OnPropertyChanged(nameof(this.RequiredApiVersion));
            }
        }

        /// <summary>
        /// Gets the SourceTemplate
        /// </summary>
        public Template SourceTemplate
        {
            get { return this.sourceTemplate; }
            private set
            {
                this.sourceTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the Target
        /// </summary>
        public IProjectComponentContainer Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.target = value;
                this.OnPropertyChanged(nameof(this.Target));
                this.OnPropertyChanged(nameof(this.ImportName));
            }
        }

        /// <summary>
        /// The GenerateUniqueName
        /// </summary>
        /// <param name="otherNames">The otherNames<see cref="IEnumerable{string}"/></param>
        internal void GenerateUniqueName(IEnumerable<string> otherNames)
        {
            // Without a target there are no existing children to clash with, so the name is kept
            // as is.
            if (this.Target == null)
            {
                return;
            }

            IProjectComponent[] components = this.Target.ChildComponents.ToArray();
            if (components.FirstOrDefault(c => string.Equals(c.Name, this.ImportName, StringComparison.OrdinalIgnoreCase)) != null)
            {
                // Names chosen by the other items in the same import are added as well, so two
                // imported items are not given the same generated name.
                List<string> names = components.Select(c => c.Name).ToList();
                names.AddRange(otherNames);
                string generateUniqueName = ObjectRegister.GenerateUniqueName(this.ImportName, names, false);
                this.ImportName = generateUniqueName;
            }
        }

        /// <summary>
        /// this[string]
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string this[string columnName]
        {
            get
            {
                // For a valid property or a column name with no check, this returns null.
                this.ValidateProperty(columnName, out var error);
                return error;
            }
        }

        /// <summary>
        /// Gets the Error
        /// </summary>
        public string Error
        {
            get
            {
                this.ValidateAll(out var error);
                return error;
            }
        }

        /// <summary>
        /// The SetModel
        /// </summary>
        /// <param name="model">The model<see cref="object"/></param>
        public void SetModel(object model)
        {
            // Any model other than a Tuple of Template and ProjectContent makes this cast throw
            // InvalidCastException.
            this.originalModel = (Tuple<Template, ProjectContent>)model;
            this.RefreshFromModel();
        }

        /// <summary>
        /// The ValidateAll
        /// </summary>
        /// <param name="errorMessage">The errorMessage<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ValidateAll(out string errorMessage)
        {
            // The checks run in a fixed order and the first failure wins, so Error holds one
            // message and a missing target hides a name clash or profile mismatch.
            if (!this.ValidateProperty(nameof(this.Target), out errorMessage))
            {
                return false;
            }

            if (!this.ValidateProperty(nameof(this.ImportName), out errorMessage))
            {
                return false;
            }

            if (!this.ValidateProperty(nameof(this.ProfileName), out errorMessage))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The ValidateProperty
        /// </summary>
        /// <param name="propertyName">The propertyName<see cref="string"/></param>
        /// <param name="errorMessage">The errorMessage<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;
            // Ignored items pass every check, so they never block the import whatever their name,
            // target or profile.
            if (this.Ignore)
            {
                return true;
            }

            if (propertyName == nameof(this.ImportName))
            {
                // Overwrite suppresses the clash. The match ignores case, so "Job" clashes with an
                // existing "job".
                if (!this.Overwrite && this.Target != null && this.Target.ChildComponents.Any(c => c.Name.Equals(this.ImportName, StringComparison.OrdinalIgnoreCase)))
                {
                    errorMessage = string.Format(Resources.Template0ContainsAnItemCalled1Which, this.SourceTemplate.Name, this.ImportName, this.Target.Name);
                }
            }
            else if (propertyName == nameof(this.Target))
            {
                if (this.Target == null)
                {
                    errorMessage = string.Format(Resources.Template0ContainsAnItemCalled1WhichHasNo, this.SourceTemplate.Name, this.ImportName);
                }
            }
            else if (propertyName == nameof(this.ProfileName))
            {
                // The running system is looked up through the locator on every check, so
                // ISystemInformation must be registered before validation runs.
                ISystemInformation systemInformation = Locator.Current.GetInstance<ISystemInformation>();
                if (systemInformation.Name != this.ProfileName)
                {
                    errorMessage = string.Format(Resources.TheTemplate0IsOnlyValidWithThe1Profile, this.SourceTemplate.Name, systemInformation.Name);
                }
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// The RefreshFromModel
        /// </summary>
        internal void RefreshFromModel()
        {
            this.SourceTemplate = this.originalModel.Item1;
            // Setting Content runs Reset, which replaces ImportName with the content path and
            // rebuilds AvailableTargets, so a refresh discards any name the user typed.
            this.Content = this.originalModel.Item2;
            this.ProfileName = this.SourceTemplate.ProfileName;
            // A missing or unparsable version string gives null rather than an exception; "2.1.0"
            // becomes Version 2.1.0.
            this.RequiredApiVersion = Version.TryParse(this.originalModel.Item1.ProjectVersionStr, out Version v) ? v : null;
        }

        /// <summary>
        /// The Reset
        /// </summary>
        /// <param name="c">The c<see cref="ProjectContent"/></param>
        private void Reset(ProjectContent c)
        {
            this.ImportName = c.ContentPath;
            Type contentType = SystemTypeResolver.TypeFromName(c.ContentTypeId);
            IEnumerable<IProjectComponentContainer> avail = Host.Register.FindComponents(typeof(IProjectComponentContainer)).Cast<IProjectComponentContainer>().Where(x => x.CanContain(contentType, null));
            // Only containers whose type carries AutoImportAttribute, looked up with inheritance,
            // are offered; any other container that could hold the content type is left out of the
            // list.
            this.AvailableTargets = new ObservableCollection<IProjectComponentContainer>(avail.Where(t => AttributeManager.GetAttribute<AutoImportAttribute>(t.GetType(), true) != null));
            // A target is chosen automatically only when exactly one container fits. With none or
            // several, Target is left unchanged, so on a new item it stays null until the user
            // picks one and the Target check reports it.
            if (this.AvailableTargets.Count == 1)
            {
                this.Target = this.AvailableTargets.First();
            }
        }
    }
}
