/*
 * Declares a tag extension that applies unconditionally and builds its one field definition in a
 * static constructor.
 */
using Cognex.Designer.Core.Tags.Internal.Extensions;
using System;

namespace TagExtensions
{
    /// <summary>
    /// Tag extension that adds a boolean audit event field to every tag.
    /// </summary>
    partial class BooleanTagExtension : Cognex.Designer.Core.Tags.Internal.Extensions.TagExtension
    {
        #region Public Methods

        /// <inheritdoc/>
        public override Boolean AppliesTo(Cognex.Designer.Core.Tags.Internal.IMemoryTag o)
        {
            // Accepts any tag without inspecting it.
            return true;
        }
        /// <inheritdoc/>
        public override Boolean AppliesToAll()
        {
            return true;
        }

        #endregion Public Methods
        #region Internal ctor's

        /// <summary>
        /// Runs once per type before first use, so one field definition is shared by every
        /// instance.
        /// </summary>
        static BooleanTagExtension()
        {
            Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField field;

            field = new Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField();

            field.Category = "Routing Helper Fields";
            field.Name = "AuditEventEnabled";
            field.DataType = typeof(Boolean);
            field.DefaultValue = false;

            // Assigned only after all properties are set, so AuditField never exposes a partly
            // configured field.
            AuditField = field;
        }

        #endregion Internal ctor's
    }
}
