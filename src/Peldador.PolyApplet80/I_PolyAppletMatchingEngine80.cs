using System;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.PolyApplet80
{
    // I_PolyAppletMatchingEngine80 is what the one-layer matching engine offers MatchingHigh.
    public interface I_PolyAppletMatchingEngine80
    {
        /// <summary>
        /// ones is the count of on pixels in possibility; MatchingHigh calls these only when ones
        /// &gt; 0.
        /// </summary>
        long match11(int ones, char[] possibility);
        Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID);
        Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID, int fCode);
    }
}
