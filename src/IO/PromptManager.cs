namespace Dorriria.IO
{
    /// <summary>
    ///  Dorriria prompt manager, used to write text into the Dorriria prompt area.
    /// </summary>
    public sealed class PromptManager
    {
        /// <summary>
        /// Private constructor to ensure no class instances are created, which means that
        /// all methods are static.
        /// </summary>
        private PromptManager()
        {
        }

        /// <summary>
        ///  Clears the prompt area.
        /// </summary>
        public static void Clear()
        {
            Module1.cleartextall();
        }

        /// <summary>
        ///  Writes text into the Dorriria prompt area. The previous text will be erased.
        /// </summary>
        ///
        /// <param name="DisplayText"> A string containing new text. </param>
        public static unsafe void WriteString(string DisplayText)
        {
            // The native copy is released right after writing, so the prompt must not keep the
            // pointer.
            char* CharMessage = ConversionUtil.ToChar(DisplayText);
            Module1.write_str(CharMessage);
            ConversionUtil.ReleaseNativeString(CharMessage);
        }

        /// <summary>
        ///  Writes an integer into the Dorriria prompt area. The previous text will be erased.
        /// </summary>
        ///
        /// <param name="DisplayValue"> A number value.</param>
        public static void WriteInteger(int DisplayValue)
        {
            // The value is cast to short, so integers outside -32768 to 32767 wrap; for example
            // 40000 displays as -25536.
            Module1.write_int((short)DisplayValue, 0);
        }

        /// <summary>
        ///  Writes a double value into the Dorriria prompt area. The previous text will be erased.
        /// </summary>
        ///
        /// <param name="DisplayValue"> A double value.</param>
        public static void WriteDouble(double DisplayValue)
        {
            // The number of decimal places comes from the global n_places_an setting.
            Module1.write_real(DisplayValue, Module1.n_places_an);
        }
    }
}
