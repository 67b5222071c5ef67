/*
 * Declares the contract for a two-layer matching engine: a one-to-one match call, plus accessors
 * for three filter kinds (unsupervised, bio and neural). Each kind has a setter and getter for the
 * filter object itself and the same nine integer settings, from fault scale through high cut. A
 * caller supplies a filter object first and then tunes it through these pairs. Only the
 * unsupervised filter setter reports a result, as a bool; the other two filter setters return
 * nothing.
 */
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.UnsupervisedFilter80;

namespace Peldador.PolyApplet80
{
/*
 /// <summary>
  /// Interface I_PolyAppletMatchingEngineTwolayer80 provides necessary interface for other Applets
  /// It is for two-layer implementation of the Matching Engine
  /// </summary>

  */


  internal interface I_PolyAppletMatchingEngineTwolayer80
  {
    /// <summary>
    /// Takes a count and a character array and returns a long. The implementing class also has an
    /// overload with an extra code and a region-of-interest call, and neither is part of this
    /// contract.
    /// </summary>
    long match11(int ones, char[] possibility);

    /// <summary>
    /// Returns bool so the caller can tell whether a filter object was supplied; the bio and neural
    /// setters below give no such result.
    /// </summary>
    bool setNNUSFilter(UnsupervisedFilter nnusFilter1);
    UnsupervisedFilter getNNUSFilter();

    void setNNUSFilterFaultScale(int x);
    int getNNUSFilterFaultScale();

    void setNNUSFilterThreshold(int x);
    int getNNUSFilterThreshold();

    void setNNUSFilterSensitivity(int x);
    int getNNUSFilterSensitivity();

    void setNNUSFilterBlurring(int x);
    int getNNUSFilterBlurring();

    void setNNUSFilterUseRelativeScore(int x);
    int getNNUSFilterUseRelativeScore();

    void setNNUSFilterShowFile(int x);
    int getNNUSFilterShowFile();

    void setNNUSFilterShowScore(int x);
    int getNNUSFilterShowScore();

    /// <summary>
    /// For the cut settings the getter is declared before the setter, the reverse of the other
    /// pairs; declaration order has no effect on implementers.
    /// </summary>
    int getNNUSFilterLowCut();
    void setNNUSFilterLowCut(int x);

    int getNNUSFilterHighCut();
    void setNNUSFilterHighCut(int x);

    void setNNBioFilter(BioFilter NNBioFilter1);
    BioFilter getNNBioFilter();

    void setNNBioFilterFaultScale(int x);
    int getNNBioFilterFaultScale();

    void setNNBioFilterThreshold(int x);
    int getNNBioFilterThreshold();

    void setNNBioFilterSensitivity(int x);
    int getNNBioFilterSensitivity();

    void setNNBioFilterBlurring(int x);
    int getNNBioFilterBlurring();

    void setNNBioFilterUseRelativeScore(int x);
    int getNNBioFilterUseRelativeScore();

    void setNNBioFilterShowFile(int x);
    int getNNBioFilterShowFile();

    void setNNBioFilterShowScore(int x);
    int getNNBioFilterShowScore();

    int getNNBioFilterLowCut();
    void setNNBioFilterLowCut(int x);

    int getNNBioFilterHighCut();
    void setNNBioFilterHighCut(int x);

    void setNNNeuralFilter(NeuralFilter NNNeuralFilter1);
    NeuralFilter getNNNeuralFilter();

    void setNNNeuralFilterFaultScale(int x);
    int getNNNeuralFilterFaultScale();

    void setNNNeuralFilterThreshold(int x);
    int getNNNeuralFilterThreshold();

    void setNNNeuralFilterSensitivity(int x);
    int getNNNeuralFilterSensitivity();

    void setNNNeuralFilterBlurring(int x);
    int getNNNeuralFilterBlurring();

    void setNNNeuralFilterUseRelativeScore(int x);
    int getNNNeuralFilterUseRelativeScore();

    void setNNNeuralFilterShowFile(int x);
    int getNNNeuralFilterShowFile();

    void setNNNeuralFilterShowScore(int x);
    int getNNNeuralFilterShowScore();

    int getNNNeuralFilterLowCut();
    void setNNNeuralFilterLowCut(int x);

    int getNNNeuralFilterHighCut();
    void setNNNeuralFilterHighCut(int x);
  } // interface ends
}
