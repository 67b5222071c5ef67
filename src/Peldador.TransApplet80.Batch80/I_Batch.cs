namespace Peldador.TransApplet80.Batch80
{
    // I_Batch: the public jobs of Batch80 - batch files saved and opened, the batch text
    // of the display loaded into the parameters and the engines, and the job its execution code names run.
    public interface I_Batch
    {
        bool save(int i);
        bool save2011(int i);
        bool open(int i);
        bool load();
        bool loadLite();
        bool run();
        bool loadExample();
        void setExecutionCode(int x);
        int getExecutionCode();
        bool setFilePath(string s);
        string getFilePath();
    }
}
