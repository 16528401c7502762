namespace Cognex.InSight.Controls.Display.Resources {
    // The entries of the InSightDisplay resources that the display's graphics and dialogs read and
    // the other pieces of this class lack.
    internal partial class InSightDisplay {

        internal static string AddMask {
            get {
                return ResourceManager.GetString("AddMask", resourceCulture);
            }
        }

        internal static string AddPathSegment {
            get {
                return ResourceManager.GetString("AddPathSegment", resourceCulture);
            }
        }

        internal static string AlreadyEditingGraphicsException {
            get {
                return ResourceManager.GetString("AlreadyEditingGraphicsException", resourceCulture);
            }
        }

        internal static string BeadInspectCaliperRange {
            get {
                return ResourceManager.GetString("BeadInspectCaliperRange", resourceCulture);
            }
        }

        internal static string BeadPathDisplayName {
            get {
                return ResourceManager.GetString("BeadPathDisplayName", resourceCulture);
            }
        }

        internal static string ActiveCellsLimitDialogHelpTopic {
            get {
                return ResourceManager.GetString("ActiveCellsLimitDialogHelpTopic", resourceCulture);
            }
        }

        internal static string BitmapImage {
            get {
                return ResourceManager.GetString("BitmapImage", resourceCulture);
            }
        }

        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
    }
}
