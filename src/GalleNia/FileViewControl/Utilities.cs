namespace GalleNia.FileViewControl
{
	// Helpers that FileView offers a program (FileView.Utilities).
	public class Utilities
	{
	}
}
