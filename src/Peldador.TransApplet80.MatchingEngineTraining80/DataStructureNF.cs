using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.MatchingEngineTraining80
{
/**
 *  This class is the main structure for neural template (NF) training.
 *
 *  NArray is the number of gap cells in this NF.
 *  abmtg[] is the array holding the DataStructureNFGapCell objects.
 *
 *  @see DataStructureNFGapCell
*/

public class DataStructureNF
{
    private int                      NArray;
    private MessageWindow            msg;
    private DataStructureNFGapCell[] abmtg;
    private bool                     canPrint = false;

    public DataStructureNF(int n, int Nx, MessageWindow msg1)
    {
        NArray = n;      /* NArray is the number of NF in this DataStructureNF */
        msg = msg1;

        abmtg=new DataStructureNFGapCell[NArray];
        // Every gap gets Nx bins. getSize and getM read gap 0, so NArray must be at least 1.
        for (int i = 0; i < NArray; i++)
            abmtg[i] = new DataStructureNFGapCell(Nx, msg1);
    }

    public int getSize()
    {
        // Gap 0 speaks for all of them because setSize gives every gap the same size.
        return (abmtg[0].getSize());
    }

    public void setSize(int i)
    {
        for (int j = 0; j < NArray; j++)
            abmtg[j].setSize(i);
    }

    public int getN()
    {
        return NArray;
    }

    public void setN(int i)
    {
        NArray = i;
    }

    private int getM()
    {
        return (abmtg[0].getNX());
    }

    /**
     *  Sets and gets
    */

    public int getXMax(int k)
    {
        return (abmtg[k].getXMax());
    }

    public void setXMax(int k, int i)
    {
        abmtg[k].setXMax(i);
    }

    public int getXMin(int k)
    {
        return (abmtg[k].getXMin());
    }

    public void setXMin(int k, int i)
    {
        abmtg[k].setXMin(i);
    }

    public int getXIndex(int k, int x)
    {
        return (abmtg[k].getXIndex(x));
    }

    /**
     *  Initialize DataStructureNF
     *  <p>Initialize the kth DataStructureNFGapCell.
     *
     *  @param      k      The kth DataStructureNFGapCell
    */

    public void init(int k, int xMax1, int xMin1)
    {
        // This sets the gap's range and rebuilds x[], but keeps y[], so values set before init
        // stay in both lines.
        abmtg[k].init(xMax1, xMin1);
    }

    public void set(int k, int xin, int yin)
    {
        abmtg[k].set(xin, yin);
    }

    public void reverseSet(int k, int xin, int yin)
    {
        // This eases the lines toward yin by a tenth instead of replacing them.
        abmtg[k].reversSet(xin, yin);
    }

    /**
     *  <p>After all points are set in gap[k], build Y data array.
     *      return false if all points are zero. 
     *      This case will be handled in general algorithm.
     *      
     *  @param      k       The index of gap[k]
     *  @return True if there are some non-zero data values on gap[k].
     *  @see DatastructureNFGapCell
    */

    public bool buildY(int k)
    {
        return (abmtg[k].buildY());
    }

    /**
     *  <p>Get the value of the max (min) template line of gap[k] at xin.
     *  
     *  @param      k       Gap[k].
     *  @param      xin     The x value.
    */

    public int getYMax(int k, int xin)
    {
        return (abmtg[k].getYMax(xin));
    }

    public int getYMin(int k, int xin)
    {
        return (abmtg[k].getYMin(xin));
    }

    /**
     *  For testing and debugging
     *  Output X[] and Y[] with string format
     *      x  Y  Y[i] temp[i]
     *  With each pair X[i] and Y[i] in a ascending order.
     *  Y[i] are maximum values among X[j] in a bin i.
     *
     *      int k;  N[k] in question for ouput.
     *      int nX; N[k] X size
     *      int Y[];
     *      int X[];
    */

    public void printXYMax(int k)
    {
        abmtg[k].printXYMax();
    }

    public void printXYMin(int k)
    {
        abmtg[k].printXYMin();
    }

    public DataStructureNFGapCell getGap(int k)
    {
        return abmtg[k];
    }
    internal void appendText(string s)
    {
        msg.appendText(s);
    }
    internal void setText(string s)
    {
        msg.setText(s);
    }

}

/**
 *  This class defines a basic cell data structure holding x[] and xMax and xMin.
 *
 *  Nx is the number of neural markers in a DataStructureNFGapCell.
 *
 *  @see DataStructureNF
*/

public class DataStructureNFBasicCell
{
    protected const int MAX = 0, MIN = 1;
    protected int Nx;
    internal int xMax, xMin;
    protected int[] x;
    protected int[] y;
    protected MessageWindow msg;
    protected int[] temp;
    /// <summary>
    /// A new cell is a max line; DataStructureNFGapCell sets the type of both of its lines.
    /// </summary>
    internal int type_MaxOrMin = MAX;
    protected bool canPrint = false;

    public DataStructureNFBasicCell(int n, MessageWindow msg1)
    {
        Nx = n;
        msg = msg1;
        x = new int[Nx];
        y = new int[Nx];
        temp = new int[Nx];
    }

    public int getType()
    {
        return type_MaxOrMin;
    }

    public void setType(int i)
    {
        type_MaxOrMin = i;
    }

    public int getNX()
    {
        return Nx;
    }

    public void setNX(int i)
    {
        Nx = i;
    }

    public int getMax()
    {
        return xMax;
    }

    public void setMax(int i)
    {
        xMax = i;
    }

    public int getMin()
    {
        return xMin;
    }

    public void setMin(int i)
    {
        xMin = i;
    }

    public int[] getDataX()
    {
        return x;
    }

    public void setDataX(int[] x1)
    {
        x = x1;
    }

    public int[] getDataY()
    {
        return y;
    }

    public void setDataY(int[] y1)
    {
        y = y1;
    }

    public void init(int xMax1, int xMin1, int type1)
    {
        setMax(xMax1);
        setMin(xMin1);
        setType(type1);

        buildX();
        if (canPrint)
            printX();
    }

    /**
     *  <p>Build x[] according to the data setting.
     *  <br>x[0] is xMin.
    */

    private void buildX()
    {
        x[0] = xMin;
        // The width counts both ends. With xMin 0, xMax 99 and Nx 10, delta is 100 and x[] = 0,
        // 10, ..., 90.
        int delta = (xMax - xMin + 1);
        for (int j = 1; j < Nx; j++)
        {
            // Multiplying before dividing keeps the bins evenly spaced when delta is not a
            // multiple of Nx.
            x[j] = xMin + j * delta / Nx;
        }
    }

    /**
     *  For testing and debugging
     *  Output X[] with string format.
     *      x[]
    */

    private void printX()
    {
        for (int i = 0; i < Nx; i++)
        {
            appendText(i + " " + x[i] + "\n");
        }
    }
    internal void appendText(string s)
    {
        msg.appendText(s);
    }
    internal void setText(string s)
    {
        msg.setText(s);
    }

}

public class DataStructureNFSingleCell : DataStructureNFBasicCell
{
    /**
     *  abmTemplateLineType is for get template line type
     *
     *  @param  type of template line.
    */
    protected const int VERYLARGE = 4, LARGE = 3, NORMAL = 2, SMALL = 1, VERYSMALL = 0;

    protected int abmTemplateLineType = NORMAL;
    private bool debug = false;

    public DataStructureNFSingleCell(int n, MessageWindow msg1) : base(n, msg1)
    {
    }

    public int getSize()
    {
        return abmTemplateLineType;
    }

    public void setSize(int i)
    {
        abmTemplateLineType = i;
    }

    /**
     *  Get the index of Y[] array corresponding to the input X[] value.
     *  @param  x  value to be searched and find the corresponding index.
     *
     *  @return The corresponding index.
    */

    public int getXIndex(int x)
    {
        int delta = (xMax - xMin + 1);         //allow x[xMax] = Nx;
        // With xMin 0, xMax 99 and Nx 10, x 45 falls in bin 45*10/100 = 4.
        int returnIndex = (x - xMin) * Nx / delta;
        // The clamps send anything outside the range to the edge bins, so no x can index past y[].
        if (x <= xMin)
            returnIndex = 0;
        if (x >= xMax)
            returnIndex = Nx - 1;
        return returnIndex;

    }

    /**
     *  @param  yin Data input.
    */

    private void setY(int i, int yin)
    {
        // y[] starts at 0, so a max line ignores inputs of 0 or below.
        if (type_MaxOrMin == MAX)           //Maximum
        {
            if (yin > y[i])
                y[i] = yin;                 //y[i] is initialized as 0 in Comon
        }
        if (type_MaxOrMin == MIN)            //Minimum
        {
            // 0 means no value yet, so the first input is taken as it is, whatever its size.
            if (y[i] == 0) y[i] = yin;      // No set to zero
            else if (yin < y[i])
                y[i] = yin;
        }
    }

    /**
     *  for pixel going out, smooth effect
     *  @param  i   Postion in arraries x[], y[] and temp[].
     *  @param  yin Data input.
    */

    private void reverseSetY(int i, int yin)
    {
        if (type_MaxOrMin == MAX)           //Maximum
        {
            // This moves a tenth of the way down: y 100 and yin 50 give (900 + 50) / 10 = 95.
            // Larger inputs leave y unchanged.
            if (yin < y[i])
                y[i] = (y[i] * 9 + yin) / 10;
        }
        if (type_MaxOrMin == MIN)            //Minimum
        {
            // This moves a tenth of the way up: y 50 and yin 100 give 55.
            if (y[i] == 0) y[i] = yin;      // No set to zero
            else if (yin > y[i])
                y[i] = (y[i] * 9 + yin) / 10;
        }
    }

    /**
     *  @param  xin Input data in X[].
     *  @param  yin Input data in Y[].
    */

    public void set(int xin, int yin)
    {
        int i = getXIndex(xin);

        setY(i, yin);
    }

    /**
     *  @param  xin Input data in X[].
     *  @param  yin Input data in Y[].
    */

    public void reverseSet(int xin, int yin)
    {
        int i = getXIndex(xin);

        reverseSetY(i, yin);
    }

    /**
     *  <p>Build up the line for min and max cells.
     *  <p>This is a global line, not for any specific x.
    */

    public bool buildY()
    {
        int i, j;
        int numberOfAssignedValue = 0;

        for (i = 0; i < Nx; i++)
        {
            // Only positive values count as set, so buildY treats bins at 0 or below as gaps.
            if (y[i] > 0) temp[i] = 1;
            else          temp[i] = 0;
            numberOfAssignedValue += temp[i];
            
            if (canPrint)
                appendText(i + " " + temp[i] + "\n");
        }

        // With no set bin, the line is left as it is and false is returned.
        if (numberOfAssignedValue == 0)
            return false;

        if (temp[0] == 0)
        {
            // A set bin exists, so the scan stops before Nx. The leading empty bins take its
            // value.
            for (j = 0; temp[j] == 0 && j < Nx; j++) ;
            if (j < Nx)            /* if found some remaining j */
                for (i = 0; i < j; i++)
                {
                    y[i] = y[j];
                    temp[i] = 1;
                }
        }

        if (temp[Nx - 1] == 0)
        {
            // Likewise, the trailing empty bins take the last set value.
            for (j = Nx - 1; temp[j] == 0 && j >= 0; j--) ;
            if (j >= 0)            /* if found some remaining j */
                for (i = Nx - 1; i > j && i >= 0; i--)
                {
                    y[i] = y[j];
                    temp[i] = 1;
                }
        }

        // Both ends are now set, so every inner gap has a set bin on each side. A max line [5, 0,
        // 0, 8] becomes [5, 8, 8, 8]; a min line becomes [5, 5, 5, 8].
        int last = 0, current = 0, between = 0;
        i = 0;
        while (i < Nx)
        {
            if (temp[i] == 1)
            {
                last = i;
                i++;
            }
            else
            {
                //find a zero
                current = i;
                while (temp[current] == 0 && current < Nx)
                    current++;
                //current > i, find a nonzero y[current] value
                //find a between = constant
                if (type_MaxOrMin == MAX)
                    between = System.Math.Max(y[last], y[current]);
                else
                    between = System.Math.Min(y[last], y[current]);
            }
            // After a set bin, current is never past last, so this fills only right after a gap
            // was found, and i then resumes at current.
            for (i = last + 1; i < current; i++)
            {
                y[i] = between;
                temp[i] = 1;
            }
        }//end while (i < Nx)

        // Smoothing follows the fill, so it never sees an empty bin.
        smoothY();                //regardless of MinMax

        return true;
    }

    /**
     *  
     *  <p>Smooth the Y array.
     *  <br>For Y[i] which is a local min (max), it needs to be smoothed.
     *  <br>Not applied for 0 and Nx-1 (endpoints), but only in the middle.
    */

    private void smoothY()
    {
        if (getType() == MAX)
            smoothYMax();
        else if (getType() == MIN)
            smoothYMin();
    }

    /**
     *  smooth for max template line
    */

    private void smoothYMax()
    {
        if (canPrint)
            appendText(" abmTemplateLineType = " + abmTemplateLineType + "\n");

        // A size other than 0 to 4 leaves the max line unsmoothed.
        if (abmTemplateLineType == VERYSMALL)
            smoothYMax_verysmall();
        else if (abmTemplateLineType == SMALL)
            smoothYMax_small();
        else if (abmTemplateLineType == NORMAL)
            smoothYMax_normal();
        else if (abmTemplateLineType == VERYLARGE)
            smoothYMax_verylarge();
        else if (abmTemplateLineType == LARGE)
            smoothYMax_large(2);
    }

    private void smoothYMax_verysmall()
    {
        // This works in place from left to right, so a raised bin already counts for the next one.
        // Neighbours 4 and 10 lift y[i] to at least 7.
        for (int i = 1; i < Nx - 1; i++)
        {
            int first1 = y[i - 1];
            int next1 = y[i + 1];
            int middle = (first1 + next1) / 2;

            if (y[i] < middle) y[i] = middle;
        }//end for
    }

    private void smoothYMax_small()
    {
        // This starts at 3 and stops 3 short of the end, so the first three and last three bins
        // stay as they are. With Nx below 7, nothing changes.
        for (int i = 3; i < Nx - 3; i++)
        {
            int first1 = y[i - 1];
            int first2 = y[i - 2];
            int next1 = y[i + 1];
            int next2 = y[i + 2];
            int middle = (first1 + first2 + next2 + next1) / 4;

            if (y[i] < middle) y[i] = middle;

        }//end for
    }

    private void smoothYMax_normal()
    {
        // This works like the small smoothing, but over three bins on each side and with the same
        // untouched ends.
        for (int i = 3; i < Nx - 3; i++)
        {
            int first1 = y[i - 1];
            int first2 = y[i - 2];
            int first3 = y[i - 3];
            int next1 = y[i + 1];
            int next2 = y[i + 2];
            int next3 = y[i + 3];
            int middle = (first1 + first2 + first3 + next1 + next2 + next3) / 6;

            if (y[i] < middle) y[i] = middle;

        }//end for
    }

    private void smoothYMax_verylarge()
    {
        /* print original y values */
        if (canPrint)
            for (int i = 0; i < Nx - 1; i++)
            {
                appendText(" " + y[i]);
            }
        if (canPrint)
            appendText("\n");

        /* find max(maxIndex) */

        int maxValue = y[0];
        int maxIndex = 0;
        // The last bin is left out of the peak search.
        for (int i = 1; i < Nx - 1; i++)
        {
            if (maxValue < y[i])
            {
                maxValue = y[i];
                maxIndex = i;
            }
        }//end for

        //from 0 to maxIndex;

        for (int i = 0; i < maxIndex; i++)
        {
            // This makes the line rise up to the peak by lifting each bin to the one before it.
            // The guard keeps the last bin unchanged in this pass.
            if (i + 1 < Nx - 1)
            {
                if (y[i + 1] < y[i])
                    y[i + 1] = y[i];
            }
        } //end for

        //from Nx-1 to maxIndex;

        for (int i = Nx - 1; i > maxIndex; i--)
        {
            // From the end back to the peak, each bin is lifted to the one after it. [3, 1, 5, 2,
            // 4] becomes [3, 3, 5, 4, 4]: a single peak, never lower than before.
            if (i - 1 >= 0)
            {
                if (y[i - 1] < y[i])
                    y[i - 1] = y[i];
            }
        } //end for

        /* print modified y values */
        if (canPrint)
            for (int i = 0; i < Nx - 1; i++)
            {
                appendText(" " + y[i]);
            }
        if (canPrint)
            appendText("\n");
    }

    /**
     *  fallstep is the total fall step. 
     *  For fall step less than fallstep, it will be levelled as fallstep.
    */

    private void smoothYMax_large(int fallstep)
    {
        // The small smoothing runs first; only then is the fall limited.
        smoothYMax_small();

        for (int i = 0; i < Nx - 1; i++)
        {
            if (canPrint)
                appendText(" " + y[i]);
        }
        if (canPrint)
            appendText("\n");

        int maxValue = y[0];
        int maxIndex = 0;
        for (int i = 1; i < Nx - 1; i++)
        {
            if (maxValue < y[i])
            {
                maxValue = y[i];
                maxIndex = i;
            }
        }//end for

        //from 0 to maxIndex;

        for (int i = 0; i < maxIndex; i++)
        {
            if (i + 1 < Nx - 1)
            {
                // On the way to the peak, a bin may lie at most fallstep below the one before it:
                // y[i] 10 lifts y[i+1] to at least 8.
                if (y[i + 1] < y[i] - fallstep)
                    y[i + 1] = y[i] - fallstep;
            }
        } //end for

        //from Nx-1 to maxIndex;

        for (int i = Nx - 1; i > maxIndex; i--)
        {
            if (i - 1 >= 0)
            {
                // The same limit applies from the end back to the peak.
                if (y[i - 1] < y[i] - fallstep)
                    y[i - 1] = y[i] - fallstep;
            }
        } //end for
        for (int i = 0; i < Nx - 1; i++)
        {
            if (canPrint)
                appendText(" " + y[i]);
        }
        if (canPrint)
            appendText("\n");
    }

    /**
     *  smooth for min template line
    */

    private void smoothYMin()
    {
        // The min line has only this one smoothing, whatever the size. It lowers any bin above the
        // mean of its two neighbours.
        for (int i = 1; i < Nx - 1; i++)
        {
            int first1 = y[i - 1];
            int next1 = y[i + 1];
            int middle = (first1 + next1) / 2;

            if (y[i] > middle) y[i] = middle;
        }//end for
    }


    /**
     *  Get the Y[] value corresponding to the input xin value
     *
     *  <p>It will be called by DataStructureNFGapCell.getYMax(xin) and getYMin(xin)
     *
     *  @param  xin Input value to be estimated.
     *  @return Value of y[] at the index corresponding to input xin.
    */

    public int getY(int xin)
    {
        // The index is clamped, so an xin outside the range gets the edge bin's value.
        int ix = getXIndex(xin);
        if (debug)
            appendText("xin = " + xin + " i = " + ix + " YMax = " + y[ix] + "\n");
        return y[ix];
    }

    /**
     *  For testing and debugging
     *  Output X[] and Y[] with string format
     *      x  y
     *  With each pair X[i] and Y[i] in a ascending order.
     *
     *      int nX; X size
     *      int Y[];
     *      int X[];
    */

    public void printXY()
    {
        for (int i = 0; i < Nx; i++)
        {
            appendText(i + " " + x[i] + "  " + y[i] + "  " + temp[i] + "\n");
        }
    }

}


/**
 *  This class defines a gap data structure holding max and min lines.
 *
 *  Nx is the number of neural markers in a DataStructureNFGapCell.
 *
 *  @see DataStructureNFSingleCell
*/


public class DataStructureNFGapCell
{
    private int Nx;
    private int xMax, xMin;       // outmost and inmost bouding x

    private MessageWindow msg;

    private DataStructureNFSingleCell max;
    private DataStructureNFSingleCell min;

    private bool canPrint = false;

    public DataStructureNFGapCell(int n, MessageWindow msg1)
    {
        Nx = n;
        msg = msg1;

        max = new DataStructureNFSingleCell(Nx, msg1);
        min = new DataStructureNFSingleCell(Nx, msg1);
        // init sets these types again, with the same values.
        max.type_MaxOrMin = 0;     // MAX
        min.type_MaxOrMin = 1;     // MIN
    }

    public int getSize()
    {
        return max.getSize();
    }

    public void setSize(int i)
    {
        max.setSize(i);
        min.setSize(i);
    }

    public int getNX()
    {
        return Nx;
    }

    public void setNX(int i)
    {
        Nx = i;
    }

    public int getXMax()
    {
        return xMax;
    }

    public void setXMax(int i)
    {
        xMax = i;
        // The value is pushed to both lines, which each do their own binning.
        max.setMax(i);
        min.setMax(i);
    }

    public int getXMin()
    {
        return xMin;
    }

    public void setXMin(int i)
    {
        xMin = i;
        max.setMin(i);
        min.setMin(i);
    }

    public int getXIndex(int x)
    {
        // Both lines share Nx and the range, so the max line's bin is the min line's bin too.
        return max.getXIndex(x);
    }

    public void init(int xMax1, int xMin1)
    {
        setXMax(xMax1);
        setXMin(xMin1);

        // This does not clear y[], so samples set before init stay.
        max.init(xMax1, xMin1, 0);     // MAX
        min.init(xMax1, xMin1, 1);     // MIN
    }

    public void set(int xin, int yin)
    {
        // Every sample feeds both lines.
        max.set(xin, yin);
        min.set(xin, yin);
    }

    public void reversSet(int xin, int yin)
    {
        max.reverseSet(xin, yin);
        min.reverseSet(xin, yin);
    }

    /**
     *  After all points are set in gap, build Y array.
     *  <p>return false if all points are zero. 
    */

    public bool buildY()
    {
        // && stops at the first false, so when the max line has no positive value the min line is
        // not built.
        return max.buildY() && min.buildY();
    }

    public int getYMax(int xin)
    {
        return max.getY(xin);
    }

    public int getYMin(int xin)
    {
        return min.getY(xin);
    }

    public void printXYMax()
    {
        max.printXY();
    }

    public void printXYMin()
    {
        min.printXY();
    }

    public DataStructureNFSingleCell getMax()
    {
        return max;
    }
    public DataStructureNFSingleCell getMin()
    {
        return min;
    }
    internal void appendText(string s)
    {
        msg.appendText(s);
    }
    internal void setText(string s)
    {
        msg.setText(s);
    }

}
}
