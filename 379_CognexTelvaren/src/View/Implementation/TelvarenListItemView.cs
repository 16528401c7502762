/*
 * A list row made of two child views, an optional icon on the left and a text caption filling the
 * rest. LayoutView splits the client area between them on every bounds change. Selected and
 * Enabled are forwarded to both children inside an update batch. When caption editing is allowed,
 * a left click on the caption of a selected row opens an edit through the view's
 * ITelvarenEditService and writes the result back through Text.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenListItemView : TelvarenAggregateView
    {
        private readonly TelvarenTextView _caption = new TelvarenTextView( null );
        private readonly TelvarenIconView _icon = new TelvarenIconView( null );
        public TelvarenListItemView( ITelvarenNamedItem name ) 
            : base( name )
        {
            _caption.Border = CreateEmptyBorder();
            _icon.Border = CreateEmptyBorder();
            AddView( _caption );
            AddView( _icon );
            // Keeps both children's Enabled in step with this view's.
            EnabledProperty.ValueChanged += EnabledProperty_ValueChanged;
        }

        static private TelvarenBorder CreateEmptyBorder()
        {
            return new TelvarenBorder( TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 4, false );
        }

        /// <summary>
        /// Changing the icon does not re-run LayoutView; the icon and caption split is recomputed
        /// only when the client bounds change.
        /// </summary>
        public ITelvarenImage Icon
        {
            get { return _icon.Icon; }
            set { _icon.Icon = value; }
        }

        /// <summary>
        /// TextChanged fires only when the value actually differs, and also for edits that EditText
        /// accepts.
        /// </summary>
        public string Text
        {
            get { return _caption.Text; }
            set
            {
                if( _caption.Text != value )
                {
                    _caption.Text = value;
                    if( TextChanged != null )
                        TextChanged( this, EventArgs.Empty );
                }
            }
        }

        /// <summary>
        /// The margin is copied into the caption's own border object, so the caption's text inset
        /// follows the row's margin.
        /// </summary>
        public override TelvarenBorder Border
        {
            get { return base.Border; }
            set 
            { 
                base.Border = value;
                _caption.Border.Margin = value.Margin;
            }
        }

        /// <summary>
        /// Only the setter is overridden. The three updates run inside one BeginUpdate and
        /// EndUpdate pair so they form a single batch.
        /// </summary>
        public override bool Selected
        {
            set
            {
                BeginUpdate();
                base.Selected = value;
                _caption.Selected = value;
                _icon.Selected = value;
                EndUpdate();
            }
        }

        private void EnabledProperty_ValueChanged( object sender, EventArgs e )
        {
            BeginUpdate();
            _caption.Enabled = Enabled;
            _icon.Enabled = Enabled;
            EndUpdate();
        }

        protected override void OnClientBoundsChanged()
        {
            base.OnClientBoundsChanged();
            LayoutView( ClientBounds );
        }

        public event EventHandler TextChanged;

        /// <summary>
        /// The format background is filled only behind the icon's area, before the children draw.
        /// </summary>
        protected override void InternalDraw( ITelvarenSurface surface )
        {
            ITelvarenDrawingFormat format = GetDrawingFormat();
            if( !format.Background.IsEmpty )
                surface.FillRectangle( TelvarenBrush.Get( format.Background ), _icon.ClientBounds );

            base.InternalDraw( surface );
        }

        private bool _allowCaptionEdit;

        public bool AllowCaptionEdit
        {
            get { return _allowCaptionEdit; }
            set { _allowCaptionEdit = value; }
        }

        /// <summary>
        /// The icon's longer side is capped at the row height, and its margin is added on both
        /// sides. For a 20-high row, a 32×16 icon and margin 2, the icon slot is 24 wide and 20
        /// high, and the caption starts at its right edge. Without an icon, the caption takes the
        /// whole rect.
        /// </summary>
        protected virtual void LayoutView( TelvarenRectangleF rect )
        {
            if( ( _icon == null ) || ( _icon.Icon == null ) )
            {
                _caption.ClientBounds = rect;
            }
            else
            {
                BeginUpdate();
                TelvarenRectangleF iconBounds = _icon.Icon.Bounds;
                float iconMaxDimension = Math.Min( rect.SizeY, Math.Max( iconBounds.SizeX, iconBounds.SizeY ) );
                iconBounds.Location = rect.Location;
                iconBounds.SizeX = iconMaxDimension + 2 * Border.Margin;
                iconBounds.SizeY = Math.Max( iconMaxDimension, rect.SizeY );
                _icon.ClientBounds = iconBounds;
                TelvarenRectangleF textBounds = rect;
                textBounds.SizeX -= iconBounds.SizeX;
                textBounds.X = iconBounds.LastX;
                _caption.ClientBounds = textBounds;
                EndUpdate();
            }
        }

        /// <summary>
        /// The edit runs through a callback, and Text changes only when the dialog result is OK.
        /// </summary>
        public void EditText()
        {
            ITelvarenServiceProvider me = this;
            if( me != null )
            {
                ITelvarenEditService editService = me.GetService( typeof(ITelvarenEditService) ) as ITelvarenEditService;
                if( editService != null )
                {
                    TelvarenEditableString editableText = new TelvarenEditableString(null, Text, string.Empty, "Enter new string:", -1);
                    editService.BeginEdit(editableText, TelvarenDialogResult.OKCancel, null,
                      delegate(TelvarenDialogResult result)
                    {
                        if (result == TelvarenDialogResult.OK)
                            Text = editableText.GetEditableString();
                        return;
                    });
                }
            }
        }

        /// <summary>
        /// The edit opens only for the left button on an already-selected row with AllowCaptionEdit
        /// set; the click is then reported as handled. Any other click goes to the base handler.
        /// </summary>
        public override bool OnMouseDown( TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers )
        {
            if( _caption.ClientBounds.Contains( location ) && ( buttons == TelvarenMouseButtons.Left ) && AllowCaptionEdit && Selected )
            {
                EditText();
                return true;
            }
            else
                return base.OnMouseDown( location, buttons, clicks, modifiers );
        }

        /// <summary>
        /// Falls back to the base text when Text is null or empty.
        /// </summary>
        public override string ToString()
        {
            return ( !string.IsNullOrEmpty( Text ) ) ? Text : base.ToString();
        }
    }
}
