/*
 * Abstract base for button color sets: subclasses supply the normal, hover and click brushes,
 * while the base supplies fixed gray brushes for the disabled state. It also provides channel
 * arithmetic that keeps alpha and clamps each RGB value to the 0 to 255 range instead of wrapping.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.HMI.Controls.Properties;

namespace Cognex.Designer.HMI.Controls.Internal
{
    public abstract class ButtonBrush : NotifyObject
    {
        #region Abstract Methods

        public abstract Brush BackgroundBrush { get; }
        public abstract Brush ClickBrush { get; }
        public abstract Brush HoverBrush { get; }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Both disabled getters build a new brush on every read rather than returning a shared
        /// instance.
        /// </summary>
        public virtual Brush DisabledBorderBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(255, 173, 178, 181));
            }
        }

        public virtual Brush DisabledBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(255, 244, 244, 244));
            }
        }

        #endregion

        #region Color Math Methods

        /// <summary>
        /// Applies a separate amount to each of red, green and blue; a negative amount brightens
        /// that channel.
        /// </summary>
        protected Color Substract(Color c, int r, int g, int b)
        {
            return Color.FromArgb(c.A, Substract(c.R, r), Substract(c.G, g), Substract(c.B, b));
        }

        protected Color Substract(Color b, byte toRemove)
        {
            return Color.FromArgb(b.A, Substract(b.R, toRemove), Substract(b.G, toRemove), Substract(b.B, toRemove));
        }

        protected byte Substract(byte b, int toRemove)
        {
            if (toRemove < 0)
            {
                // A negative amount means add: removing -11 from 250 gives 261, which is then
                // clamped to 255.
                int toAdd = b - toRemove;

                if (toAdd <= 255)
                    return (byte)toAdd;
                else
                    return 255;
            }

            return Substract(b, (byte)toRemove);
        }

        protected byte Substract(byte b, byte toRemove)
        {
            // Clamps at zero instead of wrapping, so 5 minus 9 yields 0.
            if (toRemove > b)
                return 0;

            return (byte)(b - toRemove);
        }

        #endregion
    }
}
