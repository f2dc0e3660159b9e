using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleNia.FileViewControl
{
	// Names the item an event is about.
	public class FileViewEventArgs : EventArgs
	{
		private ListItem item;
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public FileViewEventArgs(ListItem item)
		{
			this.item = item;
		}
	}
	// Names the item an event is about; the handler may cancel the action.
	public class FileViewCancelEventArgs : CancelEventArgs
	{
		private ListItem item;
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public FileViewCancelEventArgs(ListItem item)
		{
			this.item = item;
		}
	}
	// Where the background was right-clicked.
	public class BackgroundClickedEventArgs : EventArgs
	{
		private int x;
		private int y;
		public int X
		{
			get
			{
				return x;
			}
		}
		public int Y
		{
			get
			{
				return y;
			}
		}
		public BackgroundClickedEventArgs(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
	// The column about to be added; the handler may cancel it.
	public class ColumnAddEventArgs : CancelEventArgs
	{
		private string columnName;
		private bool extended;
		public string ColumnName
		{
			get
			{
				return columnName;
			}
		}
		public bool Extended
		{
			get
			{
				return extended;
			}
		}
		public ColumnAddEventArgs(string columnName, bool extended)
		{
			this.columnName = columnName;
			this.extended = extended;
		}
	}
	// Two items to compare; the handler sets Comparison (<0, 0, >0).
	public class CompareItemsEventArgs : EventArgs
	{
		private ListItem item1;
		private ListItem item2;
		/// <summary>
		/// Starts at 0, so a handler that sets nothing makes the two items equal.
		/// </summary>
		private int comparison;
		public ListItem Item1
		{
			get
			{
				return item1;
			}
		}
		public ListItem Item2
		{
			get
			{
				return item2;
			}
		}
		public int Comparison
		{
			get
			{
				return comparison;
			}
			set
			{
				comparison = value;
			}
		}
		public CompareItemsEventArgs(ListItem item1, ListItem item2)
		{
			this.item1 = item1;
			this.item2 = item2;
		}
	}
	// The help text of the context menu item under the mouse.
	public class ContextMenuHintEventArgs : EventArgs
	{
		private string hint;
		public string Hint
		{
			get
			{
				return hint;
			}
		}
		public ContextMenuHintEventArgs(string hint)
		{
			this.hint = hint;
		}
	}
	// The infotip about to be shown for an item; the handler may change it.
	public class GetInfoTipEventArgs : EventArgs
	{
		private ListItem item;
		/// <summary>
		/// Starts as the text given to the constructor; a handler may replace it.
		/// </summary>
		private string infoTip;
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public string InfoTip
		{
			get
			{
				return infoTip;
			}
			set
			{
				infoTip = value;
			}
		}
		public GetInfoTipEventArgs(ListItem item, string infoTip)
		{
			this.item = item;
			this.infoTip = infoTip;
		}
	}
	// Where the column header was right-clicked.
	public class HeaderRightClickEventArgs : EventArgs
	{
		private HeaderAreas area;
		private int columnIndex;
		private int x;
		private int y;
		public HeaderAreas Area
		{
			get
			{
				return area;
			}
		}
		public int ColumnIndex
		{
			get
			{
				return columnIndex;
			}
		}
		public int X
		{
			get
			{
				return x;
			}
		}
		public int Y
		{
			get
			{
				return y;
			}
		}
		public HeaderRightClickEventArgs(HeaderAreas area, int columnIndex, int x, int y)
		{
			this.area = area;
			this.columnIndex = columnIndex;
			this.x = x;
			this.y = y;
		}
	}
	// The context menu about to be shown; the handler may change or cancel it.
	public class PopupContextMenuEventArgs : CancelEventArgs
	{
		private ShellContextMenu menu;
		private bool backgroundMenu;
		public ShellContextMenu Menu
		{
			get
			{
				return menu;
			}
		}
		public bool BackgroundMenu
		{
			get
			{
				return backgroundMenu;
			}
		}
		public PopupContextMenuEventArgs(ShellContextMenu menu, bool backgroundMenu)
		{
			this.menu = menu;
			this.backgroundMenu = backgroundMenu;
		}
	}
	// The items about to be dragged; the handler may change the allowed effects or cancel the drag.
	public class FileViewDragStartEventArgs : CancelEventArgs
	{
		private FIVDataObject data;
		/// <summary>
		/// Starts as the effects passed to the constructor.
		/// </summary>
		private DragDropEffects effects;
		private int keyState;
		public FIVDataObject Data
		{
			get
			{
				return data;
			}
		}
		public DragDropEffects Effects
		{
			get
			{
				return effects;
			}
			set
			{
				effects = value;
			}
		}
		public int KeyState
		{
			get
			{
				return keyState;
			}
		}
		public FileViewDragStartEventArgs(FIVDataObject data, DragDropEffects effects, int keyState)
		{
			this.data = data;
			this.effects = effects;
			this.keyState = keyState;
		}
	}
	// What is dragged over FileView, where, and over which item; the handler may change the effects.
	public class FileViewDragOverEventArgs : EventArgs
	{
		private FIVDataObject data;
		private DragDropEffects effects;
		private int keyState;
		private int x;
		private int y;
		private ListItem item;
		private bool doDefaultShellDropAction;
		public FIVDataObject Data
		{
			get
			{
				return data;
			}
		}
		public DragDropEffects Effects
		{
			get
			{
				return effects;
			}
			set
			{
				effects = value;
			}
		}
		public int KeyState
		{
			get
			{
				return keyState;
			}
		}
		public int X
		{
			get
			{
				return x;
			}
		}
		public int Y
		{
			get
			{
				return y;
			}
		}
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public FileViewDragOverEventArgs(FIVDataObject data, DragDropEffects effects, int keyState, int x, int y, ListItem item)
		{
			this.data = data;
			this.effects = effects;
			this.keyState = keyState;
			this.x = x;
			this.y = y;
			this.item = item;
		}
	}
	// What is dropped on FileView, where, and on which item; the handler may change the effect or do the drop itself.
	public class FileViewDragDropEventArgs : EventArgs
	{
		private FIVDataObject data;
		/// <summary>
		/// This class has a single Effect, while the drag-start and drag-over args have Effects.
		/// </summary>
		private DragDropEffects effect;
		private int keyState;
		private int x;
		private int y;
		private ListItem item;
		/// <summary>
		/// Starts true (see the constructor); a handler that does the drop itself sets it false.
		/// </summary>
		private bool doDefaultShellDropAction;
		public FIVDataObject Data
		{
			get
			{
				return data;
			}
		}
		public DragDropEffects Effect
		{
			get
			{
				return effect;
			}
			set
			{
				effect = value;
			}
		}
		public int KeyState
		{
			get
			{
				return keyState;
			}
		}
		public int X
		{
			get
			{
				return x;
			}
		}
		public int Y
		{
			get
			{
				return y;
			}
		}
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public bool DoDefaultShellDropAction
		{
			get
			{
				return doDefaultShellDropAction;
			}
			set
			{
				doDefaultShellDropAction = value;
			}
		}
		public FileViewDragDropEventArgs(FIVDataObject data, DragDropEffects effect, int keyState, int x, int y, ListItem item)
		{
			this.data = data;
			this.effect = effect;
			this.keyState = keyState;
			this.x = x;
			this.y = y;
			this.item = item;
			this.doDefaultShellDropAction = true;
		}
	}
	// The item whose label is edited and the new label; the handler may cancel the edit.
	public class ItemLabelEditEventArgs : CancelEventArgs
	{
		private ListItem item;
		private string label;
		/// <summary>
		/// Only the three-argument constructor sets this; with the two-argument one WasCancelled
		/// stays false.
		/// </summary>
		private bool cancelled;
		public ListItem Item
		{
			get
			{
				return item;
			}
		}
		public string Label
		{
			get
			{
				return label;
			}
		}
		public bool WasCancelled
		{
			get
			{
				return cancelled;
			}
		}
		/// <summary>
		/// CancelEdit is not a separate flag; reading or setting it reads or sets Cancel.
		/// </summary>
		public bool CancelEdit
		{
			get
			{
				return Cancel;
			}
			set
			{
				Cancel = value;
			}
		}
		public ItemLabelEditEventArgs(ListItem item, string label, bool cancelled)
		{
			this.item = item;
			this.label = label;
			this.cancelled = cancelled;
		}
		public ItemLabelEditEventArgs(ListItem item, string label)
		{
			this.item = item;
			this.label = label;
		}
	}
	// A shell command about to be executed; the handler may cancel it.
	public class BeforeShellCommandExecuteEventArgs : CancelEventArgs
	{
	}
	// The column about to be sorted; the handler may cancel the sort.
	public class ColumnSortEventArgs : CancelEventArgs
	{
		private string columnName;
		private int columnIndex;
		public string ColumnName
		{
			get
			{
				return columnName;
			}
		}
		public int ColumnIndex
		{
			get
			{
				return columnIndex;
			}
		}
		public ColumnSortEventArgs(string columnName, int columnIndex)
		{
			this.columnName = columnName;
			this.columnIndex = columnIndex;
		}
	}
	// The user-defined context menu item that was selected: the index AddCustomContextMenuItem returned.
	public class CustomContextMenuItemSelectEventArgs : EventArgs
	{
		/// <summary>
		/// This is the value AddCustomContextMenuItem returned, counted from 0 in the order the
		/// items were added.
		/// </summary>
		private int index;
		public int Index
		{
			get
			{
				return index;
			}
		}
		public CustomContextMenuItemSelectEventArgs(int index)
		{
			this.index = index;
		}
	}
}
