/*
 * Builds a folder tree as the Desktop for each test and drives ShComboBox through its inner
 * ComboBox and edit, reusing the message helpers from FolderViewTests. Entries and Places read
 * what the combo shows, and Places also reads the folders of the linked FileView and FolderView,
 * so each test checks all of them after one move. Link puts the three controls on one form, and
 * Type clicks the edit, whose click selects all of its text, then types over that selection and
 * presses Enter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using GalleNia.FolderViewControl;
using GalleNia.ShComboBoxControl;
using Xunit;
using static FolderViewTests;

// ShComboBox C1-C3 and the three controls linked (L1), made behind the licence gate on a form, over a folder tree made as the Desktop.
public unsafe class ShComboBoxTests : IDisposable
{
	readonly string desktop = Path.Combine(Path.GetTempPath(), "combo-" + Guid.NewGuid().ToString("N"));
	readonly Form form = new Form();
	readonly ShComboBox combo = new ShComboBox(null) { Dock = DockStyle.Top };

	public ShComboBoxTests()
	{
		Directory.CreateDirectory(Path.Combine(desktop, "Alpha", "Inner", "Deep"));
		Directory.CreateDirectory(Path.Combine(desktop, "Beta"));
		File.WriteAllText(Path.Combine(desktop, "file.txt"), "x");
		// Set before the form is shown, because the combo lists the Desktop when it is first
		// filled.
		Environment.SetEnvironmentVariable("SHELL_DESKTOP", desktop);
		form.Controls.Add(combo);
	}

	public void Dispose()
	{
		form.Dispose();
		// Cleared so this test's folder does not stay the Desktop once the folder itself is
		// deleted.
		Environment.SetEnvironmentVariable("SHELL_DESKTOP", null);
		Directory.Delete(desktop, true);
	}

	ComboBox Inner
	{
		get { return (ComboBox)User32.ControlOf((HWND__*)combo.Handle); }
	}

	TextBox Edit
	{
		// Sends a message to the combo and takes the returned handle as the edit, a TextBox.
		get { return (TextBox)Control.FromHandle((IntPtr)User32.SendMessageW((HWND__*)combo.Handle, 0x407, 0, 0)); }
	}

	// The entries as shown: indent (one space a level) and name.
	string[] Entries
	{
		// One space for each indent level; for example, Inner at level 2 reads "  Inner".
		get { return Inner.Items.Cast<ComboBoxExItem>().Select(i => new string(' ', i.Indent) + i.Text).ToArray(); }
	}

	void Show()
	{
		form.Show();
		Application.DoEvents();
	}

	// Clicks into the edit, types over what it selects and presses Enter.
	void Type(string text)
	{
		// A click first, so the whole current text is selected and the typed characters replace
		// it.
		Send(Edit, 0x201, 1, 2, 2);
		Send(Edit, 0x202, 0, 2, 2);
		foreach (char ch in text)
			Send(Edit, 0x102, ch);
		// Enter is sent as a key down and then as a character, the order in which a keyboard
		// produces them.
		Send(Edit, 0x100, 13);
		Send(Edit, 0x102, 13);
	}

	FileView list;
	FolderView tree;

	void Link()
	{
		list = new FileView((System.ComponentModel.License)null) { Dock = DockStyle.Fill };
		// The tree is not linked to the list here, so a change that reaches both comes from the
		// combo; L1 adds that link itself.
		tree = new FolderView(null) { Dock = DockStyle.Left };
		form.Controls.Add(list);
		form.Controls.Add(tree);
		combo.FileView = list;
		combo.FolderView = tree;
		Show();
	}

	// The folders of the combo, the linked FileView and FolderView, and the selected entry.
	string[] Places
	{
		// Shows, in order, the edit's text, the list's folder path, the tree's selected name and
		// the combo's selected index as text.
		get { return new[] { Edit.Text, Shell32.PathFromPidl((_ITEMIDLIST*)list.CurrentPIDL.lpi), tree.SelectedNode.DisplayName, Inner.SelectedIndex.ToString() }; }
	}

	static int Pidl(string path)
	{
		// SetUShB takes the pidl as an int.
		return (int)Shell32.PidlFromPath(path);
	}

	[Fact]
	public void C1_ListsTheDesktopItsFoldersAndTheCurrentFoldersAncestorsIndentedWithIcons()
	{
		Show();
		Assert.Equal(new[] { "Desktop", " Computer", " Alpha", " Beta" }, Entries);
		Assert.Equal(0, Inner.SelectedIndex);
		Assert.Equal(desktop, Edit.Text);
		combo.SetUShB(Pidl(Path.Combine(desktop, "Alpha", "Inner", "Deep")));
		// Setting Deep inserts its ancestors Inner and Deep under Alpha, so Deep is at index 4 and
		// Beta moves to index 5.
		Assert.Equal(new[] { "Desktop", " Computer", " Alpha", "  Inner", "   Deep", " Beta" }, Entries);
		Assert.Equal(4, Inner.SelectedIndex);
		Assert.Equal(Path.Combine(desktop, "Alpha", "Inner", "Deep"), Edit.Text);
		Assert.Equal(Shell32.IconFolder, ((ComboBoxExItem)Inner.Items[3]).Image);
		Edit.Select(0, 0);
		Send(Edit, 0x201, 1, 2, 2);
		Send(Edit, 0x202, 0, 2, 2);
		Assert.Equal(Edit.Text, Edit.SelectedText);
		combo.Dispose();
	}

	[Fact]
	public void C2_PickingAnEntryOrTypingAPathAndEnterMovesTheLinkedControls()
	{
		Link();
		// Two Down keys move from Desktop (0) through Computer (1) to Alpha (2).
		Send(Inner, 0x100, 40);
		Send(Inner, 0x100, 40);
		string alpha = Path.Combine(desktop, "Alpha");
		Assert.Equal(new[] { alpha, alpha, "Alpha", "2" }, Places);
		Type(Path.Combine(alpha, "Inner"));
		Assert.Equal(new[] { "Desktop", " Computer", " Alpha", "  Inner", " Beta" }, Entries);
		Assert.Equal(new[] { Path.Combine(alpha, "Inner"), Path.Combine(alpha, "Inner"), "Inner", "3" }, Places);
	}

	[Fact]
	public void C2_ATypedPathThatDoesNotExistLeavesTheCurrentFolder()
	{
		Link();
		Type(Path.Combine(desktop, "Gamma"));
		// The path does not exist, so all four places stay on Desktop and the edit shows the
		// Desktop path again.
		Assert.Equal(new[] { desktop, desktop, "Desktop", "0" }, Places);
	}

	[Fact]
	public void C2_ATypedFilePathLeavesTheCurrentFolder()
	{
		Link();
		Type(Path.Combine(desktop, "file.txt"));
		Assert.Equal(new[] { desktop, desktop, "Desktop", "0" }, Places);
		Assert.Equal(new[] { "Desktop", " Computer", " Alpha", " Beta" }, Entries);
	}

	[Fact]
	public void C1_TheTipOfTheComboIsTheCurrentFoldersPath()
	{
		Show();
		Type(Path.Combine(desktop, "Beta"));
		Send(Edit, 0x200, 0, 5, 5);
		// Reads the tip's window from a field inside combo.combo, then checks that the tip for the
		// edit is the path just typed.
		ToolTip tip = User32.ToolTipOf((HWND__*)*(int*)((byte*)&combo.combo->m_ToolTip + 28));
		Assert.Equal(Path.Combine(desktop, "Beta"), tip.GetToolTip(Edit));
	}

	[Fact]
	public void C3_SetUShBShowsTheFolderWithoutCallingBack()
	{
		Link();
		combo.SetUShB(Pidl(Path.Combine(desktop, "Beta")));
		// Only the combo moves to Beta (index 3); the list and tree stay on Desktop, showing that
		// SetUShB does not call the linked controls.
		Assert.Equal(new[] { Path.Combine(desktop, "Beta"), desktop, "Desktop", "3" }, Places);
	}

	[Fact]
	public void L1_AMoveInEachOfTheThreeReachesTheOtherTwoOnce()
	{
		Link();
		// Links the tree to the list as well, so all three controls are connected.
		tree.FileView = list;
		var changes = new List<string>();
		list.CurrentFolderChanged += (s, e) => changes.Add("list " + Shell32.PathFromPidl((_ITEMIDLIST*)list.CurrentPIDL.lpi));
		tree.AfterSelect += (s, e) => changes.Add("tree " + ((TreeView)User32.ControlOf((HWND__*)tree.Handle)).SelectedNode.Text);
		string alpha = Path.Combine(desktop, "Alpha");
		list.CurrentFolder = alpha;
		// One change to the list reaches the tree exactly once and also updates the combo's edit.
		Assert.Equal(new[] { "list " + alpha, "tree Alpha" }, changes);
		Assert.Equal(alpha, Edit.Text);
		changes.Clear();
		TreeNode beta = ((TreeView)User32.ControlOf((HWND__*)tree.Handle)).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Beta");
		beta.TreeView.SelectedNode = beta;
		Application.DoEvents();
		Assert.Equal(new[] { "tree Beta", "list " + Path.Combine(desktop, "Beta") }, changes);
		Assert.Equal(Path.Combine(desktop, "Beta"), Edit.Text);
		changes.Clear();
		Type(Path.Combine(alpha, "Inner"));
		Assert.Equal(new[] { "list " + Path.Combine(alpha, "Inner"), "tree Inner" }, changes);
		changes.Clear();
		combo.FileView = null;
		combo.FolderView = null;
		Type(alpha);
		// Once both links are cleared, typing a path moves only the combo and neither the list nor
		// the tree is told.
		Assert.Empty(changes);
		Assert.Equal(alpha, Edit.Text);
	}
}
