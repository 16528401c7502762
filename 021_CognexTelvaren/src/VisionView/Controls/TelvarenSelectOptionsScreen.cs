/*
 * Lets the user pick one string from a list. The static Show method reuses one shared screen, and
 * builds a new one when the application culture differs from the culture that screen captured.
 * Show fills the list through Initialize, displays the screen in the parent container, and on
 * close passes the result, index and text to the caller's callback. OK, Enter and a double-click
 * on the list store the selected row; Cancel and Escape close with Cancel. After each Initialize,
 * the next paint of the group box widens the screen to fit the longest option.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.VisionView.Controls
{
	/// <summary>
	/// Summary description for TelvarenSelectOptionsScreen.
	/// </summary>
	public class TelvarenSelectOptionsScreen : TelvarenScreen
	{
		#region Private members

		/// <summary>
		/// Shared instance used by Show and Cancel; it is created when the type loads and replaced
		/// by Show when the culture changes.
		/// </summary>
		private static TelvarenSelectOptionsScreen __listSelectionScreen = new TelvarenSelectOptionsScreen();

		private string _selectedText;
		private int _selectedIndex;

		/// <summary>
		/// Captured when the screen is constructed; Show compares it with the current culture to
		/// decide whether to rebuild.
		/// </summary>
		private CultureInfo _culture = TelvarenApplication.Culture;
		/// <summary>
		/// Set by Initialize and cleared by grpKeyboard_Paint, so the width is measured once per
		/// set of options.
		/// </summary>
		private bool _recalculateWidth = true;
		/// <summary>
		/// Designer width, recorded before any resize; it is the lower bound for every later width.
		/// </summary>
		private int _createdWidth;

        private System.ComponentModel.IContainer components;
		private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
		private Cognex.Telvaren.Controls.TelvarenButton btnOk;
		private Cognex.Telvaren.Controls.TelvarenGroupBox grpKeyboard;
        private TelvarenListBox lstOptions;
        #endregion

		#region Constructor

        public TelvarenSelectOptionsScreen() : base(false)
        {
            InitializeComponent();
            
            this.Dock = DockStyle.Right;
            _createdWidth = Width;
            
            grpKeyboard.Paint += grpKeyboard_Paint;
        }
		
        #endregion

		#region Public interface

        public void Initialize(int selectedIndex, string[] options)
		{
			try
			{
				_selectedIndex = selectedIndex;
				// An index outside the array throws and the catch falls back to row 0, e.g. index
				// 5 with three options gives index 0 and options[0]; an array that throws even at
				// 0 leaves the text empty.
				_selectedText = options[selectedIndex];
			}
			catch
			{
				_selectedIndex = 0;
				try
				{
					_selectedText = options[0];
				}
				catch
				{
					_selectedText = String.Empty;
				}
			}
			
			lstOptions.Clear();
			lstOptions.BeginUpdate();
			foreach (string text in options)
			{
				lstOptions.AddTextItem(text);
			}
		    lstOptions.Update();
			lstOptions.EndUpdate();
			
			lstOptions.SelectItemInRow(selectedIndex, true);
			lstOptions.MakeRowVisible(selectedIndex, false);
			// Makes the next paint recompute the width for the new items.
			_recalculateWidth = true;
		}
		
        public delegate void EditCompletedHandler(TelvarenDialogResult result, int selectedIndex, string selectedText);
		
        public static void Show(ITelvarenScreenContainer parent, int selectedIndex, string[] options, EditCompletedHandler onClosed)
		{
			// A null or empty list returns without showing anything and without calling onClosed.
			if (options == null || options.Length <= 0)
			{
				return;
			}
			
			int useSelectedIndex = selectedIndex < 0 || selectedIndex >= options.Length
									? 0 : selectedIndex;

			if (__listSelectionScreen == null || __listSelectionScreen._culture != TelvarenApplication.Culture)
			{
				if (__listSelectionScreen != null)
				{
					__listSelectionScreen.Dispose();
					__listSelectionScreen = null;
				}

				__listSelectionScreen = new TelvarenSelectOptionsScreen();
			}

			// With no screen available, the caller still gets Abort with the clamped index and its
			// text.
			if (__listSelectionScreen == null)
			{
				if (onClosed != null)
				{
					onClosed(TelvarenDialogResult.Abort, useSelectedIndex, options[useSelectedIndex]);
				}
				return;
			}

			__listSelectionScreen.Initialize(useSelectedIndex, options);

			// The callback reads the shared screen's properties when it runs, so it sees whatever
			// btnOk_Click stored, or the Initialize values after Cancel.
			parent.ShowScreen(__listSelectionScreen, delegate(TelvarenDialogResult result) 
			{
				if (onClosed != null)
				{
                    onClosed(result, __listSelectionScreen.SelectedIndex, __listSelectionScreen.SelectedText);
				}
			});			
		}

        /// <summary>
        /// Closes the shared screen with the given result; any exception from Close is ignored.
        /// </summary>
        public static void Cancel(TelvarenDialogResult result)
        {
            try
            {
                __listSelectionScreen.Close(result);
            }
            catch { }
        }
        
        public int SelectedIndex
		{
			get { return _selectedIndex; }
		}
		
        public string SelectedText
		{
			get { return _selectedText; }
		}

		#endregion

		#region Event handlers
		
		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// With no selected row the indexer throws, and the catch reports index -1, empty
				// text and Cancel.
				_selectedIndex = lstOptions.SelectedRows[0];
                _selectedText = lstOptions.Items[_selectedIndex].ToString();

                Close(TelvarenDialogResult.OK);
			}
			catch
			{
				_selectedIndex = -1;
				_selectedText = String.Empty;

				Close(TelvarenDialogResult.Cancel);
			}
		}
		
        /// <summary>
        /// Leaves the Initialize values in place, so the callback gets the starting index and text
        /// with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
		{
			Close(TelvarenDialogResult.Cancel);
		}

		private void grpKeyboard_Resize(object sender, EventArgs e)
		{
			// Keeps the group box no wider than the screen.
			grpKeyboard.Width = Math.Min(Width, grpKeyboard.Width);
		}

		protected override void OnScreenContainerChanged()
		{
			// The constructor docks the screen Right; only an undocked screen is switched to Fill.
			if (Dock == DockStyle.None)
			{
				Dock = DockStyle.Fill;
			}
			
			base.OnScreenContainerChanged();
		}

		private void grpKeyboard_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				if (_recalculateWidth)
				{
					int requiredWidth = 0;
					// Measures each item in a sans-serif font of the list's size and style,
					// keeping the widest rounded up.
					using (Cognex.Telvaren.Drawing.ITelvarenSurface surface = Cognex.Telvaren.Drawing.TelvarenDrawing.CreateSurface(e.Graphics))
					{
						Cognex.Telvaren.Drawing.ITelvarenFont font = Cognex.Telvaren.Drawing.TelvarenFont.Get(Cognex.Telvaren.Drawing.TelvarenFontFamily.SansSerif, lstOptions.Font.Size, lstOptions.Font.Style);
						for (int loop1 = 0; loop1 < lstOptions.Items.Count; ++loop1)
						{
							string text = lstOptions.GetItemText(loop1);
							if (text != null)
							{
								requiredWidth = Math.Max(requiredWidth, 
										   (int)Math.Ceiling(surface.MeasureString(text, font).X));
							}
						}
					}

					// Adds the scroll bar width when the rows overflow the inner height, e.g. 10
					// rows of 50 need 500 pixels.
					if (lstOptions.RowHeight * lstOptions.Items.Count > (lstOptions.Height - 2 * lstOptions.Border.TotalSize))
					{
						requiredWidth += lstOptions.ScrollBarWidth;
					}

					// Adds the space the screen has beyond the list, two borders with margins, and
					// 4 pixels.
					requiredWidth += Width - lstOptions.Width + 2 * (lstOptions.Border.TotalSize + 2 * lstOptions.Border.Margin) + 4;

					// For example, a created width of 300, a required width of 420 and a parent
					// width of 800 give 420.
					Width = Math.Min(Math.Max(_createdWidth, requiredWidth), Parent.Width);
					_recalculateWidth = false;
				}
			}
			catch (Exception ex)
			{
				// On error the flag stays set, so the next paint tries again.
				TelvarenTrace.TraceError("TelvarenSelectOptionsScreen.grpKeyboard_Paint: " + ex.Message);
			}
		}

		private void scrn_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
                // Enter and Escape arrive here as characters; their char codes match the Keys
                // values, so the cast routes them to the same handler. Other characters, such as
                // '&' and '(' whose codes equal Up and Down, are not keys of this screen.
                Keys key = (Keys)e.KeyChar;
                if (key == Keys.Enter || key == Keys.Escape)
                    HandleKeyPress(key);
				// Every character is marked handled, not only Enter and Escape.
				e.Handled = true;
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("txtEntry_KeyPressed", ex);
			}
		}

		private void scrn_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
                // Left unhandled so the key goes on through normal processing.
                e.Handled = false;
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("txtEntry_KeyDown", ex);
			}
		}


		protected override bool InternalProcessCmdKey(ref Message msg, Keys keyData)
		{
            // Only Up and Down return true; Enter and Escape act and then still reach the base
            // handler.
            if (HandleKeyPress(keyData))
			{
				return true;
			}
			
			return base.InternalProcessCmdKey(ref msg, keyData);
		}
		
        private bool HandleKeyPress(Keys key)
		{
			try
			{
				switch (key)
				{
					case Keys.Enter :
						btnOk_Click(this, EventArgs.Empty);
						break;				
				
					case Keys.Escape :
						btnCancel_Click(this, EventArgs.Empty);
						break;		    

	                case Keys.Up:
		                try
		                {
			                // At the first row this asks for row -1, and at the last row for one
			                // past the end; any exception, including one from having no selected
			                // row, is ignored.
			                int idx = lstOptions.SelectedRows[0] - 1;
			                lstOptions.SelectItemInRow(idx, true);
			                lstOptions.MakeRowVisible(idx, false);
		                }
		                catch { }
		                return true;
		                
	                case Keys.Down:
		                try
		                {
			                int idx = lstOptions.SelectedRows[0] + 1;
			                lstOptions.SelectItemInRow(idx, true);
			                lstOptions.MakeRowVisible(idx, false);
		                }
		                catch { }

		                return true;

				}
			}
			catch { }

            return false;
		}

		private void scrn_LostFocus(object sender, EventArgs e)
		{
			// Takes focus back while the screen accepts input, so key events keep arriving.
			if (AcceptUserInput)
			{
				Focus();
			}
		}
		#endregion

		#region Cleanup

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on explicit disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenSelectOptionsScreen));
			this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpKeyboard = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.lstOptions = new TelvarenListBox();
			this.grpKeyboard.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnOk.Border.IndentSize = 0;
			this.btnOk.TelvarenDisabledImage = null;
			this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnOk.DisabledImage = null;
			this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
			this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnOk.Latched = false;
			this.btnOk.Name = "btnOk";
			this.btnOk.Pushed = false;
			this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnOk.TextDecoration.DropShadow = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnCancel.Border.IndentSize = 0;
			this.btnCancel.TelvarenDisabledImage = null;
			this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnCancel.DisabledImage = null;
			this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
			this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnCancel.TextDecoration.DropShadow = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpKeyboard
			// 
			resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
			this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.grpKeyboard.Border.IndentSize = 0;
			this.grpKeyboard.Border.Size = 3;
			this.grpKeyboard.Controls.Add(this.lstOptions);
			this.grpKeyboard.Controls.Add(this.btnOk);
			this.grpKeyboard.Controls.Add(this.btnCancel);
			this.grpKeyboard.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.grpKeyboard.Name = "grpKeyboard";
			this.grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			// 
			// lstOptions
			// 
			this.lstOptions.AllowSelection = true;
			resources.ApplyResources(this.lstOptions, "lstOptions");
			this.lstOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lstOptions.Border.IndentSize = 6;
			this.lstOptions.Border.Inset = true;
			this.lstOptions.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.lstOptions.Border.Size = 1;
			this.lstOptions.DoubleClickEnabled = true;
			this.lstOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
			this.lstOptions.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.lstOptions.MultipleSelection = false;
			this.lstOptions.Name = "lstOptions";
			this.lstOptions.RowHeight = 50F;
			this.lstOptions.ScrollBarWidth = 50;
			this.lstOptions.ShowGrid = true;
			this.lstOptions.SingleSelection = true;
            this.lstOptions.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lstOptions.DoubleMouseDown += new System.EventHandler(this.btnOk_Click);
			// 
			// TelvarenSelectOptionsScreen
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Embossed;
			this.Border.IndentSize = 6;
			this.Border.Inset = true;
			this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.Border.Size = 2;
			this.Controls.Add(this.grpKeyboard);
			this.ForeColor = System.Drawing.Color.Cyan;
			this.Name = "TelvarenSelectOptionsScreen";
			this.QuickTransition = true;
			resources.ApplyResources(this, "$this");
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.scrn_KeyPressed);
			this.LostFocus += new System.EventHandler(this.scrn_LostFocus);
			this.KeyDown += new KeyEventHandler(this.scrn_KeyDown);
			this.grpKeyboard.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
