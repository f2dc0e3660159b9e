// Stand-in for user32's menus: an HMENU is a small integer naming a WinForms ContextMenu; TrackPopupMenu shows it and returns the chosen command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public static unsafe partial class User32
{
	const uint MF_GRAYED = 1, MF_DISABLED = 2, MF_CHECKED = 8, MF_POPUP = 0x10, MF_BYPOSITION = 0x400, MF_SEPARATOR = 0x800, TPM_RETURNCMD = 0x100;

	// Raised by TrackPopupMenu in place of showing the menu, when handled (tests): the handler chooses by clicking an item (MenuItem.PerformClick); PerformSelect highlights one.
	public static event Action<ContextMenu> MenuTracking;
	static readonly Dictionary<int, Menu> menus = new Dictionary<int, Menu>();
	internal static int lastMenu = 0x7F00, menuOwner, chosenCommand;
	// Mono's ContextMenu raises Select only for a mnemonic; its tracker marks the highlighted entry in MenuItem.Selected
	static readonly PropertyInfo lit = typeof(MenuItem).GetProperty("Selected", BindingFlags.Instance | BindingFlags.NonPublic);
	static MenuItem highlighted;

	static Menu MenuOf(HMENU__* h)
	{
		Menu menu;
		return menus.TryGetValue((int)h, out menu) ? menu : null;
	}

	// The item at a position (byPosition) or with a command id, or null.
	static MenuItem MenuItemOf(HMENU__* h, uint item, bool byPosition)
	{
		Menu menu = MenuOf(h);
		if (menu != null)
			foreach (MenuItem i in menu.MenuItems)
				if (byPosition ? i.Index == item : (int)i.Tag == (int)item)
					return i;
		return null;
	}

	// The entry highlighted, the innermost in open submenus, or null.
	static MenuItem Highlighted(Menu menu)
	{
		foreach (MenuItem i in menu.MenuItems)
			if ((bool)lit.GetValue(i, null))
				return Highlighted(i) ?? i;
		return null;
	}

	public static HMENU__* CreatePopupMenu()
	{
		menus[++lastMenu] = new ContextMenu();
		return (HMENU__*)lastMenu;
	}

	public static int DestroyMenu(HMENU__* p0)
	{
		Menu menu = MenuOf(p0);
		if (menu == null)
			return 0;
		menus.Remove((int)p0);
		ForgetSubmenus(menu);
		menu.Dispose();
		return 1;
	}

	// A menu's submenus (MF_POPUP) go with it.
	static void ForgetSubmenus(Menu menu)
	{
		foreach (MenuItem item in menu.MenuItems)
			if (item.IsParent && menus.Remove((int)item.Tag))
				ForgetSubmenus(item);
	}

	public static int GetMenuItemCount(HMENU__* p0)
	{
		Menu menu = MenuOf(p0);
		return menu == null ? -1 : menu.MenuItems.Count;
	}

	// uFlags: MF_BYPOSITION (else uPosition is a command id), MF_SEPARATOR, MF_GRAYED, MF_DISABLED, MF_CHECKED; a position past the end appends;
	// MF_POPUP: uIDNewItem is a menu, whose items the new item takes (its handle then names the item)
	public static int InsertMenuW(HMENU__* p0, uint p1, uint p2, uint p3, ushort* p4)
	{
		Menu menu = MenuOf(p0);
		MenuItem before = MenuItemOf(p0, p1, (p2 & MF_BYPOSITION) != 0);
		if (menu == null || before == null && (p2 & MF_BYPOSITION) == 0 && p1 != 0xFFFFFFFF)
			return 0;
		int id = (int)p3, hMenu = (int)p0;
		var item = new MenuItem((p2 & MF_SEPARATOR) != 0 ? "-" : new string((char*)p4)) { Tag = id, Enabled = (p2 & (MF_GRAYED | MF_DISABLED)) == 0, Checked = (p2 & MF_CHECKED) != 0 };
		item.Click += (s, e) => chosenCommand = id;
		item.Select += (s, e) =>
		{
			highlighted = item;
			SendMessageW((HWND__*)menuOwner, 0x011F, (uint)id & 0xFFFF | (item.Enabled ? 0u : MF_GRAYED << 16), hMenu);
		};
		menu.MenuItems.Add(before == null ? menu.MenuItems.Count : before.Index, item);
		if ((p2 & MF_POPUP) != 0 && MenuOf((HMENU__*)id) != null)
		{
			foreach (MenuItem sub in new ArrayList(MenuOf((HMENU__*)id).MenuItems))
				item.MenuItems.Add(sub);
			menus[id] = item;
		}
		return 1;
	}

	// MENUITEMINFOW: cbSize +0 (48, or 44 without hbmpItem), fMask +4, fType +8, fState +12, wID +16, dwTypeData +36, cch +40 (MIIM_STATE 1, MIIM_ID 2, MIIM_TYPE 0x10, MIIM_STRING 0x40)
	public static int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3)
	{
		MenuItem item = MenuItemOf(p0, p1, p2 != 0);
		byte* info = (byte*)p3;
		uint mask = *(uint*)(info + 4);
		if (item == null || *(uint*)info != 48 && *(uint*)info != 44)
			return 0;
		if ((mask & 1) != 0)
			*(uint*)(info + 12) = (item.Enabled ? 0 : MF_GRAYED | MF_DISABLED) | (item.Checked ? MF_CHECKED : 0);
		if ((mask & 2) != 0)
			*(int*)(info + 16) = (int)item.Tag;
		if ((mask & 0x10) != 0)
			*(uint*)(info + 8) = item.Text == "-" ? MF_SEPARATOR : 0;
		if ((mask & 0x50) != 0 && *(int*)(info + 36) != 0)
			Shell32.Put(item.Text, (ushort*)*(int*)(info + 36), *(int*)(info + 40));
		if ((mask & 0x50) != 0)
			*(int*)(info + 40) = item.Text.Length;
		return 1;
	}

	// uFlags: TPM_RETURNCMD returns the chosen command (0: none); else it is posted to the window as WM_COMMAND
	public static int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6)
	{
		var menu = MenuOf(p0) as ContextMenu;
		Control owner = ControlOf(p5);
		if (menu == null || owner == null)
			return 0;
		menuOwner = (int)p5;
		chosenCommand = 0;
		highlighted = null;
		// WM_MENUSELECT as the mouse or keys move the highlight, seen when the menu's loop idles or a timer ticks; keys reach Mono's menu through the ContextMenu of the form
		var timer = new Timer { Interval = 15, Enabled = true };
		EventHandler poll = (s, e) =>
		{
			MenuItem now = Highlighted(menu);
			if (now != highlighted)
				(highlighted = now)?.PerformSelect();
		};
		timer.Tick += poll;
		Application.Idle += poll;
		Control top = owner.TopLevelControl ?? owner;
		ContextMenu own = top.ContextMenu;
		if (MenuTracking != null)
			MenuTracking(menu);
		else
		{
			top.ContextMenu = menu;
			menu.Show(owner, owner.PointToClient(new Point(p2, p3)));
			top.ContextMenu = own;
		}
		timer.Dispose();
		Application.Idle -= poll;
		menuOwner = 0;
		// Of uFlags only TPM_RETURNCMD counts here, while user32 also uses the alignment and
		// button flags to place and track the menu.
		if ((p1 & TPM_RETURNCMD) != 0)
			return chosenCommand;
		if (chosenCommand != 0)
			PostMessageW(p5, 0x0111, (uint)chosenCommand, 0);
		return chosenCommand != 0 ? 1 : 0;
	}
}
