/*
 * Turns a camera-property tag of an In-Sight device into web HMI controls: an optional caption
 * label plus one editor chosen by the tag's short name. Convert checks that the object is a
 * CameraPropertyBasedTag owned by an InSightDevice and reads the device's acquisition settings. It
 * then hands the tag, page, position and a shared element list to one of three builders. The first
 * builder makes a drop-down from a value-to-text map, the second makes a numeric entry with real
 * bounds, and the third makes a numeric entry with integer bounds. Each builder binds its control
 * to the tag's expression, gives it a unique name, loads it and appends it to the list that
 * Convert returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Database;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters {
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Exported through System.Composition so the host can discover this class as one of its
    /// IWebElementsConverter implementations.
    /// </summary>
    [Export(typeof(IWebElementsConverter))]
    public class AcqSettingsConverter : IWebElementsConverter {
        /// <summary>
        /// Prepended to the tag's short name to form the caption label's unique name, which keeps
        /// it distinct from the editor named by the bare short name.
        /// </summary>
        private const string CaptionNamePrefix = "Label";

        /// <summary>
        /// Injected by the importing constructor and used for every element this class creates,
        /// names and loads.
        /// </summary>
        private IWebElementCreator _webElementCreator;

        [ImportingConstructor]
        public AcqSettingsConverter(IWebElementCreator creator) {
            this._webElementCreator = creator;
        }

        public int Order {
            get {
                return 200;
            }
        }

        /// <summary>
        /// Accepts only CameraPropertyBasedTag instances; a null argument yields false because the
        /// type test fails on null.
        /// </summary>
        public bool CanConvert(object obj) {
            return (obj is CameraPropertyBasedTag);
        }

        /// <summary>
        /// Returns an empty array when obj is not a CameraPropertyBasedTag or its owner is not an
        /// InSightDevice; otherwise returns the caption (if made) followed by any editor.
        /// </summary>
        public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption) {
            var currentTag = obj as CameraPropertyBasedTag;
            if (null != currentTag) {
                var device = currentTag.Owner as InSightDevice;
                if (null != device) {
                    // The explicit cast throws if AcqSettings is some other type, and every range
                    // and value list used below is read from this object.
                    var Settings = (SolmetorCogAcqSettings)device.AcqSettings;
                    var elements = new List<WebElement>();
                    string name = currentTag.Handle.ShortName;
                    // The caption text is the tag's short name, and it is placed at the incoming
                    // position.
                    if (addCaption) {
                        WebHMI.Controls.CjsLabelProxy nametag = this._webElementCreator.CreateElement<CjsLabelProxy>(page, position);
                        if (null != nametag) {
                            nametag.Text = currentTag.Handle.ShortName;
                            _webElementCreator.SetUniqueElementName(page, nametag, CaptionNamePrefix + currentTag.Handle.ShortName);
                            _webElementCreator.LoadControl(page, nametag);
                            elements.Add(nametag);
                            // Point is a struct, so this moves only the local copy that is passed
                            // on to the editor builder. A label at X=100 with width 80 puts the
                            // editor at X=180.
                            position.X += nametag.Width;
                        }
                    }

                    // A short name with no matching case adds no editor, so the result holds just
                    // the caption, or nothing when addCaption is false.
                    switch (name) {
                        case CvTags.CCH_CAPTURE_MODE://Mode
                            // The keys are the tag values that are written back, and the values
                            // are the localized texts shown to the user.
                            Dictionary<string, string> modes = new Dictionary<string, string>();
                            modes.Add(CvTags.CCH_CAPTURE_MODE_AUTO_SHUTTER, Resources.High);
                            modes.Add(CvTags.CCH_CAPTURE_MODE_FIXED_SHUTTER, Resources.Low);
                            CreateSelectionBox(currentTag, modes, page, position, elements);
                            break;
                        case CvTags.C32_CAPTURE_MODE32:
                            CreateSelectionBox(currentTag, Settings.Illumination.ModeValues, page, position, elements);
                            break;
                        case CvTags.CTIM32_ADVANCED_EXPOSURE32:
                            CreateNumericEntryBox(currentTag, Settings.ExposureRange.Min(), Settings.ExposureRange.Max(), page, position, elements);
                            break;
                        case CvTags.CTIM32_ADVANCED_FREQ_BASE:
                            CreateNumericEntryBox(currentTag, Settings.ExposureRange.Min(), Settings.ExposureRange.Max(), page, position, elements);
                            break;
                        case CvTags.CLS_ILLUMINATION_INTENSITY32:
                            CreateNumericEntryBox(currentTag, Settings.Illumination.IntensityRange.Min(), Settings.Illumination.IntensityRange.Max(), page, position, elements);
                            break;
                        case CvTags.CLS_AUTO_ILLUMINATION_ENABLE://Lighting
                            // Integer bounds select the overload that builds a numeric entry with
                            // no decimals, not a drop-down; the same holds for every case below
                            // that passes Min/Max pairs.
                            CreateSelectionBox(currentTag, Settings.Illumination.BankEnablesRange.Min(), Settings.Illumination.BankEnablesRange.Max(), page, position, elements);
                            break;
                        
                        case CvTags.CFOC_FOCUS_SETTINGS32:
                            CreateNumericEntryBox(currentTag, Settings.Focus.PositionRange.Min(), Settings.Focus.PositionRange.Max(), page, position, elements);
                            break;
                        //ExposureStartRow
                        case CvTags.CROW_ROW_R_ACQUISITION32:
                            CreateSelectionBox(currentTag, Settings.StartRowRange.Min(), Settings.StartRowRange.Max(), page, position, elements);
                            break;
                        //ExposureStartColumn
                        case CvTags.CCOL_COLUMN_R_ACQUISITION32:
                            CreateSelectionBox(currentTag, Settings.StartColumnRange.Min(), Settings.StartColumnRange.Max(), page, position, elements);
                            break;
                        //ExposureRows
                        case CvTags.CROW_ROWS_R_ACQUISITION32:
                            CreateSelectionBox(currentTag, Settings.NumberOfRowsRange.Min(), Settings.NumberOfRowsRange.Max(), page, position, elements);
                            break;
                        case CvTags.CCOL_COLUMNS_R_ACQUISITION32:
                            CreateSelectionBox(currentTag, Settings.NumberOfColumnsRange.Min(), Settings.NumberOfColumnsRange.Max(), page, position, elements);
                            break;
                        case CvTags.CPA_DELAY_X_OFFSET_Q_T32:
                            CreateSelectionBox(currentTag, Settings.DelayRange.Min(), Settings.DelayRange.Max(), page, position, elements);
                            break;
                        case CvTags.CCOL_X_COLUMNS_P_OFFSET32:
                            CreateSelectionBox(currentTag, Settings.OffsetRange.Min(), Settings.OffsetRange.Max(), page, position, elements);
                            break;
                        case CvTags.CGA_GAIN_LEVEL32:
                            CreateSelectionBox(currentTag, Settings.GainRange.Min(), Settings.GainRange.Max(), page, position, elements);
                            break;
                        case CvTags.COR_ORIENTATION32:
                            CreateSelectionBox(currentTag, Settings.OrientationValues, page, position, elements);
                            break;
                        case CvTags.CHDR_FRAME_MODE:
                            CreateSelectionBox(currentTag, Settings.HdrModeValues, page, position, elements);
                            break;
                        case CvTags.CFI_X_HDR32_PROPERTIES32:
                            CreateSelectionBox(currentTag, Settings.HdrKernelSizeValues, page, position, elements);
                            break;
                    }
                    // Elements appear in creation order, with the caption first.
                    return elements.ToArray();
                }

            }
            return new WebElement[0];
        }

        /// <summary>
        /// Builds a drop-down whose table has a display-text column and a value column, and whose
        /// selected value is bound to the tag.
        /// </summary>
        private CjsSelectionBoxProxy CreateSelectionBox(CameraPropertyBasedTag tag, Dictionary<string, string> Options, WebPage page, Point position, List<WebElement> elements) {
            var box = this._webElementCreator.CreateElement<CjsSelectionBoxProxy>(page, position);
            if (null != box) {
                // The binding uses the tag's full handle name, while the element's unique name
                // uses the short name.
                ExpressionData ed = new ExpressionData() { Expression = "Tags." + tag.Handle.Name };
                var cols = new string[] { NameLookup.CULTURE_TEXT, NameLookup.VALUE_COLUMN_NAME };

                var list = new List<string[]>();
                // Each map entry becomes one row of [display text, key], matching the column order
                // in cols.
                foreach (var key in Options.Keys) {
                    list.Add(new string[] { Options[key], key });
                }

                // The table's headers come from cols and its rows from list, so the selection box
                // shows each option's text alongside the value it stands for.
                box.Content = new TableData(cols, list.ToArray());
                box.AddBinding(NameLookup.VALUE_PROPERTY_NAME, ed);
                _webElementCreator.SetUniqueElementName(page, box, tag.Handle.ShortName);
                _webElementCreator.LoadControl(page, box);
                elements.Add(box);
            }
            // Returns null when the creator produced no element; in that case nothing is added to
            // the list.
            return box;
        }

        /// <summary>
        /// Makes a numeric entry limited to [min, max] with up to three decimals, bound to the tag
        /// through the value column name.
        /// </summary>
        private CjsNumericEntryProxy CreateNumericEntryBox(CameraPropertyBasedTag tag, double min, double max, WebPage page, Point position, List<WebElement> elements) {
            var NumberBox = this._webElementCreator.CreateElement<CjsNumericEntryProxy>(page, position);
            if (null != NumberBox) {
                ExpressionData ed = new ExpressionData() { Expression = "Tags." + tag.Handle.Name };
                NumberBox.MaxDecimals = 3;
                NumberBox.Min = min;
                NumberBox.Max = max;
                NumberBox.AddBinding(NameLookup.VALUE_COLUMN_NAME, ed);
                _webElementCreator.SetUniqueElementName(page, NumberBox, tag.Handle.ShortName);
                _webElementCreator.LoadControl(page, NumberBox);
                elements.Add(NumberBox);
            }
            return NumberBox;
        }

        /// <summary>
        /// This overload of CreateSelectionBox takes integer bounds and builds a numeric entry
        /// rather than a list. It allows zero decimals, so only whole values between min and max
        /// can be typed.
        /// </summary>
        private CjsNumericEntryProxy CreateSelectionBox(CameraPropertyBasedTag tag, int min, int max, WebPage page, Point position, List<WebElement> elements) {
            var box = this._webElementCreator.CreateElement<CjsNumericEntryProxy>(page, position);
            if (null != box) {
                ExpressionData ed = new ExpressionData() { Expression = "Tags." + tag.Handle.Name };
                box.MaxDecimals = 0;
                box.Min = min;
                box.Max = max;
                box.AddBinding(NameLookup.VALUE_COLUMN_NAME, ed);
                _webElementCreator.SetUniqueElementName(page, box, tag.Handle.ShortName);
                _webElementCreator.LoadControl(page, box);
                elements.Add(box);
            }
            // Returns null when creation failed, matching the other builders; Convert ignores the
            // returned value either way.
            return box;
        }
    }
}
