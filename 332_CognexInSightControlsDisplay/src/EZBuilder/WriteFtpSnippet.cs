/*
 * Snippet that keeps a WriteFTP formula in its write cell, built from the system-wide FTP settings
 * snippet and from this snippet's own cells. InsertSnippet first checks that the WriteFtp function
 * exists, then inserts the named template. UpdateExpression assembles the formula and writes it
 * only when it differs from the current one. GetSignals adds the enabled, file name and file path
 * cells to a signal list when all signals are requested.
 */
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class WriteFtpSnippet : WriteFileSnippet
    {
        /// <summary>
        /// Quoted literal used for host, user and password in place of the settings cell references
        /// during unit testing.
        /// </summary>
        private const string DefaultFtpSettings = "\"default\"";

        public WriteFtpSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {
        }

        public static WriteFtpSnippet InsertSnippet(EasyBuilderSystem system, string name)
        {
            // The support check comes before insertion, so an unsupported sensor raises
            // NotSupportedException and no snippet is inserted.
            if (!IsFtpSupported(system))
            {
                throw new NotSupportedException(String.Format("{0} is not supported on this sensor.", nameof(WriteFtpSnippet)));
            }
            // The cast throws InvalidCastException if the inserted snippet is not a
            // WriteFtpSnippet.
            return (WriteFtpSnippet)system.InsertNamedSnippet("EasyBuilder\\WriteFtp.cxd", name);
        }

        public static bool IsFtpSupported(EasyBuilderSystem system)
        {
            return system.FunctionExists("WriteFtp");
        }

        public override void UpdateExpression()
        {
            try
            {
                // Nothing is built when the write cell location is invalid or Results is null.
                if (mWriteFunctionLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    FtpSettingsSnippet writeFtpSettingsSnippet = mEasyBuilderSystem.WriteFtpSettings;
                    // Without an FTP settings snippet, the existing formula is left as it is.
                    if (writeFtpSettingsSnippet != null)
                    {
                        string host = DefaultFtpSettings;
                        string user = DefaultFtpSettings;
                        string password = DefaultFtpSettings;
                        
                        // Under unit testing the settings lookups are skipped, so host, user and
                        // password each stay the quoted default literal.
                        if (!ProgrammingEnvironment.IsUnitTesting)
                        {
                            host = writeFtpSettingsSnippet.GetHostNameLocation(Device).ToString(true, true);
                            user = writeFtpSettingsSnippet.GetUserNameLocation(Device).ToString(true, true);
                            password = writeFtpSettingsSnippet.GetPasswordLocation(Device).ToString(true, true);
                        }   

                        // Make sure FilePath always reflects the UI (for backwards compatibility).
                        UpdateFilePath();

                        // The actual file name cell is used when valid; otherwise the file name
                        // cell is used.
                        string fileName = (mActualFileNameLocation.IsValid ? mActualFileNameLocation : mFileNameLocation).ToString(true, true);
                        string fileType = mFileTypeValueLocation.ToString(true, true);
                        string fileContents = mFileContentsLocation.ToString(true, true);
                        string writeType = mWriteTypeValueLocation.ToString(true, true);

                        // Arguments follow $A$0 in a fixed order: host, user, password, file name,
                        // file type, contents, write type. Reordering the variables here changes
                        // which value WriteFTP receives in each position.
                        var expression = String.Format("WriteFTP($A$0,{0},{1},{2},{3},{4},{5},{6})", host, user, password, fileName, fileType, fileContents,writeType);
                        // Comparing with the current expression first avoids rewriting an
                        // unchanged formula.
                        if (!string.Equals(expression, mEasyBuilderSystem.GetCellExpression(mWriteFunctionLocation)))
                        {
                            mEasyBuilderSystem.SetExpression(mWriteFunctionLocation, expression, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as critical and not rethrown to the caller.
                SolmetorTrace.LogCritical(ex, nameof(UpdateExpression));
            }
        }

        internal override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            // For any other option, the list is returned unchanged.
            if (options == SignalOptions.All)
            {
                var editCells = new[] {
                            new EditCellLocation(mEnabledLocation, true, false),
                            new EditCellLocation(mFileNameLocation, true, true) };
                foreach (var editCell in editCells)
                {
                    // Cells absent from the results come back null and are skipped.
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[editCell.CellLocation];
                    if (cell != null)
                    {
                        // Each signal is labelled with the system's edit-cell label for that
                        // cell's location.
                        signals.Add(Name, mEasyBuilderSystem.GetEditCellLabel(cell.Location, true), cell.Location);
                    }
                }

                // The file path signal uses a fixed label: "File_Path" when EnglishOnlyTags is
                // set, otherwise the localized resource text.
                if (mFilePathLocation.IsValid)
                {
                    // We don't support signal configuration of this file path cell - it should never have a C# formula.
                    signals.Add(Name, mEasyBuilderSystem.EnglishOnlyTags ? "File_Path" : InSightDisplay.ToolFilePath, mFilePathLocation);
                }
            }

            // The same list that was passed in is returned, with any additions.
            return signals;
        }
    }
}
