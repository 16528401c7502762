/*
 * Presents a project component as a node in the explorer tree that can be renamed, dragged and
 * deleted. The wrapped model is the node's Subject, set through SetModel. The subject-change hooks
 * first detach handlers from the old subject. They then check that the new one is both an
 * IApplicationComponent and an IProjectComponent, and attach to its name and protection events so
 * the shown text stays current. Renaming, dragging, confirmed removal and deletion act only in
 * ADKDevelopment mode, and deletion goes through the nearest container found by walking up the
 * parents.
 */
using System;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.UI;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    public abstract class ProjectComponentNode : ExplorerBaseNode, IViewModel
    {
        protected ProjectComponentNode(IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        { }

        /// <summary>
        /// Empty when no subject is set or the subject is not an IProjectComponent.
        /// </summary>
        public override string Text => this.Model == null ? "" : this.Model.Name;

        public override bool ShowRename => true;

        /// <summary>
        /// False without a model; otherwise renaming is allowed only in ADKDevelopment mode.
        /// </summary>
        public override bool CanRename
        { 
            get
            {
                if (this.Model == null)
                {
                    return false;
                }

                return this.ModeProvider.Mode == DevEnvMode.ADKDevelopment;
            }
        }

        /// <summary>
        /// Accepts any object here, but a non-null value that is not both an IApplicationComponent
        /// and an IProjectComponent makes OnSubjectChanged throw.
        /// </summary>
        public void SetModel(object model)
        {
            this.Subject = model;
        }

        public override bool CanDrag()
        {
            if (this.ModeProvider.Mode != DevEnvMode.ADKDevelopment)
            {
                return false;
            }

            // On root or top-level nodes are not draggable
            if (this.IsRoot || this.Level == 1)
            {
                return false;
            }

            // When renaming, no drag is allowed.
            if (this.IsRenaming)
            {
                return false;
            }

            // Dragging of folders are not allowed
            if (this.Children.Any(child => !child.CanDrag()))
            {
                return false;
            }

            return true;
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override bool RemoveRequiresConfirmation()
        {
            return this.ModeProvider.Mode == DevEnvMode.ADKDevelopment;
        }

        /// <summary>
        /// Does nothing outside ADKDevelopment mode. When there is a container ancestor and a
        /// model, the model is removed from that container; otherwise only this node is taken out
        /// of the tree.
        /// </summary>
        public override void Delete()
        {
            if (this.ModeProvider.Mode == DevEnvMode.ADKDevelopment)
            {
                var handler = this.FindParentContainer();
                if (handler != null && this.Model != null)
                {
                    handler.RemoveChild(this.Model);
                }
                else
                {
                    this.Remove();
                }
            }
        }

        /// <summary>
        /// Writes the new name to the model and also reports it to the register. The cast to
        /// IApplicationComponent holds because OnSubjectChanged rejects any other non-null subject.
        /// Text is re-announced even when there is no model.
        /// </summary>
        public override void OnEndRename()
        {
            if (IsRenameValid)
            {
                if (this.Model != null)
                {
                    this.Model.Name = (string) RenameTempText;

                    var referer = (IApplicationComponent)this.Model;
                    this.Register.ChangeComponentName(referer, (string) RenameTempText);
                }

                OnPropertyChanged(nameof(Text));
            }
        }

        protected IProjectComponent Model => this.Subject as IProjectComponent;

        /// <summary>
        /// Unhooks the handlers that OnSubjectChanged attached, so a replaced subject no longer
        /// raises notifications on this node.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            IApplicationComponent m = this.Subject as IApplicationComponent;
            if (m != null)
            {
                Handle h = m.Handle;
                if (h != null)
                {
                    h.NameChanged -= this.OnComponentNameChanged;
                }
            }
            var p = this.Subject as IProtectable;
            if (p != null)
            {
                p.ProtectionChanged -= this.OnProtectionChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            // A null subject passes without checks and only triggers the property notifications
            // below.
            if (this.Subject != null) // if not the default subject
            {
                var model = this.Subject as IApplicationComponent;
                if (model == null)
                {
                    throw new NotSupportedException("Subject must be of type IApplicationComponent");
                }

                if (!(model is IProjectComponent))
                {
                    throw new NotSupportedException("Subject must be of type IProjectComponent");
                }

                model.Handle.NameChanged += this.OnComponentNameChanged;

                var p = this.Subject as IProtectable;
                if(p != null)
                {
                    p.ProtectionChanged+=this.OnProtectionChanged;
                }
            }

            OnPropertyChanged(() => Text);
            OnPropertyChanged(() => Description);
            OnPropertyChanged(() => CanRename);
        }

        private void OnComponentNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Text));
        }

        private void OnProtectionChanged(object sender, ProtectionChangedEventArgs e)
        {
            OnPropertyChanged(ApplicationStrings.Protected);
        }

        /// <summary>
        /// Walks up from the direct parent. The root ends the walk, returning its subject if that
        /// is a container and null otherwise. Below the root, the first ancestor whose subject type
        /// passes TypeHelper.IsSubType against IProjectComponentContainer is returned. Example: for
        /// a node under a container folder under the root, the folder's subject is returned.
        /// </summary>
        private IProjectComponentContainer FindParentContainer()
        {
            var parent = this.Parent;
            while (parent != null)
            {
                if (parent.IsRoot)
                {
                    return parent.Subject as IProjectComponentContainer;
                }

                if (parent.Subject != null && Core.Internal.TypeHelper.IsSubType(parent.Subject.GetType(), typeof(IProjectComponentContainer)))
                {
                    return parent.Subject as IProjectComponentContainer;
                }

                parent = parent.Parent;
            }

            return null;
        }
    }
}
