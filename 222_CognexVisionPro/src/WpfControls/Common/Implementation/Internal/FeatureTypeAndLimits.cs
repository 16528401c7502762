/*
 * Bundles a feature's type with its minimum and maximum as untyped objects.
 */
using System;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    public struct FeatureTypeAndLimits
    {
        public Type featureType;
        public object featureMin;
        public object featureMax;
    }
}
