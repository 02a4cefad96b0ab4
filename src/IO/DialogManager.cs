namespace Dorriria.IO
{
    /// <summary>
    /// Shows Dorriria's message dialogs.
    /// </summary>
    public static class DialogManager
    {
        /// <summary>
        /// Shows an error dialog.
        /// </summary>
        /// <param name="text">The error text.</param>
        /// <param name="title">The dialog title.</param>
        public static unsafe void Error(string text, string title)
        {
            char* nativeText = ConversionUtil.ToChar(text);
            char* nativeTitle = ConversionUtil.ToChar(title);
            Module1.mc_error_dialog(nativeText, nativeTitle);
            ConversionUtil.ReleaseNativeString(nativeTitle);
            ConversionUtil.ReleaseNativeString(nativeText);
        }
    }
}
