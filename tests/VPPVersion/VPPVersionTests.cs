using System.IO;
using System.Text;
using Xunit;

namespace Tests.VPPVersion
{
    public class VPPVersionTests
    {
        const string Exe = "VPPVersion";

        // A saved file in the binary form: the serializer's header, then the library and the class of the saved object on
        // the first line, and on a later line the assemblies that its members come from.
        static string WriteVpp(string firstLine, params string[] laterLines)
        {
            string path = Path.GetTempFileName();
            using (var stream = new FileStream(path, FileMode.Create))
            {
                stream.Write(new byte[] { 0, 1, 0, 0, 0, 255, 255, 255, 255, 1, 0, 0, 0, 12, 2, 0, 0, 0 }, 0, 18);
                byte[] text = Encoding.ASCII.GetBytes(firstLine + "\n" + string.Join("\n", laterLines));
                stream.Write(text, 0, text.Length);
            }
            return path;
        }

        static readonly string ToolGroup = "\u0005Cognex.VisionPro.ToolGroup, Version=86.1.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\u0001\u0007\u0001Cognex.VisionPro.ToolGroup.CogToolGroup\u0002\u0000";

        [Fact]
        public void HelpPrintsTheUsage()
        {
            var (_, output) = ProgramRunner.Run(Exe, "--help");
            Assert.Contains("Options:", output);
            Assert.Contains("-f, --file file name", output);
        }

        [Fact]
        public void FileReportsObjectTypeAndRelease()
        {
            var (_, output) = ProgramRunner.Run(Exe, "-f \"" + WriteVpp(ToolGroup) + "\"");
            Assert.Contains("Object Type: \n\tCognex.VisionPro.ToolGroup.CogToolGroup", output.Replace("\r", ""));
            Assert.Contains("Release Name:\n\tVisionPro 9.22 Preview 2", output.Replace("\r", ""));
            Assert.DoesNotContain("Referenced Assemblies:", output);
        }

        // The saved object is the library's own class, whose name ends the first line: it is read whole, and build 34 is
        // a preview of 5.2, between 5.1 (33) and 5.2 (35).
        [Fact]
        public void AnObjectTypeThatEndsTheLineIsReadWhole()
        {
            var (_, output) = ProgramRunner.Run(Exe, "-f \"" + WriteVpp("\u0005Cognex.VisionPro, Version=34.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\u0001Cognex.VisionPro") + "\"");
            Assert.Contains("Object Type: \n\tCognex.VisionPro\n", output.Replace("\r", ""));
            Assert.Contains("Release Name:\n\tVisionPro 5.2 Preview 1", output.Replace("\r", ""));
        }

        [Fact]
        public void VerboseListsEveryReferencedAssembly()
        {
            string path = WriteVpp(ToolGroup,
                "\u0006mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\u0003",
                "\u0004System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\u0007Cognex.VisionPro.ToolBlock, Version=85.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505",
                "\u0009CogToolBlockAdvancedScript");
            var (_, output) = ProgramRunner.Run(Exe, "-v \"" + path + "\"");
            output = output.Replace("\r", "");
            Assert.Contains(".Net Framework Version: \n\t4.0.0.0", output);
            Assert.Contains("Referenced Assemblies:", output);
            Assert.Contains("\tSystem.Drawing\n\t4.0.0.0", output);
            Assert.Contains("\tCognex.VisionPro.ToolBlock\n\tVisionPro 9.21 SR1", output);
            Assert.DoesNotContain("\tmscorlib", output);
            Assert.Contains("Contains a script object", output);
        }

        [Fact]
        public void DumpPrintsTheVersionTable()
        {
            var (_, output) = ProgramRunner.Run(Exe, "-d");
            Assert.Contains("86.1.0.0: (VisionPro 9.22 Preview 2)", output);
            Assert.Contains("85.0.0.0: (VisionPro 9.21 SR1)", output);
        }

        [Fact]
        public void ErrorPaths()
        {
            Assert.Contains("Use VPPVersion.exe --help for additional information.", ProgramRunner.Run(Exe, "").Output);
            Assert.Contains("was not found. Exiting", ProgramRunner.Run(Exe, "-f \"" + Path.Combine(Path.GetTempPath(), "no-such.vpp") + "\"").Output);
            Assert.Contains("Missing file name", ProgramRunner.Run(Exe, "-f").Output);
            Assert.Contains("Option not found.", ProgramRunner.Run(Exe, "-x").Output);
            string xml = Path.GetTempFileName();
            File.WriteAllText(xml, "<?xml version=\"1.0\"?>\n<CogToolGroup/>");
            Assert.Contains("XML format is not supported", ProgramRunner.Run(Exe, "-f \"" + xml + "\"").Output);
            string soap = Path.GetTempFileName();
            File.WriteAllText(soap, "<SOAP-ENV:Envelope>\n</SOAP-ENV:Envelope>");
            Assert.Contains("SOAP format is not supported", ProgramRunner.Run(Exe, "-f \"" + soap + "\"").Output);
            string other = WriteVpp("\u0005System.Drawing, Version=4.0.0.0, Culture=neutral\u0001System.Drawing.Bitmap");
            Assert.Contains("does not contain a VisionPro tool", ProgramRunner.Run(Exe, "-f \"" + other + "\"").Output);
        }
    }
}
