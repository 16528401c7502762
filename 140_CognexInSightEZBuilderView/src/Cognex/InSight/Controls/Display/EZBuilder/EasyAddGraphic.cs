/*
 * Base for the addable shapes. Each subclass builds one editable display graphic on demand and
 * knows how to resize, move and fit it, and how to turn it into a composite subregion. The Graphic
 * getter creates the instance on first read and tags it with its owner. EditFlags and Label are
 * stored here and pushed to the instance if one exists, so they may be set before or after
 * creation. ClearInstance drops the instance, and the next read rebuilds it from the current
 * settings.
 */
using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal abstract class EasyAddGraphic
    {
        public abstract SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation);
        /// <summary>
        /// Null until Graphic is first read, and again after ClearInstance.
        /// </summary>
        protected SolmetorEditableDisplayGraphic GraphicInstance = null;
        /// <summary>
        /// May be null, in which case InitGraphic sets only the edit flags.
        /// </summary>
        protected EasyBuilderToolMgr ToolMgr = null;
        protected SolmetorEditFlags mEditFlags = SolmetorEditFlags.All;
        protected string mLabel = String.Empty;

        protected EasyAddGraphic(EasyBuilderToolMgr mgr)
        {
            ToolMgr = mgr;
            // NaN and Empty mark "not given"; subclasses test the NaN column and IsEmpty to fall
            // back to their own defaults.
            this.InitialLocation = SolmetorImageLocation.NaN;
            this.InitialSize = Size.Empty;
        }

        public override string ToString()
        {
            // Anything that shows these objects by ToString displays the shape name.
            return GraphicName;
        }

        protected abstract SolmetorEditableDisplayGraphic CreateGraphic();

        public abstract bool Fit();

        public abstract void Resize(float width, float height);

        public abstract void Translate(float rows, float columns);

        public SolmetorEditableDisplayGraphic Graphic
        {
            get
            {
                if (null == GraphicInstance)
                {
                    GraphicInstance = CreateGraphic();
                    // The tag links the display graphic back to its owner;
                    // EasyAddGraphicCollection.GetEasyAddGraphic reads it.
                    GraphicInstance.Tag = this;
                }

                return GraphicInstance;
            }
        }

        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                mEditFlags = value;

                if (null != GraphicInstance)
                {
                    GraphicInstance.EditFlags = value;
                }
            }
        }

        public string Label
        {
            get { return mLabel; }
            set
            {
                mLabel = value;

                if (null != GraphicInstance)
                {
                    GraphicInstance.InSightGraphic.Label = value;
                }
            }
        }

        public SolmetorImageLocation InitialLocation
        {
            get;
            set;
        }

        public Size InitialSize
        {
            get;
            set;
        }

        public bool InstanceCreated
        {
            get { return null != GraphicInstance; }
        }

        public void ClearInstance()
        {
            if (null != GraphicInstance)
            {
                // Untagging the discarded graphic stops it from mapping back to this owner.
                GraphicInstance.Tag = null;
                GraphicInstance = null;
            }
        }

        public abstract string GraphicName { get; }

        protected virtual SolmetorEditableDisplayGraphic InitGraphic(SolmetorEditableDisplayGraphic graphic)
        {
            // Without a tool manager, as for the inner region built by EasyAddMaskedRegion, only
            // the edit flags are applied.
            if (null != ToolMgr)
            {
                ToolMgr.InitializeDisplayableGraphic(graphic, EditFlags);
            }
            else
            {
                graphic.EditFlags = this.EditFlags;
            }

            return graphic;
        }

    }
}
