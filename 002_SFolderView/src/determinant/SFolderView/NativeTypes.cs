// The native classes of FolderView's MFC half, laid out at the offsets the decompiled bodies use.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFolderTree { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CTreeNode { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct TVITEMDATA { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CfolderviewApp { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CAboutDlg { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct aq { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct au { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct n { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct q { }
