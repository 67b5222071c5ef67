using System.Text;

namespace Peldador.TransApplet80.ImageSignature80
{
    /**
     *  One image's signature: its attributes, where the image is (path, name, ID),
     *  the segment X, Y, W, H and, for signature type 1, ten keywords.
     *  Status: 1 ready, 0 not ready, negative an error.
    */
    public class ImageSignature80
    {
        private int[] signature;
        private string ID = "";
        private string imagePath = "";
        private string imageName = "";
        private string imageX = "0";
        private string imageY = "0";
        private string imageW = "0";
        private string imageH = "0";
        private string[] keyWords = new string[10];
        private int status = 0;
        private int signatureType = 0;

        public ImageSignature80() : this(0)
        {
        }

        public ImageSignature80(int M)
        {
            signature = new int[M];
            // Keywords start as empty strings, so a fresh signature holds no null keywords.
            for (int i = 0; i < keyWords.Length; i++) keyWords[i] = "";
        }

        public void setSignature(int[] ta)
        {
            // The array is copied, so the caller can reuse its own; status becomes 1, which means
            // ready.
            signature = (int[])ta.Clone();
            status = 1;
        }

        public void setSignature(ImageSignature80 sig)
        {
            // Arrays are copied, so this signature and sig can change independently. The attribute
            // count becomes sig's, whatever M this one was built with.
            signature = (int[])sig.signature.Clone();
            keyWords = (string[])sig.keyWords.Clone();
            ID = sig.ID;
            imagePath = sig.imagePath;
            imageName = sig.imageName;
            imageX = sig.imageX;
            imageY = sig.imageY;
            imageW = sig.imageW;
            imageH = sig.imageH;
            status = sig.status;
            signatureType = sig.signatureType;
        }

        public bool setSignature_Element_Index(int value, int index)
        {
            if (index < 0 || index >= signature.Length) return false;
            signature[index] = value;
            return true;
        }

        public int getSignatureAttributes(int index)
        {
            // The -1 returned for a bad index cannot be told apart from a stored -1.
            if (index < 0 || index >= signature.Length) return -1;
            return signature[index];
        }

        public int getNumberOfAttributes()
        {
            return signature.Length;
        }

        public void setID(string s) { ID = s; }
        public string getID() { return ID; }
        public void setImagePath(string s) { imagePath = s; }
        public string getImagePath() { return imagePath; }
        public void setImageName(string s) { imageName = s; }
        public string getImageName() { return imageName; }
        public void setImageX(string s) { imageX = s; }
        public string getImageX() { return imageX; }
        public void setImageY(string s) { imageY = s; }
        public string getImageY() { return imageY; }
        public void setImageW(string s) { imageW = s; }
        public string getImageW() { return imageW; }
        public void setImageH(string s) { imageH = s; }
        public string getImageH() { return imageH; }

        public void setKeyWords(int i, string s)
        {
            if (i >= 0 && i < keyWords.Length) keyWords[i] = s;
        }

        public string getKeyWords(int i)
        {
            if (i < 0 || i >= keyWords.Length) return "";
            return keyWords[i];
        }

        public void setStatus(int x) { status = x; }
        public int getStatus() { return status; }

        public void setSignatureType(int x) { signatureType = x; }
        public int getSignatureType() { return signatureType; }

        // attributes, path, name, ID, X, Y, W, H (and the ten keys for type 1), tab-separated
        public string toString()
        {
            // Type 1 appends the ten keywords to the type 0 text, each after a tab.
            if (signatureType != 1) return toStringType0();
            StringBuilder sb = new StringBuilder(toStringType0());
            for (int i = 0; i < keyWords.Length; i++) sb.Append("\t" + keyWords[i]);
            return sb.ToString();
        }

        public string toStringType0()
        {
            StringBuilder sb = new StringBuilder();
            // Each attribute carries its own trailing tab, so attributes 3 and 4 give "3\t4\t"
            // followed by the path, name, ID, X, Y, W and H.
            for (int i = 0; i < signature.Length; i++) sb.Append(signature[i] + "\t");
            sb.Append(imagePath + "\t" + imageName + "\t" + ID + "\t" + imageX + "\t" + imageY + "\t" + imageW + "\t" + imageH);
            return sb.ToString();
        }
    }
}
