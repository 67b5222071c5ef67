namespace Peldador.PolyApplet80
{
    /* WeightClassTwolayer weighs the patterns the two-layer engine finds. Its first layer
       weighs as the one-layer engine does, so it is WeightClass's weight. */
    public class WeightClassTwolayer : WeightClass
    {
    }
}
