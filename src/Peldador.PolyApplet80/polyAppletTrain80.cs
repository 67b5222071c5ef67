/*
 * The public training entry point: each train and retrain overload passes its vector to a
 * polyAppletTrainLayer. That layer reads the helper and GlobalData back through its reference to
 * this object. isTrained reports the layer's trainStatus, and appendText and setText relay the
 * layer's messages to the helper.
 */
using Peldador.TransApplet80.Helper80;
namespace Peldador.PolyApplet80
{
    public interface I_PolyAppletTrain70
    {
        bool train(int[] trainArray);
        bool retrain(int[] reTrainArray);
        bool train(char[] trainArray);
        bool retrain(char[] reTrainArray);

    }
    public class polyAppletTrain80 : I_PolyAppletTrain70
    {
        internal GlobalData gd;
        internal polyAppletTrainLayer abmTrainLayer;
        internal Helper80 h70;
        public polyAppletTrain80(Helper80 h70a, GlobalData gd1)
        {
            // h70 and gd must be assigned before the layer is built, because the layer's
            // constructor reads both to create its TrainHigh.
            h70 = h70a; gd = gd1;
            abmTrainLayer = new polyAppletTrainLayer(this);
        }
        public bool train(int[] trainArray)
        {
            return abmTrainLayer.train(trainArray);
        }

        public bool retrain(int[] reTrainArray)
        {
            return abmTrainLayer.retrain(reTrainArray);
        }
        public bool train(char[] trainArray)
        {
            return abmTrainLayer.train(trainArray);
        }

        public bool retrain(char[] reTrainArray)
        {
            return abmTrainLayer.retrain(reTrainArray);
        }

        public bool isTrained()
        {
            return abmTrainLayer.trainStatus;
        }

        internal void appendText(string s)
        {
            h70.appendText(s);
        }
        internal void setText(string s)
        {
            h70.setText(s);
        }
    }
} 
