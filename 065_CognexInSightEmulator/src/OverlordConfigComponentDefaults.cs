/*
 * Builds the default service components, each created once per defaults object and returned as the
 * same instance on every read, so edits made through OverlordConfig persist on them. Their Command
 * strings go through OverlordCommand parsing when assigned, which defines how flags, values and
 * quoted text are split.
 */
namespace Cognex.InSight.Emulator
{
    public class OverlordConfigComponentDefaults
    {
        /// <summary>
        /// Both flags parse with no value: after "--http-server" the next token starts with '-' and
        /// a non-digit, so it is treated as a separate flag.
        /// </summary>
        public OverlordConfigComponent WebServiceConfig { get; } = new OverlordConfigComponent
        {
            Name = "webservices",
            Command = "websvc.exe --http-server --ftp-server",
            WorkDir = "./webservices",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 3,
            StdoutLog = "./webservices.log",
            TraceLog = "",
            User = "",
            Depends = new[]{ "cdrtcore" }
        };
        /// <summary>
        /// The interfaceIP value begins with a backslash rather than a quote, so it is read up to
        /// the next space with its backslashes and quotes kept; "--camenumConfig camenum.json"
        /// parses as key, space separator and value, which ChangeCamenumFileLocation later
        /// replaces.
        /// </summary>
        public OverlordConfigComponent CdrtCoreService { get; } = new OverlordConfigComponent()
        {
            Name = "cdrtcore",
            Command = "aant-cdrtcore-main.exe --camenumConfig camenum.json --interfaceIP \\\"192.168.109.101\\\"",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 3,
            StdoutLog = "./cdrtcore.log",
            TraceLog = "",
            User = "",
            Depends = new string[]{ }
        };
        /// <summary>
        /// Quoted values such as "In-Sight VC200" stay whole, quotes included, because FindPart
        /// reads to the closing quote; the double space before --model is dropped when Command is
        /// read back.
        /// </summary>
        public OverlordConfigComponent CogNamerService { get; } = new OverlordConfigComponent
        {
            Name = "cgnmrsvr",
            Command = "CogNamerServer.exe --type 10 --subtype 65 --interfaceIP \"192.168.109.101\"  --model \"In-Sight VC200\" --productId \"5.1.1.1\" --description \"In-Sight VC200\" --version \"1.0.0.1726\" --services \"cog-mnt=8084;cog-trace=50010;cog-wss=443;ftp=21;http=80;https=443\"",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 3,
            StdoutLog = "./cgnmrsrv.log",
            TraceLog = "",
            User = "",
            Depends = new string[]{}
        };

        /// <summary>
        /// Has no --camenumConfig argument at first, so ChangeCamenumFileLocation appends one.
        /// </summary>
        public OverlordConfigComponent SystemUpdateServiceConfig { get; } = new OverlordConfigComponent
        {
            Name = "sysupdsvr",
            Command = "aant-sysupdt-main.exe --interfaceIP \"192.168.109.101\"",
            WorkDir = "",
            AutoStart = true,
            AutoRestart = true,
            StartRetries = 3,
            StdoutLog = "./sysupdsvr.log",
            TraceLog = "",
            User = "",
            Depends = new string[] { }
        };
    }
}
