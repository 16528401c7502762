/*
 * Adds entries to the View menu's Toolbars submenu and a JavaScript code-completion provider, all
 * found through System.Composition exports. ToolbarsMenuAction is the parent entry and does no
 * work of its own. Each toolbar subclass supplies an identifier and a caption, and
 * ToolbarVisibilityActionBase turns the identifier into a child menu path. That base class keeps
 * its checked state in line with the current view's toolbar visibility and toggles the visibility
 * when chosen. ScriptTypeDefinitionProvider maps .NET types to JavaScript type specifications and
 * registers further types with a library that it serializes to a Tern specification on request.
 */
namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    using System.Composition;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.InSight.IDE.Properties;

    [Export(typeof(IMenuAction))]
    public class ToolbarsMenuAction : MenuActionBase {
        
        public ToolbarsMenuAction() {
            // This path is the parent of every path that ToolbarVisibilityActionBase builds,
            // because that class appends the toolbar identifier to this same string plus a slash.
            this.Path = "ParentMenu/ViewMenu/Toolbars";
            this.DisplayName = Resources.ToolbarsViewMenuCaption;
            this.ActionType = ActionType.MenuCommand;
            this.Position = 0.8;
        }
        
        /// <summary>
        /// Choosing this entry does nothing; it exists so the toolbar visibility items have a
        /// parent under their shared path prefix.
        /// </summary>
        protected override void OnExecute(object obj) {
        }
        
        protected override bool CanExecute(object obj) {
            return true;
        }
    }
}

namespace Cognex.Designer.InSight.IDE.Exports.Menu.Toolbars
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.InSight.IDE.Properties;


    /// <summary>
    /// Shared means one instance per container, so importers of either exported contract get the
    /// same object with the same event subscriptions.
    /// </summary>
    [Shared]
    [Export(typeof(ToolbarVisibilityActionBase))]
    [Export(typeof(IMenuAction))]
    public class AuditVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public AuditVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
        }

        /// <summary>
        /// The base constructor reads this once, before this class's constructor body runs, so it
        /// must return a value that needs no instance state.
        /// </summary>
        protected override string ToobarDisplayName {
            get {
                return Resources.AuditVisibilityMenuItemCaption;
            }
        }

        /// <summary>
        /// This value is used twice: as the last segment of the menu path
        /// (ParentMenu/ViewMenu/Toolbars/Audit) and as the key passed to IsToolbarVisible and
        /// SetToolbarVisibility. It must match the toolbar name the view uses.
        /// </summary>
        public override string ToolbarIdentifier {
            get {
                return "Audit";
            }
        }
    }

    [Shared]
    [Export(typeof(IMenuAction))]
    [Export(typeof(ToolbarVisibilityActionBase))]
    public class ConfigurationVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public ConfigurationVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
        }

        protected override string ToobarDisplayName {
            get {
                return Resources.ConfigurationVisibilityMenuItemCaption;
            }
        }

        public override string ToolbarIdentifier {
            get {
                return "Configuration";
            }
        }
    }

    [Export(typeof(ToolbarVisibilityActionBase))]
    [Shared]
    [Export(typeof(IMenuAction))]
    public class EditVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public EditVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
            // This assignment runs after the base constructor, which does not set Position, so it
            // is the only ordering value this item gets; Audit and Configuration keep
            // MenuActionBase's default.
            this.Position = 0.1;
        }

        protected override string ToobarDisplayName {
            get {
                return Resources.EditVisibilityMenuItemCaption;
            }
        }

        public override string ToolbarIdentifier {
            get {
                return "Edit";
            }
        }
    }

    [Shared]
    [Export(typeof(IMenuAction))]
    [Export(typeof(ToolbarVisibilityActionBase))]
    public class ExpressionVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public ExpressionVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
            this.Position = 0.5;
        }

        protected override string ToobarDisplayName {
            get {
                return Resources.ExpressionVisibilityMenuItemCaption;
            }
        }

        public override string ToolbarIdentifier {
            get {
                return "Expression";
            }
        }
    }

    [Export(typeof(ToolbarVisibilityActionBase))]
    [Export(typeof(IMenuAction))]
    [Shared]
    public class FormatVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public FormatVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
            this.Position = 0.4;
        }

        protected override string ToobarDisplayName {
            get {
                return Resources.FormatVisibilityMenuItemCaption;
            }
        }

        public override string ToolbarIdentifier {
            get {
                return "Format";
            }
        }
    }

    [Export(typeof(ToolbarVisibilityActionBase))]
    [Export(typeof(IMenuAction))]
    [Shared]
    public class ImageVisibilityMenuAction : ToolbarVisibilityActionBase {

        [ImportingConstructor]
        public ImageVisibilityMenuAction(IDevEnvViewManager devEnvViewManager)
            : base(devEnvViewManager) {
            this.Position = 0.2;
        }

        protected override string ToobarDisplayName {
            get {
                return Resources.ImageVisibilityMenuAction;
            }
        }

        public override string ToolbarIdentifier {
            get {
                return "Image";
            }
        }
    }

    public abstract class ToolbarVisibilityActionBase : MenuActionBase {

        /// <summary>
        /// The trailing slash makes each built path a child of the Toolbars entry, for example
        /// "ParentMenu/ViewMenu/Toolbars/Format".
        /// </summary>
        private const string ToolbarsMenuPathPrefix = "ParentMenu/ViewMenu/Toolbars/";

        /// <summary>
        /// The constructor subscribes to this manager's ViewModeChanged and ToolbarsChanged events,
        /// and later calls read CurrentView from it.
        /// </summary>
        private readonly IDevEnvViewManager _devEnvViewManager;

        protected abstract string ToobarDisplayName {
            get;
        }

        /// <summary>
        /// Subclasses return constant strings here, because the base constructor reads this
        /// property while building Path and before the subclass's fields or constructor body are
        /// set up.
        /// </summary>
        public abstract string ToolbarIdentifier {
            get;
        }

        /// <summary>
        /// The order of steps matters. Path and DisplayName come from the abstract members first,
        /// then UpdateCheckedState sets the initial check mark from the current view. Only then do
        /// the event subscriptions start, so later view or toolbar changes re-sync the mark.
        /// </summary>
        public ToolbarVisibilityActionBase(IDevEnvViewManager devEnvViewManager) {
            this._devEnvViewManager = devEnvViewManager;
            this.Path = string.Concat(ToolbarsMenuPathPrefix, this.ToolbarIdentifier);
            this.DisplayName = this.ToobarDisplayName;
            this.ActionType = ActionType.MenuCommand;
            this.UpdateCheckedState();
            // Both handlers only call UpdateCheckedState, so a change of view mode picks up the
            // new CurrentView's visibility for this toolbar.
            this._devEnvViewManager.ViewModeChanged += new EventHandler<UserViewModeChanged>(this.OnViewModeChanged);
            this._devEnvViewManager.ToolbarsChanged += new EventHandler(this.OnToolbarsChanged);
        }

        private void OnToolbarsChanged(object sender, EventArgs e) {
            this.UpdateCheckedState();
        }

        /// <summary>
        /// The check mark flips first and the new value is then pushed to the view. For example, a
        /// checked item becomes unchecked and calls SetToolbarVisibility(identifier, false).
        /// </summary>
        protected override void OnExecute(object obj) {
            this.IsChecked = !this.IsChecked;
            IDevEnvViewManager viewManager = this._devEnvViewManager;
            if (viewManager != null) {
                viewManager.CurrentView.SetToolbarVisibility(this.ToolbarIdentifier, this.IsChecked);
            }
        }

        protected override bool CanExecute(object obj) {
            return true;
        }

        private void OnViewModeChanged(object sender, UserViewModeChanged e) {
            this.UpdateCheckedState();
        }

        private void UpdateCheckedState() {
            // With no manager the item shows as unchecked. The null check covers only the manager,
            // not CurrentView.
            this.IsChecked = this._devEnvViewManager?.CurrentView.IsToolbarVisible(this.ToolbarIdentifier) ?? false;
        }
    }
}

namespace Cognex.Designer.InSight.IDE.Exports.Javascript {
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using Cognex.Designer.Database;
    using Cognex.Designer.InSight.IDE.Properties;
    using Cognex.Designer.InSight.IO.Enumerations;
    using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    
    
    /// <summary>
    /// Exported both as a code-completion provider and, under the contract name "JS", as
    /// IScriptTypeDefinitions; Shared gives both importers the one instance and its registrations.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    [Export("JS", typeof(IScriptTypeDefinitions))]
    [Shared]
    public class ScriptTypeDefinitionProvider : ICodeCompletionProvider, IScriptTypeDefinitions {
        
        /// <summary>
        /// Built with a schema name from the resources and with this provider passed in;
        /// RetrieveSpecification serializes it.
        /// </summary>
        private readonly CodeCompletionLibrary _library;
        
        private Dictionary<Type, ITypeSpecification> _typeSpecifications;
        
        public ScriptTypeDefinitionProvider() {
            // The dictionary is created before any SetTypeSpecification call, and those calls need
            // it to exist.
            this.TypeSpecifications = new Dictionary<Type, ITypeSpecification>();
            this._library = new CodeCompletionLibrary(Resources.designerInSight_JavaScriptLibJsonJavaScriptSchemaName, this);
            // Every integral and floating-point type, plus char and decimal, maps to Number. Bool,
            // string and DateTime get their own specifications, and WebPageNameWrapper is
            // presented to scripts as a String. Each type may be listed only once, since
            // SetTypeSpecification throws on a repeat.
            this.SetTypeSpecification(typeof(byte), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(sbyte), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(int), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(uint), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(short), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(ushort), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(long), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(ulong), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(float), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(double), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(char), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(bool), JavaScriptTypeSpecification.Bool);
            this.SetTypeSpecification(typeof(string), JavaScriptTypeSpecification.String);
            this.SetTypeSpecification(typeof(decimal), JavaScriptTypeSpecification.Number);
            this.SetTypeSpecification(typeof(DateTime), JavaScriptTypeSpecification.Date);
            this.SetTypeSpecification(typeof(WebPageNameWrapper), JavaScriptTypeSpecification.String);
            // RegisterEnumerationType decides per type, from Type.IsEnum, whether it goes to the
            // library as an enum or as a custom type.
            this.RegisterEnumerationType(typeof(CjsColor));
            this.RegisterEnumerationType(typeof(CjsDateTime));
            this.RegisterEnumerationType(typeof(TableData));
            this.RegisterEnumerationType(typeof(CjsEditableNumber));
            this.RegisterEnumerationType(typeof(CjsDisplayDataCollection));
            this.RegisterEnumerationType(typeof(CjsViewRotationAngle));
            this.RegisterEnumerationType(typeof(CjsZoomType));
            this.RegisterEnumerationType(typeof(DataSet));
            this.RegisterEnumerationType(typeof(FfpProtocolStatus));
            this.RegisterEnumerationType(typeof(FfpError));
        }
        
        public Dictionary<Type, ITypeSpecification> TypeSpecifications {
            get {
                return this._typeSpecifications;
            }
            private set {
                this._typeSpecifications = value;
            }
        }
        
        /// <summary>
        /// Returns the library's Tern JavaScript specification, which is regenerated on every call.
        /// </summary>
        public string RetrieveSpecification() {
            return this._library.ToTernJsSpecification();
        }
        
        /// <summary>
        /// The new context is ignored, so the definitions stay as the constructor built them.
        /// </summary>
        public void Update(ScriptContext newContext) {
        }
        
        /// <summary>
        /// Rejects a null type or specification with ArgumentNullException and rejects a type
        /// already in the map with ArgumentException. Only a first registration for a type is
        /// stored.
        /// </summary>
        private void SetTypeSpecification(Type type, ITypeSpecification typeSpecification) {
            if (type == null) {
                throw new ArgumentNullException("type");
            }
            if (typeSpecification == null) {
                throw new ArgumentNullException(nameof(typeSpecification));
            }
            if (this.TypeSpecifications.ContainsKey(type)) {
                throw new ArgumentException(Resources.designerInSight_codeCompletionTypeSpecificationAlreadyRegistered, "type");
            }
            this.TypeSpecifications.Add(type, typeSpecification);
        }
        
        /// <summary>
        /// Expects a non-null type; for example, an enum such as CjsZoomType would go to
        /// RegisterEnumType only if IsEnum is true, and any non-enum type goes to
        /// RegisterCustomType.
        /// </summary>
        private void RegisterEnumerationType(Type type) {
            if (type.IsEnum) {
                this._library.RegisterEnumType(type);
                return;
            }
            this._library.RegisterCustomType(type);
        }
        
        /// <summary>
        /// Fixed at 1 for every instance; how it is compared is up to the code that reads
        /// ICodeCompletionProvider.
        /// </summary>
        public int LoadPriority {
            get {
                return 1;
            }
        }
    }
}
