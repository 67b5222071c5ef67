/*
 * Turns bitmap images, given directly or by file path, into integer signature arrays and then into
 * text, and writes that text to files for one image or for a whole list or folder of images. The
 * public class holds one layer object and passes every call straight to it. The layer gets each
 * image's signature array, width and height from a normal-representation object, then writes the
 * array W values per line. Loading by path opens the image, calls the bitmap overload and disposes
 * the image afterwards. Exceptions are caught and turned into null or false, and their text is
 * kept for getMessage.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

using Peldador.TransApplet.KMeans.ImageToRepresentationFile;
using Peldador.TransApplet80.ImageToNormalRepresentation;
using Peldador.TransApplet80.EntryPoint80;

namespace Peldador.TransApplet80.KMeans
{
    /// <summary>
    /// A bit map image is transported to a text file representation.
    /// This file could override global Record for TransApplet80 or EntryPoint80. 
    /// </summary>
    public class ImageToRepresentationFile  
    {
        /// <summary>
        /// The one layer that does all the work; every public method below returns its result
        /// unchanged, so failure shows only as null or false plus the text from getMessage.
        /// </summary>
        private ImageToRepresentationFileLayer imageToRepresentationFileLayer;

         /// <summary>
        /// Normal constructor.
        /// Note that user is responsible for adding the object.
        /// </summary>
      
      
         public ImageToRepresentationFile()
        {
                  imageToRepresentationFileLayer=new ImageToRepresentationFileLayer();
        }

        /// <summary>
        /// The script is passed to the layer, which hands it to the normal-representation object it
        /// creates; the parameterless constructor builds that object without one.
        /// </summary>
        public ImageToRepresentationFile(EntryPoint80.EntryPoint80 script)
        {
            imageToRepresentationFileLayer = new ImageToRepresentationFileLayer(script);
        }

  

         /// <summary>
        /// Get error message.
        /// </summary>

        public string getMessage()
        {
            // Returns the text of the latest caught exception, or the null-input notices appended
            // since then; a successful call does not clear it, so read it only after a call
            // returned null or false.
            return imageToRepresentationFileLayer.getMessage();
        }

        /// <summary>
        /// Transport the bit map to a normal integer array.
        /// </summary>

        public int[] imageToNormalRepresentation(Bitmap b)
        {
           // Returns the signature array, or null on failure; a successful call also updates the
           // width and height that the text and file methods use afterwards.
           return imageToRepresentationFileLayer.imageToNormalRepresentation(b);
        }

          public int[] imageToNormalRepresentation(string imageFileName)
        {
           return imageToRepresentationFileLayer.imageToNormalRepresentation(imageFileName);
        }

   


         /// <summary>
        /// Convert the bit map to a file representation.
        /// </summary>
        public string toString(Bitmap b)
        {
                   // Returns null when the bitmap is null or its signature cannot be made.
                   return imageToRepresentationFileLayer.toString(b);
        }

          public string toString(string imageFileName)
        {
   
          return imageToRepresentationFileLayer.toString(imageFileName); 
        }

         /// <summary>
         /// Same rows as toString, but each value becomes a bare 0 or 1 with nothing between them.
         /// </summary>
         public string toStringBinary(Bitmap b)
        {
           return imageToRepresentationFileLayer.toStringBinary(b);
        }

          public string toStringBinary(string imageFileName)
        {
                 return imageToRepresentationFileLayer.toStringBinary(imageFileName);
        }


        /// <summary>
        /// Write text file to disk
        /// </summary>

        public bool imageToFile(Bitmap b, string outputFile)
        {
      
                // Writes a three-line header (count 1, width, height) followed by the toString
                // text; returns false for a null bitmap or any exception.
                return imageToRepresentationFileLayer.imageToFile(b,outputFile);
        }

               /// <summary>
        /// Write text file to disk
        /// </summary>

        public bool imageToFile(string imageFileName, string outputFile)
        {
                 
           return imageToRepresentationFileLayer.imageToFile(imageFileName,outputFile);
        }

 
       

        /// <summary>
        /// Writes the untabbed digit rows of toStringBinary, while folderToFileBinary writes
        /// tab-separated digits.
        /// </summary>
        public bool imageToFileBinary(Bitmap b, string outputFile)
        {
           return imageToRepresentationFileLayer.imageToFileBinary(b,outputFile);
        }

          public bool imageToFileBinary(string imageFileName, string outputFile)
        {
           
           return imageToRepresentationFileLayer.imageToFileBinary(imageFileName, outputFile);
        }

          
      
         /// <summary>
         /// Converts each file directly inside the folder; a file that cannot be loaded as an image
         /// is skipped and not counted in the header.
         /// </summary>
         public bool folderToFile(string folderName, string outputFile)
        {
           
                 return imageToRepresentationFileLayer.folderToFile(folderName, outputFile);
        }

          public bool folderToFile(string[] fileList, string outputFile)
        {
         
                     return imageToRepresentationFileLayer.folderToFile(fileList, outputFile);
        }

            /// <summary>
            /// Each image becomes tab-separated 0/1 rows, the toStringBinaryFile layout, not the
            /// untabbed layout of imageToFileBinary.
            /// </summary>
            public bool folderToFileBinary(string folderName, string outputFile)
        {
              return imageToRepresentationFileLayer.folderToFileBinary(folderName, outputFile);
        }

           public bool folderToFileBinary(string[] fileList, string outputFile)
        {
                 return imageToRepresentationFileLayer.folderToFileBinary(fileList, outputFile);
        }
      
    }

    /// <summary>
    /// Has no members; it is only the base of the chain through ImageToRepresentationFileLayerLow
    /// to ImageToRepresentationFileLayer, so the layer inherits nothing from it.
    /// </summary>
    internal class ImageToRepresentationFileLayerData
    {
        public ImageToRepresentationFileLayerData()
        {
        }

      
    }


    /// <summary>
    /// Adds nothing to its base; the layer derives from it.
    /// </summary>
    internal class ImageToRepresentationFileLayerLow : ImageToRepresentationFileLayerData
    {

         public ImageToRepresentationFileLayerLow()
         {
         }
     
     
    }

    /// <summary>
    /// Does the conversions for the public wrapper. Its fields keep the last bitmap, arrays,
    /// builder, width, height and message between calls. A later call overwrites the results of an
    /// earlier one, so two calls running at once on one instance would mix their state.
    /// </summary>
    internal class ImageToRepresentationFileLayer : ImageToRepresentationFileLayerLow
    {
          //--------------functions available for script -------------
       
    
        private Bitmap b1;
    
        /// <summary>
        /// Handle all the pre-process that create the data for image.
        /// </summary>
         
        private ImageToNormalRepresentation.ImageToNormalRepresentation obj_ImageToNormalRepresentation;
        

        /// <summary>
        /// Replaced by the exception text on failure and appended to for null inputs; nothing
        /// clears it, so notices from several calls can pile up.
        /// </summary>
        private string message = "";
        /// <summary>
        /// Signature from the last imageToNormalRepresentation call; it is set to null before each
        /// attempt, so a failed attempt leaves null, which the text methods test.
        /// </summary>
        private int[] b1Array = null;
        /// <summary>
        /// After a text method calls imageToNormalRepresentation, this is the same array as
        /// b1Array; the formatting loops read from it.
        /// </summary>
        private int[] b2Array = null;
        /// <summary>
        /// Row width for line breaks and the single-image header; it stays 100 until the first
        /// successful signature, then is copied from the normal-representation object.
        /// </summary>
        private int W = 100;
        /// <summary>
        /// Height, used only in the single-image file header; it has the same default and is
        /// updated the same way as W.
        /// </summary>
        private int H = 100;
        private StringBuilder sb = null;

        public ImageToRepresentationFileLayer()
        {
                obj_ImageToNormalRepresentation=new ImageToNormalRepresentation.ImageToNormalRepresentation();
         }

          public ImageToRepresentationFileLayer(EntryPoint80.EntryPoint80 script)
        {
                 obj_ImageToNormalRepresentation = new ImageToNormalRepresentation.ImageToNormalRepresentation(script);
        }

        //-------------------User ---------------------------------------------------

        public string getMessage()
        {
                return message;
        }

        //---------------------------------------------------------------------

         public int[] imageToNormalRepresentation(Bitmap b)
        {
                // Width and height are read right after the signature, so they describe this
                // image; if getSignature throws, W and H keep the previous image's values.
                try
                {
                         b1Array=null;
                        b1Array=obj_ImageToNormalRepresentation .getSignature(b);
                        W = obj_ImageToNormalRepresentation.getW();
                        H = obj_ImageToNormalRepresentation.getH();
                        return b1Array;
                }
                catch (Exception e)
                {
                        message=e.ToString();
                        return null;
                }
        }

        public int[] imageToNormalRepresentation(string imageFileName)
        {
                try
                {
                          b1=null;
                        // Image.FromFile throws for a missing or unreadable file, and the cast
                        // throws if the image is not a Bitmap; both cases end in the catch below.
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        // The using disposes the loaded image once the bitmap overload returns; b1
                        // still refers to the disposed object afterwards.
                        using (b1) return imageToNormalRepresentation(b1);
                }
                catch (Exception e)
                {
                        message=e.ToString();
                        return null;
                }
        }

        //--------------------targeted for 1 image --------------------------
        public string toString(Bitmap b)
        {
                try
                {
                        // A null bitmap is reported by appending to message, not by replacing it.
                        if (b == null)
                        {
                                message += "Null image!";
                                return null;
                        }
                        b2Array=null ;
                        b2Array=imageToNormalRepresentation(b);
                        // Tests b1Array, not b2Array, because imageToNormalRepresentation sets
                        // b1Array to null before trying, so a failure there leaves it null.
                        if (b1Array == null)
                        {
                                message += "Null image array!";
                                return null;
                        }
                        sb=null;
                        sb = new StringBuilder();
                        // Example with W = 3 and signature {48, 49, 51, 50, 48, 52}: the values 0,
                        // 1, 3 are written, each followed by a tab, then a line break after k = 2;
                        // then 2, 0, 4 and a break after k = 5. If W were 0, k % W would throw
                        // DivideByZeroException and the catch would return null.
                        for (int k = 0; k < b2Array.Length; k++)
                        {
                                sb.Append((b2Array[k] - 48) + "\t");
                                if (k%W == W - 1) sb.Append("\r\n");
                        }

                        return sb.ToString();
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }
        }


        public string toString(string imageFileName)
        {
                try
                {
                         b1=null;
                            // Forces a full garbage collection before the next image is decoded,
                            // so earlier bitmaps that are no longer referenced are reclaimed
                            // first; in the folder loops this runs once per file.
                            GC.Collect();
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        using (b1) return toString(b1);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }
        }

         public string toStringBinary(Bitmap b)
        {
                try
                {
                        if (b == null)
                        {
                                message += "Null image!";
                                return null;
                        }
                         b2Array=null ;
                        b2Array=imageToNormalRepresentation(b);
                        if (b1Array == null)
                        {
                                message += "Null image array!";
                                return null;
                        }
                        sb=null;
                        sb = new StringBuilder();
                        for (int k = 0; k < b2Array.Length; k++)
                        {
                                // Values above 48 become 1 and values of 48 or less become 0, with
                                // no separator. For example, {48, 52, 49} with W = 3 gives 011 and
                                // then a line break.
                                if (b2Array[k] > 48)  sb.Append("1"); else sb.Append("0");
                                if (k%W == W - 1) sb.Append("\r\n");
                        }

                        return sb.ToString();

                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }

        }

        public string toStringBinary(string imageFileName)
        {
                try
                {
                         b1=null;
                            GC.Collect();
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        using (b1) return toStringBinary(b1);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }
        }
        /// <summary>
        /// Uses the same threshold as toStringBinary, but puts a tab after each digit, as toString
        /// does; the binary folder writer uses this form.
        /// </summary>
        public string toStringBinaryFile(Bitmap b)
        {
                try
                {
                        if (b == null)
                        {
                                message += "Null image!";
                                return null;
                        }
                         b2Array=null ;
                        b2Array=imageToNormalRepresentation(b);
                        if (b1Array == null)
                        {
                                message += "Null image array!";
                                return null;
                        }
                        sb=null;
                        sb = new StringBuilder();
                        for (int k = 0; k < b2Array.Length; k++)
                        {
                                if (b2Array[k] > 48) sb.Append("1\t"); else  sb.Append("0\t");
                                  if (k%W == W - 1) sb.Append("\r\n");
                        }

                        return sb.ToString();

                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }

        }

           public string toStringBinaryFile(string imageFileName)
        {
                try
                {
                         b1=null;
                            GC.Collect();
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        using (b1) return toStringBinaryFile(b1);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return null;
                }
        }
      
        public bool imageToFile(Bitmap b, string outputFile)
        {
                try
                {
                        if (b == null) return false;
                        // toString runs before the header is written, so W and H already hold this
                        // image's size when they go into lines two and three.
                        string S=toString(b);
                        StreamWriter sw=new StreamWriter(outputFile);
                       // The header is the image count (1 here), the width and the height, one per
                       // line; the folder writers write the same three lines with their own count.
                       sw.WriteLine("1");
                        sw.WriteLine("" + W);
                        sw.WriteLine("" + H);
                        sw.Write(S);
                        sw.Close();
                        return true;
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }
   
        public bool imageToFile(string imageFileName, string outputFile)
        {
                try
                {
                         b1=null;
                            GC.Collect();
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        using (b1) return imageToFile(b1,outputFile);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }
         public bool imageToFileBinary(Bitmap b, string outputFile)
        {
                try
                {
                        if (b == null) return false;
                        // Uses the untabbed toStringBinary form, so each row here is a plain
                        // string of digits.
                        string S=toStringBinary(b);
                        StreamWriter sw=new StreamWriter(outputFile);
                       sw.WriteLine("1");
                        sw.WriteLine("" + W);
                        sw.WriteLine("" + H);
                        sw.Write(S);
                        sw.Close();
                        return true;
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }

        public bool imageToFileBinary(string imageFileName, string outputFile)
        {
                try
                {
                         b1=null;
                            GC.Collect();
                        b1=(Bitmap)(Image.FromFile(imageFileName));
                        using (b1) return imageToFileBinary(b1, outputFile);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }


        public bool folderToFile(string folderName, string outputFile)
        {
                try
                {
                        // Directory.GetFiles lists every file directly in the folder, of any type,
                        // and not those in subfolders; non-image files drop out later when they
                        // fail to load.
                        return folderToFile(Directory.GetFiles(folderName), outputFile);
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }

         public bool folderToFileBinary(string folderName, string outputFile)
        {
                try
                {
                        return folderToFileBinary(Directory.GetFiles(folderName), outputFile);
                }
                catch (Exception e)
                {
                        // Unlike the other catches, this one puts the output path in front of the
                        // exception text.
                        message = outputFile+"-"+e.ToString();
                        return false;
                }
        }

        
      

        public bool folderToFile(string[] fileList, string outputFile)
        {
                try
                {
                        // A null list writes no file and leaves message as it was.
                        if (fileList == null) return false;

                        StringBuilder rows=new StringBuilder();
                        int n=0;
                        for (int k = 0; k < fileList.Length; k++)
                        {
                                // Each path is loaded, converted and disposed by the path overload
                                // of toString. A file that fails returns null and its exception
                                // text replaces message, while the loop goes on with the next
                                // file.
                                string S=toString(fileList[k]);
                                // Images are appended with no separator between them, so a reader
                                // has to split records by the header's width and height; for
                                // example, three readable images among five files give n = 3.
                                if (S != null) { rows.Append(S); n++; }
                                 GC.Collect();
                        }
                        // the header counts the images written: a file that is no image adds no record
                        StreamWriter sw=new StreamWriter(outputFile);
                        sw.WriteLine("" + n);
                        // Width and height come straight from the normal-representation object, so
                        // they are those of the last image processed and not the W and H fields;
                        // the header gives this one size for all records.
                        sw.WriteLine("" + obj_ImageToNormalRepresentation.getW());
                        sw.WriteLine("" + obj_ImageToNormalRepresentation.getH());
                        sw.Write(rows);
                        sw.Close();
                        return true;
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }

         public bool folderToFileBinary(string[] fileList, string outputFile)
        {
                try
                {
                        if (fileList == null) return false;

                        StringBuilder rows=new StringBuilder();
                        int n=0;
                        for (int k = 0; k < fileList.Length; k++)
                        {
                                // Uses the tabbed toStringBinaryFile form, so each value is a 0 or
                                // 1 followed by a tab.
                                string S=toStringBinaryFile(fileList[k]);
                                if (S != null) { rows.Append(S); n++; }
                                 GC.Collect();
                        }
                        // the header counts the images written: a file that is no image adds no record
                        StreamWriter sw=new StreamWriter(outputFile);
                        sw.WriteLine("" + n);
                        sw.WriteLine("" + obj_ImageToNormalRepresentation.getW());
                        sw.WriteLine("" + obj_ImageToNormalRepresentation.getH());
                        sw.Write(rows);
                        sw.Close();
                        return true;
                }
                catch (Exception e)
                {
                        message = e.ToString();
                        return false;
                }
        }


      
     
    }
}

namespace Peldador.TransApplet.KMeans.ImageToRepresentationFile
{
    #region I_ImageToRepresentationFile (version 1)
    //----------------- interface for "ImageToRepresentationFile" (version 1)
    public interface I_ImageToRepresentationFile
    {
        /// <summary>
        /// Transport the bit map to a normal integer array.
        /// </summary>

        int[] imageToNormalRepresentation(Bitmap b);

        int[] imageToNormalRepresentation(string imageFileName);

        string toString(Bitmap b);

        string toString(string imageFileName);


  

        /// <summary>
        /// Lists only the text-form members; getMessage and the binary variants of the public class
        /// are not part of it.
        /// </summary>
        bool imageToFile(Bitmap b, string outputFile);

        bool imageToFile(string imageFileName, string outputFile);


        /// <summary>
        /// A batch is given either as a folder path, whose files are listed, or as an explicit list
        /// of paths.
        /// </summary>
        bool folderToFile(string folderName, string outputFile);

        bool folderToFile(string[] fileList, string outputFile);

  
    }
    #endregion I_ImageToRepresentationFile (version 1)
}
