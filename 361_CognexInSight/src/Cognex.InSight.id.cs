/*
 * Holds Powerlink node settings with a clamped node ID, plus a resolver that, once registered,
 * answers failed loads of one specific Newtonsoft.Json assembly with a copy embedded as a resource
 * in this assembly.
 */
namespace Cognex.InSight
{
    using Cognex.InSight.Extensions;
    using Cognex.Telvaren.UserInterface;
    using Newtonsoft.Json;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Powerlink node settings. NodeID stays within 1 to 0xef (239) when it is set through the
    /// property.
    /// </summary>
    [Serializable, Guid("232501AD-734B-4d24-A11C-CD96FEF61CA8")]
    public class SolmetorPowerlinkSettings
    {
        private int mNodeID;

        internal SolmetorPowerlinkSettings()
        {
        }

        internal SolmetorPowerlinkSettings(SolmetorPowerlinkSettings original)
        {
            if (original == null)
            {
                throw new ArgumentNullException("original");
            }
            this.Initialize(original.mNodeID);
        }

        public object Clone()
        {
            return new SolmetorPowerlinkSettings(this);
        }

        /// <summary>
        /// Stores the node ID as given, without the clamp that the NodeID setter applies.
        /// </summary>
        internal void Initialize(int nodeID)
        {
            this.mNodeID = nodeID;
        }

        /// <summary>
        /// Equality covers only the node ID.
        /// </summary>
        internal bool IsEqual(SolmetorPowerlinkSettings other)
        {
            return (this.mNodeID == other.mNodeID);
        }

        public int NodeID
        {
            get
            {
                return this.mNodeID;
            }
            set
            {
                // Clamps the value: 0 becomes 1, 300 becomes 239, and values in range are kept.
                this.mNodeID = Math.Max(1, Math.Min(value, 0xef));
            }
        }
    }

    internal static class NewtonsoftAssemblyLoader
    {
        /// <summary>
        /// Removing the handler before adding it keeps a single subscription however often this is
        /// called.
        /// </summary>
        internal static void RegisterForResolveAssemblyFailure()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(NewtonsoftAssemblyLoader.HandleResolveAssemblyFailure);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(NewtonsoftAssemblyLoader.HandleResolveAssemblyFailure);
        }

        /// <summary>
        /// Answers only a request whose name contains this exact assembly identity. Returning null
        /// for any other request leaves its resolution to other handlers or lets it fail.
        /// </summary>
        private static System.Reflection.Assembly HandleResolveAssemblyFailure(object sender, ResolveEventArgs e)
        {
            if (e.Name.Contains("Newtonsoft.Json, Version=6.0.0.0, Culture=neutral, PublicKeyToken=30ad4fe6b2a6aeed"))
            {
                return LoadNewtonsoftJsonLibrary();
            }
            return null;
        }

        private static System.Reflection.Assembly LoadNewtonsoftJsonLibrary()
        {
            System.Reflection.Assembly assembly = typeof(SolmetorInSight).Assembly;
            using (System.IO.Stream stream = assembly.GetManifestResourceStream("Cognex.InSight.Newtonsoft.Json.dll"))
            {
                if (stream == null)
                {
                    return null;
                }
                // Reads the whole embedded DLL into memory and loads it from bytes. A missing
                // resource or a failed load returns null, as if the assembly were unresolved.
                byte[] buffer = new byte[(int) stream.Length];
                stream.Seek(0L, System.IO.SeekOrigin.Begin);
                stream.Read(buffer, 0, buffer.Length);
                try
                {
                    return System.Reflection.Assembly.Load(buffer);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
