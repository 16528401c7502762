/*
 * Manages selection, coordinate-space mapping, polarity handling, deletion and undo snapshots for
 * shape models shown on a display control. The models in mInternalSMC are kept index for index
 * with the public Subject and _subject collections, so an index found in one is used directly in
 * the other. Selected shapes move into mSelectionComposite and are tagged with the "$" space name:
 * they are mapped in through the inverse of its ParentFromChildTransform and mapped back out
 * through the forward transform. Mouse and key handlers drive selection by click, ctrl-click,
 * rubber band and shortcuts, and record changes through mUndoRedoHelper as cloned snapshots. Space
 * changes and polarity splits ask a modal dialog, then read the choice that was stored through a
 * setter property. Drawing is turned off during bulk updates, and
 * mSelectionComposite_ComplexOperationInProgress is raised around composite changes.
 */
namespace Cognex.VisionPro {
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Controls;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro.PMAlign;

    public partial class CogSynthModelEditorV2 : System.Windows.Forms.UserControl {

        /// <summary>
        /// One undo snapshot, filled by PustToUndoList with a clone of every shape model and a
        /// clone of the selection composite whose shape list has been emptied.
        /// </summary>
        public class ModelMakerUndoElement {
            /// <summary>
            /// Created empty so that PustToUndoList can call Add on it at once.
            /// </summary>
            public ICogShapeModelCollection SMC = new CogShapeModelCollection();
            public CogCompositeShape CompositeShape;
        }

        /// <summary>
        /// Takes the shape at index out of the selection composite and returns it in the
        /// composite's selected space, or returns null if that shape is not tagged "$". The mapped
        /// shape replaces the old entry, gets the ShapeState_Changed handler, is deselected and
        /// gets full DOF again. When the composite becomes empty, it is removed from the display
        /// and its transform is reset.
        /// </summary>
        private ICogShapeModel MapFromSelectionComposite(int index) {
            ICogShape tempShape = (ICogShape)mInternalSMC[index];
            if (tempShape.SelectedSpaceName != "$") {
                return null;
            }

            int tempIdx;
            // The shape may no longer be in the composite's list, so it is removed only when
            // IndexOf finds it.
            tempIdx = mSelectionComposite.Shapes.IndexOf(tempShape);
            if (tempIdx != -1) {
                mSelectionComposite.Shapes.RemoveAt(tempIdx);
            }

            // Applying ParentFromChildTransform undoes the inverse mapping done on entry and adds
            // any drag applied to the composite. The result is written back at the same index, so
            // mInternalSMC still lines up with Subject.
            tempShape = tempShape.Map(mSelectionComposite.ParentFromChildTransform, CogCopyShapeConstants.All);
            tempShape.SelectedSpaceName = mSelectionComposite.SelectedSpaceName;
            mInternalSMC[index] = (ICogShapeModel)tempShape;

            ((ICogChangedEvent)tempShape).Changed += new CogChangedEventHandler(this.ShapeState_Changed);

            ((ICogGraphicInteractive)tempShape).Selected = false;
            // Gives back the editing freedom that MapToSelectionComposite set to None while the
            // shape was a member of the composite.
            SetGraphicDOFAll((ICogGraphicInteractive)tempShape);

            // An empty composite must not stay among the display's interactive graphics, so it is
            // looked up and removed here.
            if (mSelectionComposite.Shapes.Count == 0) {
                int tempCompositeIdx = this.cogDisplay1.InteractiveGraphics.FindItem(mSelectionComposite, CogDisplayZOrderConstants.Front);
                if (tempCompositeIdx != -1) {
                    cogDisplay1.InteractiveGraphics.Remove(tempCompositeIdx);
                }
                // A new identity transform clears any drag or rotation. For example, after a group
                // was moved by (10, 5), the next shape added must not be stored with that offset.
                mSelectionComposite.ParentFromChildTransform = new CogTransform2DLinear();
            }

            return (ICogShapeModel)tempShape;
        }

        /// <summary>
        /// Moves the shape at index into the selection composite and returns the mapped shape. It
        /// returns null when the shape is already tagged "$" or its space is not ModelSSN. The
        /// inverse composite transform is applied so that the composite's own transform places the
        /// shape back where it was. For example, with a composite translation of (10, 0), a shape
        /// at x = 30 is stored at x = 20 and still shows at 30.
        /// </summary>
        private ICogShapeModel MapToSelectionComposite(int index) {
            ICogShape tempShape = (ICogShape)mInternalSMC[index];
            if (tempShape.SelectedSpaceName == "$") {
                return null;
            }

            if (tempShape.SelectedSpaceName != ModelSSN) {
                return null;
            }

            // InvertBase is taken from the current ParentFromChildTransform, so shapes added to an
            // already moved group line up with the shapes already in it.
            tempShape = tempShape.Map(mSelectionComposite.ParentFromChildTransform.InvertBase(), CogCopyShapeConstants.All);
            tempShape.SelectedSpaceName = "$";
            mInternalSMC[index] = (ICogShapeModel)tempShape;

            // Shapes outside the composite are deselected, so the group holds the only selection.
            foreach (ICogGraphicInteractive tempIG in mInternalSMC) {
                if (tempIG.SelectedSpaceName != "$") {
                    tempIG.Selected = false;
                }
            }

            ((ICogGraphicInteractive)tempShape).Selected = true;
            ((ICogGraphicInteractive)tempShape).GraphicDOFEnableBase = CogGraphicDOFConstants.None;

            // The member's own DOF was set to None just above, so the composite, selected and
            // given its composite DOF here, handles the dragging for the whole group.
            mSelectionComposite.Shapes.Add(tempShape);
            ((ICogGraphicInteractive)mSelectionComposite).Selected = true;
            SetGraphicDOFAll(mSelectionComposite);

            return (ICogShapeModel)tempShape;
        }

        /// <summary>
        /// Turns on full interaction for a graphic. A CogCompositeShape gets
        /// CogCompositeShapeDOFConstants.Original on GraphicDOFEnable; any other graphic gets All
        /// on GraphicDOFEnableBase.
        /// </summary>
        public static void SetGraphicDOFAll(ICogGraphicInteractive graphic) {
            CogCompositeShape compositeShape = graphic as CogCompositeShape;
            if (compositeShape == null) {
                graphic.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                return;
            }

            compositeShape.GraphicDOFEnable = CogCompositeShapeDOFConstants.Original;
        }

        /// <summary>
        /// A mutable X/Y pair in doubles, used to pass the three points to InitFrom3PointsAndPhis.
        /// </summary>
        private class DPoint {
            public double X = 0;
            public double Y = 0;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal. Otherwise the rectangles are equal
        /// when center X, center Y, width and height each differ by less than MIN_DELTA. The
        /// selection band uses this to test whether an intersection still equals the whole shape
        /// rectangle.
        /// </summary>
        private bool cfRectEqual(CogRectangle rect1, CogRectangle rect2) {
            if (rect1 == null) {
                return (rect2 == null);
            }
            if (rect2 == null) {
                return (rect1 == null);
            }

            return
            (((System.Math.Abs(rect1.CenterX - rect2.CenterX) < MIN_DELTA) &&
            (System.Math.Abs(rect1.CenterY - rect2.CenterY) < MIN_DELTA) &&
            (System.Math.Abs(rect1.Width - rect2.Width) < MIN_DELTA) &&
            ((System.Math.Abs(rect1.Height - rect2.Height) < MIN_DELTA))));
        }

        // Build EllipticalArc from  PA, PB and PC and angle from X Axis A rotate CCW and angle from X Axis C rotate CW
        private void InitFrom3PointsAndPhis(ICogShape EllipticalShape, DPoint PA, DPoint PB, DPoint PC, double PhiA, double PhiC) {
            // Solves for the affine transform that maps the unit-circle points at angles PhiA,
            // (PhiA+PhiC)/2 and PhiC onto PA, PB and PC. PB is thus the point at the middle angle.
            // Example: PhiA = 0, PhiC = π, PA = (1,0), PB = (0,1), PC = (-1,0) gives the identity
            // matrix and zero translation.
            double CosA = System.Math.Cos(PhiA);
            double SinA = System.Math.Sin(PhiA);
            double CosMidAC = System.Math.Cos((PhiA + PhiC) / 2);
            double SinMidAC = System.Math.Sin((PhiA + PhiC) / 2);
            double CosC = System.Math.Cos(PhiC);
            double SinC = System.Math.Sin(PhiC);

            double mij;
            double det;
            // Cramer determinant of the 2x2 system built from the differences to point A. It is
            // zero when PhiA equals PhiC, because all three sample angles then coincide. In the
            // example above, det = 1·(-2) − 0·(-1) = -2.
            det = ((SinMidAC - SinA) * (CosC - CosA) - (SinC - SinA) * (CosMidAC - CosA));
            double m11;
            double m12;
            double m21;
            double m22;
            // The X row (m11, m12) and the Y row (m21, m22) are solved with the same determinant,
            // from the coordinate differences PC−PA and PB−PA. The sign of det is flipped for the
            // second column.
            m11 = ((PC.X - PA.X) * (SinMidAC - SinA) - (PB.X - PA.X) * (SinC - SinA)) / det;
            m12 = ((PC.X - PA.X) * (CosMidAC - CosA) - (PB.X - PA.X) * (CosC - CosA)) / -det;
            m21 = ((PC.Y - PA.Y) * (SinMidAC - SinA) - (PB.Y - PA.Y) * (SinC - SinA)) / det;
            m22 = ((PC.Y - PA.Y) * (CosMidAC - CosA) - (PB.Y - PA.Y) * (CosC - CosA)) / -det;
            // The translation is whatever puts the unit-circle point at PhiA exactly on PA once
            // the linear part has been applied. In the example, 1 − 1·1 − 0·0 = 0.
            mij = PA.X - m11 * CosA - m12 * SinA;
            double bij = PA.Y - m21 * CosA - m22 * SinA;

            // set transform
            CogTransform2DLinear tfm = new CogTransform2DLinear();
            // Arguments are the four linear entries in row order, then the X and Y translation.
            tfm.SetMatrixElementsTranslation(m11, m12, m21, m22, mij, bij);

            // Both an arc shape model and a bare arc are accepted. A shape model is unwrapped
            // through its Shape so that the arc itself is changed.
            if (IsEllipticalArc(EllipticalShape)) {
                CogEllipticalArc ea;
                if (IsShapeModel(EllipticalShape)) {
                    ICogShapeModel sm = (ICogShapeModel)EllipticalShape;
                    ea = (CogEllipticalArc)sm.Shape;
                } else {
                    ea = (CogEllipticalArc)EllipticalShape;
                }

                try {
                    // The start and end angles pass straight through with the solved transform,
                    // and the arc is set from them. Any exception ends the method without a
                    // message.
                    ea.SetFromUnitCircleParams(PhiA, PhiC, tfm);
                } catch (Exception) {
                    return;
                }
            } else if (IsEllipse(EllipticalShape)) {
                // For a full ellipse, the two angles only shape the transform. A unit circle at
                // the origin is mapped through tfm, and the target copies its affine bounding
                // rectangle.
                CogEllipse ellipse = new CogEllipse();
                ellipse.SelectedSpaceName = EllipticalShape.SelectedSpaceName;
                ellipse.SetCenterXYRadiusXYRotation(0, 0, 1, 1, 0);

                try {
                    ellipse = (CogEllipse)ellipse.MapLinear(tfm, CogCopyShapeConstants.All);

                    CogEllipse tempShape;
                    if (IsShapeModel(EllipticalShape)) {
                        ICogShapeModel sm = (ICogShapeModel)EllipticalShape;
                        tempShape = (CogEllipse)sm.Shape;
                    } else {
                        tempShape = (CogEllipse)EllipticalShape;
                    }

                    tempShape.SetFromBoundingRectangleAffine(ellipse.GetBoundingRectangleAffine(false));
                } catch (Exception) {
                    return;
                }
            } else {
                // Shapes that are neither elliptical arcs nor ellipses only get a localized
                // message and stay unchanged.
                System.Windows.Forms.MessageBox.Show(PMAlign.CogPMAlignEditV2.LocalizeString("RkUnsupportedShape"));
            }
        }

        /// <summary>
        /// With no image, only the "#" space counts as valid. Otherwise "." is resolved to the
        /// image's own selected space. The space is valid when the image yields a non-null
        /// transform from it to "#"; an exception counts as invalid.
        /// </summary>
        private bool IsValidSpace(ICogImage image, string spaceName) {
            if (image == null) {
                return (spaceName == "#");
            }

            string tempSSN;
            if (spaceName == ".") {
                tempSSN = image.SelectedSpaceName;
            } else {
                tempSSN = spaceName;
            }

            ICogTransform2D testTfm = null;

            try {
                testTfm = image.GetTransform(tempSSN, "#");
            } catch (Exception) {
                testTfm = null;
            }

            return (testTfm != null);
        }

        /// <summary>
        /// Rebuilds the internal models for space newSSN from Subject. Each model is either mapped
        /// into the new space, with a Changed handler hooked on, or reused as it is. When mapping
        /// returns null, the internal entry falls back to the Subject entry and is left untagged. A
        /// shape that was in the composite is stored first and then passed to
        /// MapToSelectionComposite. ModelSSN is updated only after the loop.
        /// </summary>
        private void MapShapeModels(string newSSN, bool doMap) {
            if (mInternalSMC == null) {
                return;
            }

            // An unallocated image forces space "." with no mapping, whatever the caller asked
            // for.
            if (Image != null) {
                if (!Image.Allocated) {
                    newSSN = ".";
                    doMap = false;
                }
            }

            // The composite is emptied and relabelled first, because its members are rebuilt from
            // Subject in the loop.
            mSelectionComposite.Shapes.Clear();
            mSelectionComposite.SelectedSpaceName = newSSN;
            for (int i = 0; i < Subject.Count; i++) {
                ICogShapeModel tempSM = null;

                if (doMap) {
                    tempSM = (ICogShapeModel)this.MapShape((ICogShape)Subject[i], false);
                    if (tempSM != null) ((ICogChangedEvent)tempSM).Changed += new CogChangedEventHandler(this.ShapeState_Changed);
                } else {
                    tempSM = Subject[i];
                }

                if (tempSM == null) {
                    mInternalSMC[i] = Subject[i];
                    continue;
                }

                tempSM.SelectedSpaceName = newSSN;
                if (mInternalSMC[i].SelectedSpaceName == "$") {
                    mInternalSMC[i] = tempSM;
                    MapToSelectionComposite(i);
                } else {
                    mInternalSMC[i] = tempSM;
                }
                // The public collection receives the same relabelled or mapped model, keeping both
                // collections in step by index.
                _subject[i] = tempSM;
            }
            ModelSSN = newSSN;
        }

        /// <summary>
        /// MapInternalSMC reads mapOperation after the dialog it opens has closed. A value set here
        /// while that dialog is open therefore decides whether shapes are mapped, only relabelled,
        /// or left alone.
        /// </summary>
        public MapOperation SelectedMapOperation {
            set { mapOperation = value; }
        }
        /// <summary>
        /// Returns false only when newSSN is not a valid space for the image. An empty collection
        /// selects CancelMapShapes, so nothing changes. An identity transform between newSSN and
        /// the composite's space selects DoNotMapShapes, so only the space names change. In any
        /// other case the dialog chooses, and MapShapes stays in force if nothing overrides it.
        /// </summary>
        private bool MapInternalSMC(string newSSN) {
            if (!IsValidSpace(Image, newSSN)) {
                return false;
            }

            mapOperation = MapOperation.MapShapes;
            if (mInternalSMC.Count == 0) {
                mapOperation = MapOperation.CancelMapShapes;
            } else if (IsIdentity(cogDisplay1.GetTransform(newSSN, mSelectionComposite.SelectedSpaceName))) {
                mapOperation = MapOperation.DoNotMapShapes;
            } else {
                PMAlign.Implementation.Internal.FMapShapes tempForm = new PMAlign.Implementation.Internal.FMapShapes(this);
                tempForm.ShowDialog();
            }

            // DoNotMapShapes still calls MapShapeModels with doMap false, which relabels every
            // model with newSSN and updates ModelSSN.
            if (mapOperation != MapOperation.CancelMapShapes) {
                MapShapeModels(newSSN, mapOperation == MapOperation.MapShapes);
            }

            return true;
        }

        /// <summary>
        /// Returns the composite when it holds shapes. Otherwise it returns the first selected
        /// shape outside the composite, or null when nothing is selected or there is no internal
        /// collection.
        /// </summary>
        private ICogGraphicInteractive SelectedGraphics {
            get {
                if (mSelectionComposite.Shapes.Count > 0) {
                    return mSelectionComposite;
                }

                if (mInternalSMC == null) {
                    return null;
                }

                foreach (ICogGraphicInteractive ig in mInternalSMC) {
                    ICogGraphic tempG = (ICogGraphic)ig;
                    if (tempG.SelectedSpaceName != "$") {
                        ICogGraphicInteractive tmp = ig as ICogGraphicInteractive;
                        if (tmp != null) {
                            if (tmp.Selected) {
                                return (ICogGraphicInteractive)ig;
                            }
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Translates internal models into their Subject counterparts through the shared index. A
        /// composite gives one entry per member, a single shape gives one entry, and models not
        /// found are skipped, so the result can be empty.
        /// </summary>
        private ICogShapeModelCollection GetPublicShapeModelCounterparts(ICogGraphicInteractive graphic) {
            ICogShapeModelCollection returnValue = new CogShapeModelCollection();

            CogCompositeShape compositeShape = graphic as CogCompositeShape;

            int tempIdx = -1;
            if (compositeShape != null) {
                foreach (ICogShapeModel icsm in compositeShape.Shapes) {
                    tempIdx = mInternalSMC.IndexOf(icsm);
                    if (tempIdx != -1) {
                        returnValue.Add(Subject[tempIdx]);
                    }
                }
            } else {
                tempIdx = mInternalSMC.IndexOf((ICogShapeModel)graphic);
                if (tempIdx != -1) {
                    returnValue.Add(Subject[tempIdx]);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns null if the dialog is cancelled. It returns the mixed models unchanged if the
        /// user chose not to split them. After a split it returns an empty collection. Splitting
        /// gives each mixed contour a deep copy and walks segment indices down to 1, from the
        /// highest. A segment whose sub-feature polarity is defined is removed from the copy;
        /// otherwise it is removed from the original. Working from the top keeps the lower indices
        /// still to be visited valid.
        /// </summary>
        private CogShapeModelCollection PartitionMixedDeterminateShapeModels() {
            cogDisplay1.DrawingEnabled = false;

            CogShapeModelCollection mixedShapeModels = FindMixedDeterminateShapeModels();
            bool doSplit = false;

            // With no mixed models, no dialog is shown and an empty collection is returned.
            if (mixedShapeModels.Count == 0) {
                doSplit = false;
            } else {
                PMAlign.Implementation.Internal.FSelectUndefinedShapes tempForm = new PMAlign.Implementation.Internal.FSelectUndefinedShapes(this);
                tempForm.ShowDialog();

                if (selectUndefinedOperation == SelectUndefinedOperation.CancelSelectUndefined) {
                    cogDisplay1.DrawingEnabled = true;
                    return null;
                }

                doSplit = (selectUndefinedOperation == SelectUndefinedOperation.SplitMixedShapes);
            }

            if (doSplit) {
                foreach (ICogShapeModel tempSM in mixedShapeModels) {
                    if (tempSM.SubFeatureCount > 0) {
                        ICogShapeModel tempTrimmedSM = DeepCopy(tempSM) as ICogShapeModel;

                        for (int i = tempTrimmedSM.SubFeatureCount - 1; i > 0; i--) {
                            ICogModelFeatureIterator tempIterator = tempTrimmedSM.CreateSubFeatureIterator(i);
                            CogGeneralContour contour = null;
                            if (tempIterator.Polarity != CogShapeModelPolarityConstants.Undefined) {
                                contour = (CogGeneralContour)tempTrimmedSM.Shape;
                            } else {
                                contour = (CogGeneralContour)tempSM.Shape;
                            }
                            contour.RemoveSegment(contour.CreateSegmentIterator(i));
                        }

                        // The copy holds the undefined-polarity segments, so its overall polarity
                        // is set to Undefined. It is appended only if some segment is left.
                        tempTrimmedSM.Polarity = CogShapeModelPolarityConstants.Undefined;
                        if (tempTrimmedSM.SubFeatureCount > 0) {
                            this.AppendToShapeModelCollectionInternal(tempTrimmedSM);
                        }
                    }
                }

                // Cleared because, after splitting, no model is meant to count as mixed for the
                // caller.
                mixedShapeModels.Clear();
                // Contours left with no sub-features are dropped from mInternalSMC and _subject
                // together. The walk runs backwards so that RemoveAt does not shift entries not
                // yet visited.
                for (int i = mInternalSMC.Count - 1; i > 0; i--) {
                    if ((mInternalSMC[i].Shape as CogGeneralContour != null) && (mInternalSMC[i].SubFeatureCount == 0)) {
                        mInternalSMC.RemoveAt(i);
                        _subject.RemoveAt(i);
                    }
                }
            }

            cogDisplay1.DrawingEnabled = true;
            return mixedShapeModels;
        }

        /// <summary>
        /// Collects general-contour models whose overall polarity is defined but which have at
        /// least one sub-feature of undefined polarity. The break ensures a model is added only
        /// once, even if several of its sub-features are undefined.
        /// </summary>
        private CogShapeModelCollection FindMixedDeterminateShapeModels() {
            CogShapeModelCollection returnValue = new CogShapeModelCollection();

            foreach (ICogShapeModel tempSM in mInternalSMC) {
                if ((tempSM.Shape as CogGeneralContour != null) &&
                    (tempSM.Polarity != CogShapeModelPolarityConstants.Undefined) &&
                    (tempSM.SubFeatureCount > 0)) {
                    for (int i = 0; i < tempSM.SubFeatureCount; i++) {
                        ICogModelFeatureIterator tempSFI = tempSM.CreateSubFeatureIterator(i);
                        if (tempSFI.Polarity == CogShapeModelPolarityConstants.Undefined) {
                            returnValue.Add(tempSM);
                            break;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// PartitionMixedDeterminateShapeModels reads selectUndefinedOperation after its dialog
        /// closes, so a value set here while that dialog is open chooses cancel, split or keep.
        /// </summary>
        public SelectUndefinedOperation SelectedSelectUndefinedOperation {
            set { selectUndefinedOperation = value; }
        }

        /// <summary>
        /// Computed on first read as the width of the enclosing rectangle of a default point marker
        /// in the "#" space, then cached. A width of zero would leave the cache at zero, so the
        /// value would be computed again on every read.
        /// </summary>
        public static double EPSILON {
            get {
                if (CACHED_EPSILON == 0) {
                    ICogShape tempPt = new CogPointMarker();
                    tempPt.SelectedSpaceName = "#";

                    CogRectangle tempRect = tempPt.EnclosingRectangle(CogCopyShapeConstants.All);
                    CACHED_EPSILON = tempRect.Width;
                }

                return CACHED_EPSILON;
            }
        }

        /// <summary>
        /// True only when an image exists and its pixels are allocated.
        /// </summary>
        private bool HasImage {
            get {
                if (Image == null) {
                    return false;
                }
                return Image.Allocated;
            }
        }

        #region public viodDisplayShapePropertiesForm
        /// <summary>
        /// Adds the composite to the interactive graphics only when it has members and is not
        /// already present, so the display never holds it twice.
        /// </summary>
        private void DisplayCompositeShape() {
            if ((mSelectionComposite.Shapes.Count > 0) &&
            (cogDisplay1.InteractiveGraphics.FindItem(mSelectionComposite, CogDisplayZOrderConstants.Front) == -1)) {
                cogDisplay1.InteractiveGraphics.Add((ICogGraphicInteractive)mSelectionComposite, INTERACTIVE_GROUP_NAME, true);
            }
        }
        #region public DisplayPolarizeShapesForm
        /// <summary>
        /// Display the polarization form for on selected shape
        /// </summary>
        public void DisplayPolarizeShapesForm() {
            // Shows a message if nothing is selected; otherwise opens the polarization dialog
            // modally. mPolarizeOperator is created once and reused, so its settings carry over
            // between openings. The dialog receives the Subject counterparts of the selection and
            // the image in ModelSSN. Both handlers are detached and the form reference is released
            // after the dialog closes. The tool strip is reset in both branches.
            if (SelectedGraphics == null) {
                System.Windows.Forms.MessageBox.Show(PMAlign.CogPMAlignEditV2.LocalizeString("RkPolarizeShapeNoShapeSelected"));
            } else {
                if (mPolarizeOperator == null) {
                    mPolarizeOperator = new CogShapePolarize();
                }

                mShapePolarizationForm = new PMAlign.Implementation.Internal.FShapePolarization();
                mShapePolarizationForm.PolarizeOperator = mPolarizeOperator;
                mShapePolarizationForm.ShowToolTips = this.ShowToolTips;
                mShapePolarizationForm.Change += new PMAlign.Implementation.Internal.FShapePolarization.ChangeDelegate(mShapePolarizationForm_Change);
                mShapePolarizationForm.ShapesPolarized += new PMAlign.Implementation.Internal.FShapePolarization.ShapesPolarizedDelegate(mShapePolarizationForm_ShapesPolarized);

                ICogImage tempImage = Image;
                // The dialog receives a copy made with CopyPixels. Only that copy's selected space
                // name is changed, and only when ModelSSN is not ".".
                mShapePolarizationForm.TrainingImage = tempImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                if (ModelSSN != ".") {
                    mShapePolarizationForm.TrainingImage.SelectedSpaceName = ModelSSN;
                }
                mShapePolarizationForm.ShapeModels = GetPublicShapeModelCounterparts(SelectedGraphics);
                mShapePolarizationForm.ShowDialog(this);

                mShapePolarizationForm.Change -= new PMAlign.Implementation.Internal.FShapePolarization.ChangeDelegate(mShapePolarizationForm_Change);
                mShapePolarizationForm.ShapesPolarized -= new PMAlign.Implementation.Internal.FShapePolarization.ShapesPolarizedDelegate(mShapePolarizationForm_ShapesPolarized);
                mShapePolarizationForm = null;
            }
            //reset the stackstrip button back to default
            stackStrip1.SelecDefaultToolStripItem();
        }

        /// <summary>
        /// Records an undo snapshot after the dialog reports that shapes were polarized.
        /// </summary>
        private void mShapePolarizationForm_ShapesPolarized() {
            mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
        }

        /// <summary>
        /// Replaces the old model with the new one wherever it is found in Subject, and uses the
        /// same object in mInternalSMC. A pair that is the same object, or that contains a null, is
        /// ignored. ShapeState_Changed is hooked only when the runtime type names differ. Entries
        /// that were in the composite are stored and then passed to MapToSelectionComposite.
        /// </summary>
        private void mShapePolarizationForm_Change(ICogShapeModel oldShapeModel, ICogShapeModel newShapeModel) {
            if (oldShapeModel == newShapeModel) {
                return;
            }

            if ((oldShapeModel == null) || (newShapeModel == null)) {
                return;
            }
            cogDisplay1.DrawingEnabled = false;
            for (int i = 0; i < Subject.Count; i++) {
                if (oldShapeModel == Subject[i]) {
                    if (oldShapeModel.GetType().Name != newShapeModel.GetType().Name) {
                        ((ICogChangedEvent)newShapeModel).Changed += new CogChangedEventHandler(this.ShapeState_Changed);
                    }

                    Subject[i] = newShapeModel;

                    if (mInternalSMC[i].SelectedSpaceName == "$") {
                        mInternalSMC[i] = newShapeModel;
                        MapToSelectionComposite(i);
                    } else {
                        mInternalSMC[i] = newShapeModel;
                    }
                }
            }
            cogDisplay1.DrawingEnabled = true;
        }
        #endregion

        #endregion
        #region public void SelectShapes_xxxxx(xxxxx)

        /// <summary>
        /// With a hit and no ctrl: clicking a shape inside the composite does nothing, which leaves
        /// the group for dragging. Clicking a shape outside it maps every member out. With ctrl,
        /// the hit shape's membership is toggled. With no hit, the selection is cleared (unless
        /// ctrl is held) and a rubber band starts at the mouse point.
        /// </summary>
        private void SelectShapes_MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e) {
            ICogGraphicInteractive tempHitGraphic = cogDisplay1.AttentionGraphic;
            if (tempHitGraphic != null) {
                bool stateChange = false;
                if (!ctrlPressed) {
                    int tempIdx = mInternalSMC.IndexOf((ICogShapeModel)tempHitGraphic);
                    if (tempIdx != -1) {
                        ICogShapeModel tempSM = mInternalSMC[tempIdx];
                        if (tempSM.SelectedSpaceName == "$") {
                            return;
                        }
                        mSelectionComposite_ComplexOperationInProgress = true;

                        for (int i = 0; i < mInternalSMC.Count; i++) {
                            ICogGraphicInteractive tempSM2 = (ICogGraphicInteractive)mInternalSMC[i];
                            if (tempSM2.SelectedSpaceName == "$") {
                                MapFromSelectionComposite(i);
                                stateChange = true;
                            }
                        }
                        mSelectionComposite_ComplexOperationInProgress = false;
                        // A snapshot is taken when a member left the composite or the hit differs
                        // from the last selection. Clicking the same single shape again records
                        // nothing.
                        stateChange |= (mLastKnownSelection != tempHitGraphic);
                        mLastKnownSelection = tempHitGraphic;
                        if (stateChange) {
                            mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                        }
                    }
                } else {
                    int tempIdx = mInternalSMC.IndexOf((ICogShapeModel)tempHitGraphic);
                    if (tempIdx != -1) {
                        DisableShapePropertiesForm();
                        mSelectionComposite_ComplexOperationInProgress = true;
                        if (tempHitGraphic.SelectedSpaceName == "$") {
                            MapFromSelectionComposite(tempIdx);
                            stateChange = true;

                            if ((mSelectionComposite.Shapes.Count > 0)) {
                                mSelectionComposite.Selected = true;
                                mLastKnownSelection = mSelectionComposite;
                            } else {
                                mLastKnownSelection = null;
                            }
                        } else {
                            // Turns a single earlier selection into a group. Click A, then
                            // ctrl-click B: A is mLastKnownSelection and the composite is empty,
                            // so A and then B move into the composite.
                            if ((mLastKnownSelection != null) && (mSelectionComposite.Shapes.Count == 0)) {
                                int oldIdx = mInternalSMC.IndexOf((ICogShapeModel)mLastKnownSelection);
                                if ((oldIdx != -1) && (oldIdx != tempIdx)) {
                                    MapToSelectionComposite(oldIdx);
                                }
                            }
                            MapToSelectionComposite(tempIdx);
                            mLastKnownSelection = mSelectionComposite;

                            DisplayCompositeShape();
                        }
                        mSelectionComposite_ComplexOperationInProgress = false;
                        mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                    }
                }
            } else {
                DisableShapePropertiesForm();
                if ((!ctrlPressed)) {
                    SelectModelGraphics(false);
                } else {
                    mSelectionComposite.Selected = true;
                }

                (cogDisplay1.GetTransform("#", "*")).MapPoint(e.X, e.Y, out mSelectionBandStartPt.X, out mSelectionBandStartPt.Y);

                // The band starts as a 1x1 rectangle at the mouse point mapped through the display
                // transform, and is then stretched by the move and up handlers.
                mSelectionBand.SetCenterWidthHeight(
                mSelectionBandStartPt.X,
                mSelectionBandStartPt.Y,
                1.0, 1.0);

                _currentMode = SelectionMode.SelectionBand;
                UpdateCurrentModeHandler();
            }
        }

        /// <summary>
        /// Every test is a separate if. Shift+Delete therefore reaches both the delete branch and
        /// the cut branch, and Ctrl+Delete reaches only the delete branch. Undo and redo run only
        /// when the helper reports them as enabled.
        /// </summary>
        public void SelectShapes_KeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) {
                DeleteSelectedShapes();
            }

            if (ctrlPressed && e.KeyCode == Keys.A) {
                SelectAllShapes();
            }

            if ((ctrlPressed && e.KeyCode == Keys.X) || (shiftPressed && e.KeyCode == Keys.Delete)) {
                CutSelectedShapes();
            }

            if ((ctrlPressed && e.KeyCode == Keys.C) || (ctrlPressed && e.KeyCode == Keys.Insert)) {
                CopySelectedShapes();
            }

            if ((ctrlPressed && e.KeyCode == Keys.V) || (shiftPressed && e.KeyCode == Keys.Insert)) {
                PasteShapes();
            }

            if (ctrlPressed && (e.KeyCode == Keys.Z) && (this.mUndoRedoHelper.UndoEnabled)) {
                executeUndo();
            }

            if ((ctrlPressed && e.KeyCode == Keys.Y) && (this.mUndoRedoHelper.RedoEnabled)) {
                executeRedo();
            }
        }

        /// <summary>
        /// A double-click opens the shape properties form.
        /// </summary>
        private void SelectShapes_MouseDoubleClickHandler(object sender, System.EventArgs e) {
            DisplayShapePropertiesForm(false);
        }

        private void SelectionBand_MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e) {
            StretchSelectionBand(e.X, e.Y);
        }

        /// <summary>
        /// Ends a band selection. The band is mapped into model space, and each shape outside the
        /// composite whose enclosing rectangle in ModelSSN lies wholly inside the band joins the
        /// composite. Example: a 10x10 shape inside a 20x20 band intersects to itself and is
        /// selected. A band covering half of it intersects to a 5x10 rectangle, which is not equal,
        /// so the shape is left out.
        /// </summary>
        private void SelectionBand_MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e) {
            StretchSelectionBand(e.X, e.Y);

            if (!ctrlPressed) {
                SelectModelGraphics(false);
            }

            cogDisplay1.DrawingEnabled = false;

            ICogShape tempArea = MapShape(mSelectionBand, false);
            if (tempArea != null) {
                CogRectangle tempSelectionBand = tempArea.EnclosingRectangle(CogCopyShapeConstants.All);

                mSelectionComposite_ComplexOperationInProgress = true;
                bool stateChange = false;

                for (int i = 0; i < mInternalSMC.Count; i++) {
                    ICogShape tempShape = (ICogShape)mInternalSMC[i];
                    if (tempShape.SelectedSpaceName == "$") {
                        continue;
                    }

                    CogRectangle tempRect = null;
                    // Shapes in another space are mapped into ModelSSN first, so they are compared
                    // with the band in one coordinate frame.
                    if (tempShape.SelectedSpaceName != ModelSSN) {
                        ICogTransform2D tempTfm2 = cogDisplay1.GetTransform(ModelSSN, tempShape.SelectedSpaceName);
                        ICogShape tempTempShape = tempShape.Map(tempTfm2, CogCopyShapeConstants.All);
                        tempRect = tempTempShape.EnclosingRectangle(CogCopyShapeConstants.All);
                    } else {
                        tempRect = tempShape.EnclosingRectangle(CogCopyShapeConstants.All);
                    }

                    if (tempRect == null) {
                        continue;
                    }

                    // An exception from intersecting or mapping one shape leaves that shape as it
                    // was, and the loop continues.
                    try {
                        CogRectangle tempIntersect = tempRect.Intersect(tempSelectionBand, CogCopyShapeConstants.All);

                        if (cfRectEqual(tempRect, tempIntersect)) {
                            if (tempShape.SelectedSpaceName != "$") {
                                MapToSelectionComposite(i);
                                stateChange = true;
                            }
                        } else {
                            if ((tempShape.SelectedSpaceName == "$") && (!ctrlPressed) && (!shiftPressed)) {
                                MapFromSelectionComposite(i);
                                stateChange = true;
                            }
                        }
                    } catch (Exception) { /* do nothing */ }
                }

                // Without ctrl, the selection was cleared before the loop, so a snapshot is also
                // taken when a selection existed before, even if no shape joined.
                if (!stateChange && (mLastKnownSelection != null)) {
                    stateChange = true;
                }

                if (stateChange) {
                    mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                }
            }

            cogDisplay1.DrawingEnabled = true;

            DisplayCompositeShape();

            mSelectionComposite_ComplexOperationInProgress = false;

            if (mSelectionComposite.Shapes.Count > 0) {
                mLastKnownSelection = mSelectionComposite;
            } else {
                mLastKnownSelection = null;
            }

            // The handler returns to normal shape selection once the band is done.
            _currentMode = SelectionMode.SelectShapes;
            UpdateCurrentModeHandler();
        }

        /// <summary>
        /// Finds the first selected graphic on the display. For the composite, its first member
        /// locates the entry. If that entry is tagged "$", every member is removed from both
        /// collections, and the composite is emptied, reset and taken off the display. Otherwise
        /// only that one entry is removed from both collections. A snapshot is recorded only when
        /// something was found.
        /// </summary>
        private void DeleteSelectedShapes() {
            cogDisplay1.DrawingEnabled = false;
            int tempCidx = -1;
            for (int i = 0; i < cogDisplay1.InteractiveGraphics.Count; i++) {
                if (cogDisplay1.InteractiveGraphics[i].Selected) {
                    CogCompositeShape tempComp = cogDisplay1.InteractiveGraphics[i] as CogCompositeShape;
                    if (tempComp != null) {
                        tempCidx = mInternalSMC.IndexOf((ICogShapeModel)(tempComp.Shapes[0]));
                    } else {
                        tempCidx = mInternalSMC.IndexOf((ICogShapeModel)(cogDisplay1.InteractiveGraphics[i]));
                    }
                    break;
                }
            }

            if (tempCidx != -1) {
                DisableShapePropertiesForm();

                ICogShapeModel tempSM = mInternalSMC[tempCidx];
                if (tempSM.SelectedSpaceName == "$") {
                    mSelectionComposite_ComplexOperationInProgress = true;
                    foreach (ICogShape tempShape in mSelectionComposite.Shapes) {
                        int tempIdx = mInternalSMC.IndexOf((ICogShapeModel)tempShape);
                        if (tempIdx != -1) {
                            ICogShape tempShape2 = tempShape.Map(mSelectionComposite.ParentFromChildTransform, CogCopyShapeConstants.All);
                            tempShape2.SelectedSpaceName = mSelectionComposite.SelectedSpaceName;

                            _subject.RemoveAt(tempIdx);
                            mInternalSMC.RemoveAt(tempIdx);
                        }
                    }
                    mSelectionComposite.Shapes.Clear();
                    mSelectionComposite.ParentFromChildTransform = new CogTransform2DLinear();

                    int tempComposite = cogDisplay1.InteractiveGraphics.FindItem(mSelectionComposite, CogDisplayZOrderConstants.Front);
                    if (tempComposite != -1) {
                        cogDisplay1.InteractiveGraphics.Remove(tempComposite);
                    }
                    mSelectionComposite_ComplexOperationInProgress = false;
                } else {
                    mInternalSMC.RemoveAt(tempCidx);
                    _subject.RemoveAt(tempCidx);

                }

                mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
            }

            cogDisplay1.DrawingEnabled = true;
        }

        /// <summary>
        /// Selects every model through SelectModelGraphics(true). Only when the composite then has
        /// members is it shown, recorded for undo and remembered as the last selection.
        /// </summary>
        private void SelectAllShapes() {
            SelectModelGraphics(true);

            if (mSelectionComposite.Shapes.Count > 0) {
                mSelectionComposite_ComplexOperationInProgress = true;
                DisplayCompositeShape();
                mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                mSelectionComposite_ComplexOperationInProgress = false;
                mLastKnownSelection = mSelectionComposite;
            }
        }

        /// <summary>
        /// Runs the mixed-polarity partition first and stops if it was cancelled. It then selects
        /// every model whose effective polarity is Undefined, plus any mixed model left unsplit.
        /// After a split, the mixed list is empty, so only undefined models join, including the
        /// trimmed copies just appended.
        /// </summary>
        private void SelecUndefinedPolarityShapes() {
            CogShapeModelCollection mixedShapeModels = this.PartitionMixedDeterminateShapeModels();

            if (mixedShapeModels == null) {
                // The Cancel button was pressed...just leave
                return;
            }

            SelectModelGraphics(false);
            cogDisplay1.DrawingEnabled = false;
            mSelectionComposite_ComplexOperationInProgress = true;
            for (int i = 0; i < mInternalSMC.Count; i++) {
                ICogShapeModel tempSM = mInternalSMC[i];
                if (tempSM.GetEffectivePolarity() == CogShapeModelPolarityConstants.Undefined) {
                    this.MapToSelectionComposite(i);
                } else if (mixedShapeModels.IndexOf(tempSM) != -1) {
                    this.MapToSelectionComposite(i);
                }
            }
            cogDisplay1.DrawingEnabled = true;

            if (mSelectionComposite.Shapes.Count > 0) {
                DisplayCompositeShape();
                mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                mLastKnownSelection = mSelectionComposite;
            } else {
                mLastKnownSelection = null;
            }
            mSelectionComposite_ComplexOperationInProgress = false;
        }

        #endregion

        private partial class ModelMakerUndoRedoHelper {
            public event StatusChangedEventHandler EnableUndo;
            public event StatusChangedEventHandler DisableUndo;
            public event StatusChangedEventHandler EnableRedo;
            public event StatusChangedEventHandler DisableRedo;

            /// <summary>
            /// Oldest snapshot first; the newest is at the end.
            /// </summary>
            private List<ModelMakerUndoElement> mUndoList = new List<ModelMakerUndoElement>();
            private List<ModelMakerUndoElement> mRedoList = new List<ModelMakerUndoElement>();
            /// <summary>
            /// The undo list holds at most MAX_UNDO_COUNT + 1 snapshots, that is 11.
            /// </summary>
            private int MAX_UNDO_COUNT = 10;

            /// <summary>
            /// At least two snapshots are needed. After the first push, Count is 1 and undo is
            /// reported as unavailable.
            /// </summary>
            public bool UndoEnabled {
                get { return (mUndoList.Count > 1); }
            }

            public bool RedoEnabled {
                get { return (mRedoList.Count > 0); }
            }

            /// <summary>
            /// The public overload always clears redo, so a new edit discards any redo history.
            /// </summary>
            public void PustToUndoList(ICogShapeModelCollection newState, CogCompositeShape compositeShape) {
                PustToUndoList(newState, compositeShape, true);
            }

            /// <summary>
            /// Drops the oldest snapshot when the list is full, then stores clones of every model
            /// and of the composite, with the composite's shape list emptied. It raises EnableUndo
            /// when undo is available and someone is subscribed, and clears redo when asked.
            /// </summary>
            private void PustToUndoList(ICogShapeModelCollection newState, CogCompositeShape compositeShape, bool clearRedoList) {
                // The equality test keeps the list at 11. With 11 entries, index 0 is removed
                // before the new one is added, so the count stays 11.
                if (mUndoList.Count == MAX_UNDO_COUNT + 1) {
                    mUndoList.RemoveAt(0);
                }

                ModelMakerUndoElement undoElement = new ModelMakerUndoElement();
                for (int i = 0; i < newState.Count; i++) {
                    ICogShapeModel tempSM = ((ICloneable)newState[i]).Clone() as ICogShapeModel;
                    undoElement.SMC.Add(tempSM);
                }

                undoElement.CompositeShape = ((ICloneable)compositeShape).Clone() as CogCompositeShape;
                undoElement.CompositeShape.Shapes.Clear();
                mUndoList.Add(undoElement);

                // This fires on each push from the second snapshot on, not only when undo first
                // becomes available.
                if ((EnableUndo != null) && UndoEnabled) {
                    EnableUndo();
                }

                if (clearRedoList) {
                    resetRedo();
                }
            }
        }

    }
}
