/*
 * Builds a small folder tree under the temp folder for each test, points SHELL_DESKTOP at it, and
 * checks how FolderView fills, expands, collapses, selects and frees its nodes. Show makes the
 * control through the constructor that takes a licence, hooks every node event into the shared
 * events list, and pumps messages so the first fill is done before it returns. Mouse and key input
 * reach the inner TreeView through Send, which calls WndProc directly. Node and Children find
 * nodes by their text in that inner tree, so each test checks both the tree and the recorded order
 * of events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using GalleNia.FolderViewControl;
using Xunit;

// FolderView T1 (show the tree) and T2 (select) on a folder tree made for each test as the Desktop, through the control made behind the licence gate.
public unsafe partial class FolderViewTests : IDisposable
{
	/// <summary>
	/// The GUID in "N" form is 32 hex digits with no hyphens, so each test instance gets its own
	/// tree and no test reads another's folders.
	/// </summary>
	readonly string desktop = Path.Combine(Path.GetTempPath(), "fv-" + Guid.NewGuid().ToString("N"));
	readonly Form form = new Form();
	readonly List<string> events = new List<string>();
	/// <summary>
	/// Filled by the NodeAdd handler and keyed by display name, so a later node with the same name
	/// replaces the earlier one.
	/// </summary>
	readonly Dictionary<string, FOVTreeNode> added = new Dictionary<string, FOVTreeNode>();

	public FolderViewTests()
	{
		Directory.CreateDirectory(Path.Combine(desktop, "Alpha", "Inner1"));
		Directory.CreateDirectory(Path.Combine(desktop, "Alpha", "Inner2"));
		Directory.CreateDirectory(Path.Combine(desktop, "Beta"));
		Directory.CreateDirectory(Path.Combine(desktop, ".hidden"));
		File.WriteAllText(Path.Combine(desktop, "file.txt"), "x");
		// The assertions expect the Desktop root to resolve to this folder; for example, the
		// selected root's path must equal desktop.
		Environment.SetEnvironmentVariable("SHELL_DESKTOP", desktop);
	}

	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(desktop, true);
	}

	FolderView Show(Action<FolderView> before = null)
	{
		// The parameterless constructor throws LicenseException without the vendor's key, so the
		// tests pass null to the overload instead.
		var view = new FolderView(null) { Dock = DockStyle.Fill };
		// Runs before any handler is hooked and before the handle exists, so a setting such as
		// ShowHiddenObjects is in place for the first fill and records no events.
		before?.Invoke(view);
		// The assignment inside the call stores e.Node in added and then yields it, so one lambda
		// both records the event and keeps the node for later lookup.
		view.NodeAdd += (s, e) => events.Add("NodeAdd " + Text(view, added[Text(view, e.Node)] = e.Node));
		view.NodeDelete += (s, e) => events.Add("NodeDelete " + Text(view, e.Node));
		view.BeforeExpand += (s, e) => events.Add("BeforeExpand " + Text(view, e.Node));
		view.AfterExpand += (s, e) => events.Add("AfterExpand " + Text(view, e.Node));
		view.BeforeCollapse += (s, e) => events.Add("BeforeCollapse " + Text(view, e.Node));
		view.AfterCollapse += (s, e) => events.Add("AfterCollapse " + Text(view, e.Node));
		view.BeforeSelect += (s, e) => events.Add("BeforeSelect " + Text(view, e.Node));
		view.AfterSelect += (s, e) => events.Add("AfterSelect " + Text(view, e.Node));
		form.Controls.Add(view);
		form.Show();
		// Pumps pending messages so the root's expand and select events are already in events when
		// Show returns.
		Application.DoEvents();
		return view;
	}

	/// <summary>
	/// Ignores view and returns the node's DisplayName, which is the text the event strings use.
	/// </summary>
	static string Text(FolderView view, FOVTreeNode node)
	{
		return node.DisplayName;
	}

	static string PathOf(FolderView view, FOVTreeNode node)
	{
		return node.GetPath(false);
	}

	// A FileView on the form linked to the tree; its CurrentFolderChanged goes to events.
	FileView Linked(FolderView view)
	{
		var list = new FileView((System.ComponentModel.License)null);
		form.Controls.Add(list);
		list.CurrentFolderChanged += (s, e) => events.Add("CurrentFolderChanged");
		view.FileView = list;
		return list;
	}

	static TreeView Inner(FolderView view)
	{
		return (TreeView)User32.ControlOf((HWND__*)view.Handle);
	}

	static TreeNode Node(FolderView view, params string[] names)
	{
		TreeNodeCollection nodes = Inner(view).Nodes;
		TreeNode node = null;
		foreach (string name in names)
			nodes = (node = nodes.Cast<TreeNode>().Single(n => n.Text == name)).Nodes;
		return node;
	}

	static string[] Children(TreeNode node)
	{
		// Leaves out children whose Tag is null, such as the single child Alpha holds before it is
		// expanded, so only real folders are compared.
		return node.Nodes.Cast<TreeNode>().Where(n => n.Tag != null).Select(n => n.Text).ToArray();
	}

	// What a user's mouse or key does: the message goes to the inner tree's window procedure.
	internal static void Send(Control c, int msg, int wParam, int x = 0, int y = 0)
	{
		// Packs y into the high word and x into the low 16 bits; for example, x = 10 and y = 5
		// give 0x0005000A.
		var m = Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)(y << 16 | x & 0xFFFF));
		// WndProc is protected, so it is reached by reflection and the message is handled at once
		// rather than queued; DoEvents then runs whatever that handling posts.
		typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
		Application.DoEvents();
	}

	static void Click(TreeView tree, int x, int y)
	{
		// Button down with wParam 1, then button up at the same point, makes one click.
		Send(tree, 0x201, 1, x, y);
		Send(tree, 0x202, 0, x, y);
	}

	static void ClickText(TreeNode node)
	{
		Click(node.TreeView, node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2);
	}

	static void ClickButton(TreeNode node)
	{
		int y = node.Bounds.Y + node.Bounds.Height / 2;
		// Scans from the left edge up to the label for the first x that hits the plus/minus
		// button; First throws for a node without a button, such as Beta.
		int x = Enumerable.Range(0, node.Bounds.X).First(i => node.TreeView.HitTest(i, y).Location == TreeViewHitTestLocations.PlusMinus);
		Click(node.TreeView, x, y);
	}

	[Fact]
	public void ShowsTheDesktopsFoldersWithIconsAndButtons()
	{
		FolderView view = Show();
		TreeNode root = Node(view, "Desktop");
		Assert.True(root.IsExpanded);
		// file.txt is absent because only folders are listed, and .hidden appears because
		// ShowHiddenObjects keeps its default here.
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta" }, Children(root));
		Assert.NotNull(Inner(view).ImageList);
		Assert.Equal(Shell32.IconFolder, Node(view, "Desktop", "Alpha").ImageIndex);
		Assert.Equal(Shell32.IconDrive, Node(view, "Desktop", "Computer").ImageIndex);
		Assert.Single(Node(view, "Desktop", "Alpha").Nodes);
		Assert.Empty(Node(view, "Desktop", "Beta").Nodes);
		// Desktop is added before it is expanded, its children are added between BeforeExpand and
		// AfterExpand, and then the root is selected.
		Assert.Equal(new[] { "NodeAdd Desktop", "BeforeExpand Desktop", "NodeAdd Computer", "NodeAdd .hidden", "NodeAdd Alpha", "NodeAdd Beta", "AfterExpand Desktop", "BeforeSelect Desktop", "AfterSelect Desktop" }, events);
		Assert.Equal(desktop, PathOf(view, view.SelectedNode));
	}

	[Fact]
	public void HiddenFoldersAreLeftOutUnlessShowHiddenObjects()
	{
		FolderView view = Show(v => v.ShowHiddenObjects = false);
		Assert.Equal(new[] { "Computer", "Alpha", "Beta" }, Children(Node(view, "Desktop")));
	}

	[Fact]
	public void ExpandingAndCollapsingByMouseFillsTheNodeAndFiresTheEvents()
	{
		FolderView view = Show();
		events.Clear();
		ClickButton(Node(view, "Desktop", "Alpha"));
		Assert.Equal(new[] { "Inner1", "Inner2" }, Children(Node(view, "Desktop", "Alpha")));
		Assert.Equal(new[] { "BeforeExpand Alpha", "NodeAdd Inner1", "NodeAdd Inner2", "AfterExpand Alpha" }, events);
		Assert.Equal(Path.Combine(desktop, "Alpha", "Inner2"), PathOf(view, added["Inner2"]));
		events.Clear();
		ClickButton(Node(view, "Desktop", "Alpha"));
		Assert.False(Node(view, "Desktop", "Alpha").IsExpanded);
		Assert.Equal(new[] { "BeforeCollapse Alpha", "AfterCollapse Alpha" }, events);
	}

	[Fact]
	public void CancelInBeforeExpandKeepsTheNodeClosedAndUnfilled()
	{
		FolderView view = Show();
		// Hooked after the recording handler, so BeforeExpand is still logged before the expansion
		// is cancelled, and no NodeAdd follows.
		view.BeforeExpand += (s, e) => e.Cancel = true;
		events.Clear();
		ClickButton(Node(view, "Desktop", "Alpha"));
		Assert.False(Node(view, "Desktop", "Alpha").IsExpanded);
		Assert.Equal(new[] { "BeforeExpand Alpha" }, events);
	}

	[Fact]
	public void ClickingANodeSelectsItAndHandsItsPidlOn()
	{
		FolderView view = Show();
		FileView list = Linked(view);
		events.Clear();
		ClickText(Node(view, "Desktop", "Beta"));
		// CurrentFolderChanged comes only after AfterSelect, once the linked FileView has been
		// given the new folder.
		Assert.Equal(new[] { "BeforeSelect Beta", "AfterSelect Beta", "CurrentFolderChanged" }, events);
		Assert.Equal("Beta", Text(view, view.SelectedNode));
		Assert.Equal(Path.Combine(desktop, "Beta"), Shell32.PathFromPidl((_ITEMIDLIST*)list.CurrentPIDL.lpi));
	}

	[Fact]
	public void CancelInBeforeSelectKeepsTheOldSelection()
	{
		FolderView view = Show();
		view.BeforeSelect += (s, e) => e.Cancel = true;
		events.Clear();
		ClickText(Node(view, "Desktop", "Beta"));
		Assert.Equal(new[] { "BeforeSelect Beta" }, events);
		Assert.Equal("Desktop", Text(view, view.SelectedNode));
	}

	[Fact]
	public void SettingSelectedNodeSelectsIt()
	{
		FolderView view = Show();
		events.Clear();
		// Setting SelectedNode in code fires the same pair of events as a click; with no FileView
		// linked, nothing else is recorded.
		view.SelectedNode = added["Beta"];
		Assert.Equal(new[] { "BeforeSelect Beta", "AfterSelect Beta" }, events);
		Assert.Equal(Path.Combine(desktop, "Beta"), PathOf(view, view.SelectedNode));
	}

	[Fact]
	public void KeyboardMovesWaitSelectionDelay()
	{
		FolderView view = Show();
		view.SelectionDelay = 300;
		events.Clear();
		// Down moves the selection from Desktop to its first child, Computer; BeforeSelect fires
		// at once, but AfterSelect waits for SelectionDelay.
		Send(Inner(view), 0x100, (int)Keys.Down);
		Assert.Equal(new[] { "BeforeSelect Computer" }, events);
		DateTime end = DateTime.Now.AddSeconds(3);
		// Pumps messages for up to 3 seconds, so the delayed AfterSelect can arrive without the
		// test hanging if it never does.
		while (events.Count == 1 && DateTime.Now < end)
			Application.DoEvents();
		Assert.Equal(new[] { "BeforeSelect Computer", "AfterSelect Computer" }, events);
	}

	[Fact]
	public void DisposeDeletesTheNodesAndFreesTheTree()
	{
		FolderView view = Show();
		events.Clear();
		view.Dispose();
		// Alpha was never expanded, so Inner1 and Inner2 were never added and get no NodeDelete.
		Assert.Equal(new[] { "NodeDelete Desktop", "NodeDelete Computer", "NodeDelete .hidden", "NodeDelete Alpha", "NodeDelete Beta" }, events);
	}
}
