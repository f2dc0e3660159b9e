using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace GalleNia.ShComboBoxControl
{
	[LicenseProvider(typeof(SSLicenseProvider))]
	public class ShComboBox : Control
	{
		private License license = null;

		//The native CShComboBoxEx
		internal unsafe CShComboBoxEx* combo;

		//Links to the FileView and the FolderView, and their SetPIDL
		internal Control fileView;
		internal Control folderView;
		internal MethodInfo fileMethod;
		internal MethodInfo folderMethod;

		/// <summary>
		/// Validation runs before the internal constructor, so a failed check throws before any
		/// native combo is allocated.
		/// </summary>
		public ShComboBox() : this(LicenseManager.Validate(typeof(ShComboBox), null))
		{
		}
		internal unsafe ShComboBox(License license)
		{
			this.license = license;
			// The native combo lives from construction, before any window exists, and is freed
			// only in Dispose.
			combo = Module.ConstructShComboBoxEx((CShComboBoxEx*)Module.@new((uint)sizeof(CShComboBoxEx)));
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassName = "ComboBoxEx32";
				return cp;
			}
		}
		protected override unsafe void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The back link is set before Init so that selections handled from then on can reach
			// FireFolderChanged.
			Module.SetShComboBox(&combo->m_Control, this);
			Module.Init(combo, (HWND__*)Handle.ToPointer());
		}
		//The folder picked or typed in the combo: the linked controls move there
		internal void FireFolderChanged(int pidl)
		{
			object[] args = new object[] { pidl };
			if (fileView != null)
				fileMethod.Invoke(fileView, args);
			if (folderView != null)
				folderMethod.Invoke(folderView, args);
		}
		//Called by the linked FileView and FolderView: shows the folder they moved to, without calling them back
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void SetUShB(int pidl)
		{
			// The PIDL is copied because SetCurrentFolder takes over what it gets. False keeps the
			// linked views from being called back into a loop.
			Module.SetCurrentFolder(combo, Module.ConcatPidls(null, (_ITEMIDLIST*)pidl), false);
		}
		//Links a FileView or FolderView both ways: it calls this combo's SetUShB, this combo its SetPIDL
		MethodInfo Link(Control control)
		{
			if (control == null)
				return null;
			// Both methods are found by name, so any control with public SetSLink and SetPIDL can
			// be linked.
			control.GetType().GetMethod("SetSLink").Invoke(control, new object[] { this });
			return control.GetType().GetMethod("SetPIDL");
		}
		[Description("Gets/Sets the FileView control which is associated with this ShComboBox"), DefaultValue(null)]
		public Control FileView
		{
			set
			{
				fileView = value;
				fileMethod = Link(value);
			}
			get
			{
				return fileView;
			}
		}
		[Description("Gets/Sets the FolderView control which is associated with this ShComboBox"), DefaultValue(null)]
		public Control FolderView
		{
			set
			{
				folderView = value;
				folderMethod = Link(value);
			}
			get
			{
				return folderView;
			}
		}
		protected override unsafe void Dispose(bool disposing)
		{
			// The native part is freed on both paths, and nulling combo makes a second Dispose
			// free nothing.
			base.Dispose(disposing);
			if (combo != null)
			{
				Module.DestroyShComboBoxEx(combo);
				Module.delete(combo);
				combo = null;
			}
			// The license is a managed object, so it is released only when disposing.
			if (disposing && license != null)
			{
				license.Dispose();
				license = null;
			}
		}
	}
}
