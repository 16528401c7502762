namespace Cognex.Telvaren.PlugIn.TestRun
{
    using Cognex.AuditMsg;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Platform;
    using Cognex.Telvaren.Services;
using System;

    /// <summary>
    /// Sends audit messages about test runs.
    /// </summary>
    static class TelvarenTestRunAuditor
    {
        /// <summary>
        ///   Sends audit message for TestRun
        /// </summary>
        /// <param name="vvs">validation service object</param>
        /// <param name="msg">Message</param>
        /// <param name="success">flag indicating if the TestRun passed</param>
        public static void SendMessage(ITelvarenVisionValidationService vvs, string msg, bool success)
        {
            // Settings are read on every call, so changes to the audit server take effect on the
            // next test run. A disabled server means no message and no network call.
            TelvarenValidationAuditServerSettings auditSet = vvs.GetAuditServerSettings();

            // Check to see if the audit server is enabled. 
            if (!auditSet.Enabled) 
                return;

            // create message and send it
            try
            {
                AuditMsgGenerator msgGenerator = new AuditMsgGenerator();

                msgGenerator.ServerIPAddress = auditSet.IPAddress;
                msgGenerator.ServerPortNumber = auditSet.Port;
                msgGenerator.UserAttribute = auditSet.User;
                msgGenerator.ConnectionAttribute = auditSet.Connection;
                INetworkService net = TelvarenPlatformServices.GetService<INetworkService>();
                msgGenerator.SystemAttribute = net == null ? "VisionView" : net.GetHostName();
                try
                {
                    // The model lookup has its own catch so that a failure only falls back to
                    // "VisionView" and the message is still sent.
                    msgGenerator.SystemTypeAttribute = net == null ? "VisionView" : net.GetDeviceInfo().Model;
                }
                catch
                {
                    msgGenerator.SystemTypeAttribute = "VisionView";
                }
                // ensure that success is always in attribute, so consumer doesn't check for presence
                string msgText = String.Format("<event type =\"TestRun\" success=\"{1}\">\r\n  <value>{0}</value>\r\n </event>",
                    System.Security.SecurityElement.Escape(msg),
                    success);

                // The message is XML-escaped before it is inserted, and success is written as the
                // bool's text. Any send or connection failure is swallowed, so a test run never
                // fails because of auditing.
                msgGenerator.SendAuditMessage(msgText);
            }
            catch { } // bad connsection/codepath
            
        }
    }
}
