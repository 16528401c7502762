using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Cognex.Telvaren;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Named Snippets are <see cref="EasyBuilderSnippet"/> objects which are named
    /// by the user but are not programmable by the user.
    /// </summary>
    public class EasyBuilderNamedSnippet : EasyBuilderSnippet
    {
        /// <summary>
        /// The tag of the Name cell.
        /// </summary>
        protected internal const string NameTag = "Name";

        /// <summary>
        /// The tag of the results order cell.
        /// </summary>
        protected internal const string ResultsOrderTag = "ResultsOrder";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ezSystem">
        /// The <see cref="EasyBuilderSystem"/> object associated with this Snippet.
        /// </param>
        /// <param name="cellRange">
        /// The <see cref="SolmetorCellRange"/> object associated with this Snippet.
        /// </param>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "nameCell", Justification = "Isp namespace is being deprecated")]
        internal EasyBuilderNamedSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {
        }

        /// <summary>
        /// Returns a valid Snippet name equal to or derived from the given string.
        /// </summary>
        /// <param name="name">The desired Snippet name.</param>
        /// <returns>A valid cell name, possibly derived from the given string.</returns>
        public static string GetValidName(string name)
        {
            // Remove illegal characters (Cognex7 only allows letters, digits, spaces, and underscores).
            IEnumerable<char> selectorExpression = from ch in name
                                                   where char.IsLetterOrDigit(ch) || char.IsWhiteSpace(ch) || ch == '_'
                                                   select char.IsWhiteSpace(ch) ? '_' : ch;
            // Whitespace becomes an underscore and every other disallowed character is dropped;
            // e.g. "My Tool #1" gives "My_Tool_1". A string with only disallowed characters yields
            // an empty name.
            char[] chars = selectorExpression.ToArray();
            return new string(chars);
        }

        /// <summary>
        /// Gets and sets the Name cell location.
        /// </summary>
        public SolmetorCellLocation NameLocation
        {
            get
            {
                return this.mNameLocation;
            }

            set
            {
                this.mNameLocation = value;
            }
        }

        /// <summary>
        /// Gets and sets the Name string value of the Snippet.
        /// </summary>
        public string Name
        {
            [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "Cognex.InSight.SolmetorCellSettingException.#ctor(System.String,System.Exception)", Justification = "Effectively nothing we can do about this here.")]
            get
            {
                string name = string.Empty;

                // An unset location or missing results gives an empty name rather than an
                // exception.
                if (!this.mNameLocation.IsValid || this.mEasyBuilderSystem.InSight.Results == null)
                {
                    return name;
                }

                SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results.Cells;
                // A cell of any other type at the location is treated as having no name.
                SolmetorCellEditString nameCell = cells[this.mNameLocation] as SolmetorCellEditString;
                if (nameCell != null)
                {
                    name = nameCell.Text;
                }

                return name;
            }

            set
            {
                if (this.mNameLocation.IsValid)
                {
                    // The old name is read before writing so the rename can be reported against
                    // what the cell held.
                    string proposedName = value;
                    string oldName = this.Name;
                    bool writeSucceeded = false;
                    try
                    {
                        SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results.Cells;
                        SolmetorCellEditString nameCell = cells[this.mNameLocation] as SolmetorCellEditString;
                        if (nameCell != null)
                        {
                            // The write goes through the camera by location; the cell lookup only
                            // confirms an editable string cell is there.
                            this.mEasyBuilderSystem.InSight.SetString(this.mNameLocation, proposedName);
                            writeSucceeded = true;
                        }
                    }
                    catch (SolmetorCellProtectionException)
                    {
                    }
                    catch (SolmetorCommunicationException)
                    {
                    }

                    string actualName = writeSucceeded ? proposedName : oldName;
                    // Rename handling always runs, even when the write failed, with the tag
                    // refresh passed as a callback for the system to run.
                    this.mEasyBuilderSystem.ApplyToolNameChange(oldName, actualName, this.UpdateSymbolicTags);
                }
            }
        }

        /// <summary>
        /// Gets the protection setting of the Snippet's Name cell.
        /// </summary>
        public bool NameIsProtected
        {
            get
            {
                bool result = false;
                // Reports true only when the Name cell exists and its protection state is
                // Unlocked; an unset location gives false.
                if (this.NameLocation.IsValid)
                {
                    SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCell nameCell = cells[this.NameLocation];
                    if (nameCell != null)
                    {
                        SolmetorCellIPProtection cip = nameCell.ProtectionState;
                        if (cip == SolmetorCellIPProtection.TemporaryEdit)
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Update the symbolic tags for the Snippet.  Call the derived class's overrideable
        /// <see cref="GetSignals(EasyBuilderSignals, SignalOptions)"/> to get the list of tags.
        /// </summary>
        /// <param name="force">Passed on when setting each symbolic tag.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Isp namespace is being deprecated")]
        public void UpdateSymbolicTags(bool force)
        {
            using (SolmetorTrace.EasyBuilder.Snippet.TraceFunction("EasyBuilderNamedSnippet.UpdateSymbolicTags"))
            {
                // Results are refreshed first so the cells and signal locations match the camera's
                // current state before tags are written.
                this.mEasyBuilderSystem.UpdateResults();

                SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results.Cells;
                SolmetorIspClient isp = this.mEasyBuilderSystem.InSight.GetInternalIsp();

                EasyBuilderSignals requestedSignals = new EasyBuilderSignals(this.mEasyBuilderSystem);
                EasyBuilderSignals signals = this.GetSignals(requestedSignals, SignalOptions.All);
                foreach (EasyBuilderSignal signal in signals.Signals)
                {
                    string name = signal.Name;
                    SolmetorCellLocation location = signal.CellLocation;
                    SolmetorCell cell = cells[location];

                    // Each label is made communication-safe before use, and the same converted
                    // text is passed twice to SetSymbolicTag.
                    name = EasyBuilderSystem.ConvertLabelForComm(name);
                    this.mEasyBuilderSystem.SetSymbolicTag(location, name, name, force);
                }
            }
        }

        /// <summary>
        /// Derived classes must override this function to define the symbolic tags
        /// managed by their <see cref="UpdateSymbolicTags"/> function.
        /// </summary>
        /// <param name="signals">Implement <see cref="EasyBuilderSignals.AddSignal"/> to append
        /// your signal with the appropriate flags.</param>
        /// <param name="options">The signal flags which the caller desires. This function need
        /// not filter to just these flags, as the caller will dedupe anyway, but if computation
        /// is necessary to determine these, then you may wish to honor those which have been requested.</param>
        /// <returns>'signals' for convenience; or your replacement object.</returns>
        internal virtual EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            // The base snippet adds no signals, so UpdateSymbolicTags writes no tags unless a
            // derived class overrides this.
            return signals;
        }

        /// <summary>
        /// Reflects this object's NameLocation variable.
        /// </summary>
        private SolmetorCellLocation mNameLocation = SolmetorCellLocation.Invalid;
    }
}
