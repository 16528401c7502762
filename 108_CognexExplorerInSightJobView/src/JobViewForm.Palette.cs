/*
 * Builds the two palette trees a job view offers, control nodes and tool nodes, from the connected
 * sensor's function table, and raises the palette events that report enablement changes to
 * listeners. Each tree is built lazily on its first read while the sensor is present and not
 * offline, then cached and returned on every later read. ControlNodes also builds a dialog-only
 * copy of its tree, and PaletteForDialog chooses which copy is returned, carrying expansion state
 * across. InsertFunction and InsertSnippet put a chosen palette entry into the display's current
 * cell; the remaining members handle formula-box entry, a sensor restart prompt and small IJobView
 * and file-list members.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer;
using Cognex.Explorer.Demos;
using Cognex.Explorer.InSight.JobView.Internal;

namespace Cognex.Explorer.InSight.JobView
{
	/// <summary>
	/// Summary description for JobViewForm.
	/// </summary>
	public partial class JobViewForm : Cognex.InSight.Controls.UI.ViewForm, IJobView, IPaletteOwner, Cognex.Explorer.IToolWindowProvider, Cognex.Explorer.Demos.IDemoConfigurationViewForm, Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider
	{
		/// <summary>
		/// Returns the control nodes for the current INSIGHT view.
		/// </summary>
		/// 
		/// <exception cref="Cognex.InSight.SolmetorException"> If a Cognex.InSight faults.</exception>
		public RadTreeNode[]	ControlNodes
		{
			// Returns the cached full tree or its dialog-only copy, chosen by mPaletteForDialog;
			// it returns null while nothing has been built, for example when the sensor was
			// offline on every read so far.
			get
			{
				// The cache is built only once; a null cache with an offline or missing sensor is
				// left null so a later read can try again.
				if( mControlNodes == null && this.InSight != null && this.InSight.State != SolmetorInSightState.Offline )
				{
					// Get the functions from the datamanager.
					//
					SolmetorFunctionTable tempFunctionTable = this.InSight.GetInternalIsp().FunctionTable;

					// A null table leaves both caches null, so the next read retries the whole
					// build.
					if( tempFunctionTable != null )
					{
						// Set once a group holding a function whose EnglishName is "Button" is
						// found. Groups scanned before that pass their node loop with the flag
						// still false and add nothing, and the outer loop condition stops right
						// after the matching group, so only that one group yields control nodes.
						bool	rFunctionsInitialized = false;

						// A little array list to hold the top level nodes.
						//
						System.Collections.ArrayList categoryArrayList = new System.Collections.ArrayList();

						// Loop through, creating the nodes for each category; but only
						// for functions that are allowed in jobs.
						//
						for( int categoryIndex = 0; categoryIndex < tempFunctionTable.Groups.Length && !rFunctionsInitialized; categoryIndex ++ )
						{
							SolmetorFunctionGroup	tempFunctionCategory = tempFunctionTable.Groups[categoryIndex];

							if( tempFunctionCategory != null && tempFunctionCategory.Functions != null )
							{
								// The flag is tested so that this scan stops running once the
								// matching group has been found; that group's own node loop below
								// then sees the flag as true.
								if( !rFunctionsInitialized )
								{
									for( int functionIndex = 0; functionIndex<tempFunctionCategory.Functions.Length; functionIndex++ )
									{
										SolmetorFunction	tempFunction = tempFunctionCategory.Functions[functionIndex];

										// The match is exact and case-sensitive, unlike the
										// lower-cased matching used for ToolNodes.
										if( tempFunction.EnglishName.Equals( "Button" ) )
										{
											rFunctionsInitialized = true;
											break;
										}
									}
								}

								// Stays null until the first divider, so listed non-divider
								// functions that come before any divider are not placed anywhere.
								RadTreeNode	tempCategoryNode = null;

								for( int functionIndex = 0; functionIndex<tempFunctionCategory.Functions.Length; functionIndex++ )
								{
									SolmetorFunction	tempFunction = tempFunctionCategory.Functions[functionIndex];

									// Unlisted functions are skipped entirely, whether they are
									// dividers or not.
									if( tempFunction.Listed )
									{
										if( rFunctionsInitialized )
										{
											// Create a tree node
											//
											RadTreeNode	tempFunctionNode = new RadTreeNode( tempFunction.Name );
											// 45 is the default image for dividers and for any
											// control whose EnglishName is not in the table below.
											tempFunctionNode.ImageIndex = 45;
											// The function object rides on the node's Tag; the
											// dialog filter below reads it back to test
											// AllowedInDialog.
											tempFunctionNode.Tag = tempFunction;

											// If the function is a divider, then it needs
											// to go into the category node list, otherwise
											// a subnode is needed.
											//
											if( tempFunction.Divider )
											{
												// Each divider starts a new top-level node, and
												// later controls are nested under it until the next
												// divider.
												tempCategoryNode = tempFunctionNode;
												tempCategoryNode.ImageIndex = 45;
												categoryArrayList.Add( tempCategoryNode );
											}
											else if( tempCategoryNode != null )
											{
												// Assign the correct image
												//
												switch( tempFunction.EnglishName )
												{
													// Fixed table from a control's EnglishName to its
													// image index; a name not listed keeps 45.
													case "Button":
														tempFunctionNode.ImageIndex = 47;
														break;
													case "CheckBox":
														tempFunctionNode.ImageIndex = 49;
														break;
													case "Dialog":
														tempFunctionNode.ImageIndex = 51;
														break;
													case "EditAnnulus":
														tempFunctionNode.ImageIndex = 63;
														break;
													case "EditCircle":
														tempFunctionNode.ImageIndex = 65;
														break;
													case "EditFloat":
														tempFunctionNode.ImageIndex = 75;
														break;
													case "EditInt":
														tempFunctionNode.ImageIndex = 73;
														break;
													case "EditLine":
														tempFunctionNode.ImageIndex = 67;
														break;
													case "EditPoint":
														tempFunctionNode.ImageIndex = 69;
														break;
													case "EditRegion":
														tempFunctionNode.ImageIndex = 71;
														break;
													case "EditString":
														tempFunctionNode.ImageIndex = 77;
														break;
													case "Link":
														tempFunctionNode.ImageIndex = 61;
														break;
													case "ListBox":
														tempFunctionNode.ImageIndex = 53;
														break;
													case "MessageBox":
														tempFunctionNode.ImageIndex = 57;
														break;
													case "Select":
														tempFunctionNode.ImageIndex = 55;
														break;
													case "Wizard":
														tempFunctionNode.ImageIndex = 59;
														break;
													case "Chart":
														tempFunctionNode.ImageIndex = 79;
														break;
													case "ColorLabel":
														tempFunctionNode.ImageIndex = 81;
														break;
													case "MultiStatus":
														tempFunctionNode.ImageIndex = 83;
														break;
													case "Status":
														tempFunctionNode.ImageIndex = 85;
														break;
													case "StatusLight":
														tempFunctionNode.ImageIndex = 87;
														break;
													case "PlotArc":
														tempFunctionNode.ImageIndex = 89;
														break;
													case "PlotCircle":
														tempFunctionNode.ImageIndex = 91;
														break;
													case "PlotCross":
														tempFunctionNode.ImageIndex = 93;
														break;
													case "PlotLine":
														tempFunctionNode.ImageIndex = 95;
														break;
													case "PlotPoint":
														tempFunctionNode.ImageIndex = 97;
														break;
													case "PlotRegion":
														tempFunctionNode.ImageIndex = 99;
														break;
													case "PlotString":
														tempFunctionNode.ImageIndex = 101;
														break;
												}

												// Add it to the tool category
												//
												tempCategoryNode.Nodes.Add( tempFunctionNode );
											}
										}
									}
								}
							}
						}

						// Top-level nodes keep the order their dividers had in the function table;
						// this tree is not sorted.
						mControlNodes = (RadTreeNode[])categoryArrayList.ToArray( typeof( RadTreeNode ) );

						//Next we will create the Dialog-Only controls nodes.  
						mControlNodesForDialog = new RadTreeNode[mControlNodes.Length];
						// The dialog copy is built in the same pass and has the same length and
						// order as mControlNodes, so index i refers to the same divider in both
						// arrays; PaletteForDialog relies on this pairing.
						for (int i = 0; i < mControlNodesForDialog.Length; i++)
						{
							mControlNodesForDialog[i] = (RadTreeNode)mControlNodes[i].Clone();
							// Children are cleared after the clone so the copy holds only the
							// filtered children added below, whatever the clone carried.
							mControlNodesForDialog[i].Nodes.Clear();
							foreach (RadTreeNode chTreeNode in mControlNodes[i].Nodes)
							{
								SolmetorFunction solmetorFunction = chTreeNode.Tag as SolmetorFunction;
								// Keeps only children whose Tag is a function allowed in dialogs;
								// a divider whose controls are all filtered out stays in the array
								// with no children.
								if (solmetorFunction != null && solmetorFunction.AllowedInDialog)
								{
									mControlNodesForDialog[i].Nodes.Add((RadTreeNode)chTreeNode.Clone());
								}
							}
						}
					}
				}

				// The choice is made on every read, so flipping mPaletteForDialog switches trees
				// without a rebuild.
				RadTreeNode[] rControlNodes = mControlNodes;
				if( mPaletteForDialog )
				{
					rControlNodes = mControlNodesForDialog;
				}

				return rControlNodes;
			}
		}

		/// <summary>
		/// Gets or sets whether palette insert is enabled.
		/// </summary>
		public bool PaletteInsertEnabled 
		{
			get { return mPaletteInsertEnabled; }
			// The event is raised only on a real change; setting the current value again does
			// nothing.
			set
			{
				if (mPaletteInsertEnabled != value)
				{
					mPaletteInsertEnabled = value;
					OnPaletteInsertEnabledChanged ();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether palette tools are enabled.
		/// </summary>
		public bool PaletteToolsEnabled 
		{
			get { return mPaletteToolsEnabled; }
			// Same rule as PaletteInsertEnabled: the change event fires only when the stored value
			// differs.
			set
			{
				if (mPaletteToolsEnabled != value)
				{
					mPaletteToolsEnabled = value;
					OnPaletteToolsEnabledChanged ();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether palette graphics are enabled.
		/// </summary>
		public bool PaletteGraphicsEnabled 
		{
			get { return mPaletteGraphicsEnabled; }
			// Same rule again: no event when the value is unchanged.
			set
			{
				if (mPaletteGraphicsEnabled != value)
				{
					mPaletteGraphicsEnabled = value;
					OnPaletteGraphicsEnabledChanged ();
				}
			}
		}

		/// <summary>
		/// Write-only switch between the full control tree and its dialog-only copy as returned by
		/// ControlNodes.
		/// </summary>
		public bool PaletteForDialog 
		{
			set
			{
				if (mPaletteForDialog != value)
				{
					mPaletteForDialog = value;

					// Both caches are null until ControlNodes has built them; in that case there
					// is no expansion state to copy.
					if (mControlNodes != null && mControlNodesForDialog != null)
					{
						// Copies each divider's expanded or collapsed state from the tree being
						// left to the tree being shown, matching by index. Example: if node 2 of
						// the full tree is expanded when switching to dialog mode, node 2 of the
						// dialog copy is expanded too.
						if (mPaletteForDialog)
						{
							for (int i = 0; i < mControlNodes.Length; i++)
							{
								if (mControlNodes[i].Expanded)
									mControlNodesForDialog[i].Expand();
								else
									mControlNodesForDialog[i].Collapse();
							}
						}
						else
						{
							for (int i = 0; i < mControlNodesForDialog.Length; i++)
							{
								if (mControlNodesForDialog[i].Expanded)
									mControlNodes[i].Expand();
								else
									mControlNodes[i].Collapse();
							}
						}
					}

					// Expansion is synced before this call, so the tree ControlNodes now returns
					// already carries the current open and closed state.
					ChangeToolPalette(false);
				}
			}
		}
		
		/// <summary>
		/// Returns the tool nodes for the current INSIGHT view.
		/// </summary>
		/// 
		/// <exception cref="Cognex.InSight.SolmetorException"> If a Cognex.InSight faults.</exception>
		public RadTreeNode[]	ToolNodes
		{
			// Builds the tool tree once, with one node per non-deprecated group that ends up with
			// at least one tool, plus a What's New group, all sorted by text; returns null until
			// it has been built.
			get
			{
				if( mToolNodes == null && this.InSight != null && this.InSight.State != SolmetorInSightState.Offline )
				{
					// Get the functions from the datamanager.
					//
					SolmetorFunctionTable tempFunctionTable = this.InSight.GetInternalIsp().FunctionTable;

					// An empty group list is treated like a missing table: the cache stays null
					// and the next read retries.
					if( tempFunctionTable != null && tempFunctionTable.Groups.Length > 0 )
					{
						// A little array list to hold the top level nodes.
						//
						System.Collections.Generic.List<RadTreeNode> categoryArrayList = new System.Collections.Generic.List<RadTreeNode> ();
						// Holds one clone per distinct new function name; the clones are later
						// placed under the What's New node.
						System.Collections.Generic.List<RadTreeNode> whatsNewList = new System.Collections.Generic.List<RadTreeNode>();
						// Counts how often each lower-cased function name has been seen as new, so
						// a name appearing in several groups or dividers is listed only once.
						System.Collections.Generic.Dictionary<string, int> whatsNewCandidates = new System.Collections.Generic.Dictionary<string, int>();

						// Loop through, creating the nodes for each category; but only
						// for functions that are allowed in jobs.
						//
						for( int categoryIndex = 0; categoryIndex < tempFunctionTable.Groups.Length; categoryIndex ++ )
						{
							// Set once a non-divider function is placed in this group; groups that
							// end with no such function are left out.
							bool inUse = false;
							// -1 means no image was found; it stays -1 when no function name in a
							// non-first group is in the lookup below.
							int imageIndex = -1;

							SolmetorFunctionGroup	tempFunctionCategory = tempFunctionTable.Groups[categoryIndex];

							// Deprecated groups are skipped completely, with no node and no What's
							// New entries.
							if(!tempFunctionCategory.Deprecated)
							{
								// The first group has a fixed image, a resource title and starts
								// expanded; later groups get their image from their contents.
								if (categoryIndex == 0)
								{
									imageIndex = 23;
								}
								else
								{
									// Figure out what category this is.
									//
									for( int functionIndex = 0; functionIndex < tempFunctionCategory.Functions.Length; functionIndex ++ )
									{
										SolmetorFunction	tempFunction = tempFunctionCategory.Functions[functionIndex];
										// Names are lower-cased before matching. The scan stops at
										// the first function that matches, so a group with "and"
										// as its first known name gets 29 even if "button" appears
										// later.
										string name = tempFunction.EnglishName.ToLower();
										switch( name )
										{
											case "button":
												imageIndex = 27;
												break;
											case "circletocircle":
												imageIndex = 25;
												break;
											case "and":
												imageIndex = 29;
												break;
											case "code":
												imageIndex = 31;
												break;
											case "calibrate":
												imageIndex = 33;
												break;
											case "event":
												imageIndex = 35;
												break;
											case "accumulate":
												imageIndex = 37;
												break;
											case "getcol":
												imageIndex = 39;
												break;
											case "circle":
												imageIndex = 43;
												break;
											case "getblue":
												imageIndex = 131;
												break;
											case "editfocusposition":
												imageIndex = 147;
												break;
											case "script":
												imageIndex = 151;
												break;
											case "vgrdefinepart":
												imageIndex = 157;
												break;
										}

										// Only the first match decides the image; later matches
										// are never reached.
										if( imageIndex != -1 )
											break;
									}
								}

								// Create a tree node for the category
								//
								RadTreeNode	categoryNode = new RadTreeNode( tempFunctionCategory.Name );
								// The first group's own name is replaced by the VisionTools
								// resource text, and the group starts expanded.
								if (categoryIndex == 0)
								{
									// This is an uber-hack. Sorry!
									categoryNode.Text = Cognex.InSight.JobView.Resources.JobView.VisionTools;
									categoryNode.Expand();
								}
								// Every function node below starts with this same image and may be
								// given its own image afterwards.
								categoryNode.ImageIndex = imageIndex;
								categoryNode.Tag = tempFunctionCategory;

								// Now loop through the functions, creating a tree
								// for each function, along with sub nodes for
								// the dividers.
								//
								RadTreeNode	tempDividerNode = null;
								for( int functionIndex = 0; functionIndex < tempFunctionCategory.Functions.Length; functionIndex ++ )
								{
									SolmetorFunction	tempFunction = tempFunctionCategory.Functions[functionIndex];
									// Operators and unlisted functions are left out of the tool
									// tree.
									if (!tempFunction.Operator && tempFunction.Listed)
									{
										// Create a tree node
										//
										RadTreeNode	tempFunctionNode = new RadTreeNode( tempFunction.Name );
										tempFunctionNode.ImageIndex = imageIndex;
										tempFunctionNode.Tag = tempFunction;

										// If the function is a divider, then it needs
										// to go into the category node list, otherwise
										// a subnode is needed.
										//
										if( tempFunction.Divider )
										{
											// kind of a hack. we add the divider to the category
											// but keep track of it. if it did not have any subitems
											// then we do not add it.
											if (tempDividerNode != null && tempDividerNode.Nodes.Count == 0)
												categoryNode.Nodes.Remove(tempDividerNode);

											// This divider becomes the parent for the functions
											// that follow, until the next divider.
											tempDividerNode = tempFunctionNode;
											if (categoryIndex == 0)
											{
												// In the first group a divider's image comes from
												// its EnglishName; names not in that lookup keep the
												// group image.
												SetToolCategoryImageIndex(tempDividerNode, tempFunction.EnglishName);
											}
											else if (imageIndex == 27)
											{
												// In the control group the divider gets 45 if any
												// later function in the whole group, not only under
												// this divider, has a Name equal to "button"
												// regardless of case.
												for (int searchId = functionIndex + 1; searchId < tempFunctionCategory.Functions.Length; searchId++)
												{
													SolmetorFunction searchFunction = tempFunctionCategory.Functions[searchId];
													if (searchFunction.Name.ToLower().Equals("button"))
													{
														tempDividerNode.ImageIndex = 45;
														break;
													}
												}
											}
											// Dividers are added right away and taken back out
											// later if nothing ends up beneath them.
											categoryNode.Nodes.Add( tempDividerNode );
										}
										else
										{
											// Assign the correct image
											//
											if( tempDividerNode == null )
											{
												// Functions before the first divider go directly
												// under the group node and keep the group image.
												categoryNode.Nodes.Add( tempFunctionNode );

												// Whether a function counts as new is decided by
												// WhatsNewLookUp from the function and the sensor
												// version.
												if(Cognex.Explorer.WhatsNew.WhatsNewLookUp.IsNew(tempFunction, InSight.Sensor.Version))
												{
													// Names are lower-cased for counting, so two
													// functions whose names differ only in case share
													// one What's New entry.
													string functionName = tempFunction.Name.ToLower();
													if (!whatsNewCandidates.ContainsKey(functionName))
													{
														whatsNewCandidates[functionName] = 0;
													}
													whatsNewCandidates[functionName] = whatsNewCandidates[functionName] + 1;
													// Only the first sighting adds a clone. Example: a
													// new function met under two dividers brings its
													// count to 1 and then 2, so one clone is added and
													// the second sighting adds nothing.
													if (whatsNewCandidates[functionName] == 1)
													{
														//While we could just reuse tempFunctionNode...this makes the code more self-documenting.
														RadTreeNode whatsNewNode = tempFunctionNode.Clone() as RadTreeNode;
														whatsNewList.Add(whatsNewNode);
													}
												}
												// A single placed function is enough to keep the
												// group in the tree.
												inUse = true;
											}
											else
											{
												// First group: known tool names get their own
												// images, and any other name takes its image from
												// the divider it sits under.
												if (categoryIndex == 0)
												{
													switch (tempFunction.EnglishName)
													{
														case "ReadBarCode":
															tempFunctionNode.ImageIndex = 15;
															break;
														case "ReadDMCode":
															tempFunctionNode.ImageIndex = 17;
															break;
														case "ReadQRCode":
															tempFunctionNode.ImageIndex = 21;
															break;
														case "ModelDMCode":
															tempFunctionNode.ImageIndex = 17;
															break;
														case "ModelDMCodeAuto":
															tempFunctionNode.ImageIndex = 17;
															break;
														case "ModelQRCode":
															tempFunctionNode.ImageIndex = 21;
															break;
														case "ReadPDF417Code":
															tempFunctionNode.ImageIndex = 19;
															break;
														case "InspectEdge":
															tempFunctionNode.ImageIndex = 119;
															break;
														case "InspectEdgeForDefect":
															tempFunctionNode.ImageIndex = 123;
															break;
														case "InspectEdgePosition":
															tempFunctionNode.ImageIndex = 125;
															break;
														case "InspectEdgeWidth":
															tempFunctionNode.ImageIndex = 127;
															break;
														case "InspectEdgeTrainBeadPath":
															tempFunctionNode.ImageIndex = 135;
															break;
														case "BeadInspect":
															tempFunctionNode.ImageIndex = 155;
															break;
														case "BeadFind":
															tempFunctionNode.ImageIndex = 153;
															break;
														case "TrainFlawModel":
															tempFunctionNode.ImageIndex = 139;
															break;
														case "FlexFlawModel":
															tempFunctionNode.ImageIndex = 141;
															break;
														case "DetectFlaw":
															tempFunctionNode.ImageIndex = 143;
															break;
														case "SurfaceFlaw":
														case "CosmeticFlaw":
															tempFunctionNode.ImageIndex = 149;
															break;
														default:
															// The divider's Tag holds its function, so its
															// EnglishName chooses the image; if that name is not
															// in the lookup either, the group image stays.
															SolmetorFunction category = tempDividerNode.Tag as SolmetorFunction;
															if (category != null && categoryIndex == 0)
															{
																SetToolCategoryImageIndex(tempFunctionNode, category.EnglishName);
															}
															break;
													}
												}
												else if (imageIndex == 27)
												{
													// Control group, identified by image 27: the same
													// name-to-image table as ControlNodes, plus extra
													// entries for more controls.
													switch (tempFunction.EnglishName)
													{
														case "Button":
															tempFunctionNode.ImageIndex = 47;
															break;
														case "CheckBox":
															tempFunctionNode.ImageIndex = 49;
															break;
														case "Dialog":
															tempFunctionNode.ImageIndex = 51;
															break;
														case "EditAnnulus":
															tempFunctionNode.ImageIndex = 63;
															break;
														case "EditCircle":
															tempFunctionNode.ImageIndex = 65;
															break;
														case "EditFloat":
															tempFunctionNode.ImageIndex = 75;
															break;
														case "EditInt":
															tempFunctionNode.ImageIndex = 73;
															break;
														case "EditLine":
															tempFunctionNode.ImageIndex = 67;
															break;
														case "EditPoint":
															tempFunctionNode.ImageIndex = 69;
															break;
														case "EditRegion":
															tempFunctionNode.ImageIndex = 71;
															break;
														case "EditString":
															tempFunctionNode.ImageIndex = 77;
															break;
														case "Link":
															tempFunctionNode.ImageIndex = 61;
															break;
														case "ListBox":
															tempFunctionNode.ImageIndex = 53;
															break;
														case "MessageBox":
															tempFunctionNode.ImageIndex = 57;
															break;
														case "Select":
															tempFunctionNode.ImageIndex = 55;
															break;
														case "Wizard":
															tempFunctionNode.ImageIndex = 59;
															break;
														case "Chart":
															tempFunctionNode.ImageIndex = 79;
															break;
														case "ColorLabel":
															tempFunctionNode.ImageIndex = 81;
															break;
														case "MultiStatus":
															tempFunctionNode.ImageIndex = 83;
															break;
														case "Status":
															tempFunctionNode.ImageIndex = 85;
															break;
														case "StatusLight":
															tempFunctionNode.ImageIndex = 87;
															break;
														case "PlotArc":
															tempFunctionNode.ImageIndex = 89;
															break;
														case "PlotCircle":
															tempFunctionNode.ImageIndex = 91;
															break;
														case "PlotCross":
															tempFunctionNode.ImageIndex = 93;
															break;
														case "PlotLine":
															tempFunctionNode.ImageIndex = 95;
															break;
														case "PlotPoint":
															tempFunctionNode.ImageIndex = 97;
															break;
														case "PlotRegion":
															tempFunctionNode.ImageIndex = 99;
															break;
														case "PlotString":
															tempFunctionNode.ImageIndex = 101;
															break;
														case "EditPolygon":
															tempFunctionNode.ImageIndex = 107;
															break;
														case "EditCompositeRegion":
															tempFunctionNode.ImageIndex = 109;
															break;
														case "PlotCompositeRegion":
															tempFunctionNode.ImageIndex = 129;
															break;
														case "EditPolylinePath":
															tempFunctionNode.ImageIndex = 117;
															break;
														case "EditPassword":
															tempFunctionNode.ImageIndex = 115;
															break;
														case "EditMaskedRegion":
															tempFunctionNode.ImageIndex = 113;
															break;
														case "EditMultiGraphics":
															tempFunctionNode.ImageIndex = 133;
															break;
														case "Authorize":
															tempFunctionNode.ImageIndex = 145;
															break;
													}
												}

												// Add it to the tool category
												//
												tempDividerNode.Nodes.Add( tempFunctionNode );

												// Same What's New counting as for functions placed
												// before any divider.
												if(Cognex.Explorer.WhatsNew.WhatsNewLookUp.IsNew(tempFunction, InSight.Sensor.Version))
												{
													string functionName = tempFunction.Name.ToLower();
													if(!whatsNewCandidates.ContainsKey(functionName))
													{
														whatsNewCandidates[functionName] = 0;
													}
													whatsNewCandidates[functionName] = whatsNewCandidates[functionName] + 1;

													if (whatsNewCandidates[functionName] == 1)
													{
														//While we could just reuse, this makes the code more self-documenting.
														RadTreeNode whatsNewNode = tempFunctionNode.Clone() as RadTreeNode;
														whatsNewList.Add(whatsNewNode);
													}
												}
												// A function under a divider also marks the group as
												// in use.
												inUse = true;
											}
										}
									}
								}

								// kind of a hack. we add the divider to the category
								// but keep track of it. if it did not have any subitems
								// then we do not add it.
								if( tempDividerNode != null && tempDividerNode.Nodes.Count == 0 )
									categoryNode.Nodes.Remove( tempDividerNode );

								// Groups with no placed function are dropped; a group whose
								// dividers were all empty has no children left anyway.
								if( inUse )
									categoryArrayList.Add( categoryNode );
							}
						}


						//Sort all the divider and tool nodes
						if(whatsNewList.Count > 0)
						{
							// The What's New group is added only when at least one new function
							// was seen, and comes after the regular groups before sorting.
							RadTreeNode newTools = new RadTreeNode(Cognex.InSight.JobView.Resources.JobView.WhatsNew);
							newTools.ImageIndex = 41;
							newTools.Nodes.AddRange(whatsNewList);
							categoryArrayList.Add(newTools);
						}

						// Sorts two levels in each group: the grandchildren under each child, then
						// the children themselves, both by Text with the current culture's string
						// comparison. Dividers and functions placed directly under a group are
						// sorted together, so the function table's order is lost.
						foreach (var group in categoryArrayList)
						{
							var sortedNodes = new System.Collections.Generic.List<RadTreeNode>();
							foreach (var node in group.Nodes)
							{
								var nodeList = new System.Collections.Generic.List<RadTreeNode>();
								foreach (var item in node.Nodes)
								{
									nodeList.Add(item);
								}
								// Nodes are copied out, sorted and added back, because the node
								// collection is sorted here through a separate list.
								nodeList.Sort((x, y) => {return x.Text.CompareTo(y.Text);});
								node.Nodes.Clear();
								node.Nodes.AddRange(nodeList);
								sortedNodes.Add(node);
							}
							// The group's direct children are sorted last, after each of them has
							// had its own children sorted.
							sortedNodes.Sort((x, y) => {return x.Text.CompareTo(y.Text);});
							group.Nodes.Clear();
							group.Nodes.AddRange(sortedNodes);
						}
						// The group nodes themselves keep build order, with What's New last.
						mToolNodes = categoryArrayList.ToArray();
					}
				}

				// Returns the same cached array on every read after the first successful build.
				return mToolNodes;
			}
		}

		/// <summary>
		/// Inserts the expression at the display's current cell, then activates this form so focus
		/// returns to it from wherever the insert was triggered.
		/// </summary>
		public void InsertFunction( string expression )
		{
			mDisplay.InsertFunction( mDisplay.CurrentCell, expression );
			this.Activate();
		}
		
		/// <summary>
		/// Same pattern as InsertFunction, but inserts the snippet at the given path into the
		/// current cell.
		/// </summary>
		public void InsertSnippet( string path )
		{
			mDisplay.InsertSnippet( mDisplay.CurrentCell, path );
			this.Activate();
		}
	
		#region	IPaletteOwner members

		/// <summary>
		/// This event occurs when something about the palette
		/// changes. For example, if the selected cell changes,
		/// or the formats change.
		/// </summary>
		public new event EventHandler PaletteChanged;
		
		/// <summary>
		/// This event is fired when the ToolsEnabled property changes.
		/// </summary>
		public event EventHandler PaletteToolsEnabledChanged;

		/// <summary>
		/// This event is fired when the GraphicsEnabled property changes.
		/// </summary>
		public event EventHandler PaletteGraphicsEnabledChanged;

		/// <summary>
		/// This event is fired when the InsertEnabled property changes.
		/// </summary>
		public event EventHandler PaletteInsertEnabledChanged;
		#endregion
		/// <summary>
		/// Sets a node's image from a tool category name; names not listed leave the node's image
		/// unchanged, and two spellings of some categories share one image.
		/// </summary>
		private void SetToolCategoryImageIndex(RadTreeNode node, String name)
		{
			switch(name)
			{
				case "Blob": node.ImageIndex = 1; break;
				case "Image": node.ImageIndex = 3; break;
				case "OCV/OCR": node.ImageIndex = 9; break;
				case "Pattern Match":
				case "PatFind": node.ImageIndex = 7; break;
				case "WaferID":
				case "WafID": node.ImageIndex = 5; break;
				case "Histogram": node.ImageIndex = 11; break;
				case "ID": node.ImageIndex = 17; break;
				case "Color": node.ImageIndex = 111; break;
				case "BarCode": node.ImageIndex = 15; break;
				case "Edge": node.ImageIndex = 13; break;
				case "InspectEdge" : node.ImageIndex = 121; break;
				case "Flaw Detection": node.ImageIndex = 137; break;
			}
		}

		#region Event Handlers
		/// <summary>
		/// Each On method raises its event with this form as sender and empty arguments, and does
		/// nothing when there are no subscribers.
		/// </summary>
		protected void OnPaletteChanged()
		{
			if (PaletteChanged != null)
				PaletteChanged(this, EventArgs.Empty);
		}
		
		protected void OnPaletteToolsEnabledChanged()
		{
			if (PaletteToolsEnabledChanged != null)
				PaletteToolsEnabledChanged(this, EventArgs.Empty);
		}

		protected void OnPaletteGraphicsEnabledChanged()
		{
			if (PaletteGraphicsEnabledChanged != null)
				PaletteGraphicsEnabledChanged(this, EventArgs.Empty);
		}

		protected void OnPaletteInsertEnabledChanged()
		{
			if (PaletteInsertEnabledChanged != null)
				PaletteInsertEnabledChanged(this, EventArgs.Empty);
		}
        #endregion

		// Event handlers for the activity displays.
		//
		private void ftbFormula_Enter(object sender, EventArgs e)
		{
			// Entering the formula box starts in-place editing of the current cell's expression;
			// any failure is shown to the user rather than thrown out of the event handler.
			try
			{
				mDisplay.Edit.EditCellExpressionInPlace.Execute();
			}
			catch( Exception rException )
			{
				SolmetorAction.ShowError( rException );
			}
		}

		/// <summary>
		/// Tells the user the sensor at hostName needs a restart. For a PC host it only informs;
		/// for other hosts it offers to restart now.
		/// </summary>
		private void PromptForInSightRestart(string hostName, SolmetorHostType systemType)
		{
			// A PC host gets an OK-only message and no restart is attempted.
			if (SolmetorHostType.PC == systemType)
			{
				SolmetorMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.PromptRestartPCInSightMessage,hostName), Resource.PromptRestartInSightCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
			}
			else
			{
				SolmetorDialogResult result = SolmetorMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.PromptRestartInSightMessage,hostName), Resource.PromptRestartInSightCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
				// Only a Yes answer starts the reset; No leaves the system as it is.
				if (result == SolmetorDialogResult.Yes)
				{
					try
					{
						// Failures here are reported in message boxes and not rethrown, so the
						// caller always continues after the prompt.
						InSight.ResetSystem(false);
					}
					catch(Cognex.InSight.SolmetorNetworkException rException)
					{
						// Network failures get the err_5302 text; all other failures share
						// err_5301, each formatted with the host name and the exception message.
						SolmetorMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.err_5302, hostName, rException.Message), Resource.GeneralStringError,SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
					}
					catch(Cognex.InSight.SolmetorException rException)
					{
						SolmetorMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture,Resource.err_5301, hostName, rException.Message), Resource.GeneralStringError,SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
					}
					catch(System.Exception rException)
					{
						SolmetorMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.err_5301, hostName, rException.Message), Resource.GeneralStringError,SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
					}
				}
			}
		}
		#region IJobView Members

		/// <summary>
		/// Display name of the view, read from the JobView resources.
		/// </summary>
		public string FormName
		{
			get { return Cognex.InSight.JobView.Resources.JobView.JobViewName; }
		}

		#endregion

		#region IHasExplorerWindowList Members

		/// <summary>
		/// Hands the notification to the base view's file-list change handling.
		/// </summary>
		public void UpdateFileList()
		{

			base.OnFileListChanged();
		}

		#endregion

    }
}
