/*
 * Runs a word-puzzle window: lines from a built-in planet list or an opened text file are
 * shuffled, turned into puzzles by one of four transforms (letter jumble, first and last letters
 * only, vowels blanked, bracketed word hidden), and shown eight at a time. new_import rebuilds the
 * parallel word_list, answer_list and correct_list from loaded_txt. import_words then copies the
 * current page into fixed eight-slot arrays and sets the menu and button states, and reset_grid
 * paints those arrays. A change of source or game type must call new_import before import_words,
 * because import_words indexes the lists by loaded_txt's count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace Anagram
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Name, description, author, version and link are shown in the window title and the About
        /// box; prog_desc is not read anywhere in this class.
        /// </summary>
        private const string prog_name = "Anagram";
        private const string prog_desc = "Word based games";
        private const string prog_author = "quatatra";
        private const string prog_version = "v0.4a (06/09/2025)";
        private const string prog_url = "https://quatatra.example";
        //
        private int gametype = 0; // 0:Jumble, 1:Start/End, 2:No Vowels, 3:Missing Word
        /// <summary>
        /// Index into word_list of the first puzzle on the current page; Prev and Next move it in
        /// steps of 8, so it stays 0, 8, 16 and so on.
        /// </summary>
        private int start = 0;
        //
        private string[] default_txt = { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Neptune", "Uranus", "Saturn", "Pluto" };
        /// <summary>
        /// Source lines for the current game, either the planet names or the non-empty lines of the
        /// opened file, kept in file order; new_import shuffles a copy, not this list.
        /// </summary>
        private List<string> loaded_txt = new List<string>();
        /// <summary>
        /// These three lists are parallel, with one entry per line of loaded_txt, so index i gives
        /// the puzzle, its answer and whether it has been revealed.
        /// </summary>
        private List<string> word_list = new List<string>();
        private List<string> answer_list = new List<string>();
        private List<bool> correct_list = new List<bool>();
        //
        private string loaded_file;
        //
        private string[] word = new string[8];
        /// <summary>
        /// Page buffers for the eight on-screen rows Text1 to Text8; slots past the end of the list
        /// hold empty strings and false.
        /// </summary>
        private string[] answer = new string[8];
        private bool[] correct = new bool[8];
        /// <summary>
        /// One generator shared by the line shuffle in new_import and by jumble_word.
        /// </summary>
        static Random random = new Random();
        //
        public MainWindow()
        {
            InitializeComponent();
            // Opening a file later replaces this title with the file path.
            this.Title = prog_name + " " + prog_version + " " + prog_author + " [" + prog_url + "]";
            foreach(string line in default_txt)
            {
                loaded_txt.Add(line);
            }
            // Building the lists must come before filling the page, since import_words reads
            // word_list by index.
            new_import();
            import_words();
        }
        //
        private void CommonCommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true; // always enabled
        }
        // FILE > OPEN
        private void Open_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            // ShowDialog returns a nullable bool, so it is compared with true; cancel or close
            // leaves the current list and game untouched.
            if (openFileDialog1.ShowDialog() == true)
            {
                loaded_file = openFileDialog1.FileName;
                this.Title = loaded_file + " - " + prog_name;
                using (StreamReader reader = new StreamReader(loaded_file))
                {
                    string line;
                    // The old lines are dropped only once a file has been chosen and opened.
                    loaded_txt.Clear();
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Only zero-length lines are skipped; a line of spaces is kept and becomes
                        // a puzzle.
                        if (line.Length > 0)
                        {
                            loaded_txt.Add(line);
                        }
                    }
                    //
                    new_import();
                    // start is not reset here, but import_words sets it back to 0 if the new file
                    // has fewer lines than start.
                    import_words();
                }

            }
        }
        // FILE > NEW
        private void New_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            string[] lines = {"No editor at the moment, in the meantime you",
                              "can use Notepad or similar to make lists:",
                              "",
                              "* To make a word list put a single word",
                              "on each line",
                              "",
                              "* To make a missing word game, put a sentence",
                              "on each line and put square brackets around",
                              "the word to hide!",};
            // The lines are joined with a newline after each, so the message ends with one
            // trailing blank line.
            string total = "";
            foreach (string line in lines)
            {
                total += line + "\n";
            }
            MessageBox.Show(total, "Create / New", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        // HELP > ABOUT
        private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            string showfilename;
            // loaded_file stays null until a file is opened, which is how the built-in planet list
            // is told apart.
            if (loaded_file == null)
            {
                showfilename = "Default Planets word list" + "\n" + "Items: " + loaded_txt.Count().ToString();
            }
            else
            {
                showfilename = "File: " + loaded_file + "\n" + "Items: " + loaded_txt.Count().ToString();
            }
            //
            MessageBox.Show(prog_name + " by " + prog_author + "\n\n" + prog_version + "\n\n" + prog_url + "\n\n" + showfilename, "About", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        // PREVIOUS WORDS PAGE
        private void Prev(object sender, RoutedEventArgs e)
        {
            // Only steps back if a full page lies before the current one; on the first page
            // nothing happens.
            if (start-8 >= 0)
            {
                start -= 8;
                import_words();
            }
        }
        // NEXT WORD PAGE
        private void Next(object sender, RoutedEventArgs e)
        {
            // No upper check here: when start passes the end of the list, import_words resets it
            // to 0, so paging forward past the last page wraps to the first.
            start += 8;
            import_words();
        }
        private void Reset(object sender, RoutedEventArgs e)
        {
            // Going back to the first page and calling new_import reshuffles the lines and clears
            // every revealed answer.
            start = 0;
            new_import();
            import_words();
        }
        // SET GAME TYPE
        private void SetGame(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                MenuItem mi = sender as MenuItem;
                if (mi != null)
                {
                    string name = mi.Name;
                    if (name != null)
                    {
                        // All four items are unchecked first so only the chosen one ends up
                        // ticked; import_words sets the ticks again from gametype anyway.
                        game0.IsChecked = false;
                        game1.IsChecked = false;
                        game2.IsChecked = false;
                        game3.IsChecked = false;
                        //
                        if (name == "game0")
                        {
                            gametype = 0;
                            game0.IsChecked = true;
                        }
                        //
                        if (name == "game1")
                        {
                            gametype = 1;
                            game1.IsChecked = true;
                        }
                        //
                        if (name == "game2")
                        {
                            gametype = 2;
                            game2.IsChecked = true;
                        }
                        //
                        if (name == "game3")
                        {
                            gametype = 3;
                            game3.IsChecked = true;
                        }
                        //
                        new_import();
                        // Switching game type rebuilds all puzzles, so earlier reveals and the
                        // shuffled order are lost.
                        import_words();
                    }
                }
            }
        }
        // SHOW ANSWER WORD BY CLICKING BUTTON TO LEFT
        private void Swap(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is Button)
                {
                    Button btn = sender as Button; //
                    if (btn != null)
                    {
                        string name = btn.Name; //
                        int number = -1;
                        // Button1 to Button8 map to slots 0 to 7, the same order as Text1 to
                        // Text8.
                        if (name == "Button1"){ number = 0; }
                        if (name == "Button2") { number = 1; }
                        if (name == "Button3") { number = 2; }
                        if (name == "Button4") { number = 3; }
                        if (name == "Button5") { number = 4; }
                        if (name == "Button6") { number = 5; }
                        if (name == "Button7") { number = 6; }
                        if (name == "Button8") { number = 7; }

                        // A slot already showing its answer needs no redraw.
                        if (correct[number] == true)
                        {
                            return;
                        }

                        // On a short last page the lower slots have no list entry, so clicking
                        // them is ignored; for example with 9 lines and start 8, only slot 0 maps
                        // to index 8.
                        if (start + number >= correct_list.Count())
                        {
                            return;
                        }

                        correct[number] = true;
                        // Setting the flag in correct_list as well as the page array keeps the
                        // answer shown when the user pages away and comes back.
                        correct_list[start + number] = true;
                        // reveal answer
                        this.reset_grid();
                    }
                }
            }
        }
        //
        private void Launch(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is Button)
                {
                    Button btn = sender as Button; //
                    if (btn != null)
                    {
                        string name = btn.Name; //
                        // Only the button named btnCoin opens a page; any other sender is ignored.
                        if (name == "btnCoin")
                        {
                            openwebpage("https://cointiply.com/r/REFERRAL_ID");
                        }
                    }
                }
            }
        }
        //
        private bool openwebpage(string myurl)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(myurl);
                // With UseShellExecute the link is handed to the system shell, which opens it in
                // the default browser rather than running it as a program.
                info.UseShellExecute = true;
                Process.Start(info);
            }
            catch
            {
                // Any failure to start the shell is swallowed and reported only through the return
                // value, which Launch does not read.
                return false;
            }
            return true;
        }
        //
        private string jumble_word(string str)
        {
            char[] array = str.ToCharArray();
            int range = array.Length;
            // Makes five random swaps per letter, for example 20 for "Mars"; a swap can pick the
            // same index twice, so the jumble may match the input. An empty string skips the loop.
            for (int i = 0; i < range * 5; i++)
            {
                int a = random.Next(range);
                int b = random.Next(range);
                char temp = array[a];
                array[a] = array[b];
                array[b] = temp;
            }
            return new string(array);
        }
        //
        private string startend_word(string str)
        {
            char[] array = str.ToCharArray();
            for (int i = 1; i < array.Length - 1; i++)
            {
                // Keeps the first and last characters and dots the rest, so "Venus" becomes
                // "V...s"; strings of two or fewer characters come back unchanged.
                array[i] = '.';
            }
            return new string(array);
        }
        //
        private string novowels_word(string str)
        {
            // Vowels are tested on a lowercased copy but replaced in the original, so case is
            // kept: "Earth" becomes "__rth". The letter y is not treated as a vowel.
            char[] newstr = str.ToLower().ToCharArray();
            char[] orgstr = str.ToCharArray();
            for (int i = 0; i < newstr.Length; i++)
            {
                if (newstr[i] == 'a' || newstr[i] == 'e' || newstr[i] == 'i' || newstr[i] == 'o' || newstr[i] == 'u')
                {
                    orgstr[i] = '_';
                }
            }
            return new string(orgstr);
        }
        //
        private string missing_word(string str)
        {
            char[] text = str.ToCharArray();
            string missing = "";
            bool removing = false;
            for (int i = 0; i < text.Length; i++)
            {
                // Characters between '[' and ']' become dots and the brackets themselves are
                // dropped, so "The [cat] sat" becomes "The ... sat"; a '[' without a closing ']'
                // hides everything after it.
                if (text[i] == '[') { removing = true; }
                if (text[i] == ']') { removing = false; }
                if ((text[i] != '[') && (text[i] != ']'))
                {
                    if (removing == true)
                    {
                        missing += ".";
                    }
                    else
                    {
                        missing += text[i];
                    }
                }
            }
            return missing;
        }
        //
        private bool is_missing_word(string str)
        {
            // Returns true as soon as either bracket appears anywhere in the line, so an unpaired
            // bracket also counts.
            char[] text = str.ToCharArray();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '[') { return true; }
                if (text[i] == ']') { return true; }
            }
            return false;
        }

        //
        private void new_import()
        {
            // All three lists are cleared together so they stay the same length; with an empty
            // loaded_txt they stay empty.
            word_list.Clear();
            answer_list.Clear();
            correct_list.Clear();
            if (loaded_txt.Count() > 0)
            {
                //
                if (loaded_txt[0].Contains("["))
                {
                    // Only the first line is checked: a file whose first line has a bracket is
                    // treated as a missing-word list and other game types are overridden.
                    Console.WriteLine("New Import : Force Game = 3");
                    gametype = 3;
                }
                else
                {
                    if (gametype == 3)
                    {
                        // Game 3 makes no sense for a plain word list, so it falls back to the
                        // jumble game.
                        gametype = 0;
                    }
                }
                //
                List<string> mixup = new List<string>();
                foreach (string mix in loaded_txt)
                {
                    mixup.Add(mix);
                }
                // Each line from the last down swaps with a random line at or before it, so every
                // order is equally likely, however long the list. A single line stays as it is.
                for (int i = mixup.Count() - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    string temp = mixup[i];
                    mixup[i] = mixup[j];
                    mixup[j] = temp;
                }
                //
                foreach (string line in mixup)
                {
                    // Each line adds exactly one entry to each of the three lists, which keeps
                    // their indices aligned with loaded_txt's count.
                    correct_list.Add(false);
                    switch (gametype)
                    {
                        case 0:
                            // JUMBLED
                            word_list.Add(jumble_word(line));
                            answer_list.Add(line);
                            break;
                        case 1:
                            // START / END
                            word_list.Add(startend_word(line));
                            answer_list.Add(line);
                            break;
                        case 2:
                            // NO VOWELS
                            word_list.Add(novowels_word(line));
                            answer_list.Add(line);
                            break;
                        case 3:
                            // MISSING WORD / LETTER
                            word_list.Add(missing_word(line));
                            // REMOVE [ ] CHARS FROM THE ANSWER AS SAME AS QUESTION
                            answer_list.Add(line.Replace("[", "").Replace("]", ""));
                            break;
                    }
                }
            }
        }
        //
        private void import_words()
        {
            int maximum = word.Length;
            // Called after paging or a new file; a start at or past the end, for example 16 with 9
            // lines, goes back to the first page.
            if (start >= loaded_txt.Count())
            {
                start = 0;
            }
            if (start + maximum > loaded_txt.Count())
            {
                // Shrinks the last page to what remains: with 9 lines and start 8, maximum becomes
                // 1.
                maximum = loaded_txt.Count() - start;
            }

            //
            if (start == 0)
            {
                btnPrev.IsEnabled = false;
            }
            else
            {
                btnPrev.IsEnabled = true;
            }
            //
            if (loaded_txt.Count() > 8)
            {
                // Next is enabled whenever the list is longer than one page, including on the last
                // page, where pressing it wraps back to the first.
                btnNext.IsEnabled = true;
            }
            else
            {
                btnNext.IsEnabled = false;
            }
            //
            Array.Fill(word, "");
            Array.Fill(answer, "");
            Array.Fill(correct, false);
            if (loaded_txt.Count() > 0)
            {

                if (loaded_txt[0].Contains("["))
                {
                    // Repeats new_import's bracket check so the menu state below matches a
                    // missing-word list.
                    gametype = 3;
                }

                if (gametype == 3)
                {
                    // A bracketed list can only be played as game 3 and a plain list only as games
                    // 0 to 2, so only the valid items are enabled.
                    game0.IsEnabled = false;
                    game1.IsEnabled = false;
                    game2.IsEnabled = false;
                    //
                    game3.IsEnabled = true;
                }
                else
                {
                    game0.IsEnabled = true;
                    game1.IsEnabled = true;
                    game2.IsEnabled = true;
                    //
                    game3.IsEnabled = false;
                }
                //

                game0.IsChecked = false;
                game1.IsChecked = false;
                game2.IsChecked = false;
                game3.IsChecked = false;
                if (gametype == 0) { game0.IsChecked = true; }
                if (gametype == 1) { game1.IsChecked = true; }
                if (gametype == 2) { game2.IsChecked = true; }
                if (gametype == 3) { game3.IsChecked = true; }
                //
                int a = 0;
                // Copies the page from index start into slots 0 onward, using the lists built by
                // new_import at the same indices.
                for (int i = start; i < (start + maximum); i++)
                {
                    //
                    word[a] = word_list[i];
                    answer[a] = answer_list[i];
                    correct[a] = correct_list[i];
                    a += 1;
                }
                //
            }
            else
            {
                // With no lines loaded every game choice is disabled and the grid is drawn empty.
                game0.IsEnabled = false;
                game1.IsEnabled = false;
                game2.IsEnabled = false;
                game3.IsEnabled = false;
            }
            this.reset_grid();
        }
        //
        private void reset_grid()
        {
            // New brushes are made on each redraw, red for an unsolved puzzle and green for a
            // revealed answer.
            SolidColorBrush green_brush = new SolidColorBrush();
            SolidColorBrush red_brush = new SolidColorBrush();
            green_brush.Color = Colors.Green;
            red_brush.Color = Colors.Red;
            //
            if (correct[0] == false)
            {
                Text1.Text = word[0];
                Text1.Foreground = red_brush;
            }
            else
            {
                Text1.Text = answer[0];
                Text1.Foreground = green_brush;
            }
            if (correct[1] == false)
            {
                Text2.Text = word[1];
                Text2.Foreground = red_brush;
            }
            else
            {
                Text2.Text = answer[1];
                Text2.Foreground = green_brush;
            }
            if (correct[2] == false)
            {
                Text3.Text = word[2];
                Text3.Foreground = red_brush;
            }
            else
            {
                Text3.Text = answer[2];
                Text3.Foreground = green_brush;
            }
            if (correct[3] == false)
            {
                Text4.Text = word[3];
                Text4.Foreground = red_brush;
            }
            else
            {
                Text4.Text = answer[3];
                Text4.Foreground = green_brush;
            }
            if (correct[4] == false)
            {
                Text5.Text = word[4];
                Text5.Foreground = red_brush;
            }
            else
            {
                Text5.Text = answer[4];
                Text5.Foreground = green_brush;
            }
            if (correct[5] == false)
            {
                Text6.Text = word[5];
                Text6.Foreground = red_brush;
            }
            else
            {
                Text6.Text = answer[5];
                Text6.Foreground = green_brush;
            }
            if (correct[6] == false)
            {
                Text7.Text = word[6];
                Text7.Foreground = red_brush;
            }
            else
            {
                Text7.Text = answer[6];
                Text7.Foreground = green_brush;
            }
            if (correct[7] == false)
            {
                Text8.Text = word[7];
                Text8.Foreground = red_brush;
            }
            else
            {
                Text8.Text = answer[7];
                Text8.Foreground = green_brush;
            }
        }
    }
}
