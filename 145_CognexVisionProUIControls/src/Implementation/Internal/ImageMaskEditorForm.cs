/*
 * Hosts an ImageMaskEdit control in a dialog with OK, Cancel and Apply buttons, and keeps that
 * control in step with a shared IImageMaskEditorArgs object. The constructor copies the image,
 * mask, mask offset, tooltip flag and tool name from the args into the control and the caption,
 * then subscribes to each change event so that later updates follow the same path. Apply and OK
 * raise the public Apply event between the control's OnApplying and OnApplied calls, and OK then
 * closes the form. Subclasses decide how the tooltip setting is changed.
 */
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;
using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Abstract because SetShowToolTips has no body here, so only subclasses can be created.
	/// </summary>
	public abstract class ImageMaskEditorForm : Form
	{
		/// <summary>
		/// A read-only view with change events: the form only reads these values and listens for
		/// changes, and never writes them.
		/// </summary>
		protected interface IImageMaskEditorArgs
		{
			event EventHandler ImageChanged;
			event EventHandler MaskChanged;
			event EventHandler MaskOffsetChanged;
			event EventHandler ShowToolTipsChanged;
			event EventHandler ToolNameChanged;
			IImage Image { get; }
			Image8Grey Mask { get; }
			Point MaskOffset { get; }
			bool ShowToolTips { get; }
			string ToolName { get; }
		}

		/// <summary>
		/// Default args holder whose Set methods update a value and raise its event only when the
		/// new value differs from the current one.
		/// </summary>
		protected class ImageMaskEditorArgs : IImageMaskEditorArgs
		{
			/// <summary>
			/// Gives an empty tool name, no image, no mask, an offset of (0,0) and tooltips off.
			/// </summary>
			public ImageMaskEditorArgs()
				: this("", null, null, new Point(0, 0), false) { }

			public ImageMaskEditorArgs(string toolName, IImage image, Image8Grey mask, Point maskOffset, bool showToolTips)
			{
				ToolName = toolName;
				Image = image;
				Mask = mask;
				MaskOffset = maskOffset;
				ShowToolTips = showToolTips;
			}

			public string ToolName { get; private set; }

			public event EventHandler ToolNameChanged;
			public IImage Image { get; private set; }
			public event EventHandler ImageChanged;

			public Image8Grey Mask { get; private set; }
			public event EventHandler MaskChanged;
			public Point MaskOffset { get; private set; }

			public event EventHandler MaskOffsetChanged;

			public bool ShowToolTips { get; private set; }
			public event EventHandler ShowToolTipsChanged;

			public void SetImage(IImage image)
			{
				// Compared with StaticUtilities.IsSameReference, so passing the current image
				// again raises no event and does not push the image to the control again.
				if (!StaticUtilities.IsSameReference(image, Image))
				{
					Image = image;
					OnImageChanged();
				}
			}

			public void SetMask(Image8Grey mask)
			{
				if (!StaticUtilities.IsSameReference(mask, Mask))
				{
					Mask = mask;
					OnMaskChanged();
				}
			}

			public void SetMaskOffset(Point maskOffset)
			{
				// Point equality compares X and Y, so changing (3,4) to (3,4) raises nothing.
				if (maskOffset != MaskOffset)
				{
					MaskOffset = maskOffset;
					OnMaskOffsetChanged();
				}
			}

			public void SetShowToolTips(bool showToolTips)
			{
				if (showToolTips != ShowToolTips)
				{
					ShowToolTips = showToolTips;
					OnShowToolTipsChanged();
				}
			}

			public void SetToolName(string toolName)
			{
				// String != compares contents, so an equal name built separately raises no event.
				if (toolName != ToolName)
				{
					ToolName = toolName;
					OnToolNameChanged();
				}
			}

			private void OnImageChanged()
			{
				// The handler is copied to a local first so that an unsubscribe between the null
				// check and the call cannot leave a null delegate.
				var handler = ImageChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}

			private void OnMaskChanged()
			{
				var handler = MaskChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}

			private void OnMaskOffsetChanged()
			{
				var handler = MaskOffsetChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}

			private void OnShowToolTipsChanged()
			{
				var handler = ShowToolTipsChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}

			private void OnToolNameChanged()
			{
				var handler = ToolNameChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The single source of editor state; the constructor sets it and it is never replaced.
		/// </summary>
		protected readonly IImageMaskEditorArgs MArgs;

		#region Public members
		public ImageMaskEditorForm()
			: this(new ImageMaskEditorArgs())
		{ }

		protected ImageMaskEditorForm(IImageMaskEditorArgs args)
		{
			// Rejects null before anything else, because every later step reads MArgs.
			if (args == null)
				throw new ArgumentNullException();
			MArgs = args;

			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Must run after InitializeComponent, which creates the buttons whose designer
			// placeholder texts this replaces.
			LocalizeStrings();

			// The caption resource is a format string with the tool name as argument {0};
			// mArgs_ToolNameChanged rebuilds the caption the same way.
			Text = string.Format(Properties.Resources.RkImageMaskEditorFormCaption, MArgs.ToolName);

			// Add tool name sensor
			MArgs.ToolNameChanged += mArgs_ToolNameChanged;

			// Add image and mask reference
			imeControl.Image = MArgs.Image;
			// Each value is pushed once and then subscribed, so the control is correct before the
			// first change event fires.
			MArgs.ImageChanged += mArgs_ImageChanged;

			imeControl.MaskImage = MArgs.Mask;
			MArgs.MaskChanged += mArgs_MaskChanged;

			imeControl.SetXyOffsets(MArgs.MaskOffset.X, MArgs.MaskOffset.Y);
			MArgs.MaskOffsetChanged += mArgs_MaskOffsetChanged;

			// Tooltip setup
			imeControl.ShowToolTips = MArgs.ShowToolTips;
			MArgs.ShowToolTipsChanged += mArgs_ShowToolTipsChanged;

			btnOK.Click += btnOK_Click;
			btnCancel.Click += btnCancel_Click;
			btnApply.Click += btnApply_Click;
		}

		public event EventHandler Apply;

		public bool ShowToolTips
		{
			get { return MArgs.ShowToolTips; }
			// The getter returns the new value only after the subclass's SetShowToolTips updates
			// MArgs.
			set { SetShowToolTips(value); }
		}

		/// <summary>
		/// Cancel stays enabled either way, so the dialog can still be dismissed.
		/// </summary>
		public void ChangeButtonStates(Boolean state)
		{
			btnOK.Enabled = state;
			btnApply.Enabled = state;
		}

		//Constant for the close button
		const int CsNoClose = 0x200;

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// ORs the flag into the existing class style, so the other bits from
				// base.CreateParams are kept.
				cp.ClassStyle |= CsNoClose;
				return cp;
			}
		}

		protected abstract void SetShowToolTips(bool showToolTips);
		#endregion

		#region Protected members
		protected virtual void OnApply()
		{
			// The control gets OnApplying before the Apply handlers run and OnApplied after they
			// all return.
			imeControl.OnApplying();

			// Event hoisting.
			var handler = Apply;
			if (handler != null)
				handler(this, EventArgs.Empty);

			imeControl.OnApplied();
		}
		#endregion

		#region Event handlers
		private void btnApply_Click(object sender, EventArgs e)
		{
			OnApply();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// OK applies first and then closes; Cancel closes without applying.
			OnApply();
			Close();
		}

		private void LocalizeStrings()
		{
			btnOK.Text = Properties.Resources.RkbtnOK;
			btnCancel.Text = Properties.Resources.RkbtnCancel;
			btnApply.Text = Properties.Resources.RkImageMaskApply;
		}

		private void mArgs_ImageChanged(object sender, EventArgs e)
		{
			// Each handler reads MArgs again instead of using the sender.
			imeControl.Image = MArgs.Image;
		}

		private void mArgs_MaskChanged(object sender, EventArgs e)
		{
			imeControl.MaskImage = MArgs.Mask;
		}

		private void mArgs_MaskOffsetChanged(object sender, EventArgs e)
		{
			imeControl.SetXyOffsets(MArgs.MaskOffset.X, MArgs.MaskOffset.Y);
		}

		private void mArgs_ShowToolTipsChanged(object sender, EventArgs e)
		{
			imeControl.ShowToolTips = MArgs.ShowToolTips;
		}

		private void mArgs_ToolNameChanged(object sender, EventArgs e)
		{
			Text = string.Format(Properties.Resources.RkImageMaskEditorFormCaption, MArgs.ToolName);
		}
		#endregion Event handlers
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// GetHicon creates an unmanaged icon handle that Icon.FromHandle does not take ownership
		/// of, so InitializeComponent clones the icon and then destroys the handle.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageMaskEditorForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.imeControl = new Cognex.VisionProUI.Controls.Implementation.Internal.ImageMaskEdit();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnApply = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(346, 3);
			this.btnOK.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(78, 26);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "~OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// imeControl
			// 
			this.imeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imeControl.Location = new System.Drawing.Point(0, 0);
			this.imeControl.Name = "imeControl";
			this.imeControl.Size = new System.Drawing.Size(604, 372);
			this.imeControl.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(433, 3);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(78, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "~Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 372);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(604, 32);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// btnApply
			// 
			this.btnApply.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnApply.Location = new System.Drawing.Point(520, 3);
			this.btnApply.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(78, 26);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "~Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			// 
			// ImageMaskEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(604, 404);
			this.Controls.Add(this.imeControl);
			this.Controls.Add(this.tableLayoutPanel1);
			IntPtr hIcon = Properties.Resources.Toolbar_MaskEditor.GetHicon();
			using (System.Drawing.Icon tempIcon = System.Drawing.Icon.FromHandle(hIcon))
				this.Icon = (System.Drawing.Icon)tempIcon.Clone();
			DestroyIcon(hIcon);
			this.Name = "ImageMaskEditorForm";
			this.Text = "ImageMaskEditorForm";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		// Layout
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Public, so code outside the form can reach the editor control directly.
		/// </summary>
		public ImageMaskEdit imeControl;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button btnApply;
	}
}
