using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro {
    /// <summary>
    /// A common graphical user interface for a region.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(CogRegionEditV2), "Bitmaps.CogToolRegion.bmp"), global::System.ComponentModel.ToolboxItem(true)]        
    public partial class CogToolRegionEditV2 : CogEditControlBaseV2 {
        private string mPath;
        /// <summary>
        /// Creates an instance of a Cognex.VisionPro.CogToolRegionEditV2 object.
        /// </summary>
        public CogToolRegionEditV2()
            : this(false, false) {
        }
        /// <summary>
        /// This method allows derived classes to configure whether or not the subject property will be
        /// manipulated by the Commit Button.
        /// </summary>
        public CogToolRegionEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing) {
            // The base is always built with subjectInUse false. The caller's value is applied only
            // after the inner editor is registered under the default path.
            InitializeComponent();
            // Default property on the tool that the edited region is written to.
            mPath = "Region";
            RegisterComponent(mCogRegionEditV2);
            RegisterSubcontrolPath(mCogRegionEditV2, mPath);
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        ///  Gets or sets the type of region shapes that can be edited.
        /// </summary>
        public Cognex.VisionPro.CogRegionEditAllowedShapeConstants AllowedShapes {
            get {
                return mCogRegionEditV2.AllowedShapes;
            }
            set {
                mCogRegionEditV2.AllowedShapes = value;
            }
        }

        /// <summary>
        /// Gets or sets the path of the property the control interacts with.
        /// </summary>
        public string Path {
            get {
                return mPath;
            }
            set {
                // Once a subject is set, the path can change only in the designer. At run time,
                // changing it throws.
                if ((Subject != null) && !DesignMode) {
                    throw new InvalidOperationException(GetLocalText("RkToolRegionEditPathErr"));
                }
                // Returning early on an equal value avoids needless re-registration.
                if (mPath == value) {
                    // If they are equal, we don't need to do anything.
                    return;
                }
                mPath = value;
                // Unregistering first keeps the inner editor bound to exactly one path.
                UnregisterSubcontrolPath(mCogRegionEditV2);
                RegisterSubcontrolPath(mCogRegionEditV2, mPath);
            }
        }

        /// <summary>
        /// Gets or sets the image shown in the region editor.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public Cognex.VisionPro.ICogImage Image {
            get {
                return mCogRegionEditV2.Image;
            }
            set {
                mCogRegionEditV2.Image = value;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        /// <summary>
        /// Gets or sets the Cognex.VisionPro.ICogTool object the tool regions
        /// interacts with.
        /// </summary>
        public Cognex.VisionPro.ICogTool Subject {
            get {
                return GetSubject() as ICogTool;
            }
            set {
                SetSubject(value);
            }
        }

        /// <summary>
        /// Each new region from the inner editor is written into the subject tool at Path. With no
        /// tool set, the region is not written anywhere.
        /// </summary>
        private void mCogRegionEditV2_SubjectChanged(object sender, EventArgs e) {
            if (Subject == null) return;
            SetPropertyThroughDottedPath(Subject, mPath, mCogRegionEditV2.Subject);
        }

        /// <summary>
        /// Example: "A.B.Region" reads A, then B, then sets Region on B. Empty segments are
        /// dropped, so "A..B" acts as "A.B". A null step or an unknown name stops the walk silently
        /// without setting anything. Only public properties are found by name.
        /// </summary>
        private void SetPropertyThroughDottedPath(Object aStartingObject, string sDottedPath, object newValue) {
            PropertyInfo propInfo = null;
            if (aStartingObject == null) return;
            string[] pathArray = new string[] { "." };
            string[] CurrObjList = sDottedPath.Split(pathArray, StringSplitOptions.RemoveEmptyEntries);
            int nLength = CurrObjList.Length;
            int count = nLength - 1;
            object aTempObject = aStartingObject;
            for (int i = 0; i < nLength; i++) {
                if (aTempObject == null) {
                    break;
                }
                propInfo = aTempObject.GetType().GetProperty(CurrObjList[i]);
                if (propInfo == null) {
                    break;
                }

                if (i < count) {
                    aTempObject = propInfo.GetValue(aTempObject, null);
                }
                else {
                    propInfo.SetValue(aTempObject, newValue, null);
                }
            }

        }

        private string GetLocalText(string sKeyString) {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }
    }
}
