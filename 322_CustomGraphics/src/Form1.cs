using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;


namespace CustomGraphics
{
    	public class Form1 : System.Windows.Forms.Form
    {
    public Form1()
    {
        // Initialize the formal SOLMETOR SDK library 
        // Initialize() must be called before any controls are loaded!
        Cognex.InSight.SolmetorInSightSoftwareDevelopmentKit.Initialize();

        // InitializeComponent assigns each control through its property setter, which attaches the
        // event handlers.
        InitializeComponent();
    }
    
    //Form overrides dispose to clean up the component list.
    protected override void Dispose( bool disposing )
    {
  	    // InitializeComponent never assigns components, so without the null check Dispose would
  	    // throw.
  	    if( disposing && (components != null))
  	    {
  	    	components.Dispose();
  	    }  
  	    base.Dispose( disposing );
    }
    
    private System.ComponentModel.IContainer components;
    
    	internal virtual Cognex.InSight.Controls.Display.SolmetorInSightDisplay SolmetorInSightDisplay1
    	{
    		get
    		{
    			return _SolmetorInSightDisplay1;
    		}
    		// Synchronized locks on this form instance, so two setters cannot swap handlers at the
    		// same time.
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			// New delegates are built on every set, but removal still matches the handlers
    			// added earlier because delegate equality compares target and method, not
    			// instance.
    			System.Windows.Forms.PaintEventHandler __PaintEventHandler1 = new System.Windows.Forms.PaintEventHandler(SolmetorInSightDisplay1_Paint);
    			System.Windows.Forms.PaintEventHandler __PaintGraphicsEventHandler1 = new System.Windows.Forms.PaintEventHandler(SolmetorInSightDisplay1_PaintGraphics);
    			System.EventHandler __ConnectedChangedEventHandler1 = new System.EventHandler(SolmetorInSightDisplay1_ConnectedChanged);
    			// The old control is detached before the field is replaced, so a swapped-out
    			// display no longer calls into this form.
    			if (_SolmetorInSightDisplay1 != null)
    			{
    				_SolmetorInSightDisplay1.Paint -= __PaintEventHandler1;
    				_SolmetorInSightDisplay1.PaintGraphics -= __PaintGraphicsEventHandler1;
    				_SolmetorInSightDisplay1.ConnectedChanged -= __ConnectedChangedEventHandler1;
    			}
    			_SolmetorInSightDisplay1 = value;
    			if (_SolmetorInSightDisplay1 != null)
    			{
    				_SolmetorInSightDisplay1.Paint += __PaintEventHandler1;
    				_SolmetorInSightDisplay1.PaintGraphics += __PaintGraphicsEventHandler1;
    				_SolmetorInSightDisplay1.ConnectedChanged += __ConnectedChangedEventHandler1;
    			}
    		}
    	}
    	/// <summary>
    	/// This attribute links the field to the property, so handler wiring goes through the
    	/// setter.
    	/// </summary>
    	[System.Runtime.CompilerServices.AccessedThroughProperty("SolmetorInSightDisplay1")]
    	private Cognex.InSight.Controls.Display.SolmetorInSightDisplay _SolmetorInSightDisplay1;
    	internal virtual System.Windows.Forms.Button btnConnect
    	{
    		get
    		{
    			return _btnConnect;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			System.EventHandler __btnConnect_Click = new System.EventHandler(btnConnect_Click);
    			if (_btnConnect != null)
    			{
    				_btnConnect.Click -= __btnConnect_Click;
    			}
    			_btnConnect = value;
    			if (_btnConnect != null)
    			{
    				_btnConnect.Click += __btnConnect_Click;
    			}
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("btnConnect")]
    	private System.Windows.Forms.Button _btnConnect;
    	internal virtual System.Windows.Forms.Button btnDisconnect
    	{
    		get
    		{
    			return _btnDisconnect;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			System.EventHandler __btnDisconnect_Click = new System.EventHandler(btnDisconnect_Click);
    			if (_btnDisconnect != null)
    			{
    				_btnDisconnect.Click -= __btnDisconnect_Click;
    			}
    			_btnDisconnect = value;
    			if (_btnDisconnect != null)
    			{
    				_btnDisconnect.Click += __btnDisconnect_Click;
    			}
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("btnDisconnect")]
    	private System.Windows.Forms.Button _btnDisconnect;
    	internal virtual System.Windows.Forms.Label Label1
    	{
    		get
    		{
    			return _Label1;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_Label1 = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("Label1")]
    	private System.Windows.Forms.Label _Label1;
    	internal virtual System.Windows.Forms.Label Label2
    	{
    		get
    		{
    			return _Label2;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_Label2 = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("Label2")]
    	private System.Windows.Forms.Label _Label2;
    	internal virtual System.Windows.Forms.Label Label3
    	{
    		get
    		{
    			return _Label3;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_Label3 = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("Label3")]
    	private System.Windows.Forms.Label _Label3;
    	internal virtual System.Windows.Forms.TextBox txtIPAddress
    	{
    		get
    		{
    			return _txtIPAddress;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_txtIPAddress = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("txtIPAddress")]
    	private System.Windows.Forms.TextBox _txtIPAddress;
    	internal virtual System.Windows.Forms.TextBox txtUsername
    	{
    		get
    		{
    			return _txtUsername;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_txtUsername = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("txtUsername")]
    	private System.Windows.Forms.TextBox _txtUsername;
    	internal virtual System.Windows.Forms.TextBox txtPassword
    	{
    		get
    		{
    			return _txtPassword;
    		}
    		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
    		{
    			_txtPassword = value;
    		}
    	}
    	[System.Runtime.CompilerServices.AccessedThroughProperty("txtPassword")]
    	private System.Windows.Forms.TextBox _txtPassword;
    
    //Required by the Windows Form Designer
    
    
    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.

     [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
     {
      this.SolmetorInSightDisplay1 = new Cognex.InSight.Controls.Display.SolmetorInSightDisplay();
      this.btnConnect = new System.Windows.Forms.Button();
      this.btnDisconnect = new System.Windows.Forms.Button();
      this.Label1 = new System.Windows.Forms.Label();
      this.Label2 = new System.Windows.Forms.Label();
      this.Label3 = new System.Windows.Forms.Label();
      this.txtIPAddress = new System.Windows.Forms.TextBox();
      this.txtUsername = new System.Windows.Forms.TextBox();
      this.txtPassword = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
  	  //
  	  //SolmetorInSightDisplay1    
  	  //
      this.SolmetorInSightDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right))));
      this.SolmetorInSightDisplay1.GridOpacity = 0.1;
      this.SolmetorInSightDisplay1.Location = new System.Drawing.Point(8, 88);
      this.SolmetorInSightDisplay1.Name = "SolmetorInSightDisplay1";
      this.SolmetorInSightDisplay1.ShowGrid = true;
      this.SolmetorInSightDisplay1.Size = new System.Drawing.Size(768, 549);
      this.SolmetorInSightDisplay1.TabIndex = 0;
  	  //
  	  //btnConnect    
  	  //
      this.btnConnect.Location = new System.Drawing.Point(8, 8);
      this.btnConnect.Name = "btnConnect";
      this.btnConnect.Size = new System.Drawing.Size(80, 24);
      this.btnConnect.TabIndex = 4;
      this.btnConnect.Text = "Connect";
  	  //
  	  //btnDisconnect    
  	  //
      this.btnDisconnect.Enabled = false;
      this.btnDisconnect.Location = new System.Drawing.Point(96, 8);
      this.btnDisconnect.Name = "btnDisconnect";
      this.btnDisconnect.Size = new System.Drawing.Size(80, 24);
      this.btnDisconnect.TabIndex = 5;
      this.btnDisconnect.Text = "Disconnect";
  	  //
  	  //Label1    
  	  //
      this.Label1.Location = new System.Drawing.Point(8, 40);
      this.Label1.Name = "Label1";
      this.Label1.Size = new System.Drawing.Size(88, 16);
      this.Label1.TabIndex = 6;
      this.Label1.Text = "IP Address:";
  	  //
  	  //Label2    
  	  //
      this.Label2.Location = new System.Drawing.Point(128, 40);
      this.Label2.Name = "Label2";
      this.Label2.Size = new System.Drawing.Size(72, 16);
      this.Label2.TabIndex = 7;
      this.Label2.Text = "Username:";
  	  //
  	  //Label3    
  	  //
      this.Label3.Location = new System.Drawing.Point(224, 40);
      this.Label3.Name = "Label3";
      this.Label3.Size = new System.Drawing.Size(72, 16);
      this.Label3.TabIndex = 8;
      this.Label3.Text = "Password:";
  	  //
  	  //txtIPAddress    
  	  //
      this.txtIPAddress.Location = new System.Drawing.Point(8, 56);
      this.txtIPAddress.Name = "txtIPAddress";
      this.txtIPAddress.Size = new System.Drawing.Size(112, 20);
      this.txtIPAddress.TabIndex = 9;
      this.txtIPAddress.Text = "";
  	  //
  	  //txtUsername    
  	  //
      this.txtUsername.Location = new System.Drawing.Point(128, 56);
      this.txtUsername.Name = "txtUsername";
      this.txtUsername.Size = new System.Drawing.Size(88, 20);
      this.txtUsername.TabIndex = 10;
      this.txtUsername.Text = "admin";
  	  //
  	  //txtPassword    
  	  //
      this.txtPassword.Location = new System.Drawing.Point(224, 56);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(72, 20);
      this.txtPassword.TabIndex = 11;
      this.txtPassword.Text = "";
  	  //
  	  //Form1    
  	  //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(784, 646);
      this.Controls.Add(this.txtPassword);
      this.Controls.Add(this.txtUsername);
      this.Controls.Add(this.txtIPAddress);
      this.Controls.Add(this.Label3);
      this.Controls.Add(this.Label2);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.btnDisconnect);
      this.Controls.Add(this.btnConnect);
      this.Controls.Add(this.SolmetorInSightDisplay1);
      this.Name = "Form1";
      this.Text = "SolmetorInSightDisplay Custom Graphics Sample";
      this.ResumeLayout(false);
     }

    #region  Custom Code   

    /// <summary>
    /// The Windows Forms message loop and the display control need a single-threaded apartment.
    /// </summary>
    [STAThread()]
    		public static void Main()
    		{
    			// Reading the Form1 property creates the form through Create__Instance__, which
    			// runs the constructor and so initializes the SDK before any display control
    			// exists.
    			Application.Run(My.MyProject.Forms.Form1);
    		}
    
    private void btnConnect_Click(System.Object sender, System.EventArgs e)
    {
        // When user clicks the connect button, connect to the vision sensor using the 
        // IP address and user credentials in the text boxes
        SolmetorInSightDisplay1.Connect(txtIPAddress.Text, txtUsername.Text, txtPassword.Text, true);
    }
    
    private void btnDisconnect_Click(System.Object sender, System.EventArgs e)
    {
        // When user clicks the disconnect button, immediately disconnect from the vision sensor
        SolmetorInSightDisplay1.Disconnect();
    }
    
    private void SolmetorInSightDisplay1_ConnectedChanged(System.Object sender, System.EventArgs e)
    {
        // This display event indicates when the app becomes connected/disconnected
        // This code maintains the Connect and Disconnect buttons in a safe state
        btnConnect.Enabled = !SolmetorInSightDisplay1.Connected;
        // Both buttons are set from the same Connected value, so exactly one of them is enabled;
        // the designer starts Disconnect disabled to match the unconnected start.
        btnDisconnect.Enabled = SolmetorInSightDisplay1.Connected;
    }
    
    private void SolmetorInSightDisplay1_PaintGraphics(System.Object sender, System.Windows.Forms.PaintEventArgs e)
    {
        // This display event is called whenever the display wishes to update its Graphics Layer
        // Notice that there is no need to Invalidate or call Refresh explicitly
        // If the display decides it needs to draw the Graphics layer, it will trigger this code

        // Only draw if there is a valid Results and Results.Image object
        if (SolmetorInSightDisplay1.Results != null)
        {
            // Results is checked first in its own condition, because reading Results.Image on a
            // null Results would throw.
            if (SolmetorInSightDisplay1.Results.Image != null)
            {
                // For drawing, it helps to get the actual width and height of the image in this display
                int imageWidth = SolmetorInSightDisplay1.Results.Image.Width;
                // The centre below divides by 2.0f, so an odd width such as 641 gives 320.5 rather
                // than being truncated.
                int imageHeight = SolmetorInSightDisplay1.Results.Image.Height;

                // Draw a box around the image
                // Note that the '1.0 / ImageScale' value supplied to Pen sets a pen width of 1 in Uncalibrated coordinate space 
                Pen pen = new Pen(Color.Red, (float)(1.0 / SolmetorInSightDisplay1.ImageScale));
                // DrawRectangle covers width + 1 by height + 1 pixels, so subtracting one keeps
                // the border on the image; a 640 by 480 image gets an outline over pixels 0 to 639
                // and 0 to 479.
                e.Graphics.DrawRectangle(pen, 0, 0, imageWidth - 1, imageHeight - 1);
                pen.Dispose();

                // Draw an string at the center of the display
                // First, map the center point from World coordinates to Device coordinates
                PointF[] pts = { new PointF(imageWidth / 2.0f, imageHeight / 2.0f) };
                // This mapping has to happen before ResetTransform, because after the reset world
                // and device space are the same and the centre would no longer follow the image.
                e.Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, pts);

                // Reset the transform so we can then draw ImageScale exactly where we wish without any weird offset
                e.Graphics.ResetTransform();

                // Draw the ImageScale in blue at 50,50
                e.Graphics.DrawString("ImageScale=" + SolmetorInSightDisplay1.ImageScale.ToString(), this.Font, Brushes.Blue, 50, 50);

                // Use a StringFormat object to center our text
                StringFormat sf = new StringFormat();
                // Horizontal center
                sf.Alignment = StringAlignment.Center;
                // Vertical center
                sf.LineAlignment = StringAlignment.Center;

                // Using the 'pts' value from the previous call to e.Graphics.TransformPoints, draw our string in orange
                e.Graphics.DrawString("CENTER", this.Font, Brushes.Orange, pts[0], sf);
                sf.Dispose();
            }
        }
    }
    
    /// <summary>
    /// This handler does not look at Results, so the cell is filled even when no image has arrived.
    /// </summary>
    private void SolmetorInSightDisplay1_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
    {
        // This is an example of drawing "below" all user content and the typical graphics layer

        // Get an arbitrary cell from the SolmetorInSightDisplay grid
        // using SolmetorInSightDisplay.GetCellBounds method
        Rectangle r = SolmetorInSightDisplay1.GetCellBounds(2, 3, 5, 3);

        // Fill the cell with a 50% transparent orange color
        Brush brush = new SolidBrush(Color.FromArgb(128, 255, 128, 0));
        // Paint draws beneath the graphics layer, so the overlays from PaintGraphics stay visible
        // over this fill.
        e.Graphics.FillRectangle(brush, r);
        brush.Dispose();
    }

    #endregion

    }

}
