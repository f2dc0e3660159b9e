/*
 * Works FolderView as a user would. Helpers send mouse and key messages to the inner TreeView
 * through Send, invoke protected WinForms handlers by reflection, and answer the next context menu
 * through a handler on User32.MenuTracking, while Record hooks the view's menu, label-edit and
 * drag events into the shared events list. Tests then compare those event sequences and check the
 * effects on the temporary folders on disk. The areas covered are check boxes, appearance, info
 * tips, icons, shell verbs, renames, clipboard copy and move, delete confirmation and drag and
 * drop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.FolderViewControl;
using Xunit;

// FolderView T6 (check boxes), T7 (appearance) and T8 (menus, renaming, keys, drag and drop, mouse), driven on the tree as a user works it.
public unsafe partial class FolderViewTests
{
	static void ClickAt(TreeNode node, TreeViewHitTestLocations location, int button = 1)
	{
		// y is the vertical middle of the node. For Bounds.Y=40 and Height=18 it is 49.
		int y = node.Bounds.Y + node.Bounds.Height / 2;
		// x is the first pixel from the left edge whose hit test gives the wanted part, such as
		// StateImage for the check box or Label for the text. First throws if no pixel up to the
		// node's right edge gives that part.
		int x = Enumerable.Range(0, node.Bounds.Right).First(i => node.TreeView.HitTest(i, y).Location == location);
		// Button 2 picks the other pair of codes, which the context menu tests use to raise
		// NodeRightClick.
		Send(node.TreeView, button == 1 ? 0x201 : 0x204, button, x, y);
		Send(node.TreeView, button == 1 ? 0x202 : 0x205, 0, x, y);
	}

	internal static void Key(Control tree, Keys key, bool ctrl = false)
	{
		// With ctrl, the 0x11 pair wraps the key's own pair, so the key arrives between them.
		if (ctrl)
			Send(tree, 0x100, 0x11);
		Send(tree, 0x100, (int)key);
		Send(tree, 0x101, (int)key);
		if (ctrl)
			Send(tree, 0x101, 0x11);
	}

	// Answers the next context menu: highlights and clicks the item with that text; the menu's texts
	internal static List<string> Choose(string text)
	{
		var texts = new List<string>();
		Action<ContextMenu> answer = null;
		// The handler removes itself on its first call, so it answers only one menu; if that menu
		// never opens, it stays subscribed. It copies all item texts before choosing.
		// PerformSelect before PerformClick makes a verb's ContextMenuHint come before
		// BeforeShellCommandExecute. A null or missing text chooses nothing.
		answer = menu =>
		{
			User32.MenuTracking -= answer;
			texts.AddRange(menu.MenuItems.Cast<MenuItem>().Select(i => i.Text));
			MenuItem item = menu.MenuItems.Cast<MenuItem>().FirstOrDefault(i => i.Text == text);
			item?.PerformSelect();
			item?.PerformClick();
		};
		User32.MenuTracking += answer;
		// The list is empty until the menu opens, so callers read it after the click that shows
		// the menu.
		return texts;
	}

	[Fact]
	public void T6_ClickOrSpaceChecksANodeWithBeforeCheckAndAfterCheck()
	{
		FolderView view = Show(v => v.ShowCheckBoxes = true);
		view.BeforeCheck += (s, e) => events.Add("BeforeCheck " + Text(view, e.Node));
		view.AfterCheck += (s, e) => events.Add("AfterCheck " + Text(view, e.Node));
		events.Clear();
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.StateImage);
		Assert.True(added["Beta"].IsChecked && Node(view, "Desktop", "Beta").Checked);
		ClickText(Node(view, "Desktop", "Beta"));
		// ClickText selects Beta first, so the Space key reaches the selected node and unchecks
		// it.
		Key(Inner(view), Keys.Space);
		Assert.False(Node(view, "Desktop", "Beta").Checked);
		Assert.Equal(new[] { "BeforeCheck Beta", "AfterCheck Beta", "BeforeCheck Beta", "AfterCheck Beta" }, events.Where(e => e.Contains("Check")));
	}

	[Fact]
	public void T6_CancelInBeforeCheckKeepsTheBox()
	{
		FolderView view = Show(v => v.ShowCheckBoxes = true);
		view.BeforeCheck += (s, e) => { events.Add("BeforeCheck " + Text(view, e.Node)); e.Cancel = true; };
		view.AfterCheck += (s, e) => events.Add("AfterCheck " + Text(view, e.Node));
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.StateImage);
		// Cancelling in BeforeCheck leaves Beta unchecked and skips AfterCheck.
		Assert.Equal(new[] { "BeforeCheck Beta" }, events.Where(e => e.Contains("Check")));
		Assert.False(added["Beta"].IsChecked);
	}

	[Fact]
	public void T6_AutoCheckChildrenCarriesTheCheckDownAlsoToNodesFilledLater()
	{
		FolderView view = Show(v => { v.ShowCheckBoxes = true; v.AutoCheckChildren = true; });
		// Alpha is checked before it is expanded, so its children are created only after the
		// check. AutoCheckChildren must still check them.
		ClickAt(Node(view, "Desktop", "Alpha"), TreeViewHitTestLocations.StateImage);
		ClickButton(Node(view, "Desktop", "Alpha"));
		Assert.True(Node(view, "Desktop", "Alpha", "Inner1").Checked && Node(view, "Desktop", "Alpha", "Inner2").Checked);
		ClickAt(Node(view, "Desktop", "Alpha"), TreeViewHitTestLocations.StateImage);
		Assert.False(Node(view, "Desktop", "Alpha", "Inner1").Checked || Node(view, "Desktop", "Alpha", "Inner2").Checked);
	}

	[Fact]
	public void T6_SetCheckBoxBitmapsShowsTheStripsImagesAsTheBoxes()
	{
		FolderView view = Show(v => v.ShowCheckBoxes = true);
		var strip = new Bitmap(80, 16);
		// The strip splits into five 16-pixel images: Magenta 0, Red 1, Green 2, Blue 3 and Yellow
		// 4. Each one has a square from pixel 2 to 13, so pixel (8, 8) of image 2 reads Green.
		Color[] colors = { Color.Magenta, Color.Red, Color.Green, Color.Blue, Color.Yellow };
		using (Graphics g = Graphics.FromImage(strip))
			for (int i = 0; i < 5; i++)
				g.FillRectangle(new SolidBrush(colors[i]), i * 16 + 2, 2, 12, 12);
		view.SetCheckBoxBitmaps(strip, 16, Color.Transparent);
		TreeNode beta = Node(view, "Desktop", "Beta");
		// An unchecked node starts at index 1 and a click moves it to 2. The desktop node is
		// expected at index 3.
		Assert.Equal(1, beta.StateImageIndex);
		ClickAt(beta, TreeViewHitTestLocations.StateImage);
		Assert.Equal(2, beta.StateImageIndex);
		Assert.Equal(Color.Green.ToArgb(), ((Bitmap)Inner(view).StateImageList.Images[2]).GetPixel(8, 8).ToArgb());
		Assert.Equal(3, Node(view, "Desktop").StateImageIndex);
	}

	[Fact]
	public void T7_AppearanceMembersChangeTheShownTree()
	{
		FolderView view = Show(v => v.Indent = 25);
		TreeView tree = Inner(view);
		// These are the defaults the tree starts with, apart from the Indent of 25 set before
		// showing.
		Assert.True(tree.ShowLines && tree.ShowPlusMinus && !tree.ShowRootLines && !tree.HotTracking && tree.HideSelection == false && tree.Indent == 25);
		view.HasLines = false;
		view.HasButtons = false;
		view.HasLinesAtRoot = true;
		view.HotTracking = true;
		view.HideSelection = true;
		view.Indent = 30;
		view.BackColor = Color.Navy;
		view.ForeColor = Color.Yellow;
		Assert.True(!tree.ShowLines && !tree.ShowPlusMinus && tree.ShowRootLines && tree.HotTracking && tree.HideSelection && tree.Indent == 30);
		Assert.Equal(Color.Navy.ToArgb(), tree.BackColor.ToArgb());
		Assert.Equal(Color.Yellow.ToArgb(), tree.ForeColor.ToArgb());
		view.Enabled = false;
		// A disabled view shows SystemColors.Control as its background and gets the chosen
		// BackColor back when enabled again.
		Assert.Equal(SystemColors.Control.ToArgb(), tree.BackColor.ToArgb());
		view.Enabled = true;
		Assert.Equal(Color.Navy.ToArgb(), tree.BackColor.ToArgb());
		view.ExpandSelectedNode = true;
		ClickText(Node(view, "Desktop", "Alpha"));
		Assert.True(Node(view, "Desktop", "Alpha").IsExpanded);
		view.BeginUpdate();
		// update_stack is a private TreeView field, read by reflection. It is not zero after
		// BeginUpdate and back to zero after EndUpdate(1).
		Assert.NotEqual(0, typeof(TreeView).GetField("update_stack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree));
		view.EndUpdate(1);
		Assert.Equal(0, typeof(TreeView).GetField("update_stack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree));
	}

	[Fact]
	public void T7_BorderStyleRecreatesTheTreeWithThatBorder()
	{
		FolderView view = Show();
		Size framed = view.ClientSize;
		view.BorderStyle = BorderStyles.None;
		// DoEvents lets the border change run through the message loop before ClientSize is read
		// again.
		Application.DoEvents();
		Assert.NotEqual(framed, view.ClientSize);
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta" }, Children(Node(view, "Desktop")));
	}

	[Fact]
	public void T7_TheInfoTipShownIsTheOneGetInfoTipGives()
	{
		FolderView view = Show();
		string given = null;
		view.GetInfoTip += (s, e) => { given = e.InfoTip; e.InfoTip = "Tip of " + Text(view, e.Node); };
		TreeNode beta = Node(view, "Desktop", "Beta");
		// OnNodeMouseHover is protected, so it is invoked by reflection. The default tip handed to
		// GetInfoTip is the folder's path, and the handler's replacement becomes the node's
		// ToolTipText.
		typeof(TreeView).GetMethod("OnNodeMouseHover", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Inner(view), new object[] { new TreeNodeMouseHoverEventArgs(beta) });
		Assert.Equal(Path.Combine(desktop, "Beta"), given);
		Assert.Equal("Tip of Beta", beta.ToolTipText);
		Assert.True(Inner(view).ShowNodeToolTips);
	}

	[Fact]
	public void T7_ACustomIconAndAnOverlayShowOnANode()
	{
		FolderView view = Show();
		var bitmap = new Bitmap(16, 16);
		using (Graphics g = Graphics.FromImage(bitmap))
			g.Clear(Color.Red);
		int count = Inner(view).ImageList.Images.Count;
		// The icon is appended, so its index equals the image count taken before the call.
		Assert.Equal(count, view.AddCustomIcon(Icon.FromHandle(bitmap.GetHicon())));
		// Making that image an overlay returns overlay number 1, which Beta then uses.
		Assert.Equal(1, view.SetOverlayIcon(count));
		added["Beta"].SetOverlayIcon(1);
		TreeNode beta = Node(view, "Desktop", "Beta");
		var shown = new Bitmap(Inner(view).Width, Inner(view).Height);
		Inner(view).DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
		// The pixel 10 to the left of the label's middle lies in the node's icon, where the red
		// overlay must show.
		Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(beta.Bounds.X - 10, beta.Bounds.Y + beta.Bounds.Height / 2).ToArgb());
	}

	// Drops data on a node as WinForms does: enter, over and (when taken) drop at its text; the effect
	static DragDropEffects Drop(TreeNode node, System.Windows.Forms.IDataObject data, int keyState, DragDropEffects allowed)
	{
		// The point lies 5 pixels inside the node's text, turned into screen coordinates as
		// DragEventArgs expects.
		Point at = node.TreeView.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + 5));
		var e = new DragEventArgs(data, keyState, at.X, at.Y, allowed, DragDropEffects.None);
		foreach (string name in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
			if (e.Effect != DragDropEffects.None || name != "OnDragDrop")
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(node.TreeView, new object[] { e });
		return e.Effect;
	}

	void Record(FolderView view)
	{
		view.NodeRightClick += (s, e) => events.Add("NodeRightClick " + Text(view, e.Node));
		view.PopupContextMenu += (s, e) => events.Add("PopupContextMenu " + Text(view, e.Node));
		view.ContextMenuHint += (s, e) => events.Add("ContextMenuHint " + e.Hint);
		view.BeforeShellCommandExecute += (s, e) => events.Add("BeforeShellCommandExecute");
		view.CustomContextMenuItemSelect += (s, e) => events.Add("CustomContextMenuItemSelect " + e.Index);
		view.BeforeLabelEdit += (s, e) => events.Add("BeforeLabelEdit " + Text(view, e.Node));
		view.AfterLabelEdit += (s, e) => events.Add("AfterLabelEdit " + e.Label);
		view.FolderViewDragOver += (s, e) => events.Add("FolderViewDragOver " + Text(view, e.Node) + " " + e.Effects);
		view.FolderViewDragDrop += (s, e) => events.Add("FolderViewDragDrop " + Text(view, e.Node) + " " + e.Effect);
		events.Clear();
	}

	[Fact]
	public void T8_TheContextMenuOffersTheShellVerbsAndTheCustomItems()
	{
		FolderView view = Show();
		Assert.Equal(0, view.AddCustomContextMenuItem("Mine", MenuItemStates.Enabled));
		Assert.Equal(1, view.AddCustomContextMenuItem("Not now", MenuItemStates.Grayed));
		Record(view);
		List<string> texts = Choose("Mine");
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.Label, 2);
		Assert.Equal(new[] { "&Open", "-", "Cu&t", "&Copy", "&Paste", "-", "&Delete", "Rena&me", "-", "New &Folder", "-", "Mine", "Not now" }, texts);
		Assert.Equal(new[] { "NodeRightClick Beta", "PopupContextMenu Beta", "CustomContextMenuItemSelect 0" }, events);
	}

	[Fact]
	public void T8_AVerbChosenIsCarriedOutOnDisk()
	{
		FolderView view = Show();
		Record(view);
		Choose("New &Folder");
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.Label, 2);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Beta", "New Folder")));
		Assert.Equal(new[] { "NodeRightClick Beta", "PopupContextMenu Beta", "ContextMenuHint Creates a new, empty folder in the selected folder.", "BeforeShellCommandExecute" }, events);
	}

	[Fact]
	public void T8_ContextMenuHintFollowsTheEntriesTheKeysMoveOver()
	{
		FolderView view = Show();
		Record(view);
		var keys = new Queue<Keys>(new[] { Keys.Down, Keys.Down, Keys.Down, Keys.Up });
		// each time the menu waits, the next key reaches it as the message loop hands keys on
		EventHandler press = (s, e) =>
		{
			// When the queue is empty, Escape goes in instead, which closes the menu and lets
			// ClickAt return.
			Message m = Message.Create(Inner(view).Handle, 0x100, (IntPtr)(keys.Count > 0 ? keys.Dequeue() : Keys.Escape), IntPtr.Zero);
			Inner(view).PreProcessControlMessage(ref m);
		};
		// The Idle handler is added only once the menu is about to open, so keys go to the menu
		// and not to the tree.
		view.PopupContextMenu += (s, e) => Application.Idle += press;
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.Label, 2);
		Application.Idle -= press;
		// Separators are skipped. Down moves to Open, then to Cut past the first separator, then
		// to Copy, and Up goes back to Cut.
		Assert.Equal(new[] { "NodeRightClick Beta", "PopupContextMenu Beta", "ContextMenuHint Opens the selected item.", "ContextMenuHint Removes the selected items and copies them onto the Clipboard.",
			"ContextMenuHint Copies the selected items to the Clipboard.", "ContextMenuHint Removes the selected items and copies them onto the Clipboard." }, events);
	}

	[Fact]
	public void T8_CancelInBeforeShellCommandExecuteOrNodeRightClickKeepsTheDisk()
	{
		FolderView view = Show(v => v.ShowUIDialogs = false);
		bool cancel = true;
		view.NodeRightClick += (s, e) => e.Cancel = cancel;
		// Cancelling NodeRightClick keeps the menu from opening, so this handler stays subscribed
		// and answers the next menu too. That is why texts is filled later.
		List<string> texts = Choose(null);
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.Label, 2);
		Assert.Empty(texts);
		cancel = false;
		view.BeforeShellCommandExecute += (s, e) => e.Cancel = true;
		// ShowUIDialogs is off, so choosing Delete goes straight on to BeforeShellCommandExecute,
		// whose cancel keeps Beta on disk.
		Choose("&Delete");
		ClickAt(Node(view, "Desktop", "Beta"), TreeViewHitTestLocations.Label, 2);
		Assert.NotEmpty(texts);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Beta")));
	}

	[Fact]
	public void T8_F2RenamesTheFolderOnDisk()
	{
		FolderView view = Show();
		Record(view);
		foreach (string name in new[] { "Gamma", "Delta" })
		{
			ClickText(Node(view, "Desktop", "Alpha"));
			// Alpha is clicked first so that the second click selects the folder to rename instead
			// of starting a label edit on it.
			ClickText(Node(view, "Desktop", name == "Gamma" ? "Beta" : "Gamma"));
			FOVTreeNode node = view.SelectedNode;
			events.Clear();
			Key(Inner(view), Keys.F2);
			TextBox edit = Inner(view).Controls.OfType<TextBox>().Single(t => t.Visible);
			edit.Text = name;
			Send(edit, 0x100, 13);
			Assert.True(Directory.Exists(Path.Combine(desktop, name)) && !Directory.Exists(Path.Combine(desktop, "Beta")));
			Assert.Equal(new[] { "BeforeLabelEdit " + (name == "Gamma" ? "Beta" : "Gamma"), "AfterLabelEdit " + name }, events.Where(e => e.Contains("LabelEdit")));
			Assert.Equal(Path.Combine(desktop, name), node.GetPath(false));
			// From the second pass on, AutoUpdate is off, so the node's new path must come from
			// the rename itself.
			view.AutoUpdate = false;
		}
	}

	[Fact]
	public void T8_ASecondClickStartsRenamingUnlessBeforeLabelEditCancels()
	{
		FolderView view = Show();
		ClickText(Node(view, "Desktop", "Beta"));
		ClickText(Node(view, "Desktop", "Beta"));
		Assert.Single(Inner(view).Controls.OfType<TextBox>(), t => t.Visible);
		// EndEdit(true) cancels the edit, so Beta keeps its name and stays selected.
		Node(view, "Desktop", "Beta").EndEdit(true);
		view.BeforeLabelEdit += (s, e) => e.CancelEdit = true;
		// Beta is already selected, so this click would start an edit; the cancel in
		// BeforeLabelEdit must stop it.
		ClickText(Node(view, "Desktop", "Beta"));
		Assert.DoesNotContain(Inner(view).Controls.OfType<TextBox>(), t => t.Visible);
	}

	[Fact]
	public void T8_ARenameToATakenNameOrThatAfterLabelEditRefusesKeepsTheOldName()
	{
		FolderView view = Show(v => v.ShowUIDialogs = false);
		bool refuse = true;
		view.AfterLabelEdit += (s, e) => e.CancelEdit = refuse;
		// The first name is refused by AfterLabelEdit; the second, Alpha, is already taken by a
		// sibling. Either way Beta keeps its name on disk and in the tree, with no dialog because
		// ShowUIDialogs is off.
		foreach (string name in new[] { "Gamma", "Alpha" })
		{
			TreeNode beta = Node(view, "Desktop", "Beta");
			beta.BeginEdit();
			Inner(view).Controls.OfType<TextBox>().Single(t => t.Visible).Text = name;
			beta.EndEdit(false);
			Assert.Equal("Beta", beta.Text);
			Assert.True(Directory.Exists(Path.Combine(desktop, "Beta")) && !Directory.Exists(Path.Combine(desktop, "Gamma")));
			refuse = false;
		}
	}

	[Fact]
	public void T8_CtrlCCtrlXAndCtrlVCopyAndMoveFolders()
	{
		FolderView view = Show();
		// The clipboard is cleared first so that the paste uses only the copy made here.
		Ole32.Clipboard = null;
		ClickText(Node(view, "Desktop", "Beta"));
		Key(Inner(view), Keys.C, true);
		ClickText(Node(view, "Desktop", "Alpha"));
		Key(Inner(view), Keys.V, true);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Alpha", "Beta")) && Directory.Exists(Path.Combine(desktop, "Beta")));
		ClickText(Node(view, "Desktop", "Beta"));
		Key(Inner(view), Keys.X, true);
		// Alpha is expanded first so that Inner1 has a node to select as the paste target.
		ClickButton(Node(view, "Desktop", "Alpha"));
		ClickText(Node(view, "Desktop", "Alpha", "Inner1"));
		Key(Inner(view), Keys.V, true);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Alpha", "Inner1", "Beta")) && !Directory.Exists(Path.Combine(desktop, "Beta")));
	}

	[Fact]
	public void T8_DeleteAsksFirstUnlessShowUIDialogsIsOff()
	{
		FolderView view = Show();
		ClickText(Node(view, "Desktop", "Beta"));
		Form dialog = null;
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form))?.Close();
		timer.Start();
		// The timer closes the confirmation dialog that the Delete key opens, and closing it
		// leaves Beta on disk.
		Key(Inner(view), Keys.Delete);
		timer.Dispose();
		Assert.NotNull(dialog);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Beta")));
		view.ShowUIDialogs = false;
		Key(Inner(view), Keys.Delete);
		Assert.False(Directory.Exists(Path.Combine(desktop, "Beta")));
	}

	[Fact]
	public void T8_DraggingANodeOntoAFolderMovesIt()
	{
		FolderView view = Show();
		Record(view);
		view.FolderViewDragStart += (s, e) => events.Add("FolderViewDragStart " + Text(view, e.Node) + " " + ((string[])Mfc.DataOf(e.Data.source).GetData(DataFormats.FileDrop)).Single() + " " + e.Effects);
		Func<System.Windows.Forms.IDataObject, DragDropEffects, DragDropEffects> drag = null;
		// The handler removes itself and completes the drag by dropping the data onto Alpha with
		// key state 1.
		drag = (data, allowed) => { Ole32.Dragging -= drag; return Drop(Node(view, "Desktop", "Alpha"), data, 1, allowed); };
		Ole32.Dragging += drag;
		Rectangle beta = Node(view, "Desktop", "Beta").Bounds;
		// A press at Beta, a move of 10 pixels with the button held, and a release start the drag,
		// which the Dragging handler completes in between.
		Send(Inner(view), 0x201, 1, beta.X + 5, beta.Y + 5);
		Send(Inner(view), 0x200, 1, beta.X + 15, beta.Y + 5);
		Send(Inner(view), 0x202, 0, beta.X + 15, beta.Y + 5);
		Assert.True(Directory.Exists(Path.Combine(desktop, "Alpha", "Beta")) && !Directory.Exists(Path.Combine(desktop, "Beta")));
		// The drag starts with Copy, Move and Link allowed. OnDragEnter and OnDragOver each raise
		// one FolderViewDragOver, followed by the drop as a Move.
		Assert.Equal(new[] { "FolderViewDragStart Beta " + Path.Combine(desktop, "Beta") + " Copy, Move, Link", "FolderViewDragOver Alpha Move", "FolderViewDragOver Alpha Move", "FolderViewDragDrop Alpha Move" }, events.Where(e => e.StartsWith("Folder")));
	}

	[Fact]
	public void T8_DroppingFilesWithCtrlCopiesThemButNotIntoTheirOwnFolder()
	{
		FolderView view = Show();
		var files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(desktop, "file.txt") });
		// The desktop is file.txt's own folder, so the view refuses the drop and Drop never
		// invokes OnDragDrop.
		Assert.Equal(DragDropEffects.None, Drop(Node(view, "Desktop"), files, 1, DragDropEffects.Copy | DragDropEffects.Move));
		// With key state 9 the drop onto Beta comes back as Copy, and the source file stays where
		// it was.
		Assert.Equal(DragDropEffects.Copy, Drop(Node(view, "Desktop", "Beta"), files, 9, DragDropEffects.Copy | DragDropEffects.Move));
		Assert.True(File.Exists(Path.Combine(desktop, "Beta", "file.txt")) && File.Exists(Path.Combine(desktop, "file.txt")));
	}

	[Fact]
	public void T8_MouseDownMouseUpAndClickFireAtTheNodeUnderTheMouse()
	{
		FolderView view = Show();
		var at = new List<string>();
		MouseEventHandler record = (s, e) => at.Add(e.Button + " " + Inner(view).GetNodeAt(e.X, e.Y)?.Text);
		view.MouseDown += record;
		view.MouseUp += record;
		view.Click += (s, e) => at.Add("Click");
		ClickText(Node(view, "Desktop", "Beta"));
		// Click is recorded between the two mouse events, after MouseDown and before MouseUp.
		Assert.Equal(new[] { "Left Beta", "Click", "Left Beta" }, at);
	}
}
