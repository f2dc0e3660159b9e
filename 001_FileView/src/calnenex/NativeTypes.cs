// The native classes of FileView's MFC half, laid out at the offsets the decompiled bodies use.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFolderList { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CListItem { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct LVITEMDATA { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CustomColInfo { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ShellNewItem { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFVDropSource { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CFileAbout { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CfileviewApp { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CShellLink { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CStrCategorizer { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CAlphabeticalCategorizer { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct COleDataSourceEx { public struct XDataObj { } }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CHyperLink { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CRegDlg { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct az { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ba { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct bb { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct bd { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct cf { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct h { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct m { }
