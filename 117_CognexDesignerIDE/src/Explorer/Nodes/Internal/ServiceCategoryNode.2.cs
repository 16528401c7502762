using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using System;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  /// <summary>
  /// Base class for the nodes of service categories in the explorer tree.
  /// </summary>
  public abstract class ServiceCategoryNode : CategoryNode, IDevService
  {
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    protected ServiceCategoryNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register)
      : base(displayName, modeProvider, register)
    {
      // Subscribed for the node's lifetime; it is never unsubscribed, so the mode provider keeps
      // this node alive.
      modeProvider.ModeChanged += this.ModeProvider_ModeChanged;
    }

    /// <summary>
    /// See <see cref="IDevService"/>.
    /// </summary>
    public override double CustomIndex
    {
      get
      {
        // Exposes the integer Index as the double sort key, for example an Index of 3 sorts as
        // 3.0.
        return this.Index;
      }
    }

    /// <summary>
    /// See <see cref="IDevService"/>.
    /// </summary>
    public void Start()
    {
      this.OnStart();
    }

    /// <summary>
    /// See <see cref="IDevService"/>.
    /// </summary>
    public void Stop()
    {
      this.OnStop();
    }
    #region Custom Implementation
    protected virtual void OnStart()
    {
    }

    protected virtual void OnStop()
    {
    }
    #endregion
    #region Event Handling
    private void ModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
    {
      // Only entering run time or playback clears the selection; switching back to design time keeps
      // it as is.
      if (e.Mode != DevEnvMode.Run && e.Mode != DevEnvMode.Playback)
      {
        return;
      }

      // Un-select all child nodes
      foreach (var child in this.Children)
      {
        // Only direct children are unselected; deeper descendants keep their selection.
        child.IsSelected = false;
      }
    }
    #endregion

    #region Implementation
    /// <summary>
    /// The descendant classes implement this member to return their individual index, which is used as <see cref="CustomIndex"/>.
    /// </summary>
    public abstract int Index { get; }
    #endregion
  }
}
