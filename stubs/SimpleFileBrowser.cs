// Stands in for the SimpleFileBrowser asset, whose dialogs are built on Unity's UI: here each dialog
// asks for a file name on the console, and completes before it returns.
using System;
using System.IO;

namespace SimpleFileBrowser
{
    public delegate void OnSuccess(string path);
    public delegate void OnCancel();

    public class FileBrowser
    {
        public class Filter
        {
            public readonly string name;
            public readonly string[] extensions;

            public Filter(string name, params string[] extensions)
            {
                this.name = name;
                this.extensions = extensions;
            }
        }

        private static Filter[] filters;
        private static string defaultFilter;

        public static void SetFilters(bool showAllFilesFilter, params Filter[] filters)
        {
            FileBrowser.filters = filters;
        }

        public static void SetDefaultFilter(string defaultFilter)
        {
            FileBrowser.defaultFilter = defaultFilter;
        }

        public static void ShowSaveDialog(OnSuccess onSuccess, OnCancel onCancel, bool folderMode, string initialPath, string title, string saveButtonText)
        {
            string name = Ask(onCancel, title, saveButtonText);
            if (name == null) return;
            if (!Path.HasExtension(name)) name += defaultFilter;
            string folder = Directory.Exists(initialPath) ? initialPath : Directory.GetCurrentDirectory();
            onSuccess(Path.Combine(folder, name));
        }

        public static void ShowLoadDialog(OnSuccess onSuccess, OnCancel onCancel, bool folderMode, string initialPath, string title, string loadButtonText)
        {
            string name;
            do
            {
                name = Ask(onCancel, title, loadButtonText);
                if (name == null) return;
            }
            while (!File.Exists(name));
            onSuccess(name);
        }

        // Prints the prompt and reads the name; an empty line or the end of input cancels.
        private static string Ask(OnCancel onCancel, string title, string buttonText)
        {
            Console.WriteLine(title + " [" + buttonText + "]:");
            string name = Console.ReadLine();
            if (!string.IsNullOrEmpty(name)) return name;
            onCancel?.Invoke();
            return null;
        }
    }
}
