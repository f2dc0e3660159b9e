// Stand-in for comctl32's image lists: an HIMAGELIST is a small integer naming a WinForms ImageList.
// The system image lists (Shell32.SystemImageListSmall/Large) hold blank placeholder icons drawn here: file, folder, open folder, drive.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public static unsafe partial class Comctl32
{
	const uint CLR_NONE = 0xFFFFFFFF;

	sealed class List
	{
		public ImageList Images;
		public uint BkColor = CLR_NONE;
		public int[] Overlays = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
	}

	static readonly Dictionary<int, List> lists = new Dictionary<int, List>();
	static readonly Dictionary<int, Icon> systemIcons = new Dictionary<int, Icon>();
	static int nextList = 1;

	static List Find(_IMAGELIST* h)
	{
		int key = (int)(long)h;
		lock (lists)
		{
			List list;
			if (!lists.TryGetValue(key, out list) && (key == Shell32.SystemImageListSmall || key == Shell32.SystemImageListLarge))
				lists[key] = list = new List { Images = SystemList(key == Shell32.SystemImageListSmall ? 16 : 32) };
			return list;
		}
	}

	static _IMAGELIST* Add(ImageList images, List from = null)
	{
		var list = new List { Images = images };
		if (from != null)
		{
			list.BkColor = from.BkColor;
			Array.Copy(from.Overlays, list.Overlays, 16);
		}
		lock (lists)
		{
			while (lists.ContainsKey(nextList) || nextList == Shell32.SystemImageListSmall || nextList == Shell32.SystemImageListLarge)
				nextList++;
			lists[nextList] = list;
			return (_IMAGELIST*)nextList++;
		}
	}

	// The WinForms ImageList an HIMAGELIST names, or null.
	public static ImageList ImageListOf(_IMAGELIST* h)
	{
		return Find(h)?.Images;
	}

	// The system icon Shell32.IconFile..IconDrive, small (16) or large (32).
	public static Icon SystemIcon(int index, bool small)
	{
		lock (systemIcons)
		{
			Icon icon;
			int key = index * 2 + (small ? 1 : 0);
			if (!systemIcons.TryGetValue(key, out icon))
				systemIcons[key] = icon = Icon.FromHandle(DrawIcon(index, small ? 16 : 32).GetHicon());
			return icon;
		}
	}

	static ImageList SystemList(int size)
	{
		var images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(size, size) };
		for (int i = 0; i < 4; i++)
			images.Images.Add(DrawIcon(i, size));
		return images;
	}

	static Bitmap DrawIcon(int index, int size)
	{
		var bitmap = new Bitmap(size, size);
		float s = size / 16f;
		using (Graphics g = Graphics.FromImage(bitmap))
		using (var pen = new Pen(Color.FromArgb(96, 96, 96)))
		{
			g.ScaleTransform(s, s);
			pen.Width = 1 / s;
			if (index == Shell32.IconFile)
			{
				var page = new[] { new PointF(3, 1), new PointF(10, 1), new PointF(13, 4), new PointF(13, 15), new PointF(3, 15) };
				g.FillPolygon(Brushes.White, page);
				g.DrawPolygon(pen, page);
				g.DrawLines(pen, new[] { new PointF(10, 1), new PointF(10, 4), new PointF(13, 4) });
			}
			else if (index == Shell32.IconDrive)
			{
				g.FillRectangle(Brushes.LightGray, 1, 5, 14, 7);
				g.DrawRectangle(pen, 1, 5, 14, 7);
				g.FillRectangle(Brushes.LimeGreen, 11, 9, 2, 1.5f);
			}
			else
			{
				g.FillRectangle(Brushes.Goldenrod, 1, 2, 6, 3);
				g.FillRectangle(Brushes.Gold, 1, 4, 14, 10);
				g.DrawRectangle(pen, 1, 4, 14, 10);
				if (index == Shell32.IconFolderOpen)
				{
					var flap = new[] { new PointF(3, 7), new PointF(16, 7), new PointF(14, 14), new PointF(1, 14) };
					g.FillPolygon(Brushes.Khaki, flap);
					g.DrawPolygon(pen, flap);
				}
			}
		}
		return bitmap;
	}

	static int AddStrip(List list, Bitmap strip)
	{
		if (list == null || strip == null)
			return -1;
		Size size = list.Images.ImageSize;
		int first = list.Images.Images.Count;
		for (int x = 0; x + size.Width <= Math.Max(strip.Width, size.Width); x += size.Width)
			list.Images.Images.Add(strip.Clone(new Rectangle(x, 0, Math.Min(size.Width, strip.Width), Math.Min(size.Height, strip.Height)), strip.PixelFormat));
		return first;
	}

	public static _IMAGELIST* ImageList_Create(int p0, int p1, uint p2, int p3, int p4)
	{
		// Only the colour-depth bits of the flags count here, so ILC_MASK gives the list no mask
		// and the initial and grow counts (p3, p4) are ignored; comctl32 honours all of them.
		uint depth = p2 & 0xFE;
		var images = new ImageList
		{
			ImageSize = new Size(Math.Min(Math.Max(p0, 1), 256), Math.Min(Math.Max(p1, 1), 256)),
			ColorDepth = depth == 4 ? ColorDepth.Depth4Bit : depth == 8 ? ColorDepth.Depth8Bit : depth == 16 ? ColorDepth.Depth16Bit : depth == 24 ? ColorDepth.Depth24Bit : ColorDepth.Depth32Bit
		};
		return Add(images);
	}

	public static int ImageList_Destroy(_IMAGELIST* p0)
	{
		int key = (int)(long)p0;
		List list;
		lock (lists)
		{
			if (key == Shell32.SystemImageListSmall || key == Shell32.SystemImageListLarge || !lists.TryGetValue(key, out list))
				return 0;
			lists.Remove(key);
		}
		list.Images.Dispose();
		return 1;
	}

	public static _IMAGELIST* ImageList_Duplicate(_IMAGELIST* p0)
	{
		List list = Find(p0);
		if (list == null)
			return null;
		var images = new ImageList { ColorDepth = list.Images.ColorDepth, ImageSize = list.Images.ImageSize };
		foreach (Image image in list.Images.Images)
			images.Images.Add((Image)image.Clone());
		return Add(images, list);
	}

	public static int ImageList_Add(_IMAGELIST* p0, HBITMAP__* p1, HBITMAP__* p2)
	{
		Bitmap image = Gdi32.BitmapOf(p1), mask = p2 == null ? null : Gdi32.BitmapOf(p2);
		if (image != null && mask != null)
		{
			image = new Bitmap(image);
			for (int y = 0; y < Math.Min(image.Height, mask.Height); y++)
				for (int x = 0; x < Math.Min(image.Width, mask.Width); x++)
					if (mask.GetPixel(x, y).GetBrightness() > 0.5f)
						image.SetPixel(x, y, Color.Transparent);
		}
		return AddStrip(Find(p0), image);
	}

	public static int ImageList_AddMasked(_IMAGELIST* p0, HBITMAP__* p1, uint p2)
	{
		Bitmap image = Gdi32.BitmapOf(p1);
		if (image != null)
		{
			// The colour is made transparent on a copy, so the caller's bitmap keeps its pixels,
			// whereas comctl32 turns the masked pixels of the source black.
			image = new Bitmap(image);
			image.MakeTransparent(ColorTranslator.FromWin32((int)p2));
		}
		return AddStrip(Find(p0), image);
	}

	public static int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2)
	{
		List list = Find(p0);
		Icon icon = Gdi32.IconOf(p2);
		if (list == null || icon == null || p1 < -1 || p1 >= list.Images.Images.Count)
			return -1;
		Size size = list.Images.ImageSize;
		var image = new Bitmap(size.Width, size.Height);
		using (Graphics g = Graphics.FromImage(image))
			g.DrawIcon(icon, new Rectangle(Point.Empty, size));
		if (p1 == -1)
		{
			list.Images.Images.Add(image);
			return list.Images.Images.Count - 1;
		}
		list.Images.Images[p1] = image;
		return p1;
	}

	public static int ImageList_GetImageCount(_IMAGELIST* p0)
	{
		List list = Find(p0);
		return list == null ? 0 : list.Images.Images.Count;
	}

	public static int ImageList_SetImageCount(_IMAGELIST* p0, uint p1)
	{
		List list = Find(p0);
		if (list == null)
			return 0;
		ImageList.ImageCollection images = list.Images.Images;
		while (images.Count > p1)
			images.RemoveAt(images.Count - 1);
		while (images.Count < p1)
			images.Add(new Bitmap(list.Images.ImageSize.Width, list.Images.ImageSize.Height));
		return 1;
	}

	public static HICON__* ImageList_GetIcon(_IMAGELIST* p0, int p1, uint p2)
	{
		List list = Find(p0);
		if (list == null || p1 < 0 || p1 >= list.Images.Images.Count)
			return null;
		// The draw flags (p2) are ignored here, an overlay among them, whereas comctl32 applies
		// them to the icon it makes.
		return (HICON__*)Gdi32.NewHandle(Icon.FromHandle(((Bitmap)list.Images.Images[p1]).GetHicon()));
	}

	public static int ImageList_SetOverlayImage(_IMAGELIST* p0, int p1, int p2)
	{
		List list = Find(p0);
		if (list == null || p2 < 1 || p2 > 15 || p1 < -1 || p1 >= list.Images.Images.Count)
			return 0;
		list.Overlays[p2] = p1;
		return 1;
	}

	// The image that overlay (1-15) names in the list (ImageList_SetOverlayImage), or -1.
	public static int OverlayImage(_IMAGELIST* h, int overlay)
	{
		List list = Find(h);
		return list == null || overlay < 1 || overlay > 15 ? -1 : list.Overlays[overlay];
	}

	public static uint ImageList_SetBkColor(_IMAGELIST* p0, uint p1)
	{
		List list = Find(p0);
		if (list == null)
			return CLR_NONE;
		// The colour is only stored and nothing in this stub draws with it, whereas comctl32 fills
		// the image background with it when drawing.
		uint previous = list.BkColor;
		list.BkColor = p1;
		return previous;
	}

}
