/*
 * Keeps the selected model shape inside the selected search shape of two collections. When the
 * changed shape is the model, the search shape is grown to at least the model's size and then
 * moved to cover it. When it is the search shape, the model is shrunk to at most the search size
 * and moved inside it. Any other shape is left alone and reports no change. The result is true
 * whenever a resize or move was requested.
 */
using System;
using System.Linq;
using System.Drawing;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class ModelRegionConstraint : IRegionSetupConstraint
    {
        private readonly EasyAddGraphicCollection mModel;
        private readonly EasyAddGraphicCollection mSearch;


        public ModelRegionConstraint(EasyAddGraphicCollection model, EasyAddGraphicCollection search)
        {
            mModel = model;
            mSearch = search;
        }

        #region IRegionSetupConstraint Members

        public bool Constrain(EasyAddGraphic ezGraphic)
        {
            bool modified = false;

            EasyAddGraphic modelEzGraphic = mModel.SelectedGraphic;
            EasyAddGraphic searchEzGraphic = mSearch.SelectedGraphic;

            if (ezGraphic == modelEzGraphic)
            {
                // MODEL is larger than the SEARCH so the SEARCH should grow
                RectangleF modelBounds = modelEzGraphic.Graphic.BoundingBox;
                RectangleF searchBounds = searchEzGraphic.Graphic.BoundingBox;

                // Only growth is taken: a 120x40 model with a 100x80 search gives deltas of 20 and
                // 0, so the search is resized to 120x80.
                float deltaWidth = Math.Max(0, modelBounds.Width - searchBounds.Width);
                float deltaHeight = Math.Max(0, modelBounds.Height - searchBounds.Height);
                if (0 != deltaWidth || 0 != deltaHeight)
                {
                    searchEzGraphic.Resize(searchBounds.Width + deltaWidth, searchBounds.Height + deltaHeight);
                    // The bounds are re-read because Resize may not reach the requested size, and
                    // does nothing at all for some shapes.
                    searchBounds = searchEzGraphic.Graphic.BoundingBox;
                    modified = true;
                }

                deltaWidth = deltaHeight = 0;
                // Per axis, only one side is corrected. After growth the search is at least as
                // large as the model when Resize honored the request. A model left edge of 10 with
                // a search left edge of 30 gives -20, moving the search 20 to the left.
                if (modelBounds.Left < searchBounds.Left)
                {
                    deltaWidth = modelBounds.Left - searchBounds.Left;
                }
                else if (modelBounds.Right > searchBounds.Right)
                {
                    deltaWidth = modelBounds.Right - searchBounds.Right;
                }

                if (modelBounds.Top < searchBounds.Top)
                {
                    deltaHeight = modelBounds.Top - searchBounds.Top;
                }
                else if (modelBounds.Bottom > searchBounds.Bottom)
                {
                    deltaHeight = modelBounds.Bottom - searchBounds.Bottom;
                }
                if (0 != deltaWidth || 0 != deltaHeight)
                {
                    // Translate takes rows, then columns, so the vertical delta goes first.
                    searchEzGraphic.Translate(deltaHeight, deltaWidth);
                    modified = true;
                }
            }
            else if (ezGraphic == searchEzGraphic)
            {
                // SEARCH is smaller than the MODEL so the MODEL should shrink
                RectangleF modelBounds = modelEzGraphic.Graphic.BoundingBox;
                RectangleF searchBounds = searchEzGraphic.Graphic.BoundingBox;

                // Only shrinkage is taken: an 80x80 search with a 100x50 model gives deltas of -20
                // and 0, so the model becomes 80x50.
                float deltaWidth = Math.Min(0, searchBounds.Width - modelBounds.Width);
                float deltaHeight = Math.Min(0, searchBounds.Height - modelBounds.Height);
                if (0 != deltaWidth || 0 != deltaHeight)
                {
                    modelEzGraphic.Resize(modelBounds.Width + deltaWidth, modelBounds.Height + deltaHeight);
                    // Re-read for the same reason as in the model branch: the shape may not reach
                    // the requested size.
                    modelBounds = modelEzGraphic.Graphic.BoundingBox;
                    modified = true;
                }

                deltaWidth = deltaHeight = 0;
                // Here the model moves inward: a model left edge of 10 with a search left edge of
                // 30 gives +20.
                if (modelBounds.Left < searchBounds.Left)
                {
                    deltaWidth = searchBounds.Left - modelBounds.Left;
                }
                else if (modelBounds.Right > searchBounds.Right)
                {
                    deltaWidth = searchBounds.Right - modelBounds.Right;
                }

                if (modelBounds.Top < searchBounds.Top)
                {
                    deltaHeight = searchBounds.Top - modelBounds.Top;
                }
                else if (modelBounds.Bottom > searchBounds.Bottom)
                {
                    deltaHeight = searchBounds.Bottom - modelBounds.Bottom;
                }
                if (0 != deltaWidth || 0 != deltaHeight)
                {
                    modelEzGraphic.Translate(deltaHeight, deltaWidth);
                    modified = true;
                }
            }

            return modified;
        }

        #endregion
    }
}
