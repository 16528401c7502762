using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Cognex.SupportUtility.Actions;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Utility;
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
        public void TheLicenceServicePagesAreDownloadedIntoTheReportFolder()
        {
            // The licence service's two diagnosis pages, served on its port on loopback.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:22352/");
            listener.Start();
            var serving = Task.Run(() =>
            {
                for (var i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes("page " + context.Request.Url.AbsolutePath);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });

            try
            {
                using (var responder = new ActionsResponder(Directory.CreateDirectory(folder), new ActionParameters(null)))
                    Assert.False(new RetrieveCodeMeterLogsAction().PerformAction(responder).Result.Error);
                Assert.True(serving.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                listener.Close();
            }

            Assert.Equal("page /diagnosis/events.html", File.ReadAllText(Path.Combine(folder, "logs", "codemeter", "events.html")));
            Assert.Equal("page /container.html", File.ReadAllText(Path.Combine(folder, "logs", "codemeter", "container.html")));
            Assert.Contains("Downloading http://localhost:22352/container.html", File.ReadAllText(Path.Combine(folder, "info.log")));
        }

        [Fact]
        public void AMachineWithoutTheFramework4KeyIsReportedAsNotInstalled()
        {
            using (var responder = new ActionsResponder(Directory.CreateDirectory(folder), new ActionParameters(null)))
                Assert.False(new LogNetFrameworkAction().PerformAction(responder).Result.Error);

            Assert.Contains("Not Installed", File.ReadAllText(Path.Combine(folder, "installed_dotnetframeworks.json")));
        }

        [Fact]
        public void ACopyWithoutSubdirectoriesTakesOnlyTheTopFiles()
        {
            var source = Directory.CreateDirectory(Path.Combine(folder, "source"));
            File.WriteAllText(Path.Combine(source.FullName, "top.log"), "top");
            File.WriteAllText(Path.Combine(source.CreateSubdirectory("sub").FullName, "sub.log"), "sub");

            using (var responder = new ActionsResponder(Directory.CreateDirectory(Path.Combine(folder, "report")), new ActionParameters(null)))
                Assert.Equal(1, responder.CopyFilesFromDirectory(source, "logs", includeSubdirectories: false).Result);

            Assert.False(File.Exists(Path.Combine(folder, "report", "logs", "sub.log")));
        }

        [Fact]
        public void TheFirstLineIsIndentedLikeTheOthers()
        {
            var text = new StringWriter();
            var writer = new IndentAwareTextWriter(text);
            using (writer.Indent())
                writer.Write("a\nb\n");

            Assert.Equal("  a\n  b\n", text.ToString());
        }
    }
}
