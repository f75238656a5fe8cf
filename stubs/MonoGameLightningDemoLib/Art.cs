// Stand-in for the MonoGame lightning sample's Art class (MonoGameLightningDemoLib): nothing in the game uses
// what it would load, so Load loads nothing.
using Microsoft.Xna.Framework.Content;

namespace MonoGameLightningDemoLib
{
    static class Art
    {
        public static void Load(ContentManager content)
        {
        }
    }
}
