/*
 * Every method forwards its count and position vector, unchanged, to a PolyAppletVariationEngine80
 * built from the same helper and GlobalData, so the engine alone decides what gets recorded for
 * each symmetry kind.
 */
using Peldador.TransApplet80.Helper80;
namespace Peldador.PolyApplet80
{
    class SymHigh
    {
        private GlobalData gd;
        private PolyAppletVariationEngine80 varEngine;
        public SymHigh(Helper80 h70a, GlobalData gd)
        {
            this.gd = gd;
            varEngine = new PolyAppletVariationEngine80(h70a, gd);
        }

        /// <summary>
        /// The xy, x-only and y-only translation wrappers all call the same two-argument
        /// Translation2D, so they behave identically here.
        /// </summary>
        internal void bm_Symxytranslation2D(int sum, char[] position)
        {
            varEngine.Translation2D(sum, position);
        }

        /// <summary>
        /// Same engine call as the plain 2D translation, but with the increment passed through to
        /// the engine's three-argument overload.
        /// </summary>
        private void bm_Symxytranslation2DLockheed(int sum, char[] position, int increment)
        {
            varEngine.Translation2D(sum, position, increment);
        }

        private void bm_SymyTranslation2D(int sum, char[] position)
        {
            varEngine.Translation2D(sum, position);
        }

        private void bm_SymxTranslation2D(int sum, char[] position)
        {
            varEngine.Translation2D(sum, position);
        }

        internal void bm_SymxTranslation1D(int sum, char[] position)
        {
            varEngine.translation1D(sum, position);
        }

        internal void bm_SymNo(int sum, char[] position)
        {
            varEngine.noSymmetry(sum, position);
        }

        public void bm_SymzRotate2D(int sum, char[] position)
        {
            varEngine.zRotate2D(sum, position);
        }

        public void bm_SymxScaling1D(int sum, char[] position)
        {
            varEngine.scaling1D(sum, position);
        }

        public void bm_SymxyScaling2D(int sum, char[] position)
        {
            varEngine.scaling2D(sum, position);
        }

        /// <summary>
        /// Overload that hands an explicit increment to the engine, unlike the two-argument
        /// scaling2D call above.
        /// </summary>
        public void bm_SymxyScaling2D(int sum, char[] position, int increment)
        {
            varEngine.scaling2D(sum, position, increment);
        }
        public void bm_SymzRotatexyScaling2D(int sum, char[] position)
        {
            varEngine.scalingZRotation2D(sum, position);
        }
    }
} 
