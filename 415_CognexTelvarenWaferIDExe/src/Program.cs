/*
 * Parses the command line of a Windows Forms program and starts its single main form. Switches
 * begin with '-' or '/' and are matched case-insensitively by substring. Every other argument is
 * taken positionally as host, user name and password, in that order. The language switch sets the
 * thread's culture and UI culture before the form is built, so the form's localized resources
 * follow it. A help switch prints usage to the parent console and exits without opening a window.
 */
using System;
using System.Runtime.InteropServices; // for DllImport
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferIDExe
{
    static class Program
    {

        /// <summary>
        /// Passed to AttachConsole, -1 selects the console of the process that launched this one
        /// rather than a process ID.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;


        // --------------------------------------------
        // to print command line args to the console
        // --------------------------------------------
        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThreadAttribute]
        static void Main(string[] args)
        {
            // The console attach is skipped only on OS version 5.0. The return value of
            // AttachConsole is ignored.
            OperatingSystem osInfo = Environment.OSVersion;
            // Win2k
            if (osInfo.Version.Major != 5 || osInfo.Version.Minor != 0)
            {
                // bind to parent process so we can print the console help
                AttachConsole( ATTACH_PARENT_PROCESS);
            }


            // These stay null until positional arguments fill them; a null host later makes the
            // form start offline.
            string hostName = null;
            string username = null;
            string password = null;
            bool onlinePromptToSave = false;

            foreach (string arg in args)
            {
                // Only switch matching uses the lowercased copy; positional values keep their
                // original case, which matters for passwords.
                string compareArg = arg.ToLower();
                if (compareArg.StartsWith("-") || compareArg.StartsWith("/"))
                {
                    // The language test runs before the help test, so an argument such as
                    // '/lang:?' is read as a language and never as help.
                    if (compareArg.Contains("lang:") || compareArg.Contains("language:"))
                    {
                        try
                        {
                            // The culture name is everything after the first colon. '/lang:ja-JP'
                            // lowercases to '/lang:ja-jp', the colon is at index 5, and the name
                            // is 'ja-jp', which CultureInfo accepts because culture names are not
                            // case-sensitive.
                            int index = compareArg.IndexOf(":");
                            string lang = compareArg.Substring(index + 1);
                            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(lang);
                            if (culture != null)
                            {
                                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                            }
                        }
                        catch (Exception error)
                        {
                            // An unknown culture name throws; its message is shown and parsing
                            // continues with the current culture unchanged.
                            System.Windows.Forms.MessageBox.Show(error.Message);
                        }
                    }
                    else if (compareArg.Contains("onlinesaveprompt:"))
                    {
                        // Only ':yes' or ':true' turns the prompt on. Any other value leaves the
                        // flag as it was, so a later '/onlinesaveprompt:no' does not undo an
                        // earlier true.
                        if (compareArg.Contains(":yes") || compareArg.Contains(":true"))
                        {
                            onlinePromptToSave = true;
                        }
                        else
                        {
                            // default it to false
                        }
                    }
                    else if (compareArg.Contains("newarg"))
                    {
                    }
                    else if (compareArg.Contains("help") || compareArg.Contains("?"))
                    {

                        // these console.writeline calls won't print unless you launched
                        // WaferID.exe from the command line. 

                        Console.WriteLine();
                        Console.WriteLine();
                        Console.WriteLine("WaferID.exe command line arguments");
                        Console.WriteLine();
                        Console.WriteLine("    /lang:xx-XX             Set the language and culture of the user interface" );
                        Console.WriteLine("                            supported languages:  en-US, ja-JP, ko-KR" );
                        Console.WriteLine();
                        Console.WriteLine("    /onlinesaveprompt:true  Prompts to save the job file each time the user goes online." );
                        Console.WriteLine();
                        Console.WriteLine("    sensor user password    Automatically login to the 'sensor' as 'user' with 'password'");
                        Console.WriteLine();
                        Console.WriteLine("    /help                   Display this listing");
                        Console.WriteLine("    /?                      Display this listing");
                        Console.WriteLine();
                        Console.WriteLine("  Example: WaferID.exe is1721_01AB01 admin password /onlinesaveprompt:true /lang:ja-JP");
                        Console.WriteLine();
                        // Returning here skips the remaining arguments and never creates the form.
                        return;
                    }
                }
                else
                {
                    // Switches may sit between positional arguments without changing which slot
                    // each one fills.
                    if (hostName == null)
                    {
                        // This must be the hostname
                        hostName = arg;
                    }
                    else if (username == null)
                    {
                        // This must be the username
                        username = arg;
                    }
                    else if (password == null)
                    {
                        // This must be the password
                        password = arg;
                    }
                    else
                    {
                        // A fourth positional argument is reported, then ignored, and parsing goes
                        // on.
                        MessageBox.Show("Unknown argument: " + arg);
                    }
                }
            }

            // The event loops
            WaferID_Form form = new WaferID_Form(hostName, username, password, onlinePromptToSave);
            Application.Run(form);

        }
    }
}
