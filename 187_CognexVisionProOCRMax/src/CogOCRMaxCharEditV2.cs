/*
 * A WinForms edit control shows one OCRMax character: its image, normalized image and binarized
 * image, each with any cell and mark rectangles drawn on top, plus its character code. The
 * property provider binds both txtLetter and the numeric spinner to the subject's CharacterCode
 * path. The text box goes through a converter whose marker string shows a character that was not
 * identified. InitializeFromSubject rebuilds the record tree that the records display renders.
 */
namespace Cognex.VisionPro.OCRMax
{
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.OCRMax;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.VisionPro.OCRMax.Implementation;
	using Cognex.VisionPro.OCRMax.Implementation.Internal;
	using Cognex.VisionPro.OCRMax.Controls.Resources;

	/// <summary>
	/// Public class for <see cref="CogOCRMaxChar"/> edit control.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogOCRMaxEditV2), "CogOCRMaxEditV2.bmp")]
	public class CogOCRMaxCharEditV2 : CogEditControlBaseV2
	{
		#region Public Members

		/// <summary>
		/// The subject of the <see cref="CogEditControlBaseV2"/>
		/// </summary>
		/// <include file='doc-inc\CogOCRMaxCharEditV2.Subject.Cs.html'
		///	    path='CogDoc/Member[@name="Subject"]/*' />
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogOCRMaxChar Subject
		{
			// The cast assumes the stored subject is a CogOCRMaxChar or null.
			get { return (CogOCRMaxChar)GetSubject(); }
			set { SetSubject(value); }
		}

		/// <summary>Initialize the UI with the properties from the <see cref="Subject"/></summary>
		protected override void InitializeFromSubject()
		{
			// Base initialization runs first, then the record display is rebuilt from the current
			// subject, which may be null.
			base.InitializeFromSubject();
			RefreshRecord();
		}

		/// <summary>
		/// Char used to represent an unidentified character in the txtLetter
		/// TextBox.
		/// </summary>
		/// <include file='doc-inc\CogOCRMaxCharEditV2.UnknownCharacterMarker.Cs.html'
		///	    path='CogDoc/Member[@name="UnknownCharacterMarker"]/*' />
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string UnknownCharacterMarker 
		{
			get
			{
				return charConverter.UnknownCharMarker;
			}
			set
			{
				// An unchanged marker returns early, so no refresh is triggered.
				if (charConverter.UnknownCharMarker == value)
				{
					return;
				}

				charConverter.UnknownCharMarker = value;

				// Refresh txtLetter so that it shows the new marker.
				if (Subject != null)
				{
					this.mPropertyProvider.RefreshControls(new Control[] { this.txtLetter });
				}
			}
		}

		/// <summary>
		/// Constructor for <see cref="CogOCRMaxCharEditV2"/>
		/// </summary>
		/// <include file='doc-inc\CogOCRMaxCharEditV2.CogOCRMaxCharEditV2.Cs.html'
		///	    path='CogDoc/Member[@name="(Constructors)"]/*' />
		public CogOCRMaxCharEditV2()
			: this(false, false)
		{
		}

		/// <summary>
		/// Constructor for <see cref="CogOCRMaxCharEditV2"/>
		/// </summary>
		/// <param name="subjectInUse">[Obsolete]</param>
		/// <param name="enableDelegateQueuing">[Obsolete]</param>
		/// <include file='doc-inc\CogOCRMaxCharEditV2.CogOCRMaxCharEditV2.Cs.html'
		///	    path='CogDoc/Member[@name="(Constructors)"]/*' />
		public CogOCRMaxCharEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			// setup control and converter for unknownValue.
			this.charConverter = new CogOCRMaxCharAdapter();
			// This must follow InitializeComponent, which creates txtLetter. From here on the
			// converter translates between CharacterCode and the text box's contents.
			this.mPropertyProvider.SetControlValueConverter(this.txtLetter, this.charConverter);

			// Scrollbars are turned off here, and again in RefreshRecord after each new subject is
			// assigned.
			this.cogRecordsDisplay1.Display.VerticalScrollBar = false;
			this.cogRecordsDisplay1.Display.HorizontalScrollBar = false;

			grpChar.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkgrpChar");

			// The base constructor always receives false. The caller's subjectInUse value is
			// applied only here, after the controls and converter are set up.
			this.SubjectInUse = subjectInUse;
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Refresh the record display
		/// </summary>
		void RefreshRecord()
		{
			// A null subject clears the display instead of building empty records.
			if (Subject == null)
			{
				cogRecordsDisplay1.Subject = null;
				return;
			}

			// All three image records are views of the subject. The normalized and binarized ones
			// are also flagged as diagnostics.
			CogRecord crImage = new CogRecord("Image", typeof(ICogImage), CogRecordUsageConstants.View,
				false, Subject.Image, "Image");
			CogRecord crNimage = new CogRecord("Normalized Image", typeof(ICogImage), CogRecordUsageConstants.View | CogRecordUsageConstants.Diagnostics,
				false, Subject.NormalizedImage, "Normalized Image");
			CogRecord crBimage = new CogRecord("Binarized Image", typeof(ICogImage), CogRecordUsageConstants.View | CogRecordUsageConstants.Diagnostics,
				false, Subject.BinarizedImage, "Binarized Image");
			if (Subject.Metrics != null)
			{
				// The same CellRect record object is added under all three images, so the
				// rectangle overlays whichever image is selected. MarkRect below follows the same
				// pattern.
				if (Subject.Metrics.CellRect != null)
				{
					CogRecord cellRect = new CogRecord("CellRect", typeof(ICogGraphicInteractive), CogRecordUsageConstants.View,
						false, Subject.Metrics.CellRect, "CellRect");
					crImage.SubRecords.Add(cellRect);
					crNimage.SubRecords.Add(cellRect);
					crBimage.SubRecords.Add(cellRect);
				}
				if (Subject.Metrics.MarkRect != null)
				{
					CogRecord markRect = new CogRecord("MarkRect", typeof(ICogGraphicInteractive), CogRecordUsageConstants.View,
						false, Subject.Metrics.MarkRect, "MarkRect");
					crImage.SubRecords.Add(markRect);
					crNimage.SubRecords.Add(markRect);
					crBimage.SubRecords.Add(markRect);
				}
			}
			// The root record carries no content of its own and serves only as the parent of the
			// three image records.
			CogRecord crSelf = new CogRecord("Char", null, CogRecordUsageConstants.View,
				true, null, "Char");
			crSelf.SubRecords.Add(crImage);
			crSelf.SubRecords.Add(crNimage);
			crSelf.SubRecords.Add(crBimage);
			cogRecordsDisplay1.Subject = crSelf;
			// Scrollbars are set off again after the subject is assigned, then Fit(true) scales
			// the selected image to the display.
			cogRecordsDisplay1.Display.HorizontalScrollBar = false;
			cogRecordsDisplay1.Display.VerticalScrollBar = false;
			cogRecordsDisplay1.Display.Fit(true);
		}

		/// <summary>
		/// Redraws the control when the displayed record changes.
		/// </summary>
		private void cogRecordsDisplay1_RecordChange(object sender, EventArgs e)
		{
			// Repaints the whole control whenever the user picks a different record.
			this.Invalidate();
		}


		/// <summary>
		/// Created in the constructor. It holds the unknown-character marker that
		/// UnknownCharacterMarker reads and writes.
		/// </summary>
		private CogOCRMaxCharAdapter charConverter;
		private Label lblCharCode;
		private GroupBox grpChar;
		private TextBox txtLetter;
		private CogNumericUpDown cogNumericUpDown1;
		private TextBox textBox1;
		private CogRecordsDisplay cogRecordsDisplay1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpChar = new System.Windows.Forms.GroupBox();
			this.cogRecordsDisplay1 = new Cognex.VisionPro.CogRecordsDisplay();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.cogNumericUpDown1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.txtLetter = new System.Windows.Forms.TextBox();
			this.lblCharCode = new System.Windows.Forms.Label();
			this.grpChar.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpChar
			// 
			this.grpChar.Controls.Add(this.cogRecordsDisplay1);
			this.grpChar.Controls.Add(this.textBox1);
			this.grpChar.Controls.Add(this.cogNumericUpDown1);
			this.grpChar.Controls.Add(this.txtLetter);
			this.grpChar.Controls.Add(this.lblCharCode);
			this.grpChar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpChar.Location = new System.Drawing.Point(0, 0);
			this.grpChar.Name = "grpChar";
			this.grpChar.Size = new System.Drawing.Size(153, 227);
			this.grpChar.TabIndex = 28;
			this.grpChar.TabStop = false;
			this.grpChar.Text = "~Selected char";
			// 
			// cogRecordsDisplay1
			// 
			this.cogRecordsDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cogRecordsDisplay1.Location = new System.Drawing.Point(3, 19);
			this.cogRecordsDisplay1.Name = "cogRecordsDisplay1";
			this.cogRecordsDisplay1.SelectedRecordKey = null;
			this.cogRecordsDisplay1.ShowRecordsDropDown = true;
			this.cogRecordsDisplay1.Size = new System.Drawing.Size(147, 180);
			this.cogRecordsDisplay1.Subject = null;
			this.cogRecordsDisplay1.TabIndex = 23;
			this.cogRecordsDisplay1.RecordChange += new System.EventHandler(this.cogRecordsDisplay1_RecordChange);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(109, 7);
			this.textBox1.Name = "textBox1";
			this.mPropertyProvider.SetPath(textBox1, "Key.Instance");
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(35, 13);
			this.textBox1.TabIndex = 22;
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox1.Visible = false;
			// 
			// cogNumericUpDown1
			// 
			this.cogNumericUpDown1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.cogNumericUpDown1.Location = new System.Drawing.Point(89, 202);
			this.cogNumericUpDown1.Name = "cogNumericUpDown1";
			this.mPropertyProvider.SetPath(this.cogNumericUpDown1, "CharacterCode");
			this.cogNumericUpDown1.Size = new System.Drawing.Size(60, 20);
			this.cogNumericUpDown1.TabIndex = 1;
			// 
			// txtLetter
			// 
			this.txtLetter.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.txtLetter.Location = new System.Drawing.Point(59, 202);
			this.txtLetter.Name = "txtLetter";
			this.mPropertyProvider.SetPath(this.txtLetter, "CharacterCode");
			this.txtLetter.Size = new System.Drawing.Size(27, 20);
			this.txtLetter.TabIndex = 18;
			this.txtLetter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblCharCode
			// 
			this.lblCharCode.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lblCharCode.AutoSize = true;
			this.lblCharCode.Location = new System.Drawing.Point(3, 205);
			this.lblCharCode.Name = "lblCharCode";
			this.lblCharCode.Size = new System.Drawing.Size(57, 13);
			this.lblCharCode.TabIndex = 21;
			this.lblCharCode.Text = "CharCode:";
			this.lblCharCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CogOCRMaxCharEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpChar);
			this.Name = "CogOCRMaxCharEditV2";
			this.Size = new System.Drawing.Size(153, 227);
			this.grpChar.ResumeLayout(false);
			this.grpChar.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
