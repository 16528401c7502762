using System;
using System.Diagnostics;
using System.Xml.Linq;

using Cognex.Telvaren.ComponentModel;
using Cognex.Common;
using Cognex.InSight.Extensions;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.Focus
{
    internal static class FocusPositionModel
    {
        public static IFocusPositionModel From(SolmetorInSight inSight)
        {
            var focusObject = new FocusObjectModel(inSight);
            // Devices exposing an attached focus resource use the resource model; all others fall
            // back to system-config commands.
            return focusObject.IsSupported ? (IFocusPositionModel)focusObject : new FocusSystemConfig(inSight);
        }
    }

    internal class FocusObjectModel : IFocusPositionModel, IDisposable
    {
        private const string FocusPath = "focus";
        private const string CurrentFocusPositionName = "position";
        private const string DefaultFocusPositionName = "defaultPosition";
        private const string AttachedName = "attached";
        private const string DistancePercentageOverrideName = "overrideDistancePercentage";
        private const string DistancePercentageName = "distancePercentage";
        private const string PercentageResolutionName = "percentageResolution";
        private const string DistanceChanged = "distancePercentageChanged";

        private readonly bool mIsSupported;
        private readonly ITelvarenResource mFocus;
        private readonly object mIsSending = new object();

        public FocusObjectModel(SolmetorInSight insight, bool positionChangedEvents = false)
        {
            Debug.Assert(insight != null, "The InSight device must not be null");

            var systemResource = insight.GetInternalIsp().SystemResource;
            mFocus = systemResource?.Child(FocusPath);
            try
            {
                // Read failures are logged and give false inside Get; the catch also covers any
                // exception from the resource itself, so construction never fails on an
                // unsupported device.
                mIsSupported = mFocus != null && Get<bool>(AttachedName);
            }
            catch
            {
                mIsSupported = false;
            }

            if (mFocus != null && positionChangedEvents)
            {
                try
                {
                    // the Sensor uses the name "distancePercentageChanged"
                    mFocus.AddEventHandler(DistanceChanged, focus_DistanceChanged);
                }
                catch
                {
                    /* Nothing we can do */
                }
            }
        }

        /// <summary>
        /// Occurs when <see cref="DistancePercentage"/> is changed by the <see cref="SolmetorInSight"/>.
        /// </summary>
        public event ValueEventHandler<float> DistancePercentageChanged;

        private void focus_DistanceChanged(object sender, TelvarenResourceEventArgs e)
        {
            SolmetorTrace.Ise.Info.TraceMessage($"RECEIVED: focus/positionChanged=[{string.Join(",", Iterate(e))}]");

            
            // ad hoc resource event takes the form Path#dataSlotFlag(value)
            // example: /focus#positionChanged(50)
            if (e.Count == 1)
            {
                float resourceValue;
                var value = $"{e[0]}";
                if (value.TryParseInvariant(out resourceValue))
                {
                    DistancePercentageChanged?.Invoke(this, new ValueEventArgs<float>(resourceValue));
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<string> Iterate(TelvarenResourceEventArgs e)
        {
            for (int i = 0; i < e.Count; ++i)
            {
                yield return $"{e[i]}";
            }
        }

        /// <summary>
        /// Gets a value indicating whether the applicable 
        /// <see cref="IFocusPositionModel" /> members are supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if the <see cref="DistancePercentageOverride" />,
        /// <see cref="DistancePercentage" />, and
        /// <see cref="PercentageResolution" /> members are supported;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool IsSupported
        {
            get { return mIsSupported; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to be always ignore the
        /// <see cref="DistancePercentage" /> value, and use the local focus.
        /// </summary>
        /// <remarks>
        /// This is used for formulas that take control of the focus.
        /// Changing this value does not affect the current focus position.
        /// </remarks>
        /// <value>
        /// <c>true</c> if the <see cref="DistancePercentage" />
        /// is always ignored, otherwise, <c>false</c>.
        /// </value>
        public float DistancePercentageOverride
        {
            get { return Get<float>(DistancePercentageOverrideName); }
            set { Set(DistancePercentageOverrideName, value); }
        }

        /// <summary>
        /// Gets or sets the current focus distance position as a percentage.
        /// </summary>
        /// <remarks>
        /// If <see cref="PercentageResolution" /> is non-zero, this
        /// property will be rounded according the resolution value.
        /// </remarks>
        /// <value>
        /// The focus distance position as a percentage.
        /// </value>
        public float DistancePercentage
        {
            get { return Get<float>(DistancePercentageName); }
            set { Set(DistancePercentageName, value); }
        }

        /// <summary>
        /// Gets a value indicating the number of significant focus
        /// distance positions based on the optic's depth of field.
        /// </summary>
        /// <remarks>
        /// It can be used to determine the resolution for the
        /// <see cref="DistancePercentage" /> value.  Zero return value
        /// means distance percentage is continuous floating type.
        /// </remarks>
        /// <value>
        /// The number of significant focus distance positions.
        /// </value>
        public double PercentageResolution
        {
            // Truncated to six decimal places so that tiny floating point noise from the device
            // does not show up.
            get { return SolmetorMath.Truncate(Get<double>(PercentageResolutionName), 6); }
        }

        private T Get<T>(string name)
        {
            // One lock serializes every Get, Set and Post so that requests to the focus resource
            // never interleave.
            lock (mIsSending)
            {
                try
                {
                    SolmetorTrace.Ise.Info.TraceMessage($"GET: focus/{name}");
                    return mFocus.ReadResource<T>(name);
                }
                catch (Exception e)
                {
                    ExceptionHelper.Log(e);
                }
                // On any failure the caller gets default(T): false, 0 or 0.0, which cannot be told
                // apart from a real zero.
                return default(T);
            }
        }

        private void Set<T>(string name, T value)
        {
            lock (mIsSending)
            {
                try
                {
                    SolmetorTrace.Ise.Info.TraceMessage($"SET: focus/{name} = {value}");
                    mFocus.WriteResource(name, value);
                }
                catch (Exception e)
                {
                    ExceptionHelper.Log(e);
                }
            }
        }

        private void Post(string name, object value = null)
        {
            lock (mIsSending)
            {
                try
                {
                    if (value != null)
                    {
                        SolmetorTrace.Ise.Info.TraceMessage($"POST: focus/{name}({value})");
                    }
                    else
                    {
                        SolmetorTrace.Ise.Info.TraceMessage($"POST: focus/{name}()");
                    }

                    mFocus.Post(name, value);
                }
                catch (Exception e)
                {
                    ExceptionHelper.Log(e);
                }
            }
        }

        bool IFocusPositionModel.IsAutoFocusSupported()
        {
            return Get<bool>(AttachedName);
        }

        int IFocusPositionModel.GetDefaultPosition()
        {
            return Get<int>(DefaultFocusPositionName);
        }

        int IFocusPositionModel.GetCurrentPosition()
        {
            return Get<int>(CurrentFocusPositionName);
        }

        public void Dispose()
        {
            mFocus?.TryRemoveEventHandler(DistanceChanged, focus_DistanceChanged);
        }
    }

    internal class FocusSystemConfig : IFocusPositionModel
    {
        private readonly SolmetorIspClient mIsp;
        /// <summary>
        /// True only while a command is in flight; it is not thread-safe and is meant for
        /// reentrancy checks on the same thread.
        /// </summary>
        private bool mSending;

        public FocusSystemConfig(SolmetorInSight insight)
        {
            Debug.Assert(insight != null, "The InSight device must not be null");
            mIsp = insight.GetInternalIsp();
        }

        private void SaveFocusPosition(int position)
        {
            // For ISPs that support the focus object (i.e. 1060R), this method is never invoked.
            string command = $"SetSystemConfig(\"DefaultFocusPosition\",{position},1)";
            SendEvCommandAndGetXmlResponse(command);
        }

        private XElement SendEvCommandAndGetXmlResponse(string cmd)
        {
            mSending = true;
            // Send failures, including not connected, are passed on to the callers' catch blocks.
            try
            {
                return mIsp.EvMessageHandler.SendEvCommandAndGetXmlResponse(cmd);
            }
            finally
            {
                mSending = false;
            }
        }

        public bool Sending
        {
            get { return mSending; }
        }

        #region IFocusPositionModel Members

        public bool IsAutoFocusSupported()
        {
            int supported = 0;
            XElement response = SendEvCommandAndGetXmlResponse("GetSystemConfig(\"autofocus\")");
            return EvResponseParser.TryParseAsInt32(response, out supported) && supported == 1;
        }

        public int GetDefaultPosition()
        {
            XElement response = null;
            try
            {
                response = SendEvCommandAndGetXmlResponse("GetSystemConfig(\"DefaultFocusPosition\")");
            }
            catch (SolmetorNotConnectedException)
            {
            }
            int position;
            if (!EvResponseParser.TryParseConvertToInt32(response, out position))
            {
                // -2 marks an unreadable default position, which is kept apart from the -1 used
                // for the current position.
                position = -2;
            }
            return position;
        }

        public int GetCurrentPosition()
        {
            XElement response = null;
            try
            {
                response = SendEvCommandAndGetXmlResponse("GetCurrentFocusPosition(0)");
            }
            catch (SolmetorNotConnectedException)
            {
                // Occurs when disconnecting early
            }
            int position;
            if (!EvResponseParser.TryParseConvertToInt32(response, out position))
            {
                position = -1;
            }
            return position;
        }

        public int GetFocusPositionMin()
        {
            XElement response = null;
            try
            {
                response = SendEvCommandAndGetXmlResponse("GetFocusPositionMin");
            }
            catch (SolmetorNotConnectedException)
            {
            }
            int position;
            if (!EvResponseParser.TryParseConvertToInt32(response, out position))
            {
                // Fallback range is 0 to 100 when the device gives no usable answer.
                position = 0;
            }
            return position;
        }

        public int GetFocusPositionMax()
        {
            XElement response = null;
            try
            {
                response = SendEvCommandAndGetXmlResponse("GetFocusPositionMax");
            }
            catch (SolmetorNotConnectedException)
            {
            }
            int position;
            if (!EvResponseParser.TryParseConvertToInt32(response, out position))
            {
                position = 100;
            }
            return position;
        }

        public int SetPosition(int position)
        {
            XElement response = null;
            try
            {
                var command = $"SetFocusPosition({position})";
                response = SendEvCommandAndGetXmlResponse(command);
            }
            catch (SolmetorNotConnectedException)
            {
            }
            int value;
            if (!EvResponseParser.TryParseConvertToInt32(response, out value))
            {
                value = -1;
            }
            return value;
        }

        public int AutoFocus()
        {
            XElement response = null;
            try
            {
                response = SendEvCommandAndGetXmlResponse("AutoFocusNoTrigger()");
            }
            catch (SolmetorNotConnectedException)
            {
            }
            int position;
            if (!EvResponseParser.TryParseConvertToInt32(response, out position))
            {
                position = -1;
            }
            // Only a successful auto focus (non-negative result) is stored as the default
            // position.
            if (position >= 0)
            {
                SaveFocusPosition(position);
            }
            return position;
        }

        public void SetDefaultPosition(int position)
        {
            SaveFocusPosition(position);
        }

        #endregion
    }
}
