/*
 * Lets the user pick the interface language from the installed cultures, shown in two vertical
 * selector columns with up to five rows in the first. The constructor sizes the columns, builds
 * one option per culture and preselects the current UI language. The two SelectedIndexChanged
 * handlers keep at most one column selected, so the OK handler can map that column's index back
 * into _cultures. On OK the chosen culture name is saved to the settings when it changed, and the
 * culture is applied when it differs from the current one or a reset was forced.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.VisionView.Common;
using Cognex.Telvaren;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Represents the telvarenVisionView language screen.
    /// </summary>
    public partial class TelvarenVisionViewLanguageScreen : TelvarenScreen
    {
        private const int MaxRows = 5;
        private CultureInfo[] _cultures;
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
        /// <summary>
        /// When true, OK reapplies the chosen culture even if it already equals the current UI
        /// culture.
        /// </summary>
        private bool _forceLanguageReset;

        /// <summary>
        /// Constructs a <see cref="TelvarenVisionViewLanguageScreen"/>.
        /// </summary>
        public TelvarenVisionViewLanguageScreen(bool forceLanguageReset)
        {
            InitializeComponent();

            _forceLanguageReset = forceLanguageReset;

            // btnOk_Click reaches btnOk only through this presenter, because the designer wires no
            // click handler to btnOk.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, null, new CancelEventHandler(btnOk_Click), null);

            _cultures = TelvarenApplication.Configuration.InstalledCultures;

            int cultureCount = _cultures.Length;
            // With seven cultures, the first column gets five options and the second gets two;
            // with five or fewer, the second column is hidden.
            if (cultureCount > MaxRows)
            {
                selectLanguage1.MaxSelections = MaxRows;
                selectLanguage1.Choices = new TelvarenSelectionOption[MaxRows];
                selectLanguage2.MaxSelections = cultureCount - MaxRows;
                selectLanguage2.Choices = new TelvarenSelectionOption[cultureCount - MaxRows];
            }
            else
            {
                selectLanguage1.MaxSelections = cultureCount;
                selectLanguage1.Choices = new TelvarenSelectionOption[cultureCount];
                selectLanguage2.Visible = false;
            }

            // Each row is a button's height minus its indent on both sides. For example, a
            // 50-pixel button with an indent of 3 gives 44 per row, so five rows make 220 plus
            // this selector's two indents.
            selectLanguage1.Height = (btnOk.Height - 2 * btnOk.Border.IndentSize) * selectLanguage1.Choices.Length + 2 * selectLanguage1.Border.IndentSize;
            selectLanguage2.Height = (btnOk.Height - 2 * btnOk.Border.IndentSize) * selectLanguage2.Choices.Length + 2 * selectLanguage2.Border.IndentSize;

            for (int i = 0; i < _cultures.Length; i++)
            {
                TelvarenSelector selector;
                int index;
                if (i < selectLanguage1.MaxSelections)
                {
                    selector = selectLanguage1;
                    index = i;
                }
                else
                {
                    selector = selectLanguage2;
                    index = i - MaxRows;
                }

                TelvarenSelectionOption option = new TelvarenSelectionOption();
                selector.Choices[index] = option;
                string nativeName = _cultures[i].NativeName;
                int start = nativeName.IndexOf('(');
                // Only text before a parenthesis is kept, so "English (United States)" becomes
                // "English " with its trailing space. A name that starts with '(' is left whole.
                if (start > 0)
                {
                    nativeName = nativeName.Substring(0, start);
                }
                option.Text = nativeName;
                try
                {
                    // The resource key is the culture name with '-' replaced by '_'. If no bitmap
                    // is found, Image is null and reading its Size throws. The empty catch then
                    // leaves the option with text only.
                    option.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.ResourceManager.GetObject(_cultures[i].Name.Replace('-', '_')) as Bitmap;

                    Size size = option.Image.Size;
                    // An image wider than half the selector replaces the text entirely.
                    if (size.Width > selector.Size.Width / 2)
                    {
                        option.Text = string.Empty;
                    }
                }
                catch
                {
                }

                // Matching is by language only, so a current culture of de-AT selects an installed
                // de-DE. A later match in the same column overwrites an earlier one.
                if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == _cultures[i].TwoLetterISOLanguageName)
                {
                    selector.SelectedIndex = index;
                }
            }

            // If no language matched, the first installed culture is preselected.
            if (selectLanguage1.SelectedIndex < 0 && selectLanguage2.SelectedIndex < 0)
            {
                selectLanguage1.SelectedIndex = 0;
            }

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, gbPanel);
        }

        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            try
            {
                CultureInfo culture = null;
                // The first column is checked first. The selection handlers ensure only one column
                // can hold a selection.
                if (selectLanguage1.SelectedIndex >= 0)
                {
                    culture = _cultures[selectLanguage1.SelectedIndex];
                }
                else if (selectLanguage2.SelectedIndex >= 0)
                {
                    culture = _cultures[selectLanguage2.SelectedIndex + MaxRows];
                }

                if (culture != null)
                {
                    // Settings are written only when the name changes. A save failure is traced
                    // and not rethrown, so the culture is still applied below.
                    if (TelvarenVisionViewSettings.CurrentSettings.CultureName != culture.Name)
                    {
                        TelvarenVisionViewSettings.CurrentSettings.CultureName = culture.Name;
                        try
                        {
                            TelvarenVisionViewSettings.SaveCurrentSettings();
                        }
                        catch (Exception ex)
                        {
                            TelvarenTrace.TraceError("SaveCurrentSettings: " + ex.Message);
                        }
                    }

                    if (!CultureInfo.CurrentUICulture.Equals(culture) || _forceLanguageReset)
                    {
                        TelvarenApplication.Culture = culture;
                        // The manager is disposed after use, and system types are refreshed only
                        // when it implements the refresh interface.
                        using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
                        {
                            if (manager is ITelvarenSystemManagerWithRefresh)
                            {
                                (manager as ITelvarenSystemManagerWithRefresh).RefreshSystemTypes();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure while applying the language is logged instead of propagating out of
                // the OK handler.
                TelvarenApplication.LogCriticalException("btnOk_Click", exc);
            }
        }

        private void selectLanguage1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the other column keeps the OK handler from seeing two selections.
                // Negative indexes are ignored so that the clearing itself does not cascade back.
                if (selectLanguage1.SelectedIndex >= 0)
                {
                    selectLanguage2.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("selectLanguage1_SelectedIndexChanged", exc);
            }
        }

        private void selectLanguage2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (selectLanguage2.SelectedIndex >= 0)
                {
                    selectLanguage1.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("selectLanguage2_SelectedIndexChanged", exc);
            }
        }
    }
}
