namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
  
    /// <summary>
    /// Provides a user interface to display text within an application.
    /// </summary>
    public class Label : RadControl, ICognexControl
    {
        private LightVisualElement mLightVisualElement;

        // HTML Label stuff
        static private System.Security.Permissions.UIPermission sAllWindows = null;
        /// <summary>
        /// Created on first use and then reused by every label.
        /// </summary>
        static private System.Security.CodeAccessPermission AllWindows
        {
            get
            {
                if (sAllWindows == null)
                {
                    sAllWindows = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                }

                return sAllWindows;
            }
        }

        /// <summary>
        /// Gets or sets the alignment of text content on the drawing surface.
        /// </summary>
        [DefaultValue(ContentAlignment.TopLeft)]
        [Description("Gets or sets the alignment of text content on the drawing surface.")]
        [Category("Appearance")]
        [Localizable(true)]
        public new ContentAlignment TextAlign
        {
            get
            {
                return this.TextAlignment;
            }

            set
            {
                this.TextAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.
        /// </summary>
        /// <remarks>
        /// This property is set to false and is hidden to emulate the original Label control.
        /// </remarks>
        [Browsable(false)]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }

            set
            {
                base.TabStop = value;
            }
        }

        private System.Text.StringBuilder mHtmlBuilder;

        private bool mUseMnemonic = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public Label()
        {
            mHtmlBuilder = new System.Text.StringBuilder();

            this.BackColor = Color.Transparent;
            this.Margin = new Padding(0);
            this.AutoSize = true;
            // This goes through the hidden TabStop, so a label never takes focus by tabbing unless
            // this is changed in code.
            this.TabStop = false;
        }

        private void UpdateMnemonicDisplay()
        {
            // Workaround supplied by Telerik (DevTop 763999)
            // The reason is their implementation of the mnemonic does not match the OLE mnemonic...
            //
            string text = this.Text;
            string htmlText = text;

            if (mUseMnemonic)
            {
                int mnemIndex_lt = text.IndexOf('&');
                int mnemIndex_ln = mnemIndex_lt + 1;

                // Only a '&' followed by at least one character gets underlined; a trailing '&' is
                // shown as plain text. Only the first '&' is converted, so "&&" is not treated as
                // an escaped ampersand.
                if (mnemIndex_lt > -1 && mnemIndex_ln < text.Length)
                {
                    mHtmlBuilder.Length = 0;   // clear the string builder
                    mHtmlBuilder.Append(text);
                    // Insert the closing tag first, while the indexes still point into the
                    // unmodified text; inserting "u>" first would shift the spot for "</u>". For
                    // "&File", "</u>" goes in at index 2 and "&" becomes "<", which gives
                    // "<u>F</u>ile".
                    mHtmlBuilder.Insert(mnemIndex_ln + 1, "</u>");
                    mHtmlBuilder[mnemIndex_lt] = '<';
                    mHtmlBuilder.Insert(mnemIndex_ln, "u>");

                    mHtmlBuilder.Insert(0, "<html>");
                    mHtmlBuilder.Append("</html>");

                    htmlText = mHtmlBuilder.ToString();
                }
            }

            // The inner element's own mnemonic handling is turned off, so the underline comes only
            // from this HTML markup.
            this.mLightVisualElement.Text = htmlText;
        }

        /// <summary>
        /// Called to initialize the element hierarchy
        /// </summary>
        protected override void CreateChildItems(RadElement parent)
        {
            this.mLightVisualElement = new LightVisualElement();
            this.mLightVisualElement.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.mLightVisualElement.TextWrap = true;
            this.mLightVisualElement.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.mLightVisualElement.TextAlignment = ContentAlignment.TopLeft;
            this.mLightVisualElement.DrawBorder = false; // no border
            // Mnemonic display is done by UpdateMnemonicDisplay through HTML markup, so the
            // element must neither draw its own underline nor drop the '&'.
            this.mLightVisualElement.UseMnemonic = false;
            this.mLightVisualElement.DisableHTMLRendering = false;

            // Sets the text value to a valid value to prevent clipping (DevTOP 763999)
            ((Control)this).Text = base.Name;

            parent.Children.Add(this.mLightVisualElement);

            this.PerformLayout();
        }

        /// <summary>
        /// Gets a reference to the label element
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LightVisualElement LabelElement
        {
            get
            {
                return this.mLightVisualElement;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control will resize based on its contents.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// Gets the default control size
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        /// <summary>
        /// Gets or sets the text content.
        /// </summary>
        [Localizable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;

                this.UpdateMnemonicDisplay();
            }
        }

        /// <summary>
        /// Defines the image to be displayed by the children text element
        /// </summary>
        [DefaultValue(null)]
        public Image Image
        {
            get
            {
                return mLightVisualElement.Image;
            }
            set
            {
                mLightVisualElement.Image = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative position of image and text.
        /// </summary>
        [DefaultValue(TextImageRelation.ImageBeforeText)]
        public TextImageRelation TextImageRelation
        {
            get { return mLightVisualElement.TextImageRelation; }
            set { mLightVisualElement.TextImageRelation = value; }
        }

        /// <summary>
        /// Gets or sets the alignment of the text.
        /// </summary>
        [DefaultValue(ContentAlignment.TopLeft)]
        public ContentAlignment TextAlignment
        {
            get { return mLightVisualElement.TextAlignment; }
            set { mLightVisualElement.TextAlignment = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control will automatically wrap its content to the next line.
        /// </summary>
        [DefaultValue(true)]
        public bool TextWrap
        {
            get { return mLightVisualElement.TextWrap; }
            set { mLightVisualElement.TextWrap = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the border will be drawn.
        /// </summary>
        [DefaultValue(false)]
        public bool BorderVisible
        {
            get { return mLightVisualElement.DrawBorder; }
            set { mLightVisualElement.DrawBorder = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the label should do mnemonic processing or not.
        /// </summary>
        [DefaultValue(true)]
        public bool UseMnemonic
        {
            get
            {
                return this.mUseMnemonic;
            }

            set
            {
                this.mUseMnemonic = value;

                this.UpdateMnemonicDisplay();
            }
        }

        #region To support HTML Label...
        /// <summary>
        /// Performs mnemonic processing.
        /// </summary>
        /// <param name="charCode">The char to process.</param>
        /// <returns>true if the mnemonic was used.</returns>
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        protected override bool ProcessMnemonic(char charCode)
        {
            if (this.UseMnemonic &&
                IsMnemonic(charCode, this.Text) &&
                this.Enabled &&
                this.Visible)
            {
                Control parent = this.Parent;
                if (parent != null)
                {
                    // SelectNextControl can move focus to windows outside this control, so the
                    // permission is asserted only around that call and always reverted in finally.
                    AllWindows.Assert();
                    try
                    {
                        // Like a standard label, focus moves to the next control in tab order
                        // after this one, not to the label itself. If focus still lies outside the
                        // parent, the parent takes it.
                        if (parent.SelectNextControl(this, true, false, true, false) && !parent.ContainsFocus)
                        {
                            parent.Focus();
                        }
                    }
                    finally
                    {
                        System.Security.CodeAccessPermission.RevertAssert();
                    }
                }

                // The mnemonic counts as used even when there is no parent to pass focus to.
                return true;
            }

            return false;
        }
        #endregion To support HTML Label...
    }
}
