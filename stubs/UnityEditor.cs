// Stand-in for the editor's open-file dialog: the path is the next line of standard input, empty = cancelled.
using System;

namespace UnityEditor
{
    public static class EditorUtility
    {
        public static string OpenFilePanel(string title, string directory, string extension)
        {
            Console.WriteLine($"{title} (path, or an empty line to cancel):");
            return Console.ReadLine() ?? "";
        }
    }
}
