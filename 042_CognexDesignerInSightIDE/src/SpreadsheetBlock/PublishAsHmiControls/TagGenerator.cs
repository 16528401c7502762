using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.ServiceLocator;
using System;
using System.Linq;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls
{
    /// <summary>
    /// Provides functionality for generating tags used by controls that are generated
    /// from a selection of Cells in the Spreadsheet tool block.
    /// </summary>
    public class TagGenerator
    {
        /// <summary>
        /// The reference to the current tool block that the generator is servicing.
        /// </summary>
        private readonly InSightToolBlock _toolBlock;

        /// <summary>
        /// The tag container to store tags within.
        /// </summary>
        private readonly MemoryTagService _tagContainer;

        /// <summary>
        /// Gets a tag to be associated with the specified pin.
        /// </summary>
        /// <param name="pin"> The pin whose value will be monitored by or updated
        ///   by the controls that the tag will be associated with. </param>
        /// <param name="defaultValue"> The generated tag's default value. </param>
        /// <returns> The associated tag.  If a matching tag cannot be found, one
        ///   will be generated and returned. </returns>
        /// <remarks>
        /// Generated tags are named after the base tag name of the pin.  If that
        /// name is already taken by a tag that cannot be reused, a number is
        /// appended to it until a usable name is found.
        ///
        /// If a matching tag already exists, it will be reused.
        /// </remarks>
        public Cognex.Designer.Implementation.Tags.MemoryTag GetTag(
            Cognex.Designer.Sequences.Pin pin,
            object defaultValue)
        {
            // A tag already bound to this pin is kept only if it still matches a fresh template
            // for the pin, so a pin whose type changed gets a new tag instead of keeping an
            // incompatible one.
            MemoryTag tg = tagForAssignedSpreadsheetPin(pin);

            if (tg == null)                 // Not already bound to the pin
            {
                int tick = 0;
                string idn = GetBaseTagName(pin.Name);

                tg = findAvailableName(pin, idn);

                // Numbering starts at 1 and climbs until a free or reusable name is found, e.g.
                // base "Pin" then "Pin1", "Pin2". The loop has no upper bound; it ends because a
                // name not yet in the container is always accepted.
                while (tg == null)          // Name taken, try the next one
                {
                    tick++;
                    // The number is appended straight to the base name with no separator.
                    idn = GetBaseTagName(pin.Name) + tick;
                    tg = findAvailableName(pin, idn);
                }
            }

            // The caller's default value overrides the one set from the pin type, for reused tags
            // as well as new ones.
            tg.DefaultValue = defaultValue;
            return tg;
        }

        public string GetBaseTagName(string name)
        {
            return _toolBlock.TraceID(name);
        }

        #region Tag Finding/Generation

        /// <summary>
        /// Reuses or generates a tag with the given name and binds the specified pin to it.
        /// </summary>
        /// <param name="a"> The pin bound to the tag. </param>
        /// <param name="name"> The tag's name. </param>
        /// <returns> The tag with the specified name found or generated for the
        ///   given pin, or null if a tag with that name exists but cannot be
        ///   reused. </returns>
        MemoryTag findAvailableName(Pin a, string name)
        {
            MemoryTag tg = null;
            // The template is built before the lookup because it serves both as the tag to add and
            // as the pattern an existing tag must match.
            MemoryTag template = newTagForPin(a, name);
            MemoryTag existing = findTagWithName(name);

            if (existing == null)
            {
                // No tag with this name yet, add the generated one.
                _tagContainer.AddChild(template);
                // Binding uses the template's name, which is the requested name passed in as the
                // tag address.
                AssignPinHelper.ToTag(a, template.Name);
                tg = template;
            }
            else if (matchesTagTemplate(existing, template) &&
                     findPinForTag(existing) == null)
            {
                // The tag matches and isn't bound to another pin, reuse it.
                AssignPinHelper.ToTag(a, existing.Name);
                tg = existing;
            }

            return tg;
        }

        /// <summary>
        /// Searches for a tag that is already bound to the specified pin and still
        /// matches the pin's requirements.
        /// </summary>
        /// <param name="a"> The pin bound to the tag. </param>
        /// <returns> The tag bound to the given pin, or null if no such tag
        ///   exists or it no longer matches the pin. </returns>
        MemoryTag tagForAssignedSpreadsheetPin(Pin a)
        {
            MemoryTag b = null, c, d;

            c = findTagForPin(a);

            if (c == null)
                return b;

            // The template reuses the found tag's own name so that only the compared properties,
            // not the name, decide the match.
            d = newTagForPin(a, c.Name);

            if (matchesTagTemplate(c, d))
                b = c;

            return b;
        }

        /// <summary>
        /// Finds the tag that is bound to the specified pin.
        /// </summary>
        /// <param name="a"> The pin to search for. </param>
        /// <returns> The tag bound to the pin, or null if there is none. </returns>
        MemoryTag findTagForPin(Pin a)
        {
            // Pins are compared by reference, so an equal but distinct pin object does not count
            // as bound. Each tag triggers a scan of all block pins, so the cost grows with tags
            // times pins.
            return _tagContainer.GetAll<MemoryTag>().FirstOrDefault(t => ReferenceEquals(a, findPinForTag(t)));
        }

        /// <summary>
        /// Searches for a tag with the specified name.
        /// </summary>
        /// <param name="b"> The name of the tag to search for. </param>
        /// <returns> The tag with the specified name.
        ///   If no such tag can be found, then null is returned. </returns>
        MemoryTag findTagWithName(string b)
        {
            return _tagContainer.GetAll<MemoryTag>().FirstOrDefault(t => t.Name == b);
        }

        /// <summary>
        /// Finds the tool block pin that has the specified tag assigned.
        /// </summary>
        /// <param name="a"> The tag to search for. </param>
        /// <returns> The pin to which the given tag has been bound.  If no
        ///   matching pin exists, then null is returned. </returns>
        Pin findPinForTag(MemoryTag a)
        {
            // A pin counts as bound to a tag when its operation's display name equals the tag
            // name; inputs are searched before outputs and the first match wins. Pins without an
            // operation are never bound.
            return ((Block)_toolBlock).Inputs.Concat(
                ((Block)_toolBlock).Outputs).Select(p => p.Value)
                    .FirstOrDefault(p => p.Operation != null && p.Operation.DisplayName == a.Name);
        }

        /// <summary>
        /// Generates a new tag for the specified pin with the specified name.
        /// </summary>
        /// <param name="a"> The pin to generate a tag for. </param>
        /// <param name="b"> The name of the tag to generate. </param>
        /// <returns> A memory tag meeting the given requirements. </returns>
        MemoryTag newTagForPin(Pin a, string b)
        {
            // The type default is only a placeholder; the pin's current value is applied below and
            // GetTag later replaces the default value.
            object nv = TypeHelper.GenerateDefaultValueForType(a.Type);

            MemoryTag tag = new MemoryTag(Locator.Current.GetInstanceOrDefault<IMemoryTagResolver>())
            {
                Address          = b,                    // Set tag name
                Comment          = "",                   // Set tag comment
                TagDataType      = a.Type,               // Set the data type
                DefaultValue     = nv,                   // Set a default value
                IsTagReadOnly    = false,                // Not read-only
                SelectedPath     = "",                   // Set the tag path
                IsPersistent     = false                 // Set as not persistent.
            };

            // Seeding the tag with the pin's current value lets controls show it before the first
            // update.
            tag.SetValue(a.Value);                       // Set the recent value

            return tag;
        }

        /// <summary>
        /// Determines whether the specified template matches a tag.
        /// </summary>
        /// <param name="a"> The tag to test for content. </param>
        /// <param name="b"> The template to test against. </param>
        /// <returns> True if the tag's comment, data type, read-only state, path and
        ///   persistence match the template, such that the tag can be reused. </returns>
        bool matchesTagTemplate(MemoryTag a, MemoryTag b)
        {
            // Check for high-level issues
            if (a == null ||                         // Tag doesn't exist
                b == null ||                         // Template doesn't exist
                !compareTagProperty(a.Comment, b.Comment) ||// Comment doesn't match
                a.TagDataType != b.TagDataType ||    // Data type differs
                a.IsTagReadOnly != b.IsTagReadOnly)  // Different read-only state
                return false;

            // Path and comment treat null and empty as equal, since the template always uses an
            // empty string but stored tags may hold null.
            if (!compareTagProperty(a.SelectedPath, b.SelectedPath)) // The path differs
                return false;

            return a.IsPersistent == b.IsPersistent;  // Persistent flag
        }

        /// <summary>
        /// Two null-or-empty strings are equal; otherwise ordinal equality applies, so case
        /// differences count as a mismatch.
        /// </summary>
        bool compareTagProperty(string a, string b) =>
            string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b) || a == b;

        #endregion
    }
}
