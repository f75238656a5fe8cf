namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// How a board value is drawn: its sprite-sheet frame, the texture that sheet is in, and its scale.
    /// </summary>
    public struct Mapping_Image
    {
        public string image_name;
        public int texture_index;
        public float scale;
    }
}
