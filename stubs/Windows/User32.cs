// Stand-in for user32 over WinForms: an HWND is Mono's Control.Handle. A subclassed window of a common control class
// gets a real WinForms control inside (WindowHost), which serves the class's messages and sends what the user does to the window procedure.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

// A sort callback (PFNTVCOMPARE, PFNLVCOMPARE): the sort struct holds a GCHandle of it where Windows holds the function pointer.
public delegate int CompareProcedure(int lParam1, int lParam2, int lParamSort);

// A window procedure put in place with SetWindowLongW(GWL_WNDPROC): the window long holds a GCHandle of it where Windows holds the function pointer.
public unsafe delegate int SubclassProcedure(HWND__* hWnd, uint message, uint wParam, int lParam);

public static unsafe partial class User32
{
	const int GWL_STYLE = -16, GWL_EXSTYLE = -20, WS_VISIBLE = 0x10000000, WS_DISABLED = 0x08000000;
	const uint WM_TIMER = 0x0113;

	// The control of each window class, put inside a window when a native object subclasses it.
	static readonly Dictionary<string, Func<Control, WindowHost>> windowClasses = new Dictionary<string, Func<Control, WindowHost>>(StringComparer.OrdinalIgnoreCase)
	{
		{ "SysTreeView32", c => new TreeViewHost(c) },
		{ "SysListView32", c => new ListViewHost(c) },
		{ "ComboBoxEx32", c => new ComboBoxHost(c) },
		{ "tooltips_class32", c => new ToolTipHost(c) },
	};
	static readonly Dictionary<int, WindowHost> hosts = new Dictionary<int, WindowHost>();
	static readonly Dictionary<long, int> windowLongs = new Dictionary<long, int>();
	static readonly Dictionary<long, Timer> timers = new Dictionary<long, Timer>();
	static readonly Dictionary<int, IntPtr> stockHandles = new Dictionary<int, IntPtr>();
	static readonly HashSet<int> keysDown = new HashSet<int>();
	static IntPtr cursor;
	// screen position of the mouse message being dispatched (GetMessagePos)
	internal static Point? InputPosition;

	static Control Window(HWND__* hWnd)
	{
		Control c = hWnd == null ? null : Control.FromHandle((IntPtr)hWnd);
		return c == null || c.IsDisposed ? null : c;
	}

	static WindowHost HostOf(HWND__* hWnd)
	{
		WindowHost host;
		return hosts.TryGetValue((int)hWnd, out host) ? host : null;
	}

	static HWND__* HandleOf(Control c)
	{
		for (Control p = c; p != null; p = p.Parent)
			foreach (WindowHost host in hosts.Values)
				if (host.Inner == p)
					return (HWND__*)host.Hwnd;
		return c == null ? null : (HWND__*)c.Handle;
	}

	// The control that shows a window: the inner control of a subclassed window, else the window's own control.
	public static Control ControlOf(HWND__* hWnd)
	{
		WindowHost host = HostOf(hWnd);
		return host != null ? host.Inner : Window(hWnd);
	}

	static CreateParams CreateParamsOf(Control c)
	{
		return (CreateParams)typeof(Control).GetProperty("CreateParams", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c, null);
	}

	internal static void Attach(HWND__* hWnd)
	{
		Control c = Window(hWnd);
		CreateParams createParams = CreateParamsOf(c);
		Func<Control, WindowHost> make;
		if (createParams.ClassName == null || !windowClasses.TryGetValue(createParams.ClassName, out make))
			return;
		WindowHost host = make(c);
		hosts[(int)hWnd] = host;
		host.ApplyStyle(GetWindowLongW(hWnd, GWL_STYLE));
	}

	// CreateWindowExW: a window of a class above on a hidden WinForms control of its own; its owner (p8) destroys it with itself.
	public static HWND__* CreateWindowExW(uint p0, ushort* p1, ushort* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11)
	{
		Func<Control, WindowHost> make;
		Control owner = Window(p8);
		if (!windowClasses.TryGetValue(new string((char*)p1), out make))
			return null;
		var c = new Control();
		hosts[(int)c.Handle] = make(c);
		SetWindowLongW((HWND__*)c.Handle, GWL_STYLE, (int)p3);
		if (owner != null)
			owner.HandleDestroyed += (s, e) => c.Dispose();
		return (HWND__*)c.Handle;
	}

	// The WinForms ToolTip of a tooltip window (tooltips_class32).
	public static ToolTip ToolTipOf(HWND__* hWnd)
	{
		return (HostOf(hWnd) as ToolTipHost)?.Tip;
	}

	public static int DestroyWindow(HWND__* p0)
	{
		Control c = Window(p0);
		c?.Dispose();
		return c == null ? 0 : 1;
	}

	internal static void Detach(int hWnd)
	{
		WindowHost host;
		if (hosts.TryGetValue(hWnd, out host))
		{
			hosts.Remove(hWnd);
			host.Dispose();
		}
	}

	internal static void TrackKey(uint msg, uint wParam)
	{
		if (msg == 0x100 || msg == 0x104)
			keysDown.Add((int)wParam);
		else if (msg == 0x101 || msg == 0x105)
			keysDown.Remove((int)wParam);
		else if (msg == 0x201 || msg == 0x204 || msg == 0x207)
			keysDown.Add(msg == 0x201 ? 1 : msg == 0x204 ? 2 : 4);
		else if (msg == 0x202 || msg == 0x205 || msg == 0x208)
			keysDown.Remove(msg == 0x202 ? 1 : msg == 0x205 ? 2 : 4);
	}

	internal static void ForgetKeys()
	{
		keysDown.Clear();
	}

	public static int SendMessageW(HWND__* p0, uint p1, uint p2, int p3)
	{
		WindowHost host = HostOf(p0);
		int result;
		if (host != null && host.Serve(p1, p2, p3, out result))
			return result;
		CWnd* wnd = Mfc.WndFromHandle(p0);
		return wnd != null ? Mfc.WndWindowProc(wnd, p1, p2, p3) : 0;
	}

	// The window class's own processing: the inner control's, for a message that went to the window procedure first.
	public static int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3)
	{
		WindowHost host = HostOf(p0);
		return host != null ? host.DefWindowProc(p1, p2, p3) : 0;
	}

	// Calls the window procedure p0 that GWL_WNDPROC held.
	public static int CallWindowProcW(void* p0, HWND__* p1, uint p2, uint p3, int p4)
	{
		return ((SubclassProcedure)System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)p0).Target)(p1, p2, p3, p4);
	}

	public static int SetWindowTextW(HWND__* p0, ushort* p1)
	{
		return SendMessageW(p0, 0x000C, 0, (int)p1);
	}

	// A child window of a host's inner control (a combo box's edit) whose messages that host serves; null: no more.
	internal static void Share(int hWnd, WindowHost host)
	{
		if (host == null)
			hosts.Remove(hWnd);
		else
			hosts[hWnd] = host;
	}

	public static int PostMessageW(HWND__* p0, uint p1, uint p2, int p3)
	{
		Control c = Window(p0);
		if (c == null || !c.IsHandleCreated)
			return 0;
		int hWnd = (int)p0;
		c.BeginInvoke((Action)(() => SendMessageW((HWND__*)hWnd, p1, p2, p3)));
		return 1;
	}

	public static int GetWindowLongW(HWND__* p0, int p1)
	{
		int value;
		Control c = Window(p0);
		if (!windowLongs.TryGetValue((long)p0 << 8 | (byte)p1, out value) && c != null && (p1 == GWL_STYLE || p1 == GWL_EXSTYLE))
			value = p1 == GWL_STYLE ? CreateParamsOf(c).Style : CreateParamsOf(c).ExStyle;
		if (p1 == GWL_STYLE && c != null)
			value = value & ~(WS_VISIBLE | WS_DISABLED) | (c.Visible ? WS_VISIBLE : 0) | (c.Enabled ? 0 : WS_DISABLED);
		return value;
	}

	public static int SetWindowLongW(HWND__* p0, int p1, int p2)
	{
		int previous = GetWindowLongW(p0, p1);
		windowLongs[(long)p0 << 8 | (byte)p1] = p2;
		Control c = Window(p0);
		if (p1 == GWL_STYLE && c != null)
		{
			c.Enabled = (p2 & WS_DISABLED) == 0;
			HostOf(p0)?.ApplyStyle(p2);
		}
		return previous;
	}

	public static int IsWindow(HWND__* p0)
	{
		Control c = Window(p0);
		return c != null && c.IsHandleCreated ? 1 : 0;
	}

	public static int EnableWindow(HWND__* p0, int p1)
	{
		Control c = Window(p0);
		if (c == null)
			return 0;
		bool wasDisabled = !c.Enabled;
		c.Enabled = p1 != 0;
		return wasDisabled ? 1 : 0;
	}

	public static HWND__* GetParent(HWND__* p0)
	{
		Control c = Window(p0);
		if (c == null)
			return null;
		HWND__* outer = HandleOf(c);
		return outer != p0 ? outer : HandleOf(c.Parent);
	}

	static Control Focused(Control.ControlCollection controls)
	{
		foreach (Control c in controls)
		{
			if (c.Focused)
				return c;
			Control inner = Focused(c.Controls);
			if (inner != null)
				return inner;
		}
		return null;
	}

	public static HWND__* GetFocus()
	{
		foreach (Form form in Application.OpenForms)
		{
			Control c = form.Focused ? form : Focused(form.Controls);
			if (c != null)
				return HandleOf(c);
		}
		return null;
	}

	public static int InvalidateRect(HWND__* p0, tagRECT* p1, int p2)
	{
		Control c = Window(p0);
		if (c == null)
			return 0;
		if (p1 == null)
			c.Invalidate(true);
		else
			c.Invalidate(Rectangle.FromLTRB(*(int*)p1, *((int*)p1 + 1), *((int*)p1 + 2), *((int*)p1 + 3)), true);
		return 1;
	}

	public static int UpdateWindow(HWND__* p0)
	{
		Control c = Window(p0);
		c?.Update();
		return c == null ? 0 : 1;
	}

	public static int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3)
	{
		if (InvalidateRect(p0, p1, 1) == 0)
			return 0;
		if ((p3 & 0x100) != 0)
			UpdateWindow(p0);
		return 1;
	}

	// SetWindowPos: only SWP_FRAMECHANGED (0x20) is served: the window's styles apply again (its border).
	public static int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6)
	{
		if ((p6 & 0x20) != 0)
			HostOf(p0)?.ApplyStyle(GetWindowLongW(p0, GWL_STYLE));
		return Window(p0) != null ? 1 : 0;
	}

	public static int ClientToScreen(HWND__* p0, tagPOINT* p1)
	{
		Control c = Window(p0);
		if (c == null)
			return 0;
		Point p = c.PointToScreen(new Point(*(int*)p1, *((int*)p1 + 1)));
		*(int*)p1 = p.X;
		*((int*)p1 + 1) = p.Y;
		return 1;
	}

	public static int ScreenToClient(HWND__* p0, tagPOINT* p1)
	{
		Control c = Window(p0);
		if (c == null)
			return 0;
		Point p = c.PointToClient(new Point(*(int*)p1, *((int*)p1 + 1)));
		*(int*)p1 = p.X;
		*((int*)p1 + 1) = p.Y;
		return 1;
	}

	public static int GetCursorPos(tagPOINT* p0)
	{
		Point p = InputPosition ?? Control.MousePosition;
		*(int*)p0 = p.X;
		*((int*)p0 + 1) = p.Y;
		return 1;
	}

	public static short GetKeyState(int p0)
	{
		Keys modifiers = Control.ModifierKeys;
		MouseButtons buttons = Control.MouseButtons;
		bool down = keysDown.Contains(p0)
			|| p0 == 0x10 && (modifiers & Keys.Shift) != 0 || p0 == 0x11 && (modifiers & Keys.Control) != 0 || p0 == 0x12 && (modifiers & Keys.Alt) != 0
			|| p0 == 1 && (buttons & MouseButtons.Left) != 0 || p0 == 2 && (buttons & MouseButtons.Right) != 0 || p0 == 4 && (buttons & MouseButtons.Middle) != 0;
		return down ? unchecked((short)0x8000) : (short)0;
	}

	public static uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3)
	{
		long key = (long)p0 << 32 | p1;
		Timer timer;
		if (!timers.TryGetValue(key, out timer))
		{
			int hWnd = (int)p0, callback = (int)p3;
			timers[key] = timer = new Timer();
			timer.Tick += (sender, e) =>
			{
				if (IsWindow((HWND__*)hWnd) == 0)
					KillTimer((HWND__*)hWnd, p1);
				else
					SendMessageW((HWND__*)hWnd, WM_TIMER, p1, callback);
			};
		}
		timer.Interval = (int)Math.Max(1u, Math.Min(p2, int.MaxValue));
		timer.Start();
		return p1;
	}

	public static int KillTimer(HWND__* p0, uint p1)
	{
		long key = (long)p0 << 32 | p1;
		Timer timer;
		if (!timers.TryGetValue(key, out timer))
			return 0;
		timers.Remove(key);
		timer.Dispose();
		return 1;
	}

	public static uint GetSysColor(int p0)
	{
		Color[] colors =
		{
			SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption, SystemColors.InactiveCaption, SystemColors.Menu, SystemColors.Window,
			SystemColors.WindowFrame, SystemColors.MenuText, SystemColors.WindowText, SystemColors.ActiveCaptionText, SystemColors.ActiveBorder,
			SystemColors.InactiveBorder, SystemColors.AppWorkspace, SystemColors.Highlight, SystemColors.HighlightText, SystemColors.Control,
			SystemColors.ControlDark, SystemColors.GrayText, SystemColors.ControlText, SystemColors.InactiveCaptionText, SystemColors.ControlLightLight,
			SystemColors.ControlDarkDark, SystemColors.ControlLight, SystemColors.InfoText, SystemColors.Info, SystemColors.Control, SystemColors.HotTrack,
			SystemColors.GradientActiveCaption, SystemColors.GradientInactiveCaption, SystemColors.MenuHighlight, SystemColors.MenuBar
		};
		return p0 >= 0 && p0 < colors.Length ? (uint)ColorTranslator.ToWin32(colors[p0]) : 0;
	}

	public static int MessageBoxW(HWND__* p0, ushort* p1, ushort* p2, uint p3)
	{
		var buttons = (MessageBoxButtons)(p3 & 0xF);
		Control owner = Window(p0);
		string text = p1 == null ? "" : new string((char*)p1), caption = p2 == null ? "Error" : new string((char*)p2);
		return (int)MessageBox.Show(owner, text, caption, buttons, (MessageBoxIcon)(p3 & 0xF0));
	}

	static readonly int[] cursorIds = { 32512, 32513, 32514, 32515, 32516, 32642, 32643, 32644, 32645, 32646, 32648, 32649, 32650, 32651 };
	static readonly Func<Cursor>[] cursors =
	{
		() => Cursors.Default, () => Cursors.IBeam, () => Cursors.WaitCursor, () => Cursors.Cross, () => Cursors.UpArrow, () => Cursors.SizeNWSE, () => Cursors.SizeNESW,
		() => Cursors.SizeWE, () => Cursors.SizeNS, () => Cursors.SizeAll, () => Cursors.No, () => Cursors.Hand, () => Cursors.AppStarting, () => Cursors.Help
	};
	static readonly Func<Icon>[] icons =
	{
		() => SystemIcons.Application, () => SystemIcons.Hand, () => SystemIcons.Question, () => SystemIcons.Exclamation, () => SystemIcons.Asterisk, () => SystemIcons.WinLogo, () => SystemIcons.Shield
	};

	// The shared handle of a stock cursor or icon (LoadCursor/LoadIcon with no module: this stand-in has no resources).
	static void* Stock(int key, Func<object> make)
	{
		IntPtr h;
		if (!stockHandles.TryGetValue(key, out h))
			stockHandles[key] = h = (IntPtr)Gdi32.NewHandle(make());
		return (void*)h;
	}

	public static HICON__* LoadCursorW(HINSTANCE__* p0, ushort* p1)
	{
		int index = Array.IndexOf(cursorIds, (int)p1);
		return p0 != null || index < 0 ? null : (HICON__*)Stock((int)p1, cursors[index]);
	}

	public static HICON__* SetCursor(HICON__* p0)
	{
		IntPtr previous = cursor;
		cursor = (IntPtr)p0;
		Cursor.Current = Gdi32.ObjectOf(p0) as Cursor ?? Cursors.Default;
		return (HICON__*)previous;
	}

	public static HICON__* LoadIconW(HINSTANCE__* p0, ushort* p1)
	{
		int index = (int)p1 - 32512;
		return p0 != null || index < 0 || index >= icons.Length ? null : (HICON__*)Stock((int)p1 + 0x100, icons[index]);
	}

	public static uint CharUpperBuffW(ushort* p0, uint p1)
	{
		for (uint i = 0; i < p1; i++)
			p0[i] = char.ToUpper((char)p0[i]);
		return p1;
	}

	public static int DestroyIcon(HICON__* p0)
	{
		if (stockHandles.ContainsValue((IntPtr)p0) || (long)p0 >= Shell32.SystemIconHandle && (long)p0 < Shell32.SystemIconHandle + 8)
			return 1;
		return Gdi32.ObjectOf(p0) is Icon && Gdi32.Release(p0) ? 1 : 0;
	}

	// The system's bitmap OBM_CHECKBOXES (no module), its row of check boxes 13 wide: unchecked, checked, then both pushed.
	public static HBITMAP__* LoadBitmapW(HINSTANCE__* p0, ushort* p1)
	{
		if (p0 != null || (int)p1 != 32759)
			return null;
		var bitmap = new Bitmap(52, 13);
		using (Graphics g = Graphics.FromImage(bitmap))
			for (int i = 0; i < 4; i++)
				ControlPaint.DrawCheckBox(g, i * 13, 0, 13, 13, (i % 2 == 1 ? ButtonState.Checked : 0) | (i > 1 ? ButtonState.Pushed : 0));
		return (HBITMAP__*)Gdi32.NewHandle(bitmap);
	}
}

// The WinForms control inside a subclassed window, and the window class's own (default) window procedure over it.
abstract unsafe class WindowHost : IDisposable
{
	internal delegate void MessageHandler(ref Message m);

	sealed class Frame
	{
		public Message M;
		public MessageHandler Basic;
		public bool Done;
	}

	public readonly Control Outer, Inner;
	public readonly int Hwnd;
	readonly List<Frame> frames = new List<Frame>();
	bool redrawOff, noContextMenu;
	Font font;
	int fontHandle;

	protected WindowHost(Control outer, Control inner)
	{
		Outer = outer;
		Inner = inner;
		Hwnd = (int)outer.Handle;
		inner.Dock = DockStyle.Fill;
		outer.Controls.Add(inner);
		outer.HandleDestroyed += OuterDestroyed;
		outer.GotFocus += OuterGotFocus;
		inner.LostFocus += InnerLostFocus;
		inner.KeyDown += (s, e) => RaiseOuter("OnKeyDown", e);
		inner.KeyUp += (s, e) => RaiseOuter("OnKeyUp", e);
		inner.KeyPress += (s, e) => RaiseOuter("OnKeyPress", e);
	}

	// The keys of the window reach the events of the control that owns it, as they do in Windows, where both are one window.
	void RaiseOuter(string method, EventArgs e)
	{
		typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Outer, new object[] { e });
	}

	void OuterGotFocus(object sender, EventArgs e)
	{
		Inner.Focus();
	}

	void InnerLostFocus(object sender, EventArgs e)
	{
		User32.ForgetKeys();
	}

	// WM_DESTROY and WM_NCDESTROY go to the window procedure; then the native object is detached, as MFC's OnNcDestroy does.
	void OuterDestroyed(object sender, EventArgs e)
	{
		Send(0x0002, 0, 0);
		Send(0x0082, 0, 0);
		CWnd* wnd = Mfc.WndFromHandle((HWND__*)Hwnd);
		if (wnd != null)
			Mfc.UnsubclassWindow(wnd);
		else
			Dispose();
	}

	public void Dispose()
	{
		Outer.HandleDestroyed -= OuterDestroyed;
		Outer.GotFocus -= OuterGotFocus;
		Inner.LostFocus -= InnerLostFocus;
		if (!Outer.IsDisposed && !Outer.Disposing)
			Outer.Controls.Remove(Inner);
		Inner.Dispose();
	}

	// Maps the window style (GWL_STYLE) to the inner control's properties.
	public abstract void ApplyStyle(int style);

	// Serves a message of the window class (TVM_, LVM_ ...); false when the class has no such message.
	protected abstract bool ServeClass(uint msg, uint wParam, int lParam, out int result);

	protected abstract void SetRedraw(bool on);

	// WM_DESTROY's default processing.
	protected virtual void OnDestroy()
	{
	}

	// The default processing of an input message (mouse, keys) that went to the window procedure first: basic is the inner control's own.
	internal virtual int DefaultInput(uint msg, ref Message m, MessageHandler basic)
	{
		basic(ref m);
		return (int)(long)m.Result;
	}

	internal bool Serve(uint msg, uint wParam, int lParam, out int result)
	{
		result = 0;
		switch (msg)
		{
		case 0x0002:
			OnDestroy();
			return true;
		case 0x000B:
			if (redrawOff == (wParam != 0))
			{
				redrawOff = wParam == 0;
				SetRedraw(!redrawOff);
			}
			return true;
		case 0x0030:
			var f = Gdi32.ObjectOf((void*)wParam) as Font;
			if (f != null)
			{
				Inner.Font = font = f;
				fontHandle = (int)wParam;
			}
			return true;
		case 0x0031:
			if (Inner.Font != font)
			{
				font = Inner.Font;
				fontHandle = (int)Gdi32.NewHandle(font);
			}
			result = fontHandle;
			return true;
		}
		return ServeClass(msg, wParam, lParam, out result);
	}

	internal int DefWindowProc(uint msg, uint wParam, int lParam)
	{
		Frame f = frames.Count > 0 ? frames[frames.Count - 1] : null;
		if (f != null && !f.Done && (uint)f.M.Msg == msg)
		{
			f.Done = true;
			return DefaultInput(msg, ref f.M, f.Basic);
		}
		int result;
		return Serve(msg, wParam, lParam, out result) ? result : 0;
	}

	// Called by the inner control's WndProc: mouse and key messages go to the window procedure, whose default runs basic.
	internal void Input(ref Message m, MessageHandler basic)
	{
		uint msg = (uint)m.Msg;
		CWnd* wnd = Mfc.WndFromHandle((HWND__*)Hwnd);
		if (wnd == null || !(msg >= 0x100 && msg <= 0x105 || msg >= 0x200 && msg <= 0x209 || msg == 0x7B))
		{
			basic(ref m);
			return;
		}
		if (msg == 0x7B)
		{
			if (noContextMenu)
				return;
			m.WParam = (IntPtr)Hwnd;
		}
		uint w = (uint)(long)m.WParam;
		int l = (int)(long)m.LParam;
		Point? position = User32.InputPosition;
		if (msg >= 0x200)
			User32.InputPosition = Inner.PointToScreen(new Point((short)l, l >> 16));
		User32.TrackKey(msg, w);
		var f = new Frame { M = m, Basic = basic };
		frames.Add(f);
		try
		{
			int result = Mfc.WndWindowProc(wnd, msg, w, l);
			m = f.M;
			m.Result = (IntPtr)result;
		}
		finally
		{
			frames.Remove(f);
			User32.InputPosition = position;
		}
	}

	// Runs basic with Mono's own WM_CONTEXTMENU (which follows a right button up) held back.
	internal void WithoutContextMenu(ref Message m, MessageHandler basic)
	{
		noContextMenu = true;
		try
		{
			basic(ref m);
		}
		finally
		{
			noContextMenu = false;
		}
	}

	// Sends a message to the window procedure (the default processing when no native object is attached).
	public int Send(uint msg, uint wParam, int lParam)
	{
		CWnd* wnd = Mfc.WndFromHandle((HWND__*)Hwnd);
		return wnd != null ? Mfc.WndWindowProc(wnd, msg, wParam, lParam) : DefWindowProc(msg, wParam, lParam);
	}

	// Fills the NMHDR at the start of nm and sends WM_NOTIFY.
	public int Notify(byte* nm, int code)
	{
		int id = User32.GetWindowLongW((HWND__*)Hwnd, -12);
		*(int*)nm = Hwnd;
		*(int*)(nm + 4) = id;
		*(int*)(nm + 8) = code;
		return Send(0x004E, (uint)id, (int)nm);
	}

	public int Notify(int code)
	{
		byte* nm = (byte*)Crt.malloc(12);
		int result = Notify(nm, code);
		Crt.free(nm);
		return result;
	}
}
