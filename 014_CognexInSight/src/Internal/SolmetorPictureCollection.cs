/*
 * Stores named SolmetorPicture entries on top of SolmetorDictionary, adding a typed indexer, a
 * byte count and tag reading. ReadValues rebuilds each entry from a nested tag reader through
 * SolmetorPicture.Get, so pictures read this way share the picture cache.
 */
using System;

namespace  Cognex.InSight.Internal
{
    using Internal.Resources;

    [ Serializable(), System.Runtime.InteropServices.ComVisible(false) ]
    public class SolmetorPictureCollection : SolmetorDictionary
    {
        public SolmetorPictureCollection()
        {}

        public SolmetorPictureCollection(SolmetorPictureCollection other)
            : base(other)
        {}

        public SolmetorPictureCollection(SolmetorTagReader reader)
            : base(reader)
        {}

        protected SolmetorPictureCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {}

        public override object Clone()
        {
            return new SolmetorPictureCollection(this);
        }

        /// <summary>
        /// Hides the base indexer with a cast, so a non-picture value stored through the base
        /// indexer throws InvalidCastException when read here.
        /// </summary>
        public new SolmetorPicture this[string name]
        {
            get
            {
                return (SolmetorPicture)base[name];
            }
            set
            {
                base[name] = value;
            }
        }

        /// <summary>
        /// Counts only the raw encoded bytes, not the decoded images; pictures of 1000 and 2500
        /// bytes give 3500, and a cached instance stored under two names is counted twice.
        /// </summary>
        public int GetMemoryUsage()
        {
            int usage = 0;

            foreach (System.Collections.DictionaryEntry de in this)
            {
                SolmetorPicture picture = (SolmetorPicture)de.Value;

                usage += picture.Data.Length;
            }

            return usage;
        }

        /// <summary>
        /// Values that are not nested readers, or that yield no picture, are skipped, so their
        /// names are dropped from the collection.
        /// </summary>
        protected override void ReadValues(SolmetorTagReader reader)
        {
            for (;;)
            {
                object value;
                string name = reader.Next(out value);
                if (name == null)
                {
                    break;
                }

                SolmetorPicture pic = SolmetorPicture.Get(value as SolmetorTagReader);

                if (pic != null)
                {
                    Add(name, pic);
                }
            }
        }
    }
}
