namespace GalleNia.FileViewControl
{
	// The view styles of FileView: the list view styles (LVS_ICON ...) and thumbnails.
	public enum ViewStyles
	{
		Icon = 0,
		Report = 1,
		SmallIcon = 2,
		List = 3,
		/// <summary>
		/// Thumbnails has no list view style of its own. The other four match LVS_ICON, LVS_REPORT,
		/// LVS_SMALLICON and LVS_LIST.
		/// </summary>
		Thumbnails = 4
	}
	// The sort arrow drawn in the header of the sort column in report view.
	public enum HeaderSortArrowImageStyles
	{
		NoSortArrow = 0,
		NormalSortArrow = 1
	}
	// The order in which items are sorted; None when the view is not sorted by a column.
	public enum SortOrders
	{
		Ascending = 0,
		Descending = 1,
		None = 2
	}
	// Whether CheckItems checks or unchecks all items.
	public enum CheckTypes
	{
		UncheckAll = 0,
		CheckAll = 1
	}
	// The text justification of a column (LVCFMT_LEFT, LVCFMT_RIGHT, LVCFMT_CENTER).
	public enum ColumnTextJustificationStyles
	{
		Left = 0,
		Right = 1,
		Center = 2
	}
	// The drag-drop operations allowed (the DROPEFFECT flags).
	[System.Flags]
	public enum DragDropSettings
	{
		NoDragDrop = 0,
		Copy = 1,
		Move = 2,
		Link = 4,
		/// <summary>
		/// Copy | Move | Link.
		/// </summary>
		All = 7
	}
	// The shell commands of ExecuteCmdForAllSelected and ExecuteCmdForFolder.
	public enum ShellCommands
	{
		Cut = 0,
		Copy = 1,
		DefaultOperation = 2,
		NewFolder = 3,
		None = 4,
		OpenWithChooser = 5,
		Paste = 6,
		Rename = 7
	}
	// The image lists of FileView that custom icons are added to.
	public enum FileViewImageLists
	{
		Normal = 0,
		Small = 1,
		Thumbnail = 2,
		ThumbnailFramed = 3,
		ThumbnailOverlayIcon = 4
	}
	// The part of the column header that was right-clicked.
	public enum HeaderAreas
	{
		Column = 0,
		/// <summary>
		/// OnHeaderRClick reports Background when HDM_HITTEST finds no column (iItem -1).
		/// </summary>
		Background = 1
	}
}
