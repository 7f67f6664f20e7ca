/*
 * Turns a text form description into C# designer code, using its nested "object Name: Type" …
 * "end" blocks and "Key = value" property lines. parseForm drives readLine line by line, with the
 * current trimmed line held in sImportFrm. Property lines fill the per-object string fields. When
 * the next "object" or "end" line arrives, convertObject writes those fields out for the previous
 * object and eraseFields clears them. recordObjects looks each type up in the delphiSeek tables to
 * emit its declaration, creation and parenting text, and keeps panel and menu nesting in ArrayList
 * stacks. The result joins four StringBuilders, while data-binding statements go into
 * mainForm.sDeclarations instead.
 */
using System;
using System.IO;				//Imports NameSpace for manuplating files
using System.Windows.Forms;		//Imports NameSpace for Button, List, ListBox, TabPage, Text and TextBox objects
using System.Collections;		//Imports NameSpace that provides the StringCollection object
using System.Drawing;			//Imports NameSpace that provides dot object

namespace jalmetro
{		
	/////////////////////////////////////////////////////////////////////
	// selvenia.delphiForm
	/////////////////////////////////////////////////////////////////////	
	internal class delphiForm
	{
		//Constructor
		public delphiForm(frmMain _mainForm, delphiCode _codeForm)
		{
			// mainForm supplies the progress bars, the cancel, fail and development flags and
			// sDeclarations. codeForm supplies myReplace and translateColor. Both are used on
			// every parse, so neither may be null.
			mainForm = _mainForm;
			codeForm = _codeForm;

			// Only the per-file bar is reset here. readLine adds each line's length plus one to it
			// and to pbAll.
			mainForm.pbThis.Value = 0;
		}
		
		
		//Public Fields
		public string sOnActivate = "";
		/// <summary>
		/// The form-level handler names (sOnActivate, sOnShow, sOnPaint, sOnResize, sOnClose,
		/// sOnCreate, sOnDestroy) are filled only after parsing, from sFormSave. The per-control
		/// ones are refilled for each object and blanked by eraseFields.
		/// </summary>
		public string sOnShow = "";
		public string sOnPaint = "";
		public string sOnResize = "";
		public string sOnClose = "";
		public string sOnCreate = "";
		public string sOnDestroy = "";
		public string sOnMouseUp = "";
		public string sOnMouseMove = "";
		public string sOnClick = "";
		public string sOnDblClick = "";
		public string sOnCellClick = "";
		public string sOnKeyUp = "";
		public string sOnKeyDown = "";
		public string sOnKeyPress = "";
		public string sOnEnter = "";
		public string sOnExit = "";
		public string sOnTimer = "";
		public string sOnChange = "";
		public string sOnCloseUp = "";
		public string sOnDocumentComplete = "";        
		public string sOnDragDrop = "";        
		public string sOnDragOver = "";
		public string sOnDrawTab = "";       
		

		/// <summary>
		/// Each entry holds one or more records: "~`name~$source~#type~~" for a bound control, or
		/// "+`name+$source+#type++" for a TDataSource. putDataSource puts records that share a name
		/// or source into the same entry, and the end of parseForm pairs them into DataSource
		/// assignments.
		/// </summary>
		public ArrayList alDataSource = new ArrayList();
		/// <summary>
		/// Holds the name of the most recent object whose type is listed in
		/// delphiSeek.aStatusBarSearch. Nothing in this class reads it back.
		/// </summary>
		public string sStatusBarName = "";


        //Private Fields
        private bool bDidNotRecognizeObject = true;
		/// <summary>
		/// Opened by parseForm and closed in its finally block. readLine and getGridColumns advance
		/// this same reader, so there is only one read position.
		/// </summary>
		private StreamReader srInFrm;
		/// <summary>
		/// Holds the header lines read before the first child object, each followed by ";".
		/// Form-level values are cut from it by finding "Key = " and taking text up to the next
		/// ";". For example, in "Left = 10;Top = 20;" Left gives "10".
		/// </summary>
		private string sFormSave = "";
		/// <summary>
		/// Receives per-object property statements. The returned text is declarations + sPreText +
		/// sbInitSection1 + sbForm + sbInitSection2, so creation statements come before property
		/// settings, and Controls.Add calls come last.
		/// </summary>
		private System.Text.StringBuilder sbForm = new System.Text.StringBuilder();
		private System.Text.StringBuilder sbDeclarationSection = new System.Text.StringBuilder();
		private System.Text.StringBuilder sbInitSection1 = new System.Text.StringBuilder();
		private System.Text.StringBuilder sbInitSection2 = new System.Text.StringBuilder();

		/// <summary>
		/// iDemoCounter is increased by recordObjects for every object line, recognised or not.
		/// iUniqueIdentifier numbers objects whose line has no ":" name, so their generated names
		/// stay distinct.
		/// </summary>
		private int iDemoCounter ,iUniqueIdentifier;
        /// <summary>
        /// Stays false until the first object or "end" line has been handled. It gates
        /// convertObject, so nothing is flushed before any object exists, and it gates the readLine
        /// at the bottom of the main loop.
        /// </summary>
        private bool bDoneOne;
        /// <summary>
        /// A SQL or items block that stopped on a line it did not take sets this, so the bottom
        /// of the main loop leaves that line to be tested on the next pass.
        /// </summary>
        private bool bIsLineAhead;
        /// <summary>
        /// sImportFrm is the current trimmed line, or null at end of file. sItemName is the name of
        /// the object being collected. sFieldName is the FieldName of the latest grid column.
        /// </summary>
        private string sImportFrm, sItemName, sFieldName;

		//Properties of NEW OBJECT
		private string 
            sTop, sLeft, sWidth, sHeight, sItemHeight, sScrollBars, 
            sReadOnly, sWordWrap, sBorderStyle, sCaption, sModalResult, sDialogResult,
            sFontColor, sFontHeight, sFontName, sFontStyle, 
            sBackColor, sVisible, sEnabled, sAutoSize, sTabIndex,
            sAlignment, sPasswordChar, sCase, sDateFormat, 
            sMin,sMax,sStep,sHint,sTag, sTimerInterval, sAnchors, sOrientation,
            sColumns, sFieldType, sSQLstring, sComboItems, 
            sDatabaseName, sDataSource, sListSource, sKeyField, sListField;

		/// <summary>
		/// A stack of open container names, whose innermost entry is the parent used for new
		/// controls. alPanelNestingCount runs in parallel with it: recordObjects pushes 0, and
		/// managePanelNesting pops an entry at 0 or otherwise decrements it.
		/// </summary>
		private ArrayList alPanelNesting = new ArrayList();
		private ArrayList alPanelNestingCount = new ArrayList();

		/// <summary>
		/// alMenuNesting has one entry per open menu level, a comma list such as "this.mnuOpen,
		/// this.mnuSave". alMenuName holds the menu or item names whose Items or DropDownItems
		/// receive those lists when levels close.
		/// </summary>
		private ArrayList alMenuNesting = new ArrayList();
		private ArrayList alMenuName = new ArrayList();

		/// <summary>
		/// bIsAddingMenu is true from a menu item's object line until the next "end". A second menu
		/// item arriving in that window opens a sub-level through bIsAddingNewSubMenu.
		/// bMenuStartingNew marks that a sub-level was just closed.
		/// </summary>
		private bool bIsAddingMenu = false;
		private bool bIsAddingNewSubMenu = false;
		private bool bMenuStartingNew = false;

		/// <summary>
		/// When true, the next "end" only clears this flag instead of calling managePanelNesting.
		/// recordObjects sets it for types not in aPopUpSearch and for unrecognised objects inside
		/// a panel, and doRadioButton sets it too.
		/// </summary>
		private bool bObjectPop = false;

		/// <summary>
		/// Scratch text for the form-level cuts at the end of parseForm, and also for building the
		/// FontStyle expression in convertObject. eraseFields clears it for each object.
		/// </summary>
		private string sTemp;

        private frmMain mainForm;   //Form for refering to btnCancel, cd, pbThis.PerformStep, sPost, srOutFrm, tbConverted		
        private delphiCode codeForm;   //Form for refering to sDeclarations

        /// <summary>
        /// Counts readLine calls, not physical lines, because blank lines skipped inside one call
        /// add only one. It appears in every error message.
        /// </summary>
        private int iLoopFile;    //For refering to iLoopFile, in try catch block

		////////////////////////////////////////////////////////////////
		// selvenia.delphiForm.parseForm
		// Parses the source form
		////////////////////////////////////////////////////////////////
		public string parseForm(string sPathForm, string sPreText)
		{		
            // Any exception stops parsing, but everything already appended is still returned. The
            // error is shown and the run is marked as failed.
            try
            {                                
                // The reader is kept in a field rather than a local, because every helper that
                // consumes lines reads from it.
                srInFrm = File.OpenText(sPathForm);
                
                //Find the name of a form
                readLine();
                // The first line read is always stored, including the form's own object line. The
                // loop then stores each following line until one contains "object", which is the
                // first child, or the file ends. The form's properties therefore end up in
                // sFormSave, and sImportFrm is left on the first child's object line.
                do
                {
                    sFormSave = sFormSave + sImportFrm + ";";
                } while (readLine() && (sImportFrm.IndexOf("object") == -1));

                // A cancel returns the current raw line, not any converted text.
                if (mainForm.bIsCanceled)
                {
                    return sImportFrm;
                }
                
                // Every output declares and creates toolTip1, because convertObject's hint
                // handling calls this.toolTip1.SetToolTip for any non-menu object with a Hint.
                sbDeclarationSection.Append(@"		private System.Windows.Forms.ToolTip toolTip1;"+ "\r");
                sbInitSection1.Append(@"			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);" + "\r");

                // Ends when readLine has set sImportFrm to null, or through break, return, or an
                // exception caught below.
                while (sImportFrm != null)
                {                    
                    // A line containing "object" anywhere, case-sensitive, or exactly "end" after
                    // trimming, closes the object being collected. Every other line is treated as
                    // a property of that object.
                    if ((sImportFrm.IndexOf("object") > -1) || (sImportFrm.Trim().Equals("end")))
                    {                        
                        //Save most recent object, to begin next object
                        if (bDoneOne)
                        {                                                        
                            // Writes out the previous object before eraseFields wipes it. After an
                            // "end", the fields are already blank, so this call finds every field
                            // empty and appends nothing.
                            convertObject();
                        }
                        
                        //Clear out fields
                        eraseFields();

                        if (!sImportFrm.Trim().Equals("end"))
                        {                           
                            //Check to see if this is another menu object
                            if ((sImportFrm.ToLower().IndexOf("tmenuitem") > -1) && (bIsAddingMenu == true))
                            {
                                bIsAddingNewSubMenu = true;
                            }

                            if (sImportFrm.ToLower().IndexOf("tmenuitem") > -1)
                            {                                
                                // A level is pushed for a new sub-level, or for the very first
                                // menu item when no level exists yet. Siblings reuse the current
                                // level.
                                if ((bIsAddingNewSubMenu == true) || (alMenuNesting.Count == 0))
                                {
                                    alMenuNesting.Add("");
                                    bIsAddingNewSubMenu = false;
                                }
                            }

                            //Checks to see if we are dealing with a Database
                            if (sImportFrm.IndexOf("TDatabase") > -1)
                            {                                
                                while (sImportFrm != null && !sImportFrm.Trim().Equals("end"))
                                {
                                    readLine();
                                }
                                continue;
                            }                            

                            //Store sItemName, sFieldType
                            if (sImportFrm.IndexOf(":") > -1)
                            {                                
                                // For a trimmed line such as "object btnOk: TButton", "object"
                                // starts at 0, so this takes 5 characters from position 7 and
                                // gives "btnOk". The type is the text after ": ", "TButton".
                                sItemName = sImportFrm.Substring(sImportFrm.IndexOf("object") + 7, sImportFrm.IndexOf(":") - 7);
                                sFieldType = sImportFrm.Substring(sImportFrm.IndexOf(": ") + 2).Trim();
                            }
                            else
                            {                                
                                // For a line without a name, for example "object TBevel" where
                                // this is the third such object, the type is "TBevel" and the
                                // generated name is "TBevel3".
                                iUniqueIdentifier++;
                                sFieldType = sImportFrm.Substring(sImportFrm.IndexOf("object") + 7).Trim();
                                sItemName = sFieldType + iUniqueIdentifier.ToString();
                            }

                            //Record object information and conversion
                            recordObjects();
                        }
                        else
                        {      
                            //Close last menu
                            if (alMenuNesting.Count > 0)
                            {                                
                                // Worked through for MainMenu1 > File > Open. Open's "end" arrives
                                // while bIsAddingMenu is true, so only Open's surplus name is
                                // dropped. File's "end" finds two levels and emits
                                // File.DropDownItems.AddRange({this.Open}). MainMenu1's "end"
                                // finds one level and emits MainMenu1.Items.AddRange({this.File}).
                                if (bIsAddingMenu == false)
                                {                                    
                                    // With one level left, the collected items go straight onto
                                    // the top menu's Items. That level and the menu's name are
                                    // then taken off, so the next "end" closes panels again and a
                                    // second menu starts its own list.
                                    if (alMenuNesting.Count < 2)
                                    {
                                        sbForm.Append(@"			this." + alMenuName[0].ToString() + ".Items.AddRange(new System.Windows.Forms.ToolStripItem[] {");
                                        sbForm.Append(alMenuNesting[alMenuNesting.Count - 1].ToString() + "});" + "\r");
                                        alMenuNesting.RemoveAt(0);
                                        alMenuName.RemoveAt(0);
                                    }
                                    else
                                    {                                        
                                        // Here alMenuName is indexed by the level count minus one:
                                        // with levels [File's list, Open's list], index 1 is
                                        // "File", the item owning the inner level. Both stacks are
                                        // popped. bMenuStartingNew makes recordObjects record the
                                        // name of the next sibling item, so that sibling can own a
                                        // later sub-level.
                                        sbForm.Append(@"			this." + alMenuName[alMenuNesting.Count - 1].ToString() + ".DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {");
                                        sbForm.Append(alMenuNesting[alMenuNesting.Count - 1].ToString() + "});" + "\r");
                                        alMenuNesting.RemoveAt(alMenuNesting.Count - 1);
                                        alMenuName.RemoveAt(alMenuName.Count - 1);
                                        bMenuStartingNew = true;                                        
                                    }
                                }
                                else
                                {
                                    // An item that ended without children leaves one more name
                                    // than there are levels, so that name is dropped.
                                    if (alMenuName.Count > alMenuNesting.Count)
                                    {
                                        alMenuName.RemoveAt(alMenuName.Count - 1);
                                    }
                                }

                                // Any "end" while a menu level is open resets the flag. A second
                                // "end" in a row then closes a level instead.
                                bIsAddingMenu = false;
                            }
                            else if (alPanelNesting.Count > 0 && bObjectPop == false)
                            {        
                                // With no menu open, an "end" whose object did not set bObjectPop
                                // closes the innermost panel entry.
                                managePanelNesting();
                            }
                            else
                            {
                                // The pending flag is consumed by this "end", so the following
                                // "end" can close a panel.
                                bObjectPop = false;
                            }
                        }

                        // Set after the first object or "end" line. From then on, convertObject
                        // runs on each close and the bottom of the loop reads ahead.
                        bDoneOne = true;

                        // Parsing stops once the eighth object line has been recorded, unless
                        // mainForm.bDoingDevelopment is set. The output then holds only what was
                        // emitted so far, without a final convertObject for the last object.
                        if (iDemoCounter == 8 && !mainForm.bDoingDevelopment)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Property lines count only while the last object was recognised by
                        // recordObjects. The lines of unknown types, and the header lines before
                        // any object, set no fields. The else-if order matters: "Font.Color" is
                        // tested before the general "color = ", and "itemheight" before "Height".
                        if (bDidNotRecognizeObject != true)
                        {
                            if (sImportFrm.IndexOf("Font.Color = ") > -1)
                            {                                
                                // Kept raw and translated later by codeForm.translateColor, with
                                // false meaning a foreground colour.
                                sFontColor = sImportFrm.Substring(sImportFrm.IndexOf("Font.Color = ") + 13);
                            }
                            else if (sImportFrm.IndexOf("Font.Height = ") > -1)
                            {                                
                                // The sign is dropped, 3 is subtracted, and the floor is 8. For
                                // example, "-16" becomes 13 and "-11" becomes 8. A non-numeric
                                // value reaches the Convert.ToInt32 below and throws, which ends
                                // parsing through the outer catch.
                                sFontHeight = sImportFrm.Substring(sImportFrm.IndexOf("Font.Height = ") + 14).Trim();

                                if (sFontHeight.StartsWith("-"))
                                {
                                    sFontHeight = sFontHeight.Substring(1);
                                }

                                if (Utils.isNumeric(sFontHeight))
                                {
                                    sFontHeight = Convert.ToString( Convert.ToInt32(sFontHeight) - 3 );
                                }

                                if (Convert.ToInt32(sFontHeight) < 8)
                                {
                                    sFontHeight = "8";
                                }
                            }
                            else if (sImportFrm.IndexOf("Font.Name = ") > -1)
                            {
                                // Takes the text between the quotes. "Font.Name = 'Tahoma'" has 20
                                // characters: the text starts at 13 and runs for 20 - 14 = 6
                                // characters, giving "Tahoma".
                                sFontName = sImportFrm.Substring(sImportFrm.IndexOf("Font.Name = '") + 13, sImportFrm.Length - 14 - sImportFrm.IndexOf("Font.Name = '"));
                            }
                            else if (sImportFrm.IndexOf("Font.Style = ") > -1 && sImportFrm.IndexOf("Font.Style = []") == -1)
                            {
                                // An empty set "[]" is ignored, so only real styles reach the
                                // FontStyle expression in convertObject.
                                sFontStyle = sImportFrm.Substring(sImportFrm.IndexOf("Font.Style = ") + 13);
                            }
                            else if (sImportFrm.ToLower().IndexOf("color = ") > -1)
                            {                                
                                // Reached only by colour lines that are not Font.Color, so these
                                // become BackColor.
                                sBackColor = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("color = ") + 8);
                            }
                            else if (sImportFrm.ToLower().IndexOf("kind = ") > -1)
                            {
                                // Kind values go into sDialogResult. convertObject maps bkCancel
                                // and bkOK to DialogResult, and dtkDate and dtkTime to
                                // DateTimePicker formats.
                                sDialogResult = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("kind = ") + 7);
                            }
                            else if (sImportFrm.IndexOf("Left = ") > -1 && sFieldType.ToLower().IndexOf("ttimer") < 0)
                            {                                
                                // Timers skip Left and Top, so they get no Location. Any value
                                // with "-" is clamped to "0", so controls placed off-screen land
                                // at the parent's edge.
                                sLeft = sImportFrm.Substring(sImportFrm.IndexOf("Left = ") + 7);

                                if (sLeft.IndexOf("-") > -1)
                                {
                                    sLeft = "0";
                                }
                            }
                            else if (sImportFrm.IndexOf("Top = ") > -1 && sFieldType.ToLower().IndexOf("ttimer") < 0)
                            {                                
                                sTop = sImportFrm.Substring(sImportFrm.IndexOf("Top = ") + 6);

                                if (sTop.IndexOf("-") > -1)
                                {
                                    sTop = "0";
                                }
                            }                            
                            else if (sImportFrm.IndexOf("Width = ") > -1 && sImportFrm.IndexOf("BevelWidth") == -1)
                            {                                
                                // BevelWidth is excluded, so it cannot overwrite the real width.
                                // For a TLabel with "Width = 65", the emitted width is 75.
                                sWidth = sImportFrm.Substring(sImportFrm.IndexOf("Width = ") + 8);

                                if (Utils.isNumeric(sWidth) && sFieldType.ToLower().Equals("tlabel"))
                                {
                                    //Labels need to be widened due to AutoSize functioning incorrectly
                                    sWidth = Convert.ToString( Convert.ToInt32(sWidth) + 10 );
                                }
                            }
                            else if (sImportFrm.ToLower().IndexOf("itemheight = ") > -1)
                            {
                                sItemHeight = sImportFrm.Substring(sImportFrm.IndexOf("itemheight = ") + 13);
                            }
                            else if (sImportFrm.IndexOf("Height = ") > -1)
                            {
                                // Reached only after the itemheight test, so "ItemHeight" lines
                                // never set the control height.
                                sHeight = sImportFrm.Substring(sImportFrm.IndexOf("Height = ") + 9);
                            }
                            else if (sImportFrm.ToLower().IndexOf("readonly = ") > -1)
                            {                
                                // Lowercased so that "True" and "False" become the C# literals
                                // true and false. Visible, Enabled, AutoSize and WordWrap follow
                                // the same rule.
                                sReadOnly = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("readonly = ") + 11).ToLower();
                            }
                            else if (sImportFrm.ToLower().IndexOf("wordwrap = ") > -1)
                            {                
                                sWordWrap = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("wordwrap = ") + 11).ToLower();
                            }
                            else if (sImportFrm.ToLower().IndexOf("borderstyle = ") > -1)
                            {                
                                sBorderStyle = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("borderstyle = ") + 14);
                            }
                            else if (sImportFrm.IndexOf("Caption = ") > -1)
                            {                                
                                // Takes the text between the quotes, using the same arithmetic as
                                // Font.Name. Quote escaping and the #39 replacements happen later,
                                // in convertObject.
                                sCaption = sImportFrm.Substring(sImportFrm.IndexOf("Caption = '") + 11, sImportFrm.Length - 12 - sImportFrm.IndexOf("Caption = '"));
                            }
                            else if (sImportFrm.IndexOf("Visible = ") > -1)
                            {                                
                                sVisible = sImportFrm.Substring(sImportFrm.IndexOf("Visible = ") + 10).ToLower();
                            }
                            else if (sImportFrm.ToLower().IndexOf("enabled = ") > -1)
                            {                                
                                sEnabled = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("enabled = ") + 10).ToLower();
                            }
                            else if (sImportFrm.ToLower().IndexOf("autosize = ") > -1)
                            {                                
                                sAutoSize = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("autosize = ") + 11).ToLower();
                            }
                            else if (sImportFrm.ToLower().IndexOf("modalresult = ") > -1)
                            {
                                sModalResult = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("modalresult = ") + 14);
                            }
                            else if (sImportFrm.IndexOf("TabOrder = ") > -1)
                            {
                                sTabIndex = sImportFrm.Substring(sImportFrm.IndexOf("TabOrder = ") + 10);
                            }
                            else if (sImportFrm.ToLower().IndexOf("alignment = ") > -1)
                            {
                                sAlignment = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("alignment = ") + 12);
                            }
                            else if (sImportFrm.ToLower().IndexOf("calalignment = ") > -1)
                            {
                                sAlignment = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("calalignment = ") + 15);
                            }
                            else if (sImportFrm.ToLower().IndexOf("passwordchar = ") > -1)
                            {
                                // Emitted verbatim as the right side of a C# assignment, so the
                                // value must already be a valid char expression.
                                sPasswordChar = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("passwordchar = ") + 15);
                            }
                            else if (sImportFrm.ToLower().IndexOf("charcase = ") > -1)
                            {
                                sCase = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("charcase = ") + 11);
                            }
                            else if (sImportFrm.ToLower().IndexOf("min = ") > -1)
                            {                                
                                // Min, Max and Step are emitted verbatim as Minimum, Maximum and
                                // Step.
                                sMin = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("min = ") + 6);
                            }
                            else if (sImportFrm.ToLower().IndexOf("max = ") > -1)
                            {                                
                                sMax = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("max = ") + 6);
                            }
                            else if (sImportFrm.ToLower().IndexOf("step = ") > -1)
                            {                                
                                sStep = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("step = ") + 7);
                            }
                            else if (sImportFrm.ToLower().IndexOf("dateformat = ") > -1)
                            {
                                sDateFormat = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("dateformat = ") + 13);
                            }
                            else if (sImportFrm.ToLower().IndexOf("hint = '") > -1)
                            {                                
                                // Takes the text between the quotes. Escaping happens in
                                // convertObject before output.
                                sHint = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("hint = '") + 8, sImportFrm.Length - 9 - sImportFrm.ToLower().IndexOf("hint = '"));
                            }
                            else if (sImportFrm.ToLower().IndexOf("tag = ") > -1)
                            {                                
                                sTag = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("tag = ") + 6);
                            }
                            else if (sImportFrm.IndexOf("OnClick = ") > -1)
                            {
                                // Handler names are kept as written and become this.<name> in the
                                // generated event subscriptions.
                                sOnClick = sImportFrm.Substring(sImportFrm.IndexOf("OnClick = ") + 10);
                            }
                            else if (sImportFrm.ToLower().IndexOf("ondblclick = ") > -1)
                            {                                
                                sOnDblClick = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("ondblclick = ") + 13);
                            }
                            else if (sImportFrm.IndexOf("OnKeyUp = ") > -1)
                            {
                                sOnKeyUp = sImportFrm.Substring(sImportFrm.IndexOf("OnKeyUp = ") + 10);
                            }
                            else if (sImportFrm.IndexOf("OnKeyDown = ") > -1)
                            {
                                sOnKeyDown = sImportFrm.Substring(sImportFrm.IndexOf("OnKeyDown = ") + 12);
                            }
                            else if (sImportFrm.IndexOf("OnKeyPress = ") > -1)
                            {
                                sOnKeyPress = sImportFrm.Substring(sImportFrm.IndexOf("OnKeyPress = ") + 13);
                            }

                            else if (sImportFrm.IndexOf("OnMouseUp = ") > -1)
                            {
                                sOnMouseUp = sImportFrm.Substring(sImportFrm.IndexOf("OnMouseUp = ") + 12);
                            }
                            else if (sImportFrm.IndexOf("OnMouseMove = ") > -1)
                            {
                                sOnMouseMove = sImportFrm.Substring(sImportFrm.IndexOf("OnMouseMove = ") + 14);
                            }
                            else if (sImportFrm.IndexOf("OnCellClick = ") > -1)
                            {
                                sOnCellClick = sImportFrm.Substring(sImportFrm.IndexOf("OnCellClick = ") + 14);
                            }
                            else if (sImportFrm.IndexOf("OnEnter = ") > -1)
                            {
                                sOnEnter = sImportFrm.Substring(sImportFrm.IndexOf("OnEnter = ") + 10);
                            }
                            else if (sImportFrm.IndexOf("OnExit = ") > -1)
                            {
                                sOnExit = sImportFrm.Substring(sImportFrm.IndexOf("OnExit = ") + 9);
                            }
                            else if (sImportFrm.IndexOf("OnChange = ") > -1)
                            {
                                sOnChange = sImportFrm.Substring(sImportFrm.IndexOf("OnChange = ") + 11);
                            }
                            else if (sImportFrm.IndexOf("OnCloseUp = ") > -1)
                            {
                                sOnCloseUp = sImportFrm.Substring(sImportFrm.IndexOf("OnCloseUp = ") + 12);
                            }                            
                            else if (sImportFrm.IndexOf("OnDocumentComplete = ") > -1)
                            {
                                sOnDocumentComplete = sImportFrm.Substring(sImportFrm.IndexOf("OnDocumentComplete = ") + 21);
                            }                            
                            else if (sImportFrm.ToLower().IndexOf("ondragdrop = ") > -1)
                            {
                                sOnDragDrop = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("ondragdrop = ") + 13);
                            }                                                        
                            else if (sImportFrm.ToLower().IndexOf("ondragover = ") > -1)
                            {
                                sOnDragOver = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("ondragover = ") + 13);
                            }
                            else if (sImportFrm.ToLower().IndexOf("ondrawtab = ") > -1)
                            {
                                sOnDrawTab = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("ondrawtab = ") + 12);
                            }
                            else if (sImportFrm.ToLower().IndexOf("ontimer = ") > -1)
                            {
                                sOnTimer = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("ontimer = ") + 10);
                            }
                            else if (sImportFrm.ToLower().IndexOf("interval = ") > -1)
                            {
                                sTimerInterval = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("interval = ") + 11);
                            }
                            else if (sImportFrm.IndexOf("Anchors = ") > -1)
                            {
                                // Takes the text inside the brackets. "Anchors = [akLeft, akTop]"
                                // has 25 characters, so 25 - 12 = 13 characters from position 11
                                // give "akLeft, akTop".
                                sAnchors = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("anchors = [") + 11, sImportFrm.Length - 12 - sImportFrm.ToLower().IndexOf("anchors = ["));
                            }
                            else if (sImportFrm.ToLower().IndexOf("orientation = ") > -1)
                            {
                                sOrientation = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("orientation = ") + 14);
                            }
                            else if (sImportFrm.ToLower().IndexOf("sql.strings = (") > -1)
                            {
                                // Reassembles a query written over several quoted lines into one
                                // string in sSQLstring. convertObject later turns it into a
                                // GetData call.
                                int iCounterLine;
                                bool bIsFinalLine = false;

                                // Keeps whatever follows the opening parenthesis on the first
                                // line. For a single-line query this already holds the whole
                                // quoted text.
                                sSQLstring = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("sql.strings = (") + 15);
                                
                                //SQL string split on more than one line
                                //loop and append the match of #9'xxx or 'xxx'#9+ until match the ')
                                if (sSQLstring.IndexOf("')") == -1)
                                {                                    
                                    // At most 128 continuation lines are read. The loop stops
                                    // after the line ending in "')", and also at "end", "Left = "
                                    // or "Top = ", so a missing closing paren cannot swallow the
                                    // rest of the object.
                                    for (iCounterLine = 0; 
                                        iCounterLine < 128 
                                        && bIsFinalLine == false
                                        && readLine() 
                                        && !sImportFrm.Trim().ToLower().Equals("end")
                                        && sImportFrm.Trim().ToLower().IndexOf("left = ") != 0
                                        && sImportFrm.Trim().ToLower().IndexOf("top = ") != 0;
                                        iCounterLine++)
                                    {
                                        // Checked before the line is altered, because the trimming
                                        // below removes the "')" ending.
                                        bIsFinalLine = sImportFrm.Trim().EndsWith("')");

                                        //Remove initial tab
                                        if (sImportFrm.TrimStart().StartsWith("#9'"))
                                        {
                                            // Drops the leading "#9" and keeps the apostrophe, so
                                            // the quote stripping below still removes exactly one
                                            // character from each end.
                                            sImportFrm = sImportFrm.TrimStart().Substring(2);
                                        }

                                        //Remove plus sign on line
                                        if (sImportFrm.Trim().EndsWith("+"))
                                        {
                                            // The "+" continuation mark is removed first, so the
                                            // closing apostrophe is the last character when the
                                            // quotes are stripped.
                                            sImportFrm = sImportFrm.Trim().Substring(0, sImportFrm.Trim().Length - 1).TrimEnd();
                                        }

                                        //Remove beginning and end apostrophes
                                        sImportFrm = sImportFrm.Trim().Substring(1, sImportFrm.Trim().Length - 2);

                                        //Need space if beginning with a SQL keyword
                                        if (sImportFrm.TrimStart().ToLower().StartsWith("order ") ||
                                               sImportFrm.ToLower().StartsWith("from ") ||
                                               sImportFrm.TrimStart().ToLower().StartsWith("inner ") ||
                                               sImportFrm.TrimStart().ToLower().StartsWith("join ") ||
                                               sImportFrm.TrimStart().ToLower().StartsWith("where ")
                                           )
                                        {
                                            // Adds a leading space so these keywords do not run
                                            // into the previous fragment. For example, "select a"
                                            // followed by "from t" joins as "select a from t".
                                            sImportFrm = " " + sImportFrm;
                                        }

                                        //Add the line to the SQL statement
                                        sSQLstring += sImportFrm;

                                        //Fix apostrophes
                                        sSQLstring = sSQLstring.Replace("'#39#39'", "''");
                                        // The replacements run over the whole accumulated string
                                        // on every pass. The longer pattern "'#39#39'" is replaced
                                        // before the shorter ones, so its parts are not split by
                                        // them.
                                        sSQLstring = sSQLstring.Replace("'#39#39", "''");
                                        sSQLstring = sSQLstring.Replace("'#39'", "'");
                                        sSQLstring = sSQLstring.Replace("#39'", "'");
                                        sSQLstring = sSQLstring.Replace("'#39", "'");
                                        sSQLstring = sSQLstring.Replace("#9'", "");
                                    }
                                    // True only when the loop stopped on a line it did not take:
                                    // "end", "Left = ", "Top = ", or end of file. That line is
                                    // still in sImportFrm. Stopping on the final line, or after
                                    // 128 lines, leaves the flag false.
                                    bIsLineAhead = bIsFinalLine == false && iCounterLine < 128;
                                }

                                //Remove extra quote, term and white space
                                sSQLstring = sSQLstring.Substring(0, sSQLstring.Length - 1);
                            }
                            else if (sImportFrm.ToLower().IndexOf("items.strings = (") > -1)
                            {
                                // Collects the quoted items into sComboItems as a C# list. For a
                                // radio group, each item also becomes a RadioButton.
                                sComboItems = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("items.strings = (") + 17);

                                //Comboitems split on more than one line
                                //loop and append the match of #9'xxx or 'xxx'#9+ until match the ')
                                if (sComboItems.IndexOf("')") == -1)
                                {
                                    int iRadioLeft, iRadioTop, iCounterLine;
                                    bool bIsFinalComma;

                                    // These are radio button offsets within the group. Every item
                                    // moves iRadioTop down by 20, so three items sit at tops 18,
                                    // 38 and 58, all at left 12.
                                    iRadioLeft = 12;
                                    iRadioTop = 18;     //Added for RadioGroups, added to and converted to string in this method
                                    if (sLeft.Equals("") && Utils.isNumeric(sLeft))
                                    {
                                        iRadioLeft = Convert.ToInt32(sLeft) + 12;
                                    }
                                    if (sTop.Equals("") && Utils.isNumeric(sTop))
                                    {
                                        iRadioTop = Convert.ToInt32(sTop) + 12;
                                    }

                                    // Set when the line holding "')" is processed, which ends the
                                    // loop before another line is read.
                                    bIsFinalComma = false;
                                    // Unlike the SQL loop, this loop does not stop at "Top = ".
                                    for (iCounterLine = 0;
                                        iCounterLine < 128
                                        && bIsFinalComma == false
                                        && readLine()
                                        && !sImportFrm.Trim().ToLower().Equals("end")
                                        && sImportFrm.Trim().ToLower().IndexOf("left = ") != 0;
                                        iCounterLine++)
                                    {
                                        //Remove initial tab
                                        if (sImportFrm.TrimStart().StartsWith("#9'"))
                                        {
                                            // Removes the "#9" prefix and keeps the apostrophe for
                                            // the stripping below.
                                            sImportFrm = sImportFrm.TrimStart().Substring(2);
                                        }

                                        //Remove ending, remove beginning apostrophes
                                        if (sImportFrm.IndexOf("')") > -1)
                                        {
                                            // The last item loses its first character and its
                                            // final "')". So "'Blue')" becomes "Blue", and a
                                            // middle item "'Red'" becomes "Red".
                                            sImportFrm = sImportFrm.Trim().Substring(1, sImportFrm.Trim().Length - 3);
                                            bIsFinalComma = true;
                                        }
                                        else
                                        {
                                            sImportFrm = sImportFrm.Trim().Substring(1, sImportFrm.Trim().Length - 2);
                                        }

                                        //Fix apostrophes
                                        sImportFrm = sImportFrm.Replace("'#39'", "'");
                                        // Only this replacement pair is used here, so the doubled
                                        // "#39#39" patterns handled for SQL and captions are not
                                        // handled for items.
                                        sImportFrm = sImportFrm.Replace("#9'", "");
                                        


                                        /////////////////////////////////////////////////////////////////
                                        // RadioGroup
                                        // 
                                        //    Create objects for each radio button
                                        /////////////////////////////////////////////////////////////////
                                        if (sFieldType.ToLower().IndexOf("tradiogroup") > -1 || sFieldType.ToLower().IndexOf("tdbradiogroup") > -1)
                                        {                                            
                                            //Remove illegal characters
                                            sImportFrm = mainForm.removeIllegalChars( sImportFrm );
                                            
                                            //Start radio button name with cb
                                            if ( !sImportFrm.ToLower().StartsWith("cb") )
                                            {
                                                // The item text, already passed through
                                                // removeIllegalChars, becomes the control name with
                                                // "cb" and a capital first letter. For example,
                                                // "blue" becomes "cbBlue". An empty item would throw
                                                // at Substring(0, 1).
                                                sImportFrm = "cb" + sImportFrm.Substring(0, 1).ToUpper() + sImportFrm.Substring(1);
                                            }

                                            //Check for a unique name, add suffix
                                            if (sbForm.ToString().IndexOf("this." + sImportFrm) > -1)
                                            {
                                                // The check is a substring search of sbForm. If
                                                // "this.cbBlue" already appears, the new name
                                                // becomes "cbBlue_" plus the group name, for example
                                                // "cbBlue_rgColor".
                                                sImportFrm = sImportFrm + "_" + sItemName;
                                            }
                                            
                                            //Add the radio button, set left, set top
                                            doRadioButton("tradiobutton", sImportFrm);
                                            // The generated identifier also serves as the button's
                                            // Name and its Text.
                                            sbForm.Append(@"			this." + sImportFrm + @".Name = """ + sImportFrm + @""";" + "\r");
                                            sbForm.Append(@"			this." + sImportFrm + @".Text = """ + sImportFrm + @""";" + "\r");
                                            sbForm.Append(@"			this." + sImportFrm + @".Left = " + iRadioLeft.ToString() + @";" + "\r");
                                            sbForm.Append(@"			this." + sImportFrm + @".Top = " + iRadioTop.ToString() + @";" + "\r");
                                        }
                                        // Advances for every item, so the positions stay one slot
                                        // apart even for non-radio lists.
                                        iRadioTop += 20;
                                        


                                        //Add item name
                                        sComboItems = sComboItems + "\"" + sImportFrm + "\"";
                                        // Items are separated by ",\r". The final item, the one
                                        // that held "')", gets no separator, so the list closes
                                        // cleanly at "} );" in convertObject.
                                        if (bIsFinalComma == false)
                                        {
                                            sComboItems = sComboItems + ",\r";
                                        }
                                    }
                                    // Same read-ahead rule as the SQL block: a stop on "end" or
                                    // "Left = " leaves that line for the next pass of the main
                                    // loop.
                                    bIsLineAhead = bIsFinalComma == false && iCounterLine < 128;

                                    //Close RadioButton objects
                                    if (sFieldType.ToLower().IndexOf("tradiogroup") > -1 || sFieldType.ToLower().IndexOf("tdbradiogroup") > -1)
                                    {
                                        // Adjusts the panel stack through managePanelNesting,
                                        // which expects at least one entry. Clearing sComboItems
                                        // stops convertObject from also emitting an Items.AddRange
                                        // for the group.
                                        managePanelNesting();
                                        sComboItems = "";                                        
                                    }
                                }//end If insert ComboItems line
                            }
                            else if (sImportFrm.ToLower().IndexOf("databasename = '") > -1)
                            {                                
                                // Takes the text between the quotes. Nothing in this class emits
                                // sDatabaseName.
                                sDatabaseName = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("databasename = '") + 16, sImportFrm.Length - 17 - sImportFrm.ToLower().IndexOf("databasename = '"));
                            }
                            else if (sImportFrm.ToLower().IndexOf("dataset = ") > -1 && sFieldType.ToLower().IndexOf("tdatasource") > -1)
                            {
                                // A TDataSource's DataSet line is registered at once, with the
                                // dataset name as the source and the data source's own name from
                                // sItemName.
                                putDataSource(sImportFrm.Substring(sImportFrm.ToLower().IndexOf("dataset = ") + 10));
                            }
                            else if (sImportFrm.ToLower().IndexOf("datasource = ") > -1 && sFieldType.ToLower().IndexOf("tquery") == -1)
                            {
                                // Queries are excluded here. A control's DataSource is registered
                                // later, in convertObject, while sItemName still names that
                                // control.
                                sDataSource = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("datasource = ") + 13).Trim();
                            }
                            else if (sImportFrm.ToLower().IndexOf("listsource = ") > -1)
                            {
                                sListSource = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("listsource = ") + 13).Trim();

                            }
                            else if (sImportFrm.ToLower().IndexOf("keyfield = ") > -1)
                            {
                                // Quotes are removed one at a time, so a value quoted on only one
                                // side is still handled. The value becomes ValueMember.
                                sKeyField = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("keyfield = ") + 11).Trim();
                                if (sKeyField.StartsWith("'"))
                                {
                                    sKeyField = sKeyField.Substring(1);
                                }
                                if (sKeyField.EndsWith("'"))
                                {                                    
                                    sKeyField = sKeyField.Substring(0, sKeyField.Length - 1);
                                }

                            }
                            else if (sImportFrm.ToLower().IndexOf("listfield = ") > -1)
                            {
                                // Handled like KeyField, and becomes DisplayMember.
                                sListField = sImportFrm.Substring(sImportFrm.ToLower().IndexOf("listfield = ") + 12).Trim();
                                if (sListField.StartsWith("'"))
                                {                                    
                                    sListField = sListField.Substring(1);
                                }
                                if (sListField.EndsWith("'"))
                                {
                                    sListField = sListField.Substring(0, sListField.Length - 1);
                                }
                            }
                            else if (sImportFrm.IndexOf("Columns = <") > -1)
                            {
                                // getGridColumns consumes lines up to the "end>" line. The read at
                                // the bottom of this loop then moves past it.
                                sColumns = sImportFrm.Substring(sImportFrm.IndexOf("Columns = ") + 10);
                                getGridColumns();
                            }
                        }//end if has read an object, get the specifics
                    }//end else process the current line

                    //So you don't read the next line before you
                    //process the current one
                    if (bDoneOne == true && bIsLineAhead == false)
                    {
                        // A SQL or items block that stopped on a line it did not take leaves it
                        // in sImportFrm, and that line is tested on the next pass.
                        readLine();
                    }//end ^
                    // Cleared on every pass, so a read-ahead line is skipped only once.
                    bIsLineAhead = false;

                    // Checked after every line, so a cancel stops the parse within one line.
                    if (mainForm.bIsCanceled)
                    {
                        return sImportFrm;
                    }
                }//end while there are more lines in the handed in file

            }//end try
            catch (Exception exThrown)
            {
				// The form is converted only up to the failing line, so the run ends as failed.
				mainForm.bIsFailed = true;
				// The message shows the current line and the readLine call count. The text
				// converted before the failure is still assembled and returned below.
				MessageBox.Show("Parsing Form: " + exThrown.Message + "\r" + 
					"    Line: " + sImportFrm + "\r" + 
					"    Line # " + iLoopFile + "\r" + 
					"    Form: " + sPathForm);
            }
            finally
            {
                // Runs on success, on exception and on the early cancel returns, so the file is
                // always released.
                if (srInFrm != null) {srInFrm.Close();}
            }

            //Formatting
            sbForm.Append("			//\r" + "			//FORM\r" + "			//\r");

            //Change form name					
            if ( sFormSave.IndexOf("Caption = ") > -1 )
            {                
                // sFormSave includes the form's own object line and properties, so the first
                // "Caption = '" is the form's. For "Caption = 'Orders';", the text before "';" is
                // "Orders".
                sTemp = sFormSave.Substring(sFormSave.IndexOf("Caption = '") + 11);
                sTemp = sTemp.Substring(0, sTemp.IndexOf("';"));

                sbForm.Append(@"			this.Text = """ + sTemp + @""";" + "\r");
            }

            //Left Top for Form
            if (sFormSave.IndexOf("Left = ") > -1 && sFormSave.IndexOf("Top = ") > -1)
            {                
                // The first Left and Top in the header are used, each cut at the next ";" that
                // separates stored lines.
                sTemp = sFormSave.Substring(sFormSave.IndexOf("Left = ") + 7);                
                sLeft = sTemp.Substring(0, sTemp.IndexOf(";"));

                sTemp = sFormSave.Substring(sFormSave.IndexOf("Top = ") + 6);                
                sTop = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append("			this.Location = new System.Drawing.Point(" + sLeft + ", " + sTop + ");" + "\r");
            }

            //Position
            if (sFormSave.IndexOf("Position = ") > -1)
            {
                // poScreenCenter becomes CenterScreen. Any other Position value becomes
                // WindowsDefaultLocation.
                if (sFormSave.IndexOf("Position = poScreenCenter") > -1)
                {
                    sbForm.Append(@"			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;" + "\r");
                }
                else
                {
                    sbForm.Append(@"			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;" + "\r");
                }
            }

            // ClientWidth and ClientHeight are preferred. Otherwise the first "width = " and
            // "height = " found case-insensitively are used.
            if (sFormSave.IndexOf("ClientWidth = ") > -1 && sFormSave.IndexOf("ClientHeight = ") > -1)
            {                
                sTemp = sFormSave.Substring(sFormSave.IndexOf("ClientWidth = ") + 14);                
                sWidth = sTemp.Substring(0, sTemp.IndexOf(";"));

                sTemp = sFormSave.Substring(sFormSave.IndexOf("ClientHeight = ") + 15);
                sHeight = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append("			this.ClientSize = new System.Drawing.Size(" + sWidth + ", " + sHeight + ");" + "\r");
            }
            else if (sFormSave.ToLower().IndexOf("width = ") > -1 && sFormSave.ToLower().IndexOf("height = ") > -1)
            {                
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("width = ") + 8);
                sWidth = sTemp.Substring(0, sTemp.IndexOf(";"));

                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("height = ") + 9);
                sHeight = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append("			this.ClientSize = new System.Drawing.Size(" + sWidth + ", " + sHeight + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("onactivate = ") > -1)
            {
                // Form handler names are cut at the ";" separator, so "OnActivate = FormActivate;"
                // gives FormActivate.
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("onactivate = ") + 13);                
                sOnActivate = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.Activated += new System.EventHandler(this." + sOnActivate + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("onpaint = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("onpaint = ") + 10);
                sOnPaint = sTemp.Substring(0, sTemp.IndexOf(";"));
                
                sbForm.Append(@"			this.Paint += new System.Windows.Forms.PaintEventHandler(this." + sOnPaint + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("onresize = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("onresize = ") + 11);
                sOnResize = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.Resize += new System.EventHandler(this." + sOnResize + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("onshow = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("onshow = ") + 9);
                sOnShow = sTemp.Substring(0, sTemp.IndexOf(";"));

                // OnShow and OnCreate both map to Load, so a form with both gets two Load
                // subscriptions.
                sbForm.Append(@"			this.Load += new System.EventHandler(this." + sOnShow + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("onclick = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("onclick = ") + 10);
                sOnClick = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.Click += new System.EventHandler(this." + sOnClick + ");" + "\r");
            }

            if (sFormSave.ToLower().IndexOf("ondblclick = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.ToLower().IndexOf("ondblclick = ") + 13);
                sOnDblClick = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.DoubleClick += new System.EventHandler(this." + sOnDblClick + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnClose = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnClose = ") + 10);
                sOnClose = sTemp.Substring(0, sTemp.IndexOf(";"));

                // OnClose maps to FormClosing and OnDestroy to FormClosed, and each needs the
                // matching handler signature.
                sbForm.Append(@"			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this." + sOnClose + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnDestroy = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnDestroy = ") + 12);
                sOnDestroy = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this." + sOnDestroy + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnCreate = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnCreate = ") + 11);
                sOnCreate = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.Load += new System.EventHandler(this." + sOnCreate + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnMouseUp = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnMouseUp = ") + 12);                
                sOnMouseUp = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this." + sOnMouseUp + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnMouseMove = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnMouseMove = ") + 14);                
                sOnMouseMove = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this." + sOnMouseMove + ");" + "\r");
            }

            if (sFormSave.IndexOf("OnEnter = ") > -1)
            {
                sTemp = sFormSave.Substring(sFormSave.IndexOf("OnEnter = ") + 10);
                sOnEnter = sTemp.Substring(0, sTemp.IndexOf(";"));

                sbForm.Append(@"			this.Enter += new System.EventHandler(this." + sOnEnter + ");" + "\r");
            }

            //Data Bindings
            if (alDataSource.Count > 0)
            {
                int iLoop;
                string sItem;

                // Pairs records that share an entry. "~`dbgOrders~$dsOrders~#TDBGrid~~" and
                // "+`dsOrders+$qryOrders+#TDataSource++" give "dbgOrders.DataSource =
                // qryOrders.DataSource;". Only the first "~`" record of each entry is used.
                for (iLoop = 0; iLoop < alDataSource.Count; iLoop++)
                {                    
                    sItem = alDataSource[iLoop].ToString();

                    if ((sItem.IndexOf("~`") > -1) && (sItem.IndexOf("+$") > -1))
                    {
                        // This goes into mainForm.sDeclarations, not into the returned text.
                        mainForm.sDeclarations = mainForm.sDeclarations + @"			" +
                            sItem.Substring(sItem.IndexOf("~`") + 2, sItem.IndexOf("~$") - sItem.IndexOf("~`") - 2) + @".DataSource = " +
                            sItem.Substring(sItem.IndexOf("+$") + 2, sItem.IndexOf("+#") - sItem.IndexOf("+$") - 2) + @".DataSource;" +
                            "\r";
                    }
                }
            }

            //Bring it together
            return sbDeclarationSection.ToString() + sPreText + sbInitSection1.ToString() + sbForm.ToString() + sbInitSection2.ToString();
        }//end method parseForm
		
		
        private void managePanelNesting()
        {
            // Expects at least one entry: an empty stack makes the index -1 and throws. The "end"
            // branch of parseForm checks Count first, but the radio group path does not.
            if (Convert.ToInt32( alPanelNestingCount[alPanelNestingCount.Count - 1] ) == 0)
            {
                alPanelNesting.RemoveAt((alPanelNesting.Count - 1));
                alPanelNestingCount.RemoveAt((alPanelNestingCount.Count - 1));
            }
            else
            {                
                alPanelNestingCount[alPanelNestingCount.Count - 1] = Convert.ToInt32( alPanelNestingCount[(alPanelNestingCount.Count - 1)] ) - 1;
            }
        }
        

        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.convertObject
        // Convert default object to final product
        ////////////////////////////////////////////////////////////////
        private void convertObject()
        {
            // Writes one object from the collected fields. Each setting is emitted only when its
            // field is non-empty, so unset properties keep their WinForms defaults. An exception
            // is shown and swallowed, and parsing continues with the next object.
            try {

            //Data Binding - query and datasources
            if (sSQLstring.Equals("") == false)
            {                        
                // The SQL text is placed inside a string literal without escaping, and the
                // statement goes into mainForm.sDeclarations.
                mainForm.sDeclarations = mainForm.sDeclarations + "			" + sItemName + ".DataSource = dbConn.GetData(\"" + sSQLstring + "\");" + "\r";                             
            }

            //Data Binding - ComboBoxes and DBGrids
            if (sComboItems.Equals("") == false)
            {
                // sComboItems already holds the quoted, comma-separated list built while the items
                // were read.
                sbForm.Append("			this." + sItemName + ".Items.AddRange( new object[] {\r");
                sbForm.Append(sComboItems + "} );\r");
            }
			
            if (sDataSource.Equals("") == false)
            {
                // Registers this control under its own name, so it shares an alDataSource entry
                // with any TDataSource of the same name.
                putDataSource(sDataSource);       
            }
			
            if (sListSource.Equals("") == false)
            {
                putDataSource(sListSource);
            }
            
            //Data Binding - ComboBoxes and DBGrids
            if (sKeyField.Equals("") == false)
            {
                // ValueMember and DisplayMember go into the creation section, ahead of every
                // sbForm setting.
                sbInitSection1.Append("			this." + sItemName + ".ValueMember = \"" + sKeyField + "\";" + "\r");
            }

            if (sListField.Equals("") == false)
            {
                sbInitSection1.Append("			this." + sItemName + ".DisplayMember = \"" + sListField + "\";" + "\r");
            }

            // Queries and data sources stop here. They get data binding only, with no Name, Text,
            // Location or events.
            if (sFieldType.ToLower().Equals("tquery") || sFieldType.ToLower().IndexOf("tdatasource") > -1)
            {
                return;
            }
           
			
            //Need to check that the name does not have any replacements taking place, for example Label.Label
            if (sItemName.Equals("") == false && sFieldType.ToLower().IndexOf("ttimer") < 0 && sFieldType.ToLower().IndexOf("tprintersetupdialog") < 0)
            {
                // Timers and printer setup dialogs get no Name assignment.
                sbForm.Append("			this." + sItemName + ".Name = \"" + sItemName + "\";" + "\r");
            }

            //Make sure that the Text is okay for compilation
            if (sCaption.Equals("") == false)
            {
                // Quotes are escaped first, then the #39 sequences become apostrophes, longest
                // pattern first. For example, "Don'#39't" becomes "Don't".
                sCaption = sCaption.Replace("\"", "\\\"");
                sCaption = sCaption.Replace("'#39#39'", "''");
                sCaption = sCaption.Replace("'#39'", "'");
                sCaption = sCaption.Replace("#39'", "'");
                sCaption = sCaption.Replace("'#39", "'");
                sCaption = sCaption.Replace("#9'", "");
				
                //Check for a Menu Item that represents a Separator
                if (sFieldType.ToLower().IndexOf("tmenuitem") > -1 && sCaption.Equals("-"))
                {
                    // A menu item whose caption is "-" has its already-emitted ToolStripMenuItem
                    // declaration and creation rewritten to ToolStripSeparator, and gets no Text.
                    // The swap happens only where the builders contain exactly these strings.
                    sbInitSection1.Replace("this." + sItemName + " = new System.Windows.Forms.ToolStripMenuItem();", "this." + sItemName + " = new System.Windows.Forms.ToolStripSeparator();");                    
                    sbDeclarationSection.Replace("private System.Windows.Forms.ToolStripMenuItem " + sItemName, "private System.Windows.Forms.ToolStripSeparator " + sItemName);
                }
                else
                {
                    sbForm.Append(@"			this." + sItemName + @".Text = """ + sCaption + @""";" + "\r");
                }
            }

            if (sModalResult.Equals("") == false)
            {
                // Only "2" maps to Cancel. Every other ModalResult value gives OK.
                if (sModalResult.Trim().Equals("2"))
                {
                    sbForm.Append(@"			this." + sItemName + ".DialogResult = System.Windows.Forms.DialogResult.Cancel;" + "\r");
                }
                else
                {
                    sbForm.Append(@"			this." + sItemName + ".DialogResult = System.Windows.Forms.DialogResult.OK;" + "\r");
                }
            }

            if (sDialogResult.Equals("") == false)
            {
                //Positive Matches need to be first ... "bknone" is part of the other 2
                if (sDialogResult.Trim().Equals("bkCancel"))
                {
                    sbForm.Append(@"			this." + sItemName + ".DialogResult = System.Windows.Forms.DialogResult.Cancel;" + "\r");
                }
                else if (sDialogResult.ToLower().Trim().Equals("bkok"))
                {
                    sbForm.Append(@"			this." + sItemName + ".DialogResult = System.Windows.Forms.DialogResult.OK;" + "\r");
                }
                else if (sDialogResult.ToLower().Trim().Equals("dtkdate"))
                {
                    // Kind also carries DateTimePicker kinds, so this same field can produce a
                    // Format instead of a DialogResult.
                    sbForm.Append(@"			this." + sItemName + ".Format = System.Windows.Forms.DateTimePickerFormat.Short;" + "\r");
                }
                else if (sDialogResult.ToLower().Trim().Equals("dtktime"))
                {
                    sbForm.Append(@"			this." + sItemName + ".Format = System.Windows.Forms.DateTimePickerFormat.Time;" + "\r");
                }                
                else
                {
                    // Any Kind value not matched above gives DialogResult.None.
                    sbForm.Append(@"			this." + sItemName + ".DialogResult =" + " System.Windows.Forms.DialogResult.None;" + "\r");
                }
            }

            // A Location needs both Left and Top, and timers never get them because parseForm
            // skips them.
            if (sLeft.Equals("") == false && sTop.Equals("") == false && sFieldType.ToLower().IndexOf("tprintersetupdialog") == -1)
            {
                sbForm.Append("			this." + sItemName + ".Location = " + "new System.Drawing.Point(" + sLeft + ", " + sTop + ");" + "\r");
            }

            if (sHeight.Equals("") == false && sWidth.Equals("") == false)
            {
                // A Size needs both values. A label's Width is already widened by 10.
                sbForm.Append("			this." + sItemName + ".Size = " + "new System.Drawing.Size(" + sWidth + ", " + sHeight + ");" + "\r");
            }

            if (sScrollBars.Equals("") == false)
            {
                if (sScrollBars.ToLower().IndexOf("ssvertical") > -1)
                {
                    sbForm.Append("			this." + sItemName + ".ScrollBars = new System.Windows.Forms.RichTextBoxScrollBars.Vertical;" + "\r");
                }
                else if (sScrollBars.ToLower().IndexOf("sshorizontal") > -1)
                {
                    sbForm.Append("			this." + sItemName + ".ScrollBars = new System.Windows.Forms.RichTextBoxScrollBars.Horizontal;" + "\r");
                }
                else if (sScrollBars.ToLower().IndexOf("ssboth") > -1)
                {
                    sbForm.Append("			this." + sItemName + ".ScrollBars = new System.Windows.Forms.RichTextBoxScrollBars.Both;" + "\r");
                }
            }

            if (sReadOnly.Equals("") == false)
            {                
                sbForm.Append("			this." + sItemName + ".ReadOnly = " + sReadOnly + ";" + "\r");
            }
            if (sWordWrap.Equals("") == false)
            {
                // Labels and text types get no WordWrap, even when the source sets it.
                if (sFieldType.ToLower().IndexOf("tlabel") == -1 &&
                    sFieldType.ToLower().IndexOf("tdbtext") == -1 &&
                    sFieldType.ToLower().IndexOf("ttext") == -1)
                {
                    sbForm.Append("			this." + sItemName + ".WordWrap = " + sWordWrap + ";" + "\r");
                }
            }
			
            if (sBorderStyle.Equals("") == false)
            {
                // Maps the raw value by substring through translateBorderStyle, so an unrecognised
                // style becomes Sizeable.
                sbForm.Append("			this." + sItemName + ".BorderStyle = System.Windows.Forms.BorderStyle." + translateBorderStyle(sBorderStyle) + ";" + "\r");
            }
			
            if (sFontColor.Equals("") == false)
            {
                // The false argument selects foreground translation, and the BackColor call below
                // passes true.
                sbForm.Append("			this." + sItemName + ".ForeColor = System.Drawing." + codeForm.translateColor(sFontColor, false) + ";" + "\r");
            }

            if (sFontName.Equals("") == false || sFontStyle.Equals("") == false || sFontHeight.Equals("") == false)
            {
                // Missing parts default to "Tahoma" and 8F. A control with only "Font.Style =
                // [fsBold]" therefore gets new Font("Tahoma", 8F, ((FontStyle)( Bold ))).
                sbForm.Append("			this." + sItemName + ".Font = new System.Drawing.Font(" + "\"");
                if (sFontName.Equals(""))
                {
                    sbForm.Append("Tahoma\", ");
                }
                else
                {
                    sbForm.Append(sFontName + "\", ");
                }
                if (sFontHeight.Equals(""))
                {
                    sbForm.Append("8F");
                }
                else
                {
                    sbForm.Append("" + sFontHeight);
                }

                if (sFontStyle.Equals(""))
                {
                    sbForm.Append(");\r ");
                }
                else
                {
                    // sTemp was blanked by eraseFields. The matched styles are joined with " | ",
                    // so fsBold plus fsItalic gives " …Bold  |  …Italic " inside the cast.
                    var iCount = 0;
                    sbForm.Append(", ((System.Drawing.FontStyle) (");
                    if (sFontStyle.IndexOf("fsBold") > -1)
                    {
                        if (iCount > 0)
                        {
                            sTemp = sTemp + " | ";
                        }
                        sTemp = " System.Drawing.FontStyle.Bold ";
                        iCount = iCount + 1;
                    }
                    if (sFontStyle.IndexOf("fsItalic") > -1)
                    {
                        if (iCount > 0)
                        {
                            sTemp = sTemp + " | ";
                        }
                        sTemp = sTemp + " System.Drawing.FontStyle.Italic ";
                        iCount = iCount + 1;
                    }
                    if (sFontStyle.IndexOf("fsUnderline") > -1)
                    {
                        if (iCount > 0)
                        {
                            sTemp = sTemp + " | ";
                        }
                        sTemp = sTemp + " System.Drawing.FontStyle.Underline ";
                        iCount = iCount + 1;
                    }

                    sbForm.Append(sTemp + ")));\r");
                }
            }

            if (sBackColor.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".BackColor = System.Drawing." + codeForm.translateColor(sBackColor, true) + ";" + "\r");
            }

            if (sVisible.Equals("") == false)
            {
                // Visible, Enabled and AutoSize were lowercased when read, so they arrive here as
                // true or false.
                sbForm.Append("			this." + sItemName + ".Visible = " + sVisible.ToLower() + ";" + "\r");
            }

            if (sEnabled.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".Enabled = " + sEnabled.ToLower() + ";" + "\r");
            }

            if (sAutoSize.Equals("") == false)
            {
                sbForm.Append(@"			this." + sItemName + ".AutoSize = " + sAutoSize.ToLower() + ";" + "\r");
            }

            if (sTabIndex.Equals("") == false)
            {
                // TabOrder is emitted unchanged as TabIndex.
                sbForm.Append("			this." + sItemName + ".TabIndex = " + sTabIndex + ";" + "\r");
            }

			
			if(sMin.Equals("")==false)
			{
                // Min, Max and Step are emitted unchanged, so they must be valid C# numbers.
                sbForm.Append("			this." + sItemName + ".Minimum = " + sMin + ";" + "\r");				
			}

			if(sMax.Equals("")==false)
			{				
                sbForm.Append("			this." + sItemName + ".Maximum = " + sMax + ";" + "\r");				
			}
			
			if(sStep.Equals("")==false)
			{				
                sbForm.Append("			this." + sItemName + ".Step = " + sStep + ";" + "\r");				
			} 
			
            if (sPasswordChar.Equals("") == false)
            {
                // The PasswordChar text is copied as it was read.
                sbForm.Append("			this." + sItemName + ".PasswordChar = " + sPasswordChar + ";" + "\r");
            }

            if (sCase.Equals("") == false)
            {
                // ecLowerCase and ecUpperCase map to Lower and Upper. Any other CharCase gives
                // Normal.
                if (sCase.ToLower().Equals("eclowercase"))
                {
                    sbForm.Append("			this." + sItemName + ".CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;" + "\r");
                }
                else if (sCase.ToLower().Equals("ecuppercase"))
                {
                    sbForm.Append("			this." + sItemName + ".CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;" + "\r");
                }
                else
                {
                    sbForm.Append("			this." + sItemName + ".CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;" + "\r");
                }
            }
			
            if (sAlignment.Equals("") == false)
            {
                // Panels, bevels and memos get no alignment. "dta" values set DropDownAlign, and
                // all others set TextAlign, with each name produced by
                // delphiCode.translateAlignment.
                if (sFieldType.ToLower().IndexOf("tpanel") == -1 &&
                    sFieldType.ToLower().IndexOf("tbevel") == -1 &&
                    sFieldType.ToLower().IndexOf("tmemo") == -1 &&
                    sFieldType.ToLower().IndexOf("tdbmemo") == -1)
                {
                    if (sAlignment.Trim().ToLower().Equals("tacenter"))
                    {
                        sbForm.Append("			this." + sItemName + ".TextAlign = System.Drawing." + delphiCode.translateAlignment(sAlignment) + ";" + "\r");
                    }
                    else if (sAlignment.Trim().ToLower().Equals("tarightjustify") || sAlignment.Trim().ToLower().Equals("taright"))
                    {
                        sbForm.Append("			this." + sItemName + ".TextAlign = System.Drawing." + delphiCode.translateAlignment(sAlignment) + ";" + "\r");
                    }
                    else if (sAlignment.Trim().ToLower().Equals("dtaLeft"))
                    {
                        sbForm.Append("			this." + sItemName + ".DropDownAlign = System.Windows.Forms." + delphiCode.translateAlignment(sAlignment) + ";" + "\r");
                    }
                    else if (sAlignment.Trim().ToLower().StartsWith("dta"))
                    {
                        sbForm.Append("			this." + sItemName + ".DropDownAlign = System.Windows.Forms." + delphiCode.translateAlignment(sAlignment) + ";" + "\r");
                    }
                    else
                    {
                        sbForm.Append("			this." + sItemName + ".TextAlign = System.Drawing." + delphiCode.translateAlignment(sAlignment) + ";" + "\r");
                    }
                }
            }
			
            if (sDateFormat.Equals("") == false)
            {
                // dfLong gives Long, and every other DateFormat gives Short.
                if (sDateFormat.Trim().ToLower().Equals("dflong"))
                {
                    sbForm.Append("			this." + sItemName + ".Format = System.Windows.Forms.DateTimePickerFormat.Long;" + "\r");
                }
                else
                {
                    sbForm.Append("			this." + sItemName + ".Format = System.Windows.Forms.DateTimePickerFormat.Short;" + "\r");
                }
            }
			
            if (sHint.Equals("") == false)
            {
                // Quotes are escaped and apostrophes decoded, as for captions.
                sHint = sHint.Replace("\"", "\\\"");
                sHint = sHint.Replace("'#39'", "'");
                sHint = sHint.Replace("#39'", "'");
                sHint = sHint.Replace("'#39", "'");
                // Menu items carry their own ToolTipText. Every other control uses the shared
                // toolTip1 created at the start of parseForm.
                if (sFieldType.ToLower().Equals("tmenuitem"))
                {
                    sbForm.Append("			this." + sItemName + ".ToolTipText = " + "\"" + sHint + "\";" + "\r");
                }
                else
                {
                    sbForm.Append("			this.toolTip1.SetToolTip(this." + sItemName + ", " + "\"" + sHint + "\");" + "\r");
                }
            }

            if (sTag.Equals("") == false)
            {                
                // The Tag is emitted unquoted, so a numeric value stays a number.
                sbForm.Append("			this." + sItemName + ".Tag = " + sTag + ";" + "\r");
            }

            if (sOnClick.Equals("") == false)
            {
                // Each handler line is emitted only when its event name was read for this object.
                // The handler must exist with a matching signature in the generated class.
                sbForm.Append("			this." + sItemName + ".Click += new System.EventHandler(this." + sOnClick + ");" + "\r");
            }

            if (sOnDblClick.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".DoubleClick += new System.EventHandler(this." + sOnDblClick + ");" + "\r");
            }

            if (sOnCellClick.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this." + sOnCellClick + ");" + "\r");
            }
                
            if (sOnKeyUp.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".KeyUp += new System.Windows.Forms.KeyEventHandler(this." + sOnKeyUp + ");" + "\r");
            }

            if (sOnKeyDown.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".KeyDown += new System.Windows.Forms.KeyEventHandler(this." + sOnKeyDown + ");" + "\r");
            }

            if (sOnKeyPress.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".KeyPress += new System.Windows.Forms.KeyPressEventHandler(this." + sOnKeyPress + ");" + "\r");
            }

            if (sOnMouseUp.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".MouseUp += new System.Windows.Forms.MouseEventHandler(this." + sOnMouseUp + ");" + "\r");
            }

            if (sOnMouseMove.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".MouseMove += new System.Windows.Forms.MouseEventHandler(this." + sOnMouseMove + ");" + "\r");
            }			

            if (sOnEnter.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".Enter += new System.EventHandler(this." + sOnEnter + ");" + "\r");
            }

            if (sOnExit.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".Leave += new System.EventHandler(this." + sOnExit + ");" + "\r");
            }

            if (sOnChange.Equals("") == false)
            {
                // Edit, text and memo types map OnChange to TextChanged. Every other type gets
                // SelectedIndexChanged.
                if (sFieldType.ToLower().IndexOf("tedit") > -1 ||
                    sFieldType.ToLower().IndexOf("tdbedit") > -1 ||
                    sFieldType.ToLower().IndexOf("tcustomedit") > -1 ||
                    sFieldType.ToLower().IndexOf("ttext") > -1 ||
                    sFieldType.ToLower().IndexOf("tdbtext") > -1 ||
                    sFieldType.ToLower().IndexOf("tmemo") > -1 ||
                    sFieldType.ToLower().IndexOf("tdbmemo") > -1
                   )
                {
                    sbForm.Append("			this." + sItemName + ".TextChanged\t += new System.EventHandler(this." + sOnChange + ");" + "\r");                    
                }
                else
                {
                    sbForm.Append("			this." + sItemName + ".SelectedIndexChanged += new System.EventHandler(this." + sOnChange + ");" + "\r");
                }
            }

            if (sOnCloseUp.Equals("") == false)
            {
                // DateTimePickers use CloseUp. Any other control's OnCloseUp becomes
                // DropDownClosed.
                if (sFieldType.ToLower().IndexOf("tdatetimepicker") > -1)
                {
                    sbForm.Append("			this." + sItemName + ".CloseUp += new System.EventHandler(this." + sOnCloseUp + ");" + "\r");
                }
                else
                {
                    sbForm.Append("			this." + sItemName + ".DropDownClosed += new System.EventHandler(this." + sOnCloseUp + ");" + "\r");
                }
            }
		      
            if (sOnDocumentComplete.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this." + sOnDocumentComplete + ");" + "\r");
            }
		      			
            if (sOnDragDrop.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".DragDrop += new System.Windows.Forms.DragEventHandler(this." + sOnDragDrop + ");" + "\r");
            }

            if (sOnDragOver.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".DragOver += new System.Windows.Forms.DragEventHandler(this." + sOnDragOver + ");" + "\r");
            }

            if (sOnTimer.Equals("") == false)
            {
                sbForm.Append("			this." + sItemName + ".Tick += new System.EventHandler(this." + sOnTimer + ");" + "\r");
            }

            if (sTimerInterval.Equals("") == false)
            {
                // The timer Interval is copied as read, in the units the source used.
                sbForm.Append("			this." + sItemName + ".Interval = "+ sTimerInterval + ";" + "\r");
            }

            // Only a value containing "pbvertical" emits anything, and it emits RightToLeftLayout
            // = true.
            if (sOrientation.Equals("") == false && sOrientation.ToLower().IndexOf("pbvertical") > -1)
            {
                sbForm.Append("			this." + sItemName + ".RightToLeftLayout = true;" + "\r");
            }            

            if (sAnchors.Equals("") == false)
            {                
                // Flags are tested in the order Top, Left, Right, Bottom, and each addition wraps
                // the list in parentheses. "akLeft, akTop" gives ((AnchorStyles)((…Top | …Left))).
                string AnchorList = null;

                if (sAnchors.IndexOf("akTop") > -1)
                {
                    AnchorList = "System.Windows.Forms.AnchorStyles.Top";
                }

                if (sAnchors.IndexOf("akLeft") > -1)
                {
                    if (AnchorList == null)
                    {
                        AnchorList = "System.Windows.Forms.AnchorStyles.Left";
                    }
                    else
                    {
                        AnchorList = "(" + AnchorList + " | System.Windows.Forms.AnchorStyles.Left)";
                    }
                }

                if (sAnchors.IndexOf("akRight") > -1)
                {
                    if (AnchorList == null)
                    {
                        AnchorList = "System.Windows.Forms.AnchorStyles.Right";
                    }
                    else
                    {
                        AnchorList = "(" + AnchorList + " | System.Windows.Forms.AnchorStyles.Right)";
                    }
                }

                if (sAnchors.IndexOf("akBottom") > -1)
                {
                    if (AnchorList == null)
                    {
                        AnchorList = "System.Windows.Forms.AnchorStyles.Bottom";
                    }
                    else
                    {
                        AnchorList = "(" + AnchorList + " | System.Windows.Forms.AnchorStyles.Bottom)";
                    }
                }
                
                // An anchor set with none of the four names emits nothing.
                if (AnchorList != null)
                {
                    sbForm.Append("			this."+ sItemName + ".Anchor = ((System.Windows.Forms.AnchorStyles)");
                    sbForm.Append("(" + AnchorList + "));\r");
                }
            }//end Anchors
            }//end try
            catch (Exception exThrown) {
				// Unlike parseForm's handler, this one does not set bIsFailed. The partly written
				// object stays in the builders.
				MessageBox.Show("Convert Object: " + exThrown.Message + "\r" + 
					"    Line: " + sImportFrm + "\r" + 
					"    Line # " + iLoopFile);
            }
		}//end  method convertObject


        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.translateBorderStyle
        // 
        ////////////////////////////////////////////////////////////////
        private string translateBorderStyle(string sBorder)
        {
            // Values are matched by substring, in order. bsNone gives None, bsSingle gives
            // FixedSingle and bsDialog gives FixedDialog; anything else, including bsSizeable,
            // gives Sizeable.
            if (sBorder.ToLower().IndexOf("none") > -1)
            {
                return "None";
            }
            else if (sBorder.ToLower().IndexOf("single") > -1)
            {
                return "FixedSingle";
            }
            else if (sBorder.ToLower().IndexOf("dialog") > -1)
            {
                return "FixedDialog";
            }

            return "Sizeable";
        }


		
		////////////////////////////////////////////////////////////////
		// selvenia.delphiForm.putDataSource
		// 
		////////////////////////////////////////////////////////////////
        private void putDataSource(string sNewSource)
		{			
			// Adds one record for sItemName and sNewSource to the entry that already mentions
			// either name, or else to a new entry. The mentions are found by substring, so "ds1"
			// also matches an entry containing "ds10".
			string sItem = "";
			int iIndex = -1;
			int iLoop;
			
			for(iLoop = 0; iLoop < alDataSource.Count; iLoop++)
			{
				sItem = alDataSource[iLoop].ToString();
				if(sItem.IndexOf(sItemName) > -1 || sItem.IndexOf(sNewSource) > -1)
				{
					iIndex = iLoop;
					break;
				}
			}

			if(iIndex < 0)
			{
				alDataSource.Add("");
				iIndex = alDataSource.Count - 1;
			}

			// The type test is an exact, case-sensitive match on "TDataSource", which decides
			// whether the record uses the "~" or the "+" markers.
			if(sFieldType.Equals("TDataSource") == false)
			{
				alDataSource[iIndex] = alDataSource[iIndex] + "~`" + sItemName + 
					"~$" + sNewSource + "~#" + sFieldType + "~~";
			}
			else
			{
				alDataSource[iIndex] = alDataSource[iIndex] + "+`" + sItemName + 
					"+$" + sNewSource + "+#" + sFieldType + "++";
			}
		}
        
        
        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.recordObjects
        // Saves an object
        ////////////////////////////////////////////////////////////////
        private void recordObjects()
        {
            // Records the object named in sItemName. Known types get their delphiSeek template
            // text, menu and panel stack updates, and a Controls.Add line. Unknown types only
            // change flags, so their property lines are ignored. Errors are shown and swallowed.
            try {
				int iDelphiSeekIndex = -1;
				
                //Record the current object
                iDemoCounter++;
                // Cleared before the lookup. If the type is unknown, it is set back to true at the
                // end of this method.
                bDidNotRecognizeObject = false;



				//This is for finding the common object, as opposed to the TQuery type object                
                if ((iDelphiSeekIndex = Array.IndexOf(delphiSeek.aFormSearch, sFieldType.ToLower())) > -1)
                {                    

                    //Deal with the pop, the first is for checking boxes that should not add a pop, the second is the default
                    if (Array.IndexOf(delphiSeek.aPopUpSearch, sFieldType.ToLower()) > -1)
                    {
                        // Types in aPopUpSearch leave the flag false, so their own "end" closes
                        // the innermost panel entry.
                        bObjectPop = false;
                    }
                    else
                    {
                        bObjectPop = true;
                    }
					
					
					// Query-like types are parented to the open panel straight away.
					if(Array.IndexOf(delphiSeek.aQuerySearch, sFieldType.ToLower()) > -1 )
					{
						// Each template has every "~`" replaced by the item name. Query-like types
						// also get their Controls.Add for the innermost panel written into sbForm
						// here, instead of into sbInitSection2.
						sbForm.Append( codeForm.myReplace(delphiSeek.aForm[iDelphiSeekIndex, 1], "~`", sItemName) );
						sbDeclarationSection.Append( codeForm.myReplace(delphiSeek.aDeclarationForm[iDelphiSeekIndex, 1], "~`", sItemName) );
						sbInitSection1.Append( codeForm.myReplace(delphiSeek.aInitForm[iDelphiSeekIndex, 1], "~`", sItemName) );

						if (alPanelNesting.Count > 0)
						{
							sbForm.Append("			this." + alPanelNesting[alPanelNesting.Count - 1].ToString() + ".Controls.Add(this." + sItemName + ");" + "\r");
						}
					}
					else
					{
						sbForm.Append( codeForm.myReplace(delphiSeek.aForm[iDelphiSeekIndex, 1], "~`", sItemName) );
						sbDeclarationSection.Append( codeForm.myReplace(delphiSeek.aDeclarationForm[iDelphiSeekIndex, 1], "~`", sItemName) );
						sbInitSection1.Append( codeForm.myReplace(delphiSeek.aInitForm[iDelphiSeekIndex, 1], "~`", sItemName) );
					}
					


                    // The item is added to the current menu level, which was created by parseForm
                    // before this call. An empty level would otherwise make the index -1.
                    if (Array.IndexOf(delphiSeek.aMenuItemSearch, sFieldType.ToLower()) > -1)
                    {
                        bIsAddingMenu = true;
                        // The first item of a level starts that level's list, and its name is
                        // pushed so it can own the next sub-level.
                        if (alMenuNesting[alMenuNesting.Count - 1].ToString().Equals(""))
                        {
                            alMenuName.Add(sItemName);
                            alMenuNesting[alMenuNesting.Count - 1] = "this." + sItemName;

                        }
                        else
                        {
                            // After a sub-level was closed, the next sibling's name is pushed,
                            // keeping alMenuName one ahead of the levels for any later children.
                            if (bMenuStartingNew == true)
                            {
                                alMenuName.Add(sItemName);
                                bMenuStartingNew = false;
                            }
                            alMenuNesting[alMenuNesting.Count - 1] = alMenuNesting[alMenuNesting.Count - 1].ToString() + ", this." + sItemName;
                        }
                    }

                    //check to see if you have found a status bar, which then needs to have panels managed
					//		this often happens if the Panels come before the StatusBar 
					//			and the form handling is not worked out for that quirk
					if(Array.IndexOf(delphiSeek.aStatusBarSearch, sFieldType.ToLower()) > -1 )
					{
						sStatusBarName = sItemName;
					}
					
                    //Manage panels to record nesting
                    if (Array.IndexOf(delphiSeek.aPanelSearch, sFieldType.ToLower()) > -1)
                    {
                        // The container is pushed with a count of 0, so one later
                        // managePanelNesting call pops it.
                        alPanelNesting.Add(sItemName);
                        alPanelNestingCount.Add(0);
                    }

                    //Check for a TMenu Object - do not add MainMenu to ArrayList
                    if (Array.IndexOf(delphiSeek.aMenuSearch, sFieldType.ToLower()) > -1)
                    {
                        // A root menu's name goes first in alMenuName, so the last closing "end"
                        // targets its Items.
                        alMenuName.Add(sItemName);
                    }                                        
                    
                    //Default object initialization list
					string sInitForm2 = @"			this.~~`.Controls.Add(this.~`);" + "\r";
					
					// handles where the parent fields should be referenced if is also a control to the form
					int iFormInitIndex;
					// Some types replace the default "this.~~`.Controls.Add(this.~`);" with their
					// own parenting template.
					if((iFormInitIndex = Array.IndexOf(delphiSeek.aFormInit2Search, sFieldType.ToLower())) > -1)
					{
						sInitForm2 = delphiSeek.aFormInit2[iFormInitIndex, 1];
					}

                    // These types are parented one level out. With the stack [pnlTop, pnlInner],
                    // the line becomes "this.pnlTop.Controls.Add(this.x);". With fewer than two
                    // entries, removing "~~`." gives "this.Controls.Add(this.x);".
                    if (Array.IndexOf(delphiSeek.aFormNestSearch, sFieldType.ToLower()) > -1)
                    {
                        //Delete ".", not a very elegant technique
                        if (alPanelNesting.Count > 1)
                        {
                            sInitForm2 = codeForm.myReplace(sInitForm2, "~~`", alPanelNesting[alPanelNesting.Count - 2].ToString());
                        }
                        else
                        {
                            sInitForm2 = codeForm.myReplace(sInitForm2, "~~`.", "");
                        }
                    }
                    else if (alPanelNesting.Count > 0)
                    {
                        sInitForm2 = codeForm.myReplace(sInitForm2, "~~`", alPanelNesting[alPanelNesting.Count - 1].ToString());
                    }
                    else
                    {
                        //Delete ".", not a very elegant technique
                        sInitForm2 = codeForm.myReplace(sInitForm2, "~~`.", "");
                    }

                    // The parenting line goes into sbInitSection2, so it runs after every property
                    // setting.
                    sbInitSection2.Append(codeForm.myReplace(sInitForm2, "~`", sItemName));
                }
                else
                {
                    // Later property lines are skipped until the next recognised object.
                    bDidNotRecognizeObject = true;

                    //This prohibits nested Panels
                    if (alPanelNesting.Count > 0)
                    {
                        // Inside a panel, the unknown object's own "end" then clears the flag
                        // instead of closing the panel.
                        bObjectPop = true;
                    }
                }
            }
            catch (Exception exThrown) {
				MessageBox.Show("Record Objects: " + exThrown.Message + "\r" + 
					"    Line: " + sImportFrm + "\r" + 
					"    Line # " + iLoopFile);
            }
        }


        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.doRadioButton
        // 
        ////////////////////////////////////////////////////////////////
        private void doRadioButton(string _sFieldType, string _sItemName)
        {
            // Emits the declaration, creation and parenting text for one RadioButton. Parenting
            // uses the innermost panel, or the form when no panel is open. parseForm appends the
            // Name, Text and position lines after this call.
            bObjectPop = true;
            sbForm.Append("			//\r");
            sbForm.Append("			//RadioButton: ");
            sbForm.Append(_sItemName + "\r");
            sbForm.Append("			//\r");

            sbDeclarationSection.Append("		internal System.Windows.Forms.RadioButton " + _sItemName + ";" + "\r");
            sbInitSection1.Append("			this." + _sItemName + " = new System.Windows.Forms.RadioButton();" + "\r");
            if (alPanelNesting.Count > 0)
            {
                sbInitSection2.Append("			this." + alPanelNesting[alPanelNesting.Count - 1].ToString() + ".Controls.Add(this." + _sItemName + ");" + "\r");
            }
            else
            {
                sbInitSection2.Append("			this.Controls.Add(this." + _sItemName + ");" + "\r");
            }
        }//end method doRadioButton


		void getGridColumns()
		{
			// Reads the column block from the "Columns = <" line up to the line containing "end>",
			// or to end of file. Each FieldName line creates a DataGridViewTextBoxColumn named
			// "<grid>_<field>", for example "dbgOrders_Total". Later Title.Caption, Width and
			// Visible lines apply to the latest column. It returns with sImportFrm on the "end>"
			// line.
			try{
			if (sColumns.Equals("") == false && sImportFrm.IndexOf("Columns = <") > -1)
			{
				string sColumnName = "";

				while (sImportFrm != null && sImportFrm.IndexOf("end>") == -1)
				{
					// An "item" line opens a column block and produces nothing.
					if (sImportFrm.Equals("item"))
					{
					}
					else if (sImportFrm.IndexOf("FieldName = '") > -1)
					{
						// Takes the text between the quotes, using the same arithmetic as the
						// other quoted values.
						sFieldName = sImportFrm.Substring(sImportFrm.IndexOf("FieldName = '") + 13, sImportFrm.Length - 14 - sImportFrm.IndexOf("FieldName = '"));

						sColumnName = sItemName + "_" + sFieldName;

						sbForm.Append("			//\r");
						sbForm.Append("			//GridView Column: " + sColumnName + "\r");
						sbForm.Append("			//\r");
						
						sbForm.Append(@"			this." + sColumnName + @".DataPropertyName = """ + sFieldName + @""";" + "\r");
						sbForm.Append(@"			this." + sColumnName + @".Name = """ + sColumnName + @""";" + "\r");

						sbDeclarationSection.Append("		private System.Windows.Forms.DataGridViewTextBoxColumn " + sColumnName + ";" + "\r");
						sbInitSection1.Append("			this." + sColumnName + " = new System.Windows.Forms.DataGridViewTextBoxColumn();" + "\r");
						
						// The column is added to the grid in sbInitSection2, after its own
						// settings in sbForm.
						sbInitSection2.Append(@"			this." + sItemName + @".Columns.Add(this." + sColumnName + ");" + "\r");
					}
					else if (sImportFrm.IndexOf("Title.Caption = '") > -1)
					{
						sbForm.Append("			this." + sColumnName + @".HeaderText = """);
                        // Takes the header text between the quotes. It is not escaped or passed
                        // through the #39 replacements.
                        sbForm.Append(sImportFrm.Substring(sImportFrm.IndexOf("Title.Caption = '") + 17, sImportFrm.Length - sImportFrm.IndexOf("Title.Caption = '") - 18) + @""";" + "\r");
					}
					else if (sImportFrm.IndexOf("Width = ") > -1)
					{
						sbForm.Append("			this." + sColumnName + @".Width = ");
                        sbForm.Append(sImportFrm.Substring(sImportFrm.IndexOf("Width = ") + 8) + ";" + "\r");
					}
					else if (sImportFrm.IndexOf("Visible = ") > -1)
					{
						sbForm.Append("			this." + sColumnName + @".Visible = ");
                        // Lowercased so that True and False become C# literals.
                        sbForm.Append(sImportFrm.ToLower().Substring(sImportFrm.IndexOf("Visible = ") + 10) + @";" + "\r");
					}

					// Every line is consumed here, so any property inside the column block never
					// reaches the main loop.
					readLine();
				}
			}
			}//end try
			catch (Exception exThrown) {
				MessageBox.Show("Get Grid Columns: " + exThrown.Message + "\r" + 
					"    Line: " + sImportFrm + "\r" + 
					"    Line # " + iLoopFile);
			}
		}

		
        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.eraseFields
        // Clears out the fields used to store the last object properties
        ////////////////////////////////////////////////////////////////
        private void eraseFields()
        {
            // Blanks every per-object field, plus sTemp. The stacks, flags, builders and
            // alDataSource are left untouched, so nesting and output carry over between objects.
            sItemName = "";
            sFieldName = "";
            sTop = "";
            sLeft = "";
            sWidth = "";
            sHeight = "";
            sItemHeight = "";
            sScrollBars = "";
            sReadOnly = "";
            sWordWrap = ""; sCaption = ""; sModalResult = ""; sDialogResult = "";
            sBorderStyle = ""; sFontColor = ""; sFontHeight = ""; sFontName = "";
            sFontStyle = ""; sBackColor = ""; sVisible = ""; sEnabled = "";
            sAutoSize = ""; sTabIndex = ""; sAlignment = ""; sCase = ""; sPasswordChar = "";
            sMin="";sMax="";sStep="";sHint="";sTag="";sTimerInterval="";
            sOnClick="";sOnDblClick="";sOnCellClick=""; sOnKeyUp=""; sOnKeyDown=""; sOnKeyPress="";
            sOnMouseUp="";sOnMouseMove="";sOnTimer="";sAnchors="";sOrientation="";
            sOnEnter="";sOnExit="";sOnChange=""; sOnCloseUp=""; sOnDocumentComplete=""; 
            sOnDragDrop = ""; sOnDragOver = ""; sOnDrawTab="";
            sColumns = ""; sFieldType = ""; sSQLstring = ""; sComboItems = ""; 
            sDateFormat = "";
            sDatabaseName = "";
            sDataSource = "";
            sListSource = "";
            sKeyField = "";
            sListField = "";

            sTemp = "";
        }//end method eraseFields
		

		
        ////////////////////////////////////////////////////////////////
        // selvenia.delphiForm.readLine
        // Read a new line from the file
        ////////////////////////////////////////////////////////////////
        private bool readLine()
        {
            // Counts once per call, even when blank lines are skipped.
            iLoopFile++;
            
            // 120103 - added to permit reading of blank lines within the middle of SQL statements
            do
            {
                // Blank and whitespace-only lines are skipped, so sImportFrm is never empty. It is
                // either null at end of file or a line with text.
                sImportFrm = srInFrm.ReadLine();
                    
            } while ((sImportFrm != null) && sImportFrm.Trim().Equals(""));

            if (sImportFrm != null)
            {
                //Update Progress Bar
                mainForm.pbThis.Value = mainForm.pbThis.Value + sImportFrm.Length + 1;
                mainForm.pbAll.Value = mainForm.pbAll.Value + sImportFrm.Length + 1;
                // Lets queued window messages be processed between lines, so the form stays
                // responsive during long files.
                Application.DoEvents();

                //Convert the line to the standard text
                sImportFrm = sImportFrm.Trim();

                //Notify user if form has relevant data
                if (mainForm.bDoingDevelopment && ( !mainForm.tbSearchText.Text.Trim().Equals("") )  &&  sImportFrm.IndexOf(mainForm.tbSearchText.Text) > -1)
                {
                    // In development mode, a line containing the search box text pops up a
                    // message, pausing the parse until it is dismissed.
                    MessageBox.Show("FOUND FORM");
                }
        
                // True means sImportFrm holds a trimmed non-empty line. False means the end of the
                // file, with sImportFrm set to null.
                return true;
            }
            else
            {
                return false;
            }
        }//end method readLine
			
	}//end class
}//end namespace
