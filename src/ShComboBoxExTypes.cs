// The native classes of ShComboBox's MFC half, laid out at the offsets Module reads them at.
using System.Runtime.InteropServices;

// CShComboBoxEx : CComboBoxEx; +80 its subclassed edit, +168 the current folder's PIDL, +292 the entries' PIDLs
[StructLayout(LayoutKind.Explicit, Size = 312)]
public struct CShComboBoxEx
{
	[StructLayout(LayoutKind.Explicit, Size = 88)]
	public struct CSubclassedEdit
	{
		[FieldOffset(28)] public int m_hWnd;
		[FieldOffset(80)] public int m_bFirstClick;
		[FieldOffset(84)] public int m_pCombo;
	}
	[FieldOffset(28)] public int m_hWnd;
	/// <summary>
	/// The edit is embedded whole, so its m_hWnd lies at 80 + 28 = 108 and its m_pCombo at 164,
	/// just below m_pidlCurrent.
	/// </summary>
	[FieldOffset(80)] public CSubclassedEdit m_Edit;
	[FieldOffset(168)] public int m_pidlCurrent;
	[FieldOffset(172)] public CToolTipCtrl m_ToolTip;
	[FieldOffset(288)] public ShComboBoxRoot m_Control;
	/// <summary>
	/// Offsets inside PidlArray add to 292, so m_pData is at 296 and m_nSize at 300.
	/// </summary>
	[FieldOffset(292)] public PidlArray m_Pidls;
}
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CComboBoxItem
{
	[FieldOffset(0)] public int m_nIndex;
	[FieldOffset(4)] public int m_pCombo;
}
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct ComboBoxItemData
{
	[FieldOffset(4)] public ObjectRoot m_Value;
}
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct CShComboBoxApp { }
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct PidlArray
{
	[FieldOffset(4)] public int m_pData;
	[FieldOffset(8)] public int m_nSize;
	[FieldOffset(12)] public int m_nMaxSize;
	[FieldOffset(16)] public int m_nGrowBy;
}
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct ShComboBoxRoot
{
	[FieldOffset(0)] public int m_handle;
}
