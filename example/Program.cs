using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using GalleNia.FolderViewControl;
using GalleNia.ShComboBoxControl;

// A small Explorer: the address combo on top, the folder tree on the left, the folder's items on the right, linked as one.
static class Program
{
	[STAThread]
	static int Main()
	{
		Form form = new Form();
		form.Text = "GalleNia shell controls";
		try
		{
			ShComboBox combo = new ShComboBox();
			FolderView tree = new FolderView();
			FileView list = new FileView();
			combo.Dock = DockStyle.Top;
			tree.Dock = DockStyle.Left;
			list.Dock = DockStyle.Fill;
			form.Controls.Add(list);
			form.Controls.Add(tree);
			form.Controls.Add(combo);
			tree.FileView = list;
			combo.FileView = list;
			combo.FolderView = tree;
		}
		catch (LicenseException e)
		{
			Console.WriteLine("The controls refuse to run without the vendor's licence key: " + e.Message);
			return 1;
		}
		Application.Run(form);
		return 0;
	}
}
