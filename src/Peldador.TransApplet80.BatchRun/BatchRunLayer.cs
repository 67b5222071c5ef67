namespace Peldador.TransApplet80.BatchRun
{
    using System;
    using Peldador.TransApplet80.Batch80;
    using Peldador.TransApplet80.InputModule80;
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.TransAppletParameters;

    // BatchRunLayer: runs the job an execution code names (Batch80's Constant) with Batch80's engines on
    // its data files (key against a1.txt, a1 against a2-a4, results into b1.txt or c1.txt),
    // writing each step to batchlog60.txt in the data folder (BatchLayerLog).
    internal class BatchRunLayer : BatchRunLayerData
    {
        public BatchRunLayer(Batch80 a1) : base(a1)
        {
        }

        internal bool run(int executionCode)
        {
            // The log is opened before the job and closed after it, so it also records a job that
            // throws.
            BatchLayerLog log = new BatchLayerLog(this);
            log.open();
            // Code values and names are parallel arrays. An unknown code is logged with an empty
            // name.
            int k = Array.IndexOf(a.getExecutionCodeValue(), executionCode);
            log.writeline("ExecutionCode=" + executionCode + "\t" + (k < 0 ? "" : a.getExecutionCodeName()[k]));
            bool b = false;
            try
            {
                b = runCode(executionCode, log);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                log.writeline(e.Message);
            }
            log.writeline(b ? "Done" : "Failed");
            log.close();
            return b;
        }

        private bool runCode(int code, BatchLayerLog log)
        {
            Constant c = a.getMylayer().cst;
            TranaAppletParameters p = a.getParameter();
            string key = p.keyImage_absolutePath;
            log.writeline("Key: " + key);
            if (code == c.Unsupervised_Matching1N) return result(a.us70.findMatch1N(key, a.a1File, a.b1File), log);
            if (code == c.Unsupervised_MatchingNN) return output(a.us70.findMatchNN(a.a1File, a.b1File), a.b1File, log);
            if (code == c.Unsupervised_MatchingNM2) return output(a.us70.findMatchNM(a.a1File, a.a2File, a.b1File), a.b1File, log);
            if (code == c.BioFilter_Matching1N) return result(a.bf70.findMatch1N(key, a.a1File, a.b1File), log);
            if (code == c.BioFilter_MatchingNN) return output(a.bf70.findMatchNN(a.a1File, a.b1File), a.b1File, log);
            if (code == c.BioFilter_MatchingNM2) return output(a.bf70.findMatchNM(a.a1File, a.a2File, a.b1File), a.b1File, log);
            if (code == c.BioFilter_MatchingNM3) return output(a.bf70.findMatchNM(a.a1File, a.a3File, a.b1File), a.b1File, log);
            if (code == c.BioFilter_MatchingNM4) return output(a.bf70.findMatchNM(a.a1File, a.a4File, a.b1File), a.b1File, log);
            if (code == c.NeuralFilter_Matching1N) return result(a.nf70.findMatch1N(key, a.a1File, a.b1File), log);
            if (code == c.NeuralFilter_MatchingNN) return output(a.nf70.findMatchNN(a.a1File, a.b1File), a.b1File, log);
            if (code == c.NeuralFilter_MatchingNM2) return output(a.nf70.findMatchNM(a.a1File, a.a2File, a.b1File), a.b1File, log);
            if (code == c.NeuralFilter_MatchingNM3) return output(a.nf70.findMatchNM(a.a1File, a.a3File, a.b1File), a.b1File, log);
            if (code == c.NeuralFilter_MatchingNM4) return output(a.nf70.findMatchNM(a.a1File, a.a4File, a.b1File), a.b1File, log);
            // Only the two neuralNet codes get past here. They search the images of the search
            // source, not the a-files.
            if (code != c.NeuralNet_Matching1N && code != c.NeuralNet_MatchingNN)
            {
                appendText("Unknown ExecutionCode: " + code + "\n");
                return false;
            }
            InputModule m = new InputModule(a.h70.getRichTextBox());
            if (!a.getMylayer().setSearchSource(m)) return false;
            string[] list = m.getList().imageAbsoultePath;
            log.writeline("Search: " + p.searchSource_Name + " (" + list.Length + " images)");
            // neuralNet N:N writes into c1File. Every other file output goes to b1File.
            if (code == c.NeuralNet_MatchingNN) return output(a.nn70.findMatchNN(list, 0, 0, 0, 0, a.c1File), a.c1File, log);
            int w = int.Parse(p.keyImage_segmentXlength), h = int.Parse(p.keyImage_segmentYLength);
            // When both segment lengths are above 0, only that part of the key is trained.
            // Otherwise the whole key is trained, with all zeros.
            bool trained = w > 0 && h > 0 ? a.nn70.train(key, int.Parse(p.keyImage_segmentX), int.Parse(p.keyImage_segmentY), w, h) : a.nn70.train(key, 0, 0, 0, 0);
            log.writeline("Training: " + trained);
            // No matching is done when training fails.
            return trained && result(a.nn70.findMatch1N(list), log);
        }

        // a 1:N result becomes Batch80's results_1N and is printed
        private bool result(Results_1N r, BatchLayerLog log)
        {
            // A null result counts as failure and leaves the earlier results_1N in place.
            if (r == null) return false;
            a.results_1N = r;
            appendText(new ToStrings(r).toString());
            log.writeline("Matches: " + r.getNumberOfMatches());
            return true;
        }

        private bool output(bool b, string file, BatchLayerLog log)
        {
            log.writeline("Output: " + file + " " + b);
            if (b) appendText("Output: " + file + "\n");
            return b;
        }
    }
}
