/*
 * Maps each tutorial text to its number as an enum, so a number and its member convert by a plain
 * cast in either direction.
 */
namespace Toy_Blast
{
    /// <summary>
    /// The tutorial texts, by GamePlay.helpTextNumber (which counts from 1).
    /// </summary>
    public enum help_texts
    {
        /// <summary>
        /// Help1 is pinned to 1 and each later member takes the next value, so HelpN equals N and 0
        /// names no member.
        /// </summary>
        Help1 = 1, Help2, Help3, Help4, Help5, Help6, Help7, Help8, Help9, Help10,
        Help11, Help12, Help13, Help14, Help15, Help16, Help17, Help18, Help19, Help20,
        Help21, Help22, Help23, Help24, Help25, Help26, Help27, Help28, Help29, Help30,
        Help31, Help32, Help33, Help34, Help35, Help36, Help37, Help38, Help39, Help40,
        Help41, Help42, Help43, Help44, Help45, Help46, Help47, Help48, Help49, Help50,
        Help51, Help52, Help53, Help54
    }
}
