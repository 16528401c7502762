/*
 * One camera the scanner reports: display name, image folder and serial.
 */
namespace Cognex.Designer.ExampleCamera
{
	struct DetectedSampleCamera
	{
		public string Name;
		public string FilePath;
        public string Serial;
	}
}
