/*
 * Exposes licensing capabilities read from a CodeMeter container as static properties. Each
 * property calls GetValue with a refresh method and a backing field. The refresh method updates
 * the field from the container at most once per five seconds and otherwise leaves the cached
 * value. QueryCodemeter fills the four boolean flags from one read of the box contents, while
 * ReadCodemeterValue fills the camera count from entry data. If a refresh throws, the property
 * returns the type's default instead of the cached value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeMeter;

namespace Cognex.SoftwareController.Common
{
    public abstract class SecurityFeature
    {
        /// <summary>
        /// Signature of the refresh methods, which take no arguments and write their results into
        /// the static fields.
        /// </summary>
        private delegate void SecurityEnquiery();

        private enum SecurityFeatureKeys : uint
        {
            FirmCode = 6000417,
            CameraCount = 65110,
            Runtime = 1500,
            EmulationMode = 65120,
            DevelopmentMode = 67401,
            AdvancedView = 67500
        }

        private static readonly Api CodemeterAPI;

        /// <summary>
        /// Built anew on every access, and reading it evaluates MaxCameraNumber and
        /// IsEmulationAllowed, so it can trigger both refresh methods.
        /// </summary>
        public static KeyValuePair<string, string>[] Capablities => new[]
        {
            new KeyValuePair<string, string>("MaxCamerNumber", MaxCameraNumber.ToString()), new KeyValuePair<string, string>("AllowEmulation", IsEmulationAllowed.ToString())
        };

        private static int codeMeterValue;

        public static int MaxCameraNumber => GetValue(ReadCodemeterValue, ref codeMeterValue);

        private static bool runtimeEnabled = true;

        public static bool IsRuntimeEnabled => GetValue(QueryCodemeter, ref runtimeEnabled);

        private static bool emulationAllowed;

        public static bool IsEmulationAllowed => GetValue(QueryCodemeter, ref emulationAllowed);

        private static bool developmentModeAvailable;

        public static bool IsDevelopmentModeAvailable => GetValue(QueryCodemeter, ref developmentModeAvailable);

        private static bool advancedViewAvailable;

        public static bool IsAdvancedViewAvailable => GetValue(QueryCodemeter, ref advancedViewAvailable);

        #region Codemeter

        private static int lastUpdate = int.MinValue;

        /// <summary>
        /// One call refreshes all four flags, so reading any one flag also updates the other three.
        /// </summary>
        private static void QueryCodemeter()
        {
            // For example, after a query at tick 10000, a call at 13000 sees a gap of 3000 and
            // returns with the cached flags, while a call at 15000 queries again.
            if (Math.Abs(Environment.TickCount - lastUpdate) < 5000) return;

            // Stored before the device access, so an exception from RetrieveRawData still counts
            // as an attempt and the old flags stay in place until the next window.
            lastUpdate = Environment.TickCount;

            var rawData = RetrieveRawData();

            runtimeEnabled = CheckCapability(rawData, (uint)SecurityFeatureKeys.Runtime);
            emulationAllowed = CheckCapability(rawData, (uint)SecurityFeatureKeys.EmulationMode);
            developmentModeAvailable = CheckCapability(rawData, (uint)SecurityFeatureKeys.DevelopmentMode);
            advancedViewAvailable = CheckCapability(rawData, (uint)SecurityFeatureKeys.AdvancedView);
        }

        private static CmBoxEntry2[] RetrieveRawData()
        {
            CmBoxEntry2[] rawData;
            // Opens a local access to the firm code with no user limit; the finally block releases
            // the handle whether or not reading the contents succeeds.
            var handle = (HCMSysEntry)CodemeterAPI.CmAccess2(CmAccessOption.Local,
                new CmAccess2
                {
                    FirmCode = (uint)SecurityFeatureKeys.FirmCode,
                    Ctrl = CmAccess.Option.NoUserLimit,
                });
            try
            {
                // Requests all entries under the firm code, and CheckCapability looks for product
                // codes among them.
                rawData = (CmBoxEntry2[])CodemeterAPI.CmGetBoxContents2(handle,
                    CmGetBoxContentsOption.AllEntries, (uint)SecurityFeatureKeys.FirmCode, new CmBoxInfo());
            }
            finally
            {
                if (handle != null)
                {
                    ((IDisposable)handle).Dispose();
                }
            }
            return rawData;
        }

        private static bool CheckCapability(CmBoxEntry2[] data, uint feature)
        {
            // A feature counts as present when any entry carries its product code, and an empty
            // array gives false.
            return data.FirstOrDefault(e => e.ProductCode == feature) != null;
        }


        private static int secureStoreLastReadIntent = int.MinValue;

        private static void ReadCodemeterValue()
        {
            // Allow only for a request to read every 5 seconds
            if (Math.Abs(Environment.TickCount - secureStoreLastReadIntent) < 5000) return;

            // Reset lastAccess for retry
            secureStoreLastReadIntent = Environment.TickCount;

            // This access names the camera count product code, so the entry data read below
            // belongs to that product.
            using (var handle = (HCMSysEntry)CodemeterAPI.CmAccess(CmAccessOption.Local,
                new CmAccess
                {
                    FirmCode = (uint)SecurityFeatureKeys.FirmCode,
                    ProductCode = (uint)SecurityFeatureKeys.CameraCount,
                    Ctrl = CmAccess.Option.NoUserLimit,
                }))
            {
                var infoData = (CmEntryData[])CodemeterAPI.CmGetInfo(handle, CmGetInfoOption.EntryData);

                if (infoData == null)
                {
                    codeMeterValue = 0; // no data retrieved
                    return;
                }

                var infoDataItem = infoData.FirstOrDefault(c => c.Ctrl == 0x40);

                if (infoDataItem == null || infoDataItem.DataLen != 1)
                {
                    codeMeterValue = 0; // no number was set as counter
                    return;
                }

                // Only an entry with Ctrl 0x40 holding exactly one byte reaches here, and that
                // byte is read unsigned, so the camera limit ranges from 0 to 255.
                codeMeterValue = ((byte[])infoDataItem.Data)[0];
            }
        }
        #endregion
        #region Helperfunction

        static SecurityFeature()
        {
            // Created once and shared by both refresh paths.
            CodemeterAPI = new Api();
        }

        /// <summary>
        /// Checks if an operation exceeds the guard time and sets the blessed value.
        /// </summary>
        /// <typeparam name="T">The return type - so an int or a bool</typeparam>
        /// <param name="securityEnquiry"></param>
        /// <param name="blessedValue">The return value of the operation.</param>
        /// <returns>The new blessed value or in the case of an exception the default value.</returns>
        private static T GetValue<T>(SecurityEnquiery securityEnquiry, ref T blessedValue)
        {
            // The refresh method writes the backing field itself, and this method only reads it
            // afterwards, so a skipped refresh returns the cached value.
            try
            {
                securityEnquiry();
            }
            catch (Exception)
            {
                // Any failure yields default(T), so MaxCameraNumber becomes 0 and every flag
                // becomes false, including IsRuntimeEnabled even though its field starts as true.
                return default(T);
            }
            return blessedValue;
        }
        #endregion
    }
}
