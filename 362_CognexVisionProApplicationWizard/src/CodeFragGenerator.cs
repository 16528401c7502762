/*
 * Turns wizard-designed GUI items into WinForms controls, and provides the helpers that code
 * generation uses: a name=value file reader, relative/absolute path conversion, a generator
 * context and code fragments. A job item adds either a caption label plus an input box or a single
 * check/radio control. A group item adds a GroupBox and then acts as the container for its own job
 * items. Each layout object asks its container for the next position and the usable width before
 * it adds controls. It records the controls it creates so that CogCodeFragmentGeneratorContext can
 * map each control back to the designer object that produced it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using Cognex.VisionPro.ApplicationWizard.Core.Resources;


namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	#region CogJobItemLayout
	//*******************************************************
	//====================* LayoutClasses
	//*******************************************************
	public class CogJobItemLayout : ICogLayoutItem, ICogLayoutControlAccess
	{
		CogApplicationLayout _appLayout;
		CogDesignerGUIJobItem _designerData;
		/// <summary>
		/// Holds the controls made by the most recent AddToContainer call; the list is cleared at
		/// the start of each call, so a repeated layout replaces rather than accumulates.
		/// </summary>
		ArrayList _controls;
		
		public CogJobItemLayout(CogApplicationLayout appLayout, CogDesignerGUIJobItem ji)
		{
			_appLayout = appLayout;
			_designerData = ji;
			_controls = new ArrayList();
		}
		#region ICogLayoutItem Members

		/// <summary>
		/// Width is always 50. Height comes from a throw-away default control of the matching kind,
		/// which the using block disposes. Control types not listed keep the height of 20.
		/// </summary>
		public Size LayoutSize()
		{
			Size res = new Size(50,20);
			switch(_designerData.ControlType)
			{
				case CogDesignerGUIItemType.TextBox:
				case CogDesignerGUIItemType.NumberBox:
				{
					using(Control myBox = new TextBox())
					{
						res.Height = myBox.Height;
					}
					break;
				}
				case CogDesignerGUIItemType.CheckBox:
				{
					using(Control myBox = new CheckBox())
					{
						res.Height = myBox.Height;
					}
					break;
				}
				case CogDesignerGUIItemType.ComboBox:
				{
					using(Control myBox = new ComboBox())
					{
						res.Height = myBox.Height;
					}
					break;
				}
				case CogDesignerGUIItemType.RadioButton:
				{
					using(Control myBox = new RadioButton())
					{
						res.Height = myBox.Height;
					}
					break;
				}
			}
			return res;
		}

		public CogWizardStatusCode AddToContainer(ICogLayoutContainer container)
		{
			_controls.Clear();
			// The position is taken before anything is added. A group container computes it from
			// its last child, so controls added later in this call do not move it.
			Point p = container.NextItemLocation();
			switch(_designerData.ControlType)
			{
				case CogDesignerGUIItemType.TextBox:
				case CogDesignerGUIItemType.ComboBox:
				case CogDesignerGUIItemType.NumberBox:
				{
					Label label = new Label();
					label.Text = _designerData.Caption;
					label.Location = p;
					// The label fills the item width minus the 150-pixel input and a 4-pixel gap;
					// with a max width of 300 the label is 146 wide.
					label.Size = new Size(container.DefaultItemMaxWidth()-150-4,label.Size.Height);
					label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					container.GetCurrentContainerControl().Controls.Add(label);
					_controls.Add(label);
					label.Name = CogLayoutUtilities.MakeControlName(_designerData.JobIndex, _designerData.Caption, label.GetType());

					//label lineup adjustment
					int additionalSpacingX = container.DefaultItemMaxWidth()-150;
					int additionalSpacingY = -2;

					Control control = null;
					if (_designerData.ControlType == CogDesignerGUIItemType.TextBox || _designerData.ControlType == CogDesignerGUIItemType.NumberBox)
					{
						control = new TextBox();
					}
					else
					{
						control = new ComboBox();
						((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
					}
					control.Location = new Point(p.X + additionalSpacingX,p.Y + additionalSpacingY);
					control.Size = new Size(150, control.Size.Height);
					control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					// Values fed from the user queue are shown but cannot be edited: text boxes
					// become read-only and combo boxes are disabled.
					if (_designerData.PathType == CogJobPathType.FromUserQueue)
					{
						if (_designerData.ControlType == CogDesignerGUIItemType.TextBox || _designerData.ControlType == CogDesignerGUIItemType.NumberBox)
						{
							((TextBox)control).ReadOnly = true;
						}
						else
						{
							control.Enabled = false;
						}
					}

					container.GetCurrentContainerControl().Controls.Add(control);
					_controls.Add(control);
					// The label and the input share the job index and caption, so their names
					// differ only in the lower-cased type prefix.
					control.Name = CogLayoutUtilities.MakeControlName(_designerData.JobIndex, _designerData.Caption, control.GetType());
					break;
				}
				case CogDesignerGUIItemType.CheckBox:
				case CogDesignerGUIItemType.RadioButton:
				{
					Control control = null;
					if (_designerData.ControlType == CogDesignerGUIItemType.CheckBox)
					{
						control = new CheckBox();
					}
					else
					{
						control = new RadioButton();
					}
					// Check boxes and radio buttons carry their own caption, so no separate label
					// is created.
					control.Text = _designerData.Caption;
					//label lineup adjustment
					int additionalSpacingX = 2;
					control.Location = new Point(p.X + additionalSpacingX,p.Y);
					if (_designerData.PathType == CogJobPathType.FromUserQueue)
					{
						control.Enabled = false;
					}
					// The width is reduced by the same 2 pixels the control was shifted right, so
					// its right edge stays at the item's max width.
					control.Size = new Size(container.DefaultItemMaxWidth()-additionalSpacingX,control.Size.Height);
					control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					container.GetCurrentContainerControl().Controls.Add(control);
					_controls.Add(control);
					control.Name = CogLayoutUtilities.MakeControlName(_designerData.JobIndex, _designerData.Caption, control.GetType());
					break; 
				}
			}
			// Success is returned in every case; an unrecognised control type simply adds nothing.
			return CogWizardStatusCode.Success;
		}

		#endregion

		#region ICogLayoutControlAccess Members

		public ArrayList GetLayoutControls()
		{
			// Returns the live list itself, so a later AddToContainer call clears what callers
			// hold.
			return _controls;
		}

		#endregion
	}
	#endregion CogJobItemLayout


	#region CogGroupItemLayout
	/// <summary>
	/// Plays two roles: an item placed inside a parent container, and a container whose GroupBox
	/// receives its job items.
	/// </summary>
	public class CogGroupItemLayout : ICogLayoutContainer, ICogLayoutControlAccess, ICogLayoutItem
	{
		CogApplicationLayout _appLayout;
		CogDesignerGUIGroupItem _designerData;
		ArrayList _controls;
		
		public CogGroupItemLayout(CogApplicationLayout appLayout, CogDesignerGUIGroupItem item)
		{
			_appLayout = appLayout;
			_designerData = item;
			_controls = new ArrayList();
		}

		#region ICogLayoutContainer Members

		public Control GetCurrentContainerControl()
		{
			// The GroupBox is stored at index 0 only by AddToContainer. Until then this returns
			// null, and NextItemLocation and DefaultItemMaxWidth would dereference that null.
			if (_controls.Count == 0)
			{
				return null;
			}
			else
			{
				return (Control)_controls[0];
			}
		}

		public Point NextItemLocation()
		{
			Point p = defaultFirstItemLocation();
			Control groupBox = GetCurrentContainerControl();
			// The next item goes 12 pixels below the most recently added child. A child at Y 24
			// with height 20 puts the next one at Y 56; an empty box starts at (18, 24).
			Control last = (groupBox.Controls.Count == 0)? null : groupBox.Controls[groupBox.Controls.Count - 1];
			if (last != null )
			{
				p.Y = last.Location.Y + last.Size.Height + defaultItemSpacingY();
			}
			return p;
		}

		private Point defaultFirstItemLocation()
		{
			Point res = new Point(18, 24);
			return res;
		}

		private int defaultItemSpacingY()
		{
			return 12;
		}
		
		public int DefaultItemMaxWidth()
		{
			Control guiContainer = GetCurrentContainerControl();
			// Subtracts an 18-pixel margin on each side plus 12 more; a 300-wide GroupBox gives
			// 300 - 36 - 12 = 252.
			int res = guiContainer.Width - defaultFirstItemLocation().X * 2;
			res  -= 12;
			return res;
		}


		#endregion

		#region ICogLayoutControlAccess Members

		public ArrayList GetLayoutControls()
		{
			return _controls;
		}

		#endregion

		#region ICogLayoutItem Members

		public Size LayoutSize()
		{
			// Mirrors NextItemLocation's spacing so the box fits its children. Two valid items of
			// height 20 give 24 + 32 + 32 = 88; an empty group is raised to the 30 minimum. The
			// width is left at 0 because AddToContainer takes it from the parent.
			int res = defaultFirstItemLocation().Y;
			foreach (CogDesignerGUIJobItem ji in _designerData.Items)
			{
				if (ji.IsValid())
				{
					ICogLayoutItem jiLayout = (ICogLayoutItem)_appLayout.GetOrCreateAssociatedLayoutObject(ji);
					res += jiLayout.LayoutSize().Height;
					res += defaultItemSpacingY();
				}
			}
			if (res < 30)
			{
				res = 30;
			}
			return new Size(0, res);
		}

		public CogWizardStatusCode AddToContainer(ICogLayoutContainer container)
		{
			_controls.Clear();
			GroupBox g = new GroupBox();
			g.Text = _designerData.Caption;
			g.Location = container.NextItemLocation();
			g.Size = new Size(container.DefaultItemMaxWidth(), LayoutSize().Height);
			g.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// The GroupBox must be in _controls before the loop. Each child calls back into this
			// object's container methods, and those read index 0.
			container.GetCurrentContainerControl().Controls.Add(g);
			_controls.Add(g);
			// Passing -1 leaves the Job segment out of the name, since a group is not tied to a
			// single job.
			g.Name = CogLayoutUtilities.MakeControlName(-1, _designerData.Caption, g.GetType());
			foreach (CogDesignerGUIJobItem ji in _designerData.Items)
			{
				if (ji.IsValid())
				{
					ICogLayoutItem jiLayout = (ICogLayoutItem)_appLayout.GetOrCreateAssociatedLayoutObject(ji);
					// The child's status is not checked; the group reports Success regardless.
					CogWizardStatusCode resCode = jiLayout.AddToContainer(this);
				}
			}
			return CogWizardStatusCode.Success;
		}

		#endregion
	}
	#endregion CogGroupItemLayout

	#region CogLayoutUtilities
	internal class CogLayoutUtilities
	{
		/// <summary>
		/// Builds type prefix, optional job segment, then the cleaned label. For example, TextBox,
		/// job 2 and "Exposure time (ms)" give "textBox_Job2_ExposureTimeMs". With a null type the
		/// prefix is omitted, and an empty label leaves the name ending in "_". The label must not
		/// be null, because RemoveIllegalChars enumerates it.
		/// </summary>
		public static string MakeControlName(int job, string label, Type type)
		{
			string str = "";
			if (type != null)
			{
				// make the initial char lower case
				string typeName = type.Name;
				str = Char.ToLower(typeName[0]).ToString();
				str += typeName.Substring(1);
				str += "_";
			}

			if (job >= 0)
			{
				str += "Job" + job + "_";
			}
			
			// whack spaces and other junk from label, set to nothing if empty
			string cleanString = CogLayoutUtilities.RemoveIllegalChars(label);
			if (cleanString.Length > 0)
			{
				str += cleanString;
			}
			return str;
		}

		/// <summary>
		/// Keeps only letters and digits. Each run of other characters is dropped and the letter
		/// after it is upper-cased: "my value-2x" becomes "myValue2x", since ToUpper leaves digits
		/// unchanged. The first character keeps its case.
		/// </summary>
		public static string RemoveIllegalChars(string str)
		{
			string res = "";
			bool lastCharWasIllegal = false; // force upper case for next letter, since we blew one away
			foreach (char c in str)
			{
				if (Char.IsLetterOrDigit(c))
				{
					char goodChar = (lastCharWasIllegal)? Char.ToUpper(c) : c;
					lastCharWasIllegal = false;
					res += goodChar.ToString();
				}
				else
				{
					lastCharWasIllegal = true;
				}
			}
			return res;
		}
	}
	#endregion

	#region NameValueFileParser
	public class NameValueFileParser
	{
		string _fname;
		ArrayList _nameValuePairs;
		string _warningString;

		// each line in the file can either be blank, a comment or a a name value pair of form name = value
		public NameValueFileParser(string fname)
		{
			// The whole file is read here; errors from opening or reading it, such as a missing
			// file, propagate out of the constructor.
			_fname = fname;
			_nameValuePairs = new ArrayList();
			_warningString = "";

			using (StreamReader sr = new StreamReader(fname))
			{
				string line;
				int lineCount = 0;
				while ((line = sr.ReadLine()) != null)
				{
					lineCount++;
					line = TrimEnds(line);

					// Lines are trimmed before the test, so an indented "; note" or "# note" also
					// counts as a comment.
					if ( (line.Length != 0) && 
						 (!line.StartsWith(";")) &&
						 (!line.StartsWith("#")) )
					{
						// For "path = a=b" the name is "path" and the value is "a=b".
						string[]namVal = line.Split(new char[]{'='},2); // split @ first '=' only, ignore the rest
						if (namVal.Length != 2)
						{
							// Malformed lines do not stop parsing; a localized message with the
							// line number and file name is appended to the warning text and the
							// line is skipped.
							_warningString += String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkLayoutnotPerf"), lineCount.ToString(), fname);
						}
						else
						{
							string name = TrimEnds(namVal[0]);
							string value = TrimEnds(namVal[1]);
							if ( (name.Length == 0) || (value.Length == 0) )
							{
								_warningString += String.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkLayoutnotPerf"), lineCount.ToString(), fname);
							}
							else
							{
								// Duplicate names are not merged; each one becomes its own pair,
								// kept in file order.
								_nameValuePairs.Add(new StringNameValuePair(name, value));
							}
						}
					}					
				}
			}

		}

		public string FileName
		{
			get
			{
				return _fname;
			}
		}
		
		public ArrayList NameValuePairs
		{
			get
			{
				return _nameValuePairs;
			}
		}

		public string WarningString
		{
			get
			{
				return _warningString;
			}
		}
		
		/// <summary>
		/// Only spaces and tabs are stripped, unlike String.Trim, which removes all whitespace.
		/// </summary>
		private string TrimEnds(string str)
		{
			char [] trimChars = new char[]{' ', '\t'};
			str = str.TrimStart(trimChars);
			str = str.TrimEnd(trimChars);
			return str;
		}


	}
	
	public struct StringNameValuePair
	{
		string _name;
		string _value;

		public StringNameValuePair(string n, string v)
		{
			_name = n;
			_value = v;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
		}
	}

	#endregion
	#region CogPathUtilities

	public class CogPathConverter
	{
		
		public static string ConvertFilenameToRelative(string fname, string relativeRoot)
		{
			// Any non-rooted input is returned unchanged, without normalizing its separators.
			if (!Path.IsPathRooted(fname))
			{
				//already relative
				return fname;
			}
			//two steps here. 
			//step one, see if path is entirely contained in the relativeRoot.	If so, we can determine the relative path very easily.
			//step two should only end up here, if we have to use the ..\ crap to do the relative path.
			//this is a bad idea, but allows us to change drives, etc.
			string res = "";
			string fnameRoot = Path.GetPathRoot(fname);
			string relativeRootRoot = Path.GetPathRoot(relativeRoot);
			// A relative path is only built when both paths share a root, such as the same drive;
			// otherwise the absolute name is kept.
			if (fnameRoot == relativeRootRoot)
			{
				//example, if fname = c:\tmp\foo\bar\blah.tft and test2 = c:\tmp\foo\, Result = bar\blah.tft			
				string testPath2 = Path.GetFullPath(relativeRoot);
				testPath2 = NormalizeFilename(testPath2);

				string fnameFull = Path.GetFullPath(fname);
				fnameFull = NormalizeFilename(fnameFull);
				//walk along, adding ..'s along the way
				while (fnameFull != testPath2)
				{
					// Appending the separator stops a sibling such as c:\ab from being taken as
					// inside c:\a. Example: fname c:\a\b\x.txt and root c:\a\c. The first pass
					// fails, so "..\" is added and the root is cut to c:\a. The second pass
					// matches, giving "..\b\x.txt". If fname equals the root, the loop never runs
					// and the result is empty.
					if (fnameFull.StartsWith(testPath2 + Path.DirectorySeparatorChar))
					{
						//we have a winner
						string str = fnameFull.Substring(testPath2.Length + 1);
						res += str;
						break;
					}
					else
					{
						res += ".." + Path.DirectorySeparatorChar;
						testPath2 = testPath2.Substring(0, testPath2.LastIndexOf(Path.DirectorySeparatorChar));
					}
				}
			}
			else
			{
				//example, if fname = c:\tmp\foo\bar\blah.tft and test2 = z:\tmp\foo\, Result = c:\tmp\foo\bar\blah.tft			
				res = fname;
			}

			//ensure that desitinations with trailing \ are not treated differently
			res = NormalizeFilename(res);

			return res;
		}

		/// <summary>
		/// Rooted input is returned unchanged. Otherwise the name is combined with the root and
		/// resolved with GetFullPath, so root c:\a\c and fname ..\b\x.txt give c:\a\b\x.txt.
		/// </summary>
		public static string ConvertFilenameToAbsolute(string fname, string relativeRoot)
		{
			if (Path.IsPathRooted(fname))
			{
				//it's already absolute, bail out
				return fname;
			}
			// A null or blank root falls back to the process's current directory, so the result
			// then depends on where the process is running.
			if (relativeRoot == null || relativeRoot.Trim() == "")
			{
				//make sure that root is valid, otherwise, guess that we should start in current dir
				relativeRoot = Environment.CurrentDirectory;
			}
			//normalize path, if it has trailing \, make sure it gets removed first.
			string path1 = Path.GetFullPath(relativeRoot);
			path1 = NormalizeFilename(path1);

			//concat the relative path with fname
			string path2 = Path.Combine(path1, fname);
			//now normalize the path path2, as it can have ~ and .. in it.
			path2 = Path.GetFullPath(path2);
			return path2;
		}
		/// <summary>
		/// Converts alternate separators to the platform separator and strips every trailing
		/// separator, so "c:/tmp//" becomes "c:\tmp" on Windows; null is returned as is.
		/// </summary>
		public static string NormalizeFilename(string fname)
		{
			if (fname == null)
			{
				return fname;
			}
			fname = fname.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			//remove '\' if it is the last char in the string.
			fname = fname.TrimEnd(new char[]{Path.DirectorySeparatorChar});

			return fname;
		}

	}

	#endregion

	#region Code fragment stuff
	/// <summary>
	/// Collects the inputs for fragment generation and indexes them by job. The constructor builds
	/// the indexes at once, so the layout's controls must already exist, or the control-to-designer
	/// map stays empty.
	/// </summary>
	public class CogCodeFragmentGeneratorContext
	{
		CogDesignerApplicationInfo _appInfo;
		CogApplicationLayout _appLayout;
		ArrayList _controls;
		Hashtable _hashJobIndexToPropItems;
		Hashtable _hashJobIndexToQueueItems;
		Hashtable _hashJobIndexToTabs;
		Hashtable _hashControlToDesignerData;

		CogTemplateCodeDom _dom;
		
		public CogDesignerApplicationInfo AppInfo 
		{
			get 
			{ 
				return _appInfo; 
			}	
		}
		
		public CogApplicationLayout AppLayout 
		{
			get 
			{ 
				return _appLayout; 
			}	
		}
		
		public ArrayList Controls 
		{
			get 
			{ 
				return _controls; 
			}	
		}

		public Hashtable HashJobIndexToPropItems 
		{
			get 
			{ 
				return _hashJobIndexToPropItems; 
			}	
		}
		public Hashtable HashJobIndexToQueueItems 
		{
			get 
			{ 
				return _hashJobIndexToQueueItems; 
			}	
		}
		public Hashtable HashJobIndexToTabs 
		{
			get 
			{ 
				return _hashJobIndexToTabs; 
			}	
		}

		public Hashtable HashControlToDesignerData
		{
			get 
			{ 
				return _hashControlToDesignerData; 
			}	
		}

		public CogTemplateCodeDom Dom
		{
			get 
			{ 
				return _dom; 
			}	
		}

		
		public CogCodeFragmentGeneratorContext(CogDesignerApplicationInfo appInfo, CogApplicationLayout layout, ArrayList controls, CogTemplateCodeDom dom)
		{
			_appInfo = appInfo;
			_appLayout = layout;
			_controls = controls;
			_dom = dom;

			_hashJobIndexToPropItems = new Hashtable();
			_hashJobIndexToQueueItems = new Hashtable();;
			_hashJobIndexToTabs = new Hashtable();
			_hashControlToDesignerData = new Hashtable();
			FillHashTables();
		}

		private void FillHashTables()
		{
			// A null Tabs collection leaves all four tables empty.
			if (_appInfo.Tabs != null)
			{
				foreach (CogDesignerGUITab cgt in _appInfo.Tabs)
				{
					ArrayList tabs = _hashJobIndexToTabs[cgt.JobIndex] as ArrayList;
					if (tabs == null)
					{
						tabs = new ArrayList();
					}
					tabs.Add(cgt);
					// The list is written back so that a job's first tab creates its entry; later
					// tabs with the same JobIndex extend that list in tab order.
					_hashJobIndexToTabs[cgt.JobIndex] = tabs;

					FillControlToDesignerDataHash(cgt); // the tab itself
					
					foreach (CogDesignerGUIItem item in cgt.Items)
					{

						// Maps every item's own controls, including a group's GroupBox, before its
						// nested job items are handled.
						FillControlToDesignerDataHash(item);

						if(item is CogDesignerGUIJobItem)
						{
							CogDesignerGUIJobItem ji = item as CogDesignerGUIJobItem;
							FillHashTableWithJobItem(ji);
						}
						else
						{
							if (item is CogDesignerGUIGroupItem)
							{
								CogDesignerGUIGroupItem gi = item as CogDesignerGUIGroupItem;
								foreach (CogDesignerGUIJobItem ji in gi.Items)
								{
									FillHashTableWithJobItem(ji);
									FillControlToDesignerDataHash(ji);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only ToolProperty and FromUserQueue items are recorded, each in a per-job list in the
		/// order the tabs and items are walked; other path types are skipped.
		/// </summary>
		private void FillHashTableWithJobItem(CogDesignerGUIJobItem jobItem)
		{
			if (jobItem.PathType == CogJobPathType.ToolProperty)
			{
				ArrayList items = _hashJobIndexToPropItems[jobItem.JobIndex] as ArrayList;
				if (items == null)
				{
					items = new ArrayList();
				}
				items.Add(jobItem);
				_hashJobIndexToPropItems[jobItem.JobIndex] = items;
			}
			else
			{
				if (jobItem.PathType == CogJobPathType.FromUserQueue)
				{
					ArrayList items = _hashJobIndexToQueueItems[jobItem.JobIndex] as ArrayList;
					if (items == null)
					{
						items = new ArrayList();
					}
					items.Add(jobItem);
					_hashJobIndexToQueueItems[jobItem.JobIndex] = items;
				}
			}
		}
		private void FillControlToDesignerDataHash(object designerObj)
		{
			// Designer objects with no layout entry, or whose layout object does not expose its
			// controls, add nothing.
			object layoutObj = _appLayout.LayoutHash[designerObj];
			ICogLayoutControlAccess controlAccess = layoutObj as ICogLayoutControlAccess;
			if (controlAccess != null)
			{
				ArrayList controls = controlAccess.GetLayoutControls();
				foreach (Control c in controls)
				{
					// Hashtable.Add throws on a duplicate key, so each control must be reached
					// through only one designer object.
					_hashControlToDesignerData.Add(c, designerObj);
				}
			}
		}
	}

	public class CogCodeFragment
	{
		string _pattern;
		string _replaceWith;
		CogWizardStatus _status;

		public CogCodeFragment()
		{
			_pattern = "";
			_replaceWith = "";
			_status = new CogWizardStatus();
		}

		public string Pattern 
		{
			get 
			{ 
				return _pattern;
			}
			set
			{
				_pattern = value;
			}
		}
		public string ReplaceWith 
		{
			get 
			{ 
				return _replaceWith; 
			}
			set
			{
				_replaceWith = value;
			}
		}

		public CogWizardStatus Status 
		{
			get 
			{ 
				return _status; 
			}	
		}

		/// <summary>
		/// Creates the fragment on first use and appends code on later calls, so the text
		/// accumulates in call order under the one name.
		/// </summary>
		public static void AddCodeToFragment(Hashtable fragments, string fragmentName, string code)
		{
			CogCodeFragment frag = (CogCodeFragment)fragments[fragmentName];
			if (frag == null)
			{
				frag = new CogCodeFragment();
			}
			frag._replaceWith += code;
			fragments[fragmentName] = frag;
		}

		/// <summary>
		/// Follows the same create-or-reuse path as AddCodeToFragment, merging the status into the
		/// fragment's existing one.
		/// </summary>
		public static void AddStatusToFragment(Hashtable fragments, string fragmentName, CogWizardStatus status)
		{
			CogCodeFragment frag = (CogCodeFragment)fragments[fragmentName];
			if (frag == null)
			{
				frag = new CogCodeFragment();
			}
			frag._status.AddStatus(status);
			fragments[fragmentName] = frag;
		}

		/// <summary>
		/// Reads the accumulated _replaceWith, so it should be called once, after all code is
		/// added; a second call would wrap the text again. The pattern matches a marker line such
		/// as "    // cognex.wizard.Init" and captures its indent. The replacement puts begin and
		/// end markers with that indent around the code. cmt and sectionName are inserted
		/// unescaped, so regex metacharacters in them act as regex syntax. Code that does not end
		/// in a newline pushes the end marker onto its last line.
		/// </summary>
		public void ConvertToStandardRegularExpression(string sectionName, string cmt)
		{
			_pattern = @"(?<indent>[ \t]*)" + cmt + @" cognex\.wizard\." + sectionName;
			_replaceWith = "${indent}" + cmt + " begin cognex.wizard."+sectionName + System.Environment.NewLine +
				                    _replaceWith +
									"${indent}" + cmt + " end cognex.wizard." + sectionName;
		}
	}
	#endregion

	#region StandardTemplatePlugin
	public class StandardTemplatePlugin : ICogTemplatePlugin
	{
		#region ICogTemplatePlugin Members

		public ICogCodeFragmentGenerator FragmentGenerator
		{
			get
			{
				// Each read returns a new generator instance.
				return new StandardTemplateFragmentGenerator();
			}
		}

		/// <summary>
		/// Returns a path relative to the project: bin\Release for C#, bin for VB, and an empty
		/// string for any other language.
		/// </summary>
		public string GetBinDirForLanguage(CogSourceLanguage lang)
		{
			switch(lang)
			{
				case CogSourceLanguage.CSharp:
				{
					return "bin" + Path.DirectorySeparatorChar + "Release";
				}
				case CogSourceLanguage.VB:
				{
					return @"bin";
				}
				default:
				{
					return "";
				}
			}
		}
		
		public string StringsDestSubDir
		{
			get
			{
				return "";
			}
		}
		#endregion

	}
	#endregion

}
