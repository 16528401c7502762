/*
 * Runs tuning commands against the wafer ID cell over a native-mode client connection. The
 * expected order is: construct, call Connect, call TuneConfig as often as needed, then Disconnect
 * and Dispose. TuneConfig builds an "EV TuneConfigEx(...)" command with BuildWaferEVCommand and
 * ConvertToArgument and hands it to SendCommand. SendCommand deserializes the XML reply into the
 * requested response type and checks its status code. Failures are not thrown to callers: they are
 * wrapped, delivered through the Error event, and the public methods return false or null. The
 * class also carries Percent and NumberRead from one tune step to the next.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Cognex.Telvaren.WaferID.UI;
using Cognex.InSight;
using Cognex.InSight.NativeMode;
using Cognex.InSight.WaferID.WaferIDControl.Exceptions;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.InSight.WaferID.WaferIDControl.Communication
{
    // The wafer control's own strings, not Cognex.InSight.Strings of the enclosing namespace.
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;

    public sealed class TuneNativeMode : IDisposable
    {
        public TuneNativeMode()
        {
            nativeMode = new SolmetorNativeModeClient(this);
            nativeMode.Timeout = 600000; //ten minutes, hopefully long enough.
        }

        public void Dispose()
        {
            ((IDisposable)nativeMode).Dispose();
        }

        /// <summary>
        /// Returns true when the client connects. On any failure the exception is wrapped in
        /// NativeModeConnectionFailure, whose message is the localized prefix followed by the
        /// original message. That wrapper goes to Error subscribers and false is returned, so no
        /// exception reaches the caller.
        /// </summary>
        public bool Connect(System.Net.IPAddress address, string userName, string password)
        {
            try
            {
                nativeMode.Connect(address, userName, password);

                return true;
            }
            catch (Exception e)
            {
                // Throwing and then catching the wrapper gives it a stack trace before
                // ProcessException passes it on.
                try
                {
                    string message = Strings.UnableToConnectToNativeMode() + e.Message;
                    throw new NativeModeConnectionFailure(message, e);
                }
                catch (Exception ex)
                {
                    ProcessException(ex);
                }

                return false;
            }
        }

        public void Disconnect()
        {
            nativeMode.Disconnect();
        }

        public bool Connected
        {
            get { return nativeMode.Connected; }
        }

        /// <summary>
        /// A custom tune sends only the config index and the flag. Otherwise the filter, light and
        /// size settings follow, in that order. For example, config index 2 with a flag whose Value
        /// is 3 gives "EV TuneConfigEx(cell, 2, 3)" for a custom tune. A null result means
        /// SendCommand has already reported the error.
        /// </summary>
        public NativeModeTuneConfigResponse TuneConfig(TelvarenWaferGUIController.TuneConfigData tuneInfo, EnumerationItem flag)
        {
            string tuneCommand;
            if (tuneInfo.CustomTune)
            {
                tuneCommand = BuildWaferEVCommand("TuneConfigEx",
                                                  tuneInfo.ConfigIndex,
                                                  flag);
            }
            else
            {
                tuneCommand = BuildWaferEVCommand("TuneConfigEx",
                                                  tuneInfo.ConfigIndex,
                                                  flag,
                                                  tuneInfo.TuneFilter,
                                                  tuneInfo.TuneLight,
                                                  tuneInfo.TuneSize);
            }

            // Issue the command
            NativeModeTuneConfigResponse results = (NativeModeTuneConfigResponse)SendCommand(typeof(NativeModeTuneConfigResponse), tuneCommand);

            // A null response was already reported by SendCommand, so only a non-null reply is
            // checked here. A reply that lacks TuneStep, or its Best or Current entries, is
            // reported as ill-formed and turned into a null return.
            if (results != null)
            {
                if (results.TuneStep == null || results.TuneStep.Best == null ||
                    results.TuneStep.Current == null)
                {
                    try
                    {
                        throw new IllFormedNativeModeResponseException(tuneCommand);
                    }
                    catch (Exception ex)
                    {
                        ProcessException(ex);
                        return null;
                    }
                }
            }

            // Cache the values for percent and NumberRead for AcceptCurrentParameters tuning. 
            // The sensor doesn't reset the values while sending the AcceptCurrentParameters tuning 
            // step, which would otherwise leave the wafer names unreadable.
            // This is a workaround that restores those values.
            if (results != null && results.TuneStep != null)
            {
                // Until some non-accept step has succeeded, the cached values are still their zero
                // defaults, so an early accept step reports 0 percent and 0 read.
                if (flag == TuneFlag.AcceptCurrentParameters)
                {
                    results.TuneStep.Percent = lastPercent;
                    results.TuneStep.NumberRead = lastNumberRead;
                }
                else
                {
                    lastPercent = results.TuneStep.Percent;
                    lastNumberRead = results.TuneStep.NumberRead;
                }
            }
            return results;
        }

        public delegate void HandleExceptionEventHandler(object sender, ExceptionEventArgs e);

        public event HandleExceptionEventHandler Error;

        /// <summary>
        /// When no handler is attached to Error, the exception is dropped and the caller only sees
        /// the false or null return.
        /// </summary>
        private void ProcessException(Exception exception)
        {
            if (Error != null)
            {
                Error(this, new ExceptionEventArgs(exception));
            }
        }

        /// <summary>
        /// A WaferIDException is reported as it is. Any other exception is wrapped in
        /// NativeModeCommandFailedException, with a message that names the command. In both cases
        /// null is returned.
        /// </summary>
        private NativeModeStatusResponse SendCommand(Type responseType, string command)
        {
            try
            {
                return SendCommandThrows(responseType, command);
            }
            catch (WaferIDException exception)
            {
                ProcessException(exception);
                return null;
            }
            catch (Exception e)
            {
                try
                {
                    string message = Strings.UnsuccessfulTuneNativeModeCommandMessage(command) + e.Message;
                    throw new NativeModeCommandFailedException(message, e);
                }
                catch (Exception ex)
                {
                    ProcessException(ex);
                }

                return null;
            }
        }

        /// <summary>
        /// responseType must be NativeModeStatusResponse or a type derived from it, or the cast
        /// fails. Any deserialization or cast failure becomes IllFormedNativeModeResponseException,
        /// which carries the command and the inner exception. Exceptions from the client's own
        /// SendCommand are outside the try block and propagate unchanged.
        /// </summary>
        private NativeModeStatusResponse SendCommandThrows(Type responseType,
                                                           string command)
        {
            string response = nativeMode.SendCommand(command);

            NativeModeStatusResponse statusResponse = null;
            try
            {
                using (StringReader reader = new StringReader(response))
                {
                    XmlTextReader xmlReader = new XmlTextReader(reader);
                    // With no resolver set, the reader does not fetch external resources that the
                    // reply refers to while it parses.
                    xmlReader.XmlResolver = null;

                    XmlSerializer serializer = new XmlSerializer(responseType);
                    object o = serializer.Deserialize(xmlReader);
                    statusResponse = (NativeModeStatusResponse)o;
                }
            }
            catch (Exception exception)
            {
                throw new IllFormedNativeModeResponseException(command, exception);
            }
            if (statusResponse.Status != 1) // 1 == Success
            {
                // A reply that parses correctly is still rejected when its status is not success.
                // The exception carries both the command and the status code.
                throw new NativeModeCommandFailedException(command, statusResponse.Status);
            }
            return statusResponse;
        }


        /// <summary>
        /// Builds an EV command for the wafer ID cell.
        /// </summary>
        /// <param name="commandName"> the string name of the EasyBuilder command</param>
        /// <param name="arguments"> An array of the arguments passed in, in the order
        /// they appear in the command.</param>
        /// <returns>The EasyBuilder Command</returns>
        private static string BuildWaferEVCommand(string commandName, params object[] arguments)
        {
            // The cell location is always the first argument. Each further argument is added as ",
            // value", so with no extra arguments the result is "EV name(cell)".
            StringBuilder result = new StringBuilder("EV " + commandName + "(" +
                                                     CellLocations.WaferID);

            for (int i = 0; i < arguments.Length; ++i)
            {
                result.Append(", ");
                result.Append(ConvertToArgument(arguments[i]));
            }

            result.Append(")");

            return result.ToString();
        }

        /// <summary>
        /// Arguments must not be null, since GetType on null throws. Enums are unboxed to int, so
        /// an enum whose underlying type is not int fails the cast. Conversions: bool becomes 1 or
        /// 0 (true gives "1"), an EnumerationItem becomes its Value, and anything else uses
        /// ToString.
        /// </summary>
        private static string ConvertToArgument(object obj)
        {
            if (obj.GetType().IsEnum)
            {
                int i = (int)obj;
                return i.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            if (obj.GetType() == typeof(bool))
            {
                return ((bool)obj ? 1 : 0).ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            if (obj.GetType() == typeof(EnumerationItem))
            {
                return ((EnumerationItem)obj).Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            return obj.ToString();
        }

        private readonly SolmetorNativeModeClient nativeMode;

        /// <summary>
        /// These hold the Percent and NumberRead of the last non-accept tune step. They are
        /// replayed into accept-step replies.
        /// </summary>
        private int lastPercent;
        private int lastNumberRead;

    }

}
