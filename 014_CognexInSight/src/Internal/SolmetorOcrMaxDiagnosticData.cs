namespace Cognex.InSight.Internal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Diagnostic data returned internally for an OCRMax cell.
    /// Clients should not use this class. It is not part of our supported API.
    /// </summary>
    [Guid("730BF1C3-0711-423A-B2F1-1B6AA49636D2")]
    public sealed class SolmetorOcrMaxDiagnosticData
    {
        /// <summary>
        /// Creates a SolmetorOcrMaxDiagnosticsData from a stream.
        /// </summary>
        /// <param name="br">The stream to read the values from.</param>
        public SolmetorOcrMaxDiagnosticData(IspReader br)
        {
            // All properties are filled once from the reader and then only have private setters,
            // so an instance is never changed after it is built.
            InitializeFromStream(br);
        }

        /// <summary>
        /// Return the angle of the OCRMax model.
        /// </summary>
        public float MainLineAngle
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the skew of the OCRMax model.
        /// </summary>
        public float MainLineSkew
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the minimum intercharacter gap of the OCRMax model.
        /// </summary>
        public int MinimumIntercharacterGap
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the maximum intercharacter gap of the OCRMax model.
        /// </summary>
        public int MaximumIntercharacterGap
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the minimum gap between fragments.
        /// </summary>
        public int MinimumIntracharacterGap
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the maximum gap between fragments.
        /// </summary>
        public int MaximumIntracharacterGap
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the minimum pitch between characters.
        /// </summary>
        public int MinimumCharacterPitch
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the maximum pitch between characters.
        /// </summary>
        public int MaximumCharacterPitch
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the statistics about the fragments accepted by OCRMax.
        /// </summary>
        public FragmentStatistics AcceptedFragments
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the statistics about the fragments rejected by OCRMax.
        /// </summary>
        public FragmentStatistics RejectedFragments
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the statistics of the characters accepted by OCRMax.
        /// </summary>
        public CharacterStatistics AcceptedCharacters
        {
            get;
            private set;
        }

        /// <summary>
        /// Return the statistics of the characters rejected by OCRMax.
        /// </summary>
        public CharacterStatistics RejectedCharacters
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the fields in a fixed order that must match the order the camera writes them: two
        /// floats, six ints, then two fragment blocks and two character blocks. Reordering any line
        /// shifts every later value.
        /// </summary>
        private void InitializeFromStream(IspReader br)
        {
            // The angle and skew are read as 4-byte floats, and the gap and pitch values that
            // follow are read as 4-byte ints.
            this.MainLineAngle = br.ReadSingle();
            this.MainLineSkew = br.ReadSingle();
            this.MinimumIntercharacterGap = br.ReadInt32();
            this.MaximumIntercharacterGap = br.ReadInt32();
            this.MinimumIntracharacterGap = br.ReadInt32();
            this.MaximumIntracharacterGap = br.ReadInt32();
            this.MinimumCharacterPitch = br.ReadInt32();
            this.MaximumCharacterPitch = br.ReadInt32();
            // Accepted statistics come before rejected ones, for fragments and then for
            // characters. Each block consumes its own fixed number of values from the same reader.
            this.AcceptedFragments = new FragmentStatistics(br);
            this.RejectedFragments = new FragmentStatistics(br);
            this.AcceptedCharacters = new CharacterStatistics(br);
            this.RejectedCharacters = new CharacterStatistics(br);
        }

        /// <summary>
        /// Keeps track of the min and max values of fragments created by OCRMax.
        /// </summary>
        [Guid("15ADF929-DC06-4544-B12A-DB398F6546C1")]
        public sealed class FragmentStatistics
        {
            /// <summary>
            /// Create the FragmentStatistics from an IspReader.
            /// </summary>
            /// <param name="br">The reader to deserialize from.</param>
            public FragmentStatistics(IspReader br)
            {
                // Each fragment block takes two ints followed by three floats. A short stream
                // fails here, part way through the parent object.
                this.MinimumSize = br.ReadInt32();
                this.MaximumSize = br.ReadInt32();
                this.MinimumContrast = br.ReadSingle();
                this.MaximumContrast = br.ReadSingle();
                this.MaximumDistanceToMainline = br.ReadSingle();
            }

            /// <summary>
            /// Return the minimum size (pel count) of a fragment.
            /// </summary>
            public int MinimumSize
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum size (pel count) of a fragment.
            /// </summary>
            public int MaximumSize
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the minimum contrast of a fragment.
            /// </summary>
            public float MinimumContrast
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum contrast of a fragment.
            /// </summary>
            public float MaximumContrast
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum distance from the baseline.
            /// </summary>
            public float MaximumDistanceToMainline
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Keeps track of the min and max values of characters created by OCRMax.
        /// </summary>
        [Guid("05878B7B-89B9-4E7B-8062-C9D426DF95AA")]
        public sealed class CharacterStatistics
        {
            /// <summary>
            /// Create the CharacterStatistics from an IspReader.
            /// </summary>
            /// <param name="br">The reader to deserialize from.</param>
            public CharacterStatistics(IspReader br)
            {
                // Each character block takes six ints, as min/max pairs of width, height and size.
                this.MinimumWidth = br.ReadInt32();
                this.MaximumWidth = br.ReadInt32();
                this.MinimumHeight = br.ReadInt32();
                this.MaximumHeight = br.ReadInt32();
                this.MinimumSize = br.ReadInt32();
                this.MaximumSize = br.ReadInt32();
            }

            /// <summary>
            /// Return the minimum width of a character.
            /// </summary>
            public int MinimumWidth
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum width of a character.
            /// </summary>
            public int MaximumWidth
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the minimum height of a character.
            /// </summary>
            public int MinimumHeight
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum height of a character.
            /// </summary>
            public int MaximumHeight
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the minimum size (pel count) of a character.
            /// </summary>
            public int MinimumSize
            {
                get;
                private set;
            }

            /// <summary>
            /// Return the maximum size (pel count) of a character.
            /// </summary>
            public int MaximumSize
            {
                get;
                private set;
            }
        }
    }
}
