using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// A graphic holding the color samples that a color tool took from the image: each sample is a circle
    /// (center and radius in image coordinates) drawn in the sampled color.
    /// </summary>
    [Serializable]
    public sealed class SolmetorGraphicColorSampleList : SolmetorGraphic
    {
        /// <summary>One color sample: where it was taken, over which radius, and its color.</summary>
        [Serializable]
        public sealed class ColorSample
        {
            public ColorSample(SolmetorImageLocation location, double radius, Color color)
            {
                Location = location;
                Radius = radius;
                Color = color;
            }

            public SolmetorImageLocation Location { get; private set; }

            public double Radius { get; private set; }

            public Color Color { get; private set; }
        }

        private ColorSample[] mColorSamples = new ColorSample[0];

        internal SolmetorGraphicColorSampleList(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>Creates a copy of an existing color sample list (the samples are shared).</summary>
        public SolmetorGraphicColorSampleList(SolmetorGraphicColorSampleList graphic)
            : base(graphic)
        {
            mColorSamples = graphic.mColorSamples;
        }

        /// <summary>The samples of the list.</summary>
        public ColorSample[] ColorSamples
        {
            get { return mColorSamples; }
        }

        internal override object InternalClone()
        {
            return new SolmetorGraphicColorSampleList(this);
        }

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);

            // After the common header: the number of samples, then per sample its row, column and
            // radius (singles) and its color (0x00RRGGBB), like the point lists of the other graphics.
            int count = br.ReadInt32();
            var samples = new List<ColorSample>();
            for (int i = 0; i < count; i++)
            {
                double row = br.ReadSingle();
                double column = br.ReadSingle();
                double radius = br.ReadSingle();
                Color color = Color.FromArgb(255, Color.FromArgb(br.ReadInt32()));
                samples.Add(new ColorSample(new SolmetorImageLocation(row, column), radius, color));
            }
            mColorSamples = samples.ToArray();
        }
    }
}
