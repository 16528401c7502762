/*
 * A Windows Forms window that connects an In-Sight display control to a vision device at a typed
 * address. It mirrors the display's state, status text and zoom mode in its own widgets, and can
 * read data over a separate telnet socket. The constructor hooks Load and Closing, then
 * InitializeComponent builds the widgets through property setters that attach the event handlers.
 * From then on the display's events drive the status bar and the connect button. The connect
 * button is disabled on click and re-enabled by the ConnectCompleted or ConnectedChanged handlers.
 * The Read button runs ReadTelnet or ReadSerial depending on which radio button is checked.
 */
namespace DisplayControl {
    public class Main : System.Windows.Forms.Form {
        /// <summary>
        /// Backing field for mSoftOnline; in the shown code it is only assigned, to null, in
        /// Main_Closing, while the soft-online binding in Main_Load goes through the display's Edit
        /// object rather than this field.
        /// </summary>
        private Cognex.InSight.Controls.SolmetorActionToggle _mSoftOnline;
        private Cognex.InSight.Controls.SolmetorActionToggle _mLiveAcquire;
        /// <summary>
        /// Owns Timer1, because the timer is constructed with this container; Dispose releases it
        /// here, while the visual controls are released through the form's own control tree.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _GroupBox1;
        private System.Windows.Forms.RadioButton _optNone;
        private System.Windows.Forms.RadioButton _optFit;
        private System.Windows.Forms.RadioButton _optFill;
        private System.Windows.Forms.GroupBox _GroupBox2;
        private Cognex.InSight.Controls.Display.SolmetorInSightDisplay _SolmetorInSightDisplay1;
        private System.Windows.Forms.GroupBox _GroupBox3;
        private System.Windows.Forms.Label _Label3;
        private System.Windows.Forms.Label _Label2;
        private System.Windows.Forms.Label _Label1;
        private System.Windows.Forms.StatusBar _StatusBar1;
        /// <summary>
        /// Its text is passed as the password to the display's Connect call and is also sent as the
        /// second line of the telnet login in ReadTelnet.
        /// </summary>
        private System.Windows.Forms.TextBox _txtPassword;
        private System.Windows.Forms.TextBox _txtUserName;
        private System.Windows.Forms.TextBox _txtAddress;
        private System.Windows.Forms.Button _cmdConnect;
        private System.Windows.Forms.CheckBox _chkLive;
        private System.Windows.Forms.CheckBox _chkOnline;
        /// <summary>
        /// These two panels are added to StatusBar1 in this order, so Panels[0] is lblState, fixed
        /// at 200 pixels, and Panels[1] is lblStatus, which springs to fill the remaining width.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel _lblState;
        private System.Windows.Forms.StatusBarPanel _lblStatus;
        private System.Windows.Forms.Button _ReadButton;
        /// <summary>
        /// Multiline output log for ReadTelnet; each step appends a new CRLF-separated line, and
        /// the vertical scroll bar lets longer device replies be read.
        /// </summary>
        private System.Windows.Forms.TextBox _TextBox1;
        private System.Windows.Forms.RadioButton _TelnetButton;
        private System.Windows.Forms.RadioButton _SerialButton;
        private System.Windows.Forms.Timer _Timer1;
        
        /// <summary>
        /// Entry point: runs the Windows Forms message loop on a single-threaded-apartment thread,
        /// as Windows Forms requires. It returns only after the form passed to Application.Run
        /// closes.
        /// </summary>
        [System.STAThread()]
        public static void Start() {
            System.Windows.Forms.Application.Run(DisplayControl.My.MyProject.Forms.Main);
        }
        
        /// <summary>
        /// The setter carries MethodImplOptions.Synchronized, so on this instance member every
        /// assignment locks the form object for the duration of the store.
        /// </summary>
        private Cognex.InSight.Controls.SolmetorActionToggle mSoftOnline {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._mSoftOnline;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mSoftOnline = value;
            }
        }
        
        private Cognex.InSight.Controls.SolmetorActionToggle mLiveAcquire {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._mLiveAcquire;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mLiveAcquire = value;
            }
        }
        
        /// <summary>
        /// Handlers are attached first, then the SDK Initialize call runs before
        /// InitializeComponent, so that call has completed before the display control is
        /// constructed; swapping the last two lines would create the control first.
        /// </summary>
        public Main() {
            this.Load += new System.EventHandler(this.Main_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Main_Closing);
            Cognex.InSight.SolmetorInSightSoftwareDevelopmentKit.Initialize();
            this.InitializeComponent();
        }
        
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            // components is null only if InitializeComponent never ran; the check lets Dispose run
            // safely in that case, and base.Dispose then releases the child controls.
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each control is reached through a property wrapping its backing field, and
        /// InitializeComponent assigns through these properties. Setters that wire events therefore
        /// run during construction, before any property that would raise those events is set.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._GroupBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._GroupBox1 = value;
            }
        }
        
        internal virtual System.Windows.Forms.RadioButton optNone {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._optNone;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // The handler is detached from the old button before the field changes and
                // attached to the new one after. A replaced button thus stops calling
                // optNone_CheckedChanged, and reassigning the same button does not attach it
                // twice. Removal matches because delegates compare by target and method.
                System.EventHandler eventHandler = this.optNone_CheckedChanged;
                if ((this._optNone != null)) {
                    this._optNone.CheckedChanged -= eventHandler;
                }
                this._optNone = value;
                if ((this._optNone != null)) {
                    this._optNone.CheckedChanged += eventHandler;
                }
            }
        }
        
        internal virtual System.Windows.Forms.RadioButton optFit {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._optFit;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Same detach-then-attach swap as optNone, for the Fit zoom button.
                System.EventHandler eventHandler = this.optFit_CheckedChanged;
                if ((this._optFit != null)) {
                    this._optFit.CheckedChanged -= eventHandler;
                }
                this._optFit = value;
                if ((this._optFit != null)) {
                    this._optFit.CheckedChanged += eventHandler;
                }
            }
        }
        
        internal virtual System.Windows.Forms.RadioButton optFill {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._optFill;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Same detach-then-attach swap as optNone, for the Fill zoom button.
                System.EventHandler eventHandler = this.optFill_CheckedChanged;
                if ((this._optFill != null)) {
                    this._optFill.CheckedChanged -= eventHandler;
                }
                this._optFill = value;
                if ((this._optFill != null)) {
                    this._optFill.CheckedChanged += eventHandler;
                }
            }
        }
        
        internal virtual System.Windows.Forms.GroupBox GroupBox2 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._GroupBox2;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._GroupBox2 = value;
            }
        }
        
        internal virtual Cognex.InSight.Controls.Display.SolmetorInSightDisplay SolmetorInSightDisplay1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._SolmetorInSightDisplay1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Four display events are moved together from the old control to the new one:
                // status text, connect completion, display state and connected flag. If this list
                // and the two blocks below drift apart, handlers can be left on a discarded
                // control or attached twice.
                System.EventHandler eventHandler = this.SolmetorInSightDisplay1_StatusInformationChanged;
                Cognex.InSight.SolmetorConnectCompletedEventHandler eventHandler1 = this.SolmetorInSightDisplay1_ConnectCompleted;
                Cognex.InSight.Controls.Display.SolmetorDisplayStateChangedEventHandler eventHandler2 = this.SolmetorInSightDisplay1_StateChanged;
                System.EventHandler eventHandler3 = this.SolmetorInSightDisplay1_ConnectedChanged;
                if ((this._SolmetorInSightDisplay1 != null)) {
                    this._SolmetorInSightDisplay1.StatusInformationChanged -=eventHandler;
                    this._SolmetorInSightDisplay1.ConnectCompleted -=eventHandler1;
                    this._SolmetorInSightDisplay1.StateChanged -=eventHandler2;
                    this._SolmetorInSightDisplay1.ConnectedChanged -=eventHandler3;
                }
                this._SolmetorInSightDisplay1 = value;
                if ((this._SolmetorInSightDisplay1 != null)) {
                    this._SolmetorInSightDisplay1.StatusInformationChanged +=eventHandler;
                    this._SolmetorInSightDisplay1.ConnectCompleted +=eventHandler1;
                    this._SolmetorInSightDisplay1.StateChanged +=eventHandler2;
                    this._SolmetorInSightDisplay1.ConnectedChanged +=eventHandler3;
                }
            }
        }
        
        internal virtual System.Windows.Forms.GroupBox GroupBox3 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._GroupBox3;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._GroupBox3 = value;
            }
        }
        
        internal virtual System.Windows.Forms.Label Label3 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._Label3;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Label3 = value;
            }
        }
        
        internal virtual System.Windows.Forms.Label Label2 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._Label2;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Label2 = value;
            }
        }
        
        internal virtual System.Windows.Forms.Label Label1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._Label1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Label1 = value;
            }
        }
        
        internal virtual System.Windows.Forms.StatusBar StatusBar1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._StatusBar1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._StatusBar1 = value;
            }
        }
        
        internal virtual System.Windows.Forms.TextBox txtPassword {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._txtPassword;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtPassword = value;
            }
        }
        
        internal virtual System.Windows.Forms.TextBox txtUserName {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._txtUserName;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtUserName = value;
            }
        }
        
        internal virtual System.Windows.Forms.TextBox txtAddress {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._txtAddress;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtAddress = value;
            }
        }
        
        internal virtual System.Windows.Forms.Button cmdConnect {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._cmdConnect;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Moves the Click handler from the old button to the new one, using the same swap
                // as the zoom buttons.
                System.EventHandler eventHandler = this.cmdConnect_Click;
                if ((this._cmdConnect != null)) {
                    this._cmdConnect.Click -= eventHandler;
                }
                this._cmdConnect = value;
                if ((this._cmdConnect != null)) {
                    this._cmdConnect.Click += eventHandler;
                }
            }
        }
        
        /// <summary>
        /// No handler is attached here. The checkbox's effect comes from passing it to
        /// LiveAcquire.Bind in Main_Load, which needs this control to exist before Load runs.
        /// </summary>
        internal virtual System.Windows.Forms.CheckBox chkLive {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._chkLive;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._chkLive = value;
            }
        }
        
        internal virtual System.Windows.Forms.CheckBox chkOnline {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._chkOnline;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._chkOnline = value;
            }
        }
        
        internal virtual System.Windows.Forms.StatusBarPanel lblState {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._lblState;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblState = value;
            }
        }
        
        internal virtual System.Windows.Forms.StatusBarPanel lblStatus {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._lblStatus;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblStatus = value;
            }
        }
        
        internal virtual System.Windows.Forms.Button ReadButton {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._ReadButton;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Moves the Click handler that runs ReadButton_Click. The button itself starts
                // disabled in InitializeComponent and is enabled by cmdConnect_Click or
                // SerialButton_CheckedChanged.
                System.EventHandler eventHandler = this.ReadButton_Click;
                if ((this._ReadButton != null)) {
                    this._ReadButton.Click -= eventHandler;
                }
                this._ReadButton = value;
                if ((this._ReadButton != null)) {
                    this._ReadButton.Click += eventHandler;
                }
            }
        }
        
        internal virtual System.Windows.Forms.TextBox TextBox1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._TextBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._TextBox1 = value;
            }
        }
        
        /// <summary>
        /// No handler here. The button is checked from code right after Connect is called, and
        /// ReadButton_Click reads its Checked value to choose the telnet path.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton TelnetButton {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._TelnetButton;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._TelnetButton = value;
            }
        }
        
        internal virtual System.Windows.Forms.RadioButton SerialButton {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._SerialButton;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Attaches SerialButton_CheckedChanged, which enables Read. Because Serial and
                // Telnet share GroupBox3, checking Telnet in cmdConnect_Click unchecks Serial and
                // also runs that handler.
                System.EventHandler eventHandler = this.SerialButton_CheckedChanged;
                if ((this._SerialButton != null)) {
                    this._SerialButton.CheckedChanged -= eventHandler;
                }
                this._SerialButton = value;
                if ((this._SerialButton != null)) {
                    this._SerialButton.CheckedChanged += eventHandler;
                }
            }
        }
        
        /// <summary>
        /// Created inside the components container so it is disposed with the form; no Tick handler
        /// is attached in this class.
        /// </summary>
        internal virtual System.Windows.Forms.Timer Timer1 {
            [System.Diagnostics.DebuggerNonUserCode()  ]
            get {
                return this._Timer1;
            }
            [System.Diagnostics.DebuggerNonUserCode()  ]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Timer1 = value;
            }
        }
        
        /// <summary>
        /// Builds the controls, then sets their layout and initial values between
        /// SuspendLayout/BeginInit and the matching ResumeLayout/EndInit calls, so layout runs once
        /// at the end. None of the radio buttons gets Checked set here, so no zoom handler fires
        /// during construction. Read starts disabled, the address box starts with the loopback
        /// address, and the user name box starts with a default name.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()  ]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.optFill = new System.Windows.Forms.RadioButton();
            this.optFit = new System.Windows.Forms.RadioButton();
            this.optNone = new System.Windows.Forms.RadioButton();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.SolmetorInSightDisplay1 = new Cognex.InSight.Controls.Display.SolmetorInSightDisplay();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.SerialButton = new System.Windows.Forms.RadioButton();
            this.TelnetButton = new System.Windows.Forms.RadioButton();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.ReadButton = new System.Windows.Forms.Button();
            this.chkLive = new System.Windows.Forms.CheckBox();
            this.chkOnline = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmdConnect = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.StatusBar1 = new System.Windows.Forms.StatusBar();
            this.lblState = new System.Windows.Forms.StatusBarPanel();
            this.lblStatus = new System.Windows.Forms.StatusBarPanel();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.GroupBox1.Controls.Add(this.optFill);
            this.GroupBox1.Controls.Add(this.optFit);
            this.GroupBox1.Controls.Add(this.optNone);
            this.GroupBox1.Location = new System.Drawing.Point(776, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(447, 104);
            this.GroupBox1.TabIndex = 12;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Image Zoom";
            // 
            // optFill
            // 
            this.optFill.Location = new System.Drawing.Point(16, 72);
            this.optFill.Name = "optFill";
            this.optFill.Size = new System.Drawing.Size(40, 16);
            this.optFill.TabIndex = 2;
            this.optFill.Text = "Fill";
            // 
            // optFit
            // 
            this.optFit.Location = new System.Drawing.Point(16, 48);
            this.optFit.Name = "optFit";
            this.optFit.Size = new System.Drawing.Size(40, 16);
            this.optFit.TabIndex = 1;
            this.optFit.Text = "Fit";
            // 
            // optNone
            // 
            this.optNone.Location = new System.Drawing.Point(16, 24);
            this.optNone.Name = "optNone";
            this.optNone.Size = new System.Drawing.Size(48, 16);
            this.optNone.TabIndex = 0;
            this.optNone.Text = "None";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.GroupBox2.Controls.Add(this.SolmetorInSightDisplay1);
            this.GroupBox2.Location = new System.Drawing.Point(8, 112);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(1215, 679);
            this.GroupBox2.TabIndex = 16;
            this.GroupBox2.TabStop = false;
            // 
            // SolmetorInSightDisplay1
            // 
            this.SolmetorInSightDisplay1.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.SolmetorInSightDisplay1.Location = new System.Drawing.Point(8, 29);
            this.SolmetorInSightDisplay1.Name = "SolmetorInSightDisplay1";
            this.SolmetorInSightDisplay1.Size = new System.Drawing.Size(1199, 642);
            this.SolmetorInSightDisplay1.TabIndex = 0;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.SerialButton);
            this.GroupBox3.Controls.Add(this.TelnetButton);
            this.GroupBox3.Controls.Add(this.TextBox1);
            this.GroupBox3.Controls.Add(this.ReadButton);
            this.GroupBox3.Controls.Add(this.chkLive);
            this.GroupBox3.Controls.Add(this.chkOnline);
            this.GroupBox3.Controls.Add(this.txtPassword);
            this.GroupBox3.Controls.Add(this.txtUserName);
            this.GroupBox3.Controls.Add(this.txtAddress);
            this.GroupBox3.Controls.Add(this.cmdConnect);
            this.GroupBox3.Controls.Add(this.Label3);
            this.GroupBox3.Controls.Add(this.Label2);
            this.GroupBox3.Controls.Add(this.Label1);
            this.GroupBox3.Location = new System.Drawing.Point(8, 8);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(760, 104);
            this.GroupBox3.TabIndex = 17;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "Controls";
            // 
            // SerialButton
            // 
            this.SerialButton.Location = new System.Drawing.Point(360, 79);
            this.SerialButton.Name = "SerialButton";
            this.SerialButton.Size = new System.Drawing.Size(80, 13);
            this.SerialButton.TabIndex = 31;
            this.SerialButton.Text = "Serial";
            // 
            // TelnetButton
            // 
            this.TelnetButton.Location = new System.Drawing.Point(360, 59);
            this.TelnetButton.Name = "TelnetButton";
            this.TelnetButton.Size = new System.Drawing.Size(80, 13);
            this.TelnetButton.TabIndex = 30;
            this.TelnetButton.Text = "Telnet";
            // 
            // TextBox1
            // 
            this.TextBox1.Location = new System.Drawing.Point(446, 24);
            this.TextBox1.Multiline = true;
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBox1.Size = new System.Drawing.Size(308, 66);
            this.TextBox1.TabIndex = 29;
            this.TextBox1.Text = "Output";
            // 
            // ReadButton
            // 
            this.ReadButton.Enabled = false;
            this.ReadButton.Location = new System.Drawing.Point(360, 26);
            this.ReadButton.Name = "ReadButton";
            this.ReadButton.Size = new System.Drawing.Size(80, 24);
            this.ReadButton.TabIndex = 28;
            this.ReadButton.Text = "Read";
            // 
            // chkLive
            // 
            this.chkLive.Location = new System.Drawing.Point(246, 72);
            this.chkLive.Name = "chkLive";
            this.chkLive.Size = new System.Drawing.Size(68, 17);
            this.chkLive.TabIndex = 27;
            this.chkLive.Text = "Live";
            // 
            // chkOnline
            // 
            this.chkOnline.Location = new System.Drawing.Point(246, 53);
            this.chkOnline.Name = "chkOnline";
            this.chkOnline.Size = new System.Drawing.Size(74, 16);
            this.chkOnline.TabIndex = 26;
            this.chkOnline.Text = "Online";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(144, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(96, 48);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(144, 21);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.Text = "admin";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(96, 24);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(144, 21);
            this.txtAddress.TabIndex = 0;
            this.txtAddress.Text = "127.0.0.1";
            // 
            // cmdConnect
            // 
            this.cmdConnect.Location = new System.Drawing.Point(246, 26);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(80, 24);
            this.cmdConnect.TabIndex = 3;
            this.cmdConnect.Text = "&Connect";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(16, 72);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(75, 16);
            this.Label3.TabIndex = 18;
            this.Label3.Text = "Password:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(16, 48);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(75, 16);
            this.Label2.TabIndex = 17;
            this.Label2.Text = "User Name:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(16, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(75, 16);
            this.Label1.TabIndex = 16;
            this.Label1.Text = "Address:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StatusBar1
            // 
            this.StatusBar1.Location = new System.Drawing.Point(0, 795);
            this.StatusBar1.Name = "StatusBar1";
            this.StatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                        this.lblState,
                        this.lblStatus});
            this.StatusBar1.ShowPanels = true;
            this.StatusBar1.Size = new System.Drawing.Size(1230, 17);
            this.StatusBar1.TabIndex = 18;
            // 
            // lblState
            // 
            this.lblState.Name = "lblState";
            this.lblState.Width = 200;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Width = 1013;
            // 
            // Main
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(1230, 812);
            this.Controls.Add(this.StatusBar1);
            this.Controls.Add(this.GroupBox3);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Main";
            this.Text = "Display Control Sample";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            this.ResumeLayout(false);
        }
        
        // Update state on status bar
        private void UpdateStateMsg() {
            // Maps the display's current State to a label in the first status bar panel; it is
            // called from the StateChanged handler, so the panel reflects the most recent state
            // change.
            switch (this.SolmetorInSightDisplay1.State) {
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.Connecting:
                    this.StatusBar1.Panels[0].Text = "Connecting...";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.Dialog:
                    this.StatusBar1.Panels[0].Text = "Dialog";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.DialogEditingReferenceRanges:
                    this.StatusBar1.Panels[0].Text = "Dialog Reference";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.EditingCellExpression:
                    this.StatusBar1.Panels[0].Text = "Editing Expression";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.EditingCellValue:
                    this.StatusBar1.Panels[0].Text = "Editing Value";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.EditingGraphics:
                    this.StatusBar1.Panels[0].Text = "Editing Graphics";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.EditingReferenceRanges:
                    this.StatusBar1.Panels[0].Text = "Editing Reference";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.Normal:
                    this.StatusBar1.Panels[0].Text = "Normal";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.Waiting:
                    this.StatusBar1.Panels[0].Text = "Waiting...";
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayState.Wizard:
                    this.StatusBar1.Panels[0].Text = "Wizard";
                    break;
                // Any State value not matched by the ten cases above is shown as Unknown, not left
                // with the previous text.
                default:
                    this.StatusBar1.Panels[0].Text = "Unknown";
                    break;
            }
        }
        
        // Update UI when user connects or disconnects to an In-Sight vision computer
        private void SolmetorInSightDisplay1_ConnectedChanged(object sender, System.EventArgs e) {
            // Display connect or disconnect button
            if (this.SolmetorInSightDisplay1.Connected) {
                // Re-enabling here as well as in ConnectCompleted means the button works again
                // once the connected flag turns true. The & marks C as the Alt-key mnemonic in
                // both the Connect and Disconnect captions.
                this.cmdConnect.Text = "Dis&connect";
                this.cmdConnect.Enabled = true;
            }
            else {
                // Enabled is not changed on disconnect. After a failed connect attempt, the button
                // is re-enabled by ConnectCompleted, not here.
                this.cmdConnect.Text = "&Connect";
            }
        }
        
        // Update status bar if In-Sight display state changes
        private void SolmetorInSightDisplay1_StateChanged(object sender, System.EventArgs e) {
            // Delegates to UpdateStateMsg so the state-to-text mapping lives in one place.
            this.UpdateStateMsg();
        }
        
        // Connect event has completed.
        private void SolmetorInSightDisplay1_ConnectCompleted(object sender, Cognex.InSight.SolmetorConnectCompletedEventArgs e) {
            // Set ShowImage property to True
            this.SolmetorInSightDisplay1.ShowImage = true;
            // The event arguments are not inspected, so the button is re-enabled and ShowImage set
            // whether the attempt succeeded or failed.
            this.cmdConnect.Enabled = true;
            // Update zoom radio buttons based on changes made to settings within In-Sight
            switch (this.SolmetorInSightDisplay1.ImageZoomMode) {
                // Setting Checked raises that button's CheckedChanged, whose handler writes the
                // same zoom mode back to the display. For a mode other than None, Fit or Fill, the
                // radio buttons are left as they were.
                case Cognex.InSight.Controls.Display.SolmetorDisplayZoom.None:
                    this.optNone.Checked = true;
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayZoom.Fit:
                    this.optFit.Checked = true;
                    break;
                case Cognex.InSight.Controls.Display.SolmetorDisplayZoom.Fill:
                    this.optFill.Checked = true;
                    break;
            }
        }
        
        // Update status bar if In-Sight display status information changes
        private void SolmetorInSightDisplay1_StatusInformationChanged(object sender, System.EventArgs e) {
            // Copies the display's StatusInformation text into the second, spring-sized panel each
            // time the display reports a change.
            this.StatusBar1.Panels[1].Text = this.SolmetorInSightDisplay1.StatusInformation;
        }
        
        private void Main_Load(object sender, System.EventArgs e) {
            // Binding happens in Load, after InitializeComponent has created both checkboxes. The
            // checkboxes have no handlers of their own in this form, so their effect comes through
            // these two Bind calls.
            this.SolmetorInSightDisplay1.Edit.SoftOnline.Bind(new object[] {
                this.chkOnline});
            this.SolmetorInSightDisplay1.Edit.LiveAcquire.Bind(new object[] {
                this.chkLive});
        }
        
        private void Main_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Reset action references
            this.mSoftOnline = null;
            this.mLiveAcquire = null;
        }
        
        /// <summary>
        /// One button serves both directions: the display's Connected flag picks Connect or
        /// Disconnect. The button caption is updated later by ConnectedChanged, not here.
        /// </summary>
        private void cmdConnect_Click(object sender, System.EventArgs e) {
            // Connect or disconnect from In-Sight on command button click
            if (!this.SolmetorInSightDisplay1.Connected) {
                // Disable command button to prevent multiple clicks and wait for operation to complete
                this.cmdConnect.Enabled = false;
                // The connect button stays disabled until the connect attempt completes, which
                // re-enables it whether or not it succeeded. Read and Telnet are enabled and selected
                // straight after the Connect call, before that event arrives.
                this.SolmetorInSightDisplay1.Connect(this.txtAddress.Text, this.txtUserName.Text, this.txtPassword.Text, false);
                this.ReadButton.Enabled = true;
                this.TelnetButton.Checked = true;
            }
            else {
                // Disconnect leaves the button enabled, and the ConnectedChanged handler restores
                // the Connect caption.
                this.SolmetorInSightDisplay1.Disconnect();
            }
            // Forces an immediate repaint so the disabled button and the newly checked Telnet
            // option show before the connect work proceeds.
            this.Refresh();
        }
        
        /// <summary>
        /// Logs in over telnet with the same address, user name and password as the display
        /// connection. It then runs two EV commands and shows each step and the text between the
        /// String tags in TextBox1. The socket is closed when the read ends, whether or not every step completes.
        /// </summary>
        private void ReadTelnet() {
        // Read In-Sight data using telnet connection
            System.Int32 intPos;
            // Worked positions for the String-tag extraction: intPos is the opening tag and
            // intPos2 the closing tag; both are 1-based, and 0 means not found.
            System.Int32 intPos2;
            string sName;
            System.Int32 intBytes;
            // Scratch buffer for the short login replies, 1025 bytes; the larger bRec255 below
            // holds the longer replies to the two EV commands.
            byte[] bBuffer;
            byte[] bRec255;
            byte[] bsend1;
            byte[] bsend2;
            byte[] bsend3;
            byte[] bsend4;
            string rtrString;
            
            TextBox1.Text = "Attempting Telnet Connection.";
            // DoEvents lets the TextBox repaint before the blocking DNS lookup, so the user sees
            // the first message while the UI thread is busy.
            System.Windows.Forms.Application.DoEvents();
            System.Net.Sockets.Socket chatSocket = null; 
            System.Net.IPHostEntry id = null;
            try
            {
                // Accepts either a host name or an IP literal from the address box; the result can
                // list several addresses, tried in order below.
                id = System.Net.Dns.GetHostEntry(txtAddress.Text);
            }
            catch (System.Net.Sockets.SocketException e101)
            {
                // Lookup errors are only written to the console; id stays null, the address loop
                // is skipped, and the user then sees the Connection failed box.
                System.Console.WriteLine("SocketException caught!!!");
                System.Console.WriteLine("Source : " + e101.Source);
                System.Console.WriteLine("Message : " + e101.Message);
            }
            catch (System.ArgumentNullException e102)
            {
                System.Console.WriteLine("ArgumentNullException caught!!!");
                System.Console.WriteLine("Source : " + e102.Source);
                System.Console.WriteLine("Message : " + e102.Message);
            }
            catch (System.NullReferenceException e103)
            {
                System.Console.WriteLine("NullReferenceException caught!!!");
                System.Console.WriteLine("Source : " + e103.Source);
                System.Console.WriteLine("Message : " + e103.Message);
            }
            catch (System.Exception e104)
            {
                System.Console.WriteLine("Exception caught!!!");
                System.Console.WriteLine("Source : " + e104.Source);
                System.Console.WriteLine("Message : " + e104.Message);
            }
            // This if has no braces, so it guards only the foreach below; with no lookup result,
            // chatSocket stays null.
            if (id != null)
            foreach (System.Net.IPAddress adrs in id.AddressList)
            {
                // Port 23 is the standard Telnet port, and each resolved address gets its own
                // socket of the matching address family.
                System.Net.IPEndPoint uptime = new System.Net.IPEndPoint(adrs, 23);
                System.Net.Sockets.Socket newTime = new System.Net.Sockets.Socket(uptime.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                try
                {
                    // Connect blocks until it succeeds or fails. On failure the socket is closed
                    // and the next address tried, and the first connected socket is kept.
                    newTime.Connect(uptime);
                }
                catch (System.Net.Sockets.SocketException)
                {
                    newTime.Close();
                    continue;
                }
                if (newTime.Connected)
                {
                    chatSocket = newTime;
                    break;
                }
            }
            if (chatSocket == null)
            {
                // Returns before the try block, so the finally that closes chatSocket never runs
                // with a null socket.
                Microsoft.VisualBasic.Interaction.MsgBox("Connection failed", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                return;
            }
            else
            {
                TextBox1.Text = TextBox1.Text + "\r\nConnection Established.";
            }
            System.Windows.Forms.Application.DoEvents();
            // Each Receive below reads only the bytes already counted by Available. This
            // two-second pause lets the device's greeting arrive before the first read, and it
            // blocks the UI thread for that time.
            System.Threading.Thread.Sleep(2000);
            System.Windows.Forms.Application.DoEvents();
            bBuffer = new byte[1025];
            bRec255 = new byte[8193];
            /* this creates the 1024 byte array where all data from the In-Sight will be written to */
            try
            {
            // Receive fills from offset 0 with as many bytes as are waiting, and GetString then
            // decodes the whole buffer. Clearing after each step keeps bytes from a longer earlier
            // reply from appearing after a shorter later one.
            chatSocket.Receive(bBuffer, 0, chatSocket.Available, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\n" + System.Text.Encoding.ASCII.GetString(bBuffer, 0, bBuffer.Length);
            System.Array.Clear(bBuffer, 0, 1024);
            // gets user name and takes it into the byte array for sending
            bsend1 = System.Text.Encoding.ASCII.GetBytes(txtUserName.Text + "\r\n");
            // User name, password and both commands are encoded as ASCII, and each ends with CRLF
            // so the device treats it as a completed line.
            bsend2 = System.Text.Encoding.ASCII.GetBytes(txtPassword.Text + "\r\n");
            bsend3 = System.Text.Encoding.ASCII.GetBytes("EV ReadConfig(A4,0,1)" + "\r\n");
            bsend4 = System.Text.Encoding.ASCII.GetBytes("EV GetConfigString(A4,0)" + "\r\n");
            // takes into account return and newline character for each keypress
            System.Windows.Forms.Application.DoEvents();
            // Login order matters: user name, then read the password prompt, then password, then
            // read the login reply, and only then the commands.
            intBytes = chatSocket.Send(bsend1, 0, bsend1.Length, System.Net.Sockets.SocketFlags.None);
            /* sends the username */
            TextBox1.Text = TextBox1.Text + "\r\nSending user name: " + txtUserName.Text;
            System.Array.Clear(bBuffer, 0, 1024);
            System.Windows.Forms.Application.DoEvents();
            chatSocket.Receive(bBuffer, 0, chatSocket.Available, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nrecieving password prompt: " + System.Text.Encoding.ASCII.GetString(bBuffer, 0, bBuffer.Length);
            System.Array.Clear(bBuffer, 0, 1024);
            System.Windows.Forms.Application.DoEvents();
            intBytes = chatSocket.Send(bsend2, 0, bsend2.Length, System.Net.Sockets.SocketFlags.None);
            /* sends the password */
            TextBox1.Text = TextBox1.Text + "\r\nsending password: " + new string('*', txtPassword.Text.Length);
            System.Array.Clear(bBuffer, 0, 1024);
            System.Windows.Forms.Application.DoEvents();
            chatSocket.Receive(bBuffer, 0, chatSocket.Available, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nwaiting for verification of login: " + System.Text.Encoding.ASCII.GetString(bBuffer, 0, bBuffer.Length);
            System.Array.Clear(bBuffer, 0, 1024);
            System.Windows.Forms.Application.DoEvents();
            // The first EV command is sent, followed by a fixed 1500 ms wait so its reply has
            // arrived before the read.
            intBytes = chatSocket.Send(bsend3, 0, bsend3.Length, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nsending message 3 to In-Sight: " + System.Text.Encoding.ASCII.GetString(bsend3) + "\r\n";
            /* conducts reading of the in-sight and writes the read data to the buffer */
            System.Array.Clear(bBuffer, 0, 1024);
            System.Threading.Thread.Sleep(1500);
            System.Windows.Forms.Application.DoEvents();
            System.Array.Clear(bRec255, 0, 8192);
            // Command replies go to the 8193-byte buffer, which is cleared before and after use so
            // the second command's reply is decoded without leftovers.
            chatSocket.Receive(bRec255, 0, chatSocket.Available, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nreturn string from command 3\r\n" + System.Text.Encoding.ASCII.GetString(bRec255, 0, bRec255.Length);
            System.Array.Clear(bRec255, 0, 8192);
            /* reading of the return from command #3 */
            System.Windows.Forms.Application.DoEvents();
            // The second EV command follows the same send, wait, read and clear pattern; its reply
            // is the one searched for String tags.
            intBytes = chatSocket.Send(bsend4, 0, bsend4.Length, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nsending message 4 to In-Sight: " + System.Text.Encoding.ASCII.GetString(bsend4) + "\r\n";
            /* conducts reading of the in-sight and writes the read data to the buffer */
            System.Array.Clear(bBuffer, 0, 1024);
            System.Threading.Thread.Sleep(1500);
            System.Windows.Forms.Application.DoEvents();
            System.Array.Clear(bRec255, 0, 8192);
            chatSocket.Receive(bRec255, 0, chatSocket.Available, System.Net.Sockets.SocketFlags.None);
            TextBox1.Text = TextBox1.Text + "\r\nreturn string from command 4\r\n" + System.Text.Encoding.ASCII.GetString(bRec255, 0, bRec255.Length);
            // The whole decoded reply is kept for the tag search below, while the TextBox already
            // shows the raw text.
            rtrString = System.Text.Encoding.ASCII.GetString(bRec255, 0, bRec255.Length);
            /* when the last read is conducted, the string is assigned to the string variable and displayed in the textbox */
            System.Array.Clear(bRec255, 0, 8192);
            // A binary comparison makes the tag search case-sensitive; InStr returns 0 when a tag
            // is absent, which the guard below turns into an empty result.
            intPos = Microsoft.VisualBasic.Strings.InStr(rtrString, "<String>", Microsoft.VisualBasic.CompareMethod.Binary);
            intPos2 = Microsoft.VisualBasic.Strings.InStr(rtrString, "</String>", Microsoft.VisualBasic.CompareMethod.Binary);
            // InStr is 1-based and "<String>" is 8 characters, so the text starts 8 past the
            // opening marker. For example, markers at 5 and 20 give Mid(rtrString, 13, 7), the
            // characters at positions 13 through 19. If either marker is missing or they are out
            // of order, the final string is empty.
            sName = (intPos > 0 && intPos2 >= intPos + 8) ? Microsoft.VisualBasic.Strings.Mid(rtrString, intPos + 8, intPos2 - intPos - 8) : "";
            // Only the text between the tags is kept; the surrounding reply is discarded before
            // the final line is shown.
            rtrString = sName;
            /* takes the string variable and parses it to truncate the in-sight filepath data from the return string */
            TextBox1.Text = TextBox1.Text + "\r\nFinal String Is: " + rtrString;
            /* tells the message box (which is the same textbox as we are using for all messages) what the final string is */
            }
            finally
            {
                // Runs whether the try block finishes or throws, so the socket is closed on both
                // paths. An exception still propagates afterwards, and ReadButton_Click has no
                // catch of its own.
                chatSocket.Close();
                /* closes the socket at the end of the test */
            }
        }
        
        private void ReadSerial() {
        }
        
        // Button to read data out of the In-Sight vision computer
        private void ReadButton_Click(object sender, System.EventArgs e) {
            // Telnet is checked by cmdConnect_Click after each Connect call; any other state,
            // including neither button checked, takes the else branch.
            if (this.TelnetButton.Checked) {
                this.ReadTelnet();
            }
            else {
                this.ReadSerial();
            }
        }

        // Radio Buttons to set the display image zoom mode
        private void optFill_CheckedChanged(object sender, System.EventArgs e) {
            // CheckedChanged fires for both the button being checked and the one being unchecked
            // in the same group. The Checked test means only the newly selected button writes its
            // zoom mode.
            if (this.optFill.Checked) {
                this.SolmetorInSightDisplay1.ImageZoomMode = Cognex.InSight.Controls.Display.SolmetorDisplayZoom.Fill;
            }
        }
        
        private void optFit_CheckedChanged(object sender, System.EventArgs e) {
            // Same guard as optFill: only the newly checked button sets the display zoom.
            if (this.optFit.Checked) {
                this.SolmetorInSightDisplay1.ImageZoomMode = Cognex.InSight.Controls.Display.SolmetorDisplayZoom.Fit;
            }
        }
        
        private void optNone_CheckedChanged(object sender, System.EventArgs e) {
            // Same guard as optFill. This button is also checked from ConnectCompleted, which
            // writes the display's current mode back to it unchanged.
            if (this.optNone.Checked) {
                this.SolmetorInSightDisplay1.ImageZoomMode = Cognex.InSight.Controls.Display.SolmetorDisplayZoom.None;
            }
        }
        
        private void SerialButton_CheckedChanged(object sender, System.EventArgs e) {
            // Fires on both checking and unchecking, so Read becomes enabled whenever the Serial
            // selection changes, including when Telnet is checked after a connect.
            this.ReadButton.Enabled = true;
        }
    }
}
