#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Resources
{
    /// <summary>
    /// Holds lookup keys for localized messages; each field's value equals its own name, so the key
    /// string and the identifier stay interchangeable.
    /// </summary>
    public class CogCorePlusResourceKeys
    {
        public CogCorePlusResourceKeys() { }

        /// <summary>
        /// Fields are static but not readonly, so any caller can reassign a key and change which
        /// message is looked up everywhere.
        /// </summary>
        public static string RkHelpFile = "RkHelpFile";
        // Cog3DPointCloud
        public static string Rk3DPointCloudBadFilterMode = "Rk3DPointCloudBadFilterMode";
        public static string Rk3DPointCloudBadFilterShape = "Rk3DPointCloudBadFilterShape";
        public static string Rk3DPointCloudBadAlloc = "Rk3DPointCloudBadAlloc";
        public static string Rk3DPointCloudDegenerateTransform = "Rk3DPointCloudDegenerateTransform";
        /// <summary>
        /// Keys 19 to 22 name size-mismatch and validity errors between a point cloud and its range
        /// image or normals.
        /// </summary>
        public static string Rk3DPointCloudRangeImageSizeError = "Rk3DPointCloudRangeImageSizeError";
        public static string Rk3DPointCloudNormalInvalid = "Rk3DPointCloudNormalInvalid";
        public static string Rk3DPointCloudNormalWithPointsSizeError = "Rk3DPointCloudNormalWithPointsSizeError";
        public static string Rk3DPointCloudNormalWithRangeImageSizeError = "Rk3DPointCloudNormalWithRangeImageSizeError";
        
        // CogGeneralCollections
        public static string RkIndexLessThanZero = "RkIndexLessThanZero";
        /// <summary>
        /// Index keys distinguish below-zero from at-or-past-count so each bound gets its own
        /// message.
        /// </summary>
        public static string RkIndexGreaterThanOrEqualToCount = "RkIndexGreaterThanOrEqualToCount";
        public static string RkFirstIndexGreaterThanLastIndex = "RkFirstIndexGreaterThanLastIndex";
        /// <summary>
        /// Enumerator keys cover reading Current before the first MoveNext and after the end was
        /// passed.
        /// </summary>
        public static string RkEnumeratorNoMoveNextCall = "RkEnumeratorNoMoveNextCall";
        public static string RkEnumeratorMovedPastEnd = "RkEnumeratorMovedPastEnd";
    }
}
