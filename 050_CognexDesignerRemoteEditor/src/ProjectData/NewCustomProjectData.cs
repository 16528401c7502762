/*
 * Opening a custom project carries exactly the same ProjectPath data as OpenProjectData.
 */
namespace Cognex.Designer.Remote.Editor.ProjectData {
    public class NewCustomProjectData : OpenProjectData {
        }
}
