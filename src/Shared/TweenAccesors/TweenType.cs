namespace TweenAccesors
{
    /// <summary>Tween types of SpriteAccessor (TweenTexture2D targets).</summary>
    public static class TweenType
    {
        public const int MOVE = 1;
        public const int SCALE = 3;
        public const int position = 1;
        public const int scale = 3;
        public const int Transparency = 5;
    }

    /// <summary>Tween types of SpriteAccessor (TweenTexture2D targets).</summary>
    public enum AccessorTexture
    {
        POSITION_BEZIER = 1,
        SCALE = 3,
        Transparency = 5
    }

    /// <summary>Tween types of Vector2Accessor (TweenObject targets): LOCATION moves Location.Y.</summary>
    public enum TweenAccesor
    {
        LOCATION = 1
    }
}
