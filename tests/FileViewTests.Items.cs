/*
 * Tests FileView items, selection, check boxes, custom items and icons by acting as a user on the
 * private item area control of the ListView. Mouse finds that control by reflection and calls its
 * mouse handlers, moving the point from list coordinates into its own. Click aims just inside an
 * item's label, and ClickBox scans the item's row for the first x whose hit test is the check box.
 * Key feeds a key message straight into the list's WndProc. Filled and Center make and read solid
 * colour squares, so an image list entry can be matched to the bitmap it was made from, and seen
 * collects the events each test records.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using Xunit;

// FileView F7-F9: items and selection, check boxes, custom items and icons.
public unsafe partial class FileViewTests
{
	/// <summary>
	/// xUnit makes a new test class instance for each test, so this list starts empty every time.
	/// </summary>
	readonly List<string> seen = new List<string>();

	ListViewItem Item(string name)
	{
		return Inner.Items.Cast<ListViewItem>().First(i => i.Text == name);
	}

	Control ItemArea
	{
		get { return (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Inner); }
	}

	// A user's mouse on the list's item area at (x, y): a click with button, or a move when button is None.
	void Mouse(int x, int y, MouseButtons button)
	{
		Control items = ItemArea;
		// With no button the mouse only moves; any button gives a press and then a release.
		foreach (string name in button == MouseButtons.None ? new[] { "OnMouseMove" } : new[] { "OnMouseDown", "OnMouseUp" })
			typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { new MouseEventArgs(button, 1, x - items.Left, y - items.Top, 0) });
	}

	void Click(string name, MouseButtons button = MouseButtons.Left)
	{
		// Two pixels inside the label's left edge at half its height lies on the text and not on
		// the icon.
		Rectangle r = Item(name).GetBounds(ItemBoundsPortion.Label);
		Mouse(r.X + 2, r.Y + r.Height / 2, button);
	}

	// A click on the item's check box.
	void ClickBox(string name)
	{
		Rectangle r = Item(name).Bounds;
		int y = r.Y + r.Height / 2;
		// First throws if no x in the row hits the state image, so check boxes must be shown
		// before this is called.
		Mouse(Enumerable.Range(r.X, r.Width).First(x => Inner.HitTest(x, y).Location == ListViewHitTestLocations.StateImage), y, MouseButtons.Left);
	}

	void Key(Keys key)
	{
		// WndProc is protected, so it is called by reflection with a message whose wParam is the
		// key code and whose lParam is zero.
		var m = Message.Create(Inner.Handle, 0x100, (System.IntPtr)(int)key, System.IntPtr.Zero);
		typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Inner, new object[] { m });
	}

	static Bitmap Filled(int width, params Color[] colors)
	{
		// One width-by-width square per colour, side by side: width 16 with six colours makes a 96
		// by 16 strip.
		var bitmap = new Bitmap(width * colors.Length, width);
		using (Graphics g = Graphics.FromImage(bitmap))
			for (int i = 0; i < colors.Length; i++)
				g.FillRectangle(new SolidBrush(colors[i]), i * width, 0, width, width);
		return bitmap;
	}

	static int Center(Image image)
	{
		return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2).ToArgb();
	}

	[Fact]
	public void F7_ListItemTellsAndChangesItsItem()
	{
		Show();
		view.ViewStyle = ViewStyles.Report;
		// "SUB" finds the folder "sub", so names are looked up with case ignored.
		ListItem a = view.GetItemFromName("a.txt"), sub = view.GetItemFromName("SUB");
		Assert.Equal(Names.Length, view.ItemCount);
		// GetListItem counts from one past the ListView index, so a.Index + 1 returns a itself.
		Assert.Equal("a.txt", view.GetListItem(a.Index + 1).DisplayName);
		Assert.Equal(Path.Combine(desktop, "a.txt"), a.Path);
		// The PIDL converts back to the same path the item reports.
		Assert.Equal(a.Path, Shell32.PathFromPidl((_ITEMIDLIST*)a.PIDL.lpi));
		Assert.Equal("TXT File", a.TypeName);
		Assert.Equal("TXT File", a.GetColumnText("Type", 0));
		Assert.True(sub.IsFolder && !a.IsFolder);
		// Only the asked-for attribute bits are returned, and of those a folder has only
		// 0x20000000 set.
		Assert.Equal(0x20000000, sub.GetAttributes(0x20400000));
		Assert.Equal(Shell32.IconFile, a.IconIndex);
		// Setting IconIndex changes the ListView item's ImageIndex at once.
		a.IconIndex = Shell32.IconDrive;
		Assert.Equal(Shell32.IconDrive, Item("a.txt").ImageIndex);
		Assert.Equal(new Size(16, 16), a.GetIcon(FileViewImageLists.Small).Size);
		a.SetColumnText("", 1, "big");
		Assert.Equal("big", Item("a.txt").SubItems[1].Text);
		// A cut item is drawn in GrayText and a drop-highlighted one on the Highlight colour.
		a.Selected = a.Focused = a.Cut = true;
		Assert.True(Item("a.txt").Selected && Item("a.txt").Focused && a.Selected && a.Focused && a.Cut);
		Assert.Equal(SystemColors.GrayText, Item("a.txt").ForeColor);
		a.SetDropHighlighted(true);
		Assert.Equal(SystemColors.Highlight, Item("a.txt").BackColor);
		Assert.True(a.EnsureVisible(false));
		// A new DisplayName shows in the list only after Update.
		a.DisplayName = "shown";
		a.Update();
		Assert.Equal("shown", Inner.Items[a.Index].Text);
		// Label editing shows a visible TextBox inside the item area.
		a.EditLabel();
		Assert.True(ItemArea.Controls.OfType<TextBox>().Any(t => t.Visible));
		// Remove takes the item out of the list but leaves the folder on disk.
		sub.Remove();
		Assert.DoesNotContain("sub", Names);
		Assert.True(Directory.Exists(Path.Combine(desktop, "sub")));
	}

	[Fact]
	public void F7_SelectingByMouseAndKeysRaisesTheSelectionEvents()
	{
		Show();
		view.ViewStyle = ViewStyles.Report;
		// Pending window messages are handled before the first click so the list is laid out.
		Application.DoEvents();
		view.BeforeSelectionChange += (s, e) => seen.Add("before " + e.Item.DisplayName + " " + e.Item.Selected);
		view.AfterSelectionChange += (s, e) => seen.Add("after " + e.Item.DisplayName + " " + e.Item.Selected);
		Click("b.cs");
		Assert.Equal(new[] { "before b.cs False", "after b.cs True" }, seen);
		seen.Clear();
		string next = Inner.Items[Item("b.cs").Index + 1].Text;
		// Moving down deselects b.cs and selects the next item, each change raising a before and
		// an after event, before with the old state.
		Key(Keys.Down);
		Assert.Equal(new[] { "before b.cs True", "after b.cs False", "before " + next + " False", "after " + next + " True" }, seen);
		Assert.Equal(1, view.SelectedCount);
		Assert.Equal(next, view.FocusedItem.DisplayName);
	}

	[Fact]
	public void CancelledBeforeSelectionChangeKeepsTheSelection()
	{
		Show();
		Click("a.txt");
		// After a.txt is selected every change is cancelled, so neither the click nor the arrow
		// key moves selection or focus.
		view.BeforeSelectionChange += (s, e) => e.Cancel = true;
		Click("b.cs");
		Key(Keys.Right);
		Assert.Equal(new[] { "a.txt" }, Inner.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
		Assert.True(view.GetItemFromName("a.txt").Selected);
		Assert.Equal("a.txt", view.FocusedItem?.DisplayName);
	}

	[Fact]
	public void FirstAndNextSelectedItemWalkTheSelectedItemsOrNone()
	{
		Show();
		Assert.Null(view.FirstSelectedItem);
		Assert.Null(view.NextSelectedItem);
		// The walk yields the selected items in list order, not in the order they were selected.
		view.GetItemFromName("c.md").Selected = view.GetItemFromName("a.txt").Selected = true;
		var walked = new List<string>();
		for (ListItem i = view.FirstSelectedItem; i != null; i = view.NextSelectedItem)
			walked.Add(i.DisplayName);
		Assert.Equal(new[] { "a.txt", "c.md" }.OrderBy(n => Item(n).Index), walked);
	}

	[Fact]
	public void GetItemFromNameOfAMissingNameIsNull()
	{
		Show();
		Assert.Null(view.GetItemFromName("missing.txt"));
	}

	[Fact]
	public void F7_ClicksRaiseTheItemEventsWithTheItemUnderTheMouse()
	{
		Show();
		view.ItemClick += (s, e) => seen.Add("click " + e.Item.DisplayName);
		view.ItemRightClick += (s, e) => seen.Add("right " + e.Item.DisplayName);
		// The double click is cancelled, so the view does not open sub and still lists the
		// Desktop.
		view.ItemDblClick += (s, e) => { seen.Add("double " + e.Item.DisplayName); e.Cancel = true; };
		Click("a.txt");
		Click("b.cs", MouseButtons.Right);
		DoubleClick("sub");
		Assert.Equal(new[] { "click a.txt", "right b.cs", "double sub" }, seen);
		Assert.Contains("sub2", Names);
	}

	[Fact]
	public void F7_InfoTipsShowWhatGetInfoTipSets()
	{
		Show();
		// The tip arrives empty here, so the handler sets "path ()".
		view.GetInfoTip += (s, e) => e.InfoTip = e.Item.Path + " (" + e.InfoTip + ")";
		Rectangle r = Item("c.md").Bounds;
		Mouse(r.X + r.Width / 2, r.Y + r.Height / 2, MouseButtons.None);
		Assert.Equal(Path.Combine(desktop, "c.md") + " ()", Item("c.md").ToolTipText);
		// With info tips off, hovering sets no tip at all.
		view.ShowInfoTips = false;
		r = Item("a.txt").Bounds;
		Mouse(r.X + r.Width / 2, r.Y + r.Height / 2, MouseButtons.None);
		Assert.Equal("", Item("a.txt").ToolTipText);
	}

	[Fact]
	public void F8_CheckBoxesCheckByClickSpaceAndCheckItems()
	{
		Show();
		view.ItemChecking += (s, e) => seen.Add(e.Item.DisplayName);
		view.ShowCheckBoxes = true;
		// Check boxes bring a state image list of four images.
		Assert.True(Inner.CheckBoxes && Inner.StateImageList.Images.Count == 4);
		ClickBox("a.txt");
		// Space toggles the focused item's box and raises ItemChecking as a click does.
		view.GetItemFromName("b.cs").Focused = true;
		Key(Keys.Space);
		Assert.Equal(new[] { "a.txt", "b.cs" }, seen);
		Assert.Equal(new[] { "a.txt", "b.cs" }, Inner.CheckedItems.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
		Assert.True(view.GetItemFromName("b.cs").Checked);
		view.CheckItems(CheckTypes.CheckAll);
		Assert.Equal(Names.Length, Inner.CheckedItems.Count);
		view.CheckItems(CheckTypes.UncheckAll);
		view.GetItemFromName("c.md").Checked = true;
		Assert.Equal(new[] { "c.md" }, Inner.CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
		view.ShowCheckBoxes = false;
		Assert.False(Inner.CheckBoxes);
	}

	[Fact]
	public void CancelledItemCheckingKeepsTheBox()
	{
		Show();
		view.ShowCheckBoxes = true;
		view.ItemChecking += (s, e) => { seen.Add(e.Item.DisplayName); e.Cancel = true; };
		ClickBox("a.txt");
		Assert.Equal(new[] { "a.txt" }, seen);
		Assert.Empty(Inner.CheckedItems);
		Assert.False(view.GetItemFromName("a.txt").Checked);
	}

	[Fact]
	public void F8_SetCheckBoxBitmapsShowsTheStripsBoxes()
	{
		Show();
		view.ShowCheckBoxes = true;
		// The strip's squares map by position: state image 0 shows the fourth square, Blue, and
		// image 1 the first, Red; Magenta is passed as the mask colour.
		view.SetCheckBoxBitmaps(Filled(16, Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.Cyan, Color.Black), 16, Color.Magenta);
		Assert.Equal(Color.Blue.ToArgb(), Center(Inner.StateImageList.Images[0]));
		Assert.Equal(Color.Red.ToArgb(), Center(Inner.StateImageList.Images[1]));
		ClickBox("a.txt");
		Assert.True(view.GetItemFromName("a.txt").Checked);
	}

	[Fact]
	public void F9_CustomItemsShowCustomIconsAndBehaveAsTheOthers()
	{
		Show();
		// A Bitmap or an Icon can be added; the result is its index in that image list.
		int small = view.AddCustomIcon(Filled(16, Color.Red), FileViewImageLists.Small);
		int large = view.AddCustomIcon(Icon.FromHandle(Filled(32, Color.Blue).GetHicon()), FileViewImageLists.Normal);
		Assert.Equal(Color.Red.ToArgb(), Center(Inner.SmallImageList.Images[small]));
		Assert.Equal(Color.Blue.ToArgb(), Center(Inner.LargeImageList.Images[large]));
		// A custom item has no path, no type name and a zero PIDL.
		ListItem mine = view.AddCustomItem("mine", large);
		Assert.Equal(large, Item("mine").ImageIndex);
		Assert.Equal("", mine.Path + mine.TypeName);
		Assert.Equal(0, mine.PIDL.lpi);
		view.AfterSelectionChange += (s, e) => seen.Add(e.Item.DisplayName);
		Click("mine");
		Assert.Equal(new[] { "mine" }, seen);
		// Double-clicking a custom item does not open anything, so the list and selection stay as
		// they were.
		DoubleClick("mine");
		Assert.Contains("mine", Names);
		Assert.Equal(mine.Index, view.FirstSelectedItem.Index);
		Assert.Equal(mine.Index, view.GetItemFromName("mine").Index);
		view.ViewStyle = ViewStyles.Thumbnails;
		// A ThumbnailFramed icon gets the ControlDark frame around the picture; an overlay icon
		// keeps its own colour in the centre.
		int framed = view.AddCustomIcon(Filled(40, Color.Red), FileViewImageLists.ThumbnailFramed);
		int thumb = view.AddCustomIcon(Icon.FromHandle(Filled(32, Color.Blue).GetHicon()), FileViewImageLists.ThumbnailOverlayIcon);
		view.AddCustomItem("framed", framed);
		Assert.Equal(Color.Red.ToArgb(), Center(Inner.LargeImageList.Images[Item("framed").ImageIndex]));
		Assert.Equal(SystemColors.ControlDark.ToArgb(), ((Bitmap)Inner.LargeImageList.Images[framed]).GetPixel(0, 0).ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), Center(Inner.LargeImageList.Images[thumb]));
	}

	[Fact]
	public void F9_SetOverlayIconMarksItems()
	{
		Show();
		int icon = view.AddCustomIcon(Filled(16, Color.Red), FileViewImageLists.Small);
		// The first overlay icon set gets overlay index 1.
		int overlay = view.SetOverlayIcon(icon, FileViewImageLists.Small);
		Assert.Equal(1, overlay);
		view.ViewStyle = ViewStyles.SmallIcon;
		Rectangle r = Item("a.txt").GetBounds(ItemBoundsPortion.Icon);
		// The item area is drawn into a bitmap before and after the overlay is set, and the icon's
		// centre turns red only once OverlayIndex points at the red overlay.
		var shown = new Bitmap(ItemArea.Width, ItemArea.Height);
		ItemArea.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
		Assert.NotEqual(Color.Red.ToArgb(), shown.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2).ToArgb());
		view.GetItemFromName("a.txt").OverlayIndex = overlay;
		Assert.Equal(overlay, view.GetItemFromName("a.txt").OverlayIndex);
		ItemArea.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
		Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2).ToArgb());
	}
}
