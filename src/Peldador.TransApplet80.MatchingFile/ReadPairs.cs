using System;
using System.IO ;

using Peldador.TransApplet80.Helper80 ;
using Peldador.TransApplet80.MatchingEngineTraining80 ;

namespace Peldador.TransApplet80.MatchingFile
{
	/// <summary>
	/// Reads a pair file into a DataStructureNFMatchPairArray. The first line holds the record
	/// count N, and each later line holds M = 3 tab-separated fields.
	/// </summary>
	internal class ReadPairs
	{
		private MessageWindow msg ;
		private StreamReader input ;
		private abmFile abmf ;
		private string sFileName ;
		private DataStructureNFMatchPair x ;
		private DataStructureNFMatchPairArray y ;
		private bool canPrint= false ;
		private int N = 0 ;
		private int M = 3 ;
		private char c = '\r' ;

		public ReadPairs( MessageWindow msg1 )
		{
			msg = msg1 ;
			sFileName = "aout.txt" ;
			abmf = new abmFile( msg1 ) ;
		}

		public bool setup()
		{
			try
			{
				FileInfo f = new FileInfo( sFileName ) ;
				input = f.OpenText() ;
				
			}//end try
			catch ( Exception )
			{
				appendText( "Cannot open file: " + sFileName + "\n" ) ;
				return false ;
			}// end catch
			return true ;
		}// end of setup()
		public bool cleanup()
		{
			try
			{
				// getSWRead calls this only after setup has succeeded. If input were null, the
				// NullReferenceException would not be caught by this IOException catch.
				input.Close() ;
				
			}//end try
			catch ( IOException )
			{
				appendText( "File not closed properly\n" ) ;
				return false ;
			}// end cach
			return true ;
		}

		public bool readHeader()
		{
			string s = "" ;
			try
			{
				s = input.ReadLine() ;
				if ( s == null )
				{
					appendText( "Empty file!\n" ) ;
					return false ;
				}
			
				if ( s == "" )
				{
					appendText( "Empty file!\n" ) ;
					return false ;
				}
			
				// A count that is not a number makes Int32.Parse throw, which is reported as a
				// read error. A count of 0 or less makes readArray read no records.
				N = Int32.Parse( s.Trim() ) ;
	
				x = new DataStructureNFMatchPair( M ) ;
				y = new DataStructureNFMatchPairArray( N, M ) ;
				
			}//end try
			catch ( Exception )
			{
				appendText( "Error during read from file\n" ) ;
				return false ;
			}// end catch
			return true ;
		}// end readHeader()
		public bool readRecord()
		{
			string s="" ;
			try
			{
				// At end of file ReadLine returns null, so the IndexOf call below throws and the
				// record fails.
				s = input.ReadLine() ;	    // read a record
			}//end try
			catch ( Exception )
			{
				appendText( "Error during read from file\n" ) ;
				return false ;
			}// end catch
			if ( M <= 0 ) return true ;
			if ( N <= 0 ) return true ;
			string tmp ;
			int iPos1, iPos2, k ;
			iPos1=-2 ;
			iPos2=-2 ;
			k = -2 ;
			string att ;
			iPos1 = 0 ;
			try
			{
				k = 0 ;
				// Each pass cuts the leading field off s, so iPos1 stays 0. Every field after the
				// first gets ".jpg": "12\ta\tb " gives "12", "a.jpg", "b.jpg". A line with fewer
				// than M-1 tabs makes IndexOf return -1, and Substring then throws.
				while ( k < M-1  )
				{
					iPos2 = s.IndexOf( '\t' ) ;
					tmp= s.Substring( iPos1, iPos2-iPos1 ) ;
					s= s.Substring( iPos2+1 ) ;  
					if ( k > 0 ) att = tmp + ".jpg" ; else att = tmp ;
					x.setElement( att, k ) ;
					k++ ;
				}
				// last one
				tmp = checkString( s ) ;
				att = tmp + ".jpg" ;
				x.setElement( att, k ) ;
				
			}// end try
			catch ( Exception e )
			{
				appendText( e.ToString() + "\n" +
					M + " " + iPos1 + " " +
					iPos2 + " " + k + " " + s + "\n" ) ;
				return false ;
			}// end catch
			return true ;
		}// end readRecord

		private string checkString( string sTmp )
		{
			return sTmp.Trim() ;
		}
		private bool readArray()
		{
			if ( N <= 0 ) return true ;
			bool flag= true ;
			for ( int i= 0 ; i < N && flag ; i++ )
			{
				flag = readRecord() ;
				y.setElement( x, i ) ;
			}
			return flag ;
		}

		private void printRecord()
		{
			for ( int i= 0 ; i < M ; i++ ) appendText( "\t" + x.get( i ) ) ;
			appendText( "\n" ) ;
		}

		private void printArray()
		{
			for ( int i= 0 ; i < N ; i++ )
			{
				x = y.getElement( i ) ;
				appendText( "" + i + ">" ) ;
				printRecord() ;
			}
		}

		/// <summary>
		/// The order is open, header, records, close. Once the file is open, every failure path
		/// closes it before returning.
		/// </summary>
		public bool getSWRead()
		{
			bool flag =  setup() ;
			if ( canPrint ) appendText( "File opend.\n" ) ;
			if ( ! flag ) return flag ;
			flag = readHeader() ;
			if ( canPrint ) appendText( "\nN= " + N + "\n" ) ;
			if ( ! flag ) { cleanup() ; return flag ; }
			flag = readArray() ;
			if ( ! flag ) { cleanup() ; return flag ; }
			if ( canPrint ) printArray() ;
			flag = cleanup() ;
			if ( ! flag ) return flag ;
			if ( canPrint ) appendText( "File closed.\n" ) ;
			return true ;
		}

		public bool getSWCompare()
		{
			return getSWRead() ;
		}

		public bool getSWStart( string fn )
		{
			bool flag = false ;
			if ( canPrint ) appendText( "abmMatchList \n" ) ;
			sFileName = fn ;
			flag = getSWCompare() ;
			appendText( "\n" ) ;
			return flag ;
		}
		public DataStructureNFMatchPairArray getArray()
		{
			return y ;
		}
		private void appendText( string s )
		{
			msg.appendText( s ) ;
		}
		
	}// end of class
}// end of namespace
