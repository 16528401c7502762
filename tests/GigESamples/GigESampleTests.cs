using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests.GigESamples
{
    public class GigESampleTests
    {
        // Parts 386 and 447: with no GigE camera (the camera stand-in's setting names none) each sample says so and
        // waits for a key before it ends.
        [Theory]
        [InlineData("TriggerEx")]
        [InlineData("GigEGrabEx")]
        public void WithoutACameraItSaysSoAndEndsOnAKey(string exe)
        {
            using (var sample = ProgramRunner.Start(exe, terminal: true, environment: ("GIGE_CAMERAS", "")))
            {
                Assert.Contains("Exception thrown Cannot find any GigE camera", OutputToKey(sample));
            }
        }

        // With a grey (Mono8) and a colour (RGB8) camera named, each sample saves ten frames of each camera as
        // INDEX-FRAME.bmp at the camera's size: TriggerEx's grey FIFOs (Line0 triggers) grey images of both, GigEGrabEx's
        // colour FIFOs (free-running) the colour camera's frames in colour; the pattern moves from frame to frame.
        [Theory]
        [InlineData("TriggerEx", false)]
        [InlineData("GigEGrabEx", true)]
        public void WithTwoCamerasItSavesTenFramesOfEach(string exe, bool colour)
        {
            string dir = Path.Combine(Path.GetTempPath(), exe + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var sample = ProgramRunner.Start(exe, terminal: true, workingDirectory: dir, environment: ("GIGE_CAMERAS", "Cam1:Mono8:32x24;Cam2:RGB8:40x30")))
                {
                    Assert.DoesNotContain("Exception", OutputToKey(sample));
                }
                for (int camera = 0; camera < 2; camera++)
                {
                    Color first = Color.Empty;
                    for (int frame = 0; frame < 10; frame++)
                    {
                        using (var bitmap = new Bitmap(Path.Combine(dir, camera + "-" + frame + ".bmp")))
                        {
                            Assert.Equal(camera == 0 ? new Size(32, 24) : new Size(40, 30), bitmap.Size);
                            bool grey = true;
                            for (int y = 0; y < bitmap.Height; y++)
                                for (int x = 0; x < bitmap.Width; x++)
                                {
                                    Color c = bitmap.GetPixel(x, y);
                                    grey &= c.R == c.G && c.G == c.B;
                                }
                            Assert.Equal(colour && camera == 1, !grey);
                            if (frame == 0) first = bitmap.GetPixel(0, 0);
                            else Assert.NotEqual(first, bitmap.GetPixel(0, 0));
                        }
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static string OutputToKey(Process sample)
        {
            string output = "", line;
            while ((line = sample.StandardOutput.ReadLine()) != null && !line.Contains("Press any key to exit."))
            {
                output += line + "\n";
            }
            sample.StandardInput.Write("x");
            sample.StandardInput.Close();
            sample.StandardOutput.ReadToEnd();
            Assert.True(sample.WaitForExit(30000));
            return output;
        }
    }
}
