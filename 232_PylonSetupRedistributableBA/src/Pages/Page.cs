using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Pylon.Setup.Model.Services;
using Pylon.Setup.Model.Properties;
using Pylon.Setup.Model.Engine;

namespace Pylon.Setup.Redistributable.BA.Pages
{
    /// <summary>
    /// The base class for each setup page.
    /// </summary>
    public class Page : UserControl, IPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Both fields stay null until Initialize. OnCancel and AskCancelQuestion check
        /// settingsService for that case.
        /// </summary>
        protected IInstallService installService;
        protected ISettingsService settingsService;
        private bool isNextButtonEnabled = true;
        /// <summary>
        /// Set once the user confirms. Later cancel requests on this page then skip the question.
        /// </summary>
        private bool alreadyCanceled = false;

        /// <summary>
        /// Initializes the page with common values.
        /// Tasks every page needs to prepare itself are done on this point.
        /// </summary>
        public virtual void Initialize(ISettingsService settingsService, IInstallService installService)
        {
            this.settingsService = settingsService;
            this.installService = installService;
        }


        /// <summary>
        /// This code is called when the page is displayed by the PageHost..
        /// You can use this method to initialize the page..
        /// </summary>
        public virtual void Activate()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The empty delegate means the event always has a handler.
        /// </summary>
        public event EventHandler<EventArgs> Finished = delegate { };

        /// <summary>
        /// This code is run before the Next page. Override it if you only want to display the next page
        /// under special circumstances..
        /// </summary>
        public virtual bool OnGoNext()
        {
            return true;
        }


        /// <summary>
        /// This code will run when the user is going back to the previous page.
        /// </summary>
        public virtual void OnGoBack()
        {
            //Do nothing
        }


        /// <summary>
        /// This code will run when the user is cancelling the setup..
        /// Returning false will cancel cancelling.
        /// </summary>
        public virtual bool OnCancel(bool showGoodbyeScreen)
        {
            if (settingsService == null)
            {
                //no page has been initialized, for example when license agreement has not been accepted.
                return true;
            }
            
            // Nothing changed yet, so the setup cancels without asking. With a goodbye screen,
            // exiting is left to the caller.
            if (settingsService.IsDirty == false)
            {
                if (!showGoodbyeScreen)
                {
                    Application.Exit();
                }
                return true;
            }
            else
            {
                // Changes exist, so the user must confirm. A No returns false and the setup
                // continues.
                if (AskCancelQuestion())
                {
                    if (showGoodbyeScreen)
                    {
                        // Set the background color of the parent control to red.
                        this.Parent.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        Application.Exit();
                    }
                    return true;
                }
                
                return false;                
            }
        }


        public bool AskCancelQuestion()
        {
            if (settingsService != null)
            {
                // A fully quiet run cannot show a dialog, so cancel counts as confirmed.
                if (settingsService.StartupDisplayMode == DisplayMode.FullQuiet)
                {
                    return true;
                }
            }

            if (alreadyCanceled)
            {
                return true;
            }

            using (new CenteredWinDialog(ParentForm))
            {
                string message = MessageHelper.GetCancelMessage(installService);
                string caption = Resources.CancelConfirmationCaption;
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    alreadyCanceled = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The setters are private, so these stay null unless a page overrides them.
        /// </summary>
        public virtual string Title { get; private set; }

        public virtual string Subtitle { get; private set; }

        public virtual string NextButtonText => Properties.Resources.NextButtonText;

        public virtual string CancelButtonText => Properties.Resources.CancelButtonText;

        public virtual bool NextRequiresElevation => false;

        /// <summary>
        /// The setter raises PropertyChanged, so bound controls refresh on their own.
        /// </summary>
        public virtual bool IsNextButtonEnabled
        {
            get
            {
                return isNextButtonEnabled;
            }
            set
            {
                isNextButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        public virtual bool IsNextButtonVisible => true;

        public virtual bool IsBackButtonEnabled => true;

        public virtual bool IsBackButtonVisible => true;

        public virtual bool IsCancelButtonEnabled => true;

        public virtual bool IsCancelButtonVisible => true;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void FinishNotify()
        {
            EventHandler<EventArgs> handler = Finished;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
