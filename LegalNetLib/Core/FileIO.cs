namespace LegalNetLib.Core
{
    using System;
    using System.IO;
    using global::LegalNetLib.Shared;

    public static class FileIO
    {
        /// <summary>Creates the folder of a file path; a failure is logged, never thrown.</summary>
        public static void CreateDirecotrySafe(string filePathAndName)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePathAndName));
            }
            catch (Exception exception)
            {
                Helper.ErrLog(exception);
            }
        }
    }
}
