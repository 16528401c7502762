using System;
using System.Diagnostics.CodeAnalysis;

using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// Block that represents a Comment in the sequence flow.
    /// </summary>
    [DisplayName(typeof(Resources), "Note")]
    [Description(typeof(Resources), "ASequenceItemWhichAllowsAddingCommentsToThe")]
    [Category(typeof(Resources), "Structure", "Structure")]
    [TypeName("Note")]
    public class Note : Block
    {
        /// <summary>
        /// Occurs when the <see cref="Note.Comment"/> property is changed. 
        /// </summary>
        public event EventHandler? CommentChanged;

        /// <summary>
        /// Gets or sets the comment that is entered by the user.
        /// </summary>
        [Saved]
        public override string? Comment
        {
            get
            {
                return base.Comment;
            }
            set
            {
                // The base value is stored first, so handlers that read Comment see the new text.
                base.Comment = value;
                // The event is raised on every set, even when the new value equals the old one.
                this.OnCommentChanged(EventArgs.Empty);
            }
        }

        /// <inheritdoc />
        protected override void ExecuteSequence()
        {
            // This block doesn't implement any code execution.
        }

        /// <summary>
        /// Raises the <see cref="CommentChanged"/> event. 
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "By convention, CommentChanged event can be triggered with a null EventArgs and null event handlers.")]
        protected virtual void OnCommentChanged(EventArgs e)
        {
            // The null check lets the event be raised safely when nobody has subscribed.
            this.CommentChanged?.Invoke(this, e);
        }
    }
}
