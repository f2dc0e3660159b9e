// Stand-in for MFC's classes, as the decompiled code sees them: native objects at 32-bit offsets.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Explicit, Size = 72)]
public struct CArchive { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CBitmap { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CBrush { }
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct CCmdTarget { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CComboBox { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CComboBoxEx { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct CDC { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct CDataExchange { }
[StructLayout(LayoutKind.Explicit, Size = 112)]
public struct CDialog { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CEdit { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct CFile { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CFont { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CGdiObject { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CHeaderCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public unsafe struct CImageList
{
	/// <summary>
	/// Only the handle is declared here, as an int, with no member functions, unlike MFC's
	/// CImageList, which has m_hImageList as an HIMAGELIST and members such as Add and Draw.
	/// </summary>
	[FieldOffset(4)] public int ImageList;
	// m_hImageList, as FolderView.cs names it
	public _IMAGELIST* _hImageList { get { return (_IMAGELIST*)ImageList; } }
}
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CListCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct CMapPtrToPtr { }
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct CMapStringToPtr { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CObject { }
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct COleDataObject { }
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct COleDataSource { }
[StructLayout(LayoutKind.Explicit, Size = 60)]
public struct COleDropSource { }
[StructLayout(LayoutKind.Explicit, Size = 52)]
public struct COleDropTarget { }
[StructLayout(LayoutKind.Explicit, Size = 84)]
public struct CPaintDC { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CPalette { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPlex { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CPoint { }
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct CPtrList { }
/// <summary>
/// No fields here, unlike MFC's CRect, which inherits left, top, right and bottom from RECT.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct CRect { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CRgn { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CScrollBar { }
[StructLayout(LayoutKind.Explicit, Size = 52)]
public struct CSharedFile { }
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CSize { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CStatic { }
[StructLayout(LayoutKind.Explicit, Size = 108)]
public struct CToolTipCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CTreeCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 1)]
public struct CWaitCursor { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CWinApp { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct CWindowDC { }
/// <summary>
/// Empty in this stub, unlike MFC's CWnd, which declares an m_hWnd member; the Mfc stub code reads
/// and writes the handle at byte offset 28 instead.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct CWnd { }
[StructLayout(LayoutKind.Explicit, Size = 1)]
public struct __POSITION { }
