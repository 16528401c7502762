/*
 * Moves a recipe group's system values to and from a single file through a file-backed data
 * service that is also handed to the base group. Loading deserializes the file into a
 * configuration and applies its values to the system but not to recipe tags. Saving gathers the
 * current system values into a configuration and serializes it through a begin/commit writer. In
 * both directions the configuration name is the file name without extension, and the folder comes
 * from the resolved full path.
 */
namespace Cognex.Designer.Recipes.Internal;

using Core;
using Designer.Recipes.Internal.Data;
using Diagnostics.Logging;
using System.IO;
using Utils.IO;

[TypeName("RecipeGroup")]
public class FileRecipeGroup : RecipeGroup
{
    private static readonly ILogger logger = LogManager.GetLogger("FileRecipeGroup");

    private readonly FileRecipeDataService dataService;

    public FileRecipeGroup(ISystemInformation systemInformation, Core.Project.IProjectLocalStorage localStorage, Core.Internal.Serialization.ISerializer serializer, Core.Internal.IRegister register, Core.Internal.ITemporaryPathProvider temporaryPathProvider)
        : this(new FileRecipeDataService(systemInformation, localStorage, serializer, register, temporaryPathProvider))
    {
    }

    private FileRecipeGroup(FileRecipeDataService dataService) : base(dataService)
    {
        this.dataService = dataService;
    }
    
    [Published("FileSystem")]
    public void LoadFromFile(string sourceFileName)
    {
        logger.Info("Loading configuration from " + sourceFileName);
        // A relative path is resolved against the current directory first, so "recipes\a.rcp"
        // gives that subfolder of the current directory and the name "a".
        var folderName = Path.GetDirectoryName(Path.GetFullPath(sourceFileName));
        using (FileStream stream = File.OpenRead(sourceFileName))
        {
            var configuration = dataService.DeserializeConfiguration(stream, Name, Path.GetFileNameWithoutExtension(sourceFileName), folderName);
            this.ApplyValues(configuration.Values, toSystem: true, toRecipeTags: false);
        }
    }

    [Published("FileSystem")]
    public void SaveToFile(string destinationFilename)
    {
        logger.Info("Storing recipe group to: " + destinationFilename);
        var values = this.GetSystemValues();
        var config = RecipeConfiguration.Create(Path.GetFileNameWithoutExtension(destinationFilename), values);
        var folderName = Path.GetDirectoryName(Path.GetFullPath(destinationFilename));
        
        var writer = new FileWriter(destinationFilename);
        using (var stream = writer.Begin())
        {
            dataService.SerializeConfiguration(config, stream, this, folderName);
            // Flushing through to disk comes before Commit, and Commit runs only if serialization
            // completed without throwing.
            stream.Flush(true);
        }
        writer.Commit();
    }
}
