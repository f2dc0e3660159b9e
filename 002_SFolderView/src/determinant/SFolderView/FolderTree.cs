using System;
using System.Runtime.InteropServices;

namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("user32", CallingConvention = CallingConvention.Winapi, PreserveSig = true)]
        public static extern unsafe uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3);

        // SendMessageW to a window handle kept in an int (CFolderTree::_hWnd)
        public static int SendMessageW(int hWnd, uint msg, uint wParam, int lParam)
        {
            return SendMessageW((HWND__*)hWnd, msg, wParam, lParam);
        }

        // CFolderTree::Create
        public static int Create(CFolderTree* tree, HWND__* hWnd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::listenToShellChanges
        public static void listenToShellChanges(CFolderTree* tree, bool bListen)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::PopulateView
        public static void PopulateView(CFolderTree* tree, _ITEMIDLIST* pidlSelect, bool bAdd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::RefreshView
        public static void RefreshView(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectNode
        public static bool SelectNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectChild
        public static bool SelectChild(CFolderTree* tree, ushort* pszPath, int pidl)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::GetNode
        public static _TREEITEM* GetNode(CFolderTree* tree, ushort* pszPath, int pidl, bool bAdd)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::ResetToDesktop
        public static void ResetToDesktop(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetSpecialFolderAsRoot
        public static void SetSpecialFolderAsRoot(CFolderTree* tree, int nFolder)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectRootFolder
        public static void SelectRootFolder(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetFolderAsRoot
        public static void SetFolderAsRoot(CFolderTree* tree, ushort* pszPath)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetPIDLAsRoot
        public static void SetPIDLAsRoot(CFolderTree* tree, int pidl)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::GetRootPIDL
        public static int GetRootPIDL(CFolderTree* tree)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::AddCustomNode
        public static _TREEITEM* AddCustomNode(CFolderTree* tree, _TREEITEM* hRelative, int relation, ushort* pszDisplayName, int iIcon, int iSelectedIcon)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::AddCustomContextMenuItem
        public static int AddCustomContextMenuItem(CFolderTree* tree, ushort* pszCaption, int state)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::CreateNewFolder
        public static void CreateNewFolder(CFolderTree* tree, bool bEditNow)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SetCheckBoxBitmaps
        public static void SetCheckBoxBitmaps(CFolderTree* tree, HBITMAP__* hBitmap, int checkBoxWidth, uint crTransparent)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::SelectPidl: selects the node of an absolute PIDL (none: the root), adding nodes on the way
        public static void ke(CFolderTree* tree, _ITEMIDLIST* pidl = null, bool bAdd = false)
        {
            throw new NotImplementedException();
        }

        // CFolderTree::UpdateSelectedPidl: keeps the selected node's PIDL (oldItem); true when it changed
        public static bool lp(CFolderTree* tree, _TREEITEM* hItem)
        {
            throw new NotImplementedException();
        }
    }
}
