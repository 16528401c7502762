using System;
using System.Windows.Forms;
using Cognex.VisionPro.ApplicationWizard.Implementation;
using System.Collections;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ApplicationWizard.Implementation.Internal;
using Cognex.VisionPro.ApplicationWizard.Resources;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	///<summary>
	/// CogWizardPage is a Windows user control. Designers may subclass it to 
	/// create a new wizard page..
	///</summary>
	public class CogWizardPage : System.Windows.Forms.UserControl, IWizardPage
	{
		#region Fields

		private Label _description;
		private Label _sizeCalculator;
		private Panel _descriptionPanel;
		private TextBox _lineParser;

		private readonly CogDesignerApplicationInfo _appInfo;
		private readonly CogStepSizeConstants _stepSize;
		#endregion Fields
		
		#region Constructors

		/// <summary>
		/// The parameterless form builds a default application info and a Major step, which lets
		/// the page be created without arguments.
		/// </summary>
		public CogWizardPage() : this(new CogDesignerApplicationInfo(), CogStepSizeConstants.Major)
		{
		}

		///<summary>
		/// Constructor. Initializes the wizard page.
		///</summary>
		protected CogWizardPage(CogDesignerApplicationInfo appInfo, CogStepSizeConstants stepSize)
		{
			// Checked before InitializeComponent so no controls are built for an invalid page.
			if (appInfo == null)
			{
				throw new ArgumentNullException("appInfo");
			}
			InitializeComponent();
			localizeGUI();
			
			_appInfo = appInfo;
			_stepSize = stepSize;
		}
		#endregion Constructors
		
		#region Events

		///<summary>
		/// Raised when the page is displayed by the wizard control, after all heavy
		/// processing has finished. Note that all initialization should be done in
		/// CogWizardPage.OnShowingPage. Might be raised more than once.
		///</summary>
		public event EventHandler ShowingPage;
		#endregion Events

		#region Events Dispatcher
		///<summary>
		/// Raises ShowingPage event.
		///</summary>
		///<seealso cref="ShowingPage"/>
		public virtual void OnShowingPage() 
        { 
            if (ShowingPage != null) 
            { 
                ShowingPage(this, EventArgs.Empty); 
            }             
            // Wraps before the text is set, so the panel height fits PageDescription as it is
            // returned now, after ShowingPage handlers have run.
            AutoSizeDescription();
            _description.Text = PageDescription;  
        }
		#endregion Events Dispatcher
		
		#region Public Methods

		///<summary>
		/// Called when the user wants to leave this page and return to the previous page.
		/// Do validation and state transition here. 
		/// Returns false if transition disallowed.
		///</summary>
		public virtual bool OnSelectingPreviousPage() { return true;}
		#endregion Public Methods
		
		#region Properties
		public virtual CogStepSizeConstants StepSize
		{
			get
			{
				return _stepSize;
			}
		}
		#endregion Properties
		private void InitializeComponent()
		{
            this._descriptionPanel = new System.Windows.Forms.Panel();
            this._description = new System.Windows.Forms.Label();
            this._sizeCalculator = new System.Windows.Forms.Label();
            this._lineParser = new System.Windows.Forms.TextBox();
            this._descriptionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _descriptionPanel
            // 
            this._descriptionPanel.Controls.Add(this._description);
            this._descriptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._descriptionPanel.Location = new System.Drawing.Point(0, 0);
            this._descriptionPanel.Name = "_descriptionPanel";
            this._descriptionPanel.Size = new System.Drawing.Size(152, 64);
            this._descriptionPanel.TabIndex = 1;
            // 
            // _description
            // 
            this._description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._description.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._description.Location = new System.Drawing.Point(0, 0);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(152, 64);
            this._description.TabIndex = 1;
            this._description.Text = "description:";
            // 
            // _sizeCalculator
            // 
            this._sizeCalculator.AutoSize = true;
            this._sizeCalculator.Location = new System.Drawing.Point(8, 64);
            this._sizeCalculator.Name = "_sizeCalculator";
            this._sizeCalculator.Size = new System.Drawing.Size(35, 16);
            this._sizeCalculator.TabIndex = 2;
            this._sizeCalculator.Text = "label1";
            this._sizeCalculator.Visible = false;
            // 
            // _lineParser
            // 
            this._lineParser.Location = new System.Drawing.Point(8, 104);
            this._lineParser.Multiline = true;
            this._lineParser.Name = "_lineParser";
            this._lineParser.Size = new System.Drawing.Size(64, 16);
            this._lineParser.TabIndex = 3;
            this._lineParser.Text = "textBox1";
            this._lineParser.Visible = false;
            // 
            // CogWizardPage
            // 
            this.Controls.Add(this._lineParser);
            this.Controls.Add(this._sizeCalculator);
            this.Controls.Add(this._descriptionPanel);
            this.Name = "CogWizardPage";
            this.Size = new System.Drawing.Size(152, 150);
            this.Resize += new System.EventHandler(this.CogWizardPage_Resize);
            this._descriptionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		///<summary>
		/// Called when the user wants to leave this page and to go to the next page.
		/// Do validation and state transition here.
		/// Returns false if transition disallowed.
		///</summary>
		public virtual bool OnSelectingNextPage() { return true; }

		///<summary>
		/// Gets a string summarizing the page.
		///</summary>
		public virtual string PageSummary
		{
			get
			{
                // Subclasses override this; the base returns a generic localized word.
                return CogLocalizer.GetString(typeof(CogResourceKeys), "RkShortWord"); 
			}
		}

		///<summary>
		/// Gets a string describing what the page does.
		///</summary>
		public virtual string PageDescription
		{
			get
			{
                return CogLocalizer.GetString(typeof(CogResourceKeys), "RkLongSentence"); 
			}
		}

		///<summary>
		/// Returns this userControl for use by the navigator.
		///</summary>
		public virtual Control PageGUI
		{
			get { return this; }
		}
		
		/// <summary>
		/// Lets subclasses reach the application info given at construction; it is never null.
		/// </summary>
		protected CogDesignerApplicationInfo AppInfo
		{
			get { return _appInfo; }
		}
		
		private void AutoSizeDescription()
		{
            string[] printVect = ParseString(PageDescription); 
            // The measuring label must share the description font or widths and heights would not
            // match what is shown.
            _sizeCalculator.Font = _description.Font;
            foreach (String line in printVect)
            {
                _sizeCalculator.Text = line; 
            }
            // Blanking the measuring label leaves its AutoSize height at one line's height of the
            // description font, which the next line relies on.
            _sizeCalculator.Text = ""; 

            // Height is line count times the height of one measured line; with 3 lines at 16
            // pixels the panel becomes 48 high.
            _descriptionPanel.Height = printVect.Length * _sizeCalculator.Height;  		
		}
		
		private string[] ParseString(string str)
		{
            _sizeCalculator.Font = _description.Font;

            ArrayList lineList = new ArrayList();
			string currentLine = "";
			string shiftedWord = "";

			// Greedy word wrap: each char is appended and measured with the hidden AutoSize label;
			// once wider than _description, the line breaks at the last space, or mid-word if none
			// was seen.
			foreach (char ch in str)
			{
				// first deal with cariage return
				if (ch == '\n')
				{
					// store the current line and start a new line
					lineList.Add(currentLine);
					// An explicit newline always ends a line, even an empty one, so blank lines
					// still count toward the height.
					currentLine = "";
					shiftedWord = "";
				}
				else
				{
					if (ch == ' ')
					{
						// Remembers the line as it stood before this space, so a break can fall
						// here and move the partial word to the next line.
						shiftedWord = currentLine;
					}

					currentLine += ch.ToString();
					
					_sizeCalculator.Text = currentLine;
					if (_sizeCalculator.Width > _description.Width)
					{
						if (shiftedWord != "")
						{
							lineList.Add(shiftedWord);
							// Carries the overflowing word over; TrimStart drops the space that
							// separated it. For "ab cd" overflowing at 'd': "ab" is stored, "cd"
							// continues.
							currentLine = currentLine.Substring(shiftedWord.Length).TrimStart();
							shiftedWord = "";
						}
						else
						{
							// A single word wider than the label is cut at the character that
							// overflowed, which stays on the stored line.
							lineList.Add(currentLine);
							currentLine = "";
						}
					}
				}
			}
			// Keeps the trailing text; an empty string gives no lines and so a zero-height panel.
			if (currentLine != "")
			{
				lineList.Add(currentLine);
				currentLine = "";
				shiftedWord = "";
			}

            return (string[])lineList.ToArray(typeof(string));
		}

		/// <summary>
		/// The wrap depends on the description width, so every resize recomputes the panel height.
		/// </summary>
		private void CogWizardPage_Resize(object sender, System.EventArgs e)
		{
			AutoSizeDescription();		
		}
 
		///<summary>
		/// Sets the text in GUI labels so that it complies with current localization setting. 
		/// This method should check every control whose text context needs to be set from 
		/// resource files.  Note that the localization settings usually change when the parent
		/// form loads. For LabelControls, data, any data member of the page (displayed or not) 
		/// needs to be refreshed to reflect new localization settings. 
		///</summary>
		private void localizeGUI()
		{
            // Placeholder text until OnShowingPage replaces it with PageDescription.
            _description.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkWizPageDescription"); 
		}
	}
	
	public enum CogStepSizeConstants
	{
		Major,
		Minor
	}

	///<summary>
	/// IWizardPage is an interface for classes wishing to serve as wizard pages.
	///</summary>
	public interface IWizardPage
	{
		///<summary>
		/// Raised when the page is displayed by the wizard control, after all heavy
		/// processing has finished. Note that all initialization should be done in
		/// CogWizardPage.OnShowingPage. Might be raised more than once.
		///</summary>
		event EventHandler ShowingPage;
		
		///<summary>
		/// Anyone (the wizard for example) can call this method to raise the
		/// ShowingPage event.
		///</summary>
		void OnShowingPage();
		

		///<summary>
		/// Called when the user wants to leave this page and return to the previous page.
		/// Do validation and state transition here. 
		/// Returns false if transition disallowed.
		///</summary>
		bool OnSelectingPreviousPage();

		///<summary>
		/// Called when the user wants to leave this page and to go to the next page.
		/// Do validation and state transition here.
		/// Returns false if transition disallowed.
		///</summary>
		bool OnSelectingNextPage();

		///<summary>
		/// Gets a short summary describing the purpose of this page.
		///</summary>
		string PageSummary {get;}
		
		///<summary>
		/// Gets a description of what operations are performed by this page and what the user
		/// is expected to do.
		///</summary>
		string PageDescription {get;}

		///<summary>
		/// Gets the Windows user control corresponding to this wizard page.
		///</summary>
		Control PageGUI {get;}
		
		CogStepSizeConstants StepSize {get;}
	}
}
