/*
 * Builds an IseJob from a job text stream by reading it line by line through IseJobStream. Each
 * line is treated as a cell line (location, state, expression), a file tag starting with an
 * apostrophe, or a standalone function such as SetCellName or SetTagToCell; anything else is kept
 * verbatim in ExtraLines. A binary block that follows a line is consumed by whichever handler owns
 * that line. Order matters: SetCellName, SetTagTo and pass/fail lines act only on cells already
 * added to the sheet, and SetTagToJob marks only cells named by an earlier SetCellName. The
 * private fields hold per-read state and are cleared when Read returns or throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Cognex.InSight.Job.Common;
using Cognex.InSight.Job.Common.EasyView;
using Cognex.InSight.Job.Ise.CellData;
using Cognex.InSight.Job.Ise.Tags;

namespace Cognex.InSight.Job.Ise
{
    public class IseJobReader
    {
        /// <summary>
        /// Each VERSION pattern is anchored at both ends, so a line matches at most one of them:
        /// number with firmware and model, number with firmware only, or number alone.
        /// </summary>
        private static readonly Regex FullJobVersion = new Regex(@"^'VERSION:\s+([0-9]+) \[([^]]+)\] \[([^]]+)\]\s*$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex MediumJobVersion = new Regex(@"^'VERSION:\s+([0-9]+) \[([^]]+)\]\s*$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex LightJobVersion = new Regex(@"^'VERSION:\s+([0-9]+)\s*$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Bit values tested against the SetCellName flags argument, so several of them can be set
        /// in one number.
        /// </summary>
        [Flags]
        private enum CellNameWatchMode
        {
            None = 0,
            IfChanged = 1,
            Always = 2,
            Disabled = 4,
            Audit = 8
        }

        private IseJobStream _stream;
        private IseJob _job;

        private IseSheet _sheet;
        /// <summary>
        /// _currentCell is the cell that a stray binary block is attached to. _Read clears it for
        /// every non-binary line, so a block attaches only when it directly follows the cell's own
        /// line or its SetCellName line.
        /// </summary>
        private IseCell _currentCell;
        private CellLocation _currentCellLocation;
        /// <summary>
        /// Maps cell names from SetCellName to their cells, so that ConvertSetTagToJob can find the
        /// cells that EasyView items refer to by name.
        /// </summary>
        private Dictionary<string, IseCell> _symTagToCells;

        /// <summary>
        /// Called from Read's finally block, so the reader can be used again after a success or
        /// after an exception.
        /// </summary>
        private void Reset()
        {
            _stream = null;
            _job = null;
            _sheet = null;
            _currentCell = null;
            _currentCellLocation = CellLocation.Invalid;
            _symTagToCells = null;
        }

        public IseJob Read(string filename)
        {
            using (var stream = File.OpenRead(filename))
                return Read(stream);
        }

        /// <summary>
        /// Sets up a fresh stream, job and name map, then runs _Read. A job is returned only when
        /// the whole stream parses; any JobLoadException or JobEncryptedException propagates after
        /// Reset.
        /// </summary>
        public IseJob Read(Stream stream)
        {
            try
            {
                _stream = new IseJobStream(stream);
                _job = new IseJob();
                _symTagToCells = new Dictionary<string, IseCell>();

                _Read();

                return _job;
            }
            finally
            {
                Reset();
            }
        }

        private void _Read()
        {
            // _sheet aliases the job's own sheet, so every cell added during the read ends up in
            // the returned job.
            _sheet = _job.Sheet;
            _currentCell = null;
            _currentCellLocation = CellLocation.Invalid;

            while (!_stream.Eof)
            {
                bool isBin;
                var line = _stream.ReadLine(out isBin);
                // ReadLine skips blank lines itself, so an empty string only comes back at end of
                // stream.
                if (line.Length == 0)
                    continue;

                if (isBin)
                {
                    // The block must be consumed here, directly after its header line. Saved keeps
                    // a block that ConvertExpression already stored and takes this one only when
                    // none was stored.
                    var bytes = _stream.ReadBinBlock();
                    if (_currentCell != null)
                    {
                        Console.WriteLine("Unknown binary block attached to " + _currentCell.Expression);
                        _currentCell.Saved = _currentCell.Saved ?? bytes;
                    }
                    else
                    {
                        Console.WriteLine("Unknown binary block that cannot be attached to a cell!");
                    }

                    continue;
                }

                _currentCell = null;

                // A line could resemble: 1,2 normal POSE_ANGLE_DEGREES((51,21), 0, 0)
                //                    or: 1,2 normal {0,8,0,0,} POSE_ANGLE_DEGREES((51,21), 0, 0)
                const int MAX_SPLIT_NUM = 4;
                // The split stops at four parts, so everything after the third space stays in
                // parts[3]. For example, '1,2 normal POSE_ANGLE_DEGREES((51,21), 0, 0)' gives
                // '1,2', 'normal', 'POSE_ANGLE_DEGREES((51,21),' and '0, 0)', and
                // ConvertExpression joins the last two back together.
                var parts = line.Split(new[] {' '}, MAX_SPLIT_NUM);

                _currentCellLocation = new CellLocation(parts[0]);
                // A valid location plus at least a state and an expression makes a cell line.
                // Otherwise a leading apostrophe marks a file tag, and anything else is tried as a
                // standalone function before being kept verbatim.
                if (parts.Length >= 3 && _currentCellLocation.IsValid)
                {
                    // A cell expression
                    _currentCell = ConvertExpression(parts);
                }
                else if (line.StartsWith("'"))
                {
                    ProcessFileTag(line);
                }
                else if (!TryProcessStandaloneFunction(line))
                {
                    // It seems they need to be somewhat well formed to actually run on the camera... For the time being we're 
                    // going to be a bit more lenient and just putting all the lines we don't understand into a bucket that we'll spit
                    // back out on job save.
                    _job.ExtraLines.Add(line);
                }
            }
        }

        /// <summary>
        /// VERSION lines fill the job's version fields. Any of the three lock prefixes stops the
        /// load with JobEncryptedException, and every other tag is only logged to the console. All
        /// of these prefix checks are case-sensitive.
        /// </summary>
        private void ProcessFileTag(string line)
        {
            if (line.StartsWith("'VERSION"))
            {
                ParseJobVersion(line);
            }
            else if (line.StartsWith("'FAST_ENCRYPT_LOCKED:") || line.StartsWith("'IPPROTLOCKED") ||
                     line.StartsWith("'LOCKED"))
            {
                throw new JobEncryptedException();
            }
            else
            {
                Console.WriteLine("Skipping file tag: " + line);
            }
        }

        /// <summary>
        /// Tries the full, medium and light patterns in turn and fills as many fields as the match
        /// carries. For example, 'VERSION: 12 [a] [b] (with its leading apostrophe) sets JobVersion
        /// to 12, firmware to a and model to b. A VERSION line that fits none of the patterns
        /// throws.
        /// </summary>
        protected void ParseJobVersion(string line)
        {
            var fullMatch = FullJobVersion.Match(line);
            if (fullMatch.Success)
            {
                _job.JobVersion = int.Parse(fullMatch.Groups[1].Value);
                _job.CameraFirmwareVersion = fullMatch.Groups[2].Value;
                _job.CameraModel = fullMatch.Groups[3].Value;
                return;
            }

            var mediumMatch = MediumJobVersion.Match(line);
            if (mediumMatch.Success)
            {
                _job.JobVersion = int.Parse(mediumMatch.Groups[1].Value);
                _job.CameraFirmwareVersion = mediumMatch.Groups[2].Value;
                return;
            }

            var lightMatch = LightJobVersion.Match(line);
            if (!lightMatch.Success)
                throw new JobLoadException("Failed to properly parse the version string!");

            _job.JobVersion = int.Parse(lightMatch.Groups[1].Value);
        }

        /// <summary>
        /// Builds a cell from the split parts and adds it to the sheet under its location. When the
        /// third part starts with '{', it is layout text and parts[3] alone is the expression;
        /// otherwise parts[2] and parts[3] are joined again with the space the split removed. If
        /// the expression's function has a registered converter, the value comes from the binary
        /// block on the next line or, for a legacy converter, from the layout text.
        /// </summary>
        protected IseCell ConvertExpression(string[] parts)
        {
            var cell = new IseCell(_currentCellLocation);
            var cellState = parts[1];

            string weirdLayoutText = null;
            string expression;
            if (parts[2].StartsWith("{"))
            {
                weirdLayoutText = parts[2];
                expression = parts[3]; // A little bit of a hack...we only expect this to occur on non-expression text cells...
            }
            else
            {
                expression = parts[2];
                if (parts.Length > 3)
                    expression += " " + parts[3];
            }

            // Converters are keyed by lower-case function name. A function with no converter
            // leaves Value unset and reads no block here, so a block that follows is attached
            // later by _Read.
            if (BasicExpressionParser.TryParseFunction(expression, out var fn, out List<string> _) && CellDataConverters.Converters.TryGetValue(fn.ToLower(), out var converter))
            {
                // NextLineIsBinary stashes the line it peeks at, so a next line that is not binary
                // is still handed to _Read on its next ReadLine.
                if (_stream.NextLineIsBinary())
                {
                    var cellData = _stream.ExplicitReadBin();
                    // Saved keeps the raw bytes exactly as read, next to the decoded Value.
                    cell.Saved = cellData;

                    using (var stream = new MemoryStream(cellData, 0, cellData.Length, false, true))
                    using (var reader = new BinaryReader(stream, Encoding.ASCII))
                    {
                        cell.Value = converter.Read(reader);
                    }
                }
                else if (converter is ILegacyCellDataConverter legacyCellDataConverter && weirdLayoutText != null)
                {
                    // This is so old it's crazy...This metadata is in the cell lines...
                    cell.Value = legacyCellDataConverter.ReadLegacyDataString(weirdLayoutText);
                }
            }

            cell.CellState = cellState;
            cell.Expression = expression;

            // Later SetCellName and SetTagTo lines find cells only through this location key, so
            // they affect only cells added before them.
            _sheet.Cells.Add(cell.Location, cell);
            return cell;
        }

        /// <summary>
        /// Dispatches on the function name, case-insensitively. It returns false for unrecognised
        /// names and for lines the expression parser rejects, so the caller stores those in
        /// ExtraLines. Only SetCellName sets _currentCell.
        /// </summary>
        private bool TryProcessStandaloneFunction(string line)
        {
            if (!BasicExpressionParser.TryParseFunction(line, out var fnName, out List<string> fnArgs))
                return false;

            switch (fnName.ToLowerInvariant())
            {
                case "setcellname":
                    _currentCell = ConvertSetCellName(fnName, fnArgs);
                    break;
                case "settagtocell":
                case "settagtocol":
                case "settagtorow":
                case "settagtosheet":
                    ConvertSetTagTo(fnName, fnArgs);
                    break;
                case "settagtojob":
                    ConvertSetTagToJob();
                    break;
                case "setoverallpassfail":
                    ConvertSetOverallPassFail(fnArgs);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a cell range for the SetTagTo variant, reads the cell tag block that must follow,
        /// and copies its comment and EasyBuilder tag onto each existing cell in the range. A null
        /// in the tag set leaves the cell's current value, and cells not yet in the sheet are not
        /// touched.
        /// </summary>
        protected void ConvertSetTagTo(string fnName, IReadOnlyList<string> args)
        {
            CellLocation cellStart;
            CellLocation cellEnd;

            switch (fnName.ToLowerInvariant())
            {
                case "settagtocol":
                case "settagtorow":
                case "settagtocell":
                    if (args.Count != 2)
                        throw new JobLoadException($"{fnName} had {args.Count} arguments (expected 2)");

                    // Parse args
                    cellStart = new CellLocation(args[0]);
                    cellEnd = new CellLocation(args[1]);
                    break;
                case "settagtosheet":
                    // This is the default
                    cellStart = new CellLocation(0, 0);
                    cellEnd = new CellLocation(16383, 32766);
                    break;
                default:
                    throw new JobLoadException($"Unknown SetCellTo`X` variant `{fnName}`!");
            }

            if (!cellStart.IsValid || !cellEnd.IsValid)
                throw new JobLoadException("Failed to parse the cell range for SetTagTo`X`!");

            // SetTagToCol keeps the end column and moves the end row to 32766. SetTagToRow keeps
            // the end row and moves the end column to 16383. SetTagToCell uses its two arguments
            // as given, and SetTagToSheet already spans (0,0) to (16383,32766).
            switch (fnName.ToLowerInvariant())
            {
                case "settagtocol":
                    cellEnd = new CellLocation(cellEnd.Column, 32766);
                    break;
                case "settagtorow":
                    cellEnd = new CellLocation(16383, cellEnd.Row);
                    break;
                case "settagtosheet":
                    // Do nothing since we set the default above
                    break;
                case "settagtocell":
                    // cellStart and cellEnd should be the same
                    break;
            }

            // Read binary cell tags
            var tagData = _stream.ExplicitReadBin();
            // The tag block is required, because ExplicitReadBin throws when the next line is not
            // binary. If AllTags is null, the update is skipped without an error.
            var tagReader = TagReader.Read(tagData);
            var cellTags = tagReader.AllTags;

            if (cellTags != null)
            {
                if (cellTags.TagType != TagType.CellTags)
                    throw new JobLoadException("Expected cell tags in a SetTagTo`X` block!");

                PerformOperationOnCellRange(cellStart, cellEnd, cell =>
                {
                    cell.Comment = cellTags.Comment ?? cell.Comment;
                    cell.EasyBuilderTag = cellTags.EasyBuilderTag ?? cell.EasyBuilderTag;
                });
            }
        }

        /// <summary>
        /// For a single-cell range this is a direct lookup that does nothing when the cell is
        /// missing. A larger range scans every sheet cell once and tests its location against the
        /// range, so the cost grows with the sheet size rather than the range size.
        /// </summary>
        private void PerformOperationOnCellRange(CellLocation start, CellLocation end, Action<IseCell> action)
        {
            if (start == end)
            {
                // This is *much* faster than looping over every cell to produce the same effect....
                if (_sheet.Cells.TryGetValue(start, out var theCell))
                {
                    action(theCell);
                }
            }
            else
            {
                var cellRange = new CellRange(start, end);
                foreach (var cellKvp in _sheet.Cells)
                {
                    var cell = cellKvp.Value;
                    if (cellRange.Contains(cellKvp.Key))
                        action(cell);
                }
            }
        }

        /// <summary>
        /// Expects a location, a quoted name, a flags number and optionally a fourth argument, and
        /// the target cell must already exist in the sheet. The name argument loses its first and
        /// last characters, so a name written as "Part" with its quotes becomes Part.
        /// </summary>
        protected IseCell ConvertSetCellName(string fnName, IReadOnlyList<string> args)
        {
            if (args.Count < 3 || args.Count > 4)
                throw new JobLoadException($"{fnName} had {args.Count} arguments (expected 3 or 4)");

            var cellLocation = new CellLocation(args[0]);
            if (!cellLocation.IsValid)
                throw new JobLoadException("A SetCellName location was invalid!");

            if (!int.TryParse(args[2], out var flag))
                throw new JobLoadException("SetCellName flags were invalid!");

            if (!_sheet.Cells.TryGetValue(cellLocation, out var cell))
                throw new JobLoadException("Failed to parse a SetCellName!");

            // The name of the cell is formatted like '"name"' where "name" is the actual name and the apostrophe characters are... I don't know...
            cell.Name = args[1].Substring(1, args[1].Length - 2);

            // Flags 9 (Audit 8 plus IfChanged 1) turn on both AuditTagOn and OpcTagOn. Flags 4
            // turn on neither, because only the Audit, IfChanged and Always bits are tested.
            cell.AuditTagOn = (flag & (int)CellNameWatchMode.Audit) != 0;

            // Neither of these values seem to be what we'd expect based on the UI... I know, right?
            cell.OpcTagOn = ((flag & (int)CellNameWatchMode.IfChanged) | (flag & (int)CellNameWatchMode.Always)) != 0;

            // Dictionary.Add throws when the name is already present, so two SetCellName lines
            // with the same name stop the load.
            _symTagToCells.Add(cell.Name, cell);
            return cell;
        }

        /// <summary>
        /// Reads the job tag block that must follow SetTagToJob and builds the EasyView table from
        /// its Views entry. It then sets EasyViewTagOn on each named cell that a data item points
        /// at; cells named after this line are not marked.
        /// </summary>
        protected void ConvertSetTagToJob()
        {
            var tags = TagReader.Read(_stream.ExplicitReadBin());
            var jobTags = tags.AllTags;

            if (jobTags.TagType != TagType.JobTags)
                throw new JobLoadException("Expected Job tags after SetTagToJob()!");

            ParseEasyViewItems(jobTags);

            if (_job.EasyViewTable != null)
            {
                // Enable viewable tag for EasyView cells
                foreach (var item in _job.EasyViewTable.Items)
                {
                    if (item is EasyViewDataItem dataItem && _symTagToCells.TryGetValue(dataItem.CellName, out var cell))
                    {
                        cell.EasyViewTagOn = true;
                    }
                }
            }
        }

        /// <summary>
        /// Scans the Views strings in order and skips any that fail to parse as XML or whose Editor
        /// attribute does not start with EasyViewEditor. A matching view replaces EasyViewTable. If
        /// that view has no EasyViewItems group, the table stays empty and the scan moves on;
        /// otherwise its items are added and the scan stops.
        /// </summary>
        private void ParseEasyViewItems(TagSet tags)
        {
            var viewXmlTag = tags.Get<StringArrayTag>("Views");
            if (viewXmlTag == null)
                return;

            foreach (var viewXml in viewXmlTag.Array)
            {
                try
                {
                    var xmlRoot = XDocument.Parse(viewXml).Root;
                    if (xmlRoot == null)
                        continue;

                    if (!xmlRoot.Attributes("Editor").Any(x => x.Value.StartsWith("EasyViewEditor")))
                        continue;

                    _job.EasyViewTable = new EasyViewTable();

                    var easyViewItemsGroup = xmlRoot.Descendants().FirstOrDefault(el => el.Attribute("Name")?.Value?.Equals("EasyViewItems") == true);
                    if (easyViewItemsGroup == null)
                        continue;

                    // An item with Content becomes a data item, an item with only a Caption
                    // becomes a label, and an item with neither is dropped. IsReadOnly is true
                    // only for the exact text True.
                    foreach (var easyViewItem in easyViewItemsGroup.Elements())
                    {
                        var content = easyViewItem.Attribute("Content")?.Value;
                        var caption = easyViewItem.Attribute("Caption")?.Value;
                        var isReadOnly = easyViewItem.Attribute("IsReadOnly")?.Value == "True";

                        // For example, '{Binding Path=System.Tools.Width}' loses its closing
                        // brace, matches the first candidate and yields Width. The longer
                        // System.Tools. prefix is tried first because System. would also match and
                        // leave Tools.Width. Content that matches neither prefix adds no item.
                        if (content != null)
                        {
                            // Slice off the trailing '}'
                            content = content.Substring(0, content.Length - 1);

                            // Parse out the `Path` component,
                            const string angleBinding      = "{Binding Path=";
                            const string systemPrefix      = "System.Tools.";
                            const string shortSystemPrefix = "System.";
                            string[] candidates = 
                            {
                                $"{angleBinding}{systemPrefix}", 
                                $"{angleBinding}{shortSystemPrefix}"
                            };

                            foreach (var candidate in candidates)
                            {
                                if (content.StartsWith(candidate))
                                {
                                    content = content.Substring(candidate.Length);
                                    _job.EasyViewTable.Items.Add(new EasyViewDataItem(caption, content, isReadOnly));
                                    break;
                                }
                            }
                        }
                        else if (caption != null)
                        {
                            _job.EasyViewTable.Items.Add(new EasyViewLabelItem(caption));
                        }
                    }
                }
                catch (XmlException)
                {
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Reads the pass/fail cell from a hex word address and six result statuses, and stores
        /// them as the job's PassFailSettings. Arguments after the seventh are ignored.
        /// </summary>
        protected void ConvertSetOverallPassFail(List<string> args)
        {
            // Format:
            // SETOVERALLPASSFAIL(max_cell_word_address, cat_x, case_y, case_0, case_pos, case_error, case_struct)
            // SETOVERALLPASSFAIL(1a1dffff, 000001f4, 00000096, 000001f4, 000000c8, 00000096, 0000006e)
            // SETOVERALLPASSFAIL("max_cell_word_address, cat_x, case_y, case_0, case_pos, case_error, case_struct")
            // SETOVERALLPASSFAIL("1a1dffff, 000001f4, 00000096, 000001f4, 000000c8, 00000096, 0000006e")
            // SETOVERALLPASSFAIL("1b1dffff, 000001f4, 00000096, 000001f4, 000000c8, 00000096, 0000006e, 30100000367C")

            if (args.Count < 7)
                throw new JobLoadException($"SetOverallPassFail had {args.Count} arguments (expected >= 7)");

            // The high 16 bits give the column and the low 16 bits give the row. For example,
            // 1a1dffff yields column 0x1A1D (6685) and row 0xFFFF (65535), and a row of 65535
            // leaves PassFailSettings as it was.
            var wordAddress = Convert.ToInt32(args[0], 16);
            var column = wordAddress >> 16 & 0xFFFF;
            var row = wordAddress & 0xFFFF;

            if (row == 65535)
                return;

            var cellLocation = new CellLocation(column, row);

            // Arguments 1 to 6 map in order to the negative, zero, positive, position, error and
            // struct outcomes.
            var negative = ConvertPassFailStatus(args[1]);
            var zero = ConvertPassFailStatus(args[2]);
            var positive = ConvertPassFailStatus(args[3]);
            var position = ConvertPassFailStatus(args[4]);
            var error = ConvertPassFailStatus(args[5]);
            var @struct = ConvertPassFailStatus(args[6]);

            var passFailSettings = new IsePassFailSettings(cellLocation, negative, zero, positive, position, error, @struct);
            _job.PassFailSettings = passFailSettings;
        }

        /// <summary>
        /// Parses the text as a base-10 integer and accepts it only if it is a defined
        /// IsePassFailResultStatus value. Text that is not a decimal number makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private IsePassFailResultStatus ConvertPassFailStatus(string v)
        {
            var value = Convert.ToInt32(v);
            if (!Enum.IsDefined(typeof(IsePassFailResultStatus), value))
                throw new JobLoadException($"The value {value} is undefined for a pass/fail result!");

            return (IsePassFailResultStatus)value;
        }
    }
}
