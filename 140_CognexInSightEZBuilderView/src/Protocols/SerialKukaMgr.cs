using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    /// Protocol manager for a kuka serial, handling any registration and creation of the correct files.
    /// </summary>
    public class SerialKukaMgr : EasyBuilderProtocolMgr
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerialKukaMgr"/> class.
        /// </summary>
        public SerialKukaMgr()
        {
        }

        #region Properties
        /// <summary>
        /// Gets the name of the browse.
        /// </summary>
        /// <value>
        /// The name of the browse.
        /// </value>
        public override string BrowseName
        {
            get
            {
                // Must match SerialKuka.BrowseName.
                return "Serial Kuka";
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public override string DisplayName
        {
            get
            {
                return EZBuilderView.SetupComm_Protocol_SerialKuka;
            }
        }

        /// <summary>
        /// Gets the instructions.
        /// </summary>
        /// <value>
        /// The instructions.
        /// </value>
        public override string Instructions
        {
            get
            {
                return EZBuilderView.SetupComm_Protocol_SerialKukaInstructions;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the protocol is supported.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Needs serial port support, and is not offered on 2000 series sensors.
                return EasyBuilderProtocolMgr.IsSerialPortSupported(this.EZSystem.InSight) && !this.EZSystem.InSight.Sensor.Is2000Series;
            }
        }

        /// <summary>
        /// Gets the GUIDS.
        /// </summary>
        /// <value>
        /// The GUIDS.
        /// </value>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // The fixed id of this protocol. Changing it would break the link with jobs
                // already created under it.
                yield return new Guid("7A77A9C8-5793-4bde-AC48-85A973B9DD24");
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.SerialKukaMgr;
            }
        }
        #endregion

        /// <summary>
        /// Gets the file name of the template file.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The snippet file name.</returns>
        public override string GetSnippet(EasyBuilderDevice device)
        {
            // Sets the serial mode before the snippet is returned, so the port is configured when
            // the template is added.
            SetSerialMode(SolmetorMode.MotorolaEncoder);
            // The path is relative, with a Windows separator.
            return "EasyBuilder\\ProtocolSerialKuka.cxd";
        }

        /// <summary>
        /// Creates the protocol.
        /// </summary>
        /// <param name="cellRange">The cell range.</param>
        /// <param name="guid">The unique identifier.</param>
        /// <returns>The created protocol.</returns>
        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            var serialKuka = new SerialKuka(this.EZSystem, cellRange, guid);
            return serialKuka;
        }
    }
}
