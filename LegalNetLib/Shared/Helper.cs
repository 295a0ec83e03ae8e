/*
 * Appends each exception, after the local date and time, to LegalWordErrLog.txt in the temp
 * folder, keeping earlier entries.
 */
namespace LegalNetLib.Shared
{
    using System;
    using System.IO;

    public static class Helper
    {
        private static readonly string ErrLogFile = Path.Combine(Path.GetTempPath(), "LegalWordErrLog.txt");

        public static void ErrLog(Exception exception)
        {
            File.AppendAllText(ErrLogFile, DateTime.Now + " " + exception + Environment.NewLine);
        }
    }
}
