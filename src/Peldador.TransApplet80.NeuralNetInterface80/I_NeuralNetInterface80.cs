/*
 * Declares two image entry points, each taking a flat int image array with its height, width and a
 * code; the second also takes matching directory, file name and ID, and returns Results_1N.
 */
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.NeuralNetInterface80 {
    internal interface I_NeuralNetInterface80 {
        long entryPoint(int whichfile, int tempmode1, int[] Imgarray
            , int new_h, int new_w, int fCode);
        
        Results_1N newEntryPoint(int[] Imgarray
            , int new_h, int new_w, int fCode
            , string matchingDir, string matchingFileName, string matchingID);
    }//interface I_NeuralNetInterface80
}
