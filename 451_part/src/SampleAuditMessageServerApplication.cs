/*
 * Runs a console audit-message server on port 5753 that appends each received message's XML to
 * logFile.txt beside the executable and echoes it to the console. Main opens the log, subscribes
 * the handler, starts the server, waits for a key, then stops and releases everything.
 */
using System;
using System.IO;
using System.Reflection;
using Cognex.AuditMsg;
 
[assembly: AssemblyVersion("1.2.41.1")]
 
public class SampleAuditMessageServerApplication
{
    private static FileStream _logFile;
    private static StreamWriter _logWriter;
 
    public static void Main()
    {
        var appPath = Assembly.GetExecutingAssembly().Location;
        // FileMode.Create truncates any log left from an earlier run.
        _logFile = new FileStream(Path.Combine(Path.GetDirectoryName(appPath), "logFile.txt"), FileMode.Create, FileAccess.ReadWrite);
        _logWriter = new StreamWriter(_logFile);
 
        var server = new AuditMsgServer(5753);
        server.MessageReceived += AuditMessageReceived;
        try
        {
            server.Start();
        }
        catch (Exception e)
        {
            // A start failure is only reported, so execution still reaches the cleanup below.
            Console.WriteLine("Server failed to start: " + e.Message);
        }
 
        if (server.IsRunning)
        {
            Console.WriteLine("Audit Message Server\n");
            Console.WriteLine("   Listening on {0}:{1}", server.Address, server.Port);
            Console.WriteLine("\nWaiting for a connection.....\nPress any Key to abort\n");
            Console.ReadKey();
 
            server.Stop();
        }
 
        // Closing the writer first flushes its buffered text into the file before the file closes.
        _logWriter.Close();
        _logFile.Close();
        server.Dispose();
    }
 
    private static void AuditMessageReceived(object sender, AuditMessageEventArgs args)
    {
        // Write adds no separator, so consecutive messages run together in the log.
        _logWriter.Write(args.AuditMessageXml);
        Console.WriteLine(args.AuditMessageXml);
    }
}
