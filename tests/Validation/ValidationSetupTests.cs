using System.IO;
using System.Linq;
using Cognex.InSight.Validation;
using Cognex.InSight.Validation.SetupActions;
using Xunit;

namespace Tests.Validation
{
    // Part 388's older validation generation: the setup actions a validation runs before its checks,
    // kept in a named tree (a second action of a name already there is renamed) and saved with the job.
    public class ValidationSetupTests
    {
        [Fact]
        public void SetupActionsGetUniqueNamesAndSurviveSaving()
        {
            var info = new ValidationInfo();
            info.SetupActions.SetupActions.Add(new SetupActionButton { Name = "Grab", Tag = "Trigger" });
            info.SetupActions.SetupActions.Add(new SetupActionButton { Name = "Grab", Tag = "Reset" });

            Assert.Equal(new[] { "Grab", "Grab_1" }, info.SetupActions.SetupActions.Select(a => a.Name));
            Assert.Equal("Reset", ((SetupActionButton)info.SetupActions.FindByPath("Setup\\Grab_1")).Tag);

            string file = Path.GetTempFileName();
            try
            {
                info.Write(file);
                var read = ValidationInfo.Read(file);
                var actions = read.SetupActions.SetupActions.Cast<SetupActionButton>().ToList();
                Assert.Equal(new[] { "Grab", "Grab_1" }, actions.Select(a => a.Name));
                Assert.Equal(new[] { "Trigger", "Reset" }, actions.Select(a => a.Tag));
                Assert.Same(read.SetupActions, actions[1].Parent);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFolderWithAFailingStepShowsTheFailIcon()
        {
            var info = new ValidationInfo();
            // With no sensor the button cannot be clicked, so the step fails.
            info.SetupActions.SetupActions.Add(new SetupActionButton { Name = "Grab", Tag = "Trigger" });
            var tasks = new SetupTaskFolder("Setup");
            tasks.Tasks.Add(new SetupTask("Grab"));

            var result = (SetupTaskFolder)tasks.Execute(null, info.SetupActions);

            Assert.False(result.Tasks[0].Success);
            Assert.False(result.Success);
            Assert.Equal(result.Tasks[0].Node.ImageIndex, result.Node.ImageIndex);
            Assert.NotEqual(tasks.Node.ImageIndex, result.Node.ImageIndex);
        }
    }
}
