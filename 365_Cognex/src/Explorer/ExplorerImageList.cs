/*
 * Fills a Windows Forms ImageList with the base command bitmaps, either the 32-pixel or the
 * 16-pixel set, and declares the static state the explorer icon extender works from. Through its
 * ProvideProperty attribute and IExtenderProvider, the class lets the forms designer offer an
 * ImageSource property on the components it agrees to extend. Every field is static, so one set of
 * dictionaries, one default bitmap and one group of image lists is shared by all instances in the
 * process. LoadIcons_Base passes its bitmaps to SafeNativeMethods.AddBitmapToImageList one at a
 * time, in a fixed order of disabled-then-enabled pairs, so the order of the calls sets each
 * image's position.
 */
namespace Cognex.Explorer
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Reflection;
  using System.Windows.Forms;
  using Cognex.Explorer.Win32;

  ///<summary>
  /// Provides extender provider capabilities for associating an explorer icon with an object.
  ///</summary>
  [ProvideProperty("ImageSource", typeof(Component))]
  public partial class ExplorerImageList : Component, IExtenderProvider
  {
    /// <summary>
    /// Reflection binding flags held as one static value, so every instance sees the same flags;
    /// unlike the readonly fields below, it can be reassigned after type initialization.
    /// </summary>
    private static BindingFlags mBindingFlags;
    /// <summary>
    /// Bitmaps keyed by string and shared process-wide; because the field is not readonly, the
    /// whole dictionary can be replaced, not only its entries.
    /// </summary>
    private static Dictionary<string, Bitmap> mImageResources;
    /// <summary>
    /// Per-Type cache of TypeCheckKey values; readonly fixes which dictionary instance is used
    /// after type initialization, but entries can still be added or removed, and each Type can
    /// appear as a key only once.
    /// </summary>
    private static readonly Dictionary<Type, TypeCheckKey> mTypeChecks;
    /// <summary>
    /// Bitmaps cached by IconKey, so lookups depend on how IconKey defines equality and hashing;
    /// the reference is fixed while the contents may change.
    /// </summary>
    private static readonly Dictionary<IconKey, Bitmap> sIcons;
    /// <summary>
    /// One bitmap held for the whole process; readonly stops the field from being reassigned but
    /// not the Bitmap it refers to from being changed.
    /// </summary>
    private static readonly Bitmap sDefaultImage;

    /// <summary>
    /// Image lists shared by every instance; none of them is readonly, so any one can be replaced
    /// and the new list is then seen everywhere.
    /// </summary>
    private static ImageList mAll_16x16;
    private static ImageList mAll_32x32;
    private static ImageList mTools_16x16;
    private static ImageList mControls_16x16;
    private static ImageList mFunctions_16x16;
    /// <summary>
    /// The names give only 16x16 and 32x32 sizes, the same two sizes LoadIcons_Base chooses between
    /// with its large flag.
    /// </summary>
    private static ImageList mFunctions_32x32;

    /// <summary>
    /// Passes the 34 base commands to list as 68 bitmaps, each command as its disabled image
    /// followed by its enabled one, using the 32-pixel resources when large is true and the
    /// 16-pixel ones otherwise. The method keeps no record of earlier calls, so calling it twice on
    /// one list passes every bitmap a second time. Measured from the first bitmap passed, the
    /// command at pair position k is at offset 2k when disabled and 2k + 1 when enabled, in both
    /// branches.
    /// </summary>
    public static void LoadIcons_Base(ImageList list, Boolean large)
    {
      // The flag only selects which resource set is used; the method does not compare the list's
      // image size with the chosen set, so the caller must match them.
      if (large)
      {
        // Pair 0, New: offset 0 is disabled and offset 1 is enabled; keeping the disabled image
        // first in every pair is what makes even offsets disabled and odd offsets enabled.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_NewDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_New_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_OpenDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Open_32, list);
        // Pair 2, Save: offsets 4 and 5, from 2 × 2 = 4 and 2 × 2 + 1 = 5.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SaveDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Save_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Print_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintPreviewDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintPreview_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellGraphicsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellGraphics_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellStateDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellState_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_CopyDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Copy_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_CutDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Cut_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_FindDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Find_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertCommentDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertComment_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PasteDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Paste_32, list);
        // Pair 12, Redo: offsets 24 and 25, with Undo following at 26 and 27; inserting a new pair
        // anywhere above moves these and every later offset by two.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_RedoDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Redo_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_UndoDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Undo_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xCommentsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xComments_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewCustomViewDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewCustomView_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xTextDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xText_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewFilesDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewFiles_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xNetworkDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xNetwork_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewOverlayDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewOverlay_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_RefreshDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Refresh_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewPalletteDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewPallette_32, list);
        // Pair 22, InsertAbsoluteReference: offsets 44 and 45.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertAbsoluteReferenceDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertAbsoluteReference_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertFunctionDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertFunction_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertOpcTagDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertOpcTag_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertRelativeReferenceDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertRelativeReference_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Snippet_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetFileDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetFile_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ExportCellsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ExportCells_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ImportCellsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ImportCells_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCustomViewSettingsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCustomViewSettings_32, list);
        // Pair 31, xHelp: offsets 62 and 63; removing a pair above it would shift these down by
        // two.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xHelpDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xHelp_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_MaximizeCellRegionDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_MaximizeCellRegion_32, list);
        // Pair 33, ViewGraphics, closes the set at offsets 66 and 67, the 67th and 68th bitmaps
        // passed.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewGraphicsDisabled_32, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewGraphics_32, list);
      }
      else
      {
        // The same 34 pairs in the same order as the large branch, taken from the 16-pixel
        // resources, so New disabled is again offset 0 and New enabled offset 1.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_NewDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_New_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_OpenDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Open_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SaveDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Save_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Print_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintPreviewDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PrintPreview_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellGraphicsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellGraphics_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellStateDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCellState_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_CopyDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Copy_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_CutDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Cut_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_FindDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Find_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertCommentDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertComment_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_PasteDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Paste_16, list);
        // Redo again starts at offset 24, as in the large branch; the two branches must change
        // together, or one offset would name different commands in the two sizes.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_RedoDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Redo_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_UndoDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Undo_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xCommentsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xComments_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewCustomViewDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewCustomView_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xTextDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xText_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewFilesDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewFiles_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xNetworkDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xNetwork_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewOverlayDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewOverlay_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_RefreshDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Refresh_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewPalletteDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewPallette_16, list);
        // InsertAbsoluteReference again occupies offsets 44 and 45, matching its place in the
        // 32-pixel branch.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertAbsoluteReferenceDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertAbsoluteReference_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertFunctionDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertFunction_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertOpcTagDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertOpcTag_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertRelativeReferenceDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_InsertRelativeReference_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_Snippet_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetFileDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_SnippetFile_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ExportCellsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ExportCells_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ImportCellsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ImportCells_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCustomViewSettingsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_EditCustomViewSettings_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xHelpDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_xHelp_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_MaximizeCellRegionDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_MaximizeCellRegion_16, list);
        // The final pair, ViewGraphics, sits at offsets 66 and 67, so this branch also passes 68
        // bitmaps in total.
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewGraphicsDisabled_16, list);
        SafeNativeMethods.AddBitmapToImageList(IconResources.base_ViewGraphics_16, list);
      }
    }
  }
}
