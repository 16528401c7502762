/*
 * A serializable holder that pairs an acquired image with an integer tag and the acquisition run
 * status; its properties store and return values without any checks.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    [Serializable]
    internal class CogImageInfo : CogSerializableObjectBase
    {
        private ICogImage _image;
        private int _imageTAg;
        private ICogRunStatus _acquisitionRunStatus;

        public CogImageInfo() : base()
        {

        }

        public int ImageTag
        {
            get
            {
                return _imageTAg;
            }
            set
            {
                _imageTAg = value;
            }
        }

        public ICogImage Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        public ICogRunStatus AcquisitionRunStatus
        {
            get
            {
                return _acquisitionRunStatus;
            }
            set
            {
                _acquisitionRunStatus = value;
            }
        }

        /// <summary>
        /// The deserialization constructor restores nothing itself beyond what the base constructor
        /// does.
        /// </summary>
        private CogImageInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
