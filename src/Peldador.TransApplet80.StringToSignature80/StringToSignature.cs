/*
 * Turns one tab-separated text record into an ImageSignature, reusing a single signature object
 * built at construction. createSignature picks the parser from a type clamped to 0 or 1: both read
 * M integer index values first, then image path, name, ID, X, Y, W and H as text, and the keyed
 * form adds ten keyword fields. Progress and error text collects in a message string read through
 * getMessage. check confirms the four geometry fields parse as integers and zeroes all four if any
 * does not.
 */
using System;

using ImageSignature = Peldador.TransApplet80.ImageSignature80.ImageSignature80;


namespace Peldador.TransApplet80.StringToSignature80
{
	public class StringToSignature
	{
		
		int M;
		string message ="";
	
		/// <summary>
		/// The one signature every parse fills and returns, so a later call overwrites the fields
		/// of an object a caller received earlier.
		/// </summary>
		ImageSignature x;
		
		int signatureType;
		
	/// <summary>
	/// M sets how many leading integer fields each record must hold and is also passed to the
	/// signature's constructor.
	/// </summary>
	public StringToSignature (int m)
	{
		M = m;
		x = new ImageSignature ( M);
		return;
	}
		
	public int  getSignatureType ()
	{
		return signatureType;
	}
	
	/// <summary>
	/// Out-of-range input is clamped, for example -3 becomes 0 and 5 becomes 1.
	/// </summary>
	public void  setSignatureType (int x)
	{
		if ( x < 0 )
			signatureType = 0;
		else if ( x > 1 )
			signatureType = 1;
		else
			signatureType = x;
	}
	
	public ImageSignature createSignature (string s)
	{
		// The type starts at 0 if never set, so the unkeyed parser is the default.
		if ( getSignatureType () == 0 )
		{
			return createSignature_withoutKey (s);
		}
		else
		{
			return createSignature_withKey (s);
		}
	}
	
	public ImageSignature createSignature_withKey (string s)
	{
		x.setStatus (0);
		x.setSignatureType (1);

		message = "";
		string attr;
		int start, end, j, value;
		bool status;
		

	    try
		{
		    // start stays 0, because each field is cut from the front of s and s is then shortened
		    // past its tab, so Substring(0, end) always yields the next field.
		    start = 0;
			message = "";
			
			for ( j=0; j<M; j++ )
			{
			    // With no tab left, IndexOf gives -1 and Substring throws, which lands in the
			    // catch below as a too-few-fields error; a non-numeric value throws from Parse the
			    // same way.
			    end = s.IndexOf ("\t");
			    attr = s.Substring ( start, (end)-(start));
			    s = s.Substring (end+1);
			    // For a remainder of "12\t7\t...", attr is "12", value is 12, and s becomes
			    // "7\t...".
			    value = System.Int32.Parse(attr.Trim());
				status = x.setSignature_Element_Index ( value, j );
				if ( status == false )
				{
					appendText ("Inserting fail (index attraibutes) : "+j+" "+value);
				
					// A value the signature rejects returns null, whereas a parse error returns
					// the signature with status -1.
					return null;
				}
				else
				   appendText (" index = "+j+" attrabute = "+ x.getSignatureAttributes (j));
			}

			end = s.IndexOf ("\t");
			x.setImagePath ( s.Substring ( start, (end)-(start)));
			// From here the remainder is trimmed after each cut, dropping whitespace around the
			// next field.
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setImageName ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setID ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setImageX ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setImageY ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setImageW ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setImageH ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setKeyWords ( 0, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setKeyWords ( 1, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setKeyWords ( 2, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();

			end = s.IndexOf ("\t");
			x.setKeyWords ( 3, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();

			end = s.IndexOf ("\t");
			x.setKeyWords ( 4, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setKeyWords ( 5, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();

			end = s.IndexOf ("\t");
			x.setKeyWords ( 6, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();

			end = s.IndexOf ("\t");
			x.setKeyWords ( 7, s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 ).Trim();
			
			end = s.IndexOf ("\t");
			x.setKeyWords ( 8, s.Substring ( start, (end)-(start)));
			// No trim on this cut, so everything after the ninth keyword's tab, including any
			// further tabs, becomes keyword 9.
			s = s.Substring ( end+1);

		    x.setKeyWords ( 9, s);
		                    
		    // Status moves from 0, set on entry, to 1 only after every field was read.
		    x.setStatus (1);
		                    
		    x.setSignatureType (1);
		}
		catch
		{
		    setText ("Reading signature file: Records do not have enough fields!\n");
		    
		    // On failure, element 0 is set to -10000 and status to -1, and the partly filled
		    // signature is still returned.
		    x.setSignature_Element_Index ( -10000,  0 );
		    
		    x.setStatus (-1);
		    
		    return x;
		}

		// setText replaces the message, so the per-index lines appended in the loop are discarded
		// on success.
		setText ("x.toString () = " + x.toString ());

		return x;
	}

	
	
	public ImageSignature createSignature_withoutKey (string s)
	{
		x.setStatus (0);
		x.setSignatureType (0);

		message = "";
		string attr;
		int start, end, j, value;
		bool status;
		

	    try
		{
		    start = 0;
			message = "";
			
			for ( j=0; j<M; j++ )
			{
			    end = s.IndexOf ("\t");
			    attr = s.Substring ( start, (end)-(start));
			    s = s.Substring (end+1);
			    value = System.Int32.Parse(attr);
				status = x.setSignature_Element_Index ( value, j );
				if ( status == false )
				{
					appendText ("Inserting fail (index attraibutes) : "+j+" "+value);
				
					return null;
				}
				else
				   appendText (" index = "+j+" attrabute = "+ x.getSignatureAttributes (j));
			}

			end = s.IndexOf ("\t");
			x.setImagePath ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 );
			
			end = s.IndexOf ("\t");
			x.setImageName ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 );
			
			end = s.IndexOf ("\t");
			x.setID ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 );
			
			end = s.IndexOf ("\t");
			x.setImageX ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1);
			
			end = s.IndexOf ("\t");
			x.setImageY ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1);
			
			end = s.IndexOf ("\t");
			x.setImageW ( s.Substring ( start, (end)-(start)));
			s = s.Substring ( end+1 );
			
			// Whatever follows the sixth tab, untrimmed, becomes the height.
			x.setImageH ( s);
			
		    x.setStatus (1);
		                    
		    x.setSignatureType (0);
		}
		catch
		{
		    setText ("Reading signature file: Records do not have enough fields!\n");
		    
		    x.setSignature_Element_Index ( -10000, 0);
		    
		    x.setStatus (-1);
		    
		    return x;
		}

		setText ("x.toString () = " + x.toString ());

		return x;
	}
	
	/// <summary>
	/// Fields are tested in the order X, Y, W, H; with X "10" and Y "abc", all four become "0" and
	/// the result is false.
	/// </summary>
	public bool check(ImageSignature tp)
	{
		try
		{
			System.Int32.Parse (tp.getImageX ());
		}
		catch
		{
			tp.setImageX ("0");
			tp.setImageY ("0");
			tp.setImageW ("0");
			tp.setImageH ("0");
			return false;
		}
		try
		{
			System.Int32.Parse (tp.getImageY ());
		}
		catch
		{
			tp.setImageX ("0");
			tp.setImageY ("0");
			tp.setImageW ("0");
			tp.setImageH ("0");
			return false;
		}
		try
		{
			System.Int32.Parse (tp.getImageW ());
		}
		catch
		{
			tp.setImageX ("0");
			tp.setImageY ("0");
			tp.setImageW ("0");
			tp.setImageH ("0");
			return false;
		}
		try
		{
			System.Int32.Parse (tp.getImageH ());
		}
		catch
		{
			tp.setImageX ("0");
			tp.setImageY ("0");
			tp.setImageW ("0");
			tp.setImageH ("0");
			return false;
		}
	
		return true;
	}
	

	
	/// <summary>
	/// Adds to the message, whereas setText replaces it.
	/// </summary>
	public void appendText (string s)
		{
			message += s;
		}
		
		public void setText (string s)
		{
			message = s;
		}
		
	public string getMessage ()
	{
		return message;
	}
		
		
	}
}
