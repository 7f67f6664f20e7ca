/*
 * Cuts a section out of source text, from a begin word to an end word, with case-insensitive
 * matching in the single-word form. The end word chooses the mode. A plain word ends at its first
 * occurrence after the begin word. "end" counts nested case, begin and except against end to find
 * the matching end. "end." leaves the section running to the end of the code, with iEndIndex left
 * at zero. The array form picks the earliest begin word and the nearest end word. iStartIndex and
 * iEndIndex record where the section sits in the original code.
 */
using System;
using System.Windows.Forms;

namespace jalmetro
{
    class getSection
    {
        /// <summary>
        /// Set only by the array form of grabber; the single-word form's parameters hide these
        /// fields.
        /// </summary>
        public string sBeginWord = "";
        public string sEndWord = "";
        public int iStartIndex;
        public int iEndIndex;

        /// <summary>
        /// An empty begin word starts the section at the first character of the code.
        /// </summary>
        public string grabber(String sBeginWord, String sEndWord, String sCode)
        {
            iStartIndex = 0;
            iEndIndex = 0;
            int iTestEnd = 0;
            bool bStartofFile = false;
            bool bEndofFileWithPeriod = false;
            bool bEndofFileWithExtraENDs = false;
            string sSection = sCode;

            if (sBeginWord.Equals(""))
                bStartofFile = true;

            if (sEndWord.ToLower().Equals("end") && !sEndWord.ToLower().Equals("end."))
                bEndofFileWithExtraENDs = true;

            if (sEndWord.ToLower().Equals("end."))
                bEndofFileWithPeriod = true;

            if (!bStartofFile)
            {
                iStartIndex = sSection.ToLower().IndexOf(sBeginWord.ToLower());
                // A begin word that is not in the code has no section.
                if (iStartIndex == -1)
                    return "";
                sSection = sSection.Substring(iStartIndex);
            }

            if ((!bEndofFileWithExtraENDs) && (!bEndofFileWithPeriod)) // easiest scenario, end of file may be preceded by the sEndWord more than once
            {
                // Moves the index to the last character of the end word, so the end word is kept.
                // In "begin x; stop y" with "stop" found at 9, the index becomes 12 and the
                // section is "begin x; stop".
                int iEndW = sEndWord.Length - 1;
                iTestEnd = sSection.ToLower().IndexOf(sEndWord.ToLower());
                if (iTestEnd == -1)
                    throw new ArgumentException("'" + sEndWord + "' is not found after '" + sBeginWord + "'.");
                iTestEnd = iTestEnd + iEndW;
                sSection = sSection.Substring(0, iTestEnd + 1);
                // Here iEndIndex is the position of the section's last character in the original
                // code.
                iEndIndex = iTestEnd + iStartIndex;
            };

            if (bEndofFileWithExtraENDs) // various begin/end 
            {
                // Depth counter; each case, begin or except found before the next "end" adds one,
                // and each "end" takes one away.
                int iInOutCount = 0;
                string sLowerSection = sSection.ToLower();
                iEndIndex = 0;
                iTestEnd = 0;

                // Trace for "begin if x then begin y end; end;": the begins at 0 and 16 raise the
                // depth to 2, the end at 24 lowers it to 1, the end at 29 lowers it to 0, and the
                // section stops at index 31, before the final semicolon.
                do
                {
                    if (IsBeforeEnd("case", sLowerSection, iTestEnd) || IsBeforeEnd("begin", sLowerSection, iTestEnd)
                        || IsBeforeEnd("except", sLowerSection, iTestEnd))
                    {
                        iInOutCount++;
                        iTestEnd = NextIndexCaseBegExc(sLowerSection, iTestEnd);
                    }
                    else
                    {
                        iInOutCount--;
                        if (sLowerSection.IndexOf("end", iTestEnd) == -1)
                            throw new ArgumentException("'end' is not found after '" + sBeginWord + "'.");
                        // The +2 points at the "d" of "end", so the next search starts past this
                        // word.
                        iTestEnd = sLowerSection.IndexOf("end", iTestEnd) + 2;
                    }
                } while (iInOutCount > 0);


                // If the section does not open with case, begin or except, the depth drops below
                // zero at the first "end", and the section stops there.
                sSection = sSection.Substring(0, iTestEnd + 1);
                iEndIndex = iTestEnd + iStartIndex;
            };

            return sSection;
        }

        /// <summary>
        /// Uses the earliest of any begin word and the earliest of any end word after it. The loops
        /// compare raw lowercase text, so words should be passed in lower case. With no begin word
        /// in the code the section is empty.
        /// </summary>
        public string grabber(String[] sBeginWords, String[] sEndWords, String sCode)
        {
            //find begin index using the first word of the array
            string sTestCode = sCode.ToLower();

            iStartIndex = -1;
            for (int iArrayIndexStart = 0; iArrayIndexStart < sBeginWords.Length; iArrayIndexStart++)
            {
                int iFindWord = sTestCode.IndexOf(sBeginWords[iArrayIndexStart]);
                // Keeps the smallest position found and records which word was found there.
                if ((iStartIndex == -1) || (iFindWord < iStartIndex))
                    if (iFindWord != -1)
                    {
                        sBeginWord = sBeginWords[iArrayIndexStart];
                        iStartIndex = iFindWord;
                    }
            }
            if (iStartIndex == -1)
                return "";
            sTestCode = sTestCode.Substring(iStartIndex);


            iEndIndex = -1;
            // The search starts at 1 so an end word equal to the begin word does not match its own
            // start. A found word is compared with the start of the nearest one so far.
            for (int iArrayIndexEnd = 0; iArrayIndexEnd < sEndWords.Length; iArrayIndexEnd++)
            {
                int iFindWord = sTestCode.IndexOf(sEndWords[iArrayIndexEnd], 1);
                if ((iEndIndex == -1) || (iFindWord < iEndIndex - sEndWord.Length))
                    if (iFindWord != -1)
                    {
                        sEndWord = sEndWords[iArrayIndexEnd];
                        // iEndIndex holds the position just past the end word, relative to the
                        // begin position.
                        iEndIndex = iFindWord + sEndWords[iArrayIndexEnd].Length;
                    }
            }
            if (iEndIndex == -1)
                throw new ArgumentException("No end word is found after '" + sBeginWord + "'.");
            // Unlike the single-word form, iEndIndex here is exclusive. It is the first position
            // after the section in the original code.
            iEndIndex = iStartIndex + iEndIndex;

            // The cut is taken from the original code, so the section keeps its original letter
            // case.
            return sCode.Substring(iStartIndex, iEndIndex - iStartIndex);
        }

        /// <summary>
        /// Also false when no "end" follows, because the comparison is then with -1.
        /// </summary>
        private bool IsBeforeEnd(string sFind, string sLine, int iIndex)
        {
            int iThisIndex = sLine.IndexOf(sFind, iIndex);
            if (iThisIndex == -1)
                return false;
            if (iThisIndex < sLine.IndexOf("end", iIndex))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the last character of whichever of "case", "begin" or "except" comes first from
        /// iIndex. For "case" at 10 that is 13. A missing word gets Length + 2, so it never wins
        /// while any of the three is present.
        /// </summary>
        private int NextIndexCaseBegExc(string sLine, int iIndex)
        {
            int icase = sLine.IndexOf("case", iIndex);
            int ibegin = sLine.IndexOf("begin", iIndex);
            int iexcept = sLine.IndexOf("except", iIndex);

            if (icase == -1)
                icase = sLine.Length + 2;
            else
                icase += 3;
            if (ibegin == -1)
                ibegin = sLine.Length + 2;
            else
                ibegin += 4;
            if (iexcept == -1)
                iexcept = sLine.Length + 2;
            else
                iexcept += 5;

            int LowestIndex = icase;
            if (ibegin < LowestIndex)
                LowestIndex = ibegin;
            if (iexcept < LowestIndex)
                LowestIndex = iexcept;
            return LowestIndex;
        }
    }
}
