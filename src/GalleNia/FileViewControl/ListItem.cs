using System;
using System.Runtime.InteropServices;

namespace GalleNia.FileViewControl
{
	// An item of FileView, over the native CListItem that names it by its list and index.
	public class ListItem
	{
		internal FileView fileView = null;
		internal unsafe CListItem* item = null;
		/// <summary>
		/// Allocates a native CListItem for the list and index; this object owns it until the
		/// finalizer runs.
		/// </summary>
		internal unsafe ListItem(FileView fileView, int index)
		{
			this.fileView = fileView;
			item = Module.ConstructListItem((CListItem*)Module.@new((uint)sizeof(CListItem)), fileView.list, index);
		}
		unsafe ~ListItem()
		{
			// Only the native wrapper is destroyed; the entry in the list stays.
			if (item != null)
			{
				Module.DestroyListItem(item);
				Module.delete(item);
			}
		}
		// A CString the native item gives (0 display name, 1 path, 2 type name), read and freed.
		unsafe string NativeString(int which)
		{
			// The 4-byte block holds the CString; FreeString releases it after its text is copied
			// into a managed string.
			ATL.CString* str = (ATL.CString*)Module.malloc(4);
			// Any value of which other than 0 and 1 gives the type name.
			if (which == 0)
				Module.ListItemGetDisplayName(item, str);
			else if (which == 1)
				Module.ListItemGetPath(item, str);
			else
				Module.ListItemGetTypeName(item, str);
			string text = Marshal.PtrToStringUni((IntPtr)Module.GetStringPointer((ATL.CSimpleString*)str));
			Module.FreeString(str);
			return text;
		}
		// The item's position in the list.
		public unsafe int Index
		{
			get { return Module.ListItemGetIndex(item); }
		}
		// The name shown; setting it changes the label only.
		public unsafe string DisplayName
		{
			get { return NativeString(0); }
			set
			{
				// The CoTaskMem copy of the text lives only for the native call.
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(value);
				Module.ListItemSetDisplayName(item, (ushort*)strPtr.ToPointer());
				Marshal.FreeCoTaskMem(strPtr);
			}
		}
		// The file system path ("" for a custom item or a virtual folder).
		public unsafe string Path
		{
			get { return NativeString(1); }
		}
		// The shell's type name of the item ("" for a custom item).
		public unsafe string TypeName
		{
			get { return NativeString(2); }
		}
		// The fully qualified PIDL (0 for a custom item).
		public unsafe PIDL PIDL
		{
			get { return new PIDL(Module.ListItemGetPIDL(item)); }
		}
		// Whether the item is a folder that can be entered.
		public unsafe bool IsFolder
		{
			get { return Module.ListItemIsFolder(item); }
		}
		// The shell attributes (SFGAO_) of the item among those of mask.
		public unsafe int GetAttributes(int mask)
		{
			return Module.ListItemGetAttributes(item, mask);
		}
		// The index of the item's icon in FileView's image lists.
		public unsafe int IconIndex
		{
			get { return Module.ListItemGetIconIndex(item); }
			set { Module.ListItemSetIconIndex(item, value); }
		}
		// The item's icon from one of FileView's image lists.
		public unsafe System.Drawing.Icon GetIcon(FileViewImageLists imageList)
		{
			return Module.IconFromHICON(Module.ListItemGetIcon(item, (int)imageList));
		}
		// The overlay (1-15, as SetOverlayIcon returns it) drawn over the item's icon; 0 for none.
		public unsafe int OverlayIndex
		{
			get { return Module.ListItemGetOverlayIndex(item); }
			set { Module.ListItemSetOverlayIndex(item, value); }
		}
		public unsafe bool Selected
		{
			get { return Module.ListItemGetSelected(item); }
			set { Module.ListItemSetSelected(item, value); }
		}
		public unsafe bool Focused
		{
			get { return Module.ListItemGetFocused(item); }
			set { Module.ListItemSetFocused(item, value); }
		}
		// Whether the item's check box is checked (see FileView.ShowCheckBoxes).
		public unsafe bool Checked
		{
			get { return Module.ListItemGetChecked(item); }
			set { Module.ListItemSetChecked(item, value); }
		}
		// Whether the item is shown as cut (dimmed).
		public unsafe bool Cut
		{
			// The native calls use 0 and 1; any nonzero result counts as cut.
			get { return Module.ListItemGetCut(item) != 0; }
			set { Module.ListItemSetCut(item, value ? 1 : 0); }
		}
		// Shows the item as the target of a drag and drop, or no longer.
		public unsafe void SetDropHighlighted(bool highlighted)
		{
			Module.ListItemSetDropHighlighted(item, highlighted ? 1 : 0);
		}
		// The item's text in the column named ColumnName, or else at ColumnIndex.
		public unsafe string GetColumnText(string ColumnName, int ColumnIndex)
		{
			// Both buffers are freed once the native call returns; the result is already a managed
			// copy.
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			string text = Marshal.PtrToStringUni((IntPtr)Module.ListItemGetColumnText(item, (ushort*)strPtr.ToPointer(), ColumnIndex));
			Marshal.FreeCoTaskMem(strPtr);
			return text;
		}
		public unsafe void SetColumnText(string ColumnName, int ColumnIndex, string Text)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			IntPtr textPtr = Marshal.StringToCoTaskMemUni(Text);
			Module.ListItemSetColumnText(item, (ushort*)strPtr.ToPointer(), ColumnIndex, (ushort*)textPtr.ToPointer());
			Marshal.FreeCoTaskMem(strPtr);
			Marshal.FreeCoTaskMem(textPtr);
		}
		// Begins editing the item's label.
		public unsafe void EditLabel()
		{
			Module.ListItemEditLabel(item);
		}
		// Scrolls the item into view (partly is enough with PartialOK).
		public unsafe bool EnsureVisible(bool PartialOK)
		{
			return Module.ListItemEnsureVisible(item, PartialOK ? 1 : 0);
		}
		// Redraws the item.
		public unsafe void Update()
		{
			Module.ListItemUpdate(item);
		}
		// Takes the item out of the list (the file stays).
		public unsafe void Remove()
		{
			Module.ListItemRemove(item);
		}
	}
}
