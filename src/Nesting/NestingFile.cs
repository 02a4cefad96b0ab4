#define CODE_ANALYSIS
using System.Collections;
using Dorriria.IO;
using System;
using System.IO;
using System.Text;
using Dorriria.App.Exceptions;

namespace Dorriria.Nesting
{
    #region NestingFile
    /// <summary>
    /// Reference to a file used in Dorriria's internal nesting engine.
    /// </summary>
    /// <remarks>
    /// <para>This class represents a nesting file created or loaded by Dorriria's nesting parameters dialog
    /// (Toolpaths -> Nest). This class is used to load and modify nesting files, create new ones, etc.</para>
    /// <para>Dorriria's nesting engine formats like the following are compatible:</para>
    /// <para>   MasterNest for Dorriria X</para>
    /// <para>   MasterNest for Dorriria 9.0</para>
    /// </remarks>
    public class NestingFile
    {
        private ArrayList Sheets;
        private ArrayList Parts;
        private ArrayList ExcessStrings;

        /// <summary>
        /// Reference to the parameter set of the file represents by this class.
        /// </summary>
        public NestingParam Params;
        /// <summary>
        /// Full path and filename of current nesting file.
        /// </summary>
        public string FilePath;

        #region Init Functions

        /// <summary>
        /// Parses a nesting file into the parameter set, the sheet and part lists, and a list of
        /// unrecognised lines, then closes the reader. The return value is always true; failures
        /// surface as exceptions from ReadLine or from the section readers.
        /// </summary>
        private bool ReadNestingFile(StreamReader NestingReader)
        {
            string Line = null;
            NestingPart CurPart = null;
            NestingSheet CurSheet = null;
            CurPart = null;

            // Pre pass to initialize excess strings and go to "[" char.
            Line = NestingReader.ReadLine();
            while ((Line != null) && !(Line.StartsWith("[", StringComparison.CurrentCulture)))
            {
                if (Line.Length > 0)
                {
                    ExcessStrings.Add(Line);
                }
                Line = NestingReader.ReadLine();
            }

            // First pass.  Initailize between [PARAMETERS] and [PART] sections.
            while (Line != null)
            {
                // Only the prefix is tested, so a header such as "[PARAMETERS]" or "[SHEET2]"
                // matches. A second "[PARAMETERS" header is read into the same Params object again
                // instead of creating a new one.
                if (Line.StartsWith("[PARAMETERS", StringComparison.CurrentCulture))
                {
                    // Parameters
                    Params.ReadData(NestingReader, Line);
                }
                else if (Line.StartsWith("[SHEET", StringComparison.CurrentCulture))
                {
                    CurSheet = new NestingSheet();
                    CurSheet.ReadData(NestingReader, Line);
                    Sheets.Add(CurSheet);
                }
                else if (Line.StartsWith("[PART", StringComparison.CurrentCulture))
                {
                    CurPart = new NestingPart();
                    CurPart.ReadData(NestingReader, Line);
                    Parts.Add(CurPart);
                }
                else
                {
                    // Lines outside any known section are kept, but Commit writes them after all
                    // sections, so their position in the file is not preserved.
                    if (Line.Length > 0)
                    {
                        ExcessStrings.Add(Line);
                    }
                }

                Line = NestingReader.ReadLine();
            }

            // The reader is closed here when the whole file has been read. If a section reader
            // throws, this line is skipped and the caller closes the stream.
            NestingReader.Close();
            return true;
        }

        /// <summary>
        /// Brings the object to an empty state. Every constructor calls this first, so the lists
        /// and Params are never null afterwards.
        /// </summary>
        private void LoadDefaults()
        {
            ExcessStrings = new ArrayList();
            Sheets = new ArrayList();
            Parts = new ArrayList();
            Params = new NestingParam();
            FilePath = null;
        }

        /// <summary>
        /// Returns a blank <see cref="NestingFile"/> object.
        /// </summary>
        public NestingFile()
        {
            //sets default values
            LoadDefaults();
        }

        /// <summary>
        /// Initializes a <see cref="NestingFile"/> object from a user-defined file.
        /// </summary>
        /// <param name="FilePath">Name of nesting file.</param>
        /// <exception cref="System.ArgumentException">Input does not contain valid nesting information.</exception>
        /// <exception cref="System.IO.FileNotFoundException">Filename not found.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">Directory not found.</exception>
        /// <exception cref="System.IO.IOException">I/O exception.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000")]
        public NestingFile(string FilePath)
        {
            StreamReader NestingReader = null;
            string dialogMessage = null;
            string dialogTitle = null;
            StringBuilder errorString = null;
            ArgumentException argEx = null;
            FileNotFoundException fpEx = null;
            DirectoryNotFoundException directEx = null;
            System.IO.IOException ioEx = null;

            // The defaults are set before anything else, so a missing or unreadable file still
            // gives a usable empty object with FilePath set. A later Commit then writes to that
            // path.
            LoadDefaults();

            this.FilePath = FilePath;
            NestingReader = null;
            // A path that does not exist is not an error here; the object stays empty and no
            // dialog is shown.
            if (File.Exists(FilePath))
            {
                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError2");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                try
                {
                    NestingReader = new StreamReader(FilePath);
                    // Read errors are shown to the user in a dialog and are not rethrown. The
                    // caller cannot tell a failed load from an empty file, and the lists may hold
                    // the sections read before the failure.
                    ReadNestingFile(NestingReader);
                }
                catch (ArgumentException argException)
                {
                    argEx = argException;
                    string message = argEx.Message;
                    string type = argEx.GetType().ToString();

                    // The resource string is a format with {0} for the exception type name and {1}
                    // for its message.
                    errorString.AppendFormat(dialogMessage, type, message);
                    DialogManager.Error(errorString.ToString(), dialogTitle);
                }
                catch (FileNotFoundException fileNotFoundException)
                {
                    fpEx = fileNotFoundException;
                    string message = fpEx.Message;
                    string type = fpEx.GetType().ToString();

                    errorString.AppendFormat(dialogMessage, type, message);
                    DialogManager.Error(errorString.ToString(), dialogTitle);
                }
                catch (DirectoryNotFoundException directoryNotFoundException)
                {
                    directEx = directoryNotFoundException;
                    string message = directEx.Message;
                    string type = directEx.GetType().ToString();

                    errorString.AppendFormat(dialogMessage, type, message);
                    DialogManager.Error(errorString.ToString(), dialogTitle);
                }
                catch (System.IO.IOException ioException)
                {
                    ioEx = ioException;
                    string message = ioEx.Message;
                    string type = ioEx.GetType().ToString();

                    errorString.AppendFormat(dialogMessage, type, message);
                    DialogManager.Error(errorString.ToString(), dialogTitle);
                }
                // A value or section number that does not convert is invalid nesting information too.
                catch (SystemException convertException) when (convertException is FormatException || convertException is OverflowException)
                {
                    errorString.AppendFormat(dialogMessage, convertException.GetType().ToString(), convertException.Message);
                    DialogManager.Error(errorString.ToString(), dialogTitle);
                }
                finally
                {
                    if (NestingReader != null)
                        NestingReader.Close();
                }
            }
        }
        #endregion

        #region File I/O

        /// <summary>
        /// Writes a <see cref="NestingFile"/> object to the object's output filename as specified in the object's constructor.
        /// </summary>
        /// <exception cref="Dorriria.App.Exceptions.OutputFileNotSpecifiedException">An output file was not defined in the constructor.</exception>
        public bool Commit()
        {
            bool commitReturn;
            // Writes to the path given at construction. A blank object made with the parameterless
            // constructor has no path unless FilePath is set, and then this throws.
            if (this.FilePath != null)
            {
                commitReturn = this.Commit(FilePath);
            }
            else
            {
                throw new OutputFileNotSpecifiedException();
            }
            return commitReturn;
        }

        /// <summary>
        /// Writes a <see cref="NestingFile"/> object to the file specified by the inputFile parameter.
        /// </summary>
        /// <param name="NewFilePath">Nesting file where information will be written to.</param>
        /// <exception cref="System.ArgumentException">Input does not contain valid nesting information.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">Directory not found.</exception>
        /// <exception cref="System.IO.IOException">I/O exception.</exception>
        /// <exception cref="System.Security.SecurityException">Not allowed to access file.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000")]
        public bool Commit(string NewFilePath)
        {
            bool commitReturn;
            StreamWriter NestingWriter = null;
            string dialogTitle;
            StringBuilder errorString = null;
            string dialogMessage = null;

            dialogTitle = null;
            errorString = null;

            // Only opening the writer is guarded. Failures to open are reported in a dialog and
            // return false, while exceptions thrown during the writes below propagate to the
            // caller and leave the writer open.
            try
            {
                // StreamWriter creates the file or overwrites it, so the previous contents are
                // lost as soon as this succeeds.
                NestingWriter = new StreamWriter(NewFilePath);
            }
            catch (System.UnauthorizedAccessException unauthorizedAccessException)
            {
                UnauthorizedAccessException uException = unauthorizedAccessException;
                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError5");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                string message = uException.Message;
                string type = uException.GetType().ToString();
                errorString.AppendFormat(dialogMessage, type, message);
                DialogManager.Error(errorString.ToString(), dialogTitle);
                return false;
            }
            catch (System.ArgumentException argException)
            {
                ArgumentException argEx = argException;
                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError5");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                string message = argEx.Message;
                string type = argEx.GetType().ToString();
                errorString.AppendFormat(dialogMessage, type, message);
                DialogManager.Error(errorString.ToString(), dialogTitle);
                return false;
            }
            catch (DirectoryNotFoundException directoryNotFoundException)
            {
                DirectoryNotFoundException directEx = directoryNotFoundException;

                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError5");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                string message = directEx.Message;
                string type = directEx.GetType().ToString();
                errorString.AppendFormat(dialogMessage, type, message);
                DialogManager.Error(errorString.ToString(), dialogTitle);
                return false;
            }
            catch (System.IO.IOException ioException)
            {
                IOException ioEx = ioException;
                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError5");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                string message = ioEx.Message;
                string type = ioEx.GetType().ToString();
                errorString.AppendFormat(dialogMessage, type, message);
                DialogManager.Error(errorString.ToString(), dialogTitle);
                return false;
            }
            catch (System.Security.SecurityException securityException)
            {
                System.Security.SecurityException secEx = securityException;

                dialogMessage = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError5");
                dialogTitle = NETHook.ResourceStrings.ApplicationStrings.GetString("NestingFileError1");
                errorString = new StringBuilder();
                string message = secEx.Message;
                string type = secEx.GetType().ToString();
                errorString.AppendFormat(dialogMessage, type, message);
                DialogManager.Error(errorString.ToString(), dialogTitle);
                return false;
            }
            // Write the nesting parameters...
            Params.Commit(NestingWriter);

            // Write each sheet
            if (Sheets.Count == 1)
            {
                NestingSheet TempSheet;
                int OldSectionNumber;
                TempSheet = (NestingSheet)Sheets[0];
                OldSectionNumber = TempSheet.SectionNumber;
                TempSheet.SectionNumber = 0;
                // If Commit throws here, the restore on the next line is skipped and the sheet
                // keeps section number 0.
                TempSheet.Commit(NestingWriter);
                TempSheet.SectionNumber = OldSectionNumber;
            }
            else
            {
                foreach (NestingSheet CurSheet in Sheets)
                {
                    CurSheet.Commit(NestingWriter);
                }
            }

            // Write the parts
            foreach (NestingPart CurPart in Parts)
            {
                CurPart.Commit(NestingWriter);
            }
            NestingWriter.WriteLine();

            // Write the excess strings
            foreach (string Line in ExcessStrings)
            {
                NestingWriter.WriteLine(Line);
            }


            NestingWriter.Close();
            commitReturn = true;
            return commitReturn;
        }
        #endregion

        #region Array Access
        /// <summary>
        /// Accesses and replaces the array of sheets in the object.
        /// </summary>
        /// <value>Array of sheets.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819")]
        public NestingSheet[] SheetArray
        {
            // The given array is copied into a new list, so later changes to that array do not
            // affect this object. A null value throws ArgumentNullException from the ArrayList
            // constructor.
            set
            {
                Sheets = new ArrayList(value);
            }

            // Returns a new array on each call. The sheet objects themselves are shared, so edits
            // to an element change this file's sheet.
            get
            {
                int i;
                NestingSheet[] tempArray = null;
                tempArray = new NestingSheet[Sheets.Count];

                for (i = 0; i < Sheets.Count; i++)
                {
                    NestingSheet CurSheet = (NestingSheet)Sheets[i];
                    tempArray[i] = CurSheet;
                }
                return tempArray;
            }
        }

        /// <summary>
        /// Accesses and replaces the array of parts in the object.
        /// </summary>
        /// <value>Array of parts.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819")]
        public NestingPart[] PartArray
        {
            // Like SheetArray, the array is copied but the part objects are shared, and null
            // throws.
            set
            {
                Parts = new ArrayList(value);
            }

            // A fresh array of the same part references; replacing an element of the array does
            // not change the file.
            get
            {
                int i;
                NestingPart[] tempArray = null;
                tempArray = new NestingPart[Parts.Count];

                for (i = 0; i < Parts.Count; i++)
                {
                    NestingPart CurPart = (NestingPart)Parts[i];
                    tempArray[i] = CurPart;
                }
                return tempArray;
            }
        }
        #endregion

        #region Internal Procedures

        /// <summary>
        /// Adds a part to the current Nesting file.
        /// </summary>
        /// <param name="NewPart">Nesting part to be added.</param>
        public void AddPart(NestingPart NewPart)
        {
            // Assigns the smallest section number from 1 upward that no existing part uses,
            // filling gaps. Example: with parts numbered 1, 2 and 4, the new part gets 3. Each
            // candidate rescans the list, so the cost is quadratic in the part count.
            int i;
            bool nofind;
            nofind = false;
            i = 0;
            while (!nofind)
            {
                nofind = true;
                i++;
                foreach (NestingPart tempPart in Parts)
                {
                    if (i == tempPart.SectionNumber)
                    {
                        nofind = false;
                        break;
                    }
                }
            }
            // Overwrites any section number the caller set. The same part instance added twice
            // gets two list entries, and the number of the last add.
            NewPart.SectionNumber = i;
            Parts.Add(NewPart);
        }

        /// <summary>
        /// Adds a sheet to the current Nesting file.
        /// </summary>
        /// <param name="NewSheet">Nesting sheet to be added.</param>
        public void AddSheet(NestingSheet NewSheet)
        {
            // Same smallest-free-number rule as AddPart, applied to sheets. Example: with sheets
            // numbered 2 and 3, the new sheet gets 1.
            int i;
            bool nofind;
            nofind = false;
            i = 0;
            while (!nofind)
            {
                nofind = true;
                i++;
                foreach (NestingSheet tempSheet in Sheets)
                {
                    if (i == tempSheet.SectionNumber)
                    {
                        nofind = false;
                        break;
                    }
                }
            }
            NewSheet.SectionNumber = i;
            Sheets.Add(NewSheet);
        }
        #endregion
    }
    #endregion

    #region NestingManager
    /// <summary>
    /// Nesting functions for Dorriria add-on users.
    /// </summary>
    public sealed class NestingManager
    {
        /// <summary>
        /// The private constructor prevents instances; the class has no members.
        /// </summary>
        private NestingManager()
        {

        }
    }
    #endregion
}
