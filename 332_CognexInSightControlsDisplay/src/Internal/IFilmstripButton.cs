/*
 * Abstracts a filmstrip button so callers can place and size it, set its images, text, font and
 * tooltip, and respond to clicks and check changes without using a concrete control. Bottom and
 * Right are read-only, so position and size go through Top, Left, Width and Height.
 * SyncButtonChecked takes the expected check state, and UpdateImage refreshes the image.
 */
using System;

using System.Drawing;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFilmstripButton
    {
        int Top { get; set; }

        int Bottom { get; }

        int Left { get; set; }

        int Right { get; }

        int Width { get; set; }

        int Height { get; set; }

        Image Image { get; set; }

        Image DisabledImage { get; set; }

        string Tooltip { get; set; }

        bool Visible { get; set; }

        bool Checked { get; set; }

        bool Toggle { get; set; }

        event EventHandler CheckedChanged;

        void Dispose();

        bool CheckOnClick { get; set; }

        bool Enabled { get; set; }

        string Text { get; set; }

        Font Font { get; set; }

        object Tag { get; set; }

        event EventHandler Click;

        void SyncButtonChecked(bool expectedCheckState);
        void UpdateImage();
    }
}
