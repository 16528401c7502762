/*
 * Holds pack URI strings for the designer's image resources and, for part of them, shared
 * ImageSource objects built once from those strings. Each string is a const, so its value is
 * compiled into whatever code reads it, and reading one never triggers this type's static
 * initialization. Each ImageSource field is a static readonly field set through ToImageSource,
 * which turns a URI into a BitmapImage and freezes it so that one instance can serve every
 * consumer. These fields are initialized in textual order during type initialization, and each
 * initializer reads only a constant. The class is abstract and has no instance members, so
 * everything is reached through the type name.
 */
using System;
using System.Windows.Media;

namespace Cognex.Designer.Themes
{
    /// <summary>
    /// Provides access to images in use throughout the application.
    /// </summary>
    public abstract class Images
    {
        #region CS/C# Images

        /// <summary>The location of the Class image.</summary>
        public const string Class = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/8_class_32xLG.png";

        /// <summary>The location of the Enum image.</summary>
        public const string Enum = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Enum_582.png";

        /// <summary>The location of the Interface image.</summary>
        public const string Interface = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Interface_612.png";

        /// <summary>The location of the Namespace image.</summary>
        public const string Namespace = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Namespace_654.png";

        /// <summary>The location of the Struct image.</summary>
        public const string Struct = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Structure_507.png";

        /// <summary>
        /// Each icon field is assigned once by the type initializer, no later than the first read
        /// of any ImageSource field here. If one resource fails to load, the whole initialization
        /// throws, and every ImageSource field becomes unreadable. The string constants stay
        /// usable, because they are inlined rather than read from the type at run time.
        /// </summary>
        public static readonly ImageSource ClassIcon = ToImageSource(Images.Class);
        /// <summary>
        /// Enum is a const declared above, but position does not matter for consts. The compiler
        /// resolves them, so they already hold their value before any static initializer runs.
        /// </summary>
        public static readonly ImageSource EnumIcon = ToImageSource(Images.Enum);
        public static readonly ImageSource InterfaceIcon = ToImageSource(Images.Interface);
        public static readonly ImageSource StructIcon = ToImageSource(Images.Struct);
        /// <summary>
        /// NamespaceIcon follows StructIcon even though the constants list Namespace before Struct.
        /// Their order is irrelevant because neither initializer reads the other.
        /// </summary>
        public static readonly ImageSource NamespaceIcon = ToImageSource(Images.Namespace);

        #endregion CS/C# Images

        #region Icons

        /// <summary>The location of the Copy icon.</summary>
        public const string Copy = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png";

        /// <summary>
        /// The URI uses the pack scheme's application authority, where ",,," stands for the escaped
        /// "///". After it come the assembly name, ";component" and the resource path inside that
        /// assembly.
        /// </summary>
        public static readonly ImageSource CopyIcon = ToImageSource(Images.Copy);

        /// <summary>
        /// AddIconLocation is declared much further down. This works only because it is a const. If
        /// it became a static readonly field, this initializer would run first and read null, new
        /// Uri(null) would throw, and the whole type initialization would fail.
        /// </summary>
        public static readonly ImageSource AddIcon = ToImageSource(Images.AddIconLocation);

        /// <summary>The location of the CreateNewFolder icon.</summary>
        public const string CreateNewFolder = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/NewFolder.png";

        /// <summary>The location of the Cut icon.</summary>
        public const string Cut = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png";

        /// <summary>
        /// CutIcon is one shared frozen instance. Every element that shows it gets the same object
        /// rather than a copy.
        /// </summary>
        public static readonly ImageSource CutIcon = ToImageSource(Images.Cut);

        /// <summary>The location of the Delete icon.</summary>
        public const string Delete = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png";

        /// <summary>
        /// A consumer cannot alter DeleteIcon or any other frozen image, because setting a property
        /// on a frozen Freezable throws InvalidOperationException. Anyone needing a modified image
        /// must clone it first.
        /// </summary>
        public static readonly ImageSource DeleteIcon = ToImageSource(Images.Delete);

        /// <summary>The location of the Deploy icon.</summary>
        public const string Deploy = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/DeploymentDiagram(SubsystemMapper)_11298_48x.png";

        /// <summary>The location of the Error icon.</summary>
        public const string Error = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/126-StatusAnnotations_Critical_32xLG_color.png";

        /// <summary>The location of the Export icon.</summary>

        public const string Export = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png";

        /// <summary>The location of the FolderClosed icon.</summary>
        public const string FolderClosed = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Folder_Closed_32xLG.png";

        /// <summary>The location of the FolderOpen icon.</summary>
        public const string FolderOpen = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Folder_Open_32xLG.png";

        /// <summary>The location of the Import icon.</summary>
        public const string Import = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Import.png";

        /// <summary>The location of the Library icon.</summary>
        public const string Library = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Library.png";

        /// <summary>The location of the Lock icon.</summary>
        public const string Lock = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png";

        /// <summary>The location of the Method icon.</summary>
        public const string Method = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/procedure_16xLG.png";

        /// <summary>The location of the Page icon.</summary>
        public const string Page = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/dialog_32xLG.png";

        /// <summary>The location of the Paste icon.</summary>
        public const string Paste = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png";

        /// <summary>
        /// The Paste path contains a space inside its file name, and the Uri constructor accepts
        /// this in an absolute URI string. Renaming the file means keeping this constant in step,
        /// since the resource is looked up by exact path.
        /// </summary>
        public static readonly ImageSource PasteIcon = ToImageSource(Images.Paste);

        /// <summary>The location of the Properties icon.</summary>
        public const string Properties = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/85-properties_16xLG.png";

        /// <summary>The location of the Refresh icon.</summary>
        public const string Refresh = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png";

        /// <summary>The location of the Rename icon.</summary>
        public const string Rename = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png";

        /// <summary>The location of the Resource icon.</summary>
        public const string Resource = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Resources.png";

        /// <summary>The location of the Tools icon.</summary>
        public const string Tools = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_ProjectSettings.png";

        /// <summary>The location of the Users icon.</summary>
        public const string Users = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Users.png";

        /// <summary>
        /// TagNode and Tag name the same file, so both show the same picture. Editing one constant
        /// leaves the other pointing at the old file.
        /// </summary>
        public const string TagNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/TagManager.png";

        public const string Tag = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/TagManager.png";

        /// <summary>
        /// RecipeNode and many constants below have no matching ImageSource field. Code that needs
        /// an ImageSource for one of them must build it from the string itself, and gets a separate
        /// instance each time.
        /// </summary>
        public const string RecipeNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Recipes.png";

        /// <summary>
        /// Run points at a different file from PlayBlack further down, even though both names
        /// suggest a start action.
        /// </summary>
        public const string Run = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/56-arrow_run_16xLG.png";

        /// <summary>
        /// Stop has only its string form. There is no pre-built frozen StopIcon.
        /// </summary>
        public const string Stop = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Stop.png";

        /// <summary>The location of the AlarmNode icon.</summary>
        public const string AlarmNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Alarms.png";

        /// <summary>The location of the DeviceConnected icon.</summary>
        public const string DeviceConnected = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_DeviceConnected.png";

        /// <summary>The location of the DeviceDisconnected icon.</summary>
        public const string DeviceDisconnected = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_DeviceDisonnected.png";

        /// <summary>The location of the DeviceSimulated icon.</summary>
        public const string DeviceSimulated = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_DeviceSimulated.png";

        /// <summary>The location of the DeviceAvailable icon.</summary>
        public const string DeviceAvailable = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Device.png";

        /// <summary>
        /// DeviceNode uses Explorer_Devices.png, while DeviceAvailable above uses
        /// Explorer_Device.png. These are two distinct files whose names differ only by the
        /// trailing s.
        /// </summary>
        public const string DeviceNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Devices.png";

        /// <summary>The location of the Build icon.</summary>
        public const string Build = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/59-build_Selection_32xLG.png";

        /// <summary>
        /// BuildIcon is built from the Build constant declared directly above it. Every initializer
        /// in this class reads only constants, so moving these lines cannot break initialization.
        /// </summary>
        public static readonly ImageSource BuildIcon = ToImageSource(Images.Build);

        /// <summary>The location of the NewWindow icon.</summary>
        public const string NewWindow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/NewWindow_6277.png";

        /// <summary>The location of the NewDocument icon.</summary>
        public const string NewDocument = "pack://application:,,,/Cognex.Designer.Themes;component/Images/new_document.png";

        /// <summary>
        /// HorizontalSpacingEqual pairs with VerticalSpacingEqual below. Only the string forms
        /// exist for both.
        /// </summary>
        public const string HorizontalSpacingEqual = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/39-SpaceAcross_5583.png";

        /// <summary>The location of the VerticalSpacingEqual icon.</summary>
        public const string VerticalSpacingEqual = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/93-SpaceDown_5584.png";

        /// <summary>The location of the Recipe Service icon.</summary>
        public const string RecipeService = @"pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Images/RecipeService.png";

        /// <summary>
        /// SequenceNode, TaskItem and ParentSequence all name Explorer_Tasks.png, so changing that
        /// file alters all three uses at once.
        /// </summary>
        public const string SequenceNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Tasks.png";

        public const string TaskItem = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Tasks.png";

        /// <summary>
        /// SystemNode has only a string form. No frozen icon is created for it.
        /// </summary>
        public const string SystemNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_System.png";

        /// <summary>
        /// PagesNode is a string only. Page above points at a different file.
        /// </summary>
        public const string PagesNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Pages.png";

        /// <summary>The location of the Undo icon.</summary>
        public const string UndoIcon = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/29-Arrow_UndoRevertRestore_16xLG_color.png";

        /// <summary>The location of the Redo icon.</summary>
        public const string RedoIcon = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/28-Arrow_RedoRetry_16xLG_color.png";

        /// <summary>An icon for align middle</summary>
        public const string MiddleAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/92-CenterInFormVertically_8503_exp.png";

        /// <summary>An icon for align center</summary>
        public const string CenterAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/38-CenterInFormHorizontally_8502_exp.png";

        /// <summary>An icon for align bottom</summary>
        public const string BottomAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/5-align_bottom_on_16x16.png";

        /// <summary>An icon for align top</summary>
        public const string TopAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/86-align_top_on_16x16.png";

        /// <summary>An icon for align left</summary>
        public const string LeftAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/42-align_left_on_16x16.png";

        /// <summary>An icon for align right</summary>
        public const string RightAlign = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/66-align_right_on_16x16.png";

        /// <summary>An icon for BringToFront</summary>
        public const string BringToFront = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/6-BringtoFront_10687.png";

        /// <summary>An icon for SendToBack</summary>
        public const string SendToBack = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/74-SendtoBack_10681.png";

        /// <summary>An icon for SendBackward</summary>
        public const string SendBackward = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/SendBackward.png";

        /// <summary>An icon for BringForward</summary>
        public const string BringForward = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/BringForward.png";

        /// <summary>An icon for the AddIcon location.</summary>
        public const string AddIconLocation = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/1_action_add_16xLG.png";

        /// <summary>
        /// Function has only a string form. Any ImageSource for it is created by the consumer.
        /// </summary>
        public const string Function = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/FunctionHS.png";

        /// <summary>The location of the Watch icon.</summary>
        public const string Watch = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/glasses_16xLG.png";

        /// <summary>The location of the Search icon.</summary>
        public const string Search = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/73-magnifier_16xLG.png";

        /// <summary>
        /// SearchIcon depends only on the Search const above. Loading it happens during type
        /// initialization, together with every other icon field.
        /// </summary>
        public static readonly ImageSource SearchIcon = ToImageSource(Images.Search);

        /// <summary>The location of the Save icon.</summary>
        public const string Save = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/69-save_16xLG.png";

        /// <summary>
        /// SaveAs is read below by SaveAsIcon. Consts are resolved at compile time, so the distance
        /// between them does not matter.
        /// </summary>
        public const string SaveAs = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/SaveAs.png";

        /// <summary>The location of the Designer icon.</summary>
        public const string DesignerIconLocation = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/NewDesignerIconColor.png";

        /// <summary>
        /// DesignerIcon already names this ImageSource field, and C# forbids two members of one
        /// type sharing a name. The string form is therefore called DesignerIconLocation, just as
        /// AddIconLocation accompanies AddIcon.
        /// </summary>
        public static readonly ImageSource DesignerIcon = ToImageSource(Images.DesignerIconLocation);

        /// <summary>An icon for zoom</summary>
        public const string Zoom = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/96-ZoomNeutral_16xlG.png";

        /// <summary>
        /// ZoomIcon follows the usual pattern here: a const path, then a static readonly frozen
        /// image built from it.
        /// </summary>
        public static readonly ImageSource ZoomIcon = ToImageSource(Images.Zoom);

        /// <summary>
        /// TaskItemIcon and ParentSequenceIcon both load Explorer_Tasks.png. Each ToImageSource
        /// call creates its own BitmapImage, so they are two separate objects showing the same
        /// picture.
        /// </summary>
        public static readonly ImageSource TaskItemIcon = ToImageSource(Images.TaskItem);

        /// <summary>
        /// ScriptingNode has only a string form. It is one of several Explorer_ files used for tree
        /// nodes.
        /// </summary>
        public const string ScriptingNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Scripting.png";

        /// <summary>
        /// ScriptMethod names the same file as Method above. It is an alias in effect, but editing
        /// either constant leaves the other unchanged.
        /// </summary>
        public const string ScriptMethod = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/procedure_16xLG.png";

        /// <summary>
        /// ScriptingClass names the same file as Class in the first region. Unlike ClassIcon, it
        /// has no frozen ImageSource.
        /// </summary>
        public const string ScriptingClass = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/8_class_32xLG.png";

        public const string ExpandButton = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Expand_16xLG.png";

        public const string CollapseButton = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Collapse_16xLG.png";

        /// <summary>
        /// ExpandButtonIcon and CollapseButtonIcon below are built from consts declared just above
        /// them. They behave like every other icon field.
        /// </summary>
        public static readonly ImageSource ExpandButtonIcon = ToImageSource(Images.ExpandButton);

        public static readonly ImageSource CollapseButtonIcon = ToImageSource(Images.CollapseButton);

        public const string UpArrow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/arrow_Up_16xLG.png";

        /// <summary>
        /// UpArrowIcon and the other arrow icons below each follow their own const. Each field
        /// loads a distinct file.
        /// </summary>
        public static readonly ImageSource UpArrowIcon = ToImageSource(Images.UpArrow);

        public const string DownArrow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/arrow_Down_16xLG.png";

        public static readonly ImageSource DownArrowIcon = ToImageSource(Images.DownArrow);

        public const string PrevArrow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/arrow_previous_16xLG.png";

        public static readonly ImageSource PrevArrowIcon = ToImageSource(Images.PrevArrow);

        public const string NextArrow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/arrow_Next_16xLG.png";

        public static readonly ImageSource NextArrowIcon = ToImageSource(Images.NextArrow);

        public const string TriggerOnce = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/TriggerOnce.png";

        /// <summary>
        /// TriggerOnceIcon is one of five run-related icons in this block. Each loads its own file.
        /// </summary>
        public static readonly ImageSource TriggerOnceIcon = ToImageSource(Images.TriggerOnce);

        public const string RunSequence = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RunSequence.png";

        public static readonly ImageSource RunSequenceIcon = ToImageSource(Images.RunSequence);

        public const string RunBlocks = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RunBlocks.png";

        /// <summary>
        /// RunBlocksIcon, RunBlocksFromToIcon and RunBlocksToEndIcon all load separate files,
        /// despite the shared naming prefix.
        /// </summary>
        public static readonly ImageSource RunBlocksIcon = ToImageSource(Images.RunBlocks);

        public const string RunBlocksFromTo = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RunBlocksFromTo.png";

        public static readonly ImageSource RunBlocksFromToIcon = ToImageSource(Images.RunBlocksFromTo);

        public const string RunBlocksToEnd = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RunBlocksToEnd.png";

        public static readonly ImageSource RunBlocksToEndIcon = ToImageSource(Images.RunBlocksToEnd);

        public const string ParentSequence = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Tasks.png";

        /// <summary>
        /// ParentSequenceIcon repeats the Explorer_Tasks.png load already done for TaskItemIcon,
        /// creating a second independent frozen bitmap.
        /// </summary>
        public static readonly ImageSource ParentSequenceIcon = ToImageSource(Images.ParentSequence);

        /// <summary>
        /// Block has only a string form, pointing at Assembly_6212.png.
        /// </summary>
        public const string Block = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Assembly_6212.png";

        public const string BlockTimeVisualizer = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/BlockTimeVisualizer.png";

        /// <summary>
        /// BlockTimeVisualizerIcon is built from the const directly above. If its file is missing,
        /// the whole type initialization fails.
        /// </summary>
        public static readonly ImageSource BlockTimeVisualizerIcon = ToImageSource(Images.BlockTimeVisualizer);

        /// <summary>
        /// Databases, Database, Table, Query and NewDatabase are string-only entries. None of them
        /// has a frozen ImageSource counterpart.
        /// </summary>
        public const string Databases = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_DataSources.png";

        public const string Database = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Database.png";

        public const string Table = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Table.png";

        public const string Query = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Query.png";

        public const string NewDatabase = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/NewDatabase.png";

        /// <summary>
        /// ComponentNode is string-only and uses the Explorer_ naming shared by the other tree-node
        /// images.
        /// </summary>
        public const string ComponentNode = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Components.png";

        public const string AlignToGrid = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/AligntoGrid_7432.png";

        public const string Edit = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/30-PencilAngled_32xLG.png";

        public const string Replace = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/QuickReplace_16x.png";

        /// <summary>
        /// ReplaceIcon and ReplaceAllIcon below load two different files, one for each const.
        /// </summary>
        public static readonly ImageSource ReplaceIcon = ToImageSource(Images.Replace);

        public const string ReplaceAll = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ReplaceAll_16x.png";

        public static readonly ImageSource ReplaceAllIcon = ToImageSource(Images.ReplaceAll);

        public const string Verify = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Verify.png";

        public const string Close = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Close_16xLG.png";

        public const string RenameTags = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/GoToReference_5542.png";

        /// <summary>
        /// Info, Warning and Critical are each read again further down by their icon fields.
        /// </summary>
        public const string Info = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StatusAnnotations_Information_32xLG_color.png";

        public const string Warning = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StatusAnnotations_Warning_32xLG_color.png";

        public const string GreenCheck = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/GreenCheck.png";

        /// <summary>
        /// Critical names the same file as Error near the top. Only Critical has a frozen icon,
        /// CriticalIcon.
        /// </summary>
        public const string Critical = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StatusAnnotations_Critical_32xLG_color.png";

        /// <summary>
        /// TagItem uses Tag_7213.png, a different file from Tag and TagNode, which share
        /// TagManager.png.
        /// </summary>
        public const string TagItem = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Tag_7213.png";

        /// <summary>
        /// ImportIcon reads the Import const from the earlier part of the class. The icons in this
        /// run each refer back to constants declared above.
        /// </summary>
        public static readonly ImageSource ImportIcon = ToImageSource(Images.Import);

        /// <summary>
        /// CloseIcon is built from Close, declared just above.
        /// </summary>
        public static readonly ImageSource CloseIcon = ToImageSource(Images.Close);

        /// <summary>
        /// ExitIcon also loads Close, so CloseIcon and ExitIcon are two separate frozen objects
        /// holding the same picture.
        /// </summary>
        public static readonly ImageSource ExitIcon = ToImageSource(Images.Close);

        public static readonly ImageSource EditIcon = ToImageSource(Images.Edit);

        /// <summary>
        /// RefreshIcon reads Refresh, declared much earlier. Consts resolve at compile time, so
        /// this distance has no effect.
        /// </summary>
        public static readonly ImageSource RefreshIcon = ToImageSource(Images.Refresh);

        public static readonly ImageSource InfoIcon = ToImageSource(Images.Info);

        public static readonly ImageSource WarningIcon = ToImageSource(Images.Warning);

        public static readonly ImageSource CriticalIcon = ToImageSource(Images.Critical);

        /// <summary>
        /// SaveIcon and SaveAsIcon load different files: 69-save_16xLG.png and SaveAs.png
        /// respectively.
        /// </summary>
        public static readonly ImageSource SaveIcon = ToImageSource(Images.Save);

        public static readonly ImageSource SaveAsIcon = ToImageSource(Images.SaveAs);

        public const string Load = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/load.png";

        /// <summary>
        /// LoadIcon is built from the Load const directly above it.
        /// </summary>
        public static readonly ImageSource LoadIcon = ToImageSource(Images.Load);

        public const string PlayBlack = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Run.png";

        /// <summary>
        /// PlayBlackIcon reads PlayBlack, which points at Run.png, not at the file named by the Run
        /// const.
        /// </summary>
        public static readonly ImageSource PlayBlackIcon = ToImageSource(Images.PlayBlack);

        public const string CancelSave = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/CancelSave.png";

        /// <summary>
        /// CancelSaveIcon follows the same const-then-icon pattern as its neighbours.
        /// </summary>
        public static readonly ImageSource CancelSaveIcon = ToImageSource(Images.CancelSave);

        public const string Delegate = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Delegate_8339.png";

        public const string Event = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Event_594_exp.png";

        public const string Field = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/FieldIcon.png";

        /// <summary>
        /// Method2 points at method_16xLG.png, while Method and ScriptMethod share
        /// procedure_16xLG.png.
        /// </summary>
        public const string Method2 = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/method_16xLG.png";

        public const string Module = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/module_32xLG.png";

        public const string MethodOverload = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/OverloadBehavior_10445.png";

        /// <summary>
        /// SequenceItem is string-only. It uses a different file from SequenceNode.
        /// </summary>
        public const string SequenceItem = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/SequenceDiagramFile_sequencediagram_13452_32x.png";

        /// <summary>
        /// DisconnectOverlay is string-only. No frozen image is built for it.
        /// </summary>
        public const string DisconnectOverlay = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/DisconnectOverlay.png";

        public const string OpenImage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/OpenImage.png";

        public const string SaveImage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/SaveImage.png";

        /// <summary>
        /// SaveImageIcon is declared before OpenImageIcon, the reverse of their constants' order.
        /// Neither depends on the other, so this is harmless.
        /// </summary>
        public static readonly ImageSource SaveImageIcon = ToImageSource(Images.SaveImage);

        public static readonly ImageSource OpenImageIcon = ToImageSource(Images.OpenImage);

        public const string EditScript = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/PencilAngled_16xLG.png";

        public const string EmptyScript = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/fileicon_trans.png";

        /// <summary>
        /// EditScriptIcon and EmptyScriptIcon below come from the two consts just above them.
        /// </summary>
        public static readonly ImageSource EditScriptIcon = ToImageSource(Images.EditScript);

        public static readonly ImageSource EmptyScriptIcon = ToImageSource(Images.EmptyScript);

        /// <summary>
        /// MakeHeightEqual through EqualSizes are string-only layout entries with no frozen icons.
        /// </summary>
        public const string MakeHeightEqual = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/MakeHeightEqual.png";

        public const string MakeWidthEqual = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/MakeWidthEqual.png";

        public const string RemoveHorizontalSpacing = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RemoveHorizntalSpacing.png";

        public const string RemoveVerticalSpacing = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/RemoveVerticalSpacing.png";

        public const string Group = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Group.png";

        public const string Ungroup = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Ungroup.png";

        public const string EqualSizes = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Equal_Sizes.png";

        public const string Constant = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Constant.png";

        /// <summary>
        /// AddColumn and the table-editing entries below come in pairs, each a normal and a
        /// Disabled file with its own frozen icon. That makes eight ImageSource fields in this
        /// block.
        /// </summary>
        public const string AddColumn = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Add_Column_24x24.png";

        public static readonly ImageSource AddColumnIcon = ToImageSource(Images.AddColumn);

        public const string AddColumnDisabled = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Add_Column_Disabled_24x24.png";

        /// <summary>
        /// AddColumnDisabledIcon is independent of AddColumnIcon. Both are loaded eagerly during
        /// type initialization.
        /// </summary>
        public static readonly ImageSource AddColumnDisabledIcon = ToImageSource(Images.AddColumnDisabled);

        public const string AddRow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Add_Row_24x24.png";

        public static readonly ImageSource AddRowIcon = ToImageSource(Images.AddRow);

        public const string AddRowDisabled = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Add_Row_Disabled_24x24.png";

        /// <summary>
        /// AddRowDisabledIcon follows the same pattern: its own const and its own frozen bitmap.
        /// </summary>
        public static readonly ImageSource AddRowDisabledIcon = ToImageSource(Images.AddRowDisabled);

        public const string DeleteColumn = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Delete_Column_24x24.png";

        public static readonly ImageSource DeleteColumnIcon = ToImageSource(Images.DeleteColumn);

        public const string DeleteColumnDisabled = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Delete_Column_Disabled_24x24.png";

        public static readonly ImageSource DeleteColumnDisabledIcon = ToImageSource(Images.DeleteColumnDisabled);

        public const string DeleteRow = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Delete_Row_24x24.png";

        public static readonly ImageSource DeleteRowIcon = ToImageSource(Images.DeleteRow);

        public const string DeleteRowDisabled = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Delete_Row_Disabled_24x24.png";

        /// <summary>
        /// DeleteRowDisabledIcon closes the enabled/disabled icon block.
        /// </summary>
        public static readonly ImageSource DeleteRowDisabledIcon = ToImageSource(Images.DeleteRowDisabled);

        /// <summary>
        /// ToolBoxCamera and the ToolBox entries below point into the Images/ToolBox subfolder of
        /// the themes assembly.
        /// </summary>
        public const string ToolBoxCamera = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/camera_16x16.png";

        /// <summary>
        /// CloseWhiteBG points at Close_16x.png, a different file from Close_16xLG.png used by
        /// Close.
        /// </summary>
        public const string CloseWhiteBG = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Close_16x.png";

        /// <summary>
        /// CloseWhiteBGIcon is a separate frozen image from CloseIcon and ExitIcon.
        /// </summary>
        public static readonly ImageSource CloseWhiteBGIcon = ToImageSource(Images.CloseWhiteBG);

        public const string ToolBoxCommunication = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/communication_16x16.png";

        public const string ToolBoxDatabase = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/database_16x16.png";

        public const string ToolBoxMath = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/math_16x16.png";

        public const string ToolBoxScript = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/script_16x16.png";

        public const string ToolBoxStructure = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/structure_16x16.png";

        public const string ToolBoxTool = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/tool_16x16.png";

        /// <summary>
        /// WebHMICharts and the WebHMI entries below point into the Images/WebHMI subfolder. They
        /// are string-only.
        /// </summary>
        public const string WebHMICharts = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/charts_16x16.png";

        public const string WebHMIDataDisplay = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/data_display_16x16.png";

        public const string WebHMIGraphics = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/graphics_16x16.png";

        public const string WebHMIInSight = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/in_sight_16x16.png";

        public const string WebHMIStatus = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/status_16x16.png";

        public const string WebHMIUserInputs = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/user_inputs_16x16.png";

        /// <summary>
        /// MoveablePopupPage through StartupPage are string-only page-type entries.
        /// </summary>
        public const string MoveablePopupPage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Moveable_Popup32x32.png";

        public const string PopupPage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Popup32x32.png";

        public const string StandardStartupPage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard_Startup32x32.png";

        public const string StandardPage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard32x32.png";

        public const string StartupPage = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Startup16x16.png";

        /// <summary>
        /// Download and the three entries after it point into the Images/Recipes subfolder. Each
        /// has its own frozen icon.
        /// </summary>
        public const string Download = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Recipes/Download.png";

        public static readonly ImageSource DownloadIcon = ToImageSource(Images.Download);

        public const string DownloadAll = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Recipes/DownloadAll.png";

        public static readonly ImageSource DownloadAllIcon = ToImageSource(Images.DownloadAll);

        public const string Upload = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Recipes/Upload.png";

        /// <summary>
        /// UploadIcon is built from the Upload const just above it.
        /// </summary>
        public static readonly ImageSource UploadIcon = ToImageSource(Images.Upload);

        public const string UploadAll = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Recipes/UploadAll.png";

        public static readonly ImageSource UploadAllIcon = ToImageSource(Images.UploadAll);

        /// <summary>
        /// FTPDevice names the same file as ToolBoxCommunication.
        /// </summary>
        public const string FTPDevice = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/communication_16x16.png";

        public static readonly ImageSource FTPDeviceIcon = ToImageSource(Images.FTPDevice);

        /// <summary>
        /// TCPDevice is a third const for communication_16x16.png. FTPDeviceIcon and TCPDeviceIcon
        /// are distinct frozen objects for that one picture.
        /// </summary>
        public const string TCPDevice = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/ToolBox/communication_16x16.png";

        public static readonly ImageSource TCPDeviceIcon = ToImageSource(Images.TCPDevice);

        /// <summary>
        /// AutoFixIcon reads AutoFix, which is declared on the next line. Because AutoFix is a
        /// const, its value exists at compile time and this initializer still sees the full path.
        /// </summary>
        public static readonly ImageSource AutoFixIcon = ToImageSource(Images.AutoFix);

        public const string AutoFix = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/Lightbulb.png";

        /// <summary>Converts a uri string to a frozen ImageSource.</summary>
        /// <param name="uri">uri</param>
        /// <returns>ImageSource</returns>
        private static ImageSource ToImageSource (string uri)
        {
            // new Uri parses the absolute pack URI. A malformed string throws UriFormatException
            // and a null one throws ArgumentNullException, and either would fail the type
            // initialization of Images. The BitmapImage(Uri) constructor performs its own
            // BeginInit and EndInit, so the source is already set when Freeze runs.
            var bitmapImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(uri));
            // Freezing makes the bitmap read-only and lets the one static instance be used from
            // any thread. An unfrozen DispatcherObject would throw when read from a thread other
            // than the one that created it.
            bitmapImage.Freeze();
            // The result is returned as the base ImageSource type, so the fields expose only
            // ImageSource members. A caller that needs BitmapImage members would have to cast.
            return bitmapImage;
        }

        #endregion Icons
    }
}
