namespace GalleNia.FileViewControl
{
	// An item of FileView, over the native CListItem that names it by its list and index.
	public class ListItem
	{
		internal FileView fileView = null;
		internal unsafe CListItem* item = null;
		internal unsafe ListItem(FileView fileView, int index)
		{
			this.fileView = fileView;
			item = Module.zz((CListItem*)Module.@new((uint)sizeof(CListItem)), fileView.list, index);
		}
		unsafe ~ListItem()
		{
			if (item != null)
			{
				Module.zx(item);
				Module.delete(item);
			}
		}
	}
}
