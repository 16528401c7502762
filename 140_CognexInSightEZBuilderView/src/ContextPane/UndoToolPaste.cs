/*
 * Provides undo and redo for pasting a copy of a tool into the spreadsheet. SaveState takes a
 * snapshot of the whole sheet. Do copies the tool's cells, wraps them in a paste header and pastes
 * them, adds the copy to the original's parent group, shifts its edit graphics and rebinds its
 * inputs; for a group it repeats this for each child and rewires references between the pasted
 * children. Do then takes a second snapshot, and Undo and Redo restore one snapshot or the other
 * and reparse. Undo needs SaveState to have run, and Redo needs a Do that reached its final
 * snapshot.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Validation.Wizard;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	/// <summary>
	/// IUndoAction for pasting a tool.
	/// </summary>
	public class UndoToolPaste : IUndoAction
	{
		private readonly EasyBuilderSystem mEasyBuilderSystem;
		private readonly SolmetorIspClient mIsp;
		private readonly ContextPane mContextPane;
		private readonly EasyBuilderTool mTool;
		/// <summary>
		/// Paste count for this tool; it scales the offset applied to pasted graphics.
		/// </summary>
		private readonly int mRepeat;


		/// <summary>
		/// Covers the entire spreadsheet from the top-left cell, so snapshots and restores replace
		/// every cell, not just the tool's range.
		/// </summary>
		private readonly SolmetorCellRange mSheet;
		/// <summary>
		/// Sheet bytes from before the paste, set by SaveState.
		/// </summary>
		private byte[]                mOldSheet;
		/// <summary>
		/// Sheet bytes from after a completed Do; stays null if Do throws or too few rows were
		/// free.
		/// </summary>
		private byte[]                mNewSheet;


		public UndoToolPaste(EasyBuilderSystem system, ContextPane contextPane, EasyBuilderTool tool, int repeat)
		{
			mEasyBuilderSystem = system;
			mIsp               = mEasyBuilderSystem.InSight.GetInternalIsp();
			mContextPane       = contextPane;
			mTool              = tool;
			mRepeat            = repeat;
			
			SolmetorProcessorConstants pc = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants;
			mSheet = new SolmetorCellRange(0, 0, pc.SpreadsheetTotalRows, pc.SpreadsheetColumns);
		}
		
		
		/// <summary>
		/// Get the relative cost of undo compared to other functions. Scale is arbitrary.
		/// </summary>
		public int Cost
		{
			get {return 500;}
		}
		
		
		/// <summary>
		/// Get the menu text for this undo action.
		/// </summary>
		public string Text
		{
			get {return Resources.EZBuilderView.UndoToolPaste;}
		}
		
		
		/// <summary>
		/// Save the state before the action gets changed.
		/// </summary>
		public void SaveState()
		{
			mOldSheet = mIsp.UndoHandler.SendBackupCopy(mSheet);
		}
		
		
		/// <summary>
		/// Puts an 8-byte header in front of the copied bytes: four ASCII marker bytes, then the
		/// CRC stored least significant byte first, so a CRC of 0x12345678 is written as 78 56 34
		/// 12. The stream returned is at position 0, and the caller owns it and must close it.
		/// </summary>
		private Stream GetPasteStream(byte[] toolBuffer)
		{
			Stream stream = null;
			byte[] buffer = new byte[toolBuffer.Length + 8];
			
			Array.Copy(toolBuffer, 0, buffer, 8, toolBuffer.Length);
			
			stream = new MemoryStream(buffer);
			
			// The CRC is computed with the stream positioned past the header slot, at the copied
			// tool bytes.
			stream.Position = 8;
			int crc = SolmetorFileManager.ComputeCRC(stream);
			
			buffer[0] = (byte)'C';
			buffer[1] = (byte)'G';
			buffer[2] = (byte)'N';
			buffer[3] = (byte)'X';
			buffer[4] = (byte)((crc >> 0)  & 0x000000FF);
			buffer[5] = (byte)((crc >> 8)  & 0x000000FF);
			buffer[6] = (byte)((crc >> 16) & 0x000000FF);
			buffer[7] = (byte)((crc >> 24) & 0x000000FF);
			
			stream.Position = 0;
			
			return stream;
		}
		
		
		/// <summary>
		/// Walks up the Parent chain and returns the first Form, or null when the control is not
		/// inside one.
		/// </summary>
		private Form GetForm(Control startCtl)
		{
			Form retval = null;
			for (Control ctl = startCtl; ctl != null; ctl = ctl.Parent)
			{
				if (ctl is Form)
				{
					retval = ctl as Form;
					break;
				}
			}
			return retval;
		}


		
		/// <summary>
		/// Carry out the actual do action.
		/// </summary>
		public void Do()
		{
			Stream stream = null;

			using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("UndoToolPaste.Do"))
			{
			    // With too few free rows it shows an error and throws, so mNewSheet stays unset.
			    if (mEasyBuilderSystem.CheckForAvailableRows(mTool))
			    {
			        PleaseWaitDialog waitDlg = new PleaseWaitDialog();
			        Form parentForm = null;
			        
			        try
			        {
			            mEasyBuilderSystem.BeginToolPaste();
			            
			            waitDlg.StartPosition = FormStartPosition.Manual;
			            // Expects the context pane to be inside a form. The form is disabled while
			            // pasting and enabled again in the finally block.
			            parentForm = GetForm(mContextPane);
			            parentForm.Enabled = false;
			            waitDlg.Owner = parentForm;
			            
			            // Centres the dialog over its owner. For example, an owner at x 100 that
			            // is 800 wide, with a 200-wide dialog, puts the dialog at x 400.
			            waitDlg.Location = new Point(
                            waitDlg.Owner.Location.X + ((waitDlg.Owner.Width - waitDlg.Width) / 2),
                            waitDlg.Owner.Location.Y + ((waitDlg.Owner.Height - waitDlg.Height) / 2));
			            waitDlg.TopMost = true;
			            waitDlg.Message = Resources.EZBuilderView.PastingPleaseWait;
			            waitDlg.CancelVisible = false;
                        waitDlg.CancelOnEsc = false;
			            waitDlg.Show();
			            // Lets the dialog paint before the blocking copy and paste calls.
			            Application.DoEvents();
			            
			            EasyBuilderTool pastedTool;
			            
			            // Send the copy command.
			            using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("SendCopy"))
			            {
                            byte[] buffer = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendCopy(mTool.CellRange);
						    stream = GetPasteStream(buffer);
			            }
			            
			            using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("PasteTool"))
                        {
						    pastedTool = mEasyBuilderSystem.PasteTool(stream);
			            }
			            
						if (pastedTool != null)
						{
							// Edit-control inputs from every protocol, gathered before the pasted
							// tool is added. AdjustCommInputs reads their keys and values as cell
							// locations.
							Hashtable inputsTable = new Hashtable();

							foreach (EasyBuilderProtocol edtl in mEasyBuilderSystem.Protocols)
							{
								edtl.GetInputs(inputsTable);
							}


							using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("Update Tool"))
							{
								EasyBuilderToolGroup parent = mTool.Parent;
								if (parent != null)
									parent.AddTool(pastedTool);

								// Graphics are shifted before the inputs are rebound.
								AdjustGraphics(pastedTool);
								AdjustCommInputs(inputsTable, mTool, pastedTool);
							}

							EasyBuilderToolGroup etol = mTool as EasyBuilderToolGroup;
							EasyBuilderToolGroup pet  = pastedTool as EasyBuilderToolGroup;
							if ((etol != null) && (pet != null))
							{
								// children and newChildren must stay aligned by index for
								// AdjustSiblings, so a child that fails to paste is removed and
								// the index stepped back.
								List<EasyBuilderTool> children = etol.GetChildTools();
								List<EasyBuilderTool> newChildren = new List<EasyBuilderTool>();

								bool childPasted = true;
								for (int i = 0; i < children.Count; i++)
								{
									EasyBuilderTool child = children[i];
									Stream childStream = null;
									try
									{
										byte[] childBuffer = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendCopy(child.CellRange);

										childStream = GetPasteStream(childBuffer);

										if (mEasyBuilderSystem.CanPasteTool(childStream))
										{
											EasyBuilderTool pastedChild = mEasyBuilderSystem.PasteTool(childStream);
											if (pastedChild != null)
											{
												pet.AddTool(pastedChild);
												AdjustGraphics(pastedChild);
												newChildren.Add(pastedChild);
											}
											else
											{
												// A null paste drops the child without marking the
												// job-size prompt.
												children.RemoveAt(i);
												i--;
											}
										}
										else
										{
											children.RemoveAt(i);
											i--;
											// A paste that CanPasteTool refuses causes the
											// job-size prompt after the loop.
											childPasted = false;
										}
									}
									catch (Exception)
									{
										// On an exception, every old child without a pasted
										// counterpart is dropped so that both lists keep the same
										// length, and no further children are pasted.
										children.RemoveRange(newChildren.Count, children.Count - newChildren.Count);
										break;
									}
									finally
									{
										if (childStream != null)
											childStream.Close();
									}
								}

								AdjustSiblings(inputsTable, children, newChildren);

								if (!childPasted)
								{
									mEasyBuilderSystem.ShowJobSizePrompt();
								}
							}
							// Ends the paste here on success. The finally block ends it again only
							// if it is still active, which covers early exits and exceptions.
							mEasyBuilderSystem.EndToolPaste();

							Application.DoEvents();

							SolmetorInSight solmetorInSight = mEasyBuilderSystem.InSight;
							// The change notice and the selection happen only when a sensor
							// connection exists and is not offline.
							if ((solmetorInSight != null) && (solmetorInSight.State != SolmetorInSightState.Offline))
							{
								mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ToolRename);
								mContextPane.SelectedTool = pastedTool;
							}
						}
					}
					finally
					{
						if (stream != null)
							stream.Close();
						if (parentForm != null)
							parentForm.Enabled = true;
						waitDlg.Close();
                        waitDlg.Dispose();
						if (mEasyBuilderSystem.IsPastingTools)
						{
							mEasyBuilderSystem.EndToolPaste();
						}
					}
					// Reached only when the try block finishes without an exception.
					mNewSheet = mIsp.UndoHandler.SendBackupCopy(mSheet);
			    }
			    else
			    {
			        SolmetorMessageBox.Show(Resources.EZBuilderView.ToolPasteNotEnoughRowsAvailable, Resources.EZBuilderView.ToolPasteNotEnoughRowCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
			        throw new SolmetorNetworkException(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ToolPasteNotEnoughRowsAvailable);
			    }
			
			    
			}
		}



		/// <summary>
		/// For every ordered pair of old children i and j, finds references from child i into child
		/// j and points new child i at the matching part of new child j. This relies on each new
		/// child having the same output lists, input lists and expression-cell lists as its old
		/// counterpart, in the same order. The inputs of each child are rebound once, after all its
		/// pairs are done.
		/// </summary>
		private void AdjustSiblings(Hashtable inputsTable, List<EasyBuilderTool> oldChildren, List<EasyBuilderTool> newChildren)
		{
			SolmetorCellCollection cc = mEasyBuilderSystem.InSight.Results.Cells;
			for (int i = 0; i < oldChildren.Count; i++)
			{
				EasyBuilderTool ri = oldChildren[i];
				for (int j = 0; j < oldChildren.Count; j++)
				{
					if (i == j) continue;

					EasyBuilderTool rj = oldChildren[j];
					
					// -- image source
					SolmetorCellLocation isl = ri.ImageSourceLocation;
					for (int k = 0; k < rj.ImageOutputs.Count; k++)
					{
						// The k-th image output of the old child maps to the k-th image output of
						// the new one.
						if (rj.ImageOutputs[k].Equals(isl))
						{
							newChildren[i].ImageSourceLocation = newChildren[j].ImageOutputs[k];
							break;
						}
					}

					// -- fixture source
					SolmetorCellRange fsr = ri.FixtureSourceCellRange;
					for (int k = 0; k < rj.FixtureOutputs.Count; k++)
					{
						EasyEditCross fco = rj.FixtureOutputs[k];
						// Any overlap between a fixture output and the fixture source counts as a
						// match, and the first match wins.
						if (!SolmetorCellRange.Intersect(fco.CellRange, fsr).IsEmpty)
						{
							newChildren[i].FixtureSourceCellRange = newChildren[j].FixtureOutputs[k].CellRange;
							break;
						}
					}

					// -- spreadsheet inputs
					EasyEditRange[] inputs = ri.GetInputs();
					for (int k = 0; k < inputs.Length; k++)
					{
						EasyEditRange input = inputs[k];
						SolmetorCellRange  r     = input.GetInput(mEasyBuilderSystem.InSight);
						if (!SolmetorCellRange.Intersect(rj.CellRange, r).IsEmpty)
						{
							SolmetorCellRange nr  = r;
							SolmetorCellLocation nl = newChildren[j].CellRange.Location;
							SolmetorCellLocation ol = rj.CellRange.Location;
							// Shifts the input by the offset between new and old child j and keeps
							// its size. For example, old j at row 10, new j at row 40 and an input
							// at row 12 give row 42.
							nr.Location = new SolmetorCellLocation(nr.Location.Row - ol.Row + nl.Row, nr.Location.Column - ol.Column + nl.Column);
							newChildren[i].AssignInput(k, nr);
						}
					}

					// -- expression cells
					SolmetorFunctionTable ft = mIsp.FunctionTable;
					SolmetorProcessorConstants pc = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants;
					List<SolmetorCellLocation> oel = ri.GetEditExpressionCells();
					List<SolmetorCellLocation> nel = newChildren[i].GetEditExpressionCells();
					for (int k = 0; k < oel.Count; k++)
					{
						SolmetorCell cell = cc[oel[k]];
						if (cell != null)
						{
							bool changedCellReference = false;

							string expression = cell.GetExpression();
							SolmetorParse parse = SolmetorParse.Parse(ft, pc, expression, expression.Length);
							// References are rewritten from last to first, so replacing one with
							// text of another length leaves the TextStart and TextEnd offsets of
							// earlier ones valid.
							for (int m = parse.CellReferences.Length - 1; m >= 0; m--)
							{
								CellRefRange range = parse.CellReferences[m];
								SolmetorCellRange r = range.Range;
								// Only single-cell references are moved; ranges are left as
								// written.
								if ((r.Rows == 1) && (r.Columns == 1))
								{
									if (rj.CellRange.Contains(r.Location))
									{
										string s1 = expression.Substring(0, range.TextStart);
										// Clamps the end so that Substring cannot run past the
										// expression.
										int end = Math.Min(expression.Length, range.TextEnd);
										string s2 = expression.Substring(end);

										SolmetorCellLocation newLocation = new SolmetorCellLocation(r.Location.Row - rj.CellRange.Location.Row + newChildren[j].CellRange.Location.Row,
											r.Location.Column - rj.CellRange.Location.Column + newChildren[j].CellRange.Location.Column);

										// Keeps each reference's absolute or relative marking for
										// its row and column.
										expression =  s1 + newLocation.ToString(range.AbsoluteRow, range.AbsoluteColumn) + s2;
										changedCellReference = true;
									}
								}
							}

							if (changedCellReference)
							{
								// The rewritten expression goes to the new child's edit cell at
								// the same index k.
								mEasyBuilderSystem.InSight.SetExpression(nel[k], expression, false);
							}
						}
					}

				}

				AdjustCommInputs(inputsTable, ri, newChildren[i]);
			}
		}



		/// <summary>
		/// Moves each input key inside the old tool by the offset between the two tools' top-left
		/// cells. For example, old tool at row 5, new tool at row 30 and a key at row 7, column 2
		/// give row 32, column 2. Every key must be a SolmetorCellLocation, or the foreach cast
		/// throws.
		/// </summary>
		private void AdjustCommInputs(Hashtable inputsTable, EasyBuilderTool oldTool, EasyBuilderTool newTool)
		{
			SolmetorCellCollection cc = mEasyBuilderSystem.InSight.Results.Cells;
			foreach (SolmetorCellLocation k in inputsTable.Keys)
			{
				if (oldTool.Contains(k))
				{
					SolmetorCellLocation nk = new SolmetorCellLocation(k.Row - oldTool.CellRange.Location.Row + newTool.CellRange.Location.Row,
						k.Column - oldTool.CellRange.Location.Column + newTool.CellRange.Location.Column);
					SolmetorCellLocation iv = (SolmetorCellLocation)inputsTable[k];
					
					newTool.RestoreEditControl(iv, nk);
				}
			}
		}



		private void AdjustGraphics(EasyBuilderTool tool)
		{
			List<SolmetorEditableDisplayGraphic> graphics = tool.GetEditGraphics();
			int repeatIndex = 0;

			// The offset grows with the paste count: repeat 3 moves every graphic 60 in both
			// directions, and repeat 0 leaves them where they are.
			int delta = 20 * mRepeat;
			foreach (SolmetorEditableDisplayGraphic g in graphics)
			{
				// After the move, each shape is fitted by its own helper; other kinds of graphic
				// are only moved.
				g.Adjust(SolmetorEditFlags.MoveSingle, delta, delta);

				if (g is SolmetorDisplayableRegion)
				{
					SolmetorDisplayableRegion region = g as SolmetorDisplayableRegion;
					EasyEditRegion.FitRegion(region);
				}
				else if (g is SolmetorDisplayableAnnulus)
				{
					SolmetorDisplayableAnnulus annulus = g as SolmetorDisplayableAnnulus;
					EasyEditAnnulus.FitAnnulus(annulus);
				}
				else if (g is SolmetorDisplayableLine)
				{
					SolmetorDisplayableLine line = g as SolmetorDisplayableLine;
					EasyEditLine.FitLine(line);
				}
				else if (g is SolmetorDisplayableCircle)
				{
					SolmetorDisplayableCircle circle = g as SolmetorDisplayableCircle;
					EasyEditCircle.FitCircle(circle);
				}

				// Each graphic is written back by its position in the list from GetEditGraphics.
				tool.SetEditGraphic(g.InSightGraphic, repeatIndex++);
			}
		}
		



		/// <summary>
		/// Carry out the redo action.
		/// </summary>
		public void Redo()
		{
			// Restores the post-paste snapshot over the whole sheet, then reparses so the tool
			// model matches the cells.
			mEasyBuilderSystem.PrepareForSpreadsheetChanges();
			mIsp.SendRestorePaste(mSheet, mNewSheet);
			mEasyBuilderSystem.Parse(false);
		}
		

		
		/// <summary>
		/// Carry out the undo action.
		/// </summary>
		public void Undo()
		{
			// Same as Redo, but it restores the pre-paste snapshot taken by SaveState.
			mEasyBuilderSystem.PrepareForSpreadsheetChanges();
			mIsp.SendRestorePaste(mSheet, mOldSheet);
			mEasyBuilderSystem.Parse(false);
		}
	}
}
