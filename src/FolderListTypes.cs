// The native classes of FileView's MFC half, laid out at the offsets Module reads them at.
using System.Runtime.InteropServices;

// CFolderList : CListCtrl (CWnd's m_hWnd at 28); its own members from 80 on
[StructLayout(LayoutKind.Explicit, Size = 720)]
public struct CFolderList
{
	/// <summary>
	/// WM_NOTIFY compares hwndFrom with this handle to tell the list's own notifications from the
	/// header's.
	/// </summary>
	[FieldOffset(28)] public int m_hWnd;
	/// <summary>
	/// GetFileView reaches the managed control through this gcroot, and every event is fired on
	/// that control.
	/// </summary>
	[FieldOffset(80)] public FileViewRoot m_thisPointerHolder;
	[FieldOffset(88)] public int m_headerArrowImageStyle;
	[FieldOffset(92)] public int m_hPlusBitmap;
	[FieldOffset(96)] public int m_hMinusBitmap;
	[FieldOffset(100)] public uint m_backColor;
	[FieldOffset(104)] public uint m_foreColor;
	[FieldOffset(112)] public int m_selectionPos;
	[FieldOffset(120)] public int m_shellVersion;
	/// <summary>
	/// 0 when no shell change notification is registered. OnEndLabelEdit then gives a renamed item
	/// its new PIDLs itself.
	/// </summary>
	[FieldOffset(124)] public int m_shellNotifyID;
	[FieldOffset(144)] public int m_sortDescending;
	[FieldOffset(148)] public int m_sortColumnIndex;
	[FieldOffset(152)] public short m_controlBorderStyle;
	[FieldOffset(156)] public int m_allowHeaderDragDrop;
	[FieldOffset(160)] public int m_dragDropSetting;
	[FieldOffset(164)] public int m_hideSelection;
	[FieldOffset(168)] public int m_currentOverlayIconIndex;
	[FieldOffset(172)] public int m_smallCurrentOverlayIconIndex;
	[FieldOffset(176)] public int m_thumbnailCurrentOverlayIconIndex;
	[FieldOffset(188)] public bool m_startingFolderShown;
	[FieldOffset(192)] public uint m_shellIDListFormat;
	[FieldOffset(196)] public COleDropTarget m_dropTarget;
	[FieldOffset(248)] public int m_customMenu;
	[FieldOffset(252)] public int m_contextMenu;
	/// <summary>
	/// Set to 1 when a shell change arrives during a name's edit. EndEdit clears it and posts the
	/// refresh.
	/// </summary>
	[FieldOffset(256)] public int m_refreshPending;
	/// <summary>
	/// 1 from a permitted LVN_BEGINLABELEDITW until EndEdit runs. Shell change refreshes are put
	/// off while it is set.
	/// </summary>
	[FieldOffset(260)] public int m_labelEditing;
	[FieldOffset(307)] public bool m_showGridlines;
	/// <summary>
	/// A click on the state image or the Space key toggles a check box only while this is set.
	/// </summary>
	[FieldOffset(308)] public bool m_showItemCheckBoxes;
	[FieldOffset(309)] public bool m_showItemFullRowSelect;
	[FieldOffset(310)] public bool m_allowTrackItemSelection;
	[FieldOffset(311)] public bool m_showHotTrackUnderline;
	[FieldOffset(312)] public bool m_allowExecution;
	[FieldOffset(313)] public bool m_allowEntering;
	[FieldOffset(314)] public bool m_allowMultipleSelection;
	[FieldOffset(315)] public bool m_itemContextMenus;
	[FieldOffset(316)] public bool m_showSpecialFolders;
	[FieldOffset(317)] public bool m_showHiddenItems;
	[FieldOffset(318)] public bool m_showFolders;
	[FieldOffset(319)] public bool m_autoUpdate;
	[FieldOffset(320)] public bool m_useFlatScrollbar;
	[FieldOffset(321)] public bool m_doDefaultKeyHandling;
	[FieldOffset(322)] public bool m_allowRenaming;
	[FieldOffset(323)] public bool m_showInfoTips;
	[FieldOffset(324)] public bool m_allowDragDrop;
	/// <summary>
	/// When this is false, every LVN_BEGINLABELEDITW is cancelled.
	/// </summary>
	[FieldOffset(325)] public bool m_allowBackgroundMenu;
	/// <summary>
	/// When this is false, SetNameOf gets no owner window.
	/// </summary>
	[FieldOffset(326)] public bool m_showUIDialogs;
	[FieldOffset(328)] public int m_viewStyle;
	[FieldOffset(336)] public int m_startingLFolderID;
	/// <summary>
	/// The absolute PIDL of the folder shown, stored as an int. A renamed item's absolute PIDL is
	/// built from it.
	/// </summary>
	[FieldOffset(340)] public int m_currentLFolderID;
	[FieldOffset(344)] public ATL.CString m_filePattern;
	[FieldOffset(356)] public CustomColInfoArray m_columns;
	[FieldOffset(440)] public CImageList m_thumbnailImageList;
	[FieldOffset(448)] public CMapPtrToPtr m_thumbnailMap;
	[FieldOffset(476)] public CImageList m_smallImageList;
	[FieldOffset(484)] public CImageList m_normalImageList;
	[FieldOffset(640)] public int m_allowZippedFolders;
	[FieldOffset(692)] public int m_enableGroupView;
	[FieldOffset(696)] public int m_groupViewShown;
	[FieldOffset(700)] public int m_comctlVersion;
	[FieldOffset(704)] public ATL.CString m_sortColumnName;
	[FieldOffset(708)] public int m_lastThumbnailIndex;
	[FieldOffset(712)] public int m_thumbnailCX;
	[FieldOffset(716)] public int m_thumbnailCY;
}
// the native side of ListItem: the list and an item index
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CListItem { }
// an item's lParam: its relative PIDL at 0, its absolute PIDL at 4, the managed object of a custom item (gcroot at 8)
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct LVITEMDATA
{
	/// <summary>
	/// The relative PIDL at 0 and the absolute PIDL at 4 are read by offset, and OnDeleteItem frees
	/// both.
	/// </summary>
	[FieldOffset(8)] public ObjectRoot m_object;
}
// a column: SHCOLUMNID (20 bytes) at 0, the shell's column index at 20 (-1 for a column of the program's), its name at 24
[StructLayout(LayoutKind.Explicit, Size = 40)]
public struct CustomColInfo
{
	[FieldOffset(20)] public int m_shellColumn;
	[FieldOffset(24)] public ATL.CString m_name;
}
// an entry of the shell's New menu: six CStrings and a flag (AssignShellNewItem copies them)
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct ShellNewItem { }
/// <summary>
/// Opaque: only the size is laid out.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFVDropSource { }
// the about box: two CStrings exchanged with its dialog at 464 and 468
[StructLayout(LayoutKind.Explicit, Size = 472)]
public struct CFileAbout { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CfileviewApp { }
// a shell link: flags at 12 and 16, the target path at 52
[StructLayout(LayoutKind.Explicit, Size = 56)]
public struct CShellLink { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CStrCategorizer { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CAlphabeticalCategorizer { }
// COleDataSource with its own IDataObject implementation at 48
[StructLayout(LayoutKind.Explicit, Size = 52)]
public struct COleDataSourceEx
{
	[FieldOffset(48)] public XDataObj m_xDataObj;
	[StructLayout(LayoutKind.Explicit, Size = 4)]
	public struct XDataObj { }
}
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CHyperLink { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CRegDlg { }
// CArray<CustomColInfo>: m_pData at 4, m_nSize at 8, m_nMaxSize at 12, m_nGrowBy at 16
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct CustomColInfoArray { }
// CArray<ShellNewItem>, laid out as CustomColInfoArray
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct ShellNewItemArray { }
// CList<CString>: m_pNodeHead at 4, m_pNodeTail 8, m_nCount 12, m_pNodeFree 16, m_pBlocks 20
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct StringList
{
	// pNext at 0, pPrev at 4, the CString at 8
	[StructLayout(LayoutKind.Explicit, Size = 12)]
	public struct CNode { }
}
// CList of plain values, laid out as StringList
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct ValueList
{
	[StructLayout(LayoutKind.Explicit, Size = 12)]
	public struct CNode { }
}
// CArray<CString>, laid out as CustomColInfoArray
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct StringArray { }
// gcroot<Object>: a GCHandle kept as int
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ObjectRoot
{
	/// <summary>
	/// Four bytes wide, so the handle has to fit in 32 bits.
	/// </summary>
	[FieldOffset(0)] public int m_handle;
}
// gcroot<FileView>: a GCHandle kept as int
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct FileViewRoot
{
	[FieldOffset(0)] public int m_handle;
}
