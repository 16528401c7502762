/*
 * Declares nested types of the synthetic model editor control and part of an undo/redo helper. The
 * enums name the editing and selection modes, the contour compose options, the shape-mapping
 * choices and the file formats, and three parameterless delegates carry the file open and save
 * commands. The helper keeps two lists of editor states, and the bottom entry of the undo list is
 * the initial state, which is never popped, so an undo needs at least two entries. Undo moves the
 * newest state onto the redo list and returns a deep copy of the state beneath it. Redo moves a
 * state back and returns a copy of it, and both raise enable or disable callbacks as the lists
 * change.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;

namespace Cognex.VisionPro
{
	public partial class CogSynthModelEditorV2 : UserControl
	{
		public enum ComposeContourConnectMethod : int
		{
			AdjustOtherSegment = 0,
			AdjustMergedSegment = 1,
			InsertBridgeSegment = 2
		}

		public enum ComposeContourExtractMethod : int
		{
			ExtractSegment = 0,
			DeleteSegment = 1,
			SplitContour = 2
		}

		public enum ComposeContourMergeMethod : int
		{
			InsertSegment = 0,
			AppendSegment = 1
		}

		public delegate void FileOpenDelegate();
		public delegate void FileSaveAsDelegate();
		public delegate void FileSaveDelegate();

		public enum MapOperation : int
		{
			MapShapes = 0,
			DoNotMapShapes = 1,
			CancelMapShapes = 2
		}

		public enum SelectUndefinedOperation : int
		{
			SplitMixedShapes = 0,
			SelectMixedShapes = 1,
			CancelSelectUndefined = 2
		}

		public enum SelectionMode : int
		{
			SelectShapes = 0,
			ExtractShapes = 1,
			PolarizeShapes = 2,
			ComposeContour = 3,
			FlipRotate = 4,
			AddLineSeg_StartPoint = 5,
			AddLineSeg_EndPoint = 6,
			AddEllipticalArc_StartPoint = 7,
			AddEllipticalArc_EndPoint = 8,
			AddEllipticalArc_BendPoint = 9,
			AddAffineRectangle_PoPoint = 10,
			AddAffineRectangle_PoppPoint = 11,
			AddCircle_StartPoint = 12,
			AddCircle_EndPoint = 13,
			AddEllipse_PoPoint = 14,
			AddEllipse_PoppPoint = 15,
			AddPolygon_Vertex0 = 16,
			AddPolygon_Vertex1 = 17,
			AddPolygon_VertexN = 18,
			AddCountour_Vertex0 = 19,
			AddCountour_Vertex1 = 20,
			AddCountour_VertexN = 21,
			SelectionComposite = 22,
			SelectionBand = 23
		}

		private partial class ModelMakerUndoRedoHelper
		{
			public delegate void StatusChangedEventHandler();

			/// <summary>
			/// Requires at least two undo entries. The return value clones the composite shape and
			/// each shape model of the entry that is now newest, so edits to the result leave the
			/// stored history unchanged.
			/// </summary>
			public CogSynthModelEditorV2.ModelMakerUndoElement ExecuteUndo()
			{
				int num = this.mUndoList.Count - 1;
				this.PustToRedoList(this.mUndoList[num]);
				this.mUndoList.RemoveAt(num);
				int num2 = this.mUndoList.Count - 1;
				ModelMakerUndoElement modelMakerUndoElement = this.mUndoList[num2];
				CogSynthModelEditorV2.ModelMakerUndoElement modelMakerUndoElement2 = new CogSynthModelEditorV2.ModelMakerUndoElement();
				modelMakerUndoElement2.CompositeShape = (((ICloneable)modelMakerUndoElement.CompositeShape).Clone() as CogCompositeShape);
				for (int i = 0; i < modelMakerUndoElement.SMC.Count; i++)
				{
					ICogShapeModel value = ((ICloneable)modelMakerUndoElement.SMC[i]).Clone() as ICogShapeModel;
					modelMakerUndoElement2.SMC.Add(value);
				}
				// Undo is disabled once only the initial state remains; for example, three entries
				// allow two undos.
				if (this.mUndoList.Count == 1)
				{
					this.DisableUndo.Invoke();
				}
				return modelMakerUndoElement2;
			}

			private void PustToRedoList(CogSynthModelEditorV2.ModelMakerUndoElement newState)
			{
				// The redo list is capped at MAX_UNDO_COUNT by dropping its oldest entry at index
				// 0 before the new state is added.
				if (this.mRedoList.Count == this.MAX_UNDO_COUNT)
				{
					this.mRedoList.RemoveAt(0);
				}
				this.mRedoList.Add(newState);
				if (this.EnableRedo != null)
				{
					this.EnableRedo.Invoke();
				}
			}

			/// <summary>
			/// Requires a nonempty redo list. The newest redo entry is pushed back onto the undo
			/// list before it is removed, and the caller receives a clone of its shape and models.
			/// </summary>
			public CogSynthModelEditorV2.ModelMakerUndoElement ExecuteRedo()
			{
				int index = this.mRedoList.Count - 1;
				CogSynthModelEditorV2.ModelMakerUndoElement modelMakerUndoElement = this.mRedoList[index];
				this.PustToUndoList(modelMakerUndoElement.SMC, modelMakerUndoElement.CompositeShape, false);
				this.mRedoList.RemoveAt(index);
				CogSynthModelEditorV2.ModelMakerUndoElement modelMakerUndoElement2 = new CogSynthModelEditorV2.ModelMakerUndoElement();
				modelMakerUndoElement2.CompositeShape = (((ICloneable)modelMakerUndoElement.CompositeShape).Clone() as CogCompositeShape);
				for (int i = 0; i < modelMakerUndoElement.SMC.Count; i++)
				{
					ICogShapeModel value = ((ICloneable)modelMakerUndoElement.SMC[i]).Clone() as ICogShapeModel;
					modelMakerUndoElement2.SMC.Add(value);
				}
				// DisableRedo fires only after the last redo entry has been used.
				if (this.mRedoList.Count == 0 && this.DisableRedo != null)
				{
					this.DisableRedo.Invoke();
				}
				return modelMakerUndoElement2;
			}

			/// <summary>
			/// Both lists are emptied and both commands are disabled before the given state is
			/// pushed as the single base entry of the undo list.
			/// </summary>
			internal void InitializeUndo(ICogShapeModelCollection initState, CogCompositeShape compositeShape)
			{
				this.mUndoList.Clear();
				if (this.DisableUndo != null)
				{
					this.DisableUndo.Invoke();
				}
				this.resetRedo();
				this.PustToUndoList(initState, compositeShape, true);
			}

			private void resetRedo()
			{
				this.mRedoList.Clear();
				if (this.DisableRedo != null)
				{
					this.DisableRedo.Invoke();
				}
			}

			/// <summary>
			/// Drops the newest undo entry without moving it to the redo list and never removes the
			/// base entry, so a count of one is left unchanged.
			/// </summary>
			public void RemoveLastUndoElement()
			{
				if (this.mUndoList.Count > 1)
				{
					this.mUndoList.RemoveAt(this.mUndoList.Count - 1);
					if (this.mUndoList.Count == 1)
					{
						this.DisableUndo.Invoke();
					}
				}
			}
		}

		private enum eFileFormat
		{
			VPP_FILE_FORMAT = 1,
			DFX_FILE_FORMAT = 2,
			NORBELOR_FILE_FORMAT = 3
		}
	}
}
