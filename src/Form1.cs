/*
 * Shows the logging projects stored in the SQLite database ZCLOGDAQDB.db, which sits beside the
 * executable, as a checkable tree. It charts the selected loggers' readings and exports them with
 * per-channel statistics to an Excel workbook. Loading a project, by double-click or the View
 * menu, runs clearProjInfo, GetCurrSelectedNodes, a project lookup, GetSubProbeInfo, DrawLines and
 * SetDefaultValueToPanel in that order, and each step fills shared projectInfo fields that the
 * next one reads. Deleting removes the CollData and Logger rows of each checked logger and
 * rebuilds the tree. Export turns the active chart series into channel strings,
 * GetDataLoggerNameAndValue fills the DataSet1 tables, and button1_Click writes them to two NPOI
 * sheets.
 */
namespace WirelessRpt
{
    using Steema.TeeChart;
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

    /// <summary>
    /// All selection and report state lives in projectInfo and the counter fields, so each handler
    /// relies on earlier steps having run. The texts of tree nodes and chart series titles are
    /// parsed back to recover project names, logger types, serials and channel letters.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Copied into projectInfo.currProjPrinter when SelectProject loads a project.
        /// </summary>
        private string currUserName;
        /// <summary>
        /// Permission names that IsUserHavePerm searches with exact string equality; starts empty.
        /// </summary>
        private List<string> userPermSet;
        /// <summary>
        /// Permission name constants of the kind IsUserHavePerm looks up in userPermSet.
        /// </summary>
        private const string DELPROJECT = "数据分析--删除数据";
        private const string EXREPORT = "数据分析--导出报表";
        /// <summary>
        /// Typed DataSet whose LoggerName, LoggerValue, DataAnalysisTable and AllParamTable tables
        /// are rebuilt by GetDataLoggerNameAndValue on every export and read back into the workbook
        /// by button1_Click.
        /// </summary>
        private DataSet1 Ds;
        /// <summary>
        /// Slots for up to six vertical time cursors and two horizontal cursors on each vertical
        /// axis, each with its annotation. Form1_Load sizes them, clearProjInfo removes any filled
        /// slot from the chart and nulls it, and the zoom handlers switch the annotations on and
        /// off.
        /// </summary>
        private Steema.TeeChart.Tools.Annotation[] YTempHorizon_annotations;
        private Steema.TeeChart.Tools.Annotation[] YRightHorizon_annotations;
        private Steema.TeeChart.Tools.Annotation[] XVertical_annotations;
        private Steema.TeeChart.Tools.CursorTool[] YTempHorizon_CursorTool;
        private Steema.TeeChart.Tools.CursorTool[] YRightHorizon_CursorTool;
        private Steema.TeeChart.Tools.CursorTool[] XVertical_CursorTool;
        /// <summary>
        /// Dashed cursor that follows the mouse over the chart; DrawLines configures it and adds it
        /// to the chart tools.
        /// </summary>
        private Steema.TeeChart.Tools.CursorTool MouseMove_CursorTool;
        private ContextMenuStrip contexMenuStrip;
        private bool bIsDelete;
        /// <summary>
        /// Where the last mouse button went down in the tree. treeView1_MouseUp uses this point,
        /// not the release point, to find the node the menu applies to.
        /// </summary>
        private Point mouseDownPoint;
        /// <summary>
        /// Release position of the last right click, in tree coordinates.
        /// </summary>
        private Point pointRightMenu;
        /// <summary>
        /// Shared state for the loaded project: selection, database fields, sub-probe names,
        /// analysis range and export flags. SelectProject and button1_Click fill it step by step,
        /// and clearProjInfo resets it.
        /// </summary>
        private ProjInfo projectInfo;
        /// <summary>
        /// Total sub-probe count of the selected loggers, summed by GetSubProbeInfo. DrawLines
        /// sizes its lines array with it and draws nothing when it is zero.
        /// </summary>
        private int nNeedLineNum;
        /// <summary>
        /// Counts of T, P and H channels, raised by GetDataLoggerNameAndValue. Only clearProjInfo
        /// sets them back to zero, so they keep growing over repeated exports of the same loaded
        /// project.
        /// </summary>
        private int TLoggerNum;
        private Steema.TeeChart.Tools.CursorTool[] HorizontalCursorTool;
        private Steema.TeeChart.Tools.CursorTool[] VerticalCursorTool;
        /// <summary>
        /// Chart series built by DrawLines, one per channel, in the order the loggers are listed.
        /// </summary>
        private Steema.TeeChart.Styles.Line[] lines;
        /// <summary>
        /// Counts of selected temperature-only, temperature-pressure and other loggers, raised per
        /// logger by GetSubProbeInfo, which uses them to decide whether the legend is shown.
        /// </summary>
        private int currTLoggerNum;
        private int currTPLoggerNum;
        private int currTHLoggerNum;
        private int TPLoggerNum;
        private int THLoggerNum;
        /// <summary>
        /// Written into the LoggerNum column of AllParamTable at export; this class only ever sets
        /// it to 0.
        /// </summary>
        private int allLoggerNum;
        /// <summary>
        /// One-based indexes of the cursor being placed: 1 to 6 select a slot of
        /// XVertical_CursorTool, 1 to 2 a slot of a horizontal array, and 0 means none.
        /// teeChart_Click subtracts 1 before indexing.
        /// </summary>
        private int iCurrentVerticalIndex;
        private int iCurrentHorizontalIndex;
        private int iRightHorizontalIndex;
        private Button SearchButton;
        private TextBox SearchInfoTB;
        private Label label1;
        private TreeView treeView1;
        private TChart tChart1;
        /// <summary>
        /// Series colour palette of 60 entries, indexed by the running series index in DrawLines,
        /// so the n-th line drawn gets Colors[n].
        /// </summary>
        private Color[] Colors;
        private GroupBox groupBox5;
        private CheckBox checkBox4;
        private GroupBox groupBox2;
        private DateTimePicker dateRangeEnd;
        private Button dateRangeSetting;
        private Label label3;
        private Label label4;
        private Label label10;
        private DateTimePicker dateRangeStart;
        private TextBox leftRangeEnd;
        private TextBox leftRangeStart;
        private Label label9;
        private TextBox rightRangeEnd;
        private Label label12;
        private TextBox rightRangeStart;
        private Button rightRangeSetting;
        private Button leftRangeSetting;
        private Label label14;
        private Label label13;
        private Label label17;
        private Label label19;
        private Label label16;
        private Label label21;
        private CheckBox checkBox1;
        private Button button1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the counters, builds the palette and the child controls, then creates the lists
        /// inside projectInfo so that later Clear and Add calls have objects to work on.
        /// </summary>
        public Form1()
        {
            this.TLoggerNum = 0;
            this.TPLoggerNum = 0;
            this.THLoggerNum = 0;
            this.allLoggerNum = 0;
            this.iCurrentVerticalIndex = 0;
            this.iCurrentHorizontalIndex = 0;
            this.iRightHorizontalIndex = 0;
            this.Colors = new Color[] { 
                Color.FromArgb(0xff, 0xff, 0, 0), Color.FromArgb(0xff, 0, 0, 0), Color.FromArgb(0xff, 0, 0, 0xff), Color.FromArgb(0xff, 160, 0x52, 0x2d), Color.FromArgb(0xff, 0, 0xff, 0), Color.FromArgb(0xff, 0, 0xff, 0xff), Color.FromArgb(0xff, 0x5e, 0x26, 0x12), Color.FromArgb(0xff, 0xff, 0x45, 0), Color.FromArgb(0xff, 50, 0xcd, 50), Color.FromArgb(0xff, 0xf4, 0xa4, 0x60), 
                Color.FromArgb(0xff, 0xff, 0xff, 0), Color.FromArgb(0xff, 0x2e, 0x86, 0x57), Color.FromArgb(0xff, 0x8b, 0x45, 0x13), Color.FromArgb(0xff, 0xff, 0, 0xff), Color.FromArgb(0xff, 0xff, 0xd7, 0), Color.FromArgb(0xff, 0x80, 0x2a, 0x2a), Color.FromArgb(0xff, 210, 0x69, 30), Color.FromArgb(0xff, 240, 230, 140), Color.FromArgb(0xff, 0xbc, 0x8f, 0x8f), Color.FromArgb(0xff, 0x73, 0x4a, 0x12), 
                Color.FromArgb(0xff, 160, 0x20, 240), Color.FromArgb(0xff, 160, 0x66, 0xd3), Color.FromArgb(0xff, 0x99, 0x33, 250), Color.FromArgb(0xff, 0, 0xff, 0x7f), Color.FromArgb(0xff, 0xb2, 0x22, 0x22), Color.FromArgb(0xff, 0x6b, 0x8e, 0x23), Color.FromArgb(0xff, 0xff, 0x7d, 0x40), Color.FromArgb(0xff, 0x19, 0x19, 0x70), Color.FromArgb(0xff, 0x3d, 0x59, 0xab), Color.FromArgb(0xff, 0x1e, 0x90, 0xff), 
                Color.FromArgb(0xff, 11, 0x17, 70), Color.FromArgb(0xff, 3, 0xa8, 0x9e), Color.FromArgb(0xff, 0xda, 0x70, 0xd6), Color.FromArgb(0xff, 0xdd, 160, 0xdd), Color.FromArgb(0xff, 0xff, 0xde, 0xad), Color.FromArgb(0xff, 0x29, 0x24, 0x21), Color.FromArgb(0xff, 0xff, 0x7f, 80), Color.FromArgb(0xff, 0x33, 0xa1, 0xc9), Color.FromArgb(0xff, 0, 0xc7, 140), Color.FromArgb(0xff, 0xb0, 0xe0, 230), 
                Color.FromArgb(0xff, 0x41, 0x69, 0xe1), Color.FromArgb(0xff, 0x6a, 90, 0xe1), Color.FromArgb(0xff, 0x87, 0xce, 0xeb), Color.FromArgb(0xff, 0x9c, 0x66, 0x1f), Color.FromArgb(0xff, 250, 0x80, 0x72), Color.FromArgb(0xff, 160, 0x52, 0x2d), Color.FromArgb(0xff, 0xeb, 0x8e, 0x55), Color.FromArgb(0xff, 0x30, 0x80, 20), Color.FromArgb(0xff, 0xff, 0xc0, 0xcb), Color.FromArgb(0xff, 0x38, 0x5e, 15), 
                Color.FromArgb(0xff, 8, 0x2e, 0x54), Color.FromArgb(0xff, 0x7f, 0xff, 0xd4), Color.FromArgb(0xff, 0xb0, 0x30, 0x60), Color.FromArgb(0xff, 0x7f, 0xff, 0), Color.FromArgb(0xff, 0x3d, 0x91, 0x40), Color.FromArgb(0xff, 0, 0xc9, 0x57), Color.FromArgb(0xff, 0xff, 0x63, 0x47), Color.FromArgb(0xff, 0xed, 0x91, 0x21), Color.FromArgb(0xff, 0xda, 0xa5, 0x69), Color.FromArgb(0xff, 0xe3, 0xcf, 0x57)
             };
            // components stays null, so Dispose has nothing of its own to dispose.
            this.components = null;
            // The controls must exist before anything below or in Form1_Load touches them.
            this.InitializeComponent();
            this.Ds = new DataSet1();
            this.projectInfo.currSelectProject = null;
            this.projectInfo.currSelectLoggers = new List<string>();
            this.projectInfo.currSelectLoggerChanel = new List<string>();
            // SerialAndSubProbeUnit is not created here, which is why clearProjInfo checks it for
            // null before clearing it.
            this.projectInfo.SerialAndSubProbeName = new Dictionary<string, List<string>>();
            this.projectInfo.loggerInfo = new List<LoggerInfo>();
            this.userPermSet = new List<string>();
            this.contexMenuStrip = new ContextMenuStrip();
            // Both items share one handler, which tells them apart by Text, so a caption change
            // here needs the same change in the case labels of ToolStripItemClick.
            this.contexMenuStrip.Items.Add("查看(View)", null, new EventHandler(this.ToolStripItemClick));
            this.contexMenuStrip.Items.Add("删除(Delete)", null, new EventHandler(this.ToolStripItemClick));
        }

        /// <summary>
        /// Sets the chart's appearance, sizes the cursor and annotation arrays, then resets the
        /// project state.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.tChart1.Header.Text = "Project Name";
            this.tChart1.Header.Font.Size = 18;
            this.tChart1.Aspect.View3D = false;
            // Bottom axis values are dates; their labels show the time to the minute and are
            // turned 90 degrees.
            this.tChart1.Axes.Bottom.Labels.DateTimeFormat = "yyyy-MM-dd HH:mm";
            this.tChart1.Axes.Bottom.Labels.MultiLine = false;
            this.tChart1.Axes.Bottom.Labels.Angle = 90;
            this.tChart1.Axes.Bottom.Labels.Style = AxisLabelStyle.Auto;
            this.tChart1.Axes.Bottom.Increment = 1.0;
            this.tChart1.Axes.Bottom.Title.Caption = "PickTime";
            this.tChart1.Axes.Left.Title.Caption = "（Temperature ℃）";
            this.tChart1.Legend.Visible = true;
            this.tChart1.Legend.ColumnWidthAuto = true;
            this.tChart1.Panel.Brush.Gradient.Visible = false;
            this.tChart1.BackColor = Color.White;
            this.tChart1.Walls.Visible = false;
            // Sizes 6 and 2 match the loop bounds in clearProjInfo and the zoom handlers and the
            // index limits in teeChart_Click.
            this.XVertical_CursorTool = new Steema.TeeChart.Tools.CursorTool[6];
            this.XVertical_annotations = new Steema.TeeChart.Tools.Annotation[6];
            this.YTempHorizon_CursorTool = new Steema.TeeChart.Tools.CursorTool[2];
            this.YTempHorizon_annotations = new Steema.TeeChart.Tools.Annotation[2];
            this.YRightHorizon_CursorTool = new Steema.TeeChart.Tools.CursorTool[2];
            this.YRightHorizon_annotations = new Steema.TeeChart.Tools.Annotation[2];
            this.MouseMove_CursorTool = new Steema.TeeChart.Tools.CursorTool();
            this.VerticalCursorTool = new Steema.TeeChart.Tools.CursorTool[6];
            this.HorizontalCursorTool = new Steema.TeeChart.Tools.CursorTool[2];
            // Must come after the arrays above are created, because clearProjInfo loops over them
            // by index and would fail on null arrays.
            this.clearProjInfo();
        }

        /// <summary>
        /// Dispatches a context-menu click by the item caption. Both cursor indexes go back to 0
        /// first, so no cursor is treated as being placed. A caption that matches no case does
        /// nothing.
        /// </summary>
        private void ToolStripItemClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            this.iCurrentHorizontalIndex = 0;
            this.iCurrentVerticalIndex = 0;
            switch (item.Text)
            {
                case "查看(View)":
                    this.SelectProject(sender, e);
                    break;

                case "删除(Delete)":
                    this.DelUserProject(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Deletes the data of every checked logger of the single checked project, then reloads the
        /// whole tree. Exactly one project must be checked, and it must be the project of the
        /// right-clicked node, whether that node is the project or one of its loggers. Returns
        /// false when these checks fail, and true after deleting or when the project name is not
        /// found.
        /// </summary>
        private bool DelUserProject(object sender, EventArgs e)
        {
            if (!this.GetCurrSelectedNodes())
            {
                // The same message covers both no project checked and several projects checked.
                MessageBox.Show("You can choose only one project!");
                return false;
            }
            TreeNode selectedNode = this.treeView1.SelectedNode;
            TreeNode parent = null;
            if (selectedNode == null)
            {
                return false;
            }
            if (selectedNode.Parent != null)
            {
                parent = selectedNode.Parent;
            }
            // Connection string for the database beside the executable; every query in this class
            // builds the same one.
            string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
            SQLiteConnection connection = new SQLiteConnection(str);
            connection.Open();
            // Takes the project name back out of the node text by skipping 11 characters: the
            // short date and the space that SelectAllProjectIntoTreeview puts in front of the
            // name.
            string projName = this.projectInfo.currSelectProject.Substring(11, this.projectInfo.currSelectProject.Length - 11);
            string commandText = "select * from CollProject where  ProjName = @ProjName";
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(commandText, connection);
            adapter.SelectCommand.Parameters.AddWithValue("@ProjName", projName);
            DataTable table = new DataTable();
            adapter.Fill(table);
            connection.Close();
            // A project name not found in CollProject shows a message and returns true with
            // nothing deleted.
            if (table.Rows.Count <= 0)
            {
                MessageBox.Show("未查到此项目信息！");
                return true;
            }
            // Only ProjID is taken from the row; DelRecord uses currSeleProjID, not the name, to
            // pick the rows it deletes.
            this.projectInfo.currSeleProjID = int.Parse(table.Rows[0]["ProjID"].ToString());
            // The right-clicked node is a logger node, so its parent must be the checked project.
            if (parent != null)
            {
                if (this.projectInfo.currSelectProject != parent.Text)
                {
                    MessageBox.Show("当前右击选择的项目名称与通过复选框得出的项目名称不符！");
                    return false;
                }
                foreach (string str5 in this.projectInfo.currSelectLoggers)
                {
                    // Second space-separated token of the project node text; DelRecord only checks
                    // that it is not empty. A logger node text such as "ZC02TS S1" splits into the
                    // serial "S1".
                    string str6 = this.projectInfo.currSelectProject.Split(new char[] { ' ' })[1];
                    string loggerSerial = str5.Split(new char[] { ' ' })[1];
                    this.DelRecord(str6, loggerSerial);
                }
                // Rebuilds the tree with no search text, which lists every project.
                this.SelectAllProjectIntoTreeview("");
            }
            // The right-clicked node is the project node itself.
            if ((parent == null) && (selectedNode != null))
            {
                if (this.projectInfo.currSelectProject != selectedNode.Text)
                {
                    MessageBox.Show("当前右击选择的项目名称与通过复选框得出的项目名称不符！");
                    return false;
                }
                foreach (string str7 in this.projectInfo.currSelectLoggers)
                {
                    string str8 = this.projectInfo.currSelectProject.Split(new char[] { ' ' })[1];
                    string str9 = str7.Split(new char[] { ' ' })[1];
                    this.DelRecord(str8, str9);
                }
                this.SelectAllProjectIntoTreeview("");
            }
            return true;
        }

        /// <summary>
        /// Finds the project the checkboxes select. A top-level node counts when it is checked or
        /// has any checked child, and its checked children become the logger list. Returns false
        /// unless exactly one project counts, including when none does, and on false
        /// currSelectProject stays null and the logger list stays empty. Example: project A with
        /// one checked logger plus project B checked gives two candidates and false.
        /// </summary>
        private bool GetCurrSelectedNodes()
        {
            this.projectInfo.currSelectSterName = null;
            this.projectInfo.currSelectProject = null;
            this.projectInfo.currSelectLoggers.Clear();
            List<ProjInfo> list = new List<ProjInfo>();
            foreach (TreeNode node in this.treeView1.Nodes)
            {
                ProjInfo item = new ProjInfo
                {
                    currSelectLoggers = new List<string>()
                };
                // Checking a project node with the mouse also checks its children through
                // treeView1_AfterCheck, so a checked project normally brings all its loggers
                // along.
                item.currSelectProject = node.Text;
                bool flag = false;
                if (node.Checked)
                {
                    flag = true;
                }
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode node2 in node.Nodes)
                    {
                        if (node2.Checked)
                        {
                            item.currSelectLoggers.Add(node2.Text);
                            flag = true;
                        }
                    }
                }
                if (flag)
                {
                    list.Add(item);
                }
            }
            if (list.Count != 1)
            {
                return false;
            }
            this.projectInfo.currSelectProject = list[0].currSelectProject;
            foreach (string str in list[0].currSelectLoggers)
            {
                this.projectInfo.currSelectLoggers.Add(str);
            }
            return true;
        }

        /// <summary>
        /// Returns projectInfo, the logger counters and the export controls to the no-project
        /// state, clears every chart series and removes each placed cursor and annotation from the
        /// chart. Form1_Load and the start of each SelectProject call it, so the counters that
        /// GetSubProbeInfo raises start from zero.
        /// </summary>
        private void clearProjInfo()
        {
            this.projectInfo.compName = null;
            this.projectInfo.currAdoptStand = null;
            this.projectInfo.currProjLeader = null;
            this.projectInfo.currProjName = null;
            this.projectInfo.currProjNote = null;
            // The lists are cleared in place, not replaced, so the objects created in the
            // constructor stay in use.
            this.projectInfo.currSelectLoggers.Clear();
            this.projectInfo.loggerInfo.Clear();
            this.projectInfo.currSelectProject = null;
            this.projectInfo.currSelectSterName = null;
            this.projectInfo.currSeleProjID = 0;
            this.projectInfo.currSterID = 0;
            this.projectInfo.DistMapName = null;
            this.projectInfo.isWireMon = 0;
            this.projectInfo.RptAxisNum = 0;
            this.projectInfo.RptLeftAxisName = null;
            this.projectInfo.RptRightAxisName = null;
            // The unit dictionary is first assigned by GetSubProbeInfo, so it can be null on the
            // first call.
            if (this.projectInfo.SerialAndSubProbeName != null)
            {
                this.projectInfo.SerialAndSubProbeName.Clear();
            }
            if (this.projectInfo.SerialAndSubProbeUnit != null)
            {
                this.projectInfo.SerialAndSubProbeUnit.Clear();
            }
            this.projectInfo.sterInfo.collInterval = 0;
            this.projectInfo.sterInfo.collTime = 0;
            this.projectInfo.sterInfo.devID = 0;
            this.projectInfo.sterInfo.F_Flag = 0;
            this.projectInfo.sterInfo.F_ST = 0f;
            this.projectInfo.sterInfo.F_T0 = 0f;
            this.projectInfo.sterInfo.F_Z = 0f;
            this.projectInfo.sterInfo.MKT_Flag = 0;
            this.projectInfo.sterInfo.MKT_H = 0f;
            this.projectInfo.sterInfo.MKT_R = 0f;
            this.projectInfo.sterInfo.PU_Flag = 0;
            this.projectInfo.sterInfo.PU_ST = 0f;
            this.projectInfo.sterInfo.PU_T0 = 0f;
            this.projectInfo.sterInfo.PU_Z = 0f;
            this.projectInfo.sterInfo.sterID = 0;
            this.projectInfo.sterInfo.sterName = null;
            this.projectInfo.isChooseFAnalysis = false;
            this.projectInfo.isChoosePUAnalysis = false;
            this.projectInfo.isChooseMKTAnalysis = false;
            this.projectInfo.isChooseFluctuationAnalysis = false;
            this.projectInfo.isChooseUniformityAnalysis = false;
            this.projectInfo.verificationBasisF = false;
            this.projectInfo.verificationBasisPU = false;
            this.projectInfo.verificationBasisMKT = false;
            this.projectInfo.verificationBasisFluctuation = false;
            this.projectInfo.fluctuationValue = 0f;
            this.projectInfo.verificationBasisUniformity = false;
            this.projectInfo.uniformityValue = 0f;
            this.projectInfo.ElecSignAudPath = null;
            this.projectInfo.ElecSignVerPath = null;
            this.currTLoggerNum = 0;
            this.currTPLoggerNum = 0;
            this.currTHLoggerNum = 0;
            this.TLoggerNum = 0;
            this.TPLoggerNum = 0;
            this.THLoggerNum = 0;
            // Export stays disabled until SetDefaultValueToPanel enables it after a successful
            // load.
            this.button1.Enabled = false;
            this.checkBox1.Enabled = false;
            this.checkBox4.Enabled = false;
            // Clearing the series does not touch the tools, so the cursor tools and annotations
            // are removed one by one below.
            this.tChart1.Series.Clear();
            for (int i = 0; i < 6; i++)
            {
                // Each filled slot is removed from the chart's tool list and then nulled, so
                // teeChart_Click and the zoom handlers see it as empty.
                if (this.XVertical_CursorTool[i] != null)
                {
                    this.tChart1.Tools.Remove(this.XVertical_CursorTool[i]);
                    this.XVertical_CursorTool[i] = null;
                }
                if (this.XVertical_annotations[i] != null)
                {
                    this.tChart1.Tools.Remove(this.XVertical_annotations[i]);
                    this.XVertical_annotations[i] = null;
                }
            }
            for (int j = 0; j < 2; j++)
            {
                if (this.YTempHorizon_CursorTool[j] != null)
                {
                    this.tChart1.Tools.Remove(this.YTempHorizon_CursorTool[j]);
                    this.YTempHorizon_CursorTool[j] = null;
                }
                if (this.YTempHorizon_annotations[j] != null)
                {
                    this.tChart1.Tools.Remove(this.YTempHorizon_annotations[j]);
                    this.YTempHorizon_annotations[j] = null;
                }
            }
            for (int k = 0; k < 2; k++)
            {
                if (this.YRightHorizon_CursorTool[k] != null)
                {
                    this.tChart1.Tools.Remove(this.YRightHorizon_CursorTool[k]);
                    this.YRightHorizon_CursorTool[k] = null;
                }
                if (this.YRightHorizon_annotations[k] != null)
                {
                    this.tChart1.Tools.Remove(this.YRightHorizon_annotations[k]);
                    this.YRightHorizon_annotations[k] = null;
                }
            }
        }

        /// <summary>
        /// Loads the single checked project. It checks the selection against the clicked node,
        /// reads the project's CollProject row and the company name, and finds the time of its last
        /// reading. When a reading exists it reads the logger information, draws the lines and
        /// fills the range panel. Each failure shows a message and leaves the chart as
        /// clearProjInfo left it.
        /// </summary>
        private void SelectProject(object sender, EventArgs e)
        {
            this.clearProjInfo();
            if (!this.GetCurrSelectedNodes())
            {
                MessageBox.Show("You can choose only one project!");
            }
            else
            {
                TreeNode selectedNode = this.treeView1.SelectedNode;
                // For the View menu, treeView1_MouseUp has already made the right-clicked node the
                // selected one.
                TreeNode parent = selectedNode.Parent;
                if ((parent != null) && (this.projectInfo.currSelectProject != parent.Text))
                {
                    MessageBox.Show("The project name currently selected by right-clicking does not match the project name obtained through the check box！");
                    return;
                }
                if ((parent == null) && (selectedNode != null) && (this.projectInfo.currSelectProject != selectedNode.Text))
                {
                    MessageBox.Show("The project name currently selected by right-clicking does not match the project name obtained through the check box！");
                    return;
                }
                string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
                // The connection is never opened here. SQLiteDataAdapter.Fill opens a closed
                // connection for its query and closes it again afterwards, which is also why the
                // later query still runs after the Close below.
                SQLiteConnection connection = new SQLiteConnection(str);
                string projName = this.projectInfo.currSelectProject.Substring(11, this.projectInfo.currSelectProject.Length - 11);
                string commandText = "select * from CollProject where  ProjName = @ProjName ";
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(commandText, connection);
                adapter.SelectCommand.Parameters.AddWithValue("@ProjName", projName);
                DataTable table = new DataTable();
                adapter.Fill(table);
                if (table.Rows.Count <= 0)
                {
                    MessageBox.Show("No information for this project!");
                }
                else
                {
                    // Copies the project row into projectInfo. tempLen, humiLen and pressLen
                    // choose how many decimals temperature, humidity and pressure get at export; 0
                    // to 2, 0 to 3 and 0 to 4 decimals are handled.
                    this.projectInfo.currProjPrinter = this.currUserName;
                    this.projectInfo.currSeleProjID = int.Parse(table.Rows[0]["ProjID"].ToString());
                    this.projectInfo.currProjName = projName;
                    this.projectInfo.currProjStartDate = DateTime.Parse(table.Rows[0]["ProjDate"].ToString());
                    this.projectInfo.RptAxisNum = int.Parse(table.Rows[0]["RptAxisNum"].ToString());
                    this.projectInfo.RptLeftAxisName = table.Rows[0]["RptLeftAxisName"].ToString();
                    this.projectInfo.RptRightAxisName = table.Rows[0]["RptRightAxisName"].ToString();
                    this.projectInfo.currProjPreUnit = table.Rows[0]["PressUnit"].ToString();
                    this.projectInfo.collInterval = int.Parse(table.Rows[0]["CollInterval"].ToString());
                    this.projectInfo.tempLen = int.Parse(table.Rows[0]["tempLen"].ToString());
                    this.projectInfo.humiLen = int.Parse(table.Rows[0]["humiLen"].ToString());
                    this.projectInfo.pressLen = int.Parse(table.Rows[0]["pressLen"].ToString());
                    string compCommandText = "select CompName from SystemPara";
                    SQLiteDataAdapter adapter2 = new SQLiteDataAdapter(compCommandText, connection);
                    DataTable table2 = new DataTable();
                    adapter2.Fill(table2);
                    if (table2.Rows.Count <= 0)
                    {
                        MessageBox.Show("未查到公司信息！");
                    }
                    else
                    {
                        this.projectInfo.compName = table2.Rows[0]["CompName"].ToString();
                        connection.Close();
                        // Newest CollTime of the project: descending order with LIMIT 1 returns
                        // the last reading, which becomes currProjEndDate. No row means no
                        // readings, and nothing is drawn.
                        commandText = "select  CollTime from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + "  order by CollTime desc  LIMIT 1";
                        SQLiteDataAdapter adapter3 = new SQLiteDataAdapter(commandText, connection);
                        DataTable table3 = new DataTable();
                        adapter3.Fill(table3);
                        if (table3.Rows.Count > 0)
                        {
                            this.projectInfo.currProjEndDate = DateTime.Parse(table3.Rows[0][0].ToString());
                            // The order matters. GetSubProbeInfo sets nNeedLineNum, which
                            // DrawLines needs to size its array, and SetDefaultValueToPanel reads
                            // the axis extents that DrawLines sets.
                            this.GetSubProbeInfo();
                            this.DrawLines();
                            this.SetDefaultValueToPanel();
                        }
                        else
                        {
                            MessageBox.Show("The project has not been finished!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one line series per channel of each selected logger and fits the axes to the data.
        /// Each logger's readings come from one query ordered by CollTime. SubProbeValue1 becomes
        /// the series "serial-T" on the left axis; for TPS and THS loggers SubProbeValue2 becomes
        /// "serial-P" or "serial-H" on the right axis. button1_Click and tChart1_ClickLegend later
        /// split these titles at '-' to recover the serial and channel.
        /// </summary>
        private void DrawLines()
        {
            // In two-axis mode the right caption is pressure when any selected logger is of type
            // ZC02TPS or ZC01TPS, in bar if PressUnit is "bar" and kPa otherwise. In every other
            // case it is humidity.
            if (this.projectInfo.RptAxisNum == 2)
            {
                bool hasPressureLogger = false;
                string text;
                foreach (string logger in this.projectInfo.currSelectLoggers)
                {
                    string loggerType = logger.Split(new char[] { ' ' })[0];
                    if ((loggerType == "ZC02TPS") || (loggerType == "ZC01TPS"))
                    {
                        hasPressureLogger = true;
                    }
                }
                if (hasPressureLogger)
                {
                    if (this.projectInfo.currProjPreUnit == "bar")
                    {
                        text = "（Pressure bar）";
                    }
                    else
                    {
                        text = "（Pressure kPa）";
                    }
                }
                else
                {
                    text = "（Humidity %RH）";
                }
                this.tChart1.Axes.Right.Title.Caption = text;
            }
            // nNeedLineNum is 0 when no selected logger had exactly one Logger row in
            // GetSubProbeInfo.
            if (this.nNeedLineNum <= 0)
            {
                MessageBox.Show("No axis found!");
            }
            else
            {
                // index counts series across all loggers; for example, a TS logger followed by a
                // THS logger fills slots 0, 1 and 2.
                this.lines = new Steema.TeeChart.Styles.Line[this.nNeedLineNum];
                string str6 = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
                SQLiteConnection connection = new SQLiteConnection(str6);
                int index = 0;
                foreach (string str7 in this.projectInfo.currSelectLoggers)
                {
                    string commandText;
                    string[] strArray = str7.Split(new char[] { ' ' });
                    // Temperature-only loggers read one value column; every other type reads both
                    // columns.
                    if ((strArray[0] == "ZC02TS") || (strArray[0] == "ZC01TS"))
                    {
                        commandText = "select CollTime, SubProbeValue1 from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial order by CollTime asc";
                    }
                    else
                    {
                        commandText = "select CollTime, SubProbeValue1, SubProbeValue2 from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial order by CollTime asc";
                    }
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(commandText, connection);
                    adapter.SelectCommand.Parameters.AddWithValue("@LogSerial", strArray[1]);
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    this.lines[index] = new Steema.TeeChart.Styles.Line(this.tChart1.Chart);
                    this.lines[index].Title = strArray[1] + "-T";
                    // The colour follows the series index, so the n-th series of the chart gets
                    // Colors[n] from the 60-entry palette.
                    this.lines[index].Color = this.Colors[index];
                    this.lines[index].DataSource = table;
                    this.lines[index].LinePen.Width = 2;
                    this.lines[index].XValues.DataMember = "CollTime";
                    this.lines[index].YValues.DataMember = "SubProbeValue1";
                    this.lines[index].LabelMember = "CollTime";
                    this.tChart1.Series.Add(this.lines[index]);
                    index++;
                    // The second channel shares the same DataTable, bound to SubProbeValue2 and
                    // drawn against the right axis.
                    if ((strArray[0] == "ZC02TPS") || (strArray[0] == "ZC01TPS"))
                    {
                        this.lines[index] = new Steema.TeeChart.Styles.Line();
                        this.lines[index].Title = strArray[1] + "-P";
                        this.lines[index].Color = this.Colors[index];
                        this.lines[index].DataSource = table;
                        this.lines[index].XValues.DataMember = "CollTime";
                        this.lines[index].YValues.DataMember = "SubProbeValue2";
                        this.lines[index].LinePen.Width = 2;
                        this.lines[index].LabelMember = "CollTime";
                        this.lines[index].CustomVertAxis = this.tChart1.Axes.Right;
                        this.tChart1.Series.Add(this.lines[index]);
                        index++;
                    }
                    else if ((strArray[0] == "ZC02THS") || (strArray[0] == "ZC01THS"))
                    {
                        this.lines[index] = new Steema.TeeChart.Styles.Line();
                        this.lines[index].Title = strArray[1] + "-H";
                        this.lines[index].Color = this.Colors[index];
                        this.lines[index].DataSource = table;
                        this.lines[index].XValues.DataMember = "CollTime";
                        this.lines[index].YValues.DataMember = "SubProbeValue2";
                        this.lines[index].LabelMember = "CollTime";
                        this.lines[index].LinePen.Width = 2;
                        this.lines[index].CustomVertAxis = this.tChart1.Axes.Right;
                        this.tChart1.Series.Add(this.lines[index]);
                        index++;
                    }
                }
                // Fill has already closed the connection after each query, so the connection ends
                // closed either way.
                connection.Close();

                // Pins each axis to the current extents of its data. In two-axis mode, left values
                // from 20.5 to 30.2 give a left axis of 20.5 to 30.21. Bottom extents are OLE
                // Automation dates, turned back into DateTime for SetMinMax.
                if (this.projectInfo.RptAxisNum == 2)
                {
                    this.tChart1.Axes.Left.SetMinMax(this.tChart1.Axes.Left.MinYValue, this.tChart1.Axes.Left.MaxYValue + 0.01);
                    this.tChart1.Axes.Right.SetMinMax(this.tChart1.Axes.Right.MinYValue, this.tChart1.Axes.Right.MaxYValue);
                    this.tChart1.Axes.Bottom.SetMinMax(DateTime.FromOADate(this.tChart1.Axes.Bottom.MinXValue), DateTime.FromOADate(this.tChart1.Axes.Bottom.MaxXValue));
                }
                else if (this.projectInfo.RptAxisNum == 1)
                {
                    this.tChart1.Axes.Left.SetMinMax(this.tChart1.Axes.Left.MinYValue, this.tChart1.Axes.Left.MaxYValue);
                    this.tChart1.Axes.Bottom.SetMinMax(DateTime.FromOADate(this.tChart1.Axes.Bottom.MinXValue), DateTime.FromOADate(this.tChart1.Axes.Bottom.MaxXValue));
                }
                this.MouseMove_CursorTool.Pen.Style = DashStyle.Dash;
                this.MouseMove_CursorTool.Pen.DashCap = DashCap.Round;
                // The tool is added to the chart each time lines are drawn.
                this.tChart1.Tools.Add(this.MouseMove_CursorTool);
                this.MouseMove_CursorTool.XValue = 0.0;
                this.MouseMove_CursorTool.YValue = 0.0;
                this.MouseMove_CursorTool.FollowMouse = true;
                this.MouseMove_CursorTool.Active = true;
            }
        }

        /// <summary>
        /// Reads the Logger row of each selected logger in the current project, counts loggers by
        /// type, adds their sub-probe counts into nNeedLineNum and collects each serial's sub-probe
        /// names and units. A logger without exactly one matching row is counted by type but
        /// skipped for everything else. The results replace SerialAndSubProbeName and
        /// SerialAndSubProbeUnit and are appended to loggerInfo.
        /// </summary>
        private void GetSubProbeInfo()
        {
            this.nNeedLineNum = 0;
            string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
            SQLiteConnection connection = new SQLiteConnection(str);
            Dictionary<string, List<string>> serialAndSubProbeName = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> serialAndSubProbeUnit = new Dictionary<string, List<string>>();
            int currSeleProjID = this.projectInfo.currSeleProjID;
            string commandText = null;
            foreach (string logger in this.projectInfo.currSelectLoggers)
            {
                // A logger entry is the tree node text "type serial", so token 0 is the type and
                // token 1 the serial.
                string loggerType = logger.Split(new char[] { ' ' })[0];
                string loggerSerial = logger.Split(new char[] { ' ' })[1];
                if ((loggerType == "ZC02TS") || (loggerType == "ZC01TS"))
                {
                    this.currTLoggerNum++;
                }
                else if ((loggerType == "ZC02TPS") || (loggerType == "ZC01TPS"))
                {
                    this.currTPLoggerNum++;
                }
                else
                {
                    this.currTHLoggerNum++;
                }
                commandText = "select * from Logger where ProjID = " + currSeleProjID.ToString() + " and LogSerial = @LogSerial order by LogSerial asc";
                DataTable table = new DataTable();
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(commandText, connection);
                adapter.SelectCommand.Parameters.AddWithValue("@LogSerial", loggerSerial);
                adapter.Fill(table);
                if (table.Rows.Count != 1)
                {
                    continue;
                }
                int subProbeNum = int.Parse(table.Rows[0]["SubProbeNum"].ToString());
                this.nNeedLineNum += subProbeNum;
                // Logger columns 0, 1, 3, 4, 5 and 7 are read by position into the LoggerInfo
                // properties; CollInterval comes from the project row, not the Logger row.
                this.projectInfo.loggerInfo.Add(new LoggerInfo { LoggerType = table.Rows[0][0].ToString(), LoggerSerial = table.Rows[0][1].ToString(), CollStartTime = table.Rows[0][3].ToString(), CollEndTime = table.Rows[0][4].ToString(), CollInterval = this.projectInfo.collInterval, CalibDate = table.Rows[0][5].ToString(), SubProbeNum = int.Parse(table.Rows[0][7].ToString()) });
                List<string> subProbeNames = new List<string>();
                List<string> subProbeUnits = new List<string>();
                // Sub-probe columns are numbered from 1, so a count of 2 reads SubProbeName1,
                // SubProbeName2 and the two matching unit columns.
                for (int i = 0; i < subProbeNum; i++)
                {
                    string nameColumn = "SubProbeName" + (i + 1).ToString();
                    string unitColumn = "SubProbeUnit" + (i + 1).ToString();
                    subProbeNames.Add(table.Rows[0][nameColumn].ToString());
                    subProbeUnits.Add(table.Rows[0][unitColumn].ToString());
                }
                // Dictionary.Add throws ArgumentException if the same serial appears twice in the
                // selection.
                serialAndSubProbeName.Add(loggerSerial, subProbeNames);
                serialAndSubProbeUnit.Add(loggerSerial, subProbeUnits);
            }
            // The legend is hidden only when the selection is a single temperature-only logger,
            // which draws one series.
            if ((this.currTLoggerNum == 1) && (this.currTHLoggerNum == 0) && (this.currTPLoggerNum == 0))
            {
                this.tChart1.Legend.Visible = false;
            }
            else
            {
                this.tChart1.Legend.Visible = true;
            }
            this.tChart1.Header.Text = this.projectInfo.currSelectProject;
            this.projectInfo.SerialAndSubProbeName = serialAndSubProbeName;
            this.projectInfo.SerialAndSubProbeUnit = serialAndSubProbeUnit;
            connection.Close();
        }

        /// <summary>
        /// Deletes one logger's readings and its Logger row from the current project
        /// (currSeleProjID), then also deletes the CollProject row when the project has no Logger
        /// rows left. projName is only checked for being non-empty after trimming and takes no part
        /// in the queries. Returns false for an empty name or serial, without touching the
        /// database; otherwise returns true.
        /// </summary>
        private bool DelRecord(string projName, string loggerSerial)
        {
            projName = projName.Trim();
            loggerSerial = loggerSerial.Trim();
            if (((projName.Length == 0) || (projName == null)) || ((loggerSerial.Length == 0) || (loggerSerial == null)))
            {
                return false;
            }
            string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
            SQLiteConnection connection = new SQLiteConnection(str);
            connection.Open();
            string commandText = "delete from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial";
            string str4 = "delete from Logger where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial";
            SQLiteCommand command = new SQLiteCommand(commandText, connection);
            SQLiteCommand command2 = new SQLiteCommand(str4, connection);
            command.Parameters.AddWithValue("@LogSerial", loggerSerial);
            command2.Parameters.AddWithValue("@LogSerial", loggerSerial);
            // Readings go first, then the logger row; the count that follows decides whether the
            // project row goes too.
            command.ExecuteNonQuery();
            command2.ExecuteNonQuery();
            string selectCommandText = "select LogSerial from Logger where ProjID = " + this.projectInfo.currSeleProjID.ToString();
            DataTable table = new DataTable();
            new SQLiteDataAdapter(selectCommandText, connection).Fill(table);
            if (table.Rows.Count == 0)
            {
                string str6 = "delete from CollProject where ProjID = " + this.projectInfo.currSeleProjID.ToString();
                new SQLiteCommand(str6, connection).ExecuteNonQuery();
            }
            connection.Close();
            return true;
        }

        /// <summary>
        /// True when userPermSet holds an entry equal to userPerm. Find returns null when nothing
        /// matches, and a matching empty string also counts as no permission.
        /// </summary>
        private bool IsUserHavePerm(string userPerm)
        {
            string str = null;
            str = this.userPermSet.Find(o => o == userPerm);
            if ((str == null) || (str.Length == 0))
            {
                return false;
            }
            return true;
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembers the press position for treeView1_MouseUp.
            this.mouseDownPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// On a right-button release over a node, selects that node and opens the View/Delete menu
        /// near the cursor. The node is looked up at the press position, so pressing on one node
        /// and releasing elsewhere still targets the pressed node.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeView view = (TreeView)sender;
                this.pointRightMenu = new Point(e.X, e.Y);
                TreeNode nodeAt = this.treeView1.GetNodeAt(this.mouseDownPoint);
                if (nodeAt != null)
                {
                    // View and Delete act on the right-clicked node, so it becomes the selected one.
                    this.treeView1.SelectedNode = nodeAt;
                    // Tree-relative coordinates are shifted by the tree's position on the form,
                    // then converted to screen coordinates for the menu.
                    Point point = base.PointToScreen(new Point(e.X + view.Left, e.Y + view.Top));
                    // The menu is shown first and then moved to the computed point.
                    this.contexMenuStrip.Show();
                    this.contexMenuStrip.Left = point.X;
                    this.contexMenuStrip.Top = point.Y;
                    this.contexMenuStrip.Items[0].Enabled = true;
                    this.contexMenuStrip.Items[1].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking any node loads the checked project, after resetting the cursor indexes
        /// the way the View menu does.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.iCurrentHorizontalIndex = 0;
            this.iCurrentVerticalIndex = 0;
            this.SelectProject(sender, e);
        }

        /// <summary>
        /// Cascades check changes made with the mouse. Checking a node checks all its descendants;
        /// unchecking a node unchecks its descendants and every ancestor. Checking a child does not
        /// check its parent.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse)
            {
                if (e.Node.Checked)
                {
                    this.setChildNodeCheckedState(e.Node, true);
                }
                else
                {
                    this.setChildNodeCheckedState(e.Node, false);
                    if (e.Node.Parent != null)
                    {
                        this.setParentNodeCheckedState(e.Node, false);
                    }
                }
            }
        }

// A recursive method to set the check status of all ancestor nodes
private void setParentNodeCheckedState(TreeNode currNode, bool state)
{
    // Callers must pass a node that has a parent; the recursion stops at the top-level node.
    TreeNode parentNode = currNode.Parent;
    // Setting Checked from code raises AfterCheck with a non-mouse action, which
    // treeView1_AfterCheck ignores, so the cascade does not run again.
    parentNode.Checked = state;

    // If the parent node has a parent - recurse 
    if (currNode.Parent.Parent != null)
    {
        setParentNodeCheckedState(currNode.Parent, state);
    }
}

// A recursive method to set all children node's check status when 
// a given node's check status is changed
private void setChildNodeCheckedState(TreeNode currNode, bool state)
{
    TreeNodeCollection nodes = currNode.Nodes;

    // If the current node has any child nodes - recurse
    if (nodes.Count > 0)
    {
        foreach (TreeNode tn in nodes)
        {
            // Each child is set before its own subtree, depth first.
            tn.Checked = state;

            // recurse if this node has children
            setChildNodeCheckedState(tn, state);
        }
    }
}

        /// <summary>
        /// True only for a non-empty string made of ASCII digits 0 to 9 (bytes 0x30 to 0x39).
        /// Signs, decimal points and spaces fail. A non-ASCII character is encoded as '?' by
        /// ASCIIEncoding and fails too. "0123" passes; "-5" and "" do not.
        /// </summary>
        private bool IsNumeric(string str)
        {
            if ((str == null) || (str.Length == 0))
            {
                return false;
            }
            byte[] bytes = new ASCIIEncoding().GetBytes(str);
            foreach (byte num in bytes)
            {
                if ((num < 0x30) || (num > 0x39))
                {
                    return false;
                }
            }
            return true;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            // Runs the project search with the text box contents; an empty box lists every
            // project.
            string searchInfo = this.SearchInfoTB.Text;
            this.SelectAllProjectIntoTreeview(searchInfo);
        }

        /// <summary>
        /// Rebuilds the tree from CollProject, newest ProjDate first. Each project gets one node
        /// with the text "short date, space, ProjName", and one child per Logger row with the text
        /// "LogType LogSerial"; other methods parse these texts back. A non-empty searchInfo keeps
        /// only names that start with it, through LIKE "text%". Returns false with a message when
        /// nothing matches, leaving the tree empty.
        /// </summary>
        private bool SelectAllProjectIntoTreeview(string searchInfo)
        {
            this.treeView1.Nodes.Clear();
            string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
            SQLiteConnection connection = new SQLiteConnection(str);
            connection.Open();
            string commandText = null;
            if ((searchInfo == null) || (searchInfo == ""))
            {
                commandText = "select *  from CollProject order by ProjDate Desc";
            }
            else
            {
                commandText = "select *  from CollProject where ProjName like @SearchInfo order by ProjDate DESC";
            }
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(commandText, connection);
            // The parameter is added for both queries; only the filtered one refers to it.
            adapter.SelectCommand.Parameters.AddWithValue("@SearchInfo", searchInfo + "%");
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            if (dataTable.Rows.Count <= 0)
            {
                connection.Close();
                MessageBox.Show("No information of this project found!");
                return false;
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                TreeNode child = new TreeNode();
                // Column 3 is read as the project date, and column 0 is used below as ProjID.
                child.Text = DateTime.Parse(dataTable.Rows[i][3].ToString()).ToShortDateString() + " " + dataTable.Rows[i]["ProjName"].ToString();
                this.treeView1.Nodes.Add(child);
                // ProjID is written into the query text, and each project costs one extra query
                // for its loggers.
                commandText = "select LogType, LogSerial from Logger where ProjID = " + dataTable.Rows[i][0].ToString() + " ";
                SQLiteDataAdapter adapter2 = new SQLiteDataAdapter(commandText, connection);
                DataTable table = new DataTable();
                adapter2.Fill(table);
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    TreeNode node2 = new TreeNode();
                    node2.Text = table.Rows[j][0].ToString() + " " + table.Rows[j][1].ToString();
                    child.Nodes.Add(node2);
                }
            }
            connection.Close();
            return true;
        }

        /// <summary>
        /// Sets the visible time range from the two pickers. Equal start and end pass the check;
        /// only a start after the end is refused.
        /// </summary>
        private void dateRangeSetting_Click(object sender, EventArgs e)
        {
            if (this.dateRangeStart.Value > this.dateRangeEnd.Value)
            {
                MessageBox.Show("The range start should below the range end", "Hint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                this.tChart1.Axes.Bottom.SetMinMax(this.dateRangeStart.Value, this.dateRangeEnd.Value);
            }
        }

        /// <summary>
        /// Applies the typed left-axis range. Both boxes must be non-empty, the values are parsed
        /// with double.Parse in the current culture, and a minimum equal to the maximum is
        /// accepted.
        /// </summary>
        private void leftRangeSetting_Click(object sender, EventArgs e)
        {
            double min = 0.0;
            double max = 0.0;
            if (((this.leftRangeStart.Text == null) || (this.leftRangeStart.Text.Length == 0)) || (this.leftRangeEnd.Text == null) || (this.leftRangeEnd.Text.Length == 0))
            {
                MessageBox.Show("Please enter the start value and end value of temperature range!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                min = double.Parse(this.leftRangeStart.Text);
                max = double.Parse(this.leftRangeEnd.Text);
                if (min > max)
                {
                    MessageBox.Show("The range start should below the range end", "Hint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.tChart1.Axes.Left.SetMinMax(min, max);
                }
            }
        }

        /// <summary>
        /// Works like leftRangeSetting_Click, but for the right axis.
        /// </summary>
        private void rightRangeSetting_Click(object sender, EventArgs e)
        {
            double min = 0.0;
            double max = 0.0;
            if (((this.rightRangeStart.Text == null) || (this.rightRangeStart.Text.Length == 0)) || (this.rightRangeEnd.Text == null) || (this.rightRangeEnd.Text.Length == 0))
            {
                MessageBox.Show("Please enter the start value and end value of pressure range", "Hint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                min = double.Parse(this.rightRangeStart.Text);
                max = double.Parse(this.rightRangeEnd.Text);
                if (min > max)
                {
                    MessageBox.Show("The range start should below the range end", "Hint", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.tChart1.Axes.Right.SetMinMax(min, max);
                }
            }
        }

        /// <summary>
        /// Copies the axis extents set by DrawLines into the range controls, stores the time extent
        /// as the report analysis range and sets the right-axis unit labels. The labels change only
        /// in two-axis mode: to bar or kPa when a pressure logger is selected and the project unit
        /// is one of those, to %RH when no pressure logger is selected. A pressure logger with any
        /// other unit leaves the labels unchanged. Then enables the range buttons and export, and
        /// checks the two hidden checkboxes.
        /// </summary>
        private void SetDefaultValueToPanel()
        {
            // Bottom axis values are OLE Automation dates, turned back into DateTime with
            // DateTime.FromOADate.
            this.dateRangeStart.Value = DateTime.FromOADate(this.tChart1.Axes.Bottom.MinXValue);
            this.dateRangeEnd.Value = DateTime.FromOADate(this.tChart1.Axes.Bottom.MaxXValue);
            this.leftRangeStart.Text = this.tChart1.Axes.Left.MinYValue.ToString();
            this.leftRangeEnd.Text = this.tChart1.Axes.Left.MaxYValue.ToString();
            if (this.projectInfo.RptAxisNum > 1)
            {
                this.rightRangeStart.Text = this.tChart1.Axes.Right.MinYValue.ToString();
                this.rightRangeEnd.Text = this.tChart1.Axes.Right.MaxYValue.ToString();
                bool hasPressureLogger = false;
                foreach (string logger in this.projectInfo.currSelectLoggers)
                {
                    string loggerType = logger.Split(new char[] { ' ' })[0];
                    if ((loggerType == "ZC02TPS") || (loggerType == "ZC01TPS"))
                    {
                        hasPressureLogger = true;
                    }
                }
                if (hasPressureLogger)
                {
                    if (this.projectInfo.currProjPreUnit == "bar")
                    {
                        this.label17.Text = "bar";
                        this.label19.Text = "bar";
                    }
                    else if (this.projectInfo.currProjPreUnit == "kPa")
                    {
                        this.label17.Text = "kPa";
                        this.label19.Text = "kPa";
                    }
                }
                else
                {
                    this.label17.Text = "%RH";
                    this.label19.Text = "%RH";
                }
            }
            this.projectInfo.rptAnalysisRangeStart = DateTime.FromOADate(this.tChart1.Axes.Bottom.MinXValue);
            this.projectInfo.rptAnalysisRangeEnd = DateTime.FromOADate(this.tChart1.Axes.Bottom.MaxXValue);
            this.dateRangeSetting.Enabled = true;
            this.leftRangeSetting.Enabled = true;
            this.rightRangeSetting.Enabled = true;
            this.button1.Enabled = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox4.Enabled = false;
            this.checkBox4.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// A click on the chart releases whichever placed cursor is still following the mouse,
        /// leaving it where it is. The indexes are one-based with 0 for none, so the ranges 1 to 6
        /// and 1 to 2 match the array sizes. For example, iCurrentVerticalIndex 3 releases
        /// XVertical_CursorTool[2].
        /// </summary>
        private void teeChart_Click(object sender, EventArgs e)
        {
            if ((((this.iCurrentVerticalIndex != 0) && (this.iCurrentVerticalIndex < 7)) && (this.XVertical_CursorTool[this.iCurrentVerticalIndex - 1] != null)) 
                && this.XVertical_CursorTool[this.iCurrentVerticalIndex - 1].FollowMouse)
            {
                this.XVertical_CursorTool[this.iCurrentVerticalIndex - 1].FollowMouse = false;
            }
            if ((((this.iCurrentHorizontalIndex != 0) && (this.iCurrentHorizontalIndex < 3)) && (this.YTempHorizon_CursorTool[this.iCurrentHorizontalIndex - 1] != null))
                && this.YTempHorizon_CursorTool[this.iCurrentHorizontalIndex - 1].FollowMouse)
            {
                this.YTempHorizon_CursorTool[this.iCurrentHorizontalIndex - 1].FollowMouse = false;
            }
            if ((((this.iRightHorizontalIndex != 0) && (this.iRightHorizontalIndex < 3)) && (this.YRightHorizon_CursorTool[this.iRightHorizontalIndex - 1] != null))
                && this.YRightHorizon_CursorTool[this.iRightHorizontalIndex - 1].FollowMouse)
            {
                this.YRightHorizon_CursorTool[this.iRightHorizontalIndex - 1].FollowMouse = false;
            }
        }

        /// <summary>
        /// After a zoom, every placed annotation, vertical and horizontal, is made inactive.
        /// </summary>
        private void tChart_Zoomed(object sender, EventArgs e)
        {
            for (int i = 0; i < 6; i++)
            {
                if (this.XVertical_annotations[i] != null)
                {
                    this.XVertical_annotations[i].Active = false;
                }
            }
            for (int j = 0; j < 2; j++)
            {
                if (this.YTempHorizon_annotations[j] != null)
                {
                    this.YTempHorizon_annotations[j].Active = false;
                }
            }
            for (int k = 0; k < 2; k++)
            {
                if (this.YRightHorizon_annotations[k] != null)
                {
                    this.YRightHorizon_annotations[k].Active = false;
                }
            }
        }

        /// <summary>
        /// Undoing a zoom brings back the annotations of the horizontal cursors but leaves the
        /// vertical ones inactive.
        /// </summary>
        private void tChart_UndoneZoom(object sender, EventArgs e)
        {
            for (int i = 0; i < 6; i++)
            {
                if (this.XVertical_annotations[i] != null)
                {
                    this.XVertical_annotations[i].Active = false;
                }
            }
            for (int j = 0; j < 2; j++)
            {
                if (this.YTempHorizon_annotations[j] != null)
                {
                    this.YTempHorizon_annotations[j].Active = true;
                }
            }
            for (int k = 0; k < 2; k++)
            {
                if (this.YRightHorizon_annotations[k] != null)
                {
                    this.YRightHorizon_annotations[k].Active = true;
                }
            }
        }

        /// <summary>
        /// checkBox1 can be on only while checkBox4 is. Unchecking checkBox4 also unchecks and
        /// disables checkBox1, whose own handler then clears isChosseDataAnalysis.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox4.CheckState == CheckState.Checked)
            {
                this.checkBox1.Enabled = true;
            }
            else
            {
                this.checkBox1.Enabled = false;
                this.checkBox1.CheckState = CheckState.Unchecked;
            }
        }

        private void SearchInfoTB_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the Query button.
            if (e.KeyCode == Keys.Return)
            {
                this.SearchButton_Click(sender, e);
            }
        }

        private void dataAnalysisRangeSetting_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for signature files. OK stores the four paths from the dialog; any other result
        /// clears all four.
        /// </summary>
        private void ElecSign_Click(object sender, EventArgs e)
        {
            ElecSignForm form = new ElecSignForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.projectInfo.ElecSignVerPath = form.VerPath;
                this.projectInfo.ElecSignAudPath = form.AudPath;
                this.projectInfo.ElecVerTimePath = form.verTimePath;
                this.projectInfo.ElecAudTimePath = form.auditTimePath;
            }
            else
            {
                this.projectInfo.ElecSignVerPath = null;
                this.projectInfo.ElecSignAudPath = null;
                this.projectInfo.ElecVerTimePath = null;
                this.projectInfo.ElecAudTimePath = null;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors checkBox1 into projectInfo.isChosseDataAnalysis.
            if (this.checkBox1.CheckState == CheckState.Checked)
            {
                this.projectInfo.isChosseDataAnalysis = true;
            }
            else
            {
                this.projectInfo.isChosseDataAnalysis = false;
            }
        }

        /// <summary>
        /// Fills the four Ds tables from CollData for the channels in currSelectLoggerChanel,
        /// limited to the analysis range. LoggerName gets one row of channel names, LoggerValue one
        /// row per reading time with a column per channel, DataAnalysisTable a statistics row per
        /// channel, and AllParamTable one row of totals per quantity. A channel entry such as
        /// "ZC02THS-S1-H" splits at '-' into serial S1 and letter H. button1_Click must fill the
        /// channel list and the range first.
        /// </summary>
        private void GetDataLoggerNameAndValue()
        { 
            this.Ds.LoggerValue.Clear();
            this.Ds.LoggerName.Clear();
            this.Ds.DataAnalysisTable.Clear();
            this.Ds.AllParamTable.Clear();
            // These per-quantity line counts become the denominators of the overall averages
            // computed after the loop.
            this.projectInfo.allLoggeLines = 0;
            this.projectInfo.humiallLoggeLines = 0;
            this.projectInfo.pressallLoggeLines = 0;
            string str2;
            string str = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"\ZCLOGDAQDB.db";
            int num = 0;
            DataRow row = this.Ds.LoggerName.NewRow();
            this.Ds.LoggerName.Rows.Add(row);
            // Column 0 holds ProjID; the channel names follow from column 1 up to num.
            this.Ds.LoggerName.Rows[0][num++] = this.projectInfo.currSeleProjID;
            DataRow row2 = this.Ds.DataAnalysisTable.NewRow();
            this.Ds.DataAnalysisTable.Rows.Add(row2);
            // This is the first statistics row. The loop writes channel k into Rows[k], one behind
            // the row it adds on each pass, so this row receives the first channel and the row
            // added on the last pass is never written.
            this.Ds.DataAnalysisTable.Rows[0][0] = this.projectInfo.currSeleProjID;

            // This first pass only counts. It finds the channel with the most readings inside the
            // analysis range, so that LoggerValue gets enough rows for any channel. On a tie the
            // earlier channel wins, because the test is a strict less-than. With no channels,
            // maxRowCount stays 0 and no value rows are made.
            bool isFirstChannel = true;
            int maxRowCount = 0;
            string longestSerial = "";
            foreach (string channel in this.projectInfo.currSelectLoggerChanel)
            {
                // The counting pass uses only the serial, so a logger's T and H channels run the
                // same count over the same rows.
                string loggerSerial = channel.Split(new char[] { '-' })[1];
 
                // The range bounds are inserted as DateTime.ToString() text in the current
                // culture, while the serial goes in as a parameter.
                str2 = "select CollTime from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial and CollTime >= '" + this.projectInfo.dataAnalysisRangeStart.ToString() + "'  and CollTime <= '" + this.projectInfo.dataAnalysisRangeEnd.ToString() + "'  order by CollTime asc";
                SQLiteDataAdapter adapter7 = new SQLiteDataAdapter(str2, str);
                adapter7.SelectCommand.Parameters.AddWithValue("@LogSerial", loggerSerial);
                DataTable table7 = new DataTable();
                adapter7.Fill(table7);
                if (isFirstChannel)
                {
                    maxRowCount = table7.Rows.Count;
                    longestSerial = loggerSerial;
                    isFirstChannel = false;
                }
                else if (maxRowCount < table7.Rows.Count)
                {
                    maxRowCount = table7.Rows.Count;
                    longestSerial = loggerSerial;
                }
            }
            // Re-reads the times of the longest channel; they become the time column of every
            // LoggerValue row.
            str2 = "select CollTime from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial and CollTime >= '" + this.projectInfo.dataAnalysisRangeStart.ToString() + "'  and CollTime <= '" + this.projectInfo.dataAnalysisRangeEnd.ToString() + "'  order by CollTime asc";
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(str2, str);
            adapter.SelectCommand.Parameters.AddWithValue("@LogSerial", longestSerial);
            DataTable table = new DataTable();
            adapter.Fill(table);
            // Rows are matched by position. With one channel of 5 readings and one of 3, five rows
            // are made; the second channel fills rows 0 to 2 only, next to the first three times
            // of the longer channel, whatever its own times are.
            for (int i = 0; i < maxRowCount; i++)
            {
                DataRow row4 = this.Ds.LoggerValue.NewRow();
                this.Ds.LoggerValue.Rows.Add(row4);
                this.Ds.LoggerValue.Rows[i][0] = this.projectInfo.currSeleProjID;
                this.Ds.LoggerValue.Rows[i][1] = table.Rows[i][0].ToString();
            }
            

            // num2 is the statistics row of the current channel and num3 its value column in
            // LoggerValue, starting at 2 after ProjID and time.
            int num2 = 0;
            int num3 = 2;
            // These are sentinels: any reading above -1000 or below 10000 replaces the running
            // maximum or minimum. A quantity with no readings keeps them, so its max-min comes out
            // as -11000.
            float tempMax = -1000f;
            float tempMin = 10000f;
            float tempAvg = 0f;
            float tempRange = 0f;
            float tempSum = 0f;
            string tempMaxTime = "";
            string tempMinTime = "";
            string tempMaxSerial = "";
            string tempMinSerial = "";
            float humiMax = -1000f;
            float humiMin = 10000f;
            float humiSum = 0f;
            float humiAvg = 0f;
            float humiRange = 0f;
            string humiMaxTime = "";
            string humiMinTime = "";
            string humiMaxSerial = "";
            string humiMinSerial = "";
            float pressMax = -1000f;
            float pressMin = 10000f;
            float pressAvg = 0f;
            float pressRange = 0f;
            float pressSum = 0f;
            string pressMaxTime = "";
            string pressMinTime = "";
            string pressMaxSerial = "";
            string pressMinSerial = "";
            foreach (string channel in this.projectInfo.currSelectLoggerChanel)
            {
                string loggerSerial = channel.Split(new char[] { '-' })[1];
                string loggerChaneling = channel.Split(new char[] { '-' })[2];
                // The letter picks the name suffix, the counter and the value column:
                // SubProbeValue1 for T, SubProbeValue2 for H and P.
                if (loggerChaneling == "T")
                {
                    this.Ds.LoggerName.Rows[0][num++] = loggerSerial + "-T";
                    this.TLoggerNum++;
                    str2 = "select CollTime, SubProbeValue1 from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial and CollTime >= '" + this.projectInfo.dataAnalysisRangeStart.ToString() + "'  and CollTime <= '" + this.projectInfo.dataAnalysisRangeEnd.ToString() + "'  order by CollTime asc";
                }
                else if (loggerChaneling == "H")
                {
                    this.Ds.LoggerName.Rows[0][num++] = loggerSerial + "-H";
                    this.THLoggerNum++;
                    str2 = "select CollTime, SubProbeValue2 from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial and CollTime >= '" + this.projectInfo.dataAnalysisRangeStart.ToString() + "'  and CollTime <= '" + this.projectInfo.dataAnalysisRangeEnd.ToString() + "'  order by CollTime asc";
                }
                else if (loggerChaneling == "P")
                {
                    this.Ds.LoggerName.Rows[0][num++] = loggerSerial + "-P";
                    this.TPLoggerNum++;
                    str2 = "select CollTime, SubProbeValue2 from CollData where ProjID = " + this.projectInfo.currSeleProjID.ToString() + " and LogSerial = @LogSerial and CollTime >= '" + this.projectInfo.dataAnalysisRangeStart.ToString() + "'  and CollTime <= '" + this.projectInfo.dataAnalysisRangeEnd.ToString() + "'  order by CollTime asc";
                }
                SQLiteDataAdapter adapter2 = new SQLiteDataAdapter(str2, str);
                adapter2.SelectCommand.Parameters.AddWithValue("@LogSerial", loggerSerial);
                DataTable table2 = new DataTable();
                adapter2.Fill(table2);
                // num20 and num21 are this channel's running maximum and minimum and num22 its
                // sum; str22 and str23 hold the times of the maximum and the minimum.
                float num20 = -1000f;
                float num21 = 10000f;
                float num22 = 0f;
                string str22 = "";
                string str23 = "";
                if (loggerChaneling == "T")
                {
                    for (int j = 0; j < table2.Rows.Count; j++)
                    {
                        float num24 = float.Parse(table2.Rows[j][1].ToString());
                        num22 += num24;
                        tempSum += num24;
                        // tempLen picks 0, 1 or 2 decimals; with any other value the cell is not
                        // written.
                        if (this.projectInfo.tempLen == 0)
                        {
                            this.Ds.LoggerValue.Rows[j][num3] = num24.ToString("0");
                        }
                        else if (this.projectInfo.tempLen == 1)
                        {
                            this.Ds.LoggerValue.Rows[j][num3] = num24.ToString("0.0");
                        }
                        else if (this.projectInfo.tempLen == 2)
                        {
                            this.Ds.LoggerValue.Rows[j][num3] = num24.ToString("0.00");
                        }
                        // Strict comparisons keep the first time at which a repeated minimum or
                        // maximum occurs.
                        if (num21 > num24)
                        {
                            num21 = num24;
                            str23 = table2.Rows[j][0].ToString();
                        }
                        if (num20 < num24)
                        {
                            num20 = num24;
                            str22 = table2.Rows[j][0].ToString();
                        }
                        // The overall minimum moves only on a row where this channel's minimum has
                        // just dropped below it, so the recorded time and serial belong to that
                        // row. Readings 5, 3, 4 on the first channel take tempMin from 5 to 3,
                        // with the time of the 3.
                        if (tempMin > num21)
                        {
                            tempMin = num21;
                            tempMinTime = table2.Rows[j][0].ToString();
                            tempMinSerial = loggerSerial;
                        }
                        if (tempMax < num20)
                        {
                            tempMax = num20;
                            tempMaxTime = table2.Rows[j][0].ToString();
                            tempMaxSerial = loggerSerial;
                        }
                    }
                    this.projectInfo.allLoggeLines += table2.Rows.Count;
                }
                else if (loggerChaneling == "H")
                {
                    for (int k = 0; k < table2.Rows.Count; k++)
                    {
                        float num25 = float.Parse(table2.Rows[k][1].ToString());
                        num22 += num25;
                        humiSum += num25;
                        // humiLen handles 0 to 3 decimals; other values leave the cell unwritten.
                        if (this.projectInfo.humiLen == 0)
                        {
                            this.Ds.LoggerValue.Rows[k][num3] = num25.ToString("0");
                        }
                        else if (this.projectInfo.humiLen == 1)
                        {
                            this.Ds.LoggerValue.Rows[k][num3] = num25.ToString("0.0");
                        }
                        else if (this.projectInfo.humiLen == 2)
                        {
                            this.Ds.LoggerValue.Rows[k][num3] = num25.ToString("0.00");
                        }
                        else if (this.projectInfo.humiLen == 3)
                        {
                            this.Ds.LoggerValue.Rows[k][num3] = num25.ToString("0.000");
                        }
                        if (num21 > num25)
                        {
                            num21 = num25;
                            str23 = table2.Rows[k][0].ToString();
                        }
                        if (num20 < num25)
                        {
                            num20 = num25;
                            str22 = table2.Rows[k][0].ToString();
                        }
                        if (humiMin > num21)
                        {
                            humiMin = num21;
                            humiMinTime = table2.Rows[k][0].ToString();
                            humiMinSerial = loggerSerial;
                        }
                        if (humiMax < num20)
                        {
                            humiMax = num20;
                            humiMaxTime = table2.Rows[k][0].ToString();
                            humiMaxSerial = loggerSerial;
                        }
                    }
                    this.projectInfo.humiallLoggeLines += table2.Rows.Count;
                }
                else if (loggerChaneling == "P")
                {
                    for (int m = 0; m < table2.Rows.Count; m++)
                    {
                        float num26 = float.Parse(table2.Rows[m][1].ToString());
                        num22 += num26;
                        pressSum += num26;
                        // pressLen handles 0 to 4 decimals; other values leave the cell unwritten.
                        if (this.projectInfo.pressLen == 0)
                        {
                            this.Ds.LoggerValue.Rows[m][num3] = num26.ToString("0");
                        }
                        else if (this.projectInfo.pressLen == 1)
                        {
                            this.Ds.LoggerValue.Rows[m][num3] = num26.ToString("0.0");
                        }
                        else if (this.projectInfo.pressLen == 2)
                        {
                            this.Ds.LoggerValue.Rows[m][num3] = num26.ToString("0.00");
                        }
                        else if (this.projectInfo.pressLen == 3)
                        {
                            this.Ds.LoggerValue.Rows[m][num3] = num26.ToString("0.000");
                        }
                        else if (this.projectInfo.pressLen == 4)
                        {
                            this.Ds.LoggerValue.Rows[m][num3] = num26.ToString("0.0000");
                        }
                        if (num21 > num26)
                        {
                            num21 = num26;
                            str23 = table2.Rows[m][0].ToString();
                        }
                        if (num20 < num26)
                        {
                            num20 = num26;
                            str22 = table2.Rows[m][0].ToString();
                        }
                        if (pressMin > num21)
                        {
                            pressMin = num21;
                            pressMinTime = table2.Rows[m][0].ToString();
                            pressMinSerial = loggerSerial;
                        }
                        if (pressMax < num20)
                        {
                            pressMax = num20;
                            pressMaxTime = table2.Rows[m][0].ToString();
                            pressMaxSerial = loggerSerial;
                        }
                    }
                    this.projectInfo.pressallLoggeLines += table2.Rows.Count;
                }



                // The next channel writes to the next LoggerValue column.
                num3++;
                DataRow row5 = this.Ds.DataAnalysisTable.NewRow();
                this.Ds.DataAnalysisTable.Rows.Add(row5);
                this.Ds.DataAnalysisTable.Rows[num2][0] = this.projectInfo.currSeleProjID;
                // Statistics row layout: 1 serial-letter, 2 minimum, 3 minimum time, 4 maximum, 5
                // maximum time, 6 average, 7 max-min, 8 max-average, 9 average-min. button1_Click
                // writes columns 1 to 9 in that order under its headers.
                this.Ds.DataAnalysisTable.Rows[num2][1] = loggerSerial + "-" + loggerChaneling;
                this.Ds.DataAnalysisTable.Rows[num2][3] = str23;
                this.Ds.DataAnalysisTable.Rows[num2][5] = str22;
                if (loggerChaneling == "T")
                {
                    if (this.projectInfo.tempLen == 0)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0");
                        // With no readings in range, the float division 0/0 gives NaN rather than
                        // an exception, and the minimum and maximum stay at the sentinels.
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0");
                    }
                    else if (this.projectInfo.tempLen == 1)
                    {
                        // Readings 20.0, 22.0 and 21.0 with tempLen 1 give minimum 20.0, maximum
                        // 22.0, average 21.0, max-min 2.0, max-average 1.0 and average-min 1.0.
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.0");
                    }
                    else if (this.projectInfo.tempLen == 2)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.00");
                    }
                }
                else if (loggerChaneling == "H")
                {
                    if (this.projectInfo.humiLen == 0)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0");
                    }
                    else if (this.projectInfo.humiLen == 1)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.0");
                    }
                    else if (this.projectInfo.humiLen == 2)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.00");
                    }
                    else if (this.projectInfo.humiLen == 3)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.000");
                    }
                }
                else if (loggerChaneling == "P")
                {
                    if (this.projectInfo.pressLen == 0)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0");
                    }
                    else if (this.projectInfo.pressLen == 1)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.0");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.0");
                    }
                    else if (this.projectInfo.pressLen == 2)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.00");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.00");
                    }
                    else if (this.projectInfo.pressLen == 3)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.000");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.000");
                    }
                    else if (this.projectInfo.pressLen == 4)
                    {
                        this.Ds.DataAnalysisTable.Rows[num2][2] = num21.ToString("0.0000");
                        this.Ds.DataAnalysisTable.Rows[num2][4] = num20.ToString("0.0000");
                        this.Ds.DataAnalysisTable.Rows[num2][6] = (num22 / table2.Rows.Count).ToString("0.0000");
                        this.Ds.DataAnalysisTable.Rows[num2][7] = (num20 - num21).ToString("0.0000");
                        this.Ds.DataAnalysisTable.Rows[num2][8] = (num20 - (num22 / table2.Rows.Count)).ToString("0.0000");
                        this.Ds.DataAnalysisTable.Rows[num2][9] = ((num22 / table2.Rows.Count) - num21).ToString("0.0000");
                    }
                }

                num2++;
            }
            // Each overall average divides the quantity's total by its reading count across all
            // channels, so channels with more readings weigh more. A quantity with no readings
            // gets NaN.
            tempAvg = tempSum / this.projectInfo.allLoggeLines;
            tempRange = tempMax - tempMin;
            humiAvg = humiSum / this.projectInfo.humiallLoggeLines;
            humiRange = humiMax - humiMin;
            pressAvg = pressSum / this.projectInfo.pressallLoggeLines;
            pressRange = pressMax - pressMin;
            DataRow row6 = this.Ds.AllParamTable.NewRow();
            this.Ds.AllParamTable.Rows.Add(row6);
            this.Ds.AllParamTable.Rows[0]["ProjID"] = this.projectInfo.currSeleProjID;
            this.Ds.AllParamTable.Rows[0]["CollInterval"] = this.projectInfo.collInterval;
            this.Ds.AllParamTable.Rows[0]["LoggerNum"] = this.allLoggerNum;
            this.Ds.AllParamTable.Rows[0]["DataAnalysisStartTime"] = this.projectInfo.dataAnalysisRangeStart.ToString();
            this.Ds.AllParamTable.Rows[0]["DataAnalysisEndTime"] = this.projectInfo.dataAnalysisRangeEnd.ToString();
            // Temperature totals go into the Data* columns.
            this.Ds.AllParamTable.Rows[0]["DataMinValueSerial"] = tempMinSerial;
            this.Ds.AllParamTable.Rows[0]["DataMinTime"] = tempMinTime;
            this.Ds.AllParamTable.Rows[0]["DataMaxValueSerial"] = tempMaxSerial;
            this.Ds.AllParamTable.Rows[0]["DataMaxTime"] = tempMaxTime;
            // A tempLen outside 0 to 2 leaves these four cells unset.
            if (this.projectInfo.tempLen == 0)
            {
                this.Ds.AllParamTable.Rows[0]["DataMinValue"] = tempMin.ToString("0");
                this.Ds.AllParamTable.Rows[0]["DataMaxValue"] = tempMax.ToString("0");
                this.Ds.AllParamTable.Rows[0]["DataAvgValue"] = tempAvg.ToString("0");
                this.Ds.AllParamTable.Rows[0]["DataIncrement"] = tempRange.ToString("0");
            }
            else if (this.projectInfo.tempLen == 1)
            {
                this.Ds.AllParamTable.Rows[0]["DataMinValue"] = tempMin.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["DataMaxValue"] = tempMax.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["DataAvgValue"] = tempAvg.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["DataIncrement"] = tempRange.ToString("0.0");
            }
            else if (this.projectInfo.tempLen == 2)
            {
                this.Ds.AllParamTable.Rows[0]["DataMinValue"] = tempMin.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["DataMaxValue"] = tempMax.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["DataAvgValue"] = tempAvg.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["DataIncrement"] = tempRange.ToString("0.00");
            }
            // Humidity totals are stored in Humidity* columns used as slots, not by what their
            // names say. HumidityFluctuationFlag holds the minimum serial, HumidityFMaxValue the
            // minimum time, HumidityFMinValue the maximum serial and HumidityFluctuation_SetValue
            // the maximum time. Below, _ActValue holds the minimum, JudgeResult the maximum,
            // UniformityFlag the average and HumidCenterLoggerSerial the max-min.
            this.Ds.AllParamTable.Rows[0]["HumidityFluctuationFlag"] = humiMinSerial;
            this.Ds.AllParamTable.Rows[0]["HumidityFMaxValue"] = humiMinTime;
            this.Ds.AllParamTable.Rows[0]["HumidityFMinValue"] = humiMaxSerial;
            this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_SetValue"] = humiMaxTime;
            if (this.projectInfo.humiLen == 0)
            {
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_ActValue"] = humiMin.ToString("0");
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuationJudgeResult"] = humiMax.ToString("0");
                this.Ds.AllParamTable.Rows[0]["HumidityUniformityFlag"] = humiAvg.ToString("0");
                this.Ds.AllParamTable.Rows[0]["HumidCenterLoggerSerial"] = humiRange.ToString("0");
            }
            else if (this.projectInfo.humiLen == 1)
            {
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_ActValue"] = humiMin.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuationJudgeResult"] = humiMax.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["HumidityUniformityFlag"] = humiAvg.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["HumidCenterLoggerSerial"] = humiRange.ToString("0.0");
            }
            else if (this.projectInfo.humiLen == 2)
            {
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_ActValue"] = humiMin.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuationJudgeResult"] = humiMax.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["HumidityUniformityFlag"] = humiAvg.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["HumidCenterLoggerSerial"] = humiRange.ToString("0.00");
            }
            else if (this.projectInfo.humiLen == 3)
            {
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_ActValue"] = humiMin.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["HumidityFluctuationJudgeResult"] = humiMax.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["HumidityUniformityFlag"] = humiAvg.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["HumidCenterLoggerSerial"] = humiRange.ToString("0.000");
            }
            // Pressure totals reuse Temp* columns the same way. TempFluctuationFlag holds the
            // minimum serial, TempCenterLoggerSerial the minimum time, TempGaugeNum the maximum
            // serial and TempFMaxValue the maximum time. Below, TempFMinValue holds the minimum,
            // TempFluctuation_SetValue the maximum, TempFluctuation_ActValue the average and
            // TempFluctuationJudgeResult the max-min.
            this.Ds.AllParamTable.Rows[0]["TempFluctuationFlag"] = pressMinSerial;
            this.Ds.AllParamTable.Rows[0]["TempCenterLoggerSerial"] = pressMinTime;
            this.Ds.AllParamTable.Rows[0]["TempGaugeNum"] = pressMaxSerial;
            this.Ds.AllParamTable.Rows[0]["TempFMaxValue"] = pressMaxTime;
            if (this.projectInfo.pressLen == 0)
            {
                this.Ds.AllParamTable.Rows[0]["TempFMinValue"] = pressMin.ToString("0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"] = pressMax.ToString("0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"] = pressAvg.ToString("0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"] = pressRange.ToString("0");
            }
            else if (this.projectInfo.pressLen == 1)
            {
                this.Ds.AllParamTable.Rows[0]["TempFMinValue"] = pressMin.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"] = pressMax.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"] = pressAvg.ToString("0.0");
                this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"] = pressRange.ToString("0.0");
            }
            else if (this.projectInfo.pressLen == 2)
            {
                this.Ds.AllParamTable.Rows[0]["TempFMinValue"] = pressMin.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"] = pressMax.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"] = pressAvg.ToString("0.00");
                this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"] = pressRange.ToString("0.00");
            }            
            else if (this.projectInfo.pressLen == 3)
            {
                this.Ds.AllParamTable.Rows[0]["TempFMinValue"] = pressMin.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"] = pressMax.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"] = pressAvg.ToString("0.000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"] = pressRange.ToString("0.000");
            }                       
            else if (this.projectInfo.pressLen == 4)
            {
                this.Ds.AllParamTable.Rows[0]["TempFMinValue"] = pressMin.ToString("0.0000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"] = pressMax.ToString("0.0000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"] = pressAvg.ToString("0.0000");
                this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"] = pressRange.ToString("0.0000");
            }
            this.Ds.AllParamTable.Rows[0]["PressUnit"] = this.projectInfo.currProjPreUnit;


        }

        /// <summary>
        /// Exports the channels currently shown to an Excel file. The analysis range is the bottom
        /// axis's visible range, so zooming or the time range panel narrows it. The channel list is
        /// rebuilt from active series only, so a channel switched off through the legend checkboxes
        /// is left out. The workbook gets a "Collect Data" sheet of readings and a "Statistical
        /// Data" sheet of per-channel and overall statistics.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Minimum and Maximum are OLE Automation dates of the visible range.
            this.projectInfo.dataAnalysisRangeStart = DateTime.FromOADate(this.tChart1.Axes.Bottom.Minimum);
            this.projectInfo.dataAnalysisRangeEnd = DateTime.FromOADate(this.tChart1.Axes.Bottom.Maximum);
            // The times themselves are compared, whatever the culture's date text. Equal bounds
            // are rejected.
            if (this.projectInfo.dataAnalysisRangeStart >= this.projectInfo.dataAnalysisRangeEnd)
            {
                MessageBox.Show("Wrong settings of the start time and end time！");
            }
            else
            {
                this.currTLoggerNum = 0;
                this.currTHLoggerNum = 0;
                this.projectInfo.currSelectLoggerChanel.Clear();
                foreach (string logger in this.projectInfo.currSelectLoggers)
                {
                    string loggerType = logger.Split(new char[] { ' ' })[0];
                    string loggerSerial = logger.Split(new char[] { ' ' })[1];
                    // Matches each selected logger's serial against the part of each series title
                    // before '-'. An active series titled "S1-P" and the logger "ZC02TPS S1" give
                    // the entry "ZC02TPS-S1-P". Channels come out grouped by logger, in selection
                    // order.
                    for (int i = 0; i < this.tChart1.Series.Count; i++)
                    {
                        int index = this.tChart1.Series[i].Title.IndexOf("-");
                        if ((loggerSerial == this.tChart1.Series[i].Title.Substring(0, index)) && this.tChart1.Series[i].Active)
                        {
                            this.projectInfo.currSelectLoggerChanel.Add(loggerType + "-" + this.tChart1.Series[i].Title);
                        }
                    }
                }
                // Runs outside the try block below, so its exceptions do not reach that message
                // box.
                GetDataLoggerNameAndValue();

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Export Data";
                // FilterIndex is one-based, so 1 preselects the .xlsx filter.
                sfd.Filter = "Excel (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls";
                sfd.FilterIndex = 1;
                // With AddExtension, the selected filter's extension is appended when the user
                // types none.
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;
                // The file name defaults to the project name.
                sfd.FileName = this.projectInfo.currProjName;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string MyFileTargetPath = sfd.FileName;
                    int num3 = this.Ds.LoggerValue.Rows.Count;
                    IWorkbook wk;
                    // The chosen extension decides the format: .xlsx gives an XSSF workbook, .xls
                    // an HSSF one, and anything else ends the export without a message.
                    string strFileExtension = Path.GetExtension(MyFileTargetPath).ToLower();
                    if (strFileExtension == ".xlsx")
                    {
                        wk = new XSSFWorkbook();
                    }
                    else if (strFileExtension == ".xls")
                    {
                        wk = new HSSFWorkbook();
                    }
                    else
                    {
                        wk = null;
                    }
                    if (wk == null)
                    {
                        return;
                    }
                    ISheet sheet = wk.CreateSheet("Collect Data");
                    ISheet sheet2 = wk.CreateSheet("Statistical Data");

                    try
                    {
                        // Collect Data layout: row 0 holds the project name and row 1 the channel
                        // names from column 1. Each LoggerValue row then gets its own sheet row,
                        // with the time in column 0 and the channel values from column 1.
                        IRow row = sheet.CreateRow(0);
                        ICell cell = row.CreateCell(0);
                        cell.SetCellValue("  Project Name：" + this.projectInfo.currProjName);
                        IRow row2 = sheet.CreateRow(1);
                        int num = this.projectInfo.currSelectLoggerChanel.Count;
                        // Cell k takes LoggerName column k, because column 0 there holds ProjID.
                        for (int k = 1; k < (num + 1); k++)
                        {
                            ICell cell2 = row2.CreateCell(k);
                            cell2.SetCellValue(this.Ds.LoggerName.Rows[0][k].ToString());
                        }
                        for (int l = 1; l <= this.Ds.LoggerValue.Rows.Count; l++)
                        {
                            IRow row3 = sheet.CreateRow(l + 1);
                            ICell cell3 = row3.CreateCell(0);
                            cell3.SetCellValue(this.Ds.LoggerValue.Rows[l - 1][1].ToString());
                            // LoggerValue columns 2 onward hold the channels, so each value moves
                            // left by one: column m goes to cell m-1.
                            for (int m = 2; m < (num + 2); m++)
                            {
                                cell3 = row3.CreateCell(m - 1);
                                cell3.SetCellValue(this.Ds.LoggerValue.Rows[l - 1][m].ToString());
                            }
                            // Lets the window repaint and handle input between rows of a long
                            // export.
                            Application.DoEvents();
                        }
                        // NPOI widths are in 1/256 of a character, so 0x1600 makes the time column
                        // 22 characters wide.
                        sheet.SetColumnWidth(0, 0x1600);
                        IRow row4 = sheet2.CreateRow(0);
                        ICell cell4 = row4.CreateCell(0);
                        cell4.SetCellValue("  Project Name：" + this.projectInfo.currProjName);
                        IRow row5 = sheet2.CreateRow(1);
                        ICell cell5 = row5.CreateCell(0);
                        cell5.SetCellValue("Serial");
                        ICell cell6 = row5.CreateCell(1);
                        cell6.SetCellValue("Min Value");
                        ICell cell7 = row5.CreateCell(2);
                        cell7.SetCellValue("Min-Collect Time");
                        ICell cell8 = row5.CreateCell(3);
                        cell8.SetCellValue("Max Value");
                        ICell cell9 = row5.CreateCell(4);
                        cell9.SetCellValue("Max-Collect Time");
                        ICell cell10 = row5.CreateCell(5);
                        cell10.SetCellValue("Average");
                        ICell cell11 = row5.CreateCell(6);
                        cell11.SetCellValue("Max-Min");
                        ICell cell12 = row5.CreateCell(7);
                        cell12.SetCellValue("Max-Avr");
                        ICell cell13 = row5.CreateCell(8);
                        cell13.SetCellValue("Avr-Min");
                        // One row per channel from row 2. Cell c takes DataAnalysisTable column
                        // c+1, skipping ProjID, which lines the values up with the nine headers
                        // above.
                        for (int n = 0; n < num; n++)
                        {
                            IRow row6 = sheet2.CreateRow(n + 2);
                            ICell cell14 = row6.CreateCell(0);
                            for (int num8 = 0; num8 < 9; num8++)
                            {
                                cell14 = row6.CreateCell(num8);
                                cell14.SetCellValue(this.Ds.DataAnalysisTable.Rows[n][num8 + 1].ToString());
                            }
                            Application.DoEvents();
                        }
                        // Each summary block goes after the current last row: a blank row, a
                        // title, a header row and a value row. The temperature block is always
                        // written; the humidity and pressure blocks are written only when those
                        // quantities had readings.
                        int lastRowNum = sheet2.LastRowNum;
                        IRow row7 = sheet2.CreateRow(lastRowNum + 1);
                        IRow row8 = sheet2.CreateRow(lastRowNum + 2);
                        ICell cell15 = row8.CreateCell(0);
                        cell15.SetCellValue("Temperature Data Statistic");

                        IRow row9 = sheet2.CreateRow(lastRowNum + 3);
                        ICell cell16 = row9.CreateCell(0);
                        cell16.SetCellValue("Min Temperature-Serial");
                        ICell cell17 = row9.CreateCell(1);
                        cell17.SetCellValue("Min Temperature");
                        ICell cell18 = row9.CreateCell(2);
                        cell18.SetCellValue("Min Temperature-Collect Time");
                        ICell cell19 = row9.CreateCell(3);
                        cell19.SetCellValue("Max Temperature-Serail");
                        ICell cell20 = row9.CreateCell(4);
                        cell20.SetCellValue("Max Temperature");
                        ICell cell21 = row9.CreateCell(5);
                        cell21.SetCellValue("Max Temperature-Collect Time");
                        ICell cell22 = row9.CreateCell(6);
                        cell22.SetCellValue("Average Temperature");
                        ICell cell23 = row9.CreateCell(7);
                        cell23.SetCellValue("Max-Min");
                        IRow row10 = sheet2.CreateRow(lastRowNum + 4);
                        ICell cell24 = row10.CreateCell(0);
                        cell24.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMinValueSerial"].ToString());
                        ICell cell25 = row10.CreateCell(1);
                        cell25.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMinValue"].ToString());
                        ICell cell26 = row10.CreateCell(2);
                        cell26.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMinTime"].ToString());
                        ICell cell27 = row10.CreateCell(3);
                        cell27.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMaxValueSerial"].ToString());
                        ICell cell28 = row10.CreateCell(4);
                        cell28.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMaxValue"].ToString());
                        ICell cell29 = row10.CreateCell(5);
                        cell29.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataMaxTime"].ToString());
                        ICell cell30 = row10.CreateCell(6);
                        cell30.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataAvgValue"].ToString());
                        ICell cell31 = row10.CreateCell(7);
                        cell31.SetCellValue(this.Ds.AllParamTable.Rows[0]["DataIncrement"].ToString());

                        if (this.projectInfo.humiallLoggeLines > 0)
                        {
                            int num11 = sheet2.LastRowNum;
                            IRow row11 = sheet2.CreateRow(num11 + 1);
                            IRow row12 = sheet2.CreateRow(num11 + 2);
                            ICell cell32 = row12.CreateCell(0);
                            cell32.SetCellValue("Humidity Data Statistic");
                            IRow row13 = sheet2.CreateRow(num11 + 3);
                            ICell cell33 = row13.CreateCell(0);
                            cell33.SetCellValue("Min Humidity-Serail");
                            ICell cell34 = row13.CreateCell(1);
                            cell34.SetCellValue("Min Humidity");
                            ICell cell35 = row13.CreateCell(2);
                            cell35.SetCellValue("Min Humidity-Collect Time");
                            ICell cell36 = row13.CreateCell(3);
                            cell36.SetCellValue("Max Humidity-Serial");
                            ICell cell37 = row13.CreateCell(4);
                            cell37.SetCellValue("Max Humidity");
                            ICell cell38 = row13.CreateCell(5);
                            cell38.SetCellValue("Max Humidity-Collect Time");
                            ICell cell39 = row13.CreateCell(6);
                            cell39.SetCellValue("Average Humidity");
                            ICell cell40 = row13.CreateCell(7);
                            cell40.SetCellValue("Max-Min");
                            IRow row14 = sheet2.CreateRow(num11 + 4);
                            ICell cell41 = row14.CreateCell(0);
                            // Reads the Humidity* slots filled in GetDataLoggerNameAndValue, in
                            // the order minimum serial, minimum, minimum time, maximum serial,
                            // maximum, maximum time, average, max-min.
                            cell41.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFluctuationFlag"].ToString());
                            ICell cell42 = row14.CreateCell(1);
                            cell42.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_ActValue"].ToString());
                            ICell cell43 = row14.CreateCell(2);
                            cell43.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFMaxValue"].ToString());
                            ICell cell44 = row14.CreateCell(3);
                            cell44.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFMinValue"].ToString());
                            ICell cell45 = row14.CreateCell(4);
                            cell45.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFluctuationJudgeResult"].ToString());
                            ICell cell46 = row14.CreateCell(5);
                            cell46.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityFluctuation_SetValue"].ToString());
                            ICell cell47 = row14.CreateCell(6);
                            cell47.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidityUniformityFlag"].ToString());
                            ICell cell48 = row14.CreateCell(7);
                            cell48.SetCellValue(this.Ds.AllParamTable.Rows[0]["HumidCenterLoggerSerial"].ToString());
                        }
                        if (this.projectInfo.pressallLoggeLines > 0)
                        {
                            int num12 = sheet2.LastRowNum;
                            IRow row15 = sheet2.CreateRow(num12 + 1);
                            IRow row16 = sheet2.CreateRow(num12 + 2);
                            ICell cell49 = row16.CreateCell(0);
                            cell49.SetCellValue("Pressure Data Statistic");
                            IRow row17 = sheet2.CreateRow(num12 + 3);
                            ICell cell50 = row17.CreateCell(0);
                            cell50.SetCellValue("Min Pressure-Serial");
                            ICell cell51 = row17.CreateCell(1);
                            cell51.SetCellValue("Min Pressure");
                            ICell cell52 = row17.CreateCell(2);
                            cell52.SetCellValue("Min Pressure-Collect Time");
                            ICell cell53 = row17.CreateCell(3);
                            cell53.SetCellValue("Max Pressure-Serail");
                            ICell cell54 = row17.CreateCell(4);
                            cell54.SetCellValue("Max Pressure");
                            ICell cell55 = row17.CreateCell(5);
                            cell55.SetCellValue("Max Pressure-Collect Time");
                            ICell cell56 = row17.CreateCell(6);
                            cell56.SetCellValue("Average Pressure");
                            ICell cell57 = row17.CreateCell(7);
                            cell57.SetCellValue("Max-Min");
                            IRow row18 = sheet2.CreateRow(num12 + 4);
                            ICell cell58 = row18.CreateCell(0);
                            // Reads the Temp* slots that hold the pressure totals, in the same
                            // order as the humidity block.
                            cell58.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFluctuationFlag"].ToString());
                            ICell cell59 = row18.CreateCell(1);
                            cell59.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFMinValue"].ToString());
                            ICell cell60 = row18.CreateCell(2);
                            cell60.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempCenterLoggerSerial"].ToString());
                            ICell cell61 = row18.CreateCell(3);
                            cell61.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempGaugeNum"].ToString());
                            ICell cell62 = row18.CreateCell(4);
                            cell62.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFluctuation_SetValue"].ToString());
                            ICell cell63 = row18.CreateCell(5);
                            cell63.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFMaxValue"].ToString());
                            ICell cell64 = row18.CreateCell(6);
                            cell64.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFluctuation_ActValue"].ToString());
                            ICell cell65 = row18.CreateCell(7);
                            cell65.SetCellValue(this.Ds.AllParamTable.Rows[0]["TempFluctuationJudgeResult"].ToString());
                        }

                        // Auto-fits the nine statistics columns. Each width starts at the column's
                        // current width in characters and grows to its longest cell text, measured
                        // in bytes of the system default encoding, over rows from 1. Row 0, the
                        // project name, is skipped and does not widen column 0. A 30-byte text
                        // gives a width of 30 × 256.
                        for (int num13 = 0; num13 < 9; num13++)
                        {
                            int columnWidth = (int)sheet2.GetColumnWidth(num13) / 0x100;
                            for (int num14 = 1; num14 <= sheet2.LastRowNum; num14++)
                            {
                                IRow row19 = sheet2.GetRow(num14);
                                // Blank spacer rows exist but have no cells, so GetCell returns
                                // null for them.
                                if (row19.GetCell(num13) != null)
                                {
                                    ICell cell66 = row19.GetCell(num13);
                                    int length = Encoding.Default.GetBytes(cell66.ToString()).Length;
                                    if (columnWidth < length)
                                    {
                                        columnWidth = length;
                                    }
                                }
                            }
                            sheet2.SetColumnWidth(num13, columnWidth * 0x100);
                        }
                        Application.DoEvents();

                        //Export excel
                        MemoryStream ms = new MemoryStream();
                        // The workbook is written to memory first and the bytes then go to the
                        // file; FileMode.Create replaces any existing file.
                        wk.Write(ms);
                        byte[] content = ms.ToArray();
                        using (FileStream fs = new FileStream(MyFileTargetPath, FileMode.Create, FileAccess.Write))
                        {
                            fs.Write(content, 0, content.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        Application.DoEvents();
                        if (MessageBox.Show("Export succeed, Open now?", "Tips", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(MyFileTargetPath);
                        }
                    }
                    catch (Exception exception)
                    {
                        // An error while building or writing the workbook is shown as a message
                        // and ends the export.
                        MessageBox.Show(exception.Message, "Tips", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                
            }
        }

        /// <summary>
        /// With legend checkboxes on, a legend click can switch a series' Active flag. The active
        /// channel list is then rebuilt as in button1_Click, and the right-axis caption and unit
        /// labels are set from it: pressure in bar or kPa when any active channel is P, humidity
        /// otherwise. When P channels are active but the unit is neither bar nor kPa, the labels
        /// keep their text and the caption becomes humidity.
        /// </summary>
        private void tChart1_ClickLegend(object sender, MouseEventArgs e)
        {
            this.projectInfo.currSelectLoggerChanel.Clear();
            bool hasPressureChannel = false;
            string caption = "（Humidity %RH）";
            foreach (string logger in this.projectInfo.currSelectLoggers)
            {
                string loggerType = logger.Split(new char[] { ' ' })[0];
                string loggerSerial = logger.Split(new char[] { ' ' })[1];
                for (int i = 0; i < this.tChart1.Series.Count; i++)
                {
                    int index = this.tChart1.Series[i].Title.IndexOf("-");
                    if ((loggerSerial == this.tChart1.Series[i].Title.Substring(0, index)) && this.tChart1.Series[i].Active)
                    {
                        this.projectInfo.currSelectLoggerChanel.Add(loggerType + "-" + this.tChart1.Series[i].Title);
                    }
                }
            }
            foreach (string channel in this.projectInfo.currSelectLoggerChanel)
            {
                string loggerChaneling = channel.Split(new char[] { '-' })[2];
                if (loggerChaneling == "P")
                {
                    hasPressureChannel = true;
                }
            }
            if (hasPressureChannel)
            {
                if (this.projectInfo.currProjPreUnit == "bar")
                {
                    this.label17.Text = "bar";
                    this.label19.Text = "bar";
                    caption = "（Pressure bar）";
                }
                else if (this.projectInfo.currProjPreUnit == "kPa")
                {
                    this.label17.Text = "kPa";
                    this.label19.Text = "kPa";
                    caption = "（Pressure kPa）";
                }
            }
            else
            {
                this.label17.Text = "%RH";
                this.label19.Text = "%RH";
                caption = "（Humidity %RH）";
            }
            this.tChart1.Axes.Right.Title.Caption = caption;
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null, so only base.Dispose does any work.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their events. These are the search box and
        /// button, the checkable project tree with its mouse and check handlers, and the chart with
        /// legend checkboxes and its click, legend and zoom handlers. The range panel gets its
        /// three Set buttons, and the export group its button. checkBox1 and checkBox4 start
        /// checked, disabled and hidden. The form icon comes from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.SearchButton = new Button();
            this.SearchInfoTB = new TextBox();
            this.label1 = new Label();
            this.treeView1 = new TreeView();
            this.tChart1 = new TChart();
            this.groupBox5 = new GroupBox();
            this.button1 = new Button();
            this.checkBox1 = new CheckBox();
            this.checkBox4 = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.label17 = new Label();
            this.label21 = new Label();
            this.label19 = new Label();
            this.label16 = new Label();
            this.rightRangeEnd = new TextBox();
            this.leftRangeEnd = new TextBox();
            this.rightRangeStart = new TextBox();
            this.leftRangeStart = new TextBox();
            this.label12 = new Label();
            this.label9 = new Label();
            this.dateRangeStart = new DateTimePicker();
            this.dateRangeEnd = new DateTimePicker();
            this.rightRangeSetting = new Button();
            this.leftRangeSetting = new Button();
            this.dateRangeSetting = new Button();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label10 = new Label();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();

            //
            // SearchButton
            //
            this.SearchButton.Location = new Point(0x8a, 0x2a);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new Size(0x4b, 0x17);
            this.SearchButton.TabIndex = 0;
            this.SearchButton.Text = "Query";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            
            //
            // SearchInfoTB
            //
            this.SearchInfoTB.Location = new Point(10, 0x2a);
            this.SearchInfoTB.Name = "SearchInfoTB";
            this.SearchInfoTB.Size = new Size(0x74, 0x17);
            this.SearchInfoTB.TabIndex = 1;
            this.SearchInfoTB.KeyDown += new KeyEventHandler(this.SearchInfoTB_KeyDown);
            
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("楷体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(8, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(98, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter Keyword";
            
            //
            // treeView1
            //
            this.treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.treeView1.BackColor = Color.AliceBlue;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new Point(10, 0x55);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(0xcb, 0x1e4);
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.MouseDown += new MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseUp += new MouseEventHandler(this.treeView1_MouseUp);
            
            //
            // tChart1
            //
            this.tChart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tChart1.Aspect.ZOffset = 0.0;
            this.tChart1.BackColor = Color.DarkTurquoise;
            this.tChart1.Cursor = Cursors.Arrow;
            this.tChart1.Legend.Alignment = LegendAlignments.Bottom;
            this.tChart1.Legend.CheckBoxes = true;
            this.tChart1.Legend.FontSeriesColor = true;
            this.tChart1.Location = new Point(0xe4, 0x2a);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Brush.Color = Color.DarkTurquoise;
            this.tChart1.Size = new Size(0x3ea, 0x18f);
            this.tChart1.TabIndex = 0;
            this.tChart1.ClickLegend += new MouseEventHandler(this.tChart1_ClickLegend);
            this.tChart1.Zoomed += new EventHandler(this.tChart_Zoomed);
            this.tChart1.UndoneZoom += new EventHandler(this.tChart_UndoneZoom);
            this.tChart1.Click += new EventHandler(this.teeChart_Click);
            
            //
            // groupBox5
            //
            this.groupBox5.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.checkBox1);
            this.groupBox5.Controls.Add(this.checkBox4);
            this.groupBox5.Location = new Point(0x357, 0x1c3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x177, 0x72);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            
            //
            // button1
            //
            this.button1.Font = new Font("楷体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.button1.ForeColor = Color.FromArgb(0, 0, 0xc0);
            this.button1.Location = new Point(0xeb, 0x33);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x76, 0x2d);
            this.button1.TabIndex = 17;
            this.button1.Text = "Export EXCEL";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            
            //
            // checkBox1
            //
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new Point(0x2f, 0x34);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(0x75, 0x12);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Data Analysis";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            
            //
            // checkBox4
            //
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = CheckState.Checked;
            this.checkBox4.Enabled = false;
            this.checkBox4.Location = new Point(0x2f, 0x17);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new Size(0x7c, 0x12);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "Data Statistic";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Visible = false;
            this.checkBox4.CheckedChanged += new EventHandler(this.checkBox4_CheckedChanged);
            
            //
            // groupBox2
            //
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.rightRangeEnd);
            this.groupBox2.Controls.Add(this.leftRangeEnd);
            this.groupBox2.Controls.Add(this.rightRangeStart);
            this.groupBox2.Controls.Add(this.leftRangeStart);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.dateRangeStart);
            this.groupBox2.Controls.Add(this.dateRangeEnd);
            this.groupBox2.Controls.Add(this.rightRangeSetting);
            this.groupBox2.Controls.Add(this.leftRangeSetting);
            this.groupBox2.Controls.Add(this.dateRangeSetting);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new Point(0xe5, 0x1c3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(620, 0x72);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new Point(0x11d, 0x51);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x1c, 14);
            this.label17.TabIndex = 14;
            this.label17.Text = "bar";
            
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new Point(0x1bf, 0x33);
            this.label21.Name = "label21";
            this.label21.Size = new Size(21, 14);
            this.label21.TabIndex = 14;
            this.label21.Text = "℃";
            
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new Point(0x1bf, 0x51);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x1c, 14);
            this.label19.TabIndex = 14;
            this.label19.Text = "bar";
            
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new Point(0x11d, 50);
            this.label16.Name = "label16";
            this.label16.Size = new Size(21, 14);
            this.label16.TabIndex = 14;
            this.label16.Text = "℃";
            //
            // rightRangeEnd
            //
            this.rightRangeEnd.Location = new Point(0x163, 0x4d);
            this.rightRangeEnd.Name = "rightRangeEnd";
            this.rightRangeEnd.Size = new Size(0x4c, 0x17);
            this.rightRangeEnd.TabIndex = 11;
            this.rightRangeEnd.TextAlign = HorizontalAlignment.Right;

            //
            // leftRangeEnd
            //
            this.leftRangeEnd.Location = new Point(0x161, 0x2f);
            this.leftRangeEnd.Name = "leftRangeEnd";
            this.leftRangeEnd.Size = new Size(0x4e, 0x17);
            this.leftRangeEnd.TabIndex = 11;
            this.leftRangeEnd.TextAlign = HorizontalAlignment.Right;

            //
            // rightRangeStart
            //
            this.rightRangeStart.Location = new Point(0xd0, 0x4d);
            this.rightRangeStart.Name = "rightRangeStart";
            this.rightRangeStart.Size = new Size(0x47, 0x17);
            this.rightRangeStart.TabIndex = 11;
            this.rightRangeStart.TextAlign = HorizontalAlignment.Right;

            //
            // leftRangeStart
            //
            this.leftRangeStart.Location = new Point(0xd0, 0x2f);
            this.leftRangeStart.Name = "leftRangeStart";
            this.leftRangeStart.Size = new Size(0x47, 0x17);
            this.leftRangeStart.TabIndex = 11;
            this.leftRangeStart.TextAlign = HorizontalAlignment.Right;

            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new Point(13, 0x51);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0xc4, 14);
            this.label12.TabIndex = 10;
            this.label12.Text = "Vertical Right Axis Range：";

            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new Point(13, 0x33);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0xbd, 14);
            this.label9.TabIndex = 10;
            this.label9.Text = "Vertical Left Axis Range：";

            //
            // dateRangeStart
            //
            this.dateRangeStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateRangeStart.Format = DateTimePickerFormat.Custom;
            this.dateRangeStart.Location = new Point(0xad, 0x11);
            this.dateRangeStart.Name = "dateRangeStart";
            this.dateRangeStart.ShowUpDown = true;
            this.dateRangeStart.Size = new Size(0x94, 0x17);
            this.dateRangeStart.TabIndex = 9;

            //
            // dateRangeEnd
            //
            this.dateRangeEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateRangeEnd.Format = DateTimePickerFormat.Custom;
            this.dateRangeEnd.Location = new Point(0x157, 0x11);
            this.dateRangeEnd.Name = "dateRangeEnd";
            this.dateRangeEnd.ShowUpDown = true;
            this.dateRangeEnd.Size = new Size(0x9b, 0x17);
            this.dateRangeEnd.TabIndex = 9;

            //
            // rightRangeSetting
            //
            this.rightRangeSetting.Location = new Point(0x202, 0x4c);
            this.rightRangeSetting.Name = "rightRangeSetting";
            this.rightRangeSetting.Size = new Size(90, 0x17);
            this.rightRangeSetting.TabIndex = 6;
            this.rightRangeSetting.Text = "Set";
            this.rightRangeSetting.UseVisualStyleBackColor = true;
            this.rightRangeSetting.Click += new EventHandler(this.rightRangeSetting_Click);

            //
            // leftRangeSetting
            //
            this.leftRangeSetting.Location = new Point(0x202, 0x2e);
            this.leftRangeSetting.Name = "leftRangeSetting";
            this.leftRangeSetting.Size = new Size(90, 0x17);
            this.leftRangeSetting.TabIndex = 6;
            this.leftRangeSetting.Text = "Set";
            this.leftRangeSetting.UseVisualStyleBackColor = true;
            this.leftRangeSetting.Click += new EventHandler(this.leftRangeSetting_Click);

            //
            // dateRangeSetting
            //
            this.dateRangeSetting.Location = new Point(0x202, 0x10);
            this.dateRangeSetting.Name = "dateRangeSetting";
            this.dateRangeSetting.Size = new Size(90, 0x17);
            this.dateRangeSetting.TabIndex = 6;
            this.dateRangeSetting.Text = "Set";
            this.dateRangeSetting.UseVisualStyleBackColor = true;
            this.dateRangeSetting.Click += new EventHandler(this.dateRangeSetting_Click);
            
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new Point(0x146, 0x51);
            this.label14.Name = "label14";
            this.label14.Size = new Size(14, 14);
            this.label14.TabIndex = 5;
            this.label14.Text = "-";

            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new Point(0x147, 0x33);
            this.label13.Name = "label13";
            this.label13.Size = new Size(14, 14);
            this.label13.TabIndex = 5;
            this.label13.Text = "-";

            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x146, 0x15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(14, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "-";

            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 0x15);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x9a, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "Time Axis-Show Range:";
            
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(20, 0x15);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0, 14);
            this.label10.TabIndex = 0;
            
            //
            // Form1
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = Color.LightSteelBlue;
            base.ClientSize = new Size(0x4e3, 0x249);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.tChart1);
            base.Controls.Add(this.treeView1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.SearchInfoTB);
            base.Controls.Add(this.SearchButton);
            this.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "Form1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "QUAVOTRA DAQ-Report";
            base.Load += new EventHandler(this.Form1_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
