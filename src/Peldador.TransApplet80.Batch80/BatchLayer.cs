namespace Peldador.TransApplet80.Batch80
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Peldador.TransApplet80.InputModule80;
    using Peldador.TransApplet80.TransAppletParameters;

    // BatchLayer: Batch80's working layer. It prints the parameters as a batch text (abmBatchSave),
    // keeps the batch files, reads a batch text back into TranaAppletParameters and the engines,
    // and runs the job the execution code names through BatchRun.
    public class BatchLayer
    {
        internal Batch80 a;
        internal Constant cst;
        internal TranaAppletParameters tranAppletPara;
        internal abmBatchSave abmta;

        public BatchLayer(Batch80 a1)
        {
            a = a1;
            cst = new Constant();
            abmta = new abmBatchSave(this);
        }

        // batch file i is batch<i>.txt in the data folder (Batch80.softwareDir)
        private string batchFile(int i)
        {
            return Path.Combine(a.softwareDir, "batch" + i + ".txt");
        }

        // save: the parameters as the engines hold them; save2011: as tranAppletPara holds them (what loadLite read)
        internal bool save(int i)
        {
            // Copies each engine's settings into tranAppletPara first, so the file holds what the
            // engines are running with.
            tranAppletPara.getPreProcessingFilterData(a.ipp70);
            tranAppletPara.getImageProcessingFilterData(a.ip70);
            tranAppletPara.getReductionFilterData(a.rd70);
            tranAppletPara.getSignatureFilterData(a.sf70);
            tranAppletPara.getUnsupervisedFilterData(a.us70);
            tranAppletPara.getBioFilterData(a.bf70);
            tranAppletPara.getNeuralFilterData(a.nf70);
            tranAppletPara.getNeuralNetData(a.nn70);
            return save2011(i);
        }

        internal bool save2011(int i)
        {
            // The file gets the display's text only once printData succeeds; a failed print writes
            // nothing.
            if (!abmta.printData()) return false;
            File.WriteAllText(batchFile(i), a.h70.getText());
            return true;
        }

        internal bool open(int i)
        {
            if (!File.Exists(batchFile(i)))
            {
                appendText("Cannot find batch file: " + batchFile(i) + "\n");
                return false;
            }
            // Only fills the display; load or loadLite parses it.
            a.h70.setText(File.ReadAllText(batchFile(i)));
            return true;
        }

        // the example batch: the printed defaults of a new TranaAppletParameters
        internal bool loadExample()
        {
            // The defaults are printed without touching tranAppletPara, which withParameters puts
            // back.
            return withParameters(new TranaAppletParameters(), abmta.printData);
        }

        // load: the display's batch text into tranAppletPara and the engines; loadLite: into tranAppletPara only
        internal bool load()
        {
            // && stops at the first failing step: engines before it are already set, and those
            // after keep their old values. nfsorted80 is null when Batch80 was built without one.
            return a.h70.run(() => loadLite() && tranAppletPara.setPreProcessingFilterData(a.ipp70)
                && tranAppletPara.setImageProcessingFilterData(a.ip70) && tranAppletPara.setReductionFilterData(a.rd70)
                && tranAppletPara.setSignatureFilterData(a.sf70) && tranAppletPara.setUnsupervisedFilterData(a.us70)
                && tranAppletPara.setBioFilterData(a.bf70) && tranAppletPara.setNeuralFilterData(a.nf70)
                && (a.nfsorted80 == null || tranAppletPara.setNeuralFilterSortedData(a.nfsorted80))
                && tranAppletPara.setNeuralNetData(a.nn70));
        }

        internal bool loadLite()
        {
            return a.h70.run(read);
        }

        private bool read()
        {
            // fieldsOfArrays runs createArrays on a probe, so the arrays below start out holding
            // probe values, and the parse overwrites them.
            FieldInfo[][] fields = fieldsOfArrays();
            Array[] values = arrays();
            BatchLayerCompilerLow c = new BatchLayerCompilerLow(this, a.h70.getText());
            string prompt = "";
            int n;
            // a section: its [name], then Prompt=Value lines in the order abmBatchSave prints them
            for (int s = 0; s < values.Length; s++)
            {
                c.isString = values[s] is string[];
                // Tokens are taken by position only. The section name and prompts are never
                // checked, so a missing or extra line shifts every later value.
                if (!c.nextToken()) return dataError(prompt);
                // Slot 0 of each array pairs with the section's [name] and is never filled from
                // the text.
                for (int i = 1; i < values[s].Length; i++)
                {
                    if (!c.nextToken()) return dataError(prompt);
                    prompt = c.sNext;
                    if (!c.nextToken()) return dataError(prompt);
                    // String sections take the token as it stands. Int sections need an integer,
                    // or else the error names the last prompt read.
                    if (c.isString) values[s].SetValue(c.sNext, i);
                    else if (int.TryParse(c.sNext, out n)) values[s].SetValue(n, i);
                    else return dataError(prompt);
                }
            }
            // No field is written until checkData accepts the whole text, so a rejected batch
            // leaves tranAppletPara as it was.
            if (!new BatchLayerDataCheck(this).checkData()) return false;
            // Slots that no single field filled hold null here; they are read but not stored.
            for (int s = 0; s < values.Length; s++)
                for (int i = 1; i < values[s].Length; i++)
                    if (fields[s][i] != null) fields[s][i].SetValue(tranAppletPara, values[s].GetValue(i));
            return true;
        }

        private bool dataError(string prompt)
        {
            appendText("Data Error: Integer or file expected! " + prompt + "\n");
            return false;
        }

        // The inverse of BatchLayerSave_abm70Low's getData* methods: every field of a probe TranaAppletParameters
        // gets a value of its own, the getData* methods fill abmta's arrays, and where a value lands names its field.
        private FieldInfo[][] fieldsOfArrays()
        {
            TranaAppletParameters probe = new TranaAppletParameters();
            Dictionary<object, FieldInfo> byValue = new Dictionary<object, FieldInfo>();
            FieldInfo[] all = typeof(TranaAppletParameters).GetFields();
            for (int k = 0; k < all.Length; k++)
            {
                if (all[k].FieldType != typeof(int) && all[k].FieldType != typeof(string)) continue;
                // Each int or string field gets a value no other field has (1000000000 + k or #k),
                // so finding that value in an array names the field. A slot whose getData*
                // computes its value or prints a constant matches no field.
                object v = all[k].FieldType == typeof(int) ? (object)(1000000000 + k) : "#" + k;
                all[k].SetValue(probe, v);
                byValue[v] = all[k];
            }
            // abmta's arrays are left holding probe values until read replaces them.
            withParameters(probe, abmta.createArrays);
            Array[] values = arrays();
            FieldInfo[][] fields = new FieldInfo[values.Length][];
            for (int s = 0; s < values.Length; s++)
            {
                fields[s] = new FieldInfo[values[s].Length];
                // Boxed ints compare by value, so a slot read from an int array still finds its
                // field. A null slot would throw as a dictionary key, so it is looked up under a
                // key that no probe value matches.
                for (int i = 0; i < values[s].Length; i++)
                    byValue.TryGetValue(values[s].GetValue(i) ?? "", out fields[s][i]);
            }
            return fields;
        }

        // abmta's value arrays, a section each, in the order abmBatchSave prints them
        private Array[] arrays()
        {
            // The order must match the order abmBatchSave prints the sections in, since read walks
            // them in this order.
            return new Array[] { abmta.headerValue, abmta.inputValue, abmta.imagePreProcValue, abmta.imageProcValue,
                abmta.reductionValue, abmta.signatureValue, abmta.unsupervisedValue, abmta.bioFilterValue,
                abmta.neuralFilterValue, abmta.neuralNetValue, abmta.smallSegmentValue, abmta.additionalIntValue,
                abmta.additionalStringValue };
        }

        // runs f with p in tranAppletPara's place
        private bool withParameters(TranaAppletParameters p, Func<bool> f)
        {
            // finally restores tranAppletPara even when f throws.
            TranaAppletParameters keep = tranAppletPara;
            tranAppletPara = p;
            try { return f(); }
            finally { tranAppletPara = keep; }
        }

        internal void setExecutionCode(int x)
        {
            tranAppletPara.executionCode = x;
        }

        internal bool run()
        {
            return new Peldador.TransApplet80.BatchRun.BatchRun(a).run(tranAppletPara.executionCode);
        }

        // searchSourceType picks InputModule's source for [Input] searchSource (searchSQLStatement for Access):
        // 0 folder, 1 folder and subfolders, 2 file list, 3 file segment list, 4 file segment key list,
        // 5 Access list, 6 Access segment list (InputModule's order)
        public bool setSearchSource(InputModule m)
        {
            string s = tranAppletPara.searchSource_Name, sql = tranAppletPara.searchSource_sqlStatement;
            // The type is trimmed, so " 2 " selects the file list. Any other value is logged and
            // fails.
            switch (tranAppletPara.searchSource_Type.Trim())
            {
                case "0": return m.setDirList(s);
                case "1": return m.setSubDirList(s);
                case "2": return m.setFileList(s);
                case "3": return m.setFileSegmentList(s);
                case "4": return m.setFileSegmentKeyList(s);
                // Only the Access sources use the SQL statement.
                case "5": return m.setAccessList(s, sql);
                case "6": return m.setAccessSegmentList(s, sql);
            }
            appendText("Unknown searchSourceType: " + tranAppletPara.searchSource_Type + "\n");
            return false;
        }

        internal void appendText(string s)
        {
            a.h70.appendText(s);
        }
    }
}
