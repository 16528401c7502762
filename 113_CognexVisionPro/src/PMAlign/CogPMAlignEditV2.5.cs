/*
 * Handles the composite tab of the PMAlign edit control, which holds a collection of images called
 * composite data items. The code lets the user add images from a file or a folder, save, load or
 * clear the collection, run the trained pattern on every item to find its pose, and train the
 * pattern on a background task behind a cancel dialog. Two radio buttons switch between an align
 * grid and a train grid. All of this reads and writes Subject.Pattern.Composite. It also uses the
 * field mCompositeSelectedIndex, whose item has Item_Changed detached before that item is
 * replaced, cleared or removed. The code assumes the rows of gridCompositeAlign match
 * CompositeData index for index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.PMAlign.Controls.Resources;
using Cognex.VisionPro.PMAlign.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
	public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
	{

		#region// ********** PMAlign Pattern Composite Event Handler ********** 

		/// <summary>
		/// Searches every composite item's image with the trained pattern and keeps the first
		/// result's pose. It only runs when the pattern is trained. An untrained pattern gets a
		/// message box instead.
		/// </summary>
		private void btnFindAllPoses_Click(object sender, EventArgs e)
		{
			if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && Subject.Pattern.Trained)
			{
				for (int i = 0; i < Subject.Pattern.Composite.CompositeData.Count; i++)
				{
					// Cells[3] is the error column added fourth in InitializeGridCompositeAlign;
					// messages from a previous run are cleared before searching.
					gridCompositeAlign.DataGridView.Rows[i].Cells[3].Value = "";
				}
				// Poses are gathered here and copied back only after every search. An item with no
				// result or an exception keeps a null entry, so its Pose is set to null at the
				// end.
				CogTransform2DLinear[] poses = new CogTransform2DLinear[Subject.Pattern.Composite.CompositeData.Count];
				bool oldSaveMatchInfo = Subject.RunParams.SaveMatchInfo;
				Subject.RunParams.SaveMatchInfo = true;
				using (new CogWaitCursor())
				{
					for (int i = 0; i < Subject.Pattern.Composite.CompositeData.Count; i++)
					{
						try
						{
							CogPMAlignCompositeDataItem dataItem = Subject.Pattern.Composite.CompositeData[i];
							// Old alignment graphics are dropped first, so an item whose search
							// fails or throws ends up with none.
							dataItem.AlignmentFeatures = null;
							CogPMAlignResults results = Subject.Pattern.Execute(dataItem.Image, Subject.SearchRegion, Subject.RunParams);
							if (results.Count > 0)
							{
								// Only results[0] is used, even when the search returns several
								// matches.
								poses[i] = results[0].GetPose();
								CogCompositeShape compositeShape = results[0].CreateResultGraphics(CogPMAlignResultGraphicConstants.MatchRegion | CogPMAlignResultGraphicConstants.Origin | CogPMAlignResultGraphicConstants.BoundsRelTrainRegion);
								// The second child is treated as the origin axes. In its tip text,
								// the "ID = 0" label becomes the item's index, so item 3 shows "ID
								// = 3". This matches the ID column.
								if (compositeShape != null && compositeShape.Children != null && compositeShape.Children.Count >= 2)
									(compositeShape.Children[1] as CogCoordinateAxes).TipText = (compositeShape.Children[1] as CogCoordinateAxes).TipText.Replace("ID = 0", "ID = " + i.ToString());
								dataItem.AlignmentFeatures = compositeShape;
							}
							else
								gridCompositeAlign.DataGridView.Rows[i].Cells[3].Value = LocalizeString("RkPatternNotFound");
						}
						catch(Exception ex)
						{
							// A failure on one item is written to that item's row, and the loop
							// goes on with the next item.
							gridCompositeAlign.DataGridView.Rows[i].Cells[3].Value = ex.Message;
						}
					}
				}
				Subject.RunParams.SaveMatchInfo = oldSaveMatchInfo;
				for (int i = 0; i < Subject.Pattern.Composite.CompositeData.Count; i++)
				{
					Subject.Pattern.Composite.CompositeData[i].Pose = poses[i];
				}
			}
			else if (Subject != null && Subject.Pattern != null && !Subject.Pattern.Trained)
				System.Windows.Forms.MessageBox.Show(LocalizeString("RkPatternNotFound"), LocalizeString("RkTrainingError"));
		}

		/// <summary>
		/// Lets the user pick one image file and adds the 8-bit grey images it holds to the
		/// collection.
		/// </summary>
		private void btnAddImagesFromFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.Title = CogLocalizer.GetString(typeof(CogResourceKeys), "RkImageFile");
			fd.Filter = "Image Files(*.BMP;*.JPG;*.TIF;*.PNG;*.CDB;*.IDB)|*.BMP;*.JPG;*.TIF;*.PNG;*.CDB;*.IDB";
			fd.CheckFileExists = true;
			if (fd.ShowDialog() == DialogResult.OK)
			{
				using (new CogWaitCursor())
				{
					LoadImageFile(fd.FileName);
				}
			}
		}

		private void btnTrainComposite_Click(object sender, EventArgs e)
		{
			commonTrainCode();
		}

		/// <summary>
		/// The folder dialog starts in the process's current directory. The chosen folder is loaded
		/// one file at a time by LoadImageDir.
		/// </summary>
		private void btnAddImagesFromDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.Description = CogLocalizer.GetString(typeof(CogResourceKeys), "RkImageDir");
			fd.SelectedPath = Directory.GetCurrentDirectory();
			if (fd.ShowDialog() == DialogResult.OK)
			{
				using (new CogWaitCursor())
				{
					LoadImageDir(fd.SelectedPath);
				}
			}
		}

		/// <summary>
		/// Align view: brings the align grid forward and shows the find-pose buttons. It hides the
		/// training inputs and the elasticity and image-fraction columns of the train image grid,
		/// then selects the model's selected item in the align grid.
		/// </summary>
		private void radAlign_CheckedChanged(object sender, EventArgs e)
		{
			gridCompositeAlign.BringToFront();
			gridCompositeTrain.SendToBack();
			lblCompositeElasticity.Hide();
			numCompositeElasticity.Hide();
			lblImageFraction.Hide();
			numImageFraction.Hide();
			chkCompositeTimeout.Hide();
			chkCompositeIgnorePolarity.Hide();
			numCompositeTimeout.Hide();
			lblms.Hide();
			btnTrainComposite.Hide();
			btnFindAPose.Show();
			btnFindAllPoses.Show();
			gridCompositeTrainImage.DataGridView.Columns[1].Visible = false;  //Hide Elasticity Column
			gridCompositeTrainImage.DataGridView.Columns[2].Visible = false;  //Hide Image Fraction Column
			// determine if we need to keep the grid selection in sync between the grids.  If the tool
			// hasn't been created yet, we don't need to do anything.  
			if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && Subject.Pattern.Composite.CompositeData.Count > 0 && Subject.Pattern.Composite.SelectedIndex > -1)
				gridCompositeAlign.DataGridView.Rows[Subject.Pattern.Composite.SelectedIndex].Selected = true;
		}

		/// <summary>
		/// Train-and-test view: reverses the align view's changes and also shows grpItemGraphics.
		/// It selects the model's selected item in the train grid, then refreshes the composite
		/// features.
		/// </summary>
		private void radTrainAndTest_CheckedChanged(object sender, EventArgs e)
		{
			gridCompositeAlign.SendToBack();
			gridCompositeTrain.BringToFront();
			lblCompositeElasticity.Show();
			numCompositeElasticity.Show();
			lblImageFraction.Show();
			numImageFraction.Show();
			chkCompositeTimeout.Show();
			numCompositeTimeout.Show();
			chkCompositeIgnorePolarity.Show();
			lblms.Show();
			grpItemGraphics.Show();
			btnTrainComposite.Show();
			btnFindAPose.Hide();
			btnFindAllPoses.Hide();
			gridCompositeTrainImage.DataGridView.Columns[1].Visible = true;  //Show Elasticity Column
			gridCompositeTrainImage.DataGridView.Columns[2].Visible = true;  //Show Image Fraction Column
			// determine if we need to keep the grid selection in sync between the grids.  If the tool
			// hasn't been created yet, we don't need to do anything.  
			if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && Subject.Pattern.Composite.CompositeData.Count > 0 && Subject.Pattern.Composite.SelectedIndex > -1)
				gridCompositeTrain.DataGridView.Rows[Subject.Pattern.Composite.SelectedIndex].Selected = true;
			UpdateCompositeFeatures();
		}

		/// <summary>
		/// Writes the whole CompositeData collection to a .vpp file with CogSerializer. A save
		/// error is shown in a message box and changes nothing.
		/// </summary>
		private void SaveDataItemCollection(object sender, EventArgs e)
		{
			if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
			{
				SaveFileDialog fd = new SaveFileDialog();
				fd.Filter = "Files (.vpp)|*.vpp";
				fd.FileName = "PMACompositeDataCollection.vpp";
				fd.Title = LocalizeString("RkSaveCollection");;
				if (fd.ShowDialog() == DialogResult.OK)
				{
					try
					{
						CogSerializer.SaveObjectToFile(Subject.Pattern.Composite.CompositeData, fd.FileName);
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the collection with one read from a .vpp file. First it detaches Item_Changed
		/// from the tracked item so the old item no longer notifies this control. Both selected
		/// indices are then reset to -1.
		/// </summary>
		private void LoadDataItemCollection(object sender, EventArgs e)
		{
			if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
			{
				OpenFileDialog fd = new OpenFileDialog();
				fd.Filter = "Files (.vpp)|*.vpp";
				fd.Title = LocalizeString("RkLoadCollection");
				if (fd.ShowDialog() == DialogResult.OK)
				{
					try
					{
						if (Subject.Pattern.Composite.SelectedIndex > -1)
							Subject.Pattern.Composite.CompositeData[mCompositeSelectedIndex].Changed -= new CogChangedEventHandler(Item_Changed);
						mCompositeSelectedIndex = -1;
						Subject.Pattern.Composite.CompositeData = CogSerializer.LoadObjectFromFile(fd.FileName) as CogPMAlignCompositeDataItemCollection;
						Subject.Pattern.Composite.SelectedIndex = -1;
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Empties the collection after a Yes/No prompt. It detaches Item_Changed and resets the
		/// indices in the same order as loading does.
		/// </summary>
		private void ClearDataItemCollection(object sender, EventArgs e)
		{
			if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
			{
				if (System.Windows.Forms.MessageBox.Show(LocalizeString("RkClearCompositeDataCollection"), LocalizeString("RkClear"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					if (Subject.Pattern.Composite.SelectedIndex > -1)
						Subject.Pattern.Composite.CompositeData[mCompositeSelectedIndex].Changed -= new CogChangedEventHandler(Item_Changed);
					mCompositeSelectedIndex = -1;
					Subject.Pattern.Composite.CompositeData.Clear();
					Subject.Pattern.Composite.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// Reads every image in one file and adds each CogImage8Grey as a new composite item, which
		/// becomes the selected item. Other image types only raise a message.
		/// </summary>
		private void LoadImageFile(String fileName)
		{
			// GetTotalMemory(true) collects garbage before measuring. The shift by 20 turns bytes
			// into megabytes, plus one: a 250 MB heap (262,144,000 bytes) gives 251 MB to reserve.
			Int64 sizeOfGC = GC.GetTotalMemory(true);
			int sizeOfImages = (int)(1 + (sizeOfGC >> 20));
			// Declared outside the try so that both catch blocks can dispose the reservation if it
			// was made.
			System.Runtime.MemoryFailPoint mfp = null;

			try
			{
				// Estimate the amount of memory required to load the image file,
				// accounting for garbage memory.
				mfp = new System.Runtime.MemoryFailPoint(sizeOfImages);
				// Open image file and load images until it is closed
				Cognex.VisionPro.ImageFile.CogImageFileTool imageFileTool = new Cognex.VisionPro.ImageFile.CogImageFileTool();
				imageFileTool.Operator.Open(fileName, Cognex.VisionPro.ImageFile.CogImageFileModeConstants.Read);
				try
				{
				// Load all images available in the image file
				// CogImageFile only support loading 2D images, e.g. CogImage8Grey and CogImage24PlanarColor.
				for (int i = 0, iEnd = imageFileTool.Operator.Count; i < iEnd; ++i)
				{
					Cognex.VisionPro.ICogImage tmpImage = imageFileTool.Operator[i];
					if (tmpImage != null)
					{
						if (tmpImage is CogImage8Grey)
						{
							if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
							{
								using (new CogWaitCursor())
								{
									CogPMAlignCompositeDataItem tmpCompositeData = new CogPMAlignCompositeDataItem();
									tmpCompositeData.Image = tmpImage;
									Subject.Pattern.Composite.CompositeData.Add(tmpCompositeData);
									// The new item becomes the selected one, and its grid row is
									// selected. This relies on the row for the new item already
									// existing at that index.
									Subject.Pattern.Composite.SelectedIndex = Subject.Pattern.Composite.CompositeData.Count - 1;
									var gridCompositeAlign_DataGridView = this.gridCompositeAlign.DataGridView;
									gridCompositeAlign_DataGridView.Rows[Subject.Pattern.Composite.SelectedIndex].Selected = true;
								}
							}
						}
						else
							System.Windows.Forms.MessageBox.Show("~Image type not supported.", "~Load image");
					}
				}
				}
				finally
				{
					// The image file is closed in finally, so it is released even when reading an
					// image throws.
					imageFileTool.Operator.Close();
				}
				// The memory reservation is released once the file is read.
				mfp.Dispose();
			}
			catch (System.InsufficientMemoryException)
			{
				// Out of memory is reported together with the file name and then rethrown. This
				// lets LoadImageDir stop the whole folder load instead of going on to the next
				// file.
				System.Windows.Forms.MessageBox.Show("File name: " + fileName + " " +"Insufficient memory. Stopping the load operation. You may not be able to save or load the tool when this error occurs.", LocalizeString("RkCogPMAlignCtl"));
				if (mfp != null)
				{
					mfp.Dispose();
				}
				System.GC.Collect();
				throw;
			}
			catch (System.Exception ex)
			{
				// Any other error is shown and swallowed, so a folder load goes on with its next
				// file.
				System.Windows.Forms.MessageBox.Show("File name: " + fileName + " " + ex.Message, LocalizeString("RkCogPMAlignCtl"));
				if (mfp != null)
				{
					mfp.Dispose();
				}
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Loads one extension at a time, so files are added grouped in the order bmp, cdb, idb,
		/// jpg, tif, png. The .NET pattern match for three-letter extensions also picks up longer
		/// ones, such as .tiff for *.tif. An out-of-memory error rethrown by LoadImageFile ends the
		/// whole load here silently, since its message was already shown.
		/// </summary>
		private void LoadImageDir(String dirName)
		{
			try
			{
				foreach (var f in Directory.EnumerateFiles(dirName, "*.bmp"))
					LoadImageFile(f);
				foreach (var f in Directory.EnumerateFiles(dirName, "*.cdb"))
					LoadImageFile(f);
				foreach (var f in Directory.EnumerateFiles(dirName, "*.idb"))
					LoadImageFile(f);
				foreach (var f in Directory.EnumerateFiles(dirName, "*.jpg"))
					LoadImageFile(f);
				foreach (var f in Directory.EnumerateFiles(dirName, "*.tif"))
					LoadImageFile(f);
				foreach (var f in Directory.EnumerateFiles(dirName, "*.png"))
					LoadImageFile(f);
			}
			catch (System.InsufficientMemoryException)
			{
			}
		}

		#endregion event handlers

		#region Control Framework

		/// <summary>
		/// When the subject is not in use, the three composite grids have their electric indicators
		/// turned off after the base handling. When it is in use, they keep whatever the base set.
		/// </summary>
		protected override void ShowElectricIndicatorsChanged()
		{
			base.ShowElectricIndicatorsChanged();
			base.AssertSafe();

			if (SubjectInUse)
				return;
			this.gridCompositeAlign.ShowElectricIndicators = false;
			this.gridCompositeTrain.ShowElectricIndicators = false;
			this.gridCompositeTrainImage.ShowElectricIndicators = false;
		}

		/// <summary>
		/// Trains the pattern on a thread-pool task while a modal cancel dialog is shown. Any
		/// exception from the task is turned into a message box, and nothing propagates to the
		/// caller.
		/// </summary>
		private void commonTrainCode()
		{
			try
			{
				CogCancellationToken cancelToken = new CogCancellationToken();
				System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Factory.StartNew(() =>
				{
					// Runs on the worker thread before Train, so the token is set up on the thread
					// that does the training.
					cancelToken.InitializeCurrentThread();
					Pattern.Train();
				});
				CogCancelDialog cancelDlg = new CogCancelDialog("Training...", task, cancelToken);
				cancelDlg.ShowDialog();
				cancelDlg.Dispose();
				// The train grid is refreshed before the task's error is examined.
				gridCompositeTrain.Refresh(); // Fix problem with train error message not showing up.
				cancelToken.Dispose();

				string taskException = "";
				Exception updatedException = null;
				// The task's AggregateException is inspected, and only its first inner exception
				// is reported.
				if ((task.Exception != null) && (task.Exception.InnerExceptions != null) && (task.Exception.InnerExceptions[0] != null))
				{
					taskException = task.Exception.InnerExceptions[0].Message;
					updatedException = task.Exception.InnerExceptions[0];
					// A timeout is recognised by the localized timeout text appearing in the
					// message. It is reworded because the same exception comes from either a
					// timeout or a cancel.
					if (taskException.Contains(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogTimeoutExpiredException")))
					{
						taskException = "Either a timeout or a cancel has occured.";
						updatedException = new Cognex.VisionPro.Exceptions.CogTimeoutExpiredException(taskException);
					}
				}
				task.Dispose();
				// The wrapper thrown here is caught by the catch below, so the only effect is a
				// message box showing taskException.
				if (updatedException != null)
					throw new Exception(taskException, updatedException);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, LocalizeString("RkCogPMAlignCtl"));
			}

		}
		/// <summary>
		/// Makes the given row the only selected row. It moves the current cell into that row while
		/// keeping the current column. It does nothing if the row's grid is gone or disposed.
		/// </summary>
		private void ConcludeToolStripHandler(DataGridViewRow row)
		{
			// Upon concluding the the tool strip is clicked, set the selected grid row(s) to the row that is currently in focus.
			if ((row.DataGridView != null) && (!row.DataGridView.IsDisposed))
			{
				row.DataGridView.ClearSelection();
				row.Selected = true;
				Point cellAddress = row.DataGridView.CurrentCellAddress;
				row.DataGridView.CurrentCell = row.Cells[cellAddress.X];
			}
		}


		#endregion Control Framework

		/// <summary>
		/// Makes a bitmap that fits inside the given box while keeping the aspect ratio. For
		/// example, a 640x480 image in a 100x40 box gives factors 0.156 and 0.083. The smaller one
		/// is used, so the result is 53x40.
		/// </summary>
		private Bitmap BitmapFromImage(ICogImage aSrcImage, int iDstWidth, int iDstHeight)
		{
			Bitmap dstMap = null;

			// Get the source dimensions.
			int width = aSrcImage.Width;
			// Widths and heights below 1 are clamped to 1 so the scale divisions never divide by
			// zero.
			if (width < 1) width = 1;
			int height = aSrcImage.Height;
			if (height < 1) height = 1;

			// Determine minimum factor for scale.
			double wFactor = (double)iDstWidth / (double)width;
			double hFactor = (double)iDstHeight / (double)height;
			double factor = wFactor < hFactor ? wFactor : hFactor;

			// Get new width and new height.
			int wScale = (int)(factor * width + 0.5);
			int hScale = (int)(factor * height + 0.5);
			// Images under 5 pixels on either side are scaled by the GDI+ Bitmap constructor, and
			// larger ones by ScaleImage. The temporary full-size bitmap is disposed by the using
			// block.
			if (width < 5 || height < 5)
			{
				using (Bitmap bmap = aSrcImage.ToBitmap())
					dstMap = new Bitmap(bmap, new Size(wScale, hScale));
			}
			else
			{
				ICogImage iiSrcImage = aSrcImage;
				ICogImage iiDstImage = iiSrcImage.ScaleImage(wScale, hScale);
				dstMap = iiDstImage.ToBitmap();
			}
			return dstMap;
		}

		/// <summary>
		/// Only moves the notification onto the UI thread; it does nothing else there.
		/// </summary>
		private void PatternComposite_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(PatternComposite_Changed), new object[] { sender, e });
				return;
			}
		}

		private void InitializeCompositeTab()
		{
			// Hooks PatternComposite_Changed to a change gate on the Pattern.Composite path.
			CreateGate(new string[] { "Pattern.Composite" }).Changed += new CogChangedEventHandler(PatternComposite_Changed);
		}

		/// <summary>
		/// Sets up the align grid. It wires the remove button and disables the tool strip while the
		/// subject is in use, and adds the add-image menu. It puts Save, Load and Reset buttons on
		/// each ToolStrip inside the grid and builds four columns. Other code uses those columns by
		/// index: 0 for the row ID and 3 for error text.
		/// </summary>
		private void InitializeGridCompositeAlign()
		{
			gridCompositeAlign.ToolStripItemRemoveClicked += this.gridCompositeAlign_ToolStripItemRemoveClicked;

			this.RefreshGridCompositeAlignEnablement();

			// Additional Menu

			gridCompositeAlign.AdditionMenu = CreateAdditionMenuGridCompositeAlign();
			gridCompositeAlign.MoveDownButtonVisible = false;
			gridCompositeAlign.MoveUpButtonVisible = false;

			foreach(System.Windows.Forms.Control control in this.gridCompositeAlign.Controls)
			{
				if (control is ToolStrip)
				{
					ToolStripButton tsbSave = new ToolStripButton();
					tsbSave.Click += new System.EventHandler(this.SaveDataItemCollection);
					tsbSave.ToolTipText = "Save Data Item Collection";
					tsbSave.Image = Properties.Resources.SaveAs;
					((ToolStrip)control).Items.Add(tsbSave);

					ToolStripButton tsbLoad= new ToolStripButton();
					tsbLoad.Click += new System.EventHandler(this.LoadDataItemCollection);
					tsbLoad.ToolTipText = "Load Data Item Collection";
					tsbLoad.Image = Properties.Resources.FileOpen;
					((ToolStrip)control).Items.Add(tsbLoad);

					ToolStripButton tsbClear= new ToolStripButton();
					tsbClear.Click += new System.EventHandler(this.ClearDataItemCollection);
					tsbClear.ToolTipText = "Reset Data Item Collection";
					tsbClear.Image = imlButtons.Images[7];
					((ToolStrip)control).Items.Add(tsbClear);
				}

			}
			#region ID column
			DataGridViewColumn column1 = new DataGridViewTextBoxColumn();
			column1.HeaderText = LocalizeString("RkGridID");
			column1.ToolTipText = LocalizeString("RkGridIDTip");
			column1.ReadOnly = true;
			column1.Width = 40;
			column1.ValueType = typeof(int);
			column1.SortMode = DataGridViewColumnSortMode.NotSortable;
			column1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			column1.CellTemplate.Style.BackColor = SystemColors.Control;
			column1.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			column1.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			// The ID column is frozen so it stays visible when the grid scrolls sideways.
			column1.Frozen = true;
			#endregion
			#region image column
			DataGridViewImageColumn column2 = new DataGridViewImageColumn();
			column2.HeaderText = LocalizeString("RkGridImage");
			column2.ToolTipText = LocalizeString("RkGridImageTip");
			column2.Width = 100;
			column2.ReadOnly = true;
			column2.SortMode = DataGridViewColumnSortMode.NotSortable;
			column2.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			#endregion
			#region pattern found column
			CogGridViewTextBoxColumn column3 = new CogGridViewTextBoxColumn();
			column3.HeaderText = LocalizeString("RkGridPatternFound");
			// Bound to each item's Pose, which btnFindAllPoses writes, so found poses show here.
			column3.Path = "Pose";
			column3.ToolTipText = LocalizeString("RkGridPatternFoundTip");
			column3.ReadOnly = true;
			column3.Electric = false;
			column3.ElectricIconHidden = true;
			column3.Width = 100;
			column3.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			column3.SubjectInUseMode = CogSubjectInUseModeConstants.AllowRead;
			column3.SortMode = DataGridViewColumnSortMode.NotSortable;
			column3.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			column3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			#endregion
			#region error column
			CogGridViewTextBoxColumn column4 = new CogGridViewTextBoxColumn();
			column4.HeaderText = LocalizeString("RkGridError");
			// The error column shows what btnFindAllPoses writes straight into Cells[3].
			column4.Path = "";
			column4.ReadOnly = true;
			column4.ToolTipText = LocalizeString("RkGridErrorTip");
			column4.Electric = false;
			column4.ElectricIconHidden = true;
			column4.Width = 200;
			column4.SubjectInUseMode = CogSubjectInUseModeConstants.AllowRead;
			column4.SortMode = DataGridViewColumnSortMode.NotSortable;
			column4.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			column4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			column4.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			#endregion

			DataGridView dataGridView = this.gridCompositeAlign.DataGridView;
			dataGridView.CellFormatting += this.gridCompositeAlign_CellFormatting;
			dataGridView.RowHeadersVisible = false;
			dataGridView.MultiSelect = false;
			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.ShowCellToolTips = false;
			dataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
			dataGridView.Columns.Add(column1);
			dataGridView.Columns.Add(column2);
			dataGridView.Columns.Add(column3);
			dataGridView.Columns.Add(column4);
			dataGridView.RowTemplate.Height = 40;
			dataGridView.RowTemplate.MinimumHeight = 18;

			// These handlers are attached after the columns exist, because renumbering writes to
			// Cells[0].
			dataGridView.RowsAdded += this.gridCompositeAlign_RowsAdded;
			dataGridView.RowsRemoved += this.gridCompositeAlign_RowsRemoved;
			dataGridView.SelectionChanged += this.gridCompositeAlign_SelectionChanged;

			RegisterComponent(gridCompositeAlign);
			// Ties the grid to the Pattern.Composite.CompositeData path.
			RegisterSubcontrolPath(gridCompositeAlign, "Pattern.Composite.CompositeData");
		}

		//Add File Menu
		private ContextMenuStrip CreateAdditionMenuGridCompositeAlign()
		{
			// Drop-down for the grid's add button: grab the input image, add images from a file,
			// or add images from a folder.
			ContextMenuStrip cm = new ContextMenuStrip();
			cm.ShowImageMargin = false;
			cm.Items.Add("Grab Input Image", null, btnGrabInputImage_Click);
			cm.Items.Add("Add Images From a File", null, this.btnAddImagesFromFile_Click);
			cm.Items.Add("Add Images From a Folder", null, this.btnAddImagesFromDir_Click);
			return cm;
		}


		/// <summary>
		/// Writes each row's index into the ID column, so IDs close up after a removal: removing ID
		/// 1 of 0, 1, 2 leaves 0, 1.
		/// </summary>
		private void PopulateGridCompositeAlignNumColumn()
		{
			DataGridView dataGridView = this.gridCompositeAlign.DataGridView;
			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				row.Cells[0].Value = row.Index;
			}
		}

		/// <summary>
		/// The align grid's tool strip is disabled whenever the subject is in use.
		/// </summary>
		private void RefreshGridCompositeAlignEnablement()
		{
			this.gridCompositeAlign.ForceDisableToolStrip = base.SubjectInUse;
		}

		/// <summary>
		/// Removes the selected item when exactly one row is selected and the user confirms. The
		/// item after it becomes the selection, or the one before it if the last item was removed.
		/// Removing index 2 of 3 selects 1, and removing the only item leaves -1 with nothing
		/// selected.
		/// </summary>
		private void gridCompositeAlign_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			base.AssertSafe();
			DataGridView dataGridView = this.gridCompositeAlign.DataGridView;
			if (dataGridView.SelectedRows.Count == 1)
			{
				if (System.Windows.Forms.MessageBox.Show(LocalizeString("RkDeleteCompositeDataItem"), LocalizeString("RkDelete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					int idx = dataGridView.SelectedRows[0].Index;
					// Item_Changed is detached from the tracked item before removal, and the
					// tracked index is reset.
					Subject.Pattern.Composite.CompositeData[mCompositeSelectedIndex].Changed -= new CogChangedEventHandler(Item_Changed);
					mCompositeSelectedIndex = -1;
					Subject.Pattern.Composite.CompositeData.RemoveAt(idx);
					if (idx >= Subject.Pattern.Composite.CompositeData.Count)
						idx--;
					Subject.Pattern.Composite.SelectedIndex = idx;
					if (idx > -1)
					{
						dataGridView.Rows[idx].Selected = true;
						// Both grids get the same selection so that they stay in step.
						gridCompositeTrain.DataGridView.Rows[idx].Selected = true;
					}
					// remove errorProvider icon on electric items
					if (mElectricProvider.Active && (mPropertyProvider.ExecuteElectricDelegate != null))
						mPropertyProvider.ExecuteElectricDelegate();
				}
			}
			// Cancel is set in every path, including a No answer. The grid's own removal is
			// therefore cancelled, and removal only happens through the code above.
			e.Cancel = true;
		}

		private void gridCompositeAlign_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// Rows added by the collection get fresh IDs.
			this.PopulateGridCompositeAlignNumColumn();
			base.AssertSafe();
		}

		private void gridCompositeAlign_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			this.PopulateGridCompositeAlignNumColumn();
		}

		/// <summary>
		/// Copies the align grid's selected row index into the model's SelectedIndex and clears the
		/// train image grid's selection. Calls from other threads are first marshalled onto the UI
		/// thread.
		/// </summary>
		private void gridCompositeAlign_SelectionChanged(object sender, System.EventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new System.EventHandler(this.gridCompositeAlign_SelectionChanged), new object[] { sender, e });
				return;
			}
			var gridCompositeAlign_DataGridView = this.gridCompositeAlign.DataGridView;
			CogGridViewRow row = gridCompositeAlign_DataGridView.SelectedRows.Count > 0 ? gridCompositeAlign_DataGridView.SelectedRows[0] as CogGridViewRow : null;
			object item = row != null ? row.Item : null;
			// While the subject is in use, a change of grid selection leaves the model unchanged.
			if (!SubjectInUse)
			{
				if (gridCompositeAlign_DataGridView.SelectedRows.Count > 0)
				{
					Subject.Pattern.Composite.SelectedIndex = gridCompositeAlign_DataGridView.SelectedRows[0].Index;
					gridCompositeTrainImage.DataGridView.ClearSelection();
				}
			}
		}
	}
}
