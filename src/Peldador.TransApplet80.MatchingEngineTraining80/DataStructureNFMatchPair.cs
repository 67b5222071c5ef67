/*
 * Fixed-length array of M strings with bounds-checked access: get returns "-1" outside 0..M-1, and
 * setElement ignores such indexes.
 */
using System;

namespace Peldador.TransApplet80.MatchingEngineTraining80 {

public class DataStructureNFMatchPair
{
	public String[] t;
	private int M;
	
	public DataStructureNFMatchPair(int m)
	{
		M = m;
		t = new String[M];
	}
		
	public String get(int i)
	{
		if(i>=0 && i<M)
			return t[i];
		else		
			return "-1";	
	}

	public int getM()
	{
		return M;
	}
	
	internal String[] getData()
	{
			return t;
	}
	
	public void setElement(String x, int i)
	{
		if(i>=0 && i<M)
			t[i] = x;
	}
	
	internal void set(DataStructureNFMatchPair x)
	{
		// Copies through x.get, so if x is shorter than M, the remaining slots become "-1".
		for(int a=0 ; a<M ; a++)
			t[a] = x.get(a);
	}
}
}
