namespace GalleNia.FileViewControl
{
public class BackgroundClickedEventArgs : System.EventArgs { }
public class BeforeShellCommandExecuteEventArgs : System.EventArgs { }
public class ColumnAddEventArgs : System.EventArgs { }
public class ColumnSortEventArgs : System.EventArgs { }
public class CompareItemsEventArgs : System.EventArgs { }
public class ContextMenuHintEventArgs : System.EventArgs { }
public class CustomContextMenuItemSelectEventArgs : System.EventArgs { }
public class FileViewCancelEventArgs : System.EventArgs { }
public class FileViewEventArgs : System.EventArgs { }
public class FileViewDragDropEventArgs : System.EventArgs { }
public class FileViewDragOverEventArgs : System.EventArgs { }
public class FileViewDragStartEventArgs : System.EventArgs { }
public class GetInfoTipEventArgs : System.EventArgs { }
public class HeaderRightClickEventArgs : System.EventArgs { }
public class ItemLabelEditEventArgs : System.EventArgs { }
public class PopupContextMenuEventArgs : System.EventArgs { }
public enum CheckTypes { }
public enum ColumnTextJustificationStyles { }
public enum DragDropSettings { }
public enum HeaderSortArrowImageStyles { NormalSortArrow }
public enum ShellCommands { }
public enum SortOrders { }
public enum ViewStyles { Icon }
public enum FileViewImageLists { }
public enum HeaderAreas { }
public class FileViewDesigner : System.Windows.Forms.Design.ControlDesigner { }
public class ListItem { }
public class Utilities { }
public class ShellContextMenu { }
public class FIVDataObject { }
}
