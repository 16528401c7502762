/*
 * Downloads encoded 3D point cloud and voxel bytes over HTTP, as extension methods on Image3D and
 * Voxel3D, resolving each item's Url against a root URL. Both methods share one lazily created
 * HttpClient, one cache of results and one AutoResetEvent. Each method awaits the event before its
 * cache lookup and sets it again in finally, so lookups and downloads run one at a time. On
 * missing input, a null root or a failed request they return an object holding an empty byte array
 * rather than null.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Utils;
using Cognex.InSight3D.Data;
using Cognex.ThreeD.Geometry;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.InSight3D.Acquistion
{
    public static class PointCloudDownloader
    {
        #region Private

        private static readonly ILogger _log = LogManager.GetLogger(typeof(PointCloudDownloader));

        /// <summary>
        /// Created on first use from whatever Handler holds at that moment; setting Handler
        /// afterwards does not change the client already built.
        /// </summary>
        private static HttpClient Client
        {
            get { return _httpClient ?? (_httpClient = new HttpClient(Handler)); }
        }

        private static HttpClient _httpClient;
        private static HttpClientHandler _handler;

        /// <summary>
        /// The internal setter lets another handler be supplied, but it takes effect only if set
        /// before Client is first read.
        /// </summary>
        internal static HttpClientHandler Handler
        {
            get { return _handler; }
            set { _handler = value; }
        }

        /// <summary>
        /// Stores both PointCloudData and VoxelData under Url-based keys, hence the object type
        /// argument; each method casts a hit back to the type it returns.
        /// </summary>
        private static readonly DownloadCache<object> _downloadCache = new DownloadCache<object>(5U);

        private static readonly AutoResetEvent _downloadLock;
        #endregion
        static PointCloudDownloader()
        {
            _handler = new HttpClientHandler();
            // Starts signaled so the first caller proceeds without waiting.
            _downloadLock = new AutoResetEvent(true);
        }

        public static async Task<PointCloudData> GetPointCloudDataAsync(this Image3D image3D, string httpRootUrl, bool requestQuadMesh = false)
        {
            // Default result with an empty byte array, returned for a missing Url, a null root or
            // a null response.
            PointCloudData data = new()
            {
                EncodedPointCloud = new byte[0]
            };

            if (string.IsNullOrEmpty(image3D?.Url))
            {
                return data;
            }

            await _downloadLock.AsTask().ConfigureAwait(false);

            try
            {
                // The cache is keyed by the requested image path, so a hit ignores httpRootUrl;
                // the quad mesh variant is stored under its own key.
                string cacheKey = requestQuadMesh ? image3D.Url + "/pointcloud" : image3D.Url;
                if (_downloadCache.TryGet(cacheKey, out object result))
                {
                    return result as PointCloudData;
                }

                try
                {
                    byte[] array;
                    Uri requestUri;
                    if (httpRootUrl == null)
                    {
                        return data;
                    }
                    else
                    {
                        if (requestQuadMesh)
                        {
                            requestUri = new Uri(new Uri(httpRootUrl), image3D.Url + "/pointcloud");
                        }
                        else
                        {
                            requestUri = new Uri(new Uri(httpRootUrl), image3D.Url);
                        }
                    }

                    array = await Client.GetByteArrayAsync(requestUri).ConfigureAwait(false);

                    if (array == null)
                    {
                        return data;
                    }

                    PointCloudData pointCloudData = new(){ EncodedPointCloud = array};
                    _downloadCache.Add(cacheKey, pointCloudData);
                    return pointCloudData;
                }
                catch (Exception ex)
                {
                    _log.LogException(LogLevel.Warning, "PointCloudDownloader-Connect-Fails", ex);
                    // The empty result is cached as well, so later requests for the same key
                    // return it without a new HTTP request.
                    _downloadCache.Add(cacheKey, data);
                    return data;
                }
            }
            finally
            {
                // Runs on every exit path, including cache hits, early returns and exceptions, so
                // later callers are not left waiting.
                _downloadLock.Set();
            }
        }

        public static async Task<VoxelData> GetVoxelDataAsync(this Voxel3D voxel, string httpRootUrl)
        {
            VoxelData voxelData = new() { EncodedVoxel = new byte[0]};

            if (string.IsNullOrEmpty((voxel?.Url)))
            {
                return voxelData;
            }

            await _downloadLock.AsTask().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                // Uses the same cache as point clouds, keyed by the voxel Url alone.
                if (_downloadCache.TryGet(voxel.Url, out object value))
                {
                    return value as VoxelData;
                }

                try
                {
                    byte[] array = null;
                    if (httpRootUrl != null)
                    {
                        Uri requestUri = new(new Uri(httpRootUrl), voxel.Url);
                        array = await Client.GetByteArrayAsync(requestUri).ConfigureAwait(continueOnCapturedContext: false);
                    } 
                    else
                    {
                        return voxelData;
                    }

                    if (array == null)
                    {
                        return voxelData;
                    }

                    VoxelData voxelData2 = new() { EncodedVoxel = array};

                    _downloadCache.Add(voxel.Url, voxelData2);

                    return voxelData2;
                }
                catch (Exception ex2)
                {
                    _log.LogException(LogLevel.Warning, "PointCloudDownloader-Connect-Fails", ex2);
                    // Unlike the point cloud path, this failure result is not cached, so the next
                    // call tries the download again.
                    return voxelData;
                }
            }
            finally
            {
                _downloadLock.Set();
            }
        }
    }
    /// <summary>
    /// Holds downloaded voxel bytes; GetVoxelDataAsync leaves EncodedVoxel as an empty array when
    /// nothing was fetched.
    /// </summary>
    public class VoxelData
    {
        public byte[] EncodedVoxel;
    }
}
