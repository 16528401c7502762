using System;
using System.Drawing;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
	/// <summary>
	/// Screen of the font trainer on which the characters of the search region are segmented: it
	/// shows the image with the segment graphics and the segment string, and passes the Segment,
	/// Modify, Relabel, Delete and Add to font buttons to the trainer's controller. The training tab
	/// pushes the enabled states, the string and the graphics while this screen is current.
	/// </summary>
	internal class TelvarenOcvFontSegmentingScreen : TelvarenScreen
	{
		private readonly TelvarenOcvOcrFontTrainerScreen _trainer;
		private readonly TelvarenViewControl _viewControl = new TelvarenViewControl();
		private readonly TelvarenLabel _lblSegmentString = new TelvarenLabel();
		private readonly TelvarenButton _btnSegment = new TelvarenButton();
		private readonly TelvarenButton _btnModify = new TelvarenButton();
		private readonly TelvarenButton _btnRelabel = new TelvarenButton();
		private readonly TelvarenButton _btnDelete = new TelvarenButton();
		private readonly TelvarenButton _btnAddToFont = new TelvarenButton();
		private readonly TelvarenButton _btnDone = new TelvarenButton();
		private TelvarenView _imageOnly;
		private TelvarenGraphicsView _graphicsView;

		public TelvarenOcvFontSegmentingScreen(TelvarenOcvOcrFontTrainerScreen trainer)
		{
			if (trainer == null)
				throw new ArgumentNullException("trainer");
			_trainer = trainer;

			TelvarenButton[] buttons = { _btnSegment, _btnModify, _btnRelabel, _btnDelete, _btnAddToFont, _btnDone };
			string[] texts = { "Segment", "Modify", "Relabel", "Delete", "Add to Font", "Done" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = texts[i];
				buttons[i].Size = new Size(110, 40);
				buttons[i].Location = new Point(8 + i * 116, 8);
				Controls.Add(buttons[i]);
			}
			_lblSegmentString.Location = new Point(8, 56);
			_lblSegmentString.Size = new Size(6 * 116 - 6, 24);
			_lblSegmentString.ForeColor = Color.White;
			_lblSegmentString.Text = trainer.SegmentString;
			Controls.Add(_lblSegmentString);
			_viewControl.Location = new Point(8, 88);
			_viewControl.Size = new Size(6 * 116 - 6, 400);
			Controls.Add(_viewControl);

			_btnSegment.Click += delegate { _trainer.Controller.OnSegmentButtonClick(); };
			_btnModify.Click += delegate { _trainer.Controller.OnModifySegmentButtonClick(); };
			_btnRelabel.Click += delegate { _trainer.Controller.OnRelabelSegmentRequest(); };
			_btnDelete.Click += delegate { _trainer.Controller.OnDeleteSegmentRequest(); };
			_btnAddToFont.Click += delegate { _trainer.Controller.OnAddToFontButtonClick(); };
			_btnDone.Click += delegate { Close(TelvarenDialogResult.Ok); };

			SegmentAdjustmentsEnabled = trainer.SegmentAdjustmentsEnabled;
			AddToFontEnabled = trainer.AddToFontEnabled;
			SegmentEnabled = trainer.SegmentEnabled;
			CreateImageView();
			Graphics = trainer.SegmentGraphics;
		}

		/// <summary>Modify, Relabel and Delete act on segments that were found.</summary>
		public bool SegmentAdjustmentsEnabled
		{
			get { return _btnModify.Enabled; }
			set { _btnModify.Enabled = _btnRelabel.Enabled = _btnDelete.Enabled = value; }
		}

		public bool AddToFontEnabled
		{
			get { return _btnAddToFont.Enabled; }
			set { _btnAddToFont.Enabled = value; }
		}

		public bool SegmentEnabled
		{
			get { return _btnSegment.Enabled; }
			set { _btnSegment.Enabled = value; }
		}

		public string SegmentString
		{
			get { return _lblSegmentString.Text; }
			set { _lblSegmentString.Text = value; }
		}

		/// <summary>The segment graphics drawn over the image (none when null).</summary>
		public ITelvarenGraphic[] Graphics
		{
			get { return _graphicsView == null ? null : _graphicsView.Content as ITelvarenGraphic[]; }
			set
			{
				if (_graphicsView != null)
					_graphicsView.Content = value ?? new ITelvarenGraphic[0];
			}
		}

		/// <summary>
		/// Shows the sensor's image with a read-only graphics view over it, as the trainer's own
		/// graphics editing does.
		/// </summary>
		private void CreateImageView()
		{
			_imageOnly = TelvarenOcvUtilities.CreateView(_trainer.Services, "ImageOnly") as TelvarenView;
			TelvarenView imageView = TelvarenOcvUtilities.FindImageView(_imageOnly);
			if (imageView == null)
				return;
			TelvarenAggregateView aggregateView = new TelvarenAggregateView(null);
			aggregateView.UpdateControl = (ITelvarenUpdateControl)_trainer.Services.GetService(typeof(ITelvarenUpdateControl));
			_graphicsView = new TelvarenGraphicsView(null);
			_graphicsView.AllowEditing = false;
			_graphicsView.BaseView = imageView;
			aggregateView.AddView(imageView);
			aggregateView.AddView(_graphicsView);
			_viewControl.View = aggregateView;
		}

		protected override void OnClosed()
		{
			if (_viewControl.View != null)
			{
				((IDisposable)_viewControl.View).Dispose();
				_viewControl.View = null;
			}
			if (_imageOnly != null)
			{
				_imageOnly.Dispose();
				_imageOnly = null;
			}
			base.OnClosed();
		}
	}
}
