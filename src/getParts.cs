/*
 * Finds a named method call in a line of source text and splits its argument list on commas into
 * alParts. It appends further lines from the delphiCode form while the parentheses stay open, then
 * stores the text before the call in sPre and the text from the closing position onward in sPost.
 * Nested calls and calls to substring, pos, ansipos and copy are stepped over, so commas inside
 * them do not split a part. Callers read the results from the instance fields after parseParts
 * returns true.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace jalmetro
{
    class getParts
    {
        internal String sPre = "";
        internal String sBody = "";
        internal String sPost = "";
        internal int iPosEnd, iPosStart;
        /// <summary>
        /// Working copy of the argument text with a trailing comma; each pass of the split loop
        /// cuts one part off its front.
        /// </summary>
        private String sBodyList = "";
        /// <summary>
        /// Caps the split loop, so at most 32 parts are taken from one call.
        /// </summary>
        private int iMaxParts = 32;
        /// <summary>
        /// Parts are added in argument order; parseParts only adds to this list and never clears
        /// it.
        /// </summary>
        internal ArrayList alParts = new ArrayList();

        /// <summary>
        /// Same as the five-argument form with blank-part filling switched on.
        /// </summary>
        public bool parseParts(delphiCode _codeForm, string sLine, string sMethodName, int iMinimumNumberOfParts)
        {
            return parseParts(_codeForm, sLine, sMethodName, iMinimumNumberOfParts, true);
        }

        public bool parseParts(delphiCode _codeForm, string sLine, string sMethodName, int iMinimumNumberOfParts, bool bFillInBlankParts)
        {
            try
            {
                if (!(_codeForm.isMethodCall(sLine, sMethodName)))
                    return false;
                sLine = _codeForm.fixMethodCall(sLine, sMethodName);
                iPosStart = _codeForm.findString(sLine, sMethodName);
                if (iPosStart < 0)
                    return false;
                sPre = sLine.Substring(0, iPosStart);
                sBody = sLine.Substring(iPosStart + sMethodName.Length);
                // Keeps reading lines while no closing position above zero is found, the body
                // still holds "(", and it neither contains "end;" nor ends with ";".
                while (((iPosEnd = _codeForm.findMatchingParenthasis(sBody)) < 1) && (sBody.Trim().IndexOf("(") > -1) && (_codeForm.findString(sBody, "end;") == -1) && (!sBody.EndsWith(";")))
                {  // This is a test to see if the method call ends after this line, get the next line also
                    sBody += _codeForm.convertQuotes(_codeForm.setComment(_codeForm.readLine()));
                }
                // A result of zero leaves an empty body, which returns false below.
                if (iPosEnd > -1)
                {
                    sPost = sBody.Substring(iPosEnd);
                    sBody = sBody.Substring(0, iPosEnd);
                    if (sBody.Equals(""))
                        return false;
                    // Keeps only the text between the first "(" and the last ")", so "(a, b)"
                    // becomes "a, b".
                    if (sBody.IndexOf("(") > -1)
                        sBody = sBody.Substring(sBody.IndexOf("(") + 1);
                    if (sBody.LastIndexOf(")") > -1)
                        sBody = sBody.Substring(0, sBody.LastIndexOf(")"));
                    // The trailing comma lets the last argument end at a comma like the others;
                    // "a, b" yields "a" and " b" and leaves an empty remainder that stops the
                    // loop.
                    sBodyList = sBody + ",";

                    for (int i = 0; (i < iMaxParts) && (sBodyList.IndexOf(",") > -1); i++)
                    {
                        int iOffset = 0;
                        int iPCommaPosition = sBodyList.IndexOf(",");
                        int iPPPosition = sBodyList.IndexOf("(");
                        int iPCloseParenPosition = _codeForm.findMatchingParenthasis(sBodyList);

                        // When the first "(" comes before the first comma and that comma lies
                        // before the matching close, the comma search starts after the nested
                        // call.
                        if (iPPPosition > -1 && iPCommaPosition > iPPPosition && iPCommaPosition < iPCloseParenPosition) // a method call
                            iOffset = iPCloseParenPosition;
                        else if (sBodyList.IndexOf(",") > -1)
                        {// doesn't look like a straight forward method call, look for commas in substrings, strings, etc.
                            int iPSubStr = _codeForm.findString(sBodyList, "substring");
                            // Each later check needs a position at or past the current offset, so
                            // a later match can move the offset further on.
                            if (iPSubStr > -1 && iPSubStr < _codeForm.isInQuotesLocator(sBodyList, ",") && iPSubStr >= iOffset)
                            {
                                iOffset = _codeForm.findMatchingParenthasis(sBodyList.Substring(iPSubStr)) + iPSubStr;
                            }
                            int iPPOS = _codeForm.findString(sBodyList, "pos");
                            if (iPPOS > -1 && iPPOS < _codeForm.isInQuotesLocator(sBodyList, ",") && iPPOS >= iOffset)
                            {
                                iOffset = _codeForm.findMatchingParenthasis(sBodyList.Substring(iPPOS)) + iPPOS;
                            }
                            int iPANSIPOS = _codeForm.findString(sBodyList, "ansipos");
                            if (iPANSIPOS > -1 && iPANSIPOS < _codeForm.isInQuotesLocator(sBodyList, ",") && iPANSIPOS >= iOffset)
                            {
                                iOffset = _codeForm.findMatchingParenthasis(sBodyList.Substring(iPANSIPOS)) + iPANSIPOS;
                            }
                            int iPCOPY = _codeForm.findString(sBodyList, "copy");
                            if (iPCOPY > -1 && iPCOPY < _codeForm.isInQuotesLocator(sBodyList, ",") && iPCOPY >= iOffset)
                            {
                                iOffset = _codeForm.findMatchingParenthasis(sBodyList.Substring(iPCOPY)) + iPCOPY;
                            }
                        }
                        // The part runs up to the comma that isInQuotesLocator reports in the text
                        // from the offset onward.
                        alParts.Add(sBodyList.Substring(0, _codeForm.isInQuotesLocator(sBodyList.Substring(iOffset), ",") + iOffset));
                        // The +1 drops that comma from the remaining text.
                        sBodyList = sBodyList.Substring(_codeForm.isInQuotesLocator(sBodyList.Substring(iOffset), ",") + iOffset + 1);
                    }
                    // Adds quoted empty strings until Count exceeds the minimum; with two parts
                    // and a minimum of three, two are added, giving four.
                    if (bFillInBlankParts)
                        for (int i = alParts.Count; i <= iMinimumNumberOfParts; i++)
                            alParts.Add("\"\"");
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // Errors are shown to the user and turned into false, so no exception reaches the
                // caller.
                MessageBox.Show("Issue parsing parts: " + e.Message + "\r    Line: " + sLine);
                return false;
            }
        }
    }
}
