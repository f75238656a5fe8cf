namespace Shared
{
    /// <summary>The kind of message a MessageBox shows (MessageBox.drawMassageOn).</summary>
    public enum massageState
    {
    }
}
