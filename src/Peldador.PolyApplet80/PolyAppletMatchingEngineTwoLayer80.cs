/*
 * Implements the two-layer engine contract as a thin front over a single layer object that it
 * creates and owns. Matching and region-of-interest requests go straight to that layer. Filter
 * objects and the signature generator are stored on the layer's sw member, and the on/off flags on
 * the layer itself. Every tuning accessor forwards to the filter object held there, so a filter
 * must be set before its settings are read or written, or the call dereferences null and throws
 * NullReferenceException. The low and high cut accessors for all three filters keep no state.
 */
using Peldador.TransApplet80.Helper80;
 
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.PolyApplet80
{
 /*
  /// <summary>
  /// PolyAppletMatchingEngine is the new Matching Engine supporting PolyApplet
  /// </summary>
  */
  public class PolyAppletMatchingEngineTwoLayer80 : I_PolyAppletMatchingEngineTwolayer80 
  {

    /// <summary>
    /// These fields are internal rather than private, so other types in this assembly, including
    /// the layer that receives this instance, can reach the helper and global data through it.
    /// </summary>
    internal Helper80 h80;
    internal GlobalData gd;
    /// <summary>
    /// The layer is created once in the constructor and never replaced, so all delegated calls and
    /// all stored filters share this one layer.
    /// </summary>
    private PolyAppletMatchingEngineTwoLayerLayer pmeLayer;

    public PolyAppletMatchingEngineTwoLayer80(Helper80 h80a, GlobalData gda)
    {
      h80 = h80a;
      gd = gda;
      // The helper and global data are assigned first, so they are already in place if the layer's
      // constructor reads them through the reference passed here.
      pmeLayer = new PolyAppletMatchingEngineTwoLayerLayer(this);
    }

 
    /// <summary>
    /// Plain delegation: the result is whatever the layer's two-argument match returns, and ones
    /// and possibility are not checked here.
    /// </summary>
    public long match11(int ones, char[] possibility)
    {
      return pmeLayer.match11(ones, possibility);
    }

    /// <summary>
    /// This overload is outside the interface and also passes mCode to the layer; callers holding
    /// only the interface type cannot reach it.
    /// </summary>
    public long match11(int ones, char[] possibility, int mCode)
    {
      return pmeLayer.match11(ones, possibility, mCode);
    }

    /// <summary>
    /// Delegates to the layer and returns its Results_1N unchanged; this method is not declared on
    /// the interface either.
    /// </summary>
    public Results_1N getROI(int ones, char[] possibility, string matchingDir, string matchingFileName, string matchingID, int fCode)
    {
      return pmeLayer.getROI(ones, possibility, matchingDir, matchingFileName, matchingID, fCode);
    }

    // The following functions are for Two-layer NN Matching Engine
    public bool setNNSignatureFilter(NNSignatureGenerator80 sig80_2)
    {
      // The assignment happens before the null test, so passing null clears any earlier generator
      // and then returns false.
      pmeLayer.sw.sigGen = sig80_2;
      if (pmeLayer.sw.sigGen == null)
        return false;
      return true;
    }
 
    public bool setNNUSFilter(UnsupervisedFilter nnusFilter1)
    {
      // Same pattern: a null argument still overwrites the stored filter, and false only reports
      // that nothing usable is now held.
      pmeLayer.sw.nnusFilter = nnusFilter1;
      if (pmeLayer.sw.nnusFilter == null)
        return false;
      return true;
    }
    public UnsupervisedFilter getNNUSFilter()
    {
      return pmeLayer.sw.nnusFilter;
    }

    /// <summary>
    /// Only sets the layer's flag and neither needs nor checks a filter object; setting a filter
    /// does not change this flag.
    /// </summary>
    public void setUseNNUSFilter(bool b)
    {
      pmeLayer.useNNUSFilter = b;
    }

    public bool getUseNNUSFilter()
    {
      return pmeLayer.useNNUSFilter;
    }

    public void setNNUSFilterFaultScale(int x)
    {
      // Throws NullReferenceException if no unsupervised filter has been set, because the call
      // goes straight through to the stored object without a check.
      pmeLayer.sw.nnusFilter.setUnsupervisedFilterFaultScale(x);
    }

    public int getNNUSFilterFaultScale()
    {
      return pmeLayer.sw.nnusFilter.getUnsupervisedFilterFaultScale();
    }

    public void setNNUSFilterThreshold(int x)
    {
      pmeLayer.sw.nnusFilter.setThreshold(x);
    }

    public int getNNUSFilterThreshold()
    {
      return pmeLayer.sw.nnusFilter.getThreshold();
    }

    public void setNNUSFilterSensitivity(int x)
    {
      pmeLayer.sw.nnusFilter.setSensitivity(x);
    }

    public int getNNUSFilterSensitivity()
    {
      return pmeLayer.sw.nnusFilter.getSensitivity();
    }

    public void setNNUSFilterBlurring(int x)
    {
      pmeLayer.sw.nnusFilter.setBlurring(x);
    }

    public int getNNUSFilterBlurring()
    {
      return pmeLayer.sw.nnusFilter.getBlurring();
    }

    public void setNNUSFilterUseRelativeScore(int x)
    {
      pmeLayer.sw.nnusFilter.setUseRelativeScore(x);
    }

    public int getNNUSFilterUseRelativeScore()
    {
      return pmeLayer.sw.nnusFilter.getUseRelativeScore();
    }

    public void setNNUSFilterShowFile(int x)
    {
      pmeLayer.sw.nnusFilter.setUnsupervisedFilterShowFile(x);
    }

    public int getNNUSFilterShowFile()
    {
      return pmeLayer.sw.nnusFilter.getUnsupervisedFilterShowFile();
    }

    public void setNNUSFilterShowScore(int x)
    {
      pmeLayer.sw.nnusFilter.setUnsupervisedFilterShowScore(x);
    }

    public int getNNUSFilterShowScore()
    {
      return pmeLayer.sw.nnusFilter.getUnsupervisedFilterShowScore();
    }

    /// <summary>
    /// The value is discarded, since no field holds it.
    /// </summary>
    public void setNNUSFilterLowCut(int x)
    {
      
    }
 
    /// <summary>
    /// Always returns 0, whatever was passed to the matching setter.
    /// </summary>
    public int getNNUSFilterLowCut()
    {
      return 0;
    }
 
    public void setNNUSFilterHighCut(int x)
    {
    }
 
    public int getNNUSFilterHighCut()
    {
      return 0;
    }

    /// <summary>
    /// Unlike the unsupervised setter, this returns nothing, and a null argument is stored without
    /// any signal.
    /// </summary>
    public void setNNBioFilter(BioFilter nnbioFilter1)
    {
      pmeLayer.sw.nnbioFilter = nnbioFilter1;
    }

    public BioFilter getNNBioFilter()
    {
      return pmeLayer.sw.nnbioFilter;
    }

    public void setUseNNBioFilter(bool b)
    {
      pmeLayer.useNNBioFilter = b;
    }

    public bool getUseNNBioFilter()
    {
      return pmeLayer.useNNBioFilter;
    }

    /// <summary>
    /// Like the unsupervised accessors, this and the other bio settings require a bio filter to
    /// have been set first.
    /// </summary>
    public void setNNBioFilterFaultScale(int x)
    {
      pmeLayer.sw.nnbioFilter.setBioFilterFaultScale(x);
    }

    public int getNNBioFilterFaultScale()
    {
      return pmeLayer.sw.nnbioFilter.getBioFilterFaultScale();
    }

    public void setNNBioFilterThreshold(int x)
    {
      pmeLayer.sw.nnbioFilter.setThreshold(x);
    }

    public int getNNBioFilterThreshold()
    {
      return pmeLayer.sw.nnbioFilter.getThreshold();
    }

    public void setNNBioFilterSensitivity(int x)
    {
      pmeLayer.sw.nnbioFilter.setSensitivity(x);
    }

    public int getNNBioFilterSensitivity()
    {
      return pmeLayer.sw.nnbioFilter.getSensitivity();
    }

    public void setNNBioFilterBlurring(int x)
    {
      pmeLayer.sw.nnbioFilter.setBlurring(x);
    }

    public int getNNBioFilterBlurring()
    {
      return pmeLayer.sw.nnbioFilter.getBlurring();
    }

    public void setNNBioFilterUseRelativeScore(int x)
    {
      pmeLayer.sw.nnbioFilter.setUseRelativeScore(x);
    }

    public int getNNBioFilterUseRelativeScore()
    {
      return pmeLayer.sw.nnbioFilter.getUseRelativeScore();
    }

    public void setNNBioFilterShowFile(int x)
    {
      pmeLayer.sw.nnbioFilter.setBioFilterShowFile(x);
    }

    public int getNNBioFilterShowFile()
    {
      return pmeLayer.sw.nnbioFilter.getBioFilterShowFile();
    }

    public void setNNBioFilterShowScore(int x)
    {
      pmeLayer.sw.nnbioFilter.setBioFilterShowScore(x);
    }

    public int getNNBioFilterShowScore()
    {
      return pmeLayer.sw.nnbioFilter.getBioFilterShowScore();
    }

    /// <summary>
    /// As with the unsupervised filter, the bio low and high cut setters discard their value and
    /// the getters return 0.
    /// </summary>
    public void setNNBioFilterLowCut(int x)
    {
      
    }
 
    public int getNNBioFilterLowCut()
    {
      return 0;
    }
 
    public void setNNBioFilterHighCut(int x)
    {
    }
 
    public int getNNBioFilterHighCut()
    {
      return 0;
    }

    /// <summary>
    /// Stores the neural filter on the same sw member as the other filters, with no null check or
    /// return value.
    /// </summary>
    public void setNNNeuralFilter(NeuralFilter nnneuralFilter1)
    {
      pmeLayer.sw.nnneuralFilter = nnneuralFilter1;
    }

    public NeuralFilter getNNNeuralFilter()
    {
      return pmeLayer.sw.nnneuralFilter;
    }

    /// <summary>
    /// The flag is kept on the layer, independent of whether a neural filter object is present.
    /// </summary>
    public void setUseNNNeuralFilter(bool b)
    {
      pmeLayer.useNNNeuralFilter = b;
    }
 
    public bool getUseNNNeuralFilter()
    {
      return pmeLayer.useNNNeuralFilter;
    }

    /// <summary>
    /// Requires a neural filter to be set first; otherwise the forwarded call throws
    /// NullReferenceException.
    /// </summary>
    public void setNNNeuralFilterFaultScale(int x)
    {
      pmeLayer.sw.nnneuralFilter.setNeuralFilterFaultScale(x);
    }

    public int getNNNeuralFilterFaultScale()
    {
      return pmeLayer.sw.nnneuralFilter.getNeuralFilterFaultScale();
    }

    public void setNNNeuralFilterThreshold(int x)
    {
      pmeLayer.sw.nnneuralFilter.setThreshold(x);
    }

    public int getNNNeuralFilterThreshold()
    {
      return pmeLayer.sw.nnneuralFilter.getThreshold();
    }

    public void setNNNeuralFilterSensitivity(int x)
    {
      pmeLayer.sw.nnneuralFilter.setSensitivity(x);
    }

    public int getNNNeuralFilterSensitivity()
    {
      return pmeLayer.sw.nnneuralFilter.getSensitivity();
    }

    public void setNNNeuralFilterBlurring(int x)
    {
      pmeLayer.sw.nnneuralFilter.setBlurring(x);
    }

    public int getNNNeuralFilterBlurring()
    {
      return pmeLayer.sw.nnneuralFilter.getBlurring();
    }

    public void setNNNeuralFilterUseRelativeScore(int x)
    {
      pmeLayer.sw.nnneuralFilter.setUseRelativeScore(x);
    }

    public int getNNNeuralFilterUseRelativeScore()
    {
      return pmeLayer.sw.nnneuralFilter.getUseRelativeScore();
    }

    public void setNNNeuralFilterShowFile(int x)
    {
      pmeLayer.sw.nnneuralFilter.setNeuralFilterShowFile(x);
    }

    public int getNNNeuralFilterShowFile()
    {
      return pmeLayer.sw.nnneuralFilter.getNeuralFilterShowFile();
    }

    public void setNNNeuralFilterShowScore(int x)
    {
      pmeLayer.sw.nnneuralFilter.setNeuralFilterShowScore(x);
    }

    public int getNNNeuralFilterShowScore()
    {
      return pmeLayer.sw.nnneuralFilter.getNeuralFilterShowScore();
    }

    /// <summary>
    /// The neural low and high cuts behave like the other filters' cuts: nothing is stored and both
    /// getters report 0.
    /// </summary>
    public void setNNNeuralFilterLowCut(int x)
    {
      
    }
 
    public int getNNNeuralFilterLowCut()
    {
      return 0;
    }
 
    public void setNNNeuralFilterHighCut(int x)
    {
    }
 
    public int getNNNeuralFilterHighCut()
    {
      return 0;
    }
  }
}
