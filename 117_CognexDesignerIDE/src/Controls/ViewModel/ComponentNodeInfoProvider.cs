/*
 * Presents one register component as a node of the register browser tree, exposing its name,
 * dotted path, icon, types, value, arguments, read-only state, comment and visibility for binding.
 * The constructor fixes the component and name and starts the icon at the generic one. It then
 * calls SetModel with the component unless setModel is false, and Dispose calls SetModel with null
 * before disposing the base. Every property except IsVisible has a protected setter that raises
 * PropertyChanged only on a real change, so derived providers fill those values in. Virtual
 * members supply defaults that derived providers can override.
 */
namespace Cognex.Designer.IDE.Controls.ViewModel;

using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Converters;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

/// <summary>
/// View model object, that represents a register component.
/// </summary>
/// <typeparam name="TComponent">Component type.</typeparam>
public class ComponentNodeInfoProvider<TComponent> : ViewModelBase, ITreeNodeInfoProvider
    where TComponent : IApplicationComponent
{
    /// <summary>
    /// Icon of an unknown component.
    /// </summary>
    private static readonly ImageSource UnknownComponentIcon = AssemblyResourceLoader.GetImage(new Uri(Resources.DA_IconRegisterAll + "Generic16.png"));

    private readonly IApplicationComponent component;
    private readonly string name;

    /// <summary>
    /// Shared by DisplayedType and DisplayedReturnType through GetDisplayedType.
    /// </summary>
    private readonly TypeNameConverter converter;

    private ImageSource icon;

    private Type type;
    private Type returnType;

    private object value;
    private string argumentsString;
    /// <summary>
    /// Nullable, so null is a third state distinct from true and false; the setter compares the
    /// lifted values.
    /// </summary>
    private bool? isReadOnly;
    private string comment;
    private bool isVisible;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComponentNodeInfoProvider{TComponent}"/>
    /// class.
    /// </summary>
    /// <param name="component">Source component.</param>
    /// <param name="name">Component name.</param>
    /// <param name="setModel">Indicate, whether to set model.</param>
    public ComponentNodeInfoProvider(
        TComponent component, string name = null, bool setModel = true)
    {
        this.converter = new TypeNameConverter();
        this.icon = ComponentNodeInfoProvider<TComponent>.UnknownComponentIcon;

        this.component = component;
        // Without an explicit name, the last dot-separated segment of the short name is used:
        // Jobs.Cam1.Exposure gives Exposure, and a short name with no dot is used whole.
        this.name = name ?? this.component.Handle.ShortName.Split('.').LastOrDefault();

        if (setModel)
        {
            // With setModel false, SetModel is not called here, so the component is only stored.
            this.SetModel(component);
        }
    }

    /// <inheritdoc/>
    public IApplicationComponent Component
    {
        get
        {
            return this.component;
        }
    }

    /// <inheritdoc/>
    public virtual string[] Path
    {
        get
        {
            // Splits the full name on dots and drops empty segments, so A..B. gives [A, B]; a
            // missing component or handle yields an empty array rather than null.
            return this.component?.Handle == null ? new string[0] :
                this.component.Handle.Name.Split(
                new[] { '.' },
                StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <inheritdoc/>
    public virtual bool CanDelete
    {
        get
        {
            return false;
        }
    }

    /// <inheritdoc/>
    public ImageSource Icon
    {
        get
        {
            return this.icon;
        }

        protected set
        {
            if (this.icon != value)
            {
                this.icon = value;
                this.OnPropertyChanged(nameof(this.Icon));
            }
        }
    }

    /// <inheritdoc/>
    public virtual string Name
    {
        get
        {
            return this.name;
        }
    }

    /// <inheritdoc/>
    public Type Type
    {
        get
        {
            return this.type;
        }

        protected set
        {
            if (this.type != value)
            {
                this.type = value;
                this.OnPropertyChanged(nameof(this.Type));
            }
        }
    }

    /// <inheritdoc/>
    public string DisplayedType
    {
        get
        {
            // Computed on each read from Type; the Type setter raises a change only for Type
            // itself.
            return this.GetDisplayedType(this.Type);
        }
    }

    /// <inheritdoc/>
    public Type ReturnType
    {
        get
        {
            return this.returnType;
        }

        protected set
        {
            if (this.returnType != value)
            {
                this.returnType = value;
                this.OnPropertyChanged(nameof(this.ReturnType));
            }
        }
    }

    /// <inheritdoc/>
    public string DisplayedReturnType
    {
        get
        {
            return this.GetDisplayedType(this.ReturnType);
        }
    }

    /// <inheritdoc/>
    public object Value
    {
        get
        {
            return this.value;
        }

        protected set
        {
            // Compares object references, so setting a boxed value type again with an equal value
            // still counts as a change and raises PropertyChanged.
            if (this.value != value)
            {
                this.value = value;
                this.OnPropertyChanged(nameof(this.Value));
            }
        }
    }

    /// <inheritdoc/>
    public string ArgumentsString
    {
        get
        {
            return this.argumentsString;
        }

        protected set
        {
            if (this.argumentsString != value)
            {
                this.argumentsString = value;
                this.OnPropertyChanged(nameof(this.ArgumentsString));
            }
        }
    }

    /// <inheritdoc/>
    public bool? IsReadOnly
    {
        get
        {
            return this.isReadOnly;
        }

        protected set
        {
            if (this.isReadOnly == value)
            {
                return;
            }

            this.isReadOnly = value;
            this.OnPropertyChanged(nameof(this.IsReadOnly));
        }
    }

    /// <inheritdoc/>
    public string Comment
    {
        get
        {
            return this.comment;
        }

        protected set
        {
            if (this.comment != value)
            {
                this.comment = value;
                this.OnPropertyChanged(nameof(this.Comment));
            }
        }
    }

    /// <inheritdoc/>
    public bool IsVisible
    {
        get
        {
            return this.isVisible;
        }

        // Public, unlike the other setters, so any holder of the provider can change it.
        set
        {
            if (this.isVisible != value)
            {
                this.isVisible = value;
                this.OnPropertyChanged(nameof(this.IsVisible));
            }
        }
    }

    /// <inheritdoc/>
    public virtual string GetDragText()
    {
        // The drag text is the full handle name after an at sign, for example @Jobs.Cam1.Exposure;
        // it is null when the component or its handle is null.
        return this.component?.Handle == null ? null : "@" + this.component.Handle.Name;
    }

    /// <inheritdoc/>
    public virtual ContextMenuEntry[] GetContextMenuItems()
    {
        return new ContextMenuEntry[] { };
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        // Clears the model before base disposal, matching the SetModel call in the constructor.
        this.SetModel(null);
        base.Dispose(disposing);
    }

    /// <inheritdoc/>
    public virtual bool Filter(IRegisterBrowserFilter filter)
    {
        // By default the node passes every filter.
        return true;
    }

    /// <inheritdoc/>
    public virtual void ExecuteDefaultAction()
    {
    }

    /// <summary>
    /// Gets a displayed type.
    /// </summary>
    /// <param name="type">
    /// Type, for which need to get a displayed type.
    /// </param>
    /// <returns>
    /// <see cref="string"/>, contains displayed type.
    /// </returns>
    private string GetDisplayedType(Type type)
    {
        // Formats the type through the converter, with TagDialogNameText as the parameter and the
        // current culture; a null converter result gives null rather than an empty string.
        return this.converter.Convert(type, typeof(string), Resources.TagDialogNameText, System.Globalization.CultureInfo.CurrentCulture)?.ToString();
    }
}
