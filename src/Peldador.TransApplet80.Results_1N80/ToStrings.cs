/*
 * Formats the matches held in a Results_1N as tab-separated text, short name/score lists or simple
 * HTML pages. The formatters read the match count and per-index getters from the single results
 * object given to the constructor. Each writes a header and then one line or paragraph per match,
 * and returns an empty string when there are no matches. Exceptions thrown inside their try blocks
 * are caught, and the exception text is returned in place of the output. The HTML formatters build
 * their anchors and images through private helpers that HTML-encode text and emit a horizontal
 * rule for empty input.
 */
using System;
using System.Net;
using System.Text;


namespace Peldador.TransApplet80.Results_1N80
{
    /// <summary>
    /// ToStrings takes data stored in Results_1N and outputs
    /// the results in string formats.
    /// </summary>
	public class ToStrings
    {
		/// <summary>
		/// The only data source for every method; it is assigned only in the constructor.
		/// </summary>
		private Results_1N results;

		public ToStrings(Results_1N resultsIn)
		{
			// Only the reference is stored, so the results are read when a formatter is called,
			// not here.
			results=resultsIn;
		}
		/// <summary>
		/// The header names one Keys column, but each row appends the ten values from getKey0 to
		/// getKey9. A row therefore has 17 tab-separated fields under 9 header names.
		/// </summary>
		public string toStringWithKeys()
		{
			try
			{
				// With no matches the result is an empty string, not a lone header line.
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				sb.Append("ID\tName\tPath\tScore\tX\tY\tW\tH\tKeys\n");
				// The loop calls getNumberOfMatches again on every pass and indexes matches from 0
				// to count-1.
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append(results.getImageID(i)+"\t"+results.getImageName(i)+"\t"+results.getImagePath(i)+"\t"+
						results.getScore(i)+"\t"+results.getX(i)+"\t"+results.getY(i)+"\t"+results.getW(i)+"\t"+
						results.getH(i)+"\t"+results.getKey0(i)+"\t"+results.getKey1(i)+"\t"+results.getKey2(i)+"\t"+
						results.getKey3(i)+"\t"+results.getKey4(i)+"\t"+results.getKey5(i)+"\t"+results.getKey6(i)+"\t"+
						results.getKey7(i)+"\t"+results.getKey8(i)+"\t"+results.getKey9(i)+"\n");
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				// The exception text comes back with a fixed prefix, so callers must inspect the
				// string to tell an error from output.
				return "TransApplet70: "+e.ToString();
			}

		}

        /// <summary>
        /// Converts from a Results_1N object into a string.
        /// </summary>
        public string toString()
		{	
			try
			{
                // if there are no matches, return an empty string.
                if (results.getNumberOfMatches() == 0)
                {
                    // Empty input gives an empty string, not just the header.
                    return "";
                }
				StringBuilder sb=new StringBuilder();
                // write the header line
                sb.Append("ID\tName\tPath\tScore\tX\tY\tW\tH\n");
                // write each match
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					// Rows end in a bare newline, while the TextFile variants end lines in
					// carriage return plus newline.
					sb.Append(results.getImageID(i)
                            + "\t"
                            + results.getImageName(i) 
                            + "\t"
                            + results.getImagePath(i) 
                            + "\t"
						    + results.getScore(i)
                            + "\t"
                            + results.getX(i) 
                            + "\t"
                            + results.getY(i)
                            + "\t"
                            + results.getW(i)
                            + "\t"
						    + results.getH(i)
                            + "\n");
				}
				return sb.ToString();
			}
            catch(Exception e)
            {
                return "TransApplet70: "+e.ToString();
            }
		}
		public string toStringNN()
        {
			// Produces exactly the same output as toString.
			return toString();
		}

        /// <summary>
        /// Converts from a Results_1N object into a brief string.
        /// </summary>
        public string toShortString()
		{
			try
			{
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				// The header puts two tabs between Name and Score, while each row uses one.
				sb.Append("Name"+"\t\t"+"Score\n");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append(results.getImageName(i)+"\t"+
						results.getScore(i)+"\n");
				}
				return sb.ToString();
			}
            catch(Exception e)
            {
                // Unlike toString, the exception text is returned without a prefix.
                return e.ToString();
            }
		}

		public string toStringWithKeyTextFile()
		{
            // This check runs before the try block. When getKey0 returns null, a note is logged
            // through results.msg and the keyless text format is produced instead.
            if(results.getKey0() == null)
            {
				results.msg.appendText("Null Keys\n");
                return toStringTextFile();
            } 
			
			try
			{
				
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				// Same column layout as toStringWithKeys, but with carriage return plus newline
				// line endings for text files.
				sb.Append("ID"+"\t"+"Name"+"\t"+"Path"+"\t"+"Score"+"\t"+"X"+"\t"+"Y"+"\t"+"W"+"\t"+"H"+"\t"+"Keys"+"\r"+"\n");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append(results.getImageID(i)+"\t"+results.getImageName(i)+"\t"+results.getImagePath(i)+"\t"+
						results.getScore(i)+"\t"+results.getX(i)+"\t"+results.getY(i)+"\t"+results.getW(i)+"\t"+
						results.getH(i)+"\t"+results.getKey0(i)+"\t"+results.getKey1(i)+"\t"+results.getKey2(i)+"\t"+
						results.getKey3(i)+"\t"+results.getKey4(i)+"\t"+results.getKey5(i)+"\t"+results.getKey6(i)+"\t"+
						results.getKey7(i)+"\t"+results.getKey8(i)+"\t"+results.getKey9(i)+"\r"+"\n");
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}

        /// <summary>
        /// Converts from a Results_1N object into a string with no keys.
        /// </summary>
        public string toStringTextFile()
		{
			try
			{
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				sb.Append("ID"+"\t"+"Name"+"\t"+"Path"+"\t"+"Score"+"\t"+"X"+"\t"+"Y"+"\t"+"W"+"\t"+"H"+"\r"+"\n");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append(results.getImageID(i)+"\t"+
                        results.getImageName(i)+"\t"+
                        results.getImagePath(i)+"\t"+
						results.getScore(i)+"\t"+
                        results.getX(i)+"\t"+
                        results.getY(i)+"\t"+
                        results.getW(i)+"\t"+
						results.getH(i)+"\r"+"\n");
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}
		public string toStringTextFileNN()
        {
			return toStringTextFile();
		}

		/// <summary>
		/// Builds a page with the heading as a link, then one paragraph per match holding a link to
		/// path plus name, followed by the encoded score.
		/// </summary>
		public string toStringHtmlFile1(string heading)
		{
			try
			{
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				sb.Append("<html>");
				sb.Append("<body>");
				// The variable s is reused first for the link target and then for the score.
				string s;
				sb.Append("<P>");
				sb.Append(getHtmlString1(heading));
				sb.Append("</P>");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append("<P>");
	                string path=results.getImagePath(i);
					string name=results.getImageName(i);
					// Path and name are joined with no separator. For example, "c:\img\" and
					// "a.jpg" give "c:\img\a.jpg", so the path must already end in a separator.
					s=path+name;
					sb.Append("<br>");
					sb.Append(getHtmlString1(s));
					s=results.getScore(i);
					// A null score is turned into an empty string before encoding, so the
					// paragraph still closes normally.
					if(s==null) s="";
					sb.Append(WebUtility.HtmlEncode(s));
					sb.Append("</P>");
				}
				sb.Append("</body>");
				sb.Append("</html>");
				return sb.ToString();
			}
			catch(Exception e)
			{
				return e.ToString();
			}

		}

		/// <summary>
		/// Identical to toStringHtmlFile1 except that getHtmlString2 also emits an img tag, so each
		/// match is shown as a picture under its link.
		/// </summary>
		public string toStringHtmlFile2(string heading)
		{
			try
			{
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				sb.Append("<html>");
				sb.Append("<body>");
				string s;
				sb.Append("<P>");
				sb.Append(getHtmlString2(heading));
				sb.Append("</P>");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append("<P>");
	                string path=results.getImagePath(i);
					string name=results.getImageName(i);
					s=path+name;
					sb.Append("<br>");
					sb.Append(getHtmlString2(s));
					s=results.getScore(i);
					if(s==null) s="";
					sb.Append(WebUtility.HtmlEncode(s));
					sb.Append("</P>");
				}
				sb.Append("</body>");
				sb.Append("</html>");
				return sb.ToString();
			}
			catch(Exception e)
			{
				return e.ToString();
			}
	}



		/// <summary>
		/// Each link is built from a label and path stored in results, plus a suffix. The heading
		/// uses getLinkLabel and getLinkPath with the key file name, each match uses getLinkLabel1
		/// and getLinkPath1 with the image name, and two links without a suffix follow at the end.
		/// </summary>
		public string toStringHtmlFile_display_web(string keyFileInput)
		{
			try
			{
                // Only the file name part is kept. For example, "C:\keys\q.jpg" becomes "q.jpg",
                // which is then appended to both the link path and the label.
                string keyFile= System.IO.Path.GetFileName(keyFileInput);
												
				if(results.getNumberOfMatches()==0)
				{
					return "";
				}
				StringBuilder sb=new StringBuilder();
				sb.Append("<html>");
				sb.Append("<body>");
				string s;
				sb.Append("<P>");
				sb.Append(getHtmlStringFromLabelAndLink2(results.getLinkLabel(),results.getLinkPath(),keyFile));
				sb.Append("</P>");
				for(int i=0;i<results.getNumberOfMatches();i++)
				{
					sb.Append("<P>");
					s=results.getImageName(i);
					sb.Append("<br>");
					sb.Append(getHtmlStringFromLabelAndLink2(results.getLinkLabel1(),results.getLinkPath1(),s));
					s=results.getScore(i);
					if(s==null) s="";
					sb.Append(WebUtility.HtmlEncode(s));
					sb.Append("</P>");
				}

				//last 2 links
				sb.Append("<P>");
				// An empty suffix makes the link use the stored label and path unchanged. If
				// either of those is empty, the helper returns a rule instead.
				sb.Append(getHtmlStringFromLabelAndLink(results.getLinkLabel2(),results.getLinkPath2(),""));
				sb.Append("</P>");

				sb.Append("<P>");
				sb.Append(getHtmlStringFromLabelAndLink(results.getLinkLabel3(),results.getLinkPath3(),""));
				sb.Append("</P>");


				sb.Append("</body>");
				sb.Append("</html>");
				return sb.ToString();
			}
			catch(Exception e)
			{
				return e.ToString();
			}



		}


		/// <summary>
		/// An empty string becomes an &lt;hr&gt; separator. Otherwise the same encoded text serves
		/// as both href and link text, so "a&amp;b.jpg" appears as "a&amp;amp;b.jpg" in both
		/// places. A null argument throws inside the try block, and the exception text is returned.
		/// </summary>
		private string getHtmlString1(string s)
		{
			try
			{
				if(s.Equals("")) return "<hr>";
				else
				{
					string html;
					string encoded=WebUtility.HtmlEncode(s);
					html="<P><A HREF= \"";
					html=html+encoded;
					html=html+"\">";
					html=html+encoded;
					html=html+"</A></P>";
					return html;
				}
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}
	

		/// <summary>
		/// Same as getHtmlString1, with an img tag added whose src is the same encoded text.
		/// </summary>
		private string getHtmlString2(string s)
		{
			try
			{
				if(s.Equals("")) return "<hr>";
				else
				{
					string html;
					string encoded=WebUtility.HtmlEncode(s);
					html="<P><A HREF= \"";
					html=html+encoded;
					html=html+"\">";
					html=html+encoded;
					html=html+"</A></P>";
					html=html+"<img  src=\"";
					html=html+encoded;
					html=html+"\"  ><P></P>";

					return html;
				}
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}

		/// <summary>
		/// The label or the path is checked for emptiness before any concatenation. For example,
		/// label "Query: " with path "/img/" and keyFile "q.jpg" gives href and src "/img/q.jpg"
		/// and link text "Query: q.jpg".
		/// </summary>
		private string getHtmlStringFromLabelAndLink2(string labe1, string linkPath,string keyFile)
		{
			try
			{
				if(labe1.Equals("")) return "<hr>";
				else if(linkPath.Equals("")) return "<hr>";
				else
				{
					string html;
					string link=WebUtility.HtmlEncode(linkPath+keyFile);
					html="<P><A HREF= \"";
					html=html+link;
					html=html+"\">";
					html=html+WebUtility.HtmlEncode(labe1+keyFile);
					html=html+"</A></P>";
					html=html+"<img  src=\"";
					html=html+link;
					html=html+"\"  ><P></P>";
					return html;
				}
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}



		/// <summary>
		/// Same as getHtmlStringFromLabelAndLink2 but without the img tag, so it produces a plain
		/// link.
		/// </summary>
		private string getHtmlStringFromLabelAndLink(string labe1, string linkPath,string keyFile)
		{
			try
			{
				if(labe1.Equals("")) return "<hr>";
				else if(linkPath.Equals("")) return "<hr>";
				else
				{
					string html;
					html="<P><A HREF= \"";
					html=html+WebUtility.HtmlEncode(linkPath+keyFile);
					html=html+"\">";
					html=html+WebUtility.HtmlEncode(labe1+keyFile);
					html=html+"</A></P>";
					return html;
				}
			}
			catch(Exception e)
			{
				return e.ToString();
			}
		}



		public string getMessage()
		{
			// When results.msg has a display3 control, its text is returned; otherwise the console
			// message is returned.
			return results.msg.display3 == null ? results.msg.getConsoleMessage() : results.msg.display3.Text;

		}

	}
}
