// Stand-in for Android.Runtime.GeneratedEnumAttribute (Xamarin.Android): marks a parameter bound from a Java int.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }
}
