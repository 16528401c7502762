using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.ViewModels;
using Xunit;

namespace Tests.SupportUtility
{
    public class SupportReportTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "SupportReport-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void GatheringRunsTheActionsAndWritesTheReportArchive()
        {
            var staging = new DirectoryInfo(Path.Combine(folder, "staging"));
            var report = new FileInfo(Path.Combine(folder, "report.supportInfo"));
            // Only the actions of no product (and of the designer) run: no device is chosen.
            var gather = new GatherReportInformationViewModel(staging, new ActionParameters(null), new ConfigurationSettings { Category = Category.Cdvp });

            gather.GatherReportInformationCommand.Invoke().Wait();

            Assert.True(gather.Completed.Result);
            Assert.NotEmpty(gather.Results);
            gather.WriteReportToFile(report, new ReportManifest { CompanyName = "Test" });
            using (var zip = ZipFile.OpenRead(report.FullName))
            {
                var names = zip.Entries.Select(e => e.FullName.Replace('\\', '/')).ToArray();
                Assert.Contains("info.log", names);
                Assert.Contains("problem_info.json", names);
                Assert.Contains("directory_app.txt", names);
                using (var log = new StreamReader(zip.GetEntry("info.log").Open()))
                    Assert.Contains("ListCurrentProgramDirectoryAction`: Executed action without error", log.ReadToEnd());
            }
        }
    }
}
