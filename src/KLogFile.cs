/*
 * Offers static entry points for error, battle and real-time log files, but every method body is
 * empty. Void methods do nothing, the string methods return an empty string and CalcuMaxLogIDSize
 * returns 0, so no call writes, reads or deletes a file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// <para> Static Class  </para>
/// </summary>
public sealed class KLogFile  
{
#region Unity Create Error log File  

    public static int CalcuMaxLogIDSize()
    {
        return 0;
    } 

    public static void CreateStringBuilder(ELogUser LogUser, ELogID eLogID)
    {
    }

    public static void WriteAllText(string name, string contents)
    {
        
    }

    public static void Append(ELogUser LogUser, ELogID eLogID, string strLog)
    {
    }

    /// <summary>
    /// Returns an empty string whatever the arguments.
    /// </summary>
    public static string WriteAllText(ELogUser LogUser, string fileName)
    {
        return string.Empty;
    }
    #endregion unity Create Error log File

    #region Create Battle Log List

    public static string WriteAllText_LogsRealTime(string fileName, List<string> logList)
    {
        return string.Empty;
    }


    public static void AppendWrite(ELogID eLogID, string strLog)
    {
    }
    public static void AppendWrite_StartEnd(ELogID eLogID, string strLog,bool bStart = true)
    { 
    }
    #endregion Create Battle Log

#region private func

    public static string GetRealTimeLogsFolder(string strPath)
    {
        return string.Empty;
    }
    public static string GetLogIDString(ELogID eLogID)
    {
        return string.Empty;
    }
#endregion
    /// <summary>
    /// Does nothing for any count, so no old files are deleted.
    /// </summary>
    public static void DeleteOldFile_LogsRealTime(int iRemainFileCount)
    {
    }
}
