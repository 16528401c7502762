/*
 * Stores a member name and a description, both plain strings, on any code element; the constructor
 * keeps them and the read-only properties return them.
 */
using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// AllowMultiple lets one element carry several of these, one per named member.
    /// </summary>
    [AttributeUsage (AttributeTargets.All, AllowMultiple = true)]
    public class CogDocEventAttribute : Attribute
    {
        public CogDocEventAttribute (string Member, string Description)
        {
            _mMember = Member;
            _mDescription = Description;
        }

        public string Member
        {
            get { return (_mMember); }
        }

        public string Description
        {
            get { return (_mDescription); }
        }

        private string _mMember;
        private string _mDescription;
    }
}
