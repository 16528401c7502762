using System;
using System.Collections.Generic;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Xunit;

namespace Tests.Validation
{
    // Part 017's validation tests: a test run marks a check Fail when its observed result differs from the one
    // expected, and repairing the check's tag then writes the value that gives the expected result.
    public class TestActionRepairTests
    {
        // A sensor's boolean tags as the validation service gives them: read as int, written as any value.
        class Tags : ITelvarenVisionValidationService
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public object GetValue(string symbolicTag, out bool error) { error = false; return Values[symbolicTag]; }
            public void SetValue(string symbolicTag, object value) { Values[symbolicTag] = Convert.ToInt32(value); }
            public TelvarenValidationTagType GetTagType(string symbolicTag) { return TelvarenValidationTagType.Boolean; }
            public object GetDisplayValue(string symbolicTag, object targetValue) { return targetValue; }
            public string VisionValidationSpecification { get; set; }
            public bool HasSpecification { get { return false; } }
            public bool SendImageToValidate(string imageFile, ITelvarenUserCredentials userInfo, bool wait) { return false; }
            public bool AcquireImage() { return false; }
            public void ProcessNewResults() { }
            public void PerformAction(string symbolicTag) { }
            public TelvarenVisionValidationPrivileges CurrentPrivileges { get { return default(TelvarenVisionValidationPrivileges); } }
            public TelvarenVisionValidationPrivileges GetPrivilegesFor(string userName, string password) { return default(TelvarenVisionValidationPrivileges); }
            public TelvarenValidationAuditServerSettings GetAuditServerSettings() { return default(TelvarenValidationAuditServerSettings); }
            public void BeginSession() { }
            public void EndSession() { }
        }

        public static IEnumerable<object[]> ChecksExpectedToFail()
        {
            // An IsTrue check of a true tag, and an IsFalse check of a false tag, both expected to fail.
            yield return new object[] { (Func<ITelvarenVisionValidationService, TestActionWithTag>)(s => new IsTrue("Done", "Done", s)), 1 };
            yield return new object[] { (Func<ITelvarenVisionValidationService, TestActionWithTag>)(s => new IsFalse("Done", "Done", s)), 0 };
        }

        [Theory]
        [MemberData(nameof(ChecksExpectedToFail))]
        public void RepairingTheTagOfACheckExpectedToFailMakesItFail(Func<ITelvarenVisionValidationService, TestActionWithTag> make, int tagValue)
        {
            var tags = new Tags();
            tags.Values["Done"] = tagValue;
            TestActionWithTag check = make(tags);
            var action = new TelvarenValidationAction(check) { ExpectedResult = TelvarenValidationStatus.Fail };
            Assert.Equal(TelvarenValidationStatus.Fail, action.Execute(tags, null));

            ((ITelvarenRepairableAction)check).RepairTagValue(action.TestValue, action.ExpectedResult, false, tags);

            Assert.Equal(TelvarenValidationStatus.Pass, action.Execute(tags, null));
            Assert.Equal(1 - tagValue, tags.Values["Done"]);
        }
    }
}
