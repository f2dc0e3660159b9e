// The native classes of ShComboBox's MFC half, laid out at the offsets the decompiled bodies use.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CShComboBoxEx { public struct CSubclassedEdit { } }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CComboBoxItem { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ComboBoxItemData { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CShComboBoxApp { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ai { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct k { }
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct u { }
