/*
 * Sends an audit event about a test run to the audit server set in the vision validation service,
 * and does nothing when auditing is disabled. It copies the server address, port, user and
 * connection into a generator, names the sender by host name and device model, and sends an XML
 * event with the escaped message and success flag.
 */
using System.Security;
using Cognex.AuditMsg;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;


namespace Cognex.Telvaren.PlugIn.TestRun
{
    internal static class TelvarenTestRunAuditor
    {
        public static void SendMessage(ITelvarenVisionValidationService vvs, string msg, bool success)
        {
            TelvarenValidationAuditServerSettings ass = vvs.GetAuditServerSettings();

            if (!ass.Enabled)
                return;

            // Any failure while building or sending is caught and ignored, so auditing never
            // throws to the caller.
            try
            {
                var m = new AuditMsgGenerator();
                m.ServerIPAddress = ass.IPAddress;
                m.ServerPortNumber = ass.Port;
                m.UserAttribute = ass.User;
                m.ConnectionAttribute = ass.Connection;

                INetworkService service = TelvarenPlatformServices.GetService<INetworkService>();
                m.SystemAttribute = service == null ? "VisionView" : service.GetHostName();

                try
                {
                    // The model lookup has its own catch, so a failure here falls back to
                    // "VisionView" and the message is still sent.
                    m.SystemTypeAttribute = service == null ? "VisionView" : service.GetDeviceInfo().Model;
                }
                catch
                {
                    m.SystemTypeAttribute = "VisionView";
                }

                // The success flag fills placeholder {1} as True or False, and escaping the
                // message keeps its text from breaking the XML.
                string eventMsg = string.Format("<event type =\"TestRun\" success=\"{1}\">\r\n  <value>{0}</value>\r\n </event>", SecurityElement.Escape(msg), success);
                m.SendAuditMessage(eventMsg);
            }
            catch
            {
            }
        }
    }
}
