using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1

{
    public partial class LinKPlayer : Form
    {

        /// <summary>
        /// здесь работа с строками
        /// </summary>

        TextEdit TextEdit = new TextEdit();

        /// <summary>
        /// здесь работа с файлами
        /// </summary>

        FileEdit FileEdit = new FileEdit();

        /// <summary>
        /// FileList класс для формирования ссписка файлов
        /// string Name - имя файла без расширения;
        /// string File - полный путь к файлу;
        /// string Rsh - расширение файла.
        /// </summary>

        public class FileListClass : IEquatable<FileListClass>
        {

            [DisplayName("FileList")]
            public int SortByName(string name1, string name2)
            {
                return name1.CompareTo(name2);
            }

            public bool Equals(FileListClass other)
            {

                if (other == null) return false;
                // Equality uses Name only, so two files with the same title in different folders
                // count as equal.
                return this.Name.Equals(other.Name);

            }


            public string Name { get; set; }
            public string File { get; set; }
            public string Rsh { get; set; }

            /// <summary>
            /// конструктор
            /// </summary>

            public FileListClass(string Name, string File, string Rsh)
            {
                this.Name = Name;
                this.File = File;
                this.Rsh = Rsh;
            }
        }

        List<FileListClass> FileList = new List<FileListClass>();

        /// <summary>
        /// ButtnClass классс для формирования кнопок
        /// string Id - id кнопки;
        /// string Name - имя кнопки;
        /// </summary>

        public class ButtnClass
        {
            [DisplayName("Button")]
            public string Id { get; set; }
            public string Name { get; set; }
            public List<FileListClass> FList { get; set; }

            /// <summary>
            /// конструктор
            /// </summary>

            public ButtnClass(string Id, string Name, List<FileListClass> FList)
            {
                this.Id = Id;
                this.Name = Name;
                this.FList = FList;
            }

            public int ListCount() { return FList.Count(); }
            public string GetListElmName(int NEl) { return FList[NEl].Name; }
            public string GetListElmFile(int NEl) { return FList[NEl].File; }
            public string GetListElmRsh(int NEl) { return FList[NEl].Rsh; }

        }

        List<ButtnClass> ButtnList = new List<ButtnClass>();

        List<string> IndList = new List<string>();
        List<string> JsList = new List<string>();



        /// <summary>
        /// здесь полный путь к фалам
        /// </summary>

        string JsFile = "", IndFile = "";

        string OldLinkFile = "";

        /// <summary>
        /// делает кнопки активными только, когда нужная папка пере-во
        /// </summary>

        bool MainFl = false;
 
        string MDir = @"E:\MUSIK"; //сразу 

        /// <summary>
        /// добавляет новую кнопку в ButtnList если кнопку уже есть не добавляет
        /// </summary>
        /// 
        private bool AddButtn(string Buttn)
        {

            bool Rez = false;

            if (Buttn.Length != 0)
            {

                // The id is the name in lower case with apostrophes encoded and spaces removed, so
                // "My Song's" becomes "mysong%27s". Names that differ only in case or spaces
                // collide and are skipped.
                string Id = Buttn.ToLower();
                Id = Id.Replace("'", "%27");
                Id = Id.Replace(" ", "");

                if (ButtnIdChek(Id))
                {
                    // The button keeps a reference to the shared FileList, not a copy, so later
                    // Clear or Add calls change this button's list too.
                    ButtnClass Bt = new ButtnClass(Id,Buttn,FileList);
                    ButtnList.Add(Bt);
                    Rez = true;
                }



            }

            return Rez;

        }

        //перегрузка
        private bool AddButtn(string Buttn, List<FileListClass> FList) 
        {

            bool Rez = false;

            if (Buttn.Length != 0)
            {

                string Id = Buttn.ToLower();
                Id = Id.Replace("'", "%27");
                Id = Id.Replace(" ", "");

                if (ButtnIdChek(Id))
                {
                    ButtnClass Bt = new ButtnClass(Id, Buttn, FList);
                    ButtnList.Add(Bt);
                    Rez = true;
                }

            }

            return Rez;

        }

        /// <summary>
        /// проверка кнопки на повторение в ButtnList
        /// </summary>

        private bool ButtnIdChek(string Id)
        {

            bool Rez = true;

            if (ButtnList.Count != 0)
            {
                foreach (var Lt in ButtnList)
                {
                    if (Lt.Id == Id)
                    {
                        Rez = false;
                        break;
                    }
                }
            }

            return Rez;

        }

        /// <summary>
        /// добавление файлов и проход по кнопке  в js, а если таковой нет, то создание новой
        /// </summary>

        private bool AddFilesInButtn(string Button)
        {
            bool Rez = false;

                                                  //преобразуем пути файлов в отнсительные и вставляем в input файл   
            if (FileList.Count() != 0) 
            {

                SortFileList();

                int IndNum = 0;  //итератор
                int Quaty = 0;
                // Each separator in the page path is one level; climbing count - 1 levels with
                // "../" reaches the drive root from the page folder.
                int Quatt = TextEdit.QuantityOf(Path.DirectorySeparatorChar, IndFile);

                int Jst = FindNButtnJs(Button);

                // Entries are inserted at the index found before clearing; ClearJsButnPlList
                // removes from that same index, so the position stays valid.
                ClearJsButnPlList(Button);

                foreach (var FLList in FileList)
                {

                    String Rel = "";

                    richTextBoxInfo.Text += IndNum.ToString() + "|" + FLList.Name + "\n";

                    Quaty = 0;

                    for (; Quaty < Quatt - 1; Quaty++) Rel += "../"; //формиаруем относительный путь для файлов

                    // For a different drive one more "../" is added and the full path, drive
                    // letter included, is kept. On the same drive the root, such as "E:\" or "/",
                    // is dropped.
                    if (!FileEdit.DiskSame(FLList.File, LinkFile.Text))

                        Rel = Rel + "../" + FLList.File; //если только в случае разных дисков    

                    else

                        Rel += FLList.File.Substring(Path.GetPathRoot(FLList.File).Length);   //на всякий случай

                    Rel = Rel.Replace('\\', '/');                 //преобразуем обратные слэши в прямые   

                    Rel = Rel.Replace("'", "%27");

                    // IndNum both counts files and offsets each insert, keeping the sorted order
                    // in the script.
                    JsList.Insert(Jst + IndNum++, "  {'icon': iconImage, 'title': '" + FLList.Name + "', 'file': '" + Rel + "'},");   //вставляем относительные пути в файл

                }

                if (SaveJsFile())
                {
                    Rez = true;
                    richTextBoxInfo.Text += "\n JsFileSave " + IndNum.ToString();     //test：  
                }


            }

            return Rez;

        }

        /// <summary>
        /// проверяет и записывает данные из autoload
        /// </summary>

        public void ALoade() //показать ;)))
        {

            // The saved settings are split on '\r': line one is the LINK file and line two is the
            // music folder. Anything with fewer parts falls through to the folder prompt.
            string[] Gf = FileEdit.AutoLoade().Split('\r');

            if (Gf.Count() > 1)
            {

                // Setting the text fires LinkFile_TextChanged, which loads the script and page.
                LinkFile.Text = Gf[0];
                MDir = Gf[1];
                return;
            }


            using (FolderBrowserDialog Fb = new FolderBrowserDialog())
            {
                Fb.Description = "Файл автозагрузки не найден!!!\nНужен LINK файл!!!";
                if (Fb.ShowDialog() == DialogResult.OK)
                {

                    LinkSearch(Fb.SelectedPath);
                    return;
                }

                rTBFile.Text = "Файл автозагрузки не найден!!!";
            }


        }

        /// <summary>
        /// поиск link-а
        /// </summary>

        public void LinkSearch(string sdir)
        {

            richTextBoxInfo.Text = "";

            if (Directory.Exists(sdir))
            {

                DirectoryInfo DI = new DirectoryInfo(@sdir);

                // The match is exact and case-sensitive, so "link.htm" is not found.
                FileInfo FI = DI.GetFiles().FirstOrDefault(x => x.Name == "LINK.HTM");


                if (FI != null)
                {

                    LinkFile.Text = FI.FullName;

                }
                else MainFlFalse();

            }

        }

        public LinKPlayer()
        {
            InitializeComponent();

            MainFlFalse();

            AllowDrop = true;
            richTextBoxInfo.AllowDrop = true;
            rTBFile.AllowDrop = true;

            richTextBoxInfo.DragEnter += new DragEventHandler(WindowsForm_DragEnter);
            richTextBoxInfo.DragDrop += new DragEventHandler(WindowsForm_DragDrop);

            rTBFile.DragEnter += new DragEventHandler(WindowsForm_DragEnter);
            rTBFile.DragDrop += new DragEventHandler(WindowsForm_DragDrop);

            if (FileEdit.ChkDir(MDir))
                labelMdir.Text = MDir;

        }

        private void LinKPlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved only for an existing LINK file; otherwise the last path that
            // loaded fully is kept.
            if ((File.Exists(LinkFile.Text)) && LinkFile.Text.Length != 0)
            {

                string[] Buflist = { LinkFile.Text, MDir };

                FileEdit.AutoSave(Buflist);

            }
            else

            {

                if (CheckLinkFile(OldLinkFile))
                {

                    string[] Buflist = { OldLinkFile, MDir };

                    FileEdit.AutoSave(Buflist);

                }

            }
        }



        private void LinKPlayer_Load(object sender, EventArgs e)
        {
            ALoade();
        }

        /// <summary>
        /// Условие изменения пути к файлу Link
        /// </summary>

        private void LinkFile_TextChanged(object sender, EventArgs e)
        {

            richTextBoxInfo.Clear();

            if (CheckLinkFile(LinkFile.Text))
            {


                if (LoadJsFile())
                {

                    richTextBoxInfo.Text += "JsFile Loaded";

                    if (LoadIndFile())
                    {

                        richTextBoxInfo.Text += "\nIndFile Loaded";

                        // OldLinkFile is updated only after both the script and the page loaded,
                        // so it always names a complete player.
                        OldLinkFile = LinkFile.Text;

                        MainFlTrue();   //кнопки активируются

                        LoadButtn();    //загружаем кнопки в ButtnList

                    }
                    else richTextBoxInfo.Text += "Проблемки LoadIndFile";


                }
                else
                {
                    richTextBoxInfo.Text = "Проблемки LoadJsFile";
                    MainFlFalse();
                }

            }
            else
            {

                //Информация о косяках!!!
                if (!File.Exists(LinkFile.Text)) richTextBoxInfo.Text = "LinkFolder " + LinkFile.Text + " нет";
                if (!File.Exists(IndFile)) richTextBoxInfo.Text += "\nIndFile " + IndFile + " нет";
                if (!File.Exists(JsFile)) richTextBoxInfo.Text += "\nJsFile " + JsFile + " нет";

                MainFlFalse();

            }
        }

        /// <summary>
        /// загрузка кнопок в ButtnList
        /// </summary>

        private bool LoadButtn()
        {
            bool rez = false;

            if (IndList.Count() != 0)
            {
                ButtnList.Clear();

                foreach (var item in IndList)
                {
                    // Rebuilding replaces ButtnList only when the page has lines; an empty page
                    // leaves the old buttons in place.
                    if (item.IndexOf("<button id=\"") != -1)
                    {

                        // Parsing expects the whole tag on one line as id="..." followed later by
                        // ">Name<", which is the form SaveButtnes writes.
                        string Id = item.Substring(item.IndexOf("id=\"") + 4);
                        string Name = item.Substring(item.IndexOf("\">") + 2);

                        Name = Name.Substring(0, Name.IndexOf("<"));
                        Id = Id.Substring(0, Id.IndexOf("\""));

                        // Buttons read back from the page share the current FileList rather than
                        // their own file lists.
                        ButtnClass ttl = new ButtnClass(Id, Name, FileList);

                        ButtnList.Add(ttl);

                    }

                }

                rez = true;

            }

            return rez;

        }

        /// <summary>
        /// проверка файла lint.HTM
        /// </summary>

        private bool CheckLinkFile(string File)
        {

            bool rez = false;

            // Only paths with a LINK folder are accepted, because the script and page paths are
            // derived from it.
            if ((File.Length != 0) && File.IndexOf(Path.DirectorySeparatorChar + "LINK" + Path.DirectorySeparatorChar) > -1)
            {

                // The +5 cuts just after the separator and "LINK", with no trailing separator.
                JsFile = File.Substring(0, File.IndexOf(Path.DirectorySeparatorChar + "LINK") + 5);

                IndFile = Path.Combine(JsFile, "DATA", "Js", "player", "audio-player-html5", "index.html");
                JsFile = Path.Combine(JsFile, "DATA", "Js", "player", "audio-player-html5", "js", "index.js"); //отрезаем файл

                richTextBoxInfo.Text += "\n" + JsFile + "\n" + IndFile;

                LinkJsFile.Text = JsFile;

                // The colours report which stage failed: Red on LinkJsFile means the script is
                // missing, Orange means only index.html is missing.
                if (System.IO.File.Exists(File))  
                {

                    
                    if (System.IO.File.Exists(JsFile))
                    {

                        if (System.IO.File.Exists(IndFile))
                        {

                            rez = true;
                            LinkJsFile.BackColor = Color.Green;

                        }
                        else LinkJsFile.BackColor = Color.Orange;
                    }
                    else LinkJsFile.BackColor = Color.Red;

                    LinkFile.BackColor = Color.Green;

                }
                else LinkFile.BackColor = Color.Red;
            }
            else
            {
                LinkJsFile.Clear();
                LinkFile.BackColor = Color.Red;
                LinkJsFile.BackColor = Color.Red;

            }
            return rez;

        }

        //текст JsFile
        private bool LoadJsFile()
        {

            bool rez = false;

            JsList.Clear();

            if (File.Exists(JsFile))
            {

                // Reads from the text box, which CheckLinkFile has just set equal to JsFile.
                String[] Tb = System.IO.File.ReadAllLines(LinkJsFile.Text, Encoding.UTF8);

                foreach (var item in Tb) JsList.Add(item);

                if (JsList.Count > 0)
                {
                    rez = true;
                }
            }

            return rez;

        }

        /// <summary>
        /// текст из IndFile
        /// </summary>

        private bool LoadIndFile()
        {
            bool rez = false;

            IndList.Clear();

            if (File.Exists(IndFile))
            {

                String[] Tb = System.IO.File.ReadAllLines(IndFile, Encoding.UTF8);                 //загружаем файл

                foreach (var item in Tb) IndList.Add(item); //переносим в лист

                if (IndList.Count > 0)
                {
                    rez = true;
                }

            }

            return rez;

        }

        /// <summary>
        /// активация и деактивация элементов на форме 
        /// </summary>

        private void MainFlFalse()
        {

            MainFl = false;
            ChoseFQsave.Enabled = MainFl;

            DefaultList.Enabled = MainFl;

        }

        private void MainFlTrue()
        {

            MainFl = true;
            ChoseFQsave.Enabled = MainFl;

            DefaultList.Enabled = MainFl;
        }

        /// <summary>
        /// поиск дерриктории FileSearch(@sdir, 0); и сбор информации о файлах
        /// LVL = 0 - включая вложенные папки
        /// LVL > 0 - только sdir
        /// </summary>

        public void FileSearch(string dir, int Lv)
        {

            if (Directory.Exists(dir))
            {

                string[] file_sp = { "*.mp4", "*.mp3", "*.wav", "*.webm" };

                string fname = "";

                DirectoryInfo DI = new DirectoryInfo(@dir);

                if (Lv == 0)
                {
                    // Distinct compares FileInfo objects by reference, so it does not merge
                    // duplicates. Extension matching follows Windows wildcard rules.
                    FileInfo[] FI = file_sp.SelectMany(fi => DI.GetFiles(fi, SearchOption.AllDirectories)).Distinct().ToArray();

                    if (FI.Length != 0)
                    {

                        for (int a = 0; a < FI.Length; a++)
                        {

                            fname = TextEdit.TextCorrect(Path.GetFileNameWithoutExtension(FI[a].FullName));

                            FileListClass FLCl = new FileListClass(fname, FI[a].FullName, Path.GetExtension(FI[a].FullName));

                            FileList.Add(FLCl);
                        }

                    }
                }
                else
                {

                    FileInfo[] FI = file_sp.SelectMany(fi => DI.GetFiles(fi, SearchOption.TopDirectoryOnly)).Distinct().ToArray();

                    if (FI.Length != 0)
                    {

                        for (int a = 0; a < FI.Length; a++)
                        {

                            fname = TextEdit.TextCorrect(Path.GetFileNameWithoutExtension(FI[a].FullName));

                            FileListClass FLCl = new FileListClass(fname, FI[a].FullName, Path.GetExtension(FI[a].FullName));

                            FileList.Add(FLCl);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// нахождение файлик у вузила с кнопками
        /// </summary>

        private int FindNButtnJs(string buttn)
        {

            int fnd = -1;

            string Id = TextEdit.TextCorrect(buttn.ToLower()).Replace(" ", "");

            for (int a = 0; a < JsList.Count; a++)
                if (JsList[a].IndexOf("getElementById('" + Id + "')") > -1)
                {
                    // The name is looked up under the id that AddButtn makes of it. The offset 4
                    // assumes the handler keeps its generated shape: getElementById line,
                    // preventDefault, delall, update([, then the first entry. Returns -1 when the
                    // button id is absent.
                    fnd = a + 4;
                    break;
                }

            return fnd;

        }

        private int FindNJs(string txt)
        {

            int fnd = -1;

            for (int a = 0; a < JsList.Count; a++)
                if (JsList[a].IndexOf(txt) > -1)
                {
                    fnd = a;
                    break;
                }

            return fnd;

        }

        private int FindNInd(string txt)
        {

            int fnd = -1;

            for (int a = 0; a < IndList.Count; a++)
                if (IndList[a].IndexOf(txt) > -1)
                {
                    fnd = a;
                    break;
                }

            return fnd;

        }

        /// <summary>
        /// отображение файлов input-type файла
        /// </summary>

        public void ShowFileList()
        {

            rTBFile.Clear();

            int a = 0;

            if (FileList.Count() != 0)
            {
                foreach (var FLList in FileList)
                {
                    rTBFile.Text = rTBFile.Text + a++ + "|" + FLList.Name + "|" + FLList.File + "\n";
                }
            }

        }

        /// <summary>
        /// показ всех кнопок
        /// </summary>
        public void ShowButtnList()
        {

            rTBFile.Clear();

            int a = 0;

            if (ButtnList.Count() != 0)
            {

                foreach (var FLList in ButtnList)
                {
                    rTBFile.Text = rTBFile.Text + a++ + "|" + FLList.Id + "|" + FLList.Name + "\n";
                }

            }

        }

        /// <summary>
        /// Удаление элементов между элементами(кнопками)
        /// </summary>


        //удаление файлов прежнего запуска
        private void ClearJsDefPlList()
        {


            var a = 0;
            int To = 0, From = 0;

            foreach (string item in JsList)
            {

                a++;

                //в JSPlayer const playList

                if (item == "  playList: [") From = a;
                // From holds the 1-based line number of the "  playList: [" line, which is also
                // the 0-based index of the first entry below it. To is the 0-based index of the
                // closing line, the first that starts with "]", so a "]" inside an entry does not
                // end the list.
                if ((From > 0) && item.TrimStart().StartsWith("]")) { To = a - 1; break; }

            }

            // Deletes To - From entries at the same index, so every old entry between the opening
            // and the "]" goes and the bracket stays. If no playList line exists, To stays 0 and
            // nothing is removed.
            for (a = 0; a < To - From; a++) JsList.RemoveAt(From);  //на одну позицию ниже указанной

        }

        //удаление файлов поочерёдно
        private void ClearJsButnPlList(string buttn)
        {

            var Jst = FindNButtnJs(buttn);

            // The loop stops on the first line starting with "]", so it assumes that line exists
            // after Jst; if FindNButtnJs returned -1 the index is out of range.
            while (!JsList[Jst].StartsWith("]"))
            {

                JsList.RemoveAt(Jst);

            }

        }

        private void ClearList_Click(object sender, EventArgs e)
        {

            FileList.Clear();
            rTBFile.Clear();

        }


        //удаление всех кнопок
        private bool DelAllButtn()
        {

            bool rez = false;

            ButtnList.Clear();

            if (DelAllIndButtn() && DelAllJsButtn()) rez = true;

            return rez;
        }

        private bool DelAllIndButtn()
        {

            bool rez = false;

            if (IndList.Count() != 0)
            {

                // Walks backwards so RemoveAt does not shift lines still to be checked; index 0 is
                // never tested.
                for (int a = IndList.Count() - 1; a > 0; a--)

                    if (IndList[a].IndexOf("<button id=\"") != -1)
                        IndList.RemoveAt(a);

                if (SaveIndFile()) rez = true;

            }

            return rez;

        }


        private bool DelAllJsButtn()
        {

            bool rez = false;

            // Removes every line after the "// TEST: update playlist" marker, so all generated
            // handlers must stay below it. If the marker is missing nothing is removed.
            int FdJs = FindNJs("// TEST: update playlist");

            for (int a = JsList.Count() - 1; FdJs > -1 && a > FdJs; a--)
                JsList.RemoveAt(a);

            if (SaveJsFile()) rez = true;

            return rez;
        }

        /// <summary>
        /// нажатие кнопки delist - инициализация функции ClearJsDefPlList(); с вызовом FileSearch(@sdir, 0); 
        /// </summary>

        private void DefaultList_Click(object sender, EventArgs e)
        {

            // The +6 keeps the LINK folder with its trailing separator before DATA is appended.
            // LinkFile must contain a LINK folder or Substring throws.
            string sdir = LinkFile.Text.Substring(0, LinkFile.Text.IndexOf(Path.DirectorySeparatorChar + "LINK") + 6);
            sdir = Path.Combine(sdir, "DATA", "Js", "player", "Data");

            rTBFile.Clear(); FileList.Clear(); ClearJsDefPlList(); FileSearch(@sdir, 1);

            richTextBoxInfo.Text = "DeFPlayList " + FileList.Count().ToString() + "\n\n";

            if (FileList.Count() != 0)
            {

                int Jst = 0, Jsd = 0;

                SortFileList();

                // Jsd keeps the last matching playList line, and because Jst is 1-based it is the
                // index just below that line, where inserts begin.
                foreach (string item in JsList)  //кроме последнего условия !!!
                {

                    Jst++;

                    //в JSPlayer const playList

                    if (item == "  playList: [") Jsd = Jst;

                }


                Jst = 0;

                foreach (var FLList in FileList)
                {

                    // Default entries point at ../Data/ plus the bare file name, relative to the
                    // player page, so only files directly in the Data folder are listed
                    // (FileSearch level 1).
                    JsList.Insert(Jsd + Jst, "  {'icon': iconImage, 'title': '" + FLList.Name + "', 'file': '../Data/" + TextEdit.TextCorrect(TextEdit.LastOf(FLList.File, Path.DirectorySeparatorChar)) + "'},");

                    richTextBoxInfo.Text += FLList.Name + "\n";

                    Jst++;


                }

                if (SaveJsFile())
                {

                    richTextBoxInfo.Text += "\n JsFileSave " + Jst.ToString();     //test：  

                }
                else richTextBoxInfo.Text += "\n JsFileSave Лажа";   //test：

            }
            else rTBFile.Text = sdir + " пустой!!!";

        }


        /// <summary>
        /// вызов проводника на папку с muzon-ами :)
        /// </summary>

        private void ChoseFQsave_Click(object sender, EventArgs e)
        {



            if (LinkFile.Text.IndexOf(Path.DirectorySeparatorChar + "LINK") > 0)
            {

                String SDir = Path.Combine(LinkFile.Text.Substring(0, LinkFile.Text.IndexOf(Path.DirectorySeparatorChar + "LINK") + 6), "DATA", "Js", "player", "Data");

                if (System.IO.Directory.Exists(SDir))
                {
                    System.Diagnostics.Process.Start("explorer", SDir);
                }
                else rTBFile.Text = "Нет папки - " + SDir;

            }




        }

        private void GetLoadFile_Click(object sender, EventArgs e)
        {

            String Fl = FileEdit.GetAutoLoadeFirstFile();

            if (!String.IsNullOrEmpty(Fl)) rTBFile.Text = "LoadeFile:\n" + Fl;
            else rTBFile.Text = "LoadeFile не найден!!!";

        }

        //показать все файлы и папки
        private void MList_Click(object sender, EventArgs e)
        {

            // If the dialog is cancelled, MDir is unchanged and the scan below is skipped.
            if (!Directory.Exists(MDir)) ShowFolderDialog();

            if (Directory.Exists(MDir))
            {

                // The old buttons are wiped from both files before scanning, so a scan that finds
                // no folders still leaves the page with no buttons.
                DelAllButtn();
                String DName = "";

                DirectoryInfo DI = new DirectoryInfo(@MDir);

                foreach (var vDir in DI.GetDirectories())
                {

                    DName = FileEdit.DirFile(MDir, vDir.Name);

                    // Each subfolder rebuilds FileList, and the button gets its own copied list,
                    // so buttons do not share entries.
                    FileList.Clear();

                    FileSearch(DName, 0);

                    if (FileList.Count() != 0)
                    {

                        SortFileList();

                        List<FileListClass> FilesList = new List<FileListClass>();

                        foreach (var FLList in FileList)
                        {

                            // File names are escaped here, and ToHtmFile escapes again; the
                            // replacement text holds no apostrophe, so the second pass changes
                            // nothing.
                            string NameF1 = FLList.Name.Replace("'", "%27");
                            string FileF1 = FLList.File.Replace("'", "%27");

                            FileListClass FLCl = new FileListClass(NameF1, FileF1, FLList.Rsh);

                            FilesList.Add(FLCl);

                        }

                        AddButtn(vDir.Name, FilesList);

                    }

                }

                string BName = "";

                foreach (var BtList in ButtnList)
                {

                    BName += BtList.Id + " | " + BtList.ListCount().ToString() + "\n";

                }

                rTBFile.Text = BName;

                SaveButtnes();     //запись кнопок в файлы        

            }

        }

        /// <summary>
        /// добавление кнопок в ButtnList
        /// </summary>
        private void Pusk()
        {

            rTBFile.Clear(); richTextBoxInfo.Clear();

            AddButtn("NewList");

            AddFilesInButtn("NewList");

        }

        private void Puskk_Click(object sender, EventArgs e)
        {

            Pusk();

        }

        /// <summary>
        /// запись кнопок в файлы и прочее добавление кнопок
        /// перезапись ButtnList
        /// </summary>

        bool SaveButtnes()
        {

            bool rez = false;

            int btl = 0; int btk = 0;

            int FdJs = FindNJs("// TEST: update playlist");

            // Buttons are inserted right after the marker comment; if the marker is missing this
            // becomes 0 and they go to the top of the page.
            int FdInd = FindNInd("<!-- Test update playlist -->") + 1;

            if (ButtnList.Count() != 0)
            {

                // Half the buttons go in a left column, the rest in a right one. With 5 buttons
                // btd is 2: indexes 0 to 2 sit left at 20, 40, 60 px, and indexes 3 and 4 sit
                // right at 40 and 60 px.
                int btd = ButtnList.Count() / 2;

                DelAllIndButtn(); DelAllJsButtn();

                foreach (var BtList in ButtnList)
                {


                    if (BtList.ListCount() != 0)
                    {

                        // Only buttons with files advance btl, so empty buttons leave no gap in
                        // the layout.
                        if (btl > btd)
                        {

                            btk = 20 + ((btl - btd) * 20);

                            IndList.Insert(FdInd + btl, "<button id=\"" + BtList.Id + "\" style = \"position: absolute; z-index:99999; top: " + btk + "px; right: 20px;\">" + BtList.Name + "</button>");
                        }
                        else
                        {
                            btk = 20 + (btl * 20);

                            IndList.Insert(FdInd + btl, "<button id=\"" + BtList.Id + "\" style = \"position: absolute; z-index:99999; top: " + btk + "px; left: 20px;\">" + BtList.Name + "</button>");
                        }

                        JsList.Add("document.getElementById('" + BtList.Id + "').addEventListener('click', function(e) {");
                        JsList.Add("e.preventDefault();");

                        JsList.Add("AP.delall();");
                        JsList.Add("AP.update([");

                        if (BtList.ListCount() != 0)
                        {

                            for (int FLCnt = 0; FLCnt < BtList.ListCount(); FLCnt++)
                            {

                                JsList.Add("  {'icon': iconImage, 'title': '" + BtList.GetListElmName(FLCnt) + "', 'file': '" + ToHtmFile(BtList.GetListElmFile(FLCnt)) + "'},");

                            }

                        }


                        JsList.Add("]);"); //вставляем относительные пути в файл
                        // WriteLine adds its own line break, so this "\n" leaves a blank line
                        // between handlers.
                        JsList.Add("})\n"); //вставляем относительные пути в файл

                        btl++;

                    }

                }

                SaveIndFile();
                SaveJsFile();



            }
            // rez is never set, so this always returns false whatever was written.
            return rez;
        }

        /// <summary>
        /// запись JsFile
        /// </summary>

        bool SaveJsFile()
        {
            bool rez = false;

            if (File.Exists(JsFile))
            {

                // Truncate requires the file to exist, hence the Exists check. The writer is not
                // in a using block, so an exception while writing leaves the file open and partly
                // written.
                FileStream File = new FileStream(JsFile, FileMode.Truncate,
                   FileAccess.Write, FileShare.Read);
                StreamWriter strmwriter = new StreamWriter(File, Encoding.UTF8);

                foreach (var FLList in JsList) strmwriter.WriteLine(FLList);

                strmwriter.Dispose();

                rez = true;

            }

            return rez;

        }

        /// <summary>
        /// запись IndFile
        /// </summary>

        bool SaveIndFile()
        {

            bool rez = false;

            if (File.Exists(IndFile))

            {

                FileStream File = new FileStream(IndFile, FileMode.Truncate,
                    FileAccess.Write, FileShare.Read);
                StreamWriter strmwriter = new StreamWriter(File, Encoding.UTF8);

                foreach (var FLList in IndList) strmwriter.WriteLine(FLList);

                strmwriter.Dispose();

                rez = true;
            }

            return rez;

        }


        /// <summary>
        /// сортировка войл листа и если он есть выводим
        /// </summary>

        private void SortList_Click(object sender, EventArgs e)
        {
            SortFileList();
            ShowFileList();

        }

        public void SortFileList()
        {

            if (FileList.Count() != 0)
            {

                FileList.Sort((x, y) =>
                {
                    // Null names sort first; the comparison depends on the current culture.
                    if (x.Name == null && y.Name == null) return 0;
                    else if (x.Name == null) return -1;
                    else if (y.Name == null) return 1;
                    else
                        return x.Name.CompareTo(y.Name);
                });

            }

        }

        /// <summary>
        /// функция выбора дирриктории через FolderBrowserDialog
        /// </summary>

        protected string ShowFolderDialog()
        {

            using (FolderBrowserDialog Fb = new FolderBrowserDialog())
            {
                Fb.ShowNewFolderButton = false;
                Fb.Description = "Нужен путь к файлам";
                if (Fb.ShowDialog() == DialogResult.OK)
                {

                    MDir = Fb.SelectedPath;
                    labelMdir.Text = MDir;
                }
            }

            return MDir;
        }


        private void ChangeMList_Click(object sender, EventArgs e)
        {

            ShowFolderDialog();

        }

        /// <summary>
        /// преобрезоание путей в относительные 
        /// пример HtmFile ='../../../music8/Artist - Song.mp3'
        /// </summary>

        private String ToHtmFile(String HtmFile)
        {

            if (HtmFile.Length != 0)
            {

                string Abl = "";

                // Same rule as in AddFilesInButtn. For a page four folders deep,
                // E:\A\B\C\index.html has 4 separators, giving "../../../" before the path
                // without its root.
                for (int a = 0; a < TextEdit.QuantityOf(Path.DirectorySeparatorChar, IndFile) - 1; a++) Abl += "../";

                if (!FileEdit.DiskSame(HtmFile, LinkFile.Text))
                    HtmFile = "../" + Abl + HtmFile;
                else
                    HtmFile = Abl + HtmFile.Substring(Path.GetPathRoot(HtmFile).Length);   //на всякий случай

                HtmFile = HtmFile.Replace('\\', '/');                 //преобразуем обратные слэши в прямые   

                // Apostrophes are encoded because the entries are written inside single-quoted JS
                // strings.
                HtmFile = HtmFile.Replace("'", "%27");


            }

            return HtmFile;

        }

        private void WindowsForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void WindowsForm_DragDrop(object sender, DragEventArgs e)
        {

            richTextBoxInfo.Text = "";

            bool fnd = false;

            string[] file_sp = { ".mpg", ".avi", ".mp4", ".mp3", ".wav", ".webm", ".htm" };

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            foreach (var file in files)
            {

                // GetAttributes throws when a dropped path no longer exists.
                FileAttributes attr = System.IO.File.GetAttributes(file);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)

                    FileSearch(file, 0);

                else
                {

                    fnd = false;

                    // Matching is against the lowered extension, but the LINK.HTM name check is
                    // exact-case.
                    foreach (var fs_lst in file_sp) if (Path.GetExtension(file).ToLower() == fs_lst) fnd = true;

                    richTextBoxInfo.Text = Path.GetExtension(file).ToLower();

                    if (fnd)
                    {

                        if ((Path.GetExtension(file).ToLower() == ".htm") && (Path.GetFileName(file) == "LINK.HTM")) LinkFile.Text = file;
                        else
                        {

                            FileListClass FLCl = new FileListClass(TextEdit.TextCorrect(Path.GetFileNameWithoutExtension(file)), file, Path.GetExtension(file));

                            FileList.Add(FLCl);
                            richTextBoxInfo.Text += "\n" + file;

                        }

                    }

                }

            }

            ShowFileList();


        }



    }

}
