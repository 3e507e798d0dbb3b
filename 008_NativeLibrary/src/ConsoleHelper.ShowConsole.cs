namespace NativeLibrary
{
    public partial class ConsoleHelper
    {
        /// <summary>
        /// Shows or hides the console, giving it the title when one is passed.
        /// </summary>
        public static bool ShowConsole(bool show, string title)
        {
            bool done = Module1.ShowConsole(show, title);
            if (done)
                _Visible = show;
            return done;
        }
    }
}
