using System;

namespace Cognex.Designer.Core.ObjectModel
{
    /// <summary>
    /// ApplicationComponent.
    /// </summary>
    public class ApplicationComponent : NotifyObject, IApplicationComponent
    {
        /// <summary>
        /// Owner handle.
        /// </summary>
        private Handle handle;

        /// <summary>
        /// Gets or sets the owner handle.
        /// </summary>
        public Handle Handle
        {
            get
            {
                return this.handle;
            }

            set
            {
                // Assigning the same handle again does nothing, so the handler is never attached
                // twice. The old handle is detached first, so it stops passing renames here and
                // drops its reference to this component.
                if (this.handle != value)
                {
                    if (this.handle != null)
                    {
                        this.handle.NameChanged -= this.onOwnerNameChange;
                    }

                    this.handle = value;

                    if (this.handle != null)
                    {
                        this.handle.NameChanged += this.onOwnerNameChange;
                    }
                }
            }
        }

        /// <summary>
        /// Called to notify the component has been registered.
        /// </summary>
        public virtual void Registered()
        {
            // An override that skips the base call also skips OnRegisterComplete.
            this.OnRegisterComplete();
        }


        /// <summary>
        /// The name changed event
        /// </summary>
        protected event EventHandler NameChanged;

        /// <summary>
        /// Called when registration has completed
        /// </summary>
        protected virtual void OnRegisterComplete()
        {
        }

        /// <summary>
        /// Protected method to notify that NameChanged has happened
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">event args.</param>
        protected virtual void OnNameChanged(object sender, NameChangedEventArgs e)
        {
        }

        /// <summary>
        /// Safely gets the handles name.
        /// </summary>
        /// <returns>the name of the handle if any.</returns>
        protected string GetHandleNameSafe()
        {
            // There are three outcomes: the handle's name, "[Anonymous]" for a handle without a
            // name, and "[N/P]" when no handle is set.
            if (this.Handle != null && this.Handle.Name != null)
            {
                return this.Handle.Name;
            }
            else if (this.Handle != null && this.Handle.Name == null)
            {
                return "[Anonymous]";
            }
            else
            {
                return "[N/P]";
            }
        }

        /// <summary>
        /// Notifies the subscribers of the name change.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event args.</param>
        private void onOwnerNameChange(object sender, NameChangedEventArgs e)
        {
            // Subscribers get the handle as sender, not this component, and run before the
            // OnNameChanged override.
            if (this.NameChanged != null)
            {
                this.NameChanged(sender, e);
            }

            this.OnNameChanged(sender, e);
        }
    }
}
