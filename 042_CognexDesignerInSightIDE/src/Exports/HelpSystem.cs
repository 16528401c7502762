/*
 * Configures the IDE's product help. The constructor points HelpFilePath at a compiled HTML Help
 * file in a help folder beside the executing assembly and sets index.html as the default topic. It
 * then fills ContentMappings with keys under /_application/, /_file/ and /_tag/, each paired with
 * a topic page inside that file. The class only sets inherited state, and it is exported through
 * System.Composition as the IHelpSystem part.
 */
using System.Composition;
using System.IO;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Documentation;
using Cognex.Designer.Core.Internal.TypeLoader;
namespace Cognex.Designer.InSight.IDE.Exports
{
  /// <summary>
  /// Without a Shared attribute, System.Composition creates a new HelpSystem for each import, so
  /// this mapping table is rebuilt each time.
  /// </summary>
  [Export(typeof(IHelpSystem))]
  internal class HelpSystem : HelpSystemBase
  {
    public HelpSystem()
    {
      // For an assembly loaded from a folder X this resolves to X\help\hepiate.chm; nothing here
      // checks that the file exists.
      this.HelpFilePath = Path.Combine(this.GetAssemblyDirectory(), "help", "hepiate.chm");
      this.DefaultTopic = "index.html";
      // This entry stores the value DefaultTopic holds at this moment, so the assignment above
      // must come first; changing DefaultTopic later does not update this key.
      this.ContentMappings.Add("/_application/PLC/", this.DefaultTopic);
      this.ContentMappings.Add("/_application/PLCOPCUADA/", "ProductHelp/plc_integration.htm");
      this.ContentMappings.Add("/_file/Display", "2135.htm");
      // Most /_file/ keys name one image file, some with subfolders in the path, and map it to one
      // topic page.
      this.ContentMappings.Add("/_file/i/Training/sequences/CreateAnimations.gif", "ProductHelp/animation_overview.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_AddDeviceWizardSelectManualTab-Light.png", "ProductHelp/control_plc_add_device_configuration.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_PLCControlSelected-Light.png", "ProductHelp/control_plc_overview.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_Rungs-Light.png", "ProductHelp/control_plc_plc_ladder_overview.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_OPCUADataTagExpanded-Light.png", "ProductHelp/control_plc_read_example.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_OPCUADataTagControlExpanded-Light.png", "ProductHelp/control_plc_write_example.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_OPCUADataTagPropertiesSelected-Light.png", "ProductHelp/plc_int_data_tags.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_ProjectExpanded-Light.png", "ProductHelp/control_plc_data_tag_region.htm");
      this.ContentMappings.Add("/_file/InSight_OPCUA_EditDeviceWizardConnectionExpanded-Light.png", "ProductHelp/control_plc_edit_device_configuration_2.htm");
      // Unlike the entries around it, this key is the bare /_file/ prefix and its value is only an
      // extension rather than a page name.
      this.ContentMappings.Add("/_file/", ".htm");
      this.ContentMappings.Add("/_application/Script/", "ProductHelp/scripting_general_inspection_30.htm");
      this.ContentMappings.Add("/_file/ScriptAddingLineDown_iS_blank.gif", "ProductHelp/scripting_general_inspection_29.htm");
      // Each key is added once, but several values repeat: this key and the ScriptDisabledScript
      // image both lead to scripting_general_using_scripts_2.htm, and the two Drag images below
      // share one statistics page.
      this.ContentMappings.Add("/_tag/object/is_ScriptControl", "ProductHelp/scripting_general_using_scripts_2.htm");
      this.ContentMappings.Add("/_file/ScriptDisabledScript_iS_blank.gif", "ProductHelp/scripting_general_using_scripts_2.htm");
      this.ContentMappings.Add("/_application/Video/", "ProductHelp/plc_integration.htm");
      this.ContentMappings.Add("/_file/VideoDeviceInfoOptions.png", "ProductHelp/plc_video_overview.htm");
      this.ContentMappings.Add("/_file/VideoFolderBrowserDialog.png", "ProductHelp/plc_video_choose_folder.htm");
      this.ContentMappings.Add("/_file/VideoOptionsCheckboxUnchecked.png", "ProductHelp/plc_video_startup_2.htm");
      this.ContentMappings.Add("/_file/VideoOptionsPanel.png", "ProductHelp/plc_video_parts_2.htm");
      this.ContentMappings.Add("/_file/Scripting_DynamicEquals_Light.png", "ProductHelp/scripting_general_development.htm");
      this.ContentMappings.Add("/_file/BarcodeAdditionalCode.png", "ProductHelp/learning_part_barcode_additionalcode.htm");
      this.ContentMappings.Add("/_file/BarcodeSelectGraphic-2.png", "ProductHelp/barcode_select_graphic_results.htm");
      this.ContentMappings.Add("/_file/Block_List_Separator.png", "ProductHelp/statistics_inspect_block_list.htm");
      this.ContentMappings.Add("/_file/Change_Filter.png", "ProductHelp/statistics_filter_change.htm");
      this.ContentMappings.Add("/_file/Drag_a_Block.png", "ProductHelp/statistics_block_move_resize.htm");
      this.ContentMappings.Add("/_file/Drag_Handles.png", "ProductHelp/statistics_block_move_resize.htm");
      this.ContentMappings.Add("/_file/Part_Location_Fai_612.png", "ProductHelp/learning_part_location1.htm");
      this.ContentMappings.Add("/_file/steph/Tut_2_Finder_Map_Light.PNG", "ProductHelp/sequences_tut_2_part_setup_image_map_part.htm");
      this.ContentMappings.Add("/_file/is_JSON1.jpg", "ProductHelp/scripting_valid_dataset_value.htm");
      this.ContentMappings.Add("/_file/MarkingsOneSenxsitivityInspection.png", "ProductHelp/learning_part_locator_sensitivityresult.htm");
    }

    /// <summary>
    /// Location is a plain file path, so the directory returned here is a plain file system
    /// directory.
    /// </summary>
    private string GetAssemblyDirectory() => Path.GetDirectoryName(typeof (HelpSystem).Assembly.Location);
  }
}
