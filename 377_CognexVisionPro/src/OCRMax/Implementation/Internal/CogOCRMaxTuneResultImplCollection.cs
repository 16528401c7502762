/*
 * A list of tune results whose params constructor adds each given result in order as the same
 * object. For example, new CogOCRMaxTuneResultImplCollection(r) shares r, so disposing r through
 * either reference frees the one native result.
 */
namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;
    using Cognex.VisionPro.OCRMax.Implementation.Resources;

    [DefaultMember("Item")]
    public class CogOCRMaxTuneResultImplCollection : CogSerializableCollectionBase<CogOCRMaxTuneResultImpl>
    {
        public CogOCRMaxTuneResultImplCollection(params CogOCRMaxTuneResultImpl[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                base.Add(items[i]);
            }
        }
    }
}
