namespace Cognex.Explorer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class IconResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal IconResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Explorer.Framework.IconResources", typeof(IconResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap advEngine_16
        {
            get
            {
                object obj = ResourceManager.GetObject("advEngine_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap advEngine_32
        {
            get
            {
                object obj = ResourceManager.GetObject("advEngine_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap advEngineConnected_16
        {
            get
            {
                object obj = ResourceManager.GetObject("advEngineConnected_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap advEngineConnected_32
        {
            get
            {
                object obj = ResourceManager.GetObject("advEngineConnected_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Copy_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Copy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Copy_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Copy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_CopyDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_CopyDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_CopyDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_CopyDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Cut_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Cut_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Cut_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Cut_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_CutDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_CutDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_CutDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_CutDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellGraphics_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellGraphics_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellGraphics_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellGraphics_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellGraphicsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellGraphicsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellGraphicsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellGraphicsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellState_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellState_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellState_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellState_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellStateDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellStateDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCellStateDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCellStateDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCustomViewSettings_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCustomViewSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCustomViewSettings_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCustomViewSettings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCustomViewSettingsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCustomViewSettingsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_EditCustomViewSettingsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_EditCustomViewSettingsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ExportCells_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ExportCells_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ExportCells_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ExportCells_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ExportCellsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ExportCellsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ExportCellsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ExportCellsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Find_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Find_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Find_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Find_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_FindDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_FindDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_FindDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_FindDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ImportCells_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ImportCells_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ImportCells_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ImportCells_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ImportCellsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ImportCellsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ImportCellsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ImportCellsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertAbsoluteReference_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertAbsoluteReference_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertAbsoluteReference_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertAbsoluteReference_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertAbsoluteReferenceDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertAbsoluteReferenceDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertAbsoluteReferenceDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertAbsoluteReferenceDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertComment_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertComment_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertComment_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertComment_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertCommentDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertCommentDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertCommentDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertCommentDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertFunction_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertFunction_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertFunction_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertFunction_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertFunctionDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertFunctionDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertFunctionDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertFunctionDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertOpcTag_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertOpcTag_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertOpcTag_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertOpcTag_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertOpcTagDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertOpcTagDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertOpcTagDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertOpcTagDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertRelativeReference_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertRelativeReference_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertRelativeReference_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertRelativeReference_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertRelativeReferenceDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertRelativeReferenceDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_InsertRelativeReferenceDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_InsertRelativeReferenceDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_MaximizeCellRegion_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_MaximizeCellRegion_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_MaximizeCellRegion_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_MaximizeCellRegion_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_MaximizeCellRegionDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_MaximizeCellRegionDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_MaximizeCellRegionDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_MaximizeCellRegionDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_New_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_New_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_New_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_New_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_NewDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_NewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_NewDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_NewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Open_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Open_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Open_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Open_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_OpenDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_OpenDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_OpenDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_OpenDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Paste_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Paste_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Paste_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Paste_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PasteDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PasteDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PasteDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PasteDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Print_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Print_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Print_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Print_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintPreview_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintPreview_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintPreview_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintPreview_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintPreviewDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintPreviewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_PrintPreviewDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_PrintPreviewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Redo_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Redo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Redo_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Redo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_RedoDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_RedoDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_RedoDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_RedoDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Refresh_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Refresh_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Refresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_RefreshDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_RefreshDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_RefreshDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_RefreshDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Save_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Save_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Save_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Save_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SaveDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SaveDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SaveDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SaveDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Snippet_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Snippet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Snippet_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Snippet_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetFile_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetFile_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetFileDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetFileDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_SnippetFileDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_SnippetFileDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Undo_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Undo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_Undo_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_Undo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_UndoDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_UndoDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_UndoDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_UndoDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewCustomView_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewCustomView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewCustomView_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewCustomView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewCustomViewDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewCustomViewDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewCustomViewDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewCustomViewDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewFiles_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewFiles_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewFiles_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewFiles_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewFilesDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewFilesDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewFilesDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewFilesDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewGraphics_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewGraphics_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewGraphics_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewGraphics_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewGraphicsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewGraphicsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewGraphicsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewGraphicsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewOverlay_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewOverlay_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewOverlay_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewOverlay_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewOverlayDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewOverlayDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewOverlayDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewOverlayDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewPallette_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewPallette_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewPallette_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewPallette_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewPalletteDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewPalletteDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_ViewPalletteDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_ViewPalletteDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xComments_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xComments_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xComments_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xComments_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xCommentsDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xCommentsDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xCommentsDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xCommentsDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xHelp_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xHelp_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xHelp_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xHelp_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xHelpDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xHelpDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xHelpDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xHelpDisabled_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xNetwork_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xNetwork_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xNetwork_32
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xNetwork_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap base_xNetworkDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("base_xNetworkDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
