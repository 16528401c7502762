/*
 * Names the string resource keys that the editor code passes to CogLocalizer.GetString together
 * with typeof(CogResourceKeys). CogToolGroupNode does this for its constructor error and for its
 * sub-tool menu item text. Each constant's value repeats its own name letter for letter, so the
 * constant and the string handed to the lookup share one spelling. The class holds no state and no
 * methods; it is only a table of key names for the localizer, grouped loosely by the browser, grid
 * column, terminal, context-menu, toolbox and tracing-collection parts of the user interface that
 * use them.
 */
namespace Cognex.VisionPro.ToolGroup.Implementation.Resources
{
    /// <summary>
    /// This helper class defines string resource keys.
    /// </summary>
    public class CogResourceKeys
    {
        /// <summary>
        /// Because these are const fields, C# copies each value into every assembly that references
        /// it when that assembly is compiled. A changed value therefore only takes effect in
        /// callers after they are rebuilt, and callers built against the old value keep asking for
        /// the old key.
        /// </summary>
        public const string RkBrowsigatorCogToolBlockEditV2 = "RkBrowsigatorCogToolBlockEditV2";
        public const string RkBrowsigatorCogToolGroupEditV2 = "RkBrowsigatorCogToolGroupEditV2";
        public const string RkShowMeHowBrowserDescription = "RkShowMeHowBrowserDescription";
        public const string RkShowMeHowBrowserCaption = "RkShowMeHowBrowserCaption";
        public const string RkShowMeHowBrowserCategoryDescription = "RkShowMeHowBrowserCategoryDescription";
        public const string RkShowMeHowBrowserUnknownTopic = "RkShowMeHowBrowserUnknownTopic";
        public const string RkShowMeHowBrowserBadFile = "RkShowMeHowBrowserBadFile";
        public const string RkSampleCodeBrowserDefaultDescription = "RkSampleCodeBrowserDefaultDescription";
        public const string RkSampleCodeBrowserCategoryDescription = "RkSampleCodeBrowserCategoryDescription";
        public const string RkSampleCodeBrowserUnknownTopic = "RkSampleCodeBrowserUnknownTopic";
        public const string RkSampleCodeBrowserBadFile = "RkSampleCodeBrowserBadFile";
        public const string RktoolNameColumnHeaderText = "RktoolNameColumnHeaderText";
        public const string RkrunStatusColumnHeaderText = "RkrunStatusColumnHeaderText";
        public const string RkprocessingTimeColumnHeaderText = "RkprocessingTimeColumnHeaderText";
        public const string RktotalTimeColumnHeaderText = "RktotalTimeColumnHeaderText";
        public const string RkerrorTypeColumnHeaderText = "RkerrorTypeColumnHeaderText";
        public const string RkerrorStringColumnHeaderText = "RkerrorStringColumnHeaderText";
        public const string RktabPageSettingsGUI = "RktabPageSettingsGUI";
        public const string RktabPageGraphicsGUI = "RktabPageGraphicsGUI";
        /// <summary>
        /// The string itself is what gets looked up, so the mixed casing here, with a lowercase
        /// word right after the Rk prefix, has to be kept exactly as written, in both the constant
        /// and any literal that repeats it.
        /// </summary>
        public const string Rknode_ShowContextMenu = "Rknode_ShowContextMenu";
        public const string RksecurityViolationMessage = "RksecurityViolationMessage";
        /// <summary>
        /// Keys that share a stem and differ only by a numeric suffix, such as 11 through 16 here,
        /// are separate entries. Each suffix names its own string, and none of them is derived from
        /// another or built by adding a number at run time.
        /// </summary>
        public const string RkinputTerminalAttributes11 = "RkinputTerminalAttributes11";
        public const string RkinputTerminalAttributes12 = "RkinputTerminalAttributes12";
        public const string RkinputTerminalAttributes13 = "RkinputTerminalAttributes13";
        public const string RkinputTerminalAttributes14 = "RkinputTerminalAttributes14";
        public const string RkinputTerminalAttributes15 = "RkinputTerminalAttributes15";
        public const string RkinputTerminalAttributes16 = "RkinputTerminalAttributes16";
        public const string RkGroupResults = "RkGroupResults";
        public const string RkShowCompositeGraphics = "RkShowCompositeGraphics";
        public const string RkShowSharedGraphics = "RkShowSharedGraphics";
        public const string RkShowCompositeGraphicsTip = "RkShowCompositeGraphicsTip";
        public const string RkShowSharedGraphicsTip = "RkShowSharedGraphicsTip";
        public const string RkToolGroupInputsGUI = "RkToolGroupInputsGUI";
        public const string RkToolGroupOutputsGUI = "RkToolGroupOutputsGUI";
        public const string RkCogUserToolNodeConstructor = "RkCogUserToolNodeConstructor";
        public const string RkMapNodeIndexToToolIndexUserTool = "RkMapNodeIndexToToolIndexUserTool";
        public const string RkContextMenu11 = "RkContextMenu11";
        public const string RkContextMenu12 = "RkContextMenu12";
        public const string RkMapNodeIndexToToolIndex = "RkMapNodeIndexToToolIndex";
        public const string RkStartTracking = "RkStartTracking";
        public const string RkCreateToolNode = "RkCreateToolNode";
        public const string RkGetContextMenuEdit = "RkGetContextMenuEdit";
        public const string RkGetContextMenuRun = "RkGetContextMenuRun";
        public const string RkGetContextMenuDelete = "RkGetContextMenuDelete";
        public const string RkGetContextMenuRename = "RkGetContextMenuRename";
        public const string RkGetContextMenuAddTerminals = "RkGetContextMenuAddTerminals";
        public const string RkGetContextMenuEditTerminals = "RkGetContextMenuEditTerminals";
        public const string RkGetContextMenuCut = "RkGetContextMenuCut";
        public const string RkGetContextMenuCopy = "RkGetContextMenuCopy";
        public const string RkGetContextMenuPaste = "RkGetContextMenuPaste";
        public const string RkGetContextMenuSavevtt = "RkGetContextMenuSavevtt";
        public const string RkAddInputTerminal_Click11 = "RkAddInputTerminal_Click11";
        public const string RkAddInputTerminal_Click12 = "RkAddInputTerminal_Click12";
        /// <summary>
        /// These two keys carry no Rk prefix, unlike the lines around them. Like every constant in
        /// the class, their value equals their name, so code that asks for them must pass the name
        /// without the prefix.
        /// </summary>
        public const string AddOutputTerminal_Click11 = "AddOutputTerminal_Click11";
        public const string AddOutputTerminal_Click12 = "AddOutputTerminal_Click12";
        public const string RkInputTerminal_UpdateDataBinding = "RkInputTerminal_UpdateDataBinding";
        public const string RkRemoveTerminal = "RkRemoveTerminal";
        public const string RkReplaceTerminal = "RkReplaceTerminal";
        public const string RkMoveTerminal11 = "RkMoveTerminal11";
        public const string RkMoveTerminal12 = "RkMoveTerminal12";
        public const string RkStopTracking = "RkStopTracking";
        public const string RkModify_Click11 = "RkModify_Click11";
        public const string RkModify_Click12 = "RkModify_Click12";
        public const string RkModify_Click13 = "RkModify_Click13";
        public const string RkModify_Click14 = "RkModify_Click14";
        public const string RkOnAfterLabelEdit11 = "RkOnAfterLabelEdit11";
        public const string RkOnAfterLabelEdit12 = "RkOnAfterLabelEdit12";
        public const string RkOnAfterLabelEdit13 = "RkOnAfterLabelEdit13";
        public const string RkOnAfterLabelEdit14 = "RkOnAfterLabelEdit14";
        public const string RkOnAfterLabelEdit15 = "RkOnAfterLabelEdit15";
        public const string RkDelete_Click11 = "RkDelete_Click11";
        public const string RkDelete_Click12 = "RkDelete_Click12";
        public const string RkSaveToolTemplate_Click11 = "RkSaveToolTemplate_Click11";
        public const string RkSaveToolTemplate_Click12 = "RkSaveToolTemplate_Click12";
        public const string RkSaveToolTemplate_Click13 = "RkSaveToolTemplate_Click13";
        public const string RkGetComponentImageFromManifest = "RkGetComponentImageFromManifest";
        public const string RkUnlinkMenuItem = "RkUnlinkMenuItem";
        public const string RkRemoveMenuItem = "RkRemoveMenuItem";
        public const string RkModifyMenuItem = "RkModifyMenuItem";
        public const string RkMoveUpMenuItem = "RkMoveUpMenuItem";
        public const string RkMoveDownMenuItem = "RkMoveDownMenuItem";
        public const string RkLinkToMenuItem = "RkLinkToMenuItem";
        public const string RkLinkFromMenuItem = "RkLinkFromMenuItem";
        public const string RkRenameMenuItem = "RkRenameMenuItem";
        public const string RkCogFloatingToolbox = "RkCogFloatingToolbox";
        public const string RkSelectItems11 = "RkSelectItems11";
        public const string RkSelectItems12 = "RkSelectItems12";
        public const string RkNodes_QueryInsertItem11 = "RkNodes_QueryInsertItem11";
        public const string RkNodes_QueryInsertItem12 = "RkNodes_QueryInsertItem12";
        public const string RkNodes_InsertingItem11 = "RkNodes_InsertingItem11";
        public const string RkNodes_InsertingItem12 = "RkNodes_InsertingItem12";
        /// <summary>
        /// CogToolGroupNode's constructor looks this key up by passing the literal string rather
        /// than this constant. The result becomes the message of the ArgumentException thrown when
        /// the given tool is not a CogToolGroup, so the literal and this value must stay equal for
        /// both to name the same entry.
        /// </summary>
        public const string RkCogToolGroupNodeConstructor = "RkCogToolGroupNodeConstructor";
        /// <summary>
        /// This key is also passed as a literal, for the text of the check-marked item that
        /// CogToolGroupNode builds for a sub-tool. That item is merged at MergeOrder 1100 into the
        /// sub-tool's context menu, and clicking it moves the tool into or out of the group's
        /// DisabledTools list.
        /// </summary>
        public const string RkOnShowSubToolContextMenu = "RkOnShowSubToolContextMenu";
        public const string RkRefreshTemplateNodes = "RkRefreshTemplateNodes";
        public const string Rknode_ItemDrag11 = "Rknode_ItemDrag11";
        public const string Rknode_ItemDrag12 = "Rknode_ItemDrag12";
        public const string Rknode_DoubleClick11 = "Rknode_DoubleClick11";
        public const string Rknode_DoubleClick12 = "Rknode_DoubleClick12";
        public const string RktbbToolboxToolTip = "RktbbToolboxToolTip";
        public const string RktbbLoopToolTipText = "RktbbLoopToolTipText";
        public const string RktbbObjectEditorToolTipText = "RktbbObjectEditorToolTipText";
        public const string RktbbSampleCodeToolTipText = "RktbbSampleCodeToolTipText";
        public const string RktbbShowMeHowToolTipText = "RktbbShowMeHowToolTipText";
        public const string RktbbScriptToolTipText = "RktbbScriptToolTipText";
        public const string RkbtnRefresh = "RkbtnRefresh";
        public const string RkmnuBrowse = "RkmnuBrowse";
        public const string RktbbVerification = "RktbbVerification";
        public const string RkVerificationCannotClose = "RkVerificationCannotClose";
        public const string RkTracingCollectionBrowseMenu = "RkTracingCollectionBrowseMenu";
        public const string RkTracingCollectionGridNameHeader = "RkTracingCollectionGridNameHeader";
        public const string RkTracingCollectionGridTypeHeader = "RkTracingCollectionGridTypeHeader";
        public const string RkTracingCollectionGridValueHeader = "RkTracingCollectionGridValueHeader";
        public const string RkTracingCollectionSystemTypesMenu = "RkTracingCollectionSystemTypesMenu";
        public const string RkTracingCollectionVisionProTypesMenu = "RkTracingCollectionVisionProTypesMenu";
        public const string RkTracingCollectionTerminalCreateError = "RkTracingCollectionTerminalCreateError";
        /// <summary>
        /// The value repeats the name exactly as spelled here, so a lookup must use this same
        /// spelling of the word. Any other spelling asks the localizer for a different key.
        /// </summary>
        public const string RkTracingCollecitonAddNewMenu = "RkTracingCollecitonAddNewMenu";
        public const string RkInputEditText = "RkInputEditText";
        public const string RkOutputEditText = "RkOutputEditText";
        /// <summary>
        /// To add a key, add a constant whose value equals its name, in line with the rest of the
        /// table. Nothing in this class checks that a matching resource string exists for any of
        /// these keys.
        /// </summary>
        public const string RkTerminalsTabText = "RkTerminalsTabText";
    }
}
