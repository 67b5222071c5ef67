/*
 * Splits a batch script string into tokens. init stores the text and resets the cursor iBatch.
 * Each nextToken call resumes at iBatch, skips blanks, tabs, newlines and '=', reads one token
 * into sNext and returns true. It returns false when the text runs out between tokens or when a
 * character that cannot start a token is met. Because iBatch persists, repeated calls walk forward
 * through the text. canPrint is false, so the trace messages stay off.
 */
namespace Peldador.TransApplet80.Batch80
{
    using System.Windows.Forms;

    internal class BatchLayerCompilerLow
    {
        private bool canPrint = false;
        private BatchLayer abmb;
        private string sAll;
        public string sNext;
        /// <summary>
        /// When true, a leading digit starts a word token instead of a number, so a value such as
        /// "12ab" or a file name is read whole.
        /// </summary>
        public bool isString;

        /// <summary>
        /// Cursor into sAll; each nextToken call leaves it on the character that ended the token.
        /// </summary>
        public int iBatch;
        private int iBatchLimit;

        public BatchLayerCompilerLow(BatchLayer abmb1, string s)
        {
            this.abmb = abmb1;
            this.init(s);
        }

        public void init(string s)
        {
            this.sAll = s;
            this.iBatchLimit = sAll.Length;
            this.iBatch = 0;
        }

        /// <summary>
        /// Uses a small state machine: 0 skips separators and picks a token kind, 1 collects
        /// digits, 4 collects a word, 3 finishes the token and 2 stops on bad input. Example with
        /// "n = 12\n" and isString false: the first call gives sNext "n " (the space stays, because
        /// only newline, tab or '=' ends a word); the second skips "= " and gives "12".
        /// </summary>
        public bool nextToken()
        {
            int state = 0;
            int position = 0;
            int ch = 0;
            bool loop = true;
            // Sized to the whole text, so no token can run past the buffer.
            char[] buffer = new char[iBatchLimit];

            // The "state != 0" part keeps the loop running past the end of the text while a token
            // is still being built, so a final token is still returned.
            while (loop && (iBatch<iBatchLimit || state != 0))
            {
                switch (state)
                {
                    case 0:
                        ch = sAll[iBatch];
                        if (this.canPrint)
                        {
                            this.appendText("state 0: " + this.iBatch + "  " + (char)ch + "\n");
                        }
                        iBatch++;
                        if ((ch == 32) || (ch == 10) || (ch == 9)|| (ch == '='))
                        {
                            state = 0;
                        }
                        else if ((ch >= 48) && (ch <= 57))
                        {
                            if (this.isString)
                            {
                                state = 4;
                            }
                            else
                            {
                                state = 1;
                            }
                        }
                        else if ((ch >= 97) && (ch <= 122))
                        {
                            state = 4;
                        }
                        else if ((ch >= 65) && (ch <= 90))
                        {
                            state = 4;
                        }
                        else if ((ch == 91) || (ch == 93) || (ch == '.') || (ch == System.IO.Path.DirectorySeparatorChar))
                        {
                            state = 4;
                            break;
                        }
                        else
                        {
                            // Any other character, a carriage return included, leads to state 2
                            // and makes nextToken return false.
                            state = 2;
                        }
                        break;
                    case 1:
                        buffer[position] = (char)ch;
                        position++;
                        // Past the end a newline is used, which ends a pending number or word
                        // normally.
                        ch = iBatch < iBatchLimit ? sAll[iBatch] : 10;
                        if (this.canPrint)
                        {
                            this.appendText("state 1: " + this.iBatch + "  " + (char)ch + "\n");
                        }
                        iBatch++;
                        if ((ch >= 48) && (ch <= 57))
                        {
                            state = 1;
                        }
                        else
                        {
                            state = 3;
                        }
                        break;
                    case 2:
                        if (this.canPrint)
                        {
                            this.appendText("Data Error: Integer or file expected!\n");
                        }
                        loop = false;
                        break;
                    case 3:
                        if (this.canPrint)
                        {
                            this.appendText("state 3: \n");
                        }
                        // Steps back so the character that ended the token is read again by the
                        // next call.
                        iBatch--;
                        sNext = new string(buffer, 0, position);
                        if (this.canPrint)
                        {
                            this.appendText(sNext);
                        }
                        return true;
                    case 4:
                        if (this.canPrint)
                        {
                            this.appendText("state 4: \n");
                        }
                        buffer[position] = (char)ch;
                        position++;
                        ch = iBatch < iBatchLimit ? sAll[iBatch] : 10;
                        if (this.canPrint)
                        {
                            this.appendText("state 1: " + this.iBatch + "  " + (char)ch + "\n");
                        }
                        iBatch++;
                        // Spaces do not end a word, so names containing spaces come out as one
                        // token, trailing spaces included.
                        if ((ch == 10) || (ch == 9) || (ch == '='))
                        {
                            state = 3;
                        }
                        else
                        {
                            state = 4;
                        }
                        break;
                }
            }
            return false;
        }

        private void appendText(string s)
        {
            this.abmb.a.h70.appendText(s);
        }

        private void setText(string s)
        {
            this.abmb.a.h70.setText(s);
        }
    }
}
