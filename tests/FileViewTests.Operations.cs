/*
 * Tests keyboard file operations, shell commands, context menus, drag and drop and mouse events on
 * the files of the temporary Desktop. Helpers act as a user on the ListView: Mouse presses and
 * releases on its private item area control, RightClick sends a menu request between the two, and
 * EndEdit types into the visible label box and presses Enter. Drag and DragByMouse hook
 * Ole32.Dragging, which is called with the data and allowed effects when the view starts a drag,
 * so that Drop plays DragEnter, DragOver and DragDrop at a chosen target. Actions filters fill
 * events out of the shared events list, menus are answered through FolderViewTests.Choose, and
 * modal dialogs are closed by a timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.FileViewControl;
using Xunit;

// FileView F10-F13: file operations, context menus, drag and drop and mouse events, on the temporary Desktop's files.
public unsafe partial class FileViewTests
{
	Control Items
	{
		get { return (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Inner); }
	}

	bool Editing
	{
		// An edit is open when the item area has a visible TextBox.
		get { return Items.Controls.OfType<TextBox>().Any(c => c.Visible); }
	}

	// The events recorded but those of filling the list.
	string[] Actions
	{
		// Fill events, including every "Add " entry, are dropped so the asserts see only what the
		// test caused.
		get { return events.Where(e => !e.StartsWith("Add ") && e != "BeforeFill" && e != "AfterFill" && e != "Changed").ToArray(); }
	}

	string Desk(string name)
	{
		return Path.Combine(desktop, name);
	}

	// A point on the item with that name, in the list's client coordinates.
	Point On(string name)
	{
		Rectangle r = Inner.Items.Cast<ListViewItem>().First(i => i.Text == name).Bounds;
		// Five pixels in from the item's left edge at half its height, on the item.
		return new Point(r.X + 5, r.Y + r.Height / 2);
	}

	// A user's press (down) or release of a mouse button at p, through the mouse handler of the ListView's item area.
	void Mouse(Point p, MouseButtons button, bool down)
	{
		// The list point becomes an item area point by subtracting the control's offset.
		typeof(Control).GetMethod(down ? "OnMouseDown" : "OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Items, new object[] { new MouseEventArgs(button, 1, p.X - Items.Left, p.Y - Items.Top, 0) });
	}

	void Select(string name)
	{
		Mouse(On(name), MouseButtons.Left, true);
		Mouse(On(name), MouseButtons.Left, false);
	}

	// A right click at p: the list asks for its menu between the press and the release.
	void RightClick(Point p)
	{
		// The screen point is taken first; the message carries the list's handle and the screen
		// coordinates between press and release.
		Point screen = Inner.PointToScreen(p);
		Mouse(p, MouseButtons.Right, true);
		FolderViewTests.Send(Inner, 0x7B, (int)Inner.Handle, screen.X, screen.Y);
		Mouse(p, MouseButtons.Right, false);
	}

	void Key(Keys key, bool ctrl = false)
	{
		FolderViewTests.Key(Inner, key, ctrl);
	}

	// Types the name into the label's edit box and presses Enter.
	void EndEdit(string name)
	{
		TextBox box = Items.Controls.OfType<TextBox>().First(c => c.Visible);
		box.Text = name;
		// Enter in the edit box commits the typed name.
		typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
	}

	[Fact]
	public void F13_MouseDownUpAndClickTellTheButtonAndPosition()
	{
		Show();
		view.MouseDown += (s, e) => events.Add("Down " + e.Button + " " + e.Location);
		view.MouseUp += (s, e) => events.Add("Up " + e.Button + " " + e.Location);
		view.Click += (s, e) => events.Add("Click");
		Select("a.txt");
		Mouse(On("b.cs"), MouseButtons.Right, true);
		// The right press alone gives only a Down event; Click came after the left press and
		// release.
		Assert.Equal(new[] { "Down Left " + On("a.txt"), "Up Left " + On("a.txt"), "Click", "Down Right " + On("b.cs") }, events);
	}

	[Fact]
	public void F10_KeysRenameDeleteOpenAndGoUpAndWithoutDefaultHandlingOnlyReachTheEvents()
	{
		Show();
		// Without UI dialogs, deletion happens with no confirmation dialog to answer.
		view.ShowUIDialogs = false;
		Select("a.txt");
		Key(Keys.F2);
		EndEdit("renamed.txt");
		Assert.True(File.Exists(Desk("renamed.txt")) && !File.Exists(Desk("a.txt")));
		Select("b.cs");
		Key(Keys.Delete);
		Assert.False(File.Exists(Desk("b.cs")));
		Select("sub");
		// Enter opens the selected folder sub, which holds deep and inner.txt, and Backspace goes
		// back up to the Desktop.
		Key(Keys.Return);
		Assert.Equal(new[] { "deep", "inner.txt" }, Names);
		Key(Keys.Back);
		Assert.Contains("sub2", Names);
		// With default key handling off, keys only raise KeyDown: Delete removes nothing and F2
		// opens no edit.
		view.DefaultKeyHandling = false;
		view.KeyDown += (s, e) => events.Add("Key " + e.KeyCode);
		Select("c.md");
		Key(Keys.Delete);
		Key(Keys.F2);
		Assert.True(File.Exists(Desk("c.md")) && !Editing);
		Assert.Equal(new[] { "Key Delete", "Key F2" }, Actions);
	}

	[Fact]
	public void F10_CommandsOnTheSelectionAndTheFolder()
	{
		Show();
		Select("sub2");
		// NewFolder on a selected folder creates the new folder inside it.
		view.ExecuteCmdForAllSelected(ShellCommands.NewFolder);
		Assert.True(Directory.Exists(Path.Combine(desktop, "sub2", "New Folder")));
		Select("a.txt");
		view.ExecuteCmdForAllSelected(ShellCommands.None);
		view.ExecuteCmdForAllSelected(ShellCommands.Rename);
		Assert.True(Editing);
		EndEdit("a.txt");
		string title = null;
		// Open With shows a modal dialog, so a timer ticks every 100 ms inside its message loop,
		// keeps the title of every form other than the test form and closes it.
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => { title = f.Text; f.Close(); });
		timer.Start();
		view.ExecuteCmdForAllSelected(ShellCommands.OpenWithChooser);
		timer.Dispose();
		Assert.Equal("Open With", title);
		view.CurrentFolder = Desk("sub2");
		// NewFolder on the current folder finds New Folder taken, names the new one New Folder (2)
		// and opens its label for editing.
		view.ExecuteCmdForFolder(ShellCommands.NewFolder);
		Assert.True(Directory.Exists(Path.Combine(desktop, "sub2", "New Folder (2)")) && Editing);
	}

	[Fact]
	public void PasteAfterCopyCopiesAndAfterCutMoves()
	{
		Show();
		Select("a.txt");
		// Ctrl+C then Paste in sub copies, leaving the source; Cut then Ctrl+V in sub2 moves it.
		Key(Keys.C, true);
		view.CurrentFolder = Desk("sub");
		view.ExecuteCmdForFolder(ShellCommands.Paste);
		Assert.True(File.Exists(Path.Combine(desktop, "sub", "a.txt")) && File.Exists(Desk("a.txt")));
		Assert.Contains("a.txt", Names);
		view.GoUp();
		Select("b.cs");
		view.ExecuteCmdForAllSelected(ShellCommands.Cut);
		view.CurrentFolder = Desk("sub2");
		Key(Keys.V, true);
		Assert.True(File.Exists(Path.Combine(desktop, "sub2", "b.cs")) && !File.Exists(Desk("b.cs")));
	}

	[Fact]
	public void CancelInBeforeShellCommandExecuteBeforeLabelEditAfterLabelEditOrTheConfirmationKeepsTheFile()
	{
		Show();
		Select("a.txt");
		Form dialog = null;
		var timer = new Timer { Interval = 100 };
		// The first form other than the test form is kept and closed; here it is the delete
		// confirmation.
		timer.Tick += (s, e) => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form))?.Close();
		timer.Start();
		Key(Keys.Delete);
		timer.Dispose();
		Assert.Equal("Confirm Delete", dialog.Text);
		view.ShowUIDialogs = false;
		// Each handler cancels only while its marker is in events: Remove returns true once, so
		// the first Delete and the first F2 are cancelled and the list ends empty.
		view.BeforeShellCommandExecute += (s, e) => e.Cancel = events.Remove("cancel command");
		view.BeforeLabelEdit += (s, e) => e.CancelEdit = events.Remove("cancel edit");
		view.AfterLabelEdit += (s, e) => events.Add("AfterLabelEdit");
		events.AddRange(new[] { "cancel command", "cancel edit" });
		Key(Keys.Delete);
		Key(Keys.F2);
		Assert.True(File.Exists(Desk("a.txt")) && !Editing && events.Count == 0);
		// Renaming to refused.txt is cancelled after the edit, so the file keeps its name.
		view.AfterLabelEdit += (s, e) => e.CancelEdit = e.Label == "refused.txt";
		Key(Keys.F2);
		EndEdit("refused.txt");
		Assert.True(File.Exists(Desk("a.txt")) && !File.Exists(Desk("refused.txt")));
		// With no canceller left, Delete removes a.txt and raises BeforeItemDelete once.
		view.BeforeItemDelete += (s, e) => events.Add("BeforeItemDelete " + e.Item.DisplayName);
		Key(Keys.Delete);
		Assert.False(File.Exists(Desk("a.txt")));
		Assert.Equal(new[] { "BeforeItemDelete a.txt" }, events.Where(e => e.StartsWith("BeforeItemDelete")));
	}

	[Fact]
	public void ANewFolderIsNumberedWhenNewFolderExistsAndANameThatExistsMakesNone()
	{
		Show();
		// The second folder is numbered (2); passing true also opens its label for editing.
		Assert.True(view.CreateNewFolder(false));
		Assert.True(view.CreateNewFolder(true));
		Assert.True(Directory.Exists(Desk("New Folder")) && Directory.Exists(Desk("New Folder (2)")));
		Assert.True(Editing);
		EndEdit("made");
		Assert.True(Directory.Exists(Desk("made")));
		// A name that already exists makes no folder and returns false.
		Assert.False(view.CreateNewFolderFromName("sub"));
		Assert.True(view.CreateNewFolderFromName("other"));
		Assert.Contains("other", Names);
	}

	[Fact]
	public void F11_ItemAndBackgroundMenusOfferTheShellVerbsAndCustomEntriesAndCarryThemOut()
	{
		Show();
		view.ShowUIDialogs = false;
		view.ViewStyle = ViewStyles.Report;
		// Custom entries are numbered in the order they were added, from 0.
		Assert.Equal(0, view.AddCustomContextMenuItem("Mine", MenuItemStates.Enabled));
		Assert.Equal(1, view.AddCustomContextMenuItem("Not now", MenuItemStates.Grayed));
		view.ItemRightClick += (s, e) => events.Add("ItemRightClick " + e.Item.DisplayName);
		view.BackgroundRightClick += (s, e) => events.Add("BackgroundRightClick");
		view.PopupContextMenu += (s, e) => events.Add("PopupContextMenu " + e.BackgroundMenu);
		view.ContextMenuHint += (s, e) => events.Add("ContextMenuHint " + e.Hint);
		view.CustomContextMenuItemSelect += (s, e) => events.Add("CustomContextMenuItemSelect " + e.Index);
		// Choose sets the menu entry to pick and returns the texts the menu showed.
		List<string> texts = FolderViewTests.Choose("&Delete");
		RightClick(On("a.txt"));
		Assert.False(File.Exists(Desk("a.txt")));
		Assert.Equal(new[] { "&Open", "-", "Cu&t", "&Copy", "&Paste", "-", "&Delete", "Rena&me" }, texts.Take(8));
		Assert.Equal(new[] { "-", "Mine", "Not now" }, texts.Skip(texts.Count - 3));
		// Right-clicking an item raises ItemRightClick, then the popup event with BackgroundMenu
		// false, then the hint of the chosen entry.
		Assert.Equal(new[] { "ItemRightClick a.txt", "PopupContextMenu False", "ContextMenuHint Deletes the selected items." }, Actions);
		events.Clear();
		texts = FolderViewTests.Choose("Mine");
		// A point near the bottom right corner, off every item, opens the background menu, whose
		// custom entry is chosen by index 0.
		RightClick(new Point(Inner.ClientSize.Width - 10, Inner.ClientSize.Height - 10));
		Assert.Equal(new[] { "&View", "Sort &By", "R&efresh", "-", "&Paste", "-", "New &Folder", "-", "Mine", "Not now" }, texts);
		Assert.Equal(new[] { "BackgroundRightClick", "PopupContextMenu True", "CustomContextMenuItemSelect 0" }, Actions);
		// Choosing New Folder from the background menu creates it and opens its label for editing.
		FolderViewTests.Choose("New &Folder");
		RightClick(new Point(Inner.ClientSize.Width - 10, Inner.ClientSize.Height - 10));
		Assert.True(Directory.Exists(Desk("New Folder")) && Editing);
	}

	// Drops the data at p on the list as a user's mouse does (DragEnter, DragOver, DragDrop unless no effect is offered); the effect taken.
	DragDropEffects Drop(Point p, System.Windows.Forms.IDataObject data, DragDropEffects allowed)
	{
		Point at = Inner.PointToScreen(p);
		// One args object goes through all three handlers, so the effect set on enter and over
		// carries to the drop; the drop is skipped when the effect stays None.
		var e = new DragEventArgs(data, 1, at.X, at.Y, allowed, DragDropEffects.None);
		foreach (string name in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
			if (e.Effect != DragDropEffects.None || name != "OnDragDrop")
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Inner, new object[] { e });
		return e.Effect;
	}

	// A user's drag of the item with that name, dropped on the item target.
	void Drag(string name, string target)
	{
		Func<System.Windows.Forms.IDataObject, DragDropEffects, DragDropEffects> drag = (data, allowed) => Drop(On(target), data, allowed);
		Ole32.Dragging += drag;
		Select(name);
		// OnItemDrag with the selected item starts the drag that reaches the hook.
		typeof(ListView).GetMethod("OnItemDrag", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Inner, new object[] { new ItemDragEventArgs(MouseButtons.Left, Inner.SelectedItems[0]) });
		Ole32.Dragging -= drag;
	}

	[Fact]
	public void F12_DraggingItemsOntoAFolderMovesOrCopiesThemAsDragDropSettingAllows()
	{
		Show();
		view.FileViewDragStart += (s, e) => events.Add("FileViewDragStart " + string.Join(",", (string[])Mfc.DataOf(e.Data.source).GetData(DataFormats.FileDrop)) + " " + e.Effects);
		view.FileViewDragOver += (s, e) => events.Add("FileViewDragOver " + e.Item?.DisplayName + " " + e.Effects);
		view.FileViewDragDrop += (s, e) => events.Add("FileViewDragDrop " + e.Item?.DisplayName + " " + e.Effect);
		Drag("a.txt", "sub");
		Assert.True(File.Exists(Path.Combine(desktop, "sub", "a.txt")) && !File.Exists(Desk("a.txt")));
		// The drag offers Copy, Move and Link; enter and over each report Move on sub, and the
		// drop moves.
		Assert.Equal(new[] { "FileViewDragStart " + Desk("a.txt") + " Copy, Move, Link", "FileViewDragOver sub Move", "FileViewDragOver sub Move", "FileViewDragDrop sub Move" }, Actions);
		// With the Copy setting the file lands in sub and stays on the Desktop; with drag and drop
		// off nothing moves and no drag event is raised.
		view.DragDropSetting = DragDropSettings.Copy;
		Drag("b.cs", "sub");
		Assert.True(File.Exists(Path.Combine(desktop, "sub", "b.cs")) && File.Exists(Desk("b.cs")));
		view.AllowDragDrop = false;
		events.Clear();
		Drag("c.md", "sub");
		Assert.False(File.Exists(Path.Combine(desktop, "sub", "c.md")));
		Assert.Empty(Actions);
	}

	// A user's drag with the mouse: a press on the item with that name and a move with the button held onto the item target, where it drops.
	void DragByMouse(string name, string target)
	{
		Point to = On(target);
		Func<System.Windows.Forms.IDataObject, DragDropEffects, DragDropEffects> drag = (data, allowed) => Drop(to, data, allowed);
		Ole32.Dragging += drag;
		Mouse(On(name), MouseButtons.Left, true);
		// A move with the left button held to the target starts the drag from the mouse.
		typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Items, new object[] { new MouseEventArgs(MouseButtons.Left, 0, to.X - Items.Left, to.Y - Items.Top, 0) });
		Ole32.Dragging -= drag;
	}

	[Fact]
	public void F12_DraggingTwoSelectedItemsOntoAFolderMovesBoth()
	{
		Show();
		view.GetItemFromName("a.txt").Selected = view.GetItemFromName("b.cs").Selected = true;
		// Dragging one of two selected items moves both.
		DragByMouse("b.cs", "sub");
		Assert.True(File.Exists(Path.Combine(desktop, "sub", "a.txt")) && File.Exists(Path.Combine(desktop, "sub", "b.cs")));
	}

	[Fact]
	public void AClickAfterADragMovedTheLastItemAwaySelectsTheItemClicked()
	{
		Show();
		view.AutoUpdate = false;
		view.ViewStyle = ViewStyles.Report;
		// With AutoUpdate off, the last item is dragged away, and a click on a.txt's icon must
		// still select a.txt.
		DragByMouse(Inner.Items[Inner.Items.Count - 1].Text, "sub");
		Rectangle r = Item("a.txt").GetBounds(ItemBoundsPortion.Icon);
		Mouse(r.X + r.Width / 2, r.Y + r.Height / 2, MouseButtons.Left);
		Assert.Equal("a.txt", view.FirstSelectedItem.DisplayName);
	}

	[Fact]
	public void F12_DraggingWithCtrlHeldCopies()
	{
		Show();
		view.FileViewDragDrop += (s, e) => events.Add("FileViewDragDrop " + e.Item?.DisplayName + " " + e.Effect);
		// The key is held down by message during the drag and released afterwards, so the drop
		// copies and the file stays.
		FolderViewTests.Send(Inner, 0x100, 0x11);
		Drag("a.txt", "sub");
		FolderViewTests.Send(Inner, 0x101, 0x11);
		Assert.True(File.Exists(Path.Combine(desktop, "sub", "a.txt")) && File.Exists(Desk("a.txt")));
		Assert.Equal(new[] { "FileViewDragDrop sub Copy" }, Actions);
	}

	[Fact]
	public void ADropOntoTheFolderTheFilesComeFromDoesNothingAndOneFromAFolderViewMovesLikeFiles()
	{
		var tree = new GalleNia.FolderViewControl.FolderView(null) { Dock = DockStyle.Left };
		form.Controls.Add(tree);
		Show();
		var nodes = ((TreeView)tree.Controls[0]).Nodes[0].Nodes;
		var taken = new List<DragDropEffects>();
		Func<System.Windows.Forms.IDataObject, DragDropEffects, DragDropEffects> drag = null;
		// The tree's sub2 is dropped first on the view's background, the Desktop it comes from,
		// which takes no effect, then on sub, which moves it; the last effect is returned to the
		// drag.
		drag = (data, allowed) =>
		{
			taken.Add(Drop(new Point(Inner.ClientSize.Width - 10, Inner.ClientSize.Height - 10), data, allowed));
			taken.Add(Drop(On("sub"), data, allowed));
			return taken.Last();
		};
		Ole32.Dragging += drag;
		// The hook is removed even if the drag throws, so later tests see no stale handler.
		try
		{
			typeof(TreeView).GetMethod("OnItemDrag", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree.Controls[0], new object[] { new ItemDragEventArgs(MouseButtons.Left, nodes.Cast<TreeNode>().First(n => n.Text == "sub2")) });
		}
		finally
		{
			Ole32.Dragging -= drag;
		}
		Assert.Equal(new[] { DragDropEffects.None, DragDropEffects.Move }, taken.ToArray());
		Assert.True(Directory.Exists(Path.Combine(desktop, "sub", "sub2")) && !Directory.Exists(Desk("sub2")));
	}
}
