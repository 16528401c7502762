using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Represents an HMI element in memory.
    /// </summary>
    public interface IElement : IRectangle, IApplicationComponent, IProjectComponent
    {
        /// <summary>
        /// When false, data bindings on the element are not applied.
        /// </summary>
        bool BindingsEnabled { get; set; }
        FrameworkElement Content { get; }
        bool Enabled { get; }
        /// <summary>
        /// Indicates that the element should not be resized (usful to set uniform squre, circle, etc.)
        /// </summary>
        bool IsArranged { get; }

        bool IsContainer { get; }
        bool IsGrouped { get; set; }
        bool IsLocked { get; set; }
        /// <summary>
        /// Indicates that the element supports being rotated
        /// </summary>
        bool RotationSupported { get; }
        ScriptObjectCollection ScriptHandler { get; }
        /// <summary>
        /// The Z Order of the element on the page.
        /// </summary>
        int ZOrder { get; set; }
        
        /// <summary>
        /// The designMode flag lets one element act differently in the designer and at runtime.
        /// </summary>
        void Disable(bool designMode);
        void Enable(bool designMode);
        void Focus();
        
        /// <summary>
        /// Bounds are returned as a Rect, in the same units as the IRectangle members.
        /// </summary>
        Rect GetBounds();

        /// <summary>
        /// Called before the element is shown so it can set up its content.
        /// </summary>
        void Prepare();
    }
}
