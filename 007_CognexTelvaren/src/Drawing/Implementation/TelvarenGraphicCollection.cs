/*
 * Groups child graphics into one graphic that forwards each drawing call to every child in
 * insertion order. Fill, Outline and OutlineWithAxis give every child the caller's brush or pen
 * when one is passed, and otherwise each TelvarenGraphicBase child's own. The bounding box is the
 * union of the children's boxes, Location is its centre, and setting Location shifts each
 * TelvarenGraphicBase child by the same offset. Add and Clear change the list and call Invalidate.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// TelvarenGraphicCollection : This graphic represents a collection of graphics.
    /// </summary>
    public class TelvarenGraphicCollection : TelvarenGraphicBase, ITelvarenGraphicCollection
    {
        //*****************************
        // Member data
        //*****************************
        private readonly List<ITelvarenGraphic> _graphics = new List<ITelvarenGraphic>();

        // Constructors
        //************************************************************
        public TelvarenGraphicCollection(ITelvarenBrush brush, ITelvarenPen pen)
          : base(brush, pen)
        {
        }

        #region ICloneable Members
        public override object Clone()
        {
            // Each child is cloned on its own. A child that is not ICloneable makes the call
            // throw; the error is traced and that child is left out of the copy.
            TelvarenGraphicCollection newCollection = new TelvarenGraphicCollection(Brush, Pen);
            foreach (ITelvarenGraphic graphic in _graphics)
            {
                try
                {
                    newCollection._graphics.Add((graphic as ICloneable).Clone() as ITelvarenGraphic);
                }
                catch
                {
                    TelvarenTrace.TraceError("Unable to clone a graphic: " + graphic.ToString());
                }
            }
            return newCollection;
        }
        #endregion

        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            foreach (ITelvarenGraphic g in _graphics)
            {
                // An explicit brush overrides every child's own; otherwise each TelvarenGraphicBase
                // child uses its own brush and other children get null.
                ITelvarenBrush b = 
                    (brush != null)
                        ? brush
                        : (g is TelvarenGraphicBase)
                            ? (g as TelvarenGraphicBase).Brush
                            : null;
                g.Fill(surface, b);
            }
        }

        public override void Outline(
            ITelvarenSurface surface,
            ITelvarenPen pen)
        {
            foreach (ITelvarenGraphic g in _graphics)
            {
                ITelvarenPen p =
                    (pen != null)
                        ? pen
                        : (g is TelvarenGraphicBase)
                            ? (g as TelvarenGraphicBase).Pen
                            : null;
                g.Outline(surface, p);
            }
        }

        public void OutlineWithAxis(ITelvarenSurface surface, ITelvarenPen pen, string label, bool axisPointToQuater, DrawAxis drawAxis)
        {
            foreach (ITelvarenGraphic g in _graphics)
            {
                ITelvarenPen p =
                    pen
                    ?? ((g is TelvarenGraphicBase)
                        ? ((TelvarenGraphicBase)g).Pen
                        : null);

                // Axis children draw their outline and axes, and each of them gets the same label;
                // any other child gets a plain outline with no label.
                if (g is TelvarenGraphicAxis)
                {
                    ((TelvarenGraphicAxis)g).OutlineWithAxis(surface, p, label, axisPointToQuater, drawAxis);
                }
                else
                    g.Outline(surface, p);
            }
        }

        /// <summary>
        /// Calls each child's own Draw in order instead of drawing the collection as one shape.
        /// </summary>
        public override void Draw(ITelvarenSurface surface)
        {
            foreach (ITelvarenGraphic g in _graphics)
            {
                g.Draw(surface);
            }
        }

        /// <summary>
        /// The background covers the whole clip area first, and each child then fills with the
        /// foreground, so the mask covers the union of the children.
        /// </summary>
        protected override void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
        {
            // Paint background
            surface.FillRectangle(background, surface.ClipBounds);

            foreach (var graphic in _graphics)
                graphic.Fill(surface, foreground);
        }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            TelvarenRectangleF r = new TelvarenRectangleF();
            // The first box is taken as it is rather than unioned with the default rectangle, so
            // the result is the union of the children alone. An empty collection returns the
            // default rectangle.
            bool first = true;

            // union them all together
            foreach (ITelvarenGraphic g in _graphics)
            {
                if (first)
                {
                    r = g.GetBoundingBox(surface);
                    first = false;
                }
                else
                    r = TelvarenRectangleF.Union(r, g.GetBoundingBox(surface));
            }

            return r;
        }

        //---------------------
        // ITelvarenGraphic
        //---------------------
        public override TelvarenVector2F Location
        {
            // Frame coordinates, since no surface is passed; the value is recomputed from every
            // child on each read.
            get
              // centroid of all graphics
            { return GetBoundingBox(null).Center; }

            set
            {
                // Moving the collection shifts every TelvarenGraphicBase child by the same offset;
                // other graphics stay where they are.
                TelvarenVector2F offset = value - Location;

                // For example, a current centre of (10, 10) set to (15, 12) gives an offset of (5,
                // 2); a zero offset moves nothing and skips Invalidate.
                if (!offset.IsEmpty)
                {
                    foreach (ITelvarenGraphic graphic in _graphics)
                    {
                        TelvarenGraphicBase g = graphic as TelvarenGraphicBase;
                        if (g != null)
                            g.Location += offset;
                    }
                    Invalidate();
                }
            }
        }

        //---------------------
        // ITelvarenGraphicCollection
        //---------------------
        ITelvarenGraphic[] ITelvarenGraphicCollection.Graphics
        {
            get
            {
                try
                {
                    // Returns a copy, so changing the array does not change the collection; any
                    // exception yields an empty array.
                    return _graphics.ToArray();
                }
                catch
                {
                    return new ITelvarenGraphic[0];
                }
            }
        }

        int ITelvarenGraphicCollection.Count
        {
            get { return _graphics.Count; }
        }

        void ITelvarenGraphicCollection.Add(ITelvarenGraphic graphic)
        {
            // Null is rejected before it can reach the list, so every child can be drawn and
            // measured without a null check.
            if (graphic == null)
                throw new ArgumentException("Cannot add a null graphic to a graphic colllection/");
            _graphics.Add(graphic);
            Invalidate();
        }

        void ITelvarenGraphicCollection.Clear()
        {
            // Like Add, clearing invalidates, so the display does not keep showing the old graphics.
            _graphics.Clear();
            Invalidate();
        }

        protected List<ITelvarenGraphic> GraphicsList
        {
            // Gives subclasses the live list; changes made through it do not call Invalidate.
            get { return _graphics; }
        }
    }
}
