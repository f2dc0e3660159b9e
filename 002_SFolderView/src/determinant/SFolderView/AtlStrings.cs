namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CSimpleStringT::SetString(pszSrc, nLength)
        public static void ib(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            global::Module.lc((ATL.CSimpleString*)str, pszSrc, nLength);
        }

        // CSimpleStringT::Fork
        public static void ij(ATL.CSimpleString* str, int nLength)
        {
            global::Module.lg((ATL.CSimpleString*)str, nLength);
        }

        // CSimpleStringT::Reallocate
        public static void im(ATL.CSimpleString* str, int nLength)
        {
            global::Module.lk((ATL.CSimpleString*)str, nLength);
        }

        // CStringT::LoadStringW(hInstance, nID)
        public static int iq(ATL.CString* str, HINSTANCE__* hInstance, uint nID)
        {
            return global::Module.ls((ATL.CString*)str, hInstance, nID);
        }

        // AtlGetStringResourceImage(hInstance, hResource, id)
        public static ATL.ATLSTRINGRESOURCEIMAGE* it(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
        {
            return global::Module.lu(hInstance, hResource, id);
        }

        // CStringData::Release
        public static void ie(ATL.CStringData* data)
        {
            global::Module.ln(data);
        }

        // CSimpleStringT::CloneData
        public static ATL.CStringData* jb(ATL.CStringData* data)
        {
            return global::Module.lm(data);
        }

        // CSimpleStringT::Truncate
        public static void nm(ATL.CSimpleString* str, int nNewLength)
        {
            global::Module.sz((ATL.CSimpleString*)str, nNewLength);
        }

        // CSimpleStringT::CSimpleStringT(pchSrc, nLength, pStringMgr)
        public static ATL.CSimpleString* ix(ATL.CSimpleString* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.CSimpleString*)global::Module.lp((ATL.CSimpleString*)str, pch, nLength, pStringMgr);
        }

        // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
        public static ATL.CSimpleString* ix(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.CSimpleString*)global::Module.lp((ATL.CSimpleString*)str, pStringMgr);
        }

        // CSimpleStringT::operator=(const CSimpleStringT&)
        public static ATL.CSimpleString* ia(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
        {
            return (ATL.CSimpleString*)global::Module.lw((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
        }

        // CSimpleStringT::Append(pszSrc, nLength)
        public static void rs(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            global::Module.tb((ATL.CSimpleString*)str, pszSrc, nLength);
        }
	}
}
