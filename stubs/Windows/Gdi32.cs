// Stand-in for gdi32's object handles: HFONT, HBITMAP, HICON, HCURSOR are small integers naming System.Drawing objects.
// A handle that Mono gave out (Icon.Handle, Bitmap.GetHbitmap) is high; it is read as the Mono object it names.
// An HDC names a device context that draws with System.Drawing on the bitmap selected into it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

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
		object obj = null;
		if (!IsMono(h))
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

	// A device context: the bitmap selected into it (a memory DC starts with a 1x1 bitmap of its own, a window's DC has none) and its background colour.
	internal sealed class Dc
	{
		public void* Bitmap, Own;
		public uint BkColor = 0xFFFFFF;
	}

	static Dc DcOf(HDC__* h)
	{
		return ObjectOf(h) as Dc;
	}

	// Draws on the bitmap selected into the DC; 0 when it has none.
	static int Draw(HDC__* hdc, Action<Graphics> draw)
	{
		Dc dc = DcOf(hdc);
		var bitmap = dc == null ? null : ObjectOf(dc.Bitmap) as Bitmap;
		if (bitmap == null)
			return 0;
		using (Graphics g = Graphics.FromImage(bitmap))
			draw(g);
		return 1;
	}

	public static HDC__* CreateCompatibleDC(HDC__* p0)
	{
		var dc = new Dc();
		dc.Bitmap = dc.Own = NewHandle(new Bitmap(1, 1));
		return (HDC__*)NewHandle(dc);
	}

	public static int DeleteDC(HDC__* p0)
	{
		Dc dc = DcOf(p0);
		if (dc == null)
			return 0;
		Release(dc.Own);
		return Release(p0) ? 1 : 0;
	}

	public static HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2)
	{
		return p1 > 0 && p2 > 0 ? (HBITMAP__*)NewHandle(new Bitmap(p1, p2)) : null;
	}

	// Selects a bitmap into the DC and returns the one it held; the DCs here keep no other objects.
	public static void* SelectObject(HDC__* p0, void* p1)
	{
		Dc dc = DcOf(p0);
		if (dc == null || !IsMono(p1) && !(ObjectOf(p1) is Bitmap))
			return null;
		void* previous = dc.Bitmap;
		dc.Bitmap = p1;
		return previous;
	}

	// BITMAP of a bitmap: bmType +0, bmWidth +4, bmHeight +8, bmWidthBytes +12, bmPlanes +16, bmBitsPixel +18, bmBits +20.
	public static int GetObjectW(void* p0, int p1, void* p2)
	{
		Bitmap bitmap = BitmapOf(p0);
		if (bitmap == null || p1 < 24 || p2 == null)
			return 0;
		int* bm = (int*)p2;
		bm[0] = 0;
		bm[1] = bitmap.Width;
		bm[2] = bitmap.Height;
		bm[3] = bitmap.Width * 4;
		bm[4] = 1 | 32 << 16;
		bm[5] = 0;
		return 24;
	}

	// BitBlt with SRCCOPY.
	public static int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8)
	{
		Dc source = DcOf(p5);
		Bitmap image = source == null ? null : BitmapOf(source.Bitmap);
		return image == null ? 0 : Draw(p0, g =>
		{
			g.CompositingMode = CompositingMode.SourceCopy;
			g.DrawImage(image, new Rectangle(p1, p2, p3, p4), new Rectangle(p6, p7, p3, p4), GraphicsUnit.Pixel);
		});
	}

	// DrawIconEx: the icon at its own size when cx or cy is 0.
	public static int DrawIconEx(HDC__* p0, int p1, int p2, HICON__* p3, int p4, int p5, uint p6, HBRUSH__* p7, uint p8)
	{
		Icon icon = IconOf(p3);
		return icon == null ? 0 : Draw(p0, g => g.DrawIcon(icon, new Rectangle(p1, p2, p4 > 0 ? p4 : icon.Width, p5 > 0 ? p5 : icon.Height)));
	}

	public static uint SetBkColor(HDC__* p0, uint p1)
	{
		Dc dc = DcOf(p0);
		if (dc == null)
			return 0xFFFFFFFF;
		uint previous = dc.BkColor;
		dc.BkColor = p1;
		return previous;
	}

	// ExtTextOutW: ETO_OPAQUE (2) fills the rectangle with the background colour; text is not drawn here (CDC::FillSolidRect's use).
	public static int ExtTextOutW(HDC__* p0, int p1, int p2, uint p3, tagRECT* p4, ushort* p5, uint p6, int* p7)
	{
		Dc dc = DcOf(p0);
		if (dc == null || (p3 & 2) == 0 || p4 == null)
			return dc == null ? 0 : 1;
		int* r = (int*)p4;
		using (var brush = new SolidBrush(ColorTranslator.FromWin32((int)dc.BkColor)))
			return Draw(p0, g => g.FillRectangle(brush, Rectangle.FromLTRB(r[0], r[1], r[2], r[3])));
	}
}

public static unsafe partial class User32
{
	// GetDC: the DC of a window (or of the screen) draws nowhere here; it serves CreateCompatibleDC and CreateCompatibleBitmap.
	public static HDC__* GetDC(HWND__* p0)
	{
		return (HDC__*)Gdi32.NewHandle(new Gdi32.Dc());
	}

	public static int ReleaseDC(HWND__* p0, HDC__* p1)
	{
		return Gdi32.ObjectOf(p1) is Gdi32.Dc && Gdi32.Release(p1) ? 1 : 0;
	}
}
