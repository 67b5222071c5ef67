/*
 * Scores one attribute vector against seven fixed, back-to-back index ranges that together cover
 * indices 0 to 454, and reports which range scores best. start copies each range out of
 * theAttributes into its own array, scores it with score, and stores the seven results in scores.
 * Helper then turns those results into the message text, the winning position in maxType and the
 * returned maximum. The instance is reused from one call to the next, so message and maxType
 * always hold the latest start call's results.
 */
namespace Peldador.TransApplet80.KMeans
{
    class GetScore
    {
        internal string message = "";
        internal int maxType = 0;

        //Larger Passenger Ships -see file 0-35
        int LargerPassengerStart = 0;
        int LargerPassengerEnd = 35;
        /// <summary>
        /// Each Count must equal End - Start + 1: a larger count would overrun its slice array in
        /// start, and a smaller one would leave trailing zeros that lower that range's score.
        /// </summary>
        int LargerPassengerCount = 36;


        //Small Passenger Ships -see file 36-72
        int SmallPassengerStart = 36;
        int SmallPassengerEnd = 72;
        int SmallPassengerCount = 37;


        //Cargo(Container Ships)  -see file 73-135
        int CargoContainerStart = 73;
        int CargoContainerEnd = 135;
        int CargoContainerCount = 63;


        /// Cargo(General /Bulk/Reefer)Ships(CRANES)- 136-229
        int CargoCranesStart = 136;
        int CargoCranesEnd = 229;
        int CargoCranesCount = 94;


        //Cargo(Tankers)Ships - 230-377
        int CangoTankerStart = 230;
        int CangoTankerEnd = 377;
        int CangoTankerCount = 148;




        //HIGH Speed Craft - 378-395
        int HIGHSpeedStart = 378;
        int HIGHSpeedEnd = 395;
        int HIGHSpeedCount = 18;






        //Cargo(Automobile Carriers) - 396-454
        int CargoAutoStart = 396;
        int CargoAutoEnd = 454;
        int CargoAutoCount = 59;



        /// <summary>
        /// Filled in positions 0 to 6 in the order start processes the ranges; maxType is a
        /// position in this array.
        /// </summary>
        float[] scores = new float[7];

        Helper helper = new Helper();

        
        /// <summary>
        /// theAttributes must have at least 455 entries because the last range reads index 454; a
        /// shorter array throws IndexOutOfRangeException.
        /// </summary>
        internal float start(int imageArraySum, int[] theAttributes)
        {

           

            //Larger Passenger Ships
            int[] LargerPassenger1 = new int[LargerPassengerCount];
            for (int i = LargerPassengerStart; i <= LargerPassengerEnd; i++)
            {
                LargerPassenger1[i - LargerPassengerStart] = theAttributes[i];
            }

            scores[0] = score(imageArraySum, LargerPassenger1);
            ////////////



            //Small Passenger Ships
            int[] SmallPassenger1 = new int[SmallPassengerCount];
            for (int i = SmallPassengerStart; i <= SmallPassengerEnd; i++)
            {
                SmallPassenger1[i - SmallPassengerStart] = theAttributes[i];
            }

            scores[1] = score(imageArraySum, SmallPassenger1);
            ////////////////////////





            //Cargo(Container Ships
            int[] Cargo = new int[CargoContainerCount];
            for (int i = CargoContainerStart; i <= CargoContainerEnd; i++)
            {
                Cargo[i - CargoContainerStart] = theAttributes[i];
            }

            scores[2] = score(imageArraySum, Cargo);
            //////////////////





            //Cargo(General /Bulk/Reefer)Ships(CRANES)
            int[] cargo1 = new int[CargoCranesCount];
            for (int i = CargoCranesStart; i <= CargoCranesEnd; i++)
            {
                cargo1[i - CargoCranesStart] = theAttributes[i];
            }

            scores[3] = score(imageArraySum, cargo1);
            //////////////////////











            //Cargo(Tankers)Ships
            int[] cargo2 = new int[CangoTankerCount];
            for (int i = CangoTankerStart; i <= CangoTankerEnd; i++)
            {
                cargo2[i - CangoTankerStart] = theAttributes[i];
            }

            scores[4] = score(imageArraySum, cargo2);
            //////////////////////








            //HIGH Speed Craft
            int[] high1 = new int[HIGHSpeedCount];
            for (int i = HIGHSpeedStart; i <= HIGHSpeedEnd; i++)
            {
                high1[i - HIGHSpeedStart] = theAttributes[i];
            }

            scores[5] = score(imageArraySum, high1);
            //////////////////////





           







            //cargo(Automobile Carriers)
            int[] car = new int[CargoAutoCount];
            for (int i = CargoAutoStart; i <= CargoAutoEnd; i++)
            {
                car[i - CargoAutoStart] = theAttributes[i];
            }

            scores[6] = score(imageArraySum, car);


            // This replaces the per-range text that score wrote into message, so only the seven
            // space-separated scores remain. Ties for the best score go to the lowest range
            // position.
            message = helper.toString(scores);
            maxType = helper.maxIndex(scores);
            return helper.max(scores);
        }



        private float score(int imageArraySum, int[] theAttributes)
        {
            message = "Features = " + theAttributes.Length + "\tsum = " + imageArraySum
                + "\tcorrection = " + 10000 * 1.0f / imageArraySum + "\tAdjusted Feature Count (>=0) = " +
                helper.countWithThreshold(theAttributes, 0) * 10000 * 1.0f / (imageArraySum *
                (theAttributes.Length)) + "\t\n";

            // The score is the number of positive attributes in the range, scaled by 10000 /
            // (imageArraySum * range length). Example: 18 of 36 positive with imageArraySum 400
            // gives 18*10000/(400*36) = 12.5. The division is done in float, so an imageArraySum
            // of 0 gives infinity, or NaN if no attribute is positive, instead of an exception.
            return helper.countWithThreshold(theAttributes, 0) * 10000 * 1.0f / (imageArraySum *
                (theAttributes.Length));



        }




    }
}
