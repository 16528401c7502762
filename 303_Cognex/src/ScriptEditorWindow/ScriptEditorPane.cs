using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;

namespace ScriptEditorWindow
{
  /// <summary>
  /// Interaction logic for CustomScriptEditorContent.xaml
  /// </summary>
  internal partial class ScriptEditorPane : EditorContent
  {
    #region private fields
    private readonly IScriptTextEditorFactory m_editorFactory;
    private readonly IEnumerable<IScriptToolboxExtensionProvider> m_toolboxExtensionProviders;
    private Type m_activeSubType;
    private bool m_changingSubject;
    private IApplicationComponent m_component;
    #endregion

    #region constructor/destructor
    /// <summary>
    /// Initializes a new instance of the <see cref="ScriptEditorPane"/> class.
    /// </summary>
    /// <param name="toolboxExtensionProviders">Available toolbox extension providers</param>
    /// <param name="modeProvider">Imported mode provider.</param>
    /// <param name="register">Register provider (used to fill the register browser)</param>
    /// <param name="backgroundWaiter">Background waiter (used to fill the register browser)</param>
    /// <param name="editorFactory">Factory to create the toolbox filter</param>
    public ScriptEditorPane(
      IEnumerable<IScriptToolboxExtensionProvider> toolboxExtensionProviders,
      IDevEnvModeProvider modeProvider,
      IRegister register,
      IBackgroundWaiter backgroundWaiter,
      IScriptTextEditorFactory editorFactory)
      : base(modeProvider)
    {
      this.m_editorFactory = editorFactory;
      m_toolboxExtensionProviders = toolboxExtensionProviders;

      InitializeComponent();

      // prepare register browser
      Browser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter);
      // The browser view model must exist before this call, because OnSubjectChanged sets the
      // browser zone and filter.
      OnSubjectChanged();

      Browser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
      Browser.ColumnConfiguration = "";
      Browser.EnableFunctions = true;
      Browser.EnableTags = true;
    }
    #endregion

    #region protected methods

    protected override void OnSubjectChanged()
    {
      // Any subject that is not an IApplicationComponent is treated as no component, which clears
      // the zone and filter.
      m_component = this.ActiveSubject as IApplicationComponent;

      // set the zone for register browser
      Browser.Zone = m_component?.Handle.Zone;
      // set the register filter for register browser
      Browser.CustomFilter = (m_editorFactory != null) ? m_editorFactory.CreateToolboxFilter(m_component, this.ActivePath) : null;

      // The previous subject's extension tabs are removed; with a component, its tabs are added,
      // and if no provider supports it nothing is shown.
      CleanupTabControl();
      if (m_component != null)
        UpdateToolbox(m_component);

      // The base handler runs after the browser and tabs have been updated for the new subject.
      base.OnSubjectChanged();
    }
    #endregion

    #region private methods

    /// <summary>
    /// Cleans up all tabs but the first one
    /// </summary>
    private void CleanupTabControl()
    {
      // Removing tabs raises SelectionChanged, so the flag stops the remembered tab type from
      // being reset to whatever tab is left.
      m_changingSubject = true;

      // The first tab is kept and only the tabs added by UpdateToolbox are removed. With no tabs,
      // nothing is removed.
      var items = TabControl.Items.OfType<TabItem>().Skip(1).ToArray();

      for (int i = 0; i < items.Length; i++)
      {
        TabItem item = items[i];

        EditorContent content = (EditorContent)item.Content;

        // Each tab content is detached from the editor, path and subject before it is disposed and
        // dropped from the tab control.
        content.ActiveEditor = null;
        content.ActivePath = null;
        content.ActiveSubject = null;
        content.Dispose();

        TabControl.Items.Remove(item);
      }

      m_changingSubject = false;
    }

    /// <summary>
    /// Finds a <see cref="IScriptToolboxExtensionProvider"/>
    /// that is capable of supporting the specified <see cref="IApplicationComponent"/>.
    /// Once a provider has been found, the tabs are added to the tabcontrol,
    /// one for each extension that is returned from that provider.
    /// </summary>
    /// <param name="component"><see cref="IApplicationComponent"/> to update the toolbox for</param>
    private void UpdateToolbox(IApplicationComponent component)
    {
      // find a matching provider
      var provider = m_toolboxExtensionProviders.FirstOrDefault(p => p.IsSupported(component));

      // if we didn't find one, we can't show the toolbox
      if (provider == null)
        return;

      // Adding tabs and setting SelectedItem raise SelectionChanged; this flag keeps those
      // programmatic changes from being recorded as the user's choice.
      m_changingSubject = true;

      var extensions = provider.GetExtensions(this.DevEnvModeProvider, component);

      foreach (var extension in extensions)
      {
        var content = extension.Content;

        // Each extension's content receives the pane's current editor, path and subject, so it
        // works on the same component as the pane.
        content.ActiveEditor = this.ActiveEditor;
        content.ActivePath = this.ActivePath;
        content.ActiveSubject = this.ActiveSubject;

        var item = new TabItem
        {
          Header = extension.Name,
          Content = content
        };

        TabControl.Items.Add(item);
      }

      // reselect the tab type that was selected before, if any
      if (m_activeSubType != null)
        TabControl.SelectedItem = TabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Content.GetType() == m_activeSubType);
      else
        TabControl.SelectedItem = TabControl.Items.OfType<TabItem>().First();

      // The flag is cleared only after selection is restored, so adding tabs and reselecting do
      // not overwrite the remembered tab type in TabControl_SelectionChanged.
      m_changingSubject = false;
    }


    private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (m_changingSubject == true)
        return;

      var selectedItem = TabControl.SelectedItem as TabItem;

      // Only the content type is stored, not the tab, so the choice can be matched against the new
      // tab instances created for the next component.
      m_activeSubType = selectedItem?.Content?.GetType();
    }

    #endregion
  }
}
