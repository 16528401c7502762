/*
 * Declares asynchronous classifier operations: queries for labels, images, counts, predictions and
 * model health, then commands that add, label, rename, remove and train. AutoLearnClassifyToolApi
 * returns null, zero or empty values on some network failures instead of throwing.
 */
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Services
{
    public interface IAutoLearnClassifyService
    {
        Task<string[]> GetImageIds(string label);
        Task<SolmetorCogImage> GetImageInfo(string imageId);
        Task<double> GetModelHealth();
        Task<string> GetNextImageToLabel();
        Task<long> GetClassLabelImageCount(string label);
        Task<string[]> GetClassLabels();
        /// <summary>
        /// Named arguments through this interface must use the spelling Imageid, not imageId.
        /// </summary>
        Task<BitmapImage> GetBitmap(string Imageid);

        Task<SolmetorAutoLearnPredictedResult> GetPredictedResult(string imageId);
        Task<string[]> GetToolFailingClassNames();

        Task AddCurrentImageToUnlabeled();
        Task AddClass(string label);
        Task LabelCurrentImage(string label);
        Task RenameClass(string oldClassName, string newClassName);
        Task SetClassLabel(string imageId, string label);
        Task SetClassFailsTool(string label, bool failTool);
        Task Train();
        Task RemoveImage(string imageId);
        Task ClearClassLabel(string imageId);
        Task RemoveClassLabel(string label);
    }
}
