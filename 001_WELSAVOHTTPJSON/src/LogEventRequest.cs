/*
 * Carries one log event as a message: the constructor fixes date, code and text and turns the
 * LogLevel into its enum name for severity, and private setters keep these values fixed after
 * construction.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class LogEventRequest : BaseJsonMessage
  {
    public DateTime date
    {
      get;
      private set;
    }
    public string severity
    {
      get;
      private set;
    }
    public uint code
    {
      get;
      private set;
    }
    public string message
    {
      get;
      private set;
    }
    public LogEventRequest(DateTime _date, LogLevel _severity, uint _code, string _message)
    {
      date = _date;
      this.severity = _severity.ToString();
      this.code = _code;
      this.message = _message;
    }
  }
}
