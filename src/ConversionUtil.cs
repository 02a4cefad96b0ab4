using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Dorriria.App.Exceptions;

namespace Dorriria
{
    /// <summary>
    /// A collection of internal routines used to convert between Managed code string objects and formerly unmanaged native C strings.
    /// </summary>
    internal sealed class ConversionUtil
    {
        /// <summary>
        /// We do not want anyone to instantiate this object.
        /// </summary>
        private ConversionUtil() { }

        /// <summary>
        /// Create a native string from a managed string.
        /// </summary>
        /// <param name="InputString">Managed string to convert.</param>
        /// <returns>Pointer to the unmanaged character array.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        unsafe public static char* ToLPCTSTR(string InputString)
        {
            // StringToHGlobalUni allocates unmanaged memory that the caller owns and must release
            // with FreeHGlobal, for example through FreeString or ReleaseNativeString. The result
            // is cast to char*, and the allocation holds UTF-16 characters on every platform.
            return (char*)Marshal.StringToHGlobalUni(InputString).ToPointer();
        }

        /// <summary>
        /// Create a native string from a managed string.
        /// </summary>
        /// <param name="InputString">Managed string to convert.</param>
        /// <returns>Pointer to the unmanaged character array.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        unsafe public static char* ToChar(string InputString)
        {
            // This method has the same body as ToLPCTSTR, so the same ownership rule applies: each
            // returned pointer must be freed exactly once with FreeHGlobal.
            return (char*)Marshal.StringToHGlobalUni(InputString).ToPointer();
        }

        /// <summary>
        /// Copy a C# managed string into an unmanaged LPCTSTR.
        /// </summary>
        /// <param name="InputString">The source managed string.</param>
        /// <param name="OutputString">The destination unmanaged LPCTSTR string.</param>
        /// <param name="OutputSize">The size of the destination LPCTSTR in characters.</param>
        unsafe public static void CopyIntoChar(string InputString, char* OutputString, int OutputSize)
        {
            string CopyOfString = null;
            // string.Copy throws ArgumentNullException when InputString is null, so a null input
            // never reaches the native copy.
            CopyOfString = string.Copy(InputString);

            // OutputSize counts the terminator as well as the text. A string of OutputSize or more
            // characters is cut to OutputSize - 1 characters, so with OutputSize 10 a 10-character
            // input keeps 9 characters plus the terminator.
            if (CopyOfString.Length >= OutputSize)
                CopyOfString = CopyOfString.Substring(0, OutputSize - 1);

            // This temporary native buffer is released after the copy, and before the exception
            // when wcscpy_s fails.
            char* SafeString = ConversionUtil.ToChar(CopyOfString);
            // wcscpy_s reports failure with a nonzero result, and that failure is turned into
            // StringUtilityFailedException.
            if (Module1.wcscpy_s(OutputString, (ulong)OutputSize, SafeString) != 0)
            {
                ConversionUtil.ReleaseNativeString(SafeString);
                throw new Dorriria.App.Exceptions.StringUtilityFailedException();
            }

            // The temporary buffer was allocated by ToChar and is released here with FreeHGlobal.
            // OutputString is owned by the caller and is left untouched.
            ConversionUtil.ReleaseNativeString(SafeString);
        }

        /// <summary>
        /// Copy a C# managed string into an unmanaged LPCTSTR.  This code is dependent on UNICODE.
        /// </summary>
        /// <param name="InputString">The source managed string.</param>
        /// <param name="OutputString">The destination unmanaged LPCTSTR string.</param>
        /// <param name="OutputSize">The size of the destination LPCTSTR in characters.</param>
        unsafe public static void CopyIntoLPCTSTR(string InputString, char* OutputString, int OutputSize)
        {
            string CopyOfString = null;
            CopyOfString = string.Copy(InputString);

            // OutputSize counts the terminator. A string that fills the buffer or is longer is cut
            // to OutputSize - 1 characters so that the terminator still fits.
            if (CopyOfString.Length >= OutputSize)
                CopyOfString = CopyOfString.Substring(0, OutputSize - 1);

            // This temporary buffer is freed on both paths: before the exception when wcscpy_s
            // fails, and below after a successful copy.
            char* SafeString = ConversionUtil.ToLPCTSTR(CopyOfString);
            if (Module1.wcscpy_s(OutputString, (ulong)OutputSize, SafeString) != 0)
            {
                ConversionUtil.FreeString(SafeString);
                throw new Dorriria.App.Exceptions.StringUtilityFailedException();
            }

            // FreeString checks for null and then calls FreeHGlobal, which matches the allocation
            // made by ToLPCTSTR.
            ConversionUtil.FreeString(SafeString);
        }

        /// <summary>
        /// Free a native string allocation.
        /// </summary>
        /// <param name="StringToFree">Pointer to the string that will be freed.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        unsafe public static void FreeString(char* StringToFree)
        {
            // A null pointer is ignored, so freeing null is allowed. Freeing the same non-null
            // pointer twice is not guarded against.
            if (StringToFree != null)
                ConversionUtil.ReleaseNativeString(StringToFree);
        }

        /// <summary>
        /// Free a native string allocation.
        /// </summary>
        /// <param name="StringToFree">Pointer to the string that will be freed.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static unsafe void ReleaseNativeString(char* StringToFree)
        {
            // Only pointers allocated from HGlobal, such as those returned by ToChar or ToLPCTSTR,
            // may be passed here, because FreeHGlobal releases exactly that kind of allocation.
            if (StringToFree != null)
				Marshal.FreeHGlobal((System.IntPtr) StringToFree);
        }
    }
}
