/*
 * Keeps a Tako scene's height coloring in step with a chosen palette mode and Z range. The
 * constructor stores the range from low to high. Setting ZHeightColorHeightMode first settles on a
 * mode, then calls SetTakoColorHeight with the stored range. That method builds the matching Tako
 * palette and applies it, or it clears the coloring. Each SetTakoColorHeight call also records its
 * range as MinZ and MaxZ, so later mode changes reuse it.
 */
using System;
using System.Windows;

namespace Cognex.ThreeD.Controls
{
    public enum ZHeightColorHeightMode
    {
        None,
        Plasma,
        Magma,
        Inferno,
        Viridis,
        Custom,
        Default
    }

    public class ZHeightController
    {
        Cognex.Tako.Scene _brep;
        ZHeightColorHeightMode _zheightColorMode;

        float _minZ;
        float _maxZ;

        /// <summary>
        /// The tuple may come in either order, so (5, 2) gives MinZ 2 and MaxZ 5. The mode field
        /// starts at None, its default value, and no coloring is applied here.
        /// </summary>
        public ZHeightController(Cognex.Tako.Scene takoScene, (double, double) range)
        {
            _brep = takoScene;
            MinZ = (float)Math.Min(range.Item1, range.Item2);
            MaxZ = (float)Math.Max(range.Item1, range.Item2);
        }

        public void SetTakoColorHeight(ZHeightColorHeightMode requestedMode, float minZ, float maxZ)
        {
            // A span of 0.00001 or less, including an inverted range where maxZ is below minZ,
            // clears the coloring whatever mode was asked for.
            if ((maxZ - minZ) > 0.00001)
            {
                Cognex.Tako.ZHeightColor heightColor = null;
                switch (requestedMode)
                {
                    case ZHeightColorHeightMode.None:
                        _brep.ClearHeightColor();
                        break;
                    case ZHeightColorHeightMode.Viridis:
                    case ZHeightColorHeightMode.Default:
                        heightColor = Cognex.Tako.ZHeightColor.Viridis(minZ, maxZ);
                        break;
                    case ZHeightColorHeightMode.Plasma:
                        heightColor = Cognex.Tako.ZHeightColor.Plasma(minZ, maxZ);
                        break;
                    case ZHeightColorHeightMode.Magma:
                        heightColor = Cognex.Tako.ZHeightColor.Magma(minZ, maxZ);
                        break;
                    case ZHeightColorHeightMode.Inferno:
                        heightColor = Cognex.Tako.ZHeightColor.Inferno(minZ, maxZ);
                        break;
                    case ZHeightColorHeightMode.Custom:
                        throw new NotImplementedException("Custom mode is not expected to be used.");
                    default:
                        _brep.ClearHeightColor();
                        break;
                }
                // None and unlisted modes leave heightColor null, so only the palette cases reach
                // SetHeightColor.
                if (heightColor != null)
                {
                    _brep.SetHeightColor(heightColor);
                }
            }
            else
            {
                _brep.ClearHeightColor();
            }
            // The range is stored even when the coloring was cleared, so a later mode change
            // retries with it.
            MinZ = minZ;
            MaxZ = maxZ;
        }

        public ZHeightColorHeightMode ZHeightColorHeightMode
        {
            get
            {
                return _zheightColorMode;
            }
            set
            {
                switch (value)
                {
                    case ZHeightColorHeightMode.Viridis:
                    case ZHeightColorHeightMode.Default:
                    case ZHeightColorHeightMode.Plasma:
                    case ZHeightColorHeightMode.Inferno:
                    case ZHeightColorHeightMode.Magma:
                        _zheightColorMode = value;
                        break;
                    case ZHeightColorHeightMode.None:
                        SetTakoColorHeight(ZHeightColorHeightMode.None, MinZ, MaxZ);
                        _zheightColorMode = ZHeightColorHeightMode.None;
                        break;
                    case ZHeightColorHeightMode.Custom:
                        // Custom is not rejected here but replaced by Viridis, so this setter
                        // never passes Custom to SetTakoColorHeight.
                        _zheightColorMode = ZHeightColorHeightMode.Viridis;
                        break;
                    default:
                        // Only a cast integer that is not a declared member reaches this throw.
                        throw new InvalidOperationException("Custom ZHeightColorHeightMode is not supported by the Tako Scene Viewer");
                }
                SetTakoColorHeight(_zheightColorMode, MinZ, MaxZ);
            }
        }

        public float MinZ
        {
            get
            {
                return _minZ;
            }
            private set
            {
                _minZ = value;
            }
        }

        public float MaxZ
        {
            get
            {
                return _maxZ;
            }
            private set
            {
                _maxZ = value;
            }
        }
    }
}
