/*
 * Named commctrl and winuser values for tree view messages, selection and styles, and for the two
 * border styles.
 */
namespace GalleNia.FolderViewControl
{
//Tree view messages and styles of commctrl.h
internal static class CTreeView
{
	internal const uint TVM_SETINDENT=0x1107;
	internal const uint TVM_SELECTITEM=0x110B;
	internal const uint TVGN_CARET=0x0009;
	internal const uint TVS_HASBUTTONS=0x0001;
	internal const uint TVS_HASLINES=0x0002;
	internal const uint TVS_LINESATROOT=0x0004;
	internal const uint TVS_SHOWSELALWAYS=0x0020;
	internal const uint TVS_TRACKSELECT=0x0200;
	internal const uint TVS_SINGLEEXPAND=0x0400;
}

//Window styles of winuser.h
internal enum WindowStyleFlags
{
	/// <summary>
	/// WS_EX_CLIENTEDGE is an extended style and WS_BORDER an ordinary one, so they belong in
	/// different style words.
	/// </summary>
	WS_EX_CLIENTEDGE=0x00000200,
	WS_BORDER=0x00800000
}
}
