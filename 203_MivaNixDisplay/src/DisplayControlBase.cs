// The base of the display controls: a WinForms control over one private display object
// (RbbtDisplayBase), to which its image, zoom, coordinate trees, transforms and Changed event forward.
using System;
using System.Windows.Forms;

namespace MivaNix.Display
{
	/// <summary>
	/// Base class of <see cref="DisplayControl"/>: the derived control creates the private display object
	/// in <see cref="_rbbtDisplayBase"/> (outside design mode); the members here forward to it.
	/// </summary>
	public abstract class DisplayControlBase : UserControl
	{
		/// <summary> Draws a record (its image and graphics) into a new bitmap of width by height pixels. </summary>
		public static System.Drawing.Image CreateRecordBitmap(MivaNix.Record record, int width, int height)
		{
			IntPtr hBitmap = Private.RbbtDisplayStatics.CreateRecordBitmap(record, width, height);
			try
			{
				return System.Drawing.Image.FromHbitmap(hBitmap);
			}
			finally
			{
				DeleteObject(hBitmap);
			}
		}

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary> The private display object; null in design mode. </summary>
		protected Private.RbbtDisplayBase _rbbtDisplayBase;

		/// <summary> True while a designer hosts the control (see <see cref="DesignerHelper.IsInDesignMode"/>). </summary>
		protected bool IsDesignMode
		{
			get { return DesignerHelper.IsInDesignMode(this); }
		}

		/// <summary> The image shown. </summary>
		public MivaNix.IImage Image
		{
			get { return Display.Image; }
			set { Display.Image = value; }
		}

		/// <summary> The zoom factor of the display. </summary>
		public double Zoom
		{
			get { return Display.Zoom; }
			set { Display.Zoom = value; }
		}

		/// <summary> Whether the automatic fit takes the graphics in as well as the image. </summary>
		public bool AutoFitWithGraphics
		{
			get { return Display.AutoFitWithGraphics; }
			set { Display.AutoFitWithGraphics = value; }
		}

		/// <summary> What the mouse wheel does on the display. </summary>
		public DisplayMouseWheelModeConstants MouseWheelMode
		{
			get { return Display.MouseWheelMode; }
			set { Display.MouseWheelMode = value; }
		}

		/// <summary> How far one turn of the mouse wheel zooms. </summary>
		public double MouseWheelSensitivity
		{
			get { return Display.MouseWheelSensitivity; }
			set { Display.MouseWheelSensitivity = value; }
		}

		/// <summary> The coordinate space tree of the display. </summary>
		public MivaNix.CoordinateSpaceTree UserDisplayTree
		{
			get { return Display.UserDisplayTree; }
		}

		/// <summary> The coordinate space tree of the pixels. </summary>
		public MivaNix.CoordinateSpaceTree UserPixelTree
		{
			get { return Display.UserPixelTree; }
		}

		/// <summary> The transform from the space fromSpace to the space toSpace. </summary>
		public MivaNix.ITransform2D GetTransform(string toSpace, string fromSpace)
		{
			return Display.GetTransform(toSpace, fromSpace);
		}

		/// <summary> Occurs when a setting of the display changes. </summary>
		public event EventHandler<MivaNix.ChangedEventArgs> Changed
		{
			add { Display.Changed += value; }
			remove { Display.Changed -= value; }
		}

		/// <summary> The private display object; a control without one (in design mode, or disposed) has none to forward to. </summary>
		private Private.RbbtDisplayBase Display
		{
			get
			{
				if (_rbbtDisplayBase == null)
					throw new System.InvalidOperationException("The display control has no display object (design mode).");
				return _rbbtDisplayBase;
			}
		}
	}
}
