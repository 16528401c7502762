/*
 * Supplies an abstract painter for themed WinForms controls. A derived class provides a resource
 * name, a color table and per-control theme data, and this base turns them into drawing for group
 * boxes, buttons, check boxes, text boxes, radio buttons and tree-node backgrounds. The
 * constructor builds the color lookup and then the theme data once. The button, check box, text
 * box and radio button painters look up per-state fill, border and glyph elements from that data
 * and paint them with an ElementRenderer; the group box uses theme colors directly, and the
 * tree-node background uses fixed colors. LoadTheme registers a Telerik package resource at most
 * once per theme name for the whole process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Common;
using Telerik.WinControls;
using Button = Cognex.Controls.Button;
using CheckBox = Cognex.Controls.CheckBox;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using GroupBox = Cognex.Controls.GroupBox;
using RadioButton = Cognex.Controls.RadioButton;

namespace Cognex.Controls.Theming
{
    internal abstract class BaseTheme
    {
        /// <summary>
        /// Shared by all theme instances and keyed by Name. A name is added before its resource is
        /// searched, so a theme whose resource is not found is still marked as loaded and is not
        /// searched again.
        /// </summary>
        private static readonly ConcurrentDictionary<string, bool> sLoadedThemes = new ConcurrentDictionary<string, bool>();

        private const int CheckBoxSize = 12;

        private const int CheckBoxTextStart = 16;

        private const int RadioButtonSize = 12;

        private const int RadioButtonTextStart = 16;

        /// <summary>
        /// Filled once by CreateColorLookup in the constructor and read by GetColorFor; the field
        /// is never reassigned.
        /// </summary>
        private readonly Dictionary<ThemeColorId, Color> mColorLookup;
        /// <summary>
        /// Built once by CreateThemeData after the color lookup exists. Every Draw method except
        /// DrawTreeNodeBackground reads its colors and elements from it.
        /// </summary>
        private readonly ThemeData mThemeData;

        /// <summary>
        /// The factory methods are virtual calls made from the base constructor, so overrides run
        /// before any derived constructor body and must not rely on fields it assigns. The color
        /// lookup is built first so that CreateThemeData overrides can already call GetColorFor.
        /// </summary>
        protected BaseTheme()
        {
            // Sets the backing value of DefaultFont before the factory calls run; a derived class
            // that overrides DefaultFont replaces what callers read.
            this.DefaultFont = new Font("Segoe UI", 8.25f);
            this.mColorLookup = this.CreateColorLookup();
            this.mThemeData = this.CreateThemeData();
        }

        protected abstract string ResourceName { get; }

        public abstract string Name { get; }

        public virtual Font DefaultFont { get; }

        protected abstract Dictionary<ThemeColorId, Color> CreateColorLookup();

        /// <summary>
        /// Calls each per-control factory once. A null member in the result makes the matching Draw
        /// method throw when it dereferences that member.
        /// </summary>
        protected virtual ThemeData CreateThemeData()
        {
            return new ThemeData()
            {
                Button = this.CreateButtonData(),
                CheckBox = this.CreateCheckBoxData(),
                ControlText = this.CreateControlTextData(),
                GroupBox = this.CreateGroupBoxData(),
                RadioButton = this.CreateRadioButtonData(),
                TextBox = this.CreateTextBoxData()
            };
        }

        protected abstract ButtonThemeData CreateButtonData();

        protected abstract CheckBoxThemeData CreateCheckBoxData();

        protected abstract ControlTextThemeData CreateControlTextData();

        protected abstract GroupBoxThemeData CreateGroupBoxData();

        protected abstract RadioButtonThemeData CreateRadioButtonData();

        protected abstract TextBoxThemeData CreateTextBoxData();

        /// <summary>
        /// Only the first call for a given Name, across all instances, searches this assembly's
        /// manifest resources. A match is any resource name ending with ResourceName, and
        /// Array.Find takes the first such name in array order; if none matches, Find returns null
        /// and nothing is loaded.
        /// </summary>
        public virtual void LoadTheme()
        {
            if (BaseTheme.sLoadedThemes.TryAdd(this.Name, true))
            {
                var assembly = typeof(BaseTheme).Assembly;
                var resourceNames = assembly.GetManifestResourceNames();
                var resource = Array.Find(resourceNames, n => n.EndsWith(this.ResourceName));

                if (!string.IsNullOrWhiteSpace(resource))
                {
                    ThemeResolutionService.LoadPackageResource(resource);
                }
            }
        }

        /// <summary>
        /// An id missing from the lookup falls back to Color.HotPink instead of throwing.
        /// </summary>
        public virtual Color GetColorFor(ThemeColorId colorIdId)
        {
            Color color;
            if (this.mColorLookup.TryGetValue(colorIdId, out color))
            {
                return color;
            }

            return Color.HotPink;
        }

        /// <summary>
        /// Returns a new brush on every call, which the caller owns and must dispose. Only Disabled
        /// picks the disabled text color; every other state, including Hot, Pressed and Focused,
        /// uses the enabled one.
        /// </summary>
        private SolidBrush GetTextBrush(ControlState state)
        {
            return new SolidBrush(
                state == ControlState.Disabled ? this.mThemeData.ControlText.Disabled : this.mThemeData.ControlText.Enabled);
        }

        /// <summary>
        /// One flat color: only BackColor is set, and the other colors keep the FillElement
        /// defaults.
        /// </summary>
        protected static FillElement SolidFill(Color color)
        {
            return new FillElement()
            {
                BackColor = color,
                NumberOfColors = 1,
                IsGradient = false
            };
        }

        /// <summary>
        /// Two colors blended at GradientAngle 90, from BackColor to BackColor2; no gradient
        /// percentages are set for this case.
        /// </summary>
        protected static FillElement VerticalGradientFill(Color color1, Color color2)
        {
            return new FillElement()
            {
                BackColor = color1,
                BackColor2 = color2,
                GradientAngle = 90,
                NumberOfColors = 2,
                IsGradient = true
            };
        }

        /// <summary>
        /// GradientPercentage and GradientPercentage2 default to 0.5 and 2/3 (about 0.667) unless
        /// the caller passes both.
        /// </summary>
        protected static FillElement VerticalGradientFill(Color color1, Color color2, Color color3, float gradientPercent1 = 0.5f, float gradientPercent2 = (2f / 3))
        {
            return new FillElement()
            {
                BackColor = color1,
                BackColor2 = color2,
                BackColor3 = color3,
                GradientAngle = 90,
                GradientPercentage = gradientPercent1,
                GradientPercentage2 = gradientPercent2,
                IsGradient = true,
                NumberOfColors = 3
            };
        }

        /// <summary>
        /// Both percentages default to 0.5 here, unlike the three-color overload, whose second
        /// value defaults to 2/3.
        /// </summary>
        protected static FillElement VerticalGradientFill(Color color1, Color color2, Color color3, Color color4, float gradientPercent1 = 0.5f, float gradientPercent2 = 0.5f)
        {
            return new FillElement()
            {
                BackColor = color1,
                BackColor2 = color2,
                BackColor3 = color3,
                BackColor4 = color4,
                GradientAngle = 90,
                GradientPercentage = gradientPercent1,
                GradientPercentage2 = gradientPercent2,
                IsGradient = true,
                NumberOfColors = 4
            };
        }

        /// <summary>
        /// Only OuterColor is set, with IsOuterInner and IsGradient both false; width defaults to
        /// 1.
        /// </summary>
        protected static BorderElement SolidBorder(Color color, float width = 1)
        {
            return new BorderElement
            {
                OuterColor = color,
                IsGradient = false,
                IsOuterInner = false,
                Width = width
            };
        }

        /// <summary>
        /// Like SolidBorder, but this also sets InnerColor and turns IsOuterInner on.
        /// </summary>
        protected static BorderElement SolidInOutBorder(Color outer, Color inner, float width = 1)
        {
            return new BorderElement
            {
                OuterColor = outer,
                InnerColor = inner,
                IsGradient = false,
                IsOuterInner = true,
                Width = width
            };
        }

        /// <summary>
        /// Blends OuterColor into OuterColor2 at angle 90, the same angle the vertical fills use;
        /// no inner color is set.
        /// </summary>
        protected static BorderElement VerticalGradientBorder(Color color1, Color color2, float width = 1)
        {
            return new BorderElement
            {
                OuterColor = color1,
                OuterColor2 = color2,
                IsOuterInner = false,
                IsGradient = true,
                GradientAngle = 90,
                Width = width
            };
        }

        /// <summary>
        /// Strokes the outline as a rounded rectangle, then fills the header background and draws
        /// the text over it. The fill comes after the outline so it hides the part of the line
        /// behind the text. Spacing scales with the DPI ratio: at 144 DPI the ratio is 1.5,
        /// leftEdge becomes 12, topEdge 13 (13.5 truncated) and offsetEdges 3, while headerHeight
        /// stays 16.
        /// </summary>
        public virtual void DrawGroupBox(Graphics graphics, GroupBox groupbox, ControlState state)
        {
            float xDpiRatio = graphics.DpiX / 96;
            float yDpiRatio = graphics.DpiY / 96;
            int leftEdge = (int)(8f * xDpiRatio);
            int headerHeight = 16;
            int topEdge = (int)(9f * yDpiRatio);
            int offsetEdges = (int)(2f * yDpiRatio);
            // The width the header text may use, with leftEdge taken off each side: a 200-pixel
            // box at 96 DPI leaves 184.
            int textBoxWidth = (groupbox.Width - (leftEdge * 2));
            Color clientBackColor;
            Pen borderPen;
            // When disabled, the header background uses the theme's HeaderDisabled color instead
            // of the box's own BackColor, and the border switches to the disabled color.
            if (state != ControlState.Disabled)
            {
                clientBackColor = groupbox.BackColor;
                borderPen = new Pen(this.mThemeData.GroupBox.BorderEnabled);
            }
            else
            {
                clientBackColor = this.mThemeData.GroupBox.HeaderDisabled;
                borderPen = new Pen(this.mThemeData.GroupBox.BorderDisabled);
            }

            // This brush and the border pen are disposed when drawing ends.
            using (borderPen)
            using (SolidBrush fore = this.GetTextBrush(state))
            using (SolidBrush headerBackBrush = new SolidBrush(clientBackColor))
            using (StringFormat format = new StringFormat())
            {
                if (groupbox.ShowHeaderLine)
                {
                    Rectangle rect = groupbox.ClientRectangle;
                    // Moving the top edge down by topEdge makes the line pass behind the header
                    // text. OffsetHeader keeps that offset even when there is no text.
                    if (groupbox.OffsetHeader || !string.IsNullOrEmpty(groupbox.Text))
                    {
                        rect.Y += topEdge;
                        rect.Height -= topEdge;
                    }
                    // DrawPath strokes along the rectangle's edges, so shrinking it by one keeps
                    // the right and bottom lines inside the client area.
                    rect.Height -= 1;
                    rect.Width -= 1;

                    using (GraphicsPath path = ThemePainter.CreateRoundedRectanglePath(rect, 2.5f))
                    {
                        graphics.DrawPath(borderPen, path);
                    }
                }

                if (!string.IsNullOrEmpty(groupbox.Text))
                {
                    // The mnemonic underline follows the control's keyboard-cue setting, and text
                    // that does not fit is cut with an ellipsis.
                    format.HotkeyPrefix = groupbox.InternalShowKeyboardCues ? HotkeyPrefix.Show : HotkeyPrefix.Hide;
                    format.Trimming = StringTrimming.EllipsisCharacter;

                    var textSize = graphics.MeasureString(groupbox.Text, groupbox.Font);
                    var size = textSize.ToSize();
                    // The fill covers only the measured text: capped at textBoxWidth, two pixels
                    // narrower, and at least headerHeight tall. For example, text measuring 60x13
                    // in a 200-wide box at 96 DPI gives a 58x16 rectangle at (8, 2).
                    var groupRect = new Rectangle
                    {
                        X = groupbox.ClientRectangle.X + leftEdge,
                        Y = groupbox.ClientRectangle.Y + offsetEdges,
                        Width = Math.Min(size.Width, textBoxWidth) - 2,
                        Height = Math.Max(headerHeight, size.Height)
                    };

                    using (GraphicsPath gpHeader = ThemePainter.CreateRoundedRectanglePath(groupRect, 2.5f))
                    {
                        graphics.FillPath(headerBackBrush, gpHeader);

                        groupRect.Width = textBoxWidth; // reset the rect to the full box width
                        // Drawing into the widened rectangle means trimming applies only when the
                        // text is wider than textBoxWidth, not whenever it exceeds the filled
                        // area.
                        graphics.DrawString(groupbox.Text, groupbox.Font, fore, groupRect, format);
                    }
                }
            }
        }

        /// <summary>
        /// Paints the fill and then the border as a rounded rectangle, then the image and text
        /// placed by ButtonLayout, and finally a focus rectangle. Border and Fill are looked up
        /// with the possibly promoted state.
        /// </summary>
        public virtual void DrawButton(Graphics graphics, Button button, ControlState state)
        {
            var containsFocus = button.ContainsFocus;
            // Focus replaces only Normal; a focused button that is Hot, Pressed or Disabled keeps
            // that look.
            if (containsFocus && state == ControlState.Normal)
            {
                state = ControlState.Focused;
            }

            var buttonTheme = this.mThemeData.Button;

            var border = buttonTheme.Border[state];
            var fill = buttonTheme.Fill[state];

            using (var foreBrush = this.GetTextBrush(state))
            {
                var fillRect = button.ClientRectangle;
                // One pixel smaller so the border's right and bottom edges stay inside the
                // control.
                fillRect.Width--;
                fillRect.Height--;

                var elementRenderer = new ElementRenderer(graphics);
                elementRenderer.SetRadius(2.5f);

                using (var edit = graphics.BeginEdit())
                {
                    graphics.ConfigureForHighQuality();
                    elementRenderer.DrawRectangleFill(fill, fillRect);
                    elementRenderer.DrawRectangleBorder(border, fillRect);

                    var layoutData = ButtonLayout.CalculateLayout(button, graphics);

                    var image = button.Image;
                    if (image != null)
                    {
                        // Any exception while drawing the image is swallowed, so the text and
                        // focus rectangle still get painted.
                        try
                        {
                            var imageRect = layoutData.imageBounds;
                            var imageStart = layoutData.imageStart;

                            // The rectangle grows by one pixel and is moved one pixel right and
                            // down from the layout's image start. Only the disabled path draws
                            // into this rectangle; the enabled path draws at the image's own size
                            // from its top-left corner.
                            imageRect.Width++;
                            imageRect.Height++;

                            imageRect.X = imageStart.X + 1;
                            imageRect.Y = imageStart.Y + 1;

                            if (!button.Enabled)
                            {
                                elementRenderer.DrawImageDisabled(image, imageRect, button.BackColor, true);
                            }
                            else
                            {
                                graphics.DrawImage(image, imageRect.X, imageRect.Y, image.Width, image.Height);
                            }
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }

                    if (button.DrawText)
                    {
                        elementRenderer.DrawText(button.Text, button.Font, foreBrush, layoutData.textBounds,
                            button.TextAlign, button.TextWrap, button.UseMnemonic);
                    }
                }

                // Checked on the control rather than through state, so the focus rectangle appears
                // for a focused button in any state, such as Hot or Pressed.
                if (button.ContainsFocus)
                {
                    // Inset by two pixels per side. A button four pixels or less in either
                    // dimension gives an empty or negative rectangle, and then no focus is drawn.
                    var bounds = Rectangle.Inflate(button.ClientRectangle, -2, -2);
                    if (bounds.Width > 0 && bounds.Height > 0)
                    {
                        ControlPaint.DrawFocusRectangle(graphics, bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a 12-pixel box at the left, vertically centred, with its fill, an optional tick
        /// and its border, then the text 16 pixels in, then a focus rectangle.
        /// </summary>
        public virtual void DrawCheckBox(Graphics graphics, CheckBox checkBox, ControlState state)
        {
            var containsFocus = checkBox.ContainsFocus;
            // Unlike DrawButton, Focused maps back to Normal for the theme lookups, and focus
            // shows only as the dotted rectangle.
            if (state == ControlState.Focused)
            {
                state = ControlState.Normal;
                containsFocus = true;
            }

            var text = checkBox.Text;

            var bounds = new Rectangle(0, 0, checkBox.Width, checkBox.Height);
            var checkState = checkBox.CheckState;

            // Integer centring: a 17-pixel-high control gives 17 / 2 - 6 = 2, so the box spans
            // rows 2 to 13.
            var checkStart = (bounds.Y + bounds.Height) / 2 - CheckBoxSize / 2;
            var checkRect = new Rectangle(bounds.X + 1, checkStart, CheckBoxSize, CheckBoxSize);

            var elementRenderer = new ElementRenderer(graphics);

            var checkBoxTheme = this.mThemeData.CheckBox;

            elementRenderer.DrawRectangleFill(checkBoxTheme.Fill[state], checkRect);

            // Only Checked draws the tick; Indeterminate draws the same empty box as Unchecked.
            if (checkState == CheckState.Checked)
            {
                // The centre uses integer halves of the size, so a 12-pixel box at (1, 2) has its
                // centre at (7, 8).
                PointF start = new PointF(checkRect.Width / 2, checkRect.Height / 2);
                start.X += checkRect.X;
                start.Y += checkRect.Y;

                using (var edit = graphics.BeginEdit())
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    // Three copies of the same two-segment tick are stroked, each one pixel
                    // higher, giving a stroke about three pixels thick. With the centre at (7, 8),
                    // the first copy runs through (4, 9), (6, 11) and (10, 7).
                    for (int xPoint = 0; xPoint < 3; xPoint++)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            var points = new[]
                            {
                                new PointF(start.X - 3, start.Y + 1 - xPoint),
                                new PointF(start.X - 1, start.Y + 3 - xPoint),
                                new PointF(start.X + 3, start.Y - 1 - xPoint)
                            };

                            path.AddLines(points);
                            elementRenderer.DrawFillWithPen(checkBoxTheme.Glyph[state], path);
                        }
                    }
                }
            }

            // The border is drawn after the fill and the tick so it stays on top of both.
            elementRenderer.DrawRectangleBorder(checkBoxTheme.Border[state], checkRect);

            if (!string.IsNullOrEmpty(text))
            {
                // The text starts 16 pixels in, which leaves room for the box's one-pixel offset,
                // its 12-pixel width and a small gap.
                var textRect = bounds;
                textRect.X += 16;
                textRect.Width -= 16;

                using (var edit = graphics.BeginEdit())
                {
                    using (StringFormat format = ControlLayout.CreateStringFormat(checkBox.TextAlign, true, checkBox.UseMnemonic))
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                        // This text brush is disposed once the text is drawn.
                        using (SolidBrush textBrush = this.GetTextBrush(state))
                        {
                            graphics.DrawString(text, checkBox.Font, textBrush, textRect, format);
                        }
                    }
                }

                if (containsFocus)
                {
                    // The focus rectangle surrounds the whole text area, not just the measured
                    // text.
                    ControlPaint.DrawFocusRectangle(graphics, textRect);
                }
            }
            else if (containsFocus && checkBox.DrawFocusOnEmptyText)
            {
                // With no text, focus is drawn around the whole control only when
                // DrawFocusOnEmptyText is set; otherwise focus is not shown at all.
                ControlPaint.DrawFocusRectangle(graphics, bounds);
            }
        }

        /// <summary>
        /// Paints only the themed background and rounded border for the given state; no text is
        /// drawn here.
        /// </summary>
        public virtual void DrawTextBox(Graphics graphics, TextBox textBox, ControlState state)
        {
            var rect = textBox.ClientRectangle;
            rect.Width--;
            rect.Height--;

            using (var edit = graphics.BeginEdit())
            {
                var elementRenderer = new ElementRenderer(graphics);
                elementRenderer.SetRadius(2.5f);

                var fill = mThemeData.TextBox.Fill[state];
                var border = mThemeData.TextBox.Border[state];

                elementRenderer.DrawRectangleFill(fill, rect);
                elementRenderer.DrawRectangleBorder(border, rect);
            }
        }

        /// <summary>
        /// Uses the same layout as DrawCheckBox but with ellipses, the circle one pixel further
        /// right and the text one pixel lower. With no text, focus is not drawn at all.
        /// </summary>
        public virtual void DrawRadioButton(Graphics graphics, RadioButton radioButton, ControlState state)
        {
            var bounds = radioButton.ClientRectangle;
            var isChecked = radioButton.Checked;
            var text = radioButton.Text;

            var checkStart = (bounds.Y + bounds.Height) / 2 - RadioButtonSize / 2;
            var checkRect = new Rectangle(bounds.X + 2, checkStart, RadioButtonSize, RadioButtonSize);

            var containsFocus = radioButton.ContainsFocus;
            if (state == ControlState.Focused)
            {
                state = ControlState.Normal;
                containsFocus = true;
            }

            using (var edit = graphics.BeginEdit())
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                var radioButtonTheme = this.mThemeData.RadioButton;

                var elementRenderer = new ElementRenderer(graphics);
                elementRenderer.DrawEllipseFill(radioButtonTheme.Fill[state], checkRect);

                if (isChecked)
                {
                    // The dot is inset three pixels per side, so the 12-pixel circle holds a
                    // 6-pixel dot.
                    var innerRect = Rectangle.Inflate(checkRect, -3, -3);
                    elementRenderer.DrawEllipseFill(radioButtonTheme.Glyph[state], innerRect);
                }

                elementRenderer.DrawEllipseBorder(radioButtonTheme.Border[state], checkRect);

                if (!string.IsNullOrEmpty(text))
                {
                    var textRect = bounds;
                    textRect.X += 16;
                    textRect.Width -= 16;
                    textRect.Y += 1;
                    textRect.Height -= 1;


                    using (StringFormat format = ControlLayout.CreateStringFormat(radioButton.TextAlign, true, radioButton.UseMnemonic))
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                        using (SolidBrush textBrush = this.GetTextBrush(state))
                        {
                            graphics.DrawString(text, radioButton.Font, textBrush, textRect, format);
                        }
                    }

                    if (containsFocus)
                    {
                        ControlPaint.DrawFocusRectangle(graphics, textRect);
                    }
                }
            }
        }

        /// <summary>
        /// Only Focused, Hot and Pressed draw anything; other states leave the background
        /// unchanged. These colors are fixed here and do not come from the theme data.
        /// </summary>
        public virtual void DrawTreeNodeBackground(Graphics graphics, Rectangle bounds, ControlState state)
        {
            switch (state)
            {
                case ControlState.Focused:
                    {
                        var orangeBorderColor = Color.FromArgb(211, 132, 56);
                        ControlPaint.DrawBorder(graphics, bounds, orangeBorderColor, ButtonBorderStyle.Solid);
                        break;
                    }
                case ControlState.Hot:
                    {
                        var lighterOrangeBorderColor = Color.FromArgb(244, 183, 104);
                        using (var lighterOrangeBrush = new SolidBrush(Color.FromArgb(253, 253, 221)))
                        {
                            // The fill comes first so the border drawn next stays visible on top
                            // of it.
                            graphics.FillRectangle(lighterOrangeBrush, bounds);
                            ControlPaint.DrawBorder(graphics, bounds, lighterOrangeBorderColor, ButtonBorderStyle.Solid);
                        }
                    }
                    break;
                case ControlState.Pressed:
                    {
                        var upperGradientColor = Color.FromArgb(255, 241, 196);
                        var lowerGradientColor = Color.FromArgb(255, 229, 159);
                        var endGradientColor = Color.FromArgb(255, 248, 207);
                        var colors = new[]
                        {
                            upperGradientColor,
                            lowerGradientColor,
                            endGradientColor
                        };

                        var positions = new float[]
                        {
                            0.0f,
                            0.5f,
                            1.0f
                        };

                        // A vertical three-stop gradient at positions 0, 0.5 and 1, followed by
                        // the same border as Focused.
                        ThemePainter.FillGradientRectangle(graphics, bounds, colors, positions, GradientStyles.Linear, 90, 0.5f,
                            1f);

                        var orangeBorderColor = Color.FromArgb(211, 132, 56);
                        ControlPaint.DrawBorder(graphics, bounds, orangeBorderColor, ButtonBorderStyle.Solid);
                    }
                    break;
            }
        }
    }
}
