using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel.Implementation;
using System.Windows.Automation.Provider;
using System.IO;
using System.Reflection;

namespace Cognex.Telvaren.Controls
{
	/// <summary>Provides the base interface for all Cognex controls, and defines standard Windows
	/// Form Designer behavior.</summary>
	/// <remarks>
	/// <para>
	///		Cognex controls inherit behavior from
	///		<see cref="System.Windows.Forms.Control"/>.
	///		To create a user control with the designer, derive from 
	///		<see cref="System.Windows.Forms.UserControl"/>, and all your Cognex user controls should inherit
	///		from <see cref="TelvarenControl"/>. Also, start your user control off with a component tray, from
	///		which you add <b>only</b> controls that derive from <see cref="TelvarenControl"/>.
	/// </para>
	/// </remarks>
	[Designer( "System.Windows.Forms.Design.ControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	[Designer( "System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( IRootDesigner ) )]
	[System.ComponentModel.DefaultEvent("Load")]
	[System.ComponentModel.DesignerCategory("UserControl")]
	public class TelvarenControl : Control, ITelvarenServiceProvider, ITelvarenPaintBackgroundService
	{
		#region Construction, Creation, and Initialization

		/// <summary>Initializes a new instance of the <see cref="TelvarenControl"/> class.</summary>
		public TelvarenControl()
		{
			// BackColor is also set through the base class, so the base stays in step with the
			// field used by this class's BackColor.
			base.BackColor = Color.Gray;
			base.Font = new Font( FontFamily.GenericSansSerif, 12F, FontStyle.Bold );
		}

		/// <summary>Initializes a new instance of the <see cref="TelvarenControl"/> 
		/// class with a copy the state of an existing <see cref="TelvarenControl"/>.</summary>
		/// <param name="other"> Another <see cref="TelvarenControl"/> to be copied.</param>
		public TelvarenControl( TelvarenControl other )
			: this()
		{
			// Enabled and Text go through the overrides here, which ignore the value if this
			// control has already been disposed.
			this.TabStop = other.TabStop;
			this.Enabled = other.Enabled;
			this.Font = other.Font;
			this.ForeColor = other.ForeColor;
			this.Anchor = other.Anchor;
			this.Size = other.Size;
			this.Location = other.Location;
			this.BackgroundImage = other.BackgroundImage;
			this.BackColor = other.BackColor;
			// Border and text decoration are copied into new objects, so later changes to one
			// control do not show on the other.
			this.Border = new TelvarenBorder( other.Border );
			this.Text = other.Text;
			this.TextDecoration = new TelvarenDecoration( other.TextDecoration );
		}

		/// <summary>Releases the unmanaged resources owned by this object and
		/// optionally releases the managed ones also</summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; 
		/// false to releases only managed.</param>
		protected override void Dispose( bool disposing )
		{
			// Dispose can be called more than once; later calls do nothing.
			if( this.IsDisposed ) return;

			if( disposing )
			{
				// The control is removed from the user-interface monitor, which OnPaint added it
				// to on first paint.
				TelvarenUserInterfaceMonitor.UnListen( this );

				// Cached brushes and the back buffer are created lazily, so each may still be null
				// here.
				if( _telvarenForeBrush != null )
				{
					_telvarenForeBrush.Dispose();
					_telvarenForeBrush = null;
				}

				if( _telvarenDisabledBrush != null )
				{
					_telvarenDisabledBrush.Dispose();
					_telvarenDisabledBrush = null;
				}

				if( _telvarenBackBrush != null )
				{
					_telvarenBackBrush.Dispose();
					_telvarenBackBrush = null;
				}

				if( _backImage != null )
				{
					_backImage.Dispose();
					_backImage = null;
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>Throws an exception if this control is disposed.</summary>
		protected void ThrowIfDisposed()
		{
			if( this.IsDisposed ) throw new ObjectDisposedException( this.Name );
		}
		#endregion

		#region Designer Support
		/// <summary>Gets or sets the context menu to use for this control, if any.</summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		/// <summary>Gets or sets a value indicating whether the control can accept data that the user drags
		/// onto it.</summary>
		/// <remarks><para>TELVAREN controls do not generally support drag operations, so <see cref="AllowDrop"/>
		/// is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set { base.AllowDrop = value; }
		}

		/// <summary>Gets or sets which border of the control is docked to its parent control.</summary>
		/// <remarks><para>TELVAREN controls define their own border and do not support <see cref="DockStyle">docking</see>,
		/// so <see cref="Dock"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		/// <summary>Gets or sets the system-defined mouse cursor for this control.</summary>
		/// <remarks><para>TELVAREN controls do not support mouse cursor changing, 
		/// so <see cref="Cursor"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		/// <summary>Gets or sets whether the control should display text to work properly with bi-directional
		/// languages.</summary>
		/// <remarks><para>TELVAREN controls do not support bi-diretional text, so <see cref="RightToLeft"/>
		/// is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		/// <summary>Gets or sets the way images in an array are laid out when they do not cover the entire
		/// background.</summary>
		/// <remarks><para>TELVAREN controls do not use the <see cref="BackgroundImage"/> property to hold images from TELVAREN Arrays
		/// so layout operations of the BackgroundImage proprty are not applicable, and 
		/// <see cref="BackgroundImageLayout"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		/// <summary>Gets or sets a description of this control to be used by accessibility client applications.</summary>
		/// <remarks><para>TELVAREN controls do not support accessibility directly,
		/// so <see cref="AccessibleDescription"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string AccessibleDescription
		{
			get { return null; }
			set { }
		}

		/// <summary>Gets or sets the name of this control to be used by accessibility client applications.</summary>
		/// <remarks><para>TELVAREN controls do not support accessibility directly,
		/// so <see cref="AccessibleName"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string AccessibleName
		{
			get { return null; }
			set { }
		}

		/// <summary>Gets or sets the accessible role of the control, which specifies the type of user interface
		/// element of the control.</summary>
		/// <remarks><para>TELVAREN controls do not support accessibility directly,
		/// so <see cref="AccessibleRole"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleRole AccessibleRole
		{
			get { return AccessibleRole.None; }
			set { }
		}

		/// <summary>Gets or sets whether the control uses the wait cursor.</summary>
		/// <remarks><para>TELVAREN controls do not use the cursor,
		/// so <see cref="UseWaitCursor"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool UseWaitCursor
		{
			get { return false; }
			set { }
		}

		/// <summary>Gets or sets a value indicating whether this control causes validation on controls for which
		/// the <see cref="Control.CausesValidation"/> property is true.</summary>
		/// <remarks><para>TELVAREN controls do not support validation, so <see cref="CausesValidation"/>
		/// is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool CausesValidation
		{
			get { return false; }
			set { }
		}

		/// <summary>Gets or sets the IME (Input Method Editor) mode supported by this control.</summary>
		/// <remarks><para>TELVAREN controls do not support IME, so <see cref="ImeMode"/>
		/// is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ImeMode ImeMode
		{
			get { return ImeMode.NoControl; }
			set { }
		}

		/// <summary>Gets or sets the inner spacing, in pixels, between the edges of a control and the controls
		/// it contains.</summary>
		/// <remarks><para>TELVAREN controls do not use <see cref="Padding"/>, since TELVAREN supports separate
		/// properties for <see cref="Border"/>, <see cref="ImageAlign"/> and 
		/// <see cref="TextAlign"/>, so <see cref="Padding"/> is not Browsable.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Padding Padding
		{
			get { return Padding.Empty; }
			set { }
		}

		/// <summary>Gets or sets the space between controls, specified as a Padding object.</summary>
		/// <remarks><para>TELVAREN controls do not use <see cref="Margin"/>, since they have no controls.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Padding Margin
		{
			get { return Padding.Empty; }
			set { }
		}

		/// <summary>Gets or sets the minimum size of a control.</summary>
		/// <remarks><para>No TELVAREN components support <see cref="MinimumSize"/> since they can't be resized.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size MinimumSize
		{
			get { return Size.Empty; }
			set { }
		}

		/// <summary>Gets or sets the maximum size of a control.</summary>
		/// <remarks><para>No TELVAREN components support <see cref="MaximumSize"/> since they can't be resized.</para></remarks>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size MaximumSize
		{
			get { return Size.Empty; }
			set { }
		}
		#endregion

		#region Handling Mouse and Keyboard Events
		#region Protected Properties
		/// <summary>Gets whether this control is painting.</summary>
		protected bool Painting
		{
			get { return _painting; }
		}

		/// <summary>Gets or sets the current state of the modifier keys.</summary>
		/// <remarks>Implementors of this control are required to set this property each time they
		/// process mouse events.</remarks>
		protected TelvarenModifierKeys MouseModifiers
		{
			get { return _mouseModifiers; }
			set { _mouseModifiers = value; }
		}
		#endregion

		#region Public Properties
		/// <summary>Gets or sets the cached background image used when painting the control.</summary>
		[System.ComponentModel.Browsable(false)]
		protected ITelvarenImage TelvarenBackgroundImage
		{
			get { return _telvarenBackgroundImage.Get(); }
			set { _telvarenBackgroundImage.Set(value); }
		}

		/// <summary>Gets the font used to draw the control's text, created on first use.</summary>
		[Browsable( false )]
		protected ITelvarenFont TelvarenTextFont
		{
			get
			{
				// The font is built from the size and style of Font, always in the generic
				// sans-serif family. Setting Font clears it so it is rebuilt.
				if( _telvarenFont == null )
					_telvarenFont = TelvarenFont.Get( TelvarenFontFamily.SansSerif, Font.Size, (TelvarenFontStyle)Font.Style );
				return _telvarenFont;
			}
		}

		/// <summary>Gets the brush for the foreground color, created on first use.</summary>
		[Browsable( false )]
		protected ITelvarenBrush TelvarenForeBrush
		{
			get
			{
				// The brush is cached until ForeColor changes; the setter disposes it so the next
				// use picks up the new color.
				if( _telvarenForeBrush == null )
					_telvarenForeBrush = TelvarenBrush.Get( new TelvarenColor( ForeColor.ToArgb() ) );
				return _telvarenForeBrush;
			}
		}

		[Category( "Appearance" )]
		[Description( "The foreground color (when disabled) of this component, which is used to display the text." )]
		[DefaultValue( typeof( Color ), "DarkGray" )]
		public Color DisabledForeColor
		{
			get { return _disabledForeColor; }
			set
			{
				if( _disabledForeColor != value )
				{
					_disabledForeColor = value;
					// Only an existing brush needs disposing; the getter creates one again from
					// the new color.
					if( _telvarenDisabledBrush != null )
					{
						_telvarenDisabledBrush.Dispose();
						_telvarenDisabledBrush = null;
					}
					this.Invalidate();
				}
			}
		}

		/// <summary>Gets the brush for the disabled foreground color, created on first use.</summary>
		[Browsable( false )]
		protected ITelvarenBrush TelvarenDisabledBrush
		{
			get
			{
				if( _telvarenDisabledBrush == null )
					_telvarenDisabledBrush = TelvarenBrush.Get( new TelvarenColor( _disabledForeColor.ToArgb() ) );
				return _telvarenDisabledBrush;
			}
		}

		/// <summary>Gets the brush for the background color, or null if the background is fully transparent.</summary>
		[Browsable( false )]
		protected ITelvarenBrush TelvarenBackBrush
		{
			get
			{
				// A fully transparent BackColor yields no brush. Callers treat null as "let the
				// parent show through".
				if( _telvarenBackBrush == null )
					if( this.BackColor.A > 0 )
						_telvarenBackBrush = TelvarenBrush.Get( new TelvarenColor( this.BackColor.ToArgb() ) );
				return _telvarenBackBrush;
			}
		}

		/// <summary>
		/// This gives the corner radius in pixels for the current border shape.
		/// </summary>
		[Browsable( false )]
		protected int CornerRadius
		{
			get
			{
				switch( this.Border.Shape )
				{
					case TelvarenBorderShape.None:
					case TelvarenBorderShape.Strip:
					default:
						return 0;
					// An oval uses the total border size as its radius.
					case TelvarenBorderShape.Oval:
						return this.Border.TotalSize;
					// Rounded corners use half the shorter side, which gives full semicircular
					// ends. For example, 120x40 gives a radius of 20.
					case TelvarenBorderShape.RoundCorners:
						return ( ( this.ClientRectangle.Height >= this.ClientRectangle.Width )
							? this.ClientRectangle.Width : this.ClientRectangle.Height ) / 2;
				}
			}
		}

		/// <summary>Gets a service for painting this control's parent's background into another surface.</summary>
		/// <returns>A service that paints this control's parent's background
		/// into another other surface, or null if there is no parent or it doesn't support reentrant painting.</returns>
		[Browsable( false )]
		protected ITelvarenPaintBackgroundService PaintBackgroundService
		{
			get
			{
				// Looking up the parent's service can fail while controls are being created or
				// torn down. Such failures mean "no painter", and the caller then falls back to
				// graphite.
				try
				{
					ITelvarenServiceProvider serviceProvider = this.Parent as ITelvarenServiceProvider;
					if( serviceProvider != null )
						return (ITelvarenPaintBackgroundService) serviceProvider.GetService( typeof( ITelvarenPaintBackgroundService ) );
				}
				catch
				{
				}
				return null;
			}
		}

		protected TelvarenRectangleF TelvarenClientRect
		{
			get
			{
				Rectangle results = base.ClientRectangle;
				return new TelvarenRectangleF( results.X, results.Y, results.Width, results.Height );
			}
		}

		/// <summary>Specifies whether this specific control allows input processing.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowUserInput
		{
			get { return _allowUserInput; }
			set
			{
				if( _allowUserInput != value && TelvarenTrace.Switch.TraceVerbose )
					TelvarenTrace.TraceInformation( this.GetType().Name + ".AllowUserInput = " + value.ToString() );
				_allowUserInput = value;
			}
		}

		/// <summary>Gets whether this control and its ancestors currently accept input processing.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AcceptUserInput
		{
			// Input is accepted only if this control is live, enabled and allowed. The nearest
			// ancestor of this type must also accept input; that ancestor checks its own ancestors
			// in turn, so one check covers the whole chain.
			get
			{
				try
				{
					// user actions disabled on disposal or non-functionality
					if( this.IsDisposed ) return false;
					if( !this.Enabled ) return false;
					if( !_allowUserInput ) return false;

					// all ancestors must be active to process user input
					for( Control parent = this.Parent; parent != null; parent = parent.Parent )
					{
						TelvarenControl telvarenParent = parent as TelvarenControl;
						if( telvarenParent != null )
							return !telvarenParent.IsDisposed && telvarenParent.AcceptUserInput;
					}

					// no ancestor is a TelvarenControl
					return _allowUserInput;
				}
				catch
				{
					// handle exceptions at this state
					return false;
				}
			}
		}
		#endregion

		#region Protected Method Overrides
		/// <summary>Handles the MouseDown event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnMouseDown( MouseEventArgs e )
		{
			if( this.AcceptUserInput )
			{
				this.InternalMouseDown( e );
			}
		}

		/// <summary>Handles the MouseDown event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
		}

		/// <summary>Performs processing appropriate for a Mouse Up, if any.</summary>
		/// <param name="e">Mouse information.</param>
		/// <remarks>This is sealed so that subclasses don't forget to call <see cref="PreMouseUp"/>.</remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnMouseUp( MouseEventArgs e )
		{
			this.PreMouseUp( e );
			if( this.AcceptUserInput )
			{
				this.InternalMouseUp( e );
			}
		}

		/// <summary>Handles processing appropriate for a Mouse Up before other handlers like Click.</summary>
		/// <param name="e">Event arguments.</param>
		/// <remarks>Provides a way to set up state for protected handlers like MouseClick that could be called
		/// not only for mouse events, but also for keyboard events.</remarks>
		protected virtual void PreMouseUp( MouseEventArgs e )
		{
		}

		/// <summary>Handles the MouseUp event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
		}

		/// <summary>Handles the MouseMove event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnMouseMove( MouseEventArgs e )
		{
			if( this.AcceptUserInput )
			{
				this.InternalMouseMove( e );
			}
		}

		/// <summary>Handles the MouseMove event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
		}

		/// <summary>Handles the Click event.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnClick( EventArgs e )
		{
			// In automated testing mode, clicks on ignored controls are dropped before any other
			// check, and accepted clicks are traced by unique name.
			if( TelvarenBullInChinaShop.AutomatedTestingActive )
			{
				if( TelvarenBullInChinaShop.Ignore( UniqueName ) )
					return;
				TelvarenTrace.TraceInformation( "BICS:" + UniqueName + ".Click" );
			}

			if( this.AcceptUserInput )
			{
				this.InternalClick( e );
			}
		}

		/// <summary>Handles the Click event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalClick( EventArgs e )
		{
			base.OnClick( e );
		}

		/// <summary>Handles the DoubleClick event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnDoubleClick( EventArgs e )
		{
			// With double-click disabled, the second click of a pair is still delivered as a
			// click. This way, fast repeated presses are not lost.
			if( this.AcceptUserInput )
			{
				if( _doubleClickEnabled )
				{
					this.InternalDoubleClick( e );
				}
				else
				{
					// double clicks occur after clicks, so simply do the click when not enabled
					this.InternalClick( e );
				}
			}
		}

		/// <summary>Handles the DoubleClick event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalDoubleClick( EventArgs e )
		{
			base.OnDoubleClick( e );
		}

		/// <summary>Handles the KeyDown event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnKeyDown( KeyEventArgs e )
		{
			if( this.AcceptUserInput )
			{
				InternalKeyDown( e );
			}
		}

		/// <summary>Handles the KeyDown event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
		}

		/// <summary>Handles the commands that don't change the input focus.</summary>
		/// <param name="msg">The Windows <see cref="Message"/> to process.</param>
		/// <param name="keyData">One of the values of the <see cref="Keys"/> enumeration representing a key to process.</param>
		/// <returns>True if handled, otherwise false.</returns>
		protected sealed override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			return this.InternalProcessCmdKey( ref msg, keyData );
		}

		/// <summary>Handles the commands that don't change the input focus.</summary>
		/// <param name="msg">The Windows <see cref="Message"/> to process.</param>
		/// <param name="keyData">One of the values of the <see cref="Keys"/> enumeration representing a key to process.</param>
		/// <returns>True if handled, otherwise false.</returns>
		protected virtual bool InternalProcessCmdKey( ref Message msg, Keys keyData )
		{
			return base.ProcessCmdKey( ref msg, keyData );
		}

		/// <summary>Handles the KeyUp event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnKeyUp( KeyEventArgs e )
		{
			if( this.AcceptUserInput )
			{
				InternalKeyUp( e );
			}
		}

		/// <summary>Handles the KeyUp event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );
		}

		/// <summary>Handles the KeyPress event for use by Cognex objects.</summary>
		/// <param name="e">Event arguments.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnKeyPress( KeyPressEventArgs e )
		{
			if( this.AcceptUserInput )
			{
				InternalKeyPress( e );
			}
		}

		/// <summary>Handles the KeyPress event.</summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void InternalKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
		}
		#endregion

		#region Protected Utility Methods
		/// <summary>Builds a TelvarenKeystroke representing the keypress on this control if the specified key was used.</summary>
		/// <param name="key">A virtual key that corresponds to the specified control.</param>
		/// <returns>TelvarenKeystroke representing the <see cref="Keys"/> on the control.</returns>
		protected TelvarenKeystroke Keystroke( Keys key )
		{
			// The key code is cast directly to a char and flagged as not a character. This keeps
			// virtual keys distinct from typed characters.
			return new TelvarenKeystroke( (char) key, (TelvarenModifierKeys)ModifierKeys, false );
		}

		/// <summary>Builds a TelvarenKeystroke representing the keypress on this control if the specified char was used.</summary>
		/// <param name="ch">The specified character.</param>
		/// <returns>TelvarenKeystroke representing the specfied character on the control.</returns>
		protected TelvarenKeystroke Keystroke( char ch )
		{
			return new TelvarenKeystroke( ch, (TelvarenModifierKeys)ModifierKeys, true );
		}

		/// <summary>Builds a TelvarenKeystroke representing the keypress on this control if the specified key event occured.</summary>
		/// <param name="kea">KeyEventArgs that specifies the KeyEvent.</param>
		/// <returns>TelvarenKeystroke representing the KeyEvent from the control.</returns>
		protected TelvarenKeystroke Keystroke( KeyEventArgs kea )
		{
			// Modifiers come from the event itself rather than the current keyboard state, which
			// may already have changed.
			return new TelvarenKeystroke( (char) ( int )kea.KeyCode, (TelvarenModifierKeys)kea.Modifiers, false );
		}

		/// <summary>Builds a TelvarenKeystroke representing the keypress on this control when the KeyPress event occured.</summary>
		/// <param name="keyPressEventArgs">KeyPressEventArgs that specifies the KeyPress event.</param>
		/// <returns>TelvarenKeystroke representing the KeyPress event from the control.</returns>
		protected TelvarenKeystroke Keystroke( KeyPressEventArgs keyPressEventArgs )
		{
			return new TelvarenKeystroke( keyPressEventArgs.KeyChar, (TelvarenModifierKeys)ModifierKeys, true );
		}

		#endregion
		#endregion

		#region Hiding Platform Specific Members
		/// <summary>Gets or sets whether the control can respond to user interaction; always false once disposed.</summary>
		public new bool Enabled
		{
			// A disposed control always reports disabled, and setting Enabled on it is ignored.
			get { return !this.IsDisposed && base.Enabled; }
			set { if( !this.IsDisposed ) base.Enabled = value; }
		}

		/// <summary>Gets or sets the text associated with this control.</summary>
		public override string Text
		{
			// A disposed control reports empty text, so logging or drawing does not touch the
			// released window.
			get { return ( !this.IsDisposed ) ? base.Text : ""; }
			set { if( !this.IsDisposed ) base.Text = value; }
		}
		#endregion
		#region Exposed Addtional Properties
		#region Frame
		/// <summary>Gets or sets the size, shape and effects of the border.</summary>
		[Category( "Appearance" )]
		[Description( "Gets or sets the size, shape and effects of the border." )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual TelvarenBorder Border
		{
			get { return _border; }
			set
			{
				if( _border != value )
				{
					_border = value;
					this.Invalidate();
				}
			}
		}

		#region Text Decoration
		/// <summary>Gets or sets the text decoration effects for the control.</summary>
		[Category( "Appearance" )]
		[Description( "Gets or sets the text decoration effects for the control." )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual TelvarenDecoration TextDecoration
		{
			get { return _textDecoration; }
			set
			{
				if( _textDecoration != value )
				{
					_textDecoration = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Background Image

		/// <summary>Gets or sets the background image displayed in the control.</summary>
		public virtual Image BackgroundImage
		{
			get { return _backgroundImage; }
			set
			{
				// References are compared, so setting the same image again does not rebuild the
				// cached copy.
				if( (object) _backgroundImage != (object) value )
				{
					_backgroundImage = value;

					// Only a Bitmap can be cached for drawing. Any other Image type leaves no
					// cached image, so BackColor is used instead.
					if( _backgroundImage is Bitmap )
						_telvarenBackgroundImage.Set( TelvarenImage.CacheBitmap( (Bitmap) _backgroundImage ) );
					else
						_telvarenBackgroundImage.Set( null );

					this.Invalidate();
				}
			}
		}
		#endregion

		#region Font

		/// <summary>Gets or sets the font of the text displayed by the control.</summary>
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				// Clearing the cached font makes TelvarenTextFont rebuild it with the new size and
				// style.
				if( base.Font != value )
				{
					base.Font = value;
					_telvarenFont = null;
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Text Color
		/// <summary>Gets or sets the foreground color (enabled) of the control.</summary>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				if( base.ForeColor != value )
				{
					base.ForeColor = value;

					if( _telvarenForeBrush != null )
					{
						_telvarenForeBrush.Dispose();
						_telvarenForeBrush = null;
					}
					this.Invalidate();
				}
			}
		}

		#endregion

		#region Back Color
		/// <summary>Gets or sets the background color for the control.</summary>
		public override Color BackColor
		{
			get { return _backColor; }
			set
			{
				if( _backColor != value )
				{
					_backColor = value;

					if( _telvarenBackBrush != null )
					{
						_telvarenBackBrush.Dispose();
						_telvarenBackBrush = null;
					}
					// Children that see through to this control must repaint when its color
					// changes, so the invalidation also reaches them rather than only this
					// control.
					InvalidateTransparent( this );
				}
			}
		}
		#endregion

		#region BackBuffered
		/// <summary>Gets or sets whether the control paints into a back buffer then paints that to the screen.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool BackBuffered
		{
			get { return _backBuffered; }
			set { _backBuffered = value; }
		}
		#endregion
		#endregion
		#region Text
		/// <summary>Gets or sets the text alignment of the control.</summary>
		[Category( "Appearance" )]
		[Description( "Positions the text on the control." )]
		[DefaultValue( typeof( TelvarenAlignment ), "TelvarenAlignment.MiddleLeft" )]
		public virtual TelvarenAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				if( _textAlign != value )
				{
					_textAlign = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>Gets the horizontal component of text alignment of the control.</summary>
		public TelvarenHorizontalAlignment HorizontalContentAlignment
		{
			get { return TelvarenConvert.ToTelvarenHorizontalAlignment( _textAlign ); }
		}

		/// <summary>Gets the vertical component of text alignment of the control.</summary>
		public TelvarenVerticalAlignment VerticalContentAlignment
		{
			get { return TelvarenConvert.ToTelvarenVerticalAlignment( _textAlign ); }
		}
		#endregion
		#region Image
		/// <summary>Gets or sets the alignment of an image displayed on the control.</summary>
		[Category( "Appearance" )]
		[Description( "Positions the foreground image on the control." )]
		[DefaultValue( typeof( TelvarenAlignment ), "TelvarenAlignment.MiddleRight" )]
		public TelvarenAlignment ImageAlign
		{
			get { return _imageAlign; }
			set
			{
				if( _imageAlign != value )
				{
					_imageAlign = value;
					this.Invalidate();
				}
			}
		}
		#endregion
		#region Behavior
		/// <summary>Specifies whether user authentication is needed to use this control.</summary>
		[Category( "Behavior" )]
		[Description( "Specifies whether user authentication is needed to use this control." )]
		[DefaultValue( false )]
		public bool Secured
		{
			get { return _bSecured; }
			set { _bSecured = value; }
		}

		/// <summary>Gets or sets a value indicating whether the control is displayed.</summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[DefaultValue( true )]
		public bool Active
		{
			get { return _bActive; }

			set
			{
				// Active is mirrored into Visible; hiding the control through Visible alone leaves
				// Active unchanged.
				_bActive = value;
				this.Visible = value;
			}
		}

		/// <summary>Gets or sets whether the double-click action should be distinct from a single click.</summary>
		[Category( "Behavior" )]
		[Description( "Enables distinct action on double-click of the control." )]
		[DefaultValue( false )]
		public virtual bool DoubleClickEnabled
		{
			get { return _doubleClickEnabled; }
			set
			{
				if( _doubleClickEnabled != value )
				{
					_doubleClickEnabled = value;
				}
			}
		}
		#endregion
		#endregion
		#region Basic Updating Infrastructure
		/// <summary>Gets the unique name of this control, suitable for logging.</summary>
		public string UniqueName
		{
			// The name is built once and cached. Renaming or reparenting later does not change it.
			get { return _uniqueName ?? ( _uniqueName = GetUniqueName() ); }
		}

		/// <summary>
		/// This builds a dotted path from the outermost parent down to this control's name. It
		/// stops at a disposed parent, and marks that point with a "DISPOSED." prefix.
		/// </summary>
		private string GetUniqueName()
		{
			string parentNames = this.Name;
			for( Control ctrl = this.Parent ; ctrl != null ; ctrl = ctrl.Parent )
			{
				if( ctrl.IsDisposed )
				{
					parentNames = "DISPOSED." + parentNames;
					break;
				}
				parentNames = ctrl.Name + "." + parentNames;
			}
			return parentNames;
		}

		/// <summary>Register this control at the start of a batch of updates.</summary>
		public virtual void BeginUpdate()
		{
			// The update count is guarded by this object's lock, so begin and end calls from other
			// threads keep a consistent count.
			lock( this )
			{
				++_updateCount;
			}
		}

		/// <summary>Register this control at the end of a batch of updates.</summary>
		public virtual void EndUpdate()
		{
			lock( this )
			{
				// Extra EndUpdate calls cannot drive the count below zero. Only the call that
				// reaches zero triggers a repaint.
				if( _updateCount > 0 && --_updateCount == 0 )
				{
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Graphics
		/// <summary>Responds to the window changing from disabled to enabled or vice versa.</summary>
		protected override void OnEnabledChanged( EventArgs e )
		{
			this.Invalidate();
			base.OnEnabledChanged( e );
		}

		/// <summary>Responds to the window getting bigger or smaller by redoing the view.</summary>
		protected override void OnResize( EventArgs e )
		{
			// A resize changes what transparent children see behind them, so they are invalidated
			// as well.
			InvalidateTransparent( this );
			base.OnResize( e );
		}

		/// <summary>
		/// Invalidation spreads to children that would otherwise keep stale pixels from this
		/// control. These are children with a transparent back color, which are walked recursively,
		/// and children of this type with an indent or rounded corners, which show the parent at
		/// their edges.
		/// </summary>
		private static void InvalidateTransparent( Control ctrl )
		{
			ctrl.Invalidate();
			foreach( Control child in ctrl.Controls )
			{
				if( child.BackColor.A < 255 )
					InvalidateTransparent( child );
				else if( child is TelvarenControl )
				{
					TelvarenControl theChild = (TelvarenControl) child;
					if( ( theChild.Border.IndentSize > 0 ) || theChild.Border.HasRoundedCorners )
						theChild.Invalidate();
				}
			}
		}

		/// <summary>Prevent base class from drawing the control.</summary>
		/// <param name="e">Context for drawing.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnPaintBackground( PaintEventArgs e )
		{
			// This is intentionally blank.
			// We don't actually want to allow the base class to do any drawing,
			// because we only draw to the graphics buffer, and this method actually
			// receives the graphics buffer, rather than the whole screen.
		}

		/// <summary>Draws a beveled rectangle using the specified surface and bounds.</summary>
		/// <param name="surface">The surface on which to draw.</param>
		/// <param name="rect">The bounds within which to draw.</param>
		protected void DrawIndent( ITelvarenSurface surface, TelvarenRectangleF rect )
		{
			// An indent is drawn only when IndentSize is positive. Its color comes from the
			// parent's background, or graphite if no parent service is found, so the bevel blends
			// with what surrounds it.
			if( this.Border.IndentSize > 0 )
			{
				using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "Indent" ) )
				{
					ITelvarenPaintBackgroundService paintService = PaintBackgroundService;
					TelvarenColor color = ( paintService != null ) ? paintService.PaintBackgroundColor : TelvarenColors.Graphite;

					if( this.Border.Shape == TelvarenBorderShape.None )
						TelvarenDrawing.Draw3DSquareRectangle( surface, rect, this.Border.IndentSize, color, false, false, false, false );
					else if( this.Border.Shape == TelvarenBorderShape.Strip )
						TelvarenDrawing.Draw3DStrip( surface, rect, this.Border.IndentSize, color, false, false, false, false );
					else
						TelvarenDrawing.Draw3DRoundRectangle( surface, rect, this.Border.IndentSize, this.CornerRadius, color, false, false, false, false );
				}
			}
		}

		/// <summary>Draws a surface using the specified surface and colors.</summary>
		/// <param name="surface">Specifies the surface to draw into.</param>
		/// <param name="rect">Specifies the bounds in the surface to draw within.</param>
		/// <param name="bgBrush">Specifies the brush to fill the body with, or null for no fill.</param>
		/// <remarks>Calls the 7-parameter <see cref="DrawControlBody"/>, specifying
		/// the control's <see cref="Border"/> <see cref="TelvarenBorder.Inset">insets</see>
		/// as the value for the <em>bPushed</em> parameter, <em>true</em> for filling and outlining,
		/// and <em>false</em> for dimming. Derived classes that have toggle state should override this
		/// method, supplying their own toggle state to get special highlighting for
		/// user feedback for toggling.</remarks>
		protected virtual void DrawControlBody( ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush )
		{
			this.DrawControlBody( surface, rect, bgBrush, this.Border.Inset, true, true, false );
		}

		/// <summary>Draws a surface using the specified surface and colors.</summary>
		/// <param name="surface">Specifies the surface to draw into.</param>
		/// <param name="rect">Specifies the size and location to draw in the surface.</param>
		/// <param name="bgBrush">Specifies the brush to fill the body with, or null for no fill.</param>
		/// <param name="bPushed">Specifies whether the highlighting should appear pushed.</param>
		/// <param name="bFill">Whether or not to paint the interior surface.</param>
		/// <param name="bOutline">Whether or not to paint outline of the surface.</param>
		/// <param name="bDim">Whether or not to dim the surface.</param>
		protected virtual void DrawControlBody( ITelvarenSurface surface,
			TelvarenRectangleF rect,
			ITelvarenBrush bgBrush,
			bool bPushed,
			bool bFill,
			bool bOutline,
			bool bDim )
		{
			// When a background image is set, the body is not drawn, so the image painted as
			// background stays visible.
			if( this.TelvarenBackgroundImage != null )
				return;

			using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "Body" ) )
			{
				if( bgBrush != null )
				{
					// Curved borders draw a 3D edge whose light and dark sides follow the pushed
					// state. Other effects use a flat fill.
					if( this.Border.Effect == TelvarenBorderEffect.Curved )
					{
						switch( this.Border.Shape )
						{
							case TelvarenBorderShape.None:
							default:
								TelvarenDrawing.Draw3DSquareRectangle( surface,
									rect,
									this.Border.Size,
									bgBrush.Color,
									!bPushed,
									bFill,
									bOutline,
									bDim );
								break;
							case TelvarenBorderShape.Strip:
								TelvarenDrawing.Draw3DStrip( surface,
									rect,
									this.Border.Size,
									bgBrush.Color,
									!bPushed,
									bFill,
									bOutline,
									bDim );
								break;
							case TelvarenBorderShape.RoundCorners:
							case TelvarenBorderShape.Oval:
								// The body sits inside the indent, so its radius is reduced by the
								// indent size to stay concentric with the outer edge.
								TelvarenDrawing.Draw3DRoundRectangle( surface,
									rect,
									this.Border.Size,
									this.CornerRadius - this.Border.IndentSize,
									bgBrush.Color,
									!bPushed,
									bFill,
									bOutline,
									bDim );
								break;
						}
					}
					else
					{
						switch( this.Border.Shape )
						{
							case TelvarenBorderShape.None:
							case TelvarenBorderShape.Strip:
							default:
								surface.FillRectangle( bgBrush, rect );
								break;
							case TelvarenBorderShape.RoundCorners:
							case TelvarenBorderShape.Oval:
								surface.FillRoundRectangle( bgBrush,
									rect,
									new TelvarenVector2F( this.CornerRadius - this.Border.IndentSize,
										this.CornerRadius - this.Border.IndentSize ) );
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The back buffer is kept from one paint to the next. It is rebuilt when its size no
		/// longer matches the control, or when the parent's buffer it was cut from has been
		/// disposed.
		/// </summary>
		private ITelvarenImage BackImage
		{
			get
			{
				TelvarenControl parent = this.Parent as TelvarenControl;
				if( parent != null )
				{
					ITelvarenImage parentBackBuffer = parent.BackImage;
				}

				if( _parentBackImage != null && _parentBackImage.IsDisposed )
				{
					this._backImage.Dispose();
					this._backImage = null;
				}

				// A resize changes Width or Height, so the old buffer is discarded here and a new
				// one of the current size is made below.
				if( _backImage != null )
				{
					TelvarenRectangleF r = this._backImage.Bounds;
					if( r.SizeX != this.Width || r.SizeY != this.Height )
					{
						this._backImage.Dispose();
						this._backImage = null;
					}
				}

				if( this._backImage == null )
				{
					// A child of another control of this type does not get its own memory. Its
					// buffer is a window into the parent's buffer, offset by this control's Left
					// and Top.
					if( parent != null )
					{
						this._parentBackImage = parent.BackImage;

						// Avoid creating a clipping region
						TelvarenRectangle bounds = new TelvarenRectangle( this._parentBackImage.BufferBounds.X + this.Left,
							this._parentBackImage.BufferBounds.Y + this.Top,
							this.Width,
							this.Height );
						// The window is clipped to the parent's buffer. For example, a 50x20 child
						// at Left 180 inside a 200-wide parent gets a buffer only 20 wide.
						bounds = TelvarenRectangle.Intersect( bounds, _parentBackImage.BufferBounds );

						// The view's own bounds start at the origin, so the child draws in its own
						// coordinates while the pixels land in the parent's buffer.
						TelvarenRectangle sourceBounds = new TelvarenRectangle( TelvarenVector2.Empty, bounds.Size );
						this._backImage = new TelvarenImage( sourceBounds,
							TelvarenCoordinateOrientation.TopLeftOrigin,
							parent.BackImage.Buffer,
							bounds );
					}
					else
					{
						// A top-level control allocates its own image, the full size of the
						// control, in the configured UI image format.
						_backImage = new TelvarenImage( new TelvarenVector2( this.Width, this.Height ),
							TelvarenApplication.ImageConfiguration.ImageUIFormat );
						TelvarenTrace.TraceVerbose( this.ToString() + " created back buffer " + _backImage.Bounds.Size );
					}
				}

				return this._backImage;
			}
		}

		/// <summary>Paints the control, through a back buffer if <see cref="BackBuffered"/> is set.</summary>
		/// <param name="e">Context for drawing.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected sealed override void OnPaint( PaintEventArgs e )
		{
			// Empty clip region? There's nothing to paint
			Rectangle screenClipBounds = e.ClipRectangle;
			if( screenClipBounds.IsEmpty ) return;

			// Later code assumes _updateCount == 0, so check that
			lock( this )
			{
				// A control inside a BeginUpdate/EndUpdate batch skips painting entirely. The
				// final EndUpdate that brings the count back to zero invalidates, so the skipped
				// paint is made up then.
				if( _updateCount > 0 ) return;
			}
			// Drawing a parent's background can lead back into this control's paint. This flag
			// stops that nested call, so the back buffer and the surfaces are never drawn into
			// twice at once.
			if( _painting )
			{
				TelvarenTrace.TraceWarning( "Reentrant call to TelvarenControl.OnPaint" );
				return;
			}

			// The flag is cleared in the finally block, so an exception thrown while drawing never
			// leaves the control unable to paint again.
			_painting = true;
			try
			{
				// Log the repaint if we're doing verbose tracing
				bool verbose = TelvarenTrace.Switch.TraceVerbose;
				try
				{
					if( verbose ) TelvarenTrace.TraceWithTimestamp( ">{0}.OnPaint {1}", this, (TelvarenRectangle) e.ClipRectangle );
				}
				catch { }

				using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "Drawing" ) )
				{
					// The control registers with the user-interface monitor only on its first real
					// paint, not when it is constructed. Dispose unregisters it again.
					if( !_painted )
					{
						_painted = true;
						TelvarenUserInterfaceMonitor.Listen( this );
					}

					// All drawing is clipped to the part of the client area that Windows asked to
					// repaint. For example, a 100x40 control with a clip of (90,0,30,40) is drawn
					// only within (90,0,10,40).
					TelvarenRectangleF clipBounds = TelvarenRectangleF.Intersect( (TelvarenRectangleF) ClientRectangle, (TelvarenRectangleF) e.ClipRectangle );

					// In the back-buffered path, background and content are drawn into an image
					// first, and only the clipped region is then copied to the screen. This avoids
					// visible flicker between the background pass and the content pass.
					if( this._backBuffered )
					{
						// Create a buffer for drawing
						ITelvarenImage screenBuffer = this.BackImage;
						using( var buffer = TelvarenDrawing.CreateSurface( screenBuffer ) )
						{
							buffer.ClipBounds = clipBounds;
							using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "PaintBackground" ) )
								this.OnPaintBackground( buffer );

							using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "Paint" ) )
								this.OnPaint( buffer );
						}

						{   // Copy the buffer to the screen
							// Source and destination rectangles are the same. This works because
							// the back buffer uses the control's own client coordinates, with its
							// origin at the top-left.
							using( BackToFrontTiming() )
								using( var screen = TelvarenDrawing.CreateSurface( e.Graphics ) )
									screen.DrawImage( screenBuffer,
										clipBounds,
										clipBounds );
						}
					}
					else
					{
						// Without a back buffer, the background and content are drawn straight
						// onto the window's Graphics, in the same order and with the same clip.
						using( var surface = TelvarenDrawing.CreateSurface( e.Graphics ) )
						{
							surface.ClipBounds = clipBounds;
							using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "PaintBackground" ) )
								this.OnPaintBackground( surface );

							using( TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "Paint" ) )
								this.OnPaint( surface );
						}
					}
				}

				try
				{
					if( verbose ) TelvarenTrace.TraceWithTimestamp( "<{0}.OnPaint", this );
				}
				catch { }
				// The base OnPaint runs last, so Paint event subscribers draw on top of everything
				// this control has drawn.
				base.OnPaint( e );
			}
			catch( Exception ex )
			{
				// Paint exceptions are logged and swallowed, so a faulty draw of one control does
				// not bring down the message loop.
				TelvarenTrace.TraceError( "Exception in " + GetType().Name + ".OnPaint: " + ex.ToString() );
			}
			finally
			{
				_painting = false;
			}
		}

		/// <summary>Tracks time from back buffer to hitting final screen surface</summary>
		/// <returns>An object that ends the timing when disposed.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual IDisposable BackToFrontTiming()
		{
			return TelvarenTraceControls.GUI.TelvarenControls.TraceBlock( "BackToFront" );
		}

		/// <summary>Paints the control background to the specified surface, e.g.
		/// at the end of processing OnPaint handler.</summary>
		/// <param name="surface">The surface to paint into.</param>
		protected virtual void OnPaintBackground( ITelvarenSurface surface )
		{
			PaintControlBackground( new TelvarenRectangleF( 0, 0, Width, Height ), new TelvarenVector2F( 0, 0 ), surface );
		}

		/// <summary>Paints the control at the end of processing OnPaint handler.</summary>
		/// <param name="surface">The surface to paint into.</param>
		/// <remarks>Called after the background has been painted into the same surface.</remarks>
		protected virtual void OnPaint( ITelvarenSurface surface )
		{
			// Derived classes would normally handle this function instead of OnPaint(PaintEventArgs e).
		}

		/// <summary>Draws the specified text on the specified surface using the specified text formatting, with
		/// a drop shadow if specified.</summary>
		/// <param name="surface">The <see cref="ITelvarenSurface"/> to draw into.</param>
		/// <param name="textToDraw">The string of text to draw.</param>
		/// <param name="textBounds">The bounds to draw the text within.</param>
		/// <param name="bShadow">Whether a drop shadow should be drawn or not.</param>
		/// <param name="fgBrush">The <see cref="TelvarenBrush"/> containing the drawing color for the text.</param>
		/// <param name="bgBrush">The <see cref="TelvarenBrush"/> containing the drawing color for the text drop shadow.</param>
		protected virtual void DrawControlText( ITelvarenSurface surface,
			string textToDraw,
			TelvarenRectangleF textBounds,
			bool bShadow,
			ITelvarenBrush fgBrush,
			ITelvarenBrush bgBrush )
		{
			// The glow image is passed by reference, so the drawing helper can create or replace
			// it and reuse it on later paints.
			TelvarenDrawing.DrawFormattedText( surface,
				textToDraw,
				this.TelvarenTextFont,
				textBounds,
				fgBrush,
				bgBrush,
				this.HorizontalContentAlignment,
				this.VerticalContentAlignment,
				this.Border.Margin,
				this.TextDecoration,
				this.Enabled,
				ref _glowImage,
				PaintControlBackgroundColor );
		}

		/// <summary>Adjusts the text bounds to accomodate the specified foreground image position
		/// on the control.</summary>
		/// <param name="textBounds">The bounds not taking into account the image.</param>
		/// <param name="image">The image that is potentiall being centered on top of the text.</param>
		/// <remarks>
		///	<para>
		///		If the foreground image has alignment <see cref="TelvarenAlignment.MiddleRight"/>,
		///		then the control's text will be displayed as if the width of the image were subtracted
		///		from the width of the control, aligned to the left, middle, or right, as defined by
		///		the control's <see cref="TextAlign"/>) property.
		///	</para>
		///	<para>
		///		If the foreground image has alignment <see cref="TelvarenAlignment.MiddleLeft"/>,
		///		then the control's text will start at the right edge of the image.
		///		Any <see cref="TextAlign"/> that gets specified will be ignored for this case.
		///	</para>
		///	<para>
		///		If the foreground image has alignment <see cref="TelvarenAlignment.TopCenter"/>,
		///		then the control's text will be displayed as if the height of the image were subtracted
		///		from the height of the control, aligned to the top, middle, or bottom, as defined by the 
		///		control's <see cref="TextAlign"/> property.
		///	</para>
		///	<para>
		///		If the foreground image has alignment <see cref="TelvarenAlignment.BottomCenter"/>,
		///		then the control's text will start at the bottom edge of the image.
		///		Any <see cref="TextAlign"/> that gets specified will be ignored for this case.
		///	</para>
		/// </remarks>
		protected void AdjustTextBoundsForImage( ref TelvarenRectangleF textBounds, ITelvarenImage image )
		{
			// A null or zero-size image leaves the bounds unchanged.
			if( image == null || image.Bounds.IsZeroSize )
				return;

			TelvarenVector2F imageSize = image.Bounds.Size;

			TelvarenStringFormat alignment = TelvarenDrawing.GetFormat( ImageAlign );

			// Horizontal placement is checked first, so an image aligned to the left or right
			// never also shrinks the height. The space given up is the image size plus a margin on
			// both sides. For example, a 24-wide image with a margin of 3 removes 30 pixels.
			if( alignment.HorizontalAlignment == TelvarenHorizontalAlignment.Right )
			{
				textBounds.SizeX -= imageSize.X + 2 * Border.Margin;
			}
			else if( alignment.HorizontalAlignment == TelvarenHorizontalAlignment.Left )
			{
				textBounds.SizeX -= imageSize.X + 2 * Border.Margin;
				// For a left image, the text also starts after the image and its margins.
				textBounds.X += imageSize.X + 2 * Border.Margin;
			}
			else if( alignment.VerticalAlignment == TelvarenVerticalAlignment.Bottom )
			{
				textBounds.SizeY -= imageSize.Y + 2 * Border.Margin;
			}
			else if( alignment.VerticalAlignment == TelvarenVerticalAlignment.Top )
			{
				textBounds.SizeY -= imageSize.Y + 2 * Border.Margin;
				// For a top image, the text starts below the image and its margins.
				textBounds.Y += imageSize.Y + 2 * Border.Margin;
			}
		}

		/// <summary>Helper function for painting background that does not include any children recursion.</summary>
		/// <param name="bounds">The space to fill, ignoring our own size, but using our children as the containment if we have children.</param>
		/// <param name="sourceOffset">The amount to adjust by, since these numbers are source coordinates, from origin of destination fill region.</param>
		/// <param name="surface">The surface to paint into.</param>
		protected virtual void PaintControlBackground( TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface )
		{
			// The parent's background is painted first, because anything outside this control's
			// opaque body must show through. That includes transparent back colors and rounded
			// corners.
			int cornerRadius = this.CornerRadius;
			// first paint our parent, unless the bounds lie entirely within our opaque body
			TelvarenRectangleF innerRect = new TelvarenRectangleF( -sourceOffset.X + cornerRadius,
				-sourceOffset.Y + cornerRadius,
				Width - 2 * cornerRadius,
				Height - 2 * cornerRadius );
			// The parent paint is skipped only when this control has an opaque back brush and the
			// requested bounds lie wholly inside that inner rect.
			if( this.TelvarenBackBrush == null || this.BackColor.A < 255 || !innerRect.Contains( bounds ) )
			{
				ITelvarenPaintBackgroundService parentPainter = this.PaintBackgroundService;
				// This check keeps a control that resolves to itself as its own painter from
				// recursing forever.
				if( parentPainter != null && parentPainter != (ITelvarenPaintBackgroundService) this )
					parentPainter.PaintBackground( bounds,
						sourceOffset + new TelvarenVector2F( this.Left, this.Top ),
						surface );
			}

			// then paint our background image or back brush, which may composite with the parent painted above
			ITelvarenImage image = this._telvarenBackgroundImage.Get();
			// A background image takes precedence over BackColor. It is tiled across the requested
			// bounds, aligned to the control's origin through the source offset.
			if( image != null )
			{
				// A zero-size control has nothing to tile, so the tiling is skipped.
				if( this.Width > 0 && this.Height > 0 )
				{
					TelvarenDrawing.TileImage( surface,
						image,
						bounds,
						image.Bounds,
						image.Bounds.Location - sourceOffset );
				}
			}
			else if( this.BackColor.A > 0 )
			{
				TelvarenRectangleF outerRect = new TelvarenRectangleF( -sourceOffset.X,
					-sourceOffset.Y,
					this.Width,
					this.Height );
				// The total border size is used as the inset. For example, a total size of 4 on a
				// 100x40 control leaves a 92x32 area that can be filled as a plain rectangle.
				int indent = this.Border.TotalSize;
				TelvarenRectangleF backRect = new TelvarenRectangleF( -sourceOffset.X + indent,
					-sourceOffset.Y + indent,
					Width - 2 * indent,
					Height - 2 * indent );
				// A plain rectangle fill is enough when the request lies inside the border, or
				// when there are no rounded corners. Otherwise the whole control is filled as a
				// rounded rectangle, so the corners keep the parent's background painted above.
				if( backRect.Contains( bounds ) || cornerRadius <= 0 )
				{
					surface.FillRectangle( TelvarenBackBrush, bounds );
				}
				else
				{
					int rad = cornerRadius;
					surface.FillRoundRectangle( TelvarenBackBrush, outerRect, new TelvarenVector2F( rad, rad ) );
				}
			}
		}

		/// <summary>Gets the color that TelvarenControls paint for their "background"
		/// color in their <see cref="PaintControlBackground(TelvarenRectangleF, TelvarenVector2F, ITelvarenSurface)">internal
		/// paint routines</see>.</summary>
		/// <returns>The TelvarenColor that the TelvarenControl uses to paint its
		/// background.</returns>
		protected virtual TelvarenColor PaintControlBackgroundColor
		{
			get
			{
				// An opaque or partly opaque BackColor is used as is. Otherwise the parent's color
				// is used, or graphite if there is no parent painter.
				if( this.BackColor.A > 0 )
					return new TelvarenColor( this.BackColor.ToArgb() );

				ITelvarenPaintBackgroundService parentPainter = this.PaintBackgroundService;

				return ( parentPainter != null )
					? parentPainter.PaintBackgroundColor
					: TelvarenColors.Graphite;
			}
		}
		#endregion

		#region ITelvarenPaintBackgroundService

		void ITelvarenPaintBackgroundService.PaintBackground( TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface )
		{
			this.PaintControlBackground( bounds, sourceOffset, surface );
		}

		/// <summary>Gets the color used to paint background by the TelvarenControl.</summary>
		/// <returns>The color used by TelvarenControls to paint their backgrounds.</returns>
		TelvarenColor ITelvarenPaintBackgroundService.PaintBackgroundColor
		{
			get { return PaintControlBackgroundColor; }
		}
		#endregion

		#region ITelvarenServiceProvider Members

		/// <summary>
		/// Gets a service container by querying the parent if not implemented by this control.
		/// </summary>
		/// <param name="serviceType">The service to retrieve.</param>
		/// <returns>An object that implements the requested service.</returns>
		protected virtual object InternalGetService( Type serviceType )
		{
			// Every control of this type paints its own background, so the background service is
			// always answered by this control itself.
			if( serviceType == typeof( ITelvarenPaintBackgroundService ) )
				return this;

			if( serviceType == typeof( ITelvarenEditService ) ||
				serviceType == typeof( ITelvarenLogonService ) )
			{
				// Edit and logon services are asked of the nearest ancestor that provides
				// services. The answer is null if there is none.
				for( Control p = this.Parent; p != null; p = p.Parent )
				{
					ITelvarenServiceProvider telvarenParent = p as ITelvarenServiceProvider;
					if( telvarenParent != null )
						return telvarenParent.GetService( serviceType );
				}
				return null;
			}

			return TelvarenComponentBase.GetDefaultService( this, serviceType );
		}

		object ITelvarenServiceProvider.GetService( Type serviceType )
		{
			return this.InternalGetService( serviceType );
		}

		event EventHandler ITelvarenServiceProvider.ServicesChanged
		{
			// these are ignored
			add { }
			remove { }
		}
		#endregion
		#region Accessibility

		/// <summary>
		/// Creates the instance of the named UIA provider class.
		/// When the class cannot be found in the current execution context, 
		/// the shared library is loaded and the constructor invoked via
		/// reflection. 
		/// </summary>
		/// <param name="telvarenProviderName">The full name of the provider type to create.</param>
		/// <returns> A valid UI Automation provider, or null if none could be created. </returns>
		protected IRawElementProviderFragment CreateProvider( string telvarenProviderName )
		{
			IRawElementProviderFragment provider = null;

			// Attempt to locate the requested type in this execution context.
			Type telvarenProvider = Type.GetType( telvarenProviderName, false /* Don't throw exception on error */ );

			if( telvarenProvider == null )
			{
				string assemblyName = "";
				bool outsideOwnFolder = false;

				if( System.IO.File.Exists( "Cognex.Telvaren.Controls.UIA.dll" ) )
				{
					assemblyName = System.IO.Path.GetFullPath( "Cognex.Telvaren.Controls.UIA.dll" );
					outsideOwnFolder = true;
				}
				else
				{
					assemblyName = System.IO.Path.GetDirectoryName( new Uri( Assembly.GetExecutingAssembly().GetName().CodeBase ).LocalPath );
					assemblyName = System.IO.Path.Combine( assemblyName, "Cognex.Telvaren.Controls.UIA.dll" );
					if( !System.IO.File.Exists( assemblyName ) )
					{
						// The library is in the USB root
						assemblyName = System.IO.Path.Combine(
							TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath(),
							"Cognex.Telvaren.Controls.UIA.dll" );

						if( !System.IO.File.Exists( assemblyName ) )
						{
							// If the library is found nowhere, there is no provider and null is
							// returned without an exception.
							return null;
						}
						outsideOwnFolder = true;
					}
				}

				// Attempt to load the library and requested type into this context.
				try
				{
					// A failure to load the assembly leaves the provider type null, so the method
					// returns null.
					Assembly assembly = Assembly.Load( new AssemblyName() { CodeBase = assemblyName } );
					if( outsideOwnFolder && !HasSamePublisher( assembly ) )
						return null;
					telvarenProvider = assembly.GetType( telvarenProviderName, false );
				}
				catch( Exception )
				{
				}
			}

			// Attempt to create an instance of the requested type, which should derive 
			// from TelvarenControlProvider.
			if( telvarenProvider != null )
			{
				// All TelvarenControlProviders should have a single constructor that takes a TelvarenControl.
				ConstructorInfo cinfo = telvarenProvider.GetConstructor( new Type[] { typeof( TelvarenControl ) } );
				if( cinfo != null )
					provider = cinfo.Invoke( new object[] { this } ) as IRawElementProviderFragment;
			}

			return provider;
		}

		internal static bool HasSamePublisher( Assembly assembly )
		{
			byte[] expected = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
			byte[] actual = assembly.GetName().GetPublicKeyToken();
			if( expected == null || expected.Length == 0 || actual == null || actual.Length != expected.Length )
				return false;
			for( int i = 0; i < expected.Length; i++ )
				if( expected[i] != actual[i] )
					return false;
			return true;
		}

		/// <summary>
		/// Gets the IRawElementProviderFragment-derived class created on first use to expose a
		/// control programattically.  
		/// </summary>
		public virtual IRawElementProviderFragment Provider
		{
			get
			{
				// A failed creation leaves the field null, so every access tries the lookup again.
				if( _provider == null )
					_provider = CreateProvider( "Cognex.Telvaren.Controls.UIA.TelvarenControlProvider" );

				return _provider;
			}
		}
		#endregion
		#region Private Variables
		private Color _backColor = Color.Gray;
		private Color _disabledForeColor = Color.DarkGray;
		private TelvarenBorder _border = new TelvarenBorder();
		private TelvarenDecoration _textDecoration = new TelvarenDecoration();
		private ITelvarenBrush _telvarenDisabledBrush = null;
		private TelvarenAlignment _imageAlign = TelvarenAlignment.MiddleRight; // Default align image right
		private TelvarenAlignment _textAlign = TelvarenAlignment.MiddleLeft;   // Default align text left
		private Image _backgroundImage = null;
		private bool _bActive = true;

		private TelvarenModifierKeys _mouseModifiers = 0;

		/// <summary>
		/// The cached background image is held through a reference handle, and set only from
		/// BackgroundImage.
		/// </summary>
		private TelvarenReferenceHandle<ITelvarenImage> _telvarenBackgroundImage = new TelvarenReferenceHandle<ITelvarenImage>();
		private ITelvarenFont _telvarenFont = null;
		private ITelvarenBrush _telvarenForeBrush = null;
		private ITelvarenBrush _telvarenBackBrush = null;

		private bool _bSecured = false;
		private bool _doubleClickEnabled = false;
		private int _updateCount = 0;
		/// <summary>
		/// Back buffering is on unless turned off.
		/// </summary>
		private bool _backBuffered = true;
		private bool _allowUserInput = true;

		// for painting
		private bool _painting = false;
		private bool _painted = false;
		private ITelvarenImage _parentBackImage = null;
		private ITelvarenImage _backImage = null;
		protected ITelvarenImage _glowImage = null;
		private string _uniqueName = null;

		// For UIA support
		protected IRawElementProviderFragment _provider = null;

		#endregion

	}
}
