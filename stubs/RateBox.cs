// Stands in for the rating prompt (PaperPlaneTools; src/PaperPlaneTools/IAlertPlatformAdapter.cs
// is one file of it). Showing the prompt writes "rate prompt shown".
namespace PaperPlaneTools
{
	public class Alert { }

	public class RateBox
	{
		public static RateBox Instance { get; } = new RateBox();

		public void Show() => UnityEngine.Engine.Print("rate prompt shown");
	}
}
