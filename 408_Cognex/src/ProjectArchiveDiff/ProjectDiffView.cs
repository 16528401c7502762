/*
 * Builds a list of differences between two project archives by loading each side's job files (.iwf
 * and .jbf) and tool blocks, then comparing them. The constructor runs everything: it loads the
 * left project, then the right one, and records each load failure as a message. It then compares
 * files by name and content hash, producing line-mode text diffs, and compares tool blocks by name
 * through reflection record trees. A failed tool load still lets the comparison run: that side
 * contributes an empty tool list, so the other side's tools show up as added or removed. DiffNodes
 * holds the file diffs first, followed by the tool diffs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.IO;
using System.Text;

using Cognex.Diff.UI;
using DiffMatchPatch;

using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;

using Cognex.ServiceLocator;

using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.ProjectDiff;
using ToolblockLoaders; // the tool block loader (ToolBlockExtractor in this generation)
using ToolGroupUtilities; // the file hash and name helpers (FileDiffHelper in this generation)

namespace ProjectArchiveDiff
{
	internal class ProjectDiffView
	{
		private readonly List<DiffNode> _diffNodes;

		private List<String> _messages;

		internal ProjectDiffView(string leftPath, string rightPath, ProgressReporter reporter)
		{
			_diffNodes = new List<DiffNode>();
			_messages = new List<string>();

			List<CogToolBlock> toolList1;
			List<SourceFile> jobList1;
			Encoding encoding;
			String errorMessage;
			// The same encoding variable is passed to both calls, so the value later given to
			// DiffCompareFiles is the one read for the right project.
			LoadProject(reporter, leftPath, out toolList1, out jobList1, out encoding, out errorMessage);

			// LoadProject sets errorMessage to an empty string and replaces it only when tool
			// loading throws, so a non-empty value means that side's tool list is empty.
			if (errorMessage.Length > 0)
			{
				GetErrors().Add("The left project is not usable: " + errorMessage);
			}

			List<CogToolBlock> toolList2;
			List<SourceFile> jobList2;
			LoadProject(reporter, rightPath, out toolList2, out jobList2, out encoding, out errorMessage);

			if (errorMessage.Length > 0)
			{
				GetErrors().Add("The right project is not usable: " + errorMessage);
			}

			List<DiffNode> fileDiffs = DiffCompareFiles(jobList1, jobList2, encoding);
			List<DiffNode> toolDiffs = CompareTools(toolList1, toolList2);

			// DiffNodes is the fileDiffs list itself, so AddRange appends the tool diffs into that
			// same list.
			DiffNodes = fileDiffs;
			DiffNodes.AddRange(toolDiffs);
		}

		public List<String> GetErrors()
		{
			return _messages;
		}

		public List<DiffNode> DiffNodes { get; private set; }

		/// <summary>
		/// Recolors every descendant at any depth but not the record passed in, so callers set the
		/// root's BackColor separately.
		/// </summary>
		private void SetChildrenColor(ReflectionRecord reflectionRecord, Brush color)
		{
			foreach (ReflectionRecord reflectionRecord1 in reflectionRecord.Nodes)
			{
				reflectionRecord1.BackColor = color;
				SetChildrenColor(reflectionRecord1, color);
			}
		}

		/// <summary>
		/// File collection runs before the try block, so an exception from the reader or the
		/// collector is not caught here and leaves the constructor. Only the tool block loading
		/// falls back to an empty list and an error message.
		/// </summary>
		private void LoadProject(ProgressReporter reporter, string path, out List<CogToolBlock> toolList, out List<SourceFile> jobList, out Encoding encoding, out string errorMessage)
		{
			var fileReader = new TextFileReader(path, null);
			var collector = new FileCollector(fileReader);
			jobList = collector.CollectFiles(new List<string> { ".iwf", ".jbf" });
			encoding = fileReader.Encoding;
			errorMessage = "";

			try
			{
				reporter.Load(path);

				// The project source is read only after reporter.Load(path) has run for this path.
				var extractor = new ToolblockLoader(Locator.Current.GetInstance<IProjectSource>().Current as ZipProject,
					Path.GetDirectoryName(path));
				toolList = extractor.LoadToolblocks();
			}
			catch (Exception exception)
			{
				errorMessage = exception.Message;
				toolList = new List<CogToolBlock>();
			}
			finally
			{
				// A failed reporter.Load leaves the host unloaded.
				if (Cognex.Designer.VisionPro.Common.BootStrapper.IsInitialized)
				{
					reporter.Write();
				}
			}
		}

		/// <summary>
		/// Files are matched by ordinal, case-sensitive name, and FirstOrDefault takes the first
		/// match when names repeat. For example, with left {a, b} and right {b, c}, where b is
		/// identical on both sides, the result is a removed and then c added.
		/// </summary>
		private List<DiffNode> DiffCompareFiles(List<SourceFile> leftJobList, List<SourceFile> rightJobList, Encoding encoding)
		{
			var diffList = new List<DiffNode>();
			var diff = new diff_match_patch();
			foreach (var job1 in leftJobList)
			{
				var job = job1;

				var job2 = rightJobList.FirstOrDefault(f => string.Compare(f.Name, job.Name, StringComparison.Ordinal) == 0);

				if (job2 != null)
				{
					// Line diffs are computed only when the hashes differ, so files with matching
					// content produce no node.
					if (ToolUtilities.HashDiffers(job.GetFileContent(), job2.GetFileContent(), encoding))
					{
						List<Diff> diffHTML = diff.diff_lineMode(job.GetFileContent(), job2.GetFileContent());
						var diffData = new DiffFile { Name = job.Name, Data = diffHTML };
						var node = new DiffNode(ToolUtilities.GetLastPathSegment(job.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemChanged, diffData, DiffItemType.FileDiff, job.Path);

						diffList.Add(node);
					}

					continue;
				}

				// A left-only file is diffed against an empty string, so its whole content shows
				// as deleted.
				List<Diff> diffHTML1 = diff.diff_lineMode(job.GetFileContent(), "");
				var diffData1 = new DiffFile { Name = job.Name, Data = diffHTML1 };
				var node1 = new DiffNode(ToolUtilities.GetLastPathSegment(job.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved, diffData1, DiffItemType.FileDiff, job.Path);
				diffList.Add(node1);
			}

			foreach (var job1 in rightJobList)
			{
				var job = job1;
				bool hasJob = leftJobList.FirstOrDefault(f => string.Compare(f.Name, job.Name, StringComparison.Ordinal) == 0) != null;
				if (!hasJob)
				{
					// A right-only file is diffed from an empty string, so its whole content shows
					// as inserted.
					List<Diff> diffHtml = diff.diff_lineMode("", job.GetFileContent());
					var diffData = new DiffFile { Name = job.Name, Data = diffHtml };
					var node = new DiffNode(ToolUtilities.GetLastPathSegment(job.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemAdded, diffData, DiffItemType.FileDiff, job.Path);
					diffList.Add(node);
				}
			}

			return diffList;
		}

		/// <summary>
		/// Tool blocks are paired by Name using ordinal string equality. Each node is given "Right"
		/// as its path, whatever its diff action.
		/// </summary>
		private List<DiffNode> CompareTools(List<CogToolBlock> leftToolList, List<CogToolBlock> rightToolList)
		{
			var diffList = new List<DiffNode>();
			string rightPath = "Right";
			foreach (var tool in leftToolList)
			{
				var secondElement = rightToolList.FirstOrDefault(t => t.Name == tool.Name);

				if (secondElement != null)
				{
					var firstRecord = new ReflectionRecord(tool.Name, tool, true, null, true);
					var secondRecord = new ReflectionRecord(secondElement.Name, secondElement, true, null, false);

					ReflectionRecord.Diff(firstRecord, secondRecord);

					// The display text is cut at the first underscore, so "Blob_12" becomes
					// "Blob".
					firstRecord.Text = firstRecord.Text.Substring(0, firstRecord.Text.IndexOf("_"));
					secondRecord.Text = secondRecord.Text.Substring(0, secondRecord.Text.IndexOf("_"));
					ReflectionRecord.ReflectionRecordDiffAction recordDiffAction = ReflectionRecord.ReflectionRecordDiffAction.DiffNone;
					// A pair counts as changed when anything below the root differs or the root
					// itself is marked changed. Unchanged pairs add no node.
					if (firstRecord.ChangeBelow || firstRecord.DiffAction == ReflectionRecord.ReflectionRecordDiffAction.ItemChanged)
					{
						recordDiffAction = ReflectionRecord.ReflectionRecordDiffAction.ItemChanged;
					}
					if (recordDiffAction == ReflectionRecord.ReflectionRecordDiffAction.ItemChanged)
					{
						var node = new DiffNode(firstRecord.Text, recordDiffAction, new DiffTree(tool.Name, firstRecord, secondRecord), DiffItemType.TreeDiff, rightPath);
						diffList.Add(node);
					}
				}
				else
				{
					var firstRecord = new ReflectionRecord(tool.Name, tool, false, null, true);
					firstRecord.Text = firstRecord.Text.Substring(0, firstRecord.Text.IndexOf("_"));
					firstRecord.BackColor = DiffColor.RemoveColor;
					// A "-" record with no object stands in for the side that lacks the tool.
					var secondRecord = new ReflectionRecord("-", null, false, null, false);
					SetChildrenColor(firstRecord, DiffColor.RemoveColor);

					var node = new DiffNode(firstRecord.Text, ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved, new DiffTree(tool.Name, firstRecord, secondRecord), DiffItemType.TreeDiff, rightPath);
					diffList.Add(node);
				}
			}

			foreach (var tool in rightToolList)
			{
				var secondElement = leftToolList.FirstOrDefault(t => t.Name == tool.Name);
				if (secondElement == null)
				{
					var firstRecord = new ReflectionRecord(tool.Name, tool, false, null, false);
					firstRecord.Text = firstRecord.Text.Substring(0, firstRecord.Text.IndexOf("_"));
					firstRecord.BackColor = DiffColor.AddColor;
					SetChildrenColor(firstRecord, DiffColor.AddColor);
					firstRecord.DiffAction = ReflectionRecord.ReflectionRecordDiffAction.ItemAdded;

					var secondRecord = new ReflectionRecord("-", null, false, null, false);

					// For an added tool the placeholder goes first and the real record second, the
					// reverse of the removed case, so the tool appears on the right side of the
					// tree.
					var node = new DiffNode(firstRecord.Text, firstRecord.DiffAction, new DiffTree(tool.Name, secondRecord, firstRecord), DiffItemType.TreeDiff, rightPath);
					diffList.Add(node);
				}
			}
			return diffList;
		}
	}
}
