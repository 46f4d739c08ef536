/*
 * Holds the most recent error code and its parameters as static state shared by all callers.
 * SetErrorCode replaces the code and empties the parameters; ParseMsg looks up the display record
 * for the current code and caches both the record and its message.
 */
using Shared;
using System.Collections.Generic;
using TelsaLia;

public sealed class KErrorCodeMgr
{
    public static ErrorCode Error;
    public static Dictionary<EErrorCodeParam, object> Parameters;

    public static bool ErrorLogEnable;
    public static string ErrorLogName;

    public static RecDisplayErrorTable RecErrorCode;
    public static string FinalMsg;

    static KErrorCodeMgr()
    {
        Parameters = new Dictionary<EErrorCodeParam, object>();
    }

    public static string ParseMsg()
    {
        // The lookup uses whatever Error holds at call time, so the code must be set before this
        // call.
        RecErrorCode = DisplayErrorTable.Ins.GetRecordByErrorCode((int)Error );
        FinalMsg = RecErrorCode.Msg;

        return FinalMsg;
    }

    public static void SetErrorLogName(string Name)
    {
        ErrorLogName = Name;
    }

    public static void SetErrorLogEnable(bool Enable)
    {
        ErrorLogEnable = Enable;
    }

    public static void SetErrorCode(int ErrorCode)
    {
        // Casts the raw int to the enum and reuses the typed overload.
        SetErrorCode((ErrorCode)ErrorCode);
    }

    public static void SetErrorCode(ErrorCode ErrorCode)
    {
        Error = ErrorCode;
        // Clearing here means SetParameter calls must come after SetErrorCode, or their values are
        // lost.
        Parameters.Clear();
    }

    public static void SetParameter(EErrorCodeParam ErrorCodeParam, object ParamValue)
    {
        // With the next line, this adds the key or replaces its value; the net result is one entry
        // per parameter.
        if (!Parameters.ContainsKey(ErrorCodeParam)) Parameters[ErrorCodeParam] = null;
        Parameters[ErrorCodeParam] = ParamValue;
    }

    public static bool IsSuccess()
    {
        return Error == ErrorCode.Success;
    }
}
