/*
 * Tests that drive the LinKPlayer form through its controls and its drag-and-drop handler, each
 * inside a new temporary folder that is also the current directory. The constructor copies the
 * LINK stubs and builds a Music tree. Start writes the autoload file and shows the form. The tests
 * then check control texts and colours and the index.js and index.html files that the form
 * rewrites. Between, Handler and Resolved read playlist entries from the script and turn them back
 * into full paths. Parallel runs are turned off because the current directory is shared by the
 * whole process.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LinKPlayer.Tests
{
    //форма, на которую тест бросает файлы через её собственный OnDragDrop
    class Dropper : WindowsFormsApplication1.LinKPlayer
    {
        /// <summary>
        /// Wraps the paths as FileDrop data and calls the form's protected OnDragDrop directly, so
        /// no real drag or DragEnter takes place.
        /// </summary>
        public void Drop(params string[] Files)
        {
            OnDragDrop(new DragEventArgs(new DataObject(DataFormats.FileDrop, Files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }
    }

    //каждый тест: копия stubs/LINK и папка Music во временной папке, она же текущая
    public class JobsTests : IDisposable
    {
        /// <summary>
        /// JsFile and IndFile are the player page files the form rewrites, and Page is the folder
        /// their relative 'file' paths start from.
        /// </summary>
        string Dir, LinkHtm, Music, Page, JsFile, IndFile;
        /// <summary>
        /// Stays null if a test never calls Start, which is why Dispose checks it.
        /// </summary>
        Dropper F;

        public JobsTests()
        {
            // A random name gives every test a fresh folder with no files left over from an
            // earlier test.
            Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string Src = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LINK");
            foreach (var Fl in Directory.GetFiles(Src, "*", SearchOption.AllDirectories))
            {
                // Keeps the path below Src: for Src ".../LINK" and file ".../LINK/DATA/a",
                // Substring(Src.Length + 1) gives "DATA/a", which is placed under Dir/LINK.
                string To = Path.Combine(Dir, "LINK", Fl.Substring(Src.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(To));
                File.Copy(Fl, To);
            }
            LinkHtm = Path.Combine(Dir, "LINK", "LINK.HTM");
            Page = Path.Combine(Dir, "LINK", "DATA", "Js", "player", "audio-player-html5");
            JsFile = Path.Combine(Page, "js", "index.js");
            IndFile = Path.Combine(Page, "index.html");
            Music = Path.Combine(Dir, "Music");
            // Rock has a file nested in Live, Jazz Club has a space and an apostrophe, and Empty
            // holds only a non-media file.
            Media("Rock/b.mp3", "Rock/Live/a.mp3", "Jazz Club/Don't Stop.wav", "Empty/notes.txt");
            // Set last, so the relative "LinKPlayer.txt" written by Start lands in Dir.
            Directory.SetCurrentDirectory(Dir);
        }

        public void Dispose()
        {
            if (F != null) F.Dispose();
            // Leaves the folder before deleting it, since Windows will not delete a directory that
            // is current.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Creates empty files under Music, making parent folders as needed, and returns their full
        /// paths in the order given.
        /// </summary>
        string[] Media(params string[] Names)
        {
            return Names.Select(N =>
            {
                string Fl = Path.Combine(Music, N);
                Directory.CreateDirectory(Path.GetDirectoryName(Fl));
                File.WriteAllText(Fl, "");
                return Fl;
            }).ToArray();
        }

        void Start(string Link)
        {
            // Two lines, the LINK.HTM path first and then the music folder, in the same order the
            // close test expects after saving.
            File.WriteAllLines("LinKPlayer.txt", new[] { Link, Music });
            Start();
        }

        /// <summary>
        /// Uses whatever autoload file already exists, so a restore can be tested after Close.
        /// </summary>
        void Start()
        {
            F = new Dropper();
            F.Show();
            // Lets pending form events run before the test reads any control.
            Application.DoEvents();
        }

        /// <summary>
        /// Searches only the form's top-level Controls by Name.
        /// </summary>
        Control C(string Name) { return F.Controls[Name]; }

        void Click(string Name) { ((Button)C(Name)).PerformClick(); }

        //строки файла между строкой From и первой за ней строкой с To
        static string[] Between(string Fl, string From, string To)
        {
            // Skip(1) drops the From line itself, and TakeWhile stops before the first To line. If
            // From is never found, the result is empty.
            var L = File.ReadAllLines(Fl).SkipWhile(x => x.IndexOf(From) < 0).Skip(1);
            return L.TakeWhile(x => x.IndexOf(To) < 0).ToArray();
        }

        //строки с 'file' в обработчике кнопки Id
        string[] Handler(string Id)
        {
            return Between(JsFile, "getElementById('" + Id + "')", "]);").Where(x => x.Contains("'file'")).ToArray();
        }

        //полные пути файлов из 'file': '…' относительно страницы плеера
        string[] Resolved(string[] Entries)
        {
            // For example, "'file': '../Data/Don%27t [b].mp3'" unescapes to "../Data/Don't
            // [b].mp3" and resolves to LINK/DATA/Js/player/Data/Don't [b].mp3.
            return Entries.Select(x => Path.GetFullPath(Path.Combine(Page, Uri.UnescapeDataString(Regex.Match(x, "'file': '([^']*)'").Groups[1].Value)))).ToArray();
        }

        [Fact]
        public void StartRestoresAutoloadAndLoadsPlayer()
        {
            Start(LinkHtm);

            Assert.Equal(LinkHtm, C("LinkFile").Text);
            Assert.Contains("JsFile Loaded", C("richTextBoxInfo").Text);
            Assert.Contains("IndFile Loaded", C("richTextBoxInfo").Text);
            Assert.True(C("DefaultList").Enabled);
            Assert.Equal(Color.Green, C("LinkFile").BackColor);
            Assert.Equal(Color.Green, C("LinkJsFile").BackColor);
        }

        [Fact]
        public void LinkPathAcceptedOnlyInLinkFolderWithPlayer()
        {
            // A LINK.HTM outside the LINK folder has no player page beside it, so the link must be
            // shown red.
            string Stray = Path.Combine(Dir, "LINK.HTM");
            File.Copy(LinkHtm, Stray);
            Start(Stray);

            Assert.Equal(Color.Red, C("LinkFile").BackColor);
            Assert.Contains("нет", C("richTextBoxInfo").Text);
            Assert.False(C("DefaultList").Enabled);

            F.LinkSearch(Path.Combine(Dir, "LINK"));
            Assert.Equal(LinkHtm, C("LinkFile").Text);
            Assert.Contains("IndFile Loaded", C("richTextBoxInfo").Text);
            Assert.True(C("DefaultList").Enabled);

            File.Delete(IndFile);
            // Clearing the text first makes the next assignment a real change even though the
            // value is the same.
            C("LinkFile").Text = "";
            C("LinkFile").Text = LinkHtm;
            Assert.Equal(Color.Orange, C("LinkJsFile").BackColor);
            Assert.Contains("IndFile " + IndFile + " нет", C("richTextBoxInfo").Text);
            Assert.False(C("DefaultList").Enabled);
        }

        [Fact]
        public void DefListWritesDataFilesOnce()
        {
            // A name with an apostrophe and brackets checks the %27 escaping. The second click
            // checks that the list is replaced rather than appended.
            File.WriteAllText(Path.Combine(Dir, "LINK", "DATA", "Js", "player", "Data", "Don't [b].mp3"), "");
            Start(LinkHtm);
            Click("DefaultList");
            Click("DefaultList");

            Assert.Equal(new[] { "  {'icon': iconImage, 'title': 'Don%27t [b]', 'file': '../Data/Don%27t [b].mp3'},", "  {'icon': iconImage, 'title': 'one', 'file': '../Data/one.mp3'},", "  {'icon': iconImage, 'title': 'two', 'file': '../Data/two.mp3'}," },
                Between(JsFile, "  playList: [", "  ]"));
        }

        [Fact]
        public void MListMakesButtonPerFolderWithMedia()
        {
            Start(LinkHtm);
            Click("MList");

            // The two lines after the marker are sorted, so the test does not depend on button
            // order.
            var Buttons = File.ReadAllLines(IndFile).SkipWhile(x => x != "<!-- Test update playlist -->").Skip(1).Take(2).OrderBy(x => x).ToArray();
            // The button id is lowercased and has its space removed: "Jazz Club" becomes
            // "jazzclub".
            Assert.StartsWith("<button id=\"jazzclub\"", Buttons[0]);
            Assert.EndsWith(">Jazz Club</button>", Buttons[0]);
            Assert.StartsWith("<button id=\"rock\"", Buttons[1]);
            Assert.Equal(new[] { Path.Combine(Music, "Rock", "Live", "a.mp3"), Path.Combine(Music, "Rock", "b.mp3") }, Resolved(Handler("rock")));
            Assert.Contains("rock | 2", C("rTBFile").Text);
            Assert.DoesNotContain("empty", C("rTBFile").Text);

            // Running MList again after the folder is removed must drop its button and handler and
            // must not duplicate rock.
            Directory.Delete(Path.Combine(Music, "Jazz Club"), true);
            Click("MList");
            Assert.DoesNotContain("jazzclub", File.ReadAllText(IndFile) + File.ReadAllText(JsFile));
            Assert.Single(File.ReadAllLines(IndFile), x => x.StartsWith("<button id=\"rock\""));
            Assert.Single(File.ReadAllLines(JsFile), x => x.Contains("getElementById('rock')"));

            //без метки скрипт остаётся
            File.WriteAllLines(JsFile, File.ReadAllLines(JsFile).Where(x => x != "// TEST: update playlist"));
            C("LinkFile").Text = "";
            C("LinkFile").Text = LinkHtm;
            Click("MList");
            Assert.Contains("  playList: [", File.ReadAllLines(JsFile));
        }

        [Fact]
        public void DropTakesMediaOnceAndLinkFile()
        {
            Start("none");
            var Fl = Media("c.mp3", "notes.txt");
            // c.mp3 and the two Rock files give 3 list lines, notes.txt is skipped, and LINK.HTM
            // sets the link field.
            F.Drop(Fl[0], Fl[1], Path.Combine(Music, "Rock"), LinkHtm);

            Assert.Equal(LinkHtm, C("LinkFile").Text);
            var Lines = C("rTBFile").Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, Lines.Length);
            Assert.Contains("|c|" + Fl[0], Lines[0]);
            Assert.DoesNotContain("notes", C("rTBFile").Text);
        }

        [Fact]
        public void PuskFillsNewListHandler()
        {
            Start(LinkHtm);
            F.Drop(Path.Combine(Music, "Jazz Club", "Don't Stop.wav"), Path.Combine(Music, "Rock"), Media("Mix [1].mp3")[0]);
            Click("Puskk");

            var List = Handler("newlist");
            Assert.All(List, x => Assert.Matches("^  \\{'icon': iconImage, 'title': '[^']*', 'file': '[^']*'\\},$", x));
            // Ordinal order puts the uppercase names D and M before a and b.
            Assert.Equal(new[] { "Don't Stop.wav", "Mix [1].mp3", "a.mp3", "b.mp3" }, Resolved(List).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
            // Every entry must resolve to an existing file, which confirms the relative paths are
            // built from the page folder.
            Assert.All(Resolved(List), x => Assert.True(File.Exists(x)));

            // After ClearList, a single drop must give a handler with only that file.
            Click("ClearList");
            F.Drop(Path.Combine(Music, "Rock", "b.mp3"));
            Click("Puskk");
            Assert.Equal(new[] { Path.Combine(Music, "Rock", "b.mp3") }, Resolved(Handler("newlist")));
        }

        [Fact]
        public void SortAndClearList()
        {
            Start(LinkHtm);
            F.Drop(Path.Combine(Music, "Rock", "b.mp3"));
            F.Drop(Path.Combine(Music, "Rock", "Live", "a.mp3"));
            // Lines start with "index|name|", and the first file dropped gets index 0.
            Assert.StartsWith("0|b|", C("rTBFile").Text);

            Click("SortFList");
            Assert.StartsWith("0|a|", C("rTBFile").Text);
            Assert.Contains("1|b|", C("rTBFile").Text);

            Click("ClearList");
            // Sorting an empty list must leave the text empty.
            Click("SortFList");
            Assert.Equal("", C("rTBFile").Text);
        }

        [Fact]
        public void DataButtonTellsOfMissingFolder()
        {
            Start(LinkHtm);
            string Data = Path.Combine(Dir, "LINK", "DATA", "Js", "player", "Data");
            Directory.Delete(Data, true);
            Click("ChoseFQsave");

            Assert.Equal("Нет папки - " + Data, C("rTBFile").Text);
        }

        [Fact]
        public void GetLoadFileShowsAutoloadFile()
        {
            Start(LinkHtm);
            Click("GetLoadFile");
            // Expects the autoload file found in the current directory, which is Dir.
            Assert.Equal("LoadeFile:\n" + Path.Combine(Dir, "LinKPlayer.txt"), C("rTBFile").Text);

            File.Delete("LinKPlayer.txt");
            Click("GetLoadFile");
            Assert.Equal("LoadeFile не найден!!!", C("rTBFile").Text);
        }

        [Fact]
        public void CloseSavesAndNextStartRestores()
        {
            Start("none");
            F.LinkSearch(Path.Combine(Dir, "LINK"));
            // Closing the form is what writes the autoload file.
            F.Close();
            Assert.Equal(new[] { LinkHtm, Music }, File.ReadAllLines("LinKPlayer.txt"));

            Start();
            Assert.Equal(LinkHtm, C("LinkFile").Text);
            Click("MList");
            Assert.Contains("rock | 2", C("rTBFile").Text);

            // An invalid link at close must leave the previously saved lines unchanged.
            C("LinkFile").Text = "none";
            F.Close();
            Assert.Equal(new[] { LinkHtm, Music }, File.ReadAllLines("LinKPlayer.txt"));
        }
    }
}
