using System;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// здесь работа с файлами
    /// ALFile - файл автозагрузки: путь к LINK.HTM и папка с музыкой
    /// </summary>

    public class FileEdit
    {

        const string ALFile = "LinKPlayer.txt";

        public bool ChkDir(string Dir)
        {
            return Directory.Exists(Dir);
        }

        public string DirFile(string Dir, string Fl)
        {
            return Path.Combine(Dir, Fl);
        }

        //один и тот же диск
        public bool DiskSame(string Fl1, string Fl2)
        {
            return String.Equals(Path.GetPathRoot(Fl1), Path.GetPathRoot(Fl2), StringComparison.OrdinalIgnoreCase);
        }

        //запись в текущую папку
        public void AutoSave(string[] Lines)
        {
            File.WriteAllLines(ALFile, Lines);
        }

        //текущая папка, потом папка программы
        public string GetAutoLoadeFirstFile()
        {
            foreach (var Dir in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
            {
                String Fl = Path.Combine(Dir, ALFile);
                if (File.Exists(Fl)) return Fl;
            }

            return "";
        }

        //строки через '\r'
        public string AutoLoade()
        {
            String Fl = GetAutoLoadeFirstFile();

            if (Fl.Length == 0) return "";

            return String.Join("\r", File.ReadAllLines(Fl));
        }

    }
}
