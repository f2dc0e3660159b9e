// Stand-in for MFC's classes, as the decompiled code sees them: native objects at 32-bit offsets.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CArchive { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CBitmap { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CBrush { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CCmdTarget { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CComboBox { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CComboBoxEx { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CDC { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CDataExchange { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CDialog { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CEdit { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFile { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFont { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CGdiObject { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CHeaderCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CImageList { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CListCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CMapPtrToPtr { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CMapStringToPtr { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CObject { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct COleDataObject { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct COleDataSource { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct COleDropSource { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct COleDropTarget { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPaintDC { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPalette { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPlex { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPoint { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CPtrList { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CRect { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CRgn { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CScrollBar { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CSharedFile { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CSize { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CStatic { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CToolTipCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CTreeCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CWaitCursor { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CWinApp { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CWindowDC { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CWnd { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct __POSITION { }
