/*
 * Keeps filter flags, weight objects and an overlap helper for one two-layer engine, and sends
 * text output through that engine's h80.
 */
namespace Peldador.PolyApplet80 {

internal class PolyAppletMatchingEngineLayerTwoLayerData {
internal bool useNNBioFilter;

internal bool useNNNeuralFilter;

/// <summary>
/// Of the three filter flags, only this one starts true.
/// </summary>
internal bool useNNUSFilter=true;

internal PolyAppletMatchingEngineTwoLayer80 a;

internal WeightClassTwolayer wt;

internal SignatureWeightTwoLayer sw;

internal Peldador.TransApplet80.SmallSegment80.Overlap ov = new Peldador.TransApplet80.SmallSegment80.Overlap();

internal bool canPrint;

internal int percentCut=90;

public PolyAppletMatchingEngineLayerTwoLayerData(PolyAppletMatchingEngineTwoLayer80 engine1) {
a=engine1;
wt=new WeightClassTwolayer();
// Reads a.h80, so engine1 must be non-null and have h80 set before construction.
sw=new SignatureWeightTwoLayer(a.h80);
}

internal void appendText(string s) {
a.h80.appendText(s);
}

internal void setText(string s) {
a.h80.setText(s);
}

/// <summary>
/// Does nothing.
/// </summary>
internal void refresh() {
}

}

}
