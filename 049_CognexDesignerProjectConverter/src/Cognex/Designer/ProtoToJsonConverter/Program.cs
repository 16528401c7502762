/*
 * Converts one input file to JSON from the command line. Arguments of the form name:value or
 * name=value pick a type, an input path and an output path, and the type selects one of four
 * conversions. For a project, the proto project is loaded into the static Project, which is then
 * saved from there as a JSON project, together with a report built from NLog's in-memory log
 * target. The exit code is 0 on success, 1 for bad or missing arguments and 2 when the conversion
 * throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Recipes;
using Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Templating;
using Cognex.Designer.ProjectConverter.Json;
using NLog;
using NLog.Targets;
using ProtoBuf;
using Project = Cognex.Designer.ProjectConverter.Core.Project;
// NLog.Targets names a DefaultJsonSerializer of its own since NLog 4.1: the converter's is meant
using DefaultJsonSerializer = Cognex.Designer.ProjectConverter.Json.DefaultJsonSerializer;

namespace Cognex.Designer.ProtoToJsonConverter
{
    public class Program
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Subscribing before Main runs means every exception thrown in the app domain is traced,
        /// including those caught later.
        /// </summary>
        static Program()
        {
            AppDomain.CurrentDomain.FirstChanceException += OnFirstChanceException;
        }

        public static int Main(string[] args)
        {
            Log.Info("Assembly {0}, {1}-Bit", Assembly.GetEntryAssembly().FullName, 8 * IntPtr.Size);
            Log.Info("CommandLine: " + Environment.CommandLine);

            // Names are matched ignoring case, so "Type=a" and "type=b" count as the same name and
            // end with exit code 1.
            IDictionary<string, string> parsedArgs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                string argString = args[i];

                // Splitting happens at the first ':' or '=', so a value may itself contain either
                // character: "input=C:\p.proto" splits at index 5 into "input" and "C:\p.proto".
                int indexOfSeparator = argString.IndexOfAny(new [] { ':', '=' });
                if (indexOfSeparator < 0)
                {
                    // A flag without a separator is added with a null value; repeating it ends
                    // with exit code 1, like a repeated name.
                    if (parsedArgs.ContainsKey(argString))
                    {
                        Log.Error("Ambiguous argument: {0}", argString);
                        return 1;
                    }

                    parsedArgs.Add(argString, null);
                    continue;
                }

                string argName = argString.Substring(0, indexOfSeparator);
                string argValue = argString.Substring(indexOfSeparator + 1);

                if (parsedArgs.ContainsKey(argName))
                {
                    Log.Error("Ambiguous argument: {0}", argName);
                    return 1;
                }

                parsedArgs.Add(argName, argValue);
            }

            // A bare flag named type, input or output also passes these checks, with a null value,
            // and then fails inside the try below with exit code 2.
            if (!parsedArgs.TryGetValue("type", out string type))
            {
                Log.Info("Not sufficient data.");
                return 1;
            }

            if (!parsedArgs.TryGetValue("input", out string inputPath) ||
                !parsedArgs.TryGetValue("output", out string outputPath))
            {
                Log.Info("Not sufficient data.");
                return 1;
            }

            try
            {
                // Unlike the argument names, the type value is compared case-sensitively, so
                // "Recipes" reaches the NotSupportedException and exit code 2.
                if (type == "templates")
                {
                    Template template;
                    using (Stream input = File.OpenRead(inputPath))
                    {
                        // The input is read as protobuf-net binary and written with the
                        // converter's own JSON serializer; each stream is closed by its using
                        // block.
                        template = Serializer.Deserialize<Template>(input);
                    }

                    using (Stream output = File.Create(outputPath))
                    {
                        DefaultJsonSerializer.Serialize(template, output);
                    }
                }
                else if (type == "recipes")
                {
                    Recipe recipe = Serialization.DeserializeXml<Recipe>(inputPath);
                    Serialization.SaveJson(recipe, outputPath);
                }
                else if (type == "recipeconfigurations")
                {
                    RecipeConfigurationList recipeConfigurationList = Serialization.DeserializeXml<RecipeConfigurationList>(inputPath);
                    Serialization.SaveJson(recipeConfigurationList, outputPath);
                }
                else if (type == "project")
                {
                    Log.Info("Converting proto '{0}' to json '{1}'", inputPath, outputPath);

                    // Without a targetversion argument, targetVersion stays null and is passed to
                    // both project files as null.
                    parsedArgs.TryGetValue("targetversion", out string targetVersion);

                    // Load fills the static Project that Save reads below, so Load must come
                    // first; the proto file is closed before the JSON output is opened.
                    using (ProtoProjectFile protoProjectFile = new ProtoProjectFile(inputPath, targetVersion))
                    {
                        Project.Load(protoProjectFile);
                    }

                    using (JsonProjectFile jsonProjectFile = new JsonProjectFile(outputPath, targetVersion))
                    {
                        Project.Save(jsonProjectFile);

                        // The report is written after Save, so it holds the messages logged during
                        // both load and save; UTF8Encoding(false) writes no byte order mark.
                        using (StreamWriter writer = new StreamWriter(jsonProjectFile.CreateFile("report.txt"), new UTF8Encoding(false)))
                        {
                            WriteMemoryTargetLogs(writer);
                        }
                    }

                    Log.Info("Successfully converted proto project to json.");
                }
                else
                {
                    throw new NotSupportedException("Not supported: " + type);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An error occured during converting project");
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// This runs when an exception is thrown, before any catch handles it.
        /// </summary>
        private static void OnFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            Log.Trace("OhNo: {0}: {1}", e.Exception.GetType(), e.Exception.Message);
        }

        private static void WriteMemoryTargetLogs(TextWriter writer)
        {
            // The report depends on a target named "mem" in the NLog configuration; a missing
            // target, or one that is not a MemoryTarget, gives the one-line placeholder instead.
            MemoryTarget memoryTarget = LogManager.Configuration.FindTargetByName("mem") as MemoryTarget;

            if (memoryTarget == null)
            {
                writer.WriteLine("No logs have been configured.");
                return;
            }

            writer.WriteLine("Conversion report");
            writer.WriteLine("=================");
            writer.WriteLine("Log messages:");

            foreach (string log in memoryTarget.Logs)
            {
                writer.WriteLine(log);
            }

            writer.WriteLine("End of report.");
        }
    }
}
