using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.AuditMsg;
using Xunit;

namespace Tests.AuditMsg
{
    public class SampleAuditMessageServerTests
    {
        const string Exe = "SampleAuditMessageServerApplication";

        // Starts the console server (port 5753), lets the client talk to the address it listens on, then presses a key.
        // Returns what it logged to logFile.txt beside the exe and what it printed.
        static (string Log, string Output) Serve(Action<IPAddress> client)
        {
            using (var server = ProgramRunner.Start(Exe, terminal: true))
            {
                string output = "", line;
                while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("Press any Key"))
                {
                    output += line + "\n";
                }
                client(IPAddress.Parse(Regex.Match(output, @"Listening on (\S+):5753").Groups[1].Value));
                server.StandardInput.Write("x");
                server.StandardInput.Close();
                output += server.StandardOutput.ReadToEnd();
                Assert.True(server.WaitForExit(30000));
                return (File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logFile.txt")), output);
            }
        }

        [Fact]
        public void ConsoleServerLogsTwoMessagesAndStopsOnAKey()
        {
            string first = "<AuditMessage version=\"1.1\" system=\"cam1\" date=\"2024-05-06\" time=\"10:11:12+02:00\" id=\"7\"><Login/></AuditMessage>";
            string second = "<AuditMessage version=\"1.1\" system=\"cam2\" date=\"2024-05-06\" time=\"10:11:13+02:00\" id=\"\"><Logout/></AuditMessage>";
            string answers = "";
            var (log, output) = Serve(address =>
            {
                using (var client = new TcpClient())
                {
                    client.Connect(address, 5753);
                    byte[] both = Encoding.ASCII.GetBytes(first + "\r\n" + second);
                    client.GetStream().Write(both, 0, both.Length);
                    var buffer = new byte[1000];
                    while (Regex.Matches(answers, "<AuditResponse").Count < 2)
                    {
                        answers += Encoding.ASCII.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length));
                    }
                }
            });
            Assert.Equal(first + second, log);
            Assert.Equal("<AuditResponse version=\"1.1\" system=\"cam1\" id=\"7\" /><AuditResponse version=\"1.1\" system=\"cam2\" id=\"0\" />", answers);
            Assert.Contains(second, output);
        }

        [Fact]
        public void MultibyteMessageDoesNotCorruptTheNextOnTheConnection()
        {
            string first = "<AuditMessage version=\"1.1\" system=\"検査カメラ\" date=\"2024-05-06\" time=\"10:11:12+02:00\" id=\"7\"><Login/><Comment>ロット番号を変更</Comment></AuditMessage>";
            string second = "<AuditMessage version=\"1.1\" system=\"cam2\" date=\"2024-05-06\" time=\"10:11:13+02:00\" id=\"8\"><Logout/></AuditMessage>";
            string answers = "";
            var (log, _) = Serve(address =>
            {
                using (var client = new TcpClient())
                {
                    client.Connect(address, 5753);
                    byte[] both = Encoding.UTF8.GetBytes(first + "\r\n" + second);
                    client.GetStream().Write(both, 0, both.Length);
                    var buffer = new byte[1000];
                    while (Regex.Matches(answers, "<AuditResponse").Count < 2)
                    {
                        answers += Encoding.ASCII.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length));
                    }
                }
            });
            Assert.Equal(first + second, log);
        }

        [Fact]
        public void GeneratorMessagesAreWhatTheServerLogs()
        {
            var time = new DateTime(2024, 5, 6, 10, 11, 12);
            var (log, _) = Serve(address =>
            {
                var generator = new AuditMsgGenerator { ServerIPAddress = address.ToString(), SystemAttribute = "cam<1>", SystemTypeAttribute = "In-Sight", ConnectionAttribute = "R&D" };
                generator.SendAuditMessage("<Login/>", time);
                generator.UserAttribute = "Jürgen \"QA\"";
                generator.SendAuditMessage("<Logout/>", time);
            });
            string Expected(int id, string user, string payload) => "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<AuditMessage version=\"1.1\" system=\"cam&#60;1&#62;\" systemType=\"In-Sight\" date=\"2024-05-06\" time=\""
                + time.ToString("HH:mm:sszzz") + "\" user=\"" + user + "\" connection=\"R&#38;D\" id=\"" + id + "\">\r\n " + payload + "\r\n</AuditMessage>";
            Assert.Equal(Expected(2, "admin", "<Login/>") + Expected(3, "Jürgen &#34;QA&#34;", "<Logout/>"), log);
        }

        [Fact]
        public void PortInUseGivesServerFailedToStart()
        {
            IPAddress address = Dns.GetHostEntry(Dns.GetHostName()).AddressList.First(ip => ip.AddressFamily != AddressFamily.InterNetworkV6);
            var blocker = new TcpListener(address, 5753);
            blocker.Start();
            try
            {
                Assert.Contains("Server failed to start", ProgramRunner.Run(Exe, "").Output);
            }
            finally
            {
                blocker.Stop();
            }
        }
    }

    public class AuditMsgDemoTests
    {
        static T Get<T>(Form form, string name) => (T)typeof(ControllerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        static void Click(Form form, string handler) => typeof(ControllerForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        [Fact]
        public void DemoWindowStartsAServerShowsItsMessagesAndKeepsItsSettings()
        {
            var file = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Cognex\\AuditMessageServer\\DemoSettings.xml");
            string saved = file.Exists ? File.ReadAllText(file.FullName) : null;
            string log = Path.GetTempFileName();
            try
            {
                var settings = new ServerSettings { IP_Address = "127.0.0.1" };
                settings.Ports.Add(new ServerSettings.PortSettings { portNum = 5761, enabled = true, file = log });
                settings.SaveToFile(file);

                using (var demo = ProgramRunner.Start("AuditMsgDemo"))
                {
                    Assert.False(demo.WaitForExit(5000));
                    demo.Kill();
                }

                using (var form = new ControllerForm())
                {
                    form.Show();
                    Click(form, "StartButton_Click");
                    Assert.Equal("Current Status: Started", Get<Label>(form, "label1").Text);
                    new AuditMsgGenerator { ServerIPAddress = "127.0.0.1", ServerPortNumber = 5761, SystemAttribute = "cam1" }.SendAuditMessage("<Login/>");
                    Assert.Contains("<Login/>", Get<TextBox>(form, "Messages_TextBox").Text);
                    Assert.Contains("<Login/>", File.ReadAllText(log));
                    Click(form, "StopButton_Click");
                    Assert.Equal("Current Status: Stopped", Get<Label>(form, "label1").Text);
                    Get<CheckBox>(form, "checkBoxLocalTime").Checked = true;
                }
                using (var form = new ControllerForm())
                {
                    Assert.True(Get<CheckBox>(form, "checkBoxLocalTime").Checked);
                    Assert.Equal("127.0.0.1", Get<Label>(form, "IPAddress_Label").Text);
                    Assert.Equal(new object[] { "Port 5761" }, Get<ListBox>(form, "Port_ListBox").Items.Cast<object>());
                    Assert.Equal(log, Get<TextBox>(form, "FileNameTextBox").Text);
                }
            }
            finally
            {
                if (saved == null) file.Delete(); else File.WriteAllText(file.FullName, saved);
            }
        }
    }
}
