#define CODE_ANALYSIS
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using Dorriria.Math;
using Dorriria.NETHook.ResourceStrings;
using System.Diagnostics.CodeAnalysis;
using Dorriria.App.Exceptions;

namespace Dorriria.Nesting.Types
{
    /// <summary>
    /// Abstract base class of a nesting setting.
    /// </summary>
    public abstract class NestingBase
    {
        internal abstract string GetOutput();
        internal abstract string GetName();
        internal abstract void SetToDefault();
        internal abstract bool SetNestData(string DataString);

        internal NestingBase()
        {
        }
    }
    
    /// <summary>
    /// Generic nesting setting holding a value and its default.
    /// </summary>
    /// <typeparam name="T">a generic data type.</typeparam>
    public class NestingItem<T> : NestingBase
    {
        /// <summary>
        /// Set to the initial Data value; SetToDefault restores this value.
        /// </summary>
        protected T Default;
        protected string Name; // name of associated member as used in file

        public T Data;

        internal NestingItem(T Data, string Name)
        {
            this.Data = Data;
            this.Default = Data;
            this.Name = Name;
        }

        internal T GetData()
        {
            return Data;
        }

        internal void SetData(T NewData)
        {
            Data = NewData;
        }

        /// <summary>
        /// Returns the value formatted for Dorriria NES file format.
        /// </summary>
        /// <returns>Data=Value.</returns>
        internal override string GetOutput()
        {
            StringBuilder valueText = new StringBuilder();
            StringBuilder line = new StringBuilder();
           
            // test for booleans...
            valueText.AppendFormat(CultureInfo.InvariantCulture, "{0}", Data);  // override for working nest bool "no" or "yes".

            // Booleans are written as yes or no, matching what ReadData converts back to true or
            // false.
            if (Data.GetType() == typeof(System.Boolean))
            {
                valueText = ((bool) (object)Data) ? new StringBuilder("yes") : new StringBuilder("no");
            }

            string value = valueText.ToString();
            string sFormat = "{0}={1}";
            // Example: Name "Gap" with Data 2.5 produces "Gap=2.5".
            line.AppendFormat(sFormat, this.Name, value);

            return line.ToString();
        }

        internal override string GetName()
        {
            return this.Name;
        }

        internal override void SetToDefault()
        {
            Data = Default;
        }
        /// <summary>
        /// Test if the nest data read from file is of the right type
        /// and sets the data value if it is correct.
        /// </summary>
        /// <param name="DataString">The string containing data.</param>
        /// <returns>True if the value was able to be set.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1305")]
        internal override bool SetNestData(string DataString)
        {
            // test if it's an int, throws exception if it's the wrong type.
            if (Data.GetType() ==
                  typeof(System.Int32))
            {
                // The string is converted to match the runtime type of the current Data value, so
                // Data must not be null or GetType throws.
                Data = (T)(object)Convert.ToInt32(DataString);
            }
            // test if it's a short
            else if (Data.GetType() ==
                  typeof(System.Int16))
            {
                Data = (T)(object)Convert.ToInt16(DataString);
            }
            // test if it's a bool
            else if (Data.GetType() ==
                  typeof(System.Boolean))
            {
                // Convert.ToBoolean accepts only "true" or "false"; ReadData maps "yes" and "no"
                // to those before calling here.
                Data = (T)(object)Convert.ToBoolean(DataString);
            }
            // test for reals, which are always encoded as normal .NET doubles in C#.
            else if (Data.GetType() ==
                  typeof(System.Double))
            {
                // The file's decimal separator is a dot on every machine, whatever its locale.
                Data = (T)(object)Convert.ToDouble(DataString, CultureInfo.InvariantCulture);
            }
            // test for strings
            else if (Data.GetType() ==
                  typeof(System.String))
            {
                Data = (T)(object)DataString;
            }
            else throw new TypeMismatchException(ApplicationStrings.GetString("NestingEntry1"));

            // A failed conversion throws from Convert instead of returning false, so true is the
            // only value ever returned.
            return true;
        }
    }
}
