namespace Cognex.Designer.IDE.Controls.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
  using System.Windows;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.IDE.Properties;
  using Cognex.Designer.IDE.TypeEditors;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.Themes.Controls;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;


  /// <summary>
  /// Interaction logic for ParameterConfigurationDialog.xaml
  /// </summary>
  public partial class ParameterConfigurationDialog
  {
    /// <summary>
    /// logger instance for class.
    /// </summary>
    private static readonly ILogger s_logger = LogManager.GetLogger<ParameterConfigurationDialog>();

    /// <summary>
    /// Dictionary of editors per parameter.
    /// </summary>
    private readonly Dictionary<string, ITypeEditor> _editorMap = new Dictionary<string, ITypeEditor>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ParameterConfigurationDialog" /> class.
    /// </summary>
    public ParameterConfigurationDialog()
    {
      this.InitializeComponent();

      this.OkButtonClicked += this.OnOkayButtonClicked;
  
      this.Loaded += (sender, e) =>
      {
        // Children are only added by SetParameters, which runs after construction, so focus waits
        // for Loaded. The first child has the lowest Index because of the sort in
        // CreateConfigurationWindow.
        PropertyEdit firstPropertyEdit = this.StackPanel1.Children.OfType<PropertyEdit>().FirstOrDefault();

        if (firstPropertyEdit != null)
        {
          firstPropertyEdit.Focus();
        }
      };
    }

    /// <summary>
    /// Gets the parameter links.
    /// </summary>
    public ParameterLink[] ParameterLinks
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the parameters.
    /// </summary>
    public Parameter[] Parameters
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets dictionary with new default parameter values.
    /// </summary>
    public Dictionary<string, object> Values { get; private set; }

    /// <summary>
    /// Creates the configuration window.
    /// </summary>
    /// <param name="appCompo">The application compo.</param>
    /// <param name="dialogTitleSuffix">The dialog title suffix.</param>
    /// <returns>Returns ParameterConfigurationDialog.</returns>
    public static ParameterConfigurationDialog CreateConfigurationWindow(IProjectComponent appCompo, string dialogTitleSuffix = null)
    {
      var componentType = appCompo.GetType();
      // Only properties marked Saved or DataMember are offered.
      var properties = ObjectExplorer.GetProperties(componentType, new[] { typeof(SavedAttribute), typeof(System.Runtime.Serialization.DataMemberAttribute) });

      // load the defined parameters
      List<Parameter> result = ObjectExplorer.GetParameters(appCompo).ToList();

      // find additional properties which are additionally browsable
      float maxDefinedIndex = result.Select(p => p.Index).OrderBy(i => i).LastOrDefault();

      foreach (var property in properties)
      {
        try
        {
          object defValue = ObjectExplorer.GetPropertyValue(appCompo, property.Name);
          // SingleOrDefault throws if two parameters share an Id. The catch below then skips that
          // property.
          Parameter param = result.SingleOrDefault(p => p.Id == property.Name);

          if (param != null)
          {
            // The dialog opens on the component's current value, not on the declared default.
            param.DefaultValue = defValue;
          }
          else if (Locator.Current.GetInstance<ITypeEditorService>(null).ContainsEditorForType(property.PropertyType))
          {
            // Added properties are numbered after the highest defined index, so indices 1, 2 and 5
            // give 6, 7 and so on. Id and display name are both the property name, and only
            // properties with a registered editor are added.
            param = new Parameter(++maxDefinedIndex, property.Name, property.Name, property.PropertyType, defValue);
            result.Add(param);
          }
        }
        catch (Exception ex)
        {
          // skip any problematic property
          s_logger.TraceException("Unable to configure propertyGrid for [" + componentType.Name + "]." + property.Name, ex);
        }
      }

      // With a null suffix the title ends in ": ".
      var dialog = new ParameterConfigurationDialog() { Title = appCompo.Name + ": " + dialogTitleSuffix };

      // This order sets the display order and which editor gets initial focus. Equal indices fall
      // back to the display name.
      dialog.SetParameters(result.OrderBy(p => p.Index).ThenBy(p => p.DisplayName).ToArray());

      return dialog;
    }

    /// <summary>
    /// Sets the parameters.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    /// <param name="parameterLinks">The parameter links.</param>
    public void SetParameters(Parameter[] parameters, ParameterLink[] parameterLinks = null)
    {
      this.Parameters = parameters;
      this.ParameterLinks = parameterLinks;

      // clear any previous parameters
      this.StackPanel1.Children.Clear();

      foreach (Parameter param in this.Parameters)
      {
        var prop = new PropertyEdit();

        prop.Parameter = param;
        prop.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, string.Format("paramProperty[{0}]", param.Id));

        this.StackPanel1.Children.Add(prop);

        // Parameter Ids must be unique, because Add throws on a duplicate key.
        this._editorMap.Add(param.Id, prop.editor.CurrentEditor);
      }

      if (this.ParameterLinks == null)
      {
        return;
      }

      foreach (ParameterLink link in this.ParameterLinks)
      {
        // Links naming an unknown parent or child are ignored.
        if (this._editorMap.ContainsKey(link.ChildParameter) && this._editorMap.ContainsKey(link.ParentParameter))
        {
          this._editorMap[link.ChildParameter].ParentEditor = this._editorMap[link.ParentParameter];
        }
      }
    }

    /// <summary>
    /// Updates the component.
    /// </summary>
    /// <param name="appCompo">The application compo.</param>
    /// <param name="dialog">The dialog.</param>
    public static void UpdateComponent(IProjectComponent appCompo, ParameterConfigurationDialog dialog)
    {
      // Values stays null until OK has been clicked.
      ObjectExplorer.SetPropertyValues(appCompo, dialog.Values);
    }

    /// <summary>
    /// Handles the OkayButtonClick event of the dialog.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    private void OnOkayButtonClicked(object sender, RoutedEventArgs e)
    {
      // A new dictionary on every click, so after a failed validation Values is empty and the
      // dialog stays open.
      this.Values = new Dictionary<string, object>();

      string error = string.Empty;

      if (!ValidationHelper.IsValid(this, out error))
      {
        MessageBoxHelper.ShowError(error, global::Cognex.Designer.IDE.Properties.Resources.ValidationFailed__2);
      }
      else
      {
        // The cast holds because SetParameters adds only PropertyEdit children.
        foreach (PropertyEdit p in this.StackPanel1.Children)
        {
          this.Values.Add(p.Parameter.Id, p.Value);
        }

        this.DialogResult = true;
      }
    }
  }
}
