/*
 * Loads a Visual Studio .sln file, creates a VSProject for each project it lists, and orders them
 * so that each project comes after the projects it references whenever the references allow.
 * Compile then builds them in that order, passing itself so each project can find its references'
 * outputs through ProjectByGuid, and merges all the statuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    class VSSolution
    {
        string _solutionFname;
        string _solutionRootdir;
        List<VSProject> _projects = new List<VSProject>();

        public VSSolution(string fname)
        {
            _solutionFname = fname;
            _solutionRootdir = Path.GetDirectoryName(fname);
            
            // parse .sln file for names of projects
            List<VSProject> allProjects = new List<VSProject>();
            using (StreamReader reader = new StreamReader(_solutionFname))
            {
                string curLine;
                while ((curLine = reader.ReadLine()) != null)
                {
                    // A project line looks like Project("{type}") = "Name", "Sub\App.csproj",
                    // "{guid}", so splitting on quotes puts the relative path at index 5; each
                    // project file is parsed right away.
                    if(curLine.StartsWith("Project("))
                    {
                        string[] parts = curLine.Split(new char[] { '\"'});
                        if(parts.Length >= 6)
                        {
                            string projectPath = _solutionRootdir + Path.DirectorySeparatorChar + parts[5];
                            allProjects.Add(new VSProject(projectPath));
                        }
                    }
                }
            }
            // Sort _projects in order from least dependencies (typically the core) to most
            while (allProjects.Count > 0)
            {
                // Each pass moves the first project whose references are all already placed; if
                // none qualifies, as with a cycle or a reference to a project outside the
                // solution, the rest are appended in file order.
                bool found = false;
                foreach(VSProject p in allProjects)
                {
                    if(AllProjectDependenciesInList(p, _projects))
                    {
                        _projects.Add(p);
                        allProjects.Remove(p);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    _projects.AddRange(allProjects);
                    break;
                }
            }
        }

        public List<VSProject> Projects { get { return _projects; } }

        /// <summary>
        /// Exact, case-sensitive string match that returns the first project with that GUID, or
        /// null.
        /// </summary>
        public VSProject ProjectByGuid(string guid)
        {
            foreach (VSProject p in _projects)
            {
                if (p.ProjectGuid == guid)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// Later projects are compiled even after an earlier one fails, so the merged status can
        /// hold errors from several projects.
        /// </summary>
        public CogWizardStatus Compile()
        {
            CogWizardStatus status = new CogWizardStatus();
            foreach(VSProject p in _projects)
            {
                CogWizardStatus projStatus = p.Compile(this);
                status.AddStatus(projStatus);
            }
            return status;
        }

        /// <summary>
        /// True for a project with no project references.
        /// </summary>
        private bool AllProjectDependenciesInList(VSProject p, List<VSProject> projects)
        {
            List<string> projRefs = p.ProjectReferences;
            foreach (string projRef in projRefs)
            {
                bool found = false;
                foreach (VSProject tmpProj in projects)
                {
                    if (projRef == tmpProj.ProjectGuid)
                    {
                        found = true;
                        break;
                    }
                }
                if (found == false)
                    return false;
            }
            return true;
        }
    }
}
