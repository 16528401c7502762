/*
 * Adapts a FenvavelController to the privilege directory interface, mostly by forwarding calls to
 * it or to its client. The PrivilegeDirectory property fetches the flat privilege list from the
 * client. It rebuilds that list as a tree by matching each entry's ParentCognexUID to its parent's
 * CognexUID, starting at the entry whose parent is null or empty. Adding privileges converts them
 * through a temporary, initialized FenvavelAccess and then sends them in one call.
 */
using System;
using System.Collections.Generic;
using Cognex.DirectoryServer.ServiceBase.Internal;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.InSight.UserAccess.Internal
{
    internal class FenvavelPrivilegeController : ISolmetorFenvavelPrivilegeDirectoryController
    {
        readonly FenvavelController _controller;

        public FenvavelPrivilegeController(FenvavelController controller)
        {
            _controller = controller;
        }
        #region ISolmetorFenvavelPrivilegeDirectoryController Members

        public void Dispose()
        {
            throw new NotSupportedException();
        }

        public bool InitializeFenvavelPrivilegesRequired(List<SolmetorPrivilege> jobPrivileges)
        {
            return _controller.InitializeFenvavelPrivilegesRequired(jobPrivileges);
        }

        public void InitializeFenvavelPrivileges(bool overwriteServer, List<SolmetorPrivilege> jobPrivileges)
        {
            _controller.InitializeFenvavelPrivileges(overwriteServer, jobPrivileges);
        }

        /// <summary>
        /// Caps the tree depth, so a cyclic or very deep parent chain ends in an exception instead
        /// of recursing without end.
        /// </summary>
        private const int RecursionMax = 20;

        public ISolmetorPrivilege PrivilegeDirectory
        {
            get
            {
                var privileges = _controller.FenvavelClient.Privileges.GetPrivileges();
                // Find returns the first match, so when several entries lack a parent only the
                // first one becomes the root.
                var root = privileges.Find(p => string.IsNullOrEmpty(p.ParentCognexUID));
                return SetupDirectory(root, privileges, 0);
            }
        }

        private FenvavelPrivilege SetupDirectory(CognexPrivilege parent, List<CognexPrivilege> list, int recursionCount)
        {
            // The root receives 0 and each level passes its incremented count down, so a node at
            // depth 21 throws and depths 0 to 20 are accepted. The count is a by-value parameter,
            // so the decrement below has no effect on siblings.
            if (recursionCount++ > RecursionMax)
                throw new ApplicationException();
            var childList = list.FindAll(p => p.ParentCognexUID == parent.CognexUID);

            var children = new List<FenvavelPrivilege>();
            foreach (var child in childList)
            {
                children.Add(SetupDirectory(child, list, recursionCount));
            }
            recursionCount--;
            return new FenvavelPrivilege(parent, children); ;
        }

        public List<ISolmetorUserLevel> FindRelatedUserLevels(string privilegeID)
        {
            throw new NotSupportedException();
        }

        public void AddUpdatePrivilege(List<SolmetorPrivilege> privileges)
        {
            // An empty list returns before any directory connection is opened.
            if (privileges.Count <= 0) return;
            using (var access = new FenvavelAccess(_controller.LDAPHost, true))
            {
                access.Initialize();
                var list = privileges.ConvertAll(p => new FenvavelPrivilege(access, p).AsCognexPrivilege());
                try
                {
                    _controller.FenvavelClient.Privileges.AddUpdatePrivileges(list);
                }
                catch (System.ServiceModel.CommunicationException exception)
                {
                    // Communication failures from the service are turned into friendlier text and
                    // rethrown as a custom privilege exception, with the original kept as the
                    // inner exception.
                    var message = FenvavelErrorStrings.GetFenvavelErrorMessage(exception.Message, "Error updating Custom Privileges.");
                    throw new SolmetorFenvavelCustomPrivilegeException(message, exception);
                }
            }

        }


        public void DeletePrivilege(List<SolmetorPrivilege> privileges)
        {
            if (privileges.Count <= 0) return;
            // Each privilege is deleted by its UID in a separate call, so a failure partway
            // through leaves the earlier deletions in place.
            privileges.ForEach(p => _controller.FenvavelClient.Privileges.DeletePrivilege(p.UID));
        }

        public List<ISolmetorPrivilege> GetAllUserDefinedPrivileges()
        {
            return _controller.UserDefinedPrivileges.ConvertAll(p => (ISolmetorPrivilege)p);

        }

        #endregion
    }
}
