/*
 * Appends timestamped lines to log files, one per serial number plus System.log, in a folder
 * chosen once in the constructor. Since the date is read only there, an instance kept past
 * midnight keeps writing to the earlier day's folder. Each write opens, appends and closes its
 * file under a per-instance lock.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace NovaFinder
{
  /// <summary>
  /// Writes timestamped lines into one folder for each day and log type, under
  /// Documents\Melvomex\NovaFinder\Log.
  /// </summary>
  public class Log
  {
    private string m_logFolderPath;

    private object m_fileLock = new object();

    public Log(LogType type)
    {
      //-----------------------------------------------------------------------
      // ユーザーディレクトリ取得
      //-----------------------------------------------------------------------
      string documentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      string logPath = Path.Combine("Melvomex", "NovaFinder", "Log");
      // The date and the enum name are joined with no separator to form the folder name.
      m_logFolderPath = Path.Combine(documentPath, logPath, DateTime.Now.ToString("yyyy-MM-dd") + type.ToString());

      //-----------------------------------------------------------------------
      // ログフォルダー有無確認
      // なければ新規作成する
      //-----------------------------------------------------------------------
      DirectoryInfo di = new DirectoryInfo(m_logFolderPath);
      // Create also makes missing parent folders and does nothing if the folder already exists.
      di.Create();
    }

    public void WriteLog(string serialNumber, string msg)
    {
      // フルパスを取得
      string fullPath = Path.Combine(m_logFolderPath, serialNumber) + ".log";

      lock(m_fileLock)
      {
        // 末尾に追記で書き込む
        using (StreamWriter sw = File.AppendText(fullPath))
        {
          string log = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + msg;
          sw.WriteLine(log);
        }
      }
    }

    public void WriteSystemLog(string msg)
    {
      // フルパスを取得
      string fullPath = Path.Combine(m_logFolderPath, "System.log");

      lock (m_fileLock)
      {
        // 末尾に追記で書き込む
        using (StreamWriter sw = File.AppendText(fullPath))
        {
          string log = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + msg;
          sw.WriteLine(log);
        }
      }
    }

    /// <summary>
    /// Returns the enum member's Description attribute text, or its name when it has none; the
    /// value must be a named member, since its field is looked up by name.
    /// </summary>
    public static string ToDescription(Enum value)
    {
      var attributes =
          (DescriptionAttribute[])value.GetType().
              GetField(value.ToString()).
              GetCustomAttributes(typeof(DescriptionAttribute), false);

      return attributes.Length > 0 ?
          attributes[0].Description :
          value.ToString();
    }
  }
}
