/*
 * Command-line entry point that converts one project-related file into a JSON-based output,
 * choosing the conversion from the format argument. Main parses the arguments into a
 * case-insensitive map, requires format, sourcePath and destinationPath, and then runs one branch
 * per supported extension. Project files are loaded through ProtoProjectFile into the static
 * Project and saved through JsonProjectFile, which also receives a settings file holding the
 * recent in-memory log entries. Recipe and template files are read with an XML or protobuf
 * deserializer and written straight out as JSON. The exit code is 0 on success, 1 for argument
 * problems and 2 for any exception during conversion.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProtoBuf;
using NLog;
using NLog.Targets;
using Cognex.Designer.ProjectConverter.Core;
using Recipes = Cognex.Designer.ProjectConverter.Core.Recipes;
using TemplateDCs = Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Templating;

namespace Cognex.Designer.ProjectConverter
{
    public class Program
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        static Program()
        {
            // Traces every first-chance exception, including ones that are caught later, so the
            // trace log shows failures that never reach the catch block in Main.
            AppDomain.CurrentDomain.FirstChanceException += (sender, e) =>
            {
                logger.Trace("An exception was thrown of type {0}: {1}", e.Exception.GetType(), e.Exception.Message);
            };
        }

        public static int Main(string[] args)
        {
            int result;

            logger.Info("Process.MainModule.FullName={0} IntPtr.Size*8={1}", Assembly.GetEntryAssembly().FullName, IntPtr.Size * 8);
            logger.Info("CommandLine=" + Environment.CommandLine);

            // Keys are compared ignoring case, so "Format=x" and "format=y" count as the same
            // argument and the second one ends the run.
            IDictionary<string, string> arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (string arg in args)
            {
                // The split happens at the earliest ':' or '=', so any later separators stay in
                // the value; for example "sourcePath:C:\a.cpj" gives the key "sourcePath" and the
                // value "C:\a.cpj".
                int index = arg.IndexOfAny(new [] { ':', '=' });

                if (index >= 0)
                {
                    string key = arg.Substring(0, index);
                    string value = arg.Substring(index + 1);

                    if (arguments.ContainsKey(key))
                    {
                        logger.Error("The argument \"{0}\" has already been set.", key);
                        return 1;
                    }
                    else
                    {
                        arguments.Add(key, value);
                    }
                }
                else
                {
                    // An argument without a separator is stored with a null value; a second bare
                    // copy ends the run with exit code 1, like a repeated key.
                    if (arguments.ContainsKey(arg))
                    {
                        logger.Error("The argument \"{0}\" has already been set.", arg);
                        return 1;
                    }

                    arguments.Add(arg, null);
                }
            }

            // A bare "format" argument passes this check with a null value, reaches the default
            // case and ends the run with exit code 2, not 1.
            if (!arguments.TryGetValue("format", out string format))
            {
                logger.Info(Properties.Resources.Usage);
                return 1;
            }

            if (!arguments.TryGetValue("sourcePath", out string sourcePath))
            {
                logger.Info(Properties.Resources.Usage);
                return 1;
            }

            if (!arguments.TryGetValue("destinationPath", out string destinationPath))
            {
                logger.Info(Properties.Resources.Usage);
                return 1;
            }

            try
            {
                Stream sourceStream1;
                Stream sourceStream2;

                // The string switch is case-sensitive, so ".CPJ" is rejected as an unknown format
                // even though argument keys ignore case.
                switch (format)
                {
                    case ".cpj":
                        {
                            logger.Info("Upgrading project from format \"{0}\" to \"{1}\".", sourcePath, destinationPath);

                            // The templates path is optional; when it is absent, null is passed to
                            // both project-file constructors.
                            arguments.TryGetValue("templatesPath", out string templatesPath);

                            // The source file is disposed before the destination is opened, so the
                            // project state lives only in the static Project between Load and
                            // Save.
                            using (var sourceProjectfile = new ProtoProjectFile(sourcePath, templatesPath))
                            {
                                Project.Load(sourceProjectfile);
                            }

                            using (var destinationProject = new JsonProjectFile(destinationPath, templatesPath))
                            {
                                Project.Save(destinationProject);

                                // UTF8Encoding(false) writes the settings file without a
                                // byte-order mark.
                                using (var writer = new StreamWriter(destinationProject.CreateFile("cognex.project.settings.json"), new UTF8Encoding(false)))
                                {
                                    WriteRecentLogs(writer);
                                }
                            }

                            logger.Info("Upgrade succeeded!");

                            break;
                        }

                    case ".crf":
                        {
                            Recipes.Recipe recipeModel = Core.Serialization.DeserializeXml<Recipes.Recipe>(sourcePath);
                            recipeModel.SaveJson(destinationPath);

                            break;
                        }

                    case ".crs":
                        {
                            Recipes.RecipeConfigurationList recipeModel = Core.Serialization.DeserializeXml<Recipes.RecipeConfigurationList>(sourcePath);
                            recipeModel.SaveJson(destinationPath);

                            break;
                        }

                    case ".cdf":
                        {
                            TemplateDCs.Template templateDC;

                            using (sourceStream1 = File.OpenRead(sourcePath))
                            {
                                // The .cdf source is read as a protobuf-encoded template and then
                                // written back out with the default JSON serializer.
                                templateDC = Serializer.Deserialize<TemplateDCs.Template>(sourceStream1);
                            }

                            using (sourceStream2 = File.Create(destinationPath))
                            {
                                Json.DefaultJsonSerializer.Serialize(templateDC, sourceStream2);
                            }

                            break;
                        }

                    default:
                        {
                            // This exception is caught below, so an unknown format gives exit code
                            // 2.
                            throw new NotSupportedException("Unknown format: " + format);
                        }
                }

                result = 0;
            }
            catch (Exception exception)
            {
                logger.ErrorException("Upgrade failed!", exception);
                result = 2;
            }

            return result;
        }

        private static void WriteRecentLogs(TextWriter writer)
        {
            // The "as" cast yields null both when no target has this name and when the target is
            // not a MemoryTarget, and both cases write the same placeholder line.
            var memoryTarget = LogManager.Configuration.FindTargetByName("RecentLogs") as MemoryTarget;

            if (memoryTarget == null)
            {
                writer.WriteLine("No recent log entries.");
            }
            else
            {
                writer.WriteLine("Recent log entries:");
                writer.WriteLine("Target: RecentLogs");
                writer.WriteLine("------------------------------------------------------------");

                foreach (string logEntry in memoryTarget.Logs)
                {
                    writer.WriteLine(logEntry);
                }

                writer.WriteLine("End of recent log entries.");
            }
        }
    }
}
