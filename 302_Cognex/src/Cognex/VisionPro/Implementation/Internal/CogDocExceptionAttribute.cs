using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Because AllowMultiple is true, one element can hold several instances.
    /// </summary>
    [AttributeUsage (AttributeTargets.All, AllowMultiple = true)]
    public class CogDocExceptionAttribute : Attribute
    {
        public CogDocExceptionAttribute (string Member, string Description)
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
