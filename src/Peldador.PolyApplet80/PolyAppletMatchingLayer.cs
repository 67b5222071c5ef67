/*
 * Turns a pattern array into matching results on top of the MatchingHigh instance rh from the base
 * class. Each match or ROI call first counts the entries above '0' in the first gd.N positions. It
 * then calls a low-level method with SecurityRetrieval and that count. The low-level method calls
 * rh, writes the outcome to the helper text (the score, "No Match" or "Retrieval Fail!") and
 * returns it. match11 packs the score, the segment box from gd and the angle into a Results_1N as
 * strings, while getROI returns whatever Results_1N the engine produced.
 */
using System;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.PolyAppletBus80;
namespace Peldador.PolyApplet80
{
	// Monitoring Layer
	internal class PolyAppletMatchingLayer:PolyAppletMatchingLow
	{
		/// <summary>
		/// Holds the last ROI result; getROI_low resets it to null on entry so that a failed call
		/// never returns an earlier result.
		/// </summary>
		Results_1N out80=null;
		internal PolyAppletMatchingLayer(PolyAppletMatching80 a1):base(a1){}
		/// <summary>
		/// gd.setMinimum and gd.setMaximum compute the limits; these methods only trigger that
		/// computation and read the results.
		/// </summary>
		public void setMinimumPixels(){ a.gd.setMinimum(); }
		public int getMinimumPixels(){ return a.gd.minimumPixels; } 
		/// <summary>
		/// Widens x by the blurring percentage before the lower-limit test. For example, x=100 with
		/// blurring=10 gives 110, which passes when minimumPixels is 110 or less. The cast
		/// truncates, so x=7 gives 7.7 and then 7.
		/// </summary>
		public bool minRequirement(int x)
		{
			double tmpX = x*(1+a.gd.blurring/100.0);  
			if((int)tmpX >= a.gd.minimumPixels) return true;
			return false; 
		}
		public  void setMaximumPixels(){ a.gd.setMaximum(); }
		public int getMaximumPixels(){ return  a.gd.maximumPixels;} 
		/// <summary>
		/// Narrows x by the blurring percentage and allows the extra tolerance crossError, from
		/// gd.weightGap, above maximumPixels. For example, x=100 with blurring=10 gives 90, which
		/// passes when maximumPixels+crossError is at least 90.
		/// </summary>
		public bool maxRequirement(int x)
		{
			long crossError = a.gd.weightGap(a.gd.sensitivity, a.gd.neuralH*a.gd.neuralW);
			double tmpX = x*(1-a.gd.blurring/100.0);  
			if((int)tmpX <= a.gd.maximumPixels+crossError) return true;
			return false; 
		}

		/// <summary>
		/// Each int becomes the char with the same numeric code, not its digit character, and
		/// retrieval50 compares those codes with '0' (48).
		/// </summary>
		internal Results_1N match11(int[] matchArray)
		{
			char[] tmpArray = new char[matchArray.Length];
			for(int i=0;i<matchArray.Length;i++) tmpArray[i] = (char)matchArray[i]; 
			return match11(tmpArray); 

		}
		/// <summary>
		/// A score of zero or less, including -2 for no training data and -1 for a rejected
		/// retrieval code, leaves the box at 0,0,0,0. A positive score copies the segment start and
		/// length from gd. The angle is copied in both cases.
		/// </summary>
		internal Results_1N match11(char[] matchArray)
		{
			Results_1N rs;
			NNResults nnResults=new NNResults();
			nnResults.score = retrieval50(matchArray);
			if(nnResults.score <= 0)
			{ 
				nnResults.x = nnResults.y = nnResults.w = nnResults.h = 0;
			}
			nnResults.matchArray = new int[matchArray.Length];
			for(int i=0;i<matchArray.Length;i++) nnResults.matchArray[i]=matchArray[i];
			if(nnResults.score > 0)
			{
				nnResults.x = a.gd.xSegStart;
				nnResults.y = a.gd.ySegStart;
				nnResults.w = a.gd.xSegLength;
				nnResults.h = a.gd.ySegLength;
			}
			nnResults.r = a.gd.segAngle;
			// Every value is stored as a decimal string, so a score of -2 becomes "-2" and callers
			// must parse it back.
			rs=new Results_1N();
			//for NN
			rs.addScore(""+nnResults.score);
			rs.addX(""+nnResults.x);
			rs.addY(""+nnResults.y);
			rs.addW(""+nnResults.w);
			rs.addH(""+nnResults.h);
			rs.addR(""+nnResults.r);
			return rs;
		}
		/// <summary>
		/// Packs the result the same way as match11 above, but the score comes from the two-layer
		/// engine run with mode mCode.
		/// </summary>
		internal Results_1N match11(char[] matchArray,int mCode)
		{
			Results_1N rs;
			NNResults nnResults=new NNResults();
			nnResults.score = retrieval50_US(matchArray,mCode);
			if(nnResults.score <= 0)
			{ 
				nnResults.x = nnResults.y = nnResults.w = nnResults.h = 0;
			}
			nnResults.matchArray = new int[matchArray.Length];
			for(int i=0;i<matchArray.Length;i++) nnResults.matchArray[i]=matchArray[i];
			if(nnResults.score > 0)
			{
				nnResults.x = a.gd.xSegStart;
				nnResults.y = a.gd.ySegStart;
				nnResults.w = a.gd.xSegLength;
				nnResults.h = a.gd.ySegLength;
			}
			nnResults.r = a.gd.segAngle;
			rs=new Results_1N();
			//for NN
			rs.addScore(""+nnResults.score);
			rs.addX(""+nnResults.x);
			rs.addY(""+nnResults.y);
			rs.addW(""+nnResults.w);
			rs.addH(""+nnResults.h);
			rs.addR(""+nnResults.r);
			return rs;
		}
		
		/// <summary>
		/// Counts the chars greater than '0' in the first gd.N entries; for example, "0120" with
		/// N=4 gives 2. The array must hold at least gd.N entries, or indexing throws
		/// IndexOutOfRangeException.
		/// </summary>
		public long retrieval50(char [] position1)
		{ 
			int i;
			int onesCount=0;
			for(i=0;i<a.gd.N;i++) if(position1[i]>'0') onesCount++;
			return retrieval42(SecurityRetrieval,position1,onesCount); 
		}//end of retrieval50
		public long retrieval50_US(char [] position1,int mCode)
		{ 
			int i;
			int onesCount=0;
			for(i=0;i<a.gd.N;i++) if(position1[i]>'0') onesCount++;
			return retrieval42_US(SecurityRetrieval,position1,onesCount,mCode); 
		}//end of retrieval50_US

		/// <summary>
		/// Returns -1 when x is not SecurityRetrieval. Otherwise it returns rh.match11's value, so
		/// -2 is written as "Retrieval Fail!" after MatchingHigh has already set "No Training
		/// Data".
		/// </summary>
		public long retrieval42(int x,char[] position, int sum)
		{
			long found;	
			found=0;
			if(x == SecurityRetrieval)
			{
				found=rh.match11( position,sum);
				if(found<0) a.appendText("Retrieval Fail!");
				else if(found>0)  a.appendText(""+found+"\n");
				else  a.appendText("No Match\n");
			}//Just to make sure the function is called from the same place
			else
			{
				a.appendText("Recognition initialization fails!"); 
				found=-1;
			}
			return found;
		}//endo of retrieval42
		/// <summary>
		/// Two-layer counterpart of retrieval42; mCode goes unchanged to rh.match11_US.
		/// </summary>
		public long retrieval42_US(int x,char[] position, int sum,int mCode)
		{
			long found;	
			found=0;
			if(x == SecurityRetrieval)
			{
				found=rh.match11_US( position,sum,mCode);
				if(found<0) a.appendText("Retrieval Fail!");
				else if(found>0)  a.appendText(""+found+"\n");
				else  a.appendText("No Match\n");
			}//Just to make sure the function is called from the same place
			else
			{
				a.appendText("Recognition initialization fails!"); 
				found=-1;
			}
			return found;
		}//endo of retrieval42_US 

		/// <summary>
		/// Uses the same counting rule as retrieval50, so the same gd.N length requirement applies.
		/// </summary>
		internal Results_1N getROI(char[] matchArray ,String matchingDir, String matchingFileName, String matchingID)
		{
			int i;
			int onesCount=0;
			for(i=0;i<a.gd.N;i++) if(matchArray[i]>'0') onesCount++;
			return getROI_low(SecurityRetrieval,matchArray,onesCount,matchingDir,matchingFileName,matchingID); 
		}//end of getROI
		internal Results_1N getROI(char[] matchArray ,String matchingDir, String matchingFileName, String matchingID, int fCode)
		{
			int i;
			int onesCount=0;
			for(i=0;i<a.gd.N;i++) if(matchArray[i]>'0') onesCount++;
			return getROI_low(SecurityRetrieval,matchArray,onesCount,matchingDir,matchingFileName,matchingID,fCode); 
		}//end of getROI_FCode
		/// <summary>
		/// A null result, or one with zero matches, is reported as "No Match" and returned as is.
		/// Otherwise the first score is parsed with Int64.Parse, which throws FormatException for a
		/// non-integer string, and the parsed value only chooses the text to write.
		/// </summary>
		private Results_1N getROI_low(int x,char[] position, int sum, String matchingDir, String matchingFileName, String matchingID)
		{
			long found;	
			found=0;
			out80 = null;
			if(x == SecurityRetrieval)
			{ 
				out80=rh.getROI( position,sum,matchingDir,matchingFileName,matchingID);
				if(out80==null)
				{
					a.appendText("No Match\n");
					return out80;
				}
				else if(out80.getNumberOfMatches() == 0) 
				{
					a.appendText("No Match\n");
					return out80;
				}
				string s = out80.getScore(0);
				found = Int64.Parse(s);
				if(found<0) a.appendText("Retrieval Fail!");
				else if(found>0)  a.appendText(""+found+"\n");
				else  a.appendText("No Match\n");
			}//Just to make sure the function is called from the same place
			else a.appendText("Recognition initialization fails!"); 
			// With a mismatched x, out80 is still null from the reset above, so the caller
			// receives null.
			return out80;
		}//endo of getROI_low
		private Results_1N getROI_low(int x,char[] position, int sum, String matchingDir, String matchingFileName, String matchingID, int fCode)
		{
			long found;	
			found=0;
			out80=null;
			if(x == SecurityRetrieval)
			{
				// fCode 0 selects the single-layer engine; every other value goes to the two-layer
				// engine through getROI2.
				if(fCode==0) out80=rh.getROI(position,sum,matchingDir,matchingFileName,matchingID,fCode);
				else out80=rh.getROI2(position,sum,matchingDir,matchingFileName,matchingID,fCode);
				if(out80==null)
				{
					a.appendText("No Match\n");
					return out80;
				}
				else if(out80.getNumberOfMatches() == 0) 
				{
					a.appendText("No Match\n");
					return out80;
				}
				string s = out80.getScore(0);
				found = Int64.Parse(s);
				if(found<0) a.appendText("Retrieval Fail!");
				else if(found>0)  a.appendText(""+found+"\n");
				else  a.appendText("No Match\n");
			}//Just to make sure the function is called from the same place
			else a.appendText("Recognition initialization fails!"); 
			return out80;
		}//endo of getROI_low_FCode
		

	}//end of PolyAppletMatchingLayer
}
