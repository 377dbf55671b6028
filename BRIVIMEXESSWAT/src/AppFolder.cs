using System;
using System.IO;

namespace BRIVIMEX.ES.SWAT
{
    /// <summary>
    /// Creates the company and app folders under the drive root of Program Files when constructed;
    /// each command gets its own subfolder beneath them.
    /// </summary>
    public class AppFolder
    {
        private const string COMPANY_NAME = "Selnevel IT Solutions";
        private const string APP_NAME = "SWAT";
        private const string COMMAND_NAME1 = "ConditionalSuppress";
        private const string COMMAND_NAME2 = "CreateTechnicalDocument";
        private const string COMMAND_NAME3 = "LicenseCounterforFNL";
        private const string COMMAND_NAME4 = "LicenseCounter";

        public enum SWATCommand
        {
            ConditionalSuppress,
            CreateTechnicalDocument,
            LicenseCounterforFNL,
            LicenseCounter,
        }

        private string baseFolder;
        public AppFolder()
        {
            // Only the drive root is kept, and it ends in a separator. If Program Files is
            // C:\Program Files, the base becomes C:\ plus the company name, not a folder inside
            // Program Files. Under Mono, Program Files is empty, so the root is the file system's.
            baseFolder = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + Path.DirectorySeparatorChar);
            baseFolder += COMPANY_NAME;
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }
            baseFolder += Path.DirectorySeparatorChar + APP_NAME;
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }
        }

        //コマンド毎のフォルダを作成する
        public string CreateCommandFolder(SWATCommand commnad)
        {
            // An enum value outside the cases leaves this empty, so the app folder itself is
            // returned with a trailing separator.
            string commandFolder = "";
            switch (commnad)
            {
                case SWATCommand.ConditionalSuppress:
                    commandFolder = COMMAND_NAME1;
                    break;
                case SWATCommand.CreateTechnicalDocument:
                    commandFolder = COMMAND_NAME2;
                    break;
                case SWATCommand.LicenseCounterforFNL:
                    commandFolder = COMMAND_NAME3;
                    break;
                case SWATCommand.LicenseCounter:
                    commandFolder = COMMAND_NAME4;
                    break;
            }
            commandFolder = baseFolder + Path.DirectorySeparatorChar + commandFolder;
            if (!Directory.Exists(commandFolder))
            {
                Directory.CreateDirectory(commandFolder);
            }
            return commandFolder;
        }

    }
}
