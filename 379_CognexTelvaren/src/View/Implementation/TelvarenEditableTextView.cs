using System;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    /// ********************************************************************************************
    /// <summary>
    /// Represents a text view for an editable value.
    /// </summary>
    /// ********************************************************************************************
    public class TelvarenEditableTextView : TelvarenTextView
    {
	    private ITelvarenEditService _editService;
	    private Object _itemBeingEdited;

        /// ****************************************************************************************
        /// <summary>
        /// Constructs an object for the specified name.
        /// </summary>
        /// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
        /// name.</param>
        /// ****************************************************************************************
        public TelvarenEditableTextView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        /// ****************************************************************************************
        /// <summary>
        /// Constructs a default instance of this class.
        /// </summary>
        /// ****************************************************************************************
        public TelvarenEditableTextView()
            : this(null)
        { }

        /// ****************************************************************************************
        /// <summary>
        /// Occurs when the value of the contained, editable value object changes and the user is
        /// finished editing it.
        /// </summary>
        /// ****************************************************************************************
        public event EventHandler ValueEdited;

        /// ****************************************************************************************
        /// <summary>
        /// Gets or sets the edit service instance used by the view.
        /// </summary>
        /// <remarks>The view uses the edit service to show an edit control. Setting this property to
        /// <c>null</c> closes the edit control.</remarks>
        /// ****************************************************************************************
        protected ITelvarenEditService EditService
		{
			get { return _editService; }
			set
			{
				if (_editService != value)
				{
					if (_editService != null)
					{
						// Switching or clearing the service first aborts any edit still open on
						// the old one.
						_editService.CancelEdit(_itemBeingEdited, TelvarenDialogResult.Abort);
					}
					_editService = value;
					if (_editService == null)
					{
						// The edited item is forgotten only when the service is cleared; on a swap
						// it is replaced by the caller.
						_itemBeingEdited = null;
					}
				}
			}
		}

        /// ****************************************************************************************
        /// <summary>
        /// Activates an edit service instance for the specified item of interest.
        /// </summary>
        /// <param name="item">Specifies the model of interest.</param>
        /// <returns>If the view has an <see cref="ITelvarenEditService"/> to use to creates an
        /// edit control for the specified model, returns the edit service (also available in the
        /// <see cref="EditService"/> property); otherwise, returns <c>null</c>.</returns>
        /// ****************************************************************************************
        protected ITelvarenEditService ActivateEditService(object item)
        {
            if (item != null)
            {
                // A null item closes any open edit; otherwise the service is looked up again on
                // each call and may be null.
                EditService = GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                _itemBeingEdited = item;
            }
            else
            {
                EditService = null;
            }
            return EditService;
        }

        /// ****************************************************************************************
        /// <summary>
        /// Raises the ValueEdited event.
        /// </summary>
        /// ****************************************************************************************
        protected void OnValueEdited()
        {
            if (ValueEdited != null)
            {
                ValueEdited(this, EventArgs.Empty);
            }
        }

        /// ****************************************************************************************
        /// <summary>
        /// Create a default border for editable views.
        /// </summary>
        /// <returns>Returns the default border for editable views.</returns>
        /// ****************************************************************************************
        protected override TelvarenBorder CreateDefaultBorder()
        {
            return new TelvarenBorder(
                TelvarenBorderShape.Tight, TelvarenBorderEffect.Shadow, 1, 1, 1, true);
        }

        /// ****************************************************************************************
        /// <summary>
        /// Gets whether the view shows the attached icon as a button.
        /// </summary>
        /// <remarks>Attached icons for editable views are presented as buttons.</remarks>
        /// ****************************************************************************************
        protected override bool ShowIconAsButton
        {
            // Editable views draw their icon as a button.
            get { return true; }
        }

        /// ****************************************************************************************
        /// <summary>
        /// Releases the resources used by the request.
        /// </summary>
        /// <param name="disposing">Set to <see langword="true"/> to release both managed and
        /// unmanaged resources; <see langword="false"/> to release
        /// only unmanaged resources.</param>
        /// ****************************************************************************************
        protected override void Dispose(bool disposing)
        {
            // Closes any open edit dialog before the view goes away.
            EditService = null;
            base.Dispose(disposing);
        }
    }
}
