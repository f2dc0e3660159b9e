namespace GalleNia.ShComboBoxControl {
internal partial class Module {
    // CSimpleStringT::SetString(pszSrc, nLength)
    public static unsafe void eu(ATL.CSimpleString* str, ushort* pszSrc, int nLength) {
        global::Module.lc((ATL.CSimpleString*)str, pszSrc, nLength);
    }
    // CSimpleStringT::Fork
    public static unsafe void ez(ATL.CSimpleString* str, int nLength) {
        global::Module.lg((ATL.CSimpleString*)str, nLength);
    }
    // CSimpleStringT::Reallocate
    public static unsafe void fc(ATL.CSimpleString* str, int nLength) {
        global::Module.lk((ATL.CSimpleString*)str, nLength);
    }
    // CStringData::Release
    public static unsafe void ew(ATL.CStringData* data) {
        global::Module.ln(data);
    }
    // CStringT::LoadStringW(hInstance, nID)
    public static unsafe int fk(ATL.CString* str, HINSTANCE__* hInstance, uint nID) {
        return global::Module.ls((ATL.CString*)str, hInstance, nID);
    }
    // AtlGetStringResourceImage(hInstance, hResource, id)
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* fm(HINSTANCE__* hInstance, HRSRC__* hResource, uint id) {
        return global::Module.lu(hInstance, hResource, id);
    }
    // CSimpleStringT::CloneData
    public static unsafe ATL.CStringData* gp(ATL.CStringData* data) {
        return global::Module.lm(data);
    }
    // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
    public static unsafe ATL.CSimpleString* fi(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr) {
        return (ATL.CSimpleString*)global::Module.lp((ATL.CSimpleString*)str, pStringMgr);
    }
    // PIDL helper Create(cbSize): a zeroed block for an ITEMIDLIST of cbSize bytes
    public static unsafe _ITEMIDLIST* Create(uint cbSize) {
        _ITEMIDLIST* pidl;
        pidl = (_ITEMIDLIST*)malloc(cbSize);
        if (pidl != null) {
            memset((void*)pidl, 0, cbSize);
        }
        return pidl;
    }
}
}
