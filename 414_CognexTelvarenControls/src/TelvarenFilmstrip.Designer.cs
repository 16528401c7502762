using System;
using System.ComponentModel;
using System.Drawing;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.Controls {
	public partial class TelvarenFilmstrip {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private TelvarenButton _previousButton;
		private TelvarenButton _freezeButton;
		private TelvarenButton _nextButton;
		private TelvarenButton _clearButton;
		private TelvarenButton _saveButton;
		private TelvarenFilmstripControl _filmstrip;
		private TelvarenFilmstripSummaryBar _summaryBar;
		private System.Windows.Forms.Timer frozenAnimationTimer;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				ResultsQueue = null;
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this._previousButton = new TelvarenButton();
			this._freezeButton = new TelvarenButton();
			this._nextButton = new TelvarenButton();
			this._clearButton = new TelvarenButton();
			this._saveButton = new TelvarenButton();
			this._filmstrip = new TelvarenFilmstripControl();
			this._summaryBar = new TelvarenFilmstripSummaryBar();
			this.frozenAnimationTimer = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// _previousButton
			// 
			this._previousButton.BackColor = System.Drawing.Color.FromArgb( 140, ((Int32)( ( (Byte)( 140 ) ) )), ((Int32)( ( (Byte)( 140 ) ) )) );
			this._previousButton.Border.IndentSize = 0;
			this._previousButton.DisabledForeColor = System.Drawing.Color.DarkGray;
			this._previousButton.DisabledImage = null;
			this._previousButton.Enabled = false;
			this._previousButton.Image = null;
			this._previousButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._previousButton.Location = new System.Drawing.Point( 0, 0 );
			this._previousButton.Name = "_previousButton";
			this._previousButton.Pushed = false;
			this._previousButton.PushedBackgroundImage = null;
			this._previousButton.Size = new System.Drawing.Size( 120, 50 );
			this._previousButton.TabIndex = 0;
			this._previousButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._previousButton.Click += new System.EventHandler( this.previousButton_Click );
			// 
			// _freezeButton
			// 
			this._freezeButton.BackColor = System.Drawing.Color.FromArgb( 140, ((Int32)( ( (Byte)( 140 ) ) )), ((Int32)( ( (Byte)( 140 ) ) )) );
			this._freezeButton.Border.IndentSize = 0;
			this._freezeButton.DisabledForeColor = System.Drawing.Color.DarkGray;
			this._freezeButton.DisabledImage = null;
			this._freezeButton.Enabled = false;
			this._freezeButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this._freezeButton.Image = null;
			this._freezeButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._freezeButton.Location = new System.Drawing.Point( 0, 0 );
			this._freezeButton.Name = "_freezeButton";
			this._freezeButton.Pushed = false;
			this._freezeButton.PushedBackgroundImage = null;
			this._freezeButton.Size = new System.Drawing.Size( 120, 50 );
			this._freezeButton.TabIndex = 1;
			this._freezeButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._freezeButton.TextDecoration.GlowSize = 12;
			this._freezeButton.Click += new System.EventHandler( this.freezeButton_Click );
			// 
			// _nextButton
			// 
			this._nextButton.BackColor = System.Drawing.Color.FromArgb( 140, ((Int32)( ( (Byte)( 140 ) ) )), ((Int32)( ( (Byte)( 140 ) ) )) );
			this._nextButton.Border.IndentSize = 0;
			this._nextButton.DisabledForeColor = System.Drawing.Color.DarkGray;
			this._nextButton.DisabledImage = null;
			this._nextButton.Enabled = false;
			this._nextButton.Image = null;
			this._nextButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._nextButton.Location = new System.Drawing.Point( 0, 0 );
			this._nextButton.Name = "_nextButton";
			this._nextButton.Pushed = false;
			this._nextButton.PushedBackgroundImage = null;
			this._nextButton.Size = new System.Drawing.Size( 120, 50 );
			this._nextButton.TabIndex = 2;
			this._nextButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._nextButton.Click += new System.EventHandler( this.nextButton_Click );
			// 
			// _clearButton
			// 
			this._clearButton.BackColor = System.Drawing.Color.FromArgb( 140, ((Int32)( ( (Byte)( 140 ) ) )), ((Int32)( ( (Byte)( 140 ) ) )) );
			this._clearButton.Border.IndentSize = 0;
			this._clearButton.DisabledForeColor = System.Drawing.Color.DarkGray;
			this._clearButton.DisabledImage = null;
			this._clearButton.Enabled = false;
			this._clearButton.Image = null;
			this._clearButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._clearButton.Location = new System.Drawing.Point( 0, 0 );
			this._clearButton.Name = "_clearButton";
			this._clearButton.Pushed = false;
			this._clearButton.PushedBackgroundImage = null;
			this._clearButton.Secured = true;
			this._clearButton.Size = new System.Drawing.Size( 120, 50 );
			this._clearButton.TabIndex = 3;
			this._clearButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._clearButton.Click += new System.EventHandler( this.clearButton_Click );
			// 
			// _saveButton
			// 
			this._saveButton.BackColor = System.Drawing.Color.FromArgb( 140, ((Int32)( ( (Byte)( 140 ) ) )), ((Int32)( ( (Byte)( 140 ) ) )) );
			this._saveButton.Border.IndentSize = 0;
			this._saveButton.DisabledForeColor = System.Drawing.Color.DarkGray;
			this._saveButton.DisabledImage = null;
			this._saveButton.Enabled = false;
			this._saveButton.Image = null;
			this._saveButton.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._saveButton.Location = new System.Drawing.Point( 0, 0 );
			this._saveButton.Name = "_saveButton";
			this._saveButton.Pushed = false;
			this._saveButton.PushedBackgroundImage = null;
			this._saveButton.Secured = true;
			this._saveButton.Size = new System.Drawing.Size( 120, 50 );
			this._saveButton.TabIndex = 4;
			this._saveButton.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this._saveButton.Click += new System.EventHandler( this.saveButton_Click );
			// 
			// _filmstrip
			// 
			this._filmstrip.SelectedIndexChanged += new System.EventHandler( this._filmstrip_SelectedIndexChanged );
			// 
			// _summaryBar
			// 
			this._summaryBar.Filmstrip = this._filmstrip;
			this._summaryBar.Size = new System.Drawing.Size( 300, 4 );
			// 
			// frozenAnimationTimer
			// 
			this.frozenAnimationTimer.Interval = 500;
			this.frozenAnimationTimer.Tick += new System.EventHandler( this.frozenAnimationTimer_Tick );
			// 
			// Filmstrip
			// 
			this.Controls.Add( this._previousButton );
			this.Controls.Add( this._freezeButton );
			this.Controls.Add( this._nextButton );
			this.Controls.Add( this._clearButton );
			this.Controls.Add( this._saveButton );
			this.Controls.Add( this._filmstrip );
			this.Controls.Add( this._summaryBar );
			this.Name = "TelvarenFilmstrip";
			this.Size = new System.Drawing.Size( 474, 54 );
			this.ResumeLayout( false );
			this.components.Add(this.frozenAnimationTimer);
		}
		#endregion
	}
}
