// The native classes of FolderView's MFC half, laid out at the offsets Module reads them at.
using System.Runtime.InteropServices;

// CFolderTree : CTreeCtrl; Module also reads +88 shell version, +108 root PIDL, +112 shell notify registration, +116 sync flag, +204 bShowInfoTips, +220 timer, +239, +276 desktop folder, +304 node list, +392 CImageList, +404 icon map, +444, +484
// and +456 the custom context menu items (HMENU), +460 the IContextMenu of the menu shown, +464 the COleDropTarget
[StructLayout(LayoutKind.Explicit, Size = 488)]
public unsafe struct CFolderTree
{
	/// <summary>
	/// At 28, like CFolderList.m_hWnd; both come from CWnd.
	/// </summary>
	[FieldOffset(28)] public int _hWnd;
	/// <summary>
	/// At 80, like CFolderList.m_thisPointerHolder: the gcroot of the managed control.
	/// </summary>
	[FieldOffset(80)] public FolderViewRoot viewRoot;
	[FieldOffset(84)] public bool bAutoCheckChildren;
	[FieldOffset(85)] public bool bShowContextMenus;
	[FieldOffset(86)] public bool bAllowDragDrop;
	[FieldOffset(87)] public bool bDefaultKeyHandling;
	[FieldOffset(92)] public int crBackground;
	[FieldOffset(96)] public int crForeground;
	[FieldOffset(100)] public int indent;
	[FieldOffset(104)] public int pidlStart;
	[FieldOffset(208)] public int iSelectionDelay;
	[FieldOffset(224)] public int hideSelection;
	[FieldOffset(228)] public int queryHasSubfolders;
	[FieldOffset(232)] public bool bShowFiles;
	[FieldOffset(233)] public bool bShowSpecialFolders;
	[FieldOffset(234)] public bool bShowHiddenObjects;
	[FieldOffset(235)] public bool bHasLines;
	[FieldOffset(236)] public bool bHasLinesAtRoot;
	[FieldOffset(237)] public bool bHasButtons;
	[FieldOffset(238)] public bool bExpandSelectedNode;
	[FieldOffset(240)] public bool bAllowRenaming;
	[FieldOffset(241)] public bool bEnableCheckboxes;
	[FieldOffset(242)] public bool bHotTracking;
	[FieldOffset(243)] public bool bShowUIDialogs;
	[FieldOffset(244)] public bool bAutoUpdate;
	[FieldOffset(252)] public int queryAttributes;
	/// <summary>
	/// Stored as an int so the field stays 4 bytes wide. The selectedPidl property below casts it
	/// back.
	/// </summary>
	[FieldOffset(300)] public int pSelectedPidl;
	[FieldOffset(400)] public int pTreeImageList;
	[FieldOffset(432)] public int iOverlayCount;
	[FieldOffset(436)] public int allowZipFolder;
	// +300 and +400 are 32-bit pointers, which FolderView.cs reads as pointers
	public _ITEMIDLIST* selectedPidl { get { return (_ITEMIDLIST*)pSelectedPidl; } }
	public CTreeImageList* _pTreeImageList { get { return (CTreeImageList*)pTreeImageList; } }
}
// The tree's image list (CFolderTree +392), reached through _pTreeImageList
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CTreeImageList { [FieldOffset(0)] public CImageList _CImageList; }
// +0 CFolderTree*, +4 HTREEITEM: the node FOVTreeNode wraps
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CTreeNode { }
// +0 relative PIDL, +4 absolute PIDL, +8 gcroot of the node's managed tag
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct TVITEMDATA { }
// +0 parent's absolute PIDL, +4 its item count, +8 parent HTREEITEM
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct CNodeInfo { }
/// <summary>
/// Opaque: only the size is laid out.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CfolderviewApp { }
[StructLayout(LayoutKind.Explicit, Size = 476)]
public struct CAboutDlg { }
// gcroot<FolderView>: a GCHandle at +0
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct FolderViewRoot { }
