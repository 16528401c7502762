/*
 * Maps the classifier service interface onto a tool's resource node: each member sends one named
 * command to that node, either by POST with its arguments or by GET of an image path, and hands
 * back the reply. The members are implemented explicitly, so they can be reached only through an
 * IAutoLearnClassifyService reference. Some members catch network exceptions and return a fallback
 * (null, zero, an empty array, or just completing). Others let the exception reach the caller.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Services;

namespace Cognex.InSight
{
    public class AutoLearnClassifyToolApi: IAutoLearnClassifyService
    {
        /// <summary>
        /// The one node that every command in this class is sent to; it is set once in the
        /// constructor and shared by all calls.
        /// </summary>
        private readonly ResourceNode _cellEditData;

        /// <summary>
        /// Only stores the given node; no request is made until a service member is called.
        /// </summary>
        public AutoLearnClassifyToolApi(ResourceNode toolResourceNode)
        {
            _cellEditData = toolResourceNode;
        }
        

        /// <summary>
        /// Returns the request task directly, so any exception from the post reaches the caller
        /// unchanged; the other non-async members below work the same way.
        /// </summary>
        Task IAutoLearnClassifyService.ClearClassLabel(string imageId)
        {
            return _cellEditData.PostAsync<object>("clearClassLabel", imageId);
        }

        async Task<string[]> IAutoLearnClassifyService.GetImageIds(string label)
        {
            return await _cellEditData.PostAsync<string[]>("getImageIDs", label);
        }

        /// <summary>
        /// Reads image metadata by GET on image/{imageId}, with the id inserted as given; GetBitmap
        /// reads the same path as a raw stream.
        /// </summary>
        async Task<SolmetorCogImage> IAutoLearnClassifyService.GetImageInfo(string imageId)
        {
            return await _cellEditData.GetAsync<SolmetorCogImage>($"image/{imageId}");
        }

        async Task<BitmapImage> IAutoLearnClassifyService.GetBitmap(string imageId)
        {
            try
            {
                // A null or blank id returns null before any request is made, the same value a
                // network failure gives.
                if (string.IsNullOrWhiteSpace(imageId))
                    return null;

                // Allows up to one minute for the download, since TimeSpan(0, 1, 0) is hours,
                // minutes, seconds.
                var stream = await _cellEditData.GetHttpAsync($"image/{imageId}", new TimeSpan(0, 1, 0));

                var bitmapImage = new BitmapImage();

                // BitmapImage accepts StreamSource only between BeginInit and EndInit; EndInit
                // then builds the image from the stream.
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();

                return bitmapImage;
            }
            catch (SolmetorNetworkException)
            {
                return null;
            }
        }

        /// <summary>
        /// On a network failure the health reads 0.0, which a caller cannot tell apart from a
        /// reported health of zero.
        /// </summary>
        async Task<double> IAutoLearnClassifyService.GetModelHealth()
        {
            try
            {
                return await _cellEditData.PostAsync<double>("getModelHealth");
            }
            catch (SolmetorNetworkException)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Returns null when the request fails on the network, so callers must handle a missing id.
        /// </summary>
        async Task<string> IAutoLearnClassifyService.GetNextImageToLabel()
        {
            try
            {
                return await _cellEditData.PostAsync<string>("getNextImageToLabel");
            }
            catch (SolmetorNetworkException)
            {
                return null;
            }
        }

        /// <summary>
        /// Network failures are swallowed, so the task completes normally whether or not the class
        /// was added; RemoveImage, SetClassLabel, SetClassFailsTool and Train follow the same
        /// pattern.
        /// </summary>
        async Task IAutoLearnClassifyService.AddClass(string label)
        {
            try
            {
                await _cellEditData.PostAsync<object>("addClassLabel", label);
            }
            catch (SolmetorNetworkException)
            {
                return;
            }
        }

        /// <summary>
        /// Unlike AddClass, errors from this post and from AddCurrentImageToUnlabeled propagate to
        /// the caller.
        /// </summary>
        async Task IAutoLearnClassifyService.LabelCurrentImage(string label)
        {
            await _cellEditData.PostAsync<object>("labelCurrentImage", label);
        }

        async Task IAutoLearnClassifyService.AddCurrentImageToUnlabeled()
        {
            await _cellEditData.PostAsync<object>("addCurrentImageToUnlabeled");
        }

        Task<long> IAutoLearnClassifyService.GetClassLabelImageCount(string label)
        {
            return _cellEditData.PostAsync<long>("getClassLabelImageCount", label);
        }

        Task<string[]> IAutoLearnClassifyService.GetClassLabels()
        {
            return _cellEditData.PostAsync<string[]>("getClassLabels");
        }

        /// <summary>
        /// Only SolmetorErrorResponseNetworkException is caught here, giving null; any other
        /// exception propagates.
        /// </summary>
        async Task<SolmetorAutoLearnPredictedResult> IAutoLearnClassifyService.GetPredictedResult(string imageId)
        {
            try
            {
                var solmetorResult= await _cellEditData.PostAsync<SolmetorAutoLearnPredictedResult>("getPredictedResult", imageId);
                // The reply gets ImageId from the argument, so a caller holding several results
                // can match each one to its image.
                solmetorResult.ImageId = imageId;
                return solmetorResult;
            }
            catch (SolmetorErrorResponseNetworkException) {
                return null;
            }
            
        }

        async Task<string[]> IAutoLearnClassifyService.GetToolFailingClassNames()
        {
            try
            {
                // A null reply becomes an empty array, as does a network failure, so callers get
                // an array in both cases.
                return await _cellEditData.PostAsync<string[]>("getToolFailingClasses") ?? new string[0];
            }
            catch (SolmetorNetworkException)
            {
                return new string[0];
            }
        }

        async Task IAutoLearnClassifyService.RemoveImage(string imageId)
        {
            try
            {
                await _cellEditData.PostAsync<object>("removeImage", imageId);

            }
            catch (SolmetorNetworkException)
            {
                return;
            }
        }
        async Task IAutoLearnClassifyService.SetClassLabel(string imageId, string label)
        {
            try
            {
                await _cellEditData.PostAsync<object>("setClassLabel", imageId, label);
            }
            catch (SolmetorNetworkException)
            {
                return;
            }

        }
        async Task IAutoLearnClassifyService.SetClassFailsTool(string label, bool failTool)
        {
            try
            {
                // Arguments follow the command name in order, here the label and then the flag.
                await _cellEditData.PostAsync<object>("setClassFailsTool", label, failTool);
            }
            catch (SolmetorNetworkException)
            {
                return;
            }
        }

        async Task IAutoLearnClassifyService.Train()
        {
            try
            {
                await _cellEditData.PostAsync<object>("train");

            }
            catch (SolmetorNetworkException)
            {
                return;
            }
        }

        Task IAutoLearnClassifyService.RemoveClassLabel(string label)
        {
            return _cellEditData.PostAsync<object>("removeClassLabel", label);
        }
        Task IAutoLearnClassifyService.RenameClass(string oldClassName, string newClassName)
        {
            return _cellEditData.PostAsync<object>("renameClass", oldClassName, newClassName);
        }
    }
}
