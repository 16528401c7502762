/*
 * Provides a text view that can hold one edit session through an edit service taken from the
 * view's service provider. A subclass calls `ActivateEditService` with the item to edit. Replacing
 * or clearing the service aborts the edit in progress on the previous one. Disposing clears the
 * service, so no session outlives the view.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Library;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// An editable text view provides a user-interface expected for most text settings container.
    /// </summary>
    public class TelvarenEditableTextView : TelvarenTextView
    {
        /// <summary>
        /// Current edit service, paired with `_itemBeingEdited`; the setter keeps the two
        /// consistent.
        /// </summary>
        private ITelvarenEditService _editService;
        private object _itemBeingEdited;

        public TelvarenEditableTextView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        public TelvarenEditableTextView()
            : this(null)
        { }

        /// <summary>
        /// Called to indicate that the value has changed.
        /// </summary>
        public event EventHandler ValueEdited;

        protected ITelvarenEditService EditService
        {
            get { return _editService; }
            // Assigning the same service does nothing, so no cancel is sent and the stored item is
            // left as it is.
            set
            {
                if (_editService != value)
                {
                    if (_editService != null)
                    {
                        // Aborts with the item that is still stored, which is why callers must
                        // replace the service before replacing the item.
                        _editService.CancelEdit(_itemBeingEdited, TelvarenDialogResult.Abort);
                    }
                    _editService = value;

                    if (_editService == null)
                    {
                        _itemBeingEdited = null;
                    }
                }
            }
        }

        protected ITelvarenEditService ActivateEditService(object item)
        {
            if (item != null)
            {
                // Set before `_itemBeingEdited` so that the old edit is aborted with its own item.
                // If the lookup returns null, the item is still stored but no service holds it.
                EditService = this.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                _itemBeingEdited = item;
            }
            else
            {
                // A null item aborts any open edit and clears the stored item.
                EditService = null;
            }

            return EditService;
        }

        protected void OnValueEdited()
        {
            if (ValueEdited != null)
            {
                ValueEdited(this, EventArgs.Empty);
            }
        }

        protected override TelvarenBorder CreateDefaultBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.Retained, TelvarenBorderEffect.Negative, 1, 1, 1, true);
        }

        protected override bool ShowIconAsButton { get { return true; } }

        protected override void Dispose(bool disposing)
        {
            // Aborts any open edit before the base class disposes.
            EditService = null;
            base.Dispose(disposing);
        }
    }
}
