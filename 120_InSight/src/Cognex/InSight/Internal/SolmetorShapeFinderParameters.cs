/*
 * Holds a managed copy of the native shape finder parameter struct and records whether any setter
 * has run since it was built. Each public setter writes its field and sets Modified. Raw returns
 * the struct by value for passing to the native side. Size is not stored on its own but derived
 * from Width and Aspect.
 */
using System;
using System.Drawing;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal.Imports;

namespace Cognex.InSight.Internal {
	internal class SolmetorShapeFinderParameters {

		private ShapeFinder.Parameters mParameters;
		/// <summary>
		/// Set by every setter and cleared by the constructor; the owning finder reads it to decide
		/// whether to push Raw to the native tool.
		/// </summary>
		internal Boolean Modified { get; set; }

		/// <summary>
		/// Accessor to the raw parameters.
		/// </summary>
		internal ShapeFinder.Parameters Raw { get { return mParameters; } }

		/// <summary>
		/// Private, so code outside this class can only build an instance from a native parameter
		/// struct.
		/// </summary>
		private SolmetorShapeFinderParameters() {
		}

		internal SolmetorShapeFinderParameters(ShapeFinder.Parameters parameters) {
			mParameters = parameters;
			Modified = false;
		}

		public Single Width {
			get { return mParameters.Width; }
			set { Modified = true; mParameters.Width = value; }
		}

		public Single Aspect {
			get { return mParameters.Aspect; }
			set { mParameters.Aspect = value; Modified = true; }
		}

		public SizeF Size {
			get {
				// Height is Width times Aspect: Width 40 and Aspect 0.5 give 40 × 20.
				return new SizeF(mParameters.Width, mParameters.Width*mParameters.Aspect);
			}
			set {
				// Zero or negative sides are rejected before any field changes, which also keeps
				// the division below from dividing by zero.
				if (value.Width <= 0f || value.Height <= 0f) throw new ArgumentException();
				Modified = true;
				mParameters.Width = value.Width;
				// Aspect is stored as Height/Width: setting 40 × 20 stores Width 40 and Aspect
				// 0.5, so the getter returns 40 × 20 again.
				mParameters.Aspect = value.Height/value.Width;
			}
		}

		public Single Overlap {
			get { return mParameters.Overlap; }
			set { mParameters.Overlap = value; Modified = true; }
		}

		public Single Angle {
			get { return mParameters.Angle; }
			set { mParameters.Angle = value; Modified = true; }
		}

		public Single Elasticity {
			get { return mParameters.Elasticity; }
			set { mParameters.Elasticity = value; Modified = true; }
		}

		public Single AcceptThreshold {
			get { return mParameters.AcceptThreshold; }
			set { mParameters.AcceptThreshold = value; Modified = true; }
		}

		public Single ScaleLowPercent {
			get { return mParameters.ScaleLowPercent; }
			set { mParameters.ScaleLowPercent = value; Modified = true; }
		}

		public Single ScaleHighPercent {
			get { return mParameters.ScaleHighPercent; }
			set { mParameters.ScaleHighPercent = value; Modified = true; }
		}

		public Single AngleLowDegrees {
			get { return mParameters.AngleLowDegrees; }
			set { mParameters.AngleLowDegrees = value; Modified = true; }
		}

		public Single AngleHighDegrees {
			get { return mParameters.AngleHighDegrees; }
			set { mParameters.AngleHighDegrees = value; Modified = true; }
		}

		public Int32 NumberToFind {
			get { return mParameters.NumberToFind; }
			set { mParameters.NumberToFind = value; Modified = true; }
		}

		public Boolean ScoreUsingClutter {
			get { return mParameters.ScoreUsingClutter; }
			set { mParameters.ScoreUsingClutter = value; Modified = true; }
		}

		public SolmetorShapeKind ShapeType {
			get { return mParameters.ShapeType; }
			set { mParameters.ShapeType = value; Modified = true; }
		}

		public SolmetorShapePolarity Polarity {
			get { return mParameters.Polarity; }
			set { mParameters.Polarity = value; Modified = true; }
		}

	}
}
