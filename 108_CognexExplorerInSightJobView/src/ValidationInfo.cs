using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Explorer.InSight.JobView
{
    /// <summary>
    /// A named check of one spreadsheet cell, found by its symbolic tag (the job view's validation
    /// dialog of this generation).
    /// </summary>
    public abstract class ValidationAssertion
    {
        protected ValidationAssertion()
        {
        }

        protected ValidationAssertion(string name, string tag)
        {
            Name = name;
            Tag = tag;
        }

        public string Name { get; set; }

        /// <summary>The symbolic tag of the checked cell.</summary>
        public string Tag { get; set; }

        /// <summary>Raised when a setting of the assertion changes.</summary>
        public event EventHandler Changed;

        protected void FireChangedEvent()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>The cell the tag names in the sensor's results, or null.</summary>
        public SolmetorCell GetCell(SolmetorInSight insight)
        {
            var map = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[Tag];
            return map == null ? null : insight.Results.Cells[map.Location];
        }

        /// <summary>The control that edits this assertion's settings.</summary>
        public abstract Control GetEditControl(SolmetorInSight insight);

        /// <summary>True when the cell's check gives the expected outcome.</summary>
        public abstract bool Assert(SolmetorInSight insight, bool expected);

        /// <summary>The cell's number (float, integer or float edit cell), NaN when there is none.</summary>
        protected float GetFloat(SolmetorInSight insight)
        {
            SolmetorCell cell = GetCell(insight);
            if (cell == null || cell.Error)
                return float.NaN;
            if (cell is SolmetorCellFloat)
                return ((SolmetorCellFloat)cell).Value;
            if (cell is SolmetorCellEditInt)
                return ((SolmetorCellEditInt)cell).Value;
            if (cell is SolmetorCellEditFloat)
                return ((SolmetorCellEditFloat)cell).Value;
            return float.NaN;
        }
    }

    /// <summary>The expected outcome of one assertion for one image.</summary>
    public class ValidationAssertionResult
    {
        public ValidationAssertionResult()
        {
        }

        public ValidationAssertionResult(string name, bool result)
        {
            Name = name;
            Result = result;
        }

        /// <summary>The assertion's name.</summary>
        public string Name { get; set; }

        /// <summary>True for an expected pass, false for an expected fail.</summary>
        public bool Result { get; set; }
    }

    /// <summary>
    /// A job's validation set: the assertions and, for each validation image, their expected outcomes.
    /// </summary>
    public class ValidationInfo
    {
        private List<ValidationAssertion> mAssertions = new List<ValidationAssertion>();
        private List<ValidationImageResults> mImageResults = new List<ValidationImageResults>();

        public List<ValidationAssertion> Assertions
        {
            get { return mAssertions; }
            set { mAssertions = value; }
        }

        public List<ValidationImageResults> ImageResults
        {
            get { return mImageResults; }
            set { mImageResults = value; }
        }

        public ValidationAssertion FindAssertion(string name)
        {
            return mAssertions.Find(a => a.Name == name);
        }

        /// <summary>Removes the assertion and its expected outcomes of every image.</summary>
        public void DeleteAssertion(string name)
        {
            mAssertions.RemoveAll(a => a.Name == name);
            foreach (ValidationImageResults image in mImageResults)
                image.ExpectedResults.RemoveAll(r => r.Name == name);
        }

        /// <summary>Renames the assertion and its expected outcomes of every image.</summary>
        public void RenameAssertion(string oldName, string newName)
        {
            ValidationAssertion assertion = FindAssertion(oldName);
            if (assertion != null)
                assertion.Name = newName;
            foreach (ValidationImageResults image in mImageResults)
                foreach (ValidationAssertionResult result in image.ExpectedResults)
                    if (result.Name == oldName)
                        result.Name = newName;
        }

        public ValidationImageResults FindImage(string fileName)
        {
            return mImageResults.Find(i => string.Equals(i.FileName, fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the image, with the given expected outcome for each assertion defined now.
        /// </summary>
        public ValidationImageResults AddImage(string fileName, bool expectedResult)
        {
            ValidationImageResults image = new ValidationImageResults(fileName);
            foreach (ValidationAssertion assertion in mAssertions)
                image.ExpectedResults.Add(new ValidationAssertionResult(assertion.Name, expectedResult));
            mImageResults.Add(image);
            return image;
        }

        public void RemoveImage(string fileName)
        {
            ValidationImageResults image = FindImage(fileName);
            if (image != null)
                mImageResults.Remove(image);
        }
    }

    /// <summary>Checks that the cell's text equals the expected text.</summary>
    public class ValidationAssertionIsMatch : ValidationAssertion
    {
        private string mExpectedString = string.Empty;

        public ValidationAssertionIsMatch()
        {
        }

        public ValidationAssertionIsMatch(string name, string tag, string expectedString)
            : base(name, tag)
        {
            mExpectedString = expectedString;
        }

        public string ExpectedString
        {
            get { return mExpectedString; }
            set { mExpectedString = value; FireChangedEvent(); }
        }

        public override string ToString()
        {
            return string.Format("{0} = \"{1}\"", Tag, ExpectedString);
        }

        public override Control GetEditControl(SolmetorInSight insight)
        {
            return new ValidationAssertionIsMatchControl() { IsMatchAssertion = this, InSight = insight };
        }

        public override bool Assert(SolmetorInSight insight, bool expected)
        {
            SolmetorCell cell = GetCell(insight);
            if (cell == null || cell.Error)
                return false;
            return string.Equals(cell.Text, ExpectedString, StringComparison.Ordinal) == expected;
        }
    }

    /// <summary>Checks that the cell's number lies within [MinLimit, MaxLimit].</summary>
    public class ValidationAssertionInRange : ValidationAssertion
    {
        private float mMinLimit;
        private float mMaxLimit;

        public ValidationAssertionInRange()
        {
        }

        public ValidationAssertionInRange(string name, string tag, float minLimit, float maxLimit)
            : base(name, tag)
        {
            mMinLimit = minLimit;
            mMaxLimit = maxLimit;
        }

        public float MinLimit
        {
            get { return mMinLimit; }
            set { mMinLimit = value; FireChangedEvent(); }
        }

        public float MaxLimit
        {
            get { return mMaxLimit; }
            set { mMaxLimit = value; FireChangedEvent(); }
        }

        public override string ToString()
        {
            return string.Format("{0:f3} <= {1} <= {2:f3}", MinLimit, Tag, MaxLimit);
        }

        public override Control GetEditControl(SolmetorInSight insight)
        {
            return new ValidationAssertionInRangeControl() { InRangeAssertion = this, InSight = insight };
        }

        public override bool Assert(SolmetorInSight insight, bool expected)
        {
            float value = GetFloat(insight);
            if (float.IsNaN(value))
                return false;
            return (value >= MinLimit && value <= MaxLimit) == expected;
        }
    }
}
