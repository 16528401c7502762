/*
 * Installs the four control tabs named in TabNames into the IDE toolbox and removes them again,
 * and also acts as an OLE message filter so that automation calls rejected by a busy IDE are
 * retried. Callers must set dteObject and toolboxWindow (refPath and assemblyNumber are optional)
 * before AddAll or RemoveAll, and may wrap those calls in Register and Revoke. AddAll first adds a
 * temporary project from a template into a new temp folder, then for each tab deletes any tab of
 * the same name, adds a fresh one and fills it with AddToolEditControlsTabContents. That method
 * finds the referenced-assemblies folder once through FindPath and searchPath, caching it in
 * _files and _fullName. It then adds controls either as whole DLLs later pruned by the name
 * filters, or one by one through assembly-qualified names built by ComposeName, reporting progress
 * to the parent form when one was given.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;

namespace VProTabWizard
{
    /// <summary>
    /// COM calls the three filter methods below only while this object is registered through
    /// Register on the calling thread.
    /// </summary>
    public class VProTab : IVProMessageFilter
    {
        #region Private members
        public string devNumber;
        /// <summary>
        /// The position of each name must match the tabIndex value of the same position, because
        /// AddAll casts the array index to tabIndex; reordering either one sends the wrong contents
        /// to a tab.
        /// </summary>
        private string[] TabNames = { "VisionPro System Controls", "VisionPro Shape Edit Controls",
                                        "VisionPro Display Controls", "VisionPro Tool Edit Controls" };
        /// <summary>
        /// First choice of search root in FindPath; null or empty falls back to the environment
        /// variables.
        /// </summary>
        public string refPath;
        /// <summary>
        /// Its Object is cast to ToolBox in tabExists and AddAll, and it is used for DTE commands,
        /// so it must be set before AddAll or RemoveAll.
        /// </summary>
        public EnvDTE.Window toolboxWindow;
        /// <summary>
        /// Static, so one DTE instance is shared by every VProTab; AddAll reads its Solution
        /// outside any try block.
        /// </summary>
        public static EnvDTE.DTE dteObject;
        public bool remove;
        private MainForm myParentForm;
        /// <summary>
        /// If the caller leaves this empty, ComposeName fills it from the version of the ToolGroup
        /// DLL in the found folder; a value set beforehand is used as given.
        /// </summary>
        public string assemblyNumber = "";
        /// <summary>
        /// Cached suffix built once by ComposeName; while it is empty the suffix is rebuilt on the
        /// next call.
        /// </summary>
        private string _baseString = "";
        /// <summary>
        /// Full path of the folder found by searchPath; set together with _files and used to build
        /// DLL paths and to load the ToolGroup DLL.
        /// </summary>
        string _fullName = String.Empty;

        /// <summary>
        /// Stays null until the first successful folder search, then is reused by every later tab
        /// and call on this instance, so changing refPath afterwards has no effect.
        /// </summary>
        FileInfo[] _files;
        /// <summary>
        /// Name given to the temporary project that AddAll adds before filling the tabs.
        /// </summary>
        const string _tmpProjectName = "ToolboxInstaller";
        /// <summary>
        /// The values 0 to 3 equal the positions in TabNames.
        /// </summary>
        private enum tabIndex
        {   system,
            shapeEdit,
            display,
            toolEdit,
        }
        #endregion
        #region IVProMessageFilter Functions and API's

        /// <summary>
        /// Sets the message filter for the calling thread and hands back the previous one; the
        /// returned status is not checked by the callers here.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(IVProMessageFilter newFilter,
        out IVProMessageFilter oldFilter);

        /// <summary>
        /// parentForm may be null; every progress update below is guarded by a null check.
        /// </summary>
        public VProTab(MainForm parentForm)
        {
            myParentForm = parentForm;
        }

        /// <summary>
        /// The previous filter returned here is dropped, so Revoke afterwards clears the filter
        /// instead of restoring the earlier one.
        /// </summary>
        public void Register()
        {
            IVProMessageFilter oldFilter;
            CoRegisterMessageFilter(this, out oldFilter);
        }

        // Done with the filter, close it.
        public void Revoke()
        {
            IVProMessageFilter oldFilter;
            // Passing null removes whatever filter the thread has.
            CoRegisterMessageFilter(null, out oldFilter);
        }

        //IOleMessageFilter::HandleInComingCall
        public int HandleInComingCall(
            int dwCallType,
            IntPtr hTaskCaller,
            int dwTickCount,
            IntPtr lpInterfaceInfo)
        {
            // Returns 0 for every incoming call, whatever its type, caller or tick count.
            return 0;
        }

        //IOleMessageFilter::RetryRejectedCall
        public int RetryRejectedCall(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwRejectType)
        {
            // return value of 200 means wait 200ms then retry, -1 means cancel the call
            if (dwRejectType == 2)
            // 是否重试与被拒绝调用的类型
            {
                // Only reject type 2 is retried; since dwTickCount is never checked, the call
                // keeps being retried every 200 ms for as long as the callee rejects it with that
                // type.
                return 200;
            }
            else
            {
                // Any other reject type cancels the call, so it fails back to the code that made
                // it.
                return -1;
            }
        }

        //IOleMessageFilter::MessagePending
        public int MessagePending(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwPendingType)
        {
            // return value of 2 means dispatch it
            return 2;
        }
        #endregion
        /// <summary>
        /// Check if the tab existed
        /// </summary>
        /// <param name="tabname">tab name</param>
        /// <returns>null if not, the desired tab otherwise</returns>
        private ToolBoxTab tabExists(string tabname)
        {
            // The toolbox tab collection is indexed from 1, so the loop runs from 1 through Count
            // inclusive.
            ToolBoxTabs tabs = ((ToolBox)toolboxWindow.Object).ToolBoxTabs;
            for (int i = 1; i <= tabs.Count; i++)
            {
                ToolBoxTab tab = tabs.Item(i);
                // Exact, case-sensitive match; the first tab with the name wins, and any later tab
                // with the same name is not seen.
                if (tab.Name.Equals(tabname))
                    return tab;
            }
            return null;
        }

        /// <summary>
        /// Search the file path to find the specified directory
        /// </summary>
        /// <param name="dirinfo">the top directory info</param>
        /// <returns>desired directory or null</returns>
        private DirectoryInfo searchPath(DirectoryInfo dirinfo)
        {
            // Depth-first: each subdirectory is tested and, if it does not match, searched fully
            // before its next sibling; the first match in GetDirectories order is returned.
            DirectoryInfo[] dirs = dirinfo.GetDirectories();
            foreach (DirectoryInfo subdirinfo in dirs)
            {
                // The test looks at the whole path, not just the folder name, so for example root
                // C:\A with child C:\A\ReferencedAssemblies matches, and if the root path itself
                // already contains the word, its first child is returned.
                if (subdirinfo.FullName.IndexOf("ReferencedAssemblies", 1) > 0)
                    return subdirinfo;
                else
                {
                    // An exception from GetDirectories on an unreadable folder is not caught here
                    // and reaches the caller's catch block.
                    DirectoryInfo returndirinfo = searchPath(new DirectoryInfo(subdirinfo.FullName));
                    if (returndirinfo != null)
                        return returndirinfo;
                }
            }
            return null;
        }

        private bool IsDisplayControlName(string name)
        {
            string[] names = {
                               "CogDisplay",
                               "CogDisplayStatusBarV2",
                               "CogDisplayToolbarV2",
                               "CogRecordDisplay"
                               };

            for (int i = 0; i < names.Length; i++)
                if (name == names[i])
                    return true;
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive list used to prune the shape edit tab; anything else loaded from
        /// the Controls DLL into that tab is deleted.
        /// </summary>
        private bool IsShapeEditControlName(string name)
        {
            string[] edit_controls = {  "CogEllipseEditV2",
                                        "CogCircleEditV2",
                                        "CogRectangleAffineEditV2",
                                        "CogRectangleEditV2",
                                        "CogCoordinateAxesEditV2",
                                        "CogPointMarkerEditV2",
                                        "CogLineEditV2",
                                        "CogLineSegmentEditV2",
                                        "CogTransform2DLinearEditV2",
                                        "CogCircularArcEditV2",
                                        "CogEllipticalAnnulusSectionEditV2",
                                        "CogCircularAnnulusSectionEditV2",
                                        "CogEllipticalArcEditV2",
                                        "CogPolygonEditV2",
                                        "CogGeneralContourEditV2",
                                        "CogSelectedSpaceNameEditV2"
                                    };
            for (int i = 0; i < edit_controls.Length; i++)
                if (name == edit_controls[i])
                    return true;
            return false;
        }

        /// <summary>
        /// determine if the control is system control
        /// </summary>
        /// <param name="name">given control name</param>
        /// <returns>true if system control, false otherwise</returns>
        private bool IsSystemControlName(string name)
        {
            string[] names = {
                               "CogImageMaskEditV2",
                               "CogSynthModelEditor",
                               "CogJobManagerEdit"
                               };

            for (int i = 0; i < names.Length; i++)
                if (name == names[i])
                    return true;
            return false;
        }

        /// <summary>
        /// Names kept out of the tool edit tab, including the shape edit and system controls, so
        /// those appear only on their own tabs; matching is exact and case-sensitive.
        /// </summary>
        private bool skipEditControl(string name)
        {
            string[] names = {
                                  "CogImageMaskEdit",
                                  "CogEditControlBase",
                                  "CogToolCollectionEdit",
                                  "CogToolEditControlBase",
                                  "CogUserToolEdit",
                                  "CogSynthModelEditor",
                                  "CogCustomEdit",
                                  "CogJobEdit",
                                  "CogJobManagerEdit",
                                  "CogEllipseEdit",
                                  "CogCircleEdit",
                                  "CogRectangleAffineEdit",
                                  "CogRectangleEdit",
                                  "CogCoordinateAxesEdit",
                                  "CogPointMarkerEdit",
                                  "CogLineEdit",
                                  "CogLineSegmentEdit",
                                  "CogTransform2DLinearEdit",
                                  "CogCircularArcEdit",
                                  "CogEllipticalAnnulusSectionEdit",
                                  "CogCircularAnnulusSectionEdit",
                                  "CogEllipticalArcEdit",
                                  "CogPolygonEdit",
                                  "CogGeneralContourEdit",
                                  "CogSelectedSpaceName",
                                  "CogEditControlBase",
                                  "CogToolCollectionEdit",
                                  "CogToolEditControlBase",
                                  "CogUserToolEditV2",
                                  "CogCustomEditV2",
                                  "CogToolCollectionEditV2",
                                  "CogEllipseEditV2",
                                  "CogCircleEditV2",
                                  "CogRectangleAffineEditV2",
                                  "CogRectangleEditV2",
                                  "CogCoordinateAxesEditV2",
                                  "CogPointMarkerEditV2",
                                  "CogLineEditV2",
                                  "CogLineSegmentEditV2",
                                  "CogTransform2DLinearEditV2",
                                  "CogCircularArcEditV2",
                                  "CogEllipticalAnnulusSectionEditV2",
                                  "CogCircularAnnulusSectionEditV2",
                                  "CogEllipticalArcEditV2",
                                  "CogPolygonEditV2",
                                  "CogGeneralContourEditV2",
                                  "CogSelectedSpaceNameEditV2",
                                  "ColorHistoEditV2",
                                  "CompositeColorListEditV2",
                                  "CogSimpleColorFromPointEditV2",
                                  "CogIPTwoImageEditV2Base",
                                  "Cog2dSymbolTrainResultEditV2",
                                  "Cog2dSymbolResultEditV2",
                                  "Cog2dSymbolPatternEditV2",
                                  "CogBlobSegmentationParamsEditV2",
                                  "Cog2DSymbolTrainResultEditV2",
                                  "Cog2DSymbolResultEditV2",
                                  "Cog2DSymbolPatternEditV2",
                                  "CogBlobSegmentationParamsEditV2",
                                  "CogCalibCheckerboardTransformResultsEditV2",
                                  "CogCalibCheckerboardFloatingResultsEditV2",
                                  "CogSimpleColorFromRegionEditV2",
                                  "CogRegionEditV2",
                                  "CogToolRegionEditV2",
                                  "CogPixelMapEditV2",
                                  "CogSimpleColorEditV2",
                                  "CogImageMaskEditV2",
                                  "CogBarcodeEditV2",
                                  "Cog2DSymbolEditV2",
                                  "CogPDF417EditV2",
                                  "Cog2DSymbolVerifyEditV2",
                                  };
            for (int i = 0; i < names.Length; i++)
                if (name == names[i])
                    return true;
            return false;
        }

        /// <summary>
        /// Checks run in order: the exclusion list, then the excluded prefixes and name, then the
        /// explicit names, then "EditV2" after the first character. For example "CogBlobEditV2"
        /// passes the first three and returns true at the last test, while "CogBlobSegModeEditV2"
        /// is rejected by its prefix.
        /// </summary>
        private bool IsToolEditControlName(string name)
        {
            if (skipEditControl(name))
                return false;
            if (name.StartsWith("CogBarcodeParams") ||
                name.StartsWith("CogBlobSegMode") ||
                name == "CogTrackingCollectionEditV2")
                return false;
            if (name == "CogResultsAnalysisEdit" ||
                name == "CogVerifierControl" ||
                name == "CogImageGradingUtilityControl" ||
                name == "CogOCFontEdit" ||
                name == "CogOCVMaxEdit" ||
                name == "CogOCVEdit")
                return true;
            if (name.IndexOf("EditV2") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Tries refPath, then VPRO_ROOT, then ROOT_VX, taking the first that is neither null nor
        /// empty; returns null or empty when none is set.
        /// </summary>
        private string FindPath()
        {
            string path = refPath;
            if (path == null || path == "")
                path = Environment.GetEnvironmentVariable("VPRO_ROOT");

            if (path == null || path == String.Empty || path == "")
                path = Environment.GetEnvironmentVariable("ROOT_VX");
            return path;
        }

        /// <summary>
        /// Appends version, culture and public key token to a prefix of the form "Type, Assembly,
        /// ", giving an assembly-qualified type name; the version of the single ToolGroup DLL is
        /// used for every control.
        /// </summary>
        private string ComposeName(string name)
        {
            if (_baseString == "")
            {
                if (assemblyNumber == "")
                {
                    // Needs _fullName, so it only works after AddToolEditControlsTabContents has
                    // found the folder; a missing or unloadable file throws to that caller's catch
                    // block.
                    Assembly MyAssembly = Assembly.LoadFile(_fullName + "\\Cognex.VisionPro.ToolGroup.dll");
                    assemblyNumber = MyAssembly.GetName().Version.ToString();
                }

                _baseString = "Version=" + assemblyNumber + ", Culture=neutral, PublicKeyToken=ef0f902af9dee505";
            }
            return name + _baseString;
        }

        /// <summary>
        /// Add all the user controls in the given tab
        /// </summary>
        /// <param name="tab">tab to fill</param>
        /// <param name="index">index of the tab</param>
        /// <returns>empty string on success, error message otherwise</returns>
        private string AddToolEditControlsTabContents(ToolBoxTab tab, tabIndex index)
        {
            // A null tab gets the same message as a missing folder.
            if (tab == null)
                return "Cannot find the ReferencedAssemblies directory";
            try
            {
                string path = FindPath();
                if (path == null || path == String.Empty || path == "")
                    return "Cannot find the correct path. VPRO_ROOT is not defined. Please specify the path where ReferencedAssemblies is located";
                // Only the first call searches the disk; later calls reuse the cached files and
                // path.
                if (_files == null)
                {
                    DirectoryInfo dirinfo = new DirectoryInfo(path);
                    DirectoryInfo subdirinfo = searchPath(dirinfo);
                    if (subdirinfo == null)
                        return "Cannot find the ReferencedAssemblies directory";
                    _files = subdirinfo.GetFiles();
                    _fullName = subdirinfo.FullName;
                }
                // Makes the toolbox visible and opens the Properties window before any item is
                // added.
                toolboxWindow.Visible = true;
                ((_DTE)toolboxWindow.DTE).ExecuteCommand("View.PropertiesWindow", "");
           

                ToolBoxItems items = tab.ToolBoxItems;

                tab.Activate();
               

                // The tab must already hold an item at index 1, otherwise this throws and the
                // error message is returned; the pruning loops below also never touch index 1.
                items.Item(1).Select(); ;
                // The shape edit, display and system branches each end with break, so those tabs
                // are filled once; the display and system branches run on the first file whatever
                // its name, and with an empty folder they add nothing.
                foreach (FileInfo fileinfo in _files)
                {
                    if (index == tabIndex.shapeEdit)
                    {
                        // Files are skipped until the core Controls DLL is reached; the whole DLL
                        // is added and pruned after the loop.
                        if (!fileinfo.Name.EndsWith("Cognex.VisionPro.Controls.dll"))
                            continue;
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        

                        items.Add("VisionPro", _fullName + "\\" + fileinfo.Name,
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        break;
                    }
                    if (index == tabIndex.display)
                    {
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        // The first three names live in other display assemblies, so each gets its
                        // own type and assembly prefix; the loop below covers the ones in the core
                        // Controls assembly.
                        items.Add("CogDisplay", ComposeName("Cognex.VisionPro.Display.CogDisplay, Cognex.VisionPro.Display.Controls, "),
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        items.Add("Cog3DDisplayV2", ComposeName("Cognex.VisionPro3D.Cog3DDisplayV2, Cognex.VisionPro3D.Display.Controls, "),
           vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        items.Add("Cog3DDisplayV2WF", ComposeName("Cognex.VisionPro3D.Cog3DDisplayV2WF, Cognex.VisionPro3D.Display.Controls, "),
           vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        string[] names = {
                                              "CogDisplayStatusBarV2",
                                              "CogDisplayToolbarV2",
                                              "CogRecordDisplay"
                                              };
                        for (int i = 0; i < names.Length; i++)
                        {
                            if (myParentForm != null)
                            myParentForm.updateProgressBar();
                             items.Add(names[i],
                            ComposeName("Cognex.VisionPro." + names[i] + ", Cognex.VisionPro.Controls, "),
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        }
                        break;
                    }
                    if (index == tabIndex.system)
                    {
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        items.Add("CogJobManagerEdit",
                            ComposeName("Cognex.VisionPro.QuickBuild.CogJobManagerEdit, Cognex.VisionPro.QuickBuild.Controls, "),
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        items.Add("CogImageMaskEditV2",
                            ComposeName("Cognex.VisionPro.CogImageMaskEditV2, Cognex.VisionPro.Controls, "),
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        items.Add("CogSynthModelEditor",
                            ComposeName("Cognex.VisionPro.CogSynthModelEditor, Cognex.VisionPro.Controls, "),
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                        break;                        
                    }
                    // Only the tool edit tab reaches here: the display, core, QuickBuild and
                    // ProofRead DLLs are skipped because their controls are added elsewhere or not
                    // at all.
                    if (fileinfo.Name.EndsWith("Cognex.VisionPro.Display.Controls.dll") ||
                        fileinfo.Name.StartsWith("Cognex.ProofRead") ||
                        fileinfo.Name.StartsWith("Cognex.VisionPro.Controls.dll") ||
                        fileinfo.Name.EndsWith("Cognex.VisionPro.QuickBuild.Controls.dll"))
                        continue;
                    // Every other file ending in Controls.dll is added whole and pruned after the
                    // loop.
                    if (fileinfo.Name.EndsWith("Controls.dll"))
                    {
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();
                        items.Add("VisionPro", _fullName + "\\" + fileinfo.Name,
                            vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);

                    }
                }

                // These two come from the core Controls assembly, which the loop above skips for
                // this tab, so they are added by name.
                if (index == tabIndex.toolEdit)
                {
                    string[] names = {
                                          "CogDataAnalysisEditV2",
                                          "CogAcqFifoEditV2",
                                          };
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (myParentForm != null)
                            myParentForm.updateProgressBar();

                        items.Add(names[i],
                                ComposeName("Cognex.VisionPro." + names[i] + ", Cognex.VisionPro.Controls, "),
                                vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                    }
                }

                switch (index)
                {
                    case tabIndex.shapeEdit:
                        // Count is re-read on each pass and i is stepped back after a delete, so
                        // the item that shifts into the freed position is checked too. For [1, A,
                        // B] with A rejected: A is deleted, i goes back to 1 and then up to 2,
                        // which is now B.
                        for (int i = 2; i <= items.Count; i++)
                        {
                            
                            if (!IsShapeEditControlName(items.Item(i).Name))
                            {
                                 items.Item(i).Delete();
                                 i--;
                            }
                        }
                        break;
                    case tabIndex.toolEdit:
                        for (int i = 2; i <= items.Count; i++)
                        {
                            
                            if (!IsToolEditControlName(items.Item(i).Name))
                            {
                                 items.Item(i).Delete();
                                 i--;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Items added before the failure stay in the tab; only the message is returned.
                return e.Message;

            }
            // An empty string is the success value that AddAll tests for.
            return string.Empty;
        }

        /// <summary>
        /// Remove all the user controls in the specific tab
        /// </summary>
        /// <param name="tab">tab to remove</param>
        private void RemoveTabContents(ToolBoxTab tab)
        {
            // Deletes every item from index 2 on and keeps the item at index 1; stepping i back
            // means position 2 is deleted repeatedly until Count drops below 2.
            if (tab == null)
                return ;
            ToolBoxItems items = tab.ToolBoxItems;
            for (int i = 2; i <= items.Count; i++)
            {
        
                items.Item(i).Delete();   
                i--;
            }
        }
        /// <summary>
        /// Add all control related to tool edits
        /// </summary>
        /// <returns>message</returns>
        public string AddAll()

        {
            // Stays empty unless a tab fails; its last value is what AddAll returns.
            string szFuncReturn = string.Empty;
            // GetTempFileName creates an empty file on disk, which is deleted at once; only its
            // name is reused here, to get a unique folder path under the temp directory.
            string szTempFile = System.IO.Path.GetTempFileName();
            // Only the generated name is kept, giving a fresh folder name under the temp path for
            // the project.
            File.Delete(szTempFile);
            string szDirName = System.IO.Path.GetFileNameWithoutExtension(szTempFile);
            string szPath = string.Format("{0}{1}", System.IO.Path.GetTempPath(), szDirName);
            // If the solution is not a Solution2 this is null, the template calls below throw, and
            // AddAll returns the error message.
            Solution2 solution = dteObject.Solution as Solution2;
            try
            {
                // Tries the C# Windows application template first and the "vbproj" language on any
                // failure; if both throw, no tab is touched.
                string szTemplate = solution.GetProjectTemplate("WindowsApplication.zip", "CSharp");
                solution.AddFromTemplate(szTemplate, szPath, _tmpProjectName, false);

            }
            catch
            {
                try
                {

                    string szTemplate = solution.GetProjectTemplate("WindowsApplication.zip", "vbproj");
                    solution.AddFromTemplate(szTemplate, szPath, _tmpProjectName, false);
                }
                catch (Exception)
                {
                    return "Wrong argument type";
                }
            }

            try
            {             
                for (int i = 0; i < TabNames.Length; i++)
                {
                    // An existing tab with the same name is emptied and deleted first, so running
                    // AddAll again replaces the tabs instead of adding copies.
                    ToolBoxTab originaltab = tabExists(TabNames[i]);
                    if (originaltab != null)
                    {
                   
                        RemoveTabContents(originaltab);
                        originaltab.Delete();
                    }
                    ToolBoxTab tab = ((ToolBox)toolboxWindow.Object).ToolBoxTabs.Add(TabNames[i]);
                    // The loop stops at the first tab that reports an error; tabs already filled
                    // stay, later ones are not created.
                    szFuncReturn = AddToolEditControlsTabContents(tab , (tabIndex)i);
                    if (!(string.IsNullOrEmpty(szFuncReturn)))
                        return szFuncReturn;
                }
            }
            catch (Exception e)
            {
                return "Unexpected error: " + e.Message;
            }
            // Empty when every tab was filled without error.
            return szFuncReturn;
        }

        /// <summary>
        /// Remove all the VisionPro tabs
        /// </summary>
        /// <returns>message</returns>
        public string RemoveAll()
        {
           
            try
            {
                // Tabs that do not exist are skipped; an exception stops the loop, leaving the
                // remaining tabs in place.
                for (int i = 0; i < TabNames.Length; i++)
                {
                    ToolBoxTab tab = tabExists(TabNames[i]);
                    if (tab != null)
                    {
                        RemoveTabContents(tab);
                        tab.Delete();
                    }
                }
            }
            catch (Exception e)
            {
                return "Unexpected error: " + e.Message;
            }
            return string.Empty;
        }
    }
}
