/*
 * Trains an OCV font on a connected In-Sight sensor. It sends spreadsheet-style function strings
 * through SendRunSingleRun and keeps local Segment, Character and Instance objects that mirror the
 * font the sensor reports back. Each data request turns on storing of OcvFont and OcvFontImage
 * messages, sends SendGetOCVFont, and drains the stored replies through ProcessIspMessages into
 * HandleOcvFontBuffer and HandleOcvImageBuffer. Most edits send a command, compile the font, and
 * then fetch the characters again, so the local lists follow the sensor rather than being changed
 * by hand. InSight must be set first, because the capability flags it derives from the sensor
 * version shape both the request flags and how the replies are parsed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal {
  [ComVisible(false)]
  [Serializable]
  public sealed class SolmetorOcvFontTrainer : MarshalByRefObject {
    private static TraceSwitch mSwitch = new TraceSwitch("OCV", "Trace Level");
    /// <summary>
    /// SetFontName rejects names longer than this before anything is sent to the sensor.
    /// </summary>
    internal const int MaxFontNameLength = 31;
    /// <summary>
    /// Instance index carried in the high byte of an image id when the image is the compiled model
    /// rather than a trained instance; HandleOcvImageBuffer clears EditedModelExists when it sees
    /// it.
    /// </summary>
    internal const int CompiledModelCharacterInstanceId = -1;
    /// <summary>
    /// Instance index that marks the edited model, both in image ids from the sensor and as the
    /// instance argument of DeleteFont in DeleteEditedModel.
    /// </summary>
    internal const int EditedModelCharacterInstanceId = -2;
    /// <summary>
    /// Capability bits are combined into the short flag word passed to SendGetOCVFont, and are
    /// tested again in the first UInt16 of each font reply.
    /// </summary>
    internal const short SupportsEditedFontsFlagBit = 0x1;
    /// <summary>
    /// In a reply that has this bit set, the high byte of the same flag word holds the index of the
    /// one character the packet carries.
    /// </summary>
    internal const short SupportsMultiPacket = unchecked((short)0x0040);
    internal const short SupportsBentRegionsFlagBit = unchecked((short)0x0080);
    /// <summary>
    /// The sensor connection is not serialized, so a deserialized trainer has no sensor until
    /// InSight is assigned again.
    /// </summary>
    [NonSerialized]
    private SolmetorInSight mInSight;
    /// <summary>
    /// Segments in the order the sensor reports them; a segment's position here is the index sent
    /// in segment commands, so the order must stay in step with the sensor.
    /// </summary>
    ArrayList mSegments = new ArrayList();
    /// <summary>
    /// Characters in reply order; HandleOcvFontBuffer moves existing objects to the position each
    /// reply gives them.
    /// </summary>
    ArrayList mCharacters = new ArrayList();
    /// <summary>
    /// Default segmentation window, kept until a reply carries a window whose height and width are
    /// both positive.
    /// </summary>
    SolmetorGraphicRegion mSegmentRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(190f, 220f), 100f, 200f, 0f, 0f, "");
    /// <summary>
    /// Last segment text; a reply with an empty string leaves the previous value in place.
    /// </summary>
    string mSegmentString = "";
    /// <summary>
    /// Reference image cell from the latest reply; the column is turned into a letter by adding 'A'
    /// (column 2, row 5 gives C5) when commands name the cell.
    /// </summary>
    int mImageRow;
    int mImageCol;
    string mFontName = "";
    OcvFontPolarity mFontPolarity;
    OcvCharacterEnableState mEntireFontEnabledState;
    IspEncoding mIspEncoding;
    bool mBentRegionsSupported;
    /// <summary>
    /// Set from the sensor version in the InSight setter, then overwritten by the edited-fonts bit
    /// of every font reply.
    /// </summary>
    bool mModelEditingSupported;
    /// <summary>
    /// These three settings keep their defaults until a reply from a sensor that supports model
    /// editing carries them.
    /// </summary>
    bool mTrainAllCharacters = true;
    bool mUseSpeedScoringMode = true;
    int mConfusionThreshold = 3;

    /// <summary>
    /// True only while SendSetFontSegmentRegionToInSight refreshes segments, so HandleOcvFontBuffer
    /// re-reads just the segment at mModifySegmentIndex and reads past the others.
    /// </summary>
    bool mModifySegmentInProgress;
    int mModifySegmentIndex;

    // Character reading attributes
    int mNumberOfCharacters;
    /// <summary>
    /// Raised to 255 for newer sensors; any value above 64 turns on the multi-packet request flag.
    /// </summary>
    int mMaxNumberOfCharacters = 64;

    /// <summary>
    /// Takes the default encoding here; the image handler decodes labels with the encoding for the
    /// reader's language instead.
    /// </summary>
    public SolmetorOcvFontTrainer() {
      mIspEncoding = IspEncoding.GetEncoding();
    }

    /// <summary>
    /// Assigning the same sensor again does nothing. Assigning null only detaches and keeps the
    /// last capability flags. A sensor at 3.40.0 or later enables bent regions and model editing
    /// but keeps the 64-character limit, while 4.1.0 or later also raises the limit to 255.
    /// </summary>
    public SolmetorInSight InSight {
      get { return mInSight; }
      set { 
        if (value == mInSight) {
          return;
        }
        mInSight = value;
        if (mInSight != null) {
          if (mInSight.Sensor.Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 1, 0)) >= 0) {
            mBentRegionsSupported = true;
          }
          else {
            mBentRegionsSupported = false;
          }

          if (mInSight.Sensor.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 0)) >= 0) {
            mModelEditingSupported = true;
          }
          else {
            mModelEditingSupported = false;
          }


          if (mInSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 1, 0)) >= 0) {
            mMaxNumberOfCharacters = 255;
          } else {
            mMaxNumberOfCharacters = 64;
          }
        }
      }
    }

    public int MaxNumberOfCharacters {
      get { return this.mMaxNumberOfCharacters; }
    }

    /// <summary>
    /// True only after InSight has seen a sensor new enough to raise the limit above 64.
    /// </summary>
    private bool SupportsMultiPacketFlag {
      get { return this.mMaxNumberOfCharacters > 64; }
    }

    /// <summary>
    /// Takes the stored messages and empties the store in one call, then parses them in list order.
    /// Each message gets its own read-only stream and a reader using the sensor's language. Message
    /// types other than the two font types are ignored, and each reader is disposed even when its
    /// handler throws.
    /// </summary>
    private void ProcessIspMessages() {
      List<IspMessageEventArgs> msgs = mInSight.GetInternalIsp().EventManager.GetAndClearStoredMessages();
      MemoryStream ms;
      IspReader reader;

      foreach (IspMessageEventArgs msg in msgs) {
        ms = new MemoryStream(msg.MessageBytes, 0, msg.MessageBytes.Length, false, true);
        reader = new IspReader(ms, mInSight.Language);
        try {
          switch (msg.Type) {
            case IspMsgType.OcvFont:
              HandleOcvFontBuffer(reader);
              break;
            case IspMsgType.OcvFontImage:
              HandleOcvImageBuffer(reader);
              break;
          }
        }
        finally {
          if(reader != null) { ((IDisposable)reader).Dispose(); }
        }
      }
    }

    /// <summary>
    /// Call only after InSight is set, because the request uses the sensor and the capability flags
    /// the setter derived.
    /// </summary>
    public void Init() {
      SendGetOcvFontCharactersToInSight();
    }

    /// <summary>
    /// Restores the reference image first, then runs the given expression; any exception from
    /// either step is swallowed, so nothing reaches the caller.
    /// </summary>
    public void RemovePropSheetGraphics(string expression) {
      try {
        CleanUpBentRegionGraphic();
        mInSight.GetInternalIsp().SendRunSingleRun(expression, false, true);
      }
      catch (System.Exception ) { }
    }

    /// <summary>
    /// Ends the font training. Compiles the font when the changes are accepted, otherwise
    /// deletes all segments, and then detaches from the sensor.
    /// </summary>
    public void Finish(bool acceptChanges) {
      // Accepting compiles with mode 0 whatever the sensor supports. Rejecting sends segment index
      // -1 to delete all segments. The sensor is then detached, so InSight has to be set again
      // before any other request.
      if (acceptChanges) {
        SendCompileFontToInSight(0);
      } else {
        // undo the changes in the GUI that were on the fly.
        SendDeleteFontSegmentToInSight(-1);
      }

      this.InSight = null;
    }

    /// <summary>
    /// Re-reads the font properties, which refreshes the reference image row and column along with
    /// the rest of the header.
    /// </summary>
    public void UpdateReferenceImageInfo() {
      SendGetOcvFontPropertiesToInSight();
    }

    public string GetFontName() {
      return mFontName;
    }

    public bool BentRegionsSupported {
      get { return mBentRegionsSupported; }
    }

    public bool ModelEditingSupported {
      get { return mModelEditingSupported; }
    }

    /// <summary>
    /// The name is validated locally, then re-read from the sensor, so GetFontName returns what the
    /// sensor stored.
    /// </summary>
    public void SetFontName(string newName) {
      if (newName.Length > MaxFontNameLength) {
        throw new ArgumentException(Strings.ParameterLengthExceeded());
      }
      SendSetFontNameToInSight(newName);
      SendGetOcvFontPropertiesToInSight();
    }

    /// <summary>
    /// Sends instance -1 for every character, then compiles once and fetches again. The compile
    /// mode used here and in the other edits is 0 when model editing is supported and 1 otherwise.
    /// </summary>
    public void SetEnabled(bool enabled) {
      for (int idx = 0; idx < mCharacters.Count; idx++) {
        Character character = (Character)mCharacters[idx];
        SendSetFontEnableToInSight(character.GetLabel(), -1, enabled);
      }
      if (mModelEditingSupported) {
        SendCompileFontToInSight(0);
      } else {
        SendCompileFontToInSight(1);
      }
      SendGetOcvFontCharactersToInSight();
    }

    public OcvCharacterEnableState GetEnabledState() {
      return mEntireFontEnabledState;
    }

    public int GetReferenceImageRow() {
      return mImageRow;
    }

    public int GetReferenceImageCol() {
      return mImageCol;
    }

    public OcvFontPolarity GetFontPolarity() {
      return mFontPolarity;
    }

    /// <summary>
    /// Passes the enum's integer value to SetFontType and compiles with mode 0 regardless of
    /// editing support.
    /// </summary>
    public void SetFontPolarity(OcvFontPolarity type) {
      SendSetFontTypeToInSight((int)type);
      SendCompileFontToInSight(0);
      SendGetOcvFontCharactersToInSight();
    }

    public bool GetTrainAllCharactersSetting() {
      return mTrainAllCharacters;
    }

    public bool GetSpeedScoringModeSetting() {
      return mUseSpeedScoringMode;
    }

    public int GetConfusionThresholdSetting() {
      return mConfusionThreshold;
    }

    /// <summary>
    /// The local field changes at once; the next reply from a model-editing sensor overwrites it
    /// with the sensor's value.
    /// </summary>
    public void SetTrainAllCharactersSetting(bool trainAllChars) {
      mTrainAllCharacters = trainAllChars;
      SendSetTrainAllOrNewOnlyToInSight(trainAllChars);
    }

    public void SetSpeedScoringModeSetting(bool useSpeedMode) {
      mUseSpeedScoringMode = useSpeedMode;
      SendConfusionMatrixScoringModeToInSight(useSpeedMode);
    }

    public void SetConfusionThresholdSetting(int threshold) {
      mConfusionThreshold = threshold;
      SendConfusionThresholdToInSight(threshold);
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException for an index outside the current list.
    /// </summary>
    public Character GetCharacter(int i) {
      Character retVal = (Character)mCharacters[i];
      return retVal;
    }

    /// <summary>
    /// Linear search that returns the first character with the label, or null when none matches.
    /// </summary>
    public Character GetCharacter(char label) {
      for (int i = 0; i < mCharacters.Count; i++) {
        Character c = (Character)mCharacters[i];
        if (c.GetLabel().Equals(label)) {
          return c;
        }
      }
      return null;
    }

    public int GetCharacterCount() {
      return mCharacters.Count;
    }

    /// <summary>
    /// Deletes every instance of the character (-1), compiles, and drops the object locally; the
    /// following fetch then rebuilds the list from the sensor.
    /// </summary>
    public void DeleteCharacter(Character c) {
      SendDeleteFontToInSight(c.GetLabel(), -1);
      if (mModelEditingSupported) {
        SendCompileFontToInSight(0);
      } else {
        SendCompileFontToInSight(1);
      }
      mCharacters.Remove(c);
      SendGetOcvFontCharactersToInSight();
    }

    /// <summary>
    /// Sends one delete per character but compiles only once, after all of them.
    /// </summary>
    public void DeleteAllCharacters() {
      for (int idx = 0; idx < mCharacters.Count; idx++) {
        Character c = (Character)mCharacters[idx];
        SendDeleteFontToInSight(c.GetLabel(), -1);
      }
      if (mModelEditingSupported) {
        SendCompileFontToInSight(0);
      } else {
        SendCompileFontToInSight(1);
      }
      mCharacters.Clear();
      SendGetOcvFontCharactersToInSight();
    }

    /// <summary>
    /// Clears any pending single-segment refresh, so the segment reply triggered here updates every
    /// segment; bent-region sensors get the arched command, which also carries the region's curve.
    /// </summary>
    public void SegmentFont(SolmetorGraphicRegion region, string text) {
      mModifySegmentInProgress = false;

      if (mBentRegionsSupported) {
        SendSegmentFontArchedToInSight(region, text);
      }
      else {
        SendSegmentFontToInSight(region, text);
      }
    }

    public string GetLastSegmentString() {
      return mSegmentString;
    }

    public SolmetorGraphicRegion GetLastSegmentRegion() {
      return mSegmentRegion;
    }

    public void ExtractFont() {
      SendExtractFontToInSight();
    }

    public Segment GetSegment(int i) {
      Segment retVal = (Segment)mSegments[i];
      return retVal;
    }

    public int GetSegmentCount() {
      int retVal = mSegments.Count;
      return retVal;
    }

    /// <summary>
    /// The index is taken before the object is removed, so it matches the sensor's index for that
    /// segment.
    /// </summary>
    public void DeleteSegment(Segment s) {
      SendDeleteFontSegmentToInSight(mSegments.IndexOf(s));
      mSegments.Remove(s);
      SendGetOcvFontSegmentsToInSight();
    }

    /// <summary>
    /// Besides deleting the segments, restores the reference image so the drawn region graphic
    /// disappears, then fetches segments again.
    /// </summary>
    public void DeleteAllSegments() {
      SendDeleteFontSegmentToInSight(-1);
      SendRemoveUnbentGraphicToInSight();
      SendGetOcvFontSegmentsToInSight();
    }

    public void CleanUpBentRegionGraphic() {
      this.SendRemoveUnbentGraphicToInSight();
    }

    /// <summary>
    /// Frees the image buffers of every character and of its instances but leaves the character
    /// objects in the list.
    /// </summary>
    public void DisposeBitmaps() {
      for (int i = 0; i < mCharacters.Count; i++) {
        ((Character)mCharacters[i]).Dispose();
      }
    }

    #region ISP Messages to sensor
    /// <summary>
    /// Does nothing on sensors without bent regions. From 4.7.0 the cell is passed as a bare
    /// reference such as C5; older sensors take it as a quoted string after a leading 0.
    /// </summary>
    private void SendRemoveUnbentGraphicToInSight() {
      if (mBentRegionsSupported) {
        // for versions < 4.7.0 grid coordinates were specified differently
        if (mInSight.Sensor.Version.CompareTo(4, 7, 0) >= 0) {
          this.mInSight.GetInternalIsp().SendRunSingleRun(
            string.Format(Strings.NL("ImageRestore({0}{1})"), (char)((int)'A' + mImageCol), mImageRow),
            false,
            false);
        }
        else {
          this.mInSight.GetInternalIsp().SendRunSingleRun(
            Strings.NL("ImageRestore(0,\"") + (char)((int)'A' + mImageCol) + mImageRow + Strings.NL("\")"),
            false,
            false);
        }
      }
    }
   
    /// <summary>
    /// Callers pass -1 when the whole character goes, an instance position for one instance, and
    /// EditedModelCharacterInstanceId for the edited model.
    /// </summary>
    private void SendDeleteFontToInSight(char label, int instance) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("DeleteFont(0,\"") + label + Strings.NL("\",") + instance + Strings.NL(")"),
        false,
        false);
    }
    private void SendSetFontEnableToInSight(char label, int instance, bool enable) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetFontEnable(0,\"") + label + Strings.NL("\",") + instance + Strings.NL(",") + (enable ? 1 : 0) + Strings.NL(")"),
        false,
        false);
    }

    /// <summary>
    /// Both labels go through LabelCharToString, so a '\0' label, as Segment.SetLabel passes, is
    /// sent as an empty quoted string.
    /// </summary>
    private void SendSetFontLabelToInSight(char label, int instance, char newlabel) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetFontLabel(0,\"") + LabelCharToString(label) + Strings.NL("\",") + instance + Strings.NL(",\"") + LabelCharToString(newlabel) + Strings.NL("\")"),
        false,
        false);
    }

    private string LabelCharToString(char label) {
      if (label == '\0') {
        return "";
      }
      return label.ToString();
    }

    private void SendSetFontNameToInSight(string newName) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetFontName(0,\"") + newName + Strings.NL("\")"),
        false,
        false);
    }

    private void SendSetFontTypeToInSight(int type) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetFontType(0,") + type + Strings.NL(")"),
        false,
        false);
    }

    /// <summary>
    /// The sensor's argument is inverted: training all characters sends 0 and training new ones
    /// only sends 1, matching how HandleOcvFontBuffer reads the setting back.
    /// </summary>
    private void SendSetTrainAllOrNewOnlyToInSight(bool trainAllChars) {
      int onlyNew = trainAllChars ? 0 : 1;

      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetTrainAllChars(0,") + onlyNew + Strings.NL(")"),
        false,
        false);
    }

    /// <summary>
    /// Speed mode is sent as 1 and accuracy mode as 0.
    /// </summary>
    private void SendConfusionMatrixScoringModeToInSight(bool useSpeedMode) {
      int mode = useSpeedMode ? 1 : 0;

      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetScoringMode(0,") + mode + Strings.NL(")"),
        false,
        false);
    }

    private void SendConfusionThresholdToInSight(int threshold) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetConfusionThreshold(0,") + threshold + Strings.NL(")"),
        false,
        false);
    }

    /// <summary>
    /// The only sender that checks for a detached sensor; with no sensor the compile is skipped
    /// silently.
    /// </summary>
    private void SendCompileFontToInSight(int mode) {
      if (mInSight != null) {
        mInSight.GetInternalIsp().SendRunSingleRun(
          Strings.NL("CompileFont(0,") + mode + Strings.NL(")"),
          false,
          false);
      }
    }

    /// <summary>
    /// The bent-region and edited-font bits are distinct, so adding them equals OR-ing them. With
    /// all three capabilities the word is 0x0080 + 0x0001, OR 0x0040, which is 0x00C1. Storing is
    /// switched on before the request so the replies are kept, and the finally block switches it
    /// off even when the request or parsing throws.
    /// </summary>
    private void SendGetOcvFontCharactersToInSight() {
      short supportsEditedFonts = this.mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0;

      supportsEditedFonts += this.mModelEditingSupported ? SupportsEditedFontsFlagBit : (short)0;

      if (this.SupportsMultiPacketFlag) {
        supportsEditedFonts |= SupportsMultiPacket;
      }

      try {
        EnableStoringIspMessages(true);

        this.mInSight.GetInternalIsp().SendGetOCVFont(true, false, true, true, 0, -1, true, supportsEditedFonts);

        ProcessIspMessages();
      }
      finally {
        EnableStoringIspMessages(false);
      }
    }

    /// <summary>
    /// Setting the list to null ends storing; only the two font message types are kept while it is
    /// on.
    /// </summary>
    private void EnableStoringIspMessages(bool enable) {
      if (enable) {
        this.mInSight.GetInternalIsp().EventManager.IspMessagesToStore = new IspMsgType[] { IspMsgType.OcvFont, IspMsgType.OcvFontImage };
      }
      else {
        this.mInSight.GetInternalIsp().EventManager.IspMessagesToStore = null;
      }
    }

    /// <summary>
    /// Same flag word and storing as the character request; only the first request argument
    /// differs.
    /// </summary>
    private void SendGetOcvFontPropertiesToInSight() {
      short supportsEditedFonts = this.mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0;

      supportsEditedFonts += this.mModelEditingSupported ? SupportsEditedFontsFlagBit : (short)0;

      if (this.SupportsMultiPacketFlag) {
        supportsEditedFonts |= SupportsMultiPacket;
      }

      try {
        EnableStoringIspMessages(true);

        this.mInSight.GetInternalIsp().SendGetOCVFont(false, false, true, true, 0, -1, true, supportsEditedFonts);

        ProcessIspMessages();
      }
      finally {
        EnableStoringIspMessages(false);
      }
    }

    /// <summary>
    /// Every number is formatted with two decimals in the invariant culture, so 190f becomes 190.00
    /// whatever the user's locale. The arguments are the reference cell, three zeros, row, column,
    /// height, width, angle, and the quoted text. The segments are then fetched so the new boxes
    /// show up locally.
    /// </summary>
    private void SendSegmentFontToInSight(SolmetorGraphicRegion region, string str) {
      IFormatProvider format = CultureInfo.InvariantCulture;
      // Numbers are always written with the invariant culture
      string formatString = Strings.NL("{0:f2}");

      this.mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SegmentFont(0,")
        + (char)(mImageCol + 0x41)
        + mImageRow
        + Strings.NL(",0,0,0,")
        + String.Format(format, formatString, region.Location.Row)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Location.Column)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Height)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Width)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Angle)
        + Strings.NL(",\"")
        + str
        + Strings.NL("\")"),
        false,
        false);
      SendGetOcvFontSegmentsToInSight();
    }

    /// <summary>
    /// Same layout as SegmentFont, with the region's curve added after the angle.
    /// </summary>
    private void SendSegmentFontArchedToInSight(SolmetorGraphicRegion region, string str) {
      IFormatProvider format = System.Globalization.CultureInfo.InvariantCulture;
      // Numbers are always written with the invariant culture
      string formatString = Strings.NL("{0:f2}");

      this.mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SegmentFontArched(0,")
        + (char)(mImageCol + 0x41)
        + mImageRow
        + Strings.NL(",0,0,0,")
        + String.Format(format, formatString, region.Location.Row)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Location.Column)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Height)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Width)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Angle)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Curve)
        + Strings.NL(",\"")
        + str
        + Strings.NL("\")"),
        false,
        false);
      SendGetOcvFontSegmentsToInSight();
    }

    /// <summary>
    /// Takes the segment index before the cell and carries no text. The modify flags are set only
    /// around the segment fetch, so that reply rewrites just this segment and leaves the other
    /// Segment objects untouched.
    /// </summary>
    private void SendSetFontSegmentRegionToInSight(int index, SolmetorGraphicRegion region) {
      IFormatProvider format = System.Globalization.CultureInfo.InvariantCulture;
      // Numbers are always written with the invariant culture
      string formatString = Strings.NL("{0:f2}");

      this.mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("SetFontSegmentRegion(0,")
        + index
        + Strings.NL(",")
        + (char)(mImageCol + 0x41)
        + mImageRow
        + Strings.NL(",")
        + String.Format(format, formatString, region.Location.Row)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Location.Column)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Height)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Width)
        + Strings.NL(",")
        + String.Format(format, formatString, region.Angle)
        + Strings.NL(")"),
        false,
        false);

      mModifySegmentInProgress = true;
      mModifySegmentIndex = index;
      SendGetOcvFontSegmentsToInSight();
      mModifySegmentInProgress = false;
    }

    private void SendDeleteFontSegmentToInSight(int index) {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("DeleteFontSegment(0,") + index + Strings.NL(")"),
        false,
        false);
    }

    /// <summary>
    /// Extraction changes the characters, so the font is compiled and the characters fetched again
    /// right away.
    /// </summary>
    private void SendExtractFontToInSight() {
      mInSight.GetInternalIsp().SendRunSingleRun(
        Strings.NL("ExtractFont(0)"),
        false,
        false);

      if (mModelEditingSupported) {
        SendCompileFontToInSight(0);
      } else {
        SendCompileFontToInSight(1);
      }
      SendGetOcvFontCharactersToInSight();
    }
    /// <summary>
    /// Differs from the other two requests only in the first three request arguments.
    /// </summary>
    private void SendGetOcvFontSegmentsToInSight() {
      // The segments request sets the edited-fonts bit like the other requests, so the reply
      // reports editing support consistently.
      short supportsEditedFonts = this.mBentRegionsSupported ? SupportsBentRegionsFlagBit : (short)0;
      supportsEditedFonts += this.mModelEditingSupported ? SupportsEditedFontsFlagBit : (short)0;

      if (this.SupportsMultiPacketFlag) {
        supportsEditedFonts |= SupportsMultiPacket;
      }

      try {
        EnableStoringIspMessages(true);

        this.mInSight.GetInternalIsp().SendGetOCVFont(false, true, false, true, 0, -1, true, supportsEditedFonts);

        ProcessIspMessages();
      }
      finally {
        EnableStoringIspMessages(false);
      }
    }

    /// <summary>
    /// Does nothing when no character has the label. The pixel count comes from the character's
    /// model image size: a 20 by 30 image reads 600 bytes of 8-bit gray from the origin. The flags
    /// and id recorded from the last model image header identify the character to the sensor. The
    /// multi-packet bit is added when the limit is above 64.
    /// </summary>
    private void SendEditedFontModelImageToInSight(char fontCharacterLabel, ISolmetorImageBuffer imageBuffer) {
      Character character = GetCharacter(fontCharacterLabel);
      if (character != null) {
        short supportFlags = (short)character.Flags;
        int characterId = character.Id;

        Size size = character.GetImageSize();
        int height = size.Height;
        int width = size.Width;

        // Create and read in correct number of pixels to the byte[] image.
        byte[] image = new byte[height * width];  // 1 byte per pixel

        // ImageBuffer.ReadPixels specified the number bytes to read, not pixels
        int bytesToViewingBuffer = width * height; // 1 byte per pixel

        imageBuffer.ReadPixels(image, 0, SolmetorPixelFormat.Format8bppGrayscale, new Point(0, 0), bytesToViewingBuffer);

        int imageBytesLength = image.Length; // in bytes

        if (this.SupportsMultiPacketFlag) {
          supportFlags |= SolmetorOcvFontTrainer.SupportsMultiPacket;
        }

        mInSight.GetInternalIsp().SendOcvEditedFontModel(supportFlags, characterId, height, width, imageBytesLength, image, true);

        SendCompileFontToInSight(0);
        SendGetOcvFontCharactersToInSight();
      }
    }
    #endregion

    #region ISP messages from sensor
    /// <summary>
    /// Parses one font reply in a fixed order: flag word, polarity, segment and character counts,
    /// the two has-data flags with the segment block length, one more int, reference cell, 32-char
    /// name, window floats, a 4-byte curve slot, 4 setting bytes, segment text, segment block, and
    /// character block. Every skip below keeps this layout aligned.
    /// </summary>
    public void HandleOcvFontBuffer(IspReader reader) {
      int supportsEditedFonts = reader.ReadUInt16();

      // The reply's edited-fonts bit replaces the value the InSight setter chose, and it must be
      // set here because Character.HandleBuffer reads it to decide whether the confusion tables
      // are present.
      if ((supportsEditedFonts & SolmetorOcvFontTrainer.SupportsEditedFontsFlagBit) == SolmetorOcvFontTrainer.SupportsEditedFontsFlagBit) {
        mModelEditingSupported = true;
      } else {
        mModelEditingSupported = false;
      }
      mFontPolarity = (OcvFontPolarity)reader.ReadInt32();
      int numberOfSegments = reader.ReadInt32();
      int numberOfCharacters = reader.ReadInt32();
      mNumberOfCharacters = numberOfCharacters;
      bool hasSegments = (reader.ReadInt32() != 0);
      int segmentsByteLength = reader.ReadInt32();
      bool hasCharacters = (reader.ReadInt32() != 0);
      int unused2 = reader.ReadInt32();
      mImageRow = reader.ReadUInt16();
      mImageCol = reader.ReadUInt16();
      mFontName = reader.ReadString(32);

      // Set the segmentation window properties
      float newRow = reader.ReadSingle();
      float newCol = reader.ReadSingle();
      float height = reader.ReadSingle();
      float width = reader.ReadSingle();
      float angle = reader.ReadSingle();
      float curve = 0.0f;
      // The curve slot is 4 bytes in every reply; it is read only on bent-region sensors and
      // skipped otherwise so the following fields stay aligned.
      if (mBentRegionsSupported) {
        curve = reader.ReadSingle();
      }
      else {
        reader.BaseStream.Position += 4;
      }
      // The four setting bytes are speed mode, confusion threshold, train flag (0 means train
      // all), and one unused byte; without model editing the whole slot is skipped.
      if (mModelEditingSupported) {
        mUseSpeedScoringMode = (reader.ReadByte() != 0);
        mConfusionThreshold = (int)(reader.ReadByte());
        mTrainAllCharacters = (reader.ReadByte() == 0);
        reader.BaseStream.Position += 1;
      } else {
        reader.BaseStream.Position += 4;
      }

      SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(newRow, newCol), height, width, angle, curve, "");

      // A window with zero or negative height or width keeps the previous region, so
      // GetLastSegmentRegion never falls back to an empty box.
      if ((region.Height > 0) && (region.Width > 0)) {
        mSegmentRegion = new SolmetorGraphicRegion(region);
      }

      // Set the segment string and all segments
      string str = reader.ReadString(32);
      if (str.Length > 0) {
        mSegmentString = str;
      }
      // The end of the segment block is computed up front, so the seek after the loop lands on the
      // character block however many bytes the loop consumed, including none when hasSegments is
      // false.
      int segStart = (int)reader.BaseStream.Position;
      int segEnd = segStart + segmentsByteLength;
      if (hasSegments) {
        for (int i = 0; i < numberOfSegments; i++) {
          // Existing Segment objects are updated in place, so references callers hold stay valid.
          // During a single-segment refresh, the other entries are read field by field and
          // discarded to keep the stream in step.
          if (i < mSegments.Count) {
            if (mModifySegmentInProgress == false) {
              Segment s = (Segment)mSegments[i];
              s.HandleBuffer(reader);
            }
            else if (i == mModifySegmentIndex) {
              Segment s = (Segment)mSegments[i];
              s.HandleBuffer(reader);
            }
            else {
              char label = reader.ReadString(4)[0];
              int enabledDummy = reader.ReadInt32();
              float rowDummy = reader.ReadSingle();
              float colDummy = reader.ReadSingle();
              float heightDummy = reader.ReadSingle();
              float widthDummy = reader.ReadSingle();
              float angleDummy = reader.ReadSingle();
            }
          } else {
            // Here i equals the list length, so the new segment is appended.
            Segment s = new Segment(this);
            s.HandleBuffer(reader);
            mSegments.Insert(i, s);
          }
        }// end for each segment
        // trim excess segments
        for (int i = mSegments.Count - 1; i >= numberOfSegments; i--) {
          mSegments.RemoveAt(i);
        }
      }
      reader.BaseStream.Position = segEnd;

      // Process character info
      if (hasCharacters) {
        bool allEnabled = true;
        bool allDisabled = true;
        int startValue = 0, stopValue = 0;
        // In multi-packet mode exactly one character is read: flag word 0x03C1 has the
        // multi-packet bit, so only index 3 is parsed. Otherwise indexes 0 to numberOfCharacters -
        // 1 are parsed in order.
        if ((supportsEditedFonts & SolmetorOcvFontTrainer.SupportsMultiPacket) != 0) {
          startValue = (int)((supportsEditedFonts & 0xff00) >> 8);
          stopValue = startValue + 1;
        }
        else {
          startValue = 0;
          stopValue = numberOfCharacters;
        }
        for (int ii = startValue; ii < stopValue; ii++) {
          // The label is peeked and the position restored, because Character.HandleBuffer expects
          // to read its label itself.
          int pos = (int)reader.BaseStream.Position;
          char label = reader.ReadString(4)[0];
          reader.BaseStream.Position = pos;

          // See if an existing character can be found or if this is new info.
          Character c = GetCharacter(label);
          if (c != null) {
            c.HandleBuffer(reader);
            // Moves the character to the index the sensor gives it; Math.Min keeps the insert in
            // range, so index 5 in a list of 3 goes to position 3.
            if (mCharacters.IndexOf(c) != ii) {
              mCharacters.Remove(c);
              mCharacters.Insert(Math.Min(ii, mCharacters.Count), c);
            }
          } else {
            // Add a new character object
            c = new Character(this);
            c.HandleBuffer(reader);
            mCharacters.Insert(Math.Min(ii, mCharacters.Count), c);
          }
        }

        // Remove any excess character objects
        for (int i = mCharacters.Count-1; i >= numberOfCharacters; i--) {
          ((Character)mCharacters[i]).Dispose();
          mCharacters.RemoveAt(i);
        }

        // Every character feeds the overall state; in multi-packet mode a packet holds only one.
        foreach (Character c in mCharacters) {
          allEnabled &= (c.GetEnabledState() == OcvCharacterEnableState.AllEnabled);
          allDisabled &= (c.GetEnabledState() == OcvCharacterEnableState.AllDisabled);
        }
        // Every character AllEnabled gives AllEnabled, every one AllDisabled gives AllDisabled,
        // and anything else, such as one mixed character, gives Mixed. An empty list gives
        // AllEnabled because both flags stay true.
        mEntireFontEnabledState = allEnabled 
          ? OcvCharacterEnableState.AllEnabled
          : allDisabled 
            ? OcvCharacterEnableState.AllDisabled 
            : OcvCharacterEnableState.Mixed;
      }
    }// end HandleOcvFontBuffer

    /// <summary>
    /// Parses one character image: flag word, id, 18 skipped bytes, height, width, 24 skipped,
    /// total size, 24 skipped, then pixels. The pixel length is the total size minus 24, clipped to
    /// what the stream still holds. A negative length, or pixels too few for height times width,
    /// drops the message.
    /// </summary>
    public void HandleOcvImageBuffer(IspReader reader) {
      // Get flags and id
      int flags = reader.ReadUInt16();
      int id = reader.ReadUInt16();

      // Skip over these details
      reader.BaseStream.Position += 18;
      int boundRectHeight = reader.ReadInt32();
      int boundRectWidth = reader.ReadInt32();
      reader.BaseStream.Position += 24;
      int totalDataSize = reader.ReadInt32();
      reader.BaseStream.Position += 24;

      int dataLength = totalDataSize - 24;
      if (dataLength < 0) {
        return;
      }
      long available = reader.BaseStream.Length - reader.BaseStream.Position;
      if (available < 0) {
        available = 0;
      }
      if (dataLength > available) {
        dataLength = (int)available;
      }

      byte[] imageData = reader.ReadBytes(dataLength);
      int imageOffset = 0;

      if (boundRectHeight < 0 || boundRectWidth < 0
          || (long)boundRectHeight * boundRectWidth > imageData.Length) {
        return;
      }

      // The high byte of the id holds the instance index; negative values denote the models.
      sbyte instanceIndex = (sbyte)(id >> 8);

      // The label is decoded from two bytes, the id's low byte and the flag word's high byte, with
      // the encoding for the reader's language; only the first decoded char is used.
      byte[] asciiLabel = { (byte)(id & 0xFF), (byte)(flags >> 8 & 0xFF) };
      int v = IspEncoding.GetEncoding(reader.Language).GetChars(asciiLabel)[0];
      Char label = (Char)v;

      Character c = null;
      Instance inst = null;

      c = GetCharacter(label);
      // An unknown label or an instance index past the character's instances drops the image;
      // negative indexes pass through to the model branch.
      if ((c == null) || (instanceIndex >= c.GetInstanceCount())) {
        return;
      }
      if (instanceIndex >= 0) {
        inst = c.GetInstance(instanceIndex);
        Size sz = inst.GetSize();
        // An instance image is used only when its size matches the size the character reply gave
        // that instance; any mismatch leaves the old pixels.
        if (boundRectHeight == sz.Height) {
          if (boundRectWidth != sz.Width) {
            return;
          }
          inst.UpdateImageData(imageData);
        }
      }
      else
      {
        // The model image may resize the character's buffer, and the flags and id are kept for a
        // later SendEditedFontModelImageToInSight.
        c.UpdateImageData(imageData, imageOffset, boundRectWidth, boundRectHeight);
        c.Flags = flags;
        c.Id = id;

        // Id 0xFF12 has high byte -1 and marks the compiled model, so no edited model exists. Id
        // 0xFE12 gives -2, the edited model. Other negative values store the image but leave
        // EditedModelExists as it was.
        if (instanceIndex == CompiledModelCharacterInstanceId) {
          c.EditedModelExists = false;
          return;
        }
        else if (instanceIndex == EditedModelCharacterInstanceId) {
          c.EditedModelExists = true;
        }
      }
    }    //end HandleOcvImageBuffer
    #endregion

    #region Inner class Segment
    [ComVisible(false)]
    [Serializable]
    public sealed class Segment {
      readonly SolmetorOcvFontTrainer mFontTrainer;
      char mLabel;
      bool mEnabled;
      SolmetorImageLocation mLocation;
      float mHeight;
      float mWidth;
      float mAngle;

      internal Segment(SolmetorOcvFontTrainer fontTrainer) {
        mFontTrainer = fontTrainer;
      }

      #region Messages from sensor
      /// <summary>
      /// Reads the label string, enabled flag, row, column, height, width and angle, in the same
      /// order HandleOcvFontBuffer reads when it discards an entry.
      /// </summary>
      internal void HandleBuffer(IspReader reader) {
        mLabel = reader.ReadString(4)[0];
        mEnabled = (reader.ReadInt32() != 0);
        float row = reader.ReadSingle();
        float col = reader.ReadSingle();
        mLocation = new SolmetorImageLocation(row, col);
        mHeight = reader.ReadSingle();
        mWidth = reader.ReadSingle();
        mAngle = reader.ReadSingle();
      }

      #endregion

      public char GetLabel() {
        return mLabel;
      }

      /// <summary>
      /// Sends an empty old label with the segment's index as the instance, so the sensor addresses
      /// the segment by position.
      /// </summary>
      public void SetLabel(char newLabel) {
        this.mFontTrainer.SendSetFontLabelToInSight('\0', this.GetIndex(), newLabel);
        this.mFontTrainer.SendGetOcvFontSegmentsToInSight();
      }

      /// <summary>
      /// Returns -1 once the segment is no longer in the trainer's list.
      /// </summary>
      public int GetIndex() {
        return this.mFontTrainer.mSegments.IndexOf(this);
      }

      /// <summary>
      /// Builds a fresh region each call, with zero curve and the label padded by spaces as its
      /// text.
      /// </summary>
      public SolmetorGraphicRegion GetRegion() {
        return new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, mLocation, mHeight,
            mWidth, mAngle, 0f, " " + mLabel + " ");
      }

      public void SetRegion(SolmetorGraphicRegion region) {
        mFontTrainer.SendSetFontSegmentRegionToInSight(GetIndex(), region);
      }
    }
    #endregion

    #region Inner class Character
    [ComVisible(false)]
    [Serializable]
    public class Character : IDisposable {
      readonly SolmetorOcvFontTrainer mFontTrainer;
      internal ArrayList mInstances = new ArrayList();
      char mLabel;
      int mMaxHigh;
      int mMaxWide;
      OcvCharacterEnableState mEnabledState;
      [NonSerialized]
      ISolmetorImageBuffer mImage;
      int mImageHigh;
      int mImageWide;
      bool mImageDataUpdated;
      readonly ArrayList mConfusionIndexSpeed = new ArrayList();
      readonly ArrayList mConfusionScoreSpeed = new ArrayList();
      readonly ArrayList mConfusionIndexAccuracy = new ArrayList();
      readonly ArrayList mConfusionScoreAccuracy = new ArrayList();
      bool mEditedModelExists;
      int mInstanceIndexOfEditedModel;
      bool mEditedModelCharacterEnabled;

      int mFlags;
      int mId;

      internal Character(SolmetorOcvFontTrainer fontTrainer) {
        mFontTrainer = fontTrainer;
      }

      #region Messages from sensor
      /// <summary>
      /// Clears the confusion tables, reads the header, then, on editing sensors, an enabled flag
      /// and two tables of Int16 index and score pairs. With 10 characters that is 20 values for
      /// speed and 20 for accuracy. The block length counts from after the enabled flag, so
      /// startPos is reset there, and the final seek moves past the block whatever was read.
      /// Instances are updated in place, extras disposed, and the enabled state changes only when
      /// instances were sent.
      /// </summary>
      internal void HandleBuffer(IspReader reader) {
        mConfusionIndexSpeed.Clear();
        mConfusionScoreSpeed.Clear();
        mConfusionIndexAccuracy.Clear();
        mConfusionScoreAccuracy.Clear();
        mLabel = reader.ReadString(4)[0];
        int instanceCount = reader.ReadInt32();
        mMaxHigh = reader.ReadInt32();
        mMaxWide = reader.ReadInt32();
        bool hasInstances = (reader.ReadInt32() != 0);
        int byteLength = reader.ReadInt32();
        int startPos = (int)reader.BaseStream.Position;

        // Handle conditional flag.
        if (this.mFontTrainer.mModelEditingSupported) {
          this.mEditedModelCharacterEnabled = (reader.ReadInt32() != 0);
          startPos = (int)reader.BaseStream.Position;

          for (int i = 0; i < mFontTrainer.mNumberOfCharacters; i++) {
            this.mConfusionIndexSpeed.Add(reader.ReadInt16());
            this.mConfusionScoreSpeed.Add(reader.ReadInt16());
          }
          for (int i = 0; i < mFontTrainer.mNumberOfCharacters; i++) {
            this.mConfusionIndexAccuracy.Add(reader.ReadInt16());
            this.mConfusionScoreAccuracy.Add(reader.ReadInt16());
          }
        }

        if (hasInstances) {
          bool allEnabled = true;
          bool allDisabled = true;
          for (int i = 0; i < instanceCount; i++) {
            Instance instance;
            if (i < mInstances.Count) {
              instance = (Instance)mInstances[i];
            } else {
              instance = new Instance(this, mFontTrainer);
              mInstances.Insert(i, instance);
            }
            instance.HandleBuffer(reader);
            bool enabled = instance.GetEnabled();
            allEnabled &= enabled;
            allDisabled &= ! enabled;
          }
          for (int i = mInstances.Count - 1; i >= instanceCount; i--) {
            ((Instance)mInstances[i]).Dispose();
            mInstances.RemoveAt(i);
          }
          mEnabledState = allEnabled
            ? OcvCharacterEnableState.AllEnabled
            : allDisabled
              ? OcvCharacterEnableState.AllDisabled
              : OcvCharacterEnableState.Mixed;
        }
        reader.BaseStream.Position = startPos + byteLength;
      }// end HandleBuffer

      /// <summary>
      /// HandleOcvImageBuffer has already checked that data holds at least width times height
      /// bytes.
      /// </summary>
      internal void UpdateImageData(Byte[] data, int offset, int width, int height) {
        // The buffer is recreated only when the size changes; the old one is disposed first. An
        // allocation failure leaves no buffer.
        if (height != mImageHigh || width != mImageWide) {
          mImageHigh = height;
          mImageWide = width;
          if (mImage != null) {
            mImage.Dispose();
            mImage = null;
          }
          try {
            mImage = SolmetorImageBuffer.CreateNew(
              new Size(
                width,
                height
              ),
              SolmetorPixelFormat.Format8bppGrayscale
            );
          }
          catch (OutOfMemoryException) { }
        }

        // An ArgumentException from the write is swallowed, and the image still counts as updated.
        try {
          if (mImage != null) {
            mImage.WritePixels(
                data,
                offset,
                SolmetorPixelFormat.Format8bppGrayscale,
                new Point(0, 0),
                width * height
              );
          }
        }
        catch (ArgumentException) {}
        mImageDataUpdated = true;
      }            
      #endregion

      /// <summary>
      /// Flag word and id from the last model image header; SendEditedFontModelImageToInSight sends
      /// them back to identify the character.
      /// </summary>
      public int Flags {
        get { return mFlags; }
        set { mFlags = value; }
      }

      public int Id {
        get { return mId; }
        set { mId = value; }
      }

      /// <summary>
      /// Indicates whether an edited model exists for this character.
      /// </summary>        
      public bool EditedModelExists {
        get { return mEditedModelExists; }
        set { mEditedModelExists = value; }
      }

      /// <summary>
      /// This flag indicates if an Edited Model character is enabled. Only useful if EditedModelExists is True.
      /// </summary>
      public bool EditedModelCharacterEnabled {
        get { return mEditedModelCharacterEnabled; }
        set { mEditedModelCharacterEnabled = value; }
      }

      /// <summary>
      /// The index of the instance that holds the edited model.
      /// </summary>
      public int InstanceIndexOfEditedModel {
        get { return mInstanceIndexOfEditedModel; }
        set { mInstanceIndexOfEditedModel = value; }
      }

      /// <summary>
      /// These tables are returned by reference and are cleared and refilled by every character
      /// reply.
      /// </summary>
      public ArrayList ConfusionIndexSpeedArray { 
        get { return mConfusionIndexSpeed; } 
      }
      public ArrayList ConfusionScoreSpeedArray { 
        get { return mConfusionScoreSpeed; } 
      }
      public ArrayList ConfusionIndexAccuracyArray { 
        get { return mConfusionIndexAccuracy; } 
      }
      public ArrayList ConfusionScoreAccuracyArray { 
        get { return mConfusionScoreAccuracy; } 
      }

      public char GetLabel() {
        return mLabel;
      }

      /// <summary>
      /// Relabels all instances (-1) of the character under its current label.
      /// </summary>
      public void SetLabel(char newLabel) {
        this.mFontTrainer.SendSetFontLabelToInSight(mLabel, -1, newLabel);
        if (this.mFontTrainer.mModelEditingSupported) {
          this.mFontTrainer.SendCompileFontToInSight(0);
        } else {
          mFontTrainer.SendCompileFontToInSight(1);
        }
        this.mFontTrainer.SendGetOcvFontCharactersToInSight();
      }

      /// <summary>
      /// Gets the image which represents the pixel data of the whole character.
      /// </summary>
      public ISolmetorImageBuffer GetImage() {
        return mImage;
      }

      /// <summary>
      /// Sends the edited image pixels to the sensor and compiles the font.
      /// </summary>
      public void WriteEditedImage(ISolmetorImageBuffer imageBuffer) {
        mFontTrainer.SendEditedFontModelImageToInSight(mLabel, imageBuffer);
      }

      /// <summary>
      /// Gets the maximum height and width of any instance.
      /// </summary>
      public Size GetMaxSize() {
        // Size takes width first, so the maximum width comes before the maximum height.
        return new Size(mMaxWide, mMaxHigh);
      }

      public Size GetImageSize() {
        return new Size(mImageWide, mImageHigh);
      }

      /// <summary>
      /// When an edited model exists, its enabled flag alone decides the state and the
      /// instance-derived state is ignored.
      /// </summary>
      public OcvCharacterEnableState GetEnabledState() {
        if (this.mEditedModelExists) {
          OcvCharacterEnableState retval = this.mEditedModelCharacterEnabled == true
            ? OcvCharacterEnableState.AllEnabled
            : OcvCharacterEnableState.AllDisabled;
          return retval;
        } else {
          return mEnabledState;
        }
      }

      public void SetEnabled(bool enabled) {
        this.mFontTrainer.SendSetFontEnableToInSight(this.mLabel, -1, enabled);
        if (mFontTrainer.mModelEditingSupported) {
          mFontTrainer.SendCompileFontToInSight(0);
        } else {
          mFontTrainer.SendCompileFontToInSight(1);
        }
        mFontTrainer.SendGetOcvFontCharactersToInSight();
      }

      /// <summary>
      /// Gets the number of instances for this character. An edited model is not counted.
      /// </summary>
      public int GetInstanceCount() {
        return mInstances.Count;
      }

      /// <summary>
      /// Gets a character Instance, which holds the size and image data of one instance of the character.
      /// </summary>
      public Instance GetInstance(int i) {
        Instance retVal = (Instance)mInstances[i];
        return retVal;
      }

      /// <summary>
      /// Nothing is sent for an instance that is not in the list; the position is taken before
      /// removal so it matches the sensor's index.
      /// </summary>
      public void DeleteInstance(Instance inst) {
        if (mInstances.Contains(inst)) {
          this.mFontTrainer.SendDeleteFontToInSight(
            this.mLabel,
            this.mInstances.IndexOf(inst)
            );
          this.mInstances.Remove(inst);
          if (mFontTrainer.mModelEditingSupported) {
            this.mFontTrainer.SendCompileFontToInSight(0);
          } else {
            this.mFontTrainer.SendCompileFontToInSight(1);
          }
          this.mFontTrainer.SendGetOcvFontCharactersToInSight();
        }
      }

      /// <summary>
      /// Sends the edited-model instance id, clears the local flag and index at once, compiles with
      /// mode 0, and fetches again.
      /// </summary>
      public void DeleteEditedModel() {
        if (this.EditedModelExists) {
          this.mFontTrainer.SendDeleteFontToInSight(this.mLabel, EditedModelCharacterInstanceId);
          this.mEditedModelExists = false;
          this.InstanceIndexOfEditedModel = 0;
          this.mFontTrainer.SendCompileFontToInSight(0);
          this.mFontTrainer.SendGetOcvFontCharactersToInSight();
        }
      }

      /// <summary>
      /// Disposes the model image and all instance images and empties the instance list.
      /// </summary>
      public void Dispose() {
        if (mImage != null) {
          mImage.Dispose();
          mImage = null;
        }

        if (mInstances.Count > 0) {
          for (int k = 0; k < mInstances.Count; k++) {
            ((Instance)mInstances[k]).Dispose();
          }
          mInstances.Clear();
        }// end if
      }
    }
    #endregion

    #region Inner class Instance
    [ComVisible(false)]
    [Serializable]
    public sealed class Instance : IDisposable {

      readonly SolmetorOcvFontTrainer mFontTrainer;
      bool mEnabled;
      int mHeight;
      int mWidth;
      [NonSerialized]
      ISolmetorImageBuffer mImage;
      readonly Character mModel;
      bool mImageDataUpdated;

      internal Instance(Character model, SolmetorOcvFontTrainer fontTrainer) {
        mModel = model;
        mFontTrainer = fontTrainer;
      }

      #region Messages from sensor
      /// <summary>
      /// Reads the enabled flag, height and width. The buffer is recreated only when the size
      /// changes, and an allocation failure leaves no buffer, so later image data is dropped.
      /// </summary>
      internal void HandleBuffer(IspReader reader) {
        mEnabled = (reader.ReadInt32() != 0);
        Int32 h = reader.ReadInt32();
        Int32 w = reader.ReadInt32();

        if (h != mHeight || w != mWidth) {
          mHeight = h;
          mWidth = w;
          if (mImage != null) {
            mImage.Dispose();
            mImage = null;
          }
          try {
            mImage = SolmetorImageBuffer.CreateNew(new Size(w, h), SolmetorPixelFormat.Format8bppGrayscale);
          }
          catch (OutOfMemoryException) { }
        }
      }

      /// <summary>
      /// Writes height times width bytes from the start of data; a buffer missing because
      /// allocation failed, or an ArgumentException, leaves the image as it was.
      /// </summary>
      internal void UpdateImageData(Byte[] data) {
        try {
          if (mImage != null) {
            mImage.WritePixels(data,
                0,
                SolmetorPixelFormat.Format8bppGrayscale,
                new Point(0, 0),
                mHeight * mWidth
              );
          }
        }
        catch (ArgumentException) { }
        mImageDataUpdated = true;
      }    
      #endregion

      public bool GetEnabled() {
        return mEnabled;
      }

      /// <summary>
      /// Does nothing once the instance has been removed from its character.
      /// </summary>
      public void SetEnabled(bool enabled) {
        if (this.mModel.mInstances.Contains(this)) {
          mFontTrainer.SendSetFontEnableToInSight(mModel.GetLabel(), mModel.mInstances.IndexOf(this), enabled);
          if (this.mFontTrainer.mModelEditingSupported) {
            mFontTrainer.SendCompileFontToInSight(0);
          } else {
            mFontTrainer.SendCompileFontToInSight(1);
          }
          mFontTrainer.SendGetOcvFontCharactersToInSight();
        }
      }

      /// <summary>
      /// Returns -1 once the instance has been removed from its character.
      /// </summary>
      public int GetInstanceNumber() {
        return this.mModel.mInstances.IndexOf(this);
      }

      public char GetLabel() {
        return this.mModel.GetLabel();
      }

      /// <summary>
      /// Joins the label and the instance position with a separator, or returns the invalid text
      /// when the instance has been removed.
      /// </summary>
      public string GetLabelString() {
        if (mModel.mInstances.Contains(this))
          return "" + mModel.GetLabel() + Strings.NL(":") + mModel.mInstances.IndexOf(this);
        else
          return Strings.NL("Invalid");
      }

      public void SetLabel(char newLabel) {
        mFontTrainer.SendSetFontLabelToInSight(GetLabel(), GetInstanceNumber(), newLabel);
        if (mFontTrainer.mModelEditingSupported) {
          mFontTrainer.SendCompileFontToInSight(0);
        } else {
          mFontTrainer.SendCompileFontToInSight(1);
        }
        mFontTrainer.SendGetOcvFontCharactersToInSight();
      }

      public Size GetSize() {
        return new Size(mWidth, mHeight);
      }

      public ISolmetorImageBuffer GetImage() {
        return mImage;
      }

      public void Dispose() {
        if (mImage != null) {
          mImage.Dispose();
          mImage = null;
        }
      }
    }
    #endregion
  } // end class SolmetorOcvFontTrainer
}
