/*
 * Builds named text fragments of generated source code and project settings for an application, in
 * C# or VB syntax chosen through context.Dom. GenerateFragments runs five generators that read the
 * context's job-to-tab, job-to-property-item and job-to-queue-item tables, its layout hash and its
 * designer controls, and each adds lines under fragment keys such as globals, controldeclarations
 * or formloadactions. Most lines start with a literal ${indent} instead of real whitespace. A
 * final pass gives the keyed fragments a regex pattern anchored on marker comments in the
 * template. It also wraps their text so a match re-emits the marker and the captured template code
 * with the new code spliced in, indented by the captured indent group.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// Implements the fragment-generator interface with no fields, so every call works only from
	/// the context and the fragments table passed in.
	/// </summary>
	class ControlTemplateFragmentGenerator : ICogCodeFragmentGenerator
	{
		#region ICogCodeFragmentGenerator Members

		/// <summary>
		/// Order matters. Tab handling runs before per-control generation, so its Controls.Add
		/// lines are added to controlresumes before any ResumeLayout lines.
		/// ConvertToCustomRegularExpressions must come last because it wraps the ReplaceWith text
		/// that the earlier steps built. The only warning raised, a missing JobPath, is stored in
		/// the fragments table, and the returned status is a newly constructed one.
		/// </summary>
		public CogWizardStatus GenerateFragments(CogCodeFragmentGeneratorContext context, System.Collections.Hashtable fragments)
		{
			GenerateTabHandlingCode(context, fragments);
			GenerateApplicationCodeSections(context, fragments);
			GeneratePropertyProviderCodeSections(context, fragments);
			GeneratePerControlCodeSections(context, fragments);
			GenerateUserQueueCodeSections(context, fragments);
			
			ConvertToCustomRegularExpressions(context, fragments);

			return new CogWizardStatus();
		}

		#endregion

		/// <summary>
		/// Emits two fragments from the same tab pages. One is a switch on mSelectedJob whose cases
		/// add each job's pages to newPagesList. The other is the tabControl_JobTabs.Controls.Add
		/// lines for those pages.
		/// </summary>
		private void GenerateTabHandlingCode(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}";
			string statementEnd = context.Dom.StatementEnd + NL;

			// keep track of inserted controls to maintain Z-order.
			string zorderText = "";

			// add tabs to switch statement
			string switchCode = "";
			// The switch opening, each case and its end come from context.Dom, so the same code
			// yields C# or VB syntax; the case bodies are plain text with four spaces after
			// ${indent}.
			switchCode += context.Dom.CaseBegin("mSelectedJob", indent);

			// get the job indexes and sort them in ascending order.
			int[] jobIndexes = new int[context.HashJobIndexToTabs.Keys.Count];
			// Hashtable keys have no order, so sorting makes the cases ascend; e.g. keys 3, 0, 1
			// give cases 0, 1, 3 and the Controls.Add lines in that job order.
			context.HashJobIndexToTabs.Keys.CopyTo(jobIndexes, 0);
			Array.Sort(jobIndexes);

			// for each job that needs a tab
			//  create the case statement
			foreach(int jobIdx in jobIndexes)
			{
				// A case is written for every job key, even one whose tabs all fail the JobIndex
				// check below; that case then has no statements.
				switchCode += context.Dom.CaseOne(jobIdx.ToString(), indent);

				ArrayList tabs = (ArrayList) context.HashJobIndexToTabs[jobIdx];
				foreach(CogDesignerGUITab jobTab in tabs)
				{
					// make doubly sure these tabs only go inside their proper groups.
					if (jobTab.JobIndex==jobIdx)
					{
						// LayoutHash maps a designer tab to its layout object. Each control it
						// returns is one tab page, and the same name is used in both fragments, so
						// the page the switch tracks is the one added to the tab control.
						ICogLayoutControlAccess jobTabLCA = context.AppLayout.LayoutHash[jobTab] as ICogLayoutControlAccess;
						ArrayList jobTabControls = jobTabLCA.GetLayoutControls();
						foreach (Control c in jobTabControls)
						{
							// Add tab page to tab sheet
							zorderText += indent + "  " + thisDot + "tabControl_JobTabs.Controls.Add(" + thisDot + c.Name + ")" + statementEnd;

							// Track on this display
							switchCode += indent + "    newPagesList.Add(" + c.Name + ")" + statementEnd;
						}
					}
				}

				// Closes the case for every job, including one whose tab list produced no
				// controls.
				switchCode += context.Dom.CaseOneDone(indent);
			}

			// finish the switch
			switchCode += context.Dom.CaseEnd(indent);

			// controlresumes is spliced just before the template's ResumeLayout(false) call, so
			// the pages are added while the form's layout is still suspended.
			CogCodeFragment.AddCodeToFragment(fragments, "controlresumes", zorderText);
			// Unlike controlresumes, this key gets no pattern in
			// ConvertToCustomRegularExpressions.
			CogCodeFragment.AddCodeToFragment(fragments, "addjobtabs", switchCode);

		}

		/// <summary>
		/// Both VB enum values take the VB branches throughout this class; any other language gets
		/// C#-style text.
		/// </summary>
		private bool IsVB(CogSourceLanguage lang)
		{
			return (lang==CogSourceLanguage.NewVB) || (lang==CogSourceLanguage.VB);
		}

		/// <summary>
		/// Builds the project assembly-name lines, the globals fields in the target language, and
		/// Tag assignments that carry each non-operator tab's access level onto its controls. The
		/// globals fields are the file name, application name, password settings, generation time
		/// and generator version.
		/// </summary>
		private void GenerateApplicationCodeSections(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}";
			string statementEnd = context.Dom.StatementEnd + NL;

			// special fragments
			string appname = System.IO.Path.GetFileNameWithoutExtension(context.AppInfo.ApplicationExecutableFullPath);
			// The executable's file name without extension becomes the assembly name; e.g. a path
			// ending in Inspect.exe gives <AssemblyName>Inspect</AssemblyName> here and
			// Inspect_Control for the control project below.
			string assemblyNameProj = indent + "<AssemblyName>" + appname + "</AssemblyName>";
			CogCodeFragment.AddCodeToFragment(fragments, "assemblyname", assemblyNameProj);

			string controlassemblyname = indent + "<AssemblyName>" + appname + "_Control</AssemblyName>";
			CogCodeFragment.AddCodeToFragment(fragments, "controlassemblyname", controlassemblyname);

			// Version of the running entry assembly, i.e. the generator itself, recorded in the
			// generated code as mGeneratedByVersion.
			string genVersionString = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();

			string assembly_globals = "";
			string applicationName_globals = "";
			string thingsToOverride = "";
			string creationDate = "";
			// Read once so both branches record the same instant. Only fields down to seconds are
			// written, so milliseconds are dropped, and the DateTime is rebuilt without a kind
			// even though the value is UTC.
			System.DateTime dt = System.DateTime.UtcNow;
			// The name, passwords and version pass through the Dom escaper because each is placed
			// inside a string literal; the C# branch writes the VPP file name as a verbatim @
			// literal, so its backslashes stay literal.
			string escapedApplicationName = context.Dom.EscapeStringForCode(context.AppInfo.ApplicationName);
			string escapedAdministratorPassword = context.Dom.EscapeStringForCode(context.AppInfo.DefaultAdministratorPassword);
			string escapedSupervisorPassword = context.Dom.EscapeStringForCode(context.AppInfo.DefaultSupervisorPassword);
			string escapedGenVersionString = context.Dom.EscapeStringForCode(genVersionString);

			// VB gets Private Shared fields. C# makes the file name, application name and
			// passwords compile-time constants, while the booleans, date and version stay static
			// fields.
			if (IsVB(context.Dom.Language))
			{
				assembly_globals = "${indent}Private Shared mVppFilename As String = \"" + context.AppInfo.VppFilename + "\"" + System.Environment.NewLine;
				applicationName_globals = "${indent}Private Shared mApplicationName As String = \"" + escapedApplicationName + "\"" + System.Environment.NewLine;

				// mQuickBuildAccess is true only when the selected configuration mode access
				// equals QuickBuild; ExprBooleanValue renders each bool in the target language.
				thingsToOverride = "${indent}Private Shared mUsePasswords As Boolean = " + context.Dom.ExprBooleanValue(context.AppInfo.UsePasswords) + System.Environment.NewLine +
					"${indent}Private Shared mQuickBuildAccess As Boolean = " + context.Dom.ExprBooleanValue(context.AppInfo.SelectedConfigurationModeAccess == CogConfigurationModeAccess.QuickBuild) + System.Environment.NewLine +
					"${indent}Private Shared mDefaultAdministratorPassword As String = \"" + escapedAdministratorPassword + "\"" + System.Environment.NewLine +
					"${indent}Private Shared mDefaultSupervisorPassword As String = \"" + escapedSupervisorPassword + "\"" + System.Environment.NewLine;

				// Example: a time of 14:05:09 is written as the arguments year, month, day, 14, 5,
				// 9, without zero padding.
				creationDate = "${indent}Private Shared mGenerationDateTime As DateTime = New DateTime(" +
												dt.Year.ToString() + "," + dt.Month.ToString() + "," + dt.Day.ToString() + "," +
											 dt.Hour.ToString() + "," + dt.Minute.ToString() + "," + dt.Second.ToString() + ")" + System.Environment.NewLine +
                               "${indent}Private Shared mGeneratedByVersion As String = \"" + escapedGenVersionString + "\"" + System.Environment.NewLine;
			}
			else
			{
				assembly_globals = "${indent}private const string mVppFilename = @\"" + context.AppInfo.VppFilename + "\";" + System.Environment.NewLine;
				applicationName_globals = "${indent}private const string mApplicationName = \"" + escapedApplicationName + "\";" + System.Environment.NewLine; 

				thingsToOverride = "${indent}private static bool mUsePasswords = " + context.Dom.ExprBooleanValue(context.AppInfo.UsePasswords) + ";" + System.Environment.NewLine +
					"${indent}private static bool mQuickBuildAccess = " + context.Dom.ExprBooleanValue(context.AppInfo.SelectedConfigurationModeAccess == CogConfigurationModeAccess.QuickBuild) + ";" + System.Environment.NewLine +
					"${indent}private const string mDefaultAdministratorPassword = \"" + escapedAdministratorPassword + "\"" + ";" + System.Environment.NewLine +
					"${indent}private const string mDefaultSupervisorPassword = \"" + escapedSupervisorPassword + "\"" + ";" + System.Environment.NewLine;
				creationDate = "${indent}private static DateTime mGenerationDateTime = new DateTime(" +
												dt.Year.ToString() + "," + dt.Month.ToString() + "," + dt.Day.ToString() + "," +
											 dt.Hour.ToString() + "," + dt.Minute.ToString() + "," + dt.Second.ToString() + ");" + System.Environment.NewLine +
                               "${indent}private static string mGeneratedByVersion = \"" + escapedGenVersionString + "\";" + System.Environment.NewLine;
			}

			// All four pieces go into the one globals fragment, which later replaces everything
			// between the globals begin and end markers.
			CogCodeFragment.AddCodeToFragment(fragments, "globals", assembly_globals);
			CogCodeFragment.AddCodeToFragment(fragments, "globals", applicationName_globals);
			CogCodeFragment.AddCodeToFragment(fragments, "globals", thingsToOverride);
			CogCodeFragment.AddCodeToFragment(fragments, "globals", creationDate);

			// A null tab collection skips Tag generation entirely.
			if (context.AppInfo.Tabs != null)
			{
				foreach (CogDesignerGUITab tab in context.AppInfo.Tabs)
				{
					// Operator tabs get no Tag line; per the note, they are registered by default.
					if (tab.AccessLevel != CogAccessLevel.Operator) // those are registered by default.
					{
						// Tabs with no layout object are skipped by the null check. The Tag text
						// is the enum name, e.g. a level named Supervisor yields .Tag =
						// "Supervisor".
						ICogLayoutControlAccess jobTabLCA = context.AppLayout.LayoutHash[tab] as ICogLayoutControlAccess;
						if (jobTabLCA!=null)
						{
							ArrayList jobTabControls = jobTabLCA.GetLayoutControls();
							foreach (Control c in jobTabControls)
							{
								string formLoadCode = indent + thisDot +
									c.Name +
									".Tag = \"" + tab.AccessLevel.ToString() + "\"" +
									statementEnd;
								CogCodeFragment.AddCodeToFragment(fragments, "formloadactions", formLoadCode);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For each job with property items, this declares, constructs and initializes one
		/// property-provider variable and binds its item controls to job paths on form load. It
		/// also emits attach and detach lines that set the provider's Subject to the job's vision
		/// tool or back to null.
		/// </summary>
		private void GeneratePropertyProviderCodeSections(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}";
			string statementEnd = context.Dom.StatementEnd + NL;
			string nullObj = context.Dom.NullObj;
			string exprNot = context.Dom.ExprNot;

			int[] jobIndexes = new int[context.HashJobIndexToPropItems.Keys.Count];
			context.HashJobIndexToPropItems.Keys.CopyTo(jobIndexes,0);
			Array.Sort(jobIndexes);
			foreach(int jobIdx in jobIndexes)
			{
				// One provider per job index, e.g. job 3 uses cogToolPropertyProvider3; every
				// fragment below must use the same name.
				string propVarName = "cogToolPropertyProvider" + jobIdx.ToString();

				// add control to hold the property provider
				string controlArea = "";
				if (IsVB(context.Dom.Language))
				{
					controlArea = indent + "Private " + propVarName + " As Cognex.VisionPro.CogToolPropertyProvider" + statementEnd;
				}
				else
				{
					controlArea = indent + "private Cognex.VisionPro.CogToolPropertyProvider " + propVarName + statementEnd;
				}
				CogCodeFragment.AddCodeToFragment(fragments, "controldeclarations", controlArea);

				// NewArgs supplies the target language's constructor argument list after the type
				// name.
				string controlConstruction = indent + thisDot + propVarName + " = new Cognex.VisionPro.CogToolPropertyProvider" + context.Dom.NewArgs + statementEnd;
				CogCodeFragment.AddCodeToFragment(fragments, "controlconstructors", controlConstruction);

				// initialize the property provider
				string initializeArea="";
				initializeArea += indent + comment                                                  + NL;
				initializeArea += indent + comment + propVarName                                    + NL;
				initializeArea += indent + comment                                                  + NL;
				// The initialization clears ElectricProvider, ErrorProvider and Subject.
				// ErrorProvider is set again on form load, and Subject only through
				// attachpropertyproviders.
				initializeArea += indent + thisDot + propVarName + ".ElectricProvider = " + nullObj   + statementEnd;
				initializeArea += indent + thisDot + propVarName + ".ErrorProvider = " + nullObj   + statementEnd;
				initializeArea += indent + thisDot + propVarName + ".Subject = " + nullObj + statementEnd;
				CogCodeFragment.AddCodeToFragment(fragments, "propertyinitializations", initializeArea);

				// what do we need to do when the form loads?  add errorProvider link and link text controls
				string formLoadActions="";
				// This job's form-load text is built as one string and added once after the item
				// loop, so the ErrorProvider assignment precedes every SetupPropertyProvider call.
				formLoadActions += indent + propVarName + ".ErrorProvider = applicationErrorProvider" + statementEnd;

				ArrayList jobItemControls = context.HashJobIndexToPropItems[jobIdx] as ArrayList;
				foreach(CogDesignerGUIJobItem jobItem in jobItemControls)
				{
					// handle on-demand registration of controls.
					ICogLayoutControlAccess jobItemLCA = context.AppLayout.LayoutHash[jobItem] as ICogLayoutControlAccess;
					// Items with no layout object are skipped. Among their controls, only text
					// boxes, check boxes, combo boxes and radio buttons are bound; other controls
					// get nothing.
					if (jobItemLCA!=null)
					{
						ArrayList jobItemControl = jobItemLCA.GetLayoutControls();
						foreach(Control c in jobItemControl)
						{
							if ( c is TextBox || c is CheckBox || c is ComboBox || c is RadioButton )
							{
								// The job path is escaped because it goes inside a string literal.
								// The generated call ties the control to that path on the tool of
								// job jobIdx obtained through mJM.
								string jobPath = context.Dom.EscapeStringForCode(jobItem.JobPath);
								formLoadActions += indent + "Utility.SetupPropertyProvider(" +
									propVarName + 
									", " + c.Name + 
									", " + "mJM.Job(" + jobIdx.ToString() + ").VisionTool" + 
									", \"" + jobPath + "\")" + statementEnd;
								
								// ControlWidgetData is inserted as raw expression text, not
								// quoted, and an empty value adds nothing. Check boxes get a mask
								// plus mask enabling, radio buttons a value, and text or combo
								// boxes nothing further.
								if (jobItem.ControlWidgetData!="") 
								{
									if (c is CheckBox)
									{
										formLoadActions += indent + propVarName + ".SetMask(" + c.Name + ", " + jobItem.ControlWidgetData + ")" + statementEnd;
										formLoadActions += indent + propVarName + ".SetMaskEnabled(" + c.Name + ", true)" + statementEnd;
									}
									else if (c is RadioButton)
									{
										formLoadActions += indent + propVarName + ".SetValue(" + c.Name + ", " + jobItem.ControlWidgetData + ")" + statementEnd;
									}
								}

								// Each bound control is disabled while running is true, using the
								// target language's not operator.
								string enableIfRunningCode = indent + c.Name + ".Enabled = " + exprNot + " running" + statementEnd;
								CogCodeFragment.AddCodeToFragment(fragments, "enablecontrols", enableIfRunningCode);
							}
						}
					}
				}

				CogCodeFragment.AddCodeToFragment(fragments, "formloadactions", formLoadActions);

				// add to create display
				string attachPropertyProvider="";
				// Attaching happens in its own fragment rather than on form load, and detaching
				// sets Subject back to the null literal.
				attachPropertyProvider += indent + propVarName + ".Subject = mJM.Job(" + jobIdx.ToString() + ").VisionTool" + statementEnd;
				CogCodeFragment.AddCodeToFragment(fragments, "attachpropertyproviders", attachPropertyProvider);

				// add to shutdown the display
				string detachPropertyProvider="";
				detachPropertyProvider += indent + propVarName + ".Subject = " + nullObj + statementEnd;
				CogCodeFragment.AddCodeToFragment(fragments, "detachpropertyproviders", detachPropertyProvider);
			}
		}

		/// <summary>
		/// Builds one switch on idx whose cases fill text boxes from result data for each job's
		/// queue items; with no queued jobs the fragment receives an empty string.
		/// </summary>
		private void GenerateUserQueueCodeSections(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}";
			string statementEnd = context.Dom.StatementEnd + NL;
			string nullObj = context.Dom.NullObj;
			string exprNot = context.Dom.ExprNot;

			string updateJobResultsArea = "";

			// handle user result queue
			int[] queueJobIdxArray = new int[context.HashJobIndexToQueueItems.Keys.Count];
			context.HashJobIndexToQueueItems.Keys.CopyTo(queueJobIdxArray,0);
			Array.Sort(queueJobIdxArray);
			if (queueJobIdxArray.Length>0)
			{
				updateJobResultsArea += context.Dom.CaseBegin("idx",indent);

				foreach (int queueIndex in queueJobIdxArray)
				{
					updateJobResultsArea += context.Dom.CaseOne(queueIndex.ToString(), indent);

					ArrayList queueControls = context.HashJobIndexToQueueItems[queueIndex] as ArrayList;
					foreach (CogDesignerGUIJobItem queueJobItem in queueControls)
					{
						// An item with an empty JobPath produces only a warning attached to
						// updatejobresults and no code; e.g. an item of job 2 yields "Warning:
						// Missing JobPath for item in job 2".
						if (queueJobItem.JobPath=="")
						{
							// buck the error up
							CogWizardStatus ws = new CogWizardStatus();
							ws.AddStatus(CogWizardStatusCode.Warning,"Warning: Missing JobPath for item in job " + queueJobItem.JobIndex);
							CogCodeFragment.AddStatusToFragment(fragments,"updatejobresults",ws);
						}
						else
						{
							// handle on-demand registration of controls.
							ICogLayoutControlAccess queueItemLCA = context.AppLayout.LayoutHash[queueJobItem] as ICogLayoutControlAccess;
							// Only the item's TextBox controls get a FillUserResultData call, and
							// its last argument is true when the item's flags include
							// ConvertToDegrees.
							ArrayList queueControlArray = queueItemLCA.GetLayoutControls();
							foreach (Control c in queueControlArray)
							{
								if (c is TextBox)
								{
									string jobPath = context.Dom.EscapeStringForCode(queueJobItem.JobPath);
									updateJobResultsArea += indent + "    Utility.FillUserResultData(" +
										c.Name +
										", result, \"" + jobPath + "\", " +
										 context.Dom.ExprBooleanValue((queueJobItem.ItemFlags & CogJobItemFlags.ConvertToDegrees)!=0) + ")" + statementEnd;
								}
							}
						}
					}

					// Each case is closed even if all of its items were skipped with warnings.
					updateJobResultsArea += context.Dom.CaseOneDone(indent);	// may or may not be optimized.
				}

				updateJobResultsArea += context.Dom.CaseEnd(indent);				// also may or may not be optimized.
			}

			// Added after the sorted cases whether or not any case was built.
			CogCodeFragment.AddCodeToFragment(fragments, "updatejobresults", updateJobResultsArea);

		}

		/// <summary>
		/// Returns the control's runtime type name, short or full. A TextBox whose designer data
		/// marks it as a NumberBox is swapped for a fixed fully qualified number-box type in both
		/// forms, so the declaration and construction name that type instead of TextBox.
		/// </summary>
		private string GetControlTypeName(CogCodeFragmentGeneratorContext context, Control ctl, bool fullName)
		{
			string controlType = fullName ? ctl.GetType().FullName : ctl.GetType().Name;

			// Inline here is a way to specify QB numbers.
			if (ctl is TextBox)
			{
				// The Hashtable indexer returns null for a control with no designer entry, and the
				// as cast gives null for other data, so such text boxes keep their own type.
				object o = context.HashControlToDesignerData[ctl];
				CogDesignerGUIItem item = o as CogDesignerGUIItem;
				if (item != null && item.ControlType == CogDesignerGUIItemType.NumberBox)
				{
					controlType = "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogApplicationWizardNumberBox";
				}
			}
			return controlType;
		}

		/// <summary>
		/// These are the edit controls I build myself.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="fragments"></param>
		private void GeneratePerControlCodeSections(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}";
			string statementEnd = context.Dom.StatementEnd + NL;

			// Each designer control yields a declaration, a constructor call and a property block,
			// and controls with children also get SuspendLayout and ResumeLayout lines.
			foreach(Control c in context.Controls)
			{
				string controlType = GetControlTypeName(context, c, false);
				string controlTypeFullName = GetControlTypeName(context, c, true);

				// CONTROL DECLARATION AREA
				string controlArea = "";
				if (IsVB(context.Dom.Language))
				{
					// VB declarations use Friend WithEvents with the short type name; C# uses a
					// private field.
					controlArea = indent + "Friend WithEvents " + c.Name + " As " + controlType + NL;
				}
				else
				{
					controlArea = indent + "private " + controlType + " " + c.Name + ";" + NL;
				}

				CogCodeFragment.AddCodeToFragment(fragments, "controldeclarations", controlArea);

				// CONSTRUCTION AREA
				// for every control with children, pause and resume layout of the constructors.
				if (c.Controls.Count>0)
				{
					// Suspend lines are spliced before the form's SuspendLayout call and resume
					// lines before its ResumeLayout call, so containers stay suspended while the
					// property blocks add their children.
					string suspend = indent + thisDot + c.Name + ".SuspendLayout()" + statementEnd;
					string resume = indent + thisDot + c.Name + ".ResumeLayout(false)" + statementEnd; 
					CogCodeFragment.AddCodeToFragment(fragments, "controlsuspends", suspend);
					CogCodeFragment.AddCodeToFragment(fragments, "controlresumes", resume);
				}

				// create constructor.
				string constructArea = indent + thisDot + c.Name + " = new " + controlTypeFullName + context.Dom.NewArgs + statementEnd;
				// Construction uses the full type name, while the declaration above uses the short
				// one.
				CogCodeFragment.AddCodeToFragment(fragments, "controlconstructors", constructArea);

				// PROPERTY INITIALIZATION AREA
				string initArea ;
				initArea = GeneratePropertyInitializations(context, c);
				CogCodeFragment.AddCodeToFragment(fragments, "propertyinitializations", initArea);
			}

		}

		/// <summary>
		/// Builds a block of assignments copied from the designer control's current state, indented
		/// two spaces deeper than the other fragments.
		/// </summary>
		private string GeneratePropertyInitializations(CogCodeFragmentGeneratorContext context, Control ctl)
		{
			string comment = context.Dom.Comment + " ";
			string thisDot = context.Dom.ExprThis + ".";
			string NL = System.Environment.NewLine;
			string indent = "${indent}" + "  ";
			string statementEnd = context.Dom.StatementEnd + NL;

			// Text is escaped for a string literal; Name is written into its literal unescaped.
			string escapedCtlText = context.Dom.EscapeStringForCode(ctl.Text);

			string initArea = "";
			initArea += indent + comment + NL;
			initArea += indent + comment + ctl.Name + NL;
			initArea += indent + comment + NL;
			initArea += indent + thisDot + ctl.Name + ".Name = \"" + ctl.Name + "\"" + statementEnd;
			// Coordinates are written as integer literals; e.g. a control at 8,16 sized 120 by 20
			// gives new System.Drawing.Point(8, 16) and new System.Drawing.Size(120, 20).
			initArea += indent + thisDot + ctl.Name + ".Location = new System.Drawing.Point(" +
				ctl.Location.X + ", " + ctl.Location.Y + ")" +
				statementEnd;
			initArea += indent + thisDot + ctl.Name + ".Size = new System.Drawing.Size(" +
				ctl.Size.Width + ", " + ctl.Size.Height + ")" + statementEnd;
			initArea += indent + thisDot + ctl.Name + ".TabIndex = "    + ctl.TabIndex + statementEnd;
			// TabStop, Enabled and ReadOnly are written as lowercase true or false directly, not
			// through ExprBooleanValue.
			initArea += indent + thisDot + ctl.Name + ".TabStop = "     + ((ctl.TabStop) ? ("true") : ("false")) + statementEnd;
			initArea += indent + thisDot + ctl.Name + ".Text = \""     + escapedCtlText + "\"" + statementEnd;
			initArea += indent + thisDot + ctl.Name + ".Enabled = "    + ((ctl.Enabled) ? ("true") : ("false")) + statementEnd;
			// Top is always written and Bottom never. Left and Right are added only when set,
			// joined by Dom.ExprOr; e.g. Left plus Right gives (AnchorStyles.Top, or Left, or
			// Right).
			initArea += indent + thisDot + ctl.Name + ".Anchor = (AnchorStyles.Top";
			if ((ctl.Anchor & AnchorStyles.Left) == AnchorStyles.Left)
			{
				initArea += " " + context.Dom.ExprOr + " AnchorStyles.Left";
			}
			if ((ctl.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
			{
				initArea += " " + context.Dom.ExprOr + " AnchorStyles.Right";
			}
			initArea += ")" + statementEnd;
			// The is tests also match subclasses of TextBox and ComboBox.
			if (ctl is TextBox)    // any kind of text box.
			{
				TextBox tb = ctl as TextBox;
				initArea += indent + thisDot + ctl.Name + ".ReadOnly = " + ((tb.ReadOnly) ? ("true") : ("false")) + statementEnd;
			}
			if (ctl is ComboBox)   // any kind of combo box
			{
				ComboBox cb = ctl as ComboBox;
				// The enum member name is spliced in; e.g. DropDownList gives
				// ComboBoxStyle.DropDownList.
				initArea += indent + thisDot + ctl.Name + ".DropDownStyle = ComboBoxStyle." + cb.DropDownStyle.ToString() + statementEnd;
			}
			if (ctl is TabPage)
			{
				// need this to allow scrolling of taller pages than designer view.
				initArea += indent + thisDot + ctl.Name + ".AutoScroll = true" + statementEnd;
			}

			// loop through all children and add 
			foreach(Control cChild in ctl.Controls)
			{
				// Only direct children appear, in the order of the Controls collection.
				initArea += indent + thisDot + ctl.Name + ".Controls.Add(" + cChild.Name + ")" + statementEnd;
			}

			return initArea;
		}

		// THIS IS NEEDED BECAUSE THE NEW TEMPLATES HAVE SPECIAL INDENTATION.
		private void ConvertToCustomRegularExpressions(CogCodeFragmentGeneratorContext context, Hashtable fragments)
		{
			// Gives each known fragment its Pattern and wraps its ReplaceWith so a match writes
			// back the marker comment and the template text it captured; keys absent from the
			// table are skipped by the null checks.
			CogCodeFragment fragment;
			// Used both in the patterns and in the marker text written back.
			string comment = context.Dom.Comment;

			// Go through every fragment and update the expression.  There may be a better way to specifiy
			// the regular expression name to put everything inside, but at the time of here, I'm not sure
			// if the expression name is the same as the fragment name, so I may need that flexibilty in the
			// future.
			//

			fragment = fragments["controlconstructors"] as CogCodeFragment;
			if (fragment!=null)
			{
				if (IsVB(context.Dom.Language))
				{
					// In VB, intro runs lazily from the initializecomponent marker to the first
					// Sub InitializeComponent() header.
					fragment.Pattern = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\S\\s]*?Sub InitializeComponent\\(\\))";
				}
				else
				{
					// In C#, intro runs to and includes the first '{' after the marker, and the
					// whitespace after it is consumed. The replacement therefore starts a new
					// line, inserts the constructors and ends with ${indent} plus two spaces to
					// re-indent the line that follows.
					fragment.Pattern = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[^\\{]*\\s*\\{)\\s*";
				}
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" + Environment.NewLine +
										fragment.ReplaceWith +
										"${indent}  ";
			}

			fragment = fragments["controlsuspends"] as CogCodeFragment;
			if (fragment!=null)
			{
				if (IsVB(context.Dom.Language))
				{
					// Suspend lines go just before the first form SuspendLayout call after the
					// marker; the ending group writes that call back unchanged.
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\S\\s]*?)(?<ending>[ \\t]*Me\\.SuspendLayout\\(\\))";
				}
				else
				{
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\s\\S]*?)(?<ending>[ \\t]*this\\.SuspendLayout\\(\\);)";
				}
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" + fragment.ReplaceWith + "${ending}";
			}

			fragment = fragments["controlresumes"] as CogCodeFragment;
			if (fragment!=null)
			{
				if (IsVB(context.Dom.Language))
				{
					// Same scheme for the first ResumeLayout(false) call, which also places the
					// tab page adds from GenerateTabHandlingCode there.
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\s\\S]*?)(?<ending>[ \\t]*Me\\.ResumeLayout\\(False\\))";
				}
				else
				{
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\s\\S]*?)(?<ending>[ \\t]*this\\.ResumeLayout\\(false\\);)";
				}
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" + fragment.ReplaceWith + "${ending}";
			}

			fragment = fragments["propertyinitializations"] as CogCodeFragment;
			if (fragment!=null)
			{
				if (IsVB(context.Dom.Language))
				{
					// Property blocks are placed right after the form's SuspendLayout call, which
					// intro includes, on a new line.
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\s\\S]*?Me\\.SuspendLayout\\(\\))";
				}
				else
				{
					fragment.Pattern     = "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.initializecomponent(?<intro>[\\s\\S]*?this\\.SuspendLayout\\(\\);)";
				}
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" + Environment.NewLine + 
										fragment.ReplaceWith;
			}

			fragment = fragments["controldeclarations"] as CogCodeFragment;
			if (fragment!=null)
			{
				// Declarations replace all text between the begin and end markers, so the region
				// holds only the newly generated declarations.
				fragment.Pattern     =  "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.controldeclarations\\.begin[\\S\\s]*?" + 
														comment + " cognex\\.wizard\\.controldeclarations\\.end";
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.controldeclarations.begin" + Environment.NewLine + 
															  fragment.ReplaceWith +
															  "${indent}" + comment + " cognex.wizard.controldeclarations.end";
			}

			fragment = fragments["globals"] as CogCodeFragment;
			if (fragment!=null)
			{
				// Same begin and end replacement for the globals fields built in
				// GenerateApplicationCodeSections.
				fragment.Pattern     =  "(?<indent>[ \\t]*)" + comment + " cognex\\.wizard\\.globals\\.begin[\\S\\s]*?" + 
														comment + " cognex\\.wizard\\.globals\\.end";
				fragment.ReplaceWith =  "${indent}" + comment + " cognex.wizard.globals.begin" + Environment.NewLine + 
															  fragment.ReplaceWith +
															  "${indent}" + comment + " cognex.wizard.globals.end";
			}

			// Replace the assembly name in the csprojs, so when we copy the files, the assembly is correct.
			fragment = fragments["assemblyname"] as CogCodeFragment;
			if (fragment!=null)
			{
				// Matches the template project's fixed assembly name line; ReplaceWith already
				// starts with ${indent}, so the captured indentation is kept.
				fragment.Pattern     =  "(?<indent>[ \\t]*)" + "<AssemblyName>VisionApplication</AssemblyName>";
				// fragment.ReplaceWith remains unchanged.
			}

			// Do the same for the custom control.
			fragment = fragments["controlassemblyname"] as CogCodeFragment;
			if (fragment!=null)
			{
				// Same for the control project, whose ReplaceWith carries the _Control suffix.
				fragment.Pattern     =  "(?<indent>[ \\t]*)" + "<AssemblyName>VisionControl</AssemblyName>";
			}

		} // END: ConvertToCustomRegularExpressions()

	} // END CLASS
} // END NAMESPACE
