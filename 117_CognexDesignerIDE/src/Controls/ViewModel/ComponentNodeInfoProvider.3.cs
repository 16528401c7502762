namespace Cognex.Designer.IDE.Controls.ViewModel
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    
    /// <summary>
    /// Browser node that handles <see cref="IApplicationComponent"/>s
    /// </summary>
    public class ComponentNodeInfoProvider<TComponent> : ViewModelBase, ITreeNodeInfoProvider
            where TComponent : IApplicationComponent
    {
        /// <summary>
        /// Default component icon
        /// </summary>
        private static ImageSource defaultIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE;component/Resources/browser_component.ico"));

        /// <summary>
        /// Component whose info to present
        /// </summary>
        private readonly IApplicationComponent component;

        /// <summary>
        /// Name of this node
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Converts <see cref="Type"/>s to readable names
        /// </summary>
        private readonly TypeNameConverter typeNameConverter = new TypeNameConverter();

        /// <summary>
        /// Displayed icon of this node
        /// </summary>
        private ImageSource icon = defaultIcon;

        /// <summary>
        /// Type of underlying value
        /// </summary>
        private Type type;

        /// <summary>
        /// Return type of underlying value
        /// </summary>
        private Type returnType;

        /// <summary>
        /// Underlying value
        /// </summary>
        private object value;

        /// <summary>
        /// String representation of method arguments
        /// </summary>
        private string argumentsString;

        /// <summary>
        /// Whether the underlying value can't be set
        /// </summary>
        private bool? isReadOnly;

        /// <summary>
        /// Comment of Value
        /// </summary>
        private string comment;

        /// <summary>
        /// Whether this node is visible in the browser
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentNodeInfoProvider"/> class.
        /// </summary>
        /// <param name="component">The adapted component.</param>
        /// <param name="name">name of component to show in explorer</param>
        /// <param name="setModel"> if true set the model</param>
        public ComponentNodeInfoProvider(TComponent component, string name = null, bool setModel = true)
        {
            // No null check here: a null component throws on the next line when no name is given,
            // so callers must pass a component.
            this.component = component;
            // With no name given, the last dot-separated segment of the short name is shown, so
            // "Cell.Tools.Blob" becomes "Blob"; an empty short name yields an empty segment, not
            // null.
            this.name = name ?? component.Handle.ShortName.Split('.').LastOrDefault();
            // Passing false lets a caller finish its own setup first and set the model later,
            // since the model is set only after every field it may read has been assigned.
            if (setModel)
            {
                // Runs after the component and name fields are set, so the model code can rely on
                // them; subclass constructor bodies have not run yet at this point.
                this.SetModel(component); // keep as last statement in constructor!
            }
        }

        /// <summary>
        /// Gets the adapted component.
        /// </summary>
        public IApplicationComponent Component
        {
            get { return this.component; }
        }

        /// <summary>
        /// Path to be show in find context or search results.
        /// </summary>
        public virtual string[] Path
        {
            get
            {
                // Empty segments are dropped, so "A..B." gives ["A", "B"]; a missing component or
                // handle gives an empty array rather than null.
                return this.Component != null && this.Component.Handle != null
                            ? this.Component.Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                            : new string[0];
            }
        }

        /// <summary>
        /// Always returns false
        /// </summary>
        public virtual bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Node icon
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return this.icon;
            }

            protected set
            {
                // Reference comparison; assigning the same image again raises no change
                // notification.
                if (this.icon == value)
                {
                    return;
                }

                this.icon = value;
                this.OnPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// Gets the name of this component
        /// </summary>
        public virtual string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Type of displayed node
        /// </summary>
        public Type Type
        {
            get
            {
                return this.type;
            }

            protected set
            {
                // Skips the notification when the type is unchanged; DisplayedType is derived from
                // Type but gets no notification of its own.
                if (this.type == value)
                {
                    return;
                }

                this.type = value;
                this.OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Displayed type of displayed node
        /// </summary>
        public string DisplayedType
        {
            get
            {
                return this.ConvertTypeName(this.Type);
            }
        }

        /// <summary>
        /// Return type of displayed node
        /// </summary>
        public Type ReturnType
        {
            get
            {
                return this.returnType;
            }

            protected set
            {
                if (this.returnType == value)
                {
                    return;
                }

                // DisplayedReturnType is derived from this field but is not notified when it
                // changes.
                this.returnType = value;
                this.OnPropertyChanged("ReturnType");
            }
        }

        /// <summary>
        /// Displayed return type of displayed node
        /// </summary>
        public string DisplayedReturnType
        {
            get
            {
                return this.ConvertTypeName(this.ReturnType);
            }
        }

        /// <summary>
        /// Displayed value of displayed node
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }

            protected set
            {
                // Reference equality on object: a boxed value type that is equal but newly boxed
                // still counts as a change and raises the notification.
                if (this.value == value)
                {
                    return;
                }

                this.value = value;
                this.OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Displayed arguments of displayed node
        /// </summary>
        public string ArgumentsString
        {
            get
            {
                return this.argumentsString;
            }

            protected set
            {
                // String equality is by value, so an equal new string raises no notification.
                if (this.argumentsString == value)
                {
                    return;
                }

                this.argumentsString = value;
                this.OnPropertyChanged("ArgumentsString");
            }
        }

        /// <summary>
        /// Whether the Value of this instance is read-only
        /// </summary>
        public bool? IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            protected set
            {
                // Null means read-only state is unknown; null to false counts as a change.
                if (this.isReadOnly == value)
                {
                    return;
                }

                this.isReadOnly = value;
                this.OnPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Gets the comment of Value.
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }

            protected set
            {
                if (this.comment == value)
                {
                    return;
                }

                this.comment = value;
                this.OnPropertyChanged("Comment");
            }
        }

        /// <summary>
        /// Whether this node is visible in the browser
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (this.isVisible == value)
                {
                    return;
                }

                this.isVisible = value;
                this.OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Gets the drag text for this object
        /// </summary>
        /// <returns>
        /// component path
        /// </returns>
        public virtual string GetDragText()
        {
            // Nodes without a component handle cannot be dragged into an expression.
            if (this.Component == null || this.Component.Handle == null)
            {
                return null;
            }

            // The handle's full dotted name is appended after a fixed expression prefix, e.g.
            // "<expr />.Cell.Tool".
            return "<expr />." + this.Component.Handle.Name;
        }

        /// <summary>
        /// Gets the commands, applicable for this instance
        /// </summary>
        /// <returns>NodeCommandItems with all menu item information</returns>
        public virtual ContextMenuEntry[] GetContextMenuItems()
        {
            // Base nodes offer no context menu; returns an empty array rather than null.
            return new ContextMenuEntry[] { };
        }

        /// <inheritdoc cref="ViewModelBase.Dispose(bool)" />
        protected override void Dispose(bool disposing)
        {
            // keep as first statement!
            this.SetModel(null);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true if node should be shown, otherwise false.
        /// </summary>
        /// <param name="filter">The <see cref="IRegisterBrowserFilter"/>.</param>
        /// <returns>True, if node is visible otherwise false.</returns>
        public virtual bool Filter(IRegisterBrowserFilter filter)
        {
            // Base nodes always pass every filter; subclasses narrow this.
            return true;
        }

        /// <summary>
        /// Executes default action.
        /// </summary>
        public virtual void ExecuteDefaultAction()
        {
        }

        /// <summary>
        /// Gets a value indicating whether default action shall be executed on MouseLeftButtonUp.
        /// </summary>
        public virtual bool EnableDefaultActionOnMouseUp
        {
            get
            {
                // By default the default action is not run on mouse-up.
                return false;
            }
        }

        /// <summary>
        /// Converts a <see cref="Type"/> to its readable name
        /// </summary>
        /// <param name="typeToConvert">The type to convert.</param>
        /// <returns>The readable name of the type.</returns>
        private string ConvertTypeName(Type typeToConvert)
        {
            // Uses the "g" format parameter and the current culture; the converter may return
            // null, e.g. for a null type.
            var converted = this.typeNameConverter.Convert(typeToConvert, typeof(string), "g", System.Globalization.CultureInfo.CurrentCulture);
            // Null is passed through, so the displayed type stays blank instead of showing an
            // empty string.
            return converted != null ? converted.ToString() : null;
        }
    }

    /// <summary>
    /// Browser node that handles <see cref="IApplicationComponent"/>s
    /// </summary>
    public class ComponentNodeInfoProvider : ComponentNodeInfoProvider<IApplicationComponent>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentNodeInfoProvider"/> class.
        /// </summary>
        /// <param name="component">The adapted component.</param>
        /// <param name="name">name of component to show in explorer</param>
        /// <param name="setModel"> if true set the model</param>
        public ComponentNodeInfoProvider(IApplicationComponent component, string name = null, bool setModel = true)
            : base(component, name, setModel)
        {
        }
    }
}
