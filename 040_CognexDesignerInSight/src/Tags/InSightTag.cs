using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Extensions;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Holds functionality for an InSight tag.
    /// </summary>
    public abstract class InSightTag : Tag
    {
        private readonly IRegister _register;
        private readonly IWebElementCreator creator;
        private readonly ISpreadsheetContainer _spreadsheetContainer;

        private string _name;
        private SolmetorInSight _inSight;
        private bool _dirty;
        private object _oldValue;
        private bool _enabled;

        /// <summary>
        /// Create a new instance of the InSightTag class.
        /// </summary>
        /// <param name="register"> The register where this tag is registered. </param>
        /// <param name="creator">The creator to create labels for the tag.</param>
        /// <param name="spreadsheetContainer">The InVision Studio component hosting the InSight spreadsheet.</param>
        /// <param name="name">The name of the tag.</param>
        /// <param name="defaultValue">the tag's default value</param>
        protected InSightTag(IRegister register, IWebElementCreator creator, ISpreadsheetContainer spreadsheetContainer, string name, object defaultValue = null)
          : base(spreadsheetContainer)
        {
            _register = register;
            this.creator = creator;
            _spreadsheetContainer = spreadsheetContainer;
            _name = name;
            _oldValue = defaultValue;

            InSight = _spreadsheetContainer.InSight;

            // Reads the current cell value right away so the tag starts with the camera's value
            // and not only the default. When no camera is connected, or the cell is missing or in
            // error, the default passed in stays.
            UpdateValue(GetCell());

            // Subscribing keeps the cached InSight in step when the container swaps or drops its
            // camera view. Without it, GetCell and GetIsConnected would keep using the first
            // instance.
            _spreadsheetContainer.PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Creates the web elements for the tag at the specified position.
        /// </summary>
        /// <param name="page">The parent web page.</param>
        /// <param name="position">The position of the web elements.</param>
        /// <param name="addCaption">Whether a caption is added.</param>
        public abstract WebElement[] Create(WebPage page, Point position, bool addCaption);

        /// <summary>
        /// Provides access to the register where this tag is registered.
        /// </summary>
        protected IRegister Register => _register;

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only InSight changes matter here. Every other property notification from the
            // container is ignored.
            if (e.PropertyName != nameof(_spreadsheetContainer.InSight))
                return;

            InSight = _spreadsheetContainer.InSight;
        }

        /// <summary>
        /// Gets access to the spreadsheet container.
        /// </summary>
        protected ISpreadsheetContainer SpreadsheetContainer => _spreadsheetContainer;

        /// <summary>
        /// Gets or sets the InSight to be associated with this tag. 
        /// </summary>
        private SolmetorInSight InSight
        {
            get { return _inSight; }
            set { _inSight = value; }
        }

        /// <summary>
        /// The name of this tag, returned as a string.
        /// </summary>
        public string Name
        {
            get
            {
                // Once a Handle exists, its ShortName is taken as the name and the constructor's
                // name is cleared. If Handle later becomes null, Name then returns null.
                if (Handle != null)
                {
                    var shortName = Handle.ShortName;
                    _name = null;
                    return shortName;
                }
                return _name;
            }
        }

        /// <summary>
        /// Gets whether this tag corresponds to something that's connected. 
        /// </summary>
        protected override bool GetIsConnected()
        {
            // A null InSight counts as not connected, the same as an instance in the Disconnected
            // state.
            return _inSight != null && _inSight.State != SolmetorInSightState.Disconnected;
        }



        /// <summary>
        /// Gets the value assigned to the tag.
        /// </summary>
        protected override object GetTagValue()
        {
            // Returns the cached value and never reads the cell. The value only changes through
            // UpdateValue or SetTagValue.
            return _oldValue;
        }

        /// <summary>
        /// Updates the value of the tag from the specified cell, unless the tag's value was set locally.
        /// </summary>
        /// <param name="cell">The cell holding the new value.</param>
        public void UpdateValue(SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return;

            // A local write sets IsDirty, and from then on camera updates are ignored so they
            // cannot overwrite the pending local value. A cell in error leaves the last good value
            // in place.
            if (cell.Error || IsDirty)
                return;

            _oldValue = cell.CellValue;
            RaiseValueChange(_oldValue);
        }

        /// <summary>
        /// Gets whether the value of the tag was set locally.
        /// </summary>
        public bool IsDirty { get => _dirty; internal set => _dirty = value; }

        /// <summary>
        /// Sets the value assigned to the tag.
        /// </summary>
        protected override void SetTagValue(object value)
        {
            // Writes to a read-only tag are dropped silently: the cached value stays, IsDirty
            // stays unchanged and no change event is raised.
            if (IsReadOnly)
                return;

            _oldValue = value;
            IsDirty = true;
            RaiseValueChange(value);
        }

        /// <summary>
        /// Gets the Cognex.InSight.Cell.SolmetorCell entity corresponding to the tag.
        /// </summary>
        public SolmetorCell GetCell()
        {
            return GetCell(InSight);
        }

        /// <summary>
        /// Gets the Cognex.InSight.Cell.SolmetorCell entity corresponding to the tag by 
        /// finding the cell with the same name.
        /// </summary>
        /// <param name="c">The Cognex.InSight.Cell.SolmetorCellCollection to find the named cell from.</param>
        private SolmetorCell GetCell(SolmetorInSight c)
        {
            // Returns null when the camera is missing, disconnected or has no results yet. Callers
            // must allow for a null cell.
            if (c != null && c.State != SolmetorInSightState.Disconnected && c.Results != null)
            {
                return c.Results.Cells.FindCellByName(Name);
            }
            return null;
        }

        /// <summary>
        /// Create a web element for the tag, position and parent provided.
        /// </summary>
        /// <typeparam name="T">The type of web element to create.</typeparam>
        /// <param name="page">The parent web page. </param>
        /// <param name="position">the position of the web element.</param>
        protected T Create<T>(WebPage page, Point position)
          where T : WebElement
        {
            return creator.CreateElement<T>(page, position);
        }

        /// <summary>
        /// Loads the properties of the control referenced in proxy from the provided tag and assigns it to
        /// element.
        /// </summary>
        /// <param name="page">the parent web page.</param>
        /// <param name="element">The web element corresponding to the tag.</param>
        protected void LoadControl(WebPage page, WebElement element)
        {
            creator.LoadControl(page, element);
        }

        /// <summary>
        /// Creates a label for the tag.
        /// </summary>
        /// <param name="page">The page where the label will be place.</param>
        /// <param name="position">The position in x/y coordinates on the page.</param>
        protected CjsLabelProxy CreateLabel(WebPage page, Point position)
        {
            return CreateLabel(page, position, Name);
        }

        /// <summary>
        /// Creates a label for the tag at the specified position.
        /// </summary>
        /// <param name="page">The page where the label will be place.</param>
        /// <param name="position">The position in x/y coordinates on the page.</param>
        /// <param name="text">the text for the control.</param>
        protected CjsLabelProxy CreateLabel(WebPage page, Point position, string text)
        {
            var result = Create<CjsLabelProxy>(page, position);

            // Handle is dereferenced here with no null check, so a label can only be created once
            // the tag has a Handle. The unique name is built from the prefix "Tags." plus the
            // short name.
            GetUniqueControlName(page, result, "Tags." + Handle.ShortName);

            result.Text = text;

            return result;
        }

        /// <summary>
        /// Get a unique name for the element created based on the provded base name.
        /// </summary>
        /// <param name="page">The page where the tag will be placed.</param>
        /// <param name="element">The web element.</param>
        /// <param name="baseName">The base name used to create a unique name.</param>
        public void GetUniqueControlName(WebPage page, WebElement element, string baseName)
        {
            creator.SetUniqueElementName(page, element, baseName);
        }

        /// <summary>
        /// Gets the zone of the tag.
        /// </summary>
        public virtual string Zone { get { return null; } }

        /// <summary>
        /// Gets or sets the value of the Enabled field corresponding this .
        /// </summary>
        [DotField]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Takes the SolmetorCell format and copies it to the specified control proxy.
        /// </summary>
        /// <param name="proxy"></param>
        protected void FormatControl(CjsControlWithFontProxy proxy)
        {
            // These defaults apply when no cell or cell format is available: 9-point type, a
            // transparent background and navy text.
            proxy.FontSize = MathExtensions.Round(9f, MidpointRounding.AwayFromZero);
            proxy.BackgroundColor = new CjsColor(System.Drawing.Color.Transparent.A, System.Drawing.Color.Transparent.R, System.Drawing.Color.Transparent.G, System.Drawing.Color.Transparent.B);
            proxy.FontColor = new CjsColor(System.Drawing.Color.Navy.A, System.Drawing.Color.Navy.R, System.Drawing.Color.Navy.G, System.Drawing.Color.Navy.B);

            var cell = GetCell();
            var format = cell == null ? null : cell.CellResult.GetCellFormat();

            if (format == null)
                return;

            // An empty color in the cell format keeps the default set above, so only colors the
            // cell actually sets are copied over.
            if (!format.BackColor.IsEmpty)
                proxy.BackgroundColor = new CjsColor(format.BackColor.A, format.BackColor.R, format.BackColor.G, format.BackColor.B);
            if (!format.ForeColor.IsEmpty)
                proxy.FontColor = new CjsColor(format.ForeColor.A, format.ForeColor.R, format.ForeColor.G, format.ForeColor.B);
            proxy.Bold = format.FontStyle.HasFlag(System.Drawing.FontStyle.Bold);
            // The font size is rounded half away from zero, so 8.5 becomes 9 and 9.5 becomes 10.
            proxy.FontSize = MathExtensions.Round(format.FontSize, MidpointRounding.AwayFromZero);
        }
    }
}
