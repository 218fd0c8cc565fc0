/*
 * Converts value structs to and from raw bytes on binary streams by marshalling through a
 * temporary unmanaged buffer. ReadFrom takes the byte count from its caller, while WriteTo uses
 * the marshalled size of the type, so a caller's size must match the struct layout.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TR30Viewer
{
    /// <summary>
    /// 値構造体のバイナリファイルへの読込み・書込み機能の単純化
    /// </summary>
    static class StructReadWrite
    {
        /// <summary>
        /// 構造体をバイナリ形式で読み込む
        /// </summary>
        public static TStruct ReadFrom<TStruct>(BinaryReader br, int size) where TStruct : struct
        {
            IntPtr ptr = IntPtr.Zero;
            try {
                ptr = Marshal.AllocHGlobal(size);
                // Near end of stream ReadBytes can return fewer than size bytes, and then Copy
                // throws rather than copying a short buffer.
                Marshal.Copy(br.ReadBytes(size), 0, ptr, size);
                return (TStruct)Marshal.PtrToStructure(ptr, typeof(TStruct));
            } finally {
                // Frees only when AllocHGlobal succeeded.
                if (ptr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        /// <summary>
        /// 構造体をバイナリ形式で書き込む
        /// </summary>
        public static void WriteTo<TStruct>(BinaryWriter bw, TStruct s) where TStruct : struct
        {
            var size = Marshal.SizeOf(typeof(TStruct));
            var buf = new byte[size];
            IntPtr ptr = IntPtr.Zero;

            try {
                ptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(s, ptr, false);
                Marshal.Copy(ptr, buf, 0, size);
            } finally {
                if (ptr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            bw.Write(buf);
        }
    }
}
