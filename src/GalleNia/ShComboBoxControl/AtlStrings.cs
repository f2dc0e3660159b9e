/*
 * Routes the ATL CString operations called in this namespace (set, fork, reallocate, release, load
 * from resources, clone, construct) to the same-named methods of the global Module, passing every
 * argument and result through unchanged. Create allocates PIDL blocks with malloc, so their owners
 * release them with free.
 */
namespace GalleNia.ShComboBoxControl {
internal partial class Module {
    // CSimpleStringT::SetString(pszSrc, nLength)
    public static unsafe void SetString(ATL.CSimpleString* str, ushort* pszSrc, int nLength) {
        global::Module.SetString(str, pszSrc, nLength);
    }
    // CSimpleStringT::Fork
    public static unsafe void Fork(ATL.CSimpleString* str, int nLength) {
        global::Module.Fork(str, nLength);
    }
    // CSimpleStringT::Reallocate
    public static unsafe void Reallocate(ATL.CSimpleString* str, int nLength) {
        global::Module.Reallocate(str, nLength);
    }
    // CStringData::Release
    public static unsafe void ReleaseData(ATL.CStringData* data) {
        global::Module.ReleaseData(data);
    }
    // CStringT::LoadStringW(hInstance, nID)
    public static unsafe int LoadString(ATL.CString* str, HINSTANCE__* hInstance, uint nID) {
        return global::Module.LoadString(str, hInstance, nID);
    }
    // AtlGetStringResourceImage(hInstance, hResource, id)
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id) {
        return global::Module.GetStringResourceImage(hInstance, hResource, id);
    }
    // CSimpleStringT::CloneData
    public static unsafe ATL.CStringData* CloneData(ATL.CStringData* data) {
        return global::Module.CloneData(data);
    }
    // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
    public static unsafe ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr) {
        return global::Module.ConstructSimpleString(str, pStringMgr);
    }
    // PIDL helper Create(cbSize): a zeroed block for an ITEMIDLIST of cbSize bytes
    public static unsafe _ITEMIDLIST* Create(uint cbSize) {
        _ITEMIDLIST* pidl;
        pidl = (_ITEMIDLIST*)malloc(cbSize);
        // When malloc fails, null goes back unzeroed. Zeroing sets the first item's two-byte size
        // to 0, so Create(2) gives the empty list, which names the Desktop.
        if (pidl != null) {
            memset(pidl, 0, cbSize);
        }
        return pidl;
    }
}
}
