/*
 * Gives explorer nodes that wrap a project component their label and their rename, drag and delete
 * behaviour. SetModel stores the component as Subject, and Model reads it back as an
 * IProjectComponent. OnSubjectChanging detaches the name and protection handlers from the old
 * subject and OnSubjectChanged attaches them to the new one, so a rename made elsewhere still
 * refreshes Text. Rename and delete take effect only in Program mode, and deletion goes through
 * the nearest ancestor whose subject is a project component container.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  /// <summary>
  /// Abstract base class for all nodes acting as containers of project components.
  /// </summary>
  public abstract class ProjectComponentNode : ExplorerBaseNode, IViewModel
  {
    protected ProjectComponentNode(IDevEnvModeProvider modeProvider, IRegister register)
      : base (modeProvider, register)
    {
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override string Text
    {
      get
      {
        // Model is null both when no subject is set and when the subject is not an
        // IProjectComponent, so either case shows the placeholder.
        return (Model != null) ? Model.Name : "(not set)";
      }
    }

    /// <summary>
    /// See <see cref="ExplorerBaseNode"/>.
    /// </summary>
    public override bool ShowRename
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// See <see cref="ExplorerBaseNode"/>.
    /// </summary>
    public override bool CanRename
    {
      get
      {
        // ShowRename is always true, so the rename command stays visible but is enabled only with
        // a model in Program mode.
        return Model != null && ModeProvider.Mode == DevEnvMode.Program;
      }
    }

    /// <summary> 
    /// Implementation of IViewModel.
    /// </summary>
    public void SetModel(object model)
    {
      Subject = model;
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override bool CanDrag()
    {
      // Every child's CanDrag is evaluated, so a subtree is draggable only if each node in it
      // passes the same level, renaming and mode checks.
      return
        // Nodes on the first level below the root cannot be dragged
        (this.Level != 1) &&

        // return false if we are already in renaming mode
        (IsRenaming == false) &&

        // Dragging is only allowed in DesignTime and never for the root
        (ModeProvider.Mode == DevEnvMode.Program && IsRoot == false) &&

        // All children must be draggable as well
        !this.Children.Any(child => !child.CanDrag());
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override bool CanDelete()
    {
      return true;
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override bool RemoveRequiresConfirmation()
    {
      // Outside Program mode, Delete does nothing, so no confirmation is asked there.
      return ModeProvider.Mode == DevEnvMode.Program;
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override void Delete()
    {
      if (ModeProvider.Mode != DevEnvMode.Program)
        return;

      // For example, if the direct parent has a null subject but the grandparent wraps a
      // container, the grandparent's container is used.
      IProjectComponentContainer parent = GetParentContainer();

      if (parent != null && this.Model != null)
      {
        // The container removes the component, and the node itself is not removed here. Base
        // Remove is the fallback only when no container or model exists.
        parent.RemoveChild(this.Model);
        return;
      }

      base.Remove();
    }

    /// <summary>
    /// See <see cref="BaseNode"/>.
    /// </summary>
    public override void OnEndRename()
    {
      if (!IsRenameValid)
      {
          return;
      }

      if (this.Model != null)
      {
        this.Model.Name = this.RenameTempText;
        // OnSubjectChanged accepts only subjects that are both IApplicationComponent and
        // IProjectComponent, so this cast matches any model set through it.
        IApplicationComponent appComp = (IApplicationComponent)this.Model;
        Register.ChangeComponentName(appComp, this.RenameTempText);
      }

      // Raised even without a model, so the tree redraws the label after a valid rename ends.
      this.OnPropertyChanged("Text");
    }

    #region Protected Member

    protected IProjectComponent Model
    {
      get
      {
        return this.Subject as IProjectComponent;
      }
    }
    #endregion

    #region Overrides

    protected override void OnSubjectChanging()
    {
      IApplicationComponent component = this.Subject as IApplicationComponent;
      // Handle is checked for null here but is used without a check when subscribing in
      // OnSubjectChanged.
      if (component != null && component.Handle != null)
      {
        component.Handle.NameChanged -= this.Handle_NameChanged;
      }

      IProtectable protectable = this.Subject as IProtectable;
      if (protectable != null)
      {
        protectable.ProtectionChanged -= this.ComponentNode_ProtectionChanged;
      }
    }

    protected override void OnSubjectChanged()
    {
      if (this.Subject != null)
      {
        IApplicationComponent component = this.Subject as IApplicationComponent;
        if (component == null)
        {
          // A non-null subject that is not an application component is rejected before any handler
          // is attached.
          throw new NotSupportedException();
        }

        if (!(component is IProjectComponent))
        {
          throw new NotSupportedException();
        }

        component.Handle.NameChanged += this.Handle_NameChanged;

        IProtectable protectable = this.Subject as IProtectable;
        if (protectable != null)
        {
          protectable.ProtectionChanged += this.ComponentNode_ProtectionChanged;
        }
      }

      // Text, Description and CanRename all depend on the subject, so bindings are refreshed even
      // when the new subject is null.
      OnPropertyChanged(() => this.Text);
      OnPropertyChanged(() => this.Description);
      OnPropertyChanged(() => this.CanRename);
    }
    #endregion

    #region Event Handling

    private void Handle_NameChanged(object sender, NameChangedEventArgs e)
    {
      this.OnPropertyChanged("Text");
    }

    private void ComponentNode_ProtectionChanged(object sender, ProtectionChangedEventArgs args)
    {
      // A protection change can alter the node's availability, so only IsAvailable is re-raised.
      this.OnPropertyChanged("IsAvailable");
    }
    #endregion

    #region Helper Methods
    private IProjectComponentContainer GetParentContainer()
    {
      IBaseNode parent = this.Parent;

      // The walk skips ancestors without a subject and stops at the first one whose subject type
      // is a container. If none is found, it ends at the root and returns the root's subject, or
      // null if that subject is not a container.
      while (!parent.IsRoot)
      {
        if (parent.Subject == null)
        {
          parent = parent.Parent;
          continue;
        }

        Type parentType = parent.Subject.GetType();
        if (TypeHelper.IsSubType(parentType, typeof(IProjectComponentContainer)))
          break;

        parent = parent.Parent;
      }

      return parent.Subject as IProjectComponentContainer;
    }
    #endregion
  }
}
