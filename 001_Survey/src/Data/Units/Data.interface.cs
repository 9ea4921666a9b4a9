/*
 * Keeps the survey program's data in static DataSets, one per XML file, with a parallel family of
 * fields for each table: the DataSet, its single table, a current row, the data path, the schema
 * path and an open flag. InitDatabase opens only Parameters to settle the language. OpenDatabase
 * then opens every table not yet open, and CloseDatabase writes and releases each open one. Each
 * Open builds the table's columns in code before reading its XML, and the Save and Close methods
 * write the file back when the DataSet reports changes. CheckAuthorization tests a key code
 * against values rebuilt from SEED and SWID, and MoveQuestion steps through questions by Sequence,
 * taking jumps from Conditionals through MoveConditional.
 */
namespace Data.Units
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Data;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;
    using Garvezo.WindowsCE.Units;
    using FormComplete;

    using Borland.Vcl.Units;

    /// <summary>
    /// Every member is static, so all tables and row cursors are process-wide and shared by every
    /// caller. An Open method has to run before any T or R field of that table is read.
    /// </summary>
    public sealed class Data
    {
        /// <summary>
        /// Passed as the second argument to every BaseToDecimal and DecimalToBase call in
        /// CheckAuthorization, so changing it changes which key codes pass.
        /// </summary>
        public static readonly string SEED = "UC2N4HBX6YAMVD9E3RGZP8J7KQTWF";
        /// <summary>
        /// CheckAuthorization requires the piece that fa takes from the padded serial at (6, 4) to
        /// give zero from ez against this value.
        /// </summary>
        public static readonly string SWID = "0220";
        public static readonly int MaxDemoRecs = 5;
        
        /// <summary>
        /// While this is false, every Open builds its table in code through the matching Create
        /// method, and no .xsd file is read or written. When true, an existing .xsd is read
        /// instead, and Create writes one when it builds the table.
        /// </summary>
        public static readonly bool XMLSchema = false;
        
        /// <summary>
        /// Each name serves both as the table name inside its DataSet and as the base name of its
        /// .xml and .xsd files. Open uses the same string to build the path and to fetch the table
        /// after ReadXml, so renaming one affects both.
        /// </summary>
        public static readonly string XAuthorization = "Authorization";
        public static readonly string XSurveys = "Surveys";
        public static readonly string XQuestions = "Questions";
        public static readonly string XChoices = "Choices";
        public static readonly string XConditionals = "Conditionals";
        public static readonly string XOperator = "Operator";
        public static readonly string XParameters = "Parameters";
        public static readonly string XResponses = "Responses";
        public static readonly string XComplements = "Complements";
        
        public static System.IO.Stream Logo;

        /// <summary>
        /// Every Create method uses this as DataSetName, which WriteXml writes as the root element
        /// name, so it has to be set before the first Open.
        /// </summary>
        public static string strProductName;
        public static string strProductVersion;
        public static string strCopyright;

        /// <summary>
        /// These are filled by CheckAuthorization as side effects and keep whatever was last
        /// computed, even when the check returns false or throws part way through.
        /// </summary>
        public static string mSerialNumber;
        public static string mAuthorization;
        public static string mRegistration;
        
        /// <summary>
        /// Prefixed directly to each file name with no separator added, so it must already end with
        /// a path separator before any Open runs.
        /// </summary>
        public static string strExecutablePath;

        public static string MsgText;
        public static string MsgCaption;
        public static DialogResult Resp;

        public static bool RegisterOk;
        /// <summary>
        /// Set by MoveQuestion to say whether a question with the target Sequence was found.
        /// </summary>
        public static bool fFound;
        
        /// <summary>
        /// One DataSet per table, each holding only the table named by its X constant.
        /// </summary>
        public static DataSet DAuthorization;
        public static DataSet DSurveys;
        public static DataSet DQuestions;
        public static DataSet DChoices;
        public static DataSet DConditionals;
        public static DataSet DOperator;
        public static DataSet DParameters;
        public static DataSet DResponses;
        public static DataSet DComplements;
        
        /// <summary>
        /// Shortcuts to the single table in each DataSet, reassigned each time that table is
        /// loaded.
        /// </summary>
        public static DataTable TAuthorization;
        public static DataTable TSurveys;
        public static DataTable TQuestions;
        public static DataTable TChoices;
        public static DataTable TConditionals;
        public static DataTable TOperator;
        public static DataTable TParameters;
        public static DataTable TResponses;
        public static DataTable TComplements;
        
        /// <summary>
        /// Current-row cursors. Open sets RAuthorization, ROperator and RParameters to row 0, and
        /// sets RSurveys to row 0 only when a row exists. MoveQuestion and MoveConditional
        /// overwrite RQuestions and RConditionals as they scan.
        /// </summary>
        public static DataRow RAuthorization;
        public static DataRow RSurveys;
        public static DataRow RQuestions;
        public static DataRow RChoices;
        public static DataRow RConditionals;
        public static DataRow ROperator;
        public static DataRow RParameters;
        public static DataRow RResponses;
        public static DataRow RComplements;

        /// <summary>
        /// XML data paths, set on the first open and reused by Save and Close.
        /// </summary>
        public static string FAuthorization;
        public static string FSurveys;
        public static string FQuestions;
        public static string FChoices;
        public static string FConditionals;
        public static string FOperator;
        public static string FParameters;
        public static string FResponses;
        public static string FComplements;
        
        /// <summary>
        /// Schema paths, made from the F paths by changing the extension to .xsd.
        /// </summary>
        public static string SAuthorization;
        public static string SSurveys;
        public static string SQuestions;
        public static string SChoices;
        public static string SConditionals;
        public static string SOperator;
        public static string SParameters;
        public static string SResponses;
        public static string SComplements;
        
        /// <summary>
        /// Open flags, true between a table's Open and Close. Repeated Open calls therefore skip
        /// reloading, and Close skips tables that were never opened.
        /// </summary>
        public static bool AAuthorization;
        public static bool ASurveys;
        public static bool AQuestions;
        public static bool AChoices;
        public static bool AConditionals;
        public static bool AOperator;
        public static bool AParameters;
        public static bool AResponses;
        public static bool AComplements;
        
        public static DataRow[] QChoices;

        /// <summary>
        /// MoveQuestion compares this with the Respondent column of RResponses before it applies a
        /// jump.
        /// </summary>
        public static int Respondent;
        /// <summary>
        /// Sequence value of the current question. MoveQuestion adds its step to it and may replace
        /// it with a jump target.
        /// </summary>
        public static int QSeqNum;
        /// <summary>
        /// FormType of the question MoveQuestion located, or 0 when none matched.
        /// </summary>
        public static int FTNum;
        
        /// <summary>
        /// Intended to run once before OpenDatabase. It clears every open flag without closing
        /// anything, then opens Parameters so the saved language replaces the default before the
        /// other tables are built.
        /// </summary>
        public static void InitDatabase()
        {
            // Set before OpenParameters because CreateParameters uses this language both for the
            // DataSet culture and as the LANG default of a newly added row.
            Locale.Units.Locale.Language = "pt-BR";

            AAuthorization = false;
            ASurveys = false;
            AQuestions = false;
            AChoices = false;
            AConditionals = false;
            AOperator = false;
            AParameters = false;
            AResponses = false;
            AComplements = false;

            // This leaves Parameters open, so OpenDatabase skips it, and every table created
            // afterwards uses the language read here.
            OpenParameters();

            // OpenParameters ends by pointing RParameters at row 0, adding a row first if the
            // table was empty, so this is set. A LANG value that is not a valid culture name makes
            // the CultureInfo construction in each later Create method throw.
            if (RParameters != null)
            {
                Locale.Units.Locale.Language = RParameters["LANG"].ToString();
            }
        }

        /// <summary>
        /// Opens each table whose flag is false and leaves open tables untouched. Calling it again
        /// after closing one table reopens only that table. Parameters is opened here only if
        /// InitDatabase did not run or Parameters has since been closed.
        /// </summary>
        public static void OpenDatabase()
        {
            if (!AAuthorization)
            {
                OpenAuthorization();
            }

            if (!ASurveys)
            {
                OpenSurveys();
            }

            if (!AQuestions)
            {
                OpenQuestions();
            }

            if (!AChoices)
            {
                OpenChoices();
            }

            if (!AConditionals)
            {
                OpenConditionals();
            }
            
            if (!AComplements)
            {
                OpenComplements();
            }
            
            if (!AOperator)
            {
                OpenOperator();
            }

            if (!AParameters)
            {
                OpenParameters();
            }

            if (!AResponses)
            {
                OpenResponses();
            }
        }

        /// <summary>
        /// Closes tables in the same order OpenDatabase opens them. Each Close writes its XML only
        /// if its DataSet still has pending changes, so a table already saved through a Save method
        /// is not written twice.
        /// </summary>
        public static void CloseDatabase()
        {
            if (AAuthorization)
            {
                CloseAuthorization();
            }
            
            if (ASurveys)
            {
                CloseSurveys();
            }
            
            if (AQuestions)
            {
                CloseQuestions();
            }
            
            if (AChoices)
            {
                CloseChoices();
            }
            
            if (AConditionals)
            {
                CloseConditionals();
            }
            
            if (AComplements)
            {
                CloseComplements();
            }
            
            if (AOperator)
            {
                CloseOperator();
            }

            if (AParameters)
            {
                CloseParameters();
            }
            
            if (AResponses)
            {
                CloseResponses();
            }
        }

        /// <summary>
        /// Returns true only when KeyCode matches a registration code rebuilt from the serial
        /// number carried in KeyCode itself. KeyCode goes through BaseToDecimal with SEED and is
        /// formatted with %g, passed through fa and padded to 12 characters. The pieces at (6, 4)
        /// and (10, 3) are checked against SWID and the range "001" to "999". Finally, the serial
        /// plus its CalculaDAC11 value is converted back with DecimalToBase and compared with
        /// KeyCode.
        /// </summary>
        public static bool CheckAuthorization(string KeyCode)
        {
            // A KeyCode whose trimmed form gives zero from ez against the empty string is rejected
            // before any conversion is attempted.
            if (Borland.Delphi.Units.System.ez(SysUtils.Trim(KeyCode), "") == 0)
                return false;
            try
            {
                // The %g text of the converted number becomes the working serial. fa is then
                // called on it from position 1 with a length one less than the text.
                mSerialNumber = SysUtils.Format("%g", new object[] { Tools.Units.Tools.BaseToDecimal(KeyCode, SEED) });
                mSerialNumber = Borland.Delphi.Units.System.fa(mSerialNumber, 1, (mSerialNumber != null ? mSerialNumber.Length : 0) - 1);
                // Padding to 12 characters gives every serial the same length before the
                // fixed-position pieces are taken below.
                mSerialNumber = Tools.Units.Tools.PadLeft(mSerialNumber, 12, "0");

                string vSWID = Borland.Delphi.Units.System.fa(mSerialNumber, 6, 4);
                string SRev = Borland.Delphi.Units.System.fa(mSerialNumber, 10, 3);

                // The key is rejected without building any registration code unless vSWID gives 0
                // from ez against SWID and SRev sits between "001" and "999" by ez.
                if (Borland.Delphi.Units.System.ez(vSWID, SWID) == 0 && Borland.Delphi.Units.System.ez(SRev, "001") >= 0 && Borland.Delphi.Units.System.ez(SRev, "999") <= 0)
                {
                    // mAuthorization is derived from the serial alone and is stored without
                    // affecting the returned result.
                    mAuthorization = Tools.Units.Tools.DecimalToBase(SysUtils.StrToFloat(mSerialNumber), SEED);
                    // The CalculaDAC11 value is appended to the serial text before conversion, so
                    // the rebuilt code depends on that value as well as on the serial.
                    mRegistration = mSerialNumber + Tools.Units.Tools.CalculaDAC11(mSerialNumber);
                    mRegistration = Tools.Units.Tools.DecimalToBase(SysUtils.StrToFloat(mRegistration), SEED);
                    // True only when ez of KeyCode against the rebuilt code gives 0.
                    return (Borland.Delphi.Units.System.ez(KeyCode, mRegistration) == 0);
                }
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception raised during conversion or parsing, such as StrToFloat failing on
                // the serial text, becomes false. The m fields may already hold partial results at
                // that point.
                return false;
            }
        }
        #region Authorization
        /// <summary>
        /// Builds the Authorization table in code, with two string columns that default to empty.
        /// It assigns a new DataSet to DAuthorization, replacing the one OpenAuthorization just
        /// created, and it does nothing once AAuthorization is true.
        /// </summary>
        internal static void CreateAuthorization()
        {
            if (!AAuthorization)
            {
                DAuthorization = new DataSet();
                DAuthorization.DataSetName = strProductName;
                // CultureInfo throws if Locale.Language is not a known culture name. The exception
                // leaves the Open call before its flag is set, so the table stays closed.
                DAuthorization.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TAuthorization = DAuthorization.Tables.Add(XAuthorization);
                TAuthorization.Columns.Add("Authorization", typeof(string));
                TAuthorization.Columns.Add("Register", typeof(string));
                TAuthorization.Columns["Authorization"].DefaultValue = "";
                TAuthorization.Columns["Register"].DefaultValue = "";
                if (XMLSchema)
                    DAuthorization.WriteXmlSchema(SAuthorization);
            }
        }

        /// <summary>
        /// Loads Authorization.xml into a schema built in code, then makes sure one row exists and
        /// points RAuthorization at it. If the file is absent, an empty row with default values is
        /// added and written at once, so the file exists from then on.
        /// </summary>
        public static void OpenAuthorization()
        {
            if (!AAuthorization)
            {
                FAuthorization = strExecutablePath + XAuthorization + ".xml";
                SAuthorization = SysUtils.ChangeFileExt(FAuthorization, ".xsd");
                DAuthorization = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SAuthorization))
                    DAuthorization.ReadXmlSchema(SAuthorization);
                else
                    CreateAuthorization();
                // The schema is already in place before ReadXml, so values load into the typed
                // columns rather than into a schema inferred from the file.
                if (System.IO.File.Exists(FAuthorization))
                    DAuthorization.ReadXml(FAuthorization);
                TAuthorization = DAuthorization.Tables[XAuthorization];
            }
            AAuthorization = true;
            // This check runs even when the table was already open, so a table emptied since
            // opening gets a fresh row on the next call.
            if (TAuthorization.Rows.Count == 0)
            {
                RAuthorization = TAuthorization.NewRow();
                TAuthorization.Rows.Add(RAuthorization);
                DAuthorization.WriteXml(FAuthorization);
            }
            RAuthorization = TAuthorization.Rows[0];
        }

        /// <summary>
        /// AcceptChanges runs before WriteXml and clears the pending state, so a later
        /// CloseAuthorization sees no changes and does not write again. Nothing happens when the
        /// table is closed or unchanged.
        /// </summary>
        public static void SaveAuthorization()
        {
            if (AAuthorization)
            {
                if (DAuthorization.HasChanges())
                {
                    DAuthorization.AcceptChanges();
                    DAuthorization.WriteXml(FAuthorization);
                }
            }
        }

        /// <summary>
        /// Writes pending changes without accepting them, releases the DataSet through
        /// TObjectHelper.Free and clears the flag. The D, T and R fields keep their old references
        /// until the next Open replaces them.
        /// </summary>
        public static void CloseAuthorization()
        {
            if (AAuthorization)
            {
                if (DAuthorization.HasChanges())
                    DAuthorization.WriteXml(FAuthorization);
                TObjectHelper.Free(DAuthorization);
            }
            AAuthorization = false;
        }
        #endregion Authorization

        #region Surveys
        /// <summary>
        /// RecId is the primary key with a default of 0, so a second row added without its own
        /// RecId collides on the key and DataTable raises a ConstraintException. Each row needs a
        /// distinct RecId.
        /// </summary>
        internal static void CreateSurveys()
        {
            System.Data.DataColumn[] TSurveysPK = new System.Data.DataColumn[1];
            if (!ASurveys)
            {
                DSurveys = new DataSet();
                DSurveys.DataSetName = strProductName;
                DSurveys.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TSurveys = DSurveys.Tables.Add(XSurveys);
                TSurveys.Columns.Add("RecId", typeof(int));
                TSurveys.Columns.Add("Name", typeof(string));
                TSurveys.Columns.Add("Comments", typeof(string));
                TSurveys.Columns.Add("Introduction", typeof(string));
                TSurveys.Columns.Add("Closing", typeof(string));
                TSurveysPK[0] = TSurveys.Columns["RecId"];
                TSurveys.PrimaryKey = TSurveysPK;
                TSurveys.Columns["RecId"].DefaultValue = 0;
                TSurveys.Columns["Name"].DefaultValue = "";
                // DataTable raises an ArgumentException when a string longer than a column's
                // MaxLength is stored, so Name accepts at most 50 characters.
                TSurveys.Columns["Name"].MaxLength = 50;
                TSurveys.Columns["Comments"].DefaultValue = "";
                TSurveys.Columns["Comments"].MaxLength = 250;
                TSurveys.Columns["Introduction"].DefaultValue = "";
                TSurveys.Columns["Introduction"].MaxLength = 250;
                TSurveys.Columns["Closing"].DefaultValue = "";
                TSurveys.Columns["Closing"].MaxLength = 250;
                if (XMLSchema)
                    DSurveys.WriteXmlSchema(SSurveys);
            }
        }

        /// <summary>
        /// Unlike OpenAuthorization, this adds no row when the table is empty. RSurveys then keeps
        /// its previous value, which is null if no survey row has ever been selected.
        /// </summary>
        public static void OpenSurveys()
        {
            if (!ASurveys)
            {
                FSurveys = strExecutablePath + XSurveys + ".xml";
                SSurveys = SysUtils.ChangeFileExt(FSurveys, ".xsd");
                DSurveys = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SSurveys))
                    DSurveys.ReadXmlSchema(SSurveys);
                else
                    CreateSurveys();
                if (System.IO.File.Exists(FSurveys))
                    DSurveys.ReadXml(FSurveys);
                TSurveys = DSurveys.Tables[XSurveys];
            }
            ASurveys = true;

            if (TSurveys.Rows.Count > 0)
            {
                RSurveys = TSurveys.Rows[0];
            }
        }

        /// <summary>
        /// Edits to Surveys reach Surveys.xml here, and only when the DataSet reports changes.
        /// </summary>
        public static void CloseSurveys()
        {
            if (ASurveys)
            {
                if (DSurveys.HasChanges())
                    DSurveys.WriteXml(FSurveys);
                TObjectHelper.Free(DSurveys);
            }
            ASurveys = false;
        }
        #endregion Surveys

        #region Questions
        /// <summary>
        /// Sequence is the order MoveQuestion walks. FormType becomes FTNum for the located
        /// question, and Complete makes MoveQuestion show frmComplete when leaving the question.
        /// RecId is the key against which Conditionals JumpTo values are looked up.
        /// </summary>
        internal static void CreateQuestions()
        {
            System.Data.DataColumn[] TQuestionsPK = new System.Data.DataColumn[1];
            if (!AQuestions)
            {
                DQuestions = new DataSet();
                DQuestions.DataSetName = strProductName;
                DQuestions.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TQuestions = DQuestions.Tables.Add(XQuestions);
                TQuestions.Columns.Add("RecId", typeof(int));
                TQuestions.Columns.Add("Survey", typeof(int));
                TQuestions.Columns.Add("Sequence",typeof(int));
                TQuestions.Columns.Add("Summary", typeof(string));
                TQuestions.Columns.Add("Question", typeof(string));
                TQuestions.Columns.Add("FormType", typeof(int));
                TQuestions.Columns.Add("Complete", typeof(bool));
                TQuestions.Columns.Add("Label", typeof(string));
                TQuestions.Columns.Add("Required", typeof(bool));
                TQuestionsPK[0] = TQuestions.Columns["RecId"];
                TQuestions.PrimaryKey = TQuestionsPK;
                TQuestions.Columns["RecId"].DefaultValue = 0;
                TQuestions.Columns["Survey"].DefaultValue = 0;
                TQuestions.Columns["Sequence"].DefaultValue = 0;
                TQuestions.Columns["Summary"].DefaultValue = "";
                TQuestions.Columns["Summary"].MaxLength = 50;
                TQuestions.Columns["Question"].DefaultValue = "";
                TQuestions.Columns["Question"].MaxLength = 250;
                TQuestions.Columns["FormType"].DefaultValue = 0;
                TQuestions.Columns["Complete"].DefaultValue = false;
                TQuestions.Columns["Label"].DefaultValue = "";
                TQuestions.Columns["Label"].MaxLength = 50;
                TQuestions.Columns["Required"].DefaultValue = false;
                if (XMLSchema)
                    DQuestions.WriteXmlSchema(SQuestions);
            }
        }

        /// <summary>
        /// No current row is chosen here; RQuestions is set by MoveQuestion and MoveConditional.
        /// </summary>
        public static void OpenQuestions()
        {
            if (!AQuestions)
            {
                FQuestions = strExecutablePath + XQuestions + ".xml";
                SQuestions = SysUtils.ChangeFileExt(FQuestions, ".xsd");
                DQuestions = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SQuestions))
                    DQuestions.ReadXmlSchema(SQuestions);
                else
                    CreateQuestions();
                if (System.IO.File.Exists(FQuestions))
                    DQuestions.ReadXml(FQuestions);
                TQuestions = DQuestions.Tables[XQuestions];
            }
            AQuestions = true;
        }

        public static void CloseQuestions()
        {
            if (AQuestions)
            {
                if (DQuestions.HasChanges())
                    DQuestions.WriteXml(FQuestions);
                TObjectHelper.Free(DQuestions);
            }
            AQuestions = false;

        }
        #endregion Questions

        #region Choices
        /// <summary>
        /// Question holds a Questions RecId and Sequence orders the choices. No relation between
        /// the DataSets is declared, so these links rest only on matching integer values.
        /// </summary>
        internal static void CreateChoices()
        {
            System.Data.DataColumn[] TChoicesPK = new System.Data.DataColumn[1];
            if (!AChoices)
            {
                DChoices = new DataSet();
                DChoices.DataSetName = strProductName;
                DChoices.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TChoices = DChoices.Tables.Add(XChoices);
                TChoices.Columns.Add("RecId", typeof(int));
                TChoices.Columns.Add("Question", typeof(int));
                TChoices.Columns.Add("Sequence", typeof(int));
                TChoices.Columns.Add("Choice", typeof(string));
                TChoices.Columns.Add("Description", typeof(string));
                TChoicesPK[0] = TChoices.Columns["RecId"];
                TChoices.PrimaryKey = TChoicesPK;
                TChoices.Columns["RecId"].DefaultValue = 0;
                TChoices.Columns["Question"].DefaultValue = 0;
                TChoices.Columns["Sequence"].DefaultValue = 0;
                TChoices.Columns["Choice"].DefaultValue = "";
                TChoices.Columns["Choice"].MaxLength = 50;
                TChoices.Columns["Description"].DefaultValue = "";
                TChoices.Columns["Description"].MaxLength = 250;
                if (XMLSchema)
                    DChoices.WriteXmlSchema(SChoices);
            }
        }

        /// <summary>
        /// Loads the choices without selecting a current row.
        /// </summary>
        public static void OpenChoices()
        {
            if (!AChoices)
            {
                FChoices = strExecutablePath + XChoices + ".xml";
                SChoices = SysUtils.ChangeFileExt(FChoices, ".xsd");
                DChoices = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SChoices))
                    DChoices.ReadXmlSchema(SChoices);
                else
                    CreateChoices();
                if (System.IO.File.Exists(FChoices))
                    DChoices.ReadXml(FChoices);
                TChoices = DChoices.Tables[XChoices];
            }

            AChoices = true;
        }

        public static void CloseChoices()
        {
            if (AChoices)
            {
                if (DChoices.HasChanges())
                    DChoices.WriteXml(FChoices);
                TObjectHelper.Free(DChoices);
            }
            AChoices = false;

        }
        #endregion Choices

        #region Conditionals
        /// <summary>
        /// Each row maps a pair of Question RecId and Choice value to JumpTo, which is a Questions
        /// RecId. MoveConditional uses the first row whose pair matches and whose JumpTo names an
        /// existing question.
        /// </summary>
        internal static void CreateConditionals()
        {
            System.Data.DataColumn[] TConditionalsPK = new System.Data.DataColumn[1];
            if (!AConditionals)
            {
                DConditionals = new DataSet();
                DConditionals.DataSetName = strProductName;
                DConditionals.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TConditionals = DConditionals.Tables.Add(XConditionals);
                TConditionals.Columns.Add("RecId", typeof(int));
                TConditionals.Columns.Add("Survey", typeof(int));
                TConditionals.Columns.Add("Question", typeof(int));
                TConditionals.Columns.Add("Choice", typeof(int));
                TConditionals.Columns.Add("JumpTo", typeof(int));
                TConditionalsPK[0] = TConditionals.Columns["RecId"];
                TConditionals.PrimaryKey = TConditionalsPK;
                TConditionals.Columns["RecId"].DefaultValue = 0;
                TConditionals.Columns["Survey"].DefaultValue = 0;
                TConditionals.Columns["Question"].DefaultValue = 0;
                TConditionals.Columns["Choice"].DefaultValue = 0;
                TConditionals.Columns["JumpTo"].DefaultValue = 0;
                if (XMLSchema)
                    DConditionals.WriteXmlSchema(SConditionals);
            }
        }

        public static void OpenConditionals()
        {
            if (!AConditionals)
            {
                FConditionals = strExecutablePath + XConditionals + ".xml";
                SConditionals = SysUtils.ChangeFileExt(FConditionals, ".xsd");
                DConditionals = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SConditionals))
                    DConditionals.ReadXmlSchema(SConditionals);
                else
                    CreateConditionals();
                if (System.IO.File.Exists(FConditionals))
                    DConditionals.ReadXml(FConditionals);
                TConditionals = DConditionals.Tables[XConditionals];
            }
            AConditionals = true;

        }

        /// <summary>
        /// Like the other Close methods, this writes only when changes are pending, then frees the
        /// DataSet and clears the flag.
        /// </summary>
        public static void CloseConditionals()
        {
            if (AConditionals)
            {
                if (DConditionals.HasChanges())
                    DConditionals.WriteXml(FConditionals);
                TObjectHelper.Free(DConditionals);
            }
            AConditionals = false;
        }
        #endregion Conditionals

        #region Operator
        /// <summary>
        /// User is the primary key and defaults to the host name held by Tools. The lookup by
        /// "USER" still finds the "User" column because DataColumnCollection falls back to a
        /// case-insensitive name match when there is no exact one.
        /// </summary>
        internal static void CreateOperator()
        {
            System.Data.DataColumn[] TOperatorPK = new System.Data.DataColumn[1];
            if (!AOperator)
            {
                DOperator = new DataSet();
                DOperator.DataSetName = strProductName;
                DOperator.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TOperator = DOperator.Tables.Add(XOperator);
                TOperator.Columns.Add("User", typeof(string));
                TOperator.Columns.Add("Password", typeof(string));
                TOperator.Columns.Add("Location", typeof(string));
                TOperator.Columns.Add("Target", typeof(int));
                TOperatorPK[0] = TOperator.Columns["USER"];
                TOperator.PrimaryKey = TOperatorPK;
                TOperator.Columns["User"].DefaultValue = Tools.Units.Tools.strHostName;
                TOperator.Columns["User"].MaxLength = 50;
                TOperator.Columns["Password"].DefaultValue = "";
                TOperator.Columns["Password"].MaxLength = 10;
                TOperator.Columns["Location"].DefaultValue = "";
                TOperator.Columns["Location"].MaxLength = 50;
                TOperator.Columns["Target"].DefaultValue = 0;
                if (XMLSchema)
                    DOperator.WriteXmlSchema(SOperator);
            }
        }

        /// <summary>
        /// Like OpenAuthorization, this guarantees a single current row, then keeps that row's User
        /// in step with the current host name.
        /// </summary>
        public static void OpenOperator()
        {
            if (!AOperator)
            {
                FOperator = strExecutablePath + XOperator + ".xml";
                SOperator = SysUtils.ChangeFileExt(FOperator, ".xsd");
                DOperator = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SOperator))
                    DOperator.ReadXmlSchema(SOperator);
                else
                    CreateOperator();
                if (System.IO.File.Exists(FOperator))
                    DOperator.ReadXml(FOperator);
                TOperator = DOperator.Tables[XOperator];
            }
            AOperator = true;
            if (TOperator.Rows.Count == 0)
            {
                ROperator = TOperator.NewRow();
                TOperator.Rows.Add(ROperator);
                DOperator.WriteXml(FOperator);
            }
            ROperator = TOperator.Rows[0];

            // The stored User is replaced only when ez gives nonzero for the host name both
            // against "" and against the stored value. SaveOperator then accepts and writes the
            // change, so the file holds the new name straight away.
            if (ROperator != null
                && Borland.Delphi.Units.System.ez(Tools.Units.Tools.strHostName, "") != 0
                && Borland.Delphi.Units.System.ez(Tools.Units.Tools.strHostName, ROperator["User"].ToString()) != 0)
            {
                ROperator["User"] = Tools.Units.Tools.strHostName;
                SaveOperator();
            }
        }

        /// <summary>
        /// Accepts and writes pending operator changes, so a following CloseOperator has nothing
        /// left to write.
        /// </summary>
        public static void SaveOperator()
        {
            if (AOperator)
            {
                if (DOperator.HasChanges())
                {
                    DOperator.AcceptChanges();
                    DOperator.WriteXml(FOperator);
                }
            }
        }

        public static void CloseOperator()
        {
            if (AOperator)
            {
                if (DOperator.HasChanges())
                    DOperator.WriteXml(FOperator);
                TObjectHelper.Free(DOperator);
            }
            AOperator = false;
        }
        #endregion Operator

        #region Parameters
        /// <summary>
        /// Has no primary key and a single LANG column of at most five characters. Its default is
        /// the language active when the schema is built, which is "pt-BR" when called from
        /// InitDatabase.
        /// </summary>
        internal static void CreateParameters()
        {
            if (!AParameters)
            {
                DParameters = new DataSet();
                DParameters.DataSetName = strProductName;
                DParameters.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TParameters = DParameters.Tables.Add(XParameters);
                TParameters.Columns.Add("LANG", typeof(string));
                TParameters.Columns["LANG"].DefaultValue = Locale.Units.Locale.Language;
                TParameters.Columns["LANG"].MaxLength = 5;
                if (XMLSchema)
                    DParameters.WriteXmlSchema(SParameters);
            }
        }

        /// <summary>
        /// Guarantees one row, as OpenAuthorization does, so a newly created Parameters.xml records
        /// the default language immediately.
        /// </summary>
        public static void OpenParameters()
        {
            if (!AParameters)
            {
                FParameters = strExecutablePath + XParameters + ".xml";
                SParameters = SysUtils.ChangeFileExt(FParameters, ".xsd");
                DParameters = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SParameters))
                    DParameters.ReadXmlSchema(SParameters);
                else
                    CreateParameters();
                if (System.IO.File.Exists(FParameters))
                    DParameters.ReadXml(FParameters);
                TParameters = DParameters.Tables[XParameters];
            }
            AParameters = true;
            if (TParameters.Rows.Count == 0)
            {
                RParameters = TParameters.NewRow();
                TParameters.Rows.Add(RParameters);
                DParameters.WriteXml(FParameters);
            }
            RParameters = TParameters.Rows[0];
        }

        public static void CloseParameters()
        {
            if (AParameters)
            {
                if (DParameters.HasChanges())
                    DParameters.WriteXml(FParameters);
                TObjectHelper.Free(DParameters);
            }
            AParameters = false;
        }
        #endregion Parameters

        #region Responses
        /// <summary>
        /// Unlike the other keyed tables, RecId here auto-increments from 1, so new rows get
        /// distinct keys without the caller setting them. Answer is limited to 50 characters.
        /// </summary>
        internal static void CreateResponses()
        {
            System.Data.DataColumn[] TResponsesPK = new System.Data.DataColumn[1];
            if (!AResponses)
            {
                DResponses = new DataSet();
                DResponses.DataSetName = strProductName;
                DResponses.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TResponses = DResponses.Tables.Add(XResponses);
                TResponses.Columns.Add("RecId", typeof(int));
                TResponses.Columns.Add("Respondent", typeof(int));
                TResponses.Columns.Add("Question", typeof(int));
                TResponses.Columns.Add("Choice", typeof(int));
                TResponses.Columns.Add("Answer", typeof(string));
                TResponsesPK[0] = TResponses.Columns["RecId"];
                TResponses.PrimaryKey = TResponsesPK;
                TResponses.Columns["RecId"].AutoIncrement = true;
                TResponses.Columns["RecId"].AutoIncrementSeed = 1;
                TResponses.Columns["Respondent"].DefaultValue = 0;
                TResponses.Columns["Question"].DefaultValue = 0;
                TResponses.Columns["Choice"].DefaultValue = 0;
                TResponses.Columns["Answer"].DefaultValue = "";
                TResponses.Columns["Answer"].MaxLength = 50;
                if (XMLSchema)
                    DResponses.WriteXmlSchema(SResponses);
            }
        }

        /// <summary>
        /// RResponses is not set here; MoveQuestion reads whatever row that field last held.
        /// </summary>
        public static void OpenResponses()
        {
            if (!AResponses)
            {
                FResponses = strExecutablePath + XResponses + ".xml";
                SResponses = SysUtils.ChangeFileExt(FResponses, ".xsd");
                DResponses = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SResponses))
                    DResponses.ReadXmlSchema(SResponses);
                else
                    CreateResponses();
                if (System.IO.File.Exists(FResponses))
                    DResponses.ReadXml(FResponses);
                TResponses = DResponses.Tables[XResponses];
            }
            AResponses = true;
        }

        /// <summary>
        /// Accepts and writes pending responses, so CloseResponses does not write them a second
        /// time.
        /// </summary>
        public static void SaveResponses()
        {
            if (AResponses)
            {
                if (DResponses.HasChanges())
                {
                    DResponses.AcceptChanges();
                    DResponses.WriteXml(FResponses);
                }
            }
        }

        public static void CloseResponses()
        {
            if (AResponses)
            {
                if (DResponses.HasChanges())
                    DResponses.WriteXml(FResponses);
                TObjectHelper.Free(DResponses);
            }
            AResponses = false;
        }
        #endregion Responses

        #region Complements
        /// <summary>
        /// Uses the same auto-increment key scheme as Responses, but has no Choice column and
        /// allows Answer up to 250 characters.
        /// </summary>
        internal static void CreateComplements()
        {
            System.Data.DataColumn[] TComplementsPK = new System.Data.DataColumn[1];
            if (!AComplements)
            {
                DComplements = new DataSet();
                DComplements.DataSetName = strProductName;
                DComplements.Locale = new System.Globalization.CultureInfo(Locale.Units.Locale.Language);
                TComplements = DComplements.Tables.Add(XComplements);
                TComplements.Columns.Add("RecId", typeof(int));
                TComplements.Columns.Add("Respondent", typeof(int));
                TComplements.Columns.Add("Question", typeof(int));
                TComplements.Columns.Add("Answer", typeof(string));
                TComplementsPK[0] = TComplements.Columns["RecId"];
                TComplements.PrimaryKey = TComplementsPK;
                TComplements.Columns["RecId"].AutoIncrement = true;
                TComplements.Columns["RecId"].AutoIncrementSeed = 1;
                TComplements.Columns["Respondent"].DefaultValue = 0;
                TComplements.Columns["Question"].DefaultValue = 0;
                TComplements.Columns["Answer"].DefaultValue = "";
                TComplements.Columns["Answer"].MaxLength = 250;
                if (XMLSchema)
                    DComplements.WriteXmlSchema(SComplements);
            }
        }

        public static void OpenComplements()
        {
            if (!AComplements)
            {
                FComplements = strExecutablePath + XComplements + ".xml";
                SComplements = SysUtils.ChangeFileExt(FComplements, ".xsd");
                DComplements = new DataSet();
                if (XMLSchema && System.IO.File.Exists(SComplements))
                    DComplements.ReadXmlSchema(SComplements);
                else
                    CreateComplements();
                if (System.IO.File.Exists(FComplements))
                    DComplements.ReadXml(FComplements);
                TComplements = DComplements.Tables[XComplements];
            }
            AComplements = true;
        }

        /// <summary>
        /// Accepts and writes pending complements, so CloseComplements does not write them again.
        /// </summary>
        public static void SaveComplements()
        {
            if (AComplements)
            {
                if (DComplements.HasChanges())
                {
                    DComplements.AcceptChanges();
                    DComplements.WriteXml(FComplements);
                }
            }
        }

        public static void CloseComplements()
        {
            if (AComplements)
            {
                if (DComplements.HasChanges())
                    DComplements.WriteXml(FComplements);
                TObjectHelper.Free(DComplements);
            }
            AComplements = false;
        }
        #endregion Complements

        /// <summary>
        /// Returns the Sequence of the question that a conditional sends the (Q, C) pair to. It
        /// returns S unchanged when no row matches or every matching JumpTo names a missing
        /// question. For example, a row with Question 12, Choice 2 and JumpTo 40, plus a question
        /// with RecId 40 and Sequence 7, makes the call (12, 2, 4) return 7. RConditionals and
        /// RQuestions are left on the last rows examined.
        /// </summary>
        internal static int MoveConditional(int Q, int C, int S)
        {
            int MoveConditional = S;

            for (int i = 0; i < TConditionals.Rows.Count; i++)
            {
                RConditionals = TConditionals.Rows[i];
                // Question or Choice values that fail to parse count as 0 through StrToIntDef, so
                // a Q or C of 0 can match such rows.
                if (RConditionals != null)
                    if (SysUtils.StrToIntDef(RConditionals["Question"].ToString(), 0) == Q)
                        if (SysUtils.StrToIntDef(RConditionals["Choice"].ToString(), 0) == C)
                        {
                            // Find searches on the Questions primary key, so JumpTo is matched
                            // against RecId, not Sequence.
                            RQuestions = TQuestions.Rows.Find(RConditionals["JumpTo"]);
                            if (RQuestions != null)
                            {
                                MoveConditional = SysUtils.StrToIntDef(RQuestions["Sequence"].ToString(), 0);
                                // Setting i to the row count ends the loop after the first usable
                                // match.
                                i = TConditionals.Rows.Count;
                            }
                        }
            }

            return MoveConditional;
        }

        /// <summary>
        /// Moves QSeqNum by MOVE starting from the question held in RQuestions. It then locates the
        /// question with that Sequence and publishes it through RQuestions, FTNum and fFound.
        /// </summary>
        public static void MoveQuestion(int MOVE)
        {
            // Leaving a question marked Complete first shows frmComplete modally. The move carries
            // on after the dialog closes, whatever it returned.
            if (RQuestions != null)
                if (SysUtils.StrToBoolDef(RQuestions["Complete"].ToString(), false, false))
                {
                    Form fNew = new frmComplete();
                    fNew.ShowDialog();
                    fNew.Dispose();
                    TObjectHelper.Free(fNew);
                }

            // Cleared here so that FTNum stays 0 when no question matches the new sequence.
            FTNum = 0;
            QSeqNum = QSeqNum + MOVE;

            // Jumps apply only when stepping forward by exactly one, past the first question, and
            // when the last response row added is this respondent's answer to the question being
            // left (still RQuestions here). For example, QSeqNum 3 with MOVE 1 becomes 4; if
            // RResponses records question 12 with choice 2, and a conditional sends that pair to a
            // question whose Sequence is 7, QSeqNum becomes 7. Stepping back, or leaving a question
            // that added no row, never applies a jump.
            if (QSeqNum>1 && MOVE==1 && TResponses.Rows.Count > 0 && RResponses!=null && RQuestions!=null
                && SysUtils.StrToIntDef(RResponses["Respondent"].ToString(),0) == Respondent
                && SysUtils.StrToIntDef(RResponses["Question"].ToString(),0) == SysUtils.StrToIntDef(RQuestions["RecId"].ToString(),0))
                QSeqNum = MoveConditional(SysUtils.StrToIntDef(RResponses["Question"].ToString(),0),
                                          SysUtils.StrToIntDef(RResponses["Choice"].ToString(),0),
                                          QSeqNum);

            // Matches on Sequence alone, without consulting the Survey column, and stops at the
            // first match. If QSeqNum becomes 5 while the rows hold sequences 1 to 4, fFound stays
            // false, FTNum stays 0 and RQuestions is left on the last row scanned. Callers should
            // therefore check fFound before using RQuestions.
            fFound = false;
            for (int i = 0; i < TQuestions.Rows.Count; i++)
            {
                RQuestions = TQuestions.Rows[i];
                if (RQuestions != null)
                {
                    if (SysUtils.StrToIntDef(RQuestions["Sequence"].ToString(),0) == QSeqNum)
                    {
                        fFound = true;
                        FTNum = SysUtils.StrToIntDef(RQuestions["FormType"].ToString(),0);
                        i = TQuestions.Rows.Count;
                    }
                }
            }
        }
    }
}
