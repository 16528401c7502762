/*
 * Declares the data shapes and the adapter contract that the segmenter tool service relies on.
 * Masks are raw bytes with row and column counts, and there are shapes for samples, results,
 * statistics and classes. The asynchronous adapter takes a tool id on every call, and its two
 * events announce new results and class changes.
 */
namespace Cognex.Segmenter.Client.Tool.Interfaces
{
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IMaskBitmap
    {
        /// <summary>
        /// Raw mask bytes; the tool service turns them into a base64 string, sent together with row
        /// and col, before passing them to the web view.
        /// </summary>
        byte[] byteArray { get; set; }
        int row { get; set; }
        int col { get; set; }
    }

    public interface IIdentifiableElement
    {
        string id { get; set; }
    }

    public interface IImageResult
    {
        string image { get; set; }
    }

    public interface ISegmenterResult : IImageResult
    {
        IMaskBitmap overlayImage { get; set; }
        bool isTrained { get; set; }
    }

    public interface ISegmenterSample : IIdentifiableElement
    {
        string image { get; set; }
        IMaskBitmap labelImage { get; set; }
    }

    public interface ISegmenterStats
    {
        int numClasses { get; set; }
        int numSamples { get; set; }
        float modelHealth { get; set; }
        int maxNumClasses { get; set; }
    }

    public interface ISegmenterClass
    {
        int classID { get; set; }
        string className { get; set; }
        string classBackColor { get; set; }
    }

    public interface ISegmenterToolAdapter
    {
        Task<ISegmenterStats> GetStats(string toolId);
        Task<ISegmenterResult> GetCurrentResult(string toolId);
        Task<ICollection<ISegmenterSample>> GetSamples(string toolId, int imageSize);
        /// <summary>
        /// The tool service relays each raised event, by its tool id, to every registered web view.
        /// </summary>
        event System.EventHandler<NewResultArgs> NewResult;
        event System.EventHandler<ClassesUpdatedArgs> ClassesUpdated;
        Task LabelImage(string toolId, string sampleId, IMaskBitmap labelImage);
        Task Skip(string toolId);
        Task DeleteSamples(string toolId, ICollection<string> sampleIds);
        Task<ISegmenterSample> GetSample(string toolId, string sampleId);
        Task<ICollection<ISegmenterClass>> GetClasses(string toolId);
        Task<int> AddClass(string toolId, ISegmenterClass classData);
        Task UpdateClasses(string toolId, ICollection<ISegmenterClass> editedClasses, ICollection<int> deletedClassIDs);
    }
}
