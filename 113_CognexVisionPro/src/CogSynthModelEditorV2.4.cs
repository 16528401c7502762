/*
 * Edits a collection of shape models shown on a Cognex display, as one part of a partial user
 * control. In contour-compose mode, double-clicks on the display move geometry between one
 * composed general contour (mComposeContourShapeModel) and separate shape models. The current
 * target is held in mComposeContourAttentionGraphic and marked with red, cyan or green pens and
 * colors. Cut, copy and paste carry selected shapes through the clipboard as SOAP text and shift
 * each paste by a growing offset, and the shape-extraction dialog adds its extracted models in one
 * batch. Edits that add or remove models keep mInternalSMC and the subject collection in step at
 * the same indices and record the new state with mUndoRedoHelper; the last handlers route the
 * open, save and import buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Imaging.Internal;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.PMAlign.Implementation;
using Cognex.VisionPro.PMAlign.Implementation.Internal;



namespace Cognex.VisionPro
{
    public partial class CogSynthModelEditorV2 : System.Windows.Forms.UserControl
    {
        #region Designer Visible and Bindable items
        /// <summary>
        /// Fires when 'open' button is pressed on Model Maker's toolbar. Subscribers should display the file browser window, using which the user can select an image file.
        /// </summary>
        public event FileOpenDelegate FileOpen;
        #endregion

        #region CogContourComposeTool Related
        /// <summary>
        /// Handles a double-click in compose mode. When the attention graphic is the composed
        /// contour, the first red segment is taken out of it, as a new model, deleted, or split off
        /// as a group, depending on ExtractMethod. Otherwise the attention graphic is merged into
        /// the composed contour and removed from the collections. Drawing stays suspended for the
        /// edit so the display repaints once.
        /// </summary>
        private void ComposeContour_MouseDoubleClickHandler(object sender, EventArgs e)
        {
            cogDisplay1.DrawingEnabled = false;

            // Anything IsShapeModel rejects ends the handler with drawing re-enabled and nothing
            // changed.
            if (IsShapeModel((ICogShape)mComposeContourAttentionGraphic))
            {
                // The first graphic merged into an empty composed contour sets the contour's
                // overall weight and polarity. A contour source passes its own values, and any
                // other model gets weight 1 and PreferPositive. Later merges store their weight
                // and polarity relative to these values.
                if (mComposeContourShape.SegmentCount == 0)
                {
                    if (mComposeContourAttentionGraphic.Shape is CogGeneralContour)
                    {
                        mComposeContourShapeModel.Weight = mComposeContourAttentionGraphic.Weight;
                        mComposeContourShapeModel.Polarity = mComposeContourAttentionGraphic.Polarity;

                    }
                    else if (IsShapeModel((ICogShape)mComposeContourAttentionGraphic))
                    {
                        mComposeContourShapeModel.Weight = 1;
                        mComposeContourShapeModel.Polarity = CogShapeModelPolarityConstants.PreferPositive;
                    }
                }
            }
            else
            {
                cogDisplay1.DrawingEnabled = true;
                return;
            }

            if (mComposeContourAttentionGraphic == mComposeContourShapeModel)
            {
                // Pen key 0 is answered by GetInteractivePenColor with the contour's own color, so
                // the extracted segment loses its red highlight pen.
                int penKey = 0;
                for (int s = 0; s < mComposeContourShape.SegmentCount; s++)
                {
                    CogGeneralContourSegmentIterator segIt = mComposeContourShape.CreateSegmentIterator(s);
                    // The red pen marks the segment HighlightAttentionGraphic found nearest the
                    // mouse. Only the first red segment is processed, and the method returns after
                    // it.
                    if (GetInteractivePenColor(mComposeContourShape, segIt.CustomPen) == CogColorConstants.Red)
                    {
                        segIt.CustomPen = penKey;

                        // attentionGraphicIt reads the sub-feature at the same index s, which
                        // holds the segment's weight and polarity as stored in the composed model.
                        ICogModelFeatureIterator attentionGraphicIt = mComposeContourAttentionGraphic.CreateSubFeatureIterator(s);

                        ICogShapeModel shapeModel = null;
                        if (mCComposeContourParams.ExtractMethod == ComposeContourExtractMethod.Move)
                        {
                            // Move turns the single segment into a standalone line or arc model
                            // that carries the segment's effective weight and polarity, then
                            // removes the segment from the contour.
                            if (segIt.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment)
                            {
                                // process line segment
                                CogLineSegment segment = segIt.OwnedLineSegmentIterator.CreateLineSegment();
                                shapeModel = segment.MakeShapeModel(attentionGraphicIt.GetEffectiveWeight(),
                                                                    attentionGraphicIt.GetEffectivePolarity(),
                                                                    false);
                            }
                            else if (segIt.SegmentType == CogGeneralContourSegmentTypeConstants.EllipticalArcSegment)
                            {
                                // process eliptical arc segment
                                CogEllipticalArc arc = segIt.OwnedEllipticalArcSegmentIterator.CreateEllipticalArc();
                                shapeModel = arc.MakeShapeModel(attentionGraphicIt.GetEffectiveWeight(),
                                                                attentionGraphicIt.GetEffectivePolarity(),
                                                                false);
                            }
                            else
                            {
                                // Segment types other than line and arc end the handler here,
                                // before anything is removed.
                                return;
                            }

                            mComposeContourShape.RemoveSegment(segIt);
                        }
                        else if (mCComposeContourParams.ExtractMethod == ComposeContourExtractMethod.DeleteSegment)
                        {
                            // DeleteSegment drops the segment without creating a model, so the
                            // block after the null check only clears the attention graphic and
                            // re-enables drawing.
                            shapeModel = null;
                            mComposeContourShape.RemoveSegment(segIt);
                        }
                        else
                        {
                            // Any other extract method builds one contour model starting at segIt,
                            // using the composed model's overall weight and polarity. The loop
                            // then copies each source sub-feature's own weight and polarity onto
                            // the new model and gives each of its segments pen key 0.
                            shapeModel = mComposeContourShape.CreateContourFromSegments(segIt, null, CogCopyShapeConstants.All).MakeShapeModel(mComposeContourShapeModel.Weight,
                                                                                                                            mComposeContourShapeModel.Polarity,
                                                                                                                            false);

                            for (int fi = 0; fi < shapeModel.SubFeatureCount; fi++)
                            {
                                ICogModelFeatureIterator subFIt = shapeModel.CreateSubFeatureIterator(fi);
                                subFIt.Weight = attentionGraphicIt.Weight;
                                subFIt.Polarity = attentionGraphicIt.Polarity;

                                CogGeneralContour contour = shapeModel.Shape as CogGeneralContour;
                                contour.CreateSegmentIterator(fi).CustomPen = penKey;
                                attentionGraphicIt.MoveToNext();
                                segIt.MoveToNext();

                                // Each pass removes whatever segment sits at index s at that
                                // moment, one per sub-feature of the new model.
                                mComposeContourShape.RemoveSegment(mComposeContourShape.CreateSegmentIterator(s));
                            }
                        }

                        // Clearing the attention graphic lets HighlightAttentionGraphic treat the
                        // new model as a fresh target.
                        mComposeContourAttentionGraphic = null;

                        if (shapeModel != null)
                        {

                            // The new model is shown in cyan like the other compose-mode
                            // candidates and gets no drag DOFs. Its polarity adornment follows the
                            // tsbPolarity toggle.
                            ICogGraphicInteractive poistiveBBox = (ICogGraphicInteractive)shapeModel.Shape;
                            poistiveBBox.Interactive = true;
                            poistiveBBox.Color = CogColorConstants.Cyan;
                            poistiveBBox.SelectedColor = CogColorConstants.Cyan;
                            poistiveBBox.GraphicDOFEnableBase = CogGraphicDOFConstants.None;
                            shapeModel.PolarityAdornment = tsbPolarity.Pressed ? CogShapeModelPolarityAdornmentConstants.PreferPositive : CogShapeModelPolarityAdornmentConstants.None;

                            // The model goes into the editor's internal collection and into
                            // mComposeContourSMC. The merge branch looks a source up in
                            // mComposeContourSMC before it removes that source.
                            AppendToShapeModelCollectionInternal(shapeModel);
                            mComposeContourSMC.Add(shapeModel);

                            // Re-highlighting at the last recorded mouse position makes the new
                            // model the attention graphic and paints it green, because it is now
                            // listed in mComposeContourSMC.
                            HighlightAttentionGraphic((ICogGraphicInteractive)shapeModel, mComposeContourScreenMouseCoords.X, mComposeContourScreenMouseCoords.Y);
                        }

                        cogDisplay1.DrawingEnabled = true;
                        return;
                    }
                }
            }
            else
            {
                ICogModelFeatureIterator attentionGraphicIt = null;
                int mergeIndex;
                // New segments go at the end when the method is AppendSegment or no segment is
                // highlighted (-1); otherwise they go in at the highlighted index. Example: with 5
                // segments and highlight 2, insert mode gives mergeIndex 2 and append mode gives
                // 5.
                if ((mCComposeContourParams.MergeMethod == ComposeContourMergeMethod.AppendSegment) || (mComposeContourShape.HighlightIndex == -1))
                {
                    mergeIndex = mComposeContourShape.SegmentCount;
                }
                else
                {
                    mergeIndex = mComposeContourShape.HighlightIndex;
                }
                // mergeIt is created at mergeIndex; for an append that index equals SegmentCount,
                // one past the last segment.
                CogGeneralContourSegmentIterator mergeIt = mComposeContourShape.CreateSegmentIterator(mergeIndex);

                // Both outer flags are None. The first merged segment's start therefore carries no
                // vertex flag, and neither does the last one's end unless it is a Corner.
                CogGeneralContourVertexConstants startFlags = CogGeneralContourVertexConstants.None;
                CogGeneralContourVertexConstants endFlags = CogGeneralContourVertexConstants.None;
                if (mComposeContourAttentionGraphic.Shape is CogGeneralContour)
                {
                    CogGeneralContour atg = mComposeContourAttentionGraphic.Shape as CogGeneralContour;
                    for (int s = 0; s < atg.SegmentCount; s++)
                    {
                        CogGeneralContourSegmentIterator segIt = atg.CreateSegmentIterator(s);
                        ICogModelFeatureIterator attGraphicSubFIt = mComposeContourAttentionGraphic.CreateSubFeatureIterator(s);
                        CogGeneralContourVertexConstants theStartFlags;
                        // On inner segments a Corner start flag becomes None and other start flags
                        // are kept. A Promoted end flag becomes None and other end flags are kept.
                        // The final end keeps a Corner flag and otherwise gets None.
                        if (s == 0)
                        {
                            theStartFlags = startFlags;
                        }
                        else if (segIt.StartFlags == CogGeneralContourVertexConstants.Corner)
                        {
                            theStartFlags = CogGeneralContourVertexConstants.None;
                        }
                        else
                        {
                            theStartFlags = segIt.StartFlags;
                        }

                        CogGeneralContourVertexConstants theEndFlags;
                        if (s == atg.SegmentCount - 1)
                        {
                            if (segIt.EndFlags == CogGeneralContourVertexConstants.Corner)
                            {
                                theEndFlags = segIt.EndFlags;
                            }
                            else
                            {
                                theEndFlags = endFlags;
                            }
                        }
                        else if (segIt.EndFlags == CogGeneralContourVertexConstants.Promoted)
                        {
                            theEndFlags = CogGeneralContourVertexConstants.None;
                        }
                        else
                        {
                            theEndFlags = segIt.EndFlags;
                        }

                        // If the contour rejects a segment, the library's message is shown and the
                        // handler aborts with drawing re-enabled. Segments added in earlier passes
                        // stay in the contour.
                        try
                        {
                            if (segIt.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment)
                            {
                                mComposeContourShape.AddLineSegment(mergeIt,
                                                                    theStartFlags, segIt.StartX, segIt.StartY,
                                                                    theEndFlags, segIt.EndX, segIt.EndY);
                            }
                            else // ellipticalArc
                            {
                                // Any segment that is not a line is copied as an elliptical arc,
                                // using its midpoint and ellipse fraction.
                                mComposeContourShape.AddEllipticalArcSegment(mergeIt,
                                                                             theStartFlags, segIt.StartX, segIt.StartY,
                                                                             segIt.OwnedEllipticalArcSegmentIterator.MidpointX, segIt.OwnedEllipticalArcSegmentIterator.MidpointY,
                                                                             theEndFlags, segIt.EndX, segIt.EndY,
                                                                             segIt.OwnedEllipticalArcSegmentIterator.EllipseFraction);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            cogDisplay1.DrawingEnabled = true;
                            return;
                        }

                        // Polarity is stored relative to the composed model. If the model's
                        // polarity is Ignore, the segment's effective polarity is copied. A
                        // segment that ignores polarity stays Ignore. Otherwise a matching
                        // polarity becomes PreferPositive and a differing one PreferNegative.
                        attentionGraphicIt = mComposeContourShapeModel.CreateSubFeatureIterator(mergeIndex);
                        if (mComposeContourShapeModel.Polarity == CogShapeModelPolarityConstants.Ignore)
                        {
                            attentionGraphicIt.Polarity = attGraphicSubFIt.GetEffectivePolarity();
                        }
                        else
                        {
                            if (attGraphicSubFIt.GetEffectivePolarity() == CogShapeModelPolarityConstants.Ignore)
                            {
                                attentionGraphicIt.Polarity = CogShapeModelPolarityConstants.Ignore;
                            }
                            else
                            {
                                attentionGraphicIt.Polarity = (attGraphicSubFIt.GetEffectivePolarity() == mComposeContourShapeModel.Polarity) ? CogShapeModelPolarityConstants.PreferPositive : CogShapeModelPolarityConstants.PreferNegative;
                            }
                        }
                        // Weight is stored as a ratio to the model weight, except when that weight
                        // is 0, in which case it is copied unchanged. Example: effective weight 3
                        // against model weight 1.5 stores 2.
                        if (mComposeContourShapeModel.Weight == 0.0)
                        {
                            attentionGraphicIt.Weight = attGraphicSubFIt.GetEffectiveWeight();
                        }
                        else
                        {
                            attentionGraphicIt.Weight = attGraphicSubFIt.GetEffectiveWeight() / mComposeContourShapeModel.Weight;
                        }

                        // HighlightIndex records where the first merged segment landed, so the
                        // code after the loop can recover it once mergeIndex has moved on.
                        if (s == 0)
                        {
                            mComposeContourShape.HighlightIndex = mergeIndex;
                        }

                        mergeIndex += 1;
                    }

                    // mergeIndex is reset to the first merged index. The highlight is then cleared
                    // to -1 and set back to that same index.
                    mergeIndex = mComposeContourShape.HighlightIndex;
                    mComposeContourShape.HighlightIndex = -1;
                    mComposeContourShape.HighlightIndex = mergeIndex;
                }
                else
                {
                    // attention graphic is not contour
                    if (mComposeContourAttentionGraphic.Shape is CogLineSegment)
                    {
                        CogLineSegment lineSegment = mComposeContourAttentionGraphic.Shape as CogLineSegment;
                        try
                        {
                            mComposeContourShape.AddLineSegment(mergeIt,
                                                                startFlags, lineSegment.StartX, lineSegment.StartY,
                                                                endFlags, lineSegment.EndX, lineSegment.EndY);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            cogDisplay1.DrawingEnabled = true;
                            return;
                        }
                    }
                    else if (mComposeContourAttentionGraphic.Shape is CogEllipticalArc)
                    {
                        CogEllipticalArc ellipticalArc = mComposeContourAttentionGraphic.Shape as CogEllipticalArc;
                        try
                        {
                            // The arc is first added with a midpoint of (StartX, EndY) and
                            // fraction 0.5. SetFromEllipticalArc then sets the segment at
                            // mergeIndex from the source arc's own geometry.
                            mComposeContourShape.AddEllipticalArcSegment(mergeIt,
                                                                        startFlags, ellipticalArc.StartX, ellipticalArc.StartY,
                                                                        (ellipticalArc.StartX), (ellipticalArc.EndY), // set midpoint to x1,y2
                                                                        endFlags, ellipticalArc.EndX, ellipticalArc.EndY,
                                                                        0.5);
                            mComposeContourShape.CreateSegmentIterator(mergeIndex).OwnedEllipticalArcSegmentIterator.SetFromEllipticalArc(ellipticalArc);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            cogDisplay1.DrawingEnabled = true;
                            return;
                        }
                    }
                    else
                    {
                        // Shapes that are neither line segments nor elliptical arcs are not
                        // merged, and the collections are left untouched.
                        return;
                    }

                    // The same relative polarity and weight rules apply as for contour segments,
                    // but they read the attention graphic's own Polarity and Weight rather than
                    // effective values.
                    attentionGraphicIt = mComposeContourShapeModel.CreateSubFeatureIterator(mergeIndex);
                    if (mComposeContourShapeModel.Polarity == CogShapeModelPolarityConstants.Ignore)
                    {
                        attentionGraphicIt.Polarity = mComposeContourAttentionGraphic.Polarity;
                    }
                    else
                    {
                        if (mComposeContourAttentionGraphic.Polarity == CogShapeModelPolarityConstants.Ignore)
                        {
                            attentionGraphicIt.Polarity = CogShapeModelPolarityConstants.Ignore;
                        }
                        else
                        {
                            attentionGraphicIt.Polarity = (mComposeContourAttentionGraphic.Polarity == mComposeContourShapeModel.Polarity) ? CogShapeModelPolarityConstants.PreferPositive : CogShapeModelPolarityConstants.PreferNegative;
                        }
                    }
                    if (mComposeContourShapeModel.Weight == 0.0)
                    {
                        attentionGraphicIt.Weight = mComposeContourAttentionGraphic.Weight;
                    }
                    else
                    {
                        attentionGraphicIt.Weight = mComposeContourAttentionGraphic.Weight / mComposeContourShapeModel.Weight;
                    }

                    // The merged segment becomes the highlighted one, so the next insert-mode
                    // merge uses its index.
                    mComposeContourShape.HighlightIndex = mergeIndex;
                    mergeIndex += 1;
                }


                // remove original graphics in the composite contour shape model
                int removeIndex = mComposeContourSMC.IndexOf(mComposeContourAttentionGraphic);
                // The merged source must be found first in mComposeContourSMC and then in
                // mInternalSMC. If either lookup fails, the handler returns at that point.
                if (removeIndex != -1)
                {
                    mComposeContourSMC.RemoveAt(removeIndex);
                }
                else
                {
                    return;
                }

                // remove from mInternalSMC
                removeIndex = mInternalSMC.IndexOf((ICogShapeModel)mComposeContourAttentionGraphic);
                if (removeIndex != -1)
                {
                    ((ICogShapeModel)mComposeContourAttentionGraphic).Changed -= ShapeState_Changed;
                    // mInternalSMC and Subject are removed at the same index, which relies on both
                    // lists holding models in the same order. The Changed handler is detached
                    // first, so the removed model no longer reports to the editor.
                    mInternalSMC.RemoveAt(removeIndex);
                    Subject.RemoveAt(removeIndex);
                }
                else
                {
                    return;
                }

                mComposeContourAttentionGraphic = null;
                // With the source gone, the composed contour becomes the attention graphic and its
                // segment nearest the mouse is marked red.
                HighlightAttentionGraphic((ICogGraphicInteractive)mComposeContourShapeModel, mComposeContourScreenMouseCoords.X, mComposeContourScreenMouseCoords.Y);
            }

            cogDisplay1.DrawingEnabled = true;
        }

        /// <summary>
        /// Moves compose-mode attention to AttentionGraphic, given screen coordinates X and Y.
        /// Segments of the composed contour are told apart by custom pens: red for the one nearest
        /// the mouse and cyan for the rest. Separate models turn green when they gain attention and
        /// cyan when they lose it.
        /// </summary>
        private void HighlightAttentionGraphic(ICogGraphicInteractive AttentionGraphic, double X, double Y)
        {
            // The mouse point is mapped from display space "*" into the composed contour's
            // selected space before any nearest-segment search.
            cogDisplay1.DrawingEnabled = false;
            // highlight selected segment
            cogDisplay1.GetTransform(mComposeContourShape.SelectedSpaceName, "*").MapPoint(X, Y, out X, out Y);

            CogGeneralContourSegmentIterator nearestSegmentIt;
            // When the composed contour already holds attention, every segment is repainted. The
            // nearest segment turns red only if attention stays on the contour, and all segments
            // turn cyan if attention moves elsewhere. The loop runs only when there are segments,
            // so nearestSegmentIt is never null inside it.
            if (mComposeContourAttentionGraphic == mComposeContourShapeModel)
            {
                // de-highlight previous attention graphics;
                if (mComposeContourShape.SegmentCount != 0)
                {
                    nearestSegmentIt = mComposeContourShape.NearestSegment(X, Y);
                }
                else
                {
                    nearestSegmentIt = null;
                }

                for (int s = 0; s < mComposeContourShape.SegmentCount; s++)
                {
                    CogGeneralContourSegmentIterator segIt = mComposeContourShape.CreateSegmentIterator(s);
                    int segItPenKey;
                    if (AttentionGraphic == mComposeContourShapeModel && segIt.Position == nearestSegmentIt.Position)
                    {
                        segItPenKey = GetInteractivePenKey(mComposeContourShape,
                                                           CogColorConstants.Red);
                    }
                    else
                    {
                        segItPenKey = GetInteractivePenKey(mComposeContourShape,
                                                           CogColorConstants.Cyan);
                    }
                    if (segIt.CustomPen != segItPenKey)
                        segIt.CustomPen = segItPenKey;
                }
            }
            else
            {
                // de-highlight previous attention graphics;
                if (mComposeContourAttentionGraphic != AttentionGraphic && mComposeContourAttentionGraphic != null)
                {
                    // A different separate model loses attention and reverts to cyan.
                    ICogGraphicInteractive interactive = mComposeContourAttentionGraphic as ICogGraphicInteractive;
                    interactive.Color = CogColorConstants.Cyan;
                    interactive.SelectedColor = CogColorConstants.Cyan;
                    mComposeContourAttentionGraphic = null;
                }
            }

            // highlight attention graphic
            if (mComposeContourAttentionGraphic != AttentionGraphic)
            {
                // check if selected graphic is attentionGraphic or mComposeContourShapeModel
                if (IsShapeModel((ICogShape)AttentionGraphic))
                {
                    // Only shape models can hold attention. Anything else clears the attention
                    // graphic, leaving nothing highlighted.
                    mComposeContourAttentionGraphic = (ICogShapeModel)AttentionGraphic;
                }
                else
                {
                    mComposeContourAttentionGraphic = null;
                }

                // New attention on the composed contour marks only its nearest segment red. New
                // attention on a model listed in mComposeContourSMC paints the whole graphic
                // green. A graphic in neither place takes attention without a color change.
                if (mComposeContourAttentionGraphic == mComposeContourShapeModel)
                {
                    if (mComposeContourShape.SegmentCount != 0)
                    {
                        nearestSegmentIt = mComposeContourShape.NearestSegment(X, Y);
                    }
                    else
                    {
                        nearestSegmentIt = null;
                    }
                    if (nearestSegmentIt != null)
                    {
                        nearestSegmentIt.CustomPen = GetInteractivePenKey(mComposeContourShape,
                                                                          CogColorConstants.Red);
                    }
                }
                else if (mComposeContourSMC.IndexOf(mComposeContourAttentionGraphic) != -1)
                {
                    ICogGraphicInteractive interactive = mComposeContourAttentionGraphic as ICogGraphicInteractive;

                    interactive.Color = CogColorConstants.Green;
                    interactive.SelectedColor = interactive.Color;
                }

            }
            cogDisplay1.DrawingEnabled = true;
        }

        /// <summary>
        /// Returns the key of an interactive pen whose selected sub-pen has InkColor, searching the
        /// contour's custom pens in order. If none matches, it adds a solid width-1 simple pen in
        /// that color and an interactive pen that uses it for the selected, dragged and default
        /// states. Repeated calls for the same color therefore reuse one pen.
        /// </summary>
        private int GetInteractivePenKey(CogGeneralContour contour, CogColorConstants InkColor)
        {
            for (int i = 0; i < contour.OwnedCustomPens.PenCount; i++)
            {
                int penKey = contour.OwnedCustomPens.GetPenKey(i);

                if (contour.OwnedCustomPens.GetPenType(penKey) == CogGraphicMultiPenPenTypeConstants.Interactive)
                {
                    int selectedPenKey, draggedPenKey, defaultPenKey;
                    contour.OwnedCustomPens.GetInteractivePenAttributes(penKey,
                                                                        out selectedPenKey, out draggedPenKey, out defaultPenKey);
                    CogColorConstants Color;
                    int LineWidth;
                    CogGraphicLineStyleConstants LineStyle;
                    contour.OwnedCustomPens.GetSimplePenAttributes(selectedPenKey, out Color, out LineWidth, out LineStyle);
                    if (Color == InkColor)
                    {
                        return penKey;
                    }
                }
            }

            int simplePenKey = contour.OwnedCustomPens.AddSimplePen(InkColor, 1, CogGraphicLineStyleConstants.Solid);
            return contour.OwnedCustomPens.AddInteractivePen(simplePenKey,
                                                      simplePenKey,
                                                      simplePenKey);
        }

        /// <summary>
        /// Reads back the color a segment's pen key shows when selected. Key 0 is answered with the
        /// contour's own color. A key made by GetInteractivePenKey for Red returns Red, which is
        /// how the double-click handler finds the highlighted segment.
        /// </summary>
        private CogColorConstants GetInteractivePenColor(CogGeneralContour contour, int PenKey)
        {
            if (PenKey == 0)
            {
                return contour.Color;
            }

            int penKeySelected, penKeyDragged, penKeyDefault;
            contour.OwnedCustomPens.GetInteractivePenAttributes(PenKey,
                                                                out penKeySelected, out penKeyDragged, out penKeyDefault);

            CogColorConstants color;
            int lineWidth;
            CogGraphicLineStyleConstants lineStyle;
            contour.OwnedCustomPens.GetSimplePenAttributes(penKeySelected, out color, out lineWidth, out lineStyle);
            return color;
        }

        /// <summary>
        /// Cancel rolls back to the last undo state and pushes that restored state as the newest
        /// undo entry. The form is then closed and compose mode ends.
        /// </summary>
        private void mContourCompositionForm_CancelContourComposition(object sender, EventArgs e)
        {
            executeUndo();
            mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
            CloseContourCompositionForm();
        }

        /// <summary>
        /// Apply drops the last undo entry, then adds a mapped copy of the composed contour as a
        /// normal selected model. Segment and adornment pens go back to key 0, and direction and
        /// vertex adornments are switched off, so compose-mode coloring does not carry over. If
        /// MapShape returns null, nothing is added but the form still closes.
        /// </summary>
        private void mContourCompositionForm_ApplyContourComposition(object sender, EventArgs e)
        {
            mUndoRedoHelper.RemoveLastUndoElement();
            ICogShapeModel mappedShape = (ICogShapeModel)MapShape((ICogShape)mComposeContourShapeModel, true);
            if (mappedShape != null)
            {
                CogGeneralContour contour = mappedShape.Shape as CogGeneralContour;
                for (int i = 0; i < contour.SegmentCount; i++)
                {
                    CogGeneralContourSegmentIterator segIt = contour.CreateSegmentIterator(i);
                    segIt.CustomPen = 0;
                    segIt.StartAdornmentCustomPen = 0;
                    segIt.EndAdornmentCustomPen = 0;
                }
                contour.DirectionAdornment = CogGeneralContourDirectionAdornmentConstants.None;
                contour.Interactive = true;
                contour.GraphicDOFEnable = CogGeneralContourDOFConstants.All;
                contour.VertexAdornment = CogGeneralContourVertexAdornmentConstants.None;

                // All other models are deselected, so only the new contour ends up selected.
                foreach (ICogGraphicInteractive g in mInternalSMC)
                {
                    g.Selected = false;
                }
                ((ICogGraphicInteractive)mappedShape).Selected = true;

                AppendToShapeModelCollection(mappedShape);
                ApplyComposeContourDOFs(true);
            }

            CloseContourCompositionForm();
        }

        private void CloseContourCompositionForm()
        {
            // The handlers are detached before Close and Dispose, so no further apply or cancel
            // events reach this control from the disposed form.
            mContourCompositionForm.ApplyContourComposition -= new EventHandler(mContourCompositionForm_ApplyContourComposition);
            mContourCompositionForm.CancelContourComposition -= new EventHandler(mContourCompositionForm_CancelContourComposition);

            mContourCompositionForm.Close();
            mContourCompositionForm.Dispose();
            mContourCompositionForm = null;

            EndComposeContourMode();
        }

        /// <summary>
        /// Removes the composed contour from the display's interactive graphics if it is there,
        /// then re-enables the tool strip and selects its default item.
        /// </summary>
        private void EndComposeContourMode()
        {
            int index = cogDisplay1.InteractiveGraphics.FindItem(mComposeContourShapeModel);
            if (index != -1)
            {
                cogDisplay1.InteractiveGraphics.Remove(index);
            }

            stackStrip1.Enabled = true;
            stackStrip1.SelecDefaultToolStripItem();
        }
        #endregion

        #region Cut, Copy, Paste
        /// <summary>
        /// Serializes the selection to the clipboard and then deletes it. A paste offset of 0 lets
        /// the first paste land where the cut shapes were.
        /// </summary>
        private void CutSelectedShapes()
        {
            if (SelectedGraphics != null)
            {
                System.Windows.Forms.Clipboard.Clear();

                // Only shape model data are transferred, no programmable properties are saved
                System.Windows.Forms.Clipboard.SetText(CogSerializer.SaveObjectToString(SelectedGraphics,
                    typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter),
                    CogSerializationOptionsConstants.Minimum | CogSerializationOptionsConstants.Subject));

                mPasteOffset = 0;

                DeleteSelectedShapes();
            }
        }

        /// <summary>
        /// Uses the same serialization as cut, but the originals stay in place. The paste offset
        /// therefore starts at one unit, so the first paste does not cover them.
        /// </summary>
        private void CopySelectedShapes()
        {
            if (SelectedGraphics != null)
            {
                System.Windows.Forms.Clipboard.Clear();

                // Only shape model data are transferred, no programmable properties are saved
                System.Windows.Forms.Clipboard.SetText(CogSerializer.SaveObjectToString(SelectedGraphics,
                    typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter),
                    CogSerializationOptionsConstants.Minimum | CogSerializationOptionsConstants.Subject));

                mPasteOffset = PASTE_OFFSET_UNIT_SIZE;
            }
        }

        /// <summary>
        /// Restores clipboard text as a shape, shifts it by mPasteOffset pixels along both axes,
        /// and adds it as the new selection. Text that is empty or does not deserialize to an
        /// ICogShape is ignored.
        /// </summary>
        private void PasteShapes()
        {
            ICogShape shape = null;
            if (!String.IsNullOrEmpty(Clipboard.GetText()))
            {
                shape = CogSerializer.LoadObjectFromString(Clipboard.GetText(),
                                    typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter),
                                    CogSerializationOptionsConstants.Minimum | CogSerializationOptionsConstants.Subject) as ICogShape;
                if (shape != null)
                {
                    // The current selection is cleared before the pasted shapes are added.
                    cogDisplay1.DrawingEnabled = false;
                    SelectModelGraphics(false);

                    // offset pasted shape
                    DPoint pointOffset = new DPoint();
                    try
                    {
                        // The transform from pixel space "#" to the shape's space is linearized at
                        // the shape's enclosing-rectangle corner and maps the vector
                        // (mPasteOffset, mPasteOffset). Example: an offset of 10 at 0.5 shape
                        // units per pixel gives a shift of (5, 5). If the transform throws,
                        // nothing is pasted.
                        cogDisplay1.GetTransform(shape.SelectedSpaceName, "#").LinearTransform(shape.EnclosingRectangle(CogCopyShapeConstants.All).X, shape.EnclosingRectangle(CogCopyShapeConstants.All).Y)
                                                  .MapVector(mPasteOffset, mPasteOffset,
                                                             out pointOffset.X, out pointOffset.Y);
                    }
                    catch (Exception)
                    {
                        cogDisplay1.DrawingEnabled = true;

                        return;
                    }

                    CogTransform2DLinear t = new CogTransform2DLinear();
                    t.TranslationX = pointOffset.X;
                    t.TranslationY = pointOffset.Y;

                    shape = shape.Map(t, CogCopyShapeConstants.All);

                    CogCompositeShape pastedCompositeShape = shape as CogCompositeShape;
                    if (pastedCompositeShape != null)
                    {
                        // ComplexOperationInProgress is set for the duration of the loop. Each
                        // sub-shape is mapped by the composite's ParentFromChildTransform into the
                        // composite's space and given its selected space name. It is then appended
                        // to the subject and mInternalSMC in the same order and placed in the
                        // selection composite by its new index.
                        mSelectionComposite_ComplexOperationInProgress = true;
                        pastedCompositeShape = MapShape(shape, false) as CogCompositeShape;
                        foreach (ICogShape subShape in pastedCompositeShape.Shapes)
                        {
                            ICogShapeModel shapeModel = subShape.Map(pastedCompositeShape.ParentFromChildTransform, CogCopyShapeConstants.All) as ICogShapeModel;
                            shapeModel.SelectedSpaceName = pastedCompositeShape.SelectedSpaceName;
                            _subject.Add(shapeModel);
                            mInternalSMC.Add(shapeModel);
                            MapToSelectionComposite(mInternalSMC.Count - 1);
                        }
                        mSelectionComposite_ComplexOperationInProgress = false;

                        DisplayCompositeShape();

                        // The whole pasted group becomes the last known selection.
                        mLastKnownSelection = mSelectionComposite;
                    }
                    else
                    {
                        // pasted shape is simple shape
                        ICogShapeModel shapeModel = (ICogShapeModel)MapShape(shape, false);
                        ((ICogShapeModel)shapeModel).Changed += ShapeState_Changed;
                        // The simple shape, already subscribed to Changed, is added to both lists
                        // in the same order and becomes the last known selection.
                        _subject.Add(shapeModel);
                        mInternalSMC.Add(shapeModel);
                        mLastKnownSelection = (ICogGraphicInteractive)shapeModel;
                    }

                    // One undo entry covers the whole paste. The offset then grows by one unit, so
                    // repeated pastes after a copy land 1, 2, 3 units away, and after a cut 0, 1,
                    // 2.
                    mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
                    mPasteOffset += PASTE_OFFSET_UNIT_SIZE;

                    cogDisplay1.DrawingEnabled = true;
                }
            }
        }
        #endregion

        #region CogShapeExtract Related
        /// <summary>
        /// Displays the ShapeExtraction dialog.
        /// </summary>
        public void DisplayExtractShapesForm()
        {
            // A form that already exists is only shown again if hidden; no second form is created.
            if (mShapeExtractionForm != null)
            {
                if (!mShapeExtractionForm.Visible)
                {
                    mShapeExtractionForm.Show(this);
                }
                return;
            }

            // Extraction needs a training image. Without one, a message is shown and the tool
            // strip falls back to its default item.
            if (!HasImage)
            {
                MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkExtractShapesTrainImageRequired"));
                stackStrip1.SelecDefaultToolStripItem();
                return;
            }

            // Model graphics are disabled while extraction is set up.
            EnableModelGraphics(false);

            // The extract region is built once, covering the whole image in pixel space "#",
            // dashed yellow and fully draggable. It is kept after a session ends, so later
            // sessions reuse the last region.
            if (mExtractRegion == null)
            {
                mExtractRegion = new CogRectangle();
                mExtractRegion.SelectedSpaceName = "#";
                mExtractRegion.SetXYWidthHeight(0, 0, Image.Width, Image.Height);
                mExtractRegion.GraphicDOFEnable = CogRectangleDOFConstants.All;
                ICogGraphicInteractive interactive = mExtractRegion as ICogGraphicInteractive;
                interactive.LineStyle = CogGraphicLineStyleConstants.Dash;
                interactive.DragLineStyle = CogGraphicLineStyleConstants.Dash;
                interactive.SelectedLineStyle = CogGraphicLineStyleConstants.Dash;
                interactive.Color = CogColorConstants.Yellow;
                interactive.DragColor = CogColorConstants.Yellow;
                interactive.SelectedColor = CogColorConstants.Yellow;
                interactive.Visible = true;
                interactive.Interactive = true;
                cogDisplay1.Fit(true);
            }
            // The region is added to the display only if it is not already there, which avoids
            // duplicates when the dialog is reopened.
            if (cogDisplay1.InteractiveGraphics.FindItem(mExtractRegion, CogDisplayZOrderConstants.Front) == -1)
            {
                cogDisplay1.InteractiveGraphics.Add(mExtractRegion, INTERACTIVE_GROUP_NAME, true);
            }

            // The extraction operator is also created once and reused, so its settings carry
            // across dialog sessions.
            if (mExtractOperator == null)
            {
                mExtractOperator = new CogShapeExtract();
            }

            // Each session gets a new form wired to three events. Its training image is a pixel
            // copy of the current image, and that copy takes ModelSSN as its selected space unless
            // ModelSSN is ".".
            mShapeExtractionForm = new FShapeExtraction();
            mShapeExtractionForm.ProximityShapeChange += mShapeExtractionForm_ProximityShapeChange;
            mShapeExtractionForm.ShapesExtracted += mShapeExtractionForm_ShapesExtracted;
            mShapeExtractionForm.ShapeExtractionCanceled += mShapeExtractionForm_ShapeExtractionCanceled;
            mShapeExtractionForm.ShowToolTips = ShowToolTips;
            mShapeExtractionForm.TrainingRegion = mExtractRegion;
            mShapeExtractionForm.ExtractOperator = mExtractOperator;
            ICogImage image = Image;
            mShapeExtractionForm.TrainingImage = image.CopyBase(CogImageCopyModeConstants.CopyPixels);
            if (ModelSSN != ".")
            {
                mShapeExtractionForm.TrainingImage.SelectedSpaceName = ModelSSN;
            }
            mShapeExtractionForm.Show(this);

        }
        /// <summary>
        /// Cancelling ends the session without adding any shapes.
        /// </summary>
        void mShapeExtractionForm_ShapeExtractionCanceled()
        {
            FinishShapeExtractionMode();
        }

        /// <summary>
        /// Ends an extraction session. It removes the region graphic from the display, nulls the
        /// form field so DisplayExtractShapesForm creates a new form next time, and resets the tool
        /// strip. The region and operator objects are kept.
        /// </summary>
        private void FinishShapeExtractionMode()
        {
            int index = cogDisplay1.InteractiveGraphics.FindItem(mExtractRegion);
            if (index != -1)
            {
                cogDisplay1.InteractiveGraphics.Remove(index);
            }

            mShapeExtractionForm = null;

            stackStrip1.SelecDefaultToolStripItem();
        }

        /// <summary>
        /// Adds each extracted model that maps to an interactive graphic as a selected, fully
        /// draggable model subscribed to Changed. Each one is appended to the subject and
        /// mInternalSMC in the same order and placed in the selection composite. An empty result
        /// adds nothing and records no undo entry, and the session ends either way.
        /// </summary>
        private void mShapeExtractionForm_ShapesExtracted(ICogShapeModelCollection extractedShapes)
        {
            if (extractedShapes.Count > 0)
            {
                mSelectionComposite_ComplexOperationInProgress = true;

                SelectModelGraphics(false);
                cogDisplay1.DrawingEnabled = false;
                foreach (ICogShapeModel shape in extractedShapes)
                {
                    ICogGraphicInteractive graphic = MapShape((ICogShape)shape, false) as ICogGraphicInteractive;
                    if (graphic != null)
                    {
                        graphic.Interactive = true;
                        graphic.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
                        graphic.Selected = true;
                        ((ICogShapeModel)graphic).Changed += ShapeState_Changed;
                        _subject.Add((ICogShapeModel)graphic);

                        mSelectionComposite_ComplexOperationInProgress = true;
                        mInternalSMC.Add((ICogShapeModel)graphic);
                        MapToSelectionComposite(mInternalSMC.Count - 1);
                    }
                }
                mSelectionComposite_ComplexOperationInProgress = false;
                cogDisplay1.DrawingEnabled = true;

                // The composite is displayed and made the last selection only if at least one
                // shape was added to it.
                if (mSelectionComposite.Shapes.Count > 0)
                {
                    mLastKnownSelection = mSelectionComposite;
                    DisplayCompositeShape();
                }

                // One undo entry covers the whole batch.
                mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
            }

            FinishShapeExtractionMode();
        }

        /// <summary>
        /// Swaps the proximity shape the dialog shows. The old shape is removed if it is displayed,
        /// and the new one is added unless it is already there; either may be null.
        /// </summary>
        void mShapeExtractionForm_ProximityShapeChange(ICogShape oldShape, ICogShape newShape)
        {
            if (oldShape != null)
            {
                int index = cogDisplay1.InteractiveGraphics.FindItem(oldShape);
                if (index != -1)
                {
                    cogDisplay1.InteractiveGraphics.Remove(index);
                }
            }
            if (newShape != null && cogDisplay1.InteractiveGraphics.FindItem(newShape) == -1)
            {
                cogDisplay1.InteractiveGraphics.Add((ICogGraphicInteractive)newShape, INTERACTIVE_GROUP_NAME, true);
            }
        }

        #endregion

        #region "Key" button click events

        /// <summary>
        /// Simulates a button click denoted by key.
        /// </summary>
        /// <param name="Key">The key for the button.</param>
        public void ClickButton(string Key)
        {
            // Keys other than open, save and save-as are ignored.
            if (Key == FILEOPEN_KEY)
                DefaultFileOpenAction();
            else if (Key == FILESAVE_KEY)
                DefaultFileSaveAction();
            else if (Key == FILESAVEAS_KEY)
                DefaultFileSaveAsAction();

        }
        #endregion
        #region File Open action
        private void tsbOpenImport_Click(object sender, EventArgs e)
        {
            // A FileOpen subscriber replaces the default behavior entirely; without one, the
            // default context menu is shown.
            if (FileOpen != null)
                FileOpen();
            else
                DefaultFileOpenAction();
        }

        private void tsmiFileOpen_Click(object sender, EventArgs e)
        {
            // The open and import menu items differ only in the fileImport flag set before
            // HandleFileOpenAction runs.
            fileImport = false;
            HandleFileOpenAction();
        }


        private void tsmiFileImport_Click(object sender, EventArgs e)
        {
            fileImport = true;
            HandleFileOpenAction();
        }


        /// <summary>
        /// The "open" key's default implementation.
        /// </summary>
        public void DefaultFileOpenAction()
        {
            // Shows the file-open context menu at the owning form's top-left corner, shifted by 25
            // and 45 pixels.
            ctxFileOpen.Show(cogDisplayToolStrip1.FindForm().Location.X + 25, cogDisplayToolStrip1.FindForm().Location.Y + 45);
        }
        #endregion File Open action
    }
}
