namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// Achievement pop texts, as indexes into GamePlay.SpriteArray (Initialize_Achievement).
    /// </summary>
    public enum Achievement_Index
    {
        Big_Firecracker = 25
    }
}
