/*
 * Appends lines to the log file at the configured path and starts the file over once it passes
 * 10240 bytes. The exception overload routes through the string one, which swallows file errors.
 */
using System;
using System.IO;

namespace MyLog
{
    public class Logging
    {
        public static void Log(Exception e) {
            Log(e.ToString());
        }

        public static void Log(string logEntry) {
            try {
                if (File.Exists(Configuration.Config.PathToLogFile)) {
                    try {
                        FileInfo fileInfo = new FileInfo(Configuration.Config.PathToLogFile);
                        // The whole file is deleted rather than trimmed, so the append below
                        // creates a fresh file holding only this entry.
                        if (fileInfo.Length > 10240) {
                            fileInfo.Delete();
                        }
                    }
                    catch {
                        // Do Nothing
                    }
                }

                logEntry += Environment.NewLine;

                File.AppendAllText(Configuration.Config.PathToLogFile, logEntry);

            }
            catch (Exception) {
                //Do nothing
            }
        }
    }
}
