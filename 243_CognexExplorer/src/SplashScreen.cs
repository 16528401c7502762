using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer.Framework;

namespace Cognex.Explorer
{
    public partial class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// State shared between the caller's thread and the splash thread; every access to
        /// sSplashScreen happens under the lock, and CloseForm clears both references.
        /// </summary>
        static System.Threading.Thread sThread = null;
        static SplashScreen sSplashScreen = null;
        static readonly Object sSplashScreenSync = new Object();

        /// <summary>
        /// Set from other threads by CloseForm and SetProgress and read by timer_Tick; mClosing
        /// reverses the fade, and mRedraw, once set, is never reset, so every later tick
        /// invalidates the status area.
        /// </summary>
        bool mClosing = false;
        bool mRedraw = false;

        // This overlaps the word "Opening"
        const int StatusMessageX = 17;
        const int StatusMessageY = 316;
        
        // Make this big enough to cover the work "Opening"
        const int StatusMessageWidth = 328;

        // Position and size where the progress status text will go

        string mProgressText = string.Empty;
        /// <summary>
        /// Status area in pictureBox coordinates, one line of the form font plus 2 pixels high,
        /// built in the constructor.
        /// </summary>
        Rectangle mRectangle;

        // This will be used for debug statements
        public static TraceSwitch TraceLevel = new TraceSwitch("Splash", "Trace Level");

        /// <summary>
        /// Runs on the splash thread from ShowForm, after ShowSplashScreen has set sDemoString. The
        /// Melvirix branch swaps the image, colours and version position and gives the version
        /// label a copy of the progress label's font. Both branches then fix the form size, build
        /// the status rectangle and fill the labels.
        /// </summary>
        public SplashScreen()
        {
            this.InitializeComponent();

            // The Melvirix image gets its own colours and version position; all other installs use
            // the default image.
            if (Cognex.Explorer.Framework.AppConfigSettings.UseMitsubhishiImages || Cognex.Explorer.InSight.InSightOptions.IsMelvirixInstall())
            {
                Color bgColor = Color.FromArgb(30, 31, 29);

                pictureBox.Image = Cognex.Explorer.Properties.Resources.ISE_SplashScreen_Melvirix;

                lblVersion.BackColor = bgColor;
                lblVersion.ForeColor = Color.White;
                lblVersion.Location = new Point(305, 341);
                lblVersion.Font = (Font)lblProgress.Font.Clone();
                lblBuild.BackColor = bgColor;
                lblBuild.ForeColor = Color.White;
                lblProgress.BackColor = bgColor;
                lblProgress.ForeColor = Color.White;
                lblCopyrightAndTrademark.BackColor = bgColor;
                lblCopyrightAndTrademark.ForeColor = Color.White;
            }
            else
            {
                Color bgColor = Color.FromArgb(83, 83, 83);

                pictureBox.Image = Cognex.Explorer.Properties.Resources.ISE_SplashScreen;

                lblVersion.BackColor = bgColor;
                lblVersion.ForeColor = Color.Yellow;
                lblVersion.Location = new Point(205, 184);
                lblBuild.BackColor = bgColor;
                lblBuild.ForeColor = Color.Black;
                lblProgress.BackColor = bgColor;
                lblProgress.ForeColor = Color.Black;
                lblCopyrightAndTrademark.BackColor = bgColor;
                lblCopyrightAndTrademark.ForeColor = Color.White;
            }
            AutoScaleMode = AutoScaleMode.Dpi;

            // The ideal would be to disable the DPI scaling during construction of the control and re-enable it
            // Perhaps it could be just a static function that we disable the Autoscaling of the form. However,
            // that would only affect child controls of this form.. not the form itself. Not sure if there is a
            // way to do that.
            this.SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);

            mRectangle = new Rectangle(StatusMessageX, StatusMessageY, StatusMessageWidth, (int)(this.Font.GetHeight() + 2));

            lblVersion.Text = VersionText;
            lblBuild.Text = BuildText;
            lblCopyrightAndTrademark.Text = lblCopyrightAndTrademark.Text.Replace("{CopyrightMessage}", Copyright);

            lblProgress.Text = mProgressText;
        }

        public System.Windows.Forms.Form MainForm { get; private set; }

        /// <summary>
        ///  Get the name of the LiveFramework assembly attribute that returns the requested attribute
        /// </summary>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        Attribute GetAssemblyAttribute(Type attributeType)
        {
            // Returns the first attribute of the requested type declared on the executing
            // assembly, ignoring inherited ones, or null when there is none.
            System.Reflection.Assembly appAssemblyInfo = System.Reflection.Assembly.GetExecutingAssembly();
            object[] customAttributes = appAssemblyInfo.GetCustomAttributes(attributeType, false);

            if (customAttributes == null)
            {
                return null;
            }

            if (customAttributes.Length < 1)
            {
                return null;
            }

            return customAttributes[0] as Attribute;
        }

        string BuildTag
        {
            get
            {
                try
                {
                    // A missing attribute, or any exception, which is logged, yields an empty tag,
                    // so BuildText shows nothing.
                    AssemblyBuildTagAttribute customAttribute = GetAssemblyAttribute(typeof(AssemblyBuildTagAttribute)) as AssemblyBuildTagAttribute;
                    if (customAttribute == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return customAttribute.BuildTag;
                    }
                }
                catch (Exception exception)
                {
                    Cognex.Common.ExceptionHelper.LogAndDebug(exception);
                    return string.Empty;
                }
            }
        }

        string Copyright
        {
            get
            {
                try
                {
                    System.Reflection.AssemblyCopyrightAttribute customAttribute = GetAssemblyAttribute(typeof(System.Reflection.AssemblyCopyrightAttribute)) as System.Reflection.AssemblyCopyrightAttribute;
                    if (customAttribute == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return customAttribute.Copyright.Replace("2004-", string.Empty);
                    }
                }
                catch (Exception exception)
                {
                    Cognex.Common.ExceptionHelper.LogAndDebug(exception);
                    return string.Empty;
                }
            }
        }

        string VersionText
        {
            get
            {
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                string result;
                // For version a.b.c.d this shows Version a.b when d is 0 and Version a.b.d
                // otherwise; the build number c only appears in BuildText.
                if (version.Revision == 0)
                {
                    result = "Version " + string.Format("{0}.{1}", version.Major, version.Minor);
                }
                else
                {
                    result = "Version " + string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Revision);
                }

                return result;
            }
        }

        string BuildText
        {
            get
            {
                // A non-empty demo string replaces the build line entirely; otherwise the line is
                // Build plus the build number and tag, or empty when there is no tag.
                if (sDemoString.Length > 0)
                {
                    return sDemoString;
                }

                string buildTag = BuildTag;
                if (string.IsNullOrEmpty(buildTag))
                {
                    return string.Empty;
                }
                else
                {
                    System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    return string.Format("{0} {1} {2}", "Build", version.Build, buildTag);
                }
            }
        }
        
        /// <summary>
        /// Set by ShowSplashScreen before the splash thread starts, then read on that thread by
        /// BuildText.
        /// </summary>
        static string sDemoString = System.String.Empty;

        /// <summary>
        /// Returns at once if an instance already exists. The thread is a background thread, so it
        /// does not keep the process alive, and it is STA as Windows Forms requires; mainForm
        /// reaches ShowForm as the thread parameter.
        /// </summary>
        public static void ShowSplashScreen(string demo, Form mainForm)
        {
            lock (sSplashScreenSync)
            {
                if (sSplashScreen != null)
                {
                    return;
                }
            }
            sDemoString = demo;

            // Show the form in a new thread
            sThread = new System.Threading.Thread(ShowForm);
            sThread.IsBackground = true;
            sThread.SetApartmentState(System.Threading.ApartmentState.STA);
            System.Diagnostics.Trace.WriteLineIf(TraceLevel.TraceInfo, DateTime.Now.TimeOfDay.ToString() + " Starting the thread...");
            sThread.Start(mainForm);
        }

        /// <summary>
        /// Calling this function instantiates the splash screen form.
        /// It also calls the function to set the image to be displayed
        /// on the form.
        /// </summary>
        static void ShowForm(object param)
        {
            // Creates the form under the lock so that SetProgress and CloseForm can see it, then
            // runs a message loop on this thread until the form closes; creating it here gives its
            // window to this thread.
            SplashScreen splashScreen = null;
            lock (sSplashScreenSync)
            {
                System.Diagnostics.Trace.WriteLineIf(TraceLevel.TraceInfo, DateTime.Now.TimeOfDay.ToString() + " ShowForm");
                sSplashScreen = new SplashScreen();
                sSplashScreen.MainForm = param as Form;

                splashScreen = sSplashScreen;
            }
            if (splashScreen != null)
            {
                System.Diagnostics.Trace.WriteLineIf(TraceLevel.TraceInfo, DateTime.Now.TimeOfDay.ToString() + " Application.Run");
                System.Windows.Forms.Application.Run(splashScreen);
            }
        }

        /// <summary>
        /// Calling this function closes the form. 
        /// </summary>
        public static void CloseForm()
        {
            // Only flags the instance and clears the statics; the form fades out and closes on its
            // own thread in timer_Tick. Clearing sSplashScreen turns later SetProgress calls into
            // no-ops and lets ShowSplashScreen start a new splash.
            lock (sSplashScreenSync)
            {
                if (sSplashScreen != null)
                {
                    sSplashScreen.mClosing = true;
                }

                sThread = null;
                sSplashScreen = null;
            }
        }

        /// <summary>
        /// This static function sets the progress text.
        /// </summary>
        /// <param name="text"></param>
        static public void SetProgress(string text)
        {
            // Stores the text and requests a repaint; the label is only updated later, on the
            // splash thread, in pictureBox_Paint, and the call is ignored when no splash exists.
            lock (sSplashScreenSync)
            {
                if (sSplashScreen != null)
                {
                    System.Diagnostics.Trace.WriteLineIf(TraceLevel.TraceInfo, DateTime.Now.TimeOfDay.ToString() + " SetProgress... " + text);
                    sSplashScreen.mProgressText = text;
                    sSplashScreen.mRedraw = true;
                }
            }
        }

        /// <summary>
        /// This tick event mimics a flickering fade effect. 
        /// </summary>
        void timer_Tick(object sender, System.EventArgs e)
        {
            // With a 50 ms interval and steps of 0.10, fading from the initial opacity 0 to fully
            // visible takes about ten ticks, as does fading out; Close then ends the message loop
            // started in ShowForm.
            if (!mClosing)
            {
                // We're trying to turn it on.. so if it's not fully on, then adjust it.
                if (this.Opacity < 1.0)
                {
                    // Adjust up by 10%
                    this.Opacity += 0.10;
                }
            }
            else
            {
                // We're trying to close it.. so adjust it down if still visible.
                if (this.Opacity > 0)
                {
                    // Adjust down by 10%
                    this.Opacity -= 0.10;
                }
                else
                {
                    // Once made invisible, we can close the form.
                    this.Close();
                }
            }

            if (mRedraw)
            {
                this.pictureBox.Invalidate(mRectangle);
            }

            // While the splash is showing, any open top-level form other than this one and
            // MainForm starts the fade-out; nothing is checked when MainForm is null.
            if (!mClosing && MainForm != null)
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (this != form)
                    {
                        if (MainForm != form)
                        {
                            if (form.TopLevel)
                            {
                                Trace.WriteLineIf(TraceLevel.TraceInfo, DateTime.Now.TimeOfDay.ToString() + " Splash Screen is bowing out to " + form.GetType().ToString());
                                CloseForm();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The label is assigned here on the splash thread, so text stored by SetProgress from
        /// another thread reaches the control only when the picture box repaints.
        /// </summary>
        private void pictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            lblProgress.Text = mProgressText;
        }

        /// <summary>
        /// Double clicking on this dialog closes it
        /// </summary>
        private void pictureBox_DoubleClick(object sender, System.EventArgs e)
        {
            // Goes through CloseForm, so the form fades out instead of closing at once.
            CloseForm();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the form starts at opacity 0 with no border and no taskbar entry, and
        /// the timer is enabled at 50 ms from construction; the label colours set here are
        /// overwritten by both constructor branches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblBuild = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblCopyrightAndTrademark = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();

            this.pictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);

            this.timer.Enabled = true;
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.Yellow;
            this.lblVersion.Name = "lblVersion";
            // 
            // lblBuild
            // 
            this.lblBuild.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            resources.ApplyResources(this.lblBuild, "lblBuild");
            this.lblBuild.ForeColor = System.Drawing.Color.Black;
            this.lblBuild.Name = "lblBuild";
            // 
            // lblProgress
            // 
            this.lblProgress.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.ForeColor = System.Drawing.Color.Black;
            this.lblProgress.Name = "lblProgress";
            // 
            // lblCopyrightAndTrademark
            // 
            this.lblCopyrightAndTrademark.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            resources.ApplyResources(this.lblCopyrightAndTrademark, "lblCopyrightAndTrademark");
            this.lblCopyrightAndTrademark.ForeColor = System.Drawing.Color.White;
            this.lblCopyrightAndTrademark.Name = "lblCopyrightAndTrademark";
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblCopyrightAndTrademark);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container that owns the timer created in InitializeComponent, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblCopyrightAndTrademark;
    }
}
