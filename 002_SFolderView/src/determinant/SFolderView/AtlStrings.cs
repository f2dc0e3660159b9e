namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CSimpleStringT::SetString(pszSrc, nLength)
        public static void ib(ATL.f* str, ushort* pszSrc, int nLength)
        {
            global::Module.lc((ATL.j*)str, pszSrc, nLength);
        }

        // CSimpleStringT::Fork
        public static void ij(ATL.f* str, int nLength)
        {
            global::Module.lg((ATL.j*)str, nLength);
        }

        // CSimpleStringT::Reallocate
        public static void im(ATL.f* str, int nLength)
        {
            global::Module.lk((ATL.j*)str, nLength);
        }

        // CStringT::LoadStringW(hInstance, nID)
        public static int iq(ATL.d* str, HINSTANCE__* hInstance, uint nID)
        {
            return global::Module.ls((ATL.g*)str, hInstance, nID);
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
        public static void nm(ATL.f* str, int nNewLength)
        {
            global::Module.sz((ATL.j*)str, nNewLength);
        }

        // CSimpleStringT::CSimpleStringT(pchSrc, nLength, pStringMgr)
        public static ATL.f* ix(ATL.f* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.f*)global::Module.lp((ATL.j*)str, pch, nLength, pStringMgr);
        }

        // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
        public static ATL.f* ix(ATL.f* str, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.f*)global::Module.lp((ATL.j*)str, pStringMgr);
        }

        // CSimpleStringT::operator=(const CSimpleStringT&)
        public static ATL.f* ia(ATL.f* str, ATL.f* strSrc)
        {
            return (ATL.f*)global::Module.lw((ATL.j*)str, (ATL.j*)strSrc);
        }

        // CSimpleStringT::Append(pszSrc, nLength)
        public static void rs(ATL.f* str, ushort* pszSrc, int nLength)
        {
            global::Module.tb((ATL.j*)str, pszSrc, nLength);
        }
	}
}
