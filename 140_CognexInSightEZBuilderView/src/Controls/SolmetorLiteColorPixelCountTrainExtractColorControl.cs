/*
 * Provides a panel that trains color models by clicking pixels on the display and lists each
 * trained color as a table row with a tolerance slider and buttons to toggle add/subtract, move
 * up, move down and delete. Init must run before anything else: it builds the editor for the
 * tool's reference location, sizes the columns, fills the table from the editor's first color
 * group and adds the magnifier. Checking Add or Subtract starts a display picking session, and
 * each valid click runs a single-color training session. Each model the click creates gets default
 * settings and its own row. Edits push results through UpdateResults and raise
 * InSightValueChanged, which sets a dirty flag that FinishTraining hands to the training callback
 * and then clears.
 */
using Cognex.Explorer.Framework.Common;
using Cognex.Explorer.Framework.Resources;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using InSightUIButton = Cognex.InSight.Controls.UI.Button;
using InSightUIToggleButton = Cognex.InSight.Controls.UI.ToggleButton;
using ColorModel = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorModel;
using ColorModelOperation = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorModelOperation;
using ColorGroup = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorGroup;
using ColorTrainingSession = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorTrainingSession;
using ColorTrainingResult = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorTrainingResult;
using ColorTrainingMode = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode;
using Telerik.WinControls.UI;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Cognex.Controls;
using Button = Cognex.Controls.Button;
using Padding = System.Windows.Forms.Padding;
using ToolTip = System.Windows.Forms.ToolTip;
using Panel = System.Windows.Forms.Panel;
using Label = Cognex.Controls.Label;

namespace Cognex.InSight.EZBuilderView.Controls
{
	public class SolmetorLiteColorPixelCountTrainExtractColorControl : UserControl
	{
		/// <summary>
		/// Minimum pixel widths of the library table columns; the four operation columns of 24 add
		/// up to TotalOperationsColumnWidth (96), which Init relies on when it spreads extra header
		/// width across them.
		/// </summary>
		private const int ColorColumnWidth = 40;
		private const int OperationColumnWidth = 24;
		private const int UpColumnWidth = 24;
		private const int DownColumnWidth = 24;
		private const int DeleteColumnWidth = 24;
		private const int TotalOperationsColumnWidth = 96;
		private const int RowHeight = 24;

		/// <summary>
		/// Range of each row's tolerance track bar, whose value is written straight into the
		/// model's Sigma.
		/// </summary>
		private const float ToleranceMin = 0f;
		private const float ToleranceMax = 10f;

		/// <summary>
		/// Cell column positions in the library table; they must match the order of the
		/// ColumnStyles added in Init and are used both to place controls and to find them again
		/// when rows are removed, swapped or re-enabled.
		/// </summary>
		private const int ColorPictureBoxColumnIndex = 0;
		private const int ToleranceTrackBarColumnIndex = 1;
		private const int OperationButtonColumnIndex = 2;
		private const int UpButtonColumnIndex = 3;
		private const int DownButtonColumnIndex = 4;
		private const int DeleteButtonColumnIndex = 5;

		/// <summary>
		/// Sigma given to every model that a click creates, before the user moves its slider.
		/// </summary>
		private const float DefaultSigmaValue = 2f;
		/// <summary>
		/// Matte line and highlight values applied when Ignore Brightness is checked; the high
		/// matte value is further capped per model by GetCorrectedMatteLineHigh.
		/// </summary>
		private const float MatteLineLowOn = 0.3f;
		private const float MatteLineHighOn = 1.2f;
		private const float HighlightOn = 1.0f;

		/// <summary>
		/// Values applied when Ignore Brightness is unchecked, passed together with a disabled
		/// flag.
		/// </summary>
		private const float MatteLineLowOff = 1.0f;
		private const float MatteLineHighOff = 1.0f;
		private const float HighlightOff = 1.0f;

		/// <summary>
		/// Magnifier geometry: a square of 2 * 9 + 1 = 19 source pixels is scaled 7 times to 133
		/// pixels, and a 71-pixel swatch of the picked color is drawn beside it with 30-pixel
		/// margins.
		/// </summary>
		private const int MagnifyRadius = 9;
		private const int MagnifyRatio = 7;
		private const int MagnifierMargin = 30;
		private const int PixelDiameter = 71;
		private const int LabelRelativeTop = 26;

		/// <summary>
		/// Loads a cursor from a file path, which is why LoadColorCursor first writes the resource
		/// bytes to a temporary file.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
		static extern IntPtr LoadCursorFromFile(string lpFileName);

		/// <summary>
		/// Releases the native cursor handle; Dispose calls it for both picking cursors before
		/// disposing their Cursor wrappers.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "DestroyCursor")]
		static extern bool DestroyCursor(IntPtr hCursor);

		/// <summary>
		/// Table of trained colors inside scpLibrary; row order mirrors the order of the first
		/// color group's models, and MoveColorModel keeps both in step.
		/// </summary>
		private TableLayoutPanel mLibraryTable;
		/// <summary>
		/// Editor created in Init for the tool's reference location; it owns the color groups and
		/// training sessions and is detached in Dispose.
		/// </summary>
		private SolmetorTrainExtractColorEditor mTool;
		private EasyBuilderSystem mEasyBuilderSystem;
		private EasyBuilderTool mEasyBuilderTool;
		private SolmetorInSightDisplay mDisplay;
		private Action mAfterColorPicking;
		private Action<bool> mAfterColorTraining;
		/// <summary>
		/// Cursors shown over the image while picking, chosen by mOperation; created in Init from
		/// resource bytes.
		/// </summary>
		private Cursor mColorAddCursor;
		private Cursor mColorSubtractCursor;
		/// <summary>
		/// Operation of the current picking session, set by BeginColorTraining and copied into each
		/// training session.
		/// </summary>
		private SolmetorTrainExtractColorEditor.SolmetorColorModelOperation mOperation;
		/// <summary>
		/// True from BeginColorTraining until EndColorPicking; it gates the magnifier content, the
		/// cursor and FinishPicking.
		/// </summary>
		private bool mIsPicking;
		/// <summary>
		/// Last cursor position and picking state drawn by UpdateMagnifier, used to skip a redraw
		/// when neither changed.
		/// </summary>
		private Point? mLastCursorSensorPoint;
		private PictureBox mMagnifierPictureBox;
		/// <summary>
		/// Set by FireInSightValueChanged on every edit and cleared once FinishTraining has
		/// reported it.
		/// </summary>
		private bool mIsDirty;
		private bool mLastIsPicking;
		private IContainer components;
		private TableLayoutPanel tlpMain;
		private TableLayoutPanel tlpAdd;
		private Button btnFinish;
		private Cognex.InSight.Controls.UI.ScrollPanel scpLibrary;
		private Label lblTolerance;
		private Label lblColor;
		private Label lblOperations;
		private TableLayoutPanel tlpLabels;
		private ToolTip ttAdd;
		private ToolTip ttSubtract;
		private InSightUIToggleButton btnAdd;
		private InSightUIToggleButton btnSubtract;
		private Cognex.Controls.CheckBox chkIgnoreBrightness;

		/// <summary>
		/// Raised after each change to the color models: operation toggle, tolerance, move, delete,
		/// brightness option or a trained color.
		/// </summary>
		public event EventHandler InSightValueChanged;

		public SolmetorLiteColorPixelCountTrainExtractColorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Ends any active picking first so the display's edit graphics are restored while the
		/// editor is still attached, then tears down table rows, the editor and the native cursors.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				FinishPicking();
			}

			if (disposing && (mLibraryTable != null))
			{
				ClearLibraryTable();
			}

			if (disposing && (mTool != null))
			{
				mTool.Detach();
			}

			if (disposing && (mColorAddCursor != null))
			{
				DestroyCursor(mColorAddCursor.Handle);
				mColorAddCursor.Dispose();
			}

			if (disposing && (mColorSubtractCursor != null))
			{
				DestroyCursor(mColorSubtractCursor.Handle);
				mColorSubtractCursor.Dispose();
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns without doing anything if any argument is null, leaving the control unusable
		/// since later handlers assume these fields are set.
		/// </summary>
		public void Init(
			EasyBuilderSystem easyBuilderSystem,
			EasyBuilderTool easyBuilderTool,
			Action afterColorPicking,
			Action<bool> afterColorTraining)
		{
			if (easyBuilderSystem == null ||
				easyBuilderTool == null ||
				afterColorPicking == null ||
				afterColorTraining == null)
			{
				return;
			}

			// Calculate the column widths.
			int colorColumnWidth = Math.Max(ColorColumnWidth, TextRenderer.MeasureText(lblColor.Text, lblColor.Font).Width + 6);
			// Widens the operations header to fit its text and spreads the extra width over the
			// four operation columns, e.g. a 120-pixel header gives (120 - 96) / 4 = 6, so each
			// column becomes 30 and they still total 120.
			int totalOperationsColumnWidth = Math.Max(TotalOperationsColumnWidth, TextRenderer.MeasureText(lblOperations.Text, lblOperations.Font).Width + 6);
			int operationColumnDelta = (totalOperationsColumnWidth - TotalOperationsColumnWidth) / 4;
			int toleranceColumnNeededWdith = TextRenderer.MeasureText(lblTolerance.Text, lblTolerance.Font).Width + 6;

			// Integer division can drop up to 3 pixels of the spread, so the four columns may
			// total slightly less than the header.
			mIsPicking = false;
			mEasyBuilderSystem = easyBuilderSystem;
			mEasyBuilderTool = easyBuilderTool;
			mAfterColorPicking = afterColorPicking;
			mAfterColorTraining = afterColorTraining;
			mDisplay = mEasyBuilderSystem.Display;
			mTool = new SolmetorTrainExtractColorEditor();
			// Binds the editor to the tool's reference location; its color groups are what the
			// table lists and what training modifies.
			mTool.Init(easyBuilderSystem.InSight, easyBuilderTool.ExtractColorReferenceLocation, false);
			// Both cursors are held for the control's lifetime and freed in Dispose.
			mColorAddCursor = LoadColorCursor(Properties.Resources.ColorAdd);
			mColorSubtractCursor = LoadColorCursor(Properties.Resources.ColorSubtract);

			mLibraryTable = new TableLayoutPanel();
			// Color Column, Tolerance Column, Operation column, Up Column, Down Column, Delete Column
			mLibraryTable.ColumnCount = 6;
			// The tolerance column takes the remaining width; the others are fixed so the rows
			// line up under tlpLabels.
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, colorColumnWidth));
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, OperationColumnWidth + operationColumnDelta));
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, UpColumnWidth + operationColumnDelta));
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, DownColumnWidth + operationColumnDelta));
			mLibraryTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, DeleteColumnWidth + operationColumnDelta));
			mLibraryTable.Dock = System.Windows.Forms.DockStyle.Top;
			mLibraryTable.AutoSize = true;
			mLibraryTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			scpLibrary.Controls.Add(mLibraryTable);

			// Keeps the header row aligned with the library columns; the header's middle column
			// holds the tolerance label.
			tlpLabels.ColumnStyles[0].Width = colorColumnWidth;
			tlpLabels.ColumnStyles[2].Width = totalOperationsColumnWidth;

			// Make sure the column has the right width to fit the content.
			int toleranceColumnCurrentWidth = tlpLabels.Width - (colorColumnWidth + totalOperationsColumnWidth);
			// If the header left for the tolerance label is narrower than its text, the whole
			// first main-table column is widened by the shortfall, which widens both the header
			// and the library table.
			if (toleranceColumnNeededWdith > toleranceColumnCurrentWidth)
			{
				// We need to enlarge the main table column which contains the 'labels' and the library tables.
				// Take the tolerance width difference and enlarge the main table column.
				int delta = toleranceColumnNeededWdith - toleranceColumnCurrentWidth;
				tlpMain.ColumnStyles[0].Width += delta;
			}

			// The magnifier sits in the main table's second column and spans its five rows.
			mMagnifierPictureBox = new PictureBox();
			mMagnifierPictureBox.AutoSize = true;
			tlpMain.SetRowSpan(mMagnifierPictureBox, 5);
			tlpMain.Controls.Add(mMagnifierPictureBox, 1, 0);

			// Builds one row per existing model, then draws the magnifier once; while not picking
			// it shows the image center in its disabled look.
			FillLibraryTable();
			//Let's initially show the magnifier widget.
			UpdateMagnifier();

			var colorModels = ColorModels;
			// The handler is detached while the initial state is set so loading the panel does not
			// rewrite every model's matte and highlight options or mark the panel dirty.
			chkIgnoreBrightness.CheckedChanged -= chkIgnoreBrightness_CheckedChanged;
			// Checked when there are no models yet, or when at least one existing model has matte
			// line or highlight enabled.
			chkIgnoreBrightness.Checked = colorModels == null || colorModels.Any(c => c.EnableMatteLine || c.EnableHighlight);
			chkIgnoreBrightness.CheckedChanged += chkIgnoreBrightness_CheckedChanged;
		}

		/// <summary>
		/// Ends picking, then reports whether anything changed since the last report and resets the
		/// flag; without a callback the flag is left as is.
		/// </summary>
		public void FinishTraining()
		{
			FinishPicking();

			if (mAfterColorTraining != null)
			{
				mAfterColorTraining(mIsDirty);
				mIsDirty = false;
			}
		}

		/// <summary>
		/// Only the editor's first color group is used; null when the editor is missing or has no
		/// groups, which is how TrainColor detects the first pick.
		/// </summary>
		private ColorGroup ColorGroup
		{
			get
			{
				if (mTool == null || !mTool.ColorGroups.Any())
				{
					return null;
				}

				return mTool.ColorGroups[0];
			}
		}

		/// <summary>
		/// Models of the first group in the group's order, or null when there is no group.
		/// </summary>
		private ColorModel[] ColorModels
		{
			get
			{
				var colorGroup = ColorGroup;
				if (colorGroup == null)
				{
					return null;
				}

				return colorGroup.Models;
			}
		}

		/// <summary>
		/// Ends any running pick before either toggle changes state, so starting a new session
		/// never overlaps an open one.
		/// </summary>
		private void btnAdd_CheckStateChanging(Object sender, CheckStateChangingEventArgs args)
		{
			FinishPicking();
		}

		/// <summary>
		/// Only the transition to checked starts training; unchecking (including EndColorPicking
		/// clearing it) does nothing here.
		/// </summary>
		private void btnAdd_CheckStateChanged(Object sender, EventArgs e)
		{
			if (btnAdd.Checked)
			{
				BeginColorTraining(ColorModelOperation.ColorModelOperation_Add);
			}
		}

		private void btnSubtract_CheckStateChanging(Object sender, CheckStateChangingEventArgs args)
		{
			FinishPicking();
		}

		private void btnSubtract_CheckStateChanged(Object sender, EventArgs e)
		{
			if (btnSubtract.Checked)
			{
				BeginColorTraining(ColorModelOperation.ColorModelOperation_Subtract);
			}
		}

		private void btnFinish_Click(Object sender, EventArgs e)
		{
			FinishTraining();
		}

		/// <summary>
		/// Flips the row's model between add and subtract, refreshes its icon and tooltip, then
		/// recomputes results.
		/// </summary>
		private void operationButton_Click(Object sender, EventArgs e)
		{
			var button = sender as InSightUIButton;
			if (button != null)
			{
				var model = button.Tag as ColorModel;
				if (model != null)
				{
					model.Operation = model.Operation == ColorModelOperation.ColorModelOperation_Add
						? ColorModelOperation.ColorModelOperation_Subtract
						: ColorModelOperation.ColorModelOperation_Add;
					button.Image = GetOperationBitmap(model.Operation);
					UpdateToolTip(button);

					mEasyBuilderSystem.UpdateResults();

					FireInSightValueChanged();
				}
			}
		}

		/// <summary>
		/// The slider value becomes the model's Sigma and results are recomputed; the tooltip then
		/// shows the new value.
		/// </summary>
		private void toleranceTrackBar_ValueChanged(Object sender, EventArgs e)
		{
			var trackBar = sender as LiteUITrackBar;
			if (trackBar != null)
			{
				var model = trackBar.Tag as ColorModel;
				if (model != null)
				{
					UpdateSigma(model, trackBar.Value);
				}

				UpdateToolTip(trackBar);

				FireInSightValueChanged();
			}
		}

		private void upButton_Click(Object sender, EventArgs e)
		{
			MoveColorModel(sender, true);
		}

		private void downButton_Click(Object sender, EventArgs e)
		{
			MoveColorModel(sender, false);
		}

		/// <summary>
		/// Deletes the model from the group and removes its row at the button's current row index,
		/// which shifts later rows up.
		/// </summary>
		private void deleteButton_Click(Object sender, EventArgs e)
		{
			var button = sender as InSightUIButton;
			if (button != null)
			{
				var model = button.Tag as ColorModel;
				if (model != null)
				{
					ColorGroup.DeleteModel(model.Id);

					RemoveRowFromLibraryTable(mLibraryTable.GetRow(button));

					mEasyBuilderSystem.UpdateResults();

					FireInSightValueChanged();
				}
			}
		}

		/// <summary>
		/// Reapplies the matte and highlight settings to every model according to the new check
		/// state; nothing happens without models.
		/// </summary>
		private void chkIgnoreBrightness_CheckedChanged(object sender, EventArgs e)
		{
			var colorModels = ColorModels;
			if (colorModels != null)
			{
				foreach (var colorModel in colorModels)
				{
					UpdateMatteLineAndHighLight(colorModel);
				}

				FireInSightValueChanged();
			}
		}

		/// <summary>
		/// Pushes the current state of the display's focused editable graphic back through the tool
		/// and repaints, so the edited region stays in step with recomputed results.
		/// </summary>
		private void UpdateEditGraphic()
		{
			var focusGraphic = mDisplay.InteractiveGraphics.FocusGraphic as SolmetorEditableDisplayGraphic;
			if (focusGraphic != null)
			{
				mEasyBuilderTool.UpdateGraphic(focusGraphic);
				mDisplay.Invalidate();
			}
		}

		/// <summary>
		/// Subscribed only while picking; if the tool becomes disabled during a results update,
		/// training is ended.
		/// </summary>
		private void FinishIfToolsIsDisabled()
		{
			// If any Color tool is disabled, en enabled color cannot be showed
			if (mEasyBuilderTool == null || !mEasyBuilderTool.EnabledStatus)
			{
				FinishTraining();
			}
		}

		private void mEasyBuilderSystem_ResultsChanged(Object sender, EventArgs e)
		{
			UpdateEditGraphic();
			FinishIfToolsIsDisabled();
		}

		/// <summary>
		/// Both mouse handlers are hooked only during picking, keeping the magnifier on the pixel
		/// under the cursor.
		/// </summary>
		private void mDisplay_MouseMove(Object sender, MouseEventArgs e)
		{
			UpdateMagnifier();
		}

		private void mDisplay_MouseLeave(Object sender, EventArgs e)
		{
			UpdateMagnifier();
		}

		/// <summary>
		/// Accepting the edit changes ends the display's picking state; EndColorPicking then clears
		/// mIsPicking and the toggles.
		/// </summary>
		private void FinishPicking()
		{
			if (mIsPicking)
			{
				// Restore the edit graphics after picking.
				mDisplay.Edit.SuppressChanges(false);
				mDisplay.Edit.AcceptChanges.Execute();
			}
		}

		/// <summary>
		/// Draws the magnifier widget: while picking over the image it magnifies the area around
		/// the cursor pixel with the picking cursor; otherwise it draws a blank area centered on
		/// the image, in gray, with the default cursor.
		/// </summary>
		private void UpdateMagnifier()
		{
			var sensorPoint = mDisplay.CursorSensorPoint;
			// The skip applies only when a cursor point exists; a null point always redraws, so
			// leaving the display resets the widget to its disabled look.
			if (sensorPoint.HasValue &&
				mLastCursorSensorPoint.Equals(sensorPoint) &&
				mLastIsPicking.Equals(mIsPicking))
			{
				//Nothing changed since last time.
				return;
			}
			mLastCursorSensorPoint = sensorPoint;
			mLastIsPicking = mIsPicking;

			// The previous bitmap is disposed only after the new one is assigned, so the picture
			// box never holds a disposed image.
			var oldImage = mMagnifierPictureBox.Image;

			// Outside picking a blank bitmap of the same size is used, so the crop and pixel reads
			// below still work.
			using (var area = sensorPoint.HasValue && IsPointOnResultImage(sensorPoint.Value) && mIsPicking
				? mDisplay.Results.Image.ToBitmap()
				: new Bitmap(mDisplay.Results.Image.Width, mDisplay.Results.Image.Height))
			{
				int centerColumn, centerRow;
				bool disabled;
				if (sensorPoint.HasValue && IsPointOnResultImage(sensorPoint.Value) && mIsPicking)
				{
					centerColumn = sensorPoint.Value.X;
					centerRow = sensorPoint.Value.Y;
					disabled = false;
					// The cursor reflects the current operation: add or subtract.
					mDisplay.Cursor = mOperation == SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.ColorModelOperation_Add
						? mColorAddCursor
						: mColorSubtractCursor;
				}
				else
				{
					// Centering on the middle pixel keeps the crop within the image in the
					// disabled case; e.g. a 640 x 480 image uses column 320, row 240.
					centerColumn = mDisplay.Results.Image.Width / 2;
					centerRow = mDisplay.Results.Image.Height / 2;
					disabled = true;

					mDisplay.Cursor = null;
				}

				// The magnifier bitmap.
				var magnifierColor = Color.FromArgb(64, 64, 64);
				// The crop starts at the cursor pixel in this bordered image, so the drawn frame
				// around the source is what lets a cursor near the edge still yield a full
				// 19-pixel square.
				using (var magnifierWidget = ImageHelper.DrawBorderToImage(area, MagnifyRadius, magnifierColor))
				{
					// The clipped magnified area.
					var cropRect = new Rectangle(centerColumn, centerRow, MagnifyRadius * 2 + 1, MagnifyRadius * 2 + 1);
					// Cut out 19 x 19 pixels and scale them to 133 x 133 for display.
					using (var croppedImage = magnifierWidget.Clone(cropRect, magnifierWidget.PixelFormat))
					{
						using (var bigImage = ImageHelper.ResizeImage(croppedImage,
							croppedImage.Width * MagnifyRatio, croppedImage.Height * MagnifyRatio))
						{
							// The swatch color is read from the unbordered image at the cursor
							// pixel itself.
							var color = area.GetPixel(centerColumn, centerRow);
							// Widget size with the defaults: width 30 + 133 + 30 + 71 + 30 = 294,
							// height 30 + max(133, 71) + 30 = 193.
							var widgetWidth = MagnifierMargin + bigImage.Width + MagnifierMargin + PixelDiameter + MagnifierMargin;
							var widgetHeight = MagnifierMargin + Math.Max(bigImage.Height, PixelDiameter) + MagnifierMargin;

							mMagnifierPictureBox.Image = DrawMagnifierAndColor(widgetWidth, widgetHeight, bigImage, color, MagnifyRatio, MagnifierMargin, PixelDiameter, LabelRelativeTop, disabled);
						}
					}
				}
			}

			if (oldImage != null)
			{
				oldImage.Dispose();
				oldImage = null;
			}
		}

		/// <summary>
		/// Paints the magnified area with a two-tone frame, a box around its center pixel, a framed
		/// color swatch, two connector lines between them and a caption above each; in the disabled
		/// look the outer pen is transparent and lines and text are gray.
		/// </summary>
		private Bitmap DrawMagnifierAndColor(int width, int height, Bitmap croppedImage, Color color, int magnifyRatio, int margin, int filledCircleDiameter, int labelRelativeTop, bool disabled)
		{
			var widgetImage = new Bitmap(width, height);
			using (var g = Graphics.FromImage(widgetImage))
			{
				// Each frame is drawn twice: an outer line with borderPen and one pixel inside it
				// with borderPrimaryPen.
				var borderPen = disabled ? System.Drawing.Pens.Transparent : System.Drawing.Pens.Yellow;
				var borderPrimaryPen = disabled ? System.Drawing.Pens.Gray : System.Drawing.Pens.Black;
				var textBrush = disabled ? System.Drawing.Brushes.Gray : System.Drawing.Brushes.Black;

				g.DrawImage(croppedImage, margin, margin);
				g.DrawRectangle(borderPen, margin, margin, croppedImage.Size.Width, croppedImage.Size.Height);
				g.DrawRectangle(borderPrimaryPen, margin + 1, margin + 1, croppedImage.Size.Width - 2, croppedImage.Size.Height - 2);

				// Centers a box one magnified pixel wide on the enlarged image, e.g. margin 30,
				// width 133, ratio 7: 30 + (133 - 7) / 2 - 2 = 91, with a size of 7 + 4 = 11.
				var centerMarkRectLeft = margin + (croppedImage.Size.Width - magnifyRatio) / 2 - 2;
				var centerMarkRectTop = margin + (croppedImage.Size.Height - magnifyRatio) / 2 - 2;
				g.DrawRectangle(borderPen, centerMarkRectLeft, centerMarkRectTop, magnifyRatio + 4, magnifyRatio + 4);
				g.DrawRectangle(borderPrimaryPen, centerMarkRectLeft + 1, centerMarkRectTop + 1, magnifyRatio + 2, magnifyRatio + 2);

				// The swatch position is derived from the magnified image's height and width plus
				// the margins.
				var filledCircleRelativeTop = margin + croppedImage.Size.Height + margin;
				var filledCircleRelativeLeft = margin + (croppedImage.Size.Width - filledCircleDiameter) / 2;
				using (var colorBrush = new System.Drawing.SolidBrush(color))
				{
					g.FillRectangle(colorBrush,
						filledCircleRelativeTop, filledCircleRelativeLeft, filledCircleDiameter, filledCircleDiameter);
				}
				g.DrawRectangle(borderPen, filledCircleRelativeTop, filledCircleRelativeLeft, filledCircleDiameter, filledCircleDiameter);
				g.DrawRectangle(borderPrimaryPen, filledCircleRelativeTop + 1, filledCircleRelativeLeft + 1, filledCircleDiameter - 2, filledCircleDiameter - 2);

				// The connector lines start at the right side of the center box and end at the
				// swatch's top and bottom edges, each drawn with an offset twin line in the other
				// pen.
				int lineStartX = margin + croppedImage.Size.Width / 2 + magnifyRatio / 2;
				int lineStartY = centerMarkRectTop + 1;
				int lineEndX = filledCircleRelativeTop;
				int lineEndY = filledCircleRelativeLeft + 1;
				g.DrawLine(borderPrimaryPen, lineStartX, lineStartY, lineEndX, lineEndY);
				g.DrawLine(borderPen, lineStartX, lineStartY - 1, lineEndX, lineEndY - 1);

				lineStartY += magnifyRatio + 2;
				lineEndY += filledCircleDiameter - 2;
				g.DrawLine(borderPrimaryPen, lineStartX, lineStartY, lineEndX, lineEndY);
				g.DrawLine(borderPen, lineStartX, lineStartY + 1, lineEndX, lineEndY + 1);

				// Single-bit grid-fit text renders crisply on the freshly created bitmap's
				// background.
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				g.DrawString(FrameworkStrings.LiteUI_MagnifiedArea, Font, textBrush, margin, margin - labelRelativeTop);
				g.DrawString(FrameworkStrings.LiteUI_ColorToSelect, Font, textBrush, filledCircleRelativeTop, filledCircleRelativeLeft - labelRelativeTop);
			}

			return widgetImage;
		}

		/// <summary>
		/// Adds one row per model in group order, so row index equals model index as long as rows
		/// are only changed through the methods below.
		/// </summary>
		private void FillLibraryTable()
		{
			var ColorModels = this.ColorModels;
			if (ColorModels != null)
			{
				foreach (var model in ColorModels)
				{
					AddColorModelToLibraryTable(model);
				}
			}
		}

		/// <summary>
		/// Appends one row for the model; every control and tooltip in it carries the model in Tag,
		/// which is how handlers find the model and how rows are cleaned up later.
		/// </summary>
		private void AddColorModelToLibraryTable(ColorModel colorModel)
		{
			// Suspend layout.
			mLibraryTable.SuspendLayout();

			//Add a row.
			mLibraryTable.RowCount++;
			// The new row's style is added together with the RowCount increase;
			// UpdateUpDownButtons and row removal rely on RowStyles.Count matching the row count.
			mLibraryTable.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
			var row = mLibraryTable.RowCount - 1;

			// Color Column
			var colorPictureBox = new PictureBox();
			// The swatch shows the model's peak color; its tooltip lists the three channels on
			// separate lines.
			colorPictureBox.BackColor = Color.FromArgb(colorModel.PeakRed, colorModel.PeakGreen, colorModel.PeakBlue);
			mLibraryTable.Controls.Add(colorPictureBox, ColorPictureBoxColumnIndex, row);

			// Color tool tip
			var colorModelToolTip = new ToolTip(components);
			colorModelToolTip.Tag = colorModel;
			colorModelToolTip.SetToolTip(colorPictureBox, string.Format("R: {0}{3}G: {1}{3}B: {2}",
				colorModel.PeakRed, colorModel.PeakGreen, colorModel.PeakBlue, Environment.NewLine));

			// Tolerance Column.
			// Add the tolerance track bar
			var colorTolTrackBar = new LiteUITrackBar();
			colorTolTrackBar.Tag = colorModel;
			colorTolTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			colorTolTrackBar.NumericEditVisibility = Telerik.WinControls.ElementVisibility.Collapsed;

			colorTolTrackBar.Minimum = ToleranceMin;
			colorTolTrackBar.Maximum = ToleranceMax;
			// Value is set before ValueChanged is hooked, so loading a row does not update the
			// model or raise InSightValueChanged.
			colorTolTrackBar.Value = colorModel.Sigma;
			colorTolTrackBar.ValueChanged += toleranceTrackBar_ValueChanged;
			UpdateToolTip(colorTolTrackBar);
			mLibraryTable.Controls.Add(colorTolTrackBar, ToleranceTrackBarColumnIndex, row);

			// Add Operation action button
			var operationButton = CreateActionButton();
			// Five tooltips are created per row, one per control that DisposeToolTipByControl
			// later visits.
			operationButton.Tag = colorModel;
			operationButton.Image = GetOperationBitmap(colorModel.Operation);
			operationButton.Click += operationButton_Click;
			mLibraryTable.Controls.Add(operationButton, OperationButtonColumnIndex, row);

			var operationButtonToolTip = new ToolTip(components);
			operationButtonToolTip.Tag = colorModel;
			// The operation tooltip text comes from UpdateToolTip, which offers the opposite of
			// the model's current operation.
			UpdateToolTip(operationButton);

			// Add Up action button
			var upButton = CreateActionButton();
			upButton.Tag = colorModel;
			upButton.Image = Properties.Resources.LiteUIColorToolUp;
			upButton.Click += upButton_Click;
			mLibraryTable.Controls.Add(upButton, UpButtonColumnIndex, row);

			var upButtonToolTip = new ToolTip(components);
			upButtonToolTip.Tag = colorModel;
			upButtonToolTip.SetToolTip(upButton, FrameworkStrings.MoveColorOperationUp);

			// Add Down action button
			var downButton = CreateActionButton();
			downButton.Tag = colorModel;
			downButton.Image = Properties.Resources.LiteUIColorToolDown;
			downButton.Click += downButton_Click;
			mLibraryTable.Controls.Add(downButton, DownButtonColumnIndex, row);

			var downButtonToolTip = new ToolTip(components);
			downButtonToolTip.Tag = colorModel;
			downButtonToolTip.SetToolTip(downButton, FrameworkStrings.MoveColorOperationDown);
			// Fix the enabled status of the up and down buttons
			UpdateUpDownButtons();

			// Add Delete action button
			var deleteButton = CreateActionButton();
			deleteButton.Tag = colorModel;
			deleteButton.Image = Properties.Resources.LiteUIColorToolDelete;
			deleteButton.Click += deleteButton_Click;
			mLibraryTable.Controls.Add(deleteButton, DeleteButtonColumnIndex, row);

			var deleteButtonToolTip = new ToolTip(components);
			deleteButtonToolTip.Tag = colorModel;
			deleteButtonToolTip.SetToolTip(deleteButton, FrameworkStrings.DeleteColor);

			// Restore layout.
			mLibraryTable.ResumeLayout(true);
		}

		/// <summary>
		/// Looks up the first tooltip in the container tagged with the same model and sets the text
		/// suggesting the switch to the other operation.
		/// </summary>
		private void UpdateToolTip(InSightUIButton operationButton)
		{
			var colorModel = operationButton.Tag as ColorModel;
			if (colorModel != null)
			{
				var toolTip = components.Components.OfType<ToolTip>().FirstOrDefault(
					t => t.Tag == colorModel);
				if (toolTip != null)
				{
					toolTip.SetToolTip(operationButton, colorModel.Operation == ColorModelOperation.ColorModelOperation_Add
						? FrameworkStrings.ChangeToSubtractColor
						: FrameworkStrings.ChangeToAddColor);
				}
			}
		}

		/// <summary>
		/// Removes rows from the last to the first so no remaining row has to be renumbered.
		/// </summary>
		private void ClearLibraryTable()
		{
			for (int rowIndex = mLibraryTable.RowCount - 1; rowIndex >= 0; rowIndex--)
			{
				RemoveRowFromLibraryTable(rowIndex);
			}
		}

		/// <summary>
		/// Unhooks each control's handlers, disposes the tooltips tied to its model, removes and
		/// disposes the controls, then shifts later rows up one.
		/// </summary>
		private void RemoveRowFromLibraryTable(int rowToRemove)
		{
			// Suspend layout.
			mLibraryTable.SuspendLayout();

			// Remove row.
			for (int columnIndex = 0; columnIndex < mLibraryTable.ColumnCount; columnIndex++)
			{
				// Every cell is expected to hold a control; the Remove and Dispose calls below
				// assume none is empty.
				var control = mLibraryTable.GetControlFromPosition(columnIndex, rowToRemove);
				if (columnIndex == ColorPictureBoxColumnIndex)
				{
					var colorPictureBox = control as PictureBox;
					if (colorPictureBox != null)
					{
						DisposeToolTipByControl(colorPictureBox);
					}
				}
				else if (columnIndex == ToleranceTrackBarColumnIndex)
				{
					var colorTolTrackBar = control as LiteUITrackBar;
					if (colorTolTrackBar != null)
					{
						// The color and tolerance cells are not buttons, so only the track bar
						// needs its handler detached besides the tooltip step for the picture box.
						colorTolTrackBar.ValueChanged -= toleranceTrackBar_ValueChanged;
					}
				}
				else if (columnIndex == OperationButtonColumnIndex)
				{
					var operationButton = control as InSightUIButton;
					if (operationButton != null)
					{
						operationButton.Click -= operationButton_Click;
						DisposeToolTipByControl(operationButton);
					}
				}
				else if (columnIndex == UpButtonColumnIndex)
				{
					var upButton = control as InSightUIButton;
					if (upButton != null)
					{
						upButton.Click -= upButton_Click;
						DisposeToolTipByControl(upButton);
					}
				}
				else if (columnIndex == DownButtonColumnIndex)
				{
					var downButton = control as InSightUIButton;
					if (downButton != null)
					{
						downButton.Click -= downButton_Click;
						DisposeToolTipByControl(downButton);
					}
				}
				else if (columnIndex == DeleteButtonColumnIndex)
				{
					var deleteButton = control as InSightUIButton;
					if (deleteButton != null)
					{
						deleteButton.Click -= deleteButton_Click;
						DisposeToolTipByControl(deleteButton);
					}
				}

				// A disposed component leaves its container, so each DisposeToolTipByControl call
				// above finds the next tooltip tagged with the row's model; the five calls match
				// the five tooltips created per row.
				mLibraryTable.Controls.Remove(control);
				control.Dispose();
			}

			// Remove row style.
			mLibraryTable.RowStyles.RemoveAt(rowToRemove);

			// Update row count.
			mLibraryTable.RowCount--;

			// Update row indexes.
			for (int rowIndex = rowToRemove + 1; rowIndex <= mLibraryTable.RowCount; rowIndex++)
			{
				// After the decrement, RowCount equals the old last index, so the loop covers
				// every row below the removed one; e.g. with 4 rows and row 1 removed, rows 2 and
				// 3 move to 1 and 2.
				for (int columnIndex = 0; columnIndex < mLibraryTable.ColumnCount; columnIndex++)
				{
					var control = mLibraryTable.GetControlFromPosition(columnIndex, rowIndex);
					mLibraryTable.SetRow(control, rowIndex - 1);
				}
			}

			// Re-evaluates which rows can move, since the first or last row may have changed.
			UpdateUpDownButtons();

			// Restore layout.
			mLibraryTable.ResumeLayout(true);
		}

		/// <summary>
		/// Disables Up on the first row and Down on the last, which is what keeps MoveColorModel's
		/// index arithmetic within the array; a single row has both disabled.
		/// </summary>
		private void UpdateUpDownButtons()
		{
			// Update enabled status of up and down buttons.
			for (int rowIndex = 0; rowIndex < mLibraryTable.RowStyles.Count; rowIndex++)
			{
				var upButton = mLibraryTable.GetControlFromPosition(UpButtonColumnIndex, rowIndex);
				upButton.Enabled = rowIndex > 0;
				var downButton = mLibraryTable.GetControlFromPosition(DownButtonColumnIndex, rowIndex);
				downButton.Enabled = rowIndex < mLibraryTable.RowStyles.Count - 1;
			}
		}

		/// <summary>
		/// Exchanges two rows cell by cell so the table order keeps matching the reordered models.
		/// </summary>
		private void SwapRows(int rowToReplace, int rowReplaceBy)
		{
			// Suspend layout.
			mLibraryTable.SuspendLayout();

			// Replace row.
			for (int columnIndex = 0; columnIndex < mLibraryTable.ColumnCount; columnIndex++)
			{
				var firstControl = mLibraryTable.GetControlFromPosition(columnIndex, rowToReplace);
				var secondControl = mLibraryTable.GetControlFromPosition(columnIndex, rowReplaceBy);
				mLibraryTable.SetRow(firstControl, rowReplaceBy);
				mLibraryTable.SetRow(secondControl, rowToReplace);
			}

			UpdateUpDownButtons();

			// Restore layout.
			mLibraryTable.ResumeLayout(true);
		}

		/// <summary>
		/// Builds the group's current model id order, swaps the clicked model with its neighbor,
		/// writes the order back to the group, then swaps the same two table rows, e.g. ids [5, 8,
		/// 3] with 3 moved up become [5, 3, 8].
		/// </summary>
		private void MoveColorModel(object sender, bool up)
		{
			var button = sender as InSightUIButton;
			if (button != null)
			{
				var model = button.Tag as ColorModel;
				if (model != null)
				{
					var models = ColorModels;
					var order = new int[models.Length];
					for (int index = 0; index < order.Length; index++)
					{
						order[index] = models[index].Id;
					}

					// The button's enabled state guarantees a neighbor exists in the chosen
					// direction, since the first row cannot move up and the last cannot move down.
					var modelIndex = Array.IndexOf(order, model.Id);
					if (up)
					{
						order[modelIndex] = order[modelIndex - 1];
						order[modelIndex - 1] = model.Id;
					}
					else
					{
						order[modelIndex] = order[modelIndex + 1];
						order[modelIndex + 1] = model.Id;
					}

					// The model order is updated before the table so both reflect the same order
					// when results are recomputed.
					ColorGroup.ReorderModelList(order);

					var row = mLibraryTable.GetRow(button);
					if (up)
					{
						SwapRows(row, row - 1);
					}
					else
					{
						SwapRows(row, row + 1);
					}

					mEasyBuilderSystem.UpdateResults();

					FireInSightValueChanged();
				}
			}
		}

		/// <summary>
		/// Resource bytes are written to a temporary file only long enough for the native loader to
		/// read them; the file is deleted once the handle exists.
		/// </summary>
		private Cursor LoadColorCursor(byte[] bytes)
		{
			var filename = Path.GetTempFileName();
			File.WriteAllBytes(filename, bytes);
			var cursor = new Cursor(LoadCursorFromFile(filename));
			File.Delete(filename);
			return cursor;
		}

		/// <summary>
		/// Shows the model's current Sigma as the slider tooltip.
		/// </summary>
		private void UpdateToolTip(LiteUITrackBar trackBar)
		{
			var colorModel = trackBar.Tag as ColorModel;
			if (colorModel != null)
			{
				trackBar.SetToolTip(colorModel.Sigma.ToString(), null);
			}
		}

		/// <summary>
		/// Builds a borderless, fill-docked image button sized by its table cell.
		/// </summary>
		private InSightUIButton CreateActionButton()
		{
			var button = new InSightUIButton();
			button.AutoSize = false;
			button.Dock = System.Windows.Forms.DockStyle.Fill;
			button.MinimumSize = new Size(0, 0);
			button.Padding = new Padding(0);
			button.ImageAlignment = ContentAlignment.MiddleCenter;

			return button;
		}

		private Bitmap GetOperationBitmap(ColorModelOperation operation)
		{
			return (operation == ColorModelOperation.ColorModelOperation_Add)
				? Properties.Resources.LiteUIColorToolAdditive
				: Properties.Resources.LiteUIColorToolSubtractive;
		}

		#region Training

		/// <summary>
		/// Closes any active edit on the display, clears the suppress flags on every tool's edit
		/// graphics, and starts color picking with this tool's graphic as the one picked for;
		/// clicks go to TrainColor and the end of picking to EndColorPicking.
		/// </summary>
		private void BeginColorTraining(ColorModelOperation operation)
		{
			mOperation = operation;

			if (mDisplay.State == SolmetorDisplayState.Editing)
			{
				// Restore the edit graphics if we happen to be picking color.
				mDisplay.Edit.SuppressChanges(false);
				mDisplay.Edit.AcceptChanges.Execute();
			}

			var editableGraphics = new List<SolmetorEditableDisplayGraphic>();
			foreach (var tool in mEasyBuilderSystem.Tools)
			{
				var graphics = tool.GetEditGraphics();
				foreach (var graphic in graphics)
				{
					// Remove the EditFlags.Suppress flag.
					graphic.EditFlags = SolmetorEditFlags.None;
					editableGraphics.Add(graphic);
				}
			}

			// First throws InvalidOperationException if no edit graphic lies in this tool's cell
			// range.
			var editableGraphic = editableGraphics.First(g => mEasyBuilderTool.CellRange.Contains(g.CellLocation));

			// These handlers are removed again in EndColorPicking; removal with a new delegate
			// works because delegates compare equal by target and method.
			mDisplay.MouseMove += new MouseEventHandler(mDisplay_MouseMove);
			mDisplay.MouseLeave += new EventHandler(mDisplay_MouseLeave);
			mEasyBuilderSystem.ResultsChanged += new EventHandler(mEasyBuilderSystem_ResultsChanged);
			mIsPicking = true;

			// mIsPicking is already true when picking starts, so the first mouse move already
			// draws the live magnifier.
			mDisplay.PickColor(editableGraphics, editableGraphic, TrainColor, EndColorPicking);
		}

		/// <summary>
		/// Undoes BeginColorTraining's hooks and state, resets both toggles without starting a new
		/// session, redraws the magnifier in its disabled look and notifies the owner.
		/// </summary>
		private void EndColorPicking(Object sender, SolmetorEditEventArgs e)
		{
			mIsPicking = false;
			btnAdd.Checked = false;
			btnSubtract.Checked = false;
			mDisplay.MouseMove -= new MouseEventHandler(mDisplay_MouseMove);
			mDisplay.MouseLeave -= new EventHandler(mDisplay_MouseLeave);
			mEasyBuilderSystem.ResultsChanged -= new EventHandler(mEasyBuilderSystem_ResultsChanged);
			UpdateMagnifier();

			mAfterColorPicking();
		}

		/// <summary>
		/// Handles a click during picking: only Point values inside the result image are trained,
		/// and a group is created and enabled on the first pick.
		/// </summary>
		private void TrainColor(Object sender, SolmetorEditEventArgs e)
		{
			// We only handle points.
			if (e.Value is System.Drawing.Point)
			{
				var point = (System.Drawing.Point)e.Value;

				// Make sure this point is on the result image.
				if (IsPointOnResultImage(point))
				{
					// Create a group if this is picking the first color.
					if (ColorGroup == null)
					{
						// A new group is created by name on the editor and then enabled through a
						// separate editor on the tool's extract color location.
						CreateColorGroup();
						EnableColorGroup();
					}

					// Snapshot of existing model ids, so models added by this training can be told
					// apart afterwards.
					var modelIds = ColorModels.Select(c => c.Id).ToHashSet();

					var session = mTool.CreateTrainingSession(ColorGroup.Id);
					session.TrainingMode = ColorTrainingMode.SingleColor;
					session.Operation = mOperation;
					// The training region is a 1 x 1 area at the clicked pixel, converted to
					// sensor coordinates by adding the image's start column and row.
					session.TrainingRegion =
						new SolmetorGraphicRegion(SolmetorCellLocation.PropertySheet, ClientToSensor(point), 1f, 1f, 0f, 0f, string.Empty);

					session.Train();

					// Committing the session is what adds the trained model to the group.
					mTool.ExitTrainingSession(session, ColorTrainingResult.Commit);

					// Each new model gets the default Sigma of 2, the current brightness options
					// and a row at the bottom of the table.
					var newModels = ColorModels.Where(c => !modelIds.Contains(c.Id));
					foreach (var newModel in newModels)
					{
						UpdateSigma(newModel, DefaultSigmaValue);
						UpdateMatteLineAndHighLight(newModel);
						AddColorModelToLibraryTable(newModel);
					}

					FireInSightValueChanged();
				}
			}
		}

		/// <summary>
		/// Uses the string in the tool's cell tagged TrainExtractColorModelName as the group name,
		/// falling back to "Model" when it is null or empty.
		/// </summary>
		private string CreateColorGroupName()
		{
			string modelName = null;
			if (mEasyBuilderSystem != null)
			{
				// Find the Model Name cell
				var cellLocation = mEasyBuilderTool.FindTaggedLocation("TrainExtractColorModelName");
				modelName = mEasyBuilderSystem.GetCellString(cellLocation);
			}

			if (!string.IsNullOrEmpty(modelName))
			{
				return modelName;
			}

			// Use the default name.
			return "Model";
		}

		/// <summary>
		/// Every Sigma change is followed by a full results update, including the default applied
		/// to newly trained models.
		/// </summary>
		private void UpdateSigma(ColorModel colorModel, float newValue)
		{
			colorModel.Sigma = newValue;

			// Update the results.
			mEasyBuilderSystem.UpdateResults();
		}

		/// <summary>
		/// With the box checked, matte line uses low 0.3 and a capped high value and highlight uses
		/// 1.0; unchecked, both are disabled with values of 1.0.
		/// </summary>
		private void UpdateMatteLineAndHighLight(ColorModel colorModel)
		{
			colorModel.SetMatteOptions(chkIgnoreBrightness.Checked,
				chkIgnoreBrightness.Checked ? MatteLineLowOn : MatteLineLowOff,
				chkIgnoreBrightness.Checked ? GetCorrectedMatteLineHigh(colorModel) : MatteLineHighOff);
			colorModel.SetHighlightOptions(chkIgnoreBrightness.Checked, chkIgnoreBrightness.Checked ? HighlightOn : HighlightOff);

			// Update the results.
			mEasyBuilderSystem.UpdateResults();
		}

		/// <summary>
		/// Caps the matte high factor so the brightest peak channel scaled by it stays within 255,
		/// e.g. peak 240 gives 255 / 240 = 1.0625, below 1.2; peak 100 gives 2.55, so 1.2 is used;
		/// an all-zero peak returns 1.2 without dividing.
		/// </summary>
		private float GetCorrectedMatteLineHigh(ColorModel colorModel)
		{
			var maxChannel = Math.Max(colorModel.PeakRed, Math.Max(colorModel.PeakGreen, colorModel.PeakBlue));
			if (maxChannel == 0)
			{
				return MatteLineHighOn;
			}
			var scaler = 255f / maxChannel;
			return Math.Min(MatteLineHighOn, scaler);
		}

		/// <summary>
		/// Creates a group on the reference-location editor using the tool's model name.
		/// </summary>
		private void CreateColorGroup()
		{
			var groupName = CreateColorGroupName();
			mTool.CreateGroup(groupName);
		}

		/// <summary>
		/// Opens a temporary editor on the tool's extract color location, enables each of its
		/// groups and detaches it again.
		/// </summary>
		private void EnableColorGroup()
		{
			var extractColorEditor = new SolmetorExtractColorEditor();
			extractColorEditor.Init(mEasyBuilderSystem.InSight, mEasyBuilderTool.ExtractColorLocation, false);

			foreach (var group in extractColorEditor.ColorGroups)
			{
				group.Enabled = true;
			}

			extractColorEditor.Detach();
		}

		/// <summary>
		/// Returns the first group whose name equals the given one, or null.
		/// </summary>
		private ColorGroup FindGroup(string name)
		{
			foreach (var group in mTool.ColorGroups)
			{
				if (name == group.Name)
				{
					return group;
				}
			}

			return null;
		}

		/// <summary>
		/// Marks the panel dirty before notifying listeners, so FinishTraining reports any change
		/// even when nobody subscribes.
		/// </summary>
		private void FireInSightValueChanged()
		{
			mIsDirty = true;
			EventHandler handler = this.InSightValueChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		/// <summary>
		/// Disposes the first tooltip in the container tagged with the same model as the control; a
		/// control without a matching tooltip is ignored.
		/// </summary>
		private void DisposeToolTipByControl(Control control)
		{
			var colorModelToolTip = components.Components.OfType<ToolTip>().FirstOrDefault(t => t.Tag == control.Tag);
			if (colorModelToolTip != null)
			{
				colorModelToolTip.Dispose();
				colorModelToolTip = null;
			}
		}

		/// <summary>
		/// Half-open bounds on the result image, e.g. a width of 640 accepts X from 0 to 639.
		/// </summary>
		private bool IsPointOnResultImage(Point point)
		{
			return 0 <= point.X && point.X < mDisplay.Results.Image.Width && 0 <= point.Y && point.Y < mDisplay.Results.Image.Height;
		}

		/// <summary>
		/// Converts image-relative coordinates to sensor coordinates by offsetting with the result
		/// image's start column and row.
		/// </summary>
		private SolmetorImageLocation ClientToSensor(PointF pt)
		{
			return new SolmetorImageLocation
			{
				Column = pt.X + mDisplay.Results.Image.StartColumn,
				Row = pt.Y + mDisplay.Results.Image.StartRow
			};
		}

		/// <summary>
		/// Builds the fixed layout: toggles and Finish on the first main row, headers, the
		/// scrolling library and the Ignore Brightness check box, with the check box handler wired
		/// here, which is why Init detaches it while setting the initial state.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorLiteColorPixelCountTrainExtractColorControl));
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.tlpAdd = new System.Windows.Forms.TableLayoutPanel();
			this.btnFinish = new Cognex.Controls.Button();
			this.tlpLabels = new System.Windows.Forms.TableLayoutPanel();
			this.lblColor = new Cognex.Controls.Label();
			this.lblTolerance = new Cognex.Controls.Label();
			this.lblOperations = new Cognex.Controls.Label();
			this.scpLibrary = new Cognex.InSight.Controls.UI.ScrollPanel();
			this.ttAdd = new System.Windows.Forms.ToolTip(this.components);
			this.ttSubtract = new System.Windows.Forms.ToolTip(this.components);
			this.btnAdd = new Cognex.InSight.Controls.UI.ToggleButton();
			this.btnSubtract = new Cognex.InSight.Controls.UI.ToggleButton();
			this.chkIgnoreBrightness = new Cognex.Controls.CheckBox();
			this.tlpMain.SuspendLayout();
			this.tlpAdd.SuspendLayout();
			this.tlpLabels.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scpLibrary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSubtract)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.tlpAdd, 0, 0);
			this.tlpMain.Controls.Add(this.tlpLabels, 0, 2);
			this.tlpMain.Controls.Add(this.scpLibrary, 0, 3);
			this.tlpMain.Controls.Add(this.chkIgnoreBrightness, 0, 4);
			this.tlpMain.Name = "tlpMain";
			// 
			// tlpAdd
			// 
			resources.ApplyResources(this.tlpAdd, "tlpAdd");
			this.tlpAdd.Controls.Add(this.btnAdd, 0, 0);
			this.tlpAdd.Controls.Add(this.btnSubtract, 2, 0);
			this.tlpAdd.Controls.Add(this.btnFinish, 3, 0);
			this.tlpAdd.Name = "tlpAdd";
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.LiteUIColorToolAdd;
			this.btnAdd.Name = "btnAdd";
			this.ttAdd.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
			this.btnAdd.CheckStateChanging += new Telerik.WinControls.UI.CheckStateChangingEventHandler(this.btnAdd_CheckStateChanging);
			this.btnAdd.CheckStateChanged += new System.EventHandler(this.btnAdd_CheckStateChanged);
			// 
			// btnSubtract
			// 
			resources.ApplyResources(this.btnSubtract, "btnSubtract");
			this.btnSubtract.Image = global::Cognex.InSight.EZBuilderView.Properties.Resources.LiteUIColorToolSubtract;
			this.btnSubtract.Name = "btnSubtract";
			this.ttSubtract.SetToolTip(this.btnSubtract, resources.GetString("btnSubtract.ToolTip"));
			this.btnSubtract.CheckStateChanging += new Telerik.WinControls.UI.CheckStateChangingEventHandler(this.btnSubtract_CheckStateChanging);
			this.btnSubtract.CheckStateChanged += new System.EventHandler(this.btnSubtract_CheckStateChanged);
			// 
			// btnFinish
			// 
			resources.ApplyResources(this.btnFinish, "btnFinish");
			this.btnFinish.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.TextWrap = false;
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// tlpLabels
			// 
			resources.ApplyResources(this.tlpLabels, "tlpLabels");
			this.tlpLabels.Controls.Add(this.lblColor, 0, 0);
			this.tlpLabels.Controls.Add(this.lblTolerance, 1, 0);
			this.tlpLabels.Controls.Add(this.lblOperations, 2, 0);
			this.tlpLabels.Name = "tlpLabels";
			// 
			// lblColor
			// 
			this.lblColor.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblColor, "lblColor");
			this.lblColor.Name = "lblColor";
			// 
			// lblTolerance
			// 
			this.lblTolerance.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblTolerance, "lblTolerance");
			this.lblTolerance.Name = "lblTolerance";
			// 
			// lblOperations
			// 
			this.lblOperations.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblOperations, "lblOperations");
			this.lblOperations.Name = "lblOperations";
			// 
			// scpLibrary
			// 
			this.scpLibrary.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.scpLibrary, "scpLibrary");
			this.scpLibrary.Name = "scpLibrary";
			this.scpLibrary.RootElement.AccessibleDescription = resources.GetString("scpLibrary.RootElement.AccessibleDescription");
			this.scpLibrary.RootElement.AccessibleName = resources.GetString("scpLibrary.RootElement.AccessibleName");
			this.scpLibrary.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 54, 231, 124);
			// 
			// chkIgnoreBrightness
			// 
			resources.ApplyResources(this.chkIgnoreBrightness, "chkIgnoreBrightness");
			this.chkIgnoreBrightness.Name = "chkIgnoreBrightness";
			this.chkIgnoreBrightness.UseVisualStyleBackColor = true;
			this.chkIgnoreBrightness.CheckedChanged += new System.EventHandler(this.chkIgnoreBrightness_CheckedChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Controls.Add(this.tlpMain);
			this.Name = "SolmetorLiteColorPixelCountTrainExtractColorControl";
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.tlpAdd.ResumeLayout(false);
			this.tlpAdd.PerformLayout();
			this.tlpLabels.ResumeLayout(false);
			this.tlpLabels.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scpLibrary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSubtract)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
