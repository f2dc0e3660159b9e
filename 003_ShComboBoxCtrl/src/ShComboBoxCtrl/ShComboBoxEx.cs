using System;
using System.Runtime.CompilerServices;
namespace GalleNia.ShComboBoxControl {
internal partial class Module {
    // CShComboBoxEx: the combo box whose combo window ComboWindowProc serves
    public static unsafe CShComboBoxEx* ptr;
    // CShComboBoxEx: the combo window's procedure that ComboWindowProc replaced
    public static unsafe void* WndProc;
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* GetProcAddress(HINSTANCE__* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int CallWindowProcW(void* p0, HWND__* p1, uint p2, uint p3, int p4);
    // CShComboBoxEx::RelayEvent
    public static unsafe void RelayEvent(HWND__* hwnd, uint message, uint wParam, int lParam, CToolTipCtrl* toolTip) {
        throw new NotImplementedException();
    }
    // CArray<_ITEMIDLIST*, _ITEMIDLIST*>::SetAtGrow
    public static unsafe void kh(ai* array, int nIndex, _ITEMIDLIST* newElement) {
        throw new NotImplementedException();
    }
}
}
