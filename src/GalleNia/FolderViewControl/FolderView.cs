/*
 * WinForms control that hosts a native tree view and shows shell folders. All of its state lives
 * in the unmanaged block that tree points to. Properties read and write fields of that block and,
 * once the window exists, also apply the change to the live window by changing its style, sending
 * a message or repopulating the view. The internal Fire methods take native item pointers, wrap
 * each one in a new FOVTreeNode, raise the matching event through a synchronized raise_ method and
 * hand cancel flags, effects or strings back through return values or pointers. After a selection,
 * the selected PIDL is forwarded by reflection to any linked file view and shell combo box.
 */
namespace GalleNia.FolderViewControl
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

[
DescriptionAttribute("GalleNia FolderView.Net Control"),
DefaultEvent("AfterSelect"),
LicenseProvider(typeof(SSLicenseProvider)),
Designer(typeof(FolderViewDesigner))
]
public partial class FolderView : Control
{
	//Variables to store win32 control block
	internal unsafe CFolderTree* tree;

	//Link to shell combobox
	internal Control combo;

	//Link to fileview
	internal Control fileView;

	//IL methods to invoke
	internal MethodInfo fileMethod;
	/// <summary>
	/// Looked up by name as "SetUShB" in SetSLink and invoked with the selected PIDL in
	/// FireAfterSelect; fileMethod plays the same role for the file view.
	/// </summary>
	internal MethodInfo comboMethod;
	
	internal bool designMode;

	/// <summary>
	/// Holds a BorderStyles value as an int; CreateParams reads it, so a change only reaches the
	/// window after the handle is recreated.
	/// </summary>
	internal int borderStyle;

	private System.ComponentModel.License license;

	/// <summary>
	/// Backing delegates for the custom event accessors below; each stays null until a handler is
	/// added, and the raise_ methods test for that.
	/// </summary>
	private AfterExpandHandler afterExpand;
	private AfterCheckHandler afterCheck;
	private AfterCollapseHandler afterCollapse;
	private NodeAddHandler nodeAdd;
	private NodeDeleteHandler nodeDelete;
	private AfterSelectHandler afterSelect;
	private ContextMenuHintHandler contextMenuHint;
	private CustomContextMenuItemSelectHandler customContextMenuItemSelect;
	private NodeRightClickHandler nodeRightClick;
	private BeforeSelectHandler beforeSelect;
	private BeforeExpandHandler beforeExpand;
	private BeforeCollapseHandler beforeCollapse;
	private BeforeCheckHandler beforeCheck;
	private BeforeLabelEditHandler beforeLabelEdit;
	private AfterLabelEditHandler afterLabelEdit;
	private BeforeShellCommandExecuteHandler beforeShellCommandExecute;
	private GetInfoTipEventHandler getInfoTip;
	private FolderViewDragStartEventHandler folderViewDragStart;
	private FolderViewDragOverEventHandler folderViewDragOver;
	private FolderViewDragDropEventHandler folderViewDragDrop;
	private PopupContextMenuEventHandler popupContextMenu;
	
	/// <summary>
	/// Returns the handler's Cancel flag, so a true result lets the caller refuse the check change;
	/// with no subscribers it returns the CancelEventArgs default of false.
	/// </summary>
	internal unsafe bool
	FireBeforeCheckInt(_TREEITEM * iItem)
	{
		FolderViewCancelEventArgs e=new FolderViewCancelEventArgs(new FOVTreeNode(this,iItem));
		raise_BeforeCheck(this,e);
		return e.Cancel;
	}

	internal unsafe bool
	FireBeforeExpand(_TREEITEM * iItem)
	{
		FolderViewCancelEventArgs e=new FolderViewCancelEventArgs(new FOVTreeNode(this,iItem));
		raise_BeforeExpand(this,e);
		return e.Cancel;
	}

	internal unsafe bool
	FireBeforeCollapse(_TREEITEM * iItem)
	{
		FolderViewCancelEventArgs e=new FolderViewCancelEventArgs(new FOVTreeNode(this,iItem));
		raise_BeforeCollapse(this,e);
		return e.Cancel;
	}

	internal unsafe bool
	FireBeforeSelect(_TREEITEM * iItem)
	{
		FolderViewCancelEventArgs e=new FolderViewCancelEventArgs(new FOVTreeNode(this,iItem));
		raise_BeforeSelect(this,e);
		return e.Cancel;
	}

	/// <summary>
	/// Uses the cancelable argument type even though the event is about a click, so a handler can
	/// suppress whatever the caller does next by setting Cancel.
	/// </summary>
	internal unsafe bool
	FireNodeRightClick(_TREEITEM * iItem)
	{
		FolderViewCancelEventArgs e=new FolderViewCancelEventArgs(new FOVTreeNode(this,iItem));
		raise_NodeRightClick(this,e);
		return e.Cancel;
	}

	internal unsafe void
	FireContextMenuHint(ushort * iHint)
	{
		// Marshal.PtrToStringUni returns null for a null pointer, so Hint may be null.
		FolderViewContextMenuHintEventArgs e=new FolderViewContextMenuHintEventArgs(System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(iHint)));
		raise_ContextMenuHint(this,e);
	}
	
	internal unsafe void
	FireAfterCheck(_TREEITEM * iItem)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_AfterCheck(this,e);
	}

	internal unsafe void 
	FireAfterExpand(_TREEITEM * iItem)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_AfterExpand(this,e);
	}

	internal unsafe void 
	FireAfterCollapse(_TREEITEM * iItem)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_AfterCollapse(this,e);
	}

	internal unsafe void 
	FireNodeAdd(_TREEITEM * iItem)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_NodeAdd(this,e);
	}

	internal unsafe void 
	FireNodeDelete(_TREEITEM * iItem)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_NodeDelete(this,e);
	}

	/// <summary>
	/// Raises AfterSelect first and then pushes lpifq to the linked views. The two flags let the
	/// caller skip a view, for example when that view caused the selection.
	/// </summary>
	internal unsafe void 
	FireAfterSelect(_TREEITEM * iItem,int lpifq,bool  updateFileView,bool updateShComboBox)
	{
		FolderViewEventArgs e=new FolderViewEventArgs(new FOVTreeNode(this,iItem));
		raise_AfterSelect(this,e);
		// Here fileMethod is the SetPIDL method stored by the FileView setter, and it is invoked
		// with the PIDL boxed as an int.
		if(updateFileView && fileView!=null)
		{
			object[] args;
			args=new object[1];args[0]=lpifq;
			fileMethod.Invoke(fileView,args);
		}
		// Guarded by combo alone; comboMethod is the "SetUShB" lookup made when SetSLink was given
		// this same control.
		if(updateShComboBox && combo!=null)
		{
			object[] args;
			args=new object[1];args[0]=lpifq;
			comboMethod.Invoke(combo,args);
		}
		
	}

	internal unsafe bool 
	FireAfterLabelEdit(_TREEITEM * iItem,ushort * iLabel)
	{
		string label;
		// A null label pointer marks an edit that produced no text; it becomes an empty string
		// plus WasCancelled = true. For example, a null pointer gives Label "" and WasCancelled
		// true, while a pointer to "Docs" gives Label "Docs" and WasCancelled false.
		if(iLabel!=null)
		{
			label = System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(iLabel));
		}
		else
			label="";
		FolderViewNodeLabelEditEventArgs e=new FolderViewNodeLabelEditEventArgs(new FOVTreeNode(this,iItem),label,iLabel==null);
		raise_AfterLabelEdit(this,e);
		// Returns the handler's CancelEdit so the caller can reject the new name.
		return e.CancelEdit;
	}

	internal unsafe bool
	FireBeforeLabelEdit(_TREEITEM * iItem)
	{
		// No label exists before the edit starts, so an empty string is passed; a handler vetoes
		// the edit through CancelEdit.
		FolderViewNodeLabelEditEventArgs e=new FolderViewNodeLabelEditEventArgs(new FOVTreeNode(this,iItem),"");
		raise_BeforeLabelEdit(this,e);
		return e.CancelEdit;
	}

	internal void
	FireMouseDownInt(int iButton,int iX,int iY)
	{
		// The native button value is cast straight to MouseButtons, with a click count of 1 and a
		// wheel delta of 0; OnMouseDown then raises the standard MouseDown event.
		MouseEventArgs e=new MouseEventArgs((MouseButtons)iButton,1,iX,iY,0);
		OnMouseDown(e);
	}
	
	internal void
	FireMouseUpInt(int iButton,int iX,int iY)
	{
		MouseEventArgs e=new MouseEventArgs((MouseButtons)iButton,1,iX,iY,0);
		OnMouseUp(e);
	}
	
	internal void
	FireClickInt()
	{
		OnClick(EventArgs.Empty);
	}
	
		
	/// <summary>
	/// Wraps the native menu handle in a ShellContextMenu and gives it this control's tree block,
	/// so handlers can inspect or change the menu before it appears; returning Cancel lets a
	/// handler stop the popup.
	/// </summary>
	internal unsafe bool 
	FirePopupContextMenuInt(HMENU__* menu,_TREEITEM * hItem)
	{
		ShellContextMenu contextMenu=new ShellContextMenu(menu,null);
		contextMenu.tree=tree;
		FOVTreeNode node;
		node=new FOVTreeNode(this,hItem);
		PopupContextMenuEventArgs e=new PopupContextMenuEventArgs(contextMenu,node);

		raise_PopupContextMenu(this,e);
		return e.Cancel;
	}

	/// <summary>
	/// Lets a handler replace the infotip text in place. The current text is read out of the native
	/// string object, offered to the handler, and the handler's result is written back into the
	/// same object.
	/// </summary>
	internal unsafe void
	FireGetInfoTip(_TREEITEM * item,ATL.CString * infotip)
	{
		FOVTreeNode node=new FOVTreeNode(this,item);
		System.IntPtr oldInfoTip;
		// Reads the first 32-bit field of the CString as the address of its wide-character text.
		oldInfoTip = new System.IntPtr(*(Int32 *)infotip);
		GetInfoTipEventArgs e=new GetInfoTipEventArgs(node,System.Runtime.InteropServices.Marshal.PtrToStringUni(oldInfoTip));
		raise_GetInfoTip(this,e);
		System.IntPtr newInfoTip;
		// Copies e.InfoTip into CoTaskMem memory because AssignString takes a native wide-string
		// pointer. The buffer is freed right after AssignString returns, so the native side must
		// not keep that pointer.
		newInfoTip=System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(e.InfoTip);
		Module.AssignString(infotip,(ushort *)newInfoTip.ToPointer());
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(newInfoTip);
	}

	/// <summary>
	/// effects is both input and output: the allowed effects come in, whatever a handler leaves in
	/// e.Effects is written back, and the return value reports Cancel.
	/// </summary>
	internal unsafe bool
	FireFolderViewDragStart(COleDataSource * src,uint * effects,int keyState,_TREEITEM * item)
	{
		FolderViewDragStartEventArgs e;
		FOVTreeNode node=new FOVTreeNode(this,item);
		
		// FOVDataObject gets the source object and a null data object here; the drag-over and drop
		// paths pass the opposite pair.
		e=new FolderViewDragStartEventArgs(new FOVDataObject(tree,src,null),(DragDropEffects)(*effects),keyState,node);
		raise_FolderViewDragStart(this,e);
		*effects=(uint)e.Effects;
		return e.Cancel;
	}
	
	/// <summary>
	/// item is null when no node lies under the cursor, and then e.Node is null; the effect a
	/// handler chooses is written back through effects.
	/// </summary>
	internal unsafe void
	FireFolderViewDragOver(COleDataObject * dataObject,uint * effects,int keyState,int x,int y,_TREEITEM * item)
	{
		FolderViewDragOverEventArgs e;
		 FOVTreeNode node=null;
		 if(item!=null)
			node=new FOVTreeNode(this,item);
		
		e=new FolderViewDragOverEventArgs(new FOVDataObject(tree,null,dataObject),(DragDropEffects)(*effects),keyState,x,y,node);
		raise_FolderViewDragOver(this,e);
		*effects=(uint)e.Effects;
	}
	
	internal unsafe bool 
	FireFolderViewDragDrop(COleDataObject * dataObject,uint * effects,int keyState,int x,int y,_TREEITEM * item)
	{
		FolderViewDragDropEventArgs e;
		 FOVTreeNode node=null;
		 if(item!=null)
			node=new FOVTreeNode(this,item);
		
		 // Unlike the drag-start path, the result is written back from e.Effect, and the return
		 // value is DoDefaultShellDropAction rather than a cancel flag.
		 e=new FolderViewDragDropEventArgs(new FOVDataObject(tree,null,dataObject),(DragDropEffects)(*effects),keyState,x,y,node);
		 raise_FolderViewDragDrop(this,e);
		 *effects=(uint)e.Effect;
		 return e.DoDefaultShellDropAction;
	}
	
	//External Methods to be exposed to Visual Basic
	//NB:Can be easily exposed to C# as well,but I have chosen to leave them hidden from C#
	//to prevent duplication(Bothered about the number of methods displayed in autocompletion list)
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void
	SetSLink(Control c)
	{
		// Stores the link even when it is null but looks up "SetUShB" only for a non-null control;
		// FireAfterSelect checks combo before using comboMethod.
		combo=c;
		if(combo!=null)
		{
			Type comboType;
			comboType=c.GetType();
			comboMethod=comboType.GetMethod("SetUShB");
		}
	}
	
	//Public properties exposed to the user
	[
	BrowsableAttribute(false),
	CategoryAttribute("FolderView Properties"),
	DescriptionAttribute("Gets/Sets the currently selected node"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
	]
	public unsafe FOVTreeNode SelectedNode
	{
		// Sends TVM_SELECTITEM with TVGN_CARET and the node's item pointer cast to int, which
		// selects the node and makes it the caret item.
		set
		{
			Module.SendMessageW(tree->_hWnd,CTreeView.TVM_SELECTITEM,CTreeView.TVGN_CARET,(int)value.item);	
		}
		get
		{
			// A window handle of 0 means the native window has not been created yet, so no node
			// can be selected and null is returned.
			if(tree->_hWnd==0)
				return null;
			return new FOVTreeNode(this,Module.GetSelectedItem((CTreeCtrl*)tree));	
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether infotips are shown for a node when the mouse hovers over it"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool ShowInfoTips
	{
		set
		{
			// The native getter returns an integer; Convert.ToBoolean turns any nonzero value into
			// true.
			Module.SetShowInfoTips(tree,value);
		}
		get
		{
			return(Convert.ToBoolean(Module.GetShowInfoTips(tree)));
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether contextmenus are shown when the user right clicks on a node"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool ShowContextMenus
	{
		// This setter and the other plain flag setters write only the field in the native block;
		// nothing is sent to the window here.
		set
		{
			tree->bShowContextMenus=value;
		}
		get
		{
			return(tree->bShowContextMenus);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether drag and drop operations are allowed"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool AllowDragDrop
	{
		set
		{
			tree->bAllowDragDrop=value;
		}
		get
		{
			return(tree->bAllowDragDrop);
		}
	}
	
	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether checking parent nodes automatically checks/unchecks children"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool AutoCheckChildren
	{
		set
		{
			tree->bAutoCheckChildren=value;
		}
		get
		{
			return(tree->bAutoCheckChildren);
		}
	}
	
	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether files or non-folder objects are shown"),
	CategoryAttribute("FolderView Properties")
	]
	public unsafe bool ShowFiles
	{
		set
		{
			// The flag is stored first so the repopulation that follows sees the new value.
			// Without a window only the flag changes, and the tree is rebuilt from selectedPidl
			// only when a window exists.
			tree->bShowFiles=value;
			if(tree->_hWnd!=0)
				Module.PopulateView(tree,tree->selectedPidl, false);
		}
		get
		{
			return(tree->bShowFiles);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether special folders like Control Panel, Printers, etc. are shown"),
	CategoryAttribute("FolderView Properties")
	]
	public unsafe bool ShowSpecialFolders
	{
		set
		{
			tree->bShowSpecialFolders=value;
			if(tree->_hWnd!=0)
				Module.PopulateView(tree,tree->selectedPidl, false);
		}
		get
		{
			return(tree->bShowSpecialFolders);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether hidden objects are shown"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool ShowHiddenObjects
	{
		set
		{
			tree->bShowHiddenObjects=value;
			if(tree->_hWnd!=0)
				Module.PopulateView(tree,tree->selectedPidl, false);
		}
		get
		{
			return(tree->bShowHiddenObjects);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether lines are drawn to show the hierarchy of nodes"),
	CategoryAttribute("FolderView Properties")	
	]
	public unsafe bool HasLines
	{
		set
		{
			// The flag is stored in every case so it survives until the window exists. With a live
			// window, exactly one of dwRemove and dwAdd is nonzero: value false removes
			// TVS_HASLINES and adds 0, value true removes 0 and adds TVS_HASLINES.
			tree->bHasLines=value;
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				dwRemove=(!value)?CTreeView.TVS_HASLINES:0;
				dwAdd=(!value)?0:CTreeView.TVS_HASLINES;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}

		}
		get
		{
			return(tree->bHasLines);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether lines are drawn to link nodes at the root"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool HasLinesAtRoot
	{
		set
		{
			tree->bHasLinesAtRoot=value;
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				dwRemove=(!value)?CTreeView.TVS_LINESATROOT:0;
				dwAdd=(!value)?0:CTreeView.TVS_LINESATROOT;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}
		}
		get
		{
			return(tree->bHasLinesAtRoot);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether plus (+) and minus (-) buttons are drawn next to parent node"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool HasButtons
	{
		set
		{
			tree->bHasButtons=value;
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				dwRemove=(!value)?CTreeView.TVS_HASBUTTONS:0;
				dwAdd=(!value)?0:CTreeView.TVS_HASBUTTONS;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}
		}
		get
		{
			return(tree->bHasButtons);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether selecting a node expands it."),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool ExpandSelectedNode
	{
		// This property drives the TVS_SINGLEEXPAND window style.
		set
		{
			tree->bExpandSelectedNode=value;
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				dwRemove=(!value)?CTreeView.TVS_SINGLEEXPAND:0;
				dwAdd=(!value)?0:CTreeView.TVS_SINGLEEXPAND;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}
		}
		get
		{
			return(tree->bExpandSelectedNode);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether folders or files shown in the FolderView can be renamed"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool AllowNodeRenaming
	{
		set
		{
			tree->bAllowRenaming=value;
		}
		get
		{
			return(tree->bAllowRenaming);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether standard keystrokes like Ctrl-C,Ctrl-V,etc are automatically handled like Windows Explorer"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool DefaultKeyHandling
	{
		set
		{
			tree->bDefaultKeyHandling=value;
		}
		get
		{
			return(tree->bDefaultKeyHandling);
		}
	}

	[
	DescriptionAttribute("Gets/Sets the background color of FolderView")
	]
	public override unsafe Color BackColor
	{
		set
		{
			uint clr;
			// The Win32 COLORREF is kept in crBackground even with no window, so later reads and
			// OnEnabledChanged can use it.
			clr=(uint)ColorTranslator.ToWin32(value);
			tree->crBackground=(int)clr;

			// While the control is disabled, the stored color is not applied, because
			// OnEnabledChanged has replaced the window background; re-enabling applies
			// crBackground. The image list background is set to the same color so icon backgrounds
			// match the tree.
			if(Enabled && tree->_hWnd!=0)
			{
				Module.SetTreeBkColor((CTreeCtrl*)tree,clr);
				Module.ImageList_SetBkColor(tree->_pTreeImageList->_CImageList._hImageList,clr);
			}
		}
		get
		{
			Color color;
			color=ColorTranslator.FromWin32(tree->crBackground);
			return(color);
		}
	}

	/// <summary>
	/// The designer saves BackColor only when it differs from the system color at index 5.
	/// </summary>
	public unsafe bool ShouldSerializeBackColor()
	{
		if(tree->crBackground!=(int)Module.GetSysColor(5))
			return(true);
		return(false);
	}
	
	public override void ResetBackColor()
	{
		// Goes through the BackColor setter, so the stored value and the live window both change.
		Color clr=SystemColors.Window;
		BackColor=clr;
	}

	[
	DescriptionAttribute("Gets/Sets the text color")
	]
	public override unsafe Color ForeColor
	{
		set
		{
			uint clr;
			clr=(uint)ColorTranslator.ToWin32(value);
			// Unlike BackColor, the text color is applied to a live window whether or not the
			// control is enabled.
			tree->crForeground=(int)clr;
			if(tree->_hWnd!=0)
				Module.SetTreeTextColor((CTreeCtrl*)tree,clr);
		}
		get
		{
			Color color;
			color=ColorTranslator.FromWin32(tree->crForeground);
			return(color);
		}
	}

	public unsafe bool ShouldSerializeForeColor()
	{
		if(tree->crForeground!=(int)Module.GetSysColor(8))
			return(true);
		return(false);
	}
	
	public override void ResetForeColor()
	{
		Color clr=SystemColors.WindowText;
		ForeColor=clr;
	}


	[
	DefaultValueAttribute(600),
	DescriptionAttribute("Gets/Sets the amount of delay in milliseconds between the firing of OnBeforeNodeSelect and OnAfterNodeSelect events"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe int SelectionDelay
	{
		set
		{
			// Stored without any range check; a negative or very large value goes to the native
			// block unchanged.
			tree->iSelectionDelay=value;
		}
		get
		{
			return(tree->iSelectionDelay);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether check boxes are drawn next to each node"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool ShowCheckBoxes
	{
		set
		{
			// Checkbox display is handled by rebuilding the view from selectedPidl, not by a style
			// change.
			tree->bEnableCheckboxes=value;
			if(tree->_hWnd!=0)
				Module.PopulateView(tree,tree->selectedPidl, false);
		}
		get
		{
			return(tree->bEnableCheckboxes);
		}
	}

	[
	DefaultValueAttribute(19),
	DescriptionAttribute("Gets/Sets the indentation of a child node from the parent node"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe int Indent
	{
		set
		{
			// Stored always; with a window, TVM_SETINDENT applies it at once with the value passed
			// as the message's wParam.
			tree->indent=value;
			if(tree->_hWnd!=0)
				Module.SendMessageW(tree->_hWnd,CTreeView.TVM_SETINDENT,(uint)value,0);
		}
		get
		{
			return(tree->indent);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether hot tracking is enabled"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool HotTracking
	{
		set
		{
			tree->bHotTracking=value;
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				dwRemove=(!value)?CTreeView.TVS_TRACKSELECT:0;
				dwAdd=(!value)?0:CTreeView.TVS_TRACKSELECT;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}
		}
		get
		{
			return(tree->bHotTracking);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Determines if changes in the shell causes the control to update itself"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool AutoUpdate
	{
		set
		{
			// Shell-change listening is switched on or off at once outside the designer, even
			// before a handle exists. OnHandleCreated checks the same flag to start listening when
			// the window is made.
			tree->bAutoUpdate=value;
			if(!DesignMode)
				Module.listenToShellChanges(tree,value);
		}
		get
		{
			return(tree->bAutoUpdate);
		}
	}

	[
	DefaultValueAttribute(typeof(BorderStyles), "2"),
	DescriptionAttribute("Gets/Sets the border style of FolderView"),
	CategoryAttribute("Appearance")
	]
	public unsafe BorderStyles BorderStyle
	{
		set
		{
			// Setting the current value does nothing. Otherwise the window, once it exists, is
			// recreated so that CreateParams can apply the new border.
			if (value != (BorderStyles)borderStyle)
			{
				borderStyle = (int)value;
				if (tree->_hWnd != 0)
					RecreateHandle();
			}
		}
		get
		{
			return((BorderStyles)borderStyle);
		}
	}


	[
	BrowsableAttribute(false)	,
	DescriptionAttribute("Gets/Sets the full path of the root of the FolderView"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
	]
	public unsafe string RootFolder
	{
		set
		{
			System.IntPtr ptr;
			// The managed string is copied to a CoTaskMem wide string for SetFolderAsRoot and
			// freed as soon as the call returns. The property has no getter.
			ptr = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(value);
			ushort * pwsz;
			pwsz = (ushort *)ptr.ToPointer();
			Module.SetFolderAsRoot(tree,pwsz);
			System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);
		}
	}

	[
	BrowsableAttribute(false),
	DescriptionAttribute("Gets/Sets the fully qualified Item Identifier List(PIDL) of the root node of FolderView"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
	]
	public unsafe PIDL RootPIDL
	{
		set
		{
			// A null PIDL is rejected before the native call; only the raw lpi value is passed on.
			if(value==null)
				throw new System.ArgumentNullException();
			Module.SetPIDLAsRoot(tree,value.lpi);
		}
		get
		{
			return(new PIDL(Module.GetRootPIDL(tree)));
		}
	}

	[
	BrowsableAttribute(false),
	DescriptionAttribute("Gets the window handle of FolderView"),
	DefaultValueAttribute(typeof(bool),"false"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
	]
	public unsafe IntPtr WindowHandle
	{
		get
		{
			System.IntPtr ret;
			// Before the window is created _hWnd is 0, so this returns IntPtr.Zero.
			ret=new System.IntPtr(tree->_hWnd);
			return(ret);
		}
	}

		
	[
	TypeConverterAttribute(typeof(GalleNia.FolderViewControl.FileViewConverter)),
	DescriptionAttribute("Gets the FileView control which is associated with this FolderView"),
	DefaultValueAttribute(typeof(Object),null),
	CategoryAttribute("FolderView Properties")		
	]
	public Control FileView
	{
		// The link works by reflection, so any control with public methods named SetFLink and
		// SetPIDL can be linked. Setting null only clears fileView and leaves fileMethod as it
		// was.
		set
		{
			fileView=value;
			if(value!=null)
			{
				Type fileViewType=value.GetType();
				// SetFLink is called once with this FolderView so the linked view can refer back
				// to it.
				fileMethod=fileViewType.GetMethod("SetFLink");
				System.Object[] args;
				args=new System.Object[1];
				args[0]=this;
				fileMethod.Invoke(value,args);
				
				// fileMethod is overwritten with SetPIDL on purpose; FireAfterSelect later invokes
				// whatever fileMethod holds.
				fileMethod=fileViewType.GetMethod("SetPIDL");
			}
		}
		get
		{
			return(fileView);
		}
	}

	[BrowsableAttribute(false)]
	public unsafe PIDL StartingPIDL
	{
		set
		{
			// Only the raw PIDL value is stored; the view is not repopulated here.
			tree->pidlStart=value.lpi;
		}
		get
		{
			return(new PIDL(tree->pidlStart));
		}
	}
	
	public unsafe bool ShouldSerializeStartingPIDL()
	{
		// The starting PIDL is saved by the designer only when it is nonzero.
		if(tree->pidlStart!=0)
			return(true);
		return(false);
	}
	
	
	[
	CategoryAttribute("FolderView Properties"),
	DescriptionAttribute("Gets/Sets whether UI dialogs are shown or suppressed"),
	DefaultValueAttribute(typeof(bool),"true")
	]
	public unsafe bool ShowUIDialogs
	{
		set
		{
			tree->bShowUIDialogs=value;
		}
		get
		{
			return(tree->bShowUIDialogs);
		}
	}

	//Public methods exposed to the user
	[
	DescriptionAttribute("Allows the user to select the root node of FolderView")
	]
	public unsafe void SelectRootFolder()
	{
		// This method and the other plain methods below forward the native tree block to the
		// matching Module function and add no logic of their own.
		Module.SelectRootFolder(tree);
	}

	[
	DescriptionAttribute("Sets the root node of FolderView to the desktop folder")
	]
	public unsafe void ResetToDesktop()
	{
		Module.ResetToDesktop(tree);
	}

	[
	DescriptionAttribute("Sets one of the predefined special folders as the root node of FolderView")
	]
	
	public unsafe void SetSpecialFolderAsRoot(SpecialFolders iFolder)
	{
		Module.SetSpecialFolderAsRoot(tree, (int)iFolder);
	}

	[
	DescriptionAttribute("Creates a new folder in the currently selected folder")
	]
	public unsafe void CreateNewFolder(bool EditNow)
	{
		Module.CreateNewFolder(tree,EditNow);
	}
	
	[
	DescriptionAttribute("Reloads all nodes in FolderView")
	]
	public unsafe void	RefreshView()
	{
		Module.RefreshView(tree);
	}

	[
	DescriptionAttribute("Selects a node from a path or a PIDL")
	]
	public unsafe bool SelectNode(string iPath,PIDL iPidl,bool iAdd)
	{
		System.IntPtr path;
		// A null path becomes IntPtr.Zero, which gives a null native pointer; FreeCoTaskMem does
		// nothing with IntPtr.Zero, so the free below is valid in both cases.
		path=iPath==null?IntPtr.Zero:System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(iPath);
		ushort * pwsz;
		pwsz = (ushort *)path.ToPointer();
		int lpifq;
		// A null PIDL is sent as 0, so the caller can supply a path, a PIDL, or both.
		if(iPidl!=null)
			lpifq=iPidl.lpi;
		else
			lpifq=0;
		// The temporary path buffer is freed only after the native call returns.
		bool ret=Module.SelectNode(tree,pwsz,lpifq,iAdd);
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(path);
		return(ret);
	}

	[
	DescriptionAttribute("Selects a child node of the currently selected node from a path or a PIDL")
	]
	public unsafe bool SelectChild(string iPath,PIDL iPidl)
	{
		System.IntPtr path;
		// Converts the path and PIDL the same way as SelectNode, but the search is made relative
		// to the selected node.
		path=iPath==null?IntPtr.Zero:System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(iPath);
		ushort * pwsz;
		pwsz = (ushort *)path.ToPointer();
		int lpifq;
		if(iPidl!=null)
			lpifq=iPidl.lpi;
		else
			lpifq=0;
		bool ret=Module.SelectChild(tree,pwsz,lpifq);
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(path);
		return(ret);	
	}
	
	[
	DescriptionAttribute("Returns a node from a path or a PIDL")
	]
	public unsafe FOVTreeNode GetNode(string iPath,PIDL iPidl,bool iAdd)
	{
		System.IntPtr path;
		path=iPath==null?IntPtr.Zero:System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(iPath);
		ushort * pwsz;
		pwsz = (ushort *)path.ToPointer();
		_TREEITEM * ret;
		int lpifq;
		
		if(iPidl!=null)
			lpifq=iPidl.lpi;
		else
			lpifq=0;
		// A null native result means no node matched, and the method returns null instead of an
		// empty wrapper.
		ret=Module.GetNode(tree,pwsz,lpifq,iAdd);
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(path);
		if(ret==null)
			return(null);
		else
			return new FOVTreeNode(this,ret);
	}

	[
	DescriptionAttribute("Adds a user-defined context menuitem")
	]
	public unsafe int AddCustomContextMenuItem(string iCaption,MenuItemStates iState)
	{
		System.IntPtr caption;
		// The caption is copied to native memory only for the length of the call; the returned int
		// comes straight from the native side.
		caption=System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(iCaption);
		ushort * pwsz;
		pwsz = (ushort *)caption.ToPointer();
		int ret=Module.AddCustomContextMenuItem(tree,pwsz,(int)iState);
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(caption);
		return(ret);
	}

	[
	DescriptionAttribute("Adds a custom node(not belonging to the shell) to FolderView")
	]
	public unsafe int AddCustomNode(int iItem,FOVTreeNode iNode,NodeAddRelationTypes iRelation,string iDisplayName,int iIconIndex,int iSelectedIconIndex)
	{
		System.IntPtr displayName;
		displayName=System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(iDisplayName);
		ushort * pwsz;
		pwsz = (ushort *)displayName.ToPointer();
		_TREEITEM * relative;
		// A non-null iNode takes precedence. Otherwise iItem is treated as a raw item pointer,
		// such as a value returned earlier by AddCustomNode.
		if(iNode!=null)
			relative=iNode.item;
		else
			relative=(_TREEITEM *)iItem;
		_TREEITEM * ret=Module.AddCustomNode(tree,relative,(int)iRelation,pwsz,iIconIndex,iSelectedIconIndex);
		System.Runtime.InteropServices.Marshal.FreeCoTaskMem(displayName);
		// The new item pointer is returned as an int, so it can be passed to GetNodeFromID or used
		// later as iItem.
		return((int)ret);
	}

	[
	DescriptionAttribute("Returns a node from its node ID")
	]
	public unsafe FOVTreeNode GetNodeFromID(int ID)
	{
		// The ID is wrapped without any check, so any int, including 0, produces a node object.
		return(new FOVTreeNode(this,ID));
	}

	[
	DescriptionAttribute("Returns the first node in FolderView")
	]
	public unsafe FOVTreeNode GetFirstNode()
	{
		_TREEITEM * ret;
		// Starts an iteration; GetNextNode takes no argument, so the position is held behind tree.
		// Call this first and stop when null is returned.
		ret=Module.BeginItemIteration(tree);
		if(ret==null)
			return null;
		else
			return new FOVTreeNode(this,ret);
	}

	[
	DescriptionAttribute("Returns the next node in FolderView")
	]
	public unsafe FOVTreeNode GetNextNode()
	{
		_TREEITEM * item;
		item=Module.NextItemIteration(tree);
		if(item==null)
			return null;
		else
			return new FOVTreeNode(this,item);
	}
	
	[
	DescriptionAttribute("Sets the icon at the specified index in the FolderView imagelist as an overlay icon")
	]
	public unsafe int	SetOverlayIcon(int iconIndex)
	{
		// The overlay count runs from 1 to 15. The first call raises it from 0 to 1 and returns 1;
		// the fifteenth call returns 15; later calls return -1 and register nothing.
		if(tree->iOverlayCount==15)
			return(-1);
		
		tree->iOverlayCount++;
		Module.ImageList_SetOverlayImage(tree->_pTreeImageList->_CImageList._hImageList,iconIndex,(tree->iOverlayCount));
		
		return(tree->iOverlayCount);
	}
	
	[
	DescriptionAttribute("Adds a custom icon to the FolderView imagelist")
	]
	public unsafe int AddCustomIcon(Icon icon)
	{
		IntPtr hIcon;
		hIcon=icon.Handle;
		HICON__ * iconHandle;
		iconHandle=(HICON__ *)hIcon.ToPointer();
		int ret;
		// ImageList_ReplaceIcon with index -1 appends the icon, and the call returns the new image
		// index or -1 on failure.
		ret=Module.ImageList_ReplaceIcon(tree->_pTreeImageList->_CImageList._hImageList,-1,iconHandle);
		return(ret);
	}

	[
	DescriptionAttribute("Allows custom bitmaps to be used as the bitmap for check boxes.")
	]	
	public unsafe void
	SetCheckBoxBitmaps(Bitmap checkBoxStrip,int checkBoxWidth,Color transparentColor)
	{
		HBITMAP__ * hBitmap;
		hBitmap=null;
		// A null strip sends a null bitmap handle. Otherwise GetHbitmap creates a new GDI bitmap,
		// which this method passes on and does not delete.
		if(checkBoxStrip!=null)
		{
			IntPtr iHandle;
			iHandle=checkBoxStrip.GetHbitmap();
			hBitmap=(HBITMAP__*)iHandle.ToPointer();
		}

		uint tColor;
		tColor=(uint)ColorTranslator.ToWin32(transparentColor);
		Module.SetCheckBoxBitmaps(tree,hBitmap,checkBoxWidth,tColor);
	}

	
	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether zip files are allowed to behave as folders on Windows XP"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool
	AllowZipFolders
	{
		set
		{
			// The native field is an int, so true is stored as 1 and false as 0, and any nonzero
			// value reads back as true.
			tree->allowZipFolder=((value==true)?1:0);
			if(tree->_hWnd!=0)
				Module.PopulateView(tree,tree->selectedPidl, false);
		}
		get
		{
			return(tree->allowZipFolder==0?false:true);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"false"),
	DescriptionAttribute("Gets/Sets whether the selected node remains highlighted even when FolderView has lost the focus."),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool
	HideSelection
	{
		set
		{
			tree->hideSelection=((value==true)?1:0);
			if(tree->_hWnd!=0)
			{
				uint dwRemove;
				uint dwAdd;
				// The mapping is reversed compared with the other style setters: true removes
				// TVS_SHOWSELALWAYS and false adds it, because hiding the selection means not
				// always showing it.
				dwRemove=(!value)?0:CTreeView.TVS_SHOWSELALWAYS;
				dwAdd=(!value)?CTreeView.TVS_SHOWSELALWAYS:0;
				Module.WndModifyStyle((CWnd*)tree,dwRemove,dwAdd,0);
			}
		}
		get
		{
			return(tree->hideSelection==0?false:true);
		}
	}

	[
	DefaultValueAttribute(typeof(bool),"true"),
	DescriptionAttribute("Gets/Sets whether a query is made to determine whether a folder has any sub folders"),
	CategoryAttribute("FolderView Properties")		
	]
	public unsafe bool
	QueryHasSubFolders
	{
		set
		{
			// Setting the current value does nothing. A change rebuilds queryAttributes from its
			// base constant and may repopulate the view.
			if((value==true?1:0)!=tree->queryHasSubfolders)
			{
				// The attribute mask is reset to its base on each change, so the bit for the
				// previous setting cannot remain.
				tree->queryAttributes=0x70438000;
				tree->queryHasSubfolders=((value==true)?1:0);
				// When the query is enabled, the top bit is OR-ed in: 0x70438000 becomes
				// 0xF0438000.
				if(tree->queryHasSubfolders!=0)
					tree->queryAttributes|=unchecked((int)0x80000000);
				if(tree->_hWnd!=0)
					Module.PopulateView(tree,tree->selectedPidl, false);
			}
		}
		get
		{
			return(tree->queryHasSubfolders==0?false:true);
		}
	}

	//These two methods allow for numerous updates at a single shot with no intermediate flickering
	public unsafe void
	BeginUpdate()
	{
		// A wParam of 0 turns redrawing off until EndUpdate turns it back on.
		Module.SendMessageW(tree->_hWnd,11u, 0u,0);
		//WM_SETREDRAW = 11
	}

	public unsafe void
	EndUpdate(int invalidate)
	{
		// A wParam of 1 turns redrawing back on. A nonzero invalidate then marks the whole client
		// area for repaint with erase, because InvalidateRect gets a null rectangle.
		Module.SendMessageW(tree->_hWnd, 11u,1u,0);
		if(invalidate!=0)
			Module.InvalidateRect((HWND__ *)tree->_hWnd,null,1);
	}
	
	protected override Size DefaultSize
	{
		get
		{
			return new Size(200,200);
		}
	}

	protected override unsafe void
	OnHandleCreated(EventArgs e)
	{
		// The base handler runs first so Handle is valid; asking for Handle here returns the
		// window just created.
		base.OnHandleCreated(e);
		HWND__ * hWnd;
		System.IntPtr handle;
		handle=Handle;
		hWnd=(HWND__*)handle.ToPointer();
		// The control is registered with the native root before Create, so callbacks made while
		// the view is being built can reach this instance.
		Module.SetFolderView(&tree->viewRoot,this);
		Module.Create(tree,hWnd);
		// Shell-change listening starts only at run time and only when AutoUpdate is on.
		if(!DesignMode && tree->bAutoUpdate)
		{
			Module.listenToShellChanges(tree,true);
		}
	}
		
	protected override unsafe void
	OnEnabledChanged(EventArgs e)
	{
		base.OnEnabledChanged(e);
		// Does nothing before the window exists. Disabling paints the background with the system
		// color at index 15, and enabling restores crBackground; the image list follows so icons
		// blend in.
		if(tree->_hWnd!=0)
		{
			uint backColor;
			if(Enabled)
				backColor=(uint)(tree->crBackground);
			else
				backColor=Module.GetSysColor(15);
			Module.SetTreeBkColor((CTreeCtrl*)tree,backColor);
			Module.ImageList_SetBkColor(tree->_pTreeImageList->_CImageList._hImageList,backColor);
		}
	}
	
	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams createParams = base.CreateParams;

			// The control creates the common-control tree view window class instead of a plain
			// WinForms window.
			createParams.ClassName = "SysTreeView32";

			// Fixed3D adds the client-edge extended style, FixedSingle adds WS_BORDER, and any
			// other value adds no border.
			if (borderStyle == (int)BorderStyles.Fixed3D) 
			{
				createParams.ExStyle |= (int)WindowStyleFlags.WS_EX_CLIENTEDGE;
			} 
			else if (borderStyle == (int)BorderStyles.FixedSingle) 
			{
				createParams.Style |= (int)WindowStyleFlags.WS_BORDER;
			}
			return createParams;
		}
	}

	[
	DescriptionAttribute("Occurs after a node is expanded")
	]
	public event AfterExpandHandler AfterExpand
	{
		// MethodImplOptions.Synchronized on these instance accessors locks the control instance,
		// so adding and removing handlers cannot interleave. The same holds for every event below.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		afterExpand = (AfterExpandHandler)System.Delegate.Combine(afterExpand, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		afterExpand = (AfterExpandHandler)System.Delegate.Remove(afterExpand, value);
    	}
	}

	/// <summary>
	/// Also synchronized, so handlers run while the instance lock is held; a handler that waits for
	/// another thread trying to add or remove a handler would block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_AfterExpand(object sender, FolderViewEventArgs e) 
	{
		if(afterExpand != null) afterExpand(sender, e);
	}
	
	[
	DescriptionAttribute("Occurs after a node is checked")
	]
	public event AfterCheckHandler AfterCheck
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		afterCheck = (AfterCheckHandler)System.Delegate.Combine(afterCheck, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		afterCheck = (AfterCheckHandler)System.Delegate.Remove(afterCheck, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_AfterCheck(object sender, FolderViewEventArgs e) 
	{
		if(afterCheck != null) afterCheck(sender, e);
	}

	[
	DescriptionAttribute("Occurs after a node is collapsed")
	]
	public event AfterCollapseHandler AfterCollapse
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		afterCollapse = (AfterCollapseHandler)System.Delegate.Combine(afterCollapse, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		afterCollapse = (AfterCollapseHandler)System.Delegate.Remove(afterCollapse, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_AfterCollapse(object sender, FolderViewEventArgs e) 
	{
		if(afterCollapse != null) afterCollapse(sender, e);
	}

	[
	DescriptionAttribute("Occurs after a node is added to FolderView")
	]
	public event NodeAddHandler NodeAdd
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		nodeAdd = (NodeAddHandler)System.Delegate.Combine(nodeAdd, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		nodeAdd = (NodeAddHandler)System.Delegate.Remove(nodeAdd, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_NodeAdd(object sender, FolderViewEventArgs e) 
	{
		if(nodeAdd != null) nodeAdd(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is deleted")
	]
	public event NodeDeleteHandler NodeDelete
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		nodeDelete = (NodeDeleteHandler)System.Delegate.Combine(nodeDelete, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		nodeDelete = (NodeDeleteHandler)System.Delegate.Remove(nodeDelete, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_NodeDelete(object sender, FolderViewEventArgs e) 
	{
		if(nodeDelete != null) nodeDelete(sender, e);
	}

	[
	DescriptionAttribute("Occurs after a node is selected with a delay equal to the value of SelectionDelay")
	]
	public event AfterSelectHandler AfterSelect
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		afterSelect = (AfterSelectHandler)System.Delegate.Combine(afterSelect, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		afterSelect = (AfterSelectHandler)System.Delegate.Remove(afterSelect, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_AfterSelect(object sender, FolderViewEventArgs e) 
	{
		// Runs only the AfterSelect handlers; the forwarding to the linked views happens afterward
		// in FireAfterSelect.
		if(afterSelect != null) afterSelect(sender, e);
	}
	
	[
	DescriptionAttribute("Occurs when the mouse moves over a contextmenu item")
	]
	public event ContextMenuHintHandler ContextMenuHint
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		contextMenuHint = (ContextMenuHintHandler)System.Delegate.Combine(contextMenuHint, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		contextMenuHint = (ContextMenuHintHandler)System.Delegate.Remove(contextMenuHint, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_ContextMenuHint(object sender, FolderViewContextMenuHintEventArgs e) 
	{
		if(contextMenuHint != null) contextMenuHint(sender, e);
	}
	
	[
	DescriptionAttribute("Occurs when a user-defined context menuitem is selected")
	]
	public event CustomContextMenuItemSelectHandler CustomContextMenuItemSelect
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		customContextMenuItemSelect = (CustomContextMenuItemSelectHandler)System.Delegate.Combine(customContextMenuItemSelect, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		customContextMenuItemSelect = (CustomContextMenuItemSelectHandler)System.Delegate.Remove(customContextMenuItemSelect, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_CustomContextMenuItemSelect(object sender, FolderViewCustomContextMenuItemSelectEventArgs e) 
	{
		// No Fire method in FolderView calls this raise method.
		if(customContextMenuItemSelect != null) customContextMenuItemSelect(sender, e);
	}

	[
	DescriptionAttribute("Occurs when a node is right-clicked")
	]
	public event NodeRightClickHandler NodeRightClick 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		nodeRightClick = (NodeRightClickHandler)System.Delegate.Combine(nodeRightClick, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		nodeRightClick = (NodeRightClickHandler)System.Delegate.Remove(nodeRightClick, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_NodeRightClick(object sender, FolderViewCancelEventArgs e) 
	{
		if(nodeRightClick != null) nodeRightClick(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is selected")
	]
	public event BeforeSelectHandler BeforeSelect
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeSelect = (BeforeSelectHandler)System.Delegate.Combine(beforeSelect, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeSelect = (BeforeSelectHandler)System.Delegate.Remove(beforeSelect, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_BeforeSelect(object sender, FolderViewCancelEventArgs e) 
	{
		if(beforeSelect != null) beforeSelect(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is expanded")
	]
	public event BeforeExpandHandler BeforeExpand 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeExpand = (BeforeExpandHandler)System.Delegate.Combine(beforeExpand, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeExpand = (BeforeExpandHandler)System.Delegate.Remove(beforeExpand, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_BeforeExpand(object sender, FolderViewCancelEventArgs e) 
	{
		if(beforeExpand != null) beforeExpand(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is collapsed")
	]
	public event BeforeCollapseHandler BeforeCollapse 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeCollapse = (BeforeCollapseHandler)System.Delegate.Combine(beforeCollapse, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeCollapse = (BeforeCollapseHandler)System.Delegate.Remove(beforeCollapse, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_BeforeCollapse(object sender, FolderViewCancelEventArgs e) 
	{
		if(beforeCollapse != null) beforeCollapse(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is checked")
	]
	public event BeforeCheckHandler BeforeCheck 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeCheck = (BeforeCheckHandler)System.Delegate.Combine(beforeCheck, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeCheck = (BeforeCheckHandler)System.Delegate.Remove(beforeCheck, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_BeforeCheck(object sender, FolderViewCancelEventArgs e) 
	{
		if(beforeCheck != null) beforeCheck(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a node is renamed")
	]
	public event BeforeLabelEditHandler BeforeLabelEdit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeLabelEdit = (BeforeLabelEditHandler)System.Delegate.Combine(beforeLabelEdit, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeLabelEdit = (BeforeLabelEditHandler)System.Delegate.Remove(beforeLabelEdit, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_BeforeLabelEdit(object sender, FolderViewNodeLabelEditEventArgs e) 
	{
		if(beforeLabelEdit != null) beforeLabelEdit(sender, e);
	}

	[
	DescriptionAttribute("Occurs after a node is renamed")
	]
	public event AfterLabelEditHandler AfterLabelEdit 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		afterLabelEdit = (AfterLabelEditHandler)System.Delegate.Combine(afterLabelEdit, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		afterLabelEdit = (AfterLabelEditHandler)System.Delegate.Remove(afterLabelEdit, value);
    	}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void
	raise_AfterLabelEdit(object sender, FolderViewNodeLabelEditEventArgs e) 
	{
		if(afterLabelEdit != null) afterLabelEdit(sender, e);
	}

	[
	DescriptionAttribute("Occurs before a shell command like Cut,Copy,etc is executed on a node")
	]
	public event BeforeShellCommandExecuteHandler BeforeShellCommandExecute 
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		beforeShellCommandExecute = (BeforeShellCommandExecuteHandler)System.Delegate.Combine(beforeShellCommandExecute, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		beforeShellCommandExecute = (BeforeShellCommandExecuteHandler)System.Delegate.Remove(beforeShellCommandExecute, value);
    	}
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_BeforeShellCommandExecute(object sender, BeforeShellCommandExecuteEventArgs e) 
	{
		// No Fire method in FolderView calls this raise method.
		if(beforeShellCommandExecute != null) beforeShellCommandExecute(sender, e);
	}

	[
	DescriptionAttribute("Occurs before the node infotip is displayed, allowing you to change the default infotip")
	]
	public event GetInfoTipEventHandler GetInfoTip
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		getInfoTip = (GetInfoTipEventHandler)System.Delegate.Combine(getInfoTip, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		getInfoTip = (GetInfoTipEventHandler)System.Delegate.Remove(getInfoTip, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_GetInfoTip(object sender, GetInfoTipEventArgs e) 
	{
		if(getInfoTip != null) getInfoTip(sender, e);
	}

	[
	DescriptionAttribute("Occurs when a dragdrop operation is initiated")
	]
	public event FolderViewDragStartEventHandler FolderViewDragStart
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		folderViewDragStart = (FolderViewDragStartEventHandler)System.Delegate.Combine(folderViewDragStart, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		folderViewDragStart = (FolderViewDragStartEventHandler)System.Delegate.Remove(folderViewDragStart, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_FolderViewDragStart(object sender, FolderViewDragStartEventArgs e) 
	{
		if(folderViewDragStart != null) folderViewDragStart(sender, e);
	}

	[
	DescriptionAttribute("Occurs when an object is dragged over the control's bounds")
	]
	public event FolderViewDragOverEventHandler FolderViewDragOver
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		folderViewDragOver = (FolderViewDragOverEventHandler)System.Delegate.Combine(folderViewDragOver, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		folderViewDragOver = (FolderViewDragOverEventHandler)System.Delegate.Remove(folderViewDragOver, value);
    	}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_FolderViewDragOver(object sender, FolderViewDragOverEventArgs e) 
	{
		if(folderViewDragOver != null) folderViewDragOver(sender, e);
	}

	[
	DescriptionAttribute("Occurs when a drag-and-drop operation is completed")
	]
	public event FolderViewDragDropEventHandler FolderViewDragDrop
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		folderViewDragDrop = (FolderViewDragDropEventHandler)System.Delegate.Combine(folderViewDragDrop, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		folderViewDragDrop = (FolderViewDragDropEventHandler)System.Delegate.Remove(folderViewDragDrop, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_FolderViewDragDrop(object sender, FolderViewDragDropEventArgs e) 
	{
		if(folderViewDragDrop != null) folderViewDragDrop(sender, e);
	}

	[
	DescriptionAttribute("Occurs before the node context menu is displayed")
	]
	public event PopupContextMenuEventHandler PopupContextMenu
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
    	{
    		popupContextMenu = (PopupContextMenuEventHandler)System.Delegate.Combine(popupContextMenu, value);
    	}
		[MethodImpl(MethodImplOptions.Synchronized)]
    	remove
    	{
    		popupContextMenu = (PopupContextMenuEventHandler)System.Delegate.Remove(popupContextMenu, value);
    	}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected void raise_PopupContextMenu(object sender, PopupContextMenuEventArgs e) 
	{
		if(popupContextMenu != null) popupContextMenu(sender, e);
	}

}
}
