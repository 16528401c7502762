/*
 * Provides a find-and-replace window for the text editor given through Subject. Each time the
 * window is shown, the option properties are copied into the check boxes. Control_Changed copies
 * check-box changes back and also handles the three buttons. Every action builds a fresh Regex
 * from the find text and the options through GetRegEx. FindNext searches outward from the editor's
 * selection, Replace swaps the selection when it matches, and ReplaceAll rewrites every match in
 * one pass. Subject must be set before a button is pressed, since these methods read it directly.
 */
using ICSharpCode.AvalonEdit;
using System;
using System.ComponentModel;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
    public class CogSearchReplaceDialog : System.Windows.Forms.Form
    {
		private Cognex.VisionPro.Implementation.CogSimpleLabel lblFind;
		private Cognex.VisionPro.Implementation.CogSimpleTextBox txtFind;
		private Cognex.VisionPro.Implementation.CogSimpleTextBox txtReplace;
		private Cognex.VisionPro.Implementation.CogSimpleLabel lblReplace;
		private Cognex.VisionPro.Implementation.CogSimpleGroupBox grpFindOptions;
		private Cognex.VisionPro.Implementation.CogSimpleCheckBox chkPromptOnReplace;
		private Cognex.VisionPro.Implementation.CogSimpleCheckBox chkUseRegex;
		private Cognex.VisionPro.Implementation.CogSimpleCheckBox chkWholeWord;
		private Cognex.VisionPro.Implementation.CogSimpleCheckBox chkMatchCase;
		private Cognex.VisionPro.Implementation.CogSimpleButton btnFindNext;
		private Cognex.VisionPro.Implementation.CogSimpleButton btnReplace;
		private Cognex.VisionPro.Implementation.CogSimpleButton btnReplaceAll;
		private Cognex.VisionPro.Implementation.CogSimpleCheckBox chkSearchUp;

		public enum SearchModes
		{
			FromCursor,
			EntireScope
		};

		public string SearchText
		{
			get
			{
				return this.txtFind.Text;
			}
			set
			{
				this.txtFind.Text = value;
			}
		}

		public string ReplaceText
		{
			get
			{
				return this.txtReplace.Text;
			}
			set
			{
				this.txtReplace.Text = value;
			}
		}

		private TextEditor _subject;
		public TextEditor Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

		public bool ShowReplace { get; set; }

		public bool MatchCase { get; set; }
		public bool MatchWholeWord { get; set; }
		public bool SearchUp { get; set; }
		public bool UseRegex { get; set; }
		public bool PromptOnReplace { get; set; }
		private int _lastSearchIndex = 0;

		public CogSearchReplaceDialog()
        {
			this.InitializeComponent();
        }

		/// <summary>
		/// Forward searches start at the end of the selection so the current hit is not found
		/// again; for a selection at 10 with length 3, the search starts at 13. Right-to-left
		/// searches start at the selection start and scan backward. If nothing is found, it retries
		/// once from the far end of the text, so the search wraps around.
		/// </summary>
		private bool FindNext()
		{
			Regex regex = GetRegEx();
			// Determine possible search range
			var startIndex = this._subject.SelectionStart;
			if (!regex.Options.HasFlag(RegexOptions.RightToLeft))
			{
				startIndex = this._subject.SelectionStart + this._subject.SelectionLength;
			}

			Match match = regex.Match(this._subject.Text, startIndex);
			if (!match.Success)
			{
				if (regex.Options.HasFlag(RegexOptions.RightToLeft))
				{
					match = regex.Match(this._subject.Text, this._subject.Text.Length); // Start at end
				}
				else
				{
					match = regex.Match(this._subject.Text, 0); // Start at beginning
				}
			}

			if (match.Success)
			{
				this.HighlightSpan(match.Index, match.Length);
			}
			return match.Success;
		}

		/// <summary>
		/// Text is replaced only when the pattern covers the whole selection, matching at index 0
		/// with the selection's full length. Selecting "cats" while searching "cat" matches only
		/// part of it, so nothing changes and the method just moves on to the next hit.
		/// </summary>
		public bool Replace()
		{
			var regex = GetRegEx();
			var selectionText = this._subject.Text.Substring(this._subject.SelectionStart, this._subject.SelectionLength);
			var match = regex.Match(selectionText);
			var replaceOccurred = false;
			var dialogResult = DialogResult.OK;

			if (match.Success && match.Index == 0 && match.Length == selectionText.Length)
			{
				if (this.PromptOnReplace)
				{
					dialogResult = MessageBox.Show("Replace occurrence?", "Replace?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					// Cancelling returns before FindNext runs, so the selection stays where it is.
					if (dialogResult == DialogResult.Cancel)
					{
						return false;
					}
				}

				this._subject.Document.Replace(this._subject.SelectionStart, this._subject.SelectionLength, this.ReplaceText);
				replaceOccurred = true;
			}

			// FindNext always runs to move to the next hit. The beep sounds only when nothing was
			// replaced and nothing more was found.
			if (!this.FindNext() && !replaceOccurred)
			{
				System.Media.SystemSounds.Beep.Play();
			}
			return replaceOccurred;
		}

		public void ReplaceAll()
		{
			var dialogResult = MessageBox.Show($@"Are you sure you want to Replace All occurences of ""{this.SearchText}"" with ""{this.ReplaceText}""?", "Replace All", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.OK)
			{
				// Left-to-right is forced so that matches come in ascending order, which the
				// running offset below depends on.
				Regex regex = GetRegEx(true);

				var indexChange = 0;
				_subject.BeginChange();
				// The matches are taken from the string read at this point, and strings are
				// immutable, so the edits below do not change the match list.
				foreach (Match match in regex.Matches(this._subject.Text))
				{
					this._subject.Document.Replace(indexChange + match.Index, match.Length, this.txtReplace.Text);

					// This shifts later offsets by the net growth of earlier replacements.
					// Replacing "ab" with "xyz" in "ab ab" gives 0, then 1: the second match,
					// found at 3, is replaced at 4.
					indexChange += this.txtReplace.Text.Length - match.Length;
				}
				_subject.EndChange();
			}
		}

		/// <summary>
		/// The leftToRight flag overrides SearchUp. RegexOptions.IgnoreCase is added unless
		/// MatchCase is set.
		/// </summary>
		private Regex GetRegEx(bool leftToRight = false)
		{
			RegexOptions options = RegexOptions.None;
			if (this.SearchUp && !leftToRight)
			{
				options |= RegexOptions.RightToLeft;
			}

			if (!this.MatchCase)
			{
				options |= RegexOptions.IgnoreCase;
			}


			Regex regex;
			if (this.UseRegex)
			{
				regex = new Regex(this.SearchText, options);
			}
			else
			{
				// Literal text is escaped and whole-word boundaries are added only in this branch.
				// With regex mode on, the pattern is used as typed and MatchWholeWord has no
				// effect.
				var text = Regex.Escape(this.SearchText);
				if (this.MatchWholeWord)
				{
					text = @"\b" + text + @"\b";
				}

				regex = new Regex(text, options);
			}

			return regex;
		}

		private void HighlightSpan(int start, int length)
        {
			// Zero-length matches and spans that run past the end of the document are ignored.
			if (this._subject != null && start >= 0 && length > 0 && start + length <= this._subject.Document.TextLength)
            {
				_subject.Select(start, length);

				// scroll text to correct location
				var line = this._subject.Document.GetLineByOffset(start);
				// The column is found relative to the line's start; offset 105 on a line starting
				// at 100 scrolls to column 5.
				var characterOffset = start - line.Offset;
				_subject.ScrollTo(line.LineNumber, characterOffset);


			}
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
				this.Text = this.ShowReplace ? "Replace" : "Find";
				this.lblReplace.Visible = this.ShowReplace;
				this.txtReplace.Visible = this.ShowReplace;
				this.btnReplace.Visible = this.ShowReplace;
				this.btnReplaceAll.Visible = this.ShowReplace;

				// Setting Checked can raise CheckedChanged, which writes the same value back
				// through Control_Changed.
				this.chkMatchCase.Checked = this.MatchCase;
				this.chkWholeWord.Checked = this.MatchWholeWord;
				this.chkSearchUp.Checked = this.SearchUp;
				this.chkUseRegex.Checked = this.UseRegex;
				this.chkPromptOnReplace.Checked = this.PromptOnReplace;
			}
        }

		public void Control_Changed(object sender, System.EventArgs e)
		{
			if (sender == btnFindNext)
			{
				try
				{
					if (!this.FindNext())
					{
						System.Media.SystemSounds.Beep.Play();
					}
				}
				catch (ArgumentException)
				{
					System.Media.SystemSounds.Beep.Play();
				}
			}
			else if (sender == btnReplace)
			{
				try
				{
					this.Replace();
				}
				catch (ArgumentException)
				{
					System.Media.SystemSounds.Beep.Play();
				}
			}
			else if (sender == btnReplaceAll)
			{
				try
				{
					this.ReplaceAll();
				}
				catch (ArgumentException)
				{
					System.Media.SystemSounds.Beep.Play();
				}
			}
			else if (sender == chkMatchCase)
			{
				this.MatchCase = this.chkMatchCase.Checked;
			}
			else if (sender == chkWholeWord)
			{
				this.MatchWholeWord = this.chkWholeWord.Checked;
			}
			else if (sender == chkSearchUp)
			{
				this.SearchUp = this.chkSearchUp.Checked;
			}
			else if (sender == chkUseRegex)
			{
				this.UseRegex = this.chkUseRegex.Checked;
			}
			else if (sender == chkPromptOnReplace)
			{
				this.PromptOnReplace = this.chkPromptOnReplace.Checked;
			}
		}

		#region Windows Form Designer generated code

		private void CogSearchReplaceDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cancelling the close and hiding the window keeps this instance and its settings for
			// the next time it is shown.
			e.Cancel = true;
			this.Hide();
		}

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblFind = new Cognex.VisionPro.Implementation.CogSimpleLabel();
			this.txtFind = new Cognex.VisionPro.Implementation.CogSimpleTextBox();
			this.txtReplace = new Cognex.VisionPro.Implementation.CogSimpleTextBox();
			this.lblReplace = new Cognex.VisionPro.Implementation.CogSimpleLabel();
			this.grpFindOptions = new Cognex.VisionPro.Implementation.CogSimpleGroupBox();
			this.chkSearchUp = new Cognex.VisionPro.Implementation.CogSimpleCheckBox();
			this.chkPromptOnReplace = new Cognex.VisionPro.Implementation.CogSimpleCheckBox();
			this.chkUseRegex = new Cognex.VisionPro.Implementation.CogSimpleCheckBox();
			this.chkWholeWord = new Cognex.VisionPro.Implementation.CogSimpleCheckBox();
			this.chkMatchCase = new Cognex.VisionPro.Implementation.CogSimpleCheckBox();
			this.btnFindNext = new Cognex.VisionPro.Implementation.CogSimpleButton();
			this.btnReplace = new Cognex.VisionPro.Implementation.CogSimpleButton();
			this.btnReplaceAll = new Cognex.VisionPro.Implementation.CogSimpleButton();
			this.grpFindOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.AutoSize = true;
			this.lblFind.Location = new System.Drawing.Point(12, 9);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(62, 15);
			this.lblFind.TabIndex = 0;
			this.lblFind.Text = "Find what:";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(16, 29);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(252, 23);
			this.txtFind.TabIndex = 1;
			this.txtFind.TextChanged += Control_Changed;
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(16, 75);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(252, 23);
			this.txtReplace.TabIndex = 3;
			this.txtReplace.TextChanged += Control_Changed;
			// 
			// lblReplace
			// 
			this.lblReplace.AutoSize = true;
			this.lblReplace.Location = new System.Drawing.Point(12, 55);
			this.lblReplace.Name = "lblReplace";
			this.lblReplace.Size = new System.Drawing.Size(77, 15);
			this.lblReplace.TabIndex = 2;
			this.lblReplace.Text = "Replace with:";
			// 
			// grpFindOptions
			// 
			this.grpFindOptions.Controls.Add(this.chkSearchUp);
			this.grpFindOptions.Controls.Add(this.chkPromptOnReplace);
			this.grpFindOptions.Controls.Add(this.chkUseRegex);
			this.grpFindOptions.Controls.Add(this.chkWholeWord);
			this.grpFindOptions.Controls.Add(this.chkMatchCase);
			this.grpFindOptions.Location = new System.Drawing.Point(4, 110);
			this.grpFindOptions.Name = "grpFindOptions";
			this.grpFindOptions.Size = new System.Drawing.Size(264, 147);
			this.grpFindOptions.TabIndex = 6;
			this.grpFindOptions.TabStop = false;
			this.grpFindOptions.Text = "Find Options";
			// 
			// chkSearchUp
			// 
			this.chkSearchUp.AutoSize = true;
			this.chkSearchUp.Location = new System.Drawing.Point(13, 71);
			this.chkSearchUp.Name = "chkSearchUp";
			this.chkSearchUp.Size = new System.Drawing.Size(78, 19);
			this.chkSearchUp.TabIndex = 4;
			this.chkSearchUp.Text = "Search up";
			this.chkSearchUp.UseVisualStyleBackColor = true;
			this.chkSearchUp.CheckedChanged += Control_Changed;
			// 
			// chkPromptOnReplace
			// 
			this.chkPromptOnReplace.AutoSize = true;
			this.chkPromptOnReplace.Location = new System.Drawing.Point(14, 121);
			this.chkPromptOnReplace.Name = "chkPromptOnReplace";
			this.chkPromptOnReplace.Size = new System.Drawing.Size(124, 19);
			this.chkPromptOnReplace.TabIndex = 3;
			this.chkPromptOnReplace.Text = "Prompt on replace";
			this.chkPromptOnReplace.UseVisualStyleBackColor = true;
			this.chkPromptOnReplace.CheckedChanged += Control_Changed;
			// 
			// chkUseRegex
			// 
			this.chkUseRegex.AutoSize = true;
			this.chkUseRegex.Location = new System.Drawing.Point(13, 96);
			this.chkUseRegex.Name = "chkUseRegex";
			this.chkUseRegex.Size = new System.Drawing.Size(148, 19);
			this.chkUseRegex.TabIndex = 2;
			this.chkUseRegex.Text = "Use regular expressions";
			this.chkUseRegex.UseVisualStyleBackColor = true;
			this.chkUseRegex.CheckedChanged += Control_Changed;
			// 
			// chkWholeWord
			// 
			this.chkWholeWord.AutoSize = true;
			this.chkWholeWord.Location = new System.Drawing.Point(13, 46);
			this.chkWholeWord.Name = "chkWholeWord";
			this.chkWholeWord.Size = new System.Drawing.Size(125, 19);
			this.chkWholeWord.TabIndex = 1;
			this.chkWholeWord.Text = "Match whole word";
			this.chkWholeWord.UseVisualStyleBackColor = true;
			this.chkWholeWord.CheckedChanged += Control_Changed;
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.AutoSize = true;
			this.chkMatchCase.Location = new System.Drawing.Point(13, 21);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(86, 19);
			this.chkMatchCase.TabIndex = 0;
			this.chkMatchCase.Text = "Match case";
			this.chkMatchCase.UseVisualStyleBackColor = true;
			this.chkMatchCase.CheckedChanged += Control_Changed;
			// 
			// btnFindNext
			// 
			this.btnFindNext.Location = new System.Drawing.Point(73, 263);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(92, 23);
			this.btnFindNext.TabIndex = 7;
			this.btnFindNext.Text = "&Find Next";
			this.btnFindNext.UseVisualStyleBackColor = true;
			this.btnFindNext.Click += Control_Changed;
			// 
			// btnReplace
			// 
			this.btnReplace.Location = new System.Drawing.Point(171, 263);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Size = new System.Drawing.Size(92, 23);
			this.btnReplace.TabIndex = 8;
			this.btnReplace.Text = "&Replace";
			this.btnReplace.UseVisualStyleBackColor = true;
			this.btnReplace.Click += Control_Changed;
			// 
			// btnReplaceAll
			// 
			this.btnReplaceAll.Location = new System.Drawing.Point(171, 292);
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.Size = new System.Drawing.Size(92, 23);
			this.btnReplaceAll.TabIndex = 9;
			this.btnReplaceAll.Text = "Replace &All";
			this.btnReplaceAll.UseVisualStyleBackColor = true;
			this.btnReplaceAll.Click += Control_Changed;
			// 
			// CogSearchReplaceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(278, 324);
			this.Controls.Add(this.btnReplaceAll);
			this.Controls.Add(this.btnReplace);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.grpFindOptions);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.lblReplace);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.lblFind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CogSearchReplaceDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find / Replace";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CogSearchReplaceDialog_FormClosing);
			this.grpFindOptions.ResumeLayout(false);
			this.grpFindOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
