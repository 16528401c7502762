/*
 * Draws an image icon inside a view and works out where it goes. ComputeDrawingBounds turns the
 * client bounds, border, drawing scale and the two icon alignments into a rectangle for the icon
 * and a rectangle left for content. It caches both together with the icon's scaled size. DrawIcon
 * reads those cached values, so the bounds must be computed before each draw, as InternalDraw
 * does. A disabled, unselected view draws a gray copy of the icon, built once and kept until the
 * icon changes.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	public class TelvarenIconView : TelvarenView
	{
		/// <summary>
		/// Padding around the icon in button mode, and 0 otherwise. ComputeDrawingBounds writes it
		/// and DrawIcon reads it for the 3D frame.
		/// </summary>
		private int _iconBorder;

		/// <summary>
		/// Results of the last ComputeDrawingBounds call: the icon frame, the scaled icon size and
		/// the space left for content.
		/// </summary>
		private TelvarenRectangleF _iconDrawingBounds;
		private TelvarenVector2F _iconDrawingSize;
		private TelvarenRectangleF _contentDrawingBounds;

		internal TelvarenDynamicValueWithReferenceCount<ITelvarenImage> IconProperty =
			new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>("Icon");
        public readonly ITelvarenDynamicValue<TelvarenHorizontalAlignment> HorizontalIconAlignmentProperty =
            new TelvarenDynamicValue<TelvarenHorizontalAlignment>("HorizontalIconAlignment", TelvarenHorizontalAlignment.Center);
        public readonly ITelvarenDynamicValue<TelvarenVerticalAlignment> VerticalIconAlignmentProperty =
            new TelvarenDynamicValue<TelvarenVerticalAlignment>("VerticalIconAlignment", TelvarenVerticalAlignment.Middle);
 
		public TelvarenIconView(ITelvarenNamedItem name)
			: base(name)
		{
			IconProperty.ValueChanged += OnInvalidated;
			HorizontalIconAlignmentProperty.ValueChanged += OnInvalidated;
			VerticalIconAlignmentProperty.ValueChanged += OnInvalidated;
		}

	    protected override void Dispose(bool disposing)
		{
			// Going through the setter drops the gray copy and clears IconProperty before the base
			// dispose runs.
			Icon = null;
			base.Dispose(disposing);
        }

        private ITelvarenImage _grayIcon;
		public ITelvarenImage Icon
		{
			get { return IconProperty.Value; }
			set
			{
				// The gray copy is built from the current icon, so it has to be discarded whenever
				// the icon changes.
				// The gray copy is the icon itself when no gray image could be made; that one
				// is released by IconProperty, not here.
				if (_grayIcon != null && _grayIcon != IconProperty.Value)
				{
					_grayIcon.Dispose();
				}
				_grayIcon = null;
				IconProperty.Value = value;
				OnInvalidated();
			}
		}
        
        private bool _iconIsTransparent = true;
        public bool IconIsTransparent
        {
            get { return _iconIsTransparent; }
            set
            {
                if (_iconIsTransparent != value)
                {
                    _iconIsTransparent = value;
                    OnInvalidated();
                }
            }
        }

        public TelvarenHorizontalAlignment HorizontalIconAlignment
        {
            get { return HorizontalIconAlignmentProperty.Value; }
            set { HorizontalIconAlignmentProperty.Value = value; }
        }

        public TelvarenVerticalAlignment VerticalIconAlignment
        {
            get { return VerticalIconAlignmentProperty.Value; }
            set { VerticalIconAlignmentProperty.Value = value; }
        }

        /// <summary>
        /// Subclasses return true to shrink the icon area and frame it in 3D.
        /// </summary>
        protected virtual bool ShowIconAsButton
        {
            get { return false; }
        }

        internal TelvarenRectangleF IconDrawingBounds
        {
            get { return _iconDrawingBounds; }
        }

        protected TelvarenRectangleF ContentDrawingBounds
        {
            get { return _contentDrawingBounds; }
        }

        /// <summary>
        /// The offset moves the whole area right and down by the same amount without resizing it.
        /// </summary>
        protected void ComputeDrawingBounds(int offset)
        {
        	TelvarenRectangleF clientBounds = ClientBounds;
        	float inset = Border.Size + Border.IndentSize;
        	// An oval border insets only the shorter side. For example, a 120 by 40 area with an
        	// inset of 2 becomes 120 by 36, moved down by 2.
        	if (Border.Shape == TelvarenBorderShape.Oval)
        	{
        		if (clientBounds.SizeX >= clientBounds.SizeY)
        		{
	        		clientBounds.Y += inset;
	        		clientBounds.SizeY -= 2 * inset;
        		}
        		else
        		{
        			clientBounds.X += inset;
        			clientBounds.SizeX -= 2 * inset;
        		}
        	}
        	else
        	{
        		clientBounds.Shrink(inset);
        	}
        	clientBounds.X += offset;
        	clientBounds.Y += offset;

			ITelvarenImage iconImage = Icon;
			// Without a drawable icon, content gets the whole inset area and the icon bounds are
			// empty.
			if (iconImage == null || iconImage.IsDisposed)
			{
				_iconDrawingBounds = TelvarenRectangleF.Empty;
				_iconDrawingSize = TelvarenVector2F.Empty;
				_contentDrawingBounds = clientBounds;
				return;
			}
			
            TelvarenVector2F availableIconSize = clientBounds.Size;
			if (ShowIconAsButton) // reduce icon size if in button mode
			{
				availableIconSize.X = availableIconSize.X / 2;
				// Button mode gives the icon half the width and a frame of at most 3. A height of
				// 40 gives 40/8 = 5, capped to 3, while a height of 16 gives 2. The frame is taken
				// off both sides of each dimension.
				_iconBorder = Math.Min(3, (int)clientBounds.SizeY/8);
				availableIconSize.X = availableIconSize.X - (_iconBorder * 2);
				availableIconSize.Y = availableIconSize.Y - (_iconBorder * 2);
			}
			else
			{
				_iconBorder = 0;				
			}
			
			// figure out how big the icon should be drawn
			TelvarenVector2F iconDrawingSize = iconImage.Bounds.Size * DrawingScale;
			int margin = Border.Margin;

			// An oversized icon is scaled uniformly by the smaller ratio and never enlarged. For
			// example, 64 by 32 into 32 by 32 gives ratios 0.5 and 1, so the result is 32 by 16.
			if (iconDrawingSize.X > availableIconSize.X || iconDrawingSize.Y > availableIconSize.Y)
			{
				iconDrawingSize *= Math.Min(1f, Math.Min(availableIconSize.X / iconDrawingSize.X, availableIconSize.Y / iconDrawingSize.Y));

				// make sure it doesn't extend beyond the border region
				iconDrawingSize.X = Math.Min(iconDrawingSize.X, availableIconSize.X);
				iconDrawingSize.Y = Math.Min(iconDrawingSize.Y, availableIconSize.Y);
			}

			// figure out the boundary of the icon and the space left for text content
			TelvarenRectangleF iconRect = new TelvarenRectangleF(0, 0, iconDrawingSize.X + (_iconBorder * 2), iconDrawingSize.Y + (_iconBorder * 2));
			// Content starts as the whole area and is narrowed only when the icon sits beside it
			// or above or below it.
			TelvarenRectangleF contentRect = clientBounds;

            TelvarenHorizontalAlignment horizontalIconAlignment = HorizontalIconAlignment;
            TelvarenVerticalAlignment verticalIconAlignment = VerticalIconAlignment;
            
            // Both flags come from the alignments as set, before UseInner is resolved, so a
            // UseInner alignment counts as neither Top/Baseline nor Left/Right. Baseline places
            // the icon at the bottom edge.
            bool isVertical = verticalIconAlignment == TelvarenVerticalAlignment.Baseline ||
                              verticalIconAlignment == TelvarenVerticalAlignment.Top;
            bool isHorizontal = horizontalIconAlignment == TelvarenHorizontalAlignment.Left ||
                                horizontalIconAlignment == TelvarenHorizontalAlignment.Right;

            // UseInner picks a side from the other axis. An icon not at the top or bottom goes
            // Right, a button spans the width, and otherwise the icon follows the drawing format's
            // text alignment. Any exception falls back to Center.
            if (horizontalIconAlignment == TelvarenHorizontalAlignment.UseInner)
            {
                try
                {
                    if (!isVertical)
                    {
                        horizontalIconAlignment = TelvarenHorizontalAlignment.Right;
                    }
                    else
                    {
                        if (ShowIconAsButton)
                        {
                            horizontalIconAlignment = TelvarenHorizontalAlignment.Fill;
                        }
                        else
                        {
                            horizontalIconAlignment = GetDrawingFormat().StringFormat.HorizontalAlignment;
                        }
                    }
                }
                catch
                {
                    horizontalIconAlignment = TelvarenHorizontalAlignment.Center;
                }
            }
			switch (horizontalIconAlignment)
			{
			// Centering leaves content unchanged, so it may overlap the icon. For example, X 10,
			// width 100 and a 20-wide frame give X 50.
			case TelvarenHorizontalAlignment.Center:
				iconRect.X = clientBounds.X + ((clientBounds.SizeX - iconRect.SizeX) / 2);
				break;
			case TelvarenHorizontalAlignment.Left:
				iconRect.X = clientBounds.X + margin;
				if (!isVertical)
				{
					contentRect.X = iconRect.LastX + margin;
					contentRect.SizeX = clientBounds.SizeX - iconRect.SizeX - margin;
				}
				break;
			case TelvarenHorizontalAlignment.Right:
				iconRect.X = clientBounds.LastX - iconRect.SizeX - margin;
				if (!isVertical)
				{
					contentRect.X = clientBounds.X;
					contentRect.SizeX = clientBounds.SizeX - iconRect.SizeX - margin;
				}
				break;
			// Fill and Justified stretch only the frame; DrawIcon still centers the scaled image
			// inside it.
			case TelvarenHorizontalAlignment.Fill:
                iconRect.X = clientBounds.X;
                iconRect.SizeX = clientBounds.SizeX;
				break;
			}

            // The vertical axis resolves the same way: not Left/Right gives Top, a button spans
            // the height, and otherwise the format's vertical alignment is used, with Middle on
            // any exception.
            if (verticalIconAlignment == TelvarenVerticalAlignment.UseInner)
            {
                try
                {
                    if (!isHorizontal)
                    {
                        verticalIconAlignment = TelvarenVerticalAlignment.Top;
                    }
                    else
                    {
                        if (ShowIconAsButton)
                        {
                            verticalIconAlignment = TelvarenVerticalAlignment.Justified;
                        }
                        else
                        {
                            verticalIconAlignment = GetDrawingFormat().StringFormat.VerticalAlignment;
                        }
                    }
                }
                catch
                {
                    verticalIconAlignment = TelvarenVerticalAlignment.Middle;
                }
            }
			switch(verticalIconAlignment)
			{
			case TelvarenVerticalAlignment.Middle:
				iconRect.Y = clientBounds.Y + ((clientBounds.SizeY - iconRect.SizeY)/2);
				break;
			case TelvarenVerticalAlignment.Top:
				iconRect.Y = clientBounds.Y + margin;
				if (!isHorizontal)
				{
					contentRect.Y = iconRect.LastY + margin;
					contentRect.SizeY = clientBounds.SizeY - iconRect.SizeY - margin;
				}
				break;
			case TelvarenVerticalAlignment.Baseline:
				iconRect.Y = clientBounds.LastY - iconRect.SizeY - margin;
				if (!isHorizontal)
				{
					contentRect.Y = clientBounds.Y;
					contentRect.SizeY = clientBounds.SizeY - iconRect.SizeY - margin;
				}
				break;
			case TelvarenVerticalAlignment.Justified:
				iconRect.Y = clientBounds.Y;
				iconRect.SizeY = clientBounds.SizeY;
				break;
			}
			_iconDrawingBounds = iconRect;
			_iconDrawingSize = iconDrawingSize;
			_contentDrawingBounds = contentRect;
		}
		
        protected override void InternalDraw(ITelvarenSurface surface)
        {
			// Must run first, because DrawIcon reads the bounds and scaled size computed here.
			ComputeDrawingBounds(0);
			
			FillBackground(surface, ClientBounds);
			DrawIcon(surface, IconDrawingBounds);
		}
		        
		protected void DrawIcon(ITelvarenSurface surface, TelvarenRectangleF bounds)
		{
			ITelvarenImage icon = Icon;
			if (icon == null || icon.IsDisposed)
			{
				return;
			}

			if (!Enabled && !Selected)
			{
				if (_grayIcon == null)
				{
                    // For a transparent icon, the pixel at TelvarenVector2.Empty becomes the
                    // transparent color. If it cannot be read, TelvarenColors.Empty is passed
                    // instead.
                    TelvarenColor transparentColor = TelvarenColors.Empty;
					if (IconIsTransparent)
					{
						try
						{
							transparentColor = icon.Buffer.GetPixel(TelvarenVector2.Empty);
						}
						catch
						{
							transparentColor = TelvarenColors.Empty;
						}
					}
					
					_grayIcon = TelvarenImage.CreateGrayImage(icon, transparentColor, ViewDrawingBackgroundColor.Brightness, 80);
				}
				icon = _grayIcon;
				// When CreateGrayImage yields no usable image, nothing is drawn.
				if (icon == null || icon.IsDisposed)
				{
					return;
				}
			}

			// if it is button style draw a 3D border around where the icon will be drawn
			if (ShowIconAsButton)
			{
				ITelvarenDrawingFormat withFormat = GetDrawingFormat();
				TelvarenDrawing.Draw3DRoundRectangle(surface, bounds, _iconBorder, _iconBorder, withFormat.Background.IsEmpty ? ViewDrawingBackgroundColor : withFormat.Background, true, true, true, false);
			}

			// The image is centered in the given bounds at the cached scaled size, so a 32-wide
			// image in a 40-wide frame starts 4 in. It is skipped when smaller than 1 in either
			// dimension.
			TelvarenRectangleF imageRectangleF = new TelvarenRectangleF(new TelvarenVector2F(bounds.X + ((bounds.SizeX - _iconDrawingSize.X)/2), bounds.Y + ((bounds.SizeY - _iconDrawingSize.Y)/2)), _iconDrawingSize);
			if (imageRectangleF.SizeX >= 1 && imageRectangleF.SizeY >= 1)
			{
				if (IconIsTransparent)
				{
					surface.DrawImageTransparent(icon, imageRectangleF, icon.Bounds, TelvarenColors.Empty);
				}
				else
				{
					surface.DrawImage(icon, imageRectangleF, icon.Bounds);
				}
			}
		}
	}
}
