// Windows functions in the form FileView.cs calls them: window and image list handles kept in an int.
using System;

partial class Module {
            // SendMessageW to a window handle kept in an int
            public static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam)
            {
            // The pointer cast makes this call the Windows import of the same name, not this
            // overload again.
            return SendMessageW((HWND__*) hWnd, Msg, wParam, lParam);
            }

            // InvalidateRect of a window handle kept in an int
            public static unsafe int InvalidateRect(int hWnd, int lpRect, int bErase)
            {
            // An lpRect of 0 becomes a null RECT pointer, and with a null RECT Windows invalidates
            // the whole client area.
            return InvalidateRect((HWND__*) hWnd, (tagRECT*) lpRect, bErase);
            }

            // ImageList_Add to an image list handle kept in an int
            public static unsafe int ImageList_Add(int himl, HBITMAP__* hbmImage, int hbmMask)
            {
            // An hbmMask of 0 is passed on as a null mask bitmap.
            return ImageList_Add((_IMAGELIST*) himl, hbmImage, (HBITMAP__*) hbmMask);
            }

            // ImageList_AddMasked to an image list handle kept in an int
            public static unsafe int ImageList_AddMasked(int himl, HBITMAP__* hbmImage, uint crMask)
            {
            return Comctl32.ImageList_AddMasked((_IMAGELIST*) himl, hbmImage, crMask);
            }

            // ImageList_ReplaceIcon of an image list handle kept in an int
            public static unsafe int ImageList_ReplaceIcon(int himl, int i, HICON__* hicon)
            {
            return Comctl32.ImageList_ReplaceIcon((_IMAGELIST*) himl, i, hicon);
            }

            // ImageList_SetOverlayImage of an image list handle kept in an int
            public static unsafe int ImageList_SetOverlayImage(int himl, int iImage, int iOverlay)
            {
            return Comctl32.ImageList_SetOverlayImage((_IMAGELIST*) himl, iImage, iOverlay);
            }
}
