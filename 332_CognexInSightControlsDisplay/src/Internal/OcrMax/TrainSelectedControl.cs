using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	/// <summary>
	/// A testable Control to represent the character image and text box
	/// for the ocr max train window.
	/// </summary>
	internal class TrainSelectedControl : UserControl
	{
		#region Public properties

		/// <summary>
		/// Gets or sets the character image
		/// </summary>
		public Image CharacterImage
		{
			get { return pictureBox1.Image; }
			set { pictureBox1.Image = value; }
		}

		/// <summary>
		/// Index for this character within the segmentation result
		/// Will be notified for CharacterEntered
		/// </summary>
		public int SegmentIndex { get; set; }

		/// <summary>
		/// Set the current value label
		/// </summary>
		public string CurrentValue
		{
			set { label1.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text box contents
		/// </summary>
		public string NewLabel
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}
		#endregion

		#region Custom events

		/// <summary>
		/// Event args for OcrMaxTrainWindow -> parent need this for bookkeeping
		/// when added and removing trained characters
		/// </summary>
		public class CharacterEnteredEventArgs : EventArgs
		{
			public CharacterEnteredEventArgs(int segmentIndex)
			{
				SegmentIndex = segmentIndex;
			}

			public int SegmentIndex { get; private set; }
		}


		/// <summary>
		/// When the textbox contains text, indicate that back to the train window.
		/// </summary>
		public event EventHandler<CharacterEnteredEventArgs> CharacterEntered;

		#endregion

		#region ctor, dctor, InitializeComponent

		/// <summary>
		/// ctor
		/// </summary>
		public TrainSelectedControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Calculate the preferred width of the UserControl
		/// </summary>
		public int CalculatePreferredWidth(out double scale)
		{
			// With no image the tile falls back to its minimum width and reports a zero scale, so
			// callers must not divide by the returned scale.
			if (CharacterImage == null)
			{
				scale = 0;
				return MinimumSize.Width;
			}

			//fill client height, then scale width
			int clientHeight = pictureBox1.ClientSize.Height;

			// Aspect ratio is width over height; a zero-height image would make this infinite, so
			// the image is expected to have a non-zero height.
			double aspectratio = (double)CharacterImage.Width / (double)CharacterImage.Height;

			//expected client width to fill client height
			double lw = Math.Ceiling(clientHeight * aspectratio);

			//add extra width for formatting and padding
			int innerwidth = Width - pictureBox1.ClientSize.Width;
			// Adds the non-image chrome (borders, padding) so the result is the whole control
			// width, not just the picture area. Example: client height 40, a 20x40 image and 10
			// pixels of chrome give 20 + 10 = 30.
			lw += innerwidth;

			// The scale excludes the chrome width, so it is the pure image zoom; in the example
			// above it is 20 / 20 = 1.
			scale = (lw - innerwidth) / CharacterImage.Width;

			//expected width to fill style height
			return (int)Math.Ceiling(lw);
		}

		/// <summary>
		/// Calculate the width of the UserControl
		/// </summary>
		public int CalculateWidth(double scale)
		{
			if (CharacterImage == null)
			{
				return MinimumSize.Width;;
			}

			int clientHeight = pictureBox1.ClientSize.Height;

			//add extra width for formatting and padding
			int lw = (int)Math.Ceiling(CharacterImage.Width * scale);
			// Unlike CalculatePreferredWidth, the chrome is added after rounding, so the two
			// methods can differ by one pixel for the same scale.
			int innerwidth = Width - pictureBox1.ClientSize.Width;
			lw += innerwidth;

			return lw;
		}
		#endregion

		#region event Handlers

		/// <summary>
		/// When the itself is clicked, route that to the textbox.
		/// </summary>
		private void TrainSelectedControl_Click(object sender, EventArgs e)
		{
			// Every part of the tile forwards clicks to the text box so the whole tile behaves as
			// one entry field.
			textBox1.Focus();
		}

		/// <summary>
		/// When the picture box is clicked, route that to the textbox
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			textBox1.Focus();
		}

		/// <summary>
		/// When the label is clicked, route that to the textbox
		/// </summary>
		private void label1_Click(object sender, EventArgs e)
		{
			textBox1.Focus();
		}

		/// <summary>
		/// Select all the text when focus is set on the text box
		/// </summary>
		private void textBox1_Enter(object sender, EventArgs e)
		{
			// Selecting all on entry means typing replaces the previous label rather than
			// appending to it.
			textBox1.SelectAll();
		}

		/// <summary>
		/// Ignore empty textbox.
		/// Signal there is new training data when non-empty.
		/// </summary>
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			// Clearing the box does not raise CharacterEntered, so listeners only learn that text
			// appeared, never that it was removed.
			if (String.IsNullOrEmpty(textBox1.Text)) return;
			
			if (CharacterEntered != null)
			{
				// Fires on every keystroke that leaves text in the box, so a listener may see the
				// same SegmentIndex many times in a row.
				CharacterEntered(this, new CharacterEnteredEventArgs(SegmentIndex));
			}
		}
            
        /// <summary>
        /// Override the Dispose to clean-up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// IntializeComponent as generated by DVPE at design time
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainSelectedControl));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TrainSelectedControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TrainSelectedControl";
            this.Click += new System.EventHandler(this.TrainSelectedControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		#region private member
		
		/// <summary>
		/// ctor components, initialized by InitializeComponent
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Controls as instantiated by InitializeComponent
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		#endregion
	}
}
