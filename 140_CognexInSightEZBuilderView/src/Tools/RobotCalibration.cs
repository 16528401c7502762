/*
 * Supplies the concrete robot calibration tool on top of RobotToolBase, which handles selecting
 * points and building inputs. The constructor passes the snippet path, the English and localized
 * base names, and false for world coordinates, so selected points reach the snippet as pixel
 * coordinates. The remaining overrides supply availability, sort order, text resources, the group
 * and icons.
 */
namespace Cognex.InSight.EZBuilderView.Tools {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Internal;
    using resources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Represents an EasyBuilder robot calibration.
    /// </summary>
    public class RobotCalibration : RobotToolBase {

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotCalibration" /> class.
        /// </summary>
        public RobotCalibration() : base("EasyBuilder\\RobotCalibration.cxd", "Calib", resources.CalibToolBaseName, false) {
        }

        /// <inheritdoc/>
        public override bool IsSupported {
            get {
                // Adds one condition to the base checks (an enabled GUID, MeasureDistance support,
                // a Script function and an existing snippet file): the CalibrateAdvanced function
                // must also exist.
                return base.IsSupported && FunctionExists("CalibrateAdvanced");
            }
        }

        /// <inheritdoc />
        public override int SortId => 19900;

        /// <inheritdoc />
        public override string Instructions {
            get { return resources.RobotCalibrationInstructions; }
        }

        /// <inheritdoc />
        public override string Description {
            get { return resources.RobotCalibrationDescription; }
        }

        /// <inheritdoc />
        public override string[] Groups {
            get { return new string[] { resources.CalibrationTools }; }
        }

        /// <inheritdoc />
        public override string Name {
            get { return resources.Robot; }
        }

        /// <inheritdoc />
        public override string BrowseName {
            get { return "Calibration Tools|Robot"; }
        }

        /// <inheritdoc />
        protected override IEnumerable<Guid> Guids {
            get {
                // The only GUID the base IsSupported passes to AreAnyGuidsEnabled, so this tool's
                // availability depends on this single entry.
                yield return EzToolGuids.Calibration.Robot;
            }
        }

        /// <inheritdoc />
        protected override EasyBuilderSnippetMgrIndex Index {
            get { return EasyBuilderSnippetMgrIndex.RobotCalibration; }
        }

        /// <inheritdoc />
        public override Bitmap GetBitmap(bool large) {
            // A false flag picks the 16-pixel icon, and true picks the 32-pixel one.
            if (!large) {
                return IconResources.image_npntcalib_16;
            }
            return IconResources.image_npntcalib_32;
        }

        /// <inheritdoc />
        public override Bitmap GetGroupBitmap(bool large) {
            // Uses the same 16 or 32 choice for the shared calibration group icon.
            if (!large) {
                return IconResources.image_calibration_16;
            }
            return IconResources.image_calibration_32;
        }
    }
}
