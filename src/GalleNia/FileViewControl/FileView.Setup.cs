using System.ComponentModel;

namespace GalleNia.FileViewControl
{
	// The constructors of FileView and its Dispose: the native CFolderList lives from one to the other.
	public partial class FileView
	{
		/// <summary>
		/// Validate throws when no license is granted, so no native list is ever allocated.
		/// </summary>
		public FileView() : this(LicenseManager.Validate(typeof(FileView), null))
		{
		}
		internal unsafe FileView(License license)
		{
			this.license = license;
			list = Module.ConstructFolderList((CFolderList*)Module.@new((uint)sizeof(CFolderList)));
			utilities = new Utilities();
		}
		protected override unsafe void Dispose(bool disposing)
		{
			// The base call runs first, so the window is torn down while the native list is still
			// alive.
			base.Dispose(disposing);
			if (list != null)
			{
				Module.DestructFolderList(list);
				Module.delete(list);
				// Nulled so a second Dispose skips the native free.
				list = null;
			}
			// The license is a managed object, so it is released only when disposing; the native
			// list is freed on both paths.
			if (disposing && license != null)
			{
				license.Dispose();
				license = null;
			}
		}
	}
}
