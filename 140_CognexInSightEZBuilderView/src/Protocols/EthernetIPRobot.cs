namespace Cognex.InSight.EZBuilderView.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Resources = EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Robot protocol over EtherNet/IP whose only edit view is the output-buffer formatting screen.
    /// </summary>
    public class EthernetIPRobot : RobotProtocolBase
    {
        private readonly EthernetIPIOBuffer mOutputBuffer;

        /// <summary>
        /// Returned as BrowseName here and by EthernetIPRobotMgr, so the two must stay the same
        /// string.
        /// </summary>
        public static readonly string Name = "Ethernet IP Robot";

        public EthernetIPRobot(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            // The buffer is created once per protocol, so every edit control built later shares
            // the same output layout.
            mOutputBuffer = new EthernetIPIOBuffer(this);
        }

        public override string BrowseName
        {
            get { return Name; }
        }

        public override string DisplayName
        {
            get { return Resources.SetupComm_Protocol_EthernetIPRobot; }
        }

        /// <summary>
        /// EditControls is a List of editable controls, typically one for each fieldview type field, but
        /// this is not used for editing a currently selected field, in this protocol it is the view for
        /// editing the protocol itself, not that which is selected
        /// </summary>
        public override List<Control> GetEditControls()
        {
            // A new control is built on each call, but all of them edit the one mOutputBuffer held
            // by this protocol.
            FormatRobotBufferControl formatRobotControl = new FormatRobotBufferControl
            {
                Protocol = this,
                EZSystem = mEasyBuilderSystem,
                FormatOutputBuffer = mOutputBuffer,
                Text = Resources.FormatOutputData
            };

            return new List<Control> { formatRobotControl };
        }

        public IFormatIOBuffer OutputBuffer { get { return mOutputBuffer; } }
    }
}
