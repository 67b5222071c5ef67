/*
 * A three-level class chain. The base holds the back-reference, the TrainHigh, the two gate
 * constants and trainStatus. The top class turns int input into chars, counts the entries above
 * '0' among the first gd.N as sum, and checks the matching constant. It then calls TrainHigh with
 * gd.SetOfSymmetryIndex. Retraining is refused until a train call has set trainStatus.
 */
namespace Peldador.PolyApplet80
{
    class polyAppletTrainLayerData
    {
        internal polyAppletTrain80 a;
        internal TrainHigh trnh;
        internal const int SecurityTrain = 1276494311;
        internal const int SecurityRetrain = 1389652323;
        /// <summary>
        /// Only train33 sets this. It stays false until a train succeeds, and retrain leaves it
        /// unchanged.
        /// </summary>
        internal bool trainStatus;
        internal polyAppletTrainLayerData(polyAppletTrain80 a1)
        {
            a = a1;
            trnh = new TrainHigh(a.h70, a.gd);
        }
    }
    class polyAppletTrainLayerLow : polyAppletTrainLayerData
    {
        internal polyAppletTrainLayerLow(polyAppletTrain80 a1)
            : base(a1)
        { }
    }
    class polyAppletTrainLayer : polyAppletTrainLayerLow
    {
        internal polyAppletTrainLayer(polyAppletTrain80 a1)
            : base(a1)
        { }
        public bool train(int[] position2)
        {
            char[] position1 = new char[position2.Length];
            for (int k = 0; k < position2.Length; k++)
            {
                position1[k] = (char)position2[k];
            }
            return train(position1);
        }

        public bool train(char[] position1)
        {
            int sum = 0;
            // The loop runs to gd.N, not to the array length, so an array shorter than gd.N throws
            // IndexOutOfRangeException.
            for (int k = 0; k < a.gd.N; k++)
                if (position1[k] > '0') sum++;
            return train33(SecurityTrain, position1, sum);
        }
        public bool train33(int x, char[] position1, int sum)
        {
            // Any value other than the train constant logs a message and returns false, with
            // trainStatus left unchanged.
            if (x != SecurityTrain)
            {
                a.appendText("Train initialization fails!");
                return false;
            }
            trainStatus = trnh.htrain33(a.gd.SetOfSymmetryIndex, sum, position1);
            return trainStatus;
        }
        internal bool retrain(int[] position2)
        {
            char[] position1 = new char[position2.Length];
            for (int k = 0; k < position2.Length; k++)
            {
                position1[k] = (char)position2[k];
            }
            return retrain(position1);
        }
        internal bool retrain(char[] position1)
        {
            int sum = 0;
            for (int k = 0; k < a.gd.N; k++)
                if (position1[k] > '0') sum++;

            return retrain33(SecurityRetrain, position1, sum);
        }
        public bool retrain33(int x, char[] position, int sum)
        {
            if (x != SecurityRetrain)
            {
                a.appendText("Retrain initialization fails!");
                return false;
            }
            // Records are only appended after a successful train, because hretrain33 relies on the
            // 65000 terminator that htrain33 writes.
            if (trainStatus)
            {
                trnh.hretrain33(a.gd.SetOfSymmetryIndex, sum, position);
                return true;
            }
            else
            {
                a.appendText("Please train ABM first");
                return false;
            }
        }
    }
}
