/*
 * Holds plain data records for a project, its sterilizer settings and its loggers, with no
 * methods, so all behavior lives in the code that fills and reads these fields. ProjInfo holds a
 * SterInfo by value and LoggerInfo objects by reference in a list. Copying a ProjInfo therefore
 * duplicates the sterilizer settings but shares every list, dictionary and logger with the
 * original.
 */
namespace WirelessRpt
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The state of the project shown in Form1: what the check boxes select, the project's row in
    /// CollProject and the ranges and totals of the last export.
    /// </summary>
    public struct ProjInfo
    {
        public string compName;
        public string currAdoptStand;
        public string currProjLeader;
        public string currProjName;
        public string currProjNote;
        public string currProjPrinter;
        public string currProjPreUnit;
        /// <summary>
        /// In a default ProjInfo these DateTime fields hold DateTime.MinValue until assigned.
        /// </summary>
        public DateTime currProjStartDate;
        public DateTime currProjEndDate;
        public string currSelectProject;
        public string currSelectSterName;
        /// <summary>
        /// A default ProjInfo leaves this and every other list and dictionary field null, so each
        /// must be assigned before items are added.
        /// </summary>
        public List<string> currSelectLoggers;
        public List<string> currSelectLoggerChanel;
        public List<LoggerInfo> loggerInfo;
        public int currSeleProjID;
        public int currSterID;
        public string DistMapName;
        public int isWireMon;
        public int RptAxisNum;
        public string RptLeftAxisName;
        public string RptRightAxisName;
        /// <summary>
        /// These two dictionaries are separate, and nothing here keeps their keys or list lengths
        /// matched.
        /// </summary>
        public Dictionary<string, List<string>> SerialAndSubProbeName;
        public Dictionary<string, List<string>> SerialAndSubProbeUnit;
        /// <summary>
        /// Because sterInfo is stored by value, changing it on a copy of ProjInfo leaves the
        /// original's settings unchanged.
        /// </summary>
        public SterInfo sterInfo;
        /// <summary>
        /// This is separate from sterInfo.collInterval and LoggerInfo.CollInterval, and nothing
        /// here keeps the three in step.
        /// </summary>
        public int collInterval;
        public int tempLen;
        public int humiLen;
        public int pressLen;
        public bool isChooseFAnalysis;
        public bool isChoosePUAnalysis;
        public bool isChooseMKTAnalysis;
        public bool isChooseFluctuationAnalysis;
        public bool isChooseUniformityAnalysis;
        public bool isChosseDataAnalysis;
        public bool verificationBasisF;
        public bool verificationBasisPU;
        public bool verificationBasisMKT;
        public bool verificationBasisFluctuation;
        public bool verificationBasisUniformity;
        public float fluctuationValue;
        public float uniformityValue;
        public string ElecSignVerPath;
        public string ElecSignAudPath;
        public string ElecVerTimePath;
        public string ElecAudTimePath;
        public DateTime rptAnalysisRangeStart;
        public DateTime rptAnalysisRangeEnd;
        public DateTime dataAnalysisRangeStart;
        public DateTime dataAnalysisRangeEnd;
        public int allLoggeLines;
        public int humiallLoggeLines;
        public int pressallLoggeLines;
    }

    /// <summary>
    /// The sterilizer settings of a project: collection timing and the F, PU and MKT parameters.
    /// </summary>
    public struct SterInfo
    {
        public int sterID;
        public string sterName;
        public int devID;
        public int collInterval;
        public int collTime;
        public int F_Flag;
        public float F_ST;
        public float F_T0;
        public float F_Z;
        public int PU_Flag;
        public float PU_ST;
        public float PU_T0;
        public float PU_Z;
        public int MKT_Flag;
        public float MKT_H;
        public float MKT_R;
    }

    /// <summary>
    /// One logger of the shown project, from its row in the Logger table.
    /// </summary>
    public class LoggerInfo
    {
        public string LoggerType;
        public string LoggerSerial;
        /// <summary>
        /// The collection times and calibration date are kept as strings, so any parsing or
        /// comparison happens in the code that reads them.
        /// </summary>
        public string CollStartTime;
        public string CollEndTime;
        public int CollInterval;
        public string CalibDate;
        public int SubProbeNum;
    }
}
