// Stand-in for comctl32's list view (window class SysListView32) and its header: a WinForms ListView inside the window holds the items
// (an item's index is its position), serves the LVM_ and HDM_ messages and sends what the user does as LVN_/NM_ notifications laid out as 32-bit Windows lays them out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

sealed unsafe class ListViewHost : WindowHost
{
	const uint LVIF_TEXT = 1, LVIF_IMAGE = 2, LVIF_PARAM = 4, LVIF_STATE = 8, LVIF_INDENT = 0x10, LVIF_GROUPID = 0x100;
	const uint LVIS_FOCUSED = 1, LVIS_SELECTED = 2, LVIS_CUT = 4, LVIS_DROPHILITED = 8, LVIS_STATEIMAGEMASK = 0xF000, Tracked = 0xF003;
	const int CALLBACK = -1, TextChars = 1024, LVS_EDITLABELS = 0x200, LVS_EX_CHECKBOXES = 4, LVS_EX_INFOTIP = 0x400;
	const int NM_CLICK = -2, NM_DBLCLK = -3, NM_RETURN = -4, NM_RCLICK = -5, LVN_ITEMCHANGING = -100, LVN_ITEMCHANGED = -101, LVN_INSERTITEM = -102;
	const int LVN_DELETEITEM = -103, LVN_DELETEALLITEMS = -104, LVN_COLUMNCLICK = -108, LVN_BEGINDRAG = -109, LVN_BEGINRDRAG = -111, LVN_ITEMACTIVATE = -114;
	const int LVN_KEYDOWN = -155, LVN_GETINFOTIPW = -158, LVN_BEGINLABELEDITW = -175, LVN_ENDLABELEDITW = -176, LVN_GETDISPINFOW = -177;
	static readonly View[] views = { View.LargeIcon, View.Details, View.SmallIcon, View.List, View.Tile };
	static readonly uint[] mouseMessages = { 0x201, 0x204, 0x207, 0x203, 0x206, 0x209, 0x202, 0x205, 0x208 };
	static readonly FieldInfo sorter = typeof(ListView).GetField("item_sorter", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly FieldInfo scrolled = typeof(ListView).GetField("h_marker", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly FieldInfo anchor = typeof(ListView).GetField("selection_start", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly MethodInfo navigate = typeof(ListView).GetMethod("HandleNavKeys", BindingFlags.Instance | BindingFlags.NonPublic);
	// Forgets a press whose release Mono's ListView did not see (a menu, a drag).
	static readonly MethodInfo resetMouse = typeof(ListView).GetNestedType("ItemControl", BindingFlags.NonPublic).GetMethod("ResetMouseState", BindingFlags.Instance | BindingFlags.NonPublic);

	sealed class Listing : ListView
	{
		internal ListViewHost Host;

		protected override void WndProc(ref Message m)
		{
			if (Host == null)
				base.WndProc(ref m);
			else if (m.Msg != 0x7B || !Host.MenuHandled())
				Host.Input(ref m, base.WndProc);
		}

		// Mono moves the selection on navigation keys before WM_KEYDOWN; with a window procedure they wait for its default processing, unless a menu is open.
		public override bool PreProcessMessage(ref Message msg)
		{
			long key = (long)msg.WParam;
			if (Host != null && msg.Msg == 0x100 && (key == 13 || key >= 32 && key <= 40) && Mfc.WndFromHandle((HWND__*)Host.Hwnd) != null && User32.menuOwner == 0)
				return false;
			return base.PreProcessMessage(ref msg);
		}
	}

	// An item's native data: lParam, the state bits the ListView does not hold, and the state last notified.
	sealed class Item
	{
		public int Param;
		public uint State, Notified;
	}

	// A column's native data (LVCOLUMNW/HDITEMW): Format is the header's fmt with its sort arrow bits, Data the iSubItem and lParam.
	sealed class Column
	{
		public string Text = "";
		public int Format, Image = -1, Bitmap;
		public readonly int[] Data = new int[2];
	}

	readonly Listing list;
	readonly Control items, header;
	readonly List<ListViewItem> refused = new List<ListViewItem>();
	readonly Timer renameTimer = new Timer { Interval = SystemInformation.DoubleClickTime };
	CWnd* headerWnd;
	int style = -1, exStyle, view, quiet, normalList, smallList, stateList, headerList, iconSpacing = 75 | 75 << 16;
	uint bkColor = User32.GetSysColor(5), textColor = User32.GetSysColor(8), textBkColor = User32.GetSysColor(5);
	ListViewItem applying, focused, hot, changing, pressed, renaming, before;
	uint changingState;
	Point clickAt, pointer, headerAt;
	bool clickPending, rclickPending, headerRclick, headerRight, headerDragged, doubleClicking, menuHandled, ownClick, editRefused;

	public ListViewHost(Control outer) : this(outer, new Listing { BorderStyle = BorderStyle.None })
	{
	}

	ListViewHost(Control outer, Listing list) : base(outer, list)
	{
		this.list = list;
		list.Host = this;
		items = Part("item_control");
		header = Part("header_control");
		Intercept("MouseDownEvent", 0);
		Intercept("MouseUpEvent", 1);
		Intercept("MouseMoveEvent", 2);
		items.Paint += (s, e) => DrawOverlays(e.Graphics);
		list.ItemSelectionChanged += (s, e) => Selected(e.Item);
		list.ItemChecked += (s, e) => Checked(e.Item);
		list.ColumnClick += (s, e) =>
		{
			if (!headerRight && !headerDragged)
				NotifyList(LVN_COLUMNCLICK, -1, e.Column);
		};
		list.ItemActivate += (s, e) => NotifyList(LVN_ITEMACTIVATE, list.FocusedItem?.Index ?? -1, 0, 0, 0, 0, pointer);
		list.ItemDrag += (s, e) => Dragged(e);
		list.BeforeLabelEdit += (s, e) => BeginLabelEdit(e);
		list.AfterLabelEdit += (s, e) => EndLabelEdit(e);
		header.MouseDown += (s, e) =>
		{
			headerRclick = headerRight = e.Button == MouseButtons.Right;
			headerAt = header.PointToScreen(e.Location);
			headerDragged = false;
		};
		// Mono ends a header drag that reorders the columns with a column click; in Windows a drag only reorders.
		header.MouseMove += (s, e) => headerDragged |= list.AllowColumnReorder && e.Button == MouseButtons.Left && Math.Abs(header.PointToScreen(e.Location).X - headerAt.X) > SystemInformation.DragSize.Width;
		header.MouseUp += (s, e) => MenuHandled();
		list.Disposed += (s, e) => ReleaseHeader();
		list.Disposed += (s, e) => renameTimer.Dispose();
		list.HandleCreated += (s, e) => list.BeginInvoke((Action)ShowHeader);
		renameTimer.Tick += (s, e) =>
		{
			renameTimer.Stop();
			if (renaming.ListView == list)
				EditLabel(renaming);
		};
	}

	// Mono recreates the list's window (a new border) with the header's window under the items': shown again, it comes on top.
	void ShowHeader()
	{
		if (!header.Visible)
			return;
		header.Visible = false;
		header.Visible = true;
	}

	Control Part(string name)
	{
		return (Control)typeof(ListView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
	}

	// Puts the window procedure in front of the handler that Mono's ListView gives a mouse event (0 down, 1 up, 2 move) of its item area.
	void Intercept(string key, int kind)
	{
		object k = typeof(Control).GetField(key, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(items, null);
		var basic = (MouseEventHandler)events[k];
		events.RemoveHandler(k, basic);
		events.AddHandler(k, (MouseEventHandler)((s, e) => Mouse(kind, s, e, basic)));
	}

	// A mouse event of the item area as the WM_ message of the list's window (client coordinates); its default processing is Mono's handler.
	void Mouse(int kind, object sender, MouseEventArgs e, MouseEventHandler basic)
	{
		int button = e.Button == MouseButtons.Right ? 1 : e.Button == MouseButtons.Middle ? 2 : 0;
		uint msg = kind == 2 ? 0x200u : mouseMessages[(kind == 1 ? 6 : e.Clicks > 1 ? 3 : 0) + button];
		Point p = pointer = e.Location + (Size)items.Location;
		Keys keys = Control.ModifierKeys;
		int flags = (kind == 1 || e.Button == MouseButtons.None ? 0 : button == 0 ? 1 : button == 1 ? 2 : 0x10) | ((keys & Keys.Shift) != 0 ? 4 : 0) | ((keys & Keys.Control) != 0 ? 8 : 0);
		Message m = Message.Create(list.Handle, (int)msg, (IntPtr)flags, (IntPtr)(p.Y << 16 | p.X & 0xFFFF));
		Input(ref m, (ref Message x) => basic?.Invoke(sender, e));
	}

	static Item ItemOf(ListViewItem lvi)
	{
		return lvi?.Tag as Item;
	}

	ListViewItem At(int index)
	{
		return index >= 0 && index < list.Items.Count ? list.Items[index] : null;
	}

	ColumnHeader ColumnAt(int index)
	{
		return index >= 0 && index < list.Columns.Count ? list.Columns[index] : null;
	}

	static string Text(int pszText)
	{
		return pszText == 0 || pszText == CALLBACK ? null : new string((char*)pszText);
	}

	static int Put(string text, int buffer, int chars)
	{
		if (buffer == 0 || buffer == CALLBACK || chars <= 0)
			return 0;
		int n = Math.Min(text.Length, chars - 1);
		for (int i = 0; i < n; i++)
			((char*)buffer)[i] = text[i];
		((char*)buffer)[n] = '\0';
		return n;
	}

	static int PutRect(int* p, Rectangle r)
	{
		p[0] = r.Left;
		p[1] = r.Top;
		p[2] = r.Right;
		p[3] = r.Bottom;
		return 1;
	}

	static string TextOf(ListViewItem lvi, int subItem)
	{
		return subItem >= 0 && subItem < lvi.SubItems.Count ? lvi.SubItems[subItem].Text : "";
	}

	static void SetText(ListViewItem lvi, int subItem, string text)
	{
		if (subItem == 0)
			lvi.Text = text;
		else if (subItem > 0)
		{
			while (lvi.SubItems.Count <= subItem)
				lvi.SubItems.Add("");
			lvi.SubItems[subItem].Text = text;
		}
	}

	// The item's state: selection and focus from the ListView, the check box's state image index when it shows check boxes, the rest as set;
	// while LVN_ITEMCHANGING asks about a change the ListView made, the state before it.
	uint State(ListViewItem lvi)
	{
		if (lvi == changing)
			return changingState;
		uint state = ItemOf(lvi).State & ~(LVIS_SELECTED | LVIS_FOCUSED) | (lvi.Selected ? LVIS_SELECTED : 0) | (lvi.Focused ? LVIS_FOCUSED : 0);
		if (list.CheckBoxes)
			state = state & ~LVIS_STATEIMAGEMASK | (lvi.Checked ? 0x2000 : (state & LVIS_STATEIMAGEMASK) == 0x2000 ? 0x1000 : state & LVIS_STATEIMAGEMASK);
		return state;
	}

	// Puts state bits on the ListView item without notifications of its own.
	void Put(ListViewItem lvi, Item item, uint state, uint mask)
	{
		item.State = item.State & ~mask | state & mask;
		if ((mask & LVIS_SELECTED) != 0)
			lvi.Selected = (state & LVIS_SELECTED) != 0;
		if ((mask & LVIS_FOCUSED) != 0 && ((state & LVIS_FOCUSED) != 0 || lvi.Focused))
			lvi.Focused = (state & LVIS_FOCUSED) != 0;
		if ((mask & LVIS_STATEIMAGEMASK) != 0 && list.CheckBoxes)
			lvi.Checked = (state & LVIS_STATEIMAGEMASK) == 0x2000;
		if ((mask & 0xF00 /*LVIS_OVERLAYMASK*/) != 0)
			items.Invalidate();
		if ((mask & (LVIS_CUT | LVIS_DROPHILITED)) != 0)
		{
			bool hilite = (item.State & LVIS_DROPHILITED) != 0;
			lvi.BackColor = hilite ? SystemColors.Highlight : Color.Empty;
			lvi.ForeColor = hilite ? SystemColors.HighlightText : (item.State & LVIS_CUT) != 0 ? SystemColors.GrayText : Color.Empty;
		}
	}

	// Over the icons the ListView drew, each item's overlay (state bits 8-11): the image its image list names for that overlay.
	void DrawOverlays(Graphics g)
	{
		bool large = list.View == View.LargeIcon || list.View == View.Tile;
		ImageList images = large ? list.LargeImageList : list.SmallImageList;
		if (images == null)
			return;
		foreach (ListViewItem lvi in list.Items)
		{
			int overlay = (int)(ItemOf(lvi).State >> 8 & 0xF), image = overlay == 0 ? -1 : Comctl32.OverlayImage((_IMAGELIST*)(large ? normalList : smallList), overlay);
			Rectangle r = lvi.GetBounds(ItemBoundsPortion.Icon);
			if (image >= 0 && image < images.Images.Count)
				images.Draw(g, r.X - items.Left + (r.Width - images.ImageSize.Width) / 2, r.Y - items.Top + (r.Height - images.ImageSize.Height) / 2, image);
		}
	}

	// LVM_SETITEMSTATE and LVIF_STATE: LVN_ITEMCHANGING (nonzero refuses), the change, LVN_ITEMCHANGED.
	int SetState(ListViewItem lvi, uint state, uint mask)
	{
		Item item = ItemOf(lvi);
		uint was = State(lvi), now = was & ~mask | state & mask;
		if (now == was)
			return 1;
		if (NotifyList(LVN_ITEMCHANGING, lvi.Index, 0, now, was, LVIF_STATE) != 0)
			return 0;
		ListViewItem outer = applying;
		applying = lvi;
		Put(lvi, item, now, mask);
		applying = outer;
		item.Notified = State(lvi) & Tracked;
		SyncFocus();
		NotifyList(LVN_ITEMCHANGED, lvi.Index, 0, State(lvi), was, LVIF_STATE);
		return 1;
	}

	// A change that the ListView made (the user selected, focused or checked): LVN_ITEMCHANGING, and LVN_ITEMCHANGED or the change undone.
	void Changed(ListViewItem lvi)
	{
		Item item = ItemOf(lvi);
		if (quiet > 0 || item == null || lvi == applying || lvi.ListView != list)
			return;
		uint was = item.Notified, now = State(lvi) & Tracked, rest = item.State & ~Tracked;
		if (now == was)
			return;
		item.Notified = now;
		changing = lvi;
		changingState = was | rest;
		int refuse = NotifyList(LVN_ITEMCHANGING, lvi.Index, 0, now | rest, was | rest, LVIF_STATE);
		changing = null;
		if (refuse != 0)
		{
			item.Notified = was;
			quiet++;
			Put(lvi, item, was, Tracked);
			quiet--;
			refused.Add(lvi);
			return;
		}
		item.State = item.State & ~LVIS_STATEIMAGEMASK | now & LVIS_STATEIMAGEMASK;
		NotifyList(LVN_ITEMCHANGED, lvi.Index, 0, now | rest, was | rest, LVIF_STATE);
	}

	// The item that lost the focus; the one that got it is notified with its selection, or by Settle.
	void SyncFocus()
	{
		ListViewItem now = list.FocusedItem, old = focused;
		if (now == old || quiet > 0)
			return;
		focused = now;
		if (old != null)
			Changed(old);
	}

	void Selected(ListViewItem lvi)
	{
		if (quiet > 0)
			return;
		SyncFocus();
		Changed(lvi);
	}

	// The user toggled a check box: a change with LVS_EX_CHECKBOXES (not by a double click), else undone (the window owns its state images).
	void Checked(ListViewItem lvi)
	{
		Item item = ItemOf(lvi);
		if (quiet > 0 || item == null || lvi == applying)
			return;
		if ((exStyle & LVS_EX_CHECKBOXES) != 0 && !doubleClicking)
		{
			Changed(lvi);
			return;
		}
		quiet++;
		lvi.Checked = (item.State & LVIS_STATEIMAGEMASK) == 0x2000;
		quiet--;
	}

	// After the user's action: refused changes are undone for good (Mono may have gone on after the notification), and a focus move is notified.
	void Settle()
	{
		if (refused.Count > 0)
		{
			quiet++;
			foreach (ListViewItem lvi in refused)
				if (lvi.ListView == list)
					Put(lvi, ItemOf(lvi), ItemOf(lvi).Notified, Tracked);
			quiet--;
			refused.Clear();
			if (list.FocusedItem == null && before?.ListView == list)
				before.Focused = true;
			focused = list.FocusedItem;
		}
		SyncFocus();
		if (focused != null)
			Changed(focused);
	}

	// Mono sends WM_CONTEXTMENU before the right button's up: the pending NM_RCLICK (of the items or the header) goes first; nonzero keeps the menu back.
	bool MenuHandled()
	{
		if (rclickPending || headerRclick)
			menuHandled = rclickPending ? NotifyAt(NM_RCLICK, clickAt) != 0 : NotifyHeader(NM_RCLICK) != 0;
		rclickPending = headerRclick = false;
		bool handled = menuHandled;
		menuHandled = false;
		return handled;
	}

	// NMLISTVIEW: iItem +12, iSubItem +16, uNewState +20, uOldState +24, uChanged +28, ptAction +32, lParam +40; NMITEMACTIVATE's uKeyFlags +44.
	int NotifyList(int code, int index, int subItem = 0, uint newState = 0, uint oldState = 0, uint changed = 0, Point at = default(Point))
	{
		byte* nm = (byte*)Crt.malloc(48);
		Keys keys = Control.ModifierKeys;
		*(int*)(nm + 12) = index;
		*(int*)(nm + 16) = subItem;
		*(uint*)(nm + 20) = newState;
		*(uint*)(nm + 24) = oldState;
		*(uint*)(nm + 28) = changed;
		*(int*)(nm + 32) = at.X;
		*(int*)(nm + 36) = at.Y;
		*(int*)(nm + 40) = ItemOf(At(index))?.Param ?? 0;
		*(int*)(nm + 44) = ((keys & Keys.Alt) != 0 ? 1 : 0) | ((keys & Keys.Control) != 0 ? 2 : 0) | ((keys & Keys.Shift) != 0 ? 4 : 0);
		int result = Notify(nm, code);
		Crt.free(nm);
		return result;
	}

	// NM_CLICK, NM_DBLCLK, NM_RCLICK: NMITEMACTIVATE with the item and subitem at p (-1 on the background).
	int NotifyAt(int code, Point p)
	{
		int* hit = stackalloc int[6];
		hit[0] = p.X;
		hit[1] = p.Y;
		HitTest(hit, true);
		return NotifyList(code, hit[3], hit[4], 0, 0, 0, p);
	}

	// NMLVDISPINFOW: the LVITEMW at +12 with a text buffer; for LVN_GETDISPINFOW asks for the fields in fetch and applies the answer.
	int NotifyDisp(int code, ListViewItem lvi, int subItem, string text, uint fetch = 0)
	{
		byte* nm = (byte*)Crt.malloc(76 + TextChars * 2);
		byte* p = nm + 12;
		*(uint*)p = fetch != 0 ? fetch : LVIF_TEXT | LVIF_IMAGE | LVIF_PARAM | LVIF_STATE;
		*(int*)(p + 4) = lvi.Index;
		*(int*)(p + 8) = subItem;
		*(uint*)(p + 12) = State(lvi);
		*(uint*)(p + 16) = 0xFFFF;
		*(int*)(p + 20) = text != null || (fetch & LVIF_TEXT) != 0 ? (int)(nm + 76) : 0;
		*(int*)(p + 24) = TextChars;
		*(int*)(p + 28) = lvi.ImageIndex;
		*(int*)(p + 32) = ItemOf(lvi).Param;
		Put(text ?? "", *(int*)(p + 20), TextChars);
		int result = Notify(nm, code);
		if ((fetch & LVIF_TEXT) != 0)
			SetText(lvi, subItem, Text(*(int*)(p + 20)) ?? "");
		if ((fetch & LVIF_IMAGE) != 0)
			lvi.ImageIndex = Math.Max(*(int*)(p + 28), -1);
		Crt.free(nm);
		return result;
	}

	// A notification of the header (NMHDR from the header's window, id 0) to the list's window procedure; GetCursorPos gives where the mouse went down.
	int NotifyHeader(int code)
	{
		byte* nm = (byte*)Crt.malloc(12);
		Point? position = User32.InputPosition;
		*(int*)nm = (int)header.Handle;
		*(int*)(nm + 8) = code;
		User32.InputPosition = headerAt;
		int result = Send(0x004E, 0, (int)nm);
		User32.InputPosition = position;
		Crt.free(nm);
		return result;
	}

	// NMLVGETINFOTIPW, when the mouse comes onto an item: dwFlags +12, pszText +16, cchTextMax +20, iItem +24, iSubItem +28, lParam +32.
	void InfoTip(ListViewItem lvi)
	{
		if (lvi == hot)
			return;
		hot = lvi;
		if ((exStyle & LVS_EX_INFOTIP) == 0 || ItemOf(lvi) == null)
			return;
		byte* nm = (byte*)Crt.malloc(36 + TextChars * 2);
		*(int*)(nm + 12) = 1;
		*(int*)(nm + 16) = (int)(nm + 36);
		*(char*)(nm + 36) = '\0';
		*(int*)(nm + 20) = TextChars;
		*(int*)(nm + 24) = lvi.Index;
		*(int*)(nm + 32) = ItemOf(lvi).Param;
		Notify(nm, LVN_GETINFOTIPW);
		lvi.ToolTipText = Text(*(int*)(nm + 16)) ?? "";
		Crt.free(nm);
	}

	void Dragged(ItemDragEventArgs e)
	{
		var lvi = e.Item as ListViewItem;
		if (ItemOf(lvi) == null)
			return;
		clickPending = rclickPending = false;
		pressed = null;
		NotifyList(e.Button == MouseButtons.Right ? LVN_BEGINRDRAG : LVN_BEGINDRAG, lvi.Index, 0, 0, 0, 0, pointer);
	}

	void BeginLabelEdit(LabelEditEventArgs e)
	{
		ListViewItem lvi = At(e.Item);
		if (quiet == 0 && ItemOf(lvi) != null && NotifyDisp(LVN_BEGINLABELEDITW, lvi, 0, lvi.Text) != 0)
			e.CancelEdit = editRefused = true;
	}

	// LVN_ENDLABELEDITW, for an edit that began: pszText null when the edit was cancelled; the new text stays only when the window procedure returns nonzero.
	void EndLabelEdit(LabelEditEventArgs e)
	{
		ListViewItem lvi = At(e.Item);
		if (!editRefused && ItemOf(lvi) != null && NotifyDisp(LVN_ENDLABELEDITW, lvi, 0, e.Label) == 0 && e.Label != null)
			e.CancelEdit = true;
		editRefused = false;
		list.BeginInvoke((Action)(() => list.LabelEdit = false));
	}

	// Applies an LVITEMW (mask +0, iSubItem +8, pszText +20, iImage +28, lParam +32, iIndent +36, iGroupId +40), state apart; returns the mask of callback fields.
	uint Apply(ListViewItem lvi, byte* p)
	{
		uint mask = *(uint*)p, callbacks = 0;
		int subItem = *(int*)(p + 8);
		if ((mask & LVIF_TEXT) != 0)
		{
			if (*(int*)(p + 20) == CALLBACK)
				callbacks |= LVIF_TEXT;
			else
				SetText(lvi, subItem, Text(*(int*)(p + 20)) ?? "");
		}
		if (subItem != 0)
			return callbacks;
		if ((mask & LVIF_IMAGE) != 0)
		{
			if (*(int*)(p + 28) == CALLBACK)
				callbacks |= LVIF_IMAGE;
			lvi.ImageIndex = Math.Max(*(int*)(p + 28), -1);
		}
		if ((mask & LVIF_PARAM) != 0)
			ItemOf(lvi).Param = *(int*)(p + 32);
		if ((mask & LVIF_INDENT) != 0)
			lvi.IndentCount = Math.Max(*(int*)(p + 36), 0);
		if ((mask & LVIF_GROUPID) != 0)
			lvi.Group = Group(*(int*)(p + 40));
		return callbacks;
	}

	// LVM_INSERTITEMW: the item at iItem (+4), then LVN_GETDISPINFOW for callback fields and LVN_INSERTITEM; returns its index.
	int Insert(byte* p)
	{
		if (*(int*)(p + 8) != 0)
			return -1;
		var item = new Item();
		var lvi = new ListViewItem { Tag = item, ImageIndex = 0 };
		quiet++;
		uint callbacks = Apply(lvi, p);
		list.Items.Insert(Math.Min(Math.Max(*(int*)(p + 4), 0), list.Items.Count), lvi);
		if ((*(uint*)p & LVIF_STATE) != 0)
			Put(lvi, item, *(uint*)(p + 12), *(uint*)(p + 16));
		if ((exStyle & LVS_EX_CHECKBOXES) != 0 && (item.State & LVIS_STATEIMAGEMASK) == 0)
			item.State |= 0x1000;
		quiet--;
		item.Notified = State(lvi) & Tracked;
		focused = list.FocusedItem;
		if (callbacks != 0)
			NotifyDisp(LVN_GETDISPINFOW, lvi, 0, null, callbacks);
		NotifyList(LVN_INSERTITEM, lvi.Index);
		return lvi.Index;
	}

	int SetItem(byte* p)
	{
		ListViewItem lvi = At(*(int*)(p + 4));
		if (lvi == null)
			return 0;
		uint callbacks = Apply(lvi, p);
		int subItem = *(int*)(p + 8);
		if (callbacks != 0)
			NotifyDisp(LVN_GETDISPINFOW, lvi, subItem, null, callbacks);
		return (*(uint*)p & LVIF_STATE) == 0 || subItem != 0 ? 1 : SetState(lvi, *(uint*)(p + 12), *(uint*)(p + 16));
	}

	int GetItem(byte* p)
	{
		ListViewItem lvi = At(*(int*)(p + 4));
		if (lvi == null)
			return 0;
		uint mask = *(uint*)p;
		int subItem = *(int*)(p + 8);
		if ((mask & LVIF_TEXT) != 0)
			Put(TextOf(lvi, subItem), *(int*)(p + 20), *(int*)(p + 24));
		if (subItem != 0)
			return 1;
		if ((mask & LVIF_IMAGE) != 0)
			*(int*)(p + 28) = lvi.ImageIndex;
		if ((mask & LVIF_PARAM) != 0)
			*(int*)(p + 32) = ItemOf(lvi).Param;
		if ((mask & LVIF_STATE) != 0)
			*(uint*)(p + 12) = State(lvi) & *(uint*)(p + 16);
		if ((mask & LVIF_INDENT) != 0)
			*(int*)(p + 36) = lvi.IndentCount;
		if ((mask & LVIF_GROUPID) != 0)
			*(int*)(p + 40) = lvi.Group?.Tag as int? ?? -2;
		return 1;
	}

	int Delete(ListViewItem lvi)
	{
		if (lvi == null)
			return 0;
		NotifyList(LVN_DELETEITEM, lvi.Index);
		ListViewItem focus = list.FocusedItem;
		quiet++;
		lvi.Remove();
		if (focus != null && focus != lvi)
			focus.Focused = true;
		quiet--;
		focused = list.FocusedItem;
		hot = hot == lvi ? null : hot;
		return 1;
	}

	// LVN_DELETEALLITEMS, and LVN_DELETEITEM for each item unless the window procedure returned nonzero.
	int DeleteAll()
	{
		if (NotifyList(LVN_DELETEALLITEMS, -1) == 0)
			for (int i = 0; i < list.Items.Count; i++)
				NotifyList(LVN_DELETEITEM, i);
		quiet++;
		list.Items.Clear();
		quiet--;
		focused = hot = null;
		return 1;
	}

	// LVM_GETNEXTITEM: the next item after start with the state bits of flags (LVNI_ALL 0, FOCUSED 1, SELECTED 2, CUT 4, DROPHILITED 8).
	int Next(int start, uint flags)
	{
		uint want = flags & 0xF;
		if (want == LVIS_SELECTED)
			return list.SelectedIndices.Cast<int>().Where(i => i > start).DefaultIfEmpty(-1).Min();
		if (want == LVIS_FOCUSED)
			return list.FocusedItem != null && list.FocusedItem.Index > start ? list.FocusedItem.Index : -1;
		for (int i = Math.Max(start + 1, 0); i < list.Items.Count; i++)
			if ((State(list.Items[i]) & want) == want)
				return i;
		return -1;
	}

	// LVFINDINFOW: flags +0 (LVFI_PARAM 1, STRING 2, PARTIAL 8, WRAP 0x20), psz +4, lParam +8.
	int Find(int start, byte* p)
	{
		uint flags = *(uint*)p;
		string text = Text(*(int*)(p + 4)) ?? "";
		int n = list.Items.Count;
		for (int k = 0; k < n; k++)
		{
			int i = start + 1 + k;
			if (i >= n && (flags & 0x20) == 0)
				break;
			ListViewItem lvi = list.Items[i % n];
			if ((flags & 1) != 0 ? ItemOf(lvi).Param == *(int*)(p + 8) : (flags & 0xC) != 0 ? lvi.Text.StartsWith(text, StringComparison.CurrentCultureIgnoreCase) : string.Equals(lvi.Text, text, StringComparison.CurrentCultureIgnoreCase))
				return i % n;
		}
		return -1;
	}

	// LVHITTESTINFO: pt +0, flags +8 (LVHT_NOWHERE 1, ONITEMICON 2, ONITEMLABEL 4, ONITEMSTATEICON 8), iItem +12, iSubItem +16 (LVM_SUBITEMHITTEST).
	int HitTest(int* p, bool subItem)
	{
		int x = p[0], y = p[1], index = -1, sub = 0;
		Size size = list.ClientSize;
		int flags = (y < 0 ? 8 : y >= size.Height ? 0x10 : 0) | (x < 0 ? 0x40 : x >= size.Width ? 0x20 : 0);
		if (flags == 0)
		{
			ListViewHitTestInfo info = list.HitTest(x, y);
			ListViewItem lvi = ItemOf(info.Item) != null ? info.Item : null;
			flags = lvi == null ? 1 : info.Location == ListViewHitTestLocations.StateImage ? 8 : info.Location == ListViewHitTestLocations.Image ? 2 : 4;
			index = lvi?.Index ?? -1;
			sub = lvi != null && info.SubItem != null ? Math.Max(lvi.SubItems.IndexOf(info.SubItem), 0) : 0;
		}
		p[2] = flags;
		p[3] = index;
		if (subItem)
			p[4] = sub;
		return index;
	}

	ListViewGroup Group(int id)
	{
		return list.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Tag is int && (int)g.Tag == id);
	}

	// LVGROUP: mask +4 (LVGF_HEADER 1, ALIGN 8, GROUPID 0x10), pszHeader +8, iGroupId +24, uAlign +36.
	int InsertGroup(int index, byte* p)
	{
		uint mask = *(uint*)(p + 4), align = *(uint*)(p + 36);
		int id = (mask & 0x10) != 0 ? *(int*)(p + 24) : 0;
		if (Group(id) != null)
			return -1;
		var group = new ListViewGroup((mask & 1) != 0 ? Text(*(int*)(p + 8)) ?? "" : "") { Tag = id };
		if ((mask & 8) != 0)
			group.HeaderAlignment = (align & 2) != 0 ? HorizontalAlignment.Center : (align & 4) != 0 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		index = index < 0 || index > list.Groups.Count ? list.Groups.Count : index;
		list.Groups.Insert(index, group);
		return index;
	}

	void Order(ColumnHeader c, int displayIndex)
	{
		c.DisplayIndex = Math.Min(Math.Max(displayIndex, 0), list.Columns.Count - 1);
	}

	// LVCOLUMNW (mask FMT 1, WIDTH 2, TEXT 4, SUBITEM 8, IMAGE 0x10, ORDER 0x20; fmt +4, cx +8, pszText +12, cchTextMax +16, iSubItem +20, iImage +24, iOrder +28) and
	// HDITEMW (mask WIDTH 1, TEXT 2, FORMAT 4, LPARAM 8, BITMAP 0x10, IMAGE 0x20, ORDER 0x80; cxy +4, pszText +8, hbm +12, cchTextMax +16, fmt +20, lParam +24, iImage +28, iOrder +32):
	// mask bit and offset of width, text, format, subitem or lParam, image, order, bitmap.
	static readonly int[][] layouts = { new[] { 2, 8, 4, 12, 1, 4, 8, 20, 0x10, 24, 0x20, 28, 0, 0 }, new[] { 1, 4, 2, 8, 4, 20, 8, 24, 0x20, 28, 0x80, 32, 0x10, 12 } };

	// Applies (set) or fills an LVCOLUMNW, or with isHeader an HDITEMW.
	int ColumnItem(ColumnHeader c, byte* p, bool set, bool isHeader = false)
	{
		if (c == null)
			return 0;
		var column = (Column)c.Tag;
		int[] layout = layouts[isHeader ? 1 : 0];
		uint mask = *(uint*)p;
		bool Has(int field) => (mask & layout[2 * field]) != 0;
		int* Field(int field) => (int*)(p + layout[2 * field + 1]);
		if (!set)
		{
			if (Has(0))
				*Field(0) = c.Width;
			if (Has(1))
				Put(column.Text, *Field(1), *(int*)(p + 16));
			if (Has(2))
				*Field(2) = isHeader ? column.Format | 0x4000 : column.Format & ~0x600;
			if (Has(3))
				*Field(3) = column.Data[isHeader ? 1 : 0];
			if (Has(4))
				*Field(4) = column.Image;
			if (Has(5))
				*Field(5) = c.DisplayIndex;
			if (Has(6))
				*Field(6) = column.Bitmap;
			return 1;
		}
		if (Has(0))
			c.Width = *Field(0);
		if (Has(1))
			column.Text = Text(*Field(1)) ?? "";
		if (Has(2))
			column.Format = isHeader ? *Field(2) & ~0x4000 : column.Format & 0x600 | *Field(2) & ~0x600;
		if (Has(3))
			column.Data[isHeader ? 1 : 0] = *Field(3);
		if (Has(4))
			column.Image = *Field(4);
		if (Has(5))
			Order(c, *Field(5));
		if (Has(6))
			column.Bitmap = *Field(6);
		c.TextAlign = (column.Format & 3) == 1 ? HorizontalAlignment.Right : (column.Format & 3) == 2 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
		c.Text = column.Text + ((column.Format & 0x400) != 0 ? " \u25B2" : (column.Format & 0x200) != 0 ? " \u25BC" : "");
		return 1;
	}

	int InsertColumn(int index, byte* p)
	{
		index = Math.Min(Math.Max(index, 0), list.Columns.Count);
		var c = new ColumnHeader { Tag = new Column() };
		((Column)c.Tag).Data[0] = index;
		list.Columns.Insert(index, c);
		if (index > 0 && index < list.Columns.Count - 1)
			foreach (ListViewItem lvi in list.Items)
				if (lvi.SubItems.Count > index)
					lvi.SubItems.Insert(index, new ListViewItem.ListViewSubItem(lvi, ""));
		ColumnItem(c, p, true);
		return index;
	}

	int DeleteColumn(int index)
	{
		if (ColumnAt(index) == null)
			return 0;
		list.Columns.RemoveAt(index);
		if (index > 0)
			foreach (ListViewItem lvi in list.Items)
				if (lvi.SubItems.Count > index)
					lvi.SubItems.RemoveAt(index);
		return 1;
	}

	// The header's rectangle of a column, in the header's client coordinates.
	Rectangle HeaderRect(ColumnHeader c)
	{
		int x = -(int)(scrolled?.GetValue(list) ?? 0);
		foreach (ColumnHeader other in list.Columns)
			if (other.DisplayIndex < c.DisplayIndex)
				x += other.Width;
		return new Rectangle(x, 0, c.Width, header.Height);
	}

	// HDHITTESTINFO: pt +0, flags +8 (HHT_NOWHERE 1, ONHEADER 2, ONDIVIDER 4, ABOVE 0x100, BELOW 0x200, TORIGHT 0x400, TOLEFT 0x800), iItem +12.
	int HeaderHitTest(int* p)
	{
		p[2] = p[1] < 0 ? 0x100 : p[1] >= header.Height ? 0x200 : p[0] < 0 ? 0x800 : p[0] >= header.Width ? 0x400 : 1;
		p[3] = -1;
		if (p[2] != 1)
			return -1;
		foreach (ColumnHeader c in list.Columns)
		{
			Rectangle r = HeaderRect(c);
			if (p[0] >= r.Left && p[0] < r.Right)
			{
				p[2] = p[0] >= r.Right - 4 ? 4 : 2;
				p[3] = c.Index;
			}
		}
		return p[3];
	}

	// The header's window: a stand-in CWnd is attached to it, whose window procedure serves the HDM_ messages.
	int Header()
	{
		HWND__* h = (HWND__*)header.Handle;
		if (Mfc.WndFromHandle(h) == null)
		{
			ReleaseHeader();
			headerWnd = (CWnd*)Crt.malloc(84);
			Mfc.SetWindowProcedure(headerWnd, ServeHeader);
			Mfc.SubclassWindow(headerWnd, h);
		}
		return (int)h;
	}

	void ReleaseHeader()
	{
		if (headerWnd == null)
			return;
		Mfc.UnsubclassWindow(headerWnd);
		Mfc.SetWindowProcedure(headerWnd, null);
		Crt.free(headerWnd);
		headerWnd = null;
	}

	int ServeHeader(CWnd* wnd, uint msg, uint wParam, int lParam)
	{
		switch (msg)
		{
		case 0x1200:
			return list.Columns.Count;
		case 0x1203:
		case 0x120B:
		case 0x1204:
		case 0x120C:
			return ColumnItem(ColumnAt((int)wParam), (byte*)lParam, msg == 0x1204 || msg == 0x120C, true);
		case 0x1206:
			return HeaderHitTest((int*)lParam);
		case 0x1207:
			return ColumnAt((int)wParam) == null ? 0 : PutRect((int*)lParam, HeaderRect(ColumnAt((int)wParam)));
		case 0x1208:
			int previous = headerList;
			headerList = lParam;
			return previous;
		case 0x1209:
			return headerList;
		case 0x1211:
			return GetOrder((int)wParam, (int*)lParam);
		case 0x1212:
			return SetOrder((int)wParam, (int*)lParam);
		}
		return 0;
	}

	int GetOrder(int count, int* order)
	{
		foreach (ColumnHeader c in list.Columns)
			if (c.DisplayIndex < count)
				order[c.DisplayIndex] = c.Index;
		return count >= list.Columns.Count ? 1 : 0;
	}

	int SetOrder(int count, int* order)
	{
		for (int i = 0; i < Math.Min(count, list.Columns.Count); i++)
			if (ColumnAt(order[i]) != null)
				Order(list.Columns[order[i]], i);
		return 1;
	}

	// The ListView shows check boxes with LVS_EX_CHECKBOXES or a state image list; an item's check is its state image index 2.
	void ShowCheckBoxes()
	{
		list.StateImageList = Comctl32.ImageListOf((_IMAGELIST*)stateList);
		list.CheckBoxes = (exStyle & LVS_EX_CHECKBOXES) != 0 || list.StateImageList != null && list.StateImageList.Images.Count > 0;
		quiet++;
		foreach (ListViewItem lvi in list.Items)
		{
			lvi.Checked = list.CheckBoxes && (ItemOf(lvi).State & LVIS_STATEIMAGEMASK) == 0x2000;
			ItemOf(lvi).Notified = State(lvi) & Tracked;
		}
		quiet--;
	}

	// LVS_EX_GRIDLINES 1, CHECKBOXES 4, TRACKSELECT 8, HEADERDRAGDROP 0x10, FULLROWSELECT 0x20, ONECLICKACTIVATE 0x40, TWOCLICKACTIVATE 0x80, INFOTIP 0x400; the rest kept.
	int SetExStyle(uint mask, int value)
	{
		int previous = exStyle;
		exStyle = mask == 0 ? value : (int)((uint)exStyle & ~mask | (uint)value & mask);
		list.GridLines = (exStyle & 1) != 0;
		list.HoverSelection = (exStyle & 8) != 0;
		list.AllowColumnReorder = (exStyle & 0x10) != 0;
		list.FullRowSelect = (exStyle & 0x20) != 0;
		list.Activation = (exStyle & 0x40) != 0 ? ItemActivation.OneClick : (exStyle & 0x80) != 0 ? ItemActivation.TwoClick : ItemActivation.Standard;
		list.ShowItemToolTips = (exStyle & LVS_EX_INFOTIP) != 0;
		if ((exStyle & ~previous & LVS_EX_CHECKBOXES) != 0)
			foreach (ListViewItem lvi in list.Items)
				if ((ItemOf(lvi).State & LVIS_STATEIMAGEMASK) == 0)
					ItemOf(lvi).State |= 0x1000;
		ShowCheckBoxes();
		return previous;
	}

	// LVS_ICON 0, REPORT 1, SMALLICON 2, LIST 3, SINGLESEL 4, SHOWSELALWAYS 8, SORTASCENDING 0x10, SORTDESCENDING 0x20, NOLABELWRAP 0x80, AUTOARRANGE 0x100,
	// EDITLABELS 0x200, ALIGNLEFT 0x800, NOSCROLL 0x2000, NOCOLUMNHEADER 0x4000, NOSORTHEADER 0x8000; the border: WS_BORDER, else WS_EX_CLIENTEDGE (0x200).
	public override void ApplyStyle(int value)
	{
		if (style == -1 || ((value ^ style) & 3) != 0)
			view = value & 3;
		style = value;
		quiet++;
		list.View = views[view];
		list.MultiSelect = (value & 4) == 0;
		list.HideSelection = (value & 8) == 0;
		list.Sorting = (value & 0x10) != 0 ? SortOrder.Ascending : (value & 0x20) != 0 ? SortOrder.Descending : SortOrder.None;
		list.LabelWrap = (value & 0x80) == 0;
		list.AutoArrange = (value & 0x100) != 0;
		list.Alignment = (value & 0x800) != 0 ? ListViewAlignment.Left : ListViewAlignment.Top;
		list.Scrollable = (value & 0x2000) == 0;
		list.HeaderStyle = (value & 0x4000) != 0 ? ColumnHeaderStyle.None : (value & 0x8000) != 0 ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.Clickable;
		list.BorderStyle = (value & 0x800000) != 0 ? BorderStyle.FixedSingle : (User32.GetWindowLongW((HWND__*)Hwnd, -20) & 0x200) != 0 ? BorderStyle.Fixed3D : BorderStyle.None;
		quiet--;
	}

	protected override void SetRedraw(bool on)
	{
		if (on)
			list.EndUpdate();
		else
			list.BeginUpdate();
	}

	protected override void OnDestroy()
	{
		DeleteAll();
	}

	internal override int DefaultInput(uint msg, ref Message m, MessageHandler basic)
	{
		int l = (int)(long)m.LParam;
		var p = new Point((short)l, l >> 16);
		before = list.FocusedItem;
		switch (msg)
		{
		case 0x0100:
			byte* nm = (byte*)Crt.malloc(20);
			*(ushort*)(nm + 12) = (ushort)(long)m.WParam;
			Notify(nm, LVN_KEYDOWN);
			Crt.free(nm);
			if ((long)m.WParam == 13 && Notify(NM_RETURN) != 0)
				return 0;
			navigate?.Invoke(list, new object[] { (Keys)(int)(long)m.WParam });
			break;
		case 0x0200:
			InfoTip(list.GetItemAt(p.X, p.Y));
			if (pressed != null && pressed.Selected && ((long)m.WParam & 1) != 0 && (Math.Abs(p.X - clickAt.X) > SystemInformation.DragSize.Width / 2 || Math.Abs(p.Y - clickAt.Y) > SystemInformation.DragSize.Height / 2))
				Dragged(new ItemDragEventArgs(MouseButtons.Left, pressed));
			break;
		// As in Windows, a press on an item's icon or label selects it or keeps the selection to drag, the release selects it alone, a slow second click renames.
		case 0x0201:
		case 0x0204:
			resetMouse.Invoke(items, null);
			renameTimer.Stop();
			clickAt = p;
			clickPending = msg == 0x0201;
			rclickPending = msg == 0x0204;
			menuHandled = false;
			ListViewItem under = list.GetItemAt(p.X, p.Y);
			ListViewHitTestLocations part = list.HitTest(p).Location;
			ownClick = msg != 0x0204 && under != null && (part == ListViewHitTestLocations.Image || part == ListViewHitTestLocations.Label || list.View != View.Details && part != ListViewHitTestLocations.StateImage) && (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0;
			pressed = ownClick && msg == 0x0201 ? under : null;
			renaming = pressed != null && pressed.Selected && part == ListViewHitTestLocations.Label && (style & LVS_EDITLABELS) != 0 ? pressed : null;
			if ((rclickPending || pressed != null) && under != null && !under.Selected)
			{
				list.SelectedItems.Clear();
				under.Selected = under.Focused = true;
			}
			else if (pressed != null)
				pressed.Focused = true;
			if (pressed != null)
				anchor.SetValue(list, pressed);
			break;
		case 0x0202:
			if (pressed != null && pressed.Selected)
				list.SelectedItems.Cast<ListViewItem>().Where(i => i != pressed).ToList().ForEach(i => i.Selected = false);
			if (pressed != null && pressed == renaming)
				renameTimer.Start();
			pressed = null;
			break;
		case 0x0203:
			doubleClicking = true;
			goto case 0x0201;
		}
		if (!ownClick || msg < 0x0201 || msg > 0x0203)
			basic(ref m);
		doubleClicking = false;
		Settle();
		if (msg == 0x0202 && clickPending)
		{
			clickPending = false;
			NotifyAt(NM_CLICK, clickAt);
		}
		else if (msg == 0x0203)
			NotifyAt(NM_DBLCLK, p);
		else if (msg == 0x0205)
			MenuHandled();
		return (int)(long)m.Result;
	}

	int EditBox()
	{
		foreach (Control c in items.Controls)
			if (c is TextBox && c.Visible)
				return (int)c.Handle;
		return 0;
	}

	int EditLabel(ListViewItem lvi)
	{
		if (lvi == null)
			return 0;
		list.LabelEdit = true;
		list.Focus();
		lvi.BeginEdit();
		int box = EditBox();
		if (box == 0)
			list.LabelEdit = false;
		return box;
	}

	// LVM_SORTITEMS compares the items' lParams; LVM_SORTITEMSEX (byIndex) their indexes, which stay as they were until the order is found.
	int Sort(int pfnCompare, int sortParam, bool byIndex = false)
	{
		var compare = pfnCompare == 0 ? null : GCHandle.FromIntPtr((IntPtr)pfnCompare).Target as CompareProcedure;
		if (compare == null)
			return 0;
		object keep = sorter.GetValue(list);
		ListViewItem focus = list.FocusedItem;
		Comparison<ListViewItem> order = (a, b) => compare(ItemOf(a).Param, ItemOf(b).Param, sortParam);
		if (byIndex)
		{
			var items = list.Items.Cast<ListViewItem>().ToList();
			var ranks = Enumerable.Range(0, items.Count).OrderBy(i => i, Comparer<int>.Create((i, j) => compare(i, j, sortParam))).Select((i, rank) => new { i, rank }).ToDictionary(x => items[x.i], x => x.rank);
			order = (a, b) => ranks[a] - ranks[b];
		}
		sorter.SetValue(list, Comparer<ListViewItem>.Create(order));
		quiet++;
		list.Sort();
		if (focus != null)
			focus.Focused = true;
		quiet--;
		sorter.SetValue(list, keep);
		return 1;
	}

	int CountPerPage()
	{
		if (list.View != View.Details && list.View != View.List || list.Items.Count == 0)
			return list.Items.Count;
		Rectangle r = list.Items[0].Bounds;
		int top = list.View == View.Details && list.HeaderStyle != ColumnHeaderStyle.None ? header.Height : 0;
		int rows = Math.Max(0, (list.ClientSize.Height - top) / Math.Max(r.Height, 1));
		return list.View == View.List ? rows * Math.Max(1, list.ClientSize.Width / Math.Max(r.Width, 1)) : rows;
	}

	// LVBKIMAGEW: ulFlags +0 (LVBKIF_SOURCE_HBITMAP 1, URL 2, STYLE_TILE 0x10), hbm +4, pszImage +8.
	int SetBkImage(byte* p)
	{
		uint flags = *(uint*)p;
		string path = (flags & 3) == 2 ? Text(*(int*)(p + 8)) : null;
		Image image = (flags & 3) == 1 ? Gdi32.BitmapOf((void*)*(int*)(p + 4)) : null;
		if (path != null && path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			path = new Uri(path).LocalPath;
		if (path != null && File.Exists(path))
			using (Image file = Image.FromFile(path))
				image = new Bitmap(file);
		list.BackgroundImage = image;
		list.BackgroundImageTiled = (flags & 0x10) != 0;
		return image != null || (flags & 3) == 0 ? 1 : 0;
	}

	static Color ColorOf(int colorref, Color standard)
	{
		return (colorref & 0xFF000000) != 0 ? standard : ColorTranslator.FromWin32(colorref);
	}

	protected override bool ServeClass(uint msg, uint wParam, int lParam, out int result)
	{
		result = msg >= 0x1000 && msg <= 0x10FF ? ServeList(msg, wParam, lParam) : 0;
		return msg >= 0x1000 && msg <= 0x10FF;
	}

	int ServeList(uint msg, uint wParam, int lParam)
	{
		ListViewItem lvi = At((int)wParam);
		ColumnHeader c = ColumnAt((int)wParam);
		int previous;
		switch (msg)
		{
		case 0x1000:
			return (int)bkColor;
		case 0x1001:
			list.BackColor = ColorOf(lParam, SystemColors.Window);
			bkColor = (uint)lParam;
			return 1;
		case 0x1002:
		case 0x1003:
			previous = wParam == 0 ? normalList : wParam == 1 ? smallList : wParam == 2 ? stateList : 0;
			if (msg == 0x1003 && wParam == 0)
				list.LargeImageList = Comctl32.ImageListOf((_IMAGELIST*)(normalList = lParam));
			else if (msg == 0x1003 && wParam == 1)
				list.SmallImageList = Comctl32.ImageListOf((_IMAGELIST*)(smallList = lParam));
			else if (msg == 0x1003 && wParam == 2)
			{
				stateList = lParam;
				ShowCheckBoxes();
			}
			return previous;
		case 0x1004:
			return list.Items.Count;
		case 0x1008:
			return Delete(lvi);
		case 0x1009:
			return DeleteAll();
		case 0x100C:
			return Next((int)wParam, (uint)lParam);
		case 0x100E:
			int code = *(int*)lParam;
			return lvi == null ? 0 : PutRect((int*)lParam, lvi.GetBounds(code == 1 ? ItemBoundsPortion.Icon : code == 2 ? ItemBoundsPortion.Label : code == 3 ? ItemBoundsPortion.ItemOnly : ItemBoundsPortion.Entire));
		case 0x1012:
		case 0x1039:
			return HitTest((int*)lParam, msg == 0x1039);
		case 0x1013:
			lvi?.EnsureVisible();
			return lvi != null ? 1 : 0;
		case 0x1015:
		case 0x102A:
			list.Invalidate(true);
			return 1;
		case 0x1016:
			if (list.View == View.LargeIcon || list.View == View.SmallIcon)
				list.ArrangeIcons();
			return 1;
		case 0x1018:
			return EditBox();
		case 0x101C:
			return DeleteColumn((int)wParam);
		case 0x101D:
			return c?.Width ?? 0;
		case 0x101E:
			if (c != null && (lParam == -1 || lParam == -2))
				c.AutoResize(lParam == -1 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
			else if (c != null)
				c.Width = lParam;
			return c != null ? 1 : 0;
		case 0x101F:
			return Header();
		case 0x1023:
			return (int)textColor;
		case 0x1024:
			list.ForeColor = ColorOf(lParam, SystemColors.WindowText);
			textColor = (uint)lParam;
			return 1;
		case 0x1025:
			return (int)textBkColor;
		case 0x1026:
			textBkColor = (uint)lParam;
			return 1;
		case 0x1027:
			return list.View == View.Details || list.View == View.List ? list.TopItem?.Index ?? 0 : 0;
		case 0x1028:
			return CountPerPage();
		case 0x102B:
			uint state = *(uint*)(lParam + 12), mask = *(uint*)(lParam + 16);
			if ((int)wParam != -1)
				return lvi == null ? 0 : SetState(lvi, state, mask);
			int all = 1;
			foreach (ListViewItem each in list.Items.Cast<ListViewItem>().ToList())
				all &= SetState(each, state, mask);
			return all;
		case 0x102C:
			return lvi == null ? 0 : (int)(State(lvi) & (uint)lParam);
		case 0x102F:
			return 1;
		case 0x1030:
			return Sort(lParam, (int)wParam);
		case 0x1032:
			return list.SelectedIndices.Count;
		case 0x1035:
			previous = iconSpacing;
			iconSpacing = lParam == -1 ? 75 | 75 << 16 : lParam;
			return previous;
		case 0x1036:
			return SetExStyle(wParam, lParam);
		case 0x1037:
			return exStyle;
		case 0x103A:
			return SetOrder((int)wParam, (int*)lParam);
		case 0x103B:
			return GetOrder((int)wParam, (int*)lParam);
		case 0x104B:
			return GetItem((byte*)lParam);
		case 0x104C:
			return SetItem((byte*)lParam);
		case 0x104D:
			return Insert((byte*)lParam);
		case 0x1051:
			return Sort(lParam, (int)wParam, true);
		case 0x1053:
			return Find((int)wParam, (byte*)lParam);
		case 0x105F:
		case 0x1060:
			return ColumnItem(c, (byte*)lParam, msg == 0x1060);
		case 0x1061:
			return InsertColumn((int)wParam, (byte*)lParam);
		case 0x1073:
			return lvi == null ? 0 : Put(TextOf(lvi, *(int*)(lParam + 8)), *(int*)(lParam + 20), *(int*)(lParam + 24));
		case 0x1074:
			if (lvi != null && *(int*)(lParam + 20) == CALLBACK)
				NotifyDisp(LVN_GETDISPINFOW, lvi, *(int*)(lParam + 8), null, LVIF_TEXT);
			else if (lvi != null)
				SetText(lvi, *(int*)(lParam + 8), Text(*(int*)(lParam + 20)) ?? "");
			return lvi != null ? 1 : 0;
		case 0x1076:
			return EditLabel(lvi);
		case 0x108A:
			return SetBkImage((byte*)lParam);
		case 0x108E:
			if (wParam > 4)
				return -1;
			view = (int)wParam;
			if (wParam < 4)
				User32.SetWindowLongW((HWND__*)Hwnd, -16, User32.GetWindowLongW((HWND__*)Hwnd, -16) & ~3 | (int)wParam);
			list.View = views[view];
			return 1;
		case 0x108F:
			return view;
		case 0x1091:
			return InsertGroup((int)wParam, (byte*)lParam);
		case 0x109D:
			previous = list.ShowGroups == (wParam != 0) ? 0 : 1;
			list.ShowGroups = wParam != 0;
			return previous;
		case 0x10A0:
			list.Groups.Clear();
			return 0;
		case 0x10AF:
			return list.ShowGroups ? 1 : 0;
		}
		return 0;
	}
}
