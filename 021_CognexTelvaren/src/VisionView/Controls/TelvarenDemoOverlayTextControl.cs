/*
 * Shows the demo session time left as bold red text on a black strip. The constructor subscribes
 * to the licensing service's time-changed event. It adds a child label only if time is left at
 * that moment, then fills the text once. Each later event refreshes the text through UpdateText,
 * and Dispose removes the handler so the service no longer calls this control.
 */
using System;
using System.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform.Services;

namespace Cognex.Telvaren.VisionView.Controls
{
    class TelvarenDemoOverlayTextControl : TelvarenControl
    {
        private readonly ILicensedApplicationService _demoSrv;
        private readonly TelvarenLabel     _demoTimeLeft;

        public TelvarenDemoOverlayTextControl(ILicensedApplicationService demoSrv)
        {
            _demoSrv = demoSrv;
            // A null service is allowed: no handler is attached, no label is created, and both
            // UpdateText and Dispose return early.
            if (null != _demoSrv)
                _demoSrv.OnDemoSessionTimeChanged
                    += new DemoSessionTimeChanged(DemoTimeChanged);

            BackColor = Color.Black;
            this.ForeColor = Color.Red;
            Border = new TelvarenBorder(TelvarenBorderShape.Square, TelvarenBorderEffect.Flat,
                                                                    0, 0, 0,false);
            Font = new Font("SanSerif", 8, FontStyle.Bold);
            Location = new Point(0,0);
             
            if (null != _demoSrv)
                if (_demoSrv.DemoSessionTimeLeft.TotalSeconds > 0)
		        {
                    _demoTimeLeft = new TelvarenLabel();
                    _demoTimeLeft.BackColor = BackColor;
                    _demoTimeLeft.ForeColor = ForeColor;
                    _demoTimeLeft.Font = Font;
                    // The label is 310 pixels wide, wider than the 300 by 20 size set on the
                    // control itself below.
                    _demoTimeLeft.Size = new System.Drawing.Size(310,20);
                    _demoTimeLeft.Border = Border;
                    _demoTimeLeft.Location = new System.Drawing.Point(0,0);
                    this.Controls.Add(_demoTimeLeft);
		        }
            Size = new Size(300,20);
            UpdateText();
        }

        void DemoTimeChanged(ILicensedApplicationService sender)
        {
            UpdateText();
        }

        void UpdateText()
        {
            if (null == _demoSrv)
                return;
            
            // Text is written only while time remains, so once the time left reaches zero the
            // label keeps the last value it was given.
            if (_demoSrv.DemoSessionTimeLeft.TotalSeconds > 0)
            {
                _demoTimeLeft.Text = String.Format(
                    VisionView.Strings.DemoTimeLeft,
                    _demoSrv.DemoSessionTimeLeft);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (null == _demoSrv)
                return;
            // Removing a newly built delegate still works because delegate removal matches on
            // target and method, not on the delegate instance.
            _demoSrv.OnDemoSessionTimeChanged 
                -= new DemoSessionTimeChanged(DemoTimeChanged);
        }
    }
}
