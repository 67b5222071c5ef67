/*
 * Reads match pairs for a given sample name through ReadPairs, keeps the resulting array and
 * echoes progress and records into a RichTextBox through a MessageWindow. getResults and
 * printArray only see data after a successful getPairs; before that y1 is null and printArray
 * prints nothing.
 */
using System.Windows.Forms;

using Peldador.TransApplet80.Helper80 ;
using Peldador.TransApplet80.MatchingEngineTraining80 ;

namespace Peldador.TransApplet80.MatchingFile
{
	public class MatchingFile : I_MatchingFile
	{
		internal RichTextBox display ;
		internal MessageWindow msg ;
		private ReadPairs readPairs ;
		internal DataStructureNFMatchPair x1 ;
		internal DataStructureNFMatchPairArray y1 ;
		internal bool canPrint = false ;

		public MatchingFile( RichTextBox display1 )
		{
			display = display1 ;
			msg = new MessageWindow( display ) ;
			readPairs = new ReadPairs( msg ) ;
		}

		public bool getPairs( string sSampleTruth )
		{
			appendText( sSampleTruth + "... \n" ) ;
			bool x= readPairs.getSWStart( sSampleTruth ) ;
			// On failure this returns before y1 is assigned, so results from an earlier successful
			// call are kept.
			if ( ! x ) return x ;
			y1 = readPairs.getArray() ;
			// canPrint starts false, so records are printed here only if a caller sets it.
			if ( canPrint ) printArray() ;
			return true ;
		}

		public DataStructureNFMatchPairArray getResults()
		{
			return y1 ;
		}
		private void printMatchRecord( int M )
		{
			// Writes M tab-prefixed values after the "i>" prefix; for example, with M=2 the line
			// reads "0>\ta\tb" and then a newline.
			for ( int i= 0 ; i < M ; i++ ) appendText( "\t" + x1.get( i ) ) ;
			appendText( "\n" ) ;
		}

		public void printArray()
		{
			if ( ( y1 == null ) ) return ;
			int N= y1.getN() ;
			int M ;
			for ( int i= 0 ; i < N ; i++ )
			{
				// x1 is a shared field that printMatchRecord reads, so it must be set before that
				// call.
				x1 = y1.getElement( i ) ;
				M= x1.getM() ;
				appendText( "" + i + ">" ) ;
				printMatchRecord( M ) ;
			}// end of i
		}
		public bool IsWindowsVersion
		{
			get		
			{
				return msg.IsWindowsVersion ;
			}
			set
			{
				msg.IsWindowsVersion = value ;
			}
		}

		internal void appendText( string s )
		{
			msg.appendText( s ) ;
		}
		internal void setText( string s )
		{
			msg.setText( s ) ;
		}
	}//end of class

}//end of namespace
