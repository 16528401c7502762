/*
 * Loads, saves and edits the shape models of the synthetic model editor. A file is read as a
 * serialized VPP collection, imported from DXF through a dialog, or read with the NORBELOR loader,
 * and the models then replace or join the current set. mInternalSMC and _subject are kept
 * index-parallel, with mSelectionComposite holding the selected models, and mUndoRedoHelper is
 * re-initialized or pushed after each bulk change. The fit-shape helpers map each mouse position
 * from display space "*" into root space "#" and reshape yellow preview graphics as a shape is
 * drawn. Most bulk edits turn display drawing off and back on around their work.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.Implementation.Internal;

namespace Cognex.VisionPro
{
	public partial class CogSynthModelEditorV2 : UserControl
	{
		private void HandleFileOpenAction()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = CogPMAlignEditV2.LocalizeString("RkFileOpenDialogFilter");
			openFileDialog.FilterIndex = 1;
			if (openFileDialog.ShowDialog() != DialogResult.OK) return;
			{
				// The filter index is 1-based and cast straight to the enum, so the order of
				// entries in the localized filter string must match the enum's numeric values.
				CogSynthModelEditorV2.eFileFormat eFileFormat = (CogSynthModelEditorV2.eFileFormat)openFileDialog.FilterIndex;
				// The name is stored before any load succeeds, so a later plain Save reuses this
				// path even if the load failed.
				mFileName = openFileDialog.FileName;
				ICogShapeModelCollection cogShapeModelCollection = null;
				if (eFileFormat == CogSynthModelEditorV2.eFileFormat.VPP_FILE_FORMAT)
				{
					// The file is deserialized once here only to check its type, then again by
					// OpenVPPFileImpl to get the models.
					if (IsVPPFile(mFileName))
					{
						cogShapeModelCollection = OpenVPPFileImpl(mFileName);
					}
					else
					{
						MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkUnknownFileFormat"));
					}
				}
				else if (eFileFormat == CogSynthModelEditorV2.eFileFormat.DFX_FILE_FORMAT)
				{
					FDXFFile cogImportDXFForm = new FDXFFile();
					cogImportDXFForm.ShowToolTips = ShowToolTips;
					CogCADFile cogCADFile = new CogCADFile();
					bool success = true;
					// Any exception from Open is turned into a localized message, and the method
					// returns without touching the current models.
					try
					{
						cogCADFile.Open(mFileName);
					}
					catch
					{
						success = false;
					}
					if (!success)
					{
						MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkUnknownFileFormat"));
						return;
					}
					cogImportDXFForm.DXFOperator = cogCADFile;
					ICogTransform2D xform = null;
					// With an image, tolerances follow the model space's scale: a 0.25-long
					// segment mapped through the linear part of the ModelSSN/"#" transform gives
					// the connect and spline tolerance, and a 1.0-long one gives the spacing. For
					// example, a scale of 2 yields 0.5 and 2.0.
					if (Image != null)
					{
						cogCADFile.SelectedSpaceName = ModelSSN;
						xform = Image.GetTransform(ModelSSN, "#");
						CogLineSegment cogLineSegment = new CogLineSegment();
						cogLineSegment.SelectedSpaceName = ModelSSN;
						cogLineSegment.SetStartLengthRotation(0.0, 0.0, 0.25, CogMisc.DegToRad(0.0));
						double length = cogLineSegment.MapLinear(CogConvertXform.MakeCogTransform2DLinear(xform), CogCopyShapeConstants.All).Length;
						cogCADFile.ConnectTolerance = length;
						cogCADFile.SplineApproximationTolerance = length;
						cogLineSegment.SetStartLengthRotation(0.0, 0.0, 1.0, CogMisc.DegToRad(0.0));
						length = cogLineSegment.MapLinear(CogConvertXform.MakeCogTransform2DLinear(xform), CogCopyShapeConstants.All).Length;
						cogCADFile.SplineApproximationSpacing = length;
					}
					else
					{
						// Without an image the same base values are used unscaled in root space.
						cogCADFile.SelectedSpaceName = "#";
						cogCADFile.ConnectTolerance = 0.25;
						cogCADFile.SplineApproximationTolerance = 0.25;
						cogCADFile.SplineApproximationSpacing = 1.0;
					}
					// Drawing is suspended while the modal import dialog runs and restored
					// afterwards.
					cogDisplay1.DrawingEnabled = false;
					cogImportDXFForm.ShowDialog();
					cogDisplay1.DrawingEnabled = true;
					// The models are read before the form is disposed, and the CAD file is closed
					// only after the dialog is done with it.
					cogShapeModelCollection = cogImportDXFForm.ShapeModels;
					cogImportDXFForm.Dispose();
					cogImportDXFForm = null;
					cogCADFile.Close();
				}
				else
				{
					try
					{
						cogShapeModelCollection = CogMisc.LoadShapeModelsFromNORBELORFile(mFileName, Image, false);
					}
					catch
					{
						// Any loader exception shows the same unknown-format message and leaves
						// the current models unchanged.
						MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkUnknownFileFormat"));
						return;
					}
				}
				// A null collection, such as from a file that failed the VPP type check, changes
				// nothing.
				if (cogShapeModelCollection != null)
				{
					// fileImport chooses between adding the loaded models, selected, to the
					// current set and replacing the whole set.
					if (fileImport)
					{
						ImportShapeModels(cogShapeModelCollection, true);
						return;
					}
					ResetShapeModels(cogShapeModelCollection);
				}
			}
		}

		/// <summary>
		/// Returns true only when deserialization succeeds and yields one of the two collection
		/// types; any exception counts as false.
		/// </summary>
		private bool IsVPPFile(string fileName)
		{
			object obj = null;
			try
			{
				obj = CogSerializer.LoadObjectFromFile(fileName);
			}
			catch
			{
				obj = null;
			}
			return !(obj == null) && (obj is CogShapeModelCollection || obj is CogShapeModelPropCollection);
		}

		private ICogShapeModelCollection OpenVPPFileImpl(string fileName)
		{
			// The as-cast yields null for an object that does not implement the collection
			// interface, and null is returned to the caller.
			ICogShapeModelCollection cogShapeModelCollection = CogSerializer.LoadObjectFromFile(fileName) as ICogShapeModelCollection;
			if (cogShapeModelCollection == null)
			{
				return null;
			}
			// If an image exists but holds no pixels, every model is relabelled to space "."
			// instead of keeping its stored space.
			if (Image != null && !Image.Allocated)
			{
				foreach (ICogShapeModel cogShapeModel in cogShapeModelCollection)
				{
					cogShapeModel.SelectedSpaceName = ".";
				}
			}
			return cogShapeModelCollection;
		}

		/// <summary>
		/// Replaces all models: clears graphics and both parallel lists, adds the new models
		/// unselected, maps them all into the first model's space and makes it ModelSSN, then
		/// restarts undo history so undo cannot return past the reset.
		/// </summary>
		public void ResetShapeModels(ICogShapeModelCollection newShapeModels)
		{
			cogDisplay1.DrawingEnabled = false;
			cogDisplay1.InteractiveGraphics.Clear();
			mInternalSMC.Clear();
			// Old models are unsubscribed before _subject is cleared so they no longer raise
			// ShapeState_Changed on this editor.
			foreach (ICogShapeModel cogShapeModel in _subject)
			{
				cogShapeModel.Changed -= ShapeState_Changed;
			}
			_subject.Clear();
			// The flag is raised around the direct composite edits, as in the other bulk edits in
			// this class.
			mSelectionComposite_ComplexOperationInProgress = true;
			mSelectionComposite.Shapes.Clear();
			mSelectionComposite.ParentFromChildTransform = new CogTransform2DLinear();
			mSelectionComposite_ComplexOperationInProgress = false;
			AddShapeModels(newShapeModels, false);
			if (_subject.Count > 0)
			{
				mSelectionComposite.SelectedSpaceName = _subject[0].SelectedSpaceName;
				ModelSSN = _subject[0].SelectedSpaceName;
				MapShapeModels(_subject[0].SelectedSpaceName, true);
			}
			// Assigning the property also refreshes the shape properties form.
			mLastKnownSelection = null;
			mUndoRedoHelper.InitializeUndo(mInternalSMC, mSelectionComposite);
			cogDisplay1.DrawingEnabled = true;
		}

		private void ImportShapeModels(ICogShapeModelCollection SMC, bool selectAddedModels)
		{
			// Added models are followed by a composite redraw and an undo restart, so the import
			// becomes the new undo baseline.
			AddShapeModels(SMC, selectAddedModels);
			DisplayCompositeShape();
			mUndoRedoHelper.InitializeUndo(mInternalSMC, mSelectionComposite);
		}

		/// <summary>
		/// Each incoming model is cloned, placed in a usable space, made interactive, and appended
		/// to the internal collections. The caller's collection is emptied at the end.
		/// </summary>
		public void AddShapeModels(ICogShapeModelCollection newShapeModels, bool selectAddedModels)
		{
			// Set for the duration of the call and reset in the finally block, even if an
			// exception is thrown.
			mImportAddsToSelection = selectAddedModels;
			// Existing models are deselected first, so with selectAddedModels only the newly added
			// ones end up selected.
			SelectModelGraphics(false);
			cogDisplay1.DrawingEnabled = false;
			try
			{
				bool flag = Image != null && !Image.Allocated;
				bool flag2 = false;
				for (int i = 0; i < newShapeModels.Count; i++)
				{
					// A clone that is not a shape model becomes null and is skipped.
					ICogShapeModel cogShapeModel = newShapeModels[i].Clone() as ICogShapeModel;
					if (cogShapeModel != null)
					{
						// With an unallocated image every clone is relabelled to "."; otherwise a
						// clone in a valid space is mapped into ModelSSN when that space is also
						// valid.
						if (flag)
						{
							cogShapeModel.SelectedSpaceName = ".";
						}
						else if (IsValidSpace(Image, cogShapeModel.SelectedSpaceName))
						{
							if (IsValidSpace(Image, ModelSSN))
							{
								cogShapeModel = (ICogShapeModel)MapShape(cogShapeModel, false);
							}
						}
						else if (!flag2)
						{
							// flag2 limits the invalid-space message to once per call, even if
							// several models are in an unknown space.
							MessageBox.Show(string.Format(CogPMAlignEditV2.LocalizeString("RkUnknownSSN"), ModelSSN));
							flag2 = true;
						}
					}
					if (cogShapeModel != null)
					{
						ICogGraphicInteractive cogGraphicInteractive = cogShapeModel.Shape as ICogGraphicInteractive;
						cogGraphicInteractive.Interactive = true;
						cogGraphicInteractive.Selected = selectAddedModels;
						SetGraphicDOFAll(cogGraphicInteractive);
						// The polarity adornment follows the toolbar toggle at the moment of
						// adding.
						cogShapeModel.PolarityAdornment = (tsbPolarity.Checked ? (CogShapeModelPolarityAdornmentConstants)17 : CogShapeModelPolarityAdornmentConstants.None);
						AppendToShapeModelCollectionInternal(cogShapeModel);
						if (selectAddedModels)
						{
							// Count - 1 is the index of the model just appended, which is moved
							// into the selection composite.
							MapToSelectionComposite(mInternalSMC.Count - 1);
							DisplayCompositeShape();
						}
					}
				}
				newShapeModels.Clear();
			}
			finally
			{
				cogDisplay1.DrawingEnabled = true;
				mImportAddsToSelection = false;
			}
		}

		/// <summary>
		/// When a host subscribes to FileSave or FileSaveAs, toolbar clicks go to it instead of the
		/// default actions.
		/// </summary>
		public event CogSynthModelEditorV2.FileSaveDelegate FileSave;

		public event CogSynthModelEditorV2.FileSaveAsDelegate FileSaveAs;

		private void tsbFileSave_Click(object sender, EventArgs e)
		{
			if (FileSave != null)
			{
				FileSave();
				return;
			}
			DefaultFileSaveAction();
		}

		private void tsbFileSaveAs_Click(object sender, EventArgs e)
		{
			if (FileSaveAs != null)
			{
				FileSaveAs();
				return;
			}
			DefaultFileSaveAsAction();
		}

		/// <summary>
		/// Both menu items always show the save dialog; they differ only in whether all models or
		/// just the selection are written.
		/// </summary>
		private void tsmiFileSave_Click(object sender, EventArgs e)
		{
			fileExport = false;
			HandleFileSaveAsAction(true);
		}

		private void tsmiFileExport_Click(object sender, EventArgs e)
		{
			fileExport = true;
			HandleFileSaveAsAction(true);
		}

		/// <summary>
		/// Passing false shows the dialog only when no file name is stored yet.
		/// </summary>
		public void DefaultFileSaveAction()
		{
			fileExport = false;
			HandleFileSaveAsAction(false);
		}

		public void DefaultFileSaveAsAction()
		{
			// ContextMenuStrip.Show takes screen coordinates, so the menu opens at a fixed 70, 45
			// offset from the form's top-left corner.
			ctxFileSaveAs.Show(cogDisplayToolStrip1.FindForm().Location.X + 70, cogDisplayToolStrip1.FindForm().Location.Y + 45);
		}

		private void HandleFileSaveAsAction(bool saveAs)
		{
			// An export with no selected models stops before any dialog is shown.
			if (fileExport && GetPublicShapeModelCounterparts(SelectedGraphics).Count == 0)
			{
				MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkNoShapeModelsSelectedExporting"));
				return;
			}
			CogSynthModelEditorV2.eFileFormat eFileFormat = CogSynthModelEditorV2.eFileFormat.VPP_FILE_FORMAT;
			// Without the dialog the stored name is reused and the format stays VPP, whichever
			// format the file was opened in.
			if (saveAs || mFileName == "")
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = CogPMAlignEditV2.LocalizeString("RkFileSaveDialogFilter");
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.OverwritePrompt = true;
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Only filter index 2 selects NORBELOR; any other choice writes VPP.
					if (saveFileDialog.FilterIndex == 2)
					{
						eFileFormat = CogSynthModelEditorV2.eFileFormat.NORBELOR_FILE_FORMAT;
					}
					mFileName = saveFileDialog.FileName;
				}
				else
				{
					return;
				}
			}
			ICogShapeModelCollection data = null;
			// An export writes the public counterparts of the selected graphics, while a save
			// writes the whole Subject collection.
			if (fileExport)
			{
				data = GetPublicShapeModelCounterparts(SelectedGraphics);
			}
			else
			{
				data = Subject;
			}
			try
			{
				if (eFileFormat == CogSynthModelEditorV2.eFileFormat.VPP_FILE_FORMAT)
				{
					CogSerializer.SaveObjectToFile(data, mFileName);
					return;
				}
				CogMisc.SaveShapeModelsToNORBELORFile(mFileName, data, Image);
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(CogPMAlignEditV2.LocalizeString("RkErrorWhileSaving"), ex.Message));
			}
		}

		/// <summary>
		/// The setter refreshes the properties form on every assignment, including one to the same
		/// value.
		/// </summary>
		private ICogGraphicInteractive mLastKnownSelection
		{
			get
			{
				return _hidden_mLastKnownSelection;
			}
			set
			{
				_hidden_mLastKnownSelection = value;
				UpdateShapePropertiesFormSubject();
			}
		}

		/// <summary>
		/// Sets up the yellow preview shapes in root space "#", a dashed non-interactive rubber
		/// band for area selection, a selected composite that can be moved in all degrees of
		/// freedom, and an interactive contour with its shape model.
		/// </summary>
		private void InitializeFitShapes()
		{
			mFitPoint.Color = CogColorConstants.Yellow;
			mFitPoint.SelectedSpaceName = "#";
			mFitLine.Color = CogColorConstants.Yellow;
			mFitLine.SelectedSpaceName = "#";
			mFitCircle.Color = CogColorConstants.Yellow;
			mFitCircle.SelectedSpaceName = "#";
			mFitEllipticalArc.Color = CogColorConstants.Yellow;
			mFitEllipticalArc.SelectedSpaceName = "#";
			mFitRectangle.Color = CogColorConstants.Yellow;
			mFitRectangle.SelectedSpaceName = "#";
			mFitEllipse.Color = CogColorConstants.Yellow;
			mFitEllipse.SelectedSpaceName = "#";
			mFitPolygon.Color = CogColorConstants.Yellow;
			mFitPolygon.SelectedSpaceName = "#";
			mFitContour.Color = CogColorConstants.Yellow;
			mFitContour.SelectedSpaceName = "#";
			mSelectionBand.SelectedSpaceName = "#";
			mSelectionBand.LineStyle = CogGraphicLineStyleConstants.Dash;
			mSelectionBand.DragLineStyle = CogGraphicLineStyleConstants.Dash;
			mSelectionBand.SelectedLineStyle = CogGraphicLineStyleConstants.Dash;
			mSelectionBand.Color = CogColorConstants.Yellow;
			mSelectionBand.DragColor = CogColorConstants.Yellow;
			mSelectionBand.SelectedColor = CogColorConstants.Yellow;
			mSelectionBand.Interactive = false;
			mSelectionComposite.SelectedSpaceName = "#";
			mSelectionComposite.Interactive = true;
			mSelectionComposite.Selected = true;
			mSelectionComposite.GraphicDOFEnableBase = CogGraphicDOFConstants.All;
			mComposeContourShape.Interactive = true;
			mComposeContourShape.GraphicDOFEnable = CogGeneralContourDOFConstants.All;
			mComposeContourShape.DirectionAdornment = (CogGeneralContourDirectionAdornmentConstants)1;
			mComposeContourShapeModel = mComposeContourShape.MakeShapeModel(1.0, CogShapeModelPolarityConstants.Dark, false);
		}

		private void PositionFitPoint(double x, double y)
		{
			// The mouse point is mapped from "*" into "#", the space of the fit shapes.
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			// The FindItem check adds the preview only once, however many mouse moves follow.
			if (cogDisplay1.InteractiveGraphics.FindItem(mFitPoint, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mFitPoint, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// Moves the line end and the marker point to the mouse; the line's start is left where it
		/// was set.
		/// </summary>
		private void PositionFitLineEndPoint(double x, double y)
		{
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			mFitLine.EndX = x;
			mFitLine.EndY = y;
			if (cogDisplay1.InteractiveGraphics.FindItem(mFitPoint, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mFitPoint, INTERACTIVE_GROUP_NAME, true);
			}
			if (cogDisplay1.InteractiveGraphics.FindItem(mFitLine, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mFitLine, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// Adds a dotted preview circle whose diameter is the line, for example start (0,0) and end
		/// (10,0) give centre (5,0) and radius 5. A zero-length line adds no circle.
		/// </summary>
		private void PositionEllipArcEndPoint(double x, double y)
		{
			PositionFitLineEndPoint(x, y);
			if (mFitLine.Length / 2.0 > 0.0)
			{
				mFitCircle.SetCenterRadius(mFitLine.MidpointX, mFitLine.MidpointY, mFitLine.Length / 2.0);
				mFitCircle.LineStyle = CogGraphicLineStyleConstants.Dot;
				if (cogDisplay1.InteractiveGraphics.FindItem(mFitCircle, CogDisplayZOrderConstants.Front) == -1)
				{
					cogDisplay1.InteractiveGraphics.Add(mFitCircle, INTERACTIVE_GROUP_NAME, true);
				}
			}
		}

		/// <summary>
		/// Builds the arc through the line's start, the mouse point and the line's end, then swaps
		/// the line and circle previews for the arc.
		/// </summary>
		private void PositionEllipArcBendPoint(double x, double y)
		{
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			CogSynthModelEditorV2.DPoint dpoint = default(CogSynthModelEditorV2.DPoint);
			CogSynthModelEditorV2.DPoint dpoint2 = default(CogSynthModelEditorV2.DPoint);
			CogSynthModelEditorV2.DPoint dpoint3 = default(CogSynthModelEditorV2.DPoint);
			dpoint.X = mFitLine.StartX;
			dpoint.Y = mFitLine.StartY;
			dpoint2.X = mFitLine.EndX;
			dpoint2.Y = mFitLine.EndY;
			dpoint3.X = mFitPoint.X;
			dpoint3.Y = mFitPoint.Y;
			InitFrom3PointsAndPhis(mFitEllipticalArc, dpoint, dpoint3, dpoint2, 0.0, 3.14);
			int num = cogDisplay1.InteractiveGraphics.FindItem(mFitLine, CogDisplayZOrderConstants.Front);
			if (num != -1)
			{
				cogDisplay1.InteractiveGraphics.Remove(num);
			}
			int num2 = cogDisplay1.InteractiveGraphics.FindItem(mFitCircle, CogDisplayZOrderConstants.Front);
			if (num2 != -1)
			{
				cogDisplay1.InteractiveGraphics.Remove(num2);
			}
			if (cogDisplay1.InteractiveGraphics.FindItem(mFitEllipticalArc, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mFitEllipticalArc, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// The line from start to end is one edge, and the mouse sets the far corner. With start
		/// (0,0), end (10,0) and mouse (10,5), dpoint is (0,5), giving origin (0,0) and corners
		/// (10,0) and (0,5). Shapes other than the rectangle are fitted to its enclosing rectangle.
		/// </summary>
		private void PositionPoppPoint(ICogShape fitShape, double x, double y)
		{
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			CogSynthModelEditorV2.DPoint dpoint;
			dpoint.X = mFitPoint.X - (mFitLine.EndX - mFitLine.StartX);
			dpoint.Y = mFitPoint.Y - (mFitLine.EndY - mFitLine.StartY);
			mFitRectangle.SetOriginCornerXCornerY(mFitLine.StartX, mFitLine.StartY, mFitLine.EndX, mFitLine.EndY, dpoint.X, dpoint.Y);
			if (fitShape != mFitRectangle)
			{
				ICogShape shape = mFitRectangle;
				fitShape.FitToBoundingBox(shape.EnclosingRectangle(CogCopyShapeConstants.All));
			}
			if (cogDisplay1.InteractiveGraphics.FindItem(fitShape, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add((ICogGraphicInteractive)fitShape, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// The band is centred midway between the start and the mouse, sized by their distance on
		/// each axis. Start (2,2) and mouse (6,10) give centre (4,6), width 4 and height 8. On an
		/// equal coordinate, that size becomes half its current value.
		/// </summary>
		private void StretchSelectionBand(double x, double y)
		{
			CogSynthModelEditorV2.DPoint dpoint;
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out dpoint.X, out dpoint.Y);
			CogSynthModelEditorV2.DPoint dpoint2;
			dpoint2.X = (dpoint.X + mSelectionBandStartPt.X) / 2.0;
			dpoint2.Y = (dpoint.Y + mSelectionBandStartPt.Y) / 2.0;
			CogSynthModelEditorV2.DPoint dpoint3 = default(CogSynthModelEditorV2.DPoint);
			if (dpoint.X < mSelectionBandStartPt.X)
			{
				dpoint3.X = mSelectionBandStartPt.X - dpoint.X;
			}
			else if (dpoint.X > mSelectionBandStartPt.X)
			{
				dpoint3.X = dpoint.X - mSelectionBandStartPt.X;
			}
			else
			{
				dpoint3.X = mSelectionBand.Width / 2.0;
			}
			if (dpoint.Y < mSelectionBandStartPt.Y)
			{
				dpoint3.Y = mSelectionBandStartPt.Y - dpoint.Y;
			}
			else if (dpoint.Y > mSelectionBandStartPt.Y)
			{
				dpoint3.Y = dpoint.Y - mSelectionBandStartPt.Y;
			}
			else
			{
				dpoint3.Y = mSelectionBand.Height / 2.0;
			}
			mSelectionBand.SetCenterWidthHeight(dpoint2.X, dpoint2.Y, dpoint3.X, dpoint3.Y);
			if (cogDisplay1.InteractiveGraphics.FindItem(mSelectionBand, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mSelectionBand, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// Like PositionEllipArcEndPoint, but the circle is solid, and the line and marker point
		/// are moved without being added to the display.
		/// </summary>
		private void PositionCircularEndPoint(double x, double y)
		{
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			mFitLine.EndX = x;
			mFitLine.EndY = y;
			if (mFitLine.Length / 2.0 > 0.0)
			{
				mFitCircle.SetCenterRadius(mFitLine.MidpointX, mFitLine.MidpointY, mFitLine.Length / 2.0);
				mFitCircle.LineStyle = CogGraphicLineStyleConstants.Solid;
				if (cogDisplay1.InteractiveGraphics.FindItem(mFitCircle, CogDisplayZOrderConstants.Front) == -1)
				{
					cogDisplay1.InteractiveGraphics.Add(mFitCircle, INTERACTIVE_GROUP_NAME, true);
				}
			}
		}

		private void PositionVertexNPoint(ICogShape fitShape, double x, double y)
		{
			cogDisplay1.GetTransform("#", "*").MapPoint(x, y, out x, out y);
			mFitPoint.X = x;
			mFitPoint.Y = y;
			// A polygon has its last vertex follow the mouse; a general contour instead has its
			// preview line end follow it.
			if (fitShape is CogPolygon)
			{
				((CogPolygon)fitShape).SetVertex(((CogPolygon)fitShape).NumVertices - 1, x, y);
			}
			else if (fitShape is CogGeneralContour)
			{
				mFitLine.EndX = x;
				mFitLine.EndY = y;
				if (cogDisplay1.InteractiveGraphics.FindItem(mFitLine, CogDisplayZOrderConstants.Front) == -1)
				{
					cogDisplay1.InteractiveGraphics.Add(mFitLine, INTERACTIVE_GROUP_NAME, true);
				}
			}
			if (cogDisplay1.InteractiveGraphics.FindItem(mFitPoint, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add(mFitPoint, INTERACTIVE_GROUP_NAME, true);
			}
			if (cogDisplay1.InteractiveGraphics.FindItem(fitShape, CogDisplayZOrderConstants.Front) == -1)
			{
				cogDisplay1.InteractiveGraphics.Add((ICogGraphicInteractive)fitShape, INTERACTIVE_GROUP_NAME, true);
			}
		}

		/// <summary>
		/// Keeps the models in ModelSSN when the coordinate axes change. With no models only the
		/// composite's space is updated, and an unchanged space does nothing.
		/// </summary>
		private void mCoordinateAxes_Changed(object sender, CogChangedEventArgs e)
		{
			if (mInternalSMC.Count == 0)
			{
				mSelectionComposite.SelectedSpaceName = ModelSSN;
				return;
			}
			if (mSelectionComposite.SelectedSpaceName == ModelSSN)
			{
				return;
			}
			// On success, a composite left in a different space pulls ModelSSN to that space;
			// otherwise the new state is pushed to undo. On failure ModelSSN reverts to the first
			// model's space.
			bool flag = MapInternalSMC(ModelSSN);
			if (flag)
			{
				if (mSelectionComposite.SelectedSpaceName != ModelSSN)
				{
					ModelSSN = mSelectionComposite.SelectedSpaceName;
					return;
				}
				mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
				return;
			}
			MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkInvalidSSN"));
			ModelSSN = mInternalSMC[0].SelectedSpaceName;
		}

		public void DisplayFlipRotateForm()
		{
			if (SelectedGraphics == null)
			{
				MessageBox.Show(CogPMAlignEditV2.LocalizeString("RkFlipShapeNoShapeSelected"));
			}
			else
			{
				FFlip fflip = new FFlip();
				fflip.ShowToolTips = ShowToolTips;
				fflip.ShapeModel = (ICogShape)SelectedGraphics;
				// The change handler is attached only while the modal dialog runs, and the default
				// tool is reselected whether or not anything was selected.
				fflip.Change += mFlipForm_Change;
				fflip.ShowDialog(this);
				fflip.Change -= mFlipForm_Change;
				fflip.Dispose();
				fflip = null;
			}
			stackStrip1.SelecDefaultToolStripItem();
		}

		/// <summary>
		/// Swaps a flipped or rotated shape into both parallel lists. A composite's children are
		/// removed by index, and the mapped composite's children are re-added in its space and
		/// reselected. A single model is replaced at the end of the lists and subscribed to
		/// Changed.
		/// </summary>
		private void mFlipForm_Change(ICogShape oldShape, ICogShape newShape)
		{
			if (oldShape == newShape)
			{
				return;
			}
			cogDisplay1.DrawingEnabled = false;
			CogCompositeShape cogCompositeShape = oldShape as CogCompositeShape;
			if (cogCompositeShape != null)
			{
				mSelectionComposite_ComplexOperationInProgress = true;
				foreach (ICogShape oldChild in cogCompositeShape.Shapes)
				{
					// Removing at the same index from both lists relies on mInternalSMC and
					// _subject staying index-parallel.
					int oldIndex = mInternalSMC.IndexOf((ICogShapeModel)oldChild);
					mInternalSMC.RemoveAt(oldIndex);
					_subject.RemoveAt(oldIndex);
				}
				mSelectionComposite.Shapes.Clear();
				cogCompositeShape = MapShape(newShape, false) as CogCompositeShape;
				foreach (ICogShape newChild in cogCompositeShape.Shapes)
				{
					ICogShapeModel mappedModel = newChild.Map(cogCompositeShape.ParentFromChildTransform, CogCopyShapeConstants.All) as ICogShapeModel;
					mappedModel.SelectedSpaceName = cogCompositeShape.SelectedSpaceName;
					_subject.Add(mappedModel);
					mInternalSMC.Add(mappedModel);
					MapToSelectionComposite(mInternalSMC.Count - 1);
				}
				mSelectionComposite_ComplexOperationInProgress = false;
				mLastKnownSelection = mSelectionComposite;
			}
			else
			{
				int replacedIndex = mInternalSMC.IndexOf((ICogShapeModel)oldShape);
				mInternalSMC.RemoveAt(replacedIndex);
				_subject.RemoveAt(replacedIndex);
				ICogShapeModel newModel = (ICogShapeModel)newShape;
				newModel.Changed += ShapeState_Changed;
				_subject.Add(newModel);
				mInternalSMC.Add(newModel);
				mLastKnownSelection = (ICogGraphicInteractive)newModel;
			}
			mUndoRedoHelper.PustToUndoList(mInternalSMC, mSelectionComposite);
			cogDisplay1.DrawingEnabled = true;
		}

		/// <summary>
		/// Copies an object by serializing it to memory and back. The rewind to position 0 is
		/// needed, or the load would start reading at the end of the stream.
		/// </summary>
		private object DeepCopy(object src)
		{
			MemoryStream memoryStream = new MemoryStream();
			CogSerializer.SaveObjectToStream(src, memoryStream);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			object result = CogSerializer.LoadObjectFromStream(memoryStream);
			memoryStream.Dispose();
			return result;
		}

		/// <summary>
		/// Returns the shape expressed in ModelSSN, or null for a null shape or when no transform
		/// can be found. With an identity transform and CloneIfIdentity false, the caller's own
		/// shape is relabelled in place; otherwise a new shape is returned.
		/// </summary>
		private ICogShape MapShape(ICogShape ShapeToMap, bool CloneIfIdentity)
		{
			if (ShapeToMap == null)
			{
				return null;
			}
			ICogTransform2D xform = new CogTransform2DLinear();
			if (ModelSSN != ShapeToMap.SelectedSpaceName)
			{
				try
				{
					xform = cogDisplay1.GetTransform(ModelSSN, ShapeToMap.SelectedSpaceName);
				}
				catch (Exception)
				{
					string message = string.Format(CogPMAlignEditV2.LocalizeString("RkCouldNotMapShapeFrom0SpaceTo1"), ShapeToMap.SelectedSpaceName, ModelSSN);
					return null;
				}
			}
			else
			{
				xform = new CogTransform2DLinear();
			}
			ICogShape cogShape;
			if (IsIdentity(xform))
			{
				if (CloneIfIdentity)
				{
					cogShape = (ICogShape)ShapeToMap.Clone();
				}
				else
				{
					cogShape = ShapeToMap;
				}
				cogShape.SelectedSpaceName = ModelSSN;
			}
			else
			{
				cogShape = ShapeToMap.Map(xform, CogCopyShapeConstants.All);
				cogShape.SelectedSpaceName = ModelSSN;
			}
			return cogShape;
		}

		/// <summary>
		/// Only a linear transform can count as identity, and the 0.0 tolerance requires an exact
		/// match.
		/// </summary>
		private bool IsIdentity(ICogTransform2D xform)
		{
			CogTransform2DLinear cogTransform2DLinear = xform as CogTransform2DLinear;
			return !(cogTransform2DLinear == null) && cogTransform2DLinear.Identity(0.0);
		}

		/// <summary>
		/// A shape model is unwrapped to its inner shape before the type test.
		/// </summary>
		private bool IsEllipticalArc(ICogShape graphic)
		{
			if (IsShapeModel(graphic))
			{
				graphic = ((ICogShapeModel)graphic).Shape;
			}
			CogEllipticalArc cogEllipticalArc = graphic as CogEllipticalArc;
			return cogEllipticalArc != null;
		}

		private bool IsEllipse(ICogShape graphic)
		{
			if (IsShapeModel(graphic))
			{
				graphic = ((ICogShapeModel)graphic).Shape;
			}
			CogEllipse cogEllipse = graphic as CogEllipse;
			return cogEllipse != null;
		}

		private bool IsShapeModel(ICogShape graphic)
		{
			ICogShapeModel cogShapeModel = graphic as ICogShapeModel;
			return cogShapeModel != null;
		}

		private void EnableModelGraphics(bool enabled)
		{
			if (mInternalSMC == null)
			{
				return;
			}
			// Disabling deselects everything first, so no model is left in the selection composite
			// while it cannot be interacted with.
			if (!enabled)
			{
				SelectModelGraphics(false);
			}
			foreach (ICogShapeModel cogShapeModel in mInternalSMC)
			{
				((ICogGraphicInteractive)cogShapeModel).Interactive = enabled;
			}
			mSelectionComposite.Interactive = enabled;
		}

		/// <summary>
		/// Models whose space is "$" are treated as already in the selection composite. Select all
		/// moves every other model in, and deselect maps every "$" model back out.
		/// </summary>
		private void SelectModelGraphics(bool selectAll)
		{
			if (mInternalSMC == null)
			{
				return;
			}
			cogDisplay1.DrawingEnabled = false;
			mSelectionComposite_ComplexOperationInProgress = true;
			if (selectAll)
			{
				for (int i = 0; i < mInternalSMC.Count; i++)
				{
					ICogGraphicInteractive cogGraphicInteractive = (ICogGraphicInteractive)mInternalSMC[i];
					if (!(cogGraphicInteractive.SelectedSpaceName == "$"))
					{
						MapToSelectionComposite(i);
					}
				}
			}
			else
			{
				for (int j = 0; j < mInternalSMC.Count; j++)
				{
					ICogGraphicInteractive cogGraphicInteractive2 = (ICogGraphicInteractive)mInternalSMC[j];
					if (cogGraphicInteractive2.SelectedSpaceName == "$")
					{
						MapFromSelectionComposite(j);
					}
				}
			}
			mSelectionComposite_ComplexOperationInProgress = false;
			cogDisplay1.DrawingEnabled = true;
		}
	}
}
