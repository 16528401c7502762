/*
 * Two Windows Forms user controls let a user edit an assertion that compares a tag's value with an
 * expected value or a limit. Each control holds an assertion object and a SolmetorInSight
 * connection. Setting the assertion copies its tag and expected values into the editors, and
 * editor change events write the values back into the assertion. Setting the connection subscribes
 * to its ResultsChanged event, so the tag label's tooltip shows the current cell text after each
 * result change. Setting it to null, as Dispose does, unsubscribes. IsEqualControl also chooses
 * which editor is visible from the assertion's data type, and offers a drop-down of list-box items
 * when the tag maps to a list-box cell.
 */
using System;

namespace Cognex.InSight.Validation.Assertions
{

	#region IsEqualControl
	internal class IsEqualControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The assertion being edited. Every change handler checks it for null before writing back.
		/// </summary>
		private ITagEqualsValue mIsEqualAssertion;
		/// <summary>
		/// Connection used to find the tag's cell for the tooltip and for the editor choice. Its
		/// ResultsChanged subscription is managed only through the InSight setter.
		/// </summary>
		private SolmetorInSight mInSight;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtExpectedString;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSymbolicTag;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.NumericUpDown updExpectedInteger;
		private System.Windows.Forms.NumericUpDown updExpectedFloat;
		private System.Windows.Forms.ComboBox cboExpectedEnum;

		#region Windows Form Designer generated code

		internal IsEqualControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}


		#endregion

        internal ITagEqualsValue IsEqualAssertion
        {
            get
            {
                return this.mIsEqualAssertion;
            }
            set
            {
                this.mIsEqualAssertion = value;

                // Setting null only stores it and leaves the editors showing the previous
                // assertion's values.
                if (this.mIsEqualAssertion != null)
                {
                    // Update control to represent new object.
                    this.UpdateDataType();
                    // Each assignment below fires its editor's change handler, which writes the
                    // same value straight back, since the field is already set.
                    // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside
                    // the ±9999999 range set in InitializeComponent.
                    this.lblSymbolicTag.Text = this.mIsEqualAssertion.Tag;
                    this.txtExpectedString.Text = this.mIsEqualAssertion.ExpectedString;
                    this.updExpectedInteger.Value = this.mIsEqualAssertion.ExpectedInteger;
                    this.updExpectedFloat.Value = (decimal)this.mIsEqualAssertion.ExpectedFloat;
                    this.UpdateToolTip();
                }
            }
        }

        internal SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                if (mInSight != null)
                {
                    // A new EventHandler over the same target and method compares equal, so this
                    // removes the earlier subscription.
                    mInSight.ResultsChanged -= new EventHandler(mInSight_ResultsChanged);
                }

                mInSight = value;

                if (mInSight != null)
                {
                    // The editor choice needs both the connection and the assertion. If the
                    // assertion was set first, its UpdateDataType call did nothing, and the choice
                    // happens here.
                    this.UpdateDataType();
                    mInSight.ResultsChanged += new EventHandler(mInSight_ResultsChanged);
                    this.UpdateToolTip();
                }
            }
        }


        private void UpdateDataType()
        {
            // Check the type of associated cell (if present).
            if (this.InSight != null && this.IsEqualAssertion != null)
            {
                bool useEnum = false;

                // Looks up the assertion's tag in the sensor's tag map. A missing tag leaves
                // useEnum false, so an Integer assertion gets the plain numeric editor.
                SolmetorSymbolicTag symTag = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[this.IsEqualAssertion.Tag];
                if (symTag != null)
                {
                    Cognex.InSight.Cell.SolmetorCell cell = this.InSight.Results.Cells[symTag.Location];
                    // Only a list-box cell switches to the drop-down, whose items are replaced by
                    // the cell's items on each call.
                    if (cell != null && cell is Cognex.InSight.Cell.SolmetorCellListBox)
                    {
                        Cognex.InSight.Cell.SolmetorCellListBox listBox = cell as Cognex.InSight.Cell.SolmetorCellListBox;
                        this.cboExpectedEnum.Items.Clear();
                        this.cboExpectedEnum.Items.AddRange(listBox.Items);

                        int value = this.IsEqualAssertion.ExpectedInteger;
                        // -1 clears the selection. For example, with NumSelections 3,
                        // ExpectedInteger 2 selects the third item, while 3 or -5 leave the
                        // freshly cleared list with nothing selected.
                        if (value >= -1 && value < listBox.NumSelections)
                        {
                            this.cboExpectedEnum.SelectedIndex = value;
                        }
                        useEnum = true;
                    }
                }

                // At most one editor ends up visible. All four sit at the same location, so the
                // hidden ones must stay hidden.
                switch (this.IsEqualAssertion.DataType)
                {
                    case Cognex.InSight.Cell.SolmetorCellDataType.Integer:
                        this.cboExpectedEnum.Visible = useEnum;
                        this.updExpectedInteger.Visible = !useEnum;
                        this.updExpectedFloat.Visible = false;
                        this.txtExpectedString.Visible = false;
                        break;
                    case Cognex.InSight.Cell.SolmetorCellDataType.Float:
                        this.cboExpectedEnum.Visible = false;
                        this.updExpectedInteger.Visible = false;
                        this.updExpectedFloat.Visible = true;
                        this.txtExpectedString.Visible = false;
                        break;
                    case Cognex.InSight.Cell.SolmetorCellDataType.String:
                        this.cboExpectedEnum.Visible = false;
                        this.updExpectedInteger.Visible = false;
                        this.updExpectedFloat.Visible = false;
                        this.txtExpectedString.Visible = true;
                        break;
                    default:
                        this.cboExpectedEnum.Visible = false;
                        this.updExpectedInteger.Visible = false;
                        this.updExpectedFloat.Visible = false;
                        this.txtExpectedString.Visible = false;
                        break;
                }
            }
        }


        private void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            this.UpdateToolTip();
        }


        /// <summary>
        /// If no cell is found, the previous tooltip text stays.
        /// </summary>
        private void UpdateToolTip()
        {
            if (this.IsEqualAssertion != null && this.InSight != null)
            {
                Cognex.InSight.Cell.SolmetorCell cell = this.IsEqualAssertion.GetCell(this.InSight);
                if (cell != null)
                {
                    this.toolTip.SetToolTip(this.lblSymbolicTag, cell.Text);
                }
            }
        }


        private void txtExpectedString_TextChanged(object sender, EventArgs e)
        {
            if (this.IsEqualAssertion != null)
            {
                this.IsEqualAssertion.ExpectedString = this.txtExpectedString.Text;
            }
        }

        private void updExpectedFloat_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsEqualAssertion != null)
            {
                this.IsEqualAssertion.ExpectedFloat = (float)this.updExpectedFloat.Value;
            }
        }

        private void updExpectedInteger_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsEqualAssertion != null)
            {
                this.IsEqualAssertion.ExpectedInteger = (int)this.updExpectedInteger.Value;
            }
        }

        private void cboExpectedEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1, as after Items.Clear, is skipped, so refilling the list does not
            // overwrite the expected value.
            if (this.IsEqualAssertion != null && this.cboExpectedEnum.SelectedIndex >= 0)
            {
                // The item's index, not its text, is stored as the expected integer.
                this.IsEqualAssertion.ExpectedInteger = this.cboExpectedEnum.SelectedIndex;
            }
        }


		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                // Detaches ResultsChanged, so the connection no longer holds a delegate to this
                // disposed control.
                this.InSight = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtExpectedString = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblSymbolicTag = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.updExpectedInteger = new System.Windows.Forms.NumericUpDown();
			this.updExpectedFloat = new System.Windows.Forms.NumericUpDown();
			this.cboExpectedEnum = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).BeginInit();
			this.SuspendLayout();
			// 
			// txtExpectedString
			// 
			this.txtExpectedString.Location = new System.Drawing.Point(245, 0);
			this.txtExpectedString.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtExpectedString.Name = "txtExpectedString";
			this.txtExpectedString.Size = new System.Drawing.Size(132, 22);
			this.txtExpectedString.TabIndex = 16;
			this.txtExpectedString.TextChanged += new System.EventHandler(this.txtExpectedString_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(216, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 17);
			this.label2.TabIndex = 15;
			this.label2.Text = "=";
			// 
			// lblSymbolicTag
			// 
			this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSymbolicTag.Location = new System.Drawing.Point(0, 0);
			this.lblSymbolicTag.Margin = new System.Windows.Forms.Padding(0);
			this.lblSymbolicTag.Name = "lblSymbolicTag";
			this.lblSymbolicTag.Size = new System.Drawing.Size(203, 22);
			this.lblSymbolicTag.TabIndex = 14;
			this.lblSymbolicTag.Text = "Brightness_1.Include_In_Job_Pass";
			// 
			// updExpectedInteger
			// 
			this.updExpectedInteger.Location = new System.Drawing.Point(245, 0);
			this.updExpectedInteger.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.updExpectedInteger.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updExpectedInteger.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.updExpectedInteger.Name = "updExpectedInteger";
			this.updExpectedInteger.Size = new System.Drawing.Size(133, 22);
			this.updExpectedInteger.TabIndex = 17;
			this.updExpectedInteger.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updExpectedInteger.ValueChanged += new System.EventHandler(this.updExpectedInteger_ValueChanged);
			// 
			// updExpectedFloat
			// 
			this.updExpectedFloat.DecimalPlaces = 3;
			this.updExpectedFloat.Location = new System.Drawing.Point(245, 0);
			this.updExpectedFloat.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.updExpectedFloat.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updExpectedFloat.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
			this.updExpectedFloat.Name = "updExpectedFloat";
			this.updExpectedFloat.Size = new System.Drawing.Size(133, 22);
			this.updExpectedFloat.TabIndex = 18;
			this.updExpectedFloat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updExpectedFloat.ValueChanged += new System.EventHandler(this.updExpectedFloat_ValueChanged);
			// 
			// cboExpectedEnum
			// 
			this.cboExpectedEnum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboExpectedEnum.FormattingEnabled = true;
			this.cboExpectedEnum.Location = new System.Drawing.Point(245, 0);
			this.cboExpectedEnum.Name = "cboExpectedEnum";
			this.cboExpectedEnum.Size = new System.Drawing.Size(150, 24);
			this.cboExpectedEnum.TabIndex = 19;
			this.cboExpectedEnum.SelectedIndexChanged += new System.EventHandler(this.cboExpectedEnum_SelectedIndexChanged);
			// 
			// IsEqualControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboExpectedEnum);
			this.Controls.Add(this.updExpectedFloat);
			this.Controls.Add(this.updExpectedInteger);
			this.Controls.Add(this.txtExpectedString);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "ValidationAssertionIsEqualControl";
			this.Size = new System.Drawing.Size(433, 34);
			((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion

	#region IsGreaterThanControl
	public class IsGreaterThanControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Assertion whose Limit the single numeric editor changes.
		/// </summary>
		private IsGreaterThan mGreaterThanAssertion;
		private SolmetorInSight mInSight;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSymbolicTag;
		private System.Windows.Forms.NumericUpDown updMax;
		private System.Windows.Forms.ToolTip toolTip;
		
		#region Windows Form Designer generated code

		public IsGreaterThanControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
		#endregion

		public IsGreaterThan GreaterThanAssertion
		{
			get { return mGreaterThanAssertion; }
			set
			{
				mGreaterThanAssertion = value;

				if (mGreaterThanAssertion != null)
				{
					// Update control to represent new object.
					this.lblSymbolicTag.Text = mGreaterThanAssertion.Tag;
					// Assigning Value fires updMax_ValueChanged, which writes the limit back after
					// a float to decimal to float round trip. A limit outside updMax's
					// Minimum..Maximum makes the assignment throw.
					this.updMax.Value = (decimal)mGreaterThanAssertion.Limit;
					this.UpdateToolTip();
				}
			}
		}

		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{
				if (mInSight != null)
				{
					mInSight.ResultsChanged -= new EventHandler(mInSight_ResultsChanged);
				}

				mInSight = value;

				if (mInSight != null)
				{
					// Unlike IsEqualControl, there is no editor choice here, so subscribing and
					// refreshing the tooltip is all a new connection needs.
					mInSight.ResultsChanged += new EventHandler(mInSight_ResultsChanged);
					this.UpdateToolTip();
				}
			}
		}


		private void mInSight_ResultsChanged(object sender, EventArgs e)
		{
			this.UpdateToolTip();
		}

		private void UpdateToolTip()
		{
			if (this.GreaterThanAssertion != null && this.InSight != null)
			{
				Cognex.InSight.Cell.SolmetorCell cell = this.GreaterThanAssertion.GetCell(this.InSight);
				if (cell != null)
				{
					this.toolTip.SetToolTip(this.lblSymbolicTag, cell.Text);
				}
			}
		}


		private void updMax_ValueChanged(object sender, EventArgs e)
		{
			if (mGreaterThanAssertion != null)
			{
				// With DecimalPlaces 3, the value arrives with at most three decimals and is then
				// narrowed to float precision.
				mGreaterThanAssertion.Limit = (float)this.updMax.Value;
			}
		}

		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribes from ResultsChanged before the components are disposed.
				this.InSight = null;
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label2 = new System.Windows.Forms.Label();
			this.lblSymbolicTag = new System.Windows.Forms.Label();
			this.updMax = new System.Windows.Forms.NumericUpDown();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(162, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(13, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = ">";
			// 
			// lblSymbolicTag
			// 
			this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSymbolicTag.Location = new System.Drawing.Point(0, 0);
			this.lblSymbolicTag.Margin = new System.Windows.Forms.Padding(0);
			this.lblSymbolicTag.Name = "lblSymbolicTag";
			this.lblSymbolicTag.Size = new System.Drawing.Size(154, 18);
			this.lblSymbolicTag.TabIndex = 11;
			this.lblSymbolicTag.Text = "Brightness_1.Include_In_Job_Pass";
			// 
			// updMax
			// 
			this.updMax.DecimalPlaces = 3;
			this.updMax.Location = new System.Drawing.Point(186, 0);
			this.updMax.Margin = new System.Windows.Forms.Padding(0);
			this.updMax.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
			this.updMax.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
			this.updMax.Name = "updMax";
			this.updMax.Size = new System.Drawing.Size(96, 20);
			this.updMax.TabIndex = 10;
			this.updMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
			// 
			// ValidationAssertionGreaterThanControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Controls.Add(this.updMax);
			this.Name = "ValidationAssertionGreaterThanControl";
			this.Size = new System.Drawing.Size(299, 27);
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion
}
