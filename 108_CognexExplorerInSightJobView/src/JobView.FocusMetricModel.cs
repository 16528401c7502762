/*
 * Sends focus commands to the camera through the ISP client and turns each reply into a string or
 * an integer. Every query goes through SendEvCommandAndGetResponse, which sends one command, reads
 * the last response as the text of an XML element, and returns null when there is no reply or it
 * cannot be read. Each caller parses the reply as an integer and falls back to its own value when
 * that fails. Sending is true for as long as a command is in flight, and the control reads it to
 * pace slider moves.
 */
using System;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.Explorer.InSight.JobView {
    public partial class FocusMetricControl {
        class FocusModel {
            SolmetorIspClient mIsp;
            public bool Sending { get; private set; }
            public FocusModel(SolmetorInSight insight) {
                mIsp = insight.GetInternalIsp();
            }
            public bool IsAutoFocusSupported() {
                var autofocus = "-1";
                try {
                    // A null reply becomes "-1", so only an exact reply of "1" counts as
                    // supported.
                    autofocus = SendEvCommandAndGetResponse(mIsp, "GetSystemConfig(\"autofocus\")") ?? "-1";
                } catch (SolmetorNotConnectedException) { }
                var isSupported = autofocus.Equals("1");
                return isSupported;
            }
            public int GetDefaultPosition() {
                var position = "-1";
                try {
                    // If the camera is not connected the reply stays "-1"; a null or non-numeric
                    // reply gives -2, which the control treats as no focus support.
                    position = SendEvCommandAndGetResponse(mIsp, "GetSystemConfig(\"DefaultFocusPosition\")");
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(position, out result)) {
                    result = -2;
                }
                return result;
            }
            public int GetCurrentPosition() {
                var position = "-1";
                try {
                    // A null, non-numeric or not-connected reply gives -1, meaning the position is
                    // unknown.
                    position = SendEvCommandAndGetResponse(mIsp, "GetCurrentFocusPosition(0)");
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(position, out result)) {
                    result = -1;
                }
                return result;
            }
            public int GetFocusPositionMin() {
                var position = "-1";
                try {
                    position = SendEvCommandAndGetResponse(mIsp, "GetFocusPositionMin");
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(position, out result)) {
                    // Only an unparseable reply gives 0; when the camera is not connected the
                    // reply stays "-1" and parses as -1, and the same holds for the maximum's
                    // fallback of 100.
                    result = 0;
                }
                return result;
            }
            public int GetFocusPositionMax() {
                var position = "-1";
                try {
                    position = SendEvCommandAndGetResponse(mIsp, "GetFocusPositionMax");
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(position, out result)) {
                    result = 100;
                }
                return result;
            }
            public int SetPosition(int position) {
                var response = "-1";
                try {
                    response = SendEvCommandAndGetResponse(mIsp, string.Format("SetFocusPosition({0})", position));
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(response, out result)) {
                    result = -1;
                }
                return result;
            }
            public int SetAutoFocusNoTrigger() {
                var position = "-1";
                try {
                    position = SendEvCommandAndGetResponse(mIsp, "AutoFocusNoTrigger()");
                } catch (SolmetorNotConnectedException) { }
                int result;
                if (!int.TryParse(position, out result)) {
                    result = -1;
                }
                // A successful auto-focus is also saved as the camera's default focus position.
                if (0 <= result) {
                    try {
                        SaveFocusPosition(result);
                    } catch (SolmetorNotConnectedException) { }
                }
                return result;
            }
            /// <summary>
            /// Unlike the other members, this lets SolmetorNotConnectedException reach the caller.
            /// </summary>
            public void SaveFocusPosition(int position) {
                SendEvCommandAndGetResponse(mIsp, string.Format("SetSystemConfig(\"DefaultFocusPosition\",{0},1)", position));
            }

            /// <summary>
            /// Returns null when the reply is empty or unreadable or when any error other than
            /// SolmetorNotConnectedException occurs, which is rethrown; Sending is cleared on every
            /// path.
            /// </summary>
            private string SendEvCommandAndGetResponse(SolmetorIspClient isp, string cmd) {
                string response = null;
                Sending = true;
                try {
                    isp.EvMessageHandler.SendEvCommand(cmd);
                    var rawResponse = isp.EvMessageHandler.LastResponse;
                    if (!string.IsNullOrEmpty(rawResponse)) {
                        try {
                            // The reply is parsed as an element fragment with DTD processing
                            // prohibited and no resolver, and ReadString returns the element's
                            // text.
                            using (XmlTextReader reader = new XmlTextReader(rawResponse, XmlNodeType.Element, null)) {
                                reader.DtdProcessing = DtdProcessing.Prohibit;
                                reader.XmlResolver = null;
                                reader.MoveToContent();
                                response = reader.ReadString();
                            }
                        } catch { }
                    }
                } catch (SolmetorNotConnectedException) {
                    throw;
                } catch {
                } finally {
                    Sending = false;
                }
                return response;
            }
        }
    }
}
