// Stand-in for gdi32's object handles: HFONT, HBITMAP, HICON, HCURSOR are small integers naming System.Drawing objects.
// A handle that Mono gave out (Icon.Handle, Bitmap.GetHbitmap) is high; it is read as the Mono object it names.
using System;
using System.Collections.Generic;
using System.Drawing;

public static unsafe partial class Gdi32
{
	const int FirstHandle = 0x10000, LastHandle = 0x20000000;
	static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
	static int nextHandle = FirstHandle;

	// A new handle for a System.Drawing object (Font, Bitmap, Icon, Cursor ...).
	public static void* NewHandle(object obj)
	{
		lock (objects)
		{
			objects[nextHandle] = obj;
			return (void*)nextHandle++;
		}
	}

	// The object a handle names, or null.
	public static object ObjectOf(void* h)
	{
		object obj;
		lock (objects)
			objects.TryGetValue((int)(long)h, out obj);
		return obj;
	}

	// Forgets a handle; the object is disposed.
	public static bool Release(void* h)
	{
		object obj = ObjectOf(h);
		lock (objects)
			objects.Remove((int)(long)h);
		(obj as IDisposable)?.Dispose();
		return obj != null;
	}

	static bool IsMono(void* h)
	{
		return (ulong)h >= LastHandle;
	}

	public static Icon IconOf(void* h)
	{
		long value = (long)h;
		if (value >= Shell32.SystemIconHandle && value < Shell32.SystemIconHandle + 8)
			return Comctl32.SystemIcon((int)(value - Shell32.SystemIconHandle) / 2, (value & 1) != 0);
		if (IsMono(h))
			return Icon.FromHandle((IntPtr)h);
		object obj = ObjectOf(h);
		return obj as Icon ?? (obj is Bitmap ? Icon.FromHandle(((Bitmap)obj).GetHicon()) : null);
	}

	public static Bitmap BitmapOf(void* h)
	{
		if (IsMono(h))
			return Image.FromHbitmap((IntPtr)h);
		object obj = ObjectOf(h);
		return obj as Bitmap ?? (obj is Icon ? ((Icon)obj).ToBitmap() : null);
	}

	public static int DeleteObject(void* p0)
	{
		return Release(p0) ? 1 : 0;
	}
}
