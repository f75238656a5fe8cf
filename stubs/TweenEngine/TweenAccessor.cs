// Stand-in for the TweenEngine (Universal Tween Engine C# port) accessor and callback interfaces.
namespace TweenEngine
{
    /// <summary>Reads and writes the float values of a target for one tween type.</summary>
    public interface TweenAccessor<T>
    {
        int getValues(T target, int tweenType, float[] returnValues);
        void setValues(T target, int tweenType, float[] newValues);
    }

    /// <summary>Called by the engine with type 8 (COMPLETE) once a tween or timeline has finished.</summary>
    public interface TweenCallback
    {
        void onEvent(int type, BaseTween source);
    }
}
