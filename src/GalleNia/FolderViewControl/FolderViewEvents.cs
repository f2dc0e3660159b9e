/*
 * Sequentially laid-out structs that match native notification payloads field for field. Every
 * pointer or handle is stored as a 32-bit int, so the layouts assume 32-bit addresses, and native
 * BOOLs are held as ints. CTVEventNotify pairs a notification code with the address of one of
 * these payloads. Several structs have fields matching the parameters of FolderView's Fire
 * methods; for example, FolderViewAfterSelectInfo carries pItem, lpifq and the two update flags in
 * FireAfterSelect's order.
 */
namespace GalleNia.FolderViewControl
{
using System.Windows.Forms;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
CheckChangedStateInfo
{
	/// <summary>
	/// Item address stored as an int; the two states are passed as-is to
	/// FolderViewNodeCheckChangedEventArgs.
	/// </summary>
	public int pItem;
	public int oldState;
	public int newState;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
NodeAddInfo
{
	public int pItem;
	public int parentID;
	public int folderIndex;
	
	/// <summary>
	/// Address of the native display-name string, stored as an int and not as a managed string.
	/// </summary>
	public int pszDisplayName;
	public int normalIcon;
	public int expandedIcon;	
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
NodeDeleteInfo
{
	public int pItem;
}

/// <summary>
/// The expand and collapse payloads have the same layout, but they stay separate types so each
/// notification has its own struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewAfterExpandInfo
{
	public int  pItem;
	public uint action;
	public uint actionItem;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewAfterCollapseInfo
{
	public int  pItem;
	public uint action;
	public uint actionItem;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewAfterSelectInfo
{
	public int pItem;
	public int lpifq;
	/// <summary>
	/// The two update flags reach FireAfterSelect as bools; any nonzero value asks that view to be
	/// updated.
	/// </summary>
	public unsafe int updateFileView; //UAT,BOOL<-4byte
	public unsafe int updateShComboBox; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
ContextMenuHintInfo
{
	public int hint;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewCustomContextMenuItemSelectInfo
{
	public int itemIndex;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewNodeRightClickInfo
{
	public int hItem;
	/// <summary>
	/// The doDefault fields in this and the following Before structs are where a result such as a
	/// handler's cancel decision can be written back.
	/// </summary>
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewBeforeSelectInfo
{
	public int pItem;
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewBeforeExpandInfo
{
	public int pItem;
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewBeforeCollapseInfo
{
	public int pItem;
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewBeforeCheckInfo
{
	public int pItem;
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewBeforeLabelEditInfo
{
	public int pItem;
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewAfterLabelEditInfo
{
	public int pItem;
	/// <summary>
	/// Address of the edited text, zero when no text was produced; this is the case
	/// FireAfterLabelEdit reports through WasCancelled.
	/// </summary>
	public int pLabel;
	public unsafe int labelCancelled; //UAT,BOOL<-4byte
	public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewDragBeginRDragInfo
{
	/// <summary>
	/// Address of the data object; dwEffect holds the drag effects as a bit field of the kind cast
	/// to DragDropEffects in FireFolderViewDragStart.
	/// </summary>
	public int lpDataObject;
    public uint dwEffect;
    public int ks;
    /// <summary>
    /// pItem is the dragged item and is always expected here, while the drag-over and drop structs
    /// can carry a zero pItem when no node is under the cursor.
    /// </summary>
    public int pItem;
    public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewDragDropInfo
{
    public int lpDataObject;
    public uint dwEffect;
    public int ks;
    public int xCoord;
    public int yCoord;
    public int pItem;
    public unsafe int doDefault; //UAT,BOOL<-4byte
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewDragOverInfo
{
    public int lpDataObject;
    public uint effect;
    public int ks;
    public int xCoord;
    public int yCoord;
    public int pItem;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewPopupMenuInfo
{
	/// <summary>
	/// Menu and item handles, the same pair that FirePopupContextMenuInt receives.
	/// </summary>
	public int hmenu;
	public int hItem;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewMouseDownInfo
{
	/// <summary>
	/// The button value is cast directly to MouseButtons in FireMouseDownInt and FireMouseUpInt, so
	/// it must use that enum's bit values.
	/// </summary>
	public int button;
	public int x;
	public int y;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewMouseUpInfo
{
	public int button;
	public int x;
	public int y;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
FolderViewInfoTipInfo
{
	public int pItem;
	/// <summary>
	/// Refers to the native infotip string whose text FireGetInfoTip reads and replaces.
	/// </summary>
	public int nInfoTip;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct
CTVEventNotify
{
    public uint  notificationCode;       // Notification code
    public int   pEvent;          // Pointer to the c stru
    public int   scrollPosition;      // The scroll position
};
}
