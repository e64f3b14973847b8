// Stand-in for the Java.* types of Mono.Android that the head names.
using System;

namespace Java.Lang
{
    public class Object
    {
        readonly object value;

        public Object() { }

        internal Object(object value) => this.value = value;

        public override string ToString() => value?.ToString() ?? base.ToString();
    }
}

namespace Java.Security
{
    public class NoSuchAlgorithmException : Exception { }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => AbsolutePath = System.IO.Path.GetFullPath(path);

        public string AbsolutePath { get; }
    }

    public class FileNotFoundException : Exception
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
        /// <summary>
        /// A plain .NET cast here, unlike Mono.Android's JNI-based cast.
        /// </summary>
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class
            => instance as TResult ?? throw new InvalidCastException($"{instance?.GetType()} is not {typeof(TResult)}");
    }
}
