// Stand-in for comctl32's ComboBoxEx (window class ComboBoxEx32): a WinForms ComboBox inside the window holds the entries with icon and indent,
// serves the CB_/CBEM_ messages and its edit's, and sends what the user does (a pick, Enter in the edit, the edit's mouse and focus) to the window procedures;
// and for comctl32's tooltip (tooltips_class32) on a WinForms ToolTip: TTM_ADDTOOL, TTM_UPDATETIPTEXT, TTM_DELTOOL and TTM_RELAYEVENT.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// An entry of a ComboBoxEx: its text, icon (iImage in the image list), indent (iIndent, 10 pixels each) and data (lParam).
public sealed class ComboBoxExItem
{
	public string Text = "";
	public int Image, Indent, Param;

	public override string ToString()
	{
		return Text;
	}
}

sealed unsafe class ComboBoxHost : WindowHost
{
	const int CB_ERR = -1, CBN_SELCHANGE = 1, CBEN_ENDEDITW = -806, CBENF_RETURN = 2;
	const uint CBEIF_TEXT = 1, CBEIF_IMAGE = 2, CBEIF_INDENT = 0x10, CBEIF_LPARAM = 0x20;

	// The combo window: its mouse and key messages go to the procedure that GWL_WNDPROC holds, once another than its own is put in place.
	sealed class Combo : ComboBox
	{
		protected override void WndProc(ref Message m)
		{
			int proc = m.Msg >= 0x100 && m.Msg <= 0x105 || m.Msg >= 0x200 && m.Msg <= 0x209 ? User32.GetWindowLongW((HWND__*)m.HWnd, -4) : 0;
			if (proc == 0 || proc == baseProc)
				base.WndProc(ref m);
			else
				m.Result = (IntPtr)User32.CallWindowProcW((void*)proc, (HWND__*)m.HWnd, (uint)m.Msg, (uint)(long)m.WParam, (int)(long)m.LParam);
		}

		internal int Basic(Message m)
		{
			base.WndProc(ref m);
			return (int)(long)m.Result;
		}
	}

	// The combo window's own procedure, which GWL_WNDPROC holds first.
	static readonly int baseProc = GCHandle.ToIntPtr(GCHandle.Alloc(new SubclassProcedure(BaseProc))).ToInt32();

	readonly Combo combo;
	readonly TextBox edit;
	readonly int editHwnd;
	int imageList, quiet;
	bool pressed;

	public ComboBoxHost(Control outer) : this(outer, new Combo { DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18 })
	{
	}

	ComboBoxHost(Control outer, Combo combo) : base(outer, combo)
	{
		this.combo = combo;
		edit = (TextBox)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);
		editHwnd = (int)edit.Handle;
		User32.Share(editHwnd, this);
		User32.SetWindowLongW((HWND__*)combo.Handle, -4, baseProc);
		outer.Height = combo.PreferredHeight;
		combo.DrawItem += DrawItem;
		combo.SelectedIndexChanged += (s, e) =>
		{
			if (quiet == 0 && combo.SelectedIndex >= 0)
				Send(0x0111, (uint)(CBN_SELCHANGE << 16 | User32.GetWindowLongW((HWND__*)Hwnd, -12) & 0xFFFF), (int)combo.Handle);
		};
		edit.KeyPress += (s, e) =>
		{
			if (e.KeyChar == '\r')
				EndEdit();
		};
		edit.GotFocus += (s, e) => SendEdit(0x0007, 0, 0);
		edit.MouseMove += (s, e) => SendEdit(0x0200, 0, e.Y << 16 | e.X & 0xFFFF);
		edit.MouseDown += (s, e) =>
		{
			pressed = e.Button == MouseButtons.Left;
			SendEdit(pressed ? 0x0201u : 0, 1, e.Y << 16 | e.X & 0xFFFF);
		};
		edit.MouseUp += EditMouseUp;
		// Mono gives the combo the focus and the mouse capture that Windows gives its edit
		combo.GotFocus += (s, e) => SendEdit(0x0007, 0, 0);
		combo.MouseUp += EditMouseUp;
	}

	void EditMouseUp(object sender, MouseEventArgs e)
	{
		if (pressed && e.Button == MouseButtons.Left)
		{
			pressed = false;
			SendEdit(0x0202, 0, e.Y << 16 | e.X & 0xFFFF);
		}
	}

	static int BaseProc(HWND__* hWnd, uint message, uint wParam, int lParam)
	{
		var combo = Control.FromHandle((IntPtr)hWnd) as Combo;
		return combo == null ? 0 : combo.Basic(Message.Create((IntPtr)hWnd, (int)message, (IntPtr)wParam, (IntPtr)lParam));
	}

	// What the user did in the edit goes to the edit's window procedure.
	void SendEdit(uint msg, uint wParam, int lParam)
	{
		CWnd* wnd = Mfc.WndFromHandle((HWND__*)editHwnd);
		if (msg != 0 && wnd != null)
			Mfc.WndWindowProc(wnd, msg, wParam, lParam);
	}

	// Enter in the edit: CBEN_ENDEDITW, NMCBEENDEDITW fChanged +12, iNewSelection +16, szText +20 (260 chars), iWhy +540.
	void EndEdit()
	{
		byte* nm = (byte*)Crt.malloc(544);
		Crt.memset(nm, 0, 544);
		string text = edit.Text;
		for (int i = 0; i < text.Length && i < 259; i++)
			((char*)(nm + 20))[i] = text[i];
		*(int*)(nm + 16) = CB_ERR;
		*(int*)(nm + 540) = CBENF_RETURN;
		Notify(nm, CBEN_ENDEDITW);
		Crt.free(nm);
	}

	void DrawItem(object sender, DrawItemEventArgs e)
	{
		e.DrawBackground();
		if (e.Index < 0 || e.Index >= combo.Items.Count)
			return;
		var item = (ComboBoxExItem)combo.Items[e.Index];
		int x = e.Bounds.X + ((e.State & DrawItemState.ComboBoxEdit) != 0 ? 0 : item.Indent * 10);
		ImageList images = Comctl32.ImageListOf((_IMAGELIST*)imageList);
		if (images != null && item.Image >= 0 && item.Image < images.Images.Count)
		{
			images.Draw(e.Graphics, x, e.Bounds.Y + (e.Bounds.Height - images.ImageSize.Height) / 2, item.Image);
			x += images.ImageSize.Width + 3;
		}
		TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(x, e.Bounds.Y + 1), e.ForeColor);
	}

	// CBEM_INSERTITEMW: COMBOBOXEXITEMW mask +0, iItem +4, pszText +8, iImage +16, iIndent +28, lParam +32.
	int Insert(byte* p)
	{
		var item = new ComboBoxExItem();
		uint mask = *(uint*)p;
		int index = *(int*)(p + 4);
		if ((mask & CBEIF_TEXT) != 0)
			item.Text = new string((char*)*(int*)(p + 8));
		if ((mask & CBEIF_IMAGE) != 0)
			item.Image = *(int*)(p + 16);
		if ((mask & CBEIF_INDENT) != 0)
			item.Indent = *(int*)(p + 28);
		if ((mask & CBEIF_LPARAM) != 0)
			item.Param = *(int*)(p + 32);
		if (index < 0 || index > combo.Items.Count)
			index = combo.Items.Count;
		combo.Items.Insert(index, item);
		return index;
	}

	public override void ApplyStyle(int style)
	{
	}

	protected override void SetRedraw(bool on)
	{
		if (on)
			combo.EndUpdate();
		else
			combo.BeginUpdate();
	}

	protected override void OnDestroy()
	{
		User32.Share(editHwnd, null);
	}

	protected override bool ServeClass(uint msg, uint wParam, int lParam, out int result)
	{
		result = 0;
		quiet++;
		try
		{
			switch (msg)
			{
			case 0x000C:
				edit.Text = new string((char*)lParam);
				result = 1;
				break;
			case 0x00B1:
				if ((int)wParam < 0)
					edit.SelectionLength = 0;
				else
					edit.Select((int)wParam, Math.Max(0, (lParam < 0 ? edit.TextLength : lParam) - (int)wParam));
				break;
			case 0x00B7:
				edit.ScrollToCaret();
				break;
			case 0x0146:
				result = combo.Items.Count;
				break;
			case 0x0147:
				result = combo.SelectedIndex;
				break;
			case 0x014B:
				combo.Items.Clear();
				break;
			case 0x014E:
				combo.SelectedIndex = (int)wParam < combo.Items.Count ? (int)wParam : -1;
				result = combo.SelectedIndex >= 0 ? combo.SelectedIndex : CB_ERR;
				break;
			case 0x0150:
				result = wParam < combo.Items.Count ? ((ComboBoxExItem)combo.Items[(int)wParam]).Param : CB_ERR;
				break;
			case 0x0402:
				result = imageList;
				imageList = lParam;
				combo.Invalidate();
				break;
			case 0x0406:
				result = (int)combo.Handle;
				break;
			case 0x0407:
				result = editHwnd;
				break;
			case 0x040B:
				result = Insert((byte*)lParam);
				break;
			default:
				return false;
			}
		}
		finally
		{
			quiet--;
		}
		return true;
	}
}

// A tooltip (window class tooltips_class32) on a WinForms ToolTip: its tools are windows (TTF_IDISHWND, uId) with their text;
// a mouse message relayed from a window in a tool gives that window the tool's tip, which the ToolTip shows when the mouse rests there.
sealed unsafe class ToolTipHost : WindowHost
{
	public readonly ToolTip Tip = new ToolTip();
	readonly Dictionary<int, string> tools = new Dictionary<int, string>();
	readonly Dictionary<Control, int> shown = new Dictionary<Control, int>();

	public ToolTipHost(Control outer) : base(outer, new Control())
	{
	}

	public override void ApplyStyle(int style)
	{
	}

	protected override void SetRedraw(bool on)
	{
	}

	protected override void OnDestroy()
	{
		Tip.Dispose();
	}

	// The tool's tip on a window in it; the first time, the mouse is already in the window, so the ToolTip begins to wait as on entering it.
	void Show(Control c, int id)
	{
		string text, before = Tip.GetToolTip(c);
		tools.TryGetValue(id, out text);
		if (before == (text ?? ""))
			return;
		Tip.SetToolTip(c, text);
		if (text == null)
			shown.Remove(c);
		else
			shown[c] = id;
		if (before == "")
			typeof(ToolTip).GetMethod("control_MouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tip, new object[] { c, EventArgs.Empty });
	}

	// TOOLINFOW: uId +12, lpszText +36; MSG: hwnd +0.
	protected override bool ServeClass(uint msg, uint wParam, int lParam, out int result)
	{
		result = 1;
		switch (msg)
		{
		case 0x0407:
			for (Control c = Control.FromHandle((IntPtr)(*(int*)lParam)), p = c; p != null; p = p.Parent)
				if (tools.ContainsKey((int)p.Handle))
				{
					Show(c, (int)p.Handle);
					break;
				}
			break;
		case 0x0432:
		case 0x0439:
		case 0x0433:
			int id = *(int*)(lParam + 12);
			if (msg == 0x0433)
				tools.Remove(id);
			else
				tools[id] = new string((char*)*(int*)(lParam + 36));
			foreach (Control c in shown.Where(s => s.Value == id).Select(s => s.Key).ToList())
				Show(c, id);
			break;
		default:
			return false;
		}
		return true;
	}
}
