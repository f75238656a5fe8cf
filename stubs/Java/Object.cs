// Stand-in for Java.Lang.Object (Xamarin.Android): the base of every Java-backed type.
namespace Java.Lang
{
    public class Object
    {
    }
}
