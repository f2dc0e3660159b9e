namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CSimpleStringT::SetString(pszSrc, nLength)
        public static void SetString(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            global::Module.SetString((ATL.CSimpleString*)str, pszSrc, nLength);
        }

        // CSimpleStringT::Fork
        public static void Fork(ATL.CSimpleString* str, int nLength)
        {
            global::Module.Fork((ATL.CSimpleString*)str, nLength);
        }

        // CSimpleStringT::Reallocate
        public static void Reallocate(ATL.CSimpleString* str, int nLength)
        {
            global::Module.Reallocate((ATL.CSimpleString*)str, nLength);
        }

        // CStringT::LoadStringW(hInstance, nID)
        public static int LoadStringResource(ATL.CString* str, HINSTANCE__* hInstance, uint nID)
        {
            return global::Module.LoadString((ATL.CString*)str, hInstance, nID);
        }

        // AtlGetStringResourceImage(hInstance, hResource, id)
        public static ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
        {
            return global::Module.GetStringResourceImage(hInstance, hResource, id);
        }

        // CStringData::Release
        public static void ReleaseData(ATL.CStringData* data)
        {
            global::Module.ReleaseData(data);
        }

        // CSimpleStringT::CloneData
        public static ATL.CStringData* CloneData(ATL.CStringData* data)
        {
            return global::Module.CloneData(data);
        }

        // CSimpleStringT::Truncate
        public static void Truncate(ATL.CSimpleString* str, int nNewLength)
        {
            global::Module.Truncate((ATL.CSimpleString*)str, nNewLength);
        }

        // CSimpleStringT::CSimpleStringT(pchSrc, nLength, pStringMgr)
        public static ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.CSimpleString*)global::Module.ConstructSimpleString((ATL.CSimpleString*)str, pch, nLength, pStringMgr);
        }

        // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
        public static ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr)
        {
            return (ATL.CSimpleString*)global::Module.ConstructSimpleString((ATL.CSimpleString*)str, pStringMgr);
        }

        // CSimpleStringT::operator=(const CSimpleStringT&)
        public static ATL.CSimpleString* AssignSimpleString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
        {
            return (ATL.CSimpleString*)global::Module.AssignSimpleString((ATL.CSimpleString*)str, (ATL.CSimpleString*)strSrc);
        }

        // CSimpleStringT::Append(pszSrc, nLength)
        public static void Append(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            global::Module.Append((ATL.CSimpleString*)str, pszSrc, nLength);
        }
	}
}
