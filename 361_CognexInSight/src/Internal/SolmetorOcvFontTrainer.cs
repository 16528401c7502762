using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Globalization;

using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// A programmable object used to train and re-train OCV Fonts. 
    /// </summary>
    /// <remarks>
    /// The granular control of segmentation, extraction, enabling/disabling, training all, etc.
    /// is because the person who initially creates the training image may be completely different
    /// from the person who has to maintain it in the field. In many cases, knowing the layout and
    /// timing of the characters to be inspected is beyond their scope.
    /// </remarks>
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorOcvFontTrainer : MarshalByRefObject
    {
        // -------------------------------------------------------------------
        // OCV Font Trainer class designed to direct the camera to train a font 
        // and return certain results of such a training to the camera. All of 
        // these results are then displayed on an Image Sheet.
        // -------------------------------------------------------------------

        private static readonly TraceSwitch mSwitch = new TraceSwitch("OCV", "Trace Level");

        [NonSerialized]
        private SolmetorInSight mInSight;

        private SolmetorCellLocation mImageLocation;    // Reference Image Cell Location

        private SolmetorGraphicRegion mSegmentRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(190, 220), 100, 200, 0, 0, "");
        private string mSegmentString = "";            // used for segmentation range.

        private string mFontName = "";
        private OcvFontPolarity mFontPolarity;
        private bool mTrainAllCharacters = true;
        private bool mUseSpeedScoringMode = true;
        private int mConfusionThreshold = 3;
        private OcvCharacterEnableState mEntireFontEnabledState;

        private IspEncoding mIspEncoding;

        private bool mBentRegionsSupported = false;
        private bool mModelEditingSupported = false;
        private bool mModifySegmentInProgress = false;
        private int mModifySegmentIndex = 0;

        private int mNumberOfCharacters;

        internal const int MaxFontNameLength = 31; // Max length is 32 including the trailing '\0'
        internal const int CompiledModelCharacterInstanceId = -1; // Ocv instance corresponding to the compiled model
        internal const int EditedModelCharacterInstanceId = -2; // Ocv instance corresponding to the edited model

        internal const short SupportsEditedFontsFlagBit = 0x0001;
        internal const short SupportsMultiPacket = 0x0040;
        internal const short SupportsBentRegionsFlagBit = unchecked((short)0x0080);

        private readonly ArrayList mSegments = new ArrayList();
        private readonly ArrayList mCharacters = new ArrayList();

        private const int MaxCharactersSinglePacket = 64;
        private const int MaxCharactersMultiPacket = 255;

        private int mMaxNumberOfCharacters = MaxCharactersSinglePacket;

        /// <summary>
        /// Creates a new SolmetorOcvFontTrainer object.
        /// </summary>
        public SolmetorOcvFontTrainer()
        {
            mIspEncoding = IspEncoding.GetEncoding();
        }

        /// <summary>
        /// Gets/Sets the SolmetorInSight object connection to external camera. 
        /// </summary>
        public SolmetorInSight InSight
        {
            [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
            get { return mInSight; }

            set
            {
                // Setting the same connection again skips re-reading sensor capabilities.
                if (value == mInSight) {
                    return;
                }

                mInSight = value;

                if(mInSight != null)
                {
                    // Capabilities are read once per connection; they decide the flags sent with
                    // every font request and how replies are parsed.
                    mBentRegionsSupported = mInSight.Sensor.OcvBentRegionsSupported;
                    mModelEditingSupported = mInSight.Sensor.OcvEditedFontsSupported;
                    // Multi-packet cameras allow 255 characters, others 64.
                    mMaxNumberOfCharacters = mInSight.Sensor.OcvMultiPacketSupported ? MaxCharactersMultiPacket : MaxCharactersSinglePacket;
                }

            }
        }

        /// <summary>
        /// Gets the maximum numbers of characters supported by the font supported, either multipacket supported or not.
        /// </summary>
        public int MaxNumberOfCharacters
        {
            get { return mMaxNumberOfCharacters; }
        }

        /// <summary>
        /// Returns true if supports 255, specifically flag for multipacket support.
        /// </summary>
        private bool SupportsMultiPacketFlag
        {
            // True only when the connected sensor reported multi-packet support, because only then
            // is the maximum above 64.
            get { return (mMaxNumberOfCharacters > MaxCharactersSinglePacket); }
        }

        private void ProcessIspMessages()
        {
            List<IspMessageEventArgs> ispMsgs = mInSight.GetInternalIsp().EventManager.GetAndClearStoredMessages();
            foreach (IspMessageEventArgs ispMsg in ispMsgs)
            {
                using (MemoryStream ms = new MemoryStream(ispMsg.MessageBytes, 0, ispMsg.MessageBytes.Length, false, true))  
                using (IspReader reader = new IspReader(ms, mInSight.Language))
                {
                    switch (ispMsg.Type)
                    {
                        case IspMsgType.OcvFont:
                            {
                                HandleOcvFontBuffer(reader);
                                Trace.WriteLineIf(mSwitch.TraceInfo, "GotCharacters");
                                break;
                            }
                        case IspMsgType.OcvFontImage:
                            {
                                HandleOcvImageBuffer(reader);
                                Trace.WriteLineIf(mSwitch.TraceInfo, "GotImage");
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the SolmetorOcvFontTrainer object.
        /// </summary>
        public void Init()
        {
            SendGetOcvFontCharactersToInSight();
        }

        /// <summary>
        /// Clears the interactive font graphics.
        /// </summary>
        /// <remarks>This method should only be called to clean up the graphics associated
        /// with an interactive OCV font training program sequence on the client. Executing
        /// this method within another type of context such as a general ISL Run may result
        /// in undesireable graphics behavior.
        /// </remarks>
        public void RemovePropSheetGraphics(string expression)
        {
            try
            {
                CleanUpBentRegionGraphic();
                // run single run without the Expression flag so it doesn't throw an error in writing.
                mInSight.GetInternalIsp().SendRunSingleRun(expression, false, true);
            }
            catch (Exception) 
            {   // Exception means no graphics to clear, not fatal.
            }
        }

        /// <summary>
        /// Finalizes the font training sequence.
        /// </summary>
        /// <param name="acceptChanges">True if results of the training sequence should be accepted, False if they should be
        /// discarded.</param>
        public void Finish(bool acceptChanges)
        {
            if (acceptChanges)
            {
                // Mode 0 replaces the existing font with the compiled result.
                SendCompileFontToInSight(0);        // mode of 0 means result overrides existing font.
            }
            else
            {
                // -1 deletes every segment, discarding the uncompiled work.
                SendDeleteFontSegmentToInSight(-1);        // index of -1 means all.
            }

            // Clears the connection; later calls that use mInSight will fail, except
            // SendCompileFontToInSight which checks for null.
            this.InSight = null;                       // dereference the SolmetorInSight  object.
        }

        /// <summary>
        /// Updates the SolmetorOcvFontTrainer with the 
        /// Reference Image name, row, and column from the camera.
        /// </summary>
        public void UpdateReferenceImageInfo()
        {
            SendGetOcvFontPropertiesToInSight();
        }

        /// <summary>
        /// Gets the font name.
        /// </summary>
        public string GetFontName()
        {
            return mFontName;
        }

        /// <summary>
        /// Returns true if camera supports bent regions.
        /// </summary>
        public bool BentRegionsSupported
        {
            get { return mBentRegionsSupported; }
        }

        /// <summary>
        /// Returns true if camera supports model editing.
        /// Note: Bent regions and model editing have different camera version 
        /// release windows for support.
        /// </summary>
        public bool ModelEditingSupported
        {
            get { return mModelEditingSupported; }
        }


        /// <summary>
        /// Changes the font name.
        /// </summary>
        /// <param name="newName">The new 31 character font name.</param>
        public void SetFontName(string newName)
        {
            // 31 is the limit because the camera stores the name in a 32-byte field with a
            // terminator.
            if (newName.Length <= MaxFontNameLength)
            {
                SendSetFontNameToInSight(newName);
                // Re-reads properties so mFontName reflects what the camera accepted.
                SendGetOcvFontPropertiesToInSight();
            }
            else
            {
                throw new ArgumentException(Resources.InSight.ParameterLengthExceeded);
            }
        }
       
        /// <summary>
        /// Enable or disable all Fonts.
        /// </summary>
        /// <param name="enabled">True to enable all Font, False to disable.</param>
        public void SetEnabled(bool enabled)
        {
            // set the eanbled state on all characters
            for (int i = 0; i < mCharacters.Count; i++)
            {
                Character c = (Character)mCharacters[i];
                // CompiledModelCharacterInstanceId targets the character as a whole rather than
                // one trained instance.
                SendSetFontEnableToInSight(c.GetLabel(), CompiledModelCharacterInstanceId, enabled);
            }

            // Cameras without model editing expect mode 1 here; with editing, mode 0 is used.
            if (mModelEditingSupported)
            {
                SendCompileFontToInSight(0);        // mode of 0
            }
            else
            {   // previous camera firmware versions set mode to 1 when they should have set to 0
                SendCompileFontToInSight(1);        // mode of 1
            }
            // Changes are applied on the camera first and then read back; local state is refreshed
            // only from the reply.
            SendGetOcvFontCharactersToInSight();
        }

        /// <summary>
        /// Returns the state of the Font.  In other words, if the Font is enabled or not.
        /// </summary>
        public OcvCharacterEnableState GetEnabledState()
        {
            return mEntireFontEnabledState;
        }

        /// <summary>
        /// Gets the font training image row location.  This is the row coordinate of 
        /// the upper left corner of the start of the image which will be used to
        /// train the character. 
        /// </summary>
        public int GetReferenceImageRow()
        {
            return mImageLocation.Row;
        }

        /// <summary>
        /// Gets the font training image column location.  This is the column coordinate of 
        /// the upper left corner of the start of the image which will be used to
        /// train the character. 
        /// </summary>
        public int GetReferenceImageCol()
        {
            return mImageLocation.Column;
        }

        /// <summary>
        /// Gets the font's polarity.  Light text on dark background or vice-versa.
        /// </summary>
        public OcvFontPolarity GetFontPolarity()
        {
            return mFontPolarity;
        }

        /// <summary>
        /// Sets the font's polarity.  Light text on dark background or vice-versa.
        /// </summary>
        public void SetFontPolarity(OcvFontPolarity type)
        {
            SendSetFontTypeToInSight((int)type);
            SendCompileFontToInSight(0);
            SendGetOcvFontCharactersToInSight();
        }

        /// <summary>
        /// Retrieves the value of the Train All Characters setting.
        /// </summary>
        public bool GetTrainAllCharactersSetting()
        {
            return mTrainAllCharacters;
        }

        /// <summary>
        /// Retrieves the value of the Speed mode flag (true = speed, false = accuracy).
        /// </summary>
        public bool GetSpeedScoringModeSetting()
        {
            return mUseSpeedScoringMode;
        }

        /// <summary>
        /// Retrieves the value of the Confusion Threshold setting.
        /// </summary>
        public int GetConfusionThresholdSetting()
        {
            return mConfusionThreshold;
        }

        /// <summary>
        /// Sets the value of the Train All Characters setting.  This controls
        /// whether all added characters are passed to the Font Trainer to be
        /// extracted (True) -or- only the newly added characters are sent
        /// (False).  In the latter case, if there are previously trained instances of
        /// the letter already in the Font, these will be retained unchanged, and
        /// the newly trained letters will simply be added as new instances.
        /// </summary>
        /// <param name="trainAllChars">True to train all characters, False to train only new characters.</param>
        public void SetTrainAllCharactersSetting(bool trainAllChars)
        {
            mTrainAllCharacters = trainAllChars;
            // The local value is set before sending, so it stays set even if the send fails.
            SendSetTrainAllOrNewOnlyToInSight(trainAllChars);
        }

        /// <summary>
        /// Sets the value of the Speed mode flag (true = speed, false = accuracy).
        /// </summary>
        public void SetSpeedScoringModeSetting(bool useSpeedMode)
        {
            mUseSpeedScoringMode = useSpeedMode;
            SendConfusionMatrixScoringModeToInSight(useSpeedMode);
        }

        /// <summary>
        /// Sets the value of the Confusion Threshold setting.
        /// </summary>
        public void SetConfusionThresholdSetting(int threshold)
        {
            mConfusionThreshold = threshold;
            SendConfusionThresholdToInSight(threshold);
        }


        /// <summary>
        /// Gets the Character with the given index from the internal Character List.
        /// </summary>
        /// <param name="i">The character index to retrieve.</param>
        public Character GetCharacter(int i)
        {
            return (Character)mCharacters[i];
        }

        /// <summary>
        /// Gets the Character with the given label from the internal Character List.
        /// </summary>
        /// <param name="label">The character to find and retrieve.</param>
        /// <returns>Null if no character of the given labels is found.</returns>
        public Character GetCharacter(char label)
        {
            for (int i = 0; i < mCharacters.Count; i++ )
            {
                Character x = (Character)mCharacters[i];
                if (x.GetLabel().Equals(label))
                {
                    return x;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the number of Characters in the Font Trainer's internal Character List.
        /// </summary>
        public int GetCharacterCount()
        {
            return mCharacters.Count;
        }

        /// <summary>
        /// Deletes a Character from the Font.
        /// </summary>
        /// <param name="c">The character to delete.</param>
        public void DeleteCharacter(Character c)
        {
            SendDeleteFontToInSight(c.GetLabel(), CompiledModelCharacterInstanceId);
            if (mModelEditingSupported)
            {   // mode of 0
                SendCompileFontToInSight(0);
            }
            else
            {   // previous camera firmware version required mode of 1
                SendCompileFontToInSight(1);        // mode of 1
            }
            // Removed locally before the refresh; the refresh would also remove it, but this keeps
            // the list consistent if the reply is not parsed.
            mCharacters.Remove(c);
            SendGetOcvFontCharactersToInSight();
        }

        /// <summary>
        /// Deletes all characters.
        /// </summary>
        public void DeleteAllCharacters()
        {
            // Notify Camera to delete all compiled font models
            for (int i = 0; i < mCharacters.Count; i++)
            {
                Character c = (Character)mCharacters[i];
                SendDeleteFontToInSight(c.GetLabel(), CompiledModelCharacterInstanceId);
            }

            if (mModelEditingSupported)
            {
                SendCompileFontToInSight(0);
            }
            else
            {   // previous camera firmware incorrectly set mode to 1
                SendCompileFontToInSight(1);
            }
            mCharacters.Clear();
            SendGetOcvFontCharactersToInSight();
        }

        /// <summary>
        /// Sends commands to InSight to segment the Font and retrieve the results. Because
        /// this method does not assign a String to the segmentations, all letters are
        /// currently assigned to underscores.
        /// </summary>
        /// <param name="region">The graphical OCV region to segment that contains the font.</param>
        /// <param name="text">The text assigned to this region, to be used for segmentation.</param>
        public void SegmentFont(SolmetorGraphicRegion region, string text)
        {
            mModifySegmentInProgress = false;

            if(mBentRegionsSupported)
            {
                SendSegmentFontArchedToInSight(region, text);
            }
            else
            {
                SendSegmentFontToInSight(region, text);
            }
        }

        /// <summary>
        /// Returns last string used for segmentation.
        /// </summary>
        public string GetLastSegmentString()
        {
            return mSegmentString;
        }

        /// <summary>
        /// Returns last region used for segmentation.
        /// </summary>
        public SolmetorGraphicRegion GetLastSegmentRegion()
        {
            return mSegmentRegion;
        }

        /// <summary>
        /// Extracts the Font.
        /// </summary>
        public void ExtractFont()
        {
            SendExtractFontToInSight();
        }

        /// <summary>
        /// Gets the instance Segment with the given index from the internal Segment List.
        /// </summary>
        /// <param name="i">The segment index to retrieve.</param>
        public Segment GetSegment(int i)
        {
            return (Segment)mSegments[i];
        }

        /// <summary>
        /// Gets the number of Segments in the Font Trainer's internal Segment List.
        /// </summary>
        public int GetSegmentCount()
        {
            return mSegments.Count;
        }

        /// <summary>
        /// Deletes a Segment from the Font.
        /// </summary>
        public void DeleteSegment(Segment s)
        {
            // The index must be taken before the local remove, because it is the camera's segment
            // index.
            SendDeleteFontSegmentToInSight(mSegments.IndexOf(s));
            mSegments.Remove(s);
            SendGetOcvFontSegmentsToInSight();
        }

        /// <summary>
        /// Deletes all instance Segments.
        /// </summary>
        public void DeleteAllSegments()
        {
            SendDeleteFontSegmentToInSight(-1);         // -1 = delete all
            // Removes the unbent image drawn under the graphics, since no segments remain to show
            // on it.
            SendRemoveUnbentGraphicToInSight();
            SendGetOcvFontSegmentsToInSight();
        }

        /// <summary>
        /// Removes the unbent image that is drawn under the graphics to train the font.
        /// </summary>
        public void CleanUpBentRegionGraphic()
        {
            SendRemoveUnbentGraphicToInSight();
        }

        /// <summary>
        /// Disposes the bitmaps.  This should only be necessary if the FontTrainer object is not
        /// destroyed even though the application is done with it.
        /// </summary>
        public void DisposeBitmaps()
        {
            // Only character images and their instances are released; the lists themselves are
            // kept.
            for (int i=0; i < mCharacters.Count; i++)
            {
                ((Character)mCharacters[i]).Dispose();
            }
        }

        private void SendRemoveUnbentGraphicToInSight()
        {
            if (BentRegionsSupported)
            {
                // Cameras at 4.7.0 or later take the cell reference alone; earlier ones take a
                // leading 0 and a quoted argument.
                if (mInSight.Sensor.Version.CompareTo(4, 7, 0) >= 0)
                {
                    mInSight.GetInternalIsp().SendRunSingleRun("ImageRestore("+ ((mImageLocation.Sheet.Name != null) ? mImageLocation.Sheet.Name + "!" : string.Empty) + ((char)(mImageLocation.Column + 'A')).ToString() + mImageLocation.Row + ")", false, false);
                }
                else
                {
                    mInSight.GetInternalIsp().SendRunSingleRun("ImageRestore(0,\"" + ((mImageLocation.Sheet.Name != null) ? mImageLocation.Sheet.Name + "!" : string.Empty) + ((char)(mImageLocation.Column + 'A')).ToString() + mImageLocation.Row + "\")", false, false);
                }
            }
        }

        private void SendDeleteFontToInSight(char label, int instance)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("DeleteFont(0,\"" + label.ToString() + "\"," + instance + ")", false, false);
        }

        private void SendSetFontEnableToInSight(char label, int instance, bool enable)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("SetFontEnable(0,\"" + label.ToString() + "\"," + instance + "," + (enable ? 1 : 0) + ")", false, false);
        }

        private void SendSetFontLabelToInSight(char label, int instance, char newlabel)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("SetFontLabel(0,\"" + LabelCharToString(label) + "\"," + instance + ",\"" + LabelCharToString(newlabel) + "\")", false, false);
        }

        // If the string is null, returns an empty string (not null), otherwise,
        // string is returned with one character max.
        private string LabelCharToString(char label)
        {
            // A '\0' label is sent as an empty string, which the camera treats as any label, as
            // Segment.SetLabel relies on.
            if(label == '\0')
            {
                return "";
            }
            else
            {
                return label.ToString();
            }
        }

        private void SendSetFontNameToInSight(string newName)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("SetFontName(0,\"" + newName + "\")", false, false);
        }

        /// <summary>
        /// Sets the font type (polarity) in InSight.
        /// </summary>
        private void SendSetFontTypeToInSight(int type)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("SetFontType(0," + type + ")", false, false);
        }

        /// <summary>
        /// Sets whether the font trainer should train all new and existing characters, or just new characters.
        /// </summary>
        private void SendSetTrainAllOrNewOnlyToInSight(bool trainAllChars)
        {
            // The camera's flag is inverted: 0 means train all, 1 means new characters only.
            int arg1 = trainAllChars ? 0 : 1;
            mInSight.GetInternalIsp().SendRunSingleRun("SetTrainAllChars(0," + arg1 + ")", false, false);
        }

        /// <summary>
        /// Sets the confusion matrix scoring mode (1 = speed, 0 = accuracy).
        /// </summary>
        private void SendConfusionMatrixScoringModeToInSight(bool useSpeedMode)
        {
            int arg1 = useSpeedMode ? 1 : 0;
            mInSight.GetInternalIsp().SendRunSingleRun("SetScoringMode(0," + arg1 + ")", false, false);
        }

        private void SendConfusionThresholdToInSight(int threshold)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("SetConfusionThreshold(0," + threshold + ")", false, false);
        }

        private void SendCompileFontToInSight(int mode)
        {
            // If trying to save but have deleted the camera, the SolmetorOcvFontTrainer object may not be de-referenced 
            // yet, handle the case of a null mInSight.
            if(mInSight != null)
            {
                mInSight.GetInternalIsp().SendRunSingleRun("CompileFont(0," + mode + ")", false, false);
            }
        }

        /// <summary>
        /// Sends an isp command to get final Font graphic information.
        /// </summary>
        private void SendGetOcvFontCharactersToInSight()
        {
            // Flag bits tell the camera what this client can parse; they must agree with the
            // branches in HandleOcvFontBuffer or the reply is misread.
            short flags = mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0;
            flags = (short)(flags | (mModelEditingSupported ? SupportsEditedFontsFlagBit : 0));   
            if (SupportsMultiPacketFlag)
            {
                // MaxCharactersSinglePacket is 64, which is 0x0040, the same bit as
                // SupportsMultiPacket; it sets the multi-packet request bit.
                flags = (short)(flags | MaxCharactersSinglePacket);
            }

            try
            {
                // Messages are stored rather than raised as events, then drained right after the
                // request; the finally block stops storing even if the send throws, so other
                // listeners see later messages again.
                EnableStoringIspMessages(true);
                // tells IspMessageBroker not to fire events when receiving OcvFontBuffer, OcvFontIDBuffer messages
                mInSight.GetInternalIsp().SendGetOCVFont(true, false, true, true, 0, -1, true, flags);
                // Replies are parsed synchronously here, so the lists are up to date when the
                // public method returns.
                ProcessIspMessages();
            }
            finally
            {
                EnableStoringIspMessages(false);
            }
        }

        private void EnableStoringIspMessages(bool enable)
        {
            if (enable)
            {
                mInSight.GetInternalIsp().EventManager.IspMessagesToStore = new IspMsgType[] { IspMsgType.OcvFont, IspMsgType.OcvFontImage };
            }
            else
            {
                mInSight.GetInternalIsp().EventManager.IspMessagesToStore = null;
            }
        }

        /// <summary>
        /// Sends an isp command to get just the Font Graphics properties.
        /// </summary>
        private void SendGetOcvFontPropertiesToInSight()
        {
            short flags = mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0;
            flags = (short)(flags | (mModelEditingSupported ? SupportsEditedFontsFlagBit : 0));   
            if (SupportsMultiPacketFlag)
            {
                flags = (short)(flags | MaxCharactersSinglePacket);
            }

            try
            {
                EnableStoringIspMessages(true);
                // tells IspMessageBroker not to fire events when recieving OcvFontBuffer, OcvFontIDBuffer messages
                mInSight.GetInternalIsp().SendGetOCVFont(false, false, true, true, 0, -1, true, flags);
                ProcessIspMessages();
            }
            finally
            {
                EnableStoringIspMessages(false);
            }
        }

        private void SendSegmentFontToInSight(SolmetorGraphicRegion a, string str)
        {
            // Must convert the a.Location.Row etc to use a '.' as a delimiter on all locales.
            IFormatProvider frmt = System.Globalization.CultureInfo.InvariantCulture;
            string arf = "{0:f2}";
            // The image cell is built as an optional "Sheet!" prefix, a column letter and the row;
            // column 2 and row 5 give C5.
            mInSight.GetInternalIsp().SendRunSingleRun("SegmentFont(0,"+((mImageLocation.Sheet.Name != null) ? mImageLocation.Sheet.Name + "!" : string.Empty)+((char)(mImageLocation.Column+'A')).ToString() + mImageLocation.Row + ",0,0,0," + string.Format(frmt, arf, a.Location.Row) +"," + string.Format(frmt, arf, a.Location.Column)+"," + string.Format(frmt, arf, a.Height) + "," + string.Format(frmt, arf, a.Width) + "," + string.Format(frmt, arf, a.Angle) + ",\"" + str + "\")", false, false);
            SendGetOcvFontSegmentsToInSight();
        }

        private void SendSegmentFontArchedToInSight(SolmetorGraphicRegion a, string str)
        {
            // Must convert the a.Location.Row etc to use a '.' as a delimiter on all locales.
            IFormatProvider frmt = System.Globalization.CultureInfo.InvariantCulture;
            string arf = "{0:f2}";
            mInSight.GetInternalIsp().SendRunSingleRun("SegmentFontArched(0," + ((mImageLocation.Sheet.Name != null) ? mImageLocation.Sheet.Name + "!" : string.Empty) + ((char)(mImageLocation.Column + 'A')).ToString() + mImageLocation.Row + ",0,0,0," + string.Format(frmt, arf, a.Location.Row) + "," + string.Format(frmt, arf, a.Location.Column) + "," + string.Format(frmt, arf, a.Height) + "," + string.Format(frmt, arf, a.Width) + "," + string.Format(frmt, arf, a.Angle) + "," + string.Format(frmt, arf, a.Curve) + ",\"" + str + "\")", false, false);
            SendGetOcvFontSegmentsToInSight();
        }

        private void SendSetFontSegmentRegionToInSight(int index, SolmetorGraphicRegion a)
        {
            // Must convert the a.Location.Row etc to use a '.' as a delimiter on all locales.
            IFormatProvider frmt = System.Globalization.CultureInfo.InvariantCulture;
            string arf = "{0:f2}";
            mInSight.GetInternalIsp().SendRunSingleRun("SetFontSegmentRegion(0," + index + "," + ((mImageLocation.Sheet.Name != null) ? mImageLocation.Sheet.Name + "!" : string.Empty) + ((char)(mImageLocation.Column + 'A')).ToString() + mImageLocation.Row + "," + string.Format(frmt, arf, a.Location.Row) + "," + string.Format(frmt, arf, a.Location.Column) + "," + string.Format(frmt, arf, a.Height) + "," + string.Format(frmt, arf, a.Width) + "," + string.Format(frmt, arf, a.Angle) + ")", false, false);

            // The flag is set only for the refresh below, so HandleOcvFontBuffer updates just the
            // modified segment and leaves the rest of the list untouched.
            mModifySegmentInProgress = true;
            mModifySegmentIndex = index;

            SendGetOcvFontSegmentsToInSight();

            // Reset after the refresh so later full refreshes update every segment again.
            mModifySegmentInProgress = false;
        }

        private void SendDeleteFontSegmentToInSight(int index)
        {
            mInSight.GetInternalIsp().SendRunSingleRun("DeleteFontSegment(0," + index + ")", false, false);
        }

        private void SendExtractFontToInSight()
        {
            mInSight.GetInternalIsp().SendRunSingleRun("ExtractFont(0)", false, false);
            if(mModelEditingSupported)
            {
                SendCompileFontToInSight(0);    // mode of 0
            }
            else
            {   // previous camera firmware release incorrectly set mode of 1
                SendCompileFontToInSight(1);    // mode of 1
            }
            SendGetOcvFontCharactersToInSight();
        }

        private void SendGetOcvFontSegmentsToInSight()
        {
            // Segment requests carry the edited-fonts bit too, so the reply reports editing
            // support consistently with the other requests.
            short flags = mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0; 
            flags = (short)(flags | (mModelEditingSupported ? SupportsEditedFontsFlagBit : 0));
            if (SupportsMultiPacketFlag)
            {
                flags = (short)(flags | MaxCharactersSinglePacket);
            }
            
            try
            {
                EnableStoringIspMessages(true);
                // tells IspMessageBroker to fire only the ocvfont segment messages
                mInSight.GetInternalIsp().SendGetOCVFont(false, true, false, true, 0, -1, true, flags);
                ProcessIspMessages();
            }
            finally
            {
                EnableStoringIspMessages(false);
            }
        }

        private void SendEditedFontModelImageToInSight(char fontCharacterLabel, ISolmetorImageBuffer imageBuffer)
        {
            // If the label is no longer in the font, nothing is sent.
            Character c = GetCharacter(fontCharacterLabel);
            if( c != null)
            {
                short flags = (short)c.Flags;
                int id = c.Id;
                Size imageSize = c.GetImageSize();
                int height = imageSize.Height;
                int width = imageSize.Width;
                // One byte per pixel in 8-bit grayscale, for example a 20 by 30 model gives 600
                // bytes; the size comes from the last model image received, not from imageBuffer.
                byte[] inspectImage = new byte[height * width];
                imageBuffer.ReadPixels(inspectImage, 0, SolmetorPixelFormat.Format8bppGrayscale, new Point(0, 0), width * height);
                int ispImageSize = inspectImage.Length;
                if (SupportsMultiPacketFlag)
                {
                    flags = (short)(flags | MaxCharactersSinglePacket);
                }
                mInSight.GetInternalIsp().SendOcvEditedFontModel(flags, id, height, width, ispImageSize, inspectImage, true);
                SendCompileFontToInSight(0);        // mode of 0
                SendGetOcvFontCharactersToInSight();
            } // if no character, is not in Font anymore, skip
        }

        /// <summary>
        /// Handels the OcvFontBuffer ISP message generated from isp commands 
        /// on the camera.
        /// </summary>
        public void HandleOcvFontBuffer(IspReader b)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, "HandleOcvFontBuffer");
            // The edited-fonts bit reported by the camera overrides the value taken from the
            // sensor when InSight was set.
            int flags = b.ReadUInt16();
            if ((flags & SupportsEditedFontsFlagBit) == SupportsEditedFontsFlagBit)
            {
                mModelEditingSupported = true;
            }
            else
            {
                mModelEditingSupported = false;
            }

            // Every field is read in a fixed order from the wire; adding, removing or reordering a
            // read here shifts every later field and corrupts the whole parse.
            mFontPolarity = (OcvFontPolarity)b.ReadInt32();
            int numberOfChars = b.ReadInt32();                        // # of characters (labels) handled by font
            int numberOfInstances = b.ReadInt32();                        // # of character segmentations
            // Stored here because Character.HandleBuffer reads this many confusion entries per
            // table, so it must be set before any character record is parsed.
            mNumberOfCharacters = numberOfInstances;                // used when reading the isp message
            bool hasSegments = b.ReadInt32()!=0;
            int segmentationsSize = b.ReadInt32();
            bool hasInstances = b.ReadInt32() != 0;
            int instancesSize = b.ReadInt32();
            short row = b.ReadInt16();
            short column = b.ReadInt16();
            mImageLocation = new SolmetorCellLocation(row, column, mInSight.GetInternalIsp().JobInfo.SheetContext);
            // The name is read as a fixed 32-byte field, MaxFontNameLength plus the terminator.
            mFontName = b.ReadString(SolmetorOcvFontTrainer.MaxFontNameLength+1);
            float segMarkX = b.ReadSingle();
            float segMarkY = b.ReadSingle();
            float segMarkWidth = b.ReadSingle();
            float segMarkHeight = b.ReadSingle();
            float segMarkAng = b.ReadSingle();
            float segMarkCurve = 0;

            if (mBentRegionsSupported)
            {
                segMarkCurve = b.ReadSingle();
            }
            else
            {
                // The curve field is always present in the record, so it must be skipped to keep
                // later fields aligned when it is not read.
                b.BaseStream.Position += 4;
            }

            if (mModelEditingSupported)
            {
                mUseSpeedScoringMode = (b.ReadByte() != 0);
                mConfusionThreshold = (b.ReadByte());
                // A zero byte on the wire means train all, matching
                // SendSetTrainAllOrNewOnlyToInSight which sends 0 for true.
                mTrainAllCharacters = (b.ReadByte() == 0);
                // Skips the fourth byte of this 4-byte settings block; the else branch skips the
                // same 4 bytes, so both paths leave the stream at the same place.
                b.BaseStream.Position += 1;
            }
            else
            {
                // skip the font trained, sort mode, and confusion threshold for previous versions
                b.BaseStream.Position += 4;
            }

            SolmetorGraphicRegion seg = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(segMarkX, segMarkY), segMarkWidth,
                segMarkHeight, segMarkAng, segMarkCurve, "");
            // A zero-sized region from the camera leaves the last known region in place, so the
            // default or previously drawn region survives.
            if (seg.Height > 0 && seg.Width > 0)
            {   // only change if camera has a valid region to tell us about
                mSegmentRegion = new SolmetorGraphicRegion(seg);
            }

            // Get Segment Pattern string
            string pattern = b.ReadString(32); // Returns empty string if nothing to read
            // An empty pattern leaves the previous segmentation string unchanged.
            if (pattern.Length > 0)
            {   // only change if camera has a valid region to tell us about
                mSegmentString = pattern;
            }

            // Segment records are parsed relative to this position; the character records start
            // exactly segmentationsSize bytes later whatever the segment loop consumed.
            int segmentationBase = (int)b.BaseStream.Position;
            int charactersBase = segmentationBase + segmentationsSize;
            if (hasSegments)
            {
                for (int i = 0; i < numberOfChars; i++)
                {
                    if (i < mSegments.Count)
                    {
                        // While one segment's region is being modified, only that segment is
                        // refreshed; the other records are still read, into unused locals, only to
                        // advance the stream.
                        if (!mModifySegmentInProgress)
                        {
                            Segment s = ((Segment)mSegments[i]);
                            s.HandleBuffer(b);
                        }
                        else
                        {
                            if (i == mModifySegmentIndex)
                            {
                                Segment s = ((Segment)mSegments[i]);
                                s.HandleBuffer(b);
                            }
                            else
                            {
                                // These reads must match Segment.HandleBuffer field for field, or
                                // every later segment record is misaligned.
                                char cLabel = b.ReadString(4)[0];
                                bool cEnabled = b.ReadInt32() != 0;
                                float xLoc = b.ReadSingle();
                                float yLoc = b.ReadSingle();
                                float height = b.ReadSingle();
                                float width = b.ReadSingle();
                                float angle = b.ReadSingle();
                            }
                        }
                    }
                    else
                    {
                        // Segments beyond the current list are created and appended at index i, so
                        // list position equals the camera's segment index.
                        Segment newSegment = new Segment(this);
                        newSegment.HandleBuffer(b);
                        mSegments.Insert(i, newSegment);
                    }
                }
                // Removes segments the camera no longer reports, from the end so lower indices
                // stay valid.
                for (int i = mSegments.Count - 1; i >= numberOfChars; i--)
                {
                    mSegments.RemoveAt(i);
                }
            }

            // Jump past the segment block by its declared size, so the character block is found
            // even when hasSegments is false or the segment records are shorter than the block.
            b.BaseStream.Position = segmentationBase + segmentationsSize;

            if (hasInstances)
            {
                bool allEnabled = true;
                bool allDisabled = true;

                int firstChar, totalChars;
                // With the multi-packet bit set, each message carries a single character whose
                // index sits in the high byte of flags; for example flags 0x0541 gives firstChar 5
                // and a loop that runs once for index 5.
                if ((flags & SolmetorOcvFontTrainer.SupportsMultiPacket) != 0)
                {
                    firstChar = (flags & 0xFF00) >> 8;
                    totalChars = firstChar + 1;
                }
                else
                {
                    firstChar = 0;
                    totalChars = numberOfInstances;
                }

                for (int instanceIndex = firstChar; instanceIndex < totalChars; instanceIndex++)
                {
                    // Peek at the label and rewind, because Character.HandleBuffer reads the label
                    // itself and must start at the beginning of the record.
                    int currentBase = (int)b.BaseStream.Position;
                    char ch = b.ReadString(4)[0];
                    b.BaseStream.Position = currentBase;
                    Character c = GetCharacter(ch);
                    if (c != null)
                    {
                        c.HandleBuffer(b);
                        // Keeps mCharacters in the camera's order so that list indices match the
                        // instance index the camera uses.
                        if (mCharacters.IndexOf(c) != instanceIndex)
                        {   // if in a different position then move it.
                            mCharacters.Remove(c);
                            mCharacters.Insert(instanceIndex, c);
                        }
                    }
                    else
                    {
                        c = new Character(this);
                        c.HandleBuffer(b);
                        mCharacters.Insert(instanceIndex, c);
                    }
                }
                // Drops trailing characters the camera no longer reports; this uses numberOfInstances,
                // the same count that bounds the loop above when not in multi-packet mode.
                for (int i = mCharacters.Count - 1; i >= numberOfInstances; i--)
                {
                    ((Character)mCharacters[i]).Dispose();
                    mCharacters.RemoveAt(i);
                }

                // The font-wide state is AllEnabled or AllDisabled only when every character
                // agrees; anything else is Mixed. In multi-packet mode a message holds only one.
                foreach (Character c in mCharacters)
                {
                    allEnabled = allEnabled && (c.GetEnabledState() == OcvCharacterEnableState.AllEnabled);
                    allDisabled = allDisabled && (c.GetEnabledState() == OcvCharacterEnableState.AllDisabled);
                }
                mEntireFontEnabledState = allEnabled ? OcvCharacterEnableState.AllEnabled :
                    allDisabled ? OcvCharacterEnableState.AllDisabled :
                    OcvCharacterEnableState.Mixed;
            }

        }

        /// <summary>
        /// Handels the OcvFontImageBuffer ISP message generated from isp commands 
        /// on the camera.
        /// </summary>
        public void HandleOcvImageBuffer(IspReader b)
        {
            int flags = b.ReadUInt16();                 // flags
            int id = b.ReadUInt16();                    // id set by InSight
            // The skip counts here and below must match the image header layout exactly; fillSize
            // - 24 assumes the 24 bytes skipped just before are part of fillSize.
            b.BaseStream.Position += 18;
            int height = b.ReadInt32();                 // Image Height
            int width = b.ReadInt32();                  // Image Width
            b.BaseStream.Position += 24;                // skip mask height, mask width, 
                                                        // mask point x, mask point y, mask angle, mask curve
            int fillSize = b.ReadInt32();               // size of [size, label, instance, 
                                                        //          mask height, mask width, 
                                                        //          mask point x, mask point y, mask angle, mask curve,
                                                        //          fill image data]
            b.BaseStream.Position += 24;            // skip size, label, instance
            byte[] inspectImage = b.ReadBytes(fillSize - 24);       // data for Image
            // Stays zero, so the model image is written from the start of the buffer.
            int ispImageSize = 0;                                   // size of data for Image

            Character c = null;
            Instance i = null;          // will remain null for Full_Model

            // The high byte of id is the signed instance number; -1 and -2 select the compiled and
            // edited models rather than a trained instance.
            sbyte instance = (sbyte)(id >> 8);

            // ISL (unicode) charset gets converted to the locale language
            Encoding export = IspEncoding.GetEncoding(b.Language);
            // low order byte returned from font ISP message is the label.
            byte[] arrByte;
            // The label is rebuilt from the low byte of id and the high byte of flags, then
            // decoded with the connection's language encoding.
            arrByte = new byte[] { (byte)(id & 0xFF), (byte)((flags >> 8) & 0xFF), };
            int label = export.GetChars(arrByte)[0];

            c = GetCharacter((char)label);

            // Images for labels or instances not in the current character list are dropped rather
            // than stored against the wrong entry.
            if (c == null || instance >= c.GetInstanceCount())
            {
                Trace.WriteLineIf(mSwitch.TraceInfo, "HandleOcvImageBuffer - Invalid label and instance");
                return;
            }

            // When rebuilding Font from a T32 file that has the ocvtraining block, 
            // CompiledModel and EditedModel will necessarily have the same 
            // instance and label.
            if (instance >= 0)          // Normal Character Instance
            {
                i = c.GetInstance(instance);
            }

            bool ischEnabledState;
            Size mSize;
            if(instance >= 0)
            {
                ischEnabledState = i.GetEnabled();
                mSize = i.GetSize();

                // Pixel data is written only when its size matches the instance parsed from the
                // font message, since WritePixels assumes that width and height.
                if (height != mSize.Height || width != mSize.Width)
                    // sizes to do match up
                {
                    Trace.WriteLineIf(mSwitch.TraceInfo, "HandleOcvImageBuffer - Instance Size Mismatch");
                    return;
                }
                i.UpdateImageData(inspectImage);
            }
            else
            {
                ischEnabledState = (c.GetEnabledState() != OcvCharacterEnableState.AllDisabled);
                mSize = c.GetMaxSize();

                // Character model images can be resized, unlike instance images, because
                // UpdateImageData reallocates when the size changes.
                c.UpdateImageData(inspectImage, ispImageSize, width, height);
                // Flags and Id are kept so an edited image can later be sent back tagged with the
                // same values.
                c.Flags = flags;
                c.Id = id;

                if (instance == CompiledModelCharacterInstanceId)      //  Compiled Character
                {   // no edited model
                    c.EditedModelExists = false;
                }
                else if(instance == EditedModelCharacterInstanceId)         // Edited Model
                {
                    c.EditedModelExists = true;
                }
            }

        }

        #region Segment Class
        // ---------------------------------------------------------------------------------
        // Segment object which contains the denoted character label and region of where
        // the character was extracted. Each segment object in the collection created in
        // SolmetorOcvFontTrainer directly corresponds to a particular instance on InSight.
        // ---------------------------------------------------------------------------------

        /// <summary>
        /// Provides client access to a single segmentation in the Font Trainer.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class Segment
        {
            private readonly SolmetorOcvFontTrainer mFontTrainer;

            private char mLabel = '\0';          // null is invalid Label
            private bool mEnabled;
            private SolmetorImageLocation mLocation;
            private float mHeight;
            private float mWidth;
            private float mAngle;

            internal Segment(SolmetorOcvFontTrainer fontTrainer)
            {
                mFontTrainer = fontTrainer;
            }

            internal void HandleBuffer( IspReader b )
            {
                mLabel = b.ReadString(4)[0];
                mEnabled = ( b.ReadInt32() != 0 );
                float x = b.ReadSingle();
                float y = b.ReadSingle();
                mLocation = new SolmetorImageLocation( x, y );
                mHeight = b.ReadSingle();
                mWidth = b.ReadSingle();
                mAngle = b.ReadSingle();
            }

            /// <summary>
            /// Gets the character label of the segment.
            /// </summary>
            /// <returns>The segment's character label.</returns>
            public char GetLabel()
            {
                return mLabel;
            }

            /// <summary>
            /// Sets the character label of the segment.
            /// </summary>
            /// <param name="newLabel">The new character for
            /// the segment.</param>
            public void SetLabel(char newLabel)
            {
                // '\0' as the old label matches any label, so only the segment index picks the
                // target.
                mFontTrainer.SendSetFontLabelToInSight('\0', GetIndex(), newLabel); // a null label in the first char acts as wildcard
                mFontTrainer.SendGetOcvFontSegmentsToInSight();
            }

            /// <summary>
            /// Gets the index of the segment.
            /// </summary>
            public int GetIndex()
            {
                // A segment's index is its list position, which is kept equal to the camera's
                // segment order; it is -1 once the segment is removed.
                return mFontTrainer.mSegments.IndexOf(this);
            }

            /// <summary>
            /// Gets the instance's graphical region.
            /// </summary>
            public SolmetorGraphicRegion GetRegion()
            {
                // The label is padded with spaces for display in the region graphic.
                return new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, mLocation, mHeight, mWidth, mAngle, 0, " " + mLabel + " ");
            }

            /// <summary>
            /// Resizes the instance with the new given region.
            /// </summary>
            public void SetRegion(SolmetorGraphicRegion region)
            {
                mFontTrainer.SendSetFontSegmentRegionToInSight(GetIndex(), region);
            }
        }
        #endregion

        #region Character Class

        // ----------------------------------------------------------------------------
        // Character object which contains the denoted character label.
        // ----------------------------------------------------------------------------

        /// <summary>
        /// Provides client access to a single character in the Font Trainer.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class Character : IDisposable
        {
            private readonly SolmetorOcvFontTrainer mFontTrainer;

            private char mLabel = '\0';          // null is invalid Label
            private int mMaxHigh;
            private int mMaxWide;
            private OcvCharacterEnableState mEnabledState;

            [NonSerialized] // Images must be redisplayed when reloaded.
            private ISolmetorImageBuffer mImage;

            private int mImageHigh;
            private int mImageWide;
            private bool mImageDataUpdated;

            #region Ocv2 specific
            // indicates whether or not the character has been edited
            private bool mEditedModelExists;
            // indicates which instance of character has edited model
            private int mInstanceIndexOfEditedModel;
            private bool mEditedModelCharacterEnabled;
            #endregion

            internal ArrayList mInstances = new ArrayList();

            private int mFlags;
            private int mId;

            private readonly ArrayList mConfusionIndexSpeed = new ArrayList();
            private readonly ArrayList mConfusionScoreSpeed = new ArrayList();
            private readonly ArrayList mConfusionIndexAccuracy = new ArrayList();
            private readonly ArrayList mConfusionScoreAccuracy = new ArrayList();

            internal Character(SolmetorOcvFontTrainer fontTrainer)
            {
                mFontTrainer = fontTrainer;
            }

            internal void HandleBuffer( IspReader b )
            {
                // Confusion tables are rebuilt on every refresh so stale entries never mix with
                // new ones.
                mConfusionIndexSpeed.Clear();
                mConfusionScoreSpeed.Clear();
                mConfusionIndexAccuracy.Clear();
                mConfusionScoreAccuracy.Clear();

                mLabel = b.ReadString(4)[0];    // Single char, the label of this character
                int currentInstCount = b.ReadInt32();// number of instances for this character
                mMaxHigh = b.ReadInt32();       // Max image height of character, no instance larger than this.
                mMaxWide = b.ReadInt32();       // Max image width of character, no instance larger than this.
                
                bool hasInstances = (b.ReadInt32() != 0);
                int instancesSize = b.ReadInt32();

                // Instance records begin after the edited-enable field when editing is supported;
                // the final seek uses this base.
                int instancesStart = (int)b.BaseStream.Position;

                if(mFontTrainer.mModelEditingSupported)
                {
                    mEditedModelCharacterEnabled = (b.ReadInt32() != 0);
                    instancesStart = (int)b.BaseStream.Position;

                    // Each table has one index/score pair per instance, using the count from the
                    // font header parsed just before.
                    for(int k = 0; k < mFontTrainer.mNumberOfCharacters; k++)
                    {
                        mConfusionIndexSpeed.Add(b.ReadInt16());
                        mConfusionScoreSpeed.Add(b.ReadInt16());
                    }
                    for (int k = 0; k < mFontTrainer.mNumberOfCharacters; k++)
                    {
                        mConfusionIndexAccuracy.Add(b.ReadInt16());
                        mConfusionScoreAccuracy.Add(b.ReadInt16());
                    }
                }

                if (hasInstances)
                {
                    bool characterEnabled = true;
                    bool characterDisabled = true;

                    for (int i = 0; i < currentInstCount; i++)
                    {   // assign label and instance from arrays to individual instances.
                        Instance instance;
                        if (i < mInstances.Count)
                        {
                            instance = (Instance)mInstances[i];
                        }
                        else
                        {
                            instance = new Instance(this,mFontTrainer);
                            mInstances.Insert(i, instance);
                        }
                        instance.HandleBuffer(b);

                        bool enabled = instance.GetEnabled();
                        characterEnabled = characterEnabled && enabled;
                        characterDisabled = characterDisabled && (!enabled);
                    }

                    // Removes instances the camera no longer reports, from the end so lower
                    // indices stay valid.
                    for (int i = mInstances.Count - 1; i >= currentInstCount; i--)
                    {
                        ((Instance)mInstances[i]).Dispose();
                        mInstances.RemoveAt(i);
                    }
                    
                    mEnabledState = (characterEnabled) ? OcvCharacterEnableState.AllEnabled : (characterDisabled) ? OcvCharacterEnableState.AllDisabled : OcvCharacterEnableState.Mixed;
                }

                // Seeking by instancesSize leaves the stream at the next character record even if
                // the fields above read fewer bytes.
                b.BaseStream.Position = instancesStart + instancesSize;
                 
            }
            internal void UpdateImageData(byte[] data, int offset, int width, int height)
            {
                // The image buffer is reallocated only on a size change; on out of memory it stays
                // null and later writes are skipped.
                if ((height != mImageHigh) || (width != mImageWide))
                {
                    mImageHigh = height;
                    mImageWide = width;
                    if (mImage != null)
                    {
                        mImage.Dispose();
                        mImage = null;
                    }
                    try
                    {
                        mImage = SolmetorImageBuffer.CreateNew(new Size(width, height), SolmetorPixelFormat.Format8bppGrayscale);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                }

                Trace.WriteLineIf(mSwitch.TraceInfo, "Character Model width = " + width + " height = " + height);
                try
                {
                    if(mImage != null)
                        mImage.WritePixels(data, offset, SolmetorPixelFormat.Format8bppGrayscale, new Point(0, 0), width * height);
                }
                catch(ArgumentException)
                {
                }
                mImageDataUpdated = true;
            }

            /// <summary>
            /// Gets the character label of this character instance.
            /// </summary>
            /// <returns>The character instance's character label.</returns>
            public char GetLabel()
            {
                return mLabel;
            }

            // OCV2


            /// <summary>
            /// Sets the flags property of the character.
            /// </summary>
            /// <remarks>
            /// A flag can be used by the client to pass custom information.
            /// The lower 8 bits are reserved for use by Ocv and the camera.
            /// </remarks>
            public int Flags
            {
                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                get { return mFlags; }

                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                set { mFlags = value; }
            }

            /// <summary>
            /// Sets the id property of the character.
            /// </summary>
            /// <remarks>
            /// An ID can be used by the client to pass and retrieve custom information.
            /// </remarks>
            public int Id
            {
                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                get { return mId; }

                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                set { mId = value; }
            }

            /// <summary>
            /// Gets the boolean value indicating whether the character has
            /// an edited font model.
            /// </summary>
            public bool EditedModelExists
            {
                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                get { return mEditedModelExists; }

                [ System.Security.Permissions.ReflectionPermissionAttribute( System.Security.Permissions.SecurityAction.Assert, Unrestricted = true )]
                set { mEditedModelExists = value; }
            }

            /// <summary>
            /// Gets/Sets the boolean value indicating whether the character has
            /// an edited font model and is enabled.
            /// </summary>
            public bool EditedModelCharacterEnabled
            {
                [System.Security.Permissions.ReflectionPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
                get { return mEditedModelCharacterEnabled; }

                [System.Security.Permissions.ReflectionPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
                set { mEditedModelCharacterEnabled = value; }
            }

            /// <summary>
            /// Sets the instance index indicating which instance of character has the edited model.
            /// </summary>
            public int InstanceIndexOfEditedModel
            {
                [System.Security.Permissions.ReflectionPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
                get { return mInstanceIndexOfEditedModel; }

                [System.Security.Permissions.ReflectionPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Unrestricted = true)]
                set { mInstanceIndexOfEditedModel = value; }
            }

            /// <summary>
            /// Returns confusion index array for speed mode.
            /// </summary>
            public ArrayList ConfusionIndexSpeedArray
            {
                get { return mConfusionIndexSpeed; }
            }

            /// <summary>
            /// Returns confusion score array for speed mode.
            /// </summary>
            public ArrayList ConfusionScoreSpeedArray
            {
                get { return mConfusionScoreSpeed; }
            }

            /// <summary>
            /// Returns confusion index array for accuracy mode.
            /// </summary>
            public ArrayList ConfusionIndexAccuracyArray
            {
                get { return mConfusionIndexAccuracy; }
            }

            /// <summary>
            /// Returns confusion score array for accuracy mode.
            /// </summary>
            public ArrayList ConfusionScoreAccuracyArray
            {
                get { return mConfusionScoreAccuracy; }
            }
            // End OCV2

            /// <summary>
            /// Sets the character label of all instances.
            /// </summary>
            /// <param name="newLabel">The new character for
            /// the segment.</param>
            public void SetLabel(char newLabel)
            {
                // Instance -1 relabels every instance of this character.
                mFontTrainer.SendSetFontLabelToInSight(mLabel, -1, newLabel);

                if (mFontTrainer.mModelEditingSupported)
                {
                    mFontTrainer.SendCompileFontToInSight(0);
                }
                else
                {   // camera shipped with version 6.5.0 which incorrectly hada mode of 1
                    mFontTrainer.SendCompileFontToInSight(1);
                }
                mFontTrainer.SendGetOcvFontCharactersToInSight();
            }

            /// <summary>
            /// Gets the bitmap image.
            /// </summary>
            /// <returns>The character's image base on its chosen character.</returns>
            public ISolmetorImageBuffer GetImage()
            {
                return mImage;
            }

            /// <summary>
            /// Writes the bitmap image.
            /// </summary>
            public void WriteEditedImage(ISolmetorImageBuffer imageBuffer)
            {
                mFontTrainer.SendEditedFontModelImageToInSight(mLabel, imageBuffer);
            }

            /// <summary>
            /// Gets the maximum size of this character and its instances.
            /// </summary>
            public Size GetMaxSize()
            {
                return new Size(mMaxWide, mMaxHigh);
            }

            /// <summary>
            /// Gets the image size of this character and its instances.
            /// </summary>
            public Size GetImageSize()
            {
                return new Size(mImageWide, mImageHigh);
            }

            /// <summary>
            /// Returns the state of the character.  In other words, if all instances, none 
            /// or some are enabled. 
            /// </summary>
            public OcvCharacterEnableState GetEnabledState()
            {
                // With an edited model, that model's enable flag decides the state and the
                // instance states are ignored.
                if (mEditedModelExists)
                {
                    OcvCharacterEnableState character = (mEditedModelCharacterEnabled) ? OcvCharacterEnableState.AllEnabled : OcvCharacterEnableState.AllDisabled;
                    return character;
                }
                else
                {
                    return mEnabledState;
                }
            }

            /// <summary>
            /// Toggles this character as disabled or enabled.  Setting it to false 
            /// will cause the character instance to be ignored when reading.  ( individual
            /// instances can still be set to enabled or disabled. )
            /// </summary>
            /// <param name="enabled">Boolean to indicate enable/disable.</param>
            public void SetEnabled(bool enabled)
            {
                mFontTrainer.SendSetFontEnableToInSight(mLabel, CompiledModelCharacterInstanceId, enabled);
                if (mFontTrainer.mModelEditingSupported)
                {
                    mFontTrainer.SendCompileFontToInSight(0);
                }
                else
                {   // camera shipped firmware version 6.5.0 with a mode of 1, should have been a mode of 0
                    mFontTrainer.SendCompileFontToInSight(1);
                }
                mFontTrainer.SendGetOcvFontCharactersToInSight();
            }

            /// <summary>
            /// Gets the number of instances trained for this character.
            /// </summary>
            public int GetInstanceCount()
            {
                return mInstances.Count;
            }

            /// <summary>
            /// Gets the Character Instance with the given index.
            /// </summary>
            /// <param name="i">The index of the character instance to retrieve.</param>
            public Instance GetInstance(int i)
            {
                return ((Instance)mInstances[i]);
            }

            /// <summary>
            /// Deletes the given Cognex.InSight.SolmetorOcvFontTrainer.Character.Instance from the character.
            /// </summary>
            /// <param name="inst">The Character.Instance to delete.</param>
            public void DeleteInstance(Instance inst)
            {
                if (mInstances.Contains(inst))
                {
                    // The camera addresses instances by list position, so the index is taken
                    // before the local remove.
                    mFontTrainer.SendDeleteFontToInSight(mLabel, mInstances.IndexOf(inst));
                    mInstances.Remove(inst);
                    if (mFontTrainer.mModelEditingSupported)
                    {
                        mFontTrainer.SendCompileFontToInSight(0);
                    }
                    else
                    {   // camera shipped version 6.5.0 with a mode of 1 which is incorrect.
                        mFontTrainer.SendCompileFontToInSight(1);
                    }
                    mFontTrainer.SendGetOcvFontCharactersToInSight();
                }
            }

            /// <summary>
            /// Deletes the edited model.
            /// </summary>
            public void DeleteEditedModel()
            {
                if (EditedModelExists)
                {
                    mFontTrainer.SendDeleteFontToInSight(mLabel, EditedModelCharacterInstanceId);
                    mEditedModelExists = false;
                    // Reset locally so no stale index remains once the edited model is gone.
                    InstanceIndexOfEditedModel = 0;
                    mFontTrainer.SendCompileFontToInSight(0);
                    mFontTrainer.SendGetOcvFontCharactersToInSight();
                }
            }

            /// <summary>
            /// Disposes the character's image and all its instances really,
            /// which contain bitmaps. Call this method when the instance of
            /// InSight is deleted, otherwise, GDI objects will jam up.
            /// </summary>
            public void Dispose()
            {   // cleans up lots of bitmaps, better to do it by hand since
                // this can build up over time.

                if (mImage != null)
                {
                    mImage.Dispose();
                    mImage = null;
                }

                // Instances hold image buffers too, so they are disposed before the list is
                // cleared.
                if (mInstances.Count > 0)
                {
                    for (int i = 0; i < mInstances.Count; i++)
                    {
                        ((Instance)(mInstances[i])).Dispose();
                    }

                    mInstances.Clear();
                }
            }
        }
        #endregion

        #region Instance Class
        // ----------------------------------------------------------------------------
        // Instance object which contains the instance number corresponding to its parent
        // character label.
        // ----------------------------------------------------------------------------

        /// <summary>
        /// Provides client access to an instance of a character in the Font Trainer.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class Instance : IDisposable
        {
            private readonly SolmetorOcvFontTrainer mFontTrainer;

            private bool mEnabled;
            private int mHeight;
            private int mWidth;

            [NonSerialized] // Images must be redisplayed when reloaded.
            private ISolmetorImageBuffer mImage;
            private readonly Character mModel;
            private bool mImageDataUpdated;

            internal Instance(Character model, SolmetorOcvFontTrainer fontTrainer)
            {
                mModel = model;
                mFontTrainer = fontTrainer;
            }

            internal void HandleBuffer( IspReader b )
            {
                mEnabled = ( b.ReadInt32() != 0 );
                int height = b.ReadInt32();
                int width = b.ReadInt32();
                // The image is reallocated only when the size changes; pixels arrive later in an
                // image message.
                if((height != mHeight) || (width != mWidth))
                {
                    mHeight = height;
                    mWidth = width;
                    if (mImage != null)
                    {
                        mImage.Dispose();
                        mImage = null;
                    }
                    try
                    {
                        mImage = SolmetorImageBuffer.CreateNew(new Size(width, height), SolmetorPixelFormat.Format8bppGrayscale);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                }
            }

            internal void UpdateImageData(byte[] data)
            {
                Trace.WriteLineIf(mSwitch.TraceInfo, "Instance width = " + mWidth + " height = " + mHeight);
                try
                {
                    if(mImage != null)
                        mImage.WritePixels(data, 0, SolmetorPixelFormat.Format8bppGrayscale, new Point(0, 0), mHeight * mWidth);
                }
                catch(ArgumentException)
                {
                }
                mImageDataUpdated = true;
            }

            /// <summary>
            /// Gets a value indicating whether the layout section of this instance of this character is enabled or not.
            /// </summary>
            /// <returns>True if segment is enabled and will be looked at during a run, False if disabled.</returns>
            public bool GetEnabled()
            {
                return mEnabled;
            }

            /// <summary>
            /// Toggles this character instance as disabled or enabled.
            /// </summary>
            /// <param name="enabled">Boolean to indicate enable/disable.</param>
            public void SetEnabled(bool enabled)
            {
                // Ignored when the instance was already removed, since its index would be -1.
                if (mModel.mInstances.Contains(this))
                {
                    mFontTrainer.SendSetFontEnableToInSight(mModel.GetLabel(), mModel.mInstances.IndexOf(this), enabled);
                    if (mFontTrainer.mModelEditingSupported)
                    {
                        mFontTrainer.SendCompileFontToInSight(0);
                    }
                    else
                    {   // previous camera firmware incorrectly set mode of 1
                        mFontTrainer.SendCompileFontToInSight(1);
                    }
                    mFontTrainer.SendGetOcvFontCharactersToInSight();
                }
            }

            /// <summary>
            /// Gets the instance number of this character instance.
            /// </summary>
            public int GetInstanceNumber()
            {
                return mModel.mInstances.IndexOf(this);
            }

            /// <summary>
            /// Gets the character label of this character instance.
            /// </summary>
            /// <returns>The character instance's character label.</returns>
            public char GetLabel()
            {
                return mModel.GetLabel();
            }

            /// <summary>
            /// Gets the label and instance number of this character instance.
            /// </summary>
            /// <returns>The character label for this instance followed by a colon
            /// and the instance number.</returns>
            public string GetLabelString()
            {
                if (mModel.mInstances.Contains(this))
                {
                    return mModel.GetLabel().ToString() + ":" + mModel.mInstances.IndexOf(this);
                }
                return "Invalid";
            }

            /// <summary>
            /// Sets the character label of all instances.
            /// </summary>
            /// <param name="newLabel">The new character for
            /// all the character's instances.</param>
            public void SetLabel(char newLabel)
            {
                mFontTrainer.SendSetFontLabelToInSight(GetLabel(), GetInstanceNumber(), newLabel);

                if (mFontTrainer.mModelEditingSupported)
                {
                    mFontTrainer.SendCompileFontToInSight(0);
                }
                else
                {   // camera shipped with 6.5.0 mode set to 1 which is wrong
                    mFontTrainer.SendCompileFontToInSight(1);
                }
                mFontTrainer.SendGetOcvFontCharactersToInSight();
            }

            /// <summary>
            /// Gets the size of the character instance image.
            /// </summary>
            public Size GetSize()
            {
                return new Size(mWidth, mHeight);
            }

            /// <summary>
            /// Gets the bitmap image.
            /// </summary>
            /// <returns>The character's image base on its chosen character.</returns>
            public ISolmetorImageBuffer GetImage()
            {
                return mImage;
            }

            /// <summary>
            /// Disposes the character instance's image.
            /// </summary>
            public void Dispose()
            {
                if (mImage != null)
                {
                    mImage.Dispose();
                    mImage = null;
                }
            }
        }
        #endregion
    }
}
