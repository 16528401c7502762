/*
 * Emulator settings that can be copied, compared by value, checked for validity and turned into
 * emulator command-line arguments. The abstract base defines that contract, adds == and !=
 * operators that try Equals in both directions, and raises PropertyChanged for derived classes.
 * VisionControllerEmulatorSettings holds a list of camera selections, each a sequence number plus
 * a camera type. A selection created with its owning settings calls back into them on every
 * change, so edits inside the list surface as a PropertyChanged for CameraSelections. Equality and
 * hashing ignore list order, and Copy builds new selections wired to the copy rather than the
 * source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Cognex.Explorer.InSight.Internal;

namespace Cognex.Explorer.InSight
{
    /// <summary>
    /// XmlInclude lets XmlSerializer read and write VisionControllerEmulatorSettings where the
    /// declared type is this base class.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(VisionControllerEmulatorSettings))]
    public abstract class EmulatorSettings : INotifyPropertyChanged
    {
        #region Public Interface

        public abstract string GetEmulatorArguments();

        public abstract EmulatorSettings Copy();

        public abstract bool IsValid { get; }

        /// <summary>
        /// The base keeps reference equality. Equals is virtual, so the operators below reach a
        /// derived override through it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(EmulatorSettings s1, EmulatorSettings s2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(s1, s2))
            {
                return true;
            }

            // Return true if the fields match in either direction:
            if (((object)s1 != null) && s1.Equals(s2))
            {
                return true;
            }

            // Reached when s1 is null or s1.Equals(s2) is false; the pair counts as equal if
            // either side's Equals says so.
            return ((object)s2 != null) && s2.Equals(s1);
        }

        public static bool operator !=(EmulatorSettings s1, EmulatorSettings s2)
        {
            return !(s1 == s2);
        }

        #endregion Public Interface

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion INotifyPropertyChanged Implementation
    }

    [Serializable]
    public class VisionControllerEmulatorSettings : EmulatorSettings
    {
        #region Nested Types

        [Serializable]
        public class CameraSelection
        {
            #region Instance Data

            /// <summary>
            /// Owner to notify on change. It is null when built through the parameterless
            /// constructor, and then the setters notify nobody.
            /// </summary>
            private readonly VisionControllerEmulatorSettings mSettings;
            private int mSequence = 0;
            private EmulatorVisionControllerCameraType mCamera;

            #endregion Instance Data

            #region Construction

            private CameraSelection()
            { }

            public CameraSelection(VisionControllerEmulatorSettings settings)
            {
                mSettings = settings;
            }

            #endregion Construction

            #region Object Overrides

            public override bool Equals(object obj)
            {
                var result = true;

                var temp = obj as CameraSelection;

                // Compares values only and ignores the owner reference, so selections in a copy
                // equal the originals.
                if (temp == null || temp.Camera != Camera || temp.Sequence != Sequence)
                {
                    result = false;
                }

                return result;
            }

            public override int GetHashCode()
            {
                // XOR of the same two fields Equals compares, so equal selections hash alike.
                return Sequence.GetHashCode() ^ Camera.GetHashCode();
            }

            #endregion Object Overrides

            #region Public Interface

            public int Sequence
            {
                get { return mSequence; }
                set
                {
                    mSequence = value;
                    if (mSettings != null)
                    {
                        mSettings.CameraChanged();
                    }
                }
            }

            public EmulatorVisionControllerCameraType Camera
            {
                get { return mCamera; }
                set
                {
                    mCamera = value;
                    if (mSettings != null)
                    {
                        mSettings.CameraChanged();
                    }
                }
            }
            #endregion Public Interface
        }

        #endregion Nested Types

        #region Instance Data

        private List<CameraSelection> mCameraSelections;

        #endregion Instance Data

        #region Public Interface

        /// <summary>
        /// Called by owned CameraSelection setters, and reports the whole list as changed rather
        /// than the single entry.
        /// </summary>
        public void CameraChanged()
        {
            NotifyPropertyChanged(nameof(CameraSelections));
        }

        /// <summary>
        /// Replacing the whole list through this setter raises no PropertyChanged; only changes to
        /// a selection's Sequence or Camera do.
        /// </summary>
        public List<CameraSelection> CameraSelections
        {
            get { return mCameraSelections; }
            set { mCameraSelections = value; }
        }

        public override bool IsValid
        {
            // Only the first entry's camera is checked, so later entries may be NoSelection and
            // the settings still count as valid.
            get { return CameraSelections != null && CameraSelections.Count > 0 && CameraSelections[0].Camera != EmulatorVisionControllerCameraType.NoSelection; }
        }

        public override string GetEmulatorArguments()
        {
            // cam[seq]:[type]
            // eg. emulator.exe -vc -cam0:M8412S -cam1:4Mono

            var builder = new StringBuilder();

            // Expects CameraSelections to be set. Each entry adds a leading space, so an empty
            // list gives an empty string and the result can be appended to other arguments as is.
            // Entries appear in list order, not sorted by Sequence.
            foreach (var camera in mCameraSelections)
            {
                builder.Append(string.Format(" -cam{0}:{1}", camera.Sequence, camera.Camera));
            }

            return builder.ToString();
        }

        public override int GetHashCode()
        {
            if (CameraSelections == null)
            {
                return 0;
            }

            // The sum of element hashes ignores order, matching Equals. unchecked lets the sum
            // wrap on overflow instead of throwing.
            return CameraSelections.Aggregate(0, (hash, camera) => unchecked(hash + camera.GetHashCode()));
        }

        public override bool Equals(object obj)
        {
            var other = obj as VisionControllerEmulatorSettings;
            // Not equal when other is not a VisionControllerEmulatorSettings, when exactly one
            // list is null, or when the counts differ.
            if (other == null || (CameraSelections == null && other.CameraSelections != null) || (CameraSelections != null && other.CameraSelections == null) ||
                (other.CameraSelections != null && CameraSelections != null && other.CameraSelections.Count != CameraSelections.Count))
            {
                return false;
            }

            // At this point we know that either both are empty or both are populated.
            if (other.CameraSelections == null && CameraSelections == null)
            {
                return true;
            }

            // Both lists are sorted by Sequence then Camera before the pairwise
            // CameraSelection.Equals, so order does not matter: [(1,A),(0,B)] equals
            // [(0,B),(1,A)].
            return CameraSelections.OrderBy(c => c.Sequence).ThenBy(c => c.Camera)
                .SequenceEqual(other.CameraSelections.OrderBy(c => c.Sequence).ThenBy(c => c.Camera));
        }

        /// <summary>
        /// Chosen over the base operators when both operands are typed as
        /// VisionControllerEmulatorSettings; the logic is the same.
        /// </summary>
        public static bool operator ==(VisionControllerEmulatorSettings s1, VisionControllerEmulatorSettings s2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(s1, s2))
            {
                return true;
            }

            // Return true if the fields match in either direction:
            if (((object)s1 != null) && s1.Equals(s2))
            {
                return true;
            }

            return ((object)s2 != null) && s2.Equals(s1);
        }

        public static bool operator !=(VisionControllerEmulatorSettings s1, VisionControllerEmulatorSettings s2)
        {
            return !(s1 == s2);
        }

        public override EmulatorSettings Copy()
        {
            var copy = new VisionControllerEmulatorSettings();

            // A null list stays null in the copy. Each new selection is bound to copy, so later
            // edits notify the copy and not this instance.
            if (CameraSelections != null)
            {
                copy.CameraSelections = new List<CameraSelection>();
                copy.CameraSelections.AddRange(CameraSelections.Select(camera => new CameraSelection(copy) { Sequence = camera.Sequence, Camera = camera.Camera })
                    .ToList());
            }

            return copy;
        }

        #endregion Public Interface
    }
}
