namespace GalleNia.FileViewControl
{
	// The designer of FileView on a form at design time.
	public class FileViewDesigner : System.Windows.Forms.Design.ControlDesigner
	{
	}
}
