using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

using Cognex.Common;
using Cognex.Extensions;

namespace Cognex.Explorer
{
    /// <summary> Provides a mapping between a sensor model and an explorer tree icon.</summary>
    public static class ExplorerIconProvider
    {
        /// <summary>The InSight micro series model number prefix.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static readonly string InSightMicroSeriesPrefix = "ism";

        /// <summary>The InSight EZ series model number prefix.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static readonly string InSightEZSeriesPrefix = "is_ez";

        /// <summary>The InSight advantage series model number prefix.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static readonly string InSightAdvantageSeriesPrefix = "isae";

        private static readonly Func<string, bool, ExplorerIcons> sGetIcon = GetIconInternal;

        /// <summary>Determines if a sensor is an advantage model.</summary>
        /// <param name="modelNumber">The model number.</param>
        /// <returns>
        ///   <c>true</c> if the sensor is an advantage model; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsAdvantageModel(string modelNumber)
        {
            // A null model number is treated as empty and reports false.
            var lower = (modelNumber ?? "").ToLower();
            return lower.StartsWith("adv") || lower.StartsWith("advantage");
        }

        /// <summary>This method removes the prefix of the model number.</summary>
        /// <param name="modelNumber">The model number.</param>
        /// <returns>The result of removing the prefix of the model number.</returns>
        public static string RemoveModelNumberPrefix(string modelNumber)
        {
            return new string(modelNumber.SkipWhileNot(char.IsDigit).ToArray());
        }

        static ExplorerIconProvider()
        {
            // Static field initializers run before this body, so sGetIcon already holds
            // GetIconInternal here and is replaced by its memoized wrapper. Every GetIcon call
            // goes through that wrapper.
            sGetIcon = sGetIcon.Memoize();
        }

        private static ExplorerIcons GetIconInternal(string modelNumber, bool viewShowing)
        {
            var icon = ExplorerIcons.InSight;
            // A null model number is treated as empty, which matches no branch and yields the
            // unknown icon.
            modelNumber = modelNumber ?? "";
            // Invariant culture keeps the prefix tests independent of the thread's culture, so a
            // Turkish locale cannot change how 'I' is lowered.
            var lowerModel = modelNumber.ToLower(CultureInfo.InvariantCulture);
            
            if(lowerModel.StartsWith("17"))
            {
                icon = viewShowing ? ExplorerIcons.vpro370 : ExplorerIcons.pro370;
            }
            else if(lowerModel.StartsWith("10"))
            {
                icon = viewShowing ? ExplorerIcons.vpro270 : ExplorerIcons.pro270;
            }
            else if(lowerModel.StartsWith("2") || lowerModel.StartsWith("is2"))
            {
                icon = viewShowing ? ExplorerIcons.vpro280 : ExplorerIcons.pro280;
            }
            else if(lowerModel.StartsWith("3"))
            {
                icon = viewShowing ? ExplorerIcons.vpro380 : ExplorerIcons.pro380;
            }
            else if(lowerModel.StartsWith("4"))
            {
                icon = viewShowing ? ExplorerIcons.vpro590 : ExplorerIcons.pro590;
            }
            else if(lowerModel.StartsWith("7"))
            {
                icon = viewShowing ? ExplorerIcons.vpro720 : ExplorerIcons.pro720;
            }
            else if(lowerModel.StartsWith("is_ez7"))
            {
                icon = viewShowing ? ExplorerIcons.is_ez7 : ExplorerIcons.is_ez7_Flat;
            }
            else if(lowerModel.StartsWith(InSightEZSeriesPrefix) || lowerModel.StartsWith("ism1000lr"))
            {
                icon = viewShowing ? ExplorerIcons.ism_t1_ez : ExplorerIcons.ism_t1_ez_Flat;
            }
            else if(lowerModel.StartsWith(InSightMicroSeriesPrefix))
            {
                icon = viewShowing ? ExplorerIcons.ism_t1 : ExplorerIcons.ism_t1_Flat;
            }
            else if(lowerModel.StartsWith("is8") || lowerModel.StartsWith("84") || lowerModel.StartsWith("82"))
            {
                icon = viewShowing ? ExplorerIcons.ism_t1 : ExplorerIcons.ism_t1_Flat;
            }
            else if(lowerModel.StartsWith("5400r") || lowerModel.StartsWith("5410r"))
            {
                icon = viewShowing ? ExplorerIcons.r54 : ExplorerIcons.r54_Flat;
            }
            else if (lowerModel.StartsWith(InSightAdvantageSeriesPrefix))
            {
                icon = viewShowing ? ExplorerIcons.isae : ExplorerIcons.isae_Flat;
            }
            else if(lowerModel.StartsWith("ae"))
            {
                icon = viewShowing ? ExplorerIcons.isae : ExplorerIcons.isae_Flat;
            }
            else if(IsAdvantageModel(lowerModel))
            {
                icon = viewShowing ? ExplorerIcons.isae_710 : ExplorerIcons.isae_710_Flat;
            }
            else if(lowerModel.Equals("500"))
            {
                icon = viewShowing ? ExplorerIcons.s500 : ExplorerIcons.s500_Flat;
            }
            else if(lowerModel.StartsWith("ms"))
            {
                icon = viewShowing ? ExplorerIcons.msCamera : ExplorerIcons.msCamera_Flat;
            }
            else
            {
                icon = viewShowing ? ExplorerIcons.unknown : ExplorerIcons.unknown_Flat;
            }

            return icon;
        }

        /// <summary>Get's an explorer icon from a model number.</summary>
        /// <param name="modelNumber">The model number..</param>
        /// <param name="viewShowing">If the current tab is showing the image for this sensor.</param>
        /// <returns>An explorer icon.</returns>
        public static ExplorerIcons GetIcon(string modelNumber, bool viewShowing)
        {
            return sGetIcon(modelNumber, viewShowing);
        }
    }
}
