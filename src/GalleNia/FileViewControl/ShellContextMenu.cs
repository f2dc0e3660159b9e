namespace GalleNia.FileViewControl
{
	// A context menu of FileView about to be shown (the native menu), or a submenu of one.
	public class ShellContextMenu
	{
		internal unsafe HMENU* menu = null;
		/// <summary>
		/// parent is null for a top-level menu; otherwise it is the menu this submenu belongs to.
		/// </summary>
		internal ShellContextMenu parent = null;
		internal unsafe CFolderList* list = null;
		internal unsafe ShellContextMenu(HMENU* menu, ShellContextMenu parent)
		{
			this.menu = menu;
			this.parent = parent;
		}
	}
}
