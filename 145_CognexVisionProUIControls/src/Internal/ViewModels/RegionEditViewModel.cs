/*
 * Edits a region by letting the user pick a shape type and a region mode from filtered lists of
 * names taken from resource strings. Choosing a shape through SelectedShape builds a new region
 * with CreateNewRegion and makes it the Subject. The new region takes the old Subject's space
 * name, bounds and colors when there is one, and is fitted to Image otherwise. SupportedShapeTypes
 * and SupportedRegionModes narrow the allowed lists and, when the current choice drops out, fall
 * back to the first allowed entry. The typeof(object) entry stands for having no region, which
 * corresponds to a null Subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaNix;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class RegionEditViewModel : EditBaseViewModel<Vision.IRegion>, IRegionEditViewModel
    {
        private Vision.IImage _image;

        public Vision.IImage Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        /// <summary>
        /// Starts with two of the three modes in AllModes, so AffineTransform is offered only once
        /// the caller sets SupportedRegionModes to include it or to null.
        /// </summary>
        private Vision.RegionModeConstants[] _supportedRegionModes = new[]
        {
            Vision.RegionModeConstants.PixelAlignedBoundingBoxAdjustMask,
            Vision.RegionModeConstants.PixelAlignedBoundingBox
        };

        public Dictionary<Vision.RegionModeConstants, string> AllModes { get; } = new Dictionary<RegionModeConstants, string>
        {
            {RegionModeConstants.PixelAlignedBoundingBoxAdjustMask, Properties.Resources.PixelAlignedBoundingBoxAdjustMask },
            {RegionModeConstants.PixelAlignedBoundingBox, Properties.Resources.PixelAlignedBoundingBox},
            {RegionModeConstants.AffineTransform, Properties.Resources.AffineTransform}
        };

        public Dictionary<Vision.RegionModeConstants, string> AllowedModes
        {
            get
            {
                // With a list set, each listed mode is mapped to its name from AllModes; a mode
                // missing from AllModes throws KeyNotFoundException and a repeated mode makes
                // ToDictionary throw ArgumentException. A null list returns AllModes itself.
                if (_supportedRegionModes != null)
                {
                    return _supportedRegionModes.ToDictionary(constants => constants, c => AllModes[c]);
                }
                return AllModes;
            }
        }

        private KeyValuePair<RegionModeConstants, string> _selectedMode;

        public KeyValuePair<RegionModeConstants, string> SelectedMode
        {
            get => _selectedMode;
            set
            {
                _selectedMode = value;
                OnPropertyChanged(nameof(SelectedMode));
            }
        }

        private Type[] _supportedShapeTypes;

        /// <summary>
        /// The typeof(object) key is the no-region choice: CreateNewRegion returns null for it, and
        /// SelectedShape maps a null Subject back to it.
        /// </summary>
        private Dictionary<Type, string> AllShapes { get; } = new Dictionary<Type, string>
        {
            {typeof(Vision.Circle), Properties.Resources.SmartLine_Region_CircleRegionName},
            {typeof(Vision.Ellipse), Properties.Resources.SmartLine_Region_EllipseRegionName},
            {typeof(Vision.Polygon), Properties.Resources.SmartLine_Region_PolygonRegionName},
            {typeof(Vision.Rectangle), Properties.Resources.SmartLine_Region_RectangleRegionName},
            {typeof(Vision.RectangleAffine), Properties.Resources.SmartLine_Region_RectangleAffineRegionName},
            {typeof(Vision.CircularAnnulusSection), Properties.Resources.SmartLine_Region_CircularAnnulusSectionRegionName},
            {typeof(Vision.EllipticalAnnulusSection), Properties.Resources.SmartLine_Region_EllipticalAnnulusSectionRegionName},
            {typeof(object), Properties.Resources.NoneUseEntireImage}
        };
        public Type[] SupportedShapeTypes
        {
            get => _supportedShapeTypes;
            set
            {
                // Runs only when the value changed. SelectedShape reads from AllowedShapes, so
                // when the Subject's type is no longer allowed its Key is null and the first
                // allowed shape is selected, which replaces the Subject with a new region.
                if (SetBackingField(ref _supportedShapeTypes, value, nameof(SupportedShapeTypes)))
                {
                    OnPropertyChanged(nameof(AllowedShapes));
                    var selectedShapeType = SelectedShape.Key;
                    if (selectedShapeType == null || !AllShapes.ContainsKey(selectedShapeType))
                    {
                        SelectedShape = AllowedShapes.FirstOrDefault();
                    }
                }
            }
        }

        public Vision.RegionModeConstants[] SupportedRegionModes
        {
            get => _supportedRegionModes;
            set
            {
                if (SetBackingField(ref _supportedRegionModes, value, nameof(SupportedRegionModes)))
                {
                    OnPropertyChanged(nameof(AllowedModes));
                    // If the current mode is not among the new allowed modes, the first allowed
                    // one is selected; an empty list makes FirstOrDefault give the default pair.
                    if (!AllowedModes.ContainsKey(SelectedMode.Key))
                    {
                        SelectedMode = AllowedModes.FirstOrDefault();
                    }
                }
            }
        }

        public Dictionary<Type, string> AllowedShapes
        {
            get
            {
                // A null SupportedShapeTypes allows every shape in AllShapes; otherwise an entry
                // is kept only when its exact type is listed, and listed types that AllShapes
                // lacks add nothing.
                if (SupportedShapeTypes != null)
                {
                    return AllShapes.Where(x => SupportedShapeTypes.Contains(x.Key))
                       .ToDictionary(kvp => kvp.Key, kvp => kvp.Value); ;
                }
                return AllShapes;
            }
        }

        public KeyValuePair<Type, string> SelectedShape
        {
            // Computed from the Subject's runtime type rather than stored: a null Subject maps to
            // typeof(object), and a type not in AllowedShapes gives the default pair with a null
            // Key.
            get => AllowedShapes.FirstOrDefault(s => s.Key == (Subject?.GetType() ?? typeof(object)));
            set
            {
                // CreateNewRegion reads the current Subject to copy its settings, so it has to run
                // before this assignment replaces it.
                Subject = CreateNewRegion(value.Key);
                OnPropertyChanged(nameof(SelectedShape));
            }
        }

        protected override void SetSubject(Vision.IRegion newSubject)
        {
            base.SetSubject(newSubject);
            // SelectedShape is derived from Subject, so every change of Subject must renotify it.
            OnPropertyChanged(nameof(SelectedShape));
        }


        private void SetDefaultPolygonRegion(Vision.IRegion region)
        {
            // The region must be a polygon or the cast throws. With a 640 by 480 image the
            // vertices are (160, 120), (0, 120), (0, 0) and (160, 0), a quarter-size box at the
            // origin corner.
            if (Image != null && Image.Width > 0 && Image.Height > 0)
            {
                var poly = (Vision.Polygon)region;
                poly.AddVertex(Image.Width / 4, Image.Height / 4, 0);
                poly.AddVertex(0, Image.Height / 4, 1);
                poly.AddVertex(0, 0, 2);
                poly.AddVertex(Image.Width / 4, 0, 3);
            } 
            else
            {
                    // No usable image size; there are no good defaults available without it. Use constants.
                    var poly = (Vision.Polygon)region;
                    poly.AddVertex(0, 0, 0);
                    poly.AddVertex(100, 0, 1);
                    poly.AddVertex(100, 100, 2);
                    poly.AddVertex(0, 100, 3);
            }
        }

        /// <summary>
        /// Moves the vertices onto the corners of the current Subject's enclosing rectangle: (x,
        /// y), (x + width, y), (x + width, y + height), (x, y + height). SetVertex uses indexes 0
        /// to 3, so the polygon must already hold four vertices, which SetDefaultPolygonRegion adds
        /// earlier in CreateNewRegion.
        /// </summary>
        private void SetBoundingBoxForPolygon(Vision.IRegion region)
        {
            const Vision.CopyShapeConstants defaultFlags = 0;

            var bbox = ((Vision.IShape)Subject).EnclosingRectangle(defaultFlags);

            // When no rectangle comes back, the default vertices stay as they are.
            if (bbox != null)
            {
                bbox.GetXYWidthHeight(out var x, out var y, out var width, out var height);
                var poly = (Vision.Polygon)region;
                poly.SetVertex(0, x, y);
                poly.SetVertex(1, x + width, y);
                poly.SetVertex(2, x + width, y + height);
                poly.SetVertex(3, x, y + height);
            }

        }

        /// <summary>
        /// Returns null for a null type or typeof(object). Otherwise it builds the type through its
        /// parameterless constructor, so each listed shape type needs one and must implement
        /// IRegion and IGraphicInteractive, or the casts below throw.
        /// </summary>
        private Vision.IRegion CreateNewRegion(Type shapeType)
        {
            Vision.IRegion newShape = null;
            if (shapeType != null && shapeType != typeof(object))
            {
                newShape = (Vision.IRegion)Activator.CreateInstance(shapeType);
            }

            if (newShape != null)
            {
                var interactiveNewRegion = (Vision.IGraphicInteractive)newShape;

                interactiveNewRegion.Interactive = true;
                interactiveNewRegion.GraphicDOFEnableBase = (Vision.GraphicDOFConstants)(-1);

                // Polygons get four default vertices first, both for a visible shape and because
                // SetBoundingBoxForPolygon below only moves existing vertices.
                if (shapeType == typeof(Vision.Polygon))
                {
                    SetDefaultPolygonRegion(newShape);
                }

                // With an existing Subject, the new region copies its space name, its enclosing
                // rectangle and its three interactive colors, so switching shape keeps the region
                // where it was.
                if (Subject != null)
                {
                    ((Vision.IDiamondGraphicShape)newShape).SelectedSpaceName = ((Vision.IDiamondGraphicShape)Subject).SelectedSpaceName;
                    if (shapeType != typeof(Vision.Polygon))
                    {
                        const Vision.CopyShapeConstants defaultFlags = 0;

                        // new region takes the shape and position of the Subject
                        ((Vision.IShape)newShape).FitToBoundingBox(((Vision.IShape)Subject).EnclosingRectangle(defaultFlags));
                    }
                    else
                    {
                        //Polygon does not inherit from IShape.
                        SetBoundingBoxForPolygon(newShape);
                    }
                    // copy interactive colors
                    var subjectInteractive = (Vision.IGraphicInteractive)Subject;
                    if (subjectInteractive != null)
                    {
                        interactiveNewRegion.Color = subjectInteractive.Color;
                        interactiveNewRegion.DragColor = subjectInteractive.DragColor;
                        interactiveNewRegion.SelectedColor = subjectInteractive.SelectedColor;
                    }
                }
                else if (Image != null)
                {
                    ((Vision.IShape)newShape).FitToImage(Image, 0.5, 0.5);
                }
            }
            // Null here means no region, and the caller stores it as the Subject.
            return newShape;
        }
    }
}
