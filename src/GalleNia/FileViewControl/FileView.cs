using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using HWND = HWND__;
using HBITMAP = HBITMAP__;
using HICON = HICON__;

namespace GalleNia.FileViewControl
{
	
/// <summary>
/// Represents a customized ListView control that displays a list of standard icons supplied by the system.
/// </summary>
	[Description("GalleNia FileView.Net Control")]
	[Designer(typeof(FileViewDesigner))]
	[LicenseProvider(typeof(SSLicenseProvider))]
	[DefaultEvent("AfterSelectionChange")]
	public partial class FileView : Control
	{
		private License license = null;
		
		internal unsafe CFolderList* list = null;
		internal Control folderView = null;
		internal Control combo = null;
		internal MethodInfo folderMethod = null;
		internal MethodInfo comboMethod = null;
		internal bool synchronizing = false;
		internal Utilities utilities = null;
		internal bool designMode = false;
		/// <summary>
		/// These Fire methods take native values (item indexes, UTF-16 pointers, COM pointers) and
		/// turn them into managed event args before raising the public event.
		/// </summary>
		internal void FireAfterFillInt()
		{
			raise_AfterFill(this, new EventArgs());
		}
		internal void FireAfterItemAddInt(int	item)
		{
			FileViewEventArgs e = new FileViewEventArgs(new ListItem(this,item));
			raise_AfterItemAdd(this, e);
		}
		internal void FireAfterSelectionChangeInt(int	item)
		{
			FileViewEventArgs e = new FileViewEventArgs(new ListItem(this,item));
			raise_AfterSelectionChange(this, e);
		}
		internal void FireBackgroundRightClickInt(int _x,int _y)
		{
			BackgroundClickedEventArgs e = new BackgroundClickedEventArgs(_x,_y);
			raise_BackgroundRightClick(this, e);
		}
		internal unsafe bool FireBeforeColumnAddInt(ushort* _name, bool _extended)
		{
			// The native column name is copied into a managed string before the handler sees it.
			// The _extended flag is passed through unchanged.
			ColumnAddEventArgs e = new ColumnAddEventArgs(Marshal.PtrToStringUni((System.IntPtr)_name),_extended);
			raise_BeforeColumnAdd(this, e);
			return e.Cancel;
		}
		internal void FireBeforeFillInt()
		{
			raise_BeforeFill(this, new EventArgs());
		}
		internal void FireBeforeItemDeleteInt(int	item)
		{
			FileViewEventArgs e = new FileViewEventArgs(new ListItem(this,item));
			raise_BeforeItemDelete(this, e);
		}
		/// <summary>
		/// Every Fire method that returns bool hands the handler's Cancel back to the native
		/// caller. What a cancel then prevents is up to that caller.
		/// </summary>
		internal bool FireBeforeSelectionChangeInt(int	item)
		{
			FileViewCancelEventArgs e = new FileViewCancelEventArgs(new ListItem(this,item));
			raise_BeforeSelectionChange(this, e);
			return e.Cancel;
		}
		internal bool FireBeforeLabelEditInt(int _item)
		{
			// No new label exists before the edit starts, so the text is empty. CancelEdit goes
			// back to the native caller.
			ItemLabelEditEventArgs e = new ItemLabelEditEventArgs(new ListItem(this,_item),"");
			raise_BeforeLabelEdit(this, e);
			return e.CancelEdit;
		}
		internal unsafe bool FireAfterLabelEditInt(ushort* _label, int _item)
		{
			ItemLabelEditEventArgs e;
			string labelText;
			// A null label pointer marks an edit that ended with no new text. Handlers then get an
			// empty string and the flag below set to true.
			if ((IntPtr)_label != IntPtr.Zero)
				labelText = Marshal.PtrToStringUni((System.IntPtr)_label);
			else
				labelText = "";
			// The third argument is true exactly when the native label pointer was null.
			e = new ItemLabelEditEventArgs(new ListItem(this,_item),labelText,((IntPtr)_label == IntPtr.Zero));
			raise_AfterLabelEdit(this, e);
			return e.CancelEdit;
		}
		internal bool FireItemCheckingInt(int	item)
		{
			FileViewCancelEventArgs e = new FileViewCancelEventArgs(new ListItem(this,item));
			raise_ItemChecking(this, e);
			return e.Cancel;
		}
		internal void FireItemClickInt(int	item)
		{
			FileViewEventArgs e = new FileViewEventArgs(new ListItem(this,item));
			raise_ItemClick(this, e);
		}
		internal bool FireItemDblClickInt(int	item)
		{
			FileViewCancelEventArgs e = new FileViewCancelEventArgs(new ListItem(this,item));
			raise_ItemDblClick(this, e);
			return e.Cancel;
		}
		internal bool FireItemRightClickInt(int	item)
		{
			FileViewCancelEventArgs e = new FileViewCancelEventArgs(new ListItem(this,item));
			raise_ItemRightClick(this, e);
			return e.Cancel;
		}
		/// <summary>
		/// The handler's Comparison value is returned to the native sort as the result for this
		/// pair of items.
		/// </summary>
		internal int FireCompareItemsInt(int	item1, int item2)
		{
			CompareItemsEventArgs e = new CompareItemsEventArgs(new ListItem(this,item1),new ListItem(this,item2));
			raise_CompareItems(this, e);
			return e.Comparison;
		}
		internal unsafe void FireContextMenuHintInt(ushort* hint)
		{
			// The hint text is copied from the native UTF-16 pointer into a managed string.
			ContextMenuHintEventArgs	e = new ContextMenuHintEventArgs(Marshal.PtrToStringUni((System.IntPtr)hint));
			raise_ContextMenuHint(this, e);
		}
		internal unsafe void FireCurrentFolderChangedInt()
		{
			// The event is raised in every case, but the linked controls are told of the new
			// folder only while synchronizing is false.
			raise_CurrentFolderChanged(this, new EventArgs());
			if (!synchronizing && folderView != null)
			{
				// The single argument is the native pointer to the current folder's ID, passed by
				// reflection to the SetPIDL method found in SetFLink.
				object[]	_pidl = new object[1];
				_pidl[0] = list->m_currentLFolderID;
				folderMethod.Invoke(folderView,_pidl);
			}
			if (!synchronizing && combo != null)
			{
				// The same pointer goes to the other linked control through the SetUShB method
				// found in SetSLink.
				object[]	_pidl = new object[1];
				_pidl[0] = list->m_currentLFolderID;
				comboMethod.Invoke(combo,_pidl);
			}
		}
		internal void FireMouseDownInt(int	iButton, int iX, int iY)
		{
			// Native button codes are cast straight to MouseButtons, with a click count of 1 and a
			// wheel delta of 0. Going through OnMouseDown raises the control's own MouseDown
			// event.
			MouseEventArgs e = new MouseEventArgs((MouseButtons)iButton,1, iX, iY, 0);
			OnMouseDown(e);
		}
		internal void FireMouseUpInt(int	iButton, int iX, int iY)
		{
			MouseEventArgs e = new MouseEventArgs((MouseButtons)iButton,1, iX, iY, 0);
			OnMouseUp(e);
		}
		internal void FireClickInt()
		{
			// Routes the native click through OnClick, so the control's own Click event fires.
			OnClick(System.EventArgs.Empty);
		}
		internal unsafe bool FirePopupContextMenuInt(HMENU* menu,bool backgroundMenu)
		{
			// The native menu is wrapped with no parent menu and given the native list. Handlers
			// can therefore work with the menu before it appears, and the Cancel they set is
			// returned.
			ShellContextMenu scMenu = new ShellContextMenu(menu,(ShellContextMenu)null);
			scMenu.list = this.list;
			PopupContextMenuEventArgs e = new PopupContextMenuEventArgs(scMenu,backgroundMenu);
			raise_PopupContextMenu(this, e);
			return e.Cancel;
		}
		internal unsafe void FireGetInfoTip(int	item,ATL.CString* infotip)
		{
			ListItem listItem = new ListItem(this,item);
			// The CString's first field is read as the pointer to its characters, and that text is
			// shown to the handler as the default tip.
			GetInfoTipEventArgs e = new GetInfoTipEventArgs(listItem,Marshal.PtrToStringUni(new System.IntPtr(*(int*)infotip)));
			raise_GetInfoTip(this, e);
			// Whatever the handler leaves in InfoTip replaces the native string. The temporary
			// co-task copy is freed as soon as the assign returns, so the native side must not
			// keep this pointer.
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(e.InfoTip);
			ushort *ptr = (ushort *)strPtr.ToPointer();
			Module.AssignSimpleString((ATL.CSimpleString*)infotip,ptr);
			Marshal.FreeCoTaskMem(strPtr);
		}
		internal unsafe bool FireFileViewDragStart(COleDataSource* src, uint* effects,int keyState)
		{
			// The source side is set and the drop-side object is null. The effects are read from
			// the native pointer, and after the handler runs its Effects are written back, so it
			// can change what the drag allows.
			FileViewDragStartEventArgs e = new FileViewDragStartEventArgs(
				new FIVDataObject(this.list, src, 0), (DragDropEffects)(*(int*)effects),keyState);
			raise_FileViewDragStart(this, e);
			*(int*)effects = (int)e.Effects;
			return e.Cancel;
		}
		internal unsafe void FireFileViewDragOver(COleDataObject* dataObject, uint* effects, int keyState, int x, int y,int item)
		{
			ListItem listItem = null;
			// -1 means no item is under the cursor, and the handler then gets a null ListItem.
			if (item != -1)
				listItem = new ListItem(this,item);
			FileViewDragOverEventArgs	e = new FileViewDragOverEventArgs(new FIVDataObject(this.list, 0, dataObject), 
				(DragDropEffects)(*(int*)effects), keyState, x, y,listItem);
			// After the handler returns, its Effects are written back through the pointer for the
			// native drop target.
			raise_FileViewDragOver(this,e);
			*(int*)effects = (int)e.Effects;
		}
		internal unsafe bool FireFileViewDragDrop(COleDataObject* dataObject, uint* effects, int keyState, int x, int y,int item)
		{
			ListItem listItem = null;
			if (item != -1)
				listItem = new ListItem(this,item);
			FileViewDragDropEventArgs	e = new FileViewDragDropEventArgs(new FIVDataObject(this.list, 0, dataObject), 
				(DragDropEffects)(*(int*)effects), keyState, x, y,listItem);
			// Here the handler's Effect is written back. The return value tells the native caller
			// whether to still run the shell's own drop.
			raise_FileViewDragDrop(this,e);
			*(int*)effects = (int)e.Effect;
			return e.DoDefaultShellDropAction;
		}
		internal void FireHeaderRightClick(int	headerArea,int	columnIndex,int x,int y)
		{
			// The header area arrives as a native int and is cast to HeaderAreas. The column index
			// and coordinates pass through unchanged.
			HeaderRightClickEventArgs e = new HeaderRightClickEventArgs((HeaderAreas)headerArea,columnIndex,x,y);
			raise_HeaderRightClick(this,e);
		}
		internal bool FireBeforeShellCommandExecuteInt()
		{
			BeforeShellCommandExecuteEventArgs e = new BeforeShellCommandExecuteEventArgs();
			raise_BeforeShellCommandExecute(this, e);
			return e.Cancel;
		}
		internal void FireCustomContextMenuItemSelectInt(int index)
		{
			raise_CustomContextMenuItemSelect(this, new CustomContextMenuItemSelectEventArgs(index));
		}
		protected override Size DefaultSize 
		{
			get
			{
				// Size used when no size has been set, for example when the control is dropped on
				// a form.
				return new Size(200, 200);
			}
		}
		/// <summary>
		/// <para>
		/// Overridable method called when a FileView window is constructed. FileView first calls the base CreateParams property to 
		/// get the window style parameters. It then customizes the parameters for the window by overriding the className.
		/// </para>
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Windows creates the common-controls list view class for this handle, and the
				// native list works on that window from OnHandleCreated on.
				cp.ClassName = "SysListView32";
				return cp;
			}
		}
		/// <summary>
		/// <para>
		/// Overridable method called when a FileView window is constructed and displayed. Attaches the native list to the window
		/// and starts automatic updates when they are enabled.
		/// </para>
		/// </summary>
		/// <param name="e">Parameter _e_ is a standard EventArgs parameter used in all .NET class method</param>
		protected unsafe override void OnHandleCreated(EventArgs e)
		{
			// Each handle creation expects a native list with no window attached yet.
			Debug.Assert((IntPtr)Module.WndGetSafeHwnd((CWnd*)list) == IntPtr.Zero);
			HWND* hWnd = (HWND*)this.Handle.ToPointer();
			// The native list is given its reference back to this control before Init attaches it
			// to the new window.
			Module.SetFileView(&list->m_thisPointerHolder,this);
			Module.Init(list,hWnd);
			// Shell change updates start only at run time. In the designer the stored AutoUpdate
			// flag is kept but not acted on.
			if ((!this.DesignMode) && list->m_autoUpdate)
				Module.SetAutoUpdate(list,true);
			// The base call comes last, so HandleCreated subscribers see a list already attached
			// to the window.
			base.OnHandleCreated(e);

		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetFLink(Control c)
		{
			// The method is looked up by name on the control's runtime type. Passing null unlinks,
			// and FireCurrentFolderChanged then skips this control.
			folderView = c;
			if (c != null)
			{
				Type folderViewType = c.GetType();
				folderMethod = folderViewType.GetMethod("SetPIDL");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetSLink(Control c)
		{
			// Same pattern as SetFLink, looking up SetUShB. Null unlinks.
			combo = c;
			if (c != null)
			{
				Type comboType = c.GetType();
				comboMethod = comboType.GetMethod("SetUShB");
			}
		}
		/// <summary>
		/// <para>
		/// This value determines background color of a FileView control.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets the background color of FileView")]
		public override unsafe Color BackColor
		{
			get 
			{
				// Colors are kept as Win32 COLORREF values in the native list, so reads work even
				// before a window exists.
				return ColorTranslator.FromWin32((int)list->m_backColor);
			}
			set 
			{
				uint _clr = (uint)ColorTranslator.ToWin32(value);
				list->m_backColor = _clr;
				// Before a window exists, only the stored value changes. With a window, the area
				// is invalidated with erase and then the list's background color is set.
				if (list->m_hWnd != 0)
				{
					Module.InvalidateRect(list->m_hWnd,0,1);
					Module.ListCtrlSetBkColor((CListCtrl*)list,_clr);
				}

			}
		}
		/// <summary>
		/// <para>
		/// Indicates whether the <seealso cref="BackColor"/> property should be persisted.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe bool ShouldSerializeBackColor()
		{
			// The designer persists the color only when this returns true, that is, when the
			// stored value differs from the system color the native side returns for index 0x05.
			if (list->m_backColor != Module.GetSysColor(0x05))
				return true;
			else
				return false;
		}
		/// <summary>
		/// <para>
		/// Resets the <seealso cref="BackColor"/> property to its default settings.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetBackColor()
		{
			// Reset goes through the setter, so a live window is repainted too.
			this.BackColor = SystemColors.Window;
		}
		/// <summary>
		/// <para>
		/// This value determines foreground color of a FileView control.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets the item text color")]
		public override unsafe Color ForeColor
		{
			get 
			{

				return ColorTranslator.FromWin32((int)list->m_foreColor);
			}
			set 
			{
				uint _clr = (uint)ColorTranslator.ToWin32(value);
				list->m_foreColor = _clr;
				// Same order as BackColor: the field is stored first, and the window is touched
				// only once it exists.
				if (list->m_hWnd != 0)
				{
					Module.InvalidateRect(list->m_hWnd,0,1);
					Module.SetTextColor((CListCtrl*)list,_clr);
				}

			}
		}
		/// <summary>
		/// <para>
		/// Indicates whether the <seealso cref="ForeColor"/> property should be persisted.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe bool ShouldSerializeForeColor()
		{
			// The color is persisted only when it differs from the system color returned for index
			// 0x08.
			if (list->m_foreColor != Module.GetSysColor(0x08))
				return true;
			else
				return false;
		}
		/// <summary>
		/// <para>
		/// Resets the <seealso cref="ForeColor"/> property to its default settings.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetForeColor()
		{
			// Reset goes through the setter, so a live window is updated too.
			this.ForeColor = SystemColors.WindowText;
		}

		/// <summary>
		/// <para>
		/// Gets/Sets whether gridlines are drawn in report view or not.	
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether gridlines are shown in report view")]
		[DefaultValue(false)]
		public unsafe bool ShowGridLines
		{
			get 
			{
				return list->m_showGridlines;
			}
			set 
			{
				list->m_showGridlines = value;
				// LVM_SETEXTENDEDLISTVIEWSTYLE takes a mask in wParam, so only the gridline bit
				// changes. An lParam of 1 equals that bit.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x01/*LVS_EX_GRIDLINES*/, ((value == true) ? 1 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether checkboxes are displayed next to each item in FileView. Setting it to _true_
		/// will cause checkboxes to be displayed automatically. If you have the default checkboxes all you
		/// need to do is to set this value to _true_.
		/// </para>
		/// </summary>
		/// <seealso cref="SetCheckBoxBitmaps"/>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether check boxes are shown next to each item")]
		[DefaultValue(false)]
		public unsafe bool ShowCheckBoxes
		{
			get 
			{
				return list->m_showItemCheckBoxes;
			}
			set 
			{
				list->m_showItemCheckBoxes = value;
				// With a window present, the change is applied through SetCheckBoxBitmaps with no
				// custom strip: a null bitmap, width 0 and color 0.
				if (list->m_hWnd != 0)
					Module.SetCheckBoxBitmaps(list,null,0,0);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether a whole item can be selected only if clicked anywhere over it.		
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether an item can be selected by clicking on any position in its row in report view")]
		[DefaultValue(false)]
		public unsafe bool FullRowSelect
		{
			get 
			{
				return list->m_showItemFullRowSelect;
			}
			set 
			{
				list->m_showItemFullRowSelect = value;
				// Mask and value are the same bit, so 0 clears it and 0x20 sets it without
				// touching the other extended styles.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x20/*LVS_EX_FULLROWSELECT*/, ((value == true) ? 0x20 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether an item can be selected by hovering the mouse over it.		
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether an item can be selected by simple hovering the mouse over it")]
		[DefaultValue(false)]
		public unsafe bool TrackSelect
		{
			get 
			{
				return list->m_allowTrackItemSelection;
			}
			set 
			{
				list->m_allowTrackItemSelection = value;
				// Same mask-and-value pattern for the track-select bit.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/,0x0008/*LVS_EX_TRACKSELECT*/,((value == true)?0x0008:0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether the text of the item under the mouse cursor gets underlined. This is normally used
		/// when _TrackSelect_ is set to _true_ and has the same effect as setting the font of the text to underline.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether the text of an item under the mouse cursor is underlined")]
		[DefaultValue(false)]
		public unsafe bool HotTracking
		{
			get 
			{
				return list->m_showHotTrackUnderline;
			}
			set 
			{
				list->m_showHotTrackUnderline = value;
				// Same mask-and-value pattern for the hot-underline bit.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 64/*LVS_EX_UNDERLINEHOT*/, ((value == true) ? 64 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets one of the viewstyles used by FileView: icon,list,report or smallicon.
		/// </para>
		/// </summary>
		/// <seealso cref="ViewStyles"/>
		[Category("FileView Properties")]
		[Description("Gets/Sets the current viewstyle(icon,list,report or smallicon) of FileView")]
		[DefaultValue(ViewStyles.Icon)]
		public unsafe ViewStyles ViewStyle
		{
			get 
			{
				return (ViewStyles)list->m_viewStyle;
			}
			set 
			{
				// The native call both stores and applies the style. No window check is made here.
				Module.SetViewStyle(list,(int)value);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether double-clicking on a file initiates its opening or not.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether double-clicking on a file opens it")]
		[DefaultValue(true)]
		public unsafe bool AllowFileExecution
		{
			get 
			{
				return list->m_allowExecution;
			}
			set 
			{
				list->m_allowExecution = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether double-clicking on a folder causes the folder to be "entered" and display its contents.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether double-clicking on a folder shows the contents of that folder")]
		[DefaultValue(true)]
		public unsafe bool AllowDiveIntoFolders
		{
			get 
			{
				return list->m_allowEntering;
			}
			set 
			{
				list->m_allowEntering = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether more than one item can be selected at a time.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether more than one item can be selected")]
		[DefaultValue(true)]
		public unsafe bool AllowMultipleSelection
		{
			get 
			{
				return list->m_allowMultipleSelection;
			}
			set 
			{
				list->m_allowMultipleSelection = value;
				// Style bit 0x04 is removed when multiple selection is allowed and added when it
				// is not, the opposite sense of the flag.
				if (list->m_hWnd != 0)
					Module.WndModifyStyle((CWnd*)list,(uint)(value?0x04:0x00)/*remove*/,(uint)(value?0x00:0x04)/*add*/,0);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether _shell_ contextmenus are shown when the user right-clicks on items.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether shell contextmenus are show when the user right-clicks on items")]
		[DefaultValue(true)]
		public unsafe bool ShowContextMenus
		{
			get 
			{
				return list->m_itemContextMenus;
			}
			set 
			{
				list->m_itemContextMenus = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether virtual/special folders like _Desktop_,_Network Neighborhood_,etc are displayed in FileView.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether special(virtual) folders like Control Panel are shown")]
		[DefaultValue(true)]
		public unsafe bool ShowSpecialFolders
		{
			get 
			{
				return list->m_showSpecialFolders;
			}
			set 
			{
				// Filter flags change which items are listed, so the view is reloaded rather than
				// restyled, and only once a window exists.
				list->m_showSpecialFolders = value;
				if (list->m_hWnd != 0)
					Module.RefreshView(list);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether hidden items are displayed in FileView.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether hidden items are shown by FileView")]
		[DefaultValue(true)]
		public unsafe bool ShowHiddenItems
		{
			get 
			{
				return list->m_showHiddenItems;
			}
			set 
			{
				list->m_showHiddenItems = value;
				if (list->m_hWnd != 0)
					Module.RefreshView(list);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether folders are displayed in FileView.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether folders are shown by FileView")]
		[DefaultValue(true)]
		public unsafe bool ShowFolders
		{
			get 
			{
				return list->m_showFolders;
			}
			set 
			{
				list->m_showFolders = value;
				if (list->m_hWnd != 0)
					Module.RefreshView(list);
			}
		}
		/// <summary>
		/// <para>
		/// Gets the number of items displayed in FileView.
		/// </para>
		/// </summary>
		[Description("Returns the number of items in FileView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe int ItemCount
		{
			get
			{
				// Asks the native list control for its count, so this reflects the window's
				// current items.
				return Module.GetItemCount((CListCtrl*)list);
			}
		}
		/// <summary>
		/// <para>
		/// Gets the number of selected items in FileView.
		/// </para>
		/// </summary>
		[Description("Returns the number of selected items in FileView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe int SelectedCount
		{
			get
			{
				return (int)Module.GetSelectedCount((CListCtrl*)list);
			}
		}
		/// <summary>
		/// <para>
		/// Sets the currently viewed folder.
		/// </para>
		/// </summary>
		[Description("Gets/Sets the full path of the folder which FileView is currently displaying")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe string CurrentFolder
		{
			set 
			{
				// The path is copied into co-task memory for the native call and freed right after
				// it returns. The property has no getter.
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(value);
				ushort* ptr = (ushort*)strPtr.ToPointer();
				Module.SetCurrentFolder(list,ptr);
				Marshal.FreeCoTaskMem(strPtr);
			}
		}
		/// <summary>
		/// <para>
		/// Gets the name of the specified column in details mode.
		/// </para>
		/// <seealso cref="GetColumnName"/>
		/// </summary>
		[Description("Gets the name of a column in details mode")]
		public string GetColumnName(string ColumnName,int ColumnIndex)
		{
			return get_ColumnName(ColumnName,ColumnIndex);
		}
		/// <summary>
		/// <para>
		/// Sets the name of a column in details mode.
		/// </para>
		/// <seealso cref="SetColumnName"/>
		/// </summary>
		[Description("Sets the name of a column in details mode")]
		public void SetColumnName(string ColumnName,int ColumnIndex,string NewName)
		{
			set_ColumnName(ColumnName,ColumnIndex,NewName);
		}
		/// <summary>
		/// <para>
		/// Sets the name of the specified column in details mode.
		/// </para>
		/// <seealso cref="set_ColumnName"/>
		/// </summary>
		public unsafe void set_ColumnName(string ColumnName,int ColumnIndex,string NewName)
		{
			// Both strings are copied into co-task memory and freed only after the native call
			// returns. The column is identified by both name and index.
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			IntPtr strPtr2 = Marshal.StringToCoTaskMemUni(NewName);
			ushort* ptr2 = (ushort*)strPtr2.ToPointer();
			Module.SetColumnName(list,ptr,ColumnIndex,ptr2);
			Marshal.FreeCoTaskMem(strPtr);
			Marshal.FreeCoTaskMem(strPtr2);
		}
		/// <summary>
		/// <para>
		/// Gets the text justification style of a column in details mode.
		/// </para>
		/// <seealso cref="GetColumnTextJustification"/>
		/// </summary>
		[Description("Gets the text justification style of a column in details mode")]
		public ColumnTextJustificationStyles GetColumnTextJustification(string ColumnName,int ColumnIndex)
		{
			return get_ColumnTextJustification(ColumnName,ColumnIndex);
		}
		/// <summary>
		/// <para>
		/// Sets the text justification style of a column in details mode.
		/// </para>
		/// <seealso cref="SetColumnTextJustification"/>
		/// </summary>
		[Description("Sets the text justification style of a column in details mode")]
		public void SetColumnTextJustification(string ColumnName,int ColumnIndex,ColumnTextJustificationStyles nNewValue)
		{
			set_ColumnTextJustification(ColumnName,ColumnIndex,nNewValue);
		}
		/// <summary>
		/// <para>
		/// Gets the text justification style of the specified column in details mode.
		/// </para>
		/// <seealso cref="get_ColumnTextJustification"/>
		/// </summary>
		public unsafe ColumnTextJustificationStyles get_ColumnTextJustification(string ColumnName,int ColumnIndex)
		{
			// The returned int is cast to ColumnTextJustificationStyles with no range check.
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int ret = Module.GetColumnTextJustification(list,ptr,ColumnIndex);
			Marshal.FreeCoTaskMem(strPtr);
			return (ColumnTextJustificationStyles)ret;
		}
		/// <summary>
		/// <para>
		/// Sets the text justification style of the specified column in details mode.
		/// </para>
		/// <seealso cref="set_ColumnTextJustification"/>
		/// </summary>
		public unsafe void set_ColumnTextJustification(string ColumnName,int ColumnIndex,ColumnTextJustificationStyles nNewValue)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			Module.SetColumnTextJustification(list,ptr,ColumnIndex,(int)nNewValue);
			Marshal.FreeCoTaskMem(strPtr);
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the width of the specified column in details mode
		/// </para>
		/// </summary>
		[Description("Gets/Sets the width of a column in details mode")]
		[IndexerName("ColumnWidth")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe int this[string ColumnName,int ColumnIndex]
		{
			get 
			{
				// The name buffer is freed after the native call, on both the get and set paths.
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
				ushort* ptr = (ushort*)strPtr.ToPointer();
				int ret =  Module.GetColumnWidth(list,ptr,ColumnIndex);
				Marshal.FreeCoTaskMem(strPtr);
				return ret;
			}
			set 
			{
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
				ushort *ptr = (ushort*)strPtr.ToPointer();
				Module.SetColumnWidth(list,ptr,ColumnIndex,value);
				Marshal.FreeCoTaskMem(strPtr);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether changes to the shell namespace should update FileView automatically.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether changes made to the shell's namespace are automatically reflected in FileView")]
		[DefaultValue(true)]
		public unsafe bool AutoUpdate
		{
			get 
			{
				return list->m_autoUpdate;
			}
			set 
			{
				list->m_autoUpdate = value;
				// Unlike most setters, this one is not gated on a window, only on design mode.
				// OnHandleCreated starts updates again from the stored flag.
				if (!this.DesignMode)
					Module.SetAutoUpdate(list,value);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether the flat scrollbar theme is used.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether scroll bars are drawn using a flat style")]
		[DefaultValue(false)]
		public unsafe bool FlatScrollBar
		{
			get 
			{
				return list->m_useFlatScrollbar;
			}
			set 
			{
				list->m_useFlatScrollbar = value;
				// Same mask-and-value pattern for the flat-scrollbar bit.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x100/*LVS_EX_FLATSB*/, ((value == true) ? 0x100 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the fully qualified PIDL of the folder currently viewed.
		/// </para>
		/// </summary>
		/// <seealso cref="PIDL"/>
		[Description("Specifies the fully qualified PIDL of the folder which FileView is currently displaying")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe PIDL CurrentPIDL
		{
			get 
			{
				// Each read wraps the native current-folder pointer in a new PIDL object.
				PIDL pidl = new PIDL(list->m_currentLFolderID);
				return pidl;
			}
			set 
			{
				// value must not be null. Its lpi is handed to the native list as the folder to
				// show.
				Module.SetCurrentPIDL(list,value.lpi);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether FileView should handle standard keystrokes like Ctrl-C,Ctrl-V,Ctrl-X,etc. automatically.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether standard keystrokes like Ctrl-X,Ctrl-C,etc are handled by FileView like Windows Explorer")]
		[DefaultValue(true)]
		public unsafe bool DefaultKeyHandling
		{
			get 
			{
				return list->m_doDefaultKeyHandling;
			}
			set 
			{
				list->m_doDefaultKeyHandling = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether an item can be renamed.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether items can be renamed")]
		[DefaultValue(true)]
		public unsafe bool AllowItemRenaming
		{
			get 
			{
				return list->m_allowRenaming;
			}
			set 
			{
				list->m_allowRenaming = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether InfoTips are shown at runtime when the mouse is over an item.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether a infotip is shown for an item when the mouse is over it")]
		[DefaultValue(true)]
		public unsafe bool ShowInfoTips
		{
			get 
			{
				return list->m_showInfoTips;
			}
			set 
			{
				list->m_showInfoTips = value;
				// Same mask-and-value pattern for the infotip bit, 1024.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 1024/*LVS_EX_INFOTIP*/, ((value == true) ? 1024 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the pattern to be used for filtering files.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets the currently applied pattern used for filtering files")]
		[DefaultValue("*.*")]
		public unsafe string FilePattern
		{
			get 
			{
				// The CString's first field is taken as the pointer to its characters.
				return Marshal.PtrToStringUni(new System.IntPtr(*(int*)&list->m_filePattern));
			}
			set 
			{
				// All spaces are stripped, so "*.jpg; *.png" is stored as "*.jpg;*.png". A null
				// value throws here before anything changes.
				value = value.Replace(" ",null);
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(value);
				ushort* ptr = (ushort*)strPtr.ToPointer();
				Module.AssignSimpleString((ATL.CSimpleString*)&list->m_filePattern,ptr);
				// The view is refreshed even when no window exists yet, unlike the setters that
				// check m_hWnd.
				Module.RefreshView(list);
				Marshal.FreeCoTaskMem(strPtr);
			}
		}
		/// <summary>
		/// <para>
		/// Returns the window handle of FileView
		/// </para>
		/// </summary>
		[Description("Returns the window handle of FileView")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public unsafe int WindowHandle
		{
			get 
			{
				// 0 until the native list is attached to a window.
				return list->m_hWnd;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether drag-drop operations are allowed or not.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether drag-drop operations are allowed")]
		[DefaultValue(true)]
		public unsafe bool AllowDragDrop
		{
			get 
			{
				return list->m_allowDragDrop;
			}
			set 
			{
				// AllowDragDrop and DragDropSetting always set both fields together. Setting true
				// here resets to All even if a narrower setting was chosen before.
				list->m_dragDropSetting = (value == false) ? (int)DragDropSettings.NoDragDrop : (int)DragDropSettings.All;
				list->m_allowDragDrop = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets the number of columns in details view in FileView.
		/// </para>
		/// </summary>
		[Description("Gets the number of columns in FileView")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public unsafe int ColumnCount
		{
			get 
			{
				return Module.GetColumnCount(list);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the borderstyle to use for FileView Control.
		/// </para>
		/// </summary>
		/// <seealso cref="BorderStyle"/>
		[Category("FileView Properties")]
		[Description("Gets/Sets the borderstyle for FileView Control")]
		[DefaultValue(BorderStyles.Fixed3D)]
		public unsafe BorderStyles BorderStyle
		{
			get 
			{
				return (BorderStyles)list->m_controlBorderStyle;
			}
			set 
			{
				Module.SetBorderStyle(list,(short)value);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether background menus are shown when the user right-clicks on the background.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether the background menu is shown when the user right-clicks on the background")]
		[DefaultValue(true)]
		public unsafe bool ShowBackgroundMenu
		{
			get 
			{
				return list->m_allowBackgroundMenu;
			}
			set 
			{
				list->m_allowBackgroundMenu = value;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether column header dragdrop reordering is allowed in report view.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether column header dragdrop reordering is allowed in report view")]
		[DefaultValue(false)]
		public unsafe bool AllowColumnHeaderDragdrop
		{
			get
			{
				return (list->m_allowHeaderDragDrop != 0);
			}
			set
			{
				// Stored natively as an int, 1 or 0. The getter treats any nonzero value as true.
				list->m_allowHeaderDragDrop = (value == true)?1:0;
				// Same mask-and-value pattern for the header drag-drop bit.
				if (list->m_hWnd != 0)
					Module.SendMessageW(list->m_hWnd, 0x1036/*LVM_SETEXTENDEDLISTVIEWSTYLE*/, 0x0010/*LVS_EX_HEADERDRAGDROP*/, ((value == true) ? 0x0010 : 0));
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets one of the standard column header sort arrow styles.
		/// </para>
		/// </summary>
		/// <seealso cref="HeaderSortArrowImageStyles"/>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether the sort arrow image is shown in column headers in report view")]
		[DefaultValue(HeaderSortArrowImageStyles.NormalSortArrow)]
		public unsafe HeaderSortArrowImageStyles HeaderSortArrowImageStyle
		{
			get 
			{
				return (HeaderSortArrowImageStyles)list->m_headerArrowImageStyle;
			}
			set 
			{
				Module.SetHeaderSortArrowImageStyle(list,(int)value);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the type of drag-drop operations allowed(copy,move or both).
		/// </para>
		/// </summary>
		[Description("Gets/Sets which types of drag-drop operations are allowed")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe DragDropSettings DragDropSetting
		{
			get 
			{
				return (DragDropSettings)list->m_dragDropSetting;
			}
			set 
			{
				list->m_dragDropSetting = (int)value;
				// Every setting except NoDragDrop turns AllowDragDrop on.
				list->m_allowDragDrop = (value == DragDropSettings.NoDragDrop) ? false : true;
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the starting folder to be used by FileView when it is created.
		/// </para>
		/// </summary>
		[Browsable(false)]
		public unsafe PIDL StartingPIDL
		{
			get 
			{
				PIDL pidl =  new PIDL(list->m_startingLFolderID);
				return pidl;
			}
			set 
			{
				// Only the stored ID changes. ResetToStartingFolder reads it later.
				list->m_startingLFolderID = value.lpi;
			}
		}
		/// <summary>
		/// <para>
		/// Indicates whether the <seealso cref="StartingPIDL"/> property should be persisted.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe bool ShouldSerializeStartingPIDL()
		{
			// A zero ID means no starting folder was chosen, so nothing is persisted.
			if (list->m_startingLFolderID == 0)
				return false;
			else
				return true;
		}
		/// <summary>
		/// <para>
		/// Returns <seealso cref="Utilities"/> Object Reference
		/// </para>
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Utilities Utilities
		{
			get 
			{
				return this.utilities;
			}
		}
		// Methods
		/// <summary>
		/// <para>
		/// Browses the contents of the parent folder of the current folder.
		/// </para>
		/// </summary>
		/// <seealso cref="GoUp"/>
		[Description("Browses the contents of the parent folder of the current folder")]
		public unsafe void GoUp()
		{
			Module.GoUp(list);
		}
		/// <summary>
		/// <para>
		/// Allows the user to select a folder which FileView will browse.
		/// <seealso cref="SelectCurrentFolder"/>
		/// </para>
		/// </summary>
		[Description("Allows the user to select a folder which FileView will browse")]
		public unsafe void SelectCurrentFolder()
		{
			Module.SelectCurrentFolder(list,false);
		}
		/// <summary>
		/// <para>
		/// Brings the contents of 'My Desktop' folder into the view.
		/// </para>
		/// <seealso cref="ResetToDesktop"/>
		/// </summary>
		[Description("Causes FileView to display the contents of the Desktop")]
		public unsafe void ResetToDesktop()
		{
			Module.ResetToDesktop(list);
		}
		/// <summary>
		/// <para>
		/// Returns the ListItem at the specified index
		/// </para>
		/// <seealso cref="GetListItem"/>
		/// </summary>
		[Description("Returns the item at the specified index")]
		public unsafe ListItem GetListItem(int Index)
		{
			// Index is 1-based. With 3 items, 1 to 3 map to items 0 to 2, and 0, negatives or 4
			// give null.
			if (Index>0 && Index<=Module.GetItemCount((CListCtrl*)list))
				return new ListItem(this,Index-1);
			return null;
		}
		/// <summary>
		/// <para>
		/// Returns <seealso cref="ListItem"/> Object of first selected item or _null_ if no items are selected.
		/// </para>
		/// <seealso cref="FirstSelectedItem"/>
		/// </summary>
		[Description("Gets the first selected item in FileView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe ListItem FirstSelectedItem
		{
			get 
			{
				// -1 means nothing is selected.
				int index = Module.GetFirstSelected(list);
				if (index==-1)
					return null;
				return new ListItem(this,index);
			}
		}
		/// <summary>
		/// <para>
		/// Returns <seealso cref="ListItem"/> Object of next selected item or _null_ if no more items are selected.
		/// </para>
		/// <seealso cref="NextSelectedItem"/>
		/// </summary>
		[Description("Gets the next selected item in FileView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe ListItem NextSelectedItem
		{
			get 
			{
				// No index is passed in, so the native list supplies where the walk is. -1 ends it
				// with null.
				int index = Module.GetNextSelected(list);
				if (index==-1)
					return null;
				return new ListItem(this,index);
			}
		}
		/// <summary>
		/// <para>
		/// Returns <seealso cref="ListItem"/> Object of focused item or _null_ if no item is focused.
		/// </para>
		/// <seealso cref="FocusedItem"/>
		/// </summary>
		[Description("Gets the focused item in FileView")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe ListItem FocusedItem
		{
			get 
			{
				// A start of -1 searches from the first item. -1 back means no item matched.
				int index = Module.GetNextItem((CListCtrl*)list,-1,1);
				if (index==-1)
					return null;
				return new ListItem(this,index);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether UI dialogs are shown when executing verbs like File Delete, etc.		
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether system UI dialogs are shown or supressed")]
		[DefaultValue(true)]
		public unsafe bool ShowUIDialogs
		{
			get {return list->m_showUIDialogs;}
			set {list->m_showUIDialogs = value;}
		}
		/// <summary>
		/// <para>
		/// Executes a standard file operation on all the selected items in FileView.		
		/// </para>
		/// <para>
		/// <seealso cref="ExecuteCmdForAllSelected"/>
		/// <seealso cref="ExecuteCmdForFolder"/>
		/// </para>
		/// </summary>
		/// <param name="Cmd">Specifies the operation to be performed. It can be one of the following :
		///- 0 = Cut
		///- 1 = Copy
		///- 2 = DefaultOperation
		///- 3 = NewFolder
		///- 4 = None
		///- 5 = OpenWithChooser
		///- 6 = Paste
		///- 7 = Rename
		/// </param>
		[Description("Executes a shell command on all selected items")]
		public unsafe void ExecuteCmdForAllSelected(ShellCommands Cmd)
		{
			Module.ExecuteCmdForAllSelected(list,(int)Cmd);
		}
		/// <summary>
		/// <para>
		/// Executes a standard file operation on the current folder in which FileView is listing files.		
		/// </para>
		/// <para>
		/// <seealso cref="ExecuteCmdForAllSelected"/>
		/// <seealso cref="ExecuteCmdForFolder"/>
		/// </para>
		/// </summary>
		/// <param name="Cmd">Specifies the operation to be performed. It can be one of the following :
		///- 0 = Cut
		///- 1 = Copy
		///- 2 = DefaultOperation
		///- 3 = NewFolder
		///- 4 = None
		///- 5 = OpenWithChooser
		///- 6 = Paste
		///- 7 = Rename
		/// </param>
		[Description("Executes a shell command on the current folder")]
		public unsafe void ExecuteCmdForFolder(ShellCommands Cmd)
		{
			Module.ExecuteCmdForFolder(list,(int)Cmd);
		}
		/// <summary>
		/// <para>
		/// Causes FileView to display the contents of a special folder like My Documents, Control Panel, etc.
		/// folders.
		/// </para>
		/// </summary>
		[Description("Causes FileView to display the contents of one of the many special folders defined by Windows")]
		public unsafe void SetToSpecialFolder(SpecialFolders Folder)
		{
			Module.SetToSpecialFolder(list,(int)Folder);
		}
		[Description("Causes FileView to reload items in the current folder")]
		public unsafe void RefreshView()
		{
			Module.RefreshView(list);
		}
		/// <summary>
		/// <para>
		/// Returns <seealso cref="ListItem"/> Object of item with specified name or _null_ if no item was found.
		/// </para>
		/// <seealso cref="GetItemFromName"/>
		/// </summary>
		[Description("Returns an item with the specified displayName")]
		public unsafe ListItem GetItemFromName(string ItemName)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ItemName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int index = Module.GetItemFromName(list,ptr);
			Marshal.FreeCoTaskMem(strPtr);
			if (index==-1)
				return null;
			return new ListItem(this,index);
		}
		/// <summary>
		/// <para>
		/// Creates a new folder in the namespace of the folder which FileView is currently viewing.
		/// </para>
		/// <seealso cref="CreateNewFolder"/>
		/// </summary>
		[Description("Creates a new folder in the current folder")]
		public unsafe bool CreateNewFolder(bool EditNow)
		{
			// EditNow goes to the native call as 1 or 0.
			return Module.CreateNewFolder(list,EditNow ? 1 : 0);
		}
		/// <summary>
		/// <para>
		/// Creates a new folder in the current folder with the specified name.
		/// </para>
		/// <seealso cref="CreateNewFolderFromName"/>
		/// </summary>
		[Description("Creates a new folder in the current folder with the specified name")]
		public unsafe bool CreateNewFolderFromName(string FolderName)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(FolderName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			bool ret = Module.CreateNewFolderFromName(list,ptr);
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Sorts items in FileView by the specified column(Name,Size,Type,etc) and sort order(ascending,descending).
		/// </para>
		/// <seealso cref="SortByColumn"/>
		/// </summary>
		[Description("Sorts items by the specified column(Name,Size,etc)")]
		public unsafe bool SortByColumn(string ColumnName,int ColumnIndex,SortOrders SortOrder)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(ColumnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			Module.SortByColumn(list,ptr,ColumnIndex,(int)SortOrder);
			Marshal.FreeCoTaskMem(strPtr);
			// Returns true whatever the native sort did.
			return true;
		}
		/// <summary>
		/// <para>
		/// Checks or unchecks all items in the FileView depending on the _CheckType_.
		/// </para>
		/// <seealso cref="CheckItems"/>
		/// </summary>
		[Description("Checks or unchecks all items in FileView")]
		public unsafe void CheckItems(CheckTypes CheckType)
		{
			Module.CheckItems(list,(int)CheckType);
		}
		/// <summary>
		/// <para>
		/// Adds user-defined columns to the viewer.
		/// </para>
		/// <seealso cref="AddCustomColumn"/>
		/// </summary>
		[Description("Adds user-defined columns to the FileView")]
		public unsafe int AddCustomColumn(string Name,ColumnTextJustificationStyles Justification,int Width)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(Name);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int ret = Module.AddCustomColumn(list,ptr,(int)Justification,Width);
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Deletes user-defined columns from the viewer.
		/// </para>
		/// <seealso cref="DeleteCustomColumn"/>
		/// </summary>
		[Description("Deletes user-defined columns from FileView")]
		public unsafe int DeleteCustomColumn(string Name)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(Name);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int ret = Module.DeleteCustomColumn(list,ptr);
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Adds user-defined context menu items to the viewer,which appear at the bottom
		/// of context-sensitive menus.
		/// </para>
		/// <seealso cref="AddCustomContextMenuItem"/>
		/// </summary>
		[Description("Adds a user-defined context menuitem")]
		public unsafe int AddCustomContextMenuItem(string Text,MenuItemStates State)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(Text);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int ret = Module.AddCustomContextMenuItem(list,ptr,(int)State);
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Adds custom items to viewer.
		/// </para>
		/// <seealso cref="AddCustomItem"/>
		/// </summary>
		[Description("Adds a custom item to FileView")]
		public unsafe ListItem AddCustomItem(string DisplayName,int IconIndex)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(DisplayName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int index = Module.AddCustomItem(list,ptr,IconIndex);
			Marshal.FreeCoTaskMem(strPtr);
			return new ListItem(this,index);
		}
		/// <summary>
		/// <para>
		/// Resets the viewer back to the starting folder set at design-time.
		/// </para>
		/// </summary>
		[Description("Resets FileView to display the starting folder set at design-time")]
		public unsafe void ResetToStartingFolder()
		{
			Module.SetCurrentPIDL(list,list->m_startingLFolderID);
		}
		/// <summary>
		/// <para>
		/// Sets a user-defined bitmap as the background picture for FileView.
		/// </para>
		/// <seealso cref="SetBackgroundImage"/>
		/// </summary>
		[Description("Sets the background image to display in FileView")]
		public unsafe bool SetBackgroundImage(string BitmapPath,bool Tile)
		{
			// Without a window, nothing is stored for later and false is returned.
			if (this.IsHandleCreated)
			{
				IntPtr strPtr = Marshal.StringToCoTaskMemUni(BitmapPath);
				ushort* ptr = (ushort*)strPtr.ToPointer();
				// A nonzero SetBkImage result maps to true. The tile flag goes over as 1 or 0, and
				// both offsets as 0.
				bool ret = (Module.SetBkImage((CListCtrl*)list,ptr,Tile==true?1:0,0,0)==0)?false:true;
				Marshal.FreeCoTaskMem(strPtr);
				return ret;
			}
			return false;
		}

		/// <summary>
		/// <para>
		/// Adds a user-defined icon to either the Small or Normal or Thumbnail image lists.
		/// </para>
		/// <seealso cref="FileViewImageLists"/>
		/// </summary>
		[Description("Adds a custom bitmap to the specified imagelist")]
		public unsafe int AddCustomIcon(System.Drawing.Bitmap bitmap,FileViewImageLists imageList)
		{
			if (bitmap == null)
				return -1;
			// GetHbitmap makes a new GDI bitmap owned by this method. It is deleted at the end,
			// whichever list was used.
			HBITMAP* hBitmap = (HBITMAP *)bitmap.GetHbitmap().ToPointer();
			if (hBitmap == null)
				return -1;
			int imageIndex = (-1);
			// An image list value matched by no branch adds nothing and returns -1, still deleting
			// the bitmap.
			if (imageList == FileViewImageLists.Normal)
				imageIndex = Module.ImageList_Add(list->m_normalImageList.ImageList,hBitmap,0);
			else if (imageList == FileViewImageLists.Small)
				imageIndex = Module.ImageList_Add(list->m_smallImageList.ImageList,hBitmap,0);
			else if (imageList == FileViewImageLists.Thumbnail)
				imageIndex = Module.ImageList_Add(list->m_thumbnailImageList.ImageList,hBitmap,0);
			else if (imageList == FileViewImageLists.ThumbnailFramed)
			{
				// The framed thumbnail is a second bitmap made from the first, and it too is
				// deleted once added.
				HBITMAP* framedThumb = Module.CreateFramedThumbnail(list,hBitmap);
				imageIndex = Module.ImageList_Add(list->m_thumbnailImageList.ImageList,framedThumb,0);
				Module.DeleteObject((void*)framedThumb);
			}
			Module.DeleteObject((void*)hBitmap);
			return (imageIndex);
		}
		/// <summary>
		/// <para>
		/// Adds a user-defined icon to either the Small or Normal image lists.
		/// </para>
		/// <seealso cref="FileViewImageLists"/>
		/// </summary>
		[Description("Adds a custom icon to the specified imagelist")]
		public unsafe int AddCustomIcon(System.Drawing.Icon icon,FileViewImageLists imageList)
		{
			// icon must not be null, because every branch reads its Handle.
			int imageIndex = -1;
			if (imageList == FileViewImageLists.Normal)
			{
				// Replacing at index -1 appends the icon. The handle stays owned by the Icon
				// object and is not destroyed here.
				imageIndex = Module.ImageList_ReplaceIcon(list->m_normalImageList.ImageList,(-1),(HICON*)icon.Handle.ToPointer());
			}
			else if (imageList == FileViewImageLists.Small)
			{
				imageIndex = Module.ImageList_ReplaceIcon(list->m_smallImageList.ImageList,(-1),(HICON*)icon.Handle.ToPointer());
			}
			else if (imageList == FileViewImageLists.Thumbnail)
			{
				imageIndex = Module.ImageList_ReplaceIcon(list->m_thumbnailImageList.ImageList,(-1),(HICON*)icon.Handle.ToPointer());
			}
			else if (imageList == FileViewImageLists.ThumbnailFramed)
			{
				HBITMAP* hBitmap = Module.CreateFramedThumbnail(list,(HICON*)icon.Handle.ToPointer());
				imageIndex = Module.ImageList_Add(list->m_thumbnailImageList.ImageList,hBitmap,0);
				Module.DeleteObject((void*)hBitmap);
			}
			else 
			{
				// Any other list value adds a thumbnail built from the icon, masked with the
				// list's current background color. The temporary bitmap is then deleted.
				HBITMAP* hBitmap = Module.CreateThumbnailFromIcon(list,(HICON*)icon.Handle.ToPointer());
				imageIndex = Module.ImageList_AddMasked(list->m_thumbnailImageList.ImageList,hBitmap,Module.GetBkColor((CListCtrl*)list));
				Module.DeleteObject((void*)hBitmap);
			}
			return (imageIndex);
		}
		/// <summary>
		/// <para>
		/// Sets one of the added items as an overlay icon for one of the standard items in FileView
		/// </para>
		/// <seealso cref="SetOverlayIcon"/>
		/// </summary>
		[Description("Sets the icon at the specified index in the specified imagelist as an overlay icon")]
		public unsafe int SetOverlayIcon(int iconIndex,FileViewImageLists imageList)
		{
			if (imageList == FileViewImageLists.Normal)
			{
				// Each image list has its own overlay counter, incremented before use and capped
				// at 15. At 14, this call registers overlay 15 and returns it, and the next call
				// returns -1. The returned number is the overlay index to use, not iconIndex.
				if (list->m_currentOverlayIconIndex == 15)
					return -1;
				list->m_currentOverlayIconIndex = list->m_currentOverlayIconIndex + 1;
				Module.ImageList_SetOverlayImage(list->m_normalImageList.ImageList,iconIndex,list->m_currentOverlayIconIndex);
				return list->m_currentOverlayIconIndex;
			}
			else if (imageList == FileViewImageLists.Small)
			{
				if (list->m_smallCurrentOverlayIconIndex == 15)
					return -1;
				list->m_smallCurrentOverlayIconIndex = list->m_smallCurrentOverlayIconIndex + 1;
				Module.ImageList_SetOverlayImage(list->m_smallImageList.ImageList,iconIndex,list->m_smallCurrentOverlayIconIndex);
				return list->m_smallCurrentOverlayIconIndex;
			}
			else if ((imageList == FileViewImageLists.Thumbnail) || 
				(imageList == FileViewImageLists.ThumbnailFramed) || 
				(imageList == FileViewImageLists.ThumbnailOverlayIcon))
			{
				// The three thumbnail kinds share one image list and therefore one counter.
				if (list->m_thumbnailCurrentOverlayIconIndex == 15)
					return -1;
				list->m_thumbnailCurrentOverlayIconIndex = list->m_thumbnailCurrentOverlayIconIndex + 1;
				Module.ImageList_SetOverlayImage(list->m_thumbnailImageList.ImageList,iconIndex,list->m_thumbnailCurrentOverlayIconIndex);
				return list->m_thumbnailCurrentOverlayIconIndex;
			}
			return -1;
		}
		/// <summary>
		/// <para>
		/// Gets the index of the column by which the items are sorted.
		/// </para>
		/// <seealso cref="GetSortColumnIndex"/>
		/// </summary>
		[Description("Gets the index of the column by which items in FileView are sorted.")]
		public unsafe int GetSortColumnIndex()
		{
			return list->m_sortColumnIndex;
		}
		/// <summary>
		/// <para>
		/// Gets whether the items are sorted in ascending or descending order.
		/// </para>
		/// <seealso cref="GetSortOrder"/>
		/// </summary>
		[Description("Gets whether items in FileView are sorted in ascending or descending order.")]
		public unsafe SortOrders GetSortOrder()
		{
			// Outside Report view, the order is reported as None whatever the stored flag says.
			if (list->m_viewStyle != (int)ViewStyles.Report)
				return SortOrders.None;
			return (list->m_sortDescending == 0)?SortOrders.Ascending:SortOrders.Descending;
		}
		/// <summary>
		/// <para>
		/// Allows (user-defined) custom bitmaps to be used as the bitmap for checkbox checked or unchecked state.
		/// </para>
		/// the order of images in the bitmap is : -
		///	- Checked item with normal state
		///	- Checked item with focused state
		///	- Checked item with hover state
		///	- Unchecked item with normal state
		///	- Unchecked item with focused state
		///	- Unchecked item with hover state
		/// <para>
		/// <seealso cref="SetCheckBoxBitmaps"/>
		/// </para>
		/// </summary>
		[Description("Allows custom bitmaps to be used as the bitmap for check boxes.")]
		public unsafe void SetCheckBoxBitmaps(System.Drawing.Bitmap checkBoxStrip,int checkBoxWidth,System.Drawing.Color transparentColor)
		{
			HBITMAP* hBitmap = null;
			if (checkBoxStrip != null)
				hBitmap = (HBITMAP*)checkBoxStrip.GetHbitmap().ToPointer();

			uint _clr = (uint)ColorTranslator.ToWin32(transparentColor);
			Module.SetCheckBoxBitmaps(list,hBitmap,checkBoxWidth,_clr);
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether zip files are allowed to behave as folders on Windows XP.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether zip files are allowed to behave as folders on Windows XP")]
		[DefaultValue(false)]
		public unsafe bool AllowZipFolders
		{
			get
			{
				return (list->m_allowZippedFolders != 0);
			}
			set
			{
				int current = list->m_allowZippedFolders;
				int wanted = value==false?0:1;
				// Only a real change stores and refreshes, so setting the same value again reloads
				// nothing.
				if (current != wanted)
				{
					list->m_allowZippedFolders = (value==true?1:0);
					if (list->m_hWnd != 0)
						Module.RefreshView(list);
				}
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether the selected items remains highlighted even when FileView has lost the focus.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether the selected items remains highlighted even when FileView has lost the focus.")]
		[DefaultValue(false)]
		public unsafe bool HideSelection
		{
			get
			{
				return (list->m_hideSelection != 0);
			}
			set
			{
				int current = list->m_hideSelection;
				int wanted = value==false?0:1;
				if (current != wanted)
				{
					// Only a real change touches the window. Bit 0x08 is cleared when selection is
					// hidden and set when it is not.
					list->m_hideSelection = (value==true?1:0);
					if (list->m_hWnd != 0)
						Module.WndModifyStyle((CWnd*)list,(value==false?(uint)0x00:(uint)0x08) /*remove*/,(value==false?(uint)0x08:(uint)0x00) /*add*/,0);
				}
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets whether GroupView is enabled or not.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets whether GroupView is enabled.")]
		[DefaultValue(false)]
		public unsafe bool EnableGroupView
		{
			get
			{
				return (list->m_enableGroupView != 0);
			}
			set
			{
				// Passed to native as 1 or 0. The getter reads back the stored int.
				Module.SetEnableGroupView(list,value==false?0:1);
			}
		}
		/// <summary>
		/// <para>
		/// Gets/Sets the size of thumbnails in Thumbnail view.
		/// </para>
		/// </summary>
		[Category("FileView Properties")]
		[Description("Gets/Sets the size of thumbnails in Thumbnail view.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public unsafe Size ThumbnailSize
		{
			get
			{
				return new Size(list->m_thumbnailCX,list->m_thumbnailCY);
			}
			set
			{
				Module.SetThumbnailSize(list,value.Width,value.Height);
				// Image lists are rebuilt and items reloaded only in Thumbnails view. In other
				// views, only SetThumbnailSize runs.
				if (list->m_viewStyle == (int)ViewStyles.Thumbnails)
				{
					Module.SetImageLists(list);
					this.RefreshView();
				}
			}
		}
		public unsafe int GetColumnDisplayIndex(string columnName,int columnIndex)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(columnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			int ret = Module.GetColumnDisplayIndex(list,ptr,columnIndex);
			Marshal.FreeCoTaskMem(strPtr);
			return ret;
		}
		public unsafe bool SetColumnDisplayIndex(string columnName,int columnIndex,int displayIndex)
		{
			IntPtr strPtr = Marshal.StringToCoTaskMemUni(columnName);
			ushort* ptr = (ushort*)strPtr.ToPointer();
			// Any nonzero native result is reported as true.
			int ret = (Module.SetColumnDisplayIndex(list,ptr,columnIndex,displayIndex)==0)?0:1;
			Marshal.FreeCoTaskMem(strPtr);
			return ret==0?false:true;
		}
		/// <summary>
		/// <para>
		/// Prevents the FileView control from redrawing until the <seealso cref="EndUpdate"/> method is called.
		/// </para>
		/// </summary>
		public unsafe void BeginUpdate()
		{
			// Redraw stays off until EndUpdate. WM_SETREDRAW does not count calls, so one
			// EndUpdate ends any number of BeginUpdate calls.
			Module.SendMessageW(list->m_hWnd,0x000B /*WM_SETREDRAW*/,0,0);
		}
		/// <summary>
		/// <para>
		/// Resumes FileView painting after a <seealso cref="FileView.BeginUpdate"/> call.
		/// </para>
		/// </summary>
		public unsafe void EndUpdate(int invalidate)
		{
			Module.SendMessageW(list->m_hWnd,0x000B /*WM_SETREDRAW*/,1,0);
			// A nonzero invalidate repaints the whole client area with erase. With 0, painting
			// waits for later invalidations.
			if (invalidate != 0)
				Module.InvalidateRect(list->m_hWnd,0,1);
		}
	
		#region Events for C#
		/// <summary>
		/// Occurs after FileView fills itself with items from a new folder.
		/// </summary>
		[Description("Occurs after FileView fills itself with items from a new folder")]
		public event AfterFillEventHandler AfterFill;
		/// <summary>
		/// Synchronized locks on this control for the call, so handlers run under that lock and two
		/// raises of any event here never overlap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_AfterFill(object sender, EventArgs  e) 
		{
			// The null check runs under the same lock, so a handler removed by another thread
			// cannot vanish between the check and the call.
			if (AfterFill != null) 
				AfterFill(sender,e);
		}
		/// <summary>
		/// Occurs after an item is added to FileView.
		/// </summary>
		[Description("Occurs after an item is added to FileView")]
		public event AfterItemAddEventHandler AfterItemAdd;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_AfterItemAdd(object sender, FileViewEventArgs  e) 
		{
			if (AfterItemAdd != null) 
				AfterItemAdd(sender,e);
		}
		/// <summary>
		/// Occurs after an item is selected (or deselected).
		/// </summary>
		[Description("Occurs after an item's selection state has changed")]
		public event AfterSelectionChangeEventHandler AfterSelectionChange;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_AfterSelectionChange(object sender, FileViewEventArgs  e) 
		{
			if (AfterSelectionChange != null) 
				AfterSelectionChange(sender,e);
		}
		/// <summary>
		/// Occurs before the background context menu of a folder is about to be displayed.
		/// </summary>
		[Description("Occurs before the background context menu of a folder is about to be displayed")]
		public event BackgroundRightClickEventHandler BackgroundRightClick;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BackgroundRightClick(object sender, BackgroundClickedEventArgs e) 
		{
			if (BackgroundRightClick != null) 
				BackgroundRightClick(sender,e);
		}
		/// <summary>
		/// Occurs before a column is about to be added.
		/// </summary>
		[Description("Occurs before the column is about to be added")]
		public event BeforeColumnAddEventHandler BeforeColumnAdd;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeColumnAdd(object sender, ColumnAddEventArgs e) 
		{
			if (BeforeColumnAdd != null) 
				BeforeColumnAdd(sender,e);
		}
		/// <summary>
		/// Occurs before a column is about to be comparedand sorted.
		/// </summary>
		[Description("Occurs before a column is about to be sorted")]
		public event BeforeColumnSortEventHandler BeforeColumnSort;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeColumnSort(object sender, ColumnSortEventArgs e) 
		{
			if (BeforeColumnSort != null) 
				BeforeColumnSort(sender,e);
		}
		/// <summary>
		/// Occurs before FileView fills itself with items from a new folder.
		/// </summary>
		[Description("Occurs before FileView fills itself with items from a new folder")]
		public event BeforeFillEventHandler BeforeFill;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeFill(object sender, EventArgs  e) 
		{
			if (BeforeFill != null) 
				BeforeFill(sender,e);
		}
		/// <summary>
		/// Occurs before an item is about to be deleted.
		/// </summary>
		[Description("Occurs before an item is about to be deleted")]
		public event BeforeItemDeleteEventHandler BeforeItemDelete;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeItemDelete(object sender, FileViewEventArgs  e) 
		{
			if (BeforeItemDelete != null) 
				BeforeItemDelete(sender,e);
		}
		/// <summary>
		/// Occurs before an item is about to be selected (or deselected).
		/// </summary>
		[Description("Occurs before an item's selection state changes")]
		public event BeforeSelectionChangeEventHandler BeforeSelectionChange;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeSelectionChange(object sender, FileViewCancelEventArgs e) 
		{
			if (BeforeSelectionChange != null) 
				BeforeSelectionChange(sender,e);
		}
		/// <summary>
		/// Occurs before an item is about to go in edit mode.
		/// </summary>
		[Description("Occurs before an item is renamed")]
		public event BeforeLabelEditEventHandler BeforeLabelEdit;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeLabelEdit(object sender, ItemLabelEditEventArgs e) 
		{
			if (BeforeLabelEdit != null) 
				BeforeLabelEdit(sender,e);
		}
		/// <summary>
		/// Occurs whenever a user-defined context menu item is selected.
		/// </summary>
		[Description("Occurs when a user-defined context menuitem is selected")]
		public event CustomContextMenuItemSelectEventHandler CustomContextMenuItemSelect;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_CustomContextMenuItemSelect(object sender, CustomContextMenuItemSelectEventArgs e) 
		{
			if (CustomContextMenuItemSelect != null) 
				CustomContextMenuItemSelect(sender,e);
		}
		/// <summary>
		/// Occurs after an item went in edit mode.
		/// </summary>
		[Description("Occurs after an item is renamed")]
		public event AfterLabelEditEventHandler AfterLabelEdit;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_AfterLabelEdit(object sender, ItemLabelEditEventArgs e) 
		{
			if (AfterLabelEdit != null) 
				AfterLabelEdit(sender,e);
		}
		/// <summary>
		/// Occurs before an item is about to be checked.
		/// </summary>
		[Description("Occurs before an item is checked")]
		public event ItemCheckingEventHandler ItemChecking;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_ItemChecking(object sender, FileViewCancelEventArgs e) 
		{
			if (ItemChecking != null) 
				ItemChecking(sender,e);
		}
		/// <summary>
		/// Occurs when an item is clicked.
		/// </summary>
		[Description("Occurs when an item is clicked")]
		public event ItemClickEventHandler ItemClick;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_ItemClick(object sender, FileViewEventArgs e) 
		{
			if (ItemClick != null) 
				ItemClick(sender,e);
		}
		/// <summary>
		/// Occurs when an item is Double-Clicked.
		/// </summary>
		[Description("Occurs when an item is double-clicked")]
		public event ItemDblClickEventHandler ItemDblClick;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_ItemDblClick(object sender, FileViewCancelEventArgs e) 
		{
			if (ItemDblClick != null) 
				ItemDblClick(sender,e);
		}
		/// <summary>
		/// Occurs when an item is Right-Clicked.
		/// </summary>
		[Description("Occurs when an item is right-clicked")]
		public event ItemRightClickEventHandler ItemRightClick;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_ItemRightClick(object sender, FileViewCancelEventArgs e) 
		{
			if (ItemRightClick != null) 
				ItemRightClick(sender,e);
		}
		/// <summary>
		/// Occurs during a comparison of two items.
		/// </summary>
		[Description("Occurs when two items shown in FileView should be compared(used for custom sorting)")]
		public event CompareItemsEventHandler CompareItems;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_CompareItems(object sender, CompareItemsEventArgs e) 
		{
			if (CompareItems != null) 
				CompareItems(sender,e);
		}
		/// <summary>
		/// Occurs when mouse hovers over a contextmenu item.
		/// </summary>
		[Description("Occurs when the mouse moves over a  contextmenu item")]
		public event ContextMenuHintEventHandler ContextMenuHint;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_ContextMenuHint(object sender, ContextMenuHintEventArgs e) 
		{
			if (ContextMenuHint != null) 
				ContextMenuHint(sender,e);
		}
		/// <summary>
		/// Occurs when the current folder changes.
		/// </summary>
		[Description("Occurs when the current folder changes")]
		public event CurrentFolderChangedEventHandler CurrentFolderChanged;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_CurrentFolderChanged(object sender, EventArgs e) 
		{
			if (CurrentFolderChanged != null) 
				CurrentFolderChanged(sender,e);
		}
		/// <summary>
		/// Occurs before a shell command is executed on a selected item.
		/// </summary>
		[Description("Occurs before a shell command like Cut,Copy,etc is executed on an item")]
		public event BeforeShellCommandExecuteHandler BeforeShellCommandExecute;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_BeforeShellCommandExecute(object sender, BeforeShellCommandExecuteEventArgs e) 
		{
			if (BeforeShellCommandExecute != null) 
				BeforeShellCommandExecute(sender,e);
		}
		/// <summary>
		/// Occurs before an InfoTip is shown.
		/// </summary>
		[Description("Occurs before the item infotip is displayed, allowing you to change the default infotip")]
		public event GetInfoTipEventHandler GetInfoTip;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_GetInfoTip(object sender, GetInfoTipEventArgs e) 
		{
			if (GetInfoTip != null) 
				GetInfoTip(sender,e);
		}
		/// <summary>
		/// Occurs when a dragdrop operation is initiated.
		/// </summary>
		[Description("Occurs when a dragdrop operation is initiated")]
		public event FileViewDragStartEventHandler FileViewDragStart;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_FileViewDragStart(object sender, FileViewDragStartEventArgs e) 
		{
			if (FileViewDragStart != null) 
				FileViewDragStart(sender,e);
		}
		/// <summary>
		/// Occurs when an object is dragged over the control's bounds.
		/// </summary>
		[Description("Occurs when an object is dragged over the control's bounds")]
		public event FileViewDragOverEventHandler FileViewDragOver;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_FileViewDragOver(object sender, FileViewDragOverEventArgs e) 
		{
			if (FileViewDragOver != null) 
				FileViewDragOver(sender,e);
		}
		/// <summary>
		/// Occurs when a drag-and-drop operation is completed.
		/// </summary>
		[Description("Occurs when a drag-and-drop operation is completed")]
		public event FileViewDragDropEventHandler FileViewDragDrop;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_FileViewDragDrop(object sender, FileViewDragDropEventArgs e) 
		{
			if (FileViewDragDrop != null) 
				FileViewDragDrop(sender,e);
		}
		/// <summary>
		/// Occurs before the background or item context menu is displayed.
		/// </summary>
		[Description("Occurs before the background or the item context menu is displayed")]
		public event PopupContextMenuEventHandler PopupContextMenu;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_PopupContextMenu(object sender, PopupContextMenuEventArgs e) 
		{
			if (PopupContextMenu != null) 
				PopupContextMenu(sender,e);
		}
		/// <summary>
		/// Occurs when the header of panels in Details mode is right-clicked.
		/// </summary>
		public event HeaderRightClickEventHandler HeaderRightClick;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_HeaderRightClick(object sender, HeaderRightClickEventArgs e) 
		{
			if (HeaderRightClick != null) 
				HeaderRightClick(sender,e);
		}

		#endregion
	}
}
