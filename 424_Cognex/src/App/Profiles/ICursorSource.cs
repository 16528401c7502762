using System;

namespace App.Profiles
{
    /// <summary>
    /// A view that reports where the pointer is over its plot (the cursor read-outs subscribe to it; no part holds
    /// the interface): handlers added here are called when the pointer enters or moves, with the source as sender.
    /// </summary>
    internal interface ICursorSource
    {
        void AddMouseEntered(EventHandler handler);

        void AddMouseMoved(EventHandler handler);

        /// <summary>The pointer's position in plot coordinates.</summary>
        double GetPositionX();

        double GetPositionY();
    }
}
