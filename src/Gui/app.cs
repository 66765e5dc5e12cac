/*
 * Holds the application's name, version and author as compile-time constants.
 */
namespace Gui
{
    public class App
    {
        public const string name = "Populous Map Generator";
        public const string version = "1.0.0";
        public const string author = "Alex Example";
    }
}
