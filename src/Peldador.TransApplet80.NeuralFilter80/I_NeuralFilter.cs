using System.Drawing;

namespace Peldador.TransApplet80.NeuralFilter80
{
    using Peldador.TransApplet80.Results_1N80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

    // The public jobs of the NeuralFilter, as NeuralFilterSorted's I_NeuralFilter and the BioFilter's I_BioFilter name them:
    // training on a library and a match file, then 1:1, 1:N, N:N and N:M matching.
    public interface I_NeuralFilter
    {
        bool training(string a1_txt, string match_txt);

        /// <summary>
        /// The three findMatch11 overloads take the same pair of images in three forms: signatures,
        /// file paths or bitmaps.
        /// </summary>
        Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2);

        Results_1N findMatch11(string path1, string path2);

        Results_1N findMatch11(Bitmap left, Bitmap right);

        Results_1N findMatch1N(ImageSignature80 sig, string a1File, string b1File);

        Results_1N findMatch1N(string keyPath, string a1File, string b1File);

        Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File);

        /// <summary>
        /// The batch matches return only success or failure, never a Results_1N.
        /// </summary>
        bool findMatchNN(string a1File, string b1File);

        bool findMatchNM(string a1File, string a2File, string b1File);
    }
}
