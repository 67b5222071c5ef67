/*
 * Wraps two matching engines, a single-layer PolyAppletMatchingEngine80 and a two-layer
 * PolyAppletMatchingEngineTwoLayer80, which are built on the same Helper80 and GlobalData. Every
 * entry point first checks gd.bm_order. When it is empty, the method writes "No Training Data"
 * through the helper and returns -2 or null. Otherwise, when the count of set positions is
 * positive, match11 and getROI forward to the single-layer engine, and match11_US and getROI2
 * forward to the two-layer engine. A count of zero or less returns 0 or null without calling
 * either engine.
 */
using System;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.PolyAppletBus80;
namespace Peldador.PolyApplet80
{
	public class MatchingHigh
	{
		private Helper80 h80;
		private GlobalData gd;
		/// <summary>
		/// Both engines are internal so that PolyAppletMatching80 can reach pme2Layer through
		/// abmMatchingLayer.rh to configure its filters.
		/// </summary>
		internal PolyAppletMatchingEngine80 pme;
		internal PolyAppletMatchingEngineTwoLayer80 pme2Layer;
		public MatchingHigh(Helper80 h80a, GlobalData gd)
		{
			h80 = h80a;
			this.gd = gd;
			pme = new PolyAppletMatchingEngine80(h80a,gd);	
			pme2Layer = new PolyAppletMatchingEngineTwoLayer80(h80a,gd);   
		}
		/// <summary>
		/// The result is -2 when there is no training data and 0 when ones is not positive;
		/// otherwise it is whatever pme.match11 returns. PolyAppletMatchingLayer.retrieval42
		/// reports any negative result as "Retrieval Fail!".
		/// </summary>
		public long match11(char[] position, int ones)
		{
			long found;
			found=0;
			if(gd.bm_order.IsEmpty()) 
			{
				setText("No Training Data\n");
				return (-2);
			}
			if(ones > 0) found=pmeMatch11(ones,position);
			return found;
		}//end of match11

		internal Results_1N  getROI(char[] position, int ones, String matchingDir, String matchingFileName, String matchingID)
		{
			if(gd.bm_order.IsEmpty()) 
			{
				setText("No Training Data\n");
				return null;
			}
			if(ones > 0) 
				return pme.getROI(ones,position,matchingDir, matchingFileName,  matchingID);
			return null;
		}//end of getROI method 
		/// <summary>
		/// Same as the overload above, but fCode is passed to the single-layer engine; the layer
		/// calls this only when fCode is 0.
		/// </summary>
		internal Results_1N  getROI(char[] position, int ones, String matchingDir, 
									String matchingFileName, String matchingID, int fCode)
		{
			if(gd.bm_order.IsEmpty()) 
			{
				setText("No Training Data\n");
				return null;
			}
			if(ones > 0) 
				return pme.getROI(ones,position,matchingDir, matchingFileName,  matchingID, fCode);
			return null;
		}//end of getROI_FCode method 

		/// <summary>
		/// Two-layer counterpart of getROI, which the layer uses for any non-zero fCode.
		/// </summary>
		internal Results_1N  getROI2(char[] position, int ones,String matchingDir, 
			                         String matchingFileName, String matchingID, int fCode)
		{
			if(gd.bm_order.IsEmpty()) 
			{
				setText("No Training Data\n");
				return null;
			}
			if(ones > 0) 
				return pme2Layer.getROI(ones,position,matchingDir, matchingFileName,  matchingID, fCode);
			return null;
		}//end of getROI2 method 

		private long pmeMatch11(int ones, char[] possibility)
		{ return pme.match11(ones,possibility);}
		/// <summary>
		/// mCode is handed unchanged to the two-layer engine; PolyAppletMatching80 sends 1 from
		/// match11_US, 2 from match11_Bio and 3 from match11_NF.
		/// </summary>
		public long match11_US(char[] position,int ones, int mCode) // returns US score
		{
			long found;
			found=0;
			if(gd.bm_order.IsEmpty()) 
			{
				setText("No Training Data\n");
				return (-2);
			}
			if(ones > 0) found=pme2Layer.match11(ones,position,mCode);
			return found;
		}//end of match11_US
		private void appendText(String s)
		{ 
			h80.appendText(s);
		}
		private void setText(String s)
		{
			h80.setText(s); 
		}
	}//end of MatchingHigh
}//end of namespace
