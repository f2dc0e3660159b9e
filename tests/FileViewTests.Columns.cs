using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalleNia.FileViewControl;
using Xunit;

// FileView F4-F6: views, thumbnails, columns and sorting.
public unsafe partial class FileViewTests
{
	[Fact]
	public void F4_ThumbnailsShowEachIconFramed()
	{
		Show();
		view.ViewStyle = ViewStyles.Thumbnails;
		Assert.Equal(View.LargeIcon, Inner.View);
		Assert.Equal(new Size(96, 96), Inner.LargeImageList.ImageSize);
		var thumb = (Bitmap)Inner.LargeImageList.Images[Inner.Items.Cast<ListViewItem>().First(i => i.Text == "sub").ImageIndex];
		Assert.Equal(SystemColors.ControlDark.ToArgb(), thumb.GetPixel(0, 0).ToArgb());
		Assert.Equal(SystemColors.Window.ToArgb(), thumb.GetPixel(5, 5).ToArgb());
		view.ThumbnailSize = new Size(64, 48);
		Assert.Equal(new Size(64, 48), Inner.LargeImageList.ImageSize);
	}
}
