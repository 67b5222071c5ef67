using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.Results_1N80;
using System.Drawing;
using System.Windows.Forms;

namespace Peldador.TransApplet80.NeuralFilterSorted80{
using ImageSignature80 = global::Peldador.TransApplet80.ImageSignature80.ImageSignature80;

/// <summary>
/// Facade over nfLayer. Almost every member forwards to the layer, its matching engine me or its
/// training engine nfTraining. Beyond the print flag and Parameter13 it keeps no state of its own.
/// </summary>
public class NeuralFilterSorted : I_NeuralFilter{
  /// <summary>
  /// The same RichTextBox goes to the message window and, through the layer data, to the library,
  /// matching engine, training engine and helper created there.
  /// </summary>
  internal RichTextBox display;
  /// <summary>
  /// Message system for the NeuralFilter.
  /// </summary>
    internal MessageWindow msg;
  /// <summary>
  /// The Signature Filter.
  /// </summary>
  public ImageSignatureFilter signatureFilter;
  /// <summary>
  /// The Bio Filter.
  /// </summary>
  public BioFilter bioFilter;
  internal NeuralFilterSortedLayer nfLayer;
  /// <summary>
  /// Gates the trace lines written by training, findMatch11 and findMatchNM; while false, those
  /// calls write nothing.
  /// </summary>
  internal bool canPrint;

  /// <summary>
  /// The getter reads msg alone, while the setter pushes the flag to five components. A library
  /// passed to setLibrary afterwards is not updated, so set this again after replacing the library.
  /// </summary>
  public bool isWindowsVersion {
    get {
      return msg.IsWindowsVersion;
    }
    set {
      msg.IsWindowsVersion = value;
      nfLayer.imgLib.IsWindowsVersion = value;
      nfLayer.me.IsWindowsVersion = value;
      nfLayer.bfTraining.IsWindowsVersion = value;
      nfLayer.nfTraining.IsWindowsVersion = value;
    }
  }

  /// <summary>
  /// The layer is built last, from this object. NeuralFilterSortedLayerData's constructor reads
  /// owner.display and calls owner.bioFilter.getBT(), so those fields must be assigned first and
  /// bioFilter1 must not be null.
  /// </summary>
  public NeuralFilterSorted (ImageSignatureFilter signatureFilter1, BioFilter bioFilter1, RichTextBox display1){
    signatureFilter = signatureFilter1;
    bioFilter = bioFilter1;
    display = display1;
    msg = new MessageWindow(display);
    nfLayer = new NeuralFilterSortedLayer(this);
  }

  ///<summary>
  ///Shows the messages in the command window. 
  ///<para>True = shows messages in console</para>
  ///<para>False = does not show the messages in console</para>
  ///</summary>
  public void setPrintConsoleMessage(bool b) { 
    msg.PrintConsoleMessage = b;
  }

  /// <summary>
  /// Gets the version of the NeuralFilter.
  /// </summary>
    public int getNeuralFilter() {
      return nfLayer.nfTraining.getNeuralFilter();
    }

    /// <summary>
    /// Selects the version of the NeuralFilter.
    /// </summary>
    public void setNeuralFilter(int x) {
      nfLayer.nfTraining.setNeuralFilter(x);
    }

    /// <summary>
    ///  Selects the mode of the NeuralFilter.
    /// </summary>
    public void setNeuralFilterMode(int x) {
      nfLayer.nfTraining.setNeuralFilterMode(x);
    }

    ///<summary>
    ///Returns the mode of the neural filter.
    ///</summary>
    public int getNeuralFilterMode() {
      return nfLayer.nfTraining.getNeuralFilterMode();
    }

    ///<summary> 
    ///Sets the size of the NeuralFilter.
    ///</summary>
    public void setNeuralFilterSize(int x) {
      nfLayer.nfTraining.setNeuralFilterSize(x);
    }

    /// <summary>
    /// Returns the size of the NeuralFilter.
    /// </summary>
    public int getNeuralFilterSize() {
      return nfLayer.nfTraining.getNeuralFilterSize();
    }

    /// <summary>
    /// Sets the scale of the NeuralFilter.
    /// </summary>
    public void setNeuralFilterFaultScale(int x) {
      // The public name says FaultScale, but the value goes to the training engine's scale
      // setting.
      nfLayer.nfTraining.setNeuralFilterScale(x);
    }

    /// <summary>
    /// Gets the scale of the NeuralFilter. 
    /// </summary>
    public int getNeuralFilterFaultScale() {
      return nfLayer.nfTraining.getNeuralFilterScale();
    }

    /// <summary>
    /// Gets the names in all the NeuralFilters.
    /// </summary>
    public string[] getNeuralFilterNames() {
      return nfLayer.me.getNeuralFilterNames();
    }
        
    /// <summary>
    /// Sets the type of the output from the MatchingEngine.
    /// </summary>
    public void setNeuralOutputType(int x) {
      nfLayer.me.setNeuralOutputType(x);
    }

    public int getNeuralOutputType() {
      return nfLayer.me.getNeuralOutputType();
    }

    /// <summary>
    /// Sets the threshold for the matching. 
    /// </summary>
    public void setThreshold(int x) {
      nfLayer.me.setThreshold(x);
    }

    /// <summary>
    /// Gets the threshold of the current matching. 
    /// </summary>
    public int getThreshold() {
      return nfLayer.me.getThreshold();
    }
 
    /// <summary>
    /// Sets the NeuralFilter Sensitivity.
    /// </summary>   
    public void setSensitivity(int x) {
      nfLayer.me.setSensitivity(x);
    }

    /// <summary>
    /// Gets the sensitivity of the NeuralFilter. 
    /// </summary>
    public int getSensitivity() {
      return nfLayer.me.getSensitivity();
    }

    public void setBlurring(int x) {
      nfLayer.me.setBlurring(x);
    }

    public int getBlurring() {
      return nfLayer.me.getBlurring();
    }

    public void setUseRelativeScore(int x) {
      nfLayer.me.setUseRelativeScore(x);
    }

    public int getUseRelativeScore() {
      return nfLayer.me.getUseRelativeScore();
    }

    private int Parameter13;

    public int getParameter13() {
      return Parameter13;
    }

    public void setParameter13(int x) {
      Parameter13 = x;
    }

    /// <summary>
    /// Adds (sets) the image libraray to the Matching Engine. 
    /// </summary>
    public bool setLibrary(ImageLibrary imgLib1) {
      return nfLayer.setLibrarySorted(imgLib1);
    }
        
    public void setNeuralFilterShowFile(int x) {
      nfLayer.setNeuralFilterShowFile(x);
    }

    public int getNeuralFilterShowFile() {
      return nfLayer.getNeuralFilterShowFile();
    }

    public void setNeuralFilterShowScore(int x) {
      nfLayer.setNeuralFilterShowScore(x);
    }
        
    public int getNeuralFilterShowScore() {
      return nfLayer.getNeuralFilterShowScore();
    }

    public int getLowCut() {
      return nfLayer.me.getLowCut();
    }

    public void setLowCut(int x) {
      nfLayer.me.setLowCut(x);
    }

    public int getHighCut() {
      return nfLayer.me.getHighCut();
    }

    public void setHighCut(int x) {
      nfLayer.me.setHighCut(x);
    }

    /// <summary>
    ///Trains the NeuralFilter.
    ///<para></para>
    ///<code>
    ///Sequence:
    ///load training data -> a1_txt;
    ///load matching data -> match_txt;
    ///training ( a1_txt, match_txt);
    ///</code>
    ///</summary>
    public bool training(string a1_txt, string match_txt) {
      if (canPrint)
        setText("training ( string a1_txt, string match_txt)");
      // The result is written back through setIsTrained, so a failed run leaves isTrained() false
      // even if an earlier run succeeded.
      bool b = nfLayer.training(a1_txt, match_txt);
      nfLayer.nfTraining.setIsTrained(b);
      return b;
    }

    public bool isTrained() {
      return nfLayer.nfTraining.isTrained();
    }
        
    /// <summary> 
    ///Matching two images
    ///<para>
    ///"findMatch11 (sig1,sig2)"
    ///</para>
    ///</summary>
    /// <returns> The return is of type Results_1N. </returns>
    public Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2) {
      if(canPrint)
        setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

      return nfLayer.findMatch11(sig1,sig2);
    }

    public Results_1N findMatch11(Bitmap left, Bitmap right) {
      if(canPrint)
        setText("findMatch11 (Bitmap left, Bitmap right)");

      return nfLayer.findMatch11(left, right);
    }
    public Results_1N findMatch11(string path1, string path2) {
      if(canPrint)
        setText("findMatch11 (string path1, string path2)");

      return nfLayer.findMatch11(path1, path2);
    }
        
    /// <summary>
    /// Matches the signature of an image against a library.
    /// "findMatch1N (sig, inputA1, database)" 
    /// </summary>
    public Results_1N findMatch1N(ImageSignature80 sig,string a1File ,string b1File){
      // Every 1:N overload without a percent passes 100.
      return findMatch1N(sig,a1File ,b1File, 100);
    }
    public Results_1N findMatch1N(ImageSignature80 sig,string a1File ,string b1File, int percent){
      return nfLayer.findMatch1N(sig,a1File ,b1File, percent);
    }
    /// <summary>
    /// These two overloads take no file arguments and are not part of I_NeuralFilter.
    /// </summary>
    public Results_1N findMatch1N (ImageSignature80 sig, int percent){
        return nfLayer.findMatch1N(sig,percent);
    }
    public Results_1N findMatch1N (ImageSignature80 sig){
        return nfLayer.findMatch1N(sig, 100);
    }

    /// <summary> 
    /// "findMatch1N (keyImageFileName, inputA1, database)"
    /// </summary>
    public Results_1N findMatch1N (string keyPath, string a1File, string b1File){
      return findMatch1N(keyPath, a1File, b1File,100);
    }
    public Results_1N findMatch1N (string keyPath, string a1File, string b1File, int percent){
      return nfLayer.findMatch1N(keyPath,a1File,b1File,percent);
    }

    /// <summary> 
    /// "findMatch1N (keyImage, inputA1, database)"
    /// </summary>
    public Results_1N findMatch1N (Bitmap keyImage, string a1File, string b1File){
      return findMatch1N(keyImage, a1File,b1File, 100);
    }
    public Results_1N findMatch1N (Bitmap keyImage, string a1File, string b1File, int percent){
      return nfLayer.findMatch1N(keyImage,a1File,b1File, percent);
    }


    /// <summary>
    /// "findMatchNN (inputA, database)" 
    /// </summary>
    public bool findMatchNN (string a1File, string b1File){
      // Forwards to the layer's two-file findMatchNM. Unlike findMatchNM below, it writes no trace
      // line even when canPrint is set.
      return nfLayer.findMatchNM(a1File,b1File);
    }

    /// <summary>
    /// "findMatchNM (inputA, inputB, database)" 
    /// </summary>
    public bool findMatchNM (string a1File, string a2File, string b1File){
      if (canPrint)
        setText("findMatchNM (string a1File, string a2File, string b1File)");
      return nfLayer.findMatchNM(a1File,a2File,b1File);
     }

    /// <summary>
    /// These write straight to the training engine; training() is not involved.
    /// </summary>
    public bool setParameterData1 (int[][] data1){
      return nfLayer.nfTraining.setParameterData1 (data1);
    }
    public bool setParameterData2 (int[][] data2){
      return nfLayer.nfTraining.setParameterData2 (data2);
    }

    public int[][] getParameterData1 (){
      return nfLayer.nfTraining.getParameterData1();
    }

    public int[][] getParameterData2 (){
      return nfLayer.nfTraining.getParameterData2 ();
    }

    public bool setParameterM (int M){
      return nfLayer.nfTraining.setParameterM(M);
    }

    public bool setParameterN (int N){
      return nfLayer.nfTraining.setParameterN(N);
    }

    public bool setIsTrained (bool trained1){
      return nfLayer.nfTraining.setIsTrained(trained1);
    }

    public bool parameterTrain (int iNeurons, int iNeuralSize){
      return nfLayer.nfTraining.parameterTrain(iNeurons, iNeuralSize);
    }

    public int getNeurons(int iInput) {
      return nfLayer.nfTraining.getNeurons(iInput);
    }

    internal void appendText(string s) {
      msg.appendText(s);
    }

    internal void setText(string s) {
      msg.setText(s);
    }

    public int getSignatureType() {
      return nfLayer.getSignatureType();
    }
    /// <summary>
    /// The same raw value goes to all three. The layer data clamps it to 0 or 1, while the two
    /// filters receive it unchanged. For example, x = 5 gives the layer 1 and the filters 5, and
    /// getSignatureType then returns 1.
    /// </summary>
    public void setSignatureType(int x) {
      nfLayer.setSignatureType(x);
      signatureFilter.setSignatureType(x);
      bioFilter.setSignatureType(x);
    }
  }
}
