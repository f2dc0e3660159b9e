using System;
using System.Runtime.InteropServices;

namespace GalleNia.FileViewControl
{
	// An item of FileView, over the native CListItem that names it by its list and index.
	public class ListItem
	{
		internal FileView fileView = null;
		internal unsafe CListItem* item = null;
		internal unsafe ListItem(FileView fileView, int index)
		{
			this.fileView = fileView;
			item = Module.zz((CListItem*)Module.@new((uint)sizeof(CListItem)), fileView.list, index);
		}
		unsafe ~ListItem()
		{
			if (item != null)
			{
				Module.zx(item);
				Module.delete(item);
			}
		}
		// A CString the native item gives (0 display name, 1 path, 2 type name), read and freed.
		unsafe string NativeString(int which)
		{
			ATL.CString* str = (ATL.CString*)Module.malloc(4);
			if (which == 0)
				Module.aay(item, str);
			else if (which == 1)
				Module.aaz(item, str);
			else
				Module.aba(item, str);
			string text = Marshal.PtrToStringUni((IntPtr)Module.ly((ATL.CSimpleString*)str));
			Module.FreeString(str);
			return text;
		}
		// The item's position in the list.
		public unsafe int Index
		{
			get { return Module.zy(item); }
		}
		// The name shown; setting it changes the label only.
		public unsafe string DisplayName
		{
			get { return NativeString(0); }
			set
			{
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(value);
				Module.aaj(item, (ushort*)strPtr.ToPointer());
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
			get { return new PIDL(Module.aai(item)); }
		}
		// Whether the item is a folder that can be entered.
		public unsafe bool IsFolder
		{
			get { return Module.aar(item); }
		}
		// The shell attributes (SFGAO_) of the item among those of mask.
		public unsafe int GetAttributes(int mask)
		{
			return Module.aac(item, mask);
		}
		// The index of the item's icon in FileView's image lists.
		public unsafe int IconIndex
		{
			get { return Module.aaa(item); }
			set { Module.aab(item, value); }
		}
		// The item's icon from one of FileView's image lists.
		public unsafe System.Drawing.Icon GetIcon(FileViewImageLists imageList)
		{
			return Module.IconFromHICON(Module.aaw(item, (int)imageList));
		}
		// The overlay (1-15, as SetOverlayIcon returns it) drawn over the item's icon; 0 for none.
		public unsafe int OverlayIndex
		{
			get { return Module.aaf(item); }
			set { Module.aag(item, value); }
		}
		public unsafe bool Selected
		{
			get { return Module.aad(item); }
			set { Module.aae(item, value); }
		}
		public unsafe bool Focused
		{
			get { return Module.aal(item); }
			set { Module.aak(item, value); }
		}
		// Whether the item's check box is checked (see FileView.ShowCheckBoxes).
		public unsafe bool Checked
		{
			get { return Module.aaq(item); }
			set { Module.aap(item, value); }
		}
		// Whether the item is shown as cut (dimmed).
		public unsafe bool Cut
		{
			get { return Module.aao(item) != 0; }
			set { Module.aan(item, value ? 1 : 0); }
		}
		// Shows the item as the target of a drag and drop, or no longer.
		public unsafe void SetDropHighlighted(bool highlighted)
		{
			Module.aas(item, highlighted ? 1 : 0);
		}
		// The item's text in the column named ColumnName, or else at ColumnIndex.
		public unsafe string GetColumnText(string ColumnName, int ColumnIndex)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			string text = Marshal.PtrToStringUni((IntPtr)Module.abb(item, (ushort*)strPtr.ToPointer(), ColumnIndex));
			Marshal.FreeCoTaskMem(strPtr);
			return text;
		}
		public unsafe void SetColumnText(string ColumnName, int ColumnIndex, string Text)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			IntPtr textPtr = Marshal.StringToCoTaskMemUni(Text);
			Module.aah(item, (ushort*)strPtr.ToPointer(), ColumnIndex, (ushort*)textPtr.ToPointer());
			Marshal.FreeCoTaskMem(strPtr);
			Marshal.FreeCoTaskMem(textPtr);
		}
		// Begins editing the item's label.
		public unsafe void EditLabel()
		{
			Module.aam(item);
		}
		// Scrolls the item into view (partly is enough with PartialOK).
		public unsafe bool EnsureVisible(bool PartialOK)
		{
			return Module.aav(item, PartialOK ? 1 : 0);
		}
		// Redraws the item.
		public unsafe void Update()
		{
			Module.aat(item);
		}
		// Takes the item out of the list (the file stays).
		public unsafe void Remove()
		{
			Module.aau(item);
		}
	}
}
