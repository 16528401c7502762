using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Internal;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Summary description for InSightDisplayOptions
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( false )]
    public class InSightDisplayOptions : Cognex.Explorer.Options
    {
        public InSightDisplayOptions()
        {
        }

        #region static Options property
        public static InSightDisplayOptions Options
        {
            get
            {
                // Loaded lazily on first access and cached for the rest of the process.
                if (sOptions == null)
                    sOptions = Read();

                return sOptions;
            }
        }
        #endregion

        #region static Read function
        static InSightDisplayOptions Read()
        {
            // Stays null when no stored string exists or deserialization throws, and falls back to
            // defaults below.
            InSightDisplayOptions options = null;

            try
            {
                // Deserialze from registry
                string xmlString = SystemOptions.GetOptions("InSightDisplayOptions");

                if (xmlString != null)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer( typeof( InSightDisplayOptions ) );
                    // Elements the serializer does not recognise are passed to the shared Options
                    // handler instead of being dropped silently.
                    xmlSerializer.UnknownElement += new XmlElementEventHandler( Cognex.Explorer.Options.Load_UnknownElement );

                    using (StringReader textReader = new StringReader( xmlString ))
                    {
                        options = (InSightDisplayOptions)xmlSerializer.Deserialize( textReader );
                    }
                }
            }
            catch (Exception ) { }

            // If deserialization failed there probably weren't any options in the registry
            // so create a new object
            if (options == null)
                options = new InSightDisplayOptions();

            // Add this object to the global collection of all options
            SystemOptions.Add("InSightDisplayOptions", options);

            return options;
        }
        #endregion

        #region Options

        static InSightDisplayOptions sOptions;

        #region HighSaturationLevel property
        /// <summary>
        /// Pixel values at or above this level are shown red in the saturation table.
        /// </summary>
        public byte HighSaturationLevel
        {
            get
            {
                return mHighSaturationLevel;
            }
            set
            {
                mHighSaturationLevel = value;
                // clear the cash so it will be newly calculated
                mSaturationLut = null;
            }
        }

        // populate the Saturation Color Interpretation look up table based on the options
        private Color[] mSaturationLut;
        #endregion

        #region LowSaturationLevel property
        /// <summary>
        /// Pixel values at or below this level are shown blue unless the high level also covers
        /// them.
        /// </summary>
        public byte LowSaturationLevel
        {
            get
            {
                return mLowSaturationLevel;
            }
            set
            {
                mLowSaturationLevel = value;
                // clear the cash so it will be recalculated
                mSaturationLut = null;
            }
        }
        #endregion

        #region TextScalingEnabled property
        public bool TextScalingEnabled
        {
            get
            {
                return mTextScalingEnabled;
            }
            set
            {
                mTextScalingEnabled = value;
                // clear the cash so it will be recalculated
                mSaturationLut = null;
            }
        }
        #endregion

        #region GetSaturationLut method
        public Color[] GetSaturationLut()
        {
            // populate the Saturation Color Interpretation look up table based on the options
            if (mSaturationLut == null)
            {
                // One entry per 8-bit brightness value, indexed directly by the pixel value; a
                // byte level always lies within 0..255.
                mSaturationLut = new Color[256];

                for (int i = 0; i < 256; ++i)
                {
                    // High is checked before low, so when the two levels overlap the high side
                    // wins and the entry becomes red; with the defaults 5 and 240, 0..5 are blue,
                    // 240..255 red and 6..239 Color.Empty.
                    if (i >= mHighSaturationLevel)
                        mSaturationLut[i] = Color.Red;
                    else if (i <= mLowSaturationLevel)
                        mSaturationLut[i] = Color.Blue;
                    else
                        mSaturationLut[i] = Color.Empty;
                }
            }
            return mSaturationLut;
        }
        #endregion

        #region Image Buffer property
        public SolmetorImageBufferType ImageBufferType
        {
            get
            {
                // Stored nowhere in this object; reads and writes pass through to the shared
                // SolmetorImageBuffer.PreferredType.
                return SolmetorImageBuffer.PreferredType;
            }
            set
            {
                SolmetorImageBuffer.PreferredType = value;
            }
        }
        #endregion

        #region Playback Folder History property
        public string[] PlaybackHistory
        {
            get
            {
                return this.mPlaybackHistory.ToArray();
            }
            set
            {
                // Appends rather than replaces, so each assignment adds to the current list; the
                // cap of MAX_PLAYBACK_FOLDER_HISTORY is applied only in
                // AddPlaybackFolderToHistory.
                this.mPlaybackHistory.AddRange(value);
            }
        }

        readonly List<string> mPlaybackHistory = new List<string>(); // list of playback folders
        const int MAX_PLAYBACK_FOLDER_HISTORY = 10;

        public void AddPlaybackFolderToHistory(string folder)
        {
            if (String.IsNullOrEmpty(folder))
                return;

            // Matching ignores case under the current culture, so "C:\Img" and "c:\img" count as
            // one folder.
            int idx = mPlaybackHistory.FindIndex(item => String.Compare(item, folder, true, CultureInfo.CurrentCulture) == 0);

            // Index 0 means the folder is already most recent; -1 means it is new.
            if (idx == 0)		// folder is already in the first place in the history, no changes needed
                return;

            if (idx > 0)
            {
                // remove folder from existing location in the history
                mPlaybackHistory.RemoveAt(idx);
                // A folder moved to the front keeps the new spelling passed in, and the count is
                // unchanged, so no trimming is needed on this path.
                mPlaybackHistory.Insert(0, folder);
                return;
            }

            // put folder in history at the first place
            mPlaybackHistory.Insert(0, folder);

            // cut the history down to of length if it has gotten too long
            if (mPlaybackHistory.Count > MAX_PLAYBACK_FOLDER_HISTORY)
                mPlaybackHistory.RemoveRange(MAX_PLAYBACK_FOLDER_HISTORY, mPlaybackHistory.Count - MAX_PLAYBACK_FOLDER_HISTORY);
        }
        #endregion

        #region FormLayouts property
        [XmlArrayItem( ElementName = "FormLayout", Type = typeof( FormLayoutOptions ) )]
        public ArrayList FormLayouts
        {
            get { return mFormLayouts; }
            set { mFormLayouts = value; }
        }

        ArrayList mFormLayouts = new ArrayList();
        #endregion

        #region FindFormLayout
        /// <summary>
        /// Finds a specific FormLayoutOption by part name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Cognex.Explorer.FormLayoutOptions FindFormLayout(string name)
        {
            FormLayoutOptions found = null;
            for (int i = 0; i < mFormLayouts.Count; i++)
            {
                FormLayoutOptions options = mFormLayouts[i] as FormLayoutOptions;
                // Name comparison is ordinal and case-sensitive; the first match in list order is
                // returned, and null if none matches.
                if (options.Name.Equals(name))
                {
                    found = options;
                    break;
                }
            }
            return found;
        }
        #endregion

        // Saturation color interpretation and Text Scaling
        byte mLowSaturationLevel = 5;
        /// <summary>
        /// Defaults apply when no stored options exist or a stored value is absent.
        /// </summary>
        byte mHighSaturationLevel = 240;
        bool mTextScalingEnabled = true;

        #endregion
    }
}
