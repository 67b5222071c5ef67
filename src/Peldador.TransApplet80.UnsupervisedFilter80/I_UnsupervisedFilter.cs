using System.Windows.Forms;
using System.Drawing;

namespace Peldador.TransApplet80.UnsupervisedFilter80
{
    /// <summary>
    /// Overall controller interface for unsupervised filter.
    /// </summary>
    public interface I_UnsupervisedFilter
    {
        /// <summary>
        /// The three overloads differ only in how the pair is supplied: as precomputed signatures,
        /// as image paths or as bitmaps.
        /// </summary>
        Results_1N80.Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2);
        Results_1N80.Results_1N findMatch11(string path1, string path2);
        Results_1N80.Results_1N findMatch11(Bitmap left, Bitmap right);

        /// <summary>
        /// The key is supplied in the same three forms as in findMatch11, and a1File and b1File go
        /// with every form.
        /// </summary>
        Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File);
        Results_1N80.Results_1N findMatch1N(string keyuPath, string a1File, string b1File);
        Results_1N80.Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File);

        /// <summary>
        /// This subroutine finds the matching within a signature file (N to N).
        /// </summary>
        /// <param name="a1File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        bool findMatchNN(string a1File, string b1File);
        
        /// <summary>
        /// This subroutine finds the matching between two signature files (N to M).
        /// </summary>
        /// <param name="a1File"></param>
        /// <param name="a2File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        bool findMatchNM(string a1File, string a2File, string b1File);
    }
}
