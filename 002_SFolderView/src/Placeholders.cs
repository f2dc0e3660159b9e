namespace GalleNia.FolderViewControl
{
public class BeforeShellCommandExecuteEventArgs : System.EventArgs { }
public class GetInfoTipEventArgs : System.EventArgs { }
public class PopupContextMenuEventArgs : System.EventArgs { }
public class FolderViewDragDropEventArgs : System.EventArgs { }
public class FolderViewDragOverEventArgs : System.EventArgs { }
public class FolderViewDragStartEventArgs : System.EventArgs { }
public enum NodeAddRelationTypes { }
public class FolderViewDesigner : System.Windows.Forms.Design.ControlDesigner { }
public class FOVTreeNode { }
public class FileViewConverter : System.ComponentModel.TypeConverter { }
public class ShellContextMenu { }
public class FOVDataObject { }
}
