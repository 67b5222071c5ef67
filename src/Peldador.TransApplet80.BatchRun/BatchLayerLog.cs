/*
 * Logs a batch run to batchlog60.txt under the layer data's file path; callers open, write lines,
 * then close, and failures are reported through the layer data's appendText rather than thrown.
 */
namespace Peldador.TransApplet80.BatchRun
{
    using System;
    using System.IO;

    class BatchLayerLog
    {
        private String logFile = "batchlog60.txt";
        private BatchRunLayerData abmbr;
        private bool canPrint;
        private StreamWriter pfos;

        public BatchLayerLog(BatchRunLayerData abmbr1)
        {
            this.abmbr = abmbr1;
            logFile = abmbr.a.getFilePath() + "batchlog60.txt";
        }

        public void open()
        {
            try
            {
                // StreamWriter with a path replaces any existing file, so each run starts a fresh
                // log.
                pfos = new StreamWriter(logFile);
            }
            catch (Exception e)
            {
                abmbr.appendText("Cannot open log file! " + e.ToString() + "\n");
            }
        }

        public void writeline(String s)
        {
            try
            {
                // If open failed, pfos is still null; the resulting exception is caught and
                // reported on every call.
                pfos.WriteLine(s);
            }
            catch (Exception e)
            {
                abmbr.appendText("Cannot write to log file! " + e.ToString() + "\n");
            }
        }

        public void close()
        {
            try
            {
                if (pfos != null)
                {
                    pfos.Close();
                }
            }
            catch (IOException ioe)
            {
                abmbr.appendText("Cannot close log file\n");
            }
        }
    }
}
