/*
 * Wraps one image-configure provider per image sub-system and exposes them by index, while the
 * single-image interface members forward to sub-system 0. The constructor raises the count to at
 * least one, so that first provider always exists. Each provider is built with its own zero-based
 * index and the shared crop/scale flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.InSight;

namespace Cognex.InSight.Internal
{
    class TelvarenMultiImageConfigureProvider : ITelvarenMultiRecommendedImageConfigureService, ITelvarenMultiImageConfigureService
    {
        private readonly int mSubSystems;
        private readonly List<ITelvarenRecommendedImageConfigureService> mTelvarenImageConfigureProviders;

        public TelvarenMultiImageConfigureProvider(SolmetorInSight insight, bool cropScaleSupported, int subSystems)
        {
            // A count of 0 or less becomes 1; a count of 3 stays 3 and creates providers 0, 1 and
            // 2.
            subSystems = Math.Max(1, subSystems);  // always have at least 1 image sub system

            mSubSystems = subSystems;
            mTelvarenImageConfigureProviders = new List<ITelvarenRecommendedImageConfigureService>(mSubSystems);

            for (int ii = 0; ii < mSubSystems; ++ii)
                mTelvarenImageConfigureProviders.Add(new TelvarenImageConfigureProvider(insight, cropScaleSupported, ii));
        }

        /// <summary>
        /// Out-of-range indexes return null here instead of throwing.
        /// </summary>
        public ITelvarenRecommendedImageConfigureService this[int subSystem] 
        { get 
            {
                ITelvarenRecommendedImageConfigureService result = null;
                if (subSystem >= 0 && subSystem < mTelvarenImageConfigureProviders.Count)
                    return mTelvarenImageConfigureProviders[subSystem];
                return result;
            } 
        }

        #region ITelvarenMultiImageConfigureService interface
        /// <summary>
        /// Unlike the public indexer, this one indexes the list directly, so an out-of-range index
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        ITelvarenImageConfigureService ITelvarenMultiImageConfigureService.this[int subSystem]
        {
            get { return mTelvarenImageConfigureProviders[subSystem]; }
        }
        #endregion

        #region ITelvarenImageConfigureService interface
        public TelvarenImageConfiguration NativeImageConfiguration
        {
            get { return ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).NativeImageConfiguration; }
        }

        /// <summary>
        /// Handlers are attached to and removed from provider 0's event only.
        /// </summary>
        public event EventHandler NativeImageConfigurationChanged
        {
            add
            {
                ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).NativeImageConfigurationChanged += value;
            }

            remove
            {
                ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).NativeImageConfigurationChanged -= value;
            }
        }

        /// <summary>
        /// Reads and writes go to sub-system 0 only.
        /// </summary>
        public TelvarenImageConfiguration ImageConfiguration
        {
            get { return ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).ImageConfiguration; }
            set { ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).ImageConfiguration = value; }
        }

        public bool SendImagesEnabled
        {
            get { return ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).SendImagesEnabled; }
            set { ((ITelvarenImageConfigureService) mTelvarenImageConfigureProviders[0]).SendImagesEnabled = value; }
        }
        #endregion

        #region ITelvarenRecommendedImageConfigureService interface
        /// <summary>
        /// Comes from sub-system 0 through the recommended interface directly, with no cast needed.
        /// </summary>
        public TelvarenImageConfiguration RecommendedImageConfiguration
        {
            get { return mTelvarenImageConfigureProviders[0].RecommendedImageConfiguration; }
        }
        #endregion
    }
}
