// Stand-in for Android.Content.Res (Xamarin.Android): AssetManager, Configuration, Orientation.
// Android assets are the files of the folder Assets beside the program.
using System;
using System.IO;

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Assets", fileName);
            if (!File.Exists(path))
                throw new FileNotFoundException(fileName, path);
            return File.OpenRead(path);
        }
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
    }

    public enum Orientation
    {
        Landscape = 2
    }
}
