using Cognex.VisionPro.DLRuntime;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using ViDi2;
using ViDi2.Runtime;
using ViDi2.Runtime.Local;
using IWorkspace = ViDi2.Runtime.IWorkspace;

namespace Cognex.VisionPro.DLRuntime
{
    /// <overview>
    /// <para>It allows for access to the DL adapter control.</para>
    /// <para>This class is responsible for creating and maintaining a single adapter control object.</para>
    /// <para>It also provides basic workspace access via the control object it maintains to all callers.</para>
    /// </overview>
    internal sealed class CogDLRuntimeControl
    {
        /// <exclude />
        private static readonly object mPadlock = new object();

        /// <summary>
        /// This private nested class is simply to control the lazy construction of the statically held control.
        /// It uses the 'dependent static initialization' to control the construction.
        /// The static ctor of this class will not be called until a member of this class is accessed.
        /// In this instance when the code below calls 'InnerWrap.VControl', which starts this off, 
        /// this class will load and thereby, with the implicit call  
        /// to the static ctor, the 'VControl' member variable will be initialized.
        /// This initialization is thread safe due to the CLR managing access to the static ctor by  
        /// only allowing 1 thread at any one time and further that it knows the static ctor is the only
        /// place the value may be changed and that is not accessible to the rest of the DLL.
        /// </summary>
        private class InnerWrap
        {
            /// <exclude /> 
            static InnerWrap()
            {
                // this will now only be called once the first time class 'InnerWrap' is used
                // and after the first time any further references to the 'VControl' member variable
                // will be directly to it and not in any way via the locking or 'InnerWrap'
                VControl = new Control(default(GpuMode));
            }
            /// <exclude />
            public InnerWrap()
            {
            }
            
            // This is the control that should be used; it is created once only by the static constructor.
            internal static readonly Control VControl;
        }
        
        /// <summary>
        /// Adds a workspace loaded from the specified file under a newly generated unique name.
        /// </summary>
        public static IWorkspace AddWorkspace(string fileName)
        {
            IWorkspace workspace = null;
            // A new GUID is used on every call, so adding the same file twice gives two separate
            // workspaces; callers must keep the returned workspace's name to look it up or remove
            // it later.
            string workspaceName = "workspace_" + Guid.NewGuid();

            // Every access to the shared control goes through this one lock, so adds, lookups and
            // removals made from different threads never overlap.
            lock (mPadlock)
            {
                // The first use of InnerWrap runs its static constructor and creates the control.
                workspace = InnerWrap.VControl.Workspaces.Add(workspaceName, fileName); 
            }

            return workspace;
        }

        /// <summary>
        /// Check to see if the workspace with specified name exists.
        /// </summary>
        /// <param name="workspaceName">GUID string that is the workspace name.</param>
        /// <returns>true if workspace exists.</returns>
        public static bool ContainsWorkspace(string workspaceName)
        {
            bool retVal = false;
            
            lock (mPadlock)
            {
                retVal = InnerWrap.VControl.Workspaces.Names.Contains(workspaceName);           
            }
            
            return retVal;
        }

        /// <summary>
        /// Get the workspace with the specified name if it exists otherwise return null.
        /// </summary>
        /// <param name="workspaceName">GUID string that is the workspace name.</param>
        /// <returns>Reference to the workspace if it exists, otherwise null.</returns>
        public static IWorkspace GetWorkspace(string workspaceName)
        {
            IWorkspace workspace = null;
            
            lock (mPadlock)
            {
                // Checking Names first means an unknown name returns null rather than reaching the
                // indexer with a missing key.
                if (InnerWrap.VControl.Workspaces.Names.Contains(workspaceName))
                {
                    workspace = InnerWrap.VControl.Workspaces[workspaceName];
                }
            }
            
            return workspace;
        }
        
        /// <summary>
        /// Remove the workspace specified.
        /// </summary>
        /// <param name="workspaceName">GUID string that is the workspace name.</param>
        public static void RemoveWorkspace(string workspaceName)
        {
            lock (mPadlock)
            {
                // Removing a name that is not loaded does nothing.
                if (InnerWrap.VControl.Workspaces.Names.Contains(workspaceName))
                {
                    InnerWrap.VControl.Workspaces.Remove(workspaceName);
                }
            }
        }
        
        /// <summary>
        /// Removes every workspace held by the control.
        /// </summary>
        public static void RemoveEveryWorkspace()
        {
            lock (mPadlock)
            {
                foreach(string workspaceName in InnerWrap.VControl.Workspaces.Names)
                {
                    InnerWrap.VControl.Workspaces.Remove(workspaceName);
                }           
            }
        }

        /// <summary>
        /// Gets a copy (list) of the currently loaded workspace names.
        /// </summary>
        /// <returns>A copy (list) of the current workspace names.</returns>
        public static List<string> GetWorkspaceNames()
        {
            // The names are copied while the lock is held, so the caller gets a snapshot that
            // later adds and removes do not change.
            List<string> workSpaceNames = new List<string>();

            lock (mPadlock)
            {
                foreach (string workspaceName in InnerWrap.VControl.Workspaces.Names)
                {
                    workSpaceNames.Add(workspaceName);
                }
            }

            return workSpaceNames;
        }

        /// <summary>
        /// Gets the number of workspaces currently loaded.
        /// </summary>
        /// <returns>The number of loaded workspaces.</returns>
        public static int GetWorkspaceCount()
        {
            int count = 0;

            lock (mPadlock)
            {
                // The count is read under the lock, but it can be stale as soon as the lock is
                // released.
                count = InnerWrap.VControl.Workspaces.Count;
            }

            return count;
        }
    }
}
