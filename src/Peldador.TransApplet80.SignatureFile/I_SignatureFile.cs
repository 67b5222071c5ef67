/*
 * Declares reading a signature file and fetching the resulting signature list.
 */
using Peldador.TransApplet80.ImageSignaturList80;

namespace Peldador.TransApplet80.SignatureFile
{
   public interface I_SignatureFile
   {
      bool readSignatureFile(string sSample);
      ImageSignatureList getresults();
   }
}
