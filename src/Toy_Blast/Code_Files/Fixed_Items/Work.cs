/*
 * The jobs a fixed item queues in GamePlay.Instance._listOfMatrixUpdation (as a MatrixUpdateObjects)
 * once it has been hit enough; GamePlay.MatrixUpdate runs them after the board has settled.
 */
namespace Toy_Blast.Code_Files.Fixed_Items
{
    enum Work
    {
        RocketToy,
        BubbleWasher,
        NutCreate,
        EggCreate
    }
}
