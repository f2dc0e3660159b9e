// Stand-in for OLE data transfer over WinForms (data objects, the clipboard in process, drag and drop), MFC's COleDataSource, COleDataObject and COleDropTarget over it, and HGLOBAL.
// An IDataObject* is a block in Crt memory: reference count at +0, a GCHandle of the WinForms IDataObject at +4; a COleDataObject holds it at +4 (m_lpDataObject).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// A COleDropTarget's overridables, as one procedure: call 0 OnDragEnter, 1 OnDragOver (effect: the DROPEFFECTs the source allows), 2 OnDragLeave, 3 OnDrop (effect: the one chosen);
// the point is in the window's client coordinates; returns the DROPEFFECT (OnDrop: nonzero when dropped).
public unsafe delegate uint DropProcedure(COleDropTarget* target, int call, COleDataObject* data, uint keyState, uint effect, int x, int y);

public static unsafe partial class Kernel32
{
	// an HGLOBAL is its block in Crt memory (GMEM_FIXED; GMEM_ZEROINIT as malloc zeroes)
	public static void* GlobalAlloc(uint p0, uint p1)
	{
		return Crt.malloc(p1);
	}
}

public static unsafe partial class User32
{
	// CF_HDROP (15): the clipboard holds files
	public static int IsClipboardFormatAvailable(uint p0)
	{
		return p0 == 15 && Ole32.Clipboard?.GetDataPresent(DataFormats.FileDrop) == true ? 1 : 0;
	}
}

public static unsafe partial class Ole32
{
	// The clipboard, in process: what the shell's Cut and Copy put there.
	public static System.Windows.Forms.IDataObject Clipboard;
	// Raised by a drag of data in place of WinForms' DoDragDrop, when handled (tests): the handler drops it and returns the effect the target took.
	public static event Func<System.Windows.Forms.IDataObject, DragDropEffects, DragDropEffects> Dragging;

	public static IDataObject* NewDataObject(System.Windows.Forms.IDataObject data)
	{
		int* p = (int*)Crt.malloc(8);
		p[0] = 1;
		p[1] = (int)GCHandle.ToIntPtr(GCHandle.Alloc(data));
		return (IDataObject*)p;
	}

	public static System.Windows.Forms.IDataObject DataOf(IDataObject* p)
	{
		return p == null ? null : GCHandle.FromIntPtr((IntPtr)((int*)p)[1]).Target as System.Windows.Forms.IDataObject;
	}

	public static uint DataObject_Release(IDataObject* p)
	{
		int count = --((int*)p)[0];
		if (count == 0)
		{
			GCHandle.FromIntPtr((IntPtr)((int*)p)[1]).Free();
			Crt.free(p);
		}
		return (uint)count;
	}

	// DoDragDrop: a WinForms drag of the data from the focused window; the effect the drop target took
	public static DragDropEffects DoDragDrop(System.Windows.Forms.IDataObject data, DragDropEffects allowed)
	{
		if (Dragging != null)
			return Dragging(data, allowed);
		Control source = Control.FromHandle((IntPtr)User32.GetFocus());
		return source == null ? DragDropEffects.None : source.DoDragDrop(data, allowed);
	}

	// The window takes drops: WinForms' drag events on the control showing it go to the COleDropTarget's procedure.
	public static int RegisterDragDrop(HWND__* p0, IDropTarget* p1)
	{
		Control c = User32.ControlOf(p0);
		if (c == null)
			return unchecked((int)0x80040100);
		int target = (int)p1;
		c.AllowDrop = true;
		c.DragEnter += (s, e) => e.Effect = Drop(c, target, 0, e);
		c.DragOver += (s, e) => e.Effect = Drop(c, target, 1, e);
		c.DragLeave += (s, e) => Drop(c, target, 2, null);
		c.DragDrop += (s, e) => Drop(c, target, 3, e);
		return 0;
	}

	// MK_LBUTTON, MK_RBUTTON, MK_SHIFT, MK_CONTROL, MK_MBUTTON, MK_ALT of the buttons and keys held (Mono's KeyState is 0)
	static uint KeyState(DragEventArgs e)
	{
		uint state = (uint)e.KeyState;
		int[] keys = { 1, 2, 0x10, 0x11, 4, 0x12 };
		for (int i = 0; i < keys.Length; i++)
			if (User32.GetKeyState(keys[i]) < 0)
				state |= 1u << i;
		return state;
	}

	static DragDropEffects Drop(Control c, int target, int call, DragEventArgs e)
	{
		DropProcedure proc = Mfc.DropProcedureOf(target);
		if (proc == null)
			return DragDropEffects.None;
		int* data = (int*)Crt.malloc(16);
		data[1] = e == null ? 0 : (int)NewDataObject(e.Data);
		Point p = e == null ? Point.Empty : c.PointToClient(new Point(e.X, e.Y));
		uint effect = proc((COleDropTarget*)target, call, (COleDataObject*)data, e == null ? 0 : KeyState(e), e == null ? 0 : (uint)(call == 3 ? e.Effect : e.AllowedEffect), p.X, p.Y);
		if (data[1] != 0)
			DataObject_Release((IDataObject*)data[1]);
		Crt.free(data);
		return e == null ? DragDropEffects.None : (DragDropEffects)effect & e.AllowedEffect;
	}
}

public static unsafe partial class Mfc
{
	static readonly Dictionary<int, DataObject> dataSources = new Dictionary<int, DataObject>();
	static readonly Dictionary<int, DropProcedure> dropTargets = new Dictionary<int, DropProcedure>();

	// COleDataSource::COleDataSource
	public static COleDataSource* DataSourceConstruct(COleDataSource* source)
	{
		dataSources[(int)source] = new DataObject();
		return source;
	}

	// COleDataSource::~COleDataSource
	public static void DataSourceDestruct(COleDataSource* source)
	{
		dataSources.Remove((int)source);
	}

	// The data a COleDataSource offers.
	public static DataObject DataOf(COleDataSource* source)
	{
		DataObject data;
		return dataSources.TryGetValue((int)source, out data) ? data : null;
	}

	// COleDataSource::CacheGlobalData: the data is read now (CF_HDROP: the file names) and hGlobal freed
	public static void CacheGlobalData(COleDataSource* source, ushort cf, void* hGlobal, tagFORMATETC* lpFormatEtc)
	{
		if (cf == 15)
			DataOf(source).SetData(DataFormats.FileDrop, Shell32.DropFiles((HDROP__*)hGlobal).ToArray());
		Crt.free(hGlobal);
	}

	// COleDataSource::DoDragDrop: the DROPEFFECT the drop target took
	public static uint DataSourceDoDragDrop(COleDataSource* source, uint dwEffects, tagRECT* lpRectStartDrag, COleDropSource* pDropSource)
	{
		return (uint)Ole32.DoDragDrop(DataOf(source), (DragDropEffects)dwEffects);
	}

	// Registers a COleDropTarget's overridables (its vtable), as SetWindowProcedure does a message map.
	public static void SetDropProcedure(COleDropTarget* target, DropProcedure proc)
	{
		dropTargets[(int)target] = proc;
	}

	public static DropProcedure DropProcedureOf(int target)
	{
		DropProcedure proc;
		return dropTargets.TryGetValue(target, out proc) ? proc : null;
	}

	// COleDropTarget::~COleDropTarget: revoked
	public static void DropTargetDestruct(COleDropTarget* target)
	{
		dropTargets.Remove((int)target);
	}
}
