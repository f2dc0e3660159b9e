namespace GalleNia.FileViewControl
{
	// The data of a drag-drop of FileView: the native COleDataSource when dragging from it, the COleDataObject when dropping on it.
	public class FIVDataObject
	{
		internal unsafe CFolderList* list = null;
		internal unsafe COleDataSource* source = null;
		internal unsafe COleDataObject* dataObject = null;
		/// <summary>
		/// The int side is always passed 0 here, so the drag source is set and the drop-side object
		/// stays null.
		/// </summary>
		internal unsafe FIVDataObject(CFolderList* list, COleDataSource* source, int dataObject)
		{
			this.list = list;
			this.source = source;
			this.dataObject = (COleDataObject*)dataObject;
		}
		/// <summary>
		/// The mirror case for a drop: the source becomes null and only the COleDataObject is kept.
		/// </summary>
		internal unsafe FIVDataObject(CFolderList* list, int source, COleDataObject* dataObject)
		{
			this.list = list;
			this.source = (COleDataSource*)source;
			this.dataObject = dataObject;
		}
	}
}
