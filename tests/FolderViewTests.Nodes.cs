/*
 * Tests FolderView's lookup and selection of nodes, its root, its filters, AutoUpdate and the
 * FOVTreeNode members, over a temporary desktop holding Alpha (with Inner1 and Inner2), Beta,
 * .hidden and file.txt. Each test gets a shown view from Show, optionally passing an action that
 * sets its properties. The tree is then read through helpers that find TreeView nodes by a path of
 * texts (Node, Children) or report a node's path and text, while events collects what the view
 * raises. WaitFor pumps the message loop until a condition holds, because AutoUpdate reacts to
 * disk changes only some time later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalleNia;
using GalleNia.FolderViewControl;
using Xunit;

// FolderView T2 (the rest of selecting), T3 (the root), T4 (filters, AutoUpdate) and T5 (nodes), and the rules they rest on.
public unsafe partial class FolderViewTests
{
	/// <summary>
	/// The pointer from Shell32.PidlFromPath goes through an int cast into a PIDL, for members that
	/// take a PIDL instead of a path.
	/// </summary>
	static PIDL PidlOf(string path)
	{
		return new PIDL((int)Shell32.PidlFromPath(path));
	}

	static void WaitFor(Func<bool> done)
	{
		for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; )
			Application.DoEvents();
		// The final re-check makes a 10-second timeout fail the test instead of passing silently.
		Assert.True(done());
	}

	[Fact]
	public void T2_SelectsGetsRefreshesAndMakesFolders()
	{
		FolderView view = Show();
		// With AutoUpdate off, the folder changes made below show up only at RefreshView.
		view.AutoUpdate = false;
		Assert.True(view.SelectNode(Path.Combine(desktop, "Alpha", "Inner2"), null, false));
		Assert.Equal(Path.Combine(desktop, "Alpha", "Inner2"), PathOf(view, view.SelectedNode));
		Assert.Equal(Path.Combine(desktop, "Alpha", "Inner1"), PathOf(view, view.GetNode(null, PidlOf(Path.Combine(desktop, "Alpha", "Inner1")), false)));
		view.SelectedNode = added["Desktop"];
		events.Clear();
		Assert.True(view.SelectChild("Beta", null));
		Assert.Equal(new[] { "BeforeSelect Beta", "AfterSelect Beta" }, events);
		// SelectChild matches only children of the selected Desktop. A path to the grandchild
		// Inner1 matches none, so the call returns false.
		Assert.False(view.SelectChild(Path.Combine(desktop, "Alpha", "Inner1"), null));
		Directory.Delete(Path.Combine(desktop, "Alpha", "Inner2"));
		Directory.CreateDirectory(Path.Combine(desktop, "Alpha", "Inner3"));
		// The refresh swaps Inner2 for Inner3 under Alpha while keeping Alpha expanded and Beta
		// selected.
		view.RefreshView();
		Assert.True(Node(view, "Desktop", "Alpha").IsExpanded);
		Assert.Equal(new[] { "Inner1", "Inner3" }, Children(Node(view, "Desktop", "Alpha")));
		Assert.Equal("Beta", Text(view, view.SelectedNode));
		view.CreateNewFolder(false);
		view.SelectedNode = added["Beta"];
		// The second call finds "New Folder" taken and makes "New Folder (2)". Only this call
		// passes true, and the test expects that folder selected and in label edit.
		view.CreateNewFolder(true);
		Assert.Equal(new[] { "New Folder", "New Folder (2)" }, Directory.GetDirectories(Path.Combine(desktop, "Beta")).Select(Path.GetFileName).OrderBy(n => n));
		Assert.Equal(new[] { "New Folder", "New Folder (2)" }, Children(Node(view, "Desktop", "Beta")));
		Assert.True(Node(view, "Desktop", "Beta", "New Folder (2)").IsSelected);
		Assert.True(Node(view, "Desktop", "Beta", "New Folder (2)").IsEditing);
	}

	[Fact]
	public void SelectNodeOfAPathThatDoesNotExistSelectsNothing()
	{
		FolderView view = Show();
		events.Clear();
		Assert.False(view.SelectNode(Path.Combine(desktop, "Alpha", "None"), null, true));
		Assert.Null(view.GetNode(Path.Combine(desktop, "None"), null, true));
		// Looking up a missing path may expand nodes and add their children on the way, so only
		// NodeAdd and expand events are allowed here.
		Assert.Empty(events.Where(e => !e.StartsWith("NodeAdd") && !e.Contains("Expand")));
		Assert.Equal("Desktop", Text(view, view.SelectedNode));
	}

	[Fact]
	public void AHiddenFolderTheTreeDoesNotShowGetsItsNodeOnlyWithAdd()
	{
		FolderView view = Show(v => v.ShowHiddenObjects = false);
		string hidden = Path.Combine(desktop, ".hidden");
		// With hidden objects off, lookups with the last argument false find no node for .hidden.
		// Passing true adds the node and selects it.
		Assert.Null(view.GetNode(hidden, null, false));
		Assert.False(view.SelectNode(hidden, null, false));
		Assert.True(view.SelectNode(hidden, null, true));
		Assert.Equal(hidden, PathOf(view, view.SelectedNode));
		// The added node takes the same place it has when hidden objects are shown.
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta" }, Children(Node(view, "Desktop")));
	}

	[Fact]
	public void T3_TheTreeIsRebuiltUnderANewRoot()
	{
		string alpha = Path.Combine(desktop, "Alpha");
		FolderView view = Show(v => v.StartingPIDL = PidlOf(Path.Combine(alpha, "Inner1")));
		Assert.Equal(Path.Combine(alpha, "Inner1"), PathOf(view, view.SelectedNode));
		// lpi reads 0 for the desktop root, both by default and after ResetToDesktop.
		Assert.Equal(0, view.RootPIDL.lpi);
		// Setting RootFolder rebuilds the tree with Alpha as its top node and moves the selection
		// to that root.
		view.RootFolder = alpha;
		Assert.Equal(alpha, Shell32.PathFromPidl((_ITEMIDLIST*)view.RootPIDL.lpi));
		Assert.Equal(new[] { "Inner1", "Inner2" }, Children(Node(view, "Alpha")));
		Assert.Equal(alpha, PathOf(view, view.SelectedNode));
		view.SetSpecialFolderAsRoot(SpecialFolders.Drives);
		// With Drives as the root, the selected node's path is "/" and the top node reads
		// "Computer".
		Assert.Equal("/", PathOf(view, view.SelectedNode));
		Assert.Equal("Computer", Inner(view).Nodes[0].Text);
		view.SetSpecialFolderAsRoot(SpecialFolders.RecycleBin);
		Assert.Empty(Inner(view).Nodes[0].Nodes);
		view.RootPIDL = PidlOf(Path.Combine(desktop, "Beta"));
		Assert.Equal("Beta", Inner(view).Nodes[0].Text);
		view.ResetToDesktop();
		Assert.Equal(0, view.RootPIDL.lpi);
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta" }, Children(Node(view, "Desktop")));
		var timer = new Timer { Interval = 100 };
		// The dialog from SelectRootFolder is closed by the timer on the UI thread, and closing it
		// leaves the root at the desktop.
		timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form)?.Close();
		timer.Start();
		view.SelectRootFolder();
		timer.Dispose();
		Assert.Equal(0, view.RootPIDL.lpi);
	}

	[Fact]
	public void T4_FiltersTakeEffectOnTheShownTree()
	{
		// z.zip is written before Show so the first fill already sees it.
		File.WriteAllText(Path.Combine(desktop, "z.zip"), "");
		FolderView view = Show();
		view.AllowZipFolders = true;
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta", "z.zip" }, Children(Node(view, "Desktop")));
		view.ShowFiles = true;
		// With ShowFiles on, file.txt joins the nodes in name order, between Beta and z.zip.
		Assert.Equal(new[] { "Computer", ".hidden", "Alpha", "Beta", "file.txt", "z.zip" }, Children(Node(view, "Desktop")));
		view.ShowHiddenObjects = false;
		view.ShowFiles = view.AllowZipFolders = false;
		Assert.Equal(new[] { "Computer", "Alpha", "Beta" }, Children(Node(view, "Desktop")));
		Assert.Empty(Node(view, "Desktop", "Beta").Nodes);
		view.QueryHasSubFolders = false;
		// Beta is empty on disk, yet it gets one child node once QueryHasSubFolders is off.
		Assert.Single(Node(view, "Desktop", "Beta").Nodes);
	}

	[Fact]
	public void T4_AutoUpdateFollowsFoldersMadeRenamedAndDeletedOnDisk()
	{
		FolderView view = Show();
		Directory.CreateDirectory(Path.Combine(desktop, "Gamma"));
		WaitFor(() => Children(Node(view, "Desktop")).Contains("Gamma"));
		Directory.Move(Path.Combine(desktop, "Gamma"), Path.Combine(desktop, "Delta"));
		// The rename shows as Delta in name order, after Beta.
		WaitFor(() => Children(Node(view, "Desktop")).SequenceEqual(new[] { "Computer", ".hidden", "Alpha", "Beta", "Delta" }));
		Directory.Delete(Path.Combine(desktop, "Delta"));
		WaitFor(() => !Children(Node(view, "Desktop")).Contains("Delta"));
		Directory.CreateDirectory(Path.Combine(desktop, "Beta", "Sub"));
		// Beta was never expanded, yet AutoUpdate must give it a node for the new Sub.
		WaitFor(() => Node(view, "Desktop", "Beta").Nodes.Count == 1);
	}

	[Fact]
	public void T4_AutoUpdateKeepsTheSelectedFolderRenamedByF2SelectedUnderItsNewName()
	{
		FolderView view = Show();
		ClickText(Node(view, "Desktop", "Alpha"));
		ClickButton(Node(view, "Desktop", "Alpha"));
		FOVTreeNode alpha = view.SelectedNode;
		events.Clear();
		Key(Inner(view), Keys.F2);
		TextBox edit = Inner(view).Controls.OfType<TextBox>().Single(t => t.Visible);
		edit.Text = "Omega";
		// Sending code 13 to the visible edit box commits the new label, which renames the folder
		// on disk.
		Send(edit, 0x100, 13);
		// The same node, by ID, must survive the rename with its new name and path, its place
		// before Beta, its expansion and its children's paths. No reselect, delete or add events
		// may be raised.
		Assert.Equal(alpha.ID, view.SelectedNode.ID);
		Assert.Equal("Omega", view.SelectedNode.DisplayName);
		Assert.Equal(Path.Combine(desktop, "Omega"), view.SelectedNode.GetPath(false));
		Assert.Equal("Beta", alpha.GetSibling(true).DisplayName);
		Assert.True(alpha.IsExpanded);
		Assert.Equal(Path.Combine(desktop, "Omega", "Inner2"), alpha.GetChild("Inner2").GetPath(false));
		Assert.DoesNotContain(events, e => e.StartsWith("AfterSelect") || e.StartsWith("NodeDelete") || e.StartsWith("NodeAdd"));
	}

	[Fact]
	public void T4_AutoUpdateShowsAFolderMadeUnderAnEmptiedFolder()
	{
		FolderView view = Show();
		ClickButton(Node(view, "Desktop", "Alpha"));
		FOVTreeNode alpha = view.GetNode(Path.Combine(desktop, "Alpha"), null, false);
		Directory.Delete(Path.Combine(desktop, "Alpha", "Inner1"));
		Directory.Move(Path.Combine(desktop, "Alpha", "Inner2"), Path.Combine(desktop, "Beta", "Inner2"));
		// Deleting Inner1 and moving Inner2 away empties Alpha. Waiting for GetChild(null) to
		// return null waits until the tree shows that.
		WaitFor(() => alpha.GetChild(null) == null);
		Directory.CreateDirectory(Path.Combine(desktop, "Alpha", "New"));
		WaitFor(() => alpha.GetChild("New") != null);
		Assert.Equal(Path.Combine(desktop, "Alpha", "New"), alpha.GetChild("New").GetPath(false));
	}

	[Fact]
	public void T5_NodesTellAboutThemselvesAndAreWalked()
	{
		FolderView view = Show();
		FOVTreeNode alpha = view.GetNode(Path.Combine(desktop, "Alpha"), null, false);
		Assert.Equal("Alpha", alpha.DisplayName);
		Assert.Equal(Path.Combine(desktop, "Alpha"), alpha.GetPath(false));
		Assert.Equal(Path.Combine(desktop, "Alpha"), Shell32.PathFromPidl((_ITEMIDLIST*)alpha.PIDL.lpi));
		Assert.Equal("Desktop", alpha.Parent.DisplayName);
		Assert.Equal("Beta", alpha.GetSibling(true).DisplayName);
		// GetSibling(true) gives the next sibling and GetSibling(false) the previous one, so Alpha
		// sits between .hidden and Beta.
		Assert.Equal(".hidden", alpha.GetSibling(false).DisplayName);
		// Alpha is not expanded yet, so it has no child nodes.
		Assert.Null(alpha.GetChild(null));
		alpha.Expand(true);
		Assert.True(alpha.IsExpanded);
		Assert.Equal("Inner2", alpha.GetChild("Inner2").DisplayName);
		Assert.True(alpha.Select() && alpha.IsSelected);
		alpha.SetBold(true);
		Assert.True(alpha.IsBold && !alpha.IsChecked);
		Assert.True(alpha.SetCheck(true) && alpha.IsChecked);
		alpha.SetImages(3, 2);
		alpha.SetOverlayIcon(1);
		// SetImages(3, 2) sets the normal and selected image indexes. After SetOverlayIcon(1), the
		// state bits under mask 0xF00 must read 0x100.
		Assert.Equal(new[] { 3, 2, 0x100 }, new[] { alpha.ImageIndex, alpha.SelectedImageIndex, alpha.GetState(0xF00) });
		alpha.EnsureVisible();
		Assert.True(alpha.EditLabel(true) && Node(view, "Desktop", "Alpha").IsEditing);
		alpha.EditLabel(false);
		Assert.Equal("Alpha", view.GetNodeFromID(alpha.ID).DisplayName);
		var names = new List<string>();
		// GetFirstNode starts a walk that GetNextNode continues until null. The expected order
		// shows the expanded Alpha's children visited before Beta.
		for (FOVTreeNode node = view.GetFirstNode(); node != null; node = view.GetNextNode())
			names.Add(node.DisplayName);
		Assert.Equal(new[] { "Desktop", "Computer", ".hidden", "Alpha", "Inner1", "Inner2", "Beta" }, names);
	}

	[Fact]
	public void CustomNodesGoWhereTheRelationSaysAndFireEventsLikeOthers()
	{
		FolderView view = Show();
		Linked(view);
		FOVTreeNode beta = added["Beta"];
		events.Clear();
		// The enum values run in declaration order. Each custom node is placed relative to Beta:
		// First and Last at the ends of the desktop's children, Previous and Next beside Beta, and
		// Child under it.
		foreach (NodeAddRelationTypes relation in Enum.GetValues(typeof(NodeAddRelationTypes)))
			view.AddCustomNode(0, beta, relation, relation.ToString(), 0, 0);
		Assert.Equal(new[] { "NodeAdd First", "NodeAdd Last", "NodeAdd Next", "NodeAdd Previous", "NodeAdd Child" }, events);
		Assert.Equal(new[] { "First", "Computer", ".hidden", "Alpha", "Previous", "Beta", "Next", "Last" }, Children(Node(view, "Desktop")));
		Assert.Equal(new[] { "Child" }, Children(Node(view, "Desktop", "Beta")));
		events.Clear();
		// Here the anchor is given by Alpha's ID with a null node. The returned ID leads back to
		// the node, and selecting it raises the usual select events.
		view.SelectedNode = view.GetNodeFromID(view.AddCustomNode(added["Alpha"].ID, null, NodeAddRelationTypes.Next, "Custom", 0, 0));
		Assert.Equal(new[] { "NodeAdd Custom", "BeforeSelect Custom", "AfterSelect Custom" }, events);
		// Custom nodes beside Alpha must not disturb finding a folder node by path.
		Assert.Equal(Path.Combine(desktop, "Alpha", "Inner1"), PathOf(view, view.GetNode(Path.Combine(desktop, "Alpha", "Inner1"), null, false)));
	}
}
