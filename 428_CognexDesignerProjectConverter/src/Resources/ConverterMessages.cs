namespace Cognex.Designer.ProjectConverter.Resources
{
    /// <summary>
    /// The converter's message and id strings (the part's string resources, whose .resx is not in the sources): only the
    /// entries the converter reads.
    /// </summary>
    internal static class ConverterMessages
    {
        // value not in the sources
        internal static string DataTableNoIdFoundException => "The project's data table has no entry with the id ";

        // value not in the sources
        internal static string ProjectFileNotFoundException => "The project file has no entry of that name.";

        // value not in the sources
        internal static string LoadingFailureExceptionMessage => "Loading failed for the object with the id ";

        // value not in the sources
        internal static string FileNotFoundException => "The project file has no entry named ";

        // value not in the sources: the id of the alarm definitions in both project files
        internal static string AlarmDefinitionsId => "Alarms";

        // value not in the sources: named like the device and memory tag lists ("deviceList", "memoryTagList")
        internal static string AlarmDefinitionsTypeName => "alarmList";

        // value not in the sources: the id of the script objects that the alarms name
        internal static string ScriptObjectCollectionId => "ScriptObjects";

        // value not in the sources: the id of the component configurations in both project files
        internal static string ComponentConfigurationsId => "Components";

        // value not in the sources: named like the device and memory tag lists
        internal static string ComponentConfigurationsTypeName => "componentList";

        // value not in the sources: the id of the database definitions in the older project files (the other
        // copy of the converter names it DatabaseSettings)
        internal static string DatabaseDefinitionId => "DatabaseSettings";

        // value not in the sources: the designer's database service names itself "Databases" (part 389)
        internal static string DatabaseManagerId => "Databases";

        // value not in the sources: named like the device and memory tag lists
        internal static string DatabaseDefinitionsTypeName => "databaseList";
    }
}
