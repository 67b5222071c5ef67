/*
 * Declares the two calls: load data, then read values by code.
 */
namespace Peldador.TransApplet80.Attributor80
{
    public interface I_AttributorEngineTorvitec
    {
        int getTemplateElement(int iCode);
        bool setData(int w, int h, int[] pixelsAvg1);
    }
}
