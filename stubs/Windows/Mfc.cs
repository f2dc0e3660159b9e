// Stand-in for MFC's window machinery: the window map (HWND -> CWnd), subclassing and creation (CWnd::m_hWnd at +28),
// and message dispatch (CWnd::WindowProc, CWnd::Default) to the window procedure that the part registers as its message map.
using System;
using System.Collections.Generic;

// A native object's message map: handles one message sent to wnd and returns its LRESULT; what it leaves goes to Mfc.WndDefault.
public unsafe delegate int WindowProcedure(CWnd* wnd, uint message, uint wParam, int lParam);

public static unsafe partial class Mfc
{
	const int HwndOffset = 28;

	struct Sent
	{
		public int Wnd;
		public uint Message, WParam;
		public int LParam;
	}

	static readonly Dictionary<int, int> windowMap = new Dictionary<int, int>();
	static readonly Dictionary<int, WindowProcedure> procedures = new Dictionary<int, WindowProcedure>();
	[ThreadStatic]
	static List<Sent> sent;

	// Registers the message map of a native window object.
	public static void SetWindowProcedure(CWnd* wnd, WindowProcedure proc)
	{
		if (proc == null)
			procedures.Remove((int)wnd);
		else
			procedures[(int)wnd] = proc;
	}

	// CWnd::SubclassWindow: attaches wnd to the window and puts the control of the window's class inside it.
	public static int SubclassWindow(CWnd* wnd, HWND__* hWnd)
	{
		if (wnd == null || *(int*)((byte*)wnd + HwndOffset) != 0 || User32.IsWindow(hWnd) == 0 || windowMap.ContainsKey((int)hWnd))
			return 0;
		*(int*)((byte*)wnd + HwndOffset) = (int)hWnd;
		windowMap[(int)hWnd] = (int)wnd;
		User32.Attach(hWnd);
		return 1;
	}

	// CWnd::CreateEx: creates the window and attaches wnd to it.
	public static int CreateEx(CWnd* wnd, uint exStyle, ushort* className, ushort* windowName, uint style, int x, int y, int cx, int cy, HWND__* parent, HMENU__* menu, void* param)
	{
		HWND__* hWnd = User32.CreateWindowExW(exStyle, className, windowName, style, x, y, cx, cy, parent, menu, null, param);
		if (hWnd == null)
			return 0;
		*(int*)((byte*)wnd + HwndOffset) = (int)hWnd;
		windowMap[(int)hWnd] = (int)wnd;
		return 1;
	}

	// CWnd::UnsubclassWindow: detaches wnd; the window loses its inner control.
	public static HWND__* UnsubclassWindow(CWnd* wnd)
	{
		int hWnd = *(int*)((byte*)wnd + HwndOffset);
		if (hWnd == 0)
			return null;
		User32.Detach(hWnd);
		windowMap.Remove(hWnd);
		*(int*)((byte*)wnd + HwndOffset) = 0;
		return (HWND__*)hWnd;
	}

	// CWnd::FromHandlePermanent: the native object attached to a window, or null.
	public static CWnd* WndFromHandle(HWND__* hWnd)
	{
		int wnd;
		return windowMap.TryGetValue((int)hWnd, out wnd) ? (CWnd*)wnd : null;
	}

	// CWnd::WindowProc: the registered message map, else the default processing.
	public static int WndWindowProc(CWnd* wnd, uint message, uint wParam, int lParam)
	{
		WindowProcedure proc;
		procedures.TryGetValue((int)wnd, out proc);
		if (sent == null)
			sent = new List<Sent>();
		sent.Add(new Sent { Wnd = (int)wnd, Message = message, WParam = wParam, LParam = lParam });
		try
		{
			return proc != null ? proc(wnd, message, wParam, lParam) : WndDefault(wnd);
		}
		finally
		{
			sent.RemoveAt(sent.Count - 1);
		}
	}

	// CWnd::Default: the window class's own processing of the message being dispatched to wnd.
	public static int WndDefault(CWnd* wnd)
	{
		for (int i = sent == null ? -1 : sent.Count - 1; i >= 0; i--)
			if (sent[i].Wnd == (int)wnd)
				return User32.DefWindowProcW((HWND__*)(*(int*)((byte*)wnd + HwndOffset)), sent[i].Message, sent[i].WParam, sent[i].LParam);
		return 0;
	}
}
