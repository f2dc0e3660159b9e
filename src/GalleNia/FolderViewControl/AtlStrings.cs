/*
 * Each of these Module members forwards one ATL string operation to the global Module's function
 * of the same name. It passes its arguments unchanged and returns that function's result where
 * there is one. Their rules on ownership, lengths and reference counts are therefore those of the
 * ATL members named in each comment. Inside this namespace they are reached as Module.X.
 */
namespace GalleNia.FolderViewControl
{
	internal unsafe partial class Module
	{
        // CSimpleStringT::SetString(pszSrc, nLength)
        public static void SetString(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            // nLength counts UTF-16 characters of pszSrc, not bytes.
            global::Module.SetString(str, pszSrc, nLength);
        }

        // CSimpleStringT::Fork
        public static void Fork(ATL.CSimpleString* str, int nLength)
        {
            global::Module.Fork(str, nLength);
        }

        // CSimpleStringT::Reallocate
        public static void Reallocate(ATL.CSimpleString* str, int nLength)
        {
            global::Module.Reallocate(str, nLength);
        }

        // CStringT::LoadStringW(hInstance, nID)
        public static int LoadString(ATL.CString* str, HINSTANCE__* hInstance, uint nID)
        {
            // As with CStringT::LoadString, the result is nonzero only when the resource string
            // was found and loaded into str.
            return global::Module.LoadString(str, hInstance, nID);
        }

        // AtlGetStringResourceImage(hInstance, hResource, id)
        public static ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
        {
            return global::Module.GetStringResourceImage(hInstance, hResource, id);
        }

        // CStringData::Release
        public static void ReleaseData(ATL.CStringData* data)
        {
            // Release decrements the data's reference count and frees the block once it reaches
            // zero.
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
            global::Module.Truncate(str, nNewLength);
        }

        // CSimpleStringT::CSimpleStringT(pchSrc, nLength, pStringMgr)
        public static ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ushort* pch, int nLength, ATL.IAtlStringMgr* pStringMgr)
        {
            // This overload and the next are told apart only by their argument lists, and both
            // return str.
            return global::Module.ConstructSimpleString(str, pch, nLength, pStringMgr);
        }

        // CSimpleStringT::CSimpleStringT(IAtlStringMgr*)
        public static ATL.CSimpleString* ConstructSimpleString(ATL.CSimpleString* str, ATL.IAtlStringMgr* pStringMgr)
        {
            return global::Module.ConstructSimpleString(str, pStringMgr);
        }

        // CSimpleStringT::operator=(const CSimpleStringT&)
        public static ATL.CSimpleString* AssignSimpleString(ATL.CSimpleString* str, ATL.CSimpleString* strSrc)
        {
            // As with operator=, the result is str itself, which allows chained assignments.
            return global::Module.AssignSimpleString(str, strSrc);
        }

        // CSimpleStringT::Append(pszSrc, nLength)
        public static void Append(ATL.CSimpleString* str, ushort* pszSrc, int nLength)
        {
            // Like SetString, nLength counts UTF-16 characters taken from pszSrc.
            global::Module.Append(str, pszSrc, nLength);
        }
	}
}
