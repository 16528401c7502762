using System;
using System.Windows.Forms;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Different UI elements that are optionally enabled based on
    /// the choice here, all for defining how to translate values
    /// to strings
    /// </summary>
    public class CogIOFormatBooleanCtl : UserControl, IFormatStringCtrl
    {
        /// <summary>
        /// Set while the FormatString setter writes to the child controls, so their CheckedChanged
        /// handlers do not each raise FormatStringChanged. The setter raises a single event itself
        /// once it has finished.
        /// </summary>
        private bool shouldDisableChangeEvent;

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkUseMapping;
        private System.Windows.Forms.RadioButton radUseCharacter;
        private System.Windows.Forms.RadioButton radUseNumeric;

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CogIOFormatBooleanCtl()
            : base()
        {
            InitializeComponent();

            // No FormatStringChanged subscriber exists yet during construction, so the
            // CheckedChanged events fired here only run UpdateControls.
            chkUseMapping.Checked = false;

            chkUseMapping.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatUseMapping);
            radUseCharacter.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatUseCharacter);
            radUseNumeric.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOFormatUseInteger);

            // Numeric (1/0) is the default. It stays disabled until mapping is checked.
            radUseNumeric.Checked = true;

            UpdateControls();
        }

        /// <summary>
        /// Even handler for property changes
        /// </summary>
        /// <param name="sender">Triggering control</param>
        /// <param name="e">Eventargs</param>
        void OnChanged( object sender, EventArgs e )
        {
            // The event is raised only when it is not suppressed and has a subscriber.
            // UpdateControls runs either way, so the enabled state keeps following the check box
            // even while the setter suppresses the event.
            if (!shouldDisableChangeEvent && FormatStringChanged != null)
                FormatStringChanged(this, EventArgs.Empty);

            UpdateControls();
        }

        #endregion

        #region Override

        /// <summary>
        /// Uses the underlying control's text string
        /// </summary>
        /// <returns>Returns the text associated with this control</returns>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Sets and retrieves the text associated with this control
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion

        #region Private business logic

        /// <summary>
        /// Updates the state of the other controls depending on the state of the check box.
        /// </summary>
        void UpdateControls()
        {
            // The radio buttons are enabled only while mapping is on. Otherwise their choice has
            // no effect on FormatString.
            if (chkUseMapping.Checked)
            {
                radUseNumeric.Enabled = true;
                radUseCharacter.Enabled = true;
            }
            else
            {
                radUseNumeric.Enabled = false;
                radUseCharacter.Enabled = false;
            }
        }

        #endregion

        #region IFormatStringCtrl Members

        /// <summary>
        /// Returns the format string used to represent this object.
        /// Easier way of uniquely representing data.
        /// This is what is available to the developers for serialization
        /// </summary>
        public string FormatString
        {
            get
            {
                // An empty string means no mapping. Otherwise the result is "T|F" for character or
                // "1|0" for numeric.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                
                if (chkUseMapping.Checked)
                {
                    sb.AppendFormat("{0}|{1}", 
                        (radUseCharacter.Checked)?"T":"1",
                        (radUseCharacter.Checked)?"F":"0");
                }

                return sb.ToString();
            }
            set
            {
                //won't require the other controls to set the format state
                shouldDisableChangeEvent = true;
                // An equal value leaves the controls untouched, but FormatStringChanged is still
                // raised at the end.
                if (value != FormatString)
                {
                    // "String" turns mapping off without going through the formatter.
                    if (value == "String")//explicitly allow (none) mapping
                    {
                        chkUseMapping.Checked = false;
                    }
                    else//all other cases, which include (auto)
                    {
                        // If no formatter can be built, the controls keep their current state.
                        CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(value);
                        if (formatter != null)
                        {
                            //split the format expression to get the mapping portion
                            string[] formatPieces = formatter.FormatExpression.Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries);
                            if (formatPieces != null && formatPieces.Length > 1)
                            {
                                chkUseMapping.Checked = true;

                                // Any second piece containing "T" selects character mapping.
                                // Everything else falls back to numeric.
                                if (formatPieces[1].Contains("T"))
                                {
                                    radUseCharacter.Checked = true;
                                }
                                else
                                {
                                    radUseNumeric.Checked = true;
                                }
                            }
                            else//if there isn't a piece to associate let's revert to default
                            {
                                chkUseMapping.Checked = false;
                            }
                        }
                    }
                    UpdateControls();
                }
                // The flag is cleared before OnChanged, so the one closing notification gets
                // through.
                shouldDisableChangeEvent = false;

                OnChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Informs anyone interested that the format string has changed
        /// </summary>
        public event EventHandler FormatStringChanged;

        #endregion

        #region IReset Members

        /// <summary>
        /// Notifies listeners that the format may have changed
        /// </summary>
        public void Reset()
        {
            // Nothing runs while the flag is set. Reset only ends up raising FormatStringChanged
            // and refreshing the enabled state.
            shouldDisableChangeEvent = true;

            shouldDisableChangeEvent = false;

            OnChanged(this, EventArgs.Empty);
        }

        #endregion

        #region IDataFormat Members

        /// <summary>
        /// Returns a string representation of the particular data value given based
        /// on the use mapping to complete the conversion
        /// </summary>
        /// <param name="value">Data to be converted</param>
        /// <returns>Character representation of the boolean</returns>
        public string GetFormattedString(object value)
        {
            string rval = "";

            // The result is wrapped as a type expression, e.g. "Boolean(T|F)", or "Boolean()" when
            // mapping is off. It returns an empty string if no formatter is created.
            CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(string.Format("Boolean({0})", FormatString));
            if (formatter != null)
                rval = formatter.ToString(value);

            return rval;
        }

        #endregion

        #region IFormatStringCtrl Members


        /// <summary>
        /// Returns a strign representation of the format for a user friendly display
        /// </summary>
        public string DisplayFormatString
        {
            get
            {
                // This fallback is shown when the formatter cannot be built from the current
                // FormatString.
                string rval = "Boolean";

                CogIOStreamFormatter formatter = CogIOStreamFormatter.CreateFormatter(string.Format("Boolean({0})", FormatString));
                if (formatter != null)
                    rval = formatter.DisplayString;

                return rval;
            }
            //nothing is currently different or more informative, but the interface is still there
            set { this.FormatString = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkUseMapping = new System.Windows.Forms.CheckBox();
            this.radUseNumeric = new System.Windows.Forms.RadioButton();
            this.radUseCharacter = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radUseCharacter);
            this.panel2.Controls.Add(this.radUseNumeric);
            this.panel2.Controls.Add(this.chkUseMapping);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(368, 89);
            this.panel2.TabIndex = 11;
            // 
            // chkUseMapping
            // 
            this.chkUseMapping.AutoSize = true;
            this.chkUseMapping.Location = new System.Drawing.Point(9, 14);
            this.chkUseMapping.Name = "chkUseMapping";
            this.chkUseMapping.Size = new System.Drawing.Size(91, 17);
            this.chkUseMapping.TabIndex = 0;
            this.chkUseMapping.Text = "Use mapping:";
            this.chkUseMapping.UseVisualStyleBackColor = true;
            this.chkUseMapping.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // radUseNumeric
            // 
            this.radUseNumeric.AutoSize = true;
            this.radUseNumeric.Location = new System.Drawing.Point(117, 15);
            this.radUseNumeric.Name = "radUseNumeric";
            this.radUseNumeric.Size = new System.Drawing.Size(85, 17);
            this.radUseNumeric.TabIndex = 5;
            this.radUseNumeric.TabStop = true;
            this.radUseNumeric.Text = "radioButton1";
            this.radUseNumeric.UseVisualStyleBackColor = true;
            this.radUseNumeric.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // radUseCharacter
            // 
            this.radUseCharacter.AutoSize = true;
            this.radUseCharacter.Location = new System.Drawing.Point(117, 48);
            this.radUseCharacter.Name = "radUseCharacter";
            this.radUseCharacter.Size = new System.Drawing.Size(85, 17);
            this.radUseCharacter.TabIndex = 6;
            this.radUseCharacter.TabStop = true;
            this.radUseCharacter.Text = "radioButton2";
            this.radUseCharacter.UseVisualStyleBackColor = true;
            this.radUseCharacter.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // CogIOFormatBooleanCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "CogIOFormatBooleanCtl";
            this.Size = new System.Drawing.Size(368, 89);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
