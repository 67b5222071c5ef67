/*
 * Public facade over the matching stack. It keeps the Helper80 and GlobalData, builds a
 * PolyAppletMatchingLayer on itself, and forwards every matching, ROI and pixel-requirement call
 * to that layer. The layer's base class reads h80 and gd from this object to create the
 * MatchingHigh it holds as rh, so both fields must be assigned before the layer is constructed.
 * The filter setters and getters reach straight through abmMatchingLayer.rh.pme2Layer, so they
 * configure only the two-layer engine. That engine serves match11_US, match11_Bio, match11_NF and
 * getROI with a non-zero fCode.
 */
using System;

using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.PolyAppletBus80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;

namespace Peldador.PolyApplet80
{
	// Monitoring Layer
	public class PolyAppletMatching80:I_PolyAppletMatching
	{
		internal GlobalData gd;
		internal PolyAppletMatchingLayer abmMatchingLayer;
		internal Helper80 h80;
		public PolyAppletMatching80(Helper80 h80a,GlobalData gd1)
		{
			h80 = h80a;
			gd = gd1;
			abmMatchingLayer = new PolyAppletMatchingLayer(this);
		}
		/// <summary>
		/// The layer converts each int to a char before taking the same path as the char overload.
		/// </summary>
		public Results_1N match11(int [] matchArray)
		{
			return abmMatchingLayer.match11(matchArray);
		}
		public Results_1N match11(char [] matchArray)
		{
			return abmMatchingLayer.match11(matchArray);
		}
		/// <summary>
		/// The integer passed to the layer is a mode code: 1 here, 2 for match11_Bio and 3 for
		/// match11_NF. All three modes run on the two-layer engine and return the score and box as
		/// strings.
		/// </summary>
		public Results_1N match11_US(char [] matchArray)
		{
			return abmMatchingLayer.match11(matchArray,1);
		}
		public Results_1N match11_Bio(char [] matchArray)
		{
			return abmMatchingLayer.match11(matchArray,2);
		}
		public Results_1N match11_NF(char [] matchArray)
		{
			return abmMatchingLayer.match11(matchArray,3);
		}
		/// <summary>
		/// Both requirement checks scale x by the gd.blurring percentage before comparing it with
		/// the pixel limits stored in gd; PolyAppletMatchingLayer shows the arithmetic.
		/// </summary>
		public bool maxRequirement(int x)
		{ return abmMatchingLayer.maxRequirement(x); }
		public bool  minRequirement(int x)
		{return abmMatchingLayer.minRequirement( x);}

		internal void appendText(String s)
		{ 
			h80.appendText(s);
		}
		internal void setText(String s)
		{
			h80.setText(s); 
		}
		
		public void  setUseNNUSFilter(bool b){  	abmMatchingLayer.rh.pme2Layer.setUseNNUSFilter(b); }
		public bool  getUseNNUSFilter(){   	    return abmMatchingLayer.rh.pme2Layer.getUseNNUSFilter(); }
		public void  setNNUSFilterFaultScale(int x){      abmMatchingLayer.rh.pme2Layer.setNNUSFilterFaultScale(x); }
		public int   getBioFilterFaultScale(){    return abmMatchingLayer.rh.pme2Layer.getNNUSFilterFaultScale(); }
		public void  setNNUSFilterThreshold(int x){       abmMatchingLayer.rh.pme2Layer.setNNUSFilterThreshold(x); } 
		public int   getNNUSFilterThreshold(){     return abmMatchingLayer.rh.pme2Layer.getNNUSFilterThreshold(); }
		public void  setNNUSFilterSensitivity(int x){     abmMatchingLayer.rh.pme2Layer.setNNUSFilterSensitivity(x);  }
		public int   getNNUSFilterSensitivity(){  return abmMatchingLayer.rh.pme2Layer.getNNUSFilterSensitivity(); }
		public void  setNNUSFilterBlurring(int x){        abmMatchingLayer.rh.pme2Layer.setNNUSFilterBlurring(x); }
		public int   getNNUSFilterBlurring(){     return abmMatchingLayer.rh.pme2Layer.getNNUSFilterBlurring(); }
		public void  setNNUSFilterUseRelativeScore(int x){       abmMatchingLayer.rh.pme2Layer.setNNUSFilterUseRelativeScore(x);     }
		public int   getNNUSFilterUseRelativeScore() { return  abmMatchingLayer.rh.pme2Layer.getNNUSFilterUseRelativeScore();}
		public void  setNNUSFilterShowFile(int x){        abmMatchingLayer.rh.pme2Layer.setNNUSFilterShowFile(x);      }
		public int   getNNUSFilterShowFile() { return  abmMatchingLayer.rh.pme2Layer.getNNUSFilterShowFile();    }
		public void  setNNUSFilterShowScore(int x){        abmMatchingLayer.rh.pme2Layer.setNNUSFilterShowScore(x);      }
		public int   getNNUSFilterShowScore() { return  abmMatchingLayer.rh.pme2Layer.getNNUSFilterShowScore();    }
		public void  setNNUSFilterLowCut(int x){            abmMatchingLayer.rh.pme2Layer.setNNUSFilterLowCut(x); }
		public int   getNNUSFilterLowCut() { return abmMatchingLayer.rh.pme2Layer.getNNUSFilterLowCut(); }
		public void  setNNUSFilterHighCut(int x){           abmMatchingLayer.rh.pme2Layer.setNNUSFilterHighCut(x); }
		public int   getNNUSFilterHighCut() { return abmMatchingLayer.rh.pme2Layer.getNNUSFilterHighCut(); }
        /// <summary>
        /// Returns whatever pme2Layer reports for the new filter, whereas the bio and neural
        /// setters below check the stored filter themselves.
        /// </summary>
        public bool setSignatureFilter2(NNSignatureGenerator80 sig80_2) { return abmMatchingLayer.rh.pme2Layer.setNNSignatureFilter(sig80_2); }
		public bool  setUnsupervisedFilter2(UnsupervisedFilter uf80_2){ return abmMatchingLayer.rh.pme2Layer.setNNUSFilter(uf80_2);}
		/// <summary>
		/// The setter is called in every case. The method then returns false when the filter read
		/// back from pme2Layer is null or untrained, so callers can tell whether the two-layer path
		/// has a usable bio filter.
		/// </summary>
		public bool  setBioFilter2(BioFilter bf80_2a)
		{
			abmMatchingLayer.rh.pme2Layer.setNNBioFilter(bf80_2a); 
			if(abmMatchingLayer.rh.pme2Layer.getNNBioFilter()==null) return false;
			if(!abmMatchingLayer.rh.pme2Layer.getNNBioFilter().isTrained()) return false;
			return true;
		}
		/// <summary>
		/// Applies the same read-back check as setBioFilter2, but to the neural filter.
		/// </summary>
		public bool  setNeuralFilter2(NeuralFilter nf80_2a)
		{
			abmMatchingLayer.rh.pme2Layer.setNNNeuralFilter(nf80_2a);
			if(abmMatchingLayer.rh.pme2Layer.getNNNeuralFilter()==null) return false;
			if(!abmMatchingLayer.rh.pme2Layer.getNNNeuralFilter().isTrained()) return false;
			return true;
		}
		/// <summary>
		/// Uses the single-layer engine. The fCode overload uses it only when fCode is 0 and uses
		/// the two-layer engine otherwise. Both overloads return null or an empty result when
		/// nothing matches.
		/// </summary>
		public Results_1N getROI(char[] matchArray,String matchingDir, String matchingFileName, String matchingID)
		{
			return abmMatchingLayer.getROI(matchArray,matchingDir,matchingFileName,matchingID);
		}
		public Results_1N getROI(char[] matchArray,String matchingDir, String matchingFileName, String matchingID, int fCode)
		{
			return abmMatchingLayer.getROI(matchArray,matchingDir,matchingFileName,matchingID,fCode);
		}
		

	}//end of PolyAppletMatching80
}
