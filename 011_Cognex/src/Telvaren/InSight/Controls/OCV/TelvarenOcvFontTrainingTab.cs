/*
 * This is the font-training panel: two selectors (train all or new, and font polarity), a
 * font-name label with an edit button, and a button that opens the segmenting screen. User actions
 * are forwarded to the trainer's Controller. Several properties cache a value here and push it to
 * the trainer's current screen, but only when that screen is a segmenting screen. The constructor
 * builds the controls before it assigns the trainer. The selector handlers are attached only after
 * each initial selection is set, so the initial values never reach code that dereferences the
 * trainer.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;

using Cognex.InSight;
using Cognex.InSight.Internal;
using DialogResult = Cognex.Telvaren.UserInterface.TelvarenDialogResult;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
	internal class TelvarenOcvFontTrainingTab : TelvarenControl
	{
		/// <summary>
		/// Supplies ScreenContainer and Controller, and every setter and handler below dereferences
		/// it.
		/// </summary>
		private readonly TelvarenOcvOcrFontTrainerScreen _trainer;
		/// <summary>
		/// Re-entrancy guard. It is true only while a polarity change is being forwarded to the
		/// controller, so a nested SelectedIndexChanged during that call is ignored.
		/// </summary>
		private bool _ignorePolarityOptionChangeEvent;

		private ITelvarenGraphic[] _graphics;

		/// <summary>
		/// These cached values start as true, true, true and empty, and they are read back through
		/// the getters whatever screen is showing.
		/// </summary>
		private bool _segmentAdjustmentsEnabled = true;
		private bool _addToFontEnabled = true;
		private bool _segmentEnabled = true;
		private string _segmentString = String.Empty;

		private IContainer components;
		internal TelvarenSelector optTrain;
		internal TelvarenSelector optPolarity;
		internal TelvarenButton btnSegmenting;
		internal TelvarenLabel lblTrain;
		internal TelvarenLabel lblPolarity;
		internal TelvarenLabel lblFontName;
		internal TelvarenLabel txtFontName;
		internal TelvarenButton btnEditFontName;
		internal TelvarenLabel lblPanelTitle;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SegmentAdjustmentsEnabled {
			get { return _segmentAdjustmentsEnabled; }
			// The cached field always takes the new value. It is pushed on only when a container
			// exists and its current screen is a segmenting screen; otherwise the value is just
			// stored here.
			set {
				_segmentAdjustmentsEnabled = value;
				if (_trainer.ScreenContainer != null)
				{
					TelvarenOcvFontSegmentingScreen segmentingScreen = _trainer.ScreenContainer.CurrentScreen as TelvarenOcvFontSegmentingScreen;
					if (segmentingScreen != null) segmentingScreen.SegmentAdjustmentsEnabled = _segmentAdjustmentsEnabled;
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AddToFontEnabled {
			get { return _addToFontEnabled; }
			set {
				_addToFontEnabled = value;
				if (_trainer.ScreenContainer != null)
				{
					TelvarenOcvFontSegmentingScreen segmentingScreen = _trainer.ScreenContainer.CurrentScreen as TelvarenOcvFontSegmentingScreen;
					if (segmentingScreen != null) segmentingScreen.AddToFontEnabled = _addToFontEnabled;
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SegmentEnabled {
			get { return _segmentEnabled; }
			set {
				_segmentEnabled = value;
				if (_trainer.ScreenContainer != null)
				{
					TelvarenOcvFontSegmentingScreen segmentingScreen = _trainer.ScreenContainer.CurrentScreen as TelvarenOcvFontSegmentingScreen;
					if (segmentingScreen != null) segmentingScreen.SegmentEnabled = _segmentEnabled;
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SegmentString {
			get { return _segmentString; }
			set {
				_segmentString = value;
				if (_trainer.ScreenContainer != null)
				{
					TelvarenOcvFontSegmentingScreen segmentingScreen = _trainer.ScreenContainer.CurrentScreen as TelvarenOcvFontSegmentingScreen;
					if (segmentingScreen != null) segmentingScreen.SegmentString = _segmentString;
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OcvFontPolarity FontPolarity {
			// The polarity is derived from the selected index, and any index other than 0 gives
			// LightOnDark. For example, -1 (no selection) reads as LightOnDark.
			get { return ConvertIndexToPolarity(optPolarity.SelectedIndex); }
			set { optPolarity.SelectedIndex = ConvertPolarityToIndex(value); }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITelvarenGraphic[] SegmentingGraphics {
			get { return _graphics; }
			set {
				_graphics = value;
				if (_trainer.ScreenContainer != null)
				{
					TelvarenOcvFontSegmentingScreen segmentingScreen = _trainer.ScreenContainer.CurrentScreen as TelvarenOcvFontSegmentingScreen;
					if (segmentingScreen != null) segmentingScreen.Graphics = _graphics;
				}
			}
		}

		public TelvarenOcvFontTrainingTab(TelvarenOcvOcrFontTrainerScreen trainer)
		{
			// InitializeComponent runs first, so _trainer is still null while the child controls
			// are created.
			InitializeComponent();

			_trainer = trainer;
		}

		/// <summary>
		/// Shows the "edit font name" dialog box.
		/// </summary>
		private void EditFontName()
		{
			// The current label text is used as both the starting value and the original value of
			// the edit.
			string fontName = txtFontName.Text;
			ITelvarenEditService editService = (ITelvarenEditService)_trainer.ScreenContainer.GetService(typeof(ITelvarenEditService));
			TelvarenEditableString editText = new TelvarenEditableString(new TelvarenNamedItem("FontName", "FontName", ""), fontName, fontName, Strings.OcvChooseFontName, 31);

			// The callback runs when editing ends. Only an Ok result updates the label and
			// notifies the controller. Its own try/catch is needed because the callback may run
			// after OnEditFontEvent's try block has returned.
			editService.BeginEdit(editText, DialogResult.Ok, Strings.OcvChooseFontName,
				delegate(DialogResult rslt)
					{
						try
						{
							if (rslt == DialogResult.Ok)
							{
								txtFontName.Text = editText.Value;
								_trainer.Controller.OnFontNameChanged(editText.Value);
							}
						}
						catch (Exception ex)
						{
							TelvarenApplication.LogCriticalException("EditFontName", ex);
						}
					});
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// At low resolutions there is not enough room for the training window, so the segmenting button
			// is moved up and its height is shrunk, so that the whole training window fits on the screen.
			if (Height < 375 && btnSegmenting.Height != 50)
			{
				btnSegmenting.Top = 280;
			    btnSegmenting.Height = 50;
				btnSegmenting.BringToFront();
			}
		}

		/// <summary>
		/// Converts an index value into a polarity value.
		/// If we add more polarity options we will need to revisit this function.
		/// </summary>
		/// <param name="index">The option index.</param>
		/// <returns>Return the polarity value.</returns>
		private OcvFontPolarity ConvertIndexToPolarity(int index)
		{
			// Maps 0 to DarkOnLight and every other index (1 or -1) to LightOnDark.
			OcvFontPolarity polarity = OcvFontPolarity.DarkOnLight;
			if (index == 0)
				polarity = OcvFontPolarity.DarkOnLight;
			else
				polarity = OcvFontPolarity.LightOnDark;
			return polarity;
		}

		/// <summary>
		/// Converts a polarity value into an option index.
		/// If we add more polarity options we will need to revisit this function.
		/// </summary>
		/// <param name="value">The polarity value.</param>
		/// <returns>Returns the index.</returns>
		private int ConvertPolarityToIndex(OcvFontPolarity value)
		{
			// Maps DarkOnLight to 0 and every other polarity value to 1, which
			// ConvertIndexToPolarity turns back into LightOnDark.
			int index = 0;
			if (value == OcvFontPolarity.DarkOnLight)
				index = 0;
			else
				index = 1;
			return index;
		}

		#region Event Handlers

		private void OnEditFontEvent(object sender, EventArgs e)
		{
			try
			{
				// Any failure is logged instead of escaping the event handler.
				EditFontName();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("OnEditFontEvent", ex);
			}
		}

		private void OnSegmentingClick(object sender, EventArgs e)
		{
			try
			{
				// Each click builds a new segmenting screen, and the empty delegate ignores its
				// completion.
				TelvarenOcvFontSegmentingScreen segmentingScreen = new TelvarenOcvFontSegmentingScreen(_trainer);
				_trainer.ScreenContainer.ShowScreen(segmentingScreen, delegate { });
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("OnSegmentingClick", ex);
			}
		}

		private void OnPolarityOptionChanged(object sender, EventArgs e)
		{
			try
			{
				if (!_ignorePolarityOptionChangeEvent)
				{
					// An index of -1 means nothing is selected, so the controller is not called.
					if (optPolarity.SelectedIndex > -1)
					{
						_ignorePolarityOptionChangeEvent = true;
						OcvFontPolarity polarity = ConvertIndexToPolarity(optPolarity.SelectedIndex);
						_trainer.Controller.OnOmniFontPolarityChanged(polarity);
						_ignorePolarityOptionChangeEvent = false;
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("OnPolarityOptionChanged", ex);
			}
		}

		private void OnTrainOptionChanged(object sender, EventArgs e)
		{
			try
			{
				// The flag passed is true only when the first choice (Value 0) is selected.
				if (optTrain.SelectedIndex > -1)
					_trainer.Controller.OnTrainAllOrNewOptionChanged(optTrain.SelectedIndex == 0);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("OnTrainOptionChanged", ex);
			}
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds nine child controls. The two selectors get two options each, with values 0 and 1.
		/// Resources supply the text and layout of each control, and the Click and
		/// SelectedIndexChanged handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenOcvFontTrainingTab));
			TelvarenSelectionOption telvarenSelectionOption1 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption2 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption3 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption4 = new TelvarenSelectionOption();
			this.optTrain = new TelvarenSelector();
			this.optPolarity = new TelvarenSelector();
			this.btnSegmenting = new TelvarenButton();
			this.lblTrain = new TelvarenLabel();
			this.lblPolarity = new TelvarenLabel();
			this.lblFontName = new TelvarenLabel();
			this.txtFontName = new TelvarenLabel();
			this.btnEditFontName = new TelvarenButton();
			this.lblPanelTitle = new TelvarenLabel();
			this.SuspendLayout();
			// 
			// optTrain
			// 
			resources.ApplyResources(this.optTrain, "optTrain");
			this.optTrain.BackColor = Color.FromArgb(64, 64, 64);
			this.optTrain.ButtonBackColor = Color.FromArgb(90, 98, 119);
			telvarenSelectionOption1.Image = Resources.TrainAllOcvCharacters;
			resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
			telvarenSelectionOption1.Value = 0;
			telvarenSelectionOption2.Image = Resources.TrainNewOcvCharacters;
			resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			this.optTrain.Choices = new TelvarenSelectionOption[] { telvarenSelectionOption1, telvarenSelectionOption2 };
			this.optTrain.ForeColor = Color.LightGoldenrodYellow;
			this.optTrain.ImageAlign = TelvarenAlignment.MiddleRight;
			this.optTrain.MaxSelections = 2;
			this.optTrain.Name = "optTrain";
			this.optTrain.RenderVertical = false;
			this.optTrain.SelectedButtonBackColor = Color.FromArgb(83, 119, 86);
			this.optTrain.SelectedButtonForeColor = Color.LightGoldenrodYellow;
			this.optTrain.SelectedIndex = 0;
			this.optTrain.SelectedValue = 0;
			this.optTrain.TextAlign = TelvarenAlignment.MiddleCenter;
			this.optTrain.SelectedIndexChanged += new EventHandler(this.OnTrainOptionChanged);
			// 
			// optPolarity
			// 
			resources.ApplyResources(this.optPolarity, "optPolarity");
			this.optPolarity.BackColor = Color.FromArgb(64, 64, 64);
			this.optPolarity.ButtonBackColor = Color.FromArgb(90, 98, 119);
			telvarenSelectionOption3.Image = Resources.BlackOnWhite;
			resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
			telvarenSelectionOption3.Value = 0;
			telvarenSelectionOption4.Image = Resources.WhiteOnBlack;
			resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
			telvarenSelectionOption4.Value = 1;
			this.optPolarity.Choices = new TelvarenSelectionOption[] { telvarenSelectionOption3, telvarenSelectionOption4 };
			this.optPolarity.ForeColor = Color.LightGoldenrodYellow;
			this.optPolarity.ImageAlign = TelvarenAlignment.MiddleRight;
			this.optPolarity.MaxSelections = 2;
			this.optPolarity.Name = "optPolarity";
			this.optPolarity.RenderVertical = false;
			this.optPolarity.SelectedButtonBackColor = Color.FromArgb(83, 119, 86);
			this.optPolarity.SelectedButtonForeColor = Color.LightGoldenrodYellow;
			this.optPolarity.SelectedIndex = 0;
			this.optPolarity.SelectedValue = 0;
			this.optPolarity.TextAlign = TelvarenAlignment.MiddleCenter;
			this.optPolarity.SelectedIndexChanged += new EventHandler(this.OnPolarityOptionChanged);
			// 
			// btnSegmenting
			// 
			resources.ApplyResources(this.btnSegmenting, "btnSegmenting");
			this.btnSegmenting.BackColor = Color.FromArgb(90, 98, 119);
			this.btnSegmenting.TelvarenDisabledImage = null;
			this.btnSegmenting.DisabledImage = null;
			this.btnSegmenting.ForeColor = Color.LightGoldenrodYellow;
			this.btnSegmenting.Image = Resources.AddCharactersToOcvFontTab;
			this.btnSegmenting.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnSegmenting.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnSegmenting.Latched = false;
			this.btnSegmenting.Name = "btnSegmenting";
			this.btnSegmenting.Pushed = false;
			this.btnSegmenting.PushedBackgroundImage = null;
			this.btnSegmenting.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnSegmenting.TextDecoration.DropShadow = true;
			this.btnSegmenting.Click += new EventHandler(this.OnSegmentingClick);
			// 
			// lblTrain
			// 
			this.lblTrain.BackColor = Color.Transparent;
			this.lblTrain.Border.Effect = TelvarenBorderEffect.None;
			this.lblTrain.Border.IndentSize = 0;
			this.lblTrain.Border.Shape = TelvarenBorderShape.Rectangle;
			this.lblTrain.Border.Size = 0;
			this.lblTrain.TelvarenImage = null;
			resources.ApplyResources(this.lblTrain, "lblTrain");
			this.lblTrain.ForeColor = Color.LightGoldenrodYellow;
			this.lblTrain.Image = null;
			this.lblTrain.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblTrain.Name = "lblTrain";
			this.lblTrain.TextAlign = TelvarenAlignment.MiddleLeft;
			// 
			// lblPolarity
			// 
			this.lblPolarity.BackColor = Color.Transparent;
			this.lblPolarity.Border.Effect = TelvarenBorderEffect.None;
			this.lblPolarity.Border.IndentSize = 0;
			this.lblPolarity.Border.Shape = TelvarenBorderShape.Rectangle;
			this.lblPolarity.Border.Size = 0;
			this.lblPolarity.TelvarenImage = null;
			resources.ApplyResources(this.lblPolarity, "lblPolarity");
			this.lblPolarity.ForeColor = Color.LightGoldenrodYellow;
			this.lblPolarity.Image = null;
			this.lblPolarity.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblPolarity.Name = "lblPolarity";
			this.lblPolarity.TextAlign = TelvarenAlignment.MiddleLeft;
			// 
			// lblFontName
			// 
			this.lblFontName.BackColor = Color.Transparent;
			this.lblFontName.Border.Effect = TelvarenBorderEffect.None;
			this.lblFontName.Border.IndentSize = 0;
			this.lblFontName.Border.Shape = TelvarenBorderShape.Rectangle;
			this.lblFontName.Border.Size = 0;
			this.lblFontName.TelvarenImage = null;
			resources.ApplyResources(this.lblFontName, "lblFontName");
			this.lblFontName.ForeColor = Color.LightGoldenrodYellow;
			this.lblFontName.Image = null;
			this.lblFontName.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblFontName.Name = "lblFontName";
			this.lblFontName.TextAlign = TelvarenAlignment.MiddleLeft;
			// 
			// txtFontName
			// 
			resources.ApplyResources(this.txtFontName, "txtFontName");
			this.txtFontName.BackColor = Color.Gainsboro;
			this.txtFontName.Border.Effect = TelvarenBorderEffect.None;
			this.txtFontName.Border.IndentSize = 1;
			this.txtFontName.Border.Margin = 1;
			this.txtFontName.TelvarenImage = null;
			this.txtFontName.DoubleClickEnabled = true;
			this.txtFontName.ForeColor = Color.Black;
			this.txtFontName.Image = null;
			this.txtFontName.ImageAlign = TelvarenAlignment.MiddleRight;
			this.txtFontName.Name = "txtFontName";
			this.txtFontName.TextAlign = TelvarenAlignment.MiddleCenter;
			this.txtFontName.Click += new EventHandler(this.OnEditFontEvent);
			// 
			// btnEditFontName
			// 
			resources.ApplyResources(this.btnEditFontName, "btnEditFontName");
			this.btnEditFontName.BackColor = Color.FromArgb(90, 98, 119);
			this.btnEditFontName.TelvarenDisabledImage = null;
			this.btnEditFontName.DisabledForeColor = Color.Gray;
			this.btnEditFontName.DisabledImage = null;
			this.btnEditFontName.ForeColor = Color.LightGoldenrodYellow;
			this.btnEditFontName.Image = Resources.OcvEditString;
			this.btnEditFontName.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnEditFontName.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnEditFontName.Latched = false;
			this.btnEditFontName.Name = "btnEditFontName";
			this.btnEditFontName.Pushed = false;
			this.btnEditFontName.PushedBackgroundImage = null;
			this.btnEditFontName.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnEditFontName.TextDecoration.DropShadow = true;
			this.btnEditFontName.Click += new EventHandler(this.OnEditFontEvent);
			// 
			// lblPanelTitle
			// 
			resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
			this.lblPanelTitle.BackColor = Color.FromArgb(73, 80, 89);
			this.lblPanelTitle.Border.Effect = TelvarenBorderEffect.None;
			this.lblPanelTitle.Border.Inset = true;
			this.lblPanelTitle.Border.Margin = 0;
			this.lblPanelTitle.Border.Shape = TelvarenBorderShape.RoundedTop;
			this.lblPanelTitle.Border.Size = 0;
			this.lblPanelTitle.TelvarenImage = null;
			this.lblPanelTitle.ForeColor = Color.LightGoldenrodYellow;
			this.lblPanelTitle.Image = null;
			this.lblPanelTitle.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblPanelTitle.Name = "lblPanelTitle";
			this.lblPanelTitle.TabStop = false;
			this.lblPanelTitle.TextAlign = TelvarenAlignment.MiddleCenter;
			this.lblPanelTitle.TextDecoration.DropShadow = true;
			// 
			// TelvarenOcvFontTrainingTab
			// 
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.lblPanelTitle);
			this.Controls.Add(this.optTrain);
			this.Controls.Add(this.optPolarity);
			this.Controls.Add(this.btnSegmenting);
			this.Controls.Add(this.lblTrain);
			this.Controls.Add(this.lblPolarity);
			this.Controls.Add(this.lblFontName);
			this.Controls.Add(this.txtFontName);
			this.Controls.Add(this.btnEditFontName);
			this.Name = "TelvarenOcvFontTrainingTab";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		#endregion
	}
}
