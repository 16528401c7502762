using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Used internally to help ExplorerIconProvider do what it does.
    /// </summary>
    class ExplorerIconEntry
    {
        /// <summary>
        /// Disconnected is the plain icon; Connected is the variant shown while the live view is
        /// open.
        /// </summary>
        public ExplorerIconEntry(ExplorerIcons disconnected, ExplorerIcons connected)
        {
            Disconnected = disconnected;
            Connected = connected;
        }

        public ExplorerIcons Disconnected
        {
            get;
            private set;
        }
        public ExplorerIcons Connected
        {
            get;
            private set;
        }

        /// <summary>
        /// Lets the mapping table list only the plain icon; the live-view variant is derived, e.g.
        /// FindLineTool pairs with FindLineToolShowingView.
        /// </summary>
        public static implicit operator ExplorerIconEntry(ExplorerIcons disconnected)
        {
            // The "ShowingView" icon is found by name: every ExplorerIcons value used in the
            // mapping needs a member named the same plus "ShowingView", or Enum.Parse throws
            // ArgumentException when the table is built or an unknown kind is first seen.
            string iconName = String.Format("{0}ShowingView", disconnected);
            ExplorerIcons connected = (ExplorerIcons)Enum.Parse(typeof(ExplorerIcons), iconName);
            return new ExplorerIconEntry(disconnected, connected);
        }
    }

    /// <summary>
    /// Used to map from the SolmetorSensorIconType enumeration values
    ///  to the Explorer Icon
    /// </summary>
    public static class ExplorerIconProvider
    {
        /// <summary>
        /// Several kinds share one icon, e.g. Matrix and Camera_BlackWhite both show
        /// BlackAndWhiteHVCamera.
        /// </summary>
        private static readonly Dictionary<SolmetorSensorIconType, ExplorerIconEntry> sIconMapping = new Dictionary<SolmetorSensorIconType, ExplorerIconEntry>
        {
            {SolmetorSensorIconType.Invalid, ExplorerIcons.VisionToolApp},
            {SolmetorSensorIconType.Camera_InSight, ExplorerIcons.In_SightCamera},
            {SolmetorSensorIconType.Camera_EZ, ExplorerIcons.InSightExCamera},
            {SolmetorSensorIconType.ES_TypeCamera, ExplorerIcons.InSightTypeCameraES},
            {SolmetorSensorIconType.Camera_ColorRti, ExplorerIcons.InSightTypeCameraEI},
            {SolmetorSensorIconType.Camera_BlackWhite, ExplorerIcons.BlackAndWhiteHVCamera},
            {SolmetorSensorIconType.Matrix, ExplorerIcons.BlackAndWhiteHVCamera},
            {SolmetorSensorIconType.BlackAndWhiteHVDCamera, ExplorerIcons.BlackAndWhiteHVDCamera},
            {SolmetorSensorIconType.Index_Header, ExplorerIcons.HeaderIndex},
            {SolmetorSensorIconType.Index_Barcode, ExplorerIcons.BarcodeIndex},
            {SolmetorSensorIconType.Index_BarcodeLinear, ExplorerIcons.LinearBarcodeIndex},
            {SolmetorSensorIconType.Tool_Vision_App, ExplorerIcons.VisionToolApp},
            {SolmetorSensorIconType.Tool_Vision_Barcode, ExplorerIcons.DataMatrixCodeTool},
            {SolmetorSensorIconType.Tool_Vision_Macro, ExplorerIcons.VisionToolMacro},
            {SolmetorSensorIconType.Tool_Vision_MacroRunner, ExplorerIcons.VisionToolMacro},
            {SolmetorSensorIconType.Tool_Vision_Ocr, ExplorerIcons.OCVRTool},
            {SolmetorSensorIconType.Tool_Vision_Slm, ExplorerIcons.ShapeLocatorIcon},
            {SolmetorSensorIconType.Tool_Vision_Reader, ExplorerIcons.ReaderToolIcon},
            {SolmetorSensorIconType.Tool_Vision_UserAlgorithm, ExplorerIcons.UserAlgorithmIcon},
            {SolmetorSensorIconType.Tool_Vision_AdvaVis, ExplorerIcons.VisionToolApp },
            {SolmetorSensorIconType.Tool_Vision_BarcodePdf417, ExplorerIcons.ReaderToolIcon},
            {SolmetorSensorIconType.Tool_Vision_Tracker, ExplorerIcons.BlobTrackerIcon},
            {SolmetorSensorIconType.Tool_Vision_SerialSearch, ExplorerIcons.SerialInspectionTool },
            {SolmetorSensorIconType.Tool_Vision_FindLine, ExplorerIcons.FindLineTool },
            {SolmetorSensorIconType.Tool_Vision_InspectColorBlobs, ExplorerIcons.ColorBlobIcon },
            {SolmetorSensorIconType.Tool_Vision_FindEllipse, ExplorerIcons.FindEllipseIcon },
            {SolmetorSensorIconType.Tool_Vision_FindCShape, ExplorerIcons.FindCShapeIcon },
        };

        private const ExplorerIcons GenericIcon = ExplorerIcons.VisionToolApp;

        /// <summary>
        /// Returns the live-view variant when viewShowing is true, otherwise the plain icon.
        /// </summary>
        public static ExplorerIcons GetIcon(SolmetorSensorIconType icon, Boolean viewShowing)
        {
            ExplorerIconEntry iconEntry;
            if (!sIconMapping.TryGetValue(icon, out iconEntry))
            {
                // Unknown kinds get the generic tool icon in both states, matching the entry for
                // Invalid.
                iconEntry = GenericIcon;
                // Caches the generic entry so later lookups of the same unknown kind skip the
                // parse. This writes to a shared static Dictionary, so concurrent first lookups
                // from several threads are not synchronized.
                sIconMapping[icon] = iconEntry;
            }

            if (!viewShowing)
            {
                return iconEntry.Disconnected;
            }
            else
            {
                return iconEntry.Connected;
            }
        }
    }
}
