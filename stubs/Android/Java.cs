// Stand-in for Mono.Android's Java and runtime types: plain .NET objects, only what xm_Gps calls.
namespace Java.Lang
{
    public class Object
    {
    }

    public interface IIterable
    {
        Java.Util.IIterator Iterator();
    }
}

namespace Java.Util
{
    public interface IIterator
    {
        bool HasNext { get; }

        Java.Lang.Object Next();
    }

    // A list seen through Java's Iterable: each Iterator starts at its first item.
    internal class JavaList : Java.Lang.Object, Java.Lang.IIterable
    {
        readonly IReadOnlyList<Java.Lang.Object> items;

        public JavaList(IReadOnlyList<Java.Lang.Object> items) => this.items = items;

        public IIterator Iterator() => new Cursor { items = items };

        class Cursor : Java.Lang.Object, IIterator
        {
            public IReadOnlyList<Java.Lang.Object> items;
            int next;

            public bool HasNext => next < items.Count;

            public Java.Lang.Object Next() => items[next++];
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Android renumbers library resources here; the app's own ids are final already.
        public static void UpdateIdValues()
        {
        }
    }

    public static class Extensions
    {
        // Android wraps the Java object as T; here the object already is a T.
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : Java.Lang.Object => (T)instance;
    }
}
