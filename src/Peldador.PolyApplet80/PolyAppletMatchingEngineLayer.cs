using System;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.PolyApplet80
{
    /* PolyAppletMatchingEngineLayer is the one-layer matching engine: it runs the two-layer
       engine's search with the second layer off, so a score is the first layer's alone. */
    class PolyAppletMatchingEngineLayer : PolyAppletMatchingEngineLayerLow
    {
        private PolyAppletMatchingEngineTwoLayer80 search;

        public PolyAppletMatchingEngineLayer(Helper80 h80a, GlobalData gd) : base(h80a, gd)
        {
            search = new PolyAppletMatchingEngineTwoLayer80(h80a, gd);
            // Set once here, so every search through this layer runs with the NNUS filter off.
            search.setUseNNUSFilter(false);
        }

        internal long match11(int ones, char[] possibility)
        {
            return search.match11(ones, possibility);
        }

        internal Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID)
        {
            // Without an fCode, the search runs with fCode 0, the path without a filter.
            return search.getROI(ones, possibility, matchingDir, matchingFileName, matchingID, 0);
        }

        internal Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID, int fCode)
        {
            return search.getROI(ones, possibility, matchingDir, matchingFileName, matchingID, fCode);
        }
    }
}
