/*
 * Holds the shapes a user may pick from for one region, the current pick, and a label shared by
 * all of them. SelectedGraphic falls back to the first shape. SupportedGraphics replaces the set
 * and re-applies the label. SetGraphicEditBounds pushes bounds to existing instances and fits
 * them, and CreateInSightGraphics clones the underlying graphic of every shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddGraphicCollection
    {
        private readonly List<EasyAddGraphic> mGraphics = new List<EasyAddGraphic>();
        private EasyAddGraphic mSelectedGraphic = null;
        private string mLabel = String.Empty;

        public EasyAddGraphicCollection()
        {
        }

        public EasyAddGraphicCollection(string label)
        {
            mLabel = label;
        }

        public void Reset()
        {
            // Only instances are dropped; the shapes and label stay, and the next read of Graphic
            // rebuilds each shape.
            mSelectedGraphic = null;
            foreach (EasyAddGraphic g in mGraphics)
            {
                g.ClearInstance();
            }
        }

        public EasyAddGraphic[] SupportedGraphics
        {
            // Returns a new array, so changing it leaves the collection unchanged.
            get { return mGraphics.ToArray(); }

            set
            {
                mGraphics.Clear();
                // A null value leaves the collection empty.
                if (null != value)
                {
                    mGraphics.AddRange(value);
                }

                // A selection that is not in the new set is dropped, so the getter falls back to
                // the first shape.
                if (null != mSelectedGraphic && !mGraphics.Contains(mSelectedGraphic))
                {
                    mSelectedGraphic = null;
                }

               // Assigning the label to itself pushes it to the newly added shapes.
               GraphicsLabel = GraphicsLabel;
            }
        }

        public EasyAddGraphic SelectedGraphic
        {
            get
            {
                if (mGraphics.Count == 0)
                {
                    return null;
                }
                // The fallback is stored, so the first shape stays selected until changed. An
                // empty set gives null.
                return mSelectedGraphic ?? (mSelectedGraphic = mGraphics[0]);
            }

            // A value not in the set, including null, clears the selection, which the getter then
            // turns into the first shape.
            set { mSelectedGraphic = mGraphics.Contains(value) ? value : null; }
        }

        public EasyAddGraphic GetEasyAddGraphic(SolmetorEditableDisplayGraphic graphic)
        {
            if (null == graphic)
            {
                return null;
            }
            // Returns null when the graphic carries no EasyAddGraphic tag, for example after
            // ClearInstance.
            return graphic.Tag as EasyAddGraphic;
        }

        public bool SetGraphicEditBounds(RectangleF editBounds)
        {
            bool modified = false;
            foreach (EasyAddGraphic g in mGraphics)
            {
                // Shapes with no instance are skipped rather than created.
                if (g.InstanceCreated)
                {
                    g.Graphic.EditBounds = editBounds;
                    // The non-short-circuit |= fits every shape, even after one has already
                    // reported a change.
                    modified |= g.Fit();
                }
            }
            return modified;
        }

        public string GraphicsLabel
        {
            get { return mLabel; }
            set
            {
                mLabel = value;
                foreach (EasyAddGraphic g in mGraphics)
                {
                    g.Label = value;
                }
            }
        }
        public SolmetorGraphic[] CreateInSightGraphics()
        {
            SolmetorGraphic[] result = new SolmetorGraphic[SupportedGraphics.Length];
            for (int i = 0; i < result.Length; i++)
            {
                // Reading Graphic creates any missing instance, so this builds every shape. Each
                // stored result comes from Clone, not the live graphic.
                SolmetorEditableDisplayGraphic graphic = SupportedGraphics[i].Graphic;
                if (null != graphic)
                {
                    result[i] = graphic.InSightGraphic.Clone();
                }
            }

            return result;
        }
    }
}
