/*
 * Defines CC-Link IE Field Basic as a CC-Link based protocol with fixed buffer limits and
 * hexadecimal addressing. Unlike the CC-Link class, it reads no device settings for its sizes and
 * adds no extra edit controls.
 */
using System;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class CcLinkIEFieldBasic : CcLinkBasedProtocol
    {
        public CcLinkIEFieldBasic(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {

        }

        public override string BrowseName
        {
            get { return "CC-Link IE Field Basic"; }
        }

        public override string DisplayName
        {
            get { return Resources.EZBuilderView.CCLinkIEFBDisplayName; }
        }

        protected override ICcLinkSizeLimitation FetchSizeLimitation()
        {
            return new CcLinkIEFieldBasicSizeLimitations();
        }

        protected override CcLinkBufferOffsets StartingOffsets
        {
            // Input and output bits start at register 32, input words at 1 and output words at 5.
            // {0:X5} prints five uppercase hex digits, so 32 shows as 00020.
            get { return new CcLinkBufferOffsets(32, 32, 1, 5, "{0:X5}"); }
        }

        /// <summary>
        /// Constant limits: 128 bytes for each bit buffer and 1024 bytes for each word buffer,
        /// whatever the device configuration.
        /// </summary>
        class CcLinkIEFieldBasicSizeLimitations : ICcLinkSizeLimitation
        {
            int ICcLinkSizeLimitation.MaxInputBitBytes
            {
                get { return 128; }
            }

            int ICcLinkSizeLimitation.MaxInputWordBytes
            {
                get { return 1024; }
            }

            int ICcLinkSizeLimitation.MaxOutputBitBytes
            {
                get { return 128; }
            }

            int ICcLinkSizeLimitation.MaxOutputWordBytes
            {
                get { return 1024; }
            }
        }
    }
}
