/*
 * Exposes license-derived limits and feature flags read from the local CodeMeter container for a
 * fixed firm code. Each public property calls GetProductCode with an updater delegate and a ref to
 * its backing field. The updater refreshes the fields at most once per 5000 ms window, and any
 * exception from it makes the property return the type's default (0 or false) instead of the
 * stored field. The four bool flags share one updater and one timestamp, while the camera limit
 * has its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeMeter;

namespace Cognex.SoftwareController.Common
{
    public static class SecurityFeature
    {
        /// <summary>
        /// Cache window in milliseconds, measured with Environment.TickCount.
        /// </summary>
        private const int CacheValuesForMilliseconds = 5000;
        private const uint CameraLimitDataExtType = 0;
        private const uint FirmCode = 6000417;

        /// <summary>
        ///     Retrieve the capabilities granted by the license (dongle).
        /// </summary>
        public static KeyValuePair<string, string>[] Capablities
        {
            // Builds a new array on every read; reading MaxCameraNumber and IsEmulationAllowed can
            // each trigger a license refresh, and bool.ToString gives "True" or "False".
            get
            {
                return new[]
                {
                    new KeyValuePair<string, string>("Maximum Cameras", MaxCameraNumber.ToString()),
                    new KeyValuePair<string, string>("Emulation Supported", IsEmulationAllowed.ToString())
                };
            }
        }

        /// <summary>
        /// One shared Api instance is used by all CodeMeter calls in this class.
        /// </summary>
        private static readonly Api CodeMeter = new Api();
        private static int _maxCameraNumber;
        private static bool _runtimeEnabled = true;
        private static bool _emulationAllowed;
        private static bool _devMode;
        private static bool _advancedIDE;
        /// <summary>
        /// Starting far from any tick value puts the first call outside the cache window in most
        /// cases, so that call queries the container.
        /// </summary>
        private static int _lastCheckTimeOfAccessStates = int.MinValue;
        private static int _lastCheckTimeOfMaximumCameraNumber = int.MinValue;

        public static int MaxCameraNumber
        {
            get
            {
                return GetProductCode(UpdateMaximumCameraNumber, ref _maxCameraNumber);
            }
        }
        public static bool IsRuntimeEnabled
        {
            get
            {
                return GetProductCode(UpdateAccessStates, ref _runtimeEnabled);
            }
        }
        public static bool IsEmulationAllowed
        {
            get
            {
                return GetProductCode(UpdateAccessStates, ref _emulationAllowed);
            }
        }
        public static bool IsDevelopmentModeAvailable
        {
            get
            {
                return GetProductCode(UpdateAccessStates, ref _devMode);
            }
        }
        public static bool IsAdvancedViewAvailable
        {
            get
            {
                return GetProductCode(UpdateAccessStates, ref _advancedIDE);
            }
        }

        private static void UpdateAccessStates()
        {
            // The window is checked in both directions around the last refresh. For example, with
            // the last check at 10000 a call at 12000 (difference 2000) returns early, while a
            // call at 16000 refreshes.
            if (Math.Abs(Environment.TickCount - _lastCheckTimeOfAccessStates) < CacheValuesForMilliseconds)
                return;

            // The timestamp is set before the query, so if the query throws, calls in the next
            // 5000 ms skip the refresh and return the current field values, which are the initial
            // ones (runtime true) if no refresh has succeeded yet.
            _lastCheckTimeOfAccessStates = Environment.TickCount;

            var entries = GetProductCodeEntries();

            // Each flag becomes true only if the container has an entry with that exact product
            // code.
            _runtimeEnabled = CheckProductCodeValue(entries, 1500);
            _emulationAllowed = CheckProductCodeValue(entries, 65120);
            _devMode = CheckProductCodeValue(entries, 67401);
            _advancedIDE = CheckProductCodeValue(entries, 67500);
        }

        private static CmBoxEntry2[] GetProductCodeEntries()
        {
            var box = new CmAccess2 { FirmCode = FirmCode, Ctrl = CmAccess.Option.NoUserLimit };

            // The access handle is disposed once the contents have been read.
            using (HCMSysEntry sysEntry = CodeMeter.CmAccess2(CmAccessOption.Local, box))
            {
                var boxInfo = new CmBoxInfo();
                return CodeMeter.CmGetBoxContents2(sysEntry, CmGetBoxContentsOption.AllEntries, FirmCode, boxInfo);
            }
        }

        private static bool CheckProductCodeValue(IEnumerable<CmBoxEntry2> entries, uint productCode)
        {
            return entries.FirstOrDefault(e => e.ProductCode == productCode) != null;
        }

        private static void UpdateMaximumCameraNumber()
        {
            if (Math.Abs(Environment.TickCount - _lastCheckTimeOfMaximumCameraNumber) < CacheValuesForMilliseconds)
                return;

            _lastCheckTimeOfMaximumCameraNumber = Environment.TickCount;

            // Opens the single product-code entry whose data holds the camera limit.
            var accessBox = new CmAccess { FirmCode = FirmCode, ProductCode = 65110, Ctrl = CmAccess.Option.NoUserLimit };

            using (HCMSysEntry sysEntry = CodeMeter.CmAccess(CmAccessOption.Local, accessBox))
            {
                var data = (CmEntryData[]) CodeMeter.CmGetInfo(sysEntry, CmGetInfoOption.EntryData);
                if (data == null)
                {
                    _maxCameraNumber=0;
                    return;
                }

                // Only the first data record with this Ctrl value is used.
                CmEntryData entryData = data.FirstOrDefault(e => e.Ctrl == 64);

                // A record with DataLen 1 and Data[0] = 4 gives a limit of 4; a missing record or
                // any other length gives 0.
                _maxCameraNumber = entryData?.DataLen == 1 ? entryData.Data[0] : 0;
            }
        }

        /// <summary>
        /// Generic with a ref parameter, so one helper serves both int and bool fields and reads
        /// the field after the updater has written it.
        /// </summary>
        private static TProductCodeResult GetProductCode<TProductCodeResult>(
            AccessStateUpdaterCallback accessStateUpdaterCallback, ref TProductCodeResult result)
        {
            try
            {
                accessStateUpdaterCallback();
            }
            catch (Exception)
            {
                // On failure the caller gets 0 or false, not the last stored value.
                return default;
            }

            return result;
        }

        private delegate void AccessStateUpdaterCallback();
    }
}
