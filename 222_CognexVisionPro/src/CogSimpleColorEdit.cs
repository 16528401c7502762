/*
 * Three WinForms editor controls that set a CogSimpleColor subject from a color image. One samples
 * the single pixel under a point marker. The other two take the mean color inside a region. Each
 * control holds an image and a graphic, listens to that graphic's change event, moves the event
 * onto the UI thread with Invoke, and then writes new plane values into Subject. The region
 * editors catch failures, show a Yes/No message box, and on Yes move the region to the center of
 * the image. None of them does anything until both Subject and Image are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro {

    /// <summary>
    /// Point-marker editor: when a drag of the marker stops, it reads the pixel under the marker
    /// and copies it into Subject, converting between RGB and HSI if the image and subject use
    /// different spaces.
    /// </summary>
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogSimpleColorFromPointEdit), "Bitmaps.CogPointMarkerEdit.bmp")]
    [Obsolete("This class is obsolete.  Please use CogSimpleColorFromPointEditV2 instead.")]
    public class CogSimpleColorFromPointEdit : CogSimpleColorEdit {

        public CogSimpleColorFromPointEdit() {
            mImage = null;
            mPointMarker = null;
        }

        private CogImage24PlanarColor mImage;
        public CogImage24PlanarColor Image {
            get {
                return mImage;
            }
            set {
                mImage = value;
            }
        }

        private CogPointMarker mPointMarker;
        public CogPointMarker PointMarker {
            get {
                return mPointMarker;
            }
            set {
                // Unhooking the old marker first stops a marker that is no longer assigned from
                // still driving Subject; null is accepted and leaves no marker attached.
                if (mPointMarker != null) {
                    mPointMarker.DraggingStopped -= new CogDraggingStoppedEventHandler(OnPointMarkerDraggingStopped);
                }
                mPointMarker = value;
                if (mPointMarker != null) {
                    mPointMarker.DraggingStopped += new CogDraggingStoppedEventHandler(OnPointMarkerDraggingStopped);
                }
            }
        }

        /// <summary>
        /// Re-samples on demand with the current marker; it silently does nothing while the marker,
        /// Subject or Image is null.
        /// </summary>
        public void InputViaPointMarker() {
            this.InputViaPointMarker(mPointMarker);
        }

        private void OnPointMarkerDraggingStopped(object sender, CogDraggingEventArgs e) {
            // Drags can end off the UI thread, so the handler re-enters itself through Invoke and
            // returns, and the body then runs once on the control's thread.
            if (this.InvokeRequired) {
                this.Invoke(new CogDraggingStoppedEventHandler(OnPointMarkerDraggingStopped), new Object[] {sender, e});
                return;
            }

            if (this.Subject == null || mImage == null) return;

            ICogGraphicInteractive dragObj = e.DragGraphic;
            // The graphic that raised the event is sampled, not mPointMarker.
            CogPointMarker ptMarker = (CogPointMarker) dragObj;
            InputViaPointMarker(ptMarker);
        }

        private void InputViaPointMarker(CogPointMarker ptMarker) {
            if (ptMarker == null || this.Subject == null || mImage == null) return;

            // Map the point from the point markers space to image pixels
            String sSpace = ptMarker.SelectedSpaceName;
            Double x = ptMarker.X;
            Double y = ptMarker.Y;   
 
            ICogTransform2D xform = null;
            try {
                // Builds the transform from the marker's selected space to pixel space "#"; an
                // unknown space name throws, and the catch returns with Subject unchanged.
                xform = mImage.GetTransform("#", sSpace);
            }
            catch {
                return;
            }
            Double tx; Double ty;
            xform.MapPoint(x, y, out tx, out ty);
            // The casts truncate toward zero, so a mapped point of (12.7, 3.2) reads pixel (12,
            // 3), and -0.4 becomes 0.
            Int32 xx = (Int32) tx;
            Int32 yy = (Int32) ty;

            // Grab the pixel values out of the image
            Byte r, g, b;
            // The three bytes are in the image's own color space; they are widened to double so
            // they can be replaced by converted values below.
            mImage.GetPixel(xx, yy, out r, out g, out b);
            Double d0 = r;
            Double d1 = g;
            Double d2 = b;

            // Convert pixel values to the same space as the subject
            CogImageColorSpaceConstants imageColorSpace   = mImage.ColorSpace;
            CogImageColorSpaceConstants subjectColorSpace = this.Subject.ColorSpace;
            // Only the two mixed RGB/HSI pairs are converted; when both sides use the same space,
            // the raw pixel values pass through unchanged.
            if ((imageColorSpace == CogImageColorSpaceConstants.HSI) && (subjectColorSpace == CogImageColorSpaceConstants.RGB)) {
                CogSimpleColor col = CogImageConvert.GetRGBColor(new CogSimpleColor(CogImageColorSpaceConstants.HSI, d0, d1, d2));
                d0 = col.Plane0;
                d1 = col.Plane1;
                d2 = col.Plane2;
            }
            else if ((imageColorSpace == CogImageColorSpaceConstants.RGB) && (subjectColorSpace == CogImageColorSpaceConstants.HSI)) {
                CogSimpleColor col = CogImageConvert.GetHSIColor(new CogSimpleColor(CogImageColorSpaceConstants.RGB, d0, d1, d2));
                d0 = col.Plane0;
                d1 = col.Plane1;
                d2 = col.Plane2;
            }
            
            // And finally, update the subject.
            Subject.SuspendChangedEvent();
            // The planes are written while change events are suspended, so listeners receive one
            // notification for the whole color instead of three with a half-updated value.
            Subject.Plane0 = d0;
            Subject.Plane1 = d1;
            Subject.Plane2 = d2;
            Subject.ResumeAndRaiseChangedEvent();

        }
    }

    /// <summary>
    /// Region editor: sets Subject to the mean color of mImage inside mRegion, sampled in the
    /// subject's color space, and re-samples each time the region changes.
    /// </summary>
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogSimpleColorFromRegionEdit), "Bitmaps.CogToolRegion.bmp")]
    [Obsolete("This class is obsolete.  Please use CogSimpleColorFromRegionEditV2 instead.")]
    public class CogSimpleColorFromRegionEdit : CogSimpleColorEdit {

        public CogSimpleColorFromRegionEdit() {
            mImage = null;
            mRegion = null;
        }

        private CogImage24PlanarColor mImage;
        public CogImage24PlanarColor Image {
            get {
                return mImage;
            }
            set {
                mImage = value;
            }
        }
        
        private ICogRegion mRegion;
        public ICogRegion ImageRegion {
            get {
                return mRegion;
            }
            set {
                // Swaps the Changed subscription to the new region, then samples at once, so
                // assigning a region that does not fit the image can already bring up the error
                // dialog.
                if (mRegion != null) {
                    mRegion.Changed -= new CogChangedEventHandler(OnRegionChanged);
                }
                mRegion = value;
                if (mRegion != null) {
                    mRegion.Changed += new CogChangedEventHandler(OnRegionChanged);
                }
                InputViaRegionNoThrow();
            }
        }

        /// <summary>
        /// Unlike InputViaRegionNoThrow, this lets any exception from the sampling reach the
        /// caller.
        /// </summary>
        public void InputViaRegion() {
            InputViaRegion(mRegion);
        }

        public void InputViaRegionNoThrow() {
            this.InputViaRegionNoThrow(mRegion);
        }

        private void InputViaRegion(ICogRegion theRegion) {
            if (this.Subject == null || mImage == null) return;
            // The subject's current color space is passed as the target, so the mean lands in the
            // same space the subject already uses.
            this.Subject.UpdateUsingMeanColorFromImageRegion(mImage, theRegion, this.Subject.ColorSpace);
        }

        /// <summary>
        /// Moves a region's center to the image center while keeping its size, rotation and other
        /// shape values; null inputs are ignored.
        /// </summary>
        private void CenterRegionInImage(ICogRegion theRegion, ICogImage theImage) {
            if (theRegion == null || theImage == null) return;

            // Find the center of the image.  Use the 0.5 offest since the image 
            // might be calibrated in such a way that it has fractional pixel location
            // for the center of the image.
            Double cx = theImage.Width / 2 + 0.5;
            Double cy = theImage.Height / 2 + 0.5;
         
            Double tx; Double ty;
            String sRegionSpace = theRegion.SelectedSpaceName;
            ICogTransform2D xform = null;
            try {
                // Maps the pixel-space center into the region's selected space; if the space is
                // unknown, the region is left where it is.
                xform = theImage.GetTransform(sRegionSpace, "#");
                xform.MapPoint(cx, cy, out tx, out ty);
            }
            catch {
                return;
            }

            // Exact type comparison: subclasses of these shapes and any other region types match
            // no branch and are not moved.
            Type t = theRegion.GetType();

            if (t == typeof(CogRectangle)) {
                CogRectangle rect  = (CogRectangle) theRegion;
                rect.SetCenterWidthHeight (tx, ty, rect.Width, rect.Height);
                return;
            }

            if (t == typeof(CogRectangleAffine)) {
                CogRectangleAffine rect  = (CogRectangleAffine) theRegion;
                rect.SetCenterLengthsRotationSkew (tx, ty, rect.SideXLength, rect.SideYLength, rect.Rotation, rect.Skew);
                return;
            }

            if (t == typeof(CogCircle)) {
                CogCircle ell = (CogCircle) theRegion;
                ell.SetCenterRadius(tx, ty, ell.Radius);
                return;
            }

            if (t == typeof(CogEllipse)) {
                CogEllipse ell  = (CogEllipse) theRegion;
                ell.SetCenterXYRadiusXYRotation ( tx, ty, 
                    ell.RadiusX, ell.RadiusY, ell.Rotation);
                return;
            }

            if (t == typeof(CogCircularAnnulusSection)) {
                CogCircularAnnulusSection cas = (CogCircularAnnulusSection) theRegion;
                cas.SetCenterRadiusAngleStartAngleSpanRadialScale (
                    tx, ty, cas.Radius, cas.AngleStart, cas.AngleSpan, cas.RadialScale);
                return;
            }

            if (t == typeof(CogEllipticalAnnulusSection)) {
                CogEllipticalAnnulusSection eas = (CogEllipticalAnnulusSection) theRegion;
                eas.SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale ( 
                    tx, ty, eas.RadiusX, eas.RadiusY, eas.Rotation, 
                    eas.AngleStart, eas.AngleSpan, eas.RadialScale);
                return;
            }

            if (t == typeof(CogPolygon)) {
                CogPolygon pg = (CogPolygon) theRegion;
                Int32 num = pg.NumVertices;
                // A polygon with no vertices has no mean to move, so it is left alone.
                if (num < 1) return;
                Double ecx, ecy;
                pg.MeanVertex(out ecx, out ecy);
                // Every vertex is shifted by the offset from the mean vertex to the target; for a
                // mean of (10, 20) and a target of (320.5, 240.5), each vertex moves by (310.5,
                // 220.5).
                Double dx = tx - ecx;
                Double dy = ty - ecy;
                // Suspending events makes the per-vertex edits raise a single Changed when they
                // finish.
                pg.SuspendChangedEvent();
                for (Int32 i = 0; i < num; i++) {
                    Double tcx, tcy;
                    pg.GetVertex(i, out tcx, out tcy);
                    Double jj = tcx + dx;
                    Double kk = tcy + dy;
                    pg.SetVertex(i, jj, kk);
                }
                pg.ResumeAndRaiseChangedEvent();
                return;
            }

        }

        /// <summary>
        /// Any exception during sampling is turned into a Yes/No dialog. Choosing Yes recenters the
        /// region, which raises its Changed event and leads to another sampling attempt through
        /// OnRegionChanged.
        /// </summary>
        private void InputViaRegionNoThrow(ICogRegion theRegion) {
            DialogResult ok;
            try {
                this.InputViaRegion(theRegion);
            }
            catch {
                ok = System.Windows.Forms.MessageBox.Show(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorFromRegionCouldNotUpdate"), 
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorFromRegionError"), 
                    System.Windows.Forms.MessageBoxButtons.YesNo, 
                    System.Windows.Forms.MessageBoxIcon.Hand);
                if (ok == DialogResult.Yes) {
                    CenterRegionInImage(theRegion, mImage);
                }
            }
        }

        private void OnRegionChanged(object sender, CogChangedEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new CogChangedEventHandler(OnRegionChanged), new Object[] {sender, e});
                return;
            }

            if (this.Subject == null || mImage == null) return;

            // StateFlags is compared as a whole value, so only a change whose flags are exactly
            // 128 is skipped; 128 combined with other bits still re-samples.
            if (e.StateFlags == 128L) return;

            InputViaRegionNoThrow();
        }
    }

    /// <summary>
    /// Version built on CogSimpleColorEditV2; it follows the same flow but lets the subject choose
    /// the sampling space and recenters with FitToImage.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogSimpleColorFromRegionEditV2), "Bitmaps.CogToolRegion.bmp")]
    public class CogSimpleColorFromRegionEditV2 : CogSimpleColorEditV2 {

        private System.ComponentModel.IContainer components;

        public CogSimpleColorFromRegionEditV2()
            : this(false, false) {
        }

        /// <summary>
        /// The base is built with subjectInUse false and the requested value is applied afterwards,
        /// once the base controls exist, so SubjectInUseChanged can update them.
        /// </summary>
        public CogSimpleColorFromRegionEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing) {
            this.SubjectInUse = subjectInUse;
        }


        private CogImage24PlanarColor mImage;
        public CogImage24PlanarColor Image {
            get {
                return mImage;
            }
            set {
                // Assigning the same image reference again is ignored.
                if (value == mImage) {
                    return;
                }
                mImage = value;
            }
        }

        private ICogRegion mRegion;
        public ICogRegion ImageRegion {
            get {
                return mRegion;
            }
            set {
                if (mRegion != null) {
                    mRegion.Changed -= new CogChangedEventHandler(this.mRegion_Changed);
                }
                mRegion = value;
                if (mRegion != null) {
                    mRegion.Changed += new CogChangedEventHandler(this.mRegion_Changed);
                }
                InputViaRegionNoThrow();
            }
        }

        public void InputViaRegion() {
            InputViaRegion(mRegion);
        }

        public void InputViaRegionNoThrow() {
            this.InputViaRegionNoThrow(mRegion);
        }

        private void InputViaRegion(ICogRegion theRegion) {
            if (this.Subject == null || mImage == null) {
                return;
            }
            // No color space is passed here, unlike the older editor; the space used is decided
            // inside the subject's method.
            this.Subject.UpdateUsingMeanColorFromImageRegion(mImage, theRegion);
        }

        private void CenterRegionInImage(ICogRegion theRegion, ICogImage theImage)
        {
            if (theRegion == null || theImage == null) return;
            ((ICogShape)theRegion).FitToImage(theImage, 0.5, 0.5);
        }

        private void InputViaRegionNoThrow(ICogRegion theRegion) {
            DialogResult ok;
            try {
                this.InputViaRegion(theRegion);
            }
            catch {
                ok = MessageBox.Show(
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkSimpleColorFromRegionCouldNotUpdate"),
                    CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkSimpleColorFromRegionError"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Hand);
                if (ok == DialogResult.Yes) {
                    CenterRegionInImage(theRegion, mImage);
                }
            }
        }

        private void mRegion_Changed(object sender, CogChangedEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new CogChangedEventHandler(this.mRegion_Changed), new object[] { sender, e });
                return;
            }
            if (this.Subject == null || mImage == null) {
                return;
            }
            // As in the older editor, only an exact StateFlags value of 128 suppresses
            // re-sampling.
            if (e.StateFlags == 128L) {
                return;
            }
            InputViaRegionNoThrow();
        }

        protected override void Dispose(bool disposing) {
            // components is disposed only if it was created, and then the base control cleans up
            // its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
