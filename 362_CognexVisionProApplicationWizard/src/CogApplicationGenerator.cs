using System; 
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Resources;
using System.Text.RegularExpressions;

using Cognex.VisionPro.ApplicationWizard.Core.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal 
{	
	///<summary>
	///This class handles the genereration of a VPP application from a template and application
	///description
	///</summary>
	public class CogApplicationGenerator
	{
		///<summary> application description read into memory</summary>
		private CogDesignerApplicationInfo	_appInfo;

		///<summary> status object onto which all status messages are written </summary>
		private CogWizardStatus				_wizardStatus;

		///<summary> Layout hashtable.  Layout hash keyed on tab widget, value is layout object</summary>
		private CogApplicationLayout		_appLayout;

		///<summary> codeFragment hashtable.  Keyed on tag value.
		///	Contains CodeFragment objects
		///</summary>
		private Hashtable					_codeFragments;

		///<summary> list of controls used to generatecode. Contains Controls </summary>
		private	ArrayList					_controls;

		///<summary> dom object used to spit out language-specific code</summary>
		private	CogTemplateCodeDom			_dom;
			
		///<summary> whether prompts to users are allowed. false in the wizard, true in the app creation hook</summary>
		private bool						_promptsAllowed = false;

		///<summary> directory where the compilation will occur </summary>
		private string						_compileInDirectory;


		
		///<summary> Constructor. </summary>
		///<param name="appInfo"> the application description that was read from the app info file</param>
		public CogApplicationGenerator(CogDesignerApplicationInfo appInfo)
		{
			// Reset reads the template and builds the status, layout and code DOM, so the
			// generator is usable as soon as it is constructed.
			_appInfo		= appInfo;
			Reset();
		}


		///<summary>  read-only  property indicating status of last attempt to write application</summary>
		public CogWizardStatus Status
		{
			get {return _wizardStatus;}
		}
		

		///<summary>Generate the app, backup the project file, and compile it </summary> 
		public void Generate()
		{
			Generate(true);
		}

		///<summary>Generate the app, backup the project file, and compile it </summary> 
		///<param name="promptIfNeeded">whether to prompt the user for values when proper values are not set (true in the wizard, false in the hook)</param> 
		public void Generate(bool promptIfNeeded) 
		{
			// Every Generate call starts from fresh state, so status messages and fragments from
			// an earlier run never carry over.
			Reset();
	
			// This must come after Reset, because Reset always sets prompting back to true.
			_promptsAllowed = promptIfNeeded;
			// Each later step returns early when the overall status is Error, so a failed
			// validation or a failed step skips all remaining work.
			Validate();
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
				return;
			GenerateAllCodeSections();
			SetupOutputDirectory();  // make a copy of the template directory to the new dir

			GenerateLocalizationStrings();
			DoSectionReplace();
			Compile();
			Cleanup();
		}

        public bool UseNewCompiler
        {
            get
            {
                // Only the New language choices use the project and solution files whose names
                // contain "New.", and only they keep app.config.
                return _appInfo.SelectedSourceLanguage == CogSourceLanguage.NewCSharp || _appInfo.SelectedSourceLanguage == CogSourceLanguage.NewVB;
            }
        }

		///<summary>Validate that the inputs to the app generation are valid</summary>
		private void Validate()
		{
			// The checks stop at the first failure, so at most one validation error is reported
			// per run.
			if (_appInfo.VppFilename == null || _appInfo.VppFilename == "")
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingVppFile));
				return;
			}
			if (_appInfo.ApplicationOutputDirectory == null || _appInfo.ApplicationOutputDirectory == "")
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAppOutDir));
				return;
			}
			string appTemplateDir = _appInfo.ApplicationTemplateDirectory;
			// The template directory is checked for existence here, but the output directory is
			// not; it is created later when the template is copied.
			if (appTemplateDir == null || appTemplateDir == "" || !Directory.Exists(appTemplateDir))
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAppTempDir), appTemplateDir));
				return;
			}
		} 


		///<summary> Resets all member variables to a virgin state, and reads data from disk</summary>
		private void Reset()
		{
			_wizardStatus		= new CogWizardStatus();
			_codeFragments		= new Hashtable();
			_controls           = new ArrayList();			
			_appLayout			= new CogApplicationLayout(_appInfo);


			CogDesignerTemplate	theTemplate = null;

			try
			{
				// A template that cannot be read leaves _dom and _compileInDirectory unset; the
				// error status stops Generate before either is used.
				theTemplate = _appInfo.GetTemplate();
			}
			catch (Exception ex)
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkNotReadTemplate), ex.Message));
				return;
			}

			CogSourceLanguage		documentLanguage	= CogSourceLanguage.NoSource; // we don't know the language yet

			// If the user specified an output directory, then put the application
			// there, else put it in a temp directory
			if (_appInfo.SelectedSourceLanguage != CogSourceLanguage.NoSource)
			{
                _compileInDirectory = CogPathConverter.NormalizeFilename(_appInfo.ApplicationOutputDirectory);

				documentLanguage	= _appInfo.SelectedSourceLanguage;
			}
			else
			{
                // With no source language, the build happens in a fixed temp folder that Cleanup
                // deletes afterwards, so two runs at once would share it.
                _compileInDirectory = CogPathConverter.NormalizeFilename(Path.GetTempPath()) + Path.DirectorySeparatorChar.ToString() + "appwizard_temp";

				if (theTemplate != null)
					documentLanguage = theTemplate.LanguageForNoSource;
			}
			_dom						= new	 CogTemplateCodeDom(documentLanguage);

			_promptsAllowed = true;
		}

		///<summary> This function adds a control to the control list.  It is called recursively.</summary>
		///<param name="ctl"> Control to add to list</param>
		private void AddControlToList(Control ctl)
		{
			_controls.Add(ctl);
			// The walk is depth-first: each parent comes before its children, and that order
			// decides which duplicate keeps the plain name.
			foreach (Control child in ctl.Controls)
			{
				AddControlToList(child);
			}
		}

		///<summary> This function builds the list of control widget from all the layouts </summary>
		private void BuildControlsList()
		{
			_controls.Clear();
			if (_appInfo.Tabs != null)
			{
				foreach (CogDesignerGUITab tab in _appInfo.Tabs)
				{
					// Every tab must have an entry in the layout hash, filled in by LayoutAllTabs;
					// a missing tab gives a null layout here.
					CogTabLayout tabLayout = ((CogTabLayout)_appLayout.LayoutHash[tab]);

					foreach (Control ctl in tabLayout.GetLayoutControls())
					{
						AddControlToList(ctl);
					}
				}
			}		
		}

		/// <summary>
		// This function makes all of the control names unique.  This is necessary since many
		// layouts may include controls of the same type, and some controls have names set in the
		// layout template that don't match the default.   Rather than have the layout write control
		// names into the layout template file, this function picks up the slack.
		/// </summary>
		private void MakeControlNamesUnique()
		{
			// The algorithm used here is to first initialize a hash table with all  the names
			// in the controls list (key is name, value is an ref count.  Then iterate through the list again.
			// If the the ref count is >= 1  for this control then we need to make it unique by adding "_n" where n is
			// the ref count.  If not, then just increment the ref count.  Ref count values are updated in the hash
			// table as we go.

			Hashtable	controlNamesHash = new Hashtable();

			// Add each control in the list, initialize the ref count to zero.  If more than one
			// instance of a name occurs, the last one set wins.  No prob since we'll be incrementing
			// the ref count.
			foreach (Control ctl in _controls)
			{
				// Seeding every existing name first means a generated suffix never collides with a
				// name that already appears later in the list.
				controlNamesHash[ctl.Name] = 0;
			}

			// Now iterate through the list again, and figure which controls need unique names.
			foreach (Control ctl in _controls)
			{
				int refCount = (int)controlNamesHash[ctl.Name];

				// The first control with a given name keeps it; later ones get a suffix.
				if (refCount == 0) // either we haven't seen this or it has never appeared twice
				{
					refCount++;
					controlNamesHash[ctl.Name] = refCount;
				}
				else // need to make new name
				{
					string newControlName = ctl.Name;
					// Example: with two "button" controls and an existing "button_1", the second
					// one is first tried as "button" (taken), then "button_1" (taken), then
					// becomes "button_2".
					while (controlNamesHash.ContainsKey(newControlName))
					{
						newControlName = ctl.Name + "_" + refCount;
						refCount++;
					}

					// Storing the next counter under the base name means a third duplicate resumes
					// from the last suffix instead of starting again at 1.
					controlNamesHash[ctl.Name] = refCount;

					// give the control the new name
					ctl.Name = newControlName;

					// add new name to hash chain so we don't make the same name again
					controlNamesHash[newControlName] = 0;
				}

			}
		}

		///<summary> Call Layout Object to layout Controls on Tab, then ask 
		///	the Template Plugin to generate the code fragments which will be sent
		///	to the template.  Then convert the string-based fragments into a useful
		///	form.
		///</summary>
		///<remarks> neither the source file template, nor the project code template,
		///is changed with the line added in this function.
		///</remarks>
		private void GenerateAllCodeSections()
		{
			// Reset may have recorded a template read error, so the check is repeated here.
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
				return;
			
			// The hashtable is replaced, not cleared, so any fragments from before are dropped.
			_codeFragments = new Hashtable();
		
			// Lay out all the tabs
			_appLayout.LayoutAllTabs();

			// Make list of all controls in each tab
			BuildControlsList();

			// uniquify control names.   Doing this here ensures that all control names are 
			// unique application wide.

			MakeControlNamesUnique();

			// Use the plugin to generate the control initialization code
			ICogTemplatePlugin		plugin = _appInfo.GetTemplate().TemplatePlugin;
			ICogCodeFragmentGenerator frag = plugin.FragmentGenerator;
			
			CogCodeFragmentGeneratorContext	context = new CogCodeFragmentGeneratorContext(_appInfo, _appLayout, _controls, _dom);

			// The plugin fills _codeFragments, keyed on the replace tag.
			frag.GenerateFragments(context, _codeFragments);

			// Convert to standard RE's 
			ConvertToStandardRegularExpressions();

			// Collect the status of each codeFragment

			foreach (DictionaryEntry entry in _codeFragments)
			{
				string				replaceTag		= (string)entry.Key;
				CogCodeFragment		codeFragment	= (CogCodeFragment)entry.Value;
					
				_wizardStatus.AddStatus(codeFragment.Status);
			}
		}

		///<summary>
		///change default regular expression patterns to something more standard
		///</summary>
		private void ConvertToStandardRegularExpressions()
		{
			string						comment		= _dom.Comment;

			foreach (DictionaryEntry entry in _codeFragments)
			{
				string				replaceTag		= (string)entry.Key;
				CogCodeFragment		codeFragment	= (CogCodeFragment)entry.Value;				

				// Only fragments that arrive without a pattern are converted; a fragment that
				// already has a pattern is used as is.
				if (codeFragment.Pattern == "")
					codeFragment.ConvertToStandardRegularExpression(replaceTag, comment);
			}
		}
	
		public void PrintCodeFragments()
		{
			foreach (DictionaryEntry entry in _codeFragments)
			{
				CogCodeFragment	codeFragment	= (CogCodeFragment)entry.Value;
			}
		}


		///<summary>Setup output directorty: If necesssary, create it, then copy all files from the templatedirectory</summary>
		private void SetupOutputDirectory()
		{
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
				return;
			
			string appDir				= _appInfo.ApplicationOutputDirectory;
			string templateDir			= _appInfo.ApplicationTemplateDirectory;
			CogDesignerTemplate	template		= _appInfo.GetTemplate();
			// The language-specific template folder replaces ApplicationTemplateDirectory as the
			// copy source.
			templateDir					= template.TemplateDirForLanguage(_dom.Language);

			if (!Directory.Exists(templateDir))
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingDir), templateDir));
				return;
			}

			// The overwrite prompt appears only for a real output directory; the temp folder used
			// for NoSource is overwritten silently.
			if (Directory.Exists(_compileInDirectory) && _appInfo.SelectedSourceLanguage != CogSourceLanguage.NoSource && _promptsAllowed)
			{
				DialogResult retVal = MessageBox.Show(String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkReplaceFile), _compileInDirectory), CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkReplaceFilesTitle), MessageBoxButtons.OKCancel);
				if (retVal != DialogResult.OK)
				{
					_wizardStatus.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCancelledAppGen));
					return;
				}
			}

			// save current output directory in app info.   The directory either exists or
			// the call to copyDirctoryTree will create it
			_appInfo.ApplicationOutputDirectory = _appInfo.ApplicationOutputDirectory;
					
			bool		result = CopyDirectoryTree(templateDir, _compileInDirectory);

			if (!result)
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUnableWriteFile), _compileInDirectory));
				return;
			}
		}
		private bool		CopyDirectoryTree(string srcdir, string dstdir)
		{
			bool	result = true;
			srcdir = CogPathConverter.NormalizeFilename(srcdir);
			dstdir = CogPathConverter.NormalizeFilename(dstdir);

			try
			{
				//first check if the destination directory exists at all; if not, create it and move on
				if (!Directory.Exists(dstdir))
					Directory.CreateDirectory(dstdir);
			
				//then iterate through all the files in the current directoy and copy them
				string[] files = Directory.GetFiles(srcdir);
				foreach (string srcfilepath in files)
				{
					string srcfilename = Path.GetFileName(srcfilepath);
					string dstfilepath = dstdir + Path.DirectorySeparatorChar.ToString();

                    // With the new compiler, a "New." project or solution file is copied under the
                    // plain name, e.g. "VisionApplicationNew.sln" becomes "VisionApplication.sln".
                    if (UseNewCompiler && srcfilepath.Contains("New.") && IsProjectFile(srcfilename))
                    {
                        dstfilepath += srcfilename.Replace("New.", ".");
                    }                    
                    else if (!UseNewCompiler && ((srcfilepath.Contains("New.") && IsProjectFile(srcfilename)) || srcfilepath.ToLower().EndsWith("app.config")))
                    {
                        continue;
                    }
					else
						dstfilepath += srcfilename;

					// Overwrite is on, so files left from an earlier run in the destination are
					// replaced.
					File.Copy(srcfilepath, dstfilepath, true);
						

						//now clear read-only flags on the file just copied (these files all
						//come from an output file tree, and they need to be writable by the xdc).
						//Note that we can't just keep the attributes of the source file, because an application
						//tree might live in the template directories, which will probably be read-only.
					FileAttributes		attributes;

					// Read-only is cleared on the copy because the later section replace writes
					// back into these files.
					attributes = File.GetAttributes(dstfilepath);
					attributes &= ~FileAttributes.ReadOnly;
					File.SetAttributes(dstfilepath, attributes);

				}

				//next recurse into all subdirectories
				string[] subdirs = Directory.GetDirectories(srcdir);
				foreach (string srcsubdirpath in subdirs)
				{
					string srcsubdirname = Path.GetFileName(srcsubdirpath);
					result = CopyDirectoryTree(srcsubdirpath, dstdir + Path.DirectorySeparatorChar.ToString() + srcsubdirname);
					// The first failed subtree stops the copy of the remaining sibling folders.
					if (!result)
						break;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

        bool IsProjectFile(string fname)
        {
            return fname.EndsWith(".csproj") || fname.EndsWith(".vbproj") || fname.EndsWith(".sln");
        }

		///<summary>copy all relevant portions of the template to the destination directory </summary>
		private void DoSectionReplace()
		{
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
				return;

			// Proceed with the file replacement
			try
			{
				// The template tree must contain VisionApplication.sln at its root; when the new
				// compiler is used, this is the renamed "New." solution.
				VSSolution	sln = new VSSolution(_compileInDirectory + Path.DirectorySeparatorChar.ToString() + "VisionApplication.sln");
				
				// build a list of all the files we will be reading (don't want to keep the string collection from the...
				// compiler around).

				StringCollection	fileList = new StringCollection();

				foreach (VSProject proj in sln.Projects)
				{
					// Project files are rewritten as well as source files, so fragments can change
					// project settings too.
					fileList.Add(proj.ProjectFilename);

					foreach (string fname in proj.CompileFiles)
						fileList.Add(fname);
				}

				foreach (string fname in fileList)
				{
					string	origContents = "";

					using (StreamReader reader0 = new StreamReader(fname))
					{
						origContents = reader0.ReadToEnd();
					}

					string	newContents = origContents;

					foreach (DictionaryEntry entry in _codeFragments)
					{
						CogCodeFragment		codeFragment	= (CogCodeFragment)entry.Value;

						// just do this to assert that all surviving patterns are standard
						Regex	tester = new Regex(codeFragment.Pattern);

						// Every fragment is applied to every file in hashtable order, so one
						// fragment's output can be matched by a later fragment's pattern.
						newContents	= tester.Replace(newContents, codeFragment.ReplaceWith);
					}
				

					// If the file contents changed, then write it.
					if (newContents != origContents)
					{
						using (StreamWriter writer = new StreamWriter(fname))
						{
							writer.Write(newContents);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// One failure, such as a bad pattern or an unreadable file, stops the rest of the
				// files and marks the run as an error.
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkTemplateContentsError), ex.Message));
			}
		}
		 
		#region Localization strings generation
		///<summary> Generate the localization strings resource file </summary> 
		private void GenerateLocalizationStrings()
		{
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
			return;

			// The strings subdirectory must already exist in the copied template; it is not
			// created here.
			string		outputStringsDir	=  _compileInDirectory + Path.DirectorySeparatorChar.ToString() + _appInfo.GetTemplate().TemplatePlugin.StringsDestSubDir;		
			string		stringsTemplateDir	=  CogPathConverter.NormalizeFilename(_appInfo.ApplicationTemplateDirectory);

			if (!Directory.Exists(stringsTemplateDir))
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAppTemplateDir));
				return;
			}

			if (!Directory.Exists(outputStringsDir))
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingAppOutDir));
				return;
			}

			// for some silly reason Resorce writer can't write .resource files.  It must be .resx.
			// essentially the same format, but with an XML wrapper.  Why?   
			
			// String all the string values from string file as name value pairs
			
			string		stringsFile			= _appInfo.LocalizationStringsFilename;

			if (stringsFile == null || stringsFile == "")
			{
				// This is okay - just replace with template strings file
		
				CogDesignerTemplate		template	= _appInfo.GetTemplate();
				// When no strings file is given, the template's default strings file is used.
				stringsFile = template.DefaultStringsFilename;
			}
			if (!File.Exists(stringsFile))
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMissingStrFile), stringsFile));
				return;
			}


			string		desFileName			= outputStringsDir + Path.DirectorySeparatorChar.ToString() + "strings.resx";
			// The file is deleted first so that a stale strings.resx cannot survive a failure
			// below.
			if (File.Exists(desFileName))
				File.Delete(desFileName);

			try
			{
				NameValueFileParser		stringsParser = new NameValueFileParser(stringsFile);
				
				ResXResourceWriter writer = new ResXResourceWriter(desFileName);

				foreach (StringNameValuePair pair in stringsParser.NameValuePairs)
				{
					writer.AddResource(pair.Name, pair.Value);
				}

				writer.Generate();
				writer.Close();
				
				if (stringsParser.WarningString != "")
					_wizardStatus.AddStatus(CogWizardStatusCode.Warning, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkProblemsGenStr), stringsParser.WarningString));
			}
			catch (Exception ex)
			{
				// String generation problems are only warnings, so compiling still goes ahead.
				_wizardStatus.AddStatus(CogWizardStatusCode.Warning, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkProblemGenStr), ex.Message));
			}
		}
		#endregion

		///<summary> Function to compile the application </summary>
		private void Compile()
		{
			if (_wizardStatus.Overall == CogWizardStatusCode.Error)
				return;

			string						outputDirectory		= CogPathConverter.NormalizeFilename(_appInfo.ApplicationOutputDirectory);

			// Make app exe to desired destination.
			string							applicationName		= _appInfo.ApplicationExecutableFullPath;
			// The executable's folder may differ from the output directory and is created here if
			// needed.
			string							applicationBinPath	= Path.GetDirectoryName(applicationName);


			// Make sure output directory exists, if not create output directory
			try
			{
				if (!Directory.Exists(applicationBinPath))
					Directory.CreateDirectory(applicationBinPath);
			}
			catch
			{
				_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUnableCreateDir), applicationBinPath));
				return;
			}

			VSSolution					sln					= new VSSolution(_compileInDirectory + Path.DirectorySeparatorChar.ToString() + "VisionApplication.sln");

			// Compiler messages are merged into the overall status whether or not the build
			// succeeded.
			CogWizardStatus				compilerStatus		= sln.Compile();

			_wizardStatus.AddStatus(compilerStatus);
			
			// change the file name if necesary.
			if (compilerStatus.Overall != CogWizardStatusCode.Error)
			{
				foreach (VSProject proj in sln.Projects)
				{
					string compileAppName	= proj.OutputBinaryPath + Path.DirectorySeparatorChar.ToString() + proj.OutputBinaryFilename;
					string tempAppName		= applicationBinPath + Path.DirectorySeparatorChar.ToString() + Path.GetFileName(compileAppName);

					// The binary is moved only when it was built somewhere other than the target
					// folder, and an older copy there is replaced.
					if (compileAppName != tempAppName && File.Exists(compileAppName))
					{
						try
						{
							if (File.Exists(tempAppName))
								File.Delete(tempAppName);

							File.Move(compileAppName, tempAppName);
						}
						catch
						{
							// A failed move is recorded and the loop goes on with the remaining
							// projects.
							_wizardStatus.AddStatus(CogWizardStatusCode.Error, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUnableCopy), compileAppName));
						}
					}
				}
			}
		}

		private void Cleanup()
		{
			try
			{
				// Generated sources are kept when a source language was chosen; only the temp
				// build folder is deleted.
				if ((_appInfo.SelectedSourceLanguage == CogSourceLanguage.NoSource) && Directory.Exists(_compileInDirectory))
				{
					Directory.Delete(_compileInDirectory, true);
				}
			}
			catch
			{
				// A failed delete is only a warning, because the application has already been
				// built.
				_wizardStatus.AddStatus(CogWizardStatusCode.Warning, String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkUnableDelete), _compileInDirectory));
			}
		}

	}
}
