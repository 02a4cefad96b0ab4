#define CODE_ANALYSIS
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dorriria.Nesting.Types
{
    /// <summary>
    /// Base class for writing a section of NES file.
    /// </summary>
    public abstract class NestingSection
    {
        internal NestingSection()
        {
            // -1 means no section number has been read yet.
            SectionNumber = -1;
            AdditionalStrings = new ArrayList();
            Members = new ArrayList();
        }

        public int SectionNumber; // note: not set to default.
        protected ArrayList Members; // of NestingBase.
        protected ArrayList AdditionalStrings; // lines not matching a member.

        /// <summary>
        /// Writes out to a UTF8 stream.
        /// </summary>
        /// <param name="Stream">The text stream.</param>
        internal virtual void Commit(StreamWriter Stream)
        {
            IEnumerator e = null;
            IEnumerator e2 = null;

            NestingBase member = null;
            string addstring = null;

            e = null;
            e2 = null;
            member = null;
            addstring = null;

            // Members are written first, in the order they were added, and then the unmatched
            // lines, so a read and write round trip keeps unknown keys.
            e = this.Members.GetEnumerator();

            while (e.MoveNext())
            {
                member = (NestingBase)e.Current;
                Stream.WriteLine(member.GetOutput());
            }

            // Print additional strings
            e2 = AdditionalStrings.GetEnumerator();

            try
            {
                while (e2.MoveNext())
                {
                    addstring = (string)e2.Current;
                    Stream.WriteLine(addstring);
                }
            }
            finally
            {
                if (e2 is IDisposable)
                    ((IDisposable)e2).Dispose();
            }
        }
        /// <summary>
        /// Set data back to required values for each member of the section.
        /// </summary>
        internal virtual void DefaultData()
        {
            IEnumerator e = null;
            NestingBase member = null;

            // Restores each member to the value it was created with.
            e = Members.GetEnumerator();	/* initialize enumerator */
            while (e.MoveNext())
            {
                member = (NestingBase)e.Current;
                member.SetToDefault();
            }
        }
        /// <summary>
        /// Update the section data from a working NES file
        /// </summary>
        /// <param name="Stream">The input stream.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1305")]
        internal virtual void ReadData(StreamReader Stream, string SectionHeader)
        {
            const string delimiter = "=";
            string s = null;
            string[] words = null;
            string[] parts = null;
            string[] headerSeparators = null;


            IEnumerator e = null;
            NestingBase member = null;
            bool found;

            s = null;
            char[] splitter = delimiter.ToCharArray();
            words = null;

            parts = null;

            headerSeparators = new string[4];
            headerSeparators[0] = "[PARAMETERS";
            headerSeparators[1] = "[SHEET";
            headerSeparators[2] = "[PART";
            headerSeparators[3] = "]";

            // Discover the section id
            if (SectionHeader != null)
            {
                // Strips the bracketed header words; for example "[SHEET3]" leaves "3". A header
                // without a number throws from ToInt32.
                parts = SectionHeader.Split(headerSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (parts != null && parts.Length > 0 && parts[0] != null)
                {
                    SectionNumber = Convert.ToInt32(parts[0]); // coerce
                }
            }

            // Read data from stream until new section or eof
            while (Stream.Peek() >= 0
                && Stream.Peek() != '[')
            {
                found = false;
                s = Stream.ReadLine();
                // Splits only at the first '=', so values that contain '=' stay whole.
                words = s.Split(splitter, 2);
                // Lines without '=' are dropped without being saved.
                if (s.Equals(words[0]))
                    continue;

                // Assign data in the proper member of the array
                e = Members.GetEnumerator();
                while (e.MoveNext())
                {
                    member = (NestingBase)e.Current;

                    // Find the appropriate member
                    string tmp = words[0];

                    // conditional logic statements have different
                    // representation in NES set up files
                    if (string.Compare(member.GetName(),
                        tmp, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // if boolean, convert yes/no
                        // to true, false.
                        if (string.Compare(words[1],
                            "no", StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            words[1] = "false";
                        }
                        else if (string.Compare(words[1],
                            "yes", StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            words[1] = "true";
                        }

                        // A badly formed value throws from inside SetNestData and stops the
                        // reading loop.
                        member.SetNestData(words[1]);
                        found = true;
                        break;
                    } // end-if

                } // end-while

                // Unmatched lines are saved and written back out by Commit.
                if (!found)
                    AdditionalStrings.Add(s);

            } // end-while sectionnid
        }
    }

}
