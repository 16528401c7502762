/*
 * Provides the register-browser tree node for a script attached at one point of a scriptable
 * object: its path, icon, filter matching, default action and context menu. OnModelChanged keeps a
 * ScriptsModified subscription on the current model, so the icon, return type and filter
 * visibility are refreshed whenever scripts change. Each context-menu command receives the
 * selection as a RegisterTreeNodeViewModel array and acts only on nodes whose InfoProvider is a
 * ScriptNodeInfoProvider. Four of the five commands are enabled only in Design mode; Delete is
 * not. The configurator list and both icons are static, loaded once in the static constructor and
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.IDE.Internal
{
  using IUserScriptItem = UserScriptItem;

  public class ScriptNodeInfoProvider : ComponentNodeInfoProvider
  {
    static ScriptNodeInfoProvider()
    {
      // Configurators are resolved from the service locator only once, the first time the type is
      // used. Reconfigure and CanReconfigure both query this same list, so the locator must
      // already be set up by then.
      m_scriptConfigurators = Locator.Current.GetInstances<IScriptConfigurator>();
      m_imgDisabled = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting;component/Resources/Scriptable/Images/16x16/DisabledScriptIcon.png"));
      m_imgNormal = (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting;component/Resources/Scriptable/Images/16x16/ScriptIcon.png"));
    }

    #region Overrides

    public override string[] Path
    {
      get
      {
        // For a user script item, the two script labels are put in front of the inherited path.
        if (Component is IUserScriptItem)
        {
          return new[] { Resources.PointScripts, Resources.EditScript }.Concat(base.Path).ToArray();
        }
        else if (m_point.Id != ScriptablePoint.NoData)
        {
          // For a real point, the path is built from the owner's handle name split on dots,
          // followed by one point segment. For example, handle "Job.Tool1" and point id "Run" give
          // ["Job", "Tool1", PointScripts + ".Run"]. Empty segments from repeated dots are
          // dropped.
          var parent = m_scriptableObject;
          if (parent != null && ((IApplicationComponent)parent).Handle != null)
          {
            return ((IApplicationComponent)parent).Handle.Name
              .Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
              .Concat(new[] { Resources.PointScripts + "." + m_point.Id })
              .ToArray();
          }
          else
          {
            // An owner without a handle yields an empty path, so the path text built in Filter is
            // an empty string.
            return new string[0];
          }
        }

        return base.Path;
      }
    }

    /// <summary>
    /// A new set of entries and commands is built on every call. Each command parameter must be the
    /// selection cast to a RegisterTreeNodeViewModel array.
    /// </summary>
    public override ContextMenuEntry[] GetContextMenuItems()
    {
      return new ContextMenuEntry[]
      {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand(delegate(object o)
                    {
                        var nodes = (RegisterTreeNodeViewModel[])o;
                        foreach (var node in nodes)
                        {
                            // The mode is checked again for each node, so nothing opens if the IDE
                            // has left Design mode since the can-execute check ran.
                            if (node == null || Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
                            {
                                continue;
                            }

                            // Nodes from other providers are skipped, so a mixed selection opens
                            // one editor for each script node in it.
                            var info = node.InfoProvider as ScriptNodeInfoProvider;
                            if (info != null)
                            {
                                Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)info.m_scriptableObject, info.m_point.Id);
                            }
                        }
                    }, delegate(object o) { return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design; }),
                },
                new ContextMenuEntry
                {
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(delegate(object o)
                    {
                        // Find and Navigate act only on the first selected node, which is why
                        // their can-execute rejects any selection holding more than one script
                        // node.
                        FindReferences(o);
                    }, delegate(object o) { return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScripts(o); }),
                },
                new ContextMenuEntry
                {
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(delegate(object o)
                    {
                        NavigateToItem(o);
                    }, delegate(object o) { return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScripts(o); }),
                },
                new ContextMenuEntry
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(delegate(object o)
                    {
                        Reconfigure(o);
                    }, delegate(object o) { return CanReconfigure(o); }),
                },
                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Images.DeleteIcon,
                    Command = new RelayCommand(delegate(object o)
                    {
                        DeleteScripts(o);
                    }, delegate(object o) { return SelectedScriptModelsAreDeletable(o); }),
                },
      };
    }

    public override void ExecuteDefaultAction()
    {
      if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)
      {
        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)m_scriptableObject, m_point.Id);
      }
    }

    /// <summary>
    /// The filter is stored so that _ScriptsModified and DeleteScripts can run the check again
    /// later. The checks run in order, and the first failing one hides the node.
    /// </summary>
    public override bool Filter(IRegisterBrowserFilter filter)
    {
      m_filter = filter;

      if (!filter.EnableEmptyScripts && IsScriptMissing)
      {
        return false;
      }

      if (!filter.EnableScripts)
      {
        return false;
      }

      // For FilterByToDataType, ReturnType is passed as the first argument. For
      // FilterByFromDataType the order is reversed.
      if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(ReturnType, filter.FilterByToDataType))
      {
        return false;
      }

      if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType))
      {
        return false;
      }

      // The path segments are joined with "/". For example, ["Job", "Tool1", "X"] becomes
      // "Job/Tool1/X".
      string path = Path.Aggregate(String.Empty, (current, p) => current + (current == String.Empty ? p : "/" + p));
      if (StringUtil.SearchTermMatches(Name, filter.FilterText) || StringUtil.SearchTermMatches(path, filter.FilterText))
      {
        return true;
      }

      // When neither the name nor the path matches, the displayed return type is the last text
      // tried.
      if (DisplayedReturnType == null)
      {
        return false;
      }

      return StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText);
    }

    protected override void OnModelChanged()
    {
      var newModel = this.InternalModel as IScriptableObject;

            // The handler is removed from the old model before switching, so an earlier model can
            // no longer refresh this node.
            if (m_scriptableObject != null)
            {
                m_scriptableObject.ScriptsModified -= this._ScriptsModified;
            }

      m_scriptableObject = newModel;

      if (m_scriptableObject != null)
            {
                m_scriptableObject.ScriptsModified += this._ScriptsModified;

                // If the new model has no definition for the point, ReturnType keeps its previous
                // value. It is cleared only when the model is null.
                if (m_scriptableObject.GetDefinition(m_point.Id) != null)
                {
                    this.ReturnType = m_scriptableObject.GetDefinition(m_point.Id).ReturnType;
                }
            }
            else
            {
                this.ReturnType = null;
            }
      RefreshIcon();
    }

    protected void RefreshIcon()
    {
      this.Icon = this.IsScriptMissing ? m_imgDisabled : m_imgNormal;
    }

    /// <summary>
    /// This runs only while subscribed, which happens only when m_scriptableObject is non-null. The
    /// icon is refreshed first, and visibility is rechecked only once Filter has stored a filter.
    /// </summary>
    void _ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
      RefreshIcon();
      if (this.m_scriptableObject.GetDefinition(m_point.Id) != null)
      {
        this.ReturnType = this.m_scriptableObject.GetDefinition(m_point.Id).ReturnType;
      }

      if (this.m_filter != null)
      {
        this.IsVisible = Filter(this.m_filter);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The model is cleared only on explicit disposal, and this happens before the base class
      // disposes.
      if (disposing)
      {
        this.SetModel(null);
      }

      base.Dispose(disposing);
    }

    #endregion Overrides

    #region Methods

    #region ContextMenu
    static void FindReferences(object o)
    {
      var node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
      if (node == null)
      {
        return;
      }

      ScriptNodeInfoProvider provider = node.InfoProvider as ScriptNodeInfoProvider;
      if (provider != null)
      {
        // The search uses the owner's handle name rather than the script id.
        Searcher.OpenSearch(((IApplicationComponent)provider.m_scriptableObject).Handle.Name, true);
      }
    }

    static void NavigateToItem(object o)
    {
      ScriptNodeInfoProvider provider = null;
      var node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
      if (node != null)
      {
        provider = node.InfoProvider as ScriptNodeInfoProvider;
      }

      if (provider != null)
      {
        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)provider.m_scriptableObject, provider.m_point.Id);
      }
    }

    /// <summary>
    /// A user script item is handled by UpdateScript. Any other owner goes to the first
    /// configurator that reports it as reconfigurable. If no configurator does, nothing happens.
    /// </summary>
    static void Reconfigure(object o)
    {
      var node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
      if (node == null)
      {
        return;
      }

      ScriptNodeInfoProvider provider = node.InfoProvider as ScriptNodeInfoProvider;
      if (provider?.m_scriptableObject is IUserScriptItem)
      {
        UpdateScript((IUserScriptItem)provider.m_scriptableObject, provider.m_point.Id);
      }
      else if (provider != null && m_scriptConfigurators.Any(sc => sc.IsReconfigurable(provider.m_scriptableObject)))
      {
        var scConfig = m_scriptConfigurators.First(sc => sc.IsReconfigurable(provider.m_scriptableObject));
        scConfig.Configure(provider.m_scriptableObject);
      }
    }

    static void UpdateScript(IUserScriptItem item, string scriptId)
    {
      string password = null;
      // A password is requested only when the item is protected and no open document has the item
      // as its subject. If the request fails, the reconfiguration is abandoned. If a document is
      // open, the password stays null.
      if (item.IsProtected
          && Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => (object)doc.Subject != item)
          && !ProtectionHelper.TryGetComponentPassword((IProtectable)item, out password))
      {
        return;
      }

      Scripts.ReconfigureScript(item, scriptId, password);
    }

    static bool CanReconfigure(object o)
    {
      var nodes = (RegisterTreeNodeViewModel[])o;
      // Exactly one selected node is required. Two selected script nodes therefore give false.
      if (nodes.Length != 1)
      {
        return false;
      }

      var node = nodes.SingleOrDefault();
      if (node == null || Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
      {
        return false;
      }

      ScriptNodeInfoProvider provider = node.InfoProvider as ScriptNodeInfoProvider;
      if (provider == null)
      {
        return false;
      }

      if (provider.m_scriptableObject is IUserScriptItem)
      {
        return true;
      }

      return m_scriptConfigurators.Any(sc => sc.IsReconfigurable(provider.m_scriptableObject));
    }

    /// <summary>
    /// Only script nodes are counted. For example, one script node selected with three other nodes
    /// gives false, so Find and Navigate stay enabled.
    /// </summary>
    static bool HasMultipleScripts(object o)
    {
      int count = 0;
      foreach (var node in (RegisterTreeNodeViewModel[])o)
      {
        if (node != null && node.InfoProvider is ScriptNodeInfoProvider)
        {
          count++;
        }
      }

      return count > 1;
    }

    static void DeleteScripts(object o)
    {
      var nodes = (RegisterTreeNodeViewModel[])o;

      // Confirm the deletion with the user
      string message;
      // The confirmation names at most the first four nodes. A selection of six lists four names,
      // but all six are still processed.
      if (nodes.Length == 1)
      {
        message = string.Format(Resources.DoYouWantToDelete0, nodes.First().Text);
      }
      else
      {
        message = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
        if (nodes.Length > 4)
        {
          message += string.Join(Environment.NewLine, nodes.Take(4).Select(x => x.Text));
        }
        else
        {
          message += string.Join(Environment.NewLine, nodes.Select(x => x.Text));
        }
      }

      if (MessageBoxHelper.ShowQuestion(message, Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
      {
        return;
      }

      var docSvc = Locator.Current.GetInstance<IDocumentManager>();
      foreach (var node in nodes)
      {
        ScriptNodeInfoProvider scprovider = (node != null ? node.InfoProvider : null) as ScriptNodeInfoProvider;
        if (scprovider == null)
        {
          continue;
        }

        // Close the editors first, if they are open
        if (docSvc.CurrentDocuments.Any(doc => (object)doc.Subject == scprovider.m_scriptableObject))
        {
          docSvc.CloseEditor((IApplicationComponent)scprovider.m_scriptableObject, scprovider.m_point.Id);
        }
        else
        {
          IProtectable protectableParent = (IProtectable)ProtectionHelper.GetProtectableParent((IApplicationComponent)scprovider.m_scriptableObject);
          if (protectableParent != null
              && protectableParent.IsProtected
              && docSvc.CurrentDocuments.All(doc => (object)doc.Subject != protectableParent))
          {
            string password;
            if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out password))
            {
              continue;
            }
          }
        }

        // Then detach
        scprovider.m_scriptableObject.DetachScript(scprovider.m_point.Id);

        if (scprovider.m_filter != null)
        {
          scprovider.IsVisible = scprovider.Filter(scprovider.m_filter);
        }
      }
    }

    /// <summary>
    /// Deleting needs every selected node to be a script node whose script exists. By LINQ's All,
    /// an empty selection counts as deletable.
    /// </summary>
    static bool SelectedScriptModelsAreDeletable(object o)
    {
      return ((RegisterTreeNodeViewModel[])o)
        .Select(node => node.InfoProvider as ScriptNodeInfoProvider)
        .All(scprovider => scprovider != null && !scprovider.IsScriptMissing);
    }
    #endregion

    bool IsScriptMissing
    {
      get
      {
        // The script counts as missing when there is no model, or when the model has no definition
        // for the point's Id.
        return m_scriptableObject == null || (m_point != null && m_scriptableObject.GetDefinition(m_point.Id) == null);
      }
    }
        #endregion

        #region Components

        /// <summary>
        /// This is the owner currently attached through OnModelChanged. It is null after disposal.
        /// </summary>
        IScriptableObject m_scriptableObject;
        /// <summary>
        /// The point's Id is the key used for definitions, editors, detaching and the node path.
        /// </summary>
        private readonly ScriptablePoint m_point;
        /// <summary>
        /// This holds the last filter passed to Filter. It stays null until the browser filters
        /// this node.
        /// </summary>
        IRegisterBrowserFilter m_filter;

        static IEnumerable<IScriptConfigurator> m_scriptConfigurators;

        /// <summary>
        /// Both icons are shared by every node. RefreshIcon picks the disabled one whenever
        /// IsScriptMissing is true.
        /// </summary>
        static readonly ImageSource m_imgNormal;
        static readonly ImageSource m_imgDisabled;

    #endregion
  }
}
