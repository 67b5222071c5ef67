/*
 * Stores ImageSignature80 items in a two-level array: an outer table of up to 10,000 pages, each
 * page allocated on demand and filled with 10,000 pre-built signatures of size M. A single long
 * position addresses every item, split into a page (position / limit) and an offset (position %
 * limit). lastPos marks the last filled slot, and currPos is a cursor shared by the scan methods.
 * InsertAfter appends at the end and moves the cursor to the new item, while delete walks the list
 * from the start with the same cursor and marks matches in place. toPageString renders one page
 * and skips entries whose first attribute is zero or less.
 */
using System;
using Peldador.TransApplet80.ImageSignature80;
using System.Text;

namespace Peldador.TransApplet80.ImageSignaturList80
{
   /// <summary>
   /// Declares cursor-style access: call Reset, then CurrentItem and Advance until EndOfList, plus
   /// appending and deleting by signature.
   /// </summary>
   interface I_ImageSignatureList
   {
      bool IsEmpty();
      bool IsFull();
         
      bool Clear();

      void Reset();
      bool EndOfList();
      int frame_num();
      int offset_num();
      int page_num();

      void Advance();
      void AdvanceN(int N);
      void backN(int N);
      ImageSignature80.ImageSignature80 CurrentItem();
      bool InsertAfter( ImageSignature80.ImageSignature80 sig);

      bool delete(ImageSignature80.ImageSignature80 sig);

      long getN();
      long getNUsed();
   }

   public class ImageSignatureList
   {
      /// <summary>
      /// Max_frame times limit is 100,000,000, the threshold that IsFull checks.
      /// </summary>
      const int Max_frame =10000;
      const int limit= 10000; //page size, change it to control size of each page
      /// <summary>
      /// Passed to every ImageSignature80 built by createNewFrame and CurrentItem.
      /// </summary>
      internal int M; // the signature size
      /// <summary>
      /// Holds the live count minus one. Deletions lower it but not lastPos, so getNUsed can fall
      /// below getN.
      /// </summary>
      private int N_used;
      private ImageSignature80.ImageSignature80[][] data;
      /// <summary>
      /// Both are -1 when the list is empty. lastPos is the index of the last appended slot, and
      /// currPos is the cursor.
      /// </summary>
      private long currPos, lastPos;
      private int frame, offset;
      /// <summary>
      /// Index of the highest allocated page, or -1 when no page exists.
      /// </summary>
      private int pages;

      /// <summary>
      /// Allocates only the outer page table, since createNewFrame creates pages lazily. Returns
      /// false on an exception instead of throwing.
      /// </summary>
      private bool createList()
      {
         try
         {
            int j  = 0;
            data= new ImageSignature80.ImageSignature80[Max_frame][]; //pages
            while(data == null && j < 120)
            {
               GC.Collect();
               System.Threading.Thread.Sleep(500);
               j++;
               data= new ImageSignature80.ImageSignature80[Max_frame][]; //pages
            }
            if(data == null) throw new Exception("Peldador.TransApplet.Exception: cannot create Array");
         }
         catch(Exception e)
         {
            return false;
         }
         return true;
      }
      /// <summary>
      /// Every position counter starts at -1, so the new list is empty and has no pages.
      /// </summary>
      public ImageSignatureList(int m)
      {
         M= m;
         try
         {
            createList();
            lastPos=currPos=pages=-1;
            N_used=-1;
         }
         catch(Exception ie)
         {
         }
      }

      public bool IsEmpty()
      {
         return lastPos == -1;
      }
      /// <summary>
      /// 100,000,000 is Max_frame pages of limit items, so index 99,999,999 on page 9999 is the
      /// last usable slot.
      /// </summary>
      public bool IsFull()
      {
         return lastPos >=100000000;
      }

      /// <summary>
      /// Resets the counters and drops the whole page table, leaving data null until createList
      /// runs again, as Clear does.
      /// </summary>
      private bool clearArray()
      {
         long frameN= lastPos/limit;
         lastPos=-1;
         N_used=-1;
         lastPos=currPos =-1;
         try
         {
            if(lastPos>-1)
            {
               for(int i=0;i<=frameN;i++)
                  data[i]=null;
            }
            data=null;
         }
         catch(Exception e)
         {
            return false;
         }
         GC.Collect();
         return true;
      }
      public bool Clear()
      {
         clearArray();
         try
         {
            createList();
            lastPos=-1;
            N_used=-1;
            lastPos=currPos =pages =-1;
         }
         catch(Exception e)
         {
            return false;
         }
         return true;
      }
      public void Finalize()
      {
         clearArray();
      }
      
      /// <summary>
      /// Starts a scan at index 0. On an empty list EndOfList is true at once, because lastPos is
      /// -1.
      /// </summary>
      public void Reset()
      {
         currPos=0;
      }
      public bool EndOfList()
      {
         return currPos>lastPos;
      }

      /// <summary>
      /// For example, currPos 25,003 gives page 2 and offset 5,003.
      /// </summary>
      public int frame_num()
      {
         return (int)(currPos/limit);
      }

      public int offset_num()
      {
         return (int)(currPos % limit);
      }

      public int page_num()
      {
         return pages+1;
      }

      public void Advance()
      {
         currPos++;
      }

      /// <summary>
      /// Has no bounds check. A cursor moved outside 0..lastPos makes CurrentItem return a blank
      /// signature.
      /// </summary>
      public void AdvanceN(int N)
      {
         currPos+=N;
      }
      public void backN(int N)
      {
         currPos-=N;
      }

      /// <summary>
      /// An out-of-range position or an unallocated page raises an exception, and the catch returns
      /// a new empty signature of size M instead.
      /// </summary>
      public ImageSignature80.ImageSignature80 CurrentItem()
      {
         try
         {
            int frame, offset;
            frame=(int)(currPos /limit);
            offset= (int)(currPos % limit);
            return data[frame][offset];
         }
         catch(Exception e)
         {
            return new ImageSignature80.ImageSignature80(M);
         }
      }
      /// <summary>
      /// Appends at lastPos+1 wherever the cursor is, then leaves the cursor on the new item. Every
      /// failure path undoes the three counter increments.
      /// </summary>
      public bool InsertAfter( ImageSignature80.ImageSignature80 sig)
      {
         lastPos++;
         currPos=lastPos;
         N_used++;
         if(IsFull())
         {
             lastPos--;
             currPos=lastPos;
             N_used--;
             throw new Exception("Peldador.TransApplet.Exception: Design limit reached. The number of items must be less than "+100000000);
         }
         frame= frame_num();
         offset = offset_num();
         try{
         // The first item of each page triggers allocation. When lastPos goes from 9,999 to
         // 10,000, page 1 is created at offset 0 and pages becomes 1.
         if(offset == 0)
         {
            bool newFrame = createNewFrame(frame);
            if(!newFrame)
            {
               lastPos--;
               currPos=lastPos;
               N_used--;
               return false;
            }
             pages++;
         }
         // Copies into the pre-built slot object rather than storing sig itself.
         data[frame][offset].setSignature(sig);
         }
         catch(Exception e)
         {
            currPos--;
            lastPos--;
            N_used--;
            return false;
         }
         return true;
      }

      /// <summary>
      /// Fills the page with empty signatures, so setSignature and toPageString can call into any
      /// slot.
      /// </summary>
      private bool createNewFrame(int frame)
      {
         if(frame>Max_frame)
         {
            throw new Exception("Peldador.TransApplet.Exception: cannot create Array");
         }
         try
         {
            int j  = 0;
            data[frame]= new ImageSignature80.ImageSignature80[limit];
            while(data[frame] == null && j < 120)
            {
               GC.Collect();
               System.Threading.Thread.Sleep(500);
               j++;
               data[frame]= new ImageSignature80.ImageSignature80[limit];
            }
            if(data[frame] == null) throw new Exception("Peldador.TransApplet.Exception: cannot create Array");
            for(int i=0; i< limit; i++)
            {
               data[frame][i]= new ImageSignature80.ImageSignature80(M);
            }
         }
         catch(Exception e)
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Scans from the start with the shared cursor, so it leaves currPos past the end. Every item
      /// with the ID is marked by setting attribute 0 to -10000, and an item already marked is not
      /// counted twice. Slots stay in place, so getN does not change.
      /// </summary>
      public bool delete(string deleteID)
      {
         bool  find = false;
         try{
         Reset();
         while(!EndOfList())
         {
            if(CurrentItem().getID().Equals(deleteID))
            { int frame=(int)(currPos /limit);
              int offset= (int)(currPos % limit);
               if(data[frame][offset].getSignatureAttributes(0)!= -10000)
               {
                  data[frame][offset].setSignature_Element_Index(-10000,0);
                  N_used--;
                  find=true;
               }
            }
            Advance();
         }
         }
         catch(Exception e) { return false;}
         return find;
      }
      
      public bool delete(ImageSignature80.ImageSignature80 sig)
      {
         return delete(sig.getID());
      }
      
      /// <summary>
      /// Counts all appended slots, including deleted ones.
      /// </summary>
      public long getN()
      {
         return lastPos+1;
      }
      
      public int getM()
      {
         return M;
      }
      
      public long getNUsed()
      {
         return N_used+1;
      }

      public int getNumberOfFrames()
      {
         return pages+1;
      }

      /// <summary>
      /// Returns an empty string for a page outside 0..pages or on any exception. Each kept item is
      /// its toString plus CRLF.
      /// </summary>
      public string toPageString(int pageNumber)
      {
         string rect="";
         if(pageNumber<0)
            return rect;
         if(pageNumber>pages)
            return rect;

         // The last page is read only up to the offset of lastPos, while full pages read all limit
         // slots.
         if(pageNumber==pages)
         {
            int frame=(int)(lastPos /limit); //reach to the end frame already
            int offset = (int)(lastPos % limit);
            try
            {
               StringBuilder page = new StringBuilder();
               for(int i =0;i<= offset;i++)
               {
                  // Skips deleted items, whose attribute 0 is -10000, and any other item with a
                  // value of zero or less.
                  if(data[pageNumber][i].getSignatureAttributes(0)<=0)
                     continue;
                  rect = data[pageNumber][i].toString()+'\r'+'\n';
                  page.Append(rect);
               }
               return page.ToString();
            }catch { return "";}
         }
         try
         {
              StringBuilder page = new StringBuilder();
            for(int i =0;i<limit; i++)
            {
               if(data[pageNumber][i].getSignatureAttributes(0)<=0)
                  continue;
               rect = data[pageNumber][i].toString()+'\r'+'\n';
               page.Append(rect);
            }
            return page.ToString();
         }catch { return "";}
      }

      /// <summary>
      /// Works like Finalize: it empties the list and leaves data null, so InsertAfter returns
      /// false until Clear rebuilds the table.
      /// </summary>
      public void clearRAM()
      {
         clearArray();
      }
   }
}
