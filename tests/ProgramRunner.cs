using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Starts a program's exe (copied beside the tests) the way the README does, and collects what it prints.</summary>
    internal static class ProgramRunner
    {
        public static string Exe(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".exe");
        }

        /// <summary>Starts the exe and leaves it running with its standard input and output open; on a terminal (which
        /// script gives it) for a program that waits for a key, since Mono's Console.ReadKey waits only on one.</summary>
        /// <summary>Waits (up to a minute) until a started program takes connections on the TCP port.</summary>
        public static void WaitForPort(string address, int port)
        {
            for (int i = 0; i < 240; i++)
            {
                try
                {
                    using (new System.Net.Sockets.TcpClient(address, port)) return;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    System.Threading.Thread.Sleep(250);
                }
            }
        }

        public static Process Start(string name, string arguments = "", bool terminal = false, string workingDirectory = null, params (string Name, string Value)[] environment)
        {
            var info = new ProcessStartInfo(terminal ? "script" : "mono", terminal ? "-qfec \"mono '" + Exe(name) + "' " + arguments + "\" /dev/null" : "\"" + Exe(name) + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                WorkingDirectory = workingDirectory ?? AppDomain.CurrentDomain.BaseDirectory,
            };
            info.EnvironmentVariables["TERM"] = "xterm";
            foreach (var (key, value) in environment)
            {
                info.EnvironmentVariables[key] = value;
            }
            return Process.Start(info);
        }

        /// <summary>The open forms of the calling domain. The program's thread adds and removes them while a test reads
        /// them from its own thread, so a read that meets a change is made again.</summary>
        public static Form[] OpenForms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public static (int ExitCode, string Output) Run(string name, string arguments, string input = null, int timeoutMs = 60000, string workingDirectory = null, params (string Name, string Value)[] environment)
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : Exe(name), mono ? "\"" + Exe(name) + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                WorkingDirectory = workingDirectory ?? AppDomain.CurrentDomain.BaseDirectory,
            };
            foreach (var (key, value) in environment)
            {
                info.EnvironmentVariables[key] = value;
            }
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                if (input != null)
                {
                    process.StandardInput.Write(input);
                }
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(timeoutMs))
                {
                    process.Kill();
                    throw new TimeoutException(name + " did not end");
                }
                return (process.ExitCode, output + error.Result);
            }
        }
    }
}
