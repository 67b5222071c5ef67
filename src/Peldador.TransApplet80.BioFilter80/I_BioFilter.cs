/*
 * Declares the public matching contract: training, 1:1 matching on signatures, paths or bitmaps,
 * 1:N matching against a library file, and whole-file runs that return only success or failure.
 */
namespace Peldador.TransApplet80.BioFilter80
{
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.ImageSignature80;
    using System.Drawing;
    
    public interface I_BioFilter
    {
        bool training(string a1_txt, string match_txt);

        Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2);

        Results_1N findMatch11(string path1, string path2);

        Results_1N findMatch11(Bitmap left, Bitmap right);

        Results_1N findMatch1N(ImageSignature80 sig, string a1File, string b1File);

        Results_1N findMatch1N(string keyuPath, string a1File, string b1File);

        Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File);

        /// <summary>
        /// One file serves as both sides of the comparison.
        /// </summary>
        bool findMatchNN(string a1File, string b1File);

        bool findMatchNM(string a1File, string a2File, string b1File);
    }
}
