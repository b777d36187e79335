#pragma warning disable 109

using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Every member is static. Each extern binds to the library and entry point named in its
/// attributes, and the methods at the end keep no state of their own except savedWindowStyle and
/// the shared Tesselator.instance they reach.
/// </summary>
internal class Module1
{
    #region Metadata
    /// <summary>
    /// EncodePointer and DecodePointer undo each other only within one process, so an encoded value
    /// must not be stored across runs or passed to another process. SuppressUnmanagedCodeSecurity
    /// skips the unmanaged-code permission demand on each call under code access security. The
    /// ReliabilityContract lets the call appear inside a constrained execution region.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Encoding a null pointer does not give null, so null checks belong before encoding or after
    /// decoding, not on the encoded value.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Draws count vertices from the enabled vertex arrays, starting at index first, and mode is a
    /// GL primitive constant. SetLastError captures the Win32 last-error value, but GL reports its
    /// failures through glGetError instead.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDrawArrays", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glDrawArrays(uint mode, int first, int count);

    /// <summary>
    /// size is the rasterised point diameter in pixels. A value of zero or less raises
    /// GL_INVALID_VALUE and keeps the previous size.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glPointSize", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glPointSize(float size);

    /// <summary>
    /// An import that carries only MethodImpl binds to native code inside this same assembly and
    /// has no body under Mono; one that a job calls names its C library with a DllImport, as
    /// delete (free, the size is not needed) and NewMemory (malloc) do.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free")]
    internal static extern unsafe void delete(void* block, ulong size);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void FreeMemory(void* block);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* AllocateMemory(ulong size);

    /// <summary>
    /// Returns uninitialised memory, or null when the request cannot be met. The ulong matches the
    /// 64-bit size_t of malloc. Blocks from here go back through free or delete, which bind to the
    /// same C library.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc")]
    internal static extern unsafe void* NewMemory(ulong size);

    /// <summary>
    /// The entry point is a C++ decorated name and must match the export exactly; if the native
    /// signature changes, the name changes and the first call fails with
    /// EntryPointNotFoundException. The point is passed by address, so a managed Point3Df must be
    /// fixed or on the stack for the whole call, while the three doubles travel by value.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvTransformEnu2EtrsGk@@YAXPEATPoint3Dd@@NNN@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvTransformEnu2EtrsGk(Point3Df* p0, double p1, double p2, double p3);

    /// <summary>
    /// When exactly one argument is NaN, the other one is returned, so fmin(NaN, 2.0) is 2.0, while
    /// Math.Min would give NaN.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fmin", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern double fmin(double x, double y);

    /// <summary>
    /// Two overloads share this name. This one, taking SnapMouse, binds to
    /// gs_convert_terrascan.dll. The one taking two Point3Df pointers binds to
    /// PointCloudViewer.dll. The argument types decide which library is called.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateInverseProjection@@YAHPEAUProjectionImageData@@PEAUSnapMouse@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCalculateInverseProjection(global::ProjectionImageData* view, global::SnapMouse* snap);

    /// <summary>
    /// The native return is a one-byte C++ bool. Without MarshalAs U1, the default marshalling
    /// reads a four-byte BOOL, and stray upper bytes in the return register could turn false into
    /// true.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvIsFixedRearClipSet@@YA_NPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvIsFixedRearClipSet(global::ProjectionImageData* view);

    /// <summary>
    /// The view must be a ProjectionImageData that stays fixed in memory while the call runs, like
    /// every view pointer passed in this class.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvIsFixedFrontClipSet@@YA_NPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvIsFixedFrontClipSet(global::ProjectionImageData* view);

    /// <summary>
    /// The native code gets five separate addresses for x, y, xRight, depth and scale, so each must
    /// reach valid int or float storage. The overload further down, with double pointers and a
    /// Point3Df, binds to a different export, and the pointer types at the call site choose between
    /// them.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateProjection@@YAHPEAH00PEAM1PEATPoint3Dd@@PEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCalculateProjection(int* x, int* y, int* xRight, float* depth, float* scale, global::Point3Dd* point, global::ProjectionImageData* view);

    /// <summary>
    /// p0 and p1 point at exception_ptr objects. After the copy both share one exception object,
    /// and each must be released on its own with __ExceptionPtrDestroy.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrCopy", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Drops the reference held by the exception_ptr at p0. The exception object itself goes away
    /// once its last holder is destroyed.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrDestroy", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void FreeSizedMemory(void* block, ulong size);

    /// <summary>
    /// Frees the message string only when the data block records that it owns it, then resets the
    /// block. A block filled by __std_exception_copy owns its own duplicate.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_destroy", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __std_exception_destroy(global::__std_exception_data* p0);

    /// <summary>
    /// p0 is the source and p1 the destination. An owned message is duplicated, so source and copy
    /// can be destroyed independently, while a message the source does not own is copied as a
    /// pointer.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_copy", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void __std_exception_copy(global::__std_exception_data* p0, global::__std_exception_data* p1);

    /// <summary>
    /// A negative argument gives NaN rather than an exception: sqrtf(-1f) is NaN, and sqrtf(-0f) is
    /// -0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "sqrtf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float sqrtf(float x);

    /// <summary>
    /// Flushes and closes the stream and returns 0, or EOF on failure. Either way the _iobuf
    /// pointer must not be used afterwards.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fclose", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int fclose(global::_iobuf* stream);

    /// <summary>
    /// Reads at most numChars - 1 bytes and always terminates str. A line longer than that arrives in
    /// pieces, and the newline is kept when it fits. Returns null at end of file or on error; feof
    /// tells the two apart.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgets", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe sbyte* fgets(sbyte* str, int numChars, global::_iobuf* stream);

    /// <summary>
    /// Returns nonzero only after a read has actually hit end of file, and stays set until a seek
    /// clears it. It therefore cannot tell in advance that the next read will fail.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feof", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int feof(global::_iobuf* stream);

    /// <summary>
    /// Returns 0 on success and stores the stream through pFile. On failure pFile receives null and the
    /// return value is an errno code. The path is a narrow string, so paths outside the ANSI code
    /// page need _wfopen_s.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fopen_s", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int fopen_s(global::_iobuf** pFile, sbyte* filename, sbyte* mode);

    /// <summary>
    /// Skips leading whitespace, reads an optional sign and digits, and stops at the first other
    /// character, with no error reporting. "42abc" gives 42, and "abc" gives 0, the same as "0".
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "atoi", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int atoi(sbyte* str);

    /// <summary>
    /// Returns a pointer into str at the first match, or null. An empty strSearch matches at str
    /// itself. The managed strstr method below forwards to this entry.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strstr", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe sbyte* StrStrNative(sbyte* str, sbyte* strSearch);

    /// <summary>
    /// Never reads past numberOfElements bytes, and returns numberOfElements when no terminator is
    /// found within them.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strnlen", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe ulong strnlen(sbyte* str, ulong numberOfElements);

    /// <summary>
    /// numberOfElements is the size of the whole destination in UTF-16 characters, including the
    /// terminator. It is not the remaining space and not a byte count. If the result does not fit, the
    /// invalid-parameter handler runs, and by default that ends the process.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcscat_s", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int wcscat_s(char* strDestination, ulong numberOfElements, char* strSource);

    /// <summary>
    /// The bool parameter is marshalled as a single byte to match a one-byte C++ bool. Without U1
    /// it would go as a four-byte value.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvTelemetryWindow@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvTelemetryWindow([MarshalAs(UnmanagedType.U1)] bool show);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelUsesGeometry@@YA_NI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvChannelUsesGeometry(uint channel);

    /// <summary>
    /// p2 is a C# char pointer, so the text must be UTF-16 with two bytes per character. A managed
    /// string can be pinned with fixed to get such a pointer.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvExportProjectPoints@@YAHPEAUProjectionImageData@@HPEADZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvExportProjectPoints(global::ProjectionImageData* view, int p1, char* p2);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvReleasePageLockSec@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvReleasePageLockSec(int p0);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvLockPageSec@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvLockPageSec(int p0);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateInterrupt@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvCalculateInterrupt();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetTrajectoryOverideFolder@@YA_NPEAD@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetTrajectoryOverideFolder(char* folder);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetScanner@@YAHHN@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSetScanner(int p0, double p1);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClearScanners@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvClearScanners();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetScanners@@YAHPEAHPEAN@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetScanners(int* p0, double* p1);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvUpdateRequested@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvUpdateRequested();

    /// <summary>
    /// files is a char**, one level deeper than the other string parameters. The three long
    /// pointers carry 64-bit values. Every pointer must reach storage that stays valid for the
    /// call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetProjectInfo@@YA_NPEAPEADPEA_J00PEAH11@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetProjectInfo(char** files, long* points, long* minZ_mm, long* maxZ_mm, int* fileCount, int* width, int* depth);

    /// <summary>
    /// The ulong return matches a native unsigned 64-bit result. withDepth goes across as a
    /// one-byte bool.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalcFrameBufMemory@@YA_KH_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern ulong pcvCalcFrameBufMemory(int height, int width, [MarshalAs(UnmanagedType.U1)] bool withDepth);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetGPUDetectedMemory@@YA_KXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern ulong pcvGetGPUDetectedMemory();

    /// <summary>
    /// Wide-character counterpart of atoi with the same lax parsing: "12 px" gives 12 and "px"
    /// gives 0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wtoi", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int _wtoi(char* str);

    /// <summary>
    /// c must be EOF or a value from 0 to 255. A raw sbyte such as (sbyte)0xE9 is -23 and lies
    /// outside that range, so a byte has to go through byte, not sbyte, before the call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isspace", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int isspace(int c);

    /// <summary>
    /// Compares at most count UTF-16 characters and stops early at a terminator. 0 means the strings
    /// are equal over that span.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcsncmp", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int wcsncmp(char* string1, char* string2, ulong count);

    /// <summary>
    /// numChars counts UTF-16 characters, not bytes, including the terminator. In text mode the
    /// stream's encoding decides how file bytes become wide characters.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgetws", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe char* fgetws(char* str, int numChars, global::_iobuf* stream);

    /// <summary>
    /// Wide-path form of fopen_s with the same result convention. mode is a wide string too.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wfopen_s", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int _wfopen_s(global::_iobuf** pFile, char* filename, char* mode);

    /// <summary>
    /// Win32 exports use stdcall, but x64 has a single calling convention, so the Cdecl setting
    /// binds the same way. The result is not a real instance handle: a value above 32 means
    /// success, and 32 or less is an error code.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("shell32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShellExecuteW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::HINSTANCE__* ShellExecuteW(global::HWND__* hwnd, char* lpOperation, char* lpFile, char* lpParameters, char* lpDirectory, int nShowCmd);

    /// <summary>
    /// Six UTF-16 buffers go out by address and an int comes back. Each buffer must stay pinned
    /// until the call returns.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetLisenseInformation@@YAHPEA_W00000@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetLisenseInformation(char* p0, char* p1, char* p2, char* p3, char* p4, char* p5);

    /// <summary>
    /// destSize counts the destination in UTF-16 characters, including the terminator. On overflow the
    /// invalid-parameter handler runs instead of truncating.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcscpy_s", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int wcscpy_s(char* dest, ulong destSize, char* src);

    /// <summary>
    /// width is in pixels. A value of zero or less raises GL_INVALID_VALUE, and the widest line
    /// allowed depends on the driver.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glLineWidth", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glLineWidth(float width);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ResetNativeState();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void SetNativeMessage(sbyte* message);

    /// <summary>
    /// Reports an invalid-parameter failure and ends the process. The call does not return, so
    /// nothing after it runs.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invoke_watson", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void _invoke_watson(char* expression, char* functionName, char* fileName, uint lineNo, ulong reserved);

    /// <summary>
    /// Raises a native C++ exception described by pThrowInfo. Control does not come back, and if no
    /// native handler catches it, the exception reaches managed code as an SEHException.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_CxxThrowException", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void _CxxThrowException(void* pExceptionObject, global::_s__ThrowInfo* pThrowInfo);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSplitGetActiveGroupId@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSplitGetActiveGroupId();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFitView@@YAXPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvFitView(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateGetProgressStatus@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvCalculateGetProgressStatus();

    /// <summary>
    /// prjFile is UTF-16. mask is passed by address, so the ClassificationMask256 must stay fixed
    /// during the call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCreateProjectChannel@@YAHPEA_WIPEAVClassificationMask256@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCreateProjectChannel(char* prjFile, uint channel, global::ClassificationMask256* mask);

    /// <summary>
    /// Returns a raw pointer to uint values in native memory, the same result type as pcvInit.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvReInit@@YAPEAIXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint* pcvReInit();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSaveCamera@@YAHI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSaveCamera(uint cam);

    /// <summary>
    /// glm.Vec3d must have the same memory layout as the native type, because only its address
    /// crosses the boundary. The camera index leads here, as in pcvSetCameraCorrections.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvAdjustCameraCorrection@@YAHIPEATPoint3Df@@PEATVec3d@glm@@1@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvAdjustCameraCorrection(uint cam, Point3Df* attitude, global::glm.Vec3d* principalPoint, global::glm.Vec3d* leverArm);

    /// <summary>
    /// Returns a UTF-16 pointer. new string(ptr) copies the text up to the terminator into a
    /// managed string.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetCameraDescription@@YAPEA_WPEA_WHH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe char* pcvGetCameraDescription(char* p0, int p1, int p2);

    /// <summary>
    /// p0 is passed by value. The four vectors and the LensCorrection go by address and must stay
    /// fixed during the call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetCameraCorrections@@YAHIPEATVec3d@glm@@11PEULensCorrection@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvSetCameraCorrections(uint p0, global::glm.Vec3d* p1, global::glm.Vec3d* p2, global::glm.Vec3d* p3, global::glm.Vec3d* p4, global::LensCorrection* p5);

    /// <summary>
    /// Here the camera index comes last, whereas pcvSetCameraCorrections and
    /// pcvAdjustCameraCorrection take it first, so arguments must follow this declaration's order.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetCameraCorrections@@YAHPEATPoint3Df@@PEATVec3d@glm@@11PEULensCorrection@@H@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetCameraCorrections(Point3Df* attitude, glm.Vec3d* principalPoint, glm.Vec3d* leverArm, glm.Vec3d* calibration1, glm.Vec3d* calibration2, global::LensCorrection* lens, int cam);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFlushImageMemory@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvFlushImageMemory([MarshalAs(UnmanagedType.U1)] bool all);

    /// <summary>
    /// Both arguments go by value, with the bool marshalled as one byte.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetCameraEnable@@YAXI_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetCameraEnable(uint cam, [MarshalAs(UnmanagedType.U1)] bool on);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCommitImageIndex@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvCommitImageIndex();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvAssignImageIdSelected@@YAHI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvAssignImageIdSelected(uint p0);

    /// <summary>
    /// hWndInsertAfter is the window to insert after in the z-order. It is ignored when uFlags includes
    /// SWP_NOZORDER.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetWindowPos", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int SetWindowPos(global::HWND__* hWnd, global::HWND__* hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    /// <summary>
    /// Returns the previous value, but 0 is also the failure result. To tell the two apart, clear
    /// the last error before the call and read Marshal.GetLastWin32Error afterwards, which works
    /// because SetLastError is set. long is the 64-bit LONG_PTR.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetWindowLongPtrW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe long SetWindowLongPtrW(global::HWND__* hWnd, int nIndex, long dwNewLong);

    /// <summary>
    /// Returns 0 both for an unknown nIndex and for a metric whose value really is 0. Screen
    /// metrics come in pixels of the primary display.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetSystemMetrics", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int GetSystemMetrics(int nIndex);

    /// <summary>
    /// Returns a 32-bit value, enough for the style words. Pointer-sized slots need the 64-bit
    /// width of SetWindowLongPtrW.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetWindowLongW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int GetWindowLongW(global::HWND__* hWnd, int nIndex);

    /// <summary>
    /// Every device context obtained here must be released with ReleaseDC for the same window. A
    /// null result means failure.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetDC", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::HDC__* GetDC(global::HWND__* hWnd);

    /// <summary>
    /// Returns 1 when the context was released and 0 otherwise. hWnd must be the window that was
    /// given to GetDC.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseDC", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int ReleaseDC(global::HWND__* hWnd, global::HDC__* hDC);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFree@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvFree();

    /// <summary>
    /// Blocks the calling thread for at least dwMilliseconds; on the UI thread no messages are
    /// processed meanwhile. Sleep(0) only gives up the rest of the time slice.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Sleep", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void Sleep(uint dwMilliseconds);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvMergeSelectedGroups@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvMergeSelectedGroups();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSplitEnd@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSplitEnd([MarshalAs(UnmanagedType.U1)] bool doPartition);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGroupSelect@@YAIIPEAUGroupSearchResult@@I@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvGroupSelect(uint p0, global::GroupSearchResult* p1, uint p2);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSplitFill@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSplitFill();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetTrajectoryCnt@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvGetTrajectoryCnt();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetVolume@@YANH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern double pcvGetVolume(int level);

    /// <summary>
    /// The function returns nothing, so any result can only travel through the two double pointers,
    /// and both must reach valid doubles.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetTrajectoryGlobalDuration@@YAXPEAN0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvGetTrajectoryGlobalDuration(double* p0, double* p1);

    /// <summary>
    /// Two Point3Dd pointers, a double pointer and an int go in. A one-byte bool comes back.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvStoreTrajectory@@YA_NPEATPoint3Dd@@00H@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvStoreTrajectory(global::Point3Dd* p0, global::Point3Dd* p1, double* p2, int p3);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelUsesGroups@@YA_NI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvChannelUsesGroups(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSrcUpdateEnabled@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvSrcUpdateEnabled();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetCreatebleChannels@@YA_NPEA_K@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetCreatebleChannels(ulong* channels);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvIsProjectLoaded@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvIsProjectLoaded();

    /// <summary>
    /// views is the address of an array of ProjectionImageData pointers. The array and every view
    /// it points to must stay fixed while the call runs.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetMultiWindow@@YAXHPEAPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetMultiWindow(int count, global::ProjectionImageData** views);

    /// <summary>
    /// Does not block. wRemoveMsg decides whether the message is removed (PM_REMOVE) or left in the
    /// queue (PM_NOREMOVE). A message left in the queue is seen again by the next peek.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PeekMessageW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int PeekMessageW(global::tagMSG* lpMsg, global::HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsNativeReady();

    /// <summary>
    /// The entry point is a plain C name, unlike the decorated pcv names. The narrow string it
    /// returns can be copied with Marshal.PtrToStringAnsi.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gs_error_string")]
    internal static extern unsafe sbyte* gs_error_string(int code);

    /// <summary>
    /// jsonFile and plyFile are UTF-16 paths. options goes by address, so a local GsConvertOptions
    /// can be passed with &amp;.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gs_convert_ex")]
    internal static extern unsafe int gs_convert_ex(char* jsonFile, char* plyFile, global::GsConvertOptions* options);

    /// <summary>
    /// p0 is the address of a PcvTrajPos pointer variable and p1 the address of a uint. p2 goes by
    /// value.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetTrajectory@@YAHPEAPEATPcvTrajPos@@PEAII@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetTrajectory(global::PcvTrajPos** p0, uint* p1, uint p2);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvEnableImageList@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvEnableImageList([MarshalAs(UnmanagedType.U1)] bool on);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvDetachImageList@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvDetachImageList();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvIsImageListAttached@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvIsImageListAttached();

    /// <summary>
    /// Two UTF-16 paths go by address and an int result comes back.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvAttachImageList@@YAHPEA_W0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvAttachImageList(char* mission, char* imageList);

    /// <summary>
    /// summary is passed by address and fileName is UTF-16. The one-byte bool is the only direct
    /// result.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvReadPointCloudFileHdr@@YA_NPEAUPointCloudSummary@@PEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvReadPointCloudFileHdr(global::PointCloudSummary* summary, char* fileName);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClearTransformation@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvClearTransformation();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetCpuMode@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvGetCpuMode();

    /// <summary>
    /// The function returns nothing, so any result can only come back through channels. refresh
    /// goes as a one-byte bool.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetAvailableChannels@@YAXPEA_K_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvGetAvailableChannels(ulong* channels, [MarshalAs(UnmanagedType.U1)] bool refresh);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetProjectChannel@@YAXIPEAVClassificationMask256@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetProjectChannel(uint channel, global::ClassificationMask256* mask);

    /// <summary>
    /// Both masks go by address and must stay fixed during the call. withGroups goes as a one-byte
    /// bool.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetFlagsWithClassification@@YAHPEAVClassificationMask256@@0_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvSetFlagsWithClassification(global::ClassificationMask256* visible, global::ClassificationMask256* snappable, [MarshalAs(UnmanagedType.U1)] bool withGroups);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetChannelFromChannelMask@@YA_NPEAI0I@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetChannelFromChannelMask(uint* p0, uint* p1, uint p2);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetCpuMemoryUsageLimit@@YAX_K@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetCpuMemoryUsageLimit(ulong megabytes);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetRgbInputWidth@@YAXI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetRgbInputWidth(uint bits);

    /// <summary>
    /// Four UTF-16 strings and a SessionToolConfig pointer go in. The bool result is a single byte.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSaveSession@@YA_NPEA_W00PEAUSessionToolConfig@@0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvSaveSession(char* sessionFile, char* mission, char* imageList, global::SessionToolConfig* toolConfig, char* ptcFile);

    /// <summary>
    /// Ten pointers go in one call. Each string, view, mask and the tool configuration must point
    /// at storage that stays fixed until the call returns.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvLoadSession@@YA_NPEA_W000PEAUSessionToolConfig@@PEAUProjectionImageData@@2PEAVClassificationMask256@@3PEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvLoadSession(char* sessionFile, char* prjFile, char* mission, char* imageList, global::SessionToolConfig* toolConfig, global::ProjectionImageData* view1, global::ProjectionImageData* view2, global::ClassificationMask256* mask, global::ClassificationMask256* snapMask, char* ptcFile);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvUpdateChannel@@YAXI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvUpdateChannel(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCommitGroup@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvCommitGroup();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCommitClassification@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvCommitClassification();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClassifySelected@@YAHI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvClassifySelected(uint code);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetBlockLoaderEnable@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetBlockLoaderEnable([MarshalAs(UnmanagedType.U1)] bool enable);

    /// <summary>
    /// Takes a 64-bit offset, which files past 2 GB need. origin is SEEK_SET, SEEK_CUR or
    /// SEEK_END. Returns 0 on success.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_fseeki64", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int _fseeki64(global::_iobuf* stream, long offset, int origin);

    /// <summary>
    /// p3 to p6 are pointers to pointers, so the callee can place addresses into the caller's
    /// variables. p0 to p2 are int pointers and p7 is a UTF-16 string.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvLoadSurface@@YAHPEAH00PEAPEATPoint3Dd@@PEAPEAM111PEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvLoadSurface(int* p0, int* p1, int* p2, global::Point3Dd** p3, float** p4, int** p5, int** p6, char* p7);

    /// <summary>
    /// Both setting strings are UTF-16, two bytes per character.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetUserSetting@@YAXPEA_W0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetUserSetting(char* p0, char* p1);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetDefaultUserSetting@@YAHPEA_WPEBDPEAN@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetDefaultUserSetting(char* p0, char* p1, char* p2);

    /// <summary>
    /// pcvCheckTetra and pcvCheckTetra2 take narrow sbyte text as their last argument, while most
    /// other pcv imports take UTF-16.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCheckTetra@@YAHPEAHPEAPEATPoint3Dd@@0000PEAPEAHPEAPEAIPEBD@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCheckTetra(int* p0, global::Point3Dd** p1, int* p2, int* p3, int* p4, global::Point3Dd** p5, int** p6, int** p7, uint** p8, sbyte* p9);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCheckTetra2@@YAHPEAH0PEAPEATPoint3Dd@@PEAPEAHPEAPEAI3PEBD@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCheckTetra2(int* p0, int* p1, global::Point3Dd** p2, int** p3, uint** p4, uint** p5, sbyte* p6);

    /// <summary>
    /// Both paths are narrow strings with one sbyte per character, so managed text has to be turned
    /// into bytes, for example with an Encoding, before the call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCreateTetraFileFromRaw@@YAHPEBD0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCreateTetraFileFromRaw(sbyte* p0, sbyte* p1);

    /// <summary>
    /// channels is a 64-bit value passed by value here, whereas pcvGetAvailableChannels takes a
    /// ulong by address. Both bools are one byte.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvConvertTerraScanProject@@YAHPEA_K0PEAVClassificationMask256@@I_N2@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvConvertTerraScanProject(char* prjFile, ulong channels, global::ClassificationMask256* mask, uint initialChannel, [MarshalAs(UnmanagedType.U1)] bool reconvert, [MarshalAs(UnmanagedType.U1)] bool shadow);

    /// <summary>
    /// Two overloads share this name: this one takes colors and highlight, and the one further down
    /// takes only colors. The number of arguments picks the export.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetColorTable@@YAXPEAI0@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetColorTable(uint* colors, uint* highlight);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetMaxChannelWidth@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetMaxChannelWidth(int width);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetChannelWidth@@YAHI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvGetChannelWidth(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetMaxChannelWidth@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvGetMaxChannelWidth();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetTrajectoryOverideFolder@@YAXPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetTrajectoryOverideFolder(char* folder);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetShadowBlockSize@@YAXI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetShadowBlockSize(uint mpoints);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClearTrajectoryOverideFolder@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvClearTrajectoryOverideFolder();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvIsProjectConverted@@YAHPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvIsProjectConverted(char* prjFile);

    /// <summary>
    /// Compares as if both strings were lower-cased and returns a negative, zero or positive int.
    /// "ABC" and "abc" give 0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wcsicmp", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int _wcsicmp(char* string1, char* string2);

    /// <summary>
    /// Returns a pointer into str at the first match, or null if there is none.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcsstr", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe char* wcsstr(char* str, char* strSearch);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetActiveViewId@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetActiveViewId(int id);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetDefaultView@@YAXPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetDefaultView(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetImageMem@@YAXI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetImageMem(uint megabytes);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvDlgSystemInit@@YAXPEAX@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvDlgSystemInit(void* owner);

    /// <summary>
    /// Milliseconds since system start, at the resolution of the system timer, usually 10 to 16 ms.
    /// The 64-bit count does not wrap in practice.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetTickCount64", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern ulong GetTickCount64();

    /// <summary>
    /// width and height go by value, gpuMemory as 64 bits, stereo as a one-byte bool and root as
    /// UTF-16. The result is a uint pointer into native memory.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvInit@@YAPEAIHH_K_NPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint* pcvInit(int width, int height, ulong gpuMemory, [MarshalAs(UnmanagedType.U1)] bool stereo, char* root);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetDirectMode@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetDirectMode([MarshalAs(UnmanagedType.U1)] bool on);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetCpuMode@@YAX_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetCpuMode([MarshalAs(UnmanagedType.U1)] bool on);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvInitUserSettings@@YAHPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvInitUserSettings(char* folder);

    /// <summary>
    /// Runs atexit handlers and flushes C streams, then ends the process. Managed finally blocks on
    /// the calling thread do not run.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "exit", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void exit(int status);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetTelemetrySession@@YAXHHHHH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetTelemetrySession(int p0, int p1, int p2, int p3, int p4);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvDllInit@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvDllInit();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvInitDebug@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvInitDebug(int level);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetMouseMove@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetMouseMove();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetDirectMode@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvGetDirectMode();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClearFixedRearClip@@YAXPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvClearFixedRearClip(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClearFixedFrontClip@@YAXPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvClearFixedFrontClip(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetRollingFrontClip@@YAMPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe float pcvGetRollingFrontClip(global::ProjectionImageData* view);

    /// <summary>
    /// snap is passed by address, so a local SnapMouse can be handed in with &amp; and read after
    /// the call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFindPoint@@YA_NPEAUProjectionImageData@@PEAUSnapMouse@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvFindPoint(global::ProjectionImageData* view, global::SnapMouse* snap);

    /// <summary>
    /// Adjusts a display counter rather than setting visibility: a nonzero bShow adds one, zero
    /// subtracts one, and the cursor shows while the counter is 0 or more. Two hides need two
    /// shows. The return value is the new counter.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ShowCursor", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int ShowCursor(int bShow);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSplitStart@@YAHII@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSplitStart(uint p0, uint p1);

    /// <summary>
    /// cbSize in lpmi must be set to the structure size before the call, otherwise the call fails.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetMonitorInfoW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int GetMonitorInfoW(global::HMONITOR__* hMonitor, global::tagMONITORINFO* lpmi);

    /// <summary>
    /// dwFlags decides what happens when the window lies on no monitor: MONITOR_DEFAULTTONULL returns
    /// null, and MONITOR_DEFAULTTONEAREST returns the closest monitor.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "MonitorFromWindow", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::HMONITOR__* MonitorFromWindow(global::HWND__* hwnd, uint dwFlags);

    /// <summary>
    /// Converts lpPoint in place from client to screen coordinates, so (0, 0) becomes the screen
    /// position of the client area's top-left corner.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ClientToScreen", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int ClientToScreen(global::HWND__* hWnd, global::tagPOINT* lpPoint);

    /// <summary>
    /// Binding texture 0 restores the default texture. Later texture calls on target act on
    /// whatever is bound there.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glBindTexture", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glBindTexture(uint target, uint texture);

    /// <summary>
    /// The bytes are GLboolean values, 0 or 1. glColorMask(0, 0, 0, 0) stops all colour writes
    /// while depth and stencil writes continue.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glColorMask", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glColorMask(byte red, byte green, byte blue, byte alpha);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDisable", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glDisable(uint cap);

    /// <summary>
    /// Maps normalised device coordinates to window pixels with (x, y) as the lower-left corner. GL
    /// counts y from the bottom, while window coordinates count it from the top.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glViewport", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glViewport(int x, int y, int width, int height);

    /// <summary>
    /// data must have room for every value the query returns; GL_VIEWPORT, for example, writes four
    /// ints.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glGetIntegerv", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glGetIntegerv(uint pname, int* data);

    /// <summary>
    /// p4 is a one-byte bool and p5 a signed byte, both passed by value. p0 and p2 go by address.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSearchProjectGroups@@YAIPEAUGroupSearchResult@@IPEATPoint3Dd@@M_NC@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvSearchProjectGroups(global::GroupSearchResult* p0, uint p1, global::Point3Dd* p2, float p3, [MarshalAs(UnmanagedType.U1)] bool p4, sbyte p5);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSearchProject@@YAIPEATPoint3Dd@@PEAIIPEAM2PEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvSearchProject(global::Point3Dd* p0, uint* p1, uint p2, global::Point3Dd* p3, float p4, global::Point3Dd* p5, global::ProjectionImageData* p6);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSearchProjectGroupId@@YAIPEATPoint3Dd@@PEAIIPEAM2II8@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvSearchProjectGroupId(global::Point3Dd* p0, uint* p1, uint p2, global::Point3Dd* p3, float p4, global::Point3Dd* p5, uint p6, uint p7, global::ProjectionImageData* p8);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFitPlane@@YAIPEATPoint3Dd@@00IMQ1@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvFitPlane(global::Point3Dd* p0, global::Point3Dd* p1, global::Point3Dd* p2, uint p3, float p4);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFitCrossPlane@@YAIPEATPoint3Dd@@00PEAIIHMQ2@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvFitCrossPlane(global::Point3Dd* p0, global::Point3Dd* p1, global::Point3Dd* p2, uint* p3, uint p4, int p5, float p6);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetMatrixAndPLD@@YAXPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetMatrixAndPLD(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetImageLimit@@YA_NPEAH00HPEATPoint3Dd@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetImageLimit(int* p0, int* p1, int* p2, int p3, global::Point3Dd* p4);

    /// <summary>
    /// pcvDebug is the managed name; the export it binds to is debugPrintf. Only a single pointer
    /// is passed.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?debugPrintf@@YAXPEBDZZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvDebug(void* format);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetRollingFrontClip@@YAXM@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvSetRollingFrontClip(float distance);

    /// <summary>
    /// Parses like atof: leading whitespace, then a number up to the first invalid character, using
    /// the current C locale's decimal separator. "1.5m" gives 1.5 in the default C locale, and text
    /// without a number gives 0.0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wtof", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe double _wtof(char* str);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gs_convert_terrascan.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelReflect@@YAIXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint pcvChannelReflect();

    /// <summary>
    /// Defined for negative inputs, unlike a fractional power: cbrt(-8.0) is -2.0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cbrt", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern double cbrt(double x);

    /// <summary>
    /// Float counterpart of cbrt: cbrtf(27f) is 3f, and cbrtf(-27f) is -3f.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cbrtf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float cbrtf(float x);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvReleasePageLockPri@@YAXH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvReleasePageLockPri(int p0);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetViewAsync@@YAHPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvSetViewAsync(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetView@@YAHPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvSetView(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSplitGetTgtGroupId@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvSplitGetTgtGroupId();

    /// <summary>
    /// p0 and p1 are passed by address. p2 to p6 are floats by value, and p7 is the view.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetAutoStereo2@@YAXPEAMPEAN_M1110202PEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvGetAutoStereo2(float* p0, float* p1, float p2, float p3, float p4, float p5, float p6, global::ProjectionImageData* p7);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetStaticStereo@@YAXPEAMPEAN_M11010@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvGetStaticStereo(float* p0, float* p1, float p2, float p3, float p4, float p5);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetDepthEstimation@@YAMPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe float pcvGetDepthEstimation(global::ProjectionImageData* view);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFindPointBelow@@YA_NPEAUProjectionImageData@@PEAUSnapMouse@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvFindPointBelow(global::ProjectionImageData* view, global::SnapMouse* snap);

    /// <summary>
    /// Halfway cases round away from zero: round(2.5) is 3 and round(-2.5) is -3. Math.Round(2.5)
    /// gives 2 under its default round-to-even rule.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "round", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern double round(double x);

    /// <summary>
    /// No EntryPoint is given, so the method name itself is looked up in the library. Renaming any
    /// Si* method here breaks its binding.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe global::SpwRetVal SiGetEvent(void* handle, int flags, global::SiGetEventData* data, global::SiSpwEvent* siEvent);

    /// <summary>
    /// wParam and lParam are 64-bit, as message parameters are on x64. data is passed by address.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void SiGetEventWinInit(global::SiGetEventData* data, uint msg, ulong wParam, long lParam);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void SiTerminate();

    /// <summary>
    /// name is a narrow string. data is a SiOpenData pointer, the same type SiOpenWinInit takes.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void* SiOpen(sbyte* name, int deviceId, global::SiTypeMask* mask, int mode, global::SiOpenData* data);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void SiOpenWinInit(global::SiOpenData* data, global::HWND__* window);

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [DllImport("siappdll.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern global::SpwRetVal SiInitialize();

    /// <summary>
    /// Both points go by address. Which of the two pcvCalculateInverseProjection exports runs
    /// depends only on the argument types.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateInverseProjection@@YAHPEATPoint3Df@@0PEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCalculateInverseProjection(Point3Df* pixel, Point3Df* point, global::ProjectionImageData* view);

    /// <summary>
    /// Double pointers and a Point3Df select this export over the int-and-float overload above.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateProjection@@YAHPEAN000011PEATPoint3Df@@PEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvCalculateProjection(double* x, double* y, double* xRight, double* depth, double* scale, Point3Df* point, global::ProjectionImageData* view);

    /// <summary>
    /// A 32-bit millisecond count that wraps after about 49.7 days. The difference of two readings
    /// in uint arithmetic stays correct across one wrap: 5 - 4294967291 gives 10.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetTickCount", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetTickCount();

    /// <summary>
    /// A negative base with a non-integer exponent gives NaN: powf(-8f, 1f/3f) is NaN, while
    /// cbrtf(-8f) is -2f.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "powf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float powf(float x, float y);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvOpenFeatureDlg@@YAXXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvOpenFeatureDlg();

    /// <summary>
    /// feature goes by address, and draw one level deeper as a pointer to a pointer. index is an
    /// int pointer and code is UTF-16.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetFeature@@YA_NPEAW4FeaRak@@PEAPEAW4DrwRak@@1PEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetFeature(global::FeatureRecord576* feature, global::DrawRecord264** draw, int* index, char* code);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetSelectedFeature@@YAHPEAW4FeaRak@@PEAPEAW4DrwRak@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetSelectedFeature(global::FeatureRecord576* feature, global::DrawRecord264** draw);

    /// <summary>
    /// The one-pointer overload of pcvSetColorTable. It binds to a separate export from the
    /// two-pointer form.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetColorTable@@YAXPEAI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvSetColorTable(uint* colors);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetPointDensityStatistics@@YANH@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern double pcvGetPointDensityStatistics(int p0);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelHasDensityEmbedded@@YA_NI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvChannelHasDensityEmbedded(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelUsesGaussian@@YA_NI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvChannelUsesGaussian(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvReAttachImageList@@YAHXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int pcvReAttachImageList();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvChannelUsesClassification@@YA_NI@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvChannelUsesClassification(uint channel);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSelectedFeatureChanged@@YA_NXZ", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool pcvSelectedFeatureChanged();

    /// <summary>
    /// text is a UTF-16 buffer supplied by the caller. The function returns nothing.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvCalculateGetProgressStatusDescription@@YAXPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void pcvCalculateGetProgressStatusDescription(char* text);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetError@@YA_NPEA_W@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool pcvGetError(char* text);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvClear@@YAXHH_N@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void pcvClear(int p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// The angle is in radians. sinf(3.1415927f) comes out close to zero but not exactly zero,
    /// because of float rounding.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "sinf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float sinf(float x);

    /// <summary>
    /// Radians as for sinf, so degrees must first be multiplied by Pi/180: cosf(60f * Pi/180) is
    /// about 0.5.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cosf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float cosf(float x);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvFindMatchingBlocks@@YAIPEAUGroupSearchResult@@I0PEAX@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint pcvFindMatchingBlocks(global::GroupSearchResult* p0, uint p1, uint p2, void* p3);

    /// <summary>
    /// Closes a glBegin block. Between glBegin and glEnd, only vertex and per-vertex attribute
    /// calls are allowed.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glEnd", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glEnd();

    /// <summary>
    /// An immediate-mode vertex with z set to 0 and w to 1. It counts only inside a glBegin and
    /// glEnd pair.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glVertex2f", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glVertex2f(float x, float y);

    /// <summary>
    /// mode is a primitive constant such as GL_LINES or GL_TRIANGLES. glBegin cannot nest, and each
    /// one needs its glEnd before other state calls.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glBegin", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glBegin(uint mode);

    /// <summary>
    /// pixels must hold height rows of width pixels, with each row padded to GL_PACK_ALIGNMENT (4 by
    /// default). Example: 5 pixels of GL_RGB bytes take 15 bytes per row, padded to 16, so 10 rows
    /// need 160 bytes, not 150.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glReadPixels", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glReadPixels(int x, int y, int width, int height, uint format, uint type, void* pixels);

    /// <summary>
    /// Chooses the colour buffer glReadPixels reads from, for example GL_BACK before a swap.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glReadBuffer", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glReadBuffer(uint mode);

    /// <summary>
    /// Writes at the current raster position and reads rows padded to GL_UNPACK_ALIGNMENT. If the
    /// raster position falls outside the viewport, the call draws nothing.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDrawPixels", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glDrawPixels(int width, int height, uint format, uint type, void* pixels);

    /// <summary>
    /// Shows the back buffer of a double-buffered pixel format. Afterwards the back buffer's
    /// contents are undefined. Returns nonzero on success.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gdi32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SwapBuffers", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int SwapBuffers(global::HDC__* hdc);

    /// <summary>
    /// Sends queued commands to the driver without waiting for them to finish. glFinish is the form
    /// that waits.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glFlush", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glFlush();

    /// <summary>
    /// Returns 0 on success, or a GLU error code that gluErrorString can turn into text. dataOut must
    /// be sized for wOut by hOut pixels of type typeOut, with the pixel-store alignment applied.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluScaleImage", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int gluScaleImage(uint format, int wIn, int hIn, uint typeIn, void* dataIn, int wOut, int hOut, uint typeOut, void* dataOut);

    /// <summary>
    /// Client coordinates start at (0, 0), so left and top come back as 0, and right and bottom
    /// equal the client width and height.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("user32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetClientRect", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int GetClientRect(global::HWND__* hWnd, global::tagRECT* lpRect);

    /// <summary>
    /// Takes effect only while GL_BLEND is enabled. GL_SRC_ALPHA with GL_ONE_MINUS_SRC_ALPHA gives
    /// ordinary alpha blending.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glBlendFunc", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glBlendFunc(uint sfactor, uint dfactor);

    /// <summary>
    /// Used only while GL_DEPTH_TEST is enabled. The default, GL_LESS, keeps a fragment closer than
    /// the stored depth.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDepthFunc", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glDepthFunc(uint func);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glEnable", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glEnable(uint cap);

    /// <summary>
    /// Bytes map linearly to 0..1: 255 becomes 1.0 and 128 about 0.502.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glColor3ub", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glColor3ub(byte red, byte green, byte blue);

    /// <summary>
    /// Bound through a Windows API set. After a successful close the handle value must not be used
    /// again, since the system can reuse it for another object.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("api-ms-win-core-handle-l1-1-0.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseHandle", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int CloseHandle(void* hObject);

    /// <summary>
    /// Names that are 0 or not in use are ignored. Deleting a bound texture sets that binding back
    /// to 0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDeleteTextures", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glDeleteTextures(int n, uint* textures);

    /// <summary>
    /// pixels is read with rows padded to GL_UNPACK_ALIGNMENT. Null pixels allocate the texture
    /// without initialising it, for later glTexSubImage2D calls.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glTexImage2D", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glTexImage2D(uint target, int level, int internalFormat, int width, int height, int border, uint format, uint type, void* pixels);

    /// <summary>
    /// Acts on the texture bound to target. The default GL_TEXTURE_MIN_FILTER expects mipmaps, so a
    /// texture with only level 0 samples as incomplete until the filter is set to GL_LINEAR or
    /// GL_NEAREST.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glTexParameteri", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glTexParameteri(uint target, uint pname, int param);

    /// <summary>
    /// textures must have room for n names.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glGenTextures", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glGenTextures(int n, uint* textures);

    /// <summary>
    /// Chooses the buffer that later drawing goes to, usually GL_BACK for a double-buffered
    /// context.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDrawBuffer", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glDrawBuffer(uint mode);

    /// <summary>
    /// Returns a static string that the caller does not free.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glew32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glewGetErrorString", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe byte* glewGetErrorString(uint error);

    /// <summary>
    /// Needs a current GL context, otherwise it fails. A result of 0 is GLEW_OK, and any other
    /// value can be turned into text with glewGetErrorString.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glew32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glewInit", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint glewInit();

    /// <summary>
    /// The device context must already have a pixel format from SetPixelFormat. A null result means
    /// failure, and the new context is not current until wglMakeCurrent.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wglCreateContext", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::HGLRC__* wglCreateContext(global::HDC__* hdc);

    /// <summary>
    /// Makes the context current for the calling thread only. Every gl* call here acts on that
    /// thread's current context and has no useful effect without one. Passing null for hglrc releases
    /// the current context.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wglMakeCurrent", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int wglMakeCurrent(global::HDC__* hdc, global::HGLRC__* hglrc);

    /// <summary>
    /// If the context is current on the calling thread, it is released first. Deleting one that is
    /// current on another thread fails.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wglDeleteContext", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int wglDeleteContext(global::HGLRC__* hglrc);

    /// <summary>
    /// Returns one recorded error and clears it. Several can be pending, so draining them means
    /// calling until GL_NO_ERROR (0) comes back.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glGetError", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint glGetError();

    /// <summary>
    /// A window's pixel format can be set only once. A later call with a different format fails,
    /// and the window keeps the first one.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gdi32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetPixelFormat", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int SetPixelFormat(global::HDC__* hdc, int format, global::tagPIXELFORMATDESCRIPTOR* ppfd);

    /// <summary>
    /// Returns a 1-based format index, or 0 on failure. It picks the closest available match, so
    /// the format granted can differ from the one requested.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("gdi32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ChoosePixelFormat", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int ChoosePixelFormat(global::HDC__* hdc, global::tagPIXELFORMATDESCRIPTOR* ppfd);

    /// <summary>
    /// With a name in lpName, opening an existing mutex also succeeds. GetLastError then returns
    /// ERROR_ALREADY_EXISTS, which Marshal.GetLastWin32Error can read because SetLastError is set.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateMutexW", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* CreateMutexW(global::_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, char* lpName);

    /// <summary>
    /// Fails unless the calling thread owns the mutex. A thread that acquired it several times must
    /// release it as many times.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseMutex", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int ReleaseMutex(void* hMutex);

    /// <summary>
    /// Returns WAIT_OBJECT_0 on acquisition, WAIT_TIMEOUT after dwMilliseconds, or WAIT_ABANDONED
    /// when the previous owner exited without releasing. In the abandoned case the caller owns the
    /// mutex anyway and must release it.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "WaitForSingleObject", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

    /// <summary>
    /// Input outside -1..1 gives NaN, so a dot product that rounds to 1.0000001f yields NaN unless
    /// clamped first.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acosf", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern float acosf(float x);

    /// <summary>
    /// pixels must hold the whole level, with rows padded per GL_PACK_ALIGNMENT as for glReadPixels.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glGetTexImage", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glGetTexImage(uint target, int level, uint format, uint type, void* pixels);

    /// <summary>
    /// frame and shaderResourceView are each the address of a pointer variable. The view goes by
    /// address.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvGetDeviceFrame@@YAHPEAUProjectionImageData@@PEAPEAXPEAPEAUID3D11ShaderResourceView@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvGetDeviceFrame(global::ProjectionImageData* view, void** frame, void** shaderResourceView);

    /// <summary>
    /// The region xoffset..xoffset+width by yoffset..yoffset+height must lie inside the level
    /// allocated by glTexImage2D. Otherwise GL_INVALID_VALUE is raised and nothing is written.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glTexSubImage2D", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glTexSubImage2D(uint target, int level, int xoffset, int yoffset, int width, int height, uint format, uint type, void* pixels);

    /// <summary>
    /// Returns null on failure, with the reason in the last error. Each successful load adds a
    /// reference that FreeLibrary removes. The path is a narrow string.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LoadLibraryA", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::HINSTANCE__* LoadLibraryA(sbyte* lpLibFileName);

    /// <summary>
    /// destSize counts the destination in bytes, including the terminator. On overflow the
    /// invalid-parameter handler runs instead of truncating.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcpy_s", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int strcpy_s(sbyte* dest, ulong destSize, sbyte* src);

    /// <summary>
    /// Gives the performance counter's ticks per second, which stays fixed while the system runs.
    /// Elapsed seconds are (c2 - c1) / frequency: at 10,000,000 per second, a difference of
    /// 2,500,000 counts is 0.25 s.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "QueryPerformanceFrequency", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int QueryPerformanceFrequency(global::_LARGE_INTEGER* lpFrequency);

    /// <summary>
    /// Writes the current count through lpPerformanceCount. Only differences between two readings
    /// carry meaning.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "QueryPerformanceCounter", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int QueryPerformanceCounter(global::_LARGE_INTEGER* lpPerformanceCount);

    /// <summary>
    /// The text goes only to an attached debugger. lpOutputString is a narrow string.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OutputDebugStringA", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void OutputDebugStringA(sbyte* lpOutputString);

    /// <summary>
    /// lpNumberOfBytesWritten receives the number of bytes actually written, which can be fewer than
    /// nNumberOfBytesToWrite.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "WriteFile", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int WriteFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, global::_OVERLAPPED* lpOverlapped);

    /// <summary>
    /// Returns INVALID_HANDLE_VALUE on error, and null when the process has no such handle, as in a
    /// GUI process without a console. nStdHandle takes STD_OUTPUT_HANDLE and similar values as
    /// unsigned numbers.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetStdHandle", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* GetStdHandle(uint nStdHandle);

    /// <summary>
    /// Closes the device, and the handle must not be used afterwards.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_Close", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_Close(void* ftHandle);

    /// <summary>
    /// Both timeouts are in milliseconds and apply to later reads and writes on this handle.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_SetTimeouts", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_SetTimeouts(void* ftHandle, uint dwReadTimeout, uint dwWriteTimeout);

    /// <summary>
    /// uXon and uXoff are the XON and XOFF characters; they are used only with XON/XOFF flow control.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_SetFlowControl", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_SetFlowControl(void* ftHandle, ushort usFlowControl, byte uXon, byte uXoff);

    /// <summary>
    /// Word length, stop bits and parity are byte codes defined by the driver library, passed by
    /// value.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_SetDataCharacteristics", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_SetDataCharacteristics(void* ftHandle, byte uWordLength, byte uStopBits, byte uParity);

    /// <summary>
    /// dwBaudRate is the plain rate in bits per second, for example 115200.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_SetBaudRate", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_SetBaudRate(void* ftHandle, uint dwBaudRate);

    /// <summary>
    /// Every FT_ call here returns FT_STATUS, where 0 means FT_OK. dwFlags says how pvArg1 is to be
    /// read (serial number, description or location), and the handle comes back through pHandle.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_OpenEx", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_OpenEx(void* pvArg1, uint dwFlags, void** pHandle);

    /// <summary>
    /// Check lpdwBytesReturned for the number of bytes actually read. After a timeout it can be less
    /// than dwBytesToRead even though the status is 0.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_Read", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_Read(void* ftHandle, void* lpBuffer, uint dwBytesToRead, uint* lpdwBytesReturned);

    /// <summary>
    /// Reports the bytes waiting in the receive queue (lpdwAmountInRxQueue), the bytes in the transmit
    /// queue (lpdwAmountInTxQueue) and the event status (lpdwEventStatus).
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ftd2xxv20_64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FT_GetStatus", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe uint FT_GetStatus(void* ftHandle, uint* lpdwAmountInRxQueue, uint* lpdwAmountInTxQueue, uint* lpdwEventStatus);

    /// <summary>
    /// Returns a pointer to the first c in str, or null. c is converted to char, and a c of 0 finds
    /// the terminator itself.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strchr", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe sbyte* StrChrNative(sbyte* str, int c);

    /// <summary>
    /// GL_LINE draws polygon outlines and GL_FILL restores solid faces. The setting stays until
    /// changed.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glPolygonMode", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glPolygonMode(uint face, uint mode);

    /// <summary>
    /// Frees the tessellator. It must not be called while a gluTessBeginPolygon block is still
    /// open.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluDeleteTess", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluDeleteTess(global::GLUtesselator* tess);

    /// <summary>
    /// Tessellation happens inside this call. The registered begin, vertex and end callbacks fire
    /// before it returns, so the vertex data handed to gluTessVertex must stay valid until then.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessEndPolygon", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessEndPolygon(global::GLUtesselator* tess);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessEndContour", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessEndContour(global::GLUtesselator* tess);

    /// <summary>
    /// location holds three doubles, and GLU keeps the pointer, so it must stay valid until
    /// gluTessEndPolygon. data is what the vertex callback receives; tessVertexCB reads it as a
    /// TesselationVertex.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessVertex", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessVertex(global::GLUtesselator* tess, double* location, void* data);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessBeginContour", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessBeginContour(global::GLUtesselator* tess);

    /// <summary>
    /// Calls nest in this order: BeginPolygon, then BeginContour, the vertices and EndContour for
    /// each contour, then EndPolygon. data is passed to callbacks registered through the _DATA
    /// variants.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessBeginPolygon", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessBeginPolygon(global::GLUtesselator* tess, void* data);

    /// <summary>
    /// Registers callback which (GLU_TESS_BEGIN, GLU_TESS_VERTEX, GLU_TESS_END, ...) of the
    /// tessellator; callBackFunc is the function pointer, kept alive by the caller.
    /// </summary>
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluTessCallback", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void gluTessCallback(global::GLUtesselator* tess, uint which, System.IntPtr callBackFunc);

    /// <summary>
    /// Components run from 0 to 1. glColor3f(1, 0.5f, 0) matches glColor3ub(255, 128, 0) within
    /// rounding.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glColor3f", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glColor3f(float red, float green, float blue);

    /// <summary>
    /// Returns null when memory runs out. Each tessellator made here is freed with gluDeleteTess.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluNewTess", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::GLUtesselator* gluNewTess();

    /// <summary>
    /// Returns a static string for a GL or GLU error code, or null for a code it does not know.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("glu32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gluErrorString", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe byte* gluErrorString(uint error);

    /// <summary>
    /// Binds to the same C library export as NewMemory. Memory from here goes back through free,
    /// not Marshal.FreeHGlobal.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void* malloc(ulong size);

    /// <summary>
    /// Reads three consecutive doubles starting at v.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glVertex3dv", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glVertex3dv(double* v);

    /// <summary>
    /// Passing null is allowed and does nothing.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void free(void* memblock);

    /// <summary>
    /// type must be GL_UNSIGNED_BYTE, GL_UNSIGNED_SHORT or GL_UNSIGNED_INT. When an element buffer is
    /// bound, indices is a byte offset into it, not an address.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glDrawElements", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void glDrawElements(uint mode, int count, uint type, void* indices);

    /// <summary>
    /// GL_UNPACK_ALIGNMENT 1 makes rows tightly packed. With the default of 4, a 5-pixel RGB row of
    /// 15 bytes is read as 16.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("opengl32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "glPixelStorei", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void glPixelStorei(uint pname, int param);

    /// <summary>
    /// Every face must be closed with FT_Done_Face before the library itself is released here.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_Done_FreeType(global::FT_LibraryRec_* library);

    /// <summary>
    /// Returns 0 on success. The face pointer is invalid afterwards.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_Done_Face(global::FT_FaceRec_* face);

    /// <summary>
    /// Writes the major, minor and patch numbers through the three int pointers.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void FT_Library_Version(global::FT_LibraryRec_* library, int* amajor, int* aminor, int* apatch);

    /// <summary>
    /// charCode is a character code in the face's selected charmap. Every load overwrites the glyph
    /// slot, so copy the bitmap before the next call.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_Load_Char(global::FT_FaceRec_* face, uint charCode, int loadFlags);

    /// <summary>
    /// A width or height of 0 takes the other value, so (0, 16) asks for 16 by 16 pixels. Returns 0
    /// on success.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_Set_Pixel_Sizes(global::FT_FaceRec_* face, uint pixelWidth, uint pixelHeight);

    /// <summary>
    /// filepathname is a narrow file path and faceIndex is the face index within the file, 0 for the
    /// first face. Returns 0 on success.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_New_Face(global::FT_LibraryRec_* library, sbyte* filepathname, int faceIndex, global::FT_FaceRec_** aface);

    /// <summary>
    /// Returns 0 on success and stores the library handle through alibrary. Everything created from the
    /// library must be released before FT_Done_FreeType.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int FT_Init_FreeType(global::FT_LibraryRec_** alibrary);

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("PointCloudViewer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?pcvSetViewWaitIdle@@YAHPEAUProjectionImageData@@@Z", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int pcvSetViewWaitIdle(global::ProjectionImageData* view);

    /// <summary>
    /// Index 0 gives stdin, 1 stdout and 2 stderr of this C runtime instance.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__acrt_iob_func", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::_iobuf* __acrt_iob_func(uint index);

    /// <summary>
    /// Wraps a CRT file descriptor in a stream. Closing the stream with fclose also closes the
    /// descriptor.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_fdopen", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe global::_iobuf* _fdopen(int fd, sbyte* mode);

    /// <summary>
    /// Wraps a Win32 handle in a CRT descriptor and returns -1 on failure. From then on the
    /// descriptor owns the handle, so it is closed through the descriptor rather than with
    /// CloseHandle.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_open_osfhandle", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int _open_osfhandle(long osfhandle, int flags);

    /// <summary>
    /// Fails when the process already has a console, since a process can have at most one.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("api-ms-win-core-console-l1-1-0.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AllocConsole", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int AllocConsole();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime cleanup that exit performs, but returns instead of ending the process.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void _cexit();

    /// <summary>
    /// Ends the process at once, without atexit handlers or stream flushing.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void abort();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();

    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe int __FrameUnwindFilter(global::_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Returns the address of the calling thread's slot for the exception context being handled.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception_context", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void** __current_exception_context();

    /// <summary>
    /// Calls the current terminate handler, which aborts the process by default.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void terminate();

    /// <summary>
    /// Returns the address of the calling thread's slot for the exception being handled.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception", ExactSpelling = true, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern unsafe void** __current_exception();

    /// <summary>
    /// These four functions guard function-local statics across threads. Lock and unlock bracket
    /// the check of the guard, wait blocks until the thread running an initialiser finishes, and
    /// notify wakes the waiting threads.
    /// </summary>
    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_wait_v2();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_notify();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_unlock();

    [CompilerGenerated()]
    [SecurityCritical()]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_lock();

    #endregion

    /// <summary>
    /// The window style word that full screen replaces, kept to be restored when it ends.
    /// </summary>
    internal static uint savedWindowStyle;

    /// <summary>
    /// Copies element by element through clone, so the new array never shares its slots with src.
    /// How deep each element copy goes depends on clone. A null src throws on src.Length, and an
    /// empty src gives an empty array.
    /// </summary>
    internal static Point3Dm[] ClonePoints(Point3Dm[] src)
    {
        Point3Dm[] copy = new Point3Dm[src.Length];
        for (int i = 0; i < src.Length; i++)
        {
            copy[i] = src[i].clone();
        }
        return copy;
    }

    /// <summary>
    /// Two arrays are equal when they have the same length and, index by index, equal x, y, z,
    /// reference and pointType. Coordinates are compared exactly with no tolerance, and other
    /// members of Point3Dm are ignored. Two empty arrays are equal, and a null array throws.
    /// </summary>
    internal static bool PointArraysEqual(Point3Dm[] a, Point3Dm[] b)
    {
        // A length mismatch ends the check before any element is read.
        if (a.Length != b.Length)
        {
            return false;
        }
        for (int i = 0; i < a.Length; i++)
        {
            Point3Dm left = a[i];
            Point3Dm right = b[i];
            // Order matters: the same points in a different order make the arrays unequal.
            if (left.x != right.x || left.y != right.y || left.z != right.z
                || left.reference != right.reference || left.pointType != right.pointType)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Guards strnlen against null, so a null pointer gives length 0 instead of a crash. The result
    /// is capped at _MaxCount: "abcdef" with a maximum of 4 gives 4.
    /// </summary>
    internal static unsafe ulong SafeStringLength(sbyte* _String, ulong _MaxCount)
    {
        if (_String == null)
        {
            return 0ul;
        }
        return strnlen(_String, _MaxCount);
    }

    /// <summary>
    /// Forwards to the C library strstr under its usual name. A null result means no match.
    /// </summary>
    internal static unsafe sbyte* strstr(sbyte* _String, sbyte* _SubString)
    {
        return StrStrNative(_String, _SubString);
    }

    /// <summary>
    /// Forwards to strchr. The returned pointer points into _String itself, so it stays valid only
    /// as long as that buffer does.
    /// </summary>
    internal static unsafe sbyte* strchr(sbyte* _String, int _Ch)
    {
        return StrChrNative(_String, _Ch);
    }

    /// <summary>
    /// Turns a task id into fixed text for messages and logs. Each named value maps to its own
    /// identifier, and any other number falls to the default case, so an id of 42 gives "task 42".
    /// </summary>
    internal static string TaskIdToText(Gui.ActiveProcessingTaskId id)
    {
        switch (id)
        {
            case Gui.ActiveProcessingTaskId.none:
                return "none";
            case Gui.ActiveProcessingTaskId.other:
                return "other";
            case Gui.ActiveProcessingTaskId.loadChannel:
                return "loadChannel";
            case Gui.ActiveProcessingTaskId.createChannel:
                return "createChannel";
            case Gui.ActiveProcessingTaskId.loadProject:
                return "loadProject";
            case Gui.ActiveProcessingTaskId.reloadProject:
                return "reloadProject";
            case Gui.ActiveProcessingTaskId.convertProject:
                return "convertProject";
            case Gui.ActiveProcessingTaskId.reconvertProject:
                return "reconvertProject";
            case Gui.ActiveProcessingTaskId.classifySelected:
                return "classifySelected";
            case Gui.ActiveProcessingTaskId.setClassificationMask:
                return "setClassificationMask";
            case Gui.ActiveProcessingTaskId.setVisibilityAndSnapping:
                return "setVisibilityAndSnapping";
            case Gui.ActiveProcessingTaskId.clearAllSelections:
                return "clearAllSelections";
            case Gui.ActiveProcessingTaskId.selectAll:
                return "selectAll";
            case Gui.ActiveProcessingTaskId.updateClassificationMask:
                return "updateClassificationMask";
            case Gui.ActiveProcessingTaskId.loadSession:
                return "loadSession";
            case Gui.ActiveProcessingTaskId.playbackSingle:
                return "playbackSingle";
            case Gui.ActiveProcessingTaskId.playback:
                return "playback";
            case Gui.ActiveProcessingTaskId.convertingFile:
                return "convertingFile";
            default:
                return "task " + (int)id;
        }
    }

    /// <summary>
    /// Decides whether something new may start, returning the message to show or null when nothing
    /// blocks. Open modal dialogs are checked first, so a visible modal dialog is reported even
    /// while a task is running. Only after that is task compared with none.
    /// </summary>
    internal static string FindBusyDialogMessage(Gui.Form1 form, Gui.ActiveProcessingTaskId task)
    {
        // The first matching form wins, so with two modal dialogs open, only the first in
        // OpenForms order is named.
        foreach (Form openForm in Application.OpenForms)
        {
            // Only form itself is skipped. Hidden forms and modeless forms do not block.
            if (openForm != form && openForm.Visible && openForm.Modal)
            {
                // The dialog's caption goes into the message so the user can see which window to
                // close.
                return "A dialog is open (" + openForm.Text + "); close it first";
            }
        }
        // Reached only when no dialog blocks. Any task id other than none, including other, counts
        // as busy.
        if (task != Gui.ActiveProcessingTaskId.none)
        {
            return "TerraStereo is busy with another task; wait until it has finished";
        }
        return null;
    }

    /// <summary>
    /// An empty filter accepts everything: when codes is null or has zero length, the result is
    /// true for any code. Otherwise the match is exact and case-sensitive, so "ab" does not match
    /// "AB".
    /// </summary>
    internal static bool ContainsCode(string[] codes, string code)
    {
        if (codes == null || codes.Length == 0)
        {
            return true;
        }
        for (int i = 0; i < codes.Length; i++)
        {
            // string == compares content ordinally, and a null code matches a null entry.
            if (codes[i] == code)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Four modes have names. Any other value becomes "mode" plus its number, for example "mode 7".
    /// </summary>
    internal static string OperationModeName(Gui.ActiveOperationMode mode)
    {
        switch (mode)
        {
            case Gui.ActiveOperationMode.selectElement:
                return "selectElement";
            case Gui.ActiveOperationMode.create:
                return "create";
            case Gui.ActiveOperationMode.modify:
                return "modify";
            case Gui.ActiveOperationMode.group:
                return "group";
        }
        return "mode " + (int)mode;
    }

    /// <summary>
    /// Named sub-modes map to their identifiers. An unlisted value gives "subMode" plus its number.
    /// </summary>
    internal static string SubOperationModeName(Gui.SubOperationMode mode)
    {
        switch (mode)
        {
            case Gui.SubOperationMode.none:
                return "none";
            case Gui.SubOperationMode.shape4Modify:
                return "shape4Modify";
            case Gui.SubOperationMode.shape4Offset:
                return "shape4Offset";
            case Gui.SubOperationMode.trajectory:
                return "trajectory";
            case Gui.SubOperationMode.linearShape:
                return "linearShape";
            case Gui.SubOperationMode.linearLoopShape:
                return "linearLoopShape";
            case Gui.SubOperationMode.linearOffsetShape:
                return "linearOffsetShape";
            case Gui.SubOperationMode.openPlanarShape:
                return "openPlanarShape";
            case Gui.SubOperationMode.filledPlanarShape:
                return "filledPlanarShape";
            case Gui.SubOperationMode.toggleGroup:
                return "toggleGroup";
            case Gui.SubOperationMode.selectGroups:
                return "selectGroups";
            case Gui.SubOperationMode.selectPoints:
                return "selectPoints";
            case Gui.SubOperationMode.selectPointsByPlane:
                return "selectPointsByPlane";
            default:
                return "subMode " + (int)mode;
        }
    }

    /// <summary>
    /// Names the five point types that ShapeToDictionary writes. An unlisted value becomes "type"
    /// plus its number.
    /// </summary>
    internal static string LinearOffsetPointTypeName(LinearOffsetPointType type)
    {
        switch (type)
        {
            case LinearOffsetPointType.snap:
                return "snap";
            case LinearOffsetPointType.standard:
                return "standard";
            case LinearOffsetPointType.cornerFirst:
                return "cornerFirst";
            case LinearOffsetPointType.cornerInsert:
                return "cornerInsert";
            case LinearOffsetPointType.cornerLast:
                return "cornerLast";
        }
        return "type " + (int)type;
    }

    /// <summary>
    /// Builds a plain dictionary from a shape for serialisation: code, numeric type and vertex
    /// count are always present, and a points list only when withPoints is set and the shape has
    /// points. A null featureCode becomes an empty string and null digiPoints count as 0 vertices,
    /// so a shape without points gives code "", its type number and vertices 0.
    /// </summary>
    internal static Dictionary<string, object> ShapeToDictionary(AfterDraw shape, bool withPoints)
    {
        Dictionary<string, object> result = new Dictionary<string, object>();
        result["code"] = shape.featureCode != null ? shape.featureCode : "";
        // The enum is stored as its int value, so readers see a number rather than a name.
        result["type"] = (int)shape.type;
        result["vertices"] = shape.digiPoints != null ? shape.digiPoints.Length : 0;
        // If withPoints is true but digiPoints is null, the points key is left out entirely rather
        // than written as an empty list.
        if (withPoints && shape.digiPoints != null)
        {
            List<object> points = new List<object>();
            foreach (Point3Dm point in shape.digiPoints)
            {
                Dictionary<string, object> entry = new Dictionary<string, object>();
                // xyz is a new three-element double array for each point, in x, y, z order.
                entry["xyz"] = new double[] { point.x, point.y, point.z };
                int reference = point.reference;
                // A negative reference means the point has none, so both reference and pointType
                // are left out. Zero counts as a reference: a point with reference 3 and pointType
                // cornerFirst gets reference 3 and pointType "cornerFirst".
                if (reference >= 0)
                {
                    entry["reference"] = reference;
                    entry["pointType"] = LinearOffsetPointTypeName(point.pointType);
                }
                points.Add(entry);
            }
            result["points"] = points;
        }
        return result;
    }

    /// <summary>
    /// Runs parallel to NumpadKeys: index i here names the key at index i there. Both lists must
    /// change together and keep their 16 entries in the same order.
    /// </summary>
    internal static string[] NumpadKeyNames()
    {
        return new string[]
        {
            "Enter", "Esc", "PageUp", "PageDown", "Delete", "Space",
            "0", "1", "2", "3", "4", "5", "6", "7", "8", "9"
        };
    }

    /// <summary>
    /// Keys.Prior and Keys.Next are the Page Up and Page Down keys, and Keys.D0 to Keys.D9 are the
    /// digit keys, matching the names "PageUp", "PageDown" and "0" to "9". A new array is returned
    /// on each call, so callers may change it.
    /// </summary>
    internal static Keys[] NumpadKeys()
    {
        return new Keys[]
        {
            Keys.Return, Keys.Escape, Keys.Prior, Keys.Next, Keys.Delete, Keys.Space,
            Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9
        };
    }

    /// <summary>
    /// Each entry has the form Context.Action=Modifiers+Button. Alt+Middle appears twice, once
    /// under Standard and once under Any. A new array is returned on each call.
    /// </summary>
    internal static string[] DefaultShortcutBindings()
    {
        return new string[]
        {
            "Standard.VertexSnap=Ctrl+Shift+Left",
            "Standard.MiddleClick=Alt+Middle",
            "Any.HighlightGroup=Alt+Middle",
            "Standard.Roll=Ctrl+Shift+Middle"
        };
    }

    /// <summary>
    /// Maps a slider position along a square curve: scale = 4 * (v / 200)^2. Position 100 gives 4 *
    /// 0.25 = 1, 200 gives 4, 50 gives 0.25 and 0 gives 0, so the fine steps lie near zero. A
    /// negative position gives the same scale as its absolute value.
    /// </summary>
    internal static float SliderToScale(int sliderValue)
    {
        // sliderValue / 200d is computed in double, then narrowed to float and widened again, so
        // the quotient keeps only float precision.
        double value = (float)(sliderValue / 200d);
        return (float)(value * value) * 4f;
    }

    /// <summary>
    /// GLU begin callback: which is the primitive type GLU chose for the next piece, such as
    /// GL_TRIANGLES, GL_TRIANGLE_STRIP, GL_TRIANGLE_FAN, or GL_LINE_LOOP in boundary-only mode. It
    /// chooses the store for that primitive, which the vertex and end callbacks then write to, so a
    /// begin must come before them.
    /// </summary>
    internal static void tessBeginCB(uint which)
    {
        Tesselator tesselator = Tesselator.instance;
        // The GL constant is used directly as the index, so storage needs a slot for every
        // primitive value GLU can report. GL_TRIANGLE_FAN is 6, so that means at least 7 slots.
        tesselator.active = tesselator.storage[(int)which];
        // active is read back through Tesselator.instance, the same object as tesselator, so the
        // new element starts in the store just chosen.
        Tesselator.instance.active.startNewElem();
    }

    /// <summary>
    /// Closes the element that the matching tessBeginCB started, in the store that call chose.
    /// </summary>
    internal static void tessEndCB()
    {
        Tesselator.instance.active.endCurrentElem();
    }

    /// <summary>
    /// GLU vertex callback. data is the pointer given as gluTessVertex's data, or a vertex GLU
    /// created through a combine callback. glVertex3dv reads it as three doubles, so a
    /// TesselationVertex must begin with its x, y and z doubles.
    /// </summary>
    internal static unsafe void tessVertexCB(void* data)
    {
        // Sends the vertex to GL in immediate mode first, then records the same pointer in the
        // active store.
        glVertex3dv((double*)data);
        Tesselator.instance.active.insertVertex((TesselationVertex*)data);
    }

    /// <summary>
    /// Packs 8-bit channels into a 16-bit 5-6-5 value: red in the top five bits, green in the
    /// middle six and blue in the low five. Each channel is scaled by 31/255 or 63/255 with
    /// rounding, so r = 255, g = 255, b = 0 gives 31, 63, 0 and packs to 65504.
    /// </summary>
    internal static ushort PackRgb565(int r, int g, int b)
    {
        // Adding 128 before the divide rounds to nearest: 128 * 31 + 128 = 4096, which yields 16,
        // the rounded value of 15.56.
        int red = r * 31 + 128;
        int green = g * 63 + 128;
        int blue = b * 31 + 128;
        // ((x >> 8) + x) >> 8 divides by 255 without a division. For 8033, 31 + 8033 = 8064, and
        // 8064 >> 8 = 31.
        red = ((red >> 8) + red) >> 8;
        green = ((green >> 8) + green) >> 8;
        blue = ((blue >> 8) + blue) >> 8;
        // Multiplying by 64 and then by 32 shifts red left by 11 bits and green left by 5. Inputs
        // above 255 can give a channel wider than its field, and the excess bits run into the next
        // field or are dropped by the ushort cast; r = 300 gives red 36.
        return (ushort)((red * 64 + green) * 32 + blue);
    }
}
