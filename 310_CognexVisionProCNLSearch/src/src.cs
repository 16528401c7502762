/*
 * Provides two WinForms pieces for a CNL search tool, plus the resource keys the results control
 * localizes its text through. The mask editor form copies the tool pattern's training image, mask
 * and mask offset into its editor arguments. It keeps them current by handling Changed events on
 * both the tool and its pattern, and it unhooks both before either reference is replaced and hooks
 * them again afterwards. Setting the results control's Subject first rebuilds the grid's column
 * layout from the first result. It then fills a value array whose positions follow that layout and
 * colours each row by whether its result was accepted.
 */
namespace Cognex.VisionPro.CNLSearch {
    /// <summary>
    /// Mask editor form bound to one search tool; all editor state flows one way, from the tool and
    /// its pattern into the Args object the base editor displays.
    /// </summary>
    internal class CogCNLSearchIMEForm : Cognex.VisionPro.Implementation.Internal.CogImageMaskEditorForm
    {
        /// <summary>
        /// Bit flags tested against CogChangedEventArgs.StateFlags with a bitwise AND; each is a
        /// distinct power of two, so one event can carry several, e.g. 64 | 128 = 192 matches
        /// either mask origin flag.
        /// </summary>
        private const long SfCustomText = 8L;
        private const long SfPattern = 512L;
        private const long SfSourceImage = 4L;
        private const long SfSourceImageMask = 32L;
        private const long SfSourceImageMaskOriginX = 64L;
        private const long SfSourceImageMaskOriginY = 128L;

        /// <summary>
        /// The tool whose Changed event this form handles; null is allowed and makes every refresh
        /// fall back to a type name, null image, null mask and a zero offset.
        /// </summary>
        private CogCNLSearchTool mSubject;
        /// <summary>
        /// Always read from mSubject.Pattern, so it has to be re-read and re-subscribed whenever
        /// the tool reports that its pattern changed.
        /// </summary>
        private CogCNLSearchPattern mPattern;
        private System.ComponentModel.IContainer components;

        public CogCNLSearchIMEForm() : base(new CogImageMaskEditorArgs())
        {
            InitializeComponent();
            // Sets the colour and transparency for mask values 1 through 254 only; the loop stops
            // before 255 and starts after 0, so those two values keep the editor control's own
            // mapping.
            for (int i = 1; i < 255; i++)
            {
                this.imeControl.SetColorAndTransparencyMap((byte)i, Cognex.VisionPro.CogColorConstants.Yellow, Cognex.VisionPro.CogMaskGraphicTransparencyConstants.Full);
            }
        }

        /// <summary>
        /// Binds the form to a new tool (or to none when subject is null) and pushes its current
        /// name, training image, mask and offset into Args before listening for changes.
        /// </summary>
        public void SetSubjectAndInitialize(Cognex.VisionPro.CNLSearch.CogCNLSearchTool subject)
        {
            // Must run before the fields are overwritten, because DetachHandlers unhooks whatever
            // mSubject and mPattern hold at that moment; otherwise the previous tool and pattern
            // would keep calling into this form.
            DetachHandlers();

            mSubject = subject;
            mPattern = mSubject == null ? null : mSubject.Pattern;

            // With no tool bound, the editor still shows a title: the tool type's name.
            Args.SetToolName(mSubject == null ? typeof(Cognex.VisionPro.CNLSearch.CogCNLSearchTool).Name : mSubject.Name);
            Args.SetImage(mPattern == null ? null : mPattern.TrainImage);
            Args.SetMask(mPattern == null ? null : mPattern.TrainImageMask);
            // Missing pattern gives an offset of (0, 0).
            int maskOffsetX = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetX;
            int maskOffsetY = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetY;
            Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));

            AttachHandlers();
        }

        protected override void SetShowToolTips(bool showToolTips)
        {
            Args.SetShowToolTips(showToolTips);
        }

        /// <summary>
        /// Handles tool changes; only the parts named in StateFlags are refreshed, so an event
        /// without the name or pattern flag leaves Args untouched.
        /// </summary>
        private void mSubject_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if ((e.StateFlags & SfCustomText) != 0)
                Args.SetToolName(mSubject == null ? typeof(Cognex.VisionPro.CNLSearch.CogCNLSearchTool).Name : mSubject.Name);
            if ((e.StateFlags & SfPattern) != 0)
            {
                // DetachHandlers also unhooks the tool and AttachHandlers hooks it again, so the
                // tool's subscription count is unchanged while the pattern handler moves from the
                // old pattern to the new one. The detach has to come before mPattern is
                // reassigned.
                DetachHandlers();
                mPattern = mSubject == null ? null : mSubject.Pattern;
                AttachHandlers();
                // A new pattern brings a new image, mask and offset together, so all three are
                // pushed without checking pattern flags.
                Args.SetImage(mPattern == null ? null : mPattern.TrainImage);
                Args.SetMask(mPattern == null ? null : mPattern.TrainImageMask);
                int maskOffsetX = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetX;
                int maskOffsetY = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetY;
                Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));
            }
        }

        /// <summary>
        /// Handles pattern changes, refreshing only the parts whose flags are set; an event with
        /// none of these flags does nothing.
        /// </summary>
        private void mPattern_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if ((e.StateFlags & SfSourceImage) != 0)
                Args.SetImage(mPattern == null ? null : mPattern.TrainImage);
            if ((e.StateFlags & SfSourceImageMask) != 0)
                Args.SetMask(mPattern == null ? null : mPattern.TrainImageMask);
            // Either origin flag re-reads both offsets, because SetMaskOffset takes a whole point;
            // e.g. flags 64 alone still sends (X, Y) from the pattern.
            if ((e.StateFlags & (SfSourceImageMaskOriginX | SfSourceImageMaskOriginY)) != 0)
            {
                int maskOffsetX = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetX;
                int maskOffsetY = mPattern == null ? 0 : mPattern.TrainImageMaskOffsetY;
                Args.SetMaskOffset(new System.Drawing.Point(maskOffsetX, maskOffsetY));
            }
        }

        /// <summary>
        /// Typed view of the base form's mArgs; the cast throws if the base holds any other args
        /// type.
        /// </summary>
        private CogCNLSearchIMEForm.CogImageMaskEditorArgs Args => (CogCNLSearchIMEForm.CogImageMaskEditorArgs)mArgs;
        /// <summary>
        /// Hooks whichever of tool and pattern are non-null, so a null tool or a tool without a
        /// pattern subscribes nothing.
        /// </summary>
        private void AttachHandlers()
        {
            if (mSubject != null)
                mSubject.Changed += new Cognex.VisionPro.CogChangedEventHandler(mSubject_Changed);
            if (mPattern != null)
                mPattern.Changed += new Cognex.VisionPro.CogChangedEventHandler(mPattern_Changed);
        }
        /// <summary>
        /// Removing a freshly created delegate works because delegate equality compares target and
        /// method, so it matches the instance AttachHandlers added.
        /// </summary>
        private void DetachHandlers()
        {
            if (mSubject != null)
                mSubject.Changed -= new Cognex.VisionPro.CogChangedEventHandler(mSubject_Changed);
            if (mPattern != null)
                mPattern.Changed -= new Cognex.VisionPro.CogChangedEventHandler(mPattern_Changed);
        }
        /// <summary>
        /// On explicit disposal, unhooks from the tool and pattern so that their events no longer
        /// reach this form, then frees designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mSubject != null)
                    DetachHandlers();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}

namespace Cognex.VisionPro.CNLSearch.Implementation.Resources
{
    /// <summary>
    /// String constants whose values equal their own names; they are passed as keys to
    /// CogLocalizer.GetString, which looks up the displayed text for this type.
    /// </summary>
    public class CogResourceKeys
    {
        public const string RkHelpFile = "RkHelpFile";
        public const string RkBrowsigatorCogCNLSearchEditV2 = "RkBrowsigatorCogCNLSearchEditV2";
        public const string Rk1000 = "Rk1000";
        public const string Rk1001 = "Rk1001";
        public const string Rk1002 = "Rk1002";
        public const string Rk1003 = "Rk1003";
        public const string Rk1004 = "Rk1004";
        public const string Rk1005 = "Rk1005";
        public const string Rk1006 = "Rk1006";
        public const string Rk1007 = "Rk1007";
        public const string Rk1008 = "Rk1008";
        public const string Rk1009 = "Rk1009";
        public const string Rk1010 = "Rk1010";
        public const string Rk1011 = "Rk1011";
        public const string Rk1012 = "Rk1012";
        public const string Rk1013 = "Rk1013";
        public const string Rk1015 = "Rk1015";
        public const string Rk1016 = "Rk1016";
        public const string Rk1017 = "Rk1017";
        public const string Rk1018 = "Rk1018";
        public const string Rk1019 = "Rk1019";
        public const string Rk1020 = "Rk1020";
        public const string Rk1021 = "Rk1021";
        public const string Rk1022 = "Rk1022";
        public const string Rk1023 = "Rk1023";
        public const string Rk1024 = "Rk1024";
        public const string Rk1025 = "Rk1025";
        public const string Rk1026 = "Rk1026";
        public const string Rk1027 = "Rk1027";
        public const string Rk1028 = "Rk1028";
        public const string Rk1029 = "Rk1029";
        public const string Rk1030 = "Rk1030";
        public const string Rk1032 = "Rk1032";
        public const string Rk1033 = "Rk1033";
        public const string Rk1034 = "Rk1034";
        public const string Rk1035 = "Rk1035";
        public const string Rk1036 = "Rk1036";
        public const string Rk1039 = "Rk1039";
        public const string Rk1040 = "Rk1040";
        public const string Rk1041 = "Rk1041";
        public const string Rk1042 = "Rk1042";
        public const string Rk1043 = "Rk1043";
        public const string Rk1044 = "Rk1044";
        public const string Rk1047 = "Rk1047";
        public const string Rk1048 = "Rk1048";
        public const string Rk1053 = "Rk1053";
        public const string Rk1054 = "Rk1054";
        public const string Rk1055 = "Rk1055";
        public const string Rk1056 = "Rk1056";
        public const string Rk1057 = "Rk1057";
        public const string Rk1059 = "Rk1059";
        public const string Rk1060 = "Rk1060";
        public const string Rk1061 = "Rk1061";
        public const string Rk1062 = "Rk1062";
        public const string Rk1063 = "Rk1063";
        public const string Rk1064 = "Rk1064";
        public const string Rk1065 = "Rk1065";
        public const string Rk1067 = "Rk1067";
        public const string Rk1068 = "Rk1068";
        public const string Rk1069 = "Rk1069";
        public const string Rk1071 = "Rk1071";
        public const string Rk1073 = "Rk1073";
        public const string Rk1074 = "Rk1074";
        public const string Rk1075 = "Rk1075";
        public const string Rk1076 = "Rk1076";
        public const string Rk1078 = "Rk1078";
        public const string Rk1079 = "Rk1079";
        public const string Rk1080 = "Rk1080";
        public const string Rk1081 = "Rk1081";
        public const string Rk1082 = "Rk1082";
        public const string Rk1083 = "Rk1083";
        public const string Rk1084 = "Rk1084";
        public const string Rk1085 = "Rk1085";
        public const string Rk1086 = "Rk1086";
        public const string Rk1087 = "Rk1087";
        public const string Rk1088 = "Rk1088";
        public const string Rk1089 = "Rk1089";
        public const string Rk1090 = "Rk1090";
        public const string Rk1091 = "Rk1091";
        public const string Rk1014 = "Rk1014";
        public const string Rk1103 = "Rk1103";
        public const string Rk1104 = "Rk1104";
        public const string Rk1105 = "Rk1105";
        public const string Rk1106 = "Rk1106";
        public const string Rk1107 = "Rk1107";
        public const string Rk1108 = "Rk1108";
        public const string Rk1109 = "Rk1109";
        public const string Rk1110 = "Rk1110";
        public const string Rk1111 = "Rk1111";
        public const string Rk1112 = "Rk1112";
        public const string Rk1113 = "Rk1113";
        public const string Rk1114 = "Rk1114";
        public const string Rk1115 = "Rk1115";
        public const string Rk1116 = "Rk1116";
        public const string Rk1117 = "Rk1117";
        public const string Rk1118 = "Rk1118";
        public const string Rk1119 = "Rk1119";
        public const string Rk1120 = "Rk1120";
        public const string Rk1121 = "Rk1121";
        public const string Rk1122 = "Rk1122";
        public const string Rk1123 = "Rk1123";
        public const string Rk1124 = "Rk1124";
        public const string Rk1125 = "Rk1125";
        public const string Rk1126 = "Rk1126";
        public const string Rk1127 = "Rk1127";
        public const string Rk1128 = "Rk1128";
        public const string Rk1129 = "Rk1129";
        public const string Rk1130 = "Rk1130";
        public const string Rk1131 = "Rk1131";
        public const string Rk1132 = "Rk1132";
        public const string Rk1133 = "Rk1133";
        public const string Rk1134 = "Rk1134";
        public const string Rk1135 = "Rk1135";
        public const string Rk1136 = "Rk1136";
        public const string Rk1137 = "Rk1137";
        public const string Rk1138 = "Rk1138";
        public const string Rk1139 = "Rk1139";
        public const string Rk1140 = "Rk1140";
        public const string Rk1141 = "Rk1141";
        public const string Rk1142 = "Rk1142";
        public const string Rk1143 = "Rk1143";
        public const string Rk1144 = "Rk1144";
        public const string Rk1145 = "Rk1145";
        public const string Rk1146 = "Rk1146";
        public const string Rk1147 = "Rk1147";
        public const string Rk1148 = "Rk1148";
        public const string Rk1149 = "Rk1149";
        public const string Rk1150 = "Rk1150";
        public const string Rk1151 = "Rk1151";
        public const string Rk1156 = "Rk1156";
        public const string Rk1157 = "Rk1157";
        public const string Rk1158 = "Rk1158";
        public const string Rk1162 = "Rk1162";
        public const string Rk1163 = "Rk1163";
        public const string Rk1072 = "Rk1072";
        public const string Rk1167 = "Rk1167";
        public const string Rk1170 = "Rk1170";
        public const string Rk1171 = "Rk1171";
        public const string Rk1172 = "Rk1172";
        public const string Rk1173 = "Rk1173";
        public const string Rk1174 = "Rk1174";
        public const string Rk1175 = "Rk1175";
        public const string Rk1176 = "Rk1176";
        public const string Rk1152 = "Rk1152";
        public const string Rk1153 = "Rk1153";
        public const string Rk1154 = "Rk1154";
        public const string Rk1159 = "Rk1159";
        public const string Rk1100 = "Rk1100";
        public const string Rk1066 = "Rk1066";
        public const string Rk1164 = "Rk1164";
        public const string Rk1165 = "Rk1165";
        public const string Rk1166 = "Rk1166";
        public const string Rk1180 = "Rk1180";
        public const string RkID = "RkID";
        public const string RkScore = "RkScore";
        public const string RkLocationX = "RkLocationX";
        public const string RkLocationY = "RkLocationY";
        public const string RkAreaCoverageScore = "RkAreaCoverageScore";
        public const string RkAreaScore = "RkAreaScore";
        public const string RkEdgeScore = "RkEdgeScore";
        public const string RkContrast = "RkContrast";
        public const string RkEdgeHit = "RkEdgeHit";
        public const string RkTipShowInputImage = "RkTipShowInputImage";
        public const string RkCogCNLSearchCtl = "RkCogCNLSearchCtl";
    }
}

namespace Cognex.VisionPro.CNLSearch.Implementation.Internal
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.VisionPro.CNLSearch.Implementation.Resources;

    /// <summary>
    /// Grid view of search results with a count label above it; hidden from the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class CogCNLSearchResultsCtrl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblResultCount;
        private System.Windows.Forms.DataGridView dgvResultsView;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Edge-hit words localized once in the constructor and reused for every row in
        /// UpdateResult.
        /// </summary>
        private string noneStr;
        private string unknownStr;
        private string leftStr;
        private string rightStr;
        private string topStr;
        private string bottomStr;

        /// <summary>
        /// Adapter exposing the grid's row selection through ResultSelector.
        /// </summary>
        private readonly Cognex.VisionPro.ICogIDSelector mIDSelector;
        /// <summary>
        /// Fills the grid from a two-dimensional value array and creates the column objects below.
        /// </summary>
        private readonly Cognex.VisionPro.Implementation.CogResultsGridFacade mDgvResultsViewFacade;
        /// <summary>
        /// Column objects are created once and kept, so RefreshColumnHeaders can insert or remove
        /// the same instances instead of building new ones.
        /// </summary>
        private readonly DataGridViewColumn mIDCol;
        private readonly DataGridViewColumn mScoreCol;
        private readonly DataGridViewColumn mLocationXCol;
        private readonly DataGridViewColumn mLocationYCol;
        private readonly DataGridViewColumn mAreaCoverageScoreCol;
        private readonly DataGridViewColumn mAreaScoreCol;
        private readonly DataGridViewColumn mEdgeScoreCol;
        private readonly DataGridViewColumn mContrastCol;
        private readonly DataGridViewColumn mEdgeHitCol;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private CogCNLSearchResults _results;

        /// <summary>
        /// Localizes the edge-hit words from keys Rk1171 to Rk1176 and creates all nine columns
        /// with localized headers; the edge-hit column is typed as string because it holds joined
        /// text.
        /// </summary>
        public CogCNLSearchResultsCtrl()
        {
            InitializeComponent();

            noneStr = LocalizeString(CogResourceKeys.Rk1171);
            unknownStr = LocalizeString(CogResourceKeys.Rk1172);
            leftStr = LocalizeString(CogResourceKeys.Rk1173);
            rightStr = LocalizeString(CogResourceKeys.Rk1174);
            topStr = LocalizeString(CogResourceKeys.Rk1175);
            bottomStr = LocalizeString(CogResourceKeys.Rk1176);
            mIDSelector = new Cognex.VisionPro.Implementation.CogDataGridViewToIDSelectorAdapter(dgvResultsView);
            mDgvResultsViewFacade = new Cognex.VisionPro.Implementation.CogResultsGridFacade(dgvResultsView, false);
            mIDCol = mDgvResultsViewFacade.CreateIDColumn(LocalizeString(CogResourceKeys.RkID));
            mScoreCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkScore));
            mLocationXCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkLocationX));
            mLocationYCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkLocationY));
            mAreaCoverageScoreCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkAreaCoverageScore));
            mAreaScoreCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkAreaScore));
            mEdgeScoreCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkEdgeScore));
            mContrastCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkContrast));
            mEdgeHitCol = mDgvResultsViewFacade.CreateColumn(LocalizeString(CogResourceKeys.RkEdgeHit), typeof(string));
        }

        /// <summary>
        /// Setting the value, even to the same collection, always calls UpdateResult, so
        /// reassigning the same collection rebuilds the grid.
        /// </summary>
        public CogCNLSearchResults Subject
        {
            get => _results;

            set
            {
                if (_results != value)
                    _results = value;

                UpdateResult();
            }
        }

        /// <summary>
        /// Selection source over the grid rows, for callers that track which result is selected.
        /// </summary>
        public Cognex.VisionPro.ICogIDSelector ResultSelector => mIDSelector;

        private string LocalizeString(string key) => Cognex.VisionPro.CogLocalizer.GetString(typeof(CogResourceKeys), key);

        /// <summary>
        /// Ensures columns sit in this order: ID, Score, X, Y, area coverage, area, then edge score
        /// and contrast when computed, then edge hit last. E.g. on a grid with no columns and both
        /// computed, contrast is inserted at 6, edge score at 6 pushes contrast to 7, and edge hit
        /// is appended at 8.
        /// </summary>
        private void RefreshColumnHeaders()
        {
            var columns = dgvResultsView.Columns;
            if (!columns.Contains(mIDCol))
                columns.Insert(0, mIDCol);
            if (!columns.Contains(mScoreCol))
                columns.Insert(1, mScoreCol);
            if (!columns.Contains(mLocationXCol))
                columns.Insert(2, mLocationXCol);
            if (!columns.Contains(mLocationYCol))
                columns.Insert(3, mLocationYCol);
            if (!columns.Contains(mAreaCoverageScoreCol))
                columns.Insert(4, mAreaCoverageScoreCol);
            if (!columns.Contains(mAreaScoreCol))
                columns.Insert(5, mAreaScoreCol);
            // Whether contrast and edge score get columns depends only on the first result;
            // results after it are not checked.
            if (Subject != null && Subject.Count > 0 && Subject[0].ContrastComputed)
            {
                if (!columns.Contains(mContrastCol))
                    columns.Insert(6, mContrastCol);
            }
            else
            {
                if (columns.Contains(mContrastCol))
                    columns.Remove(mContrastCol);
            }
            if (Subject != null && Subject.Count > 0 && Subject[0].EdgeScoreComputed)
            {
                if (!columns.Contains(mEdgeScoreCol))
                    columns.Insert(6, mEdgeScoreCol);
            }
            else
            {
                if (columns.Contains(mEdgeScoreCol))
                    columns.Remove(mEdgeScoreCol);
            }
            // Appended only when missing, so on later calls edge hit keeps its place, and an
            // optional column inserted at 6 can land after it.
            if (!columns.Contains(mEdgeHitCol))
                columns.Insert(columns.Count, mEdgeHitCol);
        }

        /// <summary>
        /// Rebuilds the label and rows from Subject; a null or empty Subject clears the rows and
        /// shows a count of 0 with the Rk1006 text.
        /// </summary>
        private void UpdateResult()
        {
            if (Subject == null || Subject.Count == 0)
            {
                dgvResultsView.Rows.Clear();
                lblResultCount.Text = "0 " + LocalizeString(CogResourceKeys.Rk1006);
            }
            else
            {
                // Singular text only for exactly one result, e.g. 1 gives "1 " plus Rk1180, 3
                // gives "3 " plus Rk1006.
                lblResultCount.Text = Subject.Count.ToString() + " " + (Subject.Count > 1 ? LocalizeString(CogResourceKeys.Rk1006) : LocalizeString(CogResourceKeys.Rk1180));
                RefreshColumnHeaders();
                // The edge-hit text goes into whichever column the edge-hit column currently
                // occupies in the layout RefreshColumnHeaders just built.
                var columnSelector = mEdgeHitCol.Index;
                // One row per result and one slot per current grid column; slots for optional
                // columns that a result did not compute stay null.
                var values = new object[Subject.Count, dgvResultsView.Columns.Count];
                for (var i = 0; i < Subject.Count; i++)
                {
                    var result = Subject[i];
                    // Indices 0 to 5 are fixed because RefreshColumnHeaders inserts these six
                    // columns at those positions.
                    values[i, 0] = result.ID;
                    values[i, 1] = result.Score;
                    values[i, 2] = result.LocationX;
                    values[i, 3] = result.LocationY;
                    values[i, 4] = result.AreaCoverageScore;
                    values[i, 5] = result.AreaScore;
                    // Contrast and edge score are each written into their own column when computed.
                    if (result.ContrastComputed && mContrastCol.Index >= 0)
                        values[i, mContrastCol.Index] = result.Contrast;
                    if (result.EdgeScoreComputed && mEdgeScoreCol.Index >= 0)
                        values[i, mEdgeScoreCol.Index] = result.EdgeScore;
                    // None and Unknown each get their own word; any other value is treated as a
                    // set of side flags.
                    if (result.EdgeHit == Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.None)
                        values[i, columnSelector] = noneStr;
                    else if (result.EdgeHit == Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.Unknown)
                        values[i, columnSelector] = unknownStr;
                    else
                    {
                        // Joins matching sides in the order left, right, top, bottom with commas,
                        // e.g. Left and Top set gives leftStr + "," + topStr; a value matching
                        // none of these four flags leaves an empty string.
                        string hitData = string.Empty;
                        if ((result.EdgeHit & Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.Left) != 0)
                            hitData = leftStr;
                        if ((result.EdgeHit & Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.Right) != 0)
                        {
                            if (hitData != string.Empty)
                                hitData += ",";
                            hitData += rightStr;
                        }
                        if ((result.EdgeHit & Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.Top) != 0)
                        {
                            if (hitData != string.Empty)
                                hitData += ",";
                            hitData += topStr;
                        }
                        if ((result.EdgeHit & Cognex.VisionPro.CNLSearch.CogCNLSearchEdgeHitConstants.Bottom) != 0)
                        {
                            if (hitData != string.Empty)
                                hitData += ",";
                            hitData += bottomStr;
                        }
                        values[i, columnSelector] = hitData;
                    }
                }
                // Writes the array into the grid; the per-row colouring below relies on the rows
                // the facade has created.
                mDgvResultsViewFacade.PopulateGrid(values);
                // Colours each row: accepted results use the normal control text colour, rejected
                // ones are shown in red.
                for (int j = 0; j < dgvResultsView.Rows.Count; ++j)
                {
                    var row = dgvResultsView.Rows[j];
                    // Takes the row's result from the value in its first cell, the ID column, cast
                    // to int for the collection indexer, rather than from the row's position.
                    var result = Subject[(int)row.Cells[0].Value];
                    row.DefaultCellStyle.ForeColor = result.Accepted ? System.Drawing.SystemColors.ControlText : System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Standard designer disposal of the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a label docked at the top and a read-only grid filling the rest, with
        /// rows that the user cannot add or delete.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblResultCount = new System.Windows.Forms.Label();
            this.dgvResultsView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultsView)).BeginInit();
            this.SuspendLayout();
            //
            // lblResultCount
            //
            this.lblResultCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultCount.Location = new System.Drawing.Point(0, 0);
            this.lblResultCount.Name = "lblResultCount";
            this.lblResultCount.Size = new System.Drawing.Size(628, 20);
            this.lblResultCount.TabIndex = 1;
            this.lblResultCount.Text = "label1";
            this.lblResultCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // dgvResultsView
            //
            this.dgvResultsView.AllowUserToAddRows = false;
            this.dgvResultsView.AllowUserToDeleteRows = false;
            this.dgvResultsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResultsView.Location = new System.Drawing.Point(0, 20);
            this.dgvResultsView.Name = "dgvResultsView";
            this.dgvResultsView.ReadOnly = true;
            this.dgvResultsView.Size = new System.Drawing.Size(628, 311);
            this.dgvResultsView.TabIndex = 2;
            //
            // CogCNLSearchResultsCtrl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvResultsView);
            this.Controls.Add(this.lblResultCount);
            this.Name = "CogCNLSearchResultsCtrl";
            this.Size = new System.Drawing.Size(628, 331);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultsView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
