using System;
using Cognex.VisionPro.Interop;
using System.Windows.Forms;

namespace Cognex.VisionPro.Display
{
	//***************************************************************************
	// Summary:
	//   A private utility class that receives events from the DisplayCtl 
	//   COM object that it was hooked to, and translates those events into 
	//   .NET events, which may be multicast to more than one objects.
	//***************************************************************************
	class CogDisplayEventMulticaster : ICogDisplayEvents
	{
		/// <summary>
		/// This is the display whose Raise methods receive every translated event; every handler
		/// dereferences it.
		/// </summary>
		private ICogDisplayEventTarget parent;

		//***********************************************************************
		// Summary:
		//   Initializes a new instance of the CogDisplayEventMulticaster class.
		// Parameters:
		//   [in] parent
		//     Parent CogDisplaye associated with this instance of the 
		//     CogDisplayEventMulticaster class.
		//***********************************************************************
		public CogDisplayEventMulticaster(ICogDisplayEventTarget parent)
		{
			// The parent is stored without a null check, so passing null fails only when the first
			// event arrives.
			this.parent = parent;
		}
	
		//***********************************************************************
		// Summary:
		//   Raises the OnDraggingStopped event.
		//***********************************************************************
		public virtual void DraggingStopped()
		{
			// A fresh EventArgs is created for each notification, so no instance is shared between
			// handlers of different events.
			EventArgs eventArgs = new EventArgs();

			// The parent is passed as the sender, so subscribers see the .NET display rather than
			// this COM event sink.
			parent.RaiseOnDraggingStopped(parent, eventArgs);
		}

		//***********************************************************************
		// Summary:
		//   Raises the OnKeyDown event.
		// Parameters:
		//   [in] keyCode
		//     This parameter must be a key code.
		//   [in] shift
		//     The Shift parameter indicates the state of the SHIFT, CTRL, and 
		//     ALT keys
		//***********************************************************************
		public virtual void KeyDown(int keyCode, int shift)
		{
			Keys keys = Keys.None;
			// The shift argument is tested bit by bit: 1 adds Shift, 2 adds Control and 4 adds Alt,
			// so combined modifiers are all reported.
			if ((shift & 1) != 0)
				keys = keys | Keys.Shift;
			if ((shift & 2) != 0)
				keys = keys | Keys.Control;
			if ((shift & 4) != 0)
				keys = keys | Keys.Alt;

			// The key code is ORed in after the modifier, so the result holds both. For example,
			// keyCode 65 with shift 2 gives Keys.Control | (Keys)65.
			keys = keys | (Keys)keyCode;
			KeyEventArgs e = new KeyEventArgs((Keys)keys);
            // The parent is passed as the sender, as in the other handlers.
            parent.RaiseOnKeyDown(parent, e);
		}

        //***********************************************************************
        // Summary:
        //   Raises the OnKeyUp event.
        // Parameters:
        //   [in] keyCode
        //     This parameter must be a key code.
        //   [in] shift
        //     The Shift parameter indicates the state of the SHIFT, CTRL, and 
        //     ALT keys
        //***********************************************************************
        public virtual void KeyUp(int keyCode, int shift)
		{
			Keys keys = Keys.None;
			// Same mapping as KeyDown; keep the two in step so that down and up events for one key
			// carry the same modifier bits.
			if ((shift & 1) != 0)
				keys = keys | Keys.Shift;
			if ((shift & 2) != 0)
				keys = keys | Keys.Control;
			if ((shift & 4) != 0)
				keys = keys | Keys.Alt;

			// The modifier and key code are combined the same way as in KeyDown.
			keys = keys | (Keys)keyCode;
			KeyEventArgs e = new KeyEventArgs((Keys)keys);
            parent.RaiseOnKeyUpEvent(parent, e);
        }

        //***********************************************************************
        // Summary:
        //   Raises the OnKeyPress event.
        // Parameters:
        //   [in] keyAscii
        //     This parameter contains the key code that identifies which key the
        //     user pressed.
        //***********************************************************************
        public virtual void KeyPress(int keyAscii)
		{
			// The cast keeps only the low 16 bits of keyAscii as the character.
			KeyPressEventArgs e = new KeyPressEventArgs((char)keyAscii);
			parent.RaiseOnKeyPressEvent(parent, e);
		}

		//***********************************************************************
		// Summary:
		//   Raises the OnMouseUp event.
		// Parameters:
		//   [in] button
		//     Identifies the button that was just released. One of
		//     CogDisplayMouseButtonConstants.
		//   [in] shift
		//     Indicates the state of the SHIFT, CTRL, and ALT keys.
		//   [in] x
		//     A horizontal coordinate; that is, the x-axis for any object is its 
		//     horizontal axis.
		//   [in] y
		//     A vertical coordinate; that is , the y-axis for any object is its 
		//     vertical axis.
		//***********************************************************************
		public virtual void MouseUp(int button, int shift, double x, double y)
		{
            MouseButtons bt;
			// Only button codes 1 and 2 are recognized; any other code, including a combination,
			// becomes MouseButtons.None.
			switch(button) {
				case 1: bt = MouseButtons.Left; break;
				case 2: bt = MouseButtons.Right; break;
				default: bt = MouseButtons.None; break;
			}

			// The cast to int truncates the double coordinates toward zero, so 12.9 becomes 12 and
			// -0.5 becomes 0.
			MouseEventArgs me = new MouseEventArgs(bt, shift, (int)x, (int)y, 0);
			parent.RaiseOnMouseUpEvent(parent, me);
        }

        //***********************************************************************
        // Summary:
        //   Raises the OnMouseDown event.
        // Parameters:
        //   [in] button
        //     Identifies the button that was just released. One of
        //     CogDisplayMouseButtonConstants.
        //   [in] shift
        //     Indicates the state of the SHIFT, CTRL, and ALT keys.
        //   [in] x
        //     A horizontal coordinate; that is, the x-axis for any object is its 
        //     horizontal axis.
        //   [in] y
        //     A vertical coordinate; that is, the y-axis for any object is its 
        //     vertical axis.
        //***********************************************************************
        public virtual void MouseDown(int button, int shift, double x, double y)
		{
            MouseButtons bt;
			// This button mapping matches MouseUp, so a press and its release report the same
			// button.
			switch(button) {
				case 1: bt = MouseButtons.Left; break;
				case 2: bt = MouseButtons.Right; break;
				default: bt = MouseButtons.None; break;
			}

			// The coordinates are truncated toward zero, as in MouseUp.
			MouseEventArgs me = new MouseEventArgs(bt, shift, (int)x, (int)y, 0);
			parent.RaiseOnMouseDownEvent(parent, me);
        }

        //***********************************************************************
        // Summary:
        //   Raises the OnMouseMove event.
        // Parameters:
        //   [in] button
        //     Identifies the button that was just released. One of
        //     CogDisplayMouseButtonConstants.
        //   [in] shift
        //     Indicates the state of the SHIFT, CTRL, and ALT keys.
        //   [in] x
        //     A horizontal coordinate; that is, the x-axis for any object is its 
        //     horizontal axis.
        //   [in] y
        //     A vertical coordinate; that is, the y-axis for any object is its 
        //     vertical axis.
        //   [in] inImage
        //     Indicates whether the mouse is in the image area.
        //   [in] pelValue
        //     Indicates the pel value at that point.
        //***********************************************************************
        public virtual void MouseMove(int button, int shift, double x, double y, bool inImage, int pelValue)
		{
            MouseButtons bt;
			// This button mapping matches MouseUp and MouseDown.
			switch(button) {
				case 1: bt = MouseButtons.Left; break;
				case 2: bt = MouseButtons.Right; break;
				default: bt = MouseButtons.None; break;
			}

			// Only the button, shift and truncated coordinates are forwarded; inImage and pelValue
			// do not reach the .NET event.
			MouseEventArgs me = new MouseEventArgs(bt, shift, (int)x, (int)y, 0);
			parent.RaiseOnMouseMoveEvent(parent, me);
		}

		//***********************************************************************
		// Summary:
		//   Raises the OnDblClick event.
		//***********************************************************************
		public virtual void DblClick()
		{
			// A plain EventArgs is used because the COM double-click notification carries no data.
			EventArgs e = new EventArgs();
			parent.RaiseOnDblClick(parent, e);
		}

		//***********************************************************************
		// Summary:
		//   Raises the OnClick event.
		//***********************************************************************
		public virtual void Click()
		{
			// A plain EventArgs is used because the COM click notification carries no data.
			EventArgs e = new EventArgs();
			parent.RaiseOnClickEvent(parent, e);
		}

		//***********************************************************************
		// Summary:
		//   Raises the OnChanged event.
		// Parameters:
		//   [in] propId
		//     Identifies the Property that this is a notification for
		//   [in] value
		//     New value of the property
		//***********************************************************************
		public virtual void Change(int propId, object value, int functionalArea)
		{
            CogChangedEventArgs ceargs = null;

            // Each recognized property ID maps to one flag value for the change notification; any
            // ID not listed leaves ceargs null, and that null is still passed to RaiseOnChanged.
            switch (propId)
            {
                case -501:
                    // Standard back color property
                    ceargs = new CogChangedEventArgs(4L);
                    break;
                case -1:
                    // This value is wider than any single flag in this table; it is passed as one
                    // argument, unchanged.
                    ceargs = new CogChangedEventArgs(13215547248159L);
                    break;
                case 16859140:
                    ceargs = new CogChangedEventArgs(256L);
                    break;
                case 16859141:
                    ceargs = new CogChangedEventArgs(128L);
                    break;
                case 16859142:
                    ceargs = new CogChangedEventArgs(1073741824L);
                    break;
                // This ID returns early, so no OnChanged event is raised for it at all.
                case 16859143:
                    return;
                case 16859150:
                    ceargs = new CogChangedEventArgs(8L);
                    break;
                case 16859154:
                    ceargs = new CogChangedEventArgs(65536L);
                    break;
                case 16859155:
                    ceargs = new CogChangedEventArgs(524288L);
                    break;
                case 16859156:
                    ceargs = new CogChangedEventArgs(2147483648L);
                    break;
                case 16859165:
                    ceargs = new CogChangedEventArgs(16384L);
                    break;
                case 16859168:
                    ceargs = new CogChangedEventArgs(16777216L);
                    break;
                case 16859171:
                    ceargs = new CogChangedEventArgs(536870912L);
                    break;
                case 16859172:
                    ceargs = new CogChangedEventArgs(32768L);
                    break;
                case 16859174:
                    ceargs = new CogChangedEventArgs(8388608L);
                    break;
                case 16859178:
                    ceargs = new CogChangedEventArgs(4096L);
                    break;
                case 16859181:
                    ceargs = new CogChangedEventArgs(32L);
                    break;
                case 16859182:
                    ceargs = new CogChangedEventArgs(134217728L);
                    break;
                case 16859183:
                    ceargs = new CogChangedEventArgs(64L);
                    break;
                case 16859184:
                    ceargs = new CogChangedEventArgs(268435456L);
                    break;
                case 16859185:
                    ceargs = new CogChangedEventArgs(1024L);
                    break;
                case 16859186:
                    ceargs = new CogChangedEventArgs(33554432L);
                    break;
                case 16859187:
                    ceargs = new CogChangedEventArgs(262144L);
                    break;
                case 16859189:
                    ceargs = new CogChangedEventArgs(131072L);
                    break;
                case 16859190:
                    ceargs = new CogChangedEventArgs(2097152L);
                    break;
                case 16859191:
                    ceargs = new CogChangedEventArgs(1048576L);
                    break;
                case 16859196:
                    ceargs = new CogChangedEventArgs(2048L);
                    break;
                case 16859198:
                    ceargs = new CogChangedEventArgs(8192L);
                    break;
                case 16859214:
                    ceargs = new CogChangedEventArgs(67108864L);
                    break;
                case 16859241:
                    ceargs = new CogChangedEventArgs(1L);
                    break;
                case 16859267:
                    ceargs = new CogChangedEventArgs(16L);
                    break;
                case 16859268:
                    ceargs = new CogChangedEventArgs(2L);
                    break;
                case 16859271:
                    ceargs = new CogChangedEventArgs(512L);
                    break;
                case 16859277:
                    // Flags from here down lie above 32 bits, so the long literal suffix is needed
                    // to keep them from being truncated.
                    ceargs = new CogChangedEventArgs(17179869184L);
                    break;
                case 16859278:
                    ceargs = new CogChangedEventArgs(34359738368L);
                    break;
                case 16859279:
                    ceargs = new CogChangedEventArgs(512L);
                    break;
                case 16859280:
                    ceargs = new CogChangedEventArgs(2199023255552L);
                    break;
                case 16859281:
                    ceargs = new CogChangedEventArgs(4398046511104L);
                    break;
                case 16859282:
                    ceargs = new CogChangedEventArgs(8796093022208L);
                    break;
                case 16859283:
                    ceargs = new CogChangedEventArgs(70368744177664L);
                    break;
                case 16859284:
                    ceargs = new CogChangedEventArgs(140737488355328L);
                    break;
                case 16859285:
                    ceargs = new CogChangedEventArgs(17592186044416L);
                    break;
                case 16859286:
                    ceargs = new CogChangedEventArgs(35184372088832L);
                    break;
            }

            // Raised for every propId except the one that returns early; value and functionalArea
            // are not forwarded.
            parent.RaiseOnChanged(parent, ceargs);
        }
    }
}
