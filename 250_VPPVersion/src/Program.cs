/*
 * Reads a serialized VisionPro file named on the command line and prints the object type, the
 * release it was saved with and, in verbose mode, the assemblies it references. Main hands the
 * arguments to ProcessArguments, which calls ParseVPPFile and then DumpVersionMapping if asked.
 * ParseVPPFile reads the type and version from the first line only. In verbose mode it feeds every
 * line to parseLine, which fills the shared static name and version lists and the script flag;
 * those results are printed only after the whole file has been read. FindVersion translates
 * version strings through VisionProMapping.VersionMapping.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;

namespace VPPVersion
{
    class Program
	{
        static string UtilityVersion = "1.0";
        /// <summary>
        /// Parallel to assemblyVersions: entry i here is the assembly name whose version text is
        /// entry i there, so both lists are always appended together and a name already present is
        /// never added twice.
        /// </summary>
        static ArrayList assemblyNames = new ArrayList();
        static ArrayList assemblyVersions = new ArrayList();
        /// <summary>
        /// Set by parseLine when any known script base type name appears in a line, and reported
        /// once at the end of ParseVPPFile.
        /// </summary>
        static bool bContainsScript = false;

        static void Main(string[] args)
        {
            ProcessArguments(args);
        }

        static void Usage()
        {
            Console.WriteLine("\nCognex VisionPro Version Utility -v " + UtilityVersion);
            Console.WriteLine("VPPVersion.exe");
            Console.WriteLine("Options:");
            Console.WriteLine("-v, --verbose file name");
            Console.WriteLine("\tOutputs the object type, the release in which the file was create and all other referenced assemblies");
            Console.WriteLine("-f, --file file name");
            Console.WriteLine("\tOutputs the object type and the release in which the file was created");
            Console.WriteLine("\nExamples:");
            Console.WriteLine("\tVPPVersion.exe --help");
            Console.WriteLine("\tVPPVersion.exe -h");
            Console.WriteLine("\tVPPVersion.exe --file VPPFile");
            Console.WriteLine("\tVPPVersion.exe -f VPPFile");
            Console.WriteLine("\tVPPVersion.exe --verbose VPPFile");
            Console.WriteLine("\tVPPVersionr.exe -v VPPFile");
         }

        static void ProcessArguments(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Use VPPVersion.exe --help for additional information.\n");
                return;
            }
            
            bool bVerbose = false;
            bool bDump = false;
            string fileName = null;

            // Options are handled left to right; help or an unknown option returns at once without
            // reading any file, -v and -f consume the following argument as the file name, and a
            // later file option overrides an earlier one.
            for (int index = 0; index < args.Length; index++)
            {
                switch (args[index].ToString())
                {
                    case "--help":
                    case "-h":
                        Usage();
                        return;
                    case "--dump":
                    case "-d":
                        bDump = true;
                        break;
                    case "--verbose":
                    case "-v":
                        bVerbose = true;
                        if (index + 1 < args.Length)
                        {
                            fileName = args[index + 1].ToString();
                        }
                        else
                        {
                            Console.WriteLine("Missing file name with the --file option. Use VPPVersion.exe --help for additional information.");
                        }
                        // The index is advanced even when no file name followed, which simply ends
                        // the loop.
                        index += 1;
                        break;
                    case "--file":
                    case "-f":
                        if (index + 1 < args.Length)
                        {
                            fileName = args[index + 1].ToString();
                        }
                        else
                        {
                            Console.WriteLine("Missing file name with the --file option. Use VPPVersion.exe --help for additional information.");
                        }
                        index += 1;
                        break;
                    default:
                        Console.WriteLine("Option not found. Use VPPVersion.exe --help for additional information.");
                        return;
                }
            }
            // File.Exists returns false for a null name, so running with only -d skips parsing and
            // goes straight to the dump.
            if (File.Exists(fileName))
            {
                ParseVPPFile(fileName, bVerbose);
            }
            else if(fileName != null)
            {
                Console.WriteLine("File \"" + fileName + "\" was not found. Exiting");
                return;
            }
            if (bDump)
            {
                DumpVersionMapping();
            }
        }
        static void DumpVersionMapping()
        {
            // Each mapping entry is used as a list whose item 0 is a version string and item 1 the
            // text printed for it.
            foreach (ArrayList list in VisionProMapping.VersionMapping)
            {
                Console.WriteLine(list[0] + ": (" + list[1] + ")");
            }
        }

        /// <summary>
        /// Prints the mapped release text for an exact version match, or the raw version itself
        /// when no entry matches, so output never stays empty.
        /// </summary>
        static void FindVersion(string version)
        {
            foreach (ArrayList list in VisionProMapping.VersionMapping)
            {
                if (list[0].ToString() == version)
                {
                    Console.WriteLine("\t" + list[1] + Environment.NewLine);
                    return;
                }
            }
            Console.WriteLine("\t" + version + Environment.NewLine);
        }

        static void ParseVPPFile(string fileName, bool bVerbose)
        {
            StreamReader sr = new StreamReader(fileName);
            // Only the first line is examined for the object type and release; the rest of the
            // file is read only in verbose mode.
            string line = sr.ReadLine();

            if (line != null && line.StartsWith("<?xml"))
            {
                Console.WriteLine("XML format is not supported");
                sr.Close();
                return;
            }

            if (line != null && line.StartsWith("<SOAP"))
            {
                Console.WriteLine("SOAP format is not supported");
                sr.Close();
                return;
            }

            // get the object type
            if (line != null)
            {
                // The last "Cognex.VisionPro" occurrence is taken, and the loop below extends the
                // match over letters, digits and dots, so for "Cognex.VisionPro.Abc.Def, Version="
                // the type printed is "Cognex.VisionPro.Abc.Def".
                int startIndex = line.LastIndexOf("Cognex.VisionPro");
                // Sixteen is the length of "Cognex.VisionPro", so endIndex starts on its last
                // character and ends on the last character of the dotted name, which is why the
                // Substring below adds one.
                int endIndex = startIndex + 15;

                for (int index = endIndex + 1; index < line.Length; index++)
                {
                    if(!System.Char.IsLetterOrDigit(line[index]) && line[index] != '.')
	                {
                        break;
	                 }
                    endIndex = index;
                }


                // The missing-type check runs after the scan loop, but it still returns before
                // startIndex is used in Substring.
                if (startIndex == -1)
                {
                    Console.WriteLine("The VPP file does not contain a VisionPro tool, a VisionPro Job or a VisionPro JobManager object. Exiting.");
                    sr.Close();
                    return;
                }
                string objectType = line.Substring(startIndex, endIndex - startIndex + 1);
 
               Console.WriteLine();
               Console.WriteLine("Object Type: ");
               Console.WriteLine("\t" + objectType + Environment.NewLine);

                // get the VisionPRO Version
                int verIndex = line.LastIndexOf(", Version=");
                int cIndex = line.LastIndexOf(", Culture=");
                int pubIndex = line.LastIndexOf("PublicKeyToken=");

                if (verIndex != -1 && pubIndex != -1 && cIndex != -1)
                {
                    string version = line.Substring(verIndex + 10, cIndex - verIndex - 10);
                    Console.WriteLine("Release Name:");
                    FindVersion(version);
                }

            }

            //Parse the different assemblies
            if (bVerbose)
            {
                // The loop starts with the first line already read above, so references on that
                // line are also collected.
                while (line != null)
                {
                    parseLine(line);
                    line = sr.ReadLine();
                }

            // find the .Net Framework version
            for (int index = 0; index < assemblyNames.Count; index++)
            {
                // The mscorlib entry is printed separately as the framework version and is left
                // out of the referenced assembly list below.
                if (assemblyNames[index].ToString().Contains("mscorlib"))
                {
                    Console.WriteLine(".Net Framework Version: ");
                    Console.WriteLine("\t" + assemblyVersions[index] + Environment.NewLine);
                    break;
                }
            }
            // now print the Names and Versions for the Cognex Assemblies
            for (int index = 0; index < assemblyNames.Count; index++)
                {

                    // The header is printed at index 0 even when that entry is mscorlib, so it
                    // appears whenever any assembly was collected.
                    if (index == 0)
                    {
                        Console.WriteLine("Referenced Assemblies:");
                    }
                    if (!assemblyNames[index].ToString().Contains("mscorlib"))
                    {
                        Console.WriteLine("\t" + assemblyNames[index]);
                        FindVersion(assemblyVersions[index].ToString());
                    }
                }
            }

            sr.Close();

            if (bContainsScript)
            {
                Console.WriteLine("\nContains a script object");
            }
        }

        /// <summary>
        /// Walks backwards from the ", Version=" position over letters, digits and dots to find
        /// where the assembly name starts; for "x System.Xml, Version=" the name is "System.Xml".
        /// </summary>
        static void processAssemblyName(int verIndex, int cIndex, string line)
        {
            int i = verIndex;
            for (int index = verIndex - 1; index >= 0; index--)
            {
                if (!System.Char.IsLetterOrDigit(line[index]) && line[index] != '.')
                {
                    break;
                }
                i = index;
            }
            string name = line.Substring(i, verIndex - i);
            string version = line.Substring(verIndex + 10, cIndex - verIndex - 10);
            if (!assemblyNames.Contains(name))
            {
                assemblyNames.Add(name);
                assemblyVersions.Add(version);
            }
        }

        /// <summary>
        /// Consumes a line one assembly reference at a time: each pass reads the name and version
        /// of the first ", Version=" found, then drops the text through that reference's
        /// PublicKeyToken and repeats until a marker is missing.
        /// </summary>
        static void parseLine(string line)
        {
            while (line.Length > 0)
            {
                int verIndex = line.IndexOf(", Version=");
                int cultureIndex = line.IndexOf(", Culture=");
                int pubIndex = line.IndexOf("PublicKeyToken=");

                // Script detection runs on every pass, including the final one that finds no
                // complete reference, so a script name anywhere in the remaining text is noticed.
                int scriptIndex = line.IndexOf("CogJobBaseScript");
                if (scriptIndex == -1)
                {
                    scriptIndex = line.IndexOf("CogToolGroupBaseScript");
                }
                if (scriptIndex == -1)
                {
                    scriptIndex = line.IndexOf("CogToolBlockAdvancedScript");
                }
                if (scriptIndex == -1)
                {
                    scriptIndex = line.IndexOf("CogToolBlockAdvancedScriptBase");
                }
                if (scriptIndex != -1)
                {
                    bContainsScript = true;
                }

                if (verIndex == -1 || pubIndex == -1 || cultureIndex == -1)
                {
                    break;
                }
                //  Find the appropaiate start index wrt Culture
                int indexFrom = verIndex;
                // LastIndexOf with a count searches backwards only that many characters, so the
                // name search below covers at most the 1024 characters before ", Version=", or the
                // whole prefix when it is shorter.
                if (verIndex > 1024)
                {
                    indexFrom = 1024;
                }


                int cvStartIndex = line.Substring(0, verIndex).LastIndexOf("Cognex.VisionPro", verIndex - 1, indexFrom);
                int sysStartIndex = line.Substring(0, verIndex).LastIndexOf("System", verIndex - 1, indexFrom);

                // When both prefixes are found, the one nearer to ", Version=" (the larger index)
                // is kept, since that is the name belonging to this version.
                if (cvStartIndex != -1 && sysStartIndex != -1)
                {
                    //  This means we found something in the buffer so far
                    //  Make sure we found the one closest to ", Varsion"
                    if (cvStartIndex < sysStartIndex)
                    {
                        cvStartIndex = -1;
                    }
                    else
                    {
                        sysStartIndex = -1;
                    }
                }

                //  At most one of the following is -1, and possibly both are -1
                if (cvStartIndex != -1 && cvStartIndex < verIndex)
                {
                    //  We found Cognex.VisionPro,  and it was before ", Version".  Get the cv name
                    string name = line.Substring(cvStartIndex, verIndex - cvStartIndex);
                    // Names of 512 characters or more are skipped without being recorded.
                    if (name.Length < 512)  //  Something's wrong if the name is too long
                    {
                        string version = line.Substring(verIndex + 10, cultureIndex - verIndex - 10);
                        if (!assemblyNames.Contains(name))
                        {
                            assemblyNames.Add(name);
                            assemblyVersions.Add(version);
                        }
                    }
                }
                else if (sysStartIndex != -1 && sysStartIndex < verIndex)
                {
                    // Any dot between the System match and ", Version=" sends the name to
                    // processAssemblyName, which rescans backwards for the full dotted name
                    // instead of cutting it at "System".
                    bool bNameTooLong = false;
                    //  We found System,  and it was before ", Version".  Get the sys name
                    //  Make sure there were no "." between System and Version
                    for (int index = sysStartIndex; index < verIndex; index++)
                    {
                        if (!System.Char.IsLetterOrDigit(line[index]) && line[index] == '.')
                        {
                            bNameTooLong = true;
                            break;
                        }
                    }

                    if (!bNameTooLong)
                    {
                        string name = line.Substring(sysStartIndex, verIndex - sysStartIndex);
                        string version = line.Substring(verIndex + 10, cultureIndex - verIndex - 10);
                        if (!assemblyNames.Contains(name))
                        {
                            assemblyNames.Add(name);
                            assemblyVersions.Add(version);
                        }
                    }
                    else
                    {
                        processAssemblyName(verIndex, cultureIndex, line);
                    }
                }
                else
                {
                    // Reached when neither prefix was found, so names without either prefix still
                    // get recorded by the backward scan.
                    processAssemblyName(verIndex, cultureIndex, line);
                }

                // Sixteen skips past the 15-character "PublicKeyToken=" marker and one more
                // character, so the next pass's IndexOf calls start beyond this reference and the
                // loop ends once the text is exhausted or a marker is missing.
                line = line.Substring(pubIndex + 16, line.Length - pubIndex - 16);
            }
        }
	}
}
