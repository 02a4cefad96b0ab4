using System.Runtime.InteropServices;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.BasicGeometry;
using Dorriria.NETHook;

namespace Dorriria.Support
{
    /// <summary>
    /// Class used to access the ExcelSDK 
    /// </summary>
    public sealed class ExcelFileManager
    {
        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private ExcelFileManager()
        { }

        //File Operations
        /// <summary>
        /// Opens specified file.
        /// </summary>
        /// <param name="ExcelFileName"></param>
        /// <returns>True on success</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool OpenFile(string ExcelFileName)
        {
            // Always passed as false, so this method opens a file rather than asking for a new
            // one.
            bool newFile = false;
            char* nativeFilename = ConversionUtil.ToChar(ExcelFileName);
            bool nativeResult = Module1.openExcel(nativeFilename, newFile);
            // The native copy of the name is released right after the call, so the native side
            // must not keep the pointer.
            ConversionUtil.ReleaseNativeString(nativeFilename);
            return nativeResult;
        }
        /// <summary>
        /// Closes the opened file.
        /// </summary>
        /// <returns>None</returns>
        public static void CloseFile()
        {
            Module1.closeExcel();
        }
        /// <summary>
        /// Saves changes to opened file.
        /// </summary>
        /// <param name="ExcelFileName"></param>
        /// <returns>None</returns>
        public static unsafe void SaveFile(string ExcelFileName)
        {
            // The name is converted to a native string for the call and released right after it.
            char* nativeFilename = ConversionUtil.ToChar(ExcelFileName);
            Module1.saveExcel(nativeFilename);
            ConversionUtil.ReleaseNativeString(nativeFilename);
        }
        /// <summary>
        /// Writes double value to CellName in Excel file.
        /// </summary>
        /// <param name="CellName"></param>
        /// <param name="Value"></param>
        /// <returns>None</returns>
        public static unsafe void Write(string CellName, double Value)
        {
            // Each Write overload converts every string argument to native memory and releases it
            // once the native write returns.
            char* nativeCellname = ConversionUtil.ToChar(CellName);
            Module1.writeExcelDouble(nativeCellname, Value);
            ConversionUtil.ReleaseNativeString(nativeCellname);
        }
        /// <summary>
        /// Writes integer value to CellName in Excel file.
        /// </summary>
        /// <param name="CellName"></param>
        /// <param name="Value"></param>
        /// <returns>None</returns>
        public static unsafe void Write(string CellName, int Value)
        {

            char* nativeCellname = ConversionUtil.ToChar(CellName);
            Module1.writeExcelInt(nativeCellname, Value);
            ConversionUtil.ReleaseNativeString(nativeCellname);
        }
        /// <summary>
        /// Writes string value to CellName in Excel file.
        /// </summary>
        /// <param name="CellName"></param>
        /// <param name="Value"></param>
        /// <returns>None</returns>
        public static unsafe void Write(string CellName, string Value)
        {
            char* nativeCellname = ConversionUtil.ToChar(CellName);
            // Both native strings are released after the call, in the order they were created.
            char* nativeValue = ConversionUtil.ToChar(Value);
            Module1.writeExcelString(nativeCellname, nativeValue);
            ConversionUtil.ReleaseNativeString(nativeCellname);
            ConversionUtil.ReleaseNativeString(nativeValue);
        }
        /// <summary>
        /// Reads value from CellName in Excel file.
        /// Value will be string value of cell.
        /// Number indicates maximum amount of characters read.
        /// </summary>
        /// <param name="CellName"></param>
        /// <param name="Value"></param>
        /// <param name="maxChars"></param>
        /// <returns>True on success</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Read(string CellName, ref string Value, int maxChars)
        {
            // The native buffer that receives the cell text holds maxChars characters. Value is
            // replaced only when the read succeeds; on failure the caller keeps the old string.
            char* nativeValue = ConversionUtil.ToChar(new string('\0', maxChars));
            bool nativeSuccessful;
            char* nativeCellname = ConversionUtil.ToChar(CellName);
            // maxChars is widened to ulong. A negative count would wrap to a very large value, so
            // callers should pass a non-negative count.
            nativeSuccessful = Module1.readExcelString(nativeCellname, nativeValue, (ulong)maxChars);
            if (nativeSuccessful) Value = new string(nativeValue);
            ConversionUtil.ReleaseNativeString(nativeValue);
            ConversionUtil.ReleaseNativeString(nativeCellname);
            return nativeSuccessful;
        }

    };
}
