/*
 * Builds, in code, the untyped tables that an export reads, and exposes each one through its own
 * property. The constructor defines every column up front, so callers only add rows. Column order
 * is part of the contract because some tables are read by index. In LoggerName the channels sit at
 * indexes 1 to 60, after ProjID. In LoggerValue they sit at indexes 2 to 61, after ProjID and
 * CollTime. For example, Channel1 is column 1 in LoggerName but column 2 in LoggerValue.
 */
namespace WirelessRpt
{
    using System.Data;

    /// <summary>
    /// The tables the export is built from. LoggerName, LoggerValue and DataAnalysisTable are
    /// read by position (one column per channel, at most 60 channels); AllParamTable by name.
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// Sets both how many channel columns are created and the highest channel a reader can find
        /// by position.
        /// </summary>
        private const int MaxChannels = 60;

        public DataSet1()
        {
            this.LoggerName = this.AddTable("LoggerName", "ProjID");
            this.LoggerValue = this.AddTable("LoggerValue", "ProjID", "CollTime");
            // This runs after AddTable so that the channel columns follow the key columns, which
            // keeps the position offsets described above.
            for (int i = 1; i <= MaxChannels; i++)
            {
                this.LoggerName.Columns.Add("Channel" + i);
                this.LoggerValue.Columns.Add("Channel" + i);
            }
            // Columns added by name alone are string columns, so callers store and read numbers
            // and times here as text.
            this.DataAnalysisTable = this.AddTable("DataAnalysisTable", "ProjID", "Channel", "MinValue", "MinTime", "MaxValue", "MaxTime", "AvgValue", "MaxMinusMin", "MaxMinusAvg", "AvgMinusMin");
            this.AllParamTable = this.AddTable("AllParamTable", "ProjID", "CollInterval", "LoggerNum", "DataAnalysisStartTime", "DataAnalysisEndTime",
                "DataMinValueSerial", "DataMinValue", "DataMinTime", "DataMaxValueSerial", "DataMaxValue", "DataMaxTime", "DataAvgValue", "DataIncrement",
                "HumidityFluctuationFlag", "HumidityFMaxValue", "HumidityFMinValue", "HumidityFluctuation_SetValue", "HumidityFluctuation_ActValue",
                "HumidityFluctuationJudgeResult", "HumidityUniformityFlag", "HumidCenterLoggerSerial",
                "TempFluctuationFlag", "TempCenterLoggerSerial", "TempGaugeNum", "TempFMaxValue", "TempFMinValue", "TempFluctuation_SetValue",
                "TempFluctuation_ActValue", "TempFluctuationJudgeResult", "PressUnit");
        }

        public DataTable LoggerName { get; private set; }

        public DataTable LoggerValue { get; private set; }

        public DataTable DataAnalysisTable { get; private set; }

        public DataTable AllParamTable { get; private set; }

        /// <summary>
        /// Adds a table to this DataSet, then adds the given columns in order and returns the table
        /// so the constructor can keep it. A second table with the same name makes Tables.Add
        /// throw.
        /// </summary>
        private DataTable AddTable(string name, params string[] columns)
        {
            DataTable table = this.Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            return table;
        }
    }
}
