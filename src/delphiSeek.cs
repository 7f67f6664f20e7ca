/*
 * Holds the lookup tables used to translate Delphi source into C#. It has delimiter characters for
 * cutting Delphi text into words, and lowercase Delphi names for data types, object types, colors,
 * operators, keywords and form components, mapped to C# names or to C# code templates. Most tables
 * pair a one-dimensional search list with a two-column table whose column 0 repeats that list in
 * the same order, so a position found in the list selects column 1 of the same row. Form templates
 * mark the component's own name with ~` and its parent's name with ~~`. Per component, they supply
 * a field declaration, a constructor line, a comment header with default properties, and closing
 * statements. The short lists at the end have no paired table and only group component keys by
 * role.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace jalmetro
{
    /// <summary>
    /// Only static, public array fields live here, so every table is shared by the whole process
    /// and reached as delphiSeek.Name. Because the arrays are mutable, writing to an element
    /// changes what every later lookup sees.
    /// </summary>
    class delphiSeek
    {
        /// <summary>
        /// Characters at which Delphi text is cut into words: whitespace, the statement and list
        /// separators, the arithmetic signs, all three bracket pairs, and the comparison and
        /// assignment characters. Since ':' and '=' are separate entries, String.Split with this
        /// array turns "x:=a+b;" into "x", "", "a", "b", "" unless empty entries are removed.
        /// Characters such as '*', '/', quotes and '^' are not listed, so they stay inside the
        /// surrounding word.
        /// </summary>
        public static char[] cSeek = new char[] { ' ', '\r', '\n', '\t', '.', ';', ',', '+', '-', ')', '(', '}', '{', ']', '[', '>', '<', '=', '!', ':' };     // Delphi split delimiter

        /// <summary>
        /// Lowercase Delphi built-in type names, one per row of aDataTypes and in the same order.
        /// Keys are compared as written, so a token only matches once it is lowercased. Example:
        /// "Integer" lowercased to "integer" sits at index 9, and aDataTypes[9, 1] is "int". Adding
        /// a type means inserting the name here and a row at the same position in aDataTypes.
        /// </summary>
        public static string[] aDataTypeSearch = new string[] { "ansistring", "boolean", "byte", "char", "comp", "currency", "double", "extended", "int64", "integer", "longint", "longword", "olevariant", "pchar", "real", "real48", "shortint", "single", "smallint", "string", "variant", "widechar", "widestring", "word", "textfile", "tdate", "tdatetime", "tfiletime", "hresult", "pointer", "tpoint", "trect", "file", "plongint", "pinteger", "pcardinal", "pword", "pdword", "psmallint", "pbyte", "pshortint", "pint64", "plongword", "psingle", "pdouble", "pdate", "pdispatch", "ppdispatch", "perror", "pwordbool", "punknown", "ppunknown", "ppwidechar", "ppchar", "ppansichar", "pansichar", "pextended", "pcomp", "pcurrency", "pvariant", "polevariant", "ppointer", "pboolean", "pdatetime", "thandle", "tresult", "cardinal", "tbytearray", "twordarray", "dword", "pstring", "pwidestring", "tsystemtime", "longbool", "wordbool", "hmodule", "tlargeinteger", "plargeinteger", "uint", "pwidechar", "toleenum", "pbytearray", "pwordarray", "pansistring", "ptextbuf" };
        /// <summary>
        /// Column 0 repeats aDataTypeSearch and column 1 gives the C# type. The declared size of 85
        /// must equal the row count, or the initializer will not compile. Pointer-style names such
        /// as plongint or pinteger map to the pointed-to value type rather than to a pointer, and
        /// cardinal, dword and longword map to double or long. The keys textfile, tdatetime,
        /// tpoint, trect and char also appear in aObjectTypes; there, textfile maps to StreamReader
        /// instead of System.IO.FileInfo.
        /// </summary>
        public static string[,] aDataTypes = new string[85,2]{{ "ansistring", "string" },
            { "boolean", "bool" },
            { "byte", "byte" },
            { "char", "char" },
            { "comp", "double" },
            { "currency", "decimal" },
            { "double", "double" },
            { "extended", "double" },
            { "int64", "long" },
            { "integer", "int" },
            { "longint", "long" },
            { "longword", "long" },
            { "olevariant", "object" },
            { "pchar", "string" },
            { "real", "double" },
            { "real48", "double" },
            { "shortint", "short" },
            { "single", "float" },
            { "smallint", "int" },
            { "string", "string" },
            { "variant", "object" },
            { "widechar", "string" },
            { "widestring", "string" },
            { "word", "ushort" },
            { "textfile", "System.IO.FileInfo" },
            { "tdate", "System.DateTime" },
            { "tdatetime", "System.DateTime" },
            { "tfiletime", "System.DateTime" },
            { "hresult", "long" },
            { "pointer", "object" },
            { "tpoint", "Point" },
            { "trect", "Rectangle" },
            { "file", "System.IO.FileStream" },
            { "plongint", "long" },
            { "pinteger", "int" },
            { "pcardinal", "double" },
            { "pword", "double" },
            { "pdword", "double" },
            { "psmallint", "short" },
            { "pbyte", "byte" },
            { "pshortint", "short" },
            { "pint64", "long" },
            { "plongword", "long" },
            { "psingle", "float" },
            { "pdouble", "double" },
            { "pdate", "System.DateTime" },
            { "pdispatch", "object" },
            { "ppdispatch", "object" },
            { "perror", "object" },
            { "pwordbool", "bool" },
            { "punknown", "object" },
            { "ppunknown", "object" },
            { "ppwidechar", "string" },
            { "ppchar", "string" },
            { "ppansichar", "string" },
            { "pansichar", "string" },
            { "pextended", "double" },
            { "pcomp", "double" },
            { "pcurrency", "double" },
            { "pvariant", "object" },
            { "polevariant", "object" },
            { "ppointer", "object" },
            { "pboolean", "bool" },
            { "pdatetime", "System.DateTime" },
            { "thandle", "long" },
            { "tresult", "long" },
            { "cardinal", "double" },
            { "tbytearray", "byte[]" },
            { "twordarray", "int[]" },
            { "dword", "double" },
            { "pstring", "string" },
            { "pwidestring", "string" },
            { "tsystemtime", "System.DateTime" },
            { "longbool", "bool" },
            { "wordbool", "bool" },
            { "hmodule", "long" },
            { "tlargeinteger", "long" },
            { "plargeinteger", "long" },
            { "uint", "int" },
            { "pwidechar", "string" },
            { "toleenum", "long" },
            { "pbytearray", "byte[]" },
            { "pwordarray", "int[]" },
            { "pansistring", "string" },
            { "ptextbuf", "string" }
        };


        /// <summary>
        /// Lowercase Delphi class and interface names, in the same order as column 0 of
        /// aObjectTypes, so an index found here selects the matching row there. Both arrays hold 32
        /// entries.
        /// </summary>
        public static string[] aObjectTypeSearch = new string[] { "tchecklistbox", "tmemo", "tstringlist", "char", "tbutton", "tspeedbutton", "tbitbtn", "tfont", "tpen", "tscrollbox", "tdatetime", "tpoint", "trect", "tform", "tnode", "tcustomedit", "tedit", "tcustomtabcontrol", "ttabcontrol", "tcombobox", "tdbcombobox", "tcolor", "tcomponent", "timage", "ihtmlelementcollection", "ihtmldocument2", "twincontrol", "tcontrol", "textfile", "tfilename", "tsearchrec", "tquery"};
        /// <summary>
        /// Column 1 names the Windows Forms or .NET type that replaces the Delphi class. Names like
        /// Button, Point or BindingSource are unqualified, unlike the System.IO and System.DateTime
        /// names in aDataTypes, so they only resolve where their namespaces are imported. Several
        /// Delphi classes share a target: tmemo, tstringlist and tscrollbox all become RichTextBox,
        /// while twincontrol and tcontrol fall back to object.
        /// </summary>
        public static string[,] aObjectTypes = new string[32,2]{{ "tchecklistbox", "CheckedListBox" },
            { "tmemo", "RichTextBox" },
            { "tstringlist", "RichTextBox" },
            { "char", "char" },
            { "tbutton", "Button" },
            { "tspeedbutton", "Button" },
            { "tbitbtn", "Button" },
            { "tfont", "Font" },
            { "tpen", "Pen" },
            { "tscrollbox", "RichTextBox" },
            { "tdatetime", "DateTime" },
            { "tpoint", "Point" },
            { "trect", "Rectangle" },
            { "tform", "Form" },
            { "tnode", "TreeNode" },
            { "tcustomedit", "TextBox" },
            { "tedit", "TextBox" },
            { "tcustomtabcontrol", "TabControl" },
            { "ttabcontrol", "TabControl" },
            { "tcombobox", "ComboBox" },
            { "tdbcombobox", "ComboBox" },
            { "tcolor", "Color" },
            { "tcomponent", "Component" },
            { "timage", "Image" },
            { "ihtmlelementcollection", "HtmlElementCollection" },
            { "ihtmldocument2", "HtmlDocument" },
            { "twincontrol", "object" },
            { "tcontrol", "object" },
            { "textfile", "StreamReader" },
            { "tfilename", "string" },
            { "tsearchrec", "FileInfo" },
            { "tquery", "BindingSource" }
        };

        /// <summary>
        /// Lowercase Delphi color names, some present both with and without the cl prefix, kept in
        /// the order of column 0 of aColors. The count of 24 must match that table.
        /// </summary>
        public static string[] aColorSearch = new string[] { "black", "clblack", "blue", "clblue", "clfuchsia", "clgreen", "clltgray", "cllime", "maroon", "clmaroon", "navy", "clnavy", "clolive", "clpurple", "red", "clred", "clteal", "white", "clyellow", "canvas.font.color", "btnface", "clbtnface", "clmenubar", "windowtext"};
        /// <summary>
        /// Column 1 is C# expression text for the color. It is mostly Color members, with
        /// SystemColors for the button face, menu bar and window text entries. The
        /// canvas.font.color row maps to the bare property name BackColor rather than to a color
        /// value. Example: "clNavy" lowercased is "clnavy" at index 11, which gives "Color.Navy".
        /// </summary>
        public static string[,] aColors = new string[24,2]{{ "black", "Color.Black" },
            { "clblack", "Color.Black" },
            { "blue", "Color.Blue" },
            { "clblue", "Color.Blue" },
            { "clfuchsia", "Color.Fuchsia" },
            { "clgreen", "Color.Green" },
            { "clltgray", "Color.LightGray" },
            { "cllime", "Color.Lime" },
            { "maroon", "Color.Maroon" },
            { "clmaroon", "Color.Maroon" },
            { "navy", "Color.Navy" },
            { "clnavy", "Color.Navy" },
            { "clolive", "Color.Olive" },
            { "clpurple", "Color.Purple" },
            { "red", "Color.Red" },
            { "clred", "Color.Red" },
            { "clteal", "Color.Teal" },
            { "white", "Color.White" },
            { "clyellow", "Color.Yellow" },
            { "canvas.font.color", "BackColor" },
            { "btnface", "SystemColors.ButtonFace" },
            { "clbtnface", "SystemColors.ButtonFace" },
            { "clmenubar", "SystemColors.MenuBar" },
            { "windowtext", "SystemColors.WindowText" }
        };

        /// <summary>
        /// Delphi word operators, lowercase like the other keys, in the order of column 0 of
        /// aOperator so that an index carries over.
        /// </summary>
        public static string[] aOperatorSearch = new string[] { "mod", "div", "or", "and", "xor", "shl", "shr"};
        /// <summary>
        /// Column 1 is the C# operator text. Example: "a mod b" becomes "a % b", and "x shl 2"
        /// becomes "x &lt;&lt; 2". The and and or rows give the logical operators &amp;&amp; and
        /// ||. div gives /, which in C# truncates like Delphi div only when both operands are
        /// integers.
        /// </summary>
        public static string[,] aOperator = new string[7,2]{{ "mod", "%" },
            { "div", "/" },
            { "or", "||" },
            { "and", "&&" },
            { "xor", "^" },
            { "shl", "<<" },
            { "shr", ">>" }
        };

        /// <summary>
        /// Delphi section and block keywords. No two-column table is indexed alongside this list,
        /// so a lookup here yields only whether a word is one of these six.
        /// </summary>
        public static string[] aKeyWordsSearch = new string[] { "begin", "const", "function", "implementation", "uses", "var"};


        /// <summary>
        /// This key list drives three tables: aForm, aDeclarationForm and aInitForm. All four must
        /// keep the same 45 entries in the same order, because one index is used across all of
        /// them. The "~unused" entry is padding that keeps the count at 45. Replace it, rather
        /// than appending, when adding a component, unless every size is raised together.
        /// </summary>
        public static string[] aFormSearch = new string[] { "tedit", "tdbedit", "tcustomedit", "tchecklistbox", "tspeedbutton", "tbitbtn", "tbutton", "tcheckbox", "tdbcheckbox", "twebbrowser", "tcrviewer", "tdatetimepicker", "tprogressbar", "tmemo", "tdbmemo", "tscrollbox", "tlistbox", "tcombobox", "tdbcombobox", "tlookupcombobox", "tdblookupcombobox", "tlabel", "tdbtext", "timage", "tdbgrid", "tgrid", "tstatusbar", "tpanel", "tbevel", "tgroupbox", "tradiogroup", "tdbradiogroup", "tpagecontrol", "ttabbednotebook", "ttabsheet", "ttabpage", "tprintersetupdialog", "ttimer", "tmenuitem", "tquery", "tpopupmenu", "tmainmenu", "tradiobutton", "tdatasource", "~unused" };
        /// <summary>
        /// Column 1 is the comment header emitted for each component, with ~` replaced by the
        /// component name. Some rows add default property lines, such as DropDownList for the combo
        /// box kinds and the grid settings for tdbgrid and tgrid. Example: a tbutton named btnOk
        /// yields "\t\t\t//\r\t\t\t//Button: btnOk\r\t\t\t//\r". Lines end in a bare \r, not \r\n.
        /// The tdatasource row is empty, so that component gets no header, and the ~unused row's
        /// text is the literal "~unused".
        /// </summary>
        public static string[,] aForm = new string[45,2]{{"tedit", "\t\t\t//\r\t\t\t//Textbox: ~`\r\t\t\t//\r"},
    {"tdbedit", "\t\t\t//\r\t\t\t//Textbox: ~`\r\t\t\t//\r"},
    {"tcustomedit", "\t\t\t//\r\t\t\t//Textbox: ~`\r\t\t\t//\r"},
    {"tchecklistbox", "\t\t\t//\r\t\t\t//CheckedListBox: ~`\r\t\t\t//\r"},
    {"tspeedbutton", "\t\t\t//\r\t\t\t//Button: ~`\r\t\t\t//\r"},
    {"tbitbtn", "\t\t\t//\r\t\t\t//Button: ~`\r\t\t\t//\r"},
    {"tbutton", "\t\t\t//\r\t\t\t//Button: ~`\r\t\t\t//\r"},
    {"tcheckbox", "\t\t\t//\r\t\t\t//CheckBox: ~`\r\t\t\t//\r"},
    {"tdbcheckbox", "\t\t\t//\r\t\t\t//CheckBox: ~`\r\t\t\t//\r"},
    {"twebbrowser", "\t\t\t//\r\t\t\t//WebBrowser: ~`\r\t\t\t//\r"},
    {"tcrviewer", "\t\t\t//\r\t\t\t//Crystal Viewer: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.ActiveViewIndex = -1;\r"
    + "\t\t\tthis.~`.SelectionFormula = \"\";\r"
    + "\t\t\tthis.~`.ViewTimeSelectionFormula = \"\";\r"},
    {"tdatetimepicker", "\t\t\t//\r\t\t\t//DateTimePicker: ~`\r\t\t\t//\r"},
    {"tprogressbar", "\t\t\t//\r\t\t\t//ProgressBar: ~`\r\t\t\t//\r"},
    {"tmemo", "\t\t\t//\r\t\t\t//RichTextBox: ~`\r\t\t\t//\r"},
    {"tdbmemo", "\t\t\t//\r\t\t\t//RichTextBox: ~`\r\t\t\t//\r"},
    {"tscrollbox", "\t\t\t//\r\t\t\t//RichTextBox: ~`\r\t\t\t//\r"},
    {"tlistbox", "\t\t\t//\r\t\t\t//ListBox: ~`\r\t\t\t//\r"},
    {"tcombobox", "\t\t\t//\r\t\t\t//ComboBox: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;\r"
    + "\t\t\tthis.~`.FormattingEnabled = true;\r"},
    {"tdbcombobox", "\t\t\t//\r\t\t\t//ComboBox: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;\r"
    + "\t\t\tthis.~`.FormattingEnabled = true;\r"},
    {"tlookupcombobox", "\t\t\t//\r\t\t\t//ComboBox: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;\r"
    + "\t\t\tthis.~`.FormattingEnabled = true;\r"},
    {"tdblookupcombobox", "\t\t\t//\r\t\t\t//ComboBox: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;\r"
    + "\t\t\tthis.~`.FormattingEnabled = true;\r"},
    {"tlabel", "\t\t\t//\r\t\t\t//Label: ~`\r\t\t\t//\r"},
    {"tdbtext", "\t\t\t//\r\t\t\t//Label: ~`\r\t\t\t//\r"},
    {"timage", "\t\t\t//\r\t\t\t//PictureBox: ~`\r\t\t\t//\r"},
    {"tdbgrid", "\t\t\t//\r\t\t\t//DataGridView: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;\r"
    + "\t\t\tthis.~`.MultiSelect = false;\r"
    + "\t\t\tthis.~`.RowHeadersWidth = 25;\r"
    + "\t\t\tthis.~`.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;\r"
    + "\t\t\tthis.~`.ShowEditingIcon = false;\r"},
    {"tgrid", "\t\t\t//\r\t\t\t//DataGridView: ~`\r\t\t\t//\r"
    + "\t\t\tthis.~`.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;\r"
    + "\t\t\tthis.~`.MultiSelect = false;\r"
    + "\t\t\tthis.~`.RowHeadersWidth = 25;\r"
    + "\t\t\tthis.~`.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;\r"
    + "\t\t\tthis.~`.ShowEditingIcon = false;\r"},
    {"tstatusbar", "\t\t\t//\r\t\t\t//Statusbar: ~`\r\t\t\t//\r"},
    {"tpanel", "\t\t\t//\r\t\t\t//Panel: ~`\r\t\t\t//\r"},
    {"tbevel", "\t\t\t//\r\t\t\t//Panel: ~`\r\t\t\t//\r"},
    {"tgroupbox", "\t\t\t//\r\t\t\t//GroupBox: ~`\r\t\t\t//\r"},
    {"tradiogroup", "\t\t\t//\r\t\t\t//GroupBox: ~`\r\t\t\t//\r"},
    {"tdbradiogroup", "\t\t\t//\r\t\t\t//GroupBox: ~`\r\t\t\t//\r"},
    {"tpagecontrol", "\t\t\t//\r\t\t\t//PageControl: ~`\r\t\t\t//\r"},
    {"ttabbednotebook", "\t\t\t//\r\t\t\t//PageControl: ~`\r\t\t\t//\r"},
    {"ttabsheet", "\t\t\t//\r\t\t\t//TabSheet: ~`\r\t\t\t//\r"},
    {"ttabpage", "\t\t\t//\r\t\t\t//TabSheet: ~`\r\t\t\t//\r"},
    {"tprintersetupdialog", "\t\t\t//\r\t\t\t//PrintDialog: ~`\r\t\t\t//\r"},
    {"ttimer", "\t\t\t//\r\t\t\t//Timer: ~`\r\t\t\t//\r"},
    {"tmenuitem", "\t\t\t//\r\t\t\t//Menu Item: ~`\r\t\t\t//\r"},
    {"tquery", "\t\t\t//\r\t\t\t//DataBinding: ~`\r\t\t\t//\r"},
    {"tpopupmenu", "\t\t\t//\r\t\t\t//Popup Menu Strip: ~`\r\t\t\t//\r"},
    {"tmainmenu", "\t\t\t//\r\t\t\t//Menu Strip: ~`\r\t\t\t//\r"},
    {"tradiobutton", "\t\t\t//\r\t\t\t//RadioButton: ~`\r\t\t\t//\r"},
    {"tdatasource", ""},
    {"~unused", "~unused"}
};

        /// <summary>
        /// Column 1 is the field declaration for each component, at the same index as its
        /// aFormSearch entry. Some controls are declared internal and others private. The
        /// tstatusbar row also declares a second field, toolStripStatusLabel1, whose name is fixed
        /// and is not built from ~`. An empty row, as for tdatasource, declares nothing.
        /// </summary>
        public static string[,] aDeclarationForm = new string[45, 2] {{"tedit", "\t\tinternal System.Windows.Forms.TextBox ~`;\r"},
{"tdbedit", "\t\tinternal System.Windows.Forms.TextBox ~`;\r"},
{"tcustomedit", "\t\tinternal System.Windows.Forms.TextBox ~`;\r"},
{"tchecklistbox", "\t\tinternal System.Windows.Forms.CheckedListBox ~`;\r"},
{"tspeedbutton", "\t\tprivate System.Windows.Forms.Button ~`;\r"},
{"tbitbtn", "\t\tprivate System.Windows.Forms.Button ~`;\r"},
{"tbutton", "\t\tprivate System.Windows.Forms.Button ~`;\r"},
{"tcheckbox", "\t\tinternal System.Windows.Forms.CheckBox ~`;\r"},
{"tdbcheckbox", "\t\tinternal System.Windows.Forms.CheckBox ~`;\r"},
{"twebbrowser", "\t\tinternal System.Windows.Forms.WebBrowser ~`;\r"},
{"tcrviewer", "\t\tinternal CrystalDecisions.Windows.Forms.CrystalReportViewer ~`;\r"},
{"tdatetimepicker", "\t\tinternal System.Windows.Forms.DateTimePicker ~`;\r"},
{"tprogressbar", "\t\tinternal System.Windows.Forms.ProgressBar ~`;\r"},
{"tmemo", "\t\tinternal System.Windows.Forms.RichTextBox ~`;\r"},
{"tdbmemo", "\t\tinternal System.Windows.Forms.RichTextBox ~`;\r"},
{"tscrollbox", "\t\tinternal System.Windows.Forms.RichTextBox ~`;\r"},
{"tlistbox", "\t\tinternal System.Windows.Forms.ListBox ~`;\r"},
{"tcombobox", "\t\tinternal System.Windows.Forms.ComboBox ~`;\r"},
{"tdbcombobox", "\t\tinternal System.Windows.Forms.ComboBox ~`;\r"},
{"tlookupcombobox", "\t\tinternal System.Windows.Forms.ComboBox ~`;\r"},
{"tdblookupcombobox", "\t\tinternal System.Windows.Forms.ComboBox ~`;\r"},
{"tlabel", "\t\tinternal System.Windows.Forms.Label ~`;\r"},
{"tdbtext", "\t\tinternal System.Windows.Forms.Label ~`;\r"},
{"timage", "\t\tprivate System.Windows.Forms.PictureBox ~`;\r"},
{"tdbgrid", "\t\tprivate System.Windows.Forms.DataGridView ~`;\r"},
{"tgrid", "\t\tprivate System.Windows.Forms.DataGridView ~`;\r"},
{"tstatusbar", "\t\tprivate System.Windows.Forms.StatusStrip ~`;\r" + "\t\tprivate System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;\r"},
{"tpanel", "\t\tprivate System.Windows.Forms.Panel ~`;\r"},
{"tbevel", "\t\tprivate System.Windows.Forms.Panel ~`;\r"},
{"tgroupbox", "\t\tprivate System.Windows.Forms.GroupBox ~`;\r"},
{"tradiogroup", "\t\tprivate System.Windows.Forms.GroupBox ~`;\r"},
{"tdbradiogroup", "\t\tprivate System.Windows.Forms.GroupBox ~`;\r"},
{"tpagecontrol", "\t\tprivate System.Windows.Forms.TabControl ~`;\r"},
{"ttabbednotebook", "\t\tprivate System.Windows.Forms.TabControl ~`;\r"},
{"ttabsheet", "\t\tprivate System.Windows.Forms.TabPage ~`;\r"},
{"ttabpage", "\t\tprivate System.Windows.Forms.TabPage ~`;\r"},
{"tprintersetupdialog", "\t\tprivate System.Windows.Forms.PrintDialog ~`;\r"},
{"ttimer", "\t\tprivate System.Windows.Forms.Timer ~`;\r"},
{"tmenuitem", "\t\tprivate System.Windows.Forms.ToolStripMenuItem ~`;\r"},
{"tquery", "\t\tinternal System.Windows.Forms.BindingSource ~`;\r"},
{"tpopupmenu", "\t\tprivate System.Windows.Forms.ContextMenuStrip ~`;\r"},
{"tmainmenu", "\t\tprivate System.Windows.Forms.MenuStrip ~`;\r"},
{"tradiobutton", "\t\tinternal System.Windows.Forms.RadioButton ~`;\r"},
{"tdatasource", ""},
{"~unused", "~unused"}};


        /// <summary>
        /// Column 1 is the constructor code for each component, again indexed like aFormSearch.
        /// Some rows open a step that aFormInit2 closes, so changing one side means changing the
        /// other. BeginInit for timage, tdbgrid and tgrid is matched by EndInit there.
        /// SuspendLayout for the three group box kinds, the tab controls, the tab pages and both
        /// menus is matched by ResumeLayout there. tquery opens and closes BeginInit/EndInit within
        /// this one row, and its aFormInit2 row is empty. ttimer, tquery and tpopupmenu are built
        /// with this.components, so the generated class needs a components field.
        /// </summary>
        public static string[,] aInitForm = new string[45,2]{{"tedit", "\t\t\tthis.~` = new System.Windows.Forms.TextBox();\r"},
    {"tdbedit", "\t\t\tthis.~` = new System.Windows.Forms.TextBox();\r"},
    {"tcustomedit", "\t\t\tthis.~` = new System.Windows.Forms.TextBox();\r"},
    {"tchecklistbox", "\t\t\tthis.~` = new System.Windows.Forms.CheckedListBox();\r"},
    {"tspeedbutton", "\t\t\tthis.~` = new System.Windows.Forms.Button();\r"},
    {"tbitbtn", "\t\t\tthis.~` = new System.Windows.Forms.Button();\r"},
    {"tbutton", "\t\t\tthis.~` = new System.Windows.Forms.Button();\r"},
    {"tcheckbox", "\t\t\tthis.~` = new System.Windows.Forms.CheckBox();\r"},
    {"tdbcheckbox", "\t\t\tthis.~` = new System.Windows.Forms.CheckBox();\r"},
    {"twebbrowser", "\t\t\tthis.~` = new System.Windows.Forms.WebBrowser();\r"},
    {"tcrviewer", "\t\t\tthis.~` = new CrystalDecisions.Windows.Forms.CrystalReportViewer();\r"},
    {"tdatetimepicker", "\t\t\tthis.~` = new System.Windows.Forms.DateTimePicker();\r"},
    {"tprogressbar", "\t\t\tthis.~` = new System.Windows.Forms.ProgressBar();\r"},
    {"tmemo", "\t\t\tthis.~` = new System.Windows.Forms.RichTextBox();\r"},
    {"tdbmemo", "\t\t\tthis.~` = new System.Windows.Forms.RichTextBox();\r"},
    {"tscrollbox", "\t\t\tthis.~` = new System.Windows.Forms.RichTextBox();\r"},
    {"tlistbox", "\t\t\tthis.~` = new System.Windows.Forms.ListBox();\r"},
    {"tcombobox", "\t\t\tthis.~` = new System.Windows.Forms.ComboBox();\r"},
    {"tdbcombobox", "\t\t\tthis.~` = new System.Windows.Forms.ComboBox();\r"},
    {"tlookupcombobox", "\t\t\tthis.~` = new System.Windows.Forms.ComboBox();\r"},
    {"tdblookupcombobox", "\t\t\tthis.~` = new System.Windows.Forms.ComboBox();\r"},
    {"tlabel", "\t\t\tthis.~` = new System.Windows.Forms.Label();\r"},
    {"tdbtext", "\t\t\tthis.~` = new System.Windows.Forms.Label();\r"},
    {"timage", "\t\t\tthis.~` = new System.Windows.Forms.PictureBox();\r" +
        "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).BeginInit();\r"},
    {"tdbgrid", "\t\t\tthis.~` = new System.Windows.Forms.DataGridView();\r" + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).BeginInit();\r"},
    {"tgrid", "\t\t\tthis.~` = new System.Windows.Forms.DataGridView();\r" + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).BeginInit();\r"},
    {"tstatusbar", "\t\t\tthis.~` = new System.Windows.Forms.StatusStrip();\r" +"\t\t\tthis.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();\r"},
    {"tpanel", "\t\t\tthis.~` = new System.Windows.Forms.Panel();\r"},
    {"tbevel", "\t\t\tthis.~` = new System.Windows.Forms.Panel();\r"},
    {"tgroupbox", "\t\t\tthis.~` = new System.Windows.Forms.GroupBox();\r" + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tradiogroup", "\t\t\tthis.~` = new System.Windows.Forms.GroupBox();\r" + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tdbradiogroup", "\t\t\tthis.~` = new System.Windows.Forms.GroupBox();\r" + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tpagecontrol", "\t\t\tthis.~` = new System.Windows.Forms.TabControl();\r" + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"ttabbednotebook", "\t\t\tthis.~` = new System.Windows.Forms.TabControl();\r"
    + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"ttabsheet", "\t\t\tthis.~` = new System.Windows.Forms.TabPage();\r"
    + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"ttabpage", "\t\t\tthis.~` = new System.Windows.Forms.TabPage();\r"
    + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tprintersetupdialog", "\t\t\tthis.~` = new System.Windows.Forms.PrintDialog();\r" + "\t\t\tthis.~`.UseEXDialog = true;\r"},
    {"ttimer", "\t\t\tthis.~` = new System.Windows.Forms.Timer(this.components);\r"},
    {"tmenuitem", "\t\t\tthis.~` = new System.Windows.Forms.ToolStripMenuItem();\r"},
    {"tquery", "\t\t\tthis.~` = new System.Windows.Forms.BindingSource(this.components);\r" +
        "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).BeginInit();\r"
    + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).EndInit();\r"},
    {"tpopupmenu", "\t\t\tthis.~` = new System.Windows.Forms.ContextMenuStrip(this.components);\r"
    + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tmainmenu", "\t\t\tthis.~` = new System.Windows.Forms.MenuStrip();\r" + "\t\t\tthis.~`.SuspendLayout();\r"},
    {"tradiobutton", "\t\t\tthis.~` = new System.Windows.Forms.RadioButton();\r"},
    {"tdatasource", ""},
    {"~unused", "~unused"}
};

        /// <summary>
        /// Keys for aFormInit2, in the same order as its rows. This list has its own 17 positions,
        /// unrelated to the 45 of aFormSearch, so an index from aFormSearch cannot be reused here.
        /// Example: tgrid is index 3 here but index 25 in aFormSearch. Components such as tedit,
        /// tpanel or tbevel have no row, so they get no closing statements from this table.
        /// </summary>
        public static string[] aFormInit2Search = new string[] { "tpopupmenu", "timage", "tdbgrid", "tgrid", "tmainmenu", "tpagecontrol", "ttabbednotebook", "ttabsheet", "ttabpage", "tgroupbox", "tradiogroup", "tdbradiogroup", "tprintersetupdialog", "ttimer", "tquery", "tdatasource", "tmenuitem" };
        /// <summary>
        /// These are the closing statements, emitted after property code. "~~`" marks the parent
        /// container's name and "~`" marks the component's own name. For example, with a parent
        /// panel1 and a grid dg1, the timage/tdbgrid/tgrid template yields
        /// "this.panel1.Controls.Add(this.dg1);" followed by EndInit on dg1. Controls.Add has to
        /// come before EndInit and ResumeLayout so that the control is laid out inside its parent.
        /// The empty strings for tprintersetupdialog, ttimer, tquery, tdatasource and tmenuitem
        /// mean that nothing follows; menu items are added by the AddRange of their menu.
        /// Those keys are still listed so that their lookup succeeds. The size of 17 must match the
        /// row count.
        /// </summary>
        public static string[,] aFormInit2 = new string[17,2]{{"tpopupmenu", "\t\t\tthis.~~`.ContextMenuStrip = this.~`;\r" 
                    + "  this.~`.ResumeLayout(false);\r "
                        + "\tthis.~`.PerformLayout();\r"},
                        {"timage", "\t\t\tthis.~~`.Controls.Add(this.~`);\r" + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).EndInit();\r"},
                        {"tdbgrid", "\t\t\tthis.~~`.Controls.Add(this.~`);\r" + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).EndInit();\r"},
                        {"tgrid", "\t\t\tthis.~~`.Controls.Add(this.~`);\r" + "\t\t\t((System.ComponentModel.ISupportInitialize)(this.~`)).EndInit();\r"},
                        {"tmainmenu", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.MainMenuStrip = this.~`;\r this.~`.ResumeLayout(false);\r "
                    + "\tthis.~`.PerformLayout();\r"},
                        {"tpagecontrol",    "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r"},
                        {"ttabbednotebook", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r"},
                        {"ttabsheet", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r"},
                        {"ttabpage", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r"},
                        {"tgroupbox", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r "
                    + "\tthis.~`.PerformLayout();\r"},
                        {"tradiogroup", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r "
                    + "\tthis.~`.PerformLayout();\r"},
                        {"tdbradiogroup", "\t\t\tthis.~~`.Controls.Add(this.~`);\r "
                    + "\t\t\tthis.~`.ResumeLayout(false);\r "
                    + "\tthis.~`.PerformLayout();\r"},
                        {"tprintersetupdialog", ""},
                        {"ttimer", ""},
                        {"tquery", ""},
                        {"tdatasource", ""},
                        {"tmenuitem", ""}};

        /// <summary>
        /// These are component types treated as containers that other components can nest inside.
        /// The mixed-case "~Unused" entry never equals a lowercased key, so it only pads the
        /// array.
        /// </summary>
        public static string[] aFormNestSearch = new string[] { "tpopupmenu", "tmainmenu", "tpanel", "tpagecontrol", "ttabbednotebook", "ttabsheet", "ttabpage", "tgroupbox", "tradiogroup", "tdbradiogroup", "tbevel", "~Unused" };

        /// <summary>
        /// Component keys grouped together: every key of aFormNestSearch plus tprintersetupdialog,
        /// ttimer and tstatusbar. No table is indexed alongside this list. ttimer is listed twice,
        /// and the two ~unused entries only pad the array.
        /// </summary>
        public static string[] aPopUpSearch = new string[] { "tprintersetupdialog", "ttimer", "tstatusbar", "tpopupmenu", "tmainmenu", "tpanel", "tbevel", "tpagecontrol", "ttabbednotebook", "ttabsheet", "ttabpage", "tgroupbox", "tradiogroup", "tdbradiogroup", "ttimer", "~unused", "~unused" };

        /// <summary>
        /// Holds the single query key tquery. The ~unused padding can never equal a Delphi class
        /// name, because Delphi identifiers cannot contain '~'.
        /// </summary>
        public static string[] aQuerySearch = new string[] { "tquery", "~unused", "~unused" };

        /// <summary>
        /// Holds only tmenuitem plus padding. Its aFormInit2 row is empty, so a menu item gets no
        /// closing statement of its own.
        /// </summary>
        public static string[] aMenuItemSearch = new string[] { "tmenuitem", "~unused", "~unused" };

        /// <summary>
        /// Holds only tstatusbar, the component whose declaration and constructor templates add the
        /// fixed toolStripStatusLabel1 field, plus padding entries.
        /// </summary>
        public static string[] aStatusBarSearch = new string[] { "tstatusbar", "~Unused", "~unused" };

        /// <summary>
        /// Container keys that hold child controls. They are exactly the keys of aFormNestSearch
        /// without the two menus, which are listed in aMenuSearch instead. Together the two lists
        /// cover the nesting list, so the three stay in step only if a new container is added both
        /// to aFormNestSearch and to one of these.
        /// </summary>
        public static string[] aPanelSearch = new string[] { "tpanel", "tbevel", "tradiogroup", "tgroupbox", "tdbradiogroup", "tpagecontrol", "ttabbednotebook", "ttabsheet", "ttabpage", "~unused", "~unused" };

        /// <summary>
        /// The two menu container keys. In aFormInit2 the popup menu is attached through the
        /// ContextMenuStrip property of its parent (~~`). The main menu is added to the parent's
        /// Controls and assigned to MainMenuStrip.
        /// </summary>
        public static string[] aMenuSearch = new string[] { "tpopupmenu", "tmainmenu", "~unused", "~unused" };
    }
}
