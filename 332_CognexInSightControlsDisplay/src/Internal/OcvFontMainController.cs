/*
 * Drives the font-training view of a verification tool by keeping a local trainer of characters
 * (models) and their instances and showing them as a tree and a list of thumbnails. The tree has a
 * root node named after the font and one child per character, and the list shows either every
 * model or one character's model followed by its instances. Selection is shared state held in
 * mSelectedNode, mCharacterIsSelected, mSelectedCharacter (a label that is looked up again on each
 * use) and mSelectedInstance, where -1 means the model rather than an instance. The expected order
 * is: set InSight, then Initialize, then the view events, then OnClose, which finishes the trainer
 * and sends OK or cancel with the last expression received. Most edits follow the same pattern:
 * change the trainer, RebuildTree, select the node again, then UpdateCharDisplay(true).
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Explorer.Resources;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;

//*************************************************************************************
// Controller class for OcvFontMainDialogControl.  This class contains the logic for
// controlling the verification training model gui.  
//*************************************************************************************

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class OcvFontMainController
	{
		/// <summary>
		/// Upper bound on the character count checked by RelabelCharacterInstance, which refuses to
		/// move an instance to a new label when 64 characters already exist and that label is not
		/// one of them.
		/// </summary>
		private static int MaximumOcvFontCharacters = 64;

		#region Member Variables

		private IOcvFontMainView mView;
		private SolmetorInSight mInSight;
		
		private SolmetorInSightDisplay mDisplay;

		private SolmetorCellLocation mCurrentCell;

		/// <summary>
		/// When false, UpdateCharDisplay skips the character lookup and shows the whole-font state,
		/// so mSelectedCharacter is ignored while this flag is off.
		/// </summary>
		internal bool mCharacterIsSelected;

		// member variables to govern the selection behavior of the character displays
		internal char mSelectedCharacter = '0';
		/// <summary>
		/// The node whose contents the list shows: null leaves the list empty, mRootNode lists
		/// every model, and any other node lists one character's model and instances.
		/// </summary>
		private TreeNode mSelectedNode;
		/// <summary>
		/// -1 selects the model of mSelectedCharacter; any other value is passed to that
		/// character's GetInstance, so it must be a valid instance index.
		/// </summary>
		internal int mSelectedInstance = -1;

		// local copy of the current ocv font training data
		private SolmetorOcvFontTrainer mOcvFontTrainer = new SolmetorOcvFontTrainer();

		// objects which wrap the list display
		private TreeNode mRootNode = new TreeNode(Strings.OcvFontMainRootNode());
		/// <summary>
		/// Holds the character being added by the GetModelTree loop; after a tree build it refers
		/// to the last character added.
		/// </summary>
		private SolmetorOcvFontTrainer.Character mModelCharacter;//current selected character model
		private SolmetorOcvFontTrainer.Character selectedCharacterObjInTree;
		/// <summary>
		/// Thumbnails are drawn into 24x24 cells, and each list item refers to its thumbnail by its
		/// position in this list.
		/// </summary>
		private ImageList mLargeImages = new ImageList();
		/// <summary>
		/// Items appear here in the same order they are added to the view, so the view index passed
		/// to OnListItemChanged and OnListDoubleClick can index this list directly.
		/// RebuildCharDisplays clears both together to keep them in step.
		/// </summary>
		private ArrayList mItemList = new ArrayList();

		#endregion

		#region Constructor

		/// <summary>
		/// Only stores the view and sets the thumbnail size; the trainer is not loaded until
		/// Initialize.
		/// </summary>
		public OcvFontMainController(IOcvFontMainView iControl)
		{
			mView = iControl;
			mLargeImages.ImageSize = new Size(24,24);
		}

		#endregion // Constructor

		#region Enums

		/// <summary>
		/// Arguments for SetTreeIcon describing the open/closed and enabled/disabled state of a
		/// node; TreeFolderUnknown in either argument means that state is worked out inside
		/// SetTreeIcon.
		/// </summary>
		[ System.Runtime.InteropServices.ComVisible(false) ]
		public enum OcvTreeAttributes
		{
			TreeOpenFolder            =    0,
			TreeClosedFolder          =    1,
			TreeFolderEnabled         =    2,
			TreeFolderDisabled        =    3,
			TreeFontFolderEnabled     =    4,
			TreeFontFolderDisabled    =    5,
			TreeFolderUnknown         =    6
		};

		/// <summary>
		/// These values are cast to int and stored in ImageIndex and SelectedImageIndex, so each
		/// one is used as an image position in the tree's image list.
		/// </summary>
		[ System.Runtime.InteropServices.ComVisible(false) ]
		public enum OcvControlTreeIcon
		{
			FolderOpen                =    0,
			FolderOpenDisabled        =    1,
			FolderClosed              =    2,
			FolderClosedDisabled      =    3,
			FontFolderOpen            =    4,
			FontFolderClosed          =    5
		};
		#endregion // enums

		#region Members

		public SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			// Unsubscribes from the previous sensor before subscribing to the new one, so
			// switching sensors does not leave handlers on the old one or attach them twice.
			// Removal with a new delegate works because delegates for the same method and target
			// compare equal.
			set
			{
				if( mInSight != null )
				{
					SolmetorIspClient isp = mInSight.GetInternalIsp();
					isp.Expression -= new ExpressionEventHandler( HandleExpression );
					mInSight.ResultsChanged -= new System.EventHandler(HandleInSight_ResultsChanged);
				}

				mInSight = value;
				// The trainer is given the same sensor, so it talks to the same connection as this
				// controller.
				mOcvFontTrainer.InSight = value;

				if( mInSight != null )
				{
					SolmetorIspClient isp = mInSight.GetInternalIsp();
					isp.Expression += new ExpressionEventHandler( HandleExpression );
					mInSight.ResultsChanged += new System.EventHandler(HandleInSight_ResultsChanged);
					
					// Seeds the last-seen image so that the first ResultsChanged carrying the same
					// image does not trigger a run.
					if (mInSight.Results != null)
					{
						mCurrentSolmetorImage = mInSight.Results.Image;
					}
				}
			}
		}

		/// <summary>
		/// The last image seen; HandleInSight_ResultsChanged compares each incoming image with it
		/// using Equals.
		/// </summary>
		SolmetorImage mCurrentSolmetorImage = null;

		// <summary>
		// Handle ResultsChanged
		// </summary>
		private void HandleInSight_ResultsChanged(object sender, System.EventArgs e)
		{

			// Reruns the single-run expression only when a non-null image arrives that differs
			// from the last one. Null results or a null image leave mCurrentSolmetorImage as it
			// was, so the next real image is compared with the older one.
			if (mInSight != null)
			{
			    if (mInSight.Results != null)
				{
					SolmetorImage img = mInSight.Results.Image;

					// Only update if the image has changed
					if( img != null )
					{
						if (mCurrentSolmetorImage == null || !mCurrentSolmetorImage.Equals(img))
						{
							// Sends the latest expression stored by HandleExpression; before any
							// Expression event has arrived, mExpression is null.
							this.InSight.GetInternalIsp().SendRunSingleRun( this.mExpression, false, true );

							mCurrentSolmetorImage = img;
						}
					}
				}

			}
		}

		/// <summary>
		/// The expression text stored here is later sent with the run-single run and OK messages
		/// and handed to the child dialogs.
		/// </summary>
		private void HandleExpression( object sender, ExpressionEventArgs e )
		{
			mExpression = e.Expression.Expression;
		}

		public SolmetorInSightDisplay Display
		{
			get
			{
				return mDisplay;
			}
			set
			{
				mDisplay = value;
			}
		}

		private string mExpression;

		/// <summary>
		/// The run-single init for the cell is sent first, and communication failures are swallowed
		/// so the dialog can still open. Loading the trainer and filling the GUI happen only when a
		/// sensor is set.
		/// </summary>
		public void Initialize( SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName )
		{
			mCurrentCell = currentCell;

			try
			{
				if( mInSight != null )
				{
					this.InSight.GetInternalIsp().SendRunSingleInit( currentCell, expr );
				}
			}
			catch( SolmetorCommunicationException )
			{
			}

			if( mInSight != null )
			{
				mOcvFontTrainer.Init();
				InitializeOcvControlGui();
			}
		}

		public SolmetorOcvFontTrainer OcvFontTrainer
		{
			get
			{
				return mOcvFontTrainer;
			}
		}

		/// <summary>
		/// Its level decides whether the selection and relabel handlers write trace output.
		/// </summary>
		System.Diagnostics.TraceSwitch mSwitch = new TraceSwitch("OcvFontMainController", "Trace Level");

		/// <summary>
		/// Finishes the trainer, shows the grid again, then sends OK with the cell and the latest
		/// expression, or cancel for any other result. Not-connected exceptions are swallowed in
		/// both steps so closing always completes, and the wait cursor is reset before the messages
		/// are sent.
		/// </summary>
		public void OnClose(DialogResult dialogResult)
		{
			mView.CurrentCursor = Cursors.WaitCursor;

			try
			{
				if( mOcvFontTrainer != null )
				{
					mOcvFontTrainer.Finish( true );
				}
			}
			catch( SolmetorNotConnectedException )
			{
			}

			mView.CurrentCursor = Cursors.Default;

			if( mDisplay != null )
			{
				mDisplay.ShowGrid = true;
			}

			try
			{
				if( this.InSight != null )
				{
					if (dialogResult == DialogResult.OK)
					{
						this.InSight.GetInternalIsp().SendRunSingleOK( mCurrentCell, mExpression );
					}
					else
					{
						this.InSight.GetInternalIsp().SendRunSingleCancel();
					}
				}
			}
			catch( SolmetorNotConnectedException )
			{
			}
		}

		#endregion // Members

		#region Generic GUI event handlers

		// indicates that gui initialization is in progress.
		private bool mGuiInitializationInProgress;

		/// <summary>
		/// The flag is raised first because setting the font name and polarity on the view can fire
		/// OnFontNameChanged and OnPolarityChanged, and those must not write the values straight
		/// back into the trainer. An empty font name is replaced by the default name from the
		/// resources before it is shown.
		/// </summary>
		private void InitializeOcvControlGui()
		{
			mGuiInitializationInProgress = true;

			if( mOcvFontTrainer.GetFontName().Equals("") )
			{
				mOcvFontTrainer.SetFontName(GlobalResources.GetString("DefaultOcvFontName"));
			}

			// initialize gui font name display
			mView.FontName = mOcvFontTrainer.GetFontName();
			UpdateTreeFontName(mOcvFontTrainer.GetFontName());

			// initialize gui from font training model
			mView.UseDarkOnLightPolarity = mOcvFontTrainer.GetFontPolarity().Equals(OcvFontPolarity.DarkOnLight);
			// Each checkbox is set from its own comparison, so a polarity that is neither value
			// leaves both unchecked.
			mView.UseLightOnDarkPolaity = mOcvFontTrainer.GetFontPolarity().Equals(OcvFontPolarity.LightOnDark);

			// initialize tree display
			InitTree();
			// The root gets font-folder icons after InitTree has built the children, which use the
			// plain folder icons.
			mRootNode.ImageIndex = (int)OcvControlTreeIcon.FontFolderClosed;
			mRootNode.SelectedImageIndex = (int)OcvControlTreeIcon.FontFolderOpen;

			// initialize the selected char display
			UpdateCharDisplay(true);

			mGuiInitializationInProgress = false;
		}

		/// <summary>
		/// Polarity can only be changed while no characters are trained; one trained character
		/// locks it.
		/// </summary>
		private void SetPolarityGroupBoxState()
		{
			if (mOcvFontTrainer.GetCharacterCount() > 0)
			{
				mView.EnablePolarityGroupBox = false;
			}
			else
			{
				mView.EnablePolarityGroupBox = true;
			}
		}

		private void SetDeleteAllButtonState()
		{
			if (mOcvFontTrainer.GetCharacterCount() > 0)
			{
				mView.DeleteAllEnabled = true;
			}
			else
			{
				mView.DeleteAllEnabled = false;
			}
		}

		private void SetGUIEnabledStates()
		{
			SetPolarityGroupBoxState();
			SetDeleteAllButtonState();
		}

		#endregion // Generic GUI event handlers

		#region Character display

		/// <summary>
		/// With no character, the delete, relabel and enable controls are disabled, and the enable
		/// checkbox shows the whole font: checked when all or some characters are enabled. With a
		/// model selected it shows the character's state; with an instance selected it shows the
		/// instance's own flag. The selected image is replaced only by a non-null image, so a null
		/// image keeps the previous picture.
		/// </summary>
		private void UpdateSelectionDisplayAndSetEnabledStates( SolmetorOcvFontTrainer.Character curChar )
		{
			if( curChar == null )
			{
				mView.DeleteEnabled = false;
				mView.RelabelEnabled = false;
				mView.EnableCheckboxEnabled = false;
				mView.SelectedImage = null;

				if( mOcvFontTrainer.GetEnabledState().Equals(OcvCharacterEnableState.AllEnabled) ||
					mOcvFontTrainer.GetEnabledState().Equals(OcvCharacterEnableState.SomeEnabled))
				{
					mView.EnableModelOrInstance = true;
				}
				else
				{
					mView.EnableModelOrInstance = false;
				}
			}
			else
			{
				ISolmetorImageBuffer img;

				if (mSelectedInstance < 0)
				{
					// model selected
					img = curChar.GetImage();
					if ( img != null)
					{
						mView.SelectedImage = img;
					}

					mView.DeleteEnabled = true;
					mView.RelabelEnabled = true;
					mView.EnableCheckboxEnabled = true;

					if( curChar.GetEnabledState().Equals(OcvCharacterEnableState.AllEnabled) ||
						curChar.GetEnabledState().Equals(OcvCharacterEnableState.SomeEnabled))
					{
						mView.EnableModelOrInstance = true;
					}
					else
					{
						mView.EnableModelOrInstance = false;
					}
				}
				else
				{
					// an instance of a model is selected
					SolmetorOcvFontTrainer.Instance curInstance = curChar.GetInstance(mSelectedInstance);
					img = curInstance.GetImage();
					if (img != null)
					{
						mView.SelectedImage = img;
					}

					mView.EnableCheckboxEnabled = true;
					mView.EnableModelOrInstance = curInstance.GetEnabled();
					mView.DeleteEnabled = true;
					mView.RelabelEnabled = true;
				}
			}
		}

		/// <summary>
		/// The view list, mItemList and the thumbnails are cleared together so their indexes stay
		/// aligned, and a null node leaves the list empty. The root view lists each character as
		/// "label:count" and sets no selection. A character view lists the model first as "label:*"
		/// at index 0, then each instance as "label:index".
		/// </summary>
		private void RebuildCharDisplays(SolmetorOcvFontTrainer.Character curChar)
		{
			int currentItem = 0;

			mView.ClearListItems();
			mItemList.Clear();
			mLargeImages.Images.Clear();
			mView.LargeImages = mLargeImages;

			if( mSelectedNode == null )
			{
				return;
			}
			
			// The enable-state calls use the index of the item just added to mItemList, which
			// matches the view index even when a character gets no item.
			if( mSelectedNode == mRootNode )
			{
				// build a list of the models for each character
				for( int z = 0; z < mOcvFontTrainer.GetCharacterCount(); ++z )
				{
					SolmetorOcvFontTrainer.Character character = mOcvFontTrainer.GetCharacter(z);
					if( character != null )
					{
						ListViewItem modelListItem = AddListItem( character.GetImage(), character.GetLabel() + Strings.NL(":") + character.GetInstanceCount(), character );
						if( modelListItem != null )
						{
							mView.AddListItem( modelListItem );
							if(character.GetEnabledState() == OcvCharacterEnableState.AllEnabled || character.GetEnabledState() == OcvCharacterEnableState.SomeEnabled )
							{
								mView.SetListItemFontEnableState(mItemList.Count - 1,true);
							}
							else
							{
								mView.SetListItemFontEnableState(mItemList.Count - 1,false);
							}
						}
					}
				}
			}
			else
			{		
				// build a list of the selected character's instances
				if( mSelectedInstance == -1 )
				{
					currentItem = 0;
				}
				else
				{
					// This is a first guess that assumes every instance before the selected one
					// got an item. The loop below replaces it with the real position. For example,
					// if mSelectedInstance is 2 and instance 0 has no image, the guess is 3 but
					// instance 2 ends up at position 2.
					currentItem = mSelectedInstance + 1;
				}

				// Relies on curChar being non-null whenever a character node is selected. If the
				// model has no image, nothing is added at all and no selection is set.
				ListViewItem modelListItem = AddListItem( curChar.GetImage(), curChar.GetLabel() + Strings.NL(":*"), curChar );

				if( modelListItem != null )
				{
					mView.AddListItem( modelListItem );

					if (curChar.GetEnabledState() == OcvCharacterEnableState.AllEnabled || curChar.GetEnabledState() == OcvCharacterEnableState.SomeEnabled)
					{
						mView.SetListItemFontEnableState(0, true);
					}
					else
					{
						mView.SetListItemFontEnableState(0, false);
					}
					
					for (int z = 0; z < curChar.GetInstanceCount(); ++z)
					{
						SolmetorOcvFontTrainer.Instance instance = curChar.GetInstance(z);
						if (instance != null)
						{
							ListViewItem instListItem = AddListItem(instance.GetImage(), instance.GetLabel() + Strings.NL(":") + z, instance);
							if (instListItem != null)
							{
								mView.AddListItem(instListItem);
								if (z == mSelectedInstance)
								{
									currentItem = mItemList.Count - 1;
								}
								if (instance.GetEnabled())
								{
									mView.SetListItemFontEnableState(mItemList.Count - 1, true);
								}
								else
								{
									mView.SetListItemFontEnableState(mItemList.Count - 1, false);
								}
							}
						}
					}
					mView.SelectedItemIndex = currentItem;
				}
			}
		}
		
		// determine the currently selected tree node and draw it
		public void SetSelectedTreeNode()
		{
			// Searches only the root's direct children for the node whose Tag equals the character
			// labelled mSelectedCharacter. If no node matches, mSelectedNode keeps its previous
			// value and the view selection is not changed.
			for( int i = 0; i < mRootNode.GetNodeCount(false); i++ )
			{
				if( mRootNode.Nodes[i].Tag.Equals( mOcvFontTrainer.GetCharacter( mSelectedCharacter ) ) )
				{
					mSelectedNode = mRootNode.Nodes[i];
					mView.SelectedTreeNode = mSelectedNode;
					break;
				}
			}
		}
		
		/// <summary>
		/// Passing false refreshes only the detail controls, so a single click in the list does not
		/// rebuild the list under the user. Passing true also rebuilds the list for mSelectedNode.
		/// </summary>
		internal void UpdateCharDisplay( bool bNeedToRebuildChars )
		{
			SetGUIEnabledStates();

			SolmetorOcvFontTrainer.Character curChar = null;

			if( mCharacterIsSelected)
			{
				curChar = mOcvFontTrainer.GetCharacter( mSelectedCharacter);
			}

			UpdateSelectionDisplayAndSetEnabledStates( curChar );

			if( bNeedToRebuildChars == true )
			{
				RebuildCharDisplays( curChar );
			}
		}

		/// <summary>
		/// A null buffer returns null and adds nothing, and callers skip that item. Otherwise the
		/// image is letterboxed into a cell, and the returned item is already in mItemList, so the
		/// caller must add it to the view straight away to keep the indexes in step.
		/// </summary>
		internal ListViewItem AddListItem(ISolmetorImageBuffer imagebufferbitmap, string label, object tagObject )
		{
			int imageNumber = -1;

			if( imagebufferbitmap == null )
			{
				return null;
			}

			// Cache images into image list
			Image image;
			image = imagebufferbitmap.ToBitmap();

			Image img = new Bitmap(mLargeImages.ImageSize.Width,mLargeImages.ImageSize.Height);
			Graphics g = Graphics.FromImage(img);

			// Calculate in which dimension the image should be scaled
			double scaleX = (double)mLargeImages.ImageSize.Width/(double)image.Width;
			double scaleY = (double)mLargeImages.ImageSize.Height/(double)image.Height;

			// smaller scale factor will result in an image which will keep it's aspect ration when scaled
			// and center it in the cell
			if( scaleX < scaleY )
			{
				// For example, a 48x12 image gives scaleX 0.5 and scaleY 2. The height becomes 6
				// and the top edge (24-6)/2 = 9, so the image is drawn at 0,9 with size 24x6.
				int scaledHeight = (int)(image.Height * scaleX);
				Rectangle rect = new Rectangle(0,(mLargeImages.ImageSize.Height - scaledHeight)/2, mLargeImages.ImageSize.Width,scaledHeight);
				g.DrawImage(image,rect);
			}
			else
			{
				int scaledWidth = (int)(image.Width * scaleY);
				Rectangle rect = new Rectangle((mLargeImages.ImageSize.Width - scaledWidth)/2,0,scaledWidth,mLargeImages.ImageSize.Height);
				g.DrawImage(image,rect);
			}
			
			// The source bitmap and the graphics are disposed here; the thumbnail in img stays
			// alive because the image list keeps it.
			g.Dispose();
			image.Dispose();

			mLargeImages.Images.Add(img);
			imageNumber = mLargeImages.Images.Count - 1;
			
			ListViewItem trainerImageItem = new ListViewItem(label, imageNumber);
			trainerImageItem.Tag = tagObject;
			mItemList.Add( trainerImageItem );

			return trainerImageItem;
		}

		/// <summary>
		/// Returns the buffer's bitmap as it is, with no resizing.
		/// </summary>
		private Image ScaleSelectedImage( ISolmetorImageBuffer imagebufferbitmap )
		{
			Image image = imagebufferbitmap.ToBitmap();

			return image;
		}

		#endregion // Character display

		#region Tree control

		/// <summary>
		/// Builds the nodes and hands the view the root and the selected node, which GetModelTree
		/// has just set to the root.
		/// </summary>
		public void InitTree()
		{
			GetModelTree();
			mView.InitTree( mRootNode, mSelectedNode );
		}

		/// <summary>
		/// The root is detached from its current tree so the view can add it again. GetModelTree
		/// resets mSelectedNode to the root, so callers that want a character node selected call
		/// SetSelectedTreeNode afterwards.
		/// </summary>
		public void RebuildTree()
		{
			mRootNode.Nodes.Clear();
			mRootNode.Remove();
			GetModelTree();
			mView.InitTree( mRootNode, mSelectedNode );
		}

		private void GetModelTree()
		{
			mRootNode.Expand();
			
			mSelectedNode = mRootNode;
			
			// load each character which has been trained
			for( int i = 0; i < mOcvFontTrainer.GetCharacterCount(); i++ )
			{
				mModelCharacter = mOcvFontTrainer.GetCharacter( i );
				// add the current character to the tree with the appropriate icon
				TreeNode newNode = new TreeNode( mModelCharacter.GetLabel().ToString() );
				newNode.Tag = mModelCharacter;

				mRootNode.Nodes.Add( newNode );

				// Any state other than AllDisabled, including SomeEnabled, gets the enabled folder
				// icons.
				if( mModelCharacter.GetEnabledState() != OcvCharacterEnableState.AllDisabled )
				{
					SetTreeIcon(newNode,OcvTreeAttributes.TreeFolderUnknown,OcvTreeAttributes.TreeFolderEnabled);
				}
				else
				{
					SetTreeIcon(newNode,OcvTreeAttributes.TreeFolderUnknown,OcvTreeAttributes.TreeFolderDisabled);
				}
			}

		}

		private void UpdateTreeFontName( string fontName )
		{
			mRootNode.Text = fontName;
		}

		/// <summary>
		/// When openClosed is unknown, both icons follow the enabledDisabled argument. Otherwise
		/// icons change only when enabledDisabled is unknown and the node is the currently selected
		/// character, whose state is then read from its Tag; all other nodes are left unchanged.
		/// </summary>
		private void SetTreeIcon( TreeNode node, OcvTreeAttributes openClosed, OcvTreeAttributes enabledDisabled )
		{
			if( openClosed == OcvTreeAttributes.TreeFolderUnknown )
			{
				// we need to determine if the open attribute is set or not
				node.SelectedImageIndex = (enabledDisabled == OcvTreeAttributes.TreeFolderEnabled) ? (int)OcvControlTreeIcon.FolderOpen : (int)OcvControlTreeIcon.FolderOpenDisabled;
				node.ImageIndex = (enabledDisabled == OcvTreeAttributes.TreeFolderEnabled) ? (int)OcvControlTreeIcon.FolderClosed : (int)OcvControlTreeIcon.FolderClosedDisabled;
			}
			else
			{
				if(enabledDisabled == OcvTreeAttributes.TreeFolderUnknown && 
					node.Tag.Equals( mOcvFontTrainer.GetCharacter( mSelectedCharacter )) )
				{
					// we need to determine if the open attribute is set or not
					Object curObj = node.Tag;
					if( curObj.GetType() == typeof(SolmetorOcvFontTrainer.Character))
					{
						SolmetorOcvFontTrainer.Character character = (SolmetorOcvFontTrainer.Character)curObj;
						if( character.GetEnabledState() != OcvCharacterEnableState.AllDisabled )
						{
							node.SelectedImageIndex = (int)OcvControlTreeIcon.FolderOpen;
							node.ImageIndex = (int)OcvControlTreeIcon.FolderClosed;
						}
						else
						{
							node.SelectedImageIndex = (int)OcvControlTreeIcon.FolderOpenDisabled;
							node.ImageIndex = (int)OcvControlTreeIcon.FolderClosedDisabled;
						}
					}
				}
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Changes the enabled flag of the selected model or instance, rebuilds the tree, restores
		/// the selection and refreshes the list so the enabled states are drawn again.
		/// </summary>
		public void OnEnableCheckChanged( bool enable )
		{
			if ( mSelectedCharacter > 0 ) // something is selected
			{
				// If no instances are selected, enable/disable the model
				if( mSelectedInstance == -1 )
				{
					mView.CurrentCursor = Cursors.WaitCursor;

					// model label is selected
					SolmetorOcvFontTrainer.Character character = mOcvFontTrainer.GetCharacter( mSelectedCharacter );
					character.SetEnabled(enable);
					// Recorded before RebuildTree, because the rebuild always resets mSelectedNode
					// to the root.
					bool bRootSelected = (mSelectedNode == mRootNode);
					RebuildTree();

					// reset the new node for the model - assuming model wasn't deleted
					if ( bRootSelected == true )
					{
						mSelectedNode = mRootNode;
					}
					else
					{
						SetSelectedTreeNode();
					}

					UpdateCharDisplay(true);
					mView.CurrentCursor = Cursors.Default;
				}
				else // instance is selected
				{
					// Else selected something other than the models, see what was clicked
					mView.CurrentCursor = Cursors.WaitCursor;

					// this is a model with an instance at least
					SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
					SolmetorOcvFontTrainer.Instance instance = model.GetInstance(mSelectedInstance);
					instance.SetEnabled(enable);
					RebuildTree();
					SetSelectedTreeNode();
					UpdateCharDisplay(true);
					mView.CurrentCursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Asks for confirmation first. The branch is chosen by mSelectedInstance, and in both
		/// branches the character is looked up by mSelectedCharacter.
		/// </summary>
		public void OnDeleteButtonClick()
		{
			if  (mSelectedInstance == -1)
			{
				// model selected
				SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
				SolmetorDialogResult dlgResult = SolmetorMessageBox.Show(GlobalResources.GetString("ConfirmDeleteOcvCharacterMessage"), GlobalResources.GetString("ConfirmDeleteOcvCharacterCaption"), SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
				if (dlgResult == SolmetorDialogResult.Yes)
				{
					mView.CurrentCursor = Cursors.WaitCursor;
					mOcvFontTrainer.DeleteCharacter(model);
					RebuildTree();
					UpdateCharDisplay(true);
					mView.CurrentCursor = Cursors.Default;
				}
			}
			else // instance is selected
			{
				SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
				SolmetorDialogResult dlgResult = SolmetorMessageBox.Show(GlobalResources.GetString("ConfirmDeleteOcvInstanceMessage"), GlobalResources.GetString("ConfirmDeleteOcvInstanceCaption"), SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
				if ( dlgResult == SolmetorDialogResult.Yes)
				{
					// need to rebuild the tree if this is the last instance of a character
					bool rebuildTree = false;
					// Counted before the deletion, since the count changes once the instance is
					// removed.
					if( model.GetInstanceCount() == 1 )
					{
						rebuildTree = true;
					}
					mView.CurrentCursor = Cursors.WaitCursor;
					SolmetorOcvFontTrainer.Instance instance = model.GetInstance(mSelectedInstance);
					model.DeleteInstance(instance);
					// Resetting to -1 makes the display show the model, because the old index may
					// no longer exist.
					mSelectedInstance = -1; //Set a flag to indicate no instances selected
					if( rebuildTree == true )
					{
						RebuildTree();
					}
					UpdateCharDisplay(true);
					mView.CurrentCursor = Cursors.Default;
				}
			}
		}

		public void OnDeleteAllButtonClick()
		{
			// No confirmation is asked when the font is already empty.
			if( mOcvFontTrainer.GetCharacterCount() > 0)
			{
				SolmetorDialogResult dlgResult = SolmetorMessageBox.Show(GlobalResources.GetString("ConfirmDeleteAllOcvMessage"), GlobalResources.GetString("ConfirmDeleteAllOcvCaption"), SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
				if (dlgResult == SolmetorDialogResult.Yes)
				{
					mView.CurrentCursor = Cursors.WaitCursor;
					mOcvFontTrainer.DeleteAllCharacters();
					RebuildTree();
					UpdateCharDisplay(true);
					mView.CurrentCursor = Cursors.Default;
				}
			}
		}

		public void OnPolarityChanged( OcvFontPolarity polarity )
		{
			// Ignored while InitializeOcvControlGui sets the checkboxes, so loading does not write
			// the polarity back into the trainer.
			if( !mGuiInitializationInProgress )
			{
				mOcvFontTrainer.SetFontPolarity(polarity);
			}
		}

		/// <summary>
		/// The child dialog gets the same sensor, display, latest expression, trainer and this
		/// controller, so it works on the same data. It opens modeless, so this method returns at
		/// once.
		/// </summary>
		public void OnAddCharactersButtonClick()
		{
			OcvAddCharactersDialog addCharactersDialog = new OcvAddCharactersDialog();
			addCharactersDialog.InSight = mInSight;
			addCharactersDialog.Display = mDisplay;
			addCharactersDialog.Expression = mExpression;
			addCharactersDialog.MainController = this;
			addCharactersDialog.Subject = mOcvFontTrainer;

	        mDisplay.OpenDialog( addCharactersDialog, /*modal*/false );
		}

		/// <summary>
		/// Passes the same shared state as OnAddCharactersButtonClick and also opens modeless.
		/// </summary>
		public void OnImageSetupButtonClick()
		{
			OcvImageSetupDialog imageSetupDialog = new OcvImageSetupDialog();
			imageSetupDialog.InSight = mInSight;
			imageSetupDialog.Display = mDisplay;
			imageSetupDialog.Expression = mExpression;
			imageSetupDialog.MainController = this;
			imageSetupDialog.Subject = mOcvFontTrainer;

	        mDisplay.OpenDialog( imageSetupDialog, /*modal*/false );
		}
		
		/// <summary>
		/// Keeps the trainer and the root node text in step, except during initialization.
		/// </summary>
		public void OnFontNameChanged(string fontName)
		{
			if( !mGuiInitializationInProgress )
			{
				mOcvFontTrainer.SetFontName(fontName);
				UpdateTreeFontName(fontName);
			}
		}

		/// <summary>
		/// Selecting the root clears the character and instance selection and recomputes the child
		/// icons. Any other node is expected to carry a Character Tag, whose label becomes the
		/// selection with the model chosen rather than an instance.
		/// </summary>
		public void OnSelectedFontModelChanged( TreeNode selectedNode )
		{
			System.Diagnostics.Trace.WriteLineIf( mSwitch.TraceInfo, "OnSelectedFontModelChanged" );
			System.Diagnostics.Trace.Indent();

			mSelectedNode = selectedNode;

			if ( mSelectedNode == mRootNode )
			{
				System.Diagnostics.Trace.WriteLineIf( mSwitch.TraceInfo, "Show all models tree node selected" );
				// then pretend that nothing is currently selected
				mSelectedInstance = -1;
				mCharacterIsSelected = false;
				for( int i = 0; i < mRootNode.Nodes.Count; i++ )
				{
					// With TreeClosedFolder and an unknown enabled state, SetTreeIcon changes only
					// the node matching mSelectedCharacter, so the previously selected character's
					// icons are refreshed.
					SetTreeIcon(mRootNode.Nodes[i],OcvTreeAttributes.TreeClosedFolder,OcvTreeAttributes.TreeFolderUnknown);
				}
			}
			else
			{
				System.Diagnostics.Trace.WriteLineIf( mSwitch.TraceInfo, Strings.NL("Model selected index = ") + selectedNode.Index );

				selectedCharacterObjInTree = (SolmetorOcvFontTrainer.Character)mSelectedNode.Tag;

				mSelectedCharacter = selectedCharacterObjInTree.GetLabel();
				mCharacterIsSelected = true;
				mSelectedInstance = -1; // set flag to say a model is selected, not a particular instance
			}

			UpdateCharDisplay( true );
			System.Diagnostics.Trace.Unindent();
		}
				
		/// <summary>
		/// Only the first character of the new label counts, and nothing happens when the label is
		/// empty or its first character matches the current one. For example, entering "Bx" on
		/// model 'A' relabels it 'B' and selects 'B'.
		/// </summary>
		public void OnRelabelFontModel( TreeNode selectedNode, string label )
		{
			System.Diagnostics.Trace.WriteLineIf( mSwitch.TraceInfo, "OnRelabelFontModel" );
			System.Diagnostics.Trace.Indent();

			System.Diagnostics.Trace.WriteLineIf( mSwitch.TraceInfo, Strings.NL("Model label changed selected index = ") + selectedNode.Index );

			selectedCharacterObjInTree = (SolmetorOcvFontTrainer.Character)selectedNode.Tag;
			char origLabel = selectedCharacterObjInTree.GetLabel();
			if( label.Length > 0 && !origLabel.ToString().Equals(label.Substring(0,1)) )
			{
				mView.CurrentCursor = Cursors.WaitCursor;
				SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(origLabel);
				char[] newLabel = label.ToCharArray(0,1);
				model.SetLabel(newLabel[0]);
				RebuildTree();
				mCharacterIsSelected = true;
				mSelectedCharacter = newLabel[0];
				UpdateCharDisplay(true);
				mView.CurrentCursor = Cursors.Default;
			}
			
			System.Diagnostics.Trace.Unindent();
		}

		/// <summary>
		/// Same rule as OnRelabelFontModel, but the model comes from mSelectedCharacter and its
		/// tree node is selected again after the rebuild.
		/// </summary>
		private void RelabelCharacterModel( string newLabel )
		{
			char oldLabel = mSelectedCharacter;
			if( newLabel.Length > 0 && !oldLabel.ToString().Equals(newLabel.Substring(0,1)) )
			{
				mView.CurrentCursor = Cursors.WaitCursor;
				SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(oldLabel);
				char[] newChar = newLabel.ToCharArray(0,1);
				model.SetLabel(newChar[0]);
				RebuildTree();
				mCharacterIsSelected = true;
				mSelectedCharacter = newChar[0];
				SetSelectedTreeNode();
				mView.CurrentCursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Moves the selected instance to the character named by the first letter of newLabel.
		/// Afterwards the selection is the target character and its last instance by index.
		/// </summary>
		private void RelabelCharacterInstance( string newLabel )
		{
			if( newLabel.Length > 0 )
			{
				char[] newChar = newLabel.ToCharArray(0,1);
				// make sure that the training reference allows one additional character,
				// and that the requested character doesn't already exist.
				if( (mOcvFontTrainer.GetCharacterCount() < MaximumOcvFontCharacters) ||
					( mOcvFontTrainer.GetCharacter(newChar[0]) != null ) )
				{
					mView.CurrentCursor = Cursors.WaitCursor;
					SolmetorOcvFontTrainer.Character model = mOcvFontTrainer.GetCharacter(mSelectedCharacter);
					SolmetorOcvFontTrainer.Instance instance = model.GetInstance(mSelectedInstance);
					instance.SetLabel(newChar[0]);
					RebuildTree();
					mSelectedCharacter = newChar[0];
					// Requires a character with the new label to exist after SetLabel, since its
					// instance count is read here.
					mSelectedInstance = mOcvFontTrainer.GetCharacter(mSelectedCharacter).GetInstanceCount() - 1;
					SetSelectedTreeNode();
					mView.CurrentCursor = Cursors.Default;
				}
				else
				{
					SolmetorMessageBox.Show(GlobalResources.GetString("err.5001"), GlobalResources.GetString("RelabelNotAllowedCaption"), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
				}
			}
		}

		/// <summary>
		/// Only acts when a character is selected; the modal dialog is prefilled with the current
		/// label, and the result is handled in RelabelDialog_Closed.
		/// </summary>
		public void OnRelabelButtonClick()
		{
			string modelLabel = "";
			if (mCharacterIsSelected)
			{
				modelLabel = mSelectedCharacter.ToString();
				RelabelDialog relabelDlg = new RelabelDialog(0);
				relabelDlg.LabelString = modelLabel;
				relabelDlg.Closed += new EventHandler(RelabelDialog_Closed);

				mDisplay.OpenDialog(relabelDlg,/*modal*/true);
			}
		}

		/// <summary>
		/// Whether the model or an instance is relabelled depends on mSelectedInstance when the
		/// dialog closes, not when it opened.
		/// </summary>
		private void RelabelDialog_Closed(object sender, EventArgs e)
		{
			// We know it is a relablel dialog control so cast it as such
			RelabelDialog relabelDlg = (RelabelDialog)sender ;

			if (relabelDlg.DialogResult == DialogResult.OK )
			{
				string newLabel = relabelDlg.LabelString;
				if( mSelectedInstance == -1 )
				{
					RelabelCharacterModel( newLabel );
				}
				else
				{
					RelabelCharacterInstance(newLabel);
				}
			}
		}

		/// <summary>
		/// The view index maps straight onto mItemList. A Character tag selects that model; an
		/// Instance tag changes only the instance number and keeps the shown character; any other
		/// tag changes no selection. Type checks use exact GetType equality, so subclasses would
		/// not match.
		/// </summary>
		public void OnListItemChanged(int index)
		{

			if( index != -1 )
			{
				ListViewItem item = (ListViewItem)mItemList[index];

				if( item != null )
				{
					Object curObj = item.Tag;
					if( curObj.GetType() == typeof(SolmetorOcvFontTrainer.Character))
					{
						SolmetorOcvFontTrainer.Character character = (SolmetorOcvFontTrainer.Character)curObj;
						mSelectedCharacter = character.GetLabel();
						mCharacterIsSelected = true;
						mSelectedInstance = -1;
					}
					else if( curObj.GetType() == typeof(SolmetorOcvFontTrainer.Instance))
					{
						SolmetorOcvFontTrainer.Instance instance = (SolmetorOcvFontTrainer.Instance)curObj;
						mSelectedInstance = instance.GetInstanceNumber();
					}
					// False keeps the list as it is, so the clicked item stays selected.
					UpdateCharDisplay( false );
				}
			}
		}

		/// <summary>
		/// Handles a double-click like OnListItemChanged, but a character also becomes the selected
		/// tree node and the list is rebuilt. Double-clicking a model in the root view therefore
		/// opens that character's model and instances.
		/// </summary>
		public void OnListDoubleClick(int index)
		{

			if( index != -1 )
			{
				ListViewItem item = (ListViewItem)mItemList[index];

				if( item != null )
				{
					Object curObj = item.Tag;
					if( curObj.GetType() == typeof(SolmetorOcvFontTrainer.Character))
					{
						SolmetorOcvFontTrainer.Character character = (SolmetorOcvFontTrainer.Character)curObj;
						mSelectedCharacter = character.GetLabel();
						mCharacterIsSelected = true;
						mSelectedInstance = -1;

						SetSelectedTreeNode();
					}
					else if( curObj.GetType() == typeof(SolmetorOcvFontTrainer.Instance))
					{
						SolmetorOcvFontTrainer.Instance instance = (SolmetorOcvFontTrainer.Instance)curObj;
						mSelectedInstance = instance.GetInstanceNumber();
					}
					UpdateCharDisplay( true );
				}
			}
		}

		#endregion // Event handlers

	}
}
