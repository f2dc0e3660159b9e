/*
 * Tests how the FileView turns its view styles, thumbnail frames, styling, group view, columns and
 * sorting into settings of the ListView it wraps, which the tests read back through Inner.
 * ShowSorting builds a folder of two subfolders and three files with chosen byte counts and
 * modification years, shows the view and opens that folder, so name, size and date give three
 * different orders. Order and Headers read the item texts and the column captions, and Headers
 * strips the sort arrows. ClickHeader gets the ListView's private header control by reflection and
 * calls its press and release handlers, so a header click runs through the same code a mouse
 * would. Handlers that watch columns being added must be attached before ShowSorting, because the
 * columns are added while the folder fills.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.FileViewControl;
using Xunit;

// FileView F4-F6: views, thumbnails, columns and sorting, on a folder of files with known sizes and dates.
public unsafe partial class FileViewTests
{
	// Shows the folder "sorting": folders y and Z, files a.txt (10 bytes, 2022), B.txt (3000, 2020), c.txt (2000, 2021).
	void ShowSorting(ViewStyles style = ViewStyles.Report)
	{
		// The folder lives on the test Desktop, so each test starts from a fresh copy of it.
		string folder = Path.Combine(desktop, "sorting");
		Directory.CreateDirectory(Path.Combine(folder, "y"));
		Directory.CreateDirectory(Path.Combine(folder, "Z"));
		// Sizes and years are picked so each order differs: by name (case ignored) a, B, c; by
		// size 10, 2000, 3000 gives a, c, B; by date 2020, 2021, 2022 gives B, c, a.
		foreach (var f in new[] { Tuple.Create("a.txt", 10, 2022), Tuple.Create("B.txt", 3000, 2020), Tuple.Create("c.txt", 2000, 2021) })
		{
			File.WriteAllBytes(Path.Combine(folder, f.Item1), new byte[f.Item2]);
			// The time is set after the write, because writing the bytes would otherwise stamp the
			// file with the current time.
			File.SetLastWriteTime(Path.Combine(folder, f.Item1), new DateTime(f.Item3, 1, 2, 3, 4, 0));
		}
		// The view is shown first; the default Report style gives Details columns for the sort and
		// column tests.
		Show();
		view.ViewStyle = style;
		view.CurrentFolder = folder;
	}

	string[] Order
	{
		get { return Inner.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }
	}

	string[] Headers
	{
		// Trailing spaces and both arrow glyphs are trimmed, so "Name ▲" reads as "Name"; tests
		// that check the arrow read Text directly.
		get { return Inner.Columns.Cast<ColumnHeader>().Select(c => c.Text.TrimEnd(' ', '\u25B2', '\u25BC')).ToArray(); }
	}

	// A user's click with a mouse button on the column header at x (in the header).
	void ClickHeader(int x, MouseButtons button)
	{
		// The header is a private child control of the ListView, found by field name; the point's
		// y of 5 lies near the top of the header.
		var header = (Control)typeof(ListView).GetField("header_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Inner);
		foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
			typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(header, new object[] { new MouseEventArgs(button, 1, x, 5, 0) });
	}

	void ClickHeader(int column)
	{
		// x is the summed width of every column shown left of the target, by DisplayIndex and not
		// by position in Columns, plus 5. With Name 100 and Size 60 wide, clicking Size aims at
		// 105; after Size is moved to display position 3, the sum covers the three columns now
		// shown before it.
		ClickHeader(Inner.Columns.Cast<ColumnHeader>().Where(c => c.DisplayIndex < Inner.Columns[column].DisplayIndex).Sum(c => c.Width) + 5, MouseButtons.Left);
	}

	[Fact]
	public void F4_ViewStylesAndFramedThumbnails()
	{
		Show();
		var views = new[] { View.LargeIcon, View.Details, View.SmallIcon, View.List };
		// ViewStyles values 3 down to 0 map to the ListView views in the order of the views array:
		// 0 LargeIcon, 1 Details, 2 SmallIcon, 3 List.
		for (int i = 3; i >= 0; i--)
		{
			view.ViewStyle = (ViewStyles)i;
			Assert.Equal(views[i], Inner.View);
		}
		// Thumbnails has no ListView view of its own: it is LargeIcon with a 96 by 96 large image
		// list.
		view.ViewStyle = ViewStyles.Thumbnails;
		Assert.Equal(View.LargeIcon, Inner.View);
		Assert.Equal(new Size(96, 96), Inner.LargeImageList.ImageSize);
		// The folder "sub" gets a framed thumbnail: its corner pixel is the ControlDark frame, (5,
		// 5) is the Window-coloured margin, and the centre holds the picture, so it is not the
		// window colour.
		var thumb = (Bitmap)Inner.LargeImageList.Images[Inner.Items.Cast<ListViewItem>().First(i => i.Text == "sub").ImageIndex];
		Assert.Equal(SystemColors.ControlDark.ToArgb(), thumb.GetPixel(0, 0).ToArgb());
		Assert.Equal(SystemColors.Window.ToArgb(), thumb.GetPixel(5, 5).ToArgb());
		Assert.NotEqual(SystemColors.Window.ToArgb(), thumb.GetPixel(48, 48).ToArgb());
		// Changing ThumbnailSize resizes the image list and reads back unchanged, and the list
		// still holds one item per name.
		view.ThumbnailSize = new Size(64, 48);
		Assert.Equal(new Size(64, 48), Inner.LargeImageList.ImageSize);
		Assert.Equal(new Size(64, 48), view.ThumbnailSize);
		Assert.Equal(Inner.Items.Count, Names.Length);
	}

	[Fact]
	public void F4_StylesColoursBorderAndBackgroundImage()
	{
		Show();
		// The chained assignment sets all six flags to true.
		view.ShowGridLines = view.FullRowSelect = view.TrackSelect = view.HotTracking = view.FlatScrollBar = view.AllowColumnHeaderDragdrop = true;
		view.AllowMultipleSelection = false;
		view.HideSelection = true;
		// TrackSelect appears as HoverSelection, AllowColumnHeaderDragdrop as AllowColumnReorder,
		// and HotTracking as one-click activation.
		Assert.True(Inner.GridLines && Inner.FullRowSelect && Inner.HoverSelection && Inner.AllowColumnReorder && Inner.HideSelection);
		Assert.Equal(ItemActivation.OneClick, Inner.Activation);
		Assert.False(Inner.MultiSelect);
		// FlatScrollBar has no ListView property, so it is checked in the native window's answer
		// to a message, where bit 0x100 must be set.
		Assert.Equal(0x100, User32.SendMessageW((HWND__*)view.WindowHandle, 0x1037, 0, 0) & 0x100);
		view.BackColor = Color.Navy;
		view.ForeColor = Color.Yellow;
		Assert.Equal(Color.Navy.ToArgb(), Inner.BackColor.ToArgb());
		Assert.Equal(Color.Yellow.ToArgb(), Inner.ForeColor.ToArgb());
		// Fixed3D is the border before any BorderStyle is set.
		Assert.Equal(BorderStyle.Fixed3D, Inner.BorderStyle);
		view.BorderStyle = BorderStyles.FixedSingle;
		Assert.Equal(BorderStyle.FixedSingle, Inner.BorderStyle);
		view.BorderStyle = BorderStyles.None;
		Assert.Equal(BorderStyle.None, Inner.BorderStyle);
		view.ViewStyle = ViewStyles.Report;
		Assert.Equal(4, view.ColumnCount);
		// A missing file returns false; a 4 by 4 image saved to disk with tiling asked for is
		// shown at that size and tiled.
		Assert.False(view.SetBackgroundImage(Path.Combine(desktop, "missing.png"), false));
		string png = Path.Combine(desktop, "back.png");
		new Bitmap(4, 4).Save(png);
		Assert.True(view.SetBackgroundImage(png, true));
		Assert.Equal(new Size(4, 4), Inner.BackgroundImage.Size);
		Assert.True(Inner.BackgroundImageTiled);
		// BeginUpdate and EndUpdate are seen through the ListView's private updating flag, which
		// is set between them and cleared afterwards.
		FieldInfo updating = typeof(ListView).GetField("updating", BindingFlags.Instance | BindingFlags.NonPublic);
		view.BeginUpdate();
		Assert.True((bool)updating.GetValue(Inner));
		view.EndUpdate(1);
		Assert.False((bool)updating.GetValue(Inner));
	}

	[Fact]
	public void F4_GroupViewGroupsByTheSortColumn()
	{
		ShowSorting();
		view.EnableGroupView = true;
		Assert.True(Inner.ShowGroups);
		// Groups follow the sort column, here Name: one group per upper-cased first letter, so
		// folders y and Z give Y and Z and B.txt gives B.
		Assert.Equal(new[] { "A", "B", "C", "Y", "Z" }, Inner.Groups.Cast<ListViewGroup>().Select(g => g.Header));
		Assert.Equal("Y", Inner.Items.Cast<ListViewItem>().First(i => i.Text == "y").Group.Header);
		ClickHeader(2);
		// After a click on the Type column the groups become the type texts, one for the folders
		// and one for the .txt files.
		Assert.Equal(new[] { "File Folder", "TXT File" }, Inner.Groups.Cast<ListViewGroup>().Select(g => g.Header));
		view.EnableGroupView = false;
		Assert.False(Inner.ShowGroups);
	}

	[Fact]
	public void F5_DetailsShowTheShellsColumnsAndCustomOnes()
	{
		var added = new System.Collections.Generic.List<string>();
		// Extended columns are recorded with a trailing "+"; the handler is attached before
		// ShowSorting so the columns added on fill are recorded.
		view.BeforeColumnAdd += (s, e) => added.Add(e.ColumnName + (e.Extended ? "+" : ""));
		ShowSorting();
		Assert.Equal(new[] { "Name", "Size", "Type", "Date Modified" }, added);
		Assert.Equal(4, view.ColumnCount);
		ListViewItem b = Inner.Items.Cast<ListViewItem>().First(i => i.Text == "B.txt");
		// B.txt's 3000 bytes show as "3 KB", and its date is in the current culture's short "g"
		// format.
		Assert.Equal(new[] { "B.txt", "3 KB", "TXT File", new DateTime(2020, 1, 2, 3, 4, 0).ToString("g") }, b.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
		// An empty name finds a column by index; a non-empty name finds it by name and ignores the
		// index, as with "Type" and 0.
		Assert.Equal("Type", view.GetColumnName("", 2));
		view.SetColumnName("Type", 0, "Kind");
		Assert.Equal("Kind", view.GetColumnName("", 2));
		Assert.Equal("Kind", Inner.Columns[2].Text);
		Assert.Equal(ColumnTextJustificationStyles.Right, view.GetColumnTextJustification("Size", 0));
		view.SetColumnTextJustification("", 0, ColumnTextJustificationStyles.Center);
		Assert.Equal(HorizontalAlignment.Center, Inner.Columns[0].TextAlign);
		// The indexer sets and reads a column's width, by name or, with an empty name, by index.
		view["Kind", 0] = 77;
		Assert.Equal(77, Inner.Columns[2].Width);
		Assert.Equal(77, view["", 2]);
		// Moving Size to display position 3 changes its DisplayIndex but not its place in Columns.
		Assert.True(view.SetColumnDisplayIndex("Size", 0, 3));
		Assert.Equal(3, Inner.Columns[1].DisplayIndex);
		Assert.Equal(3, view.GetColumnDisplayIndex("", 1));
		// The new custom column gets index 4 and goes through BeforeColumnAdd marked as extended.
		Assert.Equal(4, view.AddCustomColumn("Note", ColumnTextJustificationStyles.Right, 40));
		Assert.Equal("Note+", added.Last());
		Assert.Equal(new[] { "Name", "Size", "Kind", "Date Modified", "Note" }, Headers);
		Assert.Equal(HorizontalAlignment.Right, Inner.Columns[4].TextAlign);
		// Deleting a shell column such as Size returns 0 and keeps it; deleting the custom column
		// returns 1.
		Assert.Equal(0, view.DeleteCustomColumn("Size"));
		Assert.Equal(1, view.DeleteCustomColumn("Note"));
		Assert.Equal(4, view.ColumnCount);
		view.ViewStyle = ViewStyles.List;
		// List view shows no columns.
		Assert.Equal(0, view.ColumnCount);
	}

	[Fact]
	public void F5_HeaderRightClickTellsTheColumnOrTheBackground()
	{
		ShowSorting();
		var clicks = new System.Collections.Generic.List<string>();
		view.HeaderRightClick += (s, e) => clicks.Add(e.Area + " " + e.ColumnIndex + " " + e.X);
		// Column 0's width plus 3 lands 3 pixels into column 1; the sum of all widths plus 9 lies
		// past the last column, which reports the background with column -1.
		ClickHeader(Inner.Columns[0].Width + 3, MouseButtons.Right);
		ClickHeader(Inner.Columns.Cast<ColumnHeader>().Sum(c => c.Width) + 9, MouseButtons.Right);
		Assert.Equal(new[] { "Column 1 " + (Inner.Columns[0].Width + 3), "Background -1 " + (Inner.Columns.Cast<ColumnHeader>().Sum(c => c.Width) + 9) }, clicks);
		// Right clicks leave the sort column where it was.
		Assert.Equal(0, view.GetSortColumnIndex());
	}

	[Fact]
	public void ColumnsAreFoundByNameElseByIndexAndAMissingNameFindsNone()
	{
		ShowSorting();
		Assert.Equal("Size", view.GetColumnName("", 1));
		// A name wins over the index: "Size" with index 3 finds Size, a missing name finds nothing
		// even with a valid index, and an empty name with index 9 is out of range.
		Assert.Equal("Size", view.GetColumnName("Size", 3));
		Assert.Null(view.GetColumnName("Missing", 1));
		Assert.Null(view.GetColumnName("", 9));
		// Each call with a missing name does nothing: renaming, the width and sorting change
		// nothing, reads give -1, setting the display index gives false and deleting gives 0.
		view.SetColumnName("Missing", 1, "Other");
		view["Missing", 1] = 5;
		Assert.Equal(-1, view["Missing", 1]);
		Assert.Equal(-1, view.GetColumnDisplayIndex("Missing", 1));
		Assert.False(view.SetColumnDisplayIndex("Missing", 1, 0));
		Assert.Equal(0, view.DeleteCustomColumn("Missing"));
		view.SortByColumn("Missing", 1, SortOrders.Descending);
		Assert.Equal(new[] { "Name", "Size", "Type", "Date Modified" }, Headers);
		Assert.NotEqual(5, Inner.Columns[1].Width);
		Assert.Equal(0, view.GetSortColumnIndex());
	}

	[Fact]
	public void CancelledBeforeColumnAddLeavesTheColumnOut()
	{
		view.BeforeColumnAdd += (s, e) => e.Cancel = e.ColumnName == "Type" || e.ColumnName == "Note";
		ShowSorting();
		Assert.Equal(new[] { "Name", "Size", "Date Modified" }, Headers);
		// With Type left out, the date moves up to subitem 2, so subitems follow the columns that
		// were added.
		Assert.Equal(new DateTime(2021, 1, 2, 3, 4, 0).ToString("g"), Inner.Items.Cast<ListViewItem>().First(i => i.Text == "c.txt").SubItems[2].Text);
		// A custom column cancelled in BeforeColumnAdd is not added and returns -1.
		Assert.Equal(-1, view.AddCustomColumn("Note", ColumnTextJustificationStyles.Left, 40));
		Assert.Equal(3, view.ColumnCount);
	}

	[Fact]
	public void F6_HeaderClicksSortFoldersFirstAndASecondClickReverses()
	{
		ShowSorting();
		// Folders come first, then names with case ignored, ascending, and the Name caption
		// carries the up arrow.
		Assert.Equal(new[] { "y", "Z", "a.txt", "B.txt", "c.txt" }, Order);
		Assert.Equal(SortOrders.Ascending, view.GetSortOrder());
		Assert.Equal("Name \u25B2", Inner.Columns[0].Text);
		ClickHeader(1);
		// By size ascending: a 10, c 2000, B 3000, with the folders still first, and the arrow
		// moves from Name to Size.
		Assert.Equal(new[] { "y", "Z", "a.txt", "c.txt", "B.txt" }, Order);
		Assert.Equal(1, view.GetSortColumnIndex());
		Assert.Equal("Name Size \u25B2", Inner.Columns[0].Text + " " + Inner.Columns[1].Text);
		// A second click on the same column sorts descending and reverses the whole list, so the
		// folders come last.
		ClickHeader(1);
		Assert.Equal(new[] { "B.txt", "c.txt", "a.txt", "Z", "y" }, Order);
		Assert.Equal(SortOrders.Descending, view.GetSortOrder());
		Assert.Equal("Size \u25BC", Inner.Columns[1].Text);
		// Sorting by name "Date Modified" ascending gives B 2020, c 2021, a 2022 after the two
		// folders.
		view.SortByColumn("Date Modified", 0, SortOrders.Ascending);
		Assert.Equal(new[] { "B.txt", "c.txt", "a.txt" }, Order.Skip(2));
		// An empty name with index 0 sorts by Name: descending gives c, B, a, then Z, y.
		view.SortByColumn("", 0, SortOrders.Descending);
		Assert.Equal(new[] { "c.txt", "B.txt", "a.txt", "Z", "y" }, Order);
		view.HeaderSortArrowImageStyle = HeaderSortArrowImageStyles.NoSortArrow;
		Assert.Equal("Name", Inner.Columns[0].Text);
		// Switching to Icon view clears the sort order and returns the list to its first order.
		view.ViewStyle = ViewStyles.Icon;
		Assert.Equal(SortOrders.None, view.GetSortOrder());
		Assert.Equal(new[] { "y", "Z", "a.txt", "B.txt", "c.txt" }, Order);
	}

	[Fact]
	public void F6_CompareItemsOrdersACustomColumn()
	{
		ShowSorting();
		view.AddCustomColumn("Length", ColumnTextJustificationStyles.Left, 40);
		// The comparison is the difference in name lengths, so one-letter y and Z come first
		// ascending and last descending; their order between themselves is left open, hence the
		// OrderBy.
		view.CompareItems += (s, e) => e.Comparison = e.Item1.DisplayName.Length - e.Item2.DisplayName.Length;
		ClickHeader(4);
		Assert.Equal(new[] { "y", "Z" }, Order.Take(2).OrderBy(n => n));
		Assert.Equal(4, view.GetSortColumnIndex());
		ClickHeader(4);
		Assert.Equal(new[] { "y", "Z" }, Order.Skip(3).OrderBy(n => n));
	}

	[Fact]
	public void CancelledBeforeColumnSortKeepsTheOrder()
	{
		ShowSorting();
		var sorts = new System.Collections.Generic.List<string>();
		view.BeforeColumnSort += (s, e) =>
		{
			sorts.Add(e.ColumnName + " " + e.ColumnIndex);
			e.Cancel = true;
		};
		ClickHeader(1);
		view.SortByColumn("Type", 0, SortOrders.Descending);
		Assert.Equal(new[] { "Size 1", "Type 2" }, sorts);
		Assert.Equal(new[] { "y", "Z", "a.txt", "B.txt", "c.txt" }, Order);
		Assert.Equal(0, view.GetSortColumnIndex());
		Assert.Equal(SortOrders.Ascending, view.GetSortOrder());
	}
}
