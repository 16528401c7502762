/*
 * Builds one strong-named, run-only dynamic assembly with a single module, once per app domain, in
 * the static constructor. Other code reads ModuleBuilder to emit types into it at run time. The
 * signing key pair is read from an embedded manifest resource. InternalsVisibleToString is
 * DynamicAssemblyName joined with PublicKey, in the form an InternalsVisibleTo attribute takes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

namespace Cognex.Common
{
    public class DynamicAssembly
    {
        public static ModuleBuilder ModuleBuilder { get; private set; }
        private static readonly AssemblyBuilder mAssemblyBuilder;
        
        public const string DynamicAssemblyName = "Cognex.DynamicAssembly";
        public const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100DD67DD93BCA6FBC12DD980906FCD66520519626374ACBEE1EDB31A631F818AF018485F418AFA35EC9160DAD3160F5958408CDC2ED63A1600F7EA364F25712F1825686098803A205F20050CF51D183C8D907A970FC3550A7A142081FACBE04C088755888DEE27A44C1D289433581FFA566FA70DEE904A54E9C6D158B219E044D5";
        public const string InternalsVisibleToString = "Cognex.DynamicAssembly, PublicKey=0024000004800000940000000602000000240000525341310004000001000100DD67DD93BCA6FBC12DD980906FCD66520519626374ACBEE1EDB31A631F818AF018485F418AFA35EC9160DAD3160F5958408CDC2ED63A1600F7EA364F25712F1825686098803A205F20050CF51D183C8D907A970FC3550A7A142081FACBE04C088755888DEE27A44C1D289433581FFA566FA70DEE904A54E9C6D158B219E044D5";

        /// <summary>
        /// Runs once, before the first use of the type. If the resource is absent, the stream is
        /// null and reading it throws, so the type fails to initialize and every later access
        /// throws as well.
        /// </summary>
        static DynamicAssembly()
        {
            var assemblyName = new AssemblyName(DynamicAssemblyName);
            Assembly thisAssembly = typeof(DynamicAssembly).Assembly;
            using (Stream stream = thisAssembly.GetManifestResourceStream("Cognex.InSight.Controls.UI.KeyPair.snk"))
            {
                assemblyName.KeyPair = new StrongNameKeyPair(ReadAllBytes(stream));
            }

            // Run access keeps the assembly in memory only; it can't be saved to disk.
            mAssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder = mAssemblyBuilder.DefineDynamicModule(DynamicAssemblyName);
        }

        /// <summary>
        /// Copies the stream in 4 KB blocks until Read returns 0. For example, a 10,000-byte stream
        /// is read as 4096, 4096, 1808, then 0.
        /// </summary>
        private static byte[] ReadAllBytes(Stream reader)
        {
            using (var ms = new MemoryStream())
            {
                var block = new byte[1024 * 4];
                int bytesRead;

                while ((bytesRead = reader.Read(block, 0, block.Length)) != 0)
                {
                    ms.Write(block, 0, bytesRead);
                }

                return ms.ToArray();
            }
        }

    } // class DynamicAssembly
} // namespace Cognex.Common
