using System;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks;

/// <summary>
///     A note application(block) which allows the user to add comments.
///     The comment can be displayed in the designer.
/// </summary>
[TypeName("Note")]
[Category(typeof(Resources), "Structure", "Structure")]
[DisplayName(typeof(Resources), "Note")]
[Description(typeof(Resources), "ASequenceItemWhichAllowsAddingCommentsToThe")]
public class Note : Block
{
        /// <summary>
        ///     Gets or sets the comment.
        /// </summary>
        [Saved]
        public override string Comment
        {
            get
            {
                return base.Comment;
            }

            set
            {
                base.Comment = value;
                // The event is raised after the base stores the value, so handlers read the new
                // comment. It fires on every set, even when the text is unchanged.
                this.OnCommentChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Empty, notes are not part of the execution chain.
        /// </summary>
        protected override void ExecuteSequence()
        {
        }

        /// <summary>
        ///     Triggers the CommentChanged event.
        /// </summary>
        /// <param name="e"> The event data. </param>
        protected virtual void OnCommentChanged(EventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = this.CommentChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region Comments

        public event EventHandler CommentChanged;

        #endregion
}
