/*
 * Holds N rows of m strings, all created up front; out-of-range indexes return null or are
 * ignored.
 */
namespace Peldador.TransApplet80.MatchingEngineTraining80 {
public class DataStructureNFMatchPairArray
{
	public DataStructureNFMatchPair[] ta;
	private int N;
	
	public DataStructureNFMatchPairArray(int n, int m)
	{
		N = n;
		ta = new DataStructureNFMatchPair[N];
		for(int a=0 ; a<N ; a++)
			ta[a] = new DataStructureNFMatchPair(m);
	}
	
	public DataStructureNFMatchPair getElement(int i)
	{
		if(i>=0 && i<N)
			return ta[i];
		else
			return null;
	}
	
	public int getN()
	{
		return N;
	}
	
	public void setElement(DataStructureNFMatchPair x, int i)
	{
		// Copies x's strings into the existing row instead of storing x, so later edits to x leave
		// this row unchanged.
		if(i>=0 && i<N)
			ta[i].set(x);
	}
}
}
