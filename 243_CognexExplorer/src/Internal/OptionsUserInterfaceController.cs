#region Namespaces
using Cognex.Explorer.Resources;
using Cognex.InSight.Controls.Internal;
#endregion

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Controller for the user interface options page.
    /// </summary>
    public class OptionsUserInterfaceController
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iControl">Reference to the controller's view object</param>
        public OptionsUserInterfaceController(IOptionsUserInterfaceView iControl)
        {
            mView = iControl;
        }
        #endregion

        #region Methods

        #region IOptionsControl Members
        /// <summary>
        /// Gets or sets the Explorer options.
        /// </summary>
        public ExplorerOptions Options
        {
            get
            {
                return mExplorerOptions;
            }
            set
            {
                mExplorerOptions = value;
                if (mExplorerOptions != null)
                {
                    Init();
                }

                mInitializationComplete = true;
            }
        }

        /// <summary>
        /// Loads the current options into the view.
        /// </summary>
        public void Init()
        {
            InternalInit(mExplorerOptions);
        }
        #endregion

        /// <summary>
        /// Loads the default options into the view.
        /// </summary>
        public void RestoreDefaults()
        {
            InternalInit(new ExplorerOptions());
        }

        private void InternalInit(ExplorerOptions options)
        {
            mView.LanguageIndex = LanguageValueToIndex(options.Language);
            mView.BuildLanguageComboBoxList();

            mView.UseEnglishSymbolicTagsForEasyBuilder = options.UseEnglishSymbolicTagsForEasyBuilder;
            mView.LargeIcons = options.LargeIcons;
            mView.LargeTreeIcons = options.LargeTreeIcons;

            mView.NoFlicker = options.SimpleColorScheme;
            mView.SelectedThemeName = options.ThemeName;
        }

        /// <summary>
        /// Stores the view's values in the options.
        /// </summary>
        public void Apply()
        {
            // The previous index is taken before Language is overwritten so the restart notice
            // appears only when the language really changes. Comparing indexes means "en-US"
            // stored and English selected count as no change.
            int prevLanguageIndex = LanguageValueToIndex(mExplorerOptions.Language);

            mExplorerOptions.Language = LanguageIndexToValue(mView.LanguageIndex);
            mExplorerOptions.UseEnglishSymbolicTagsForEasyBuilder = mView.UseEnglishSymbolicTagsForEasyBuilder;
            mExplorerOptions.LargeIcons = mView.LargeIcons;
            mExplorerOptions.LargeTreeIcons = mView.LargeTreeIcons;

            mExplorerOptions.SimpleColorScheme = mView.NoFlicker;
            mExplorerOptions.ThemeName = mView.SelectedThemeName;
            // The theme is applied right away, while the language notice tells the user the
            // language takes effect later.
            mExplorerOptions.ApplyCurrentTheme();

            if (prevLanguageIndex != mView.LanguageIndex)
            {
                mView.ShowMessageBox(Resources.Explorer.OptionsLanguageChangedMessage,
                    Resources.Explorer.OptionsLanguageChangedCaption, SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Information);
            }
        }

        /// <summary>
        /// Gets the view of this controller.
        /// </summary>
        public IOptionsUserInterfaceView OptionsUserInterfaceView
        {
            get
            {
                return mView;
            }
        }

        /// <summary>
        /// Maps a language value to its list index.
        /// </summary>
        public static int LanguageValueToIndex(string language)
        {
            int languageIndex = 0;
            // Empty or one character values, including the system default "", map to index 0
            // rather than failing in Substring. A null value throws here.
            if (language.Length < 2)
            {
                return 0;
            }

            // Only the first two letters matter, so "zh-CHS" and "zh-TW" both map to 6 and "en-GB"
            // maps to 1.
            switch (language.Substring(0, 2))   // Ignore regional variants.
            {
                case "en":
                    languageIndex = 1;
                    break;
                case "ja":
                    languageIndex = 2;
                    break;
                case "fr":
                    languageIndex = 3;
                    break;
                case "de":
                    languageIndex = 4;
                    break;
                case "es":
                    languageIndex = 5;
                    break;
                case "zh":
                    languageIndex = 6;
                    break;
                case "ko":
                    languageIndex = 7;
                    break;

                default:
                    languageIndex = 0;
                    break;
            }

            return languageIndex;
        }

        /// <summary>
        /// Maps a list index to its language value.
        /// </summary>
        public static string LanguageIndexToValue(int index)
        {
            string language;
            switch (index)
            {
                case 1:
                    language = "en";
                    break;

                case 2:
                    language = "ja";
                    break;
                case 3:
                    language = "fr";
                    break;
                case 4:
                    language = "de";
                    break;
                case 5:
                    language = "es";
                    break;
                case 6:
                    // The only value with a region; it still round trips, since
                    // LanguageValueToIndex reads just "zh".
                    language = "zh-CHS";
                    break;
                case 7:
                    language = "ko";
                    break;
                default:
                    // Index 0 and any out of range index store an empty string, which reads back
                    // as index 0.
                    language = "";
                    break;
            }

            return language;
        }

        #endregion

        #region Member Variables
        private readonly IOptionsUserInterfaceView mView;
        private ExplorerOptions mExplorerOptions;
        private bool mInitializationComplete = false;
        #endregion

        #region Controls
        /// <summary>
        /// Called when the selected language changes.
        /// </summary>
        /// <param name="SelectedLanguageIndex">The selected language index.</param>
        public void OnSelectedLanguageIndexChanged(int SelectedLanguageIndex)
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the selected input sensor changes.
        /// </summary>
        /// <param name="SelectedIndex">The selected index.</param>

        public void OnSelectedInputSensorIndexChanged(int SelectedIndex)
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the default transparency changes.
        /// </summary>

        public void OnDefaultTransparencyChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the large icons setting changes.
        /// </summary>
        public void OnLargeIconsChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the large tree icons setting changes.
        /// </summary>
        public void OnLargeTreeIconsChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }
        /// <summary>
        /// Called when the no flicker setting changes.
        /// </summary>

        public void OnNoFlickerChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the locked connections setting changes.
        /// </summary>

        public void OnLockedConnectionsChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the color scheme changes.
        /// </summary>
        public void OnColorSchemeChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }
        #endregion


    }
}
