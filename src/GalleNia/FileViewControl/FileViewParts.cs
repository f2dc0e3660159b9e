using System;
using System.Runtime.InteropServices;

namespace GalleNia.FileViewControl
{
	// FileView's column names, the folder a linked control moved to, and BeforeColumnSort.
	public partial class FileView
	{
		// Gets the name of the specified column in details mode (GetColumnName).
		public unsafe string get_ColumnName(string ColumnName,int ColumnIndex)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			// PtrToStringUni copies the native text into ret before the name's buffer is freed.
			string ret = Marshal.PtrToStringUni((IntPtr)Module.GetColumnName(list,ptr,ColumnIndex));
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		// Shows the folder of an absolute PIDL that a linked FolderView or ShComboBox moved to, without calling them back (synchronizing).
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public unsafe void SetPIDL(int pidl)
		{
			// synchronizing is set only for this call, so the linked controls are not called back;
			// it is cleared afterwards.
			synchronizing = true;
			Module.SetCurrentPIDL(list, pidl);
			synchronizing = false;
		}
		// BeforeColumnSort, before the items are sorted by a column (a click on its header, SortByColumn); true when the handler cancelled.
		internal bool FireBeforeColumnSortInt(int columnIndex)
		{
			// An empty name makes the column be looked up by its index.
			ColumnSortEventArgs e = new ColumnSortEventArgs(get_ColumnName("",columnIndex),columnIndex);
			raise_BeforeColumnSort(this, e);
			return e.Cancel;
		}
	}
}
