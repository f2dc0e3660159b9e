/*
 * Tests a FileView hosted on a form, over a temporary folder tree that the SHELL_DESKTOP
 * environment variable names as the desktop. The constructor builds the tree and routes the view's
 * fill and folder events into the shared events list. Tests act on the view by setting
 * CurrentFolder, calling GoUp, changing filters or simulating double clicks, then compare that
 * list and Names, the ordinally sorted texts of the inner ListView. Show displays the form, pumps
 * messages and clears the list, so a test sees only the events its own actions raise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using GalleNia;
using Xunit;

// FileView F1-F3: a FileView made behind the licence gate on a form, over a folder tree made in a temporary Desktop.
public unsafe partial class FileViewTests : IDisposable
{
	/// <summary>
	/// The Guid in "N" form (32 hex digits, no hyphens) makes the folder name unique, and xUnit
	/// builds a fresh instance for each test, so each test works on its own tree.
	/// </summary>
	readonly string desktop = Path.Combine(Path.GetTempPath(), "fileview-" + Guid.NewGuid().ToString("N"));
	readonly Form form = new Form();
	/// <summary>
	/// The cast chooses the constructor overload that takes a License.
	/// </summary>
	readonly FileView view = new FileView((System.ComponentModel.License)null);
	readonly List<string> events = new List<string>();

	public FileViewTests()
	{
		Directory.CreateDirectory(Path.Combine(desktop, "sub", "deep"));
		Directory.CreateDirectory(Path.Combine(desktop, "sub2"));
		// Each file holds its own name as text. Because "sub/inner.txt" lands inside sub, the
		// desktop shows five files, the folders sub and sub2, and Computer.
		foreach (string file in new[] { "a.txt", "b.cs", "c.md", ".hidden.txt", "z.zip", "sub/inner.txt" })
			File.WriteAllText(Path.Combine(desktop, file), file);
		// This is set before the form is shown, since the first fill at form.Show must list this
		// folder as the desktop.
		Environment.SetEnvironmentVariable("SHELL_DESKTOP", desktop);
		view.BeforeFill += (s, e) => events.Add("BeforeFill");
		view.AfterItemAdd += (s, e) => events.Add("Add " + e.Item.DisplayName);
		view.AfterFill += (s, e) => events.Add("AfterFill");
		view.CurrentFolderChanged += (s, e) => events.Add("Changed");
		form.Controls.Add(view);
	}

	public void Dispose()
	{
		form.Dispose();
		Environment.SetEnvironmentVariable("SHELL_DESKTOP", null);
		// The recursive delete also removes files that tests add later, such as new.txt.
		Directory.Delete(desktop, true);
	}

	ListView Inner
	{
		get { return (ListView)view.Controls[0]; }
	}

	string[] Names
	{
		// Ordinal order sorts by character code, so ".hidden.txt" ('.') comes before "Computer"
		// ('C'), which comes before "a.txt" ('a'). The expected arrays are written in that order.
		get { return Inner.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n, StringComparer.Ordinal).ToArray(); }
	}

	void Show()
	{
		form.Show();
		Application.DoEvents();
		// Clearing after DoEvents drops the events of the first fill.
		events.Clear();
	}

	[Fact]
	public void F1_ListsTheDesktopWithNamesIconsAndFillEvents()
	{
		// This calls form.Show directly rather than Show, so the first fill's events stay in the
		// list for the checks below.
		form.Show();
		Assert.Equal(new[] { ".hidden.txt", "Computer", "a.txt", "b.cs", "c.md", "sub", "sub2", "z.zip" }, Names);
		Assert.Equal("BeforeFill", events[0]);
		// The eight Add events are sorted before comparing, so their order is left unchecked. The
		// checks only require BeforeFill before them, and AfterFill then Changed at indexes 9 and
		// 10.
		Assert.Equal(Names.Select(n => "Add " + n), events.Skip(1).Take(8).OrderBy(n => n, StringComparer.Ordinal));
		Assert.Equal(new[] { "AfterFill", "Changed" }, events.Skip(9));
		Assert.Equal(Shell32.IconFolder, Inner.Items.Cast<ListViewItem>().First(i => i.Text == "sub").ImageIndex);
		Assert.Equal(Shell32.IconFile, Inner.Items.Cast<ListViewItem>().First(i => i.Text == "a.txt").ImageIndex);
		Assert.NotNull(Inner.SmallImageList);
		// A second view, started from the first view's PIDL of sub, lists sub's contents once it
		// is placed on the form.
		var other = new FileView((System.ComponentModel.License)null);
		view.CurrentFolder = Path.Combine(desktop, "sub");
		other.StartingPIDL = view.CurrentPIDL;
		form.Controls.Add(other);
		Assert.Equal(new[] { "deep", "inner.txt" }, ((ListView)other.Controls[0]).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
		other.Dispose();
	}

	[Fact]
	public void F2_BrowsesFoldersAndRaisesCurrentFolderChanged()
	{
		// With AutoUpdate off, new.txt written later stays out of the list until RefreshView, and
		// the last checks depend on that.
		view.AutoUpdate = false;
		Show();
		view.CurrentFolder = Path.Combine(desktop, "sub");
		Assert.Equal(new[] { "deep", "inner.txt" }, Names);
		Assert.Equal("Changed", events.Last());
		view.GoUp();
		Assert.Contains("sub2", Names);
		view.SetToSpecialFolder(SpecialFolders.Drives);
		Assert.Contains("tmp", Names);
		view.SetToSpecialFolder(SpecialFolders.RecycleBin);
		Assert.Empty(Names);
		view.ResetToDesktop();
		Assert.Contains("Computer", Names);
		view.CurrentPIDL = new PIDL((int)Shell32.PidlFromPath(Path.Combine(desktop, "sub", "deep")));
		Assert.Empty(Names);
		// No StartingPIDL was set, so the starting folder is the desktop, which shows up as sub2.
		view.ResetToStartingFolder();
		Assert.Contains("sub2", Names);
		File.WriteAllText(Path.Combine(desktop, "new.txt"), "");
		Assert.DoesNotContain("new.txt", Names);
		events.Clear();
		view.RefreshView();
		Assert.Contains("new.txt", Names);
		// Refreshing the same folder refills the list but raises no CurrentFolderChanged.
		Assert.DoesNotContain("Changed", events);
	}

	// A user's double click on the item, through the mouse handler of the ListView's item area.
	void DoubleClick(string name)
	{
		// Bounds are in ListView coordinates; subtracting the item area's Left and Top makes them
		// relative to that area. For Bounds X=10, Width=40 and items.Left=2, the click lands at
		// x=10+20-2=28.
		Rectangle r = Inner.Items.Cast<ListViewItem>().First(i => i.Text == name).Bounds;
		// item_control is a private ListView field, read by reflection. OnMouseDown is protected,
		// so it is invoked the same way, with a click count of 2.
		var items = (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Inner);
		MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
		down.Invoke(items, new object[] { new MouseEventArgs(MouseButtons.Left, 2, r.X + r.Width / 2 - items.Left, r.Y + r.Height / 2 - items.Top, 0) });
	}

	[Fact]
	public void F2_DoubleClickEntersFoldersAndOpensFiles()
	{
		string bin = desktop + "-bin", opened = Path.Combine(bin, "opened"), path = Environment.GetEnvironmentVariable("PATH");
		Directory.CreateDirectory(bin);
		// The stub writes its first argument into the file opened. Putting its folder first on
		// PATH makes a file the view opens through xdg-open reach this stub.
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
		Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
		Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
		try
		{
			Show();
			view.AllowDiveIntoFolders = false;
			DoubleClick("sub");
			Assert.Contains("sub2", Names);
			view.AllowDiveIntoFolders = true;
			DoubleClick("sub");
			// This exact list proves that the first double click, made with diving off, raised no
			// events.
			Assert.Equal(new[] { "BeforeFill", "Add deep", "Add inner.txt", "AfterFill", "Changed" }, events);
			DoubleClick("inner.txt");
			// The stub runs as a separate process, so the loop pumps messages for up to 10 seconds
			// until opened exists and is not empty.
			for (DateTime end = DateTime.Now.AddSeconds(10); (!File.Exists(opened) || File.ReadAllText(opened) == "") && DateTime.Now < end; )
				Application.DoEvents();
			Assert.Equal(Path.Combine(desktop, "sub", "inner.txt"), File.ReadAllText(opened).Trim());
			view.GoUp();
			Assert.Contains("sub2", Names);
		}
		finally
		{
			// Restoring in finally puts PATH back and removes the stub folder even when an
			// assertion fails.
			Environment.SetEnvironmentVariable("PATH", path);
			Directory.Delete(bin, true);
		}
	}

	[Fact]
	public void F2_ADoubleClickOnASelectedFolderEntersItAndRenamesNothing()
	{
		Show();
		view.BeforeLabelEdit += (s, e) => events.Add("BeforeLabelEdit");
		Click("sub");
		Click("sub");
		DoubleClick("sub");
		Assert.Equal(new[] { "deep", "inner.txt" }, Names);
		Assert.DoesNotContain("BeforeLabelEdit", events);
	}

	[Fact]
	public void F2_SelectCurrentFolderAsksWithTheFolderDialog()
	{
		Show();
		Form dialog = null;
		var timer = new Timer { Interval = 100 };
		// The timer ticks on the UI thread while SelectCurrentFolder's dialog runs its own message
		// loop. It records and closes any open form other than the host, which cancels the dialog,
		// so no folder events follow.
		timer.Tick += (s, e) =>
		{
			dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
			dialog?.Close();
		};
		timer.Start();
		view.SelectCurrentFolder();
		timer.Dispose();
		Assert.NotNull(dialog);
		Assert.Empty(events);
	}

	[Fact]
	public void F2_AutoUpdateShowsChangesOnDisk()
	{
		Show();
		File.WriteAllText(Path.Combine(desktop, "later.txt"), "");
		DateTime end = DateTime.Now.AddSeconds(10);
		// AutoUpdate reacts some time after the disk changes, so the list is polled for up to 10
		// seconds.
		while (!Names.Contains("later.txt") && DateTime.Now < end)
			Application.DoEvents();
		Assert.Contains("later.txt", Names);
		view.AutoUpdate = false;
		File.Delete(Path.Combine(desktop, "later.txt"));
		end = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < end)
			Application.DoEvents();
		Assert.Contains("later.txt", Names);
	}

	[Fact]
	public void F3_FiltersByPatternHiddenFoldersSpecialFoldersAndZip()
	{
		Show();
		view.FilePattern = "*.txt; *.cs";
		// The setter drops the space after the semicolon.
		Assert.Equal("*.txt;*.cs", view.FilePattern);
		// Folders stay listed under a pattern. ".hidden.txt" matches *.txt, while c.md and z.zip
		// drop out.
		Assert.Equal(new[] { ".hidden.txt", "Computer", "a.txt", "b.cs", "sub", "sub2" }, Names);
		view.ShowHiddenItems = false;
		Assert.Equal(new[] { "Computer", "a.txt", "b.cs", "sub", "sub2" }, Names);
		view.ShowSpecialFolders = false;
		Assert.Equal(new[] { "a.txt", "b.cs", "sub", "sub2" }, Names);
		view.ShowFolders = false;
		Assert.Equal(new[] { "a.txt", "b.cs" }, Names);
		view.FilePattern = "*.*";
		Assert.Equal(new[] { "a.txt", "b.cs", "c.md", "z.zip" }, Names);
		view.AllowZipFolders = true;
		// With AllowZipFolders on, z.zip counts as a folder, so it disappears while ShowFolders is
		// off.
		Assert.Equal(new[] { "a.txt", "b.cs", "c.md" }, Names);
		view.ShowFolders = true;
		view.FilePattern = "*.md";
		// With folders back, z.zip shows beside sub and sub2 even though it does not match *.md.
		// Computer stays out because ShowSpecialFolders is still false.
		Assert.Equal(new[] { "c.md", "sub", "sub2", "z.zip" }, Names);
	}

	[Fact]
	public void GoUpAtTheDesktopAndPathsThatAreNoFolderChangeNothing()
	{
		Show();
		string[] before = Names;
		view.GoUp();
		// Neither a missing path nor a file path is a folder. Both assignments, like GoUp at the
		// desktop, must leave the list and the events untouched.
		view.CurrentFolder = Path.Combine(desktop, "missing");
		view.CurrentFolder = Path.Combine(desktop, "a.txt");
		Assert.Equal(before, Names);
		Assert.Empty(events);
	}
}
