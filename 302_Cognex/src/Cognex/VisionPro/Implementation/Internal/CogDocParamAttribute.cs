/*
 * Pairs a name with a description on any code element. The pair is set either through the
 * two-argument constructor or through the parameterless constructor with Name and Value as named
 * arguments.
 */
using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// AllowMultiple permits several instances on one element, for example one per parameter.
    /// </summary>
    [AttributeUsage (AttributeTargets.All, AllowMultiple = true)]
    public class CogDocParamAttribute : Attribute
    {
        public CogDocParamAttribute (string Name, string Description)
        {
            _mName = Name;
            _mDescription = Description;
        }

        /// <summary>For the named form, [CogDocParam(Name = "...", Value = "...")].</summary>
        public CogDocParamAttribute()
        {
        }

        public string Name
        {
            get { return (_mName); }
            set { _mName = value; }
        }

        /// <summary>The description, as the named form gives it.</summary>
        public string Value
        {
            // Value and Description read the same field, so a Value set through the named form is
            // what Description returns.
            get { return (_mDescription); }
            set { _mDescription = value; }
        }

        public string Description
        {
            // Description has no setter; the named form can only reach this field through Value.
            get { return (_mDescription); }
        }

        private string _mName;
        private string _mDescription;
    }
}
