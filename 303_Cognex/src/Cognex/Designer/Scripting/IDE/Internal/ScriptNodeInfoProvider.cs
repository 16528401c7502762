/*
 * Provides the register-browser tree node for one script attached to a scriptable object: its
 * insertion path, icon, return type, visibility under a filter, and an Edit, Find Reference,
 * Navigate To, Reconfigure and Delete context menu. OnModelChanged moves the ScriptsModified
 * subscription to the current IScriptableObject, copies the definition's return type and refreshes
 * the icon. ScriptsModified repeats that work and re-runs Filter with the filter that Filter last
 * stored. The context-menu commands are static and receive the array of selected
 * RegisterTreeNodeViewModel nodes, so they act on every selected script node, not only on this
 * provider's own script.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.IDE.Controls.ViewModel;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Actions;
  using Cognex.Designer.IDE.Internal.Search;
  using Cognex.Designer.Scripting.Internal;
  using Cognex.Designer.Scripting.Internal.Model;
  using Cognex.Designer.Scripting.IDE.Properties;
  using Cognex.Designer.Themes;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.Utils;
  using Cognex.Designer.Editor.Modes;
  using Cognex.ServiceLocator;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;

  /// <summary>
  /// The <see cref="ITreeNodeInfoProvider"/> implementation handling all Script-related nodes.
  /// </summary>
  public class ScriptNodeInfoProvider : ComponentNodeInfoProvider<IApplicationComponent>
  {
    #region  Static Members

    /// <summary>
    /// Shown by RefreshIcon while IsDefinitionMissing is true; ScriptIcon is used otherwise.
    /// </summary>
    private static readonly ImageSource UnknownScriptIcon;
    private static readonly ImageSource ScriptIcon;
    /// <summary>
    /// Resolved once from the service locator; Reconfigure and ReconfigurationAllowed use the first
    /// configurator whose IsReconfigurable accepts the scriptable object.
    /// </summary>
    private static readonly IEnumerable<IScriptConfigurator> ScriptConfigurators;
    #endregion

    #region  Fields

    /// <summary>
    /// The model cast to IScriptableObject; OnModelChanged keeps ScriptsModified subscribed on
    /// whichever object is current.
    /// </summary>
    private IScriptableObject scriptableObject;
    /// <summary>
    /// Selects which script on the scriptable object this node represents; its Id is passed to
    /// GetDefinition, OpenEditor, CloseEditor and DetachScript.
    /// </summary>
    private ScriptablePoint scriptPoint;
    /// <summary>
    /// The last filter passed to Filter, kept so ScriptsModified and Delete can recompute
    /// IsVisible; it is null until Filter first runs.
    /// </summary>
    private IRegisterBrowserFilter registerBrowserFilter;
    #endregion

    #region  Constructor & Destructor

    /// <summary>
    /// Static Constructor.
    /// </summary>
    static ScriptNodeInfoProvider()
    {
      // The static constructor loads both icons once from pack URIs, and every instance shares
      // them.
      UnknownScriptIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/UnknownScript.png"));
      ScriptIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/Script.png"));
      ScriptConfigurators = Locator.Current.GetInstances<IScriptConfigurator>();
    }
    #endregion

    #region ComponentNodeInfoProvider<IApplicationComponent> Members

    /// <summary>
    /// Gets the information path that specifies the insertion folders of the <see cref="ScriptNodeInfoProvider"/>.
    /// </summary>
    /// <value>
    /// The path which is composed of a parent path and the name of the <see cref="ScriptNodeInfoProvider.Component"/>.
    /// </value>
    public override string[] Path
    {
      get
      {
        // User script items go under Library > Scripts, followed by the base path.
        if (Component is UserScriptItem)
          return Enumerable.Concat(new[] { Resources.Library, Resources.Scripts }, base.Path).ToArray();

        // Any script point whose Id differs from LookupString(3244) uses the base path; only that
        // Id gets a path built from the owner's handle.
        if (scriptPoint.Id != LookupString(3244))
          return base.Path;

        // Splits the owner's handle name on dots, dropping empty parts, and appends Resources.Line
        // joined with the Id, so a handle named "A.B" gives "A", "B", then Line plus Id. With no
        // scriptable object or no handle, the path is empty.
        return ((IApplicationComponent)scriptableObject)?.Handle == null
          ? Array.Empty<string>()
          : Enumerable.Concat(((IApplicationComponent)scriptableObject).Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries), new string[] { $"{Resources.Line}{scriptPoint.Id}" }).ToArray();
      }
    }

    /// <summary>
    /// Collects available context menu items.
    /// </summary>
    /// <remarks>
    /// This method is always called with a collection of <see cref="RegisterTreeNodeViewModel.InfoProvider"/>s of all selected nodes.
    /// </remarks>
    /// <returns></returns>
    public override ContextMenuEntry[] GetContextMenuItems()
    {
      // Each predicate receives the selected node array. Edit needs Designer mode; Find Reference
      // and Navigate To also need at most one script node selected; Reconfigure needs exactly one
      // reconfigurable node; Delete needs every selected node to be a script with a definition.
      return new[]
      {
        new ContextMenuEntry
        {
          Header = Resources._Edit,
          Tooltip = Resources.Edit,
          Icon = Images.EditScriptIcon,
          Command = new RelayCommand(EditScript, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designer)
        },
        new ContextMenuEntry
        {
          Header = Resources.Find_Reference,
          Tooltip = Resources.FindReference,
          Command = new RelayCommand(OpenSearch, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designer && !HasMultipleScripts(o))
        },
        new ContextMenuEntry
        {
          Header = Resources._NavigateTo,
          Tooltip = Resources.NavigateTo,
          Command = new RelayCommand(NavigateTo, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designer && !HasMultipleScripts(o))
        },
        new ContextMenuEntry
        {
          Header = Resources.Re_configure,
          Tooltip = Resources.Reconfigure,
          Command = new RelayCommand(Reconfigure, ReconfigurationAllowed)
        },
        new ContextMenuEntry
        {
          Header = Resources._Delete,
          Tooltip = Resources.Delete,
          Icon = Images.DeleteIcon,
          Command = new RelayCommand(Delete, IsScriptsSelected)
        }
      };
    }

    /// <summary>
    /// The default action for the element if available.
    /// </summary>
    /// <remarks>
    /// This method is only allowed to be implemented for an item if there is exactly one <see cref="ITreeNodeInfoProvider"/>
    /// available for the tree node that is double clicked / has double click focus.
    /// </remarks>
    public override void ExecuteDefaultAction()
    {
      // Limited to Designer mode, matching the menu predicates.
      if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designer)
      {
        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)scriptableObject, scriptPoint.Id);
      }
    }

    #region Event Handling

    private static void EditScript(object o)
    {
      // Opens an editor for each selected script node and skips null entries and nodes backed by
      // other provider types.
      var infoProviders = ((RegisterTreeNodeViewModel[])o);

      foreach (var vm in infoProviders)
      {
        var nodeInfoProvider = vm?.InfoProvider as ScriptNodeInfoProvider;
        if (nodeInfoProvider == null || Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Designer)
          continue;

        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)nodeInfoProvider.scriptableObject, nodeInfoProvider.scriptPoint.Id);
      }
    }

    private static void Delete(object o)
    {
      var deletableObjects = (RegisterTreeNodeViewModel[])o;
      // For one node, the message is formatted with its name; for several, a header line is
      // followed by the names, one per line.
      var confirmationMessage = deletableObjects.Length == 1
        ? string.Format(Resources.DoYouWantToDelete0, deletableObjects.First().Name)
        : Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;

      if (deletableObjects.Length != 1)
      {
        // When more than four nodes are selected, only the first four names are listed, followed
        // by LookupString(3336); six selected nodes show four names and then that string.
        if (deletableObjects.Length > 4)
          confirmationMessage += string.Join(Environment.NewLine, deletableObjects.Take(4).Select(n => n.Name)) + Environment.NewLine + LookupString(3336);
        else
          confirmationMessage += string.Join(Environment.NewLine, deletableObjects.Select(n => n.Name));
      }

      // Any answer except Yes cancels the deletion of all selected nodes.
      if (MessageBoxHelper.ShowQuestion(confirmationMessage, Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
        return;

      var documentManager = Locator.Current.GetInstance<IDocumentManager>();
      foreach (var vm in deletableObjects)
      {
        var nodeInfoProvider = vm?.InfoProvider as ScriptNodeInfoProvider;
        if (nodeInfoProvider == null)
          continue;

        // If an open document has this scriptable object as its subject, the editor for this
        // script is closed before the script is detached.
        if (documentManager.CurrentDocuments.Any(doc => doc.Subject == nodeInfoProvider.scriptableObject))
        {
          documentManager.CloseEditor((IApplicationComponent)nodeInfoProvider.scriptableObject, nodeInfoProvider.scriptPoint.Id);
        }
        else
        {
          // Otherwise a protected parent that no open document shows needs its component password;
          // if TryGetComponentPassword fails, only this node is skipped and the loop goes on with
          // the rest.
          IProtectable protectableParent = ProtectionHelper.GetProtectableParent((IApplicationComponent)nodeInfoProvider.scriptableObject);
          if (protectableParent != null && protectableParent.IsProtected &&
              !documentManager.CurrentDocuments.Any(doc => doc.Subject == protectableParent) &&
              !ProtectionHelper.TryGetComponentPassword(protectableParent, out _))
          {
            continue;
          }
        }

        // After the script is detached, IsVisible is recomputed with the stored filter, so the
        // node can hide once its definition is gone and empty scripts are disabled.
        nodeInfoProvider.scriptableObject.DetachScript(nodeInfoProvider.scriptPoint.Id);
        if (nodeInfoProvider.registerBrowserFilter != null)
          nodeInfoProvider.IsVisible = nodeInfoProvider.Filter(nodeInfoProvider.registerBrowserFilter);
      }
    }

    private static void Reconfigure(object o)
    {
      // Only the first selected node is handled; ReconfigurationAllowed enables this command only
      // for a single selection.
      var selectedNode = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
      if (selectedNode == null)
        return;

      var scprovider = selectedNode.InfoProvider as ScriptNodeInfoProvider;
      // User scripts bypass the configurators and go through ReconfigureUserScript.
      if (scprovider?.scriptableObject is UserScriptItem userScript)
      {
        ReconfigureUserScript(userScript, scprovider.scriptPoint.Id);
        return;
      }

      if (scprovider == null || !ScriptConfigurators.Any(sc => sc.IsReconfigurable(scprovider.scriptableObject)))
        return;

      // The Any check above guarantees that First finds a configurator.
      ScriptConfigurators.First(sc => sc.IsReconfigurable(scprovider.scriptableObject)).Configure(scprovider.scriptableObject);
    }

    private static void ReconfigureUserScript(UserScriptItem script, string scriptId)
    {
      string password = null;

      // A password is requested only for a protected script that no open document shows; if it
      // can't be obtained, nothing is reconfigured. In all other cases password stays null when
      // passed on.
      if (script.IsProtected && !Enumerable.Any(Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments,
                          doc => doc.Subject == script) && !ProtectionHelper.TryGetComponentPassword((IProtectable)script, out password))
      {
        return;
      }

      Scripts.ReconfigureScript(script, scriptId, password);
    }

    /// <summary>
    /// True only for exactly one selected node that is a script provider in Designer mode, when a
    /// configurator accepts its object or it is a user script.
    /// </summary>
    private static bool ReconfigurationAllowed(object o) =>
      ((RegisterTreeNodeViewModel[])o).Length == 1
      ? ((RegisterTreeNodeViewModel[])o).SingleOrDefault()?.InfoProvider is ScriptNodeInfoProvider nodeInfoProvider &&
      Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designer &&
      (ScriptConfigurators.Any(sc => sc.IsReconfigurable(nodeInfoProvider.scriptableObject)) || nodeInfoProvider.scriptableObject is UserScriptItem)
      : false;

    private static void OpenSearch(object o)
    {
      var nodeInfoProvider = ((RegisterTreeNodeViewModel[])o).FirstOrDefault()?.InfoProvider;
      if (nodeInfoProvider is ScriptNodeInfoProvider scriptNodeInfo)
      {
        Searcher.OpenSearch(((IApplicationComponent)scriptNodeInfo.scriptableObject).Handle.Name, true);
      }
    }

    private static void NavigateTo(object o)
    {
      var nodeInfoProvider = ((RegisterTreeNodeViewModel[])o).FirstOrDefault()?.InfoProvider;
      if (nodeInfoProvider is ScriptNodeInfoProvider scriptNodeInfo)
      {
        var scriptId = scriptNodeInfo.scriptPoint.Id;
        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)scriptNodeInfo.scriptableObject, scriptId);
      }
    }

    /// <summary>
    /// Counts only script-provider nodes, so null entries and other node kinds don't count toward
    /// "multiple".
    /// </summary>
    private static bool HasMultipleScripts(object o) =>
      ((RegisterTreeNodeViewModel[])o).Count(n => n?.InfoProvider is ScriptNodeInfoProvider) > 1;

    /// <summary>
    /// For a non-script node the null-conditional gives null, which is not false, so any such node
    /// disables Delete, as does a missing definition. An empty array makes All return true.
    /// </summary>
    private static bool IsScriptsSelected(object o) =>
      ((RegisterTreeNodeViewModel[])o).All(scprovider => (scprovider.InfoProvider as ScriptNodeInfoProvider)?.IsDefinitionMissing == false);
    #endregion

    /// <summary>
    /// Returns a value indicating whether this node info provider should be visible from the specified filter.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <returns>
    /// True if the node info provider should be visible; otherwise, false.
    /// </returns>
    public override bool Filter(IRegisterBrowserFilter filter)
    {
      // Stored before any check, so later refreshes reuse it even when this call returns false.
      registerBrowserFilter = filter;

      // Empty scripts are hidden unless enabled, and all scripts are hidden when EnableScripts is
      // off.
      if (!filter.EnableEmptyScripts && IsDefinitionMissing)
        return false;

      if (!filter.EnableScripts)
        return false;

      IScriptDefinition definition = scriptableObject?.GetDefinition(scriptPoint.Id);
      // The language filter applies only when it is non-blank and differs from LookupString(260);
      // a missing definition then fails the filter.
      if (!string.IsNullOrWhiteSpace(filter.ScriptLanguageFilter) && filter.ScriptLanguageFilter != LookupString(260))
      {
        if (definition == null)
          return false;
        if (definition.Language != filter.ScriptLanguageFilter)
          return false;
      }

      if (filter.FilterByToDataType != null)
      {
        // To-type filtering checks the node's return type against the target type; the from-type
        // check below tests the reverse direction.
        if (!TypeHelper.IsTypeCompatible(base.ReturnType, filter.FilterByToDataType, includePossibleTypes: true))
          return false;
      }

      if (filter.FilterByFromDataType != null)
      {
        if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType, includePossibleTypes: true))
          return false;
      }

      // Joins the path with " > ", so "A", "B", "X" gives "A > B > X".
      var filterText = Enumerable.Aggregate(Path, string.Empty, (current, p) => current + (current == string.Empty ? p : " > " + p));

      // If the search term matches the name, we don't need to check anything else
      if (StringUtil.SearchTermMatches(this.Name, filter.FilterText))
        return true;

      if (StringUtil.SearchTermMatches(filterText, filter.FilterText))
        return true;

      // As the last option, the filter text is matched against the displayed return type, when
      // there is one.
      return DisplayedReturnType != null && StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText);
    }
    #endregion

    #region Property Change Management

    /// <summary>
    /// True when there is no scriptable object; false when there is an object but no script point;
    /// otherwise true when no definition exists for the Id.
    /// </summary>
    private bool IsDefinitionMissing
    {
      get
      {
        if (scriptableObject == null)
          return true;
        if (scriptPoint == null)
          return false;
        return scriptableObject.GetDefinition(scriptPoint.Id) == null;
      }
    }

    /// <summary>
    /// Executed when the model has changed. Used to initialize information that is needed every time a model changed.
    /// </summary>
    protected override void OnModelChanged()
    {
      // A model that isn't an IScriptableObject casts to null, which drops the subscription and
      // clears ReturnType.
      var model = base.InternalModel as IScriptableObject;
      // Unsubscribes from the previous object so it no longer calls ScriptsModified on this node.
      if (scriptableObject != null)
        scriptableObject.ScriptsModified -= ScriptsModified;

      scriptableObject = model;
      if (scriptableObject != null)
      {
        scriptableObject.ScriptsModified += ScriptsModified;
        // ReturnType is overwritten only when a definition exists; otherwise it keeps its earlier
        // value.
        if (scriptableObject.GetDefinition(scriptPoint.Id) != null)
          ReturnType = scriptableObject.GetDefinition(scriptPoint.Id).ReturnType;
      }
      else
      {
        ReturnType = null;
      }

      RefreshIcon();
    }

    /// <summary>
    /// Refreshes the icon of this node based on definition status.
    /// </summary>
    protected void RefreshIcon()
    {
      Icon = IsDefinitionMissing ? UnknownScriptIcon : ScriptIcon;
    }
    #endregion

    #region IContentNode Members

    /// <summary>
    /// Raised by the scriptable object when its scripts change; updates the icon, the return type
    /// and, once a filter has been stored, visibility.
    /// </summary>
    private void ScriptsModified(object sender, ScriptReferenceModifiedEventArgs eventArgs)
    {
      RefreshIcon();

      if (scriptableObject.GetDefinition(scriptPoint.Id) != null)
        ReturnType = scriptableObject.GetDefinition(scriptPoint.Id).ReturnType;

      if (registerBrowserFilter != null)
        IsVisible = Filter(registerBrowserFilter);
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Releases unmanaged resources used by this object.
    /// </summary>
    /// <param name="disposing">Flag to signal whether managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      // The model is cleared through SetModel(null) only during managed disposal, and this happens
      // before base disposal.
      if (disposing)
      {
        SetModel(null);
      }
      base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// Returns the string-table entry for the index; it is used for the comparison values in Path
    /// and Filter and for the overflow text in Delete.
    /// </summary>
    internal static string LookupString(int index)
    {
      return StringTable.StringResources.YWZvW8NgRr(index);
    }
  }
}
