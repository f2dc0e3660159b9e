namespace GalleNia.FolderViewControl
{
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

public class FolderViewDesigner : ControlDesigner
{
}

//Lists the FileView controls on the form for the FileView property
public class FileViewConverter : ReferenceConverter
{
	/// <summary>
	/// Passing the FileView type limits the offered references to the FileView instances on the
	/// form.
	/// </summary>
	public FileViewConverter() : base(typeof(GalleNia.FileViewControl.FileView))
	{
	}
}
}
