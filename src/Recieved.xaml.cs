/*
 * Records food deliveries in a window of twelve rows, where each row has a food, batch, supplier,
 * use-by, temperature, vehicle, comment and initials field. The constructor fills the food,
 * comment, vehicle and supplier pick lists from text files, creating each file with default
 * entries when it is missing, and fills the initials list from MainWindow's user names. It then
 * restores the rows from the status kept by Utility. Record and Close both go through
 * SaveRecievedLogs, which logs each complete row, blanks that row's per-delivery fields and writes
 * all twelve rows back as status. Every column has Get, Select and Clear helpers that map controls
 * 1 to 12 onto array indexes 0 to 11.
 */
using System;
using System.IO;
using System.Windows;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for Recieved.xaml
    /// </summary>
    public partial class Recieved : Window
    {

        /// <summary>
        /// Builds the window in a fixed order: status set up first, then controls, then pick lists,
        /// then the row values.
        /// </summary>
        public Recieved()
        {
            // Runs before anything reads status, including the Utility.ReadFRStatus call inside
            // LoadScreen at the end of this constructor.
            Utility.InitFRStatus();
            // Must run before the Load calls, because they add items to controls that only exist
            // once InitializeComponent has created them.
            InitializeComponent();
            // The pick lists are filled before LoadScreen sets each box's Text, so the restored
            // row values are assigned to boxes that already hold their items.
            LoadRecievedFood();
            LoadComments();
            LoadVehicle();
            LoadSupplied();
            LoadInitials();
            // Runs last; with a signed-in user it also overwrites every row's initials with that
            // user's name.
            LoadScreen();
        }

        //--------------------------------------------------------
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Saves with bMessage false, so closing never shows the missing-fields warning.
            // Incomplete rows are still written to status, and the window closes whether or not
            // any row was logged.
            SaveRecievedLogs(false);
            this.Close();
        }

        //--------------------------------------------------------
        private void Record_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the window open; the warning appears only when this save logs no row at all.
            SaveRecievedLogs(true);
        }

        //--------------------------------------------------------
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // The pick lists are emptied, which blanks their rows, and then loaded again.
            ClearSupplied();
            ClearInitials();
            ClearComments();
            ClearRecievedFood();
            ClearVehicle();
            ClearBatch();
            ClearUseBy();
            ClearTemp();
            // Only the controls are reset and LoadScreen is not called, so every row stays blank
            // and the status file is unchanged. Closing after Clear saves those blank rows,
            // because a row with empty food is stored with every field empty.
            LoadRecievedFood();
            LoadComments();
            LoadVehicle();
            LoadSupplied();
            LoadInitials();
        }

        //--------------------------------------------------------
        private void SelectBatchSelections(string[] strs)
        {
            // Copies strs[0] to strs[11] into Batch1 to Batch12. The array needs at least twelve
            // entries; a shorter one throws IndexOutOfRangeException after the earlier boxes have
            // already been set.
            this.Batch1.Text = strs[0];
            this.Batch2.Text = strs[1];
            this.Batch3.Text = strs[2];
            this.Batch4.Text = strs[3];
            this.Batch5.Text = strs[4];
            this.Batch6.Text = strs[5];
            this.Batch7.Text = strs[6];
            this.Batch8.Text = strs[7];
            this.Batch9.Text = strs[8];
            this.Batch10.Text = strs[9];
            this.Batch11.Text = strs[10];
            this.Batch12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void GetBatchSelections(string[] strs)
        {
            // Fills an array allocated by the caller, whose index i receives row i+1's batch text.
            strs[0] = this.Batch1.Text;
            strs[1] = this.Batch2.Text;
            strs[2] = this.Batch3.Text;
            strs[3] = this.Batch4.Text;
            strs[4] = this.Batch5.Text;
            strs[5] = this.Batch6.Text;
            strs[6] = this.Batch7.Text;
            strs[7] = this.Batch8.Text;
            strs[8] = this.Batch9.Text;
            strs[9] = this.Batch10.Text;
            strs[10] = this.Batch11.Text;
            strs[11] = this.Batch12.Text;
        }

        //--------------------------------------------------------
        private void ClearBatch()
        {
            // Batch boxes have no pick list, so clearing means emptying only their text.
            this.Batch1.Text = "";
            this.Batch2.Text = "";
            this.Batch3.Text = "";
            this.Batch4.Text = "";
            this.Batch5.Text = "";
            this.Batch6.Text = "";
            this.Batch7.Text = "";
            this.Batch8.Text = "";
            this.Batch9.Text = "";
            this.Batch10.Text = "";
            this.Batch11.Text = "";
            this.Batch12.Text = "";
        }

        //--------------------------------------------------------
        private void LoadSupplied()
        {
            // An empty entry is added first, so each supplier box offers a blank choice above the
            // file entries.
            FillSupplied("");

            // The path is read from Utility on every call, so edits saved by EditSupplied_Click
            // are picked up on reload.
            if (File.Exists(Utility.GetSuppliedPath()))
            {
                String temp;
                using (StreamReader srReader = new StreamReader(Utility.GetSuppliedPath()))
                {
                    // Peek returns -1 only at the end of the stream, so the loop also reads a last
                    // line that has no trailing newline.
                    while (srReader.Peek() > -1)
                    {
                        temp = (srReader.ReadLine());
                        // Only fully empty lines are skipped; a line of spaces becomes an entry,
                        // and a line that appears twice is listed twice.
                        if (temp != "")
                        {
                            FillSupplied(temp);
                        }
                    }
                    srReader.Close();
                }
            }
            else
            {
                // A missing file is created with one default entry, so later loads and the edit
                // dialog find it; the same entry is then added to the boxes directly.
                using (StreamWriter sw = new StreamWriter(Utility.GetSuppliedPath()))
                {
                    sw.WriteLine("Supplier 1");
                    sw.Close();
                }
                FillSupplied("Supplier 1");
            }
        }

        //--------------------------------------------------------
        private void FillSupplied(string Supplied)
        {
            // Adds the same entry to all twelve boxes so every row offers identical choices. A
            // file of N non-empty lines therefore gives each box N+1 items, counting the leading
            // blank.
            CBSupplied1.Items.Add(Supplied);
            CBSupplied2.Items.Add(Supplied);
            CBSupplied3.Items.Add(Supplied);
            CBSupplied4.Items.Add(Supplied);
            CBSupplied5.Items.Add(Supplied);
            CBSupplied6.Items.Add(Supplied);
            CBSupplied7.Items.Add(Supplied);
            CBSupplied8.Items.Add(Supplied);
            CBSupplied9.Items.Add(Supplied);
            CBSupplied10.Items.Add(Supplied);
            CBSupplied11.Items.Add(Supplied);
            CBSupplied12.Items.Add(Supplied);
        }

        //--------------------------------------------------------
        private void ClearSupplied()
        {
            // Removes every item, including the leading blank, so LoadSupplied must follow to
            // restore the list.
            CBSupplied1.Items.Clear();
            CBSupplied2.Items.Clear();
            CBSupplied3.Items.Clear();
            CBSupplied4.Items.Clear();
            CBSupplied5.Items.Clear();
            CBSupplied6.Items.Clear();
            CBSupplied7.Items.Clear();
            CBSupplied8.Items.Clear();
            CBSupplied9.Items.Clear();
            CBSupplied10.Items.Clear();
            CBSupplied11.Items.Clear();
            CBSupplied12.Items.Clear();
        }

        //--------------------------------------------------------
        private void SelectSuppliedSelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            CBSupplied1.Text = strs[0];
            CBSupplied2.Text = strs[1];
            CBSupplied3.Text = strs[2];
            CBSupplied4.Text = strs[3];
            CBSupplied5.Text = strs[4];
            CBSupplied6.Text = strs[5];
            CBSupplied7.Text = strs[6];
            CBSupplied8.Text = strs[7];
            CBSupplied9.Text = strs[8];
            CBSupplied10.Text = strs[9];
            CBSupplied11.Text = strs[10];
            CBSupplied12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void GetSuppliedSelections(string[] strs)
        {
            // Reads each row's current text, not just a chosen list item.
            strs[0] = CBSupplied1.Text;
            strs[1] = CBSupplied2.Text;
            strs[2] = CBSupplied3.Text;
            strs[3] = CBSupplied4.Text;
            strs[4] = CBSupplied5.Text;
            strs[5] = CBSupplied6.Text;
            strs[6] = CBSupplied7.Text;
            strs[7] = CBSupplied8.Text;
            strs[8] = CBSupplied9.Text;
            strs[9] = CBSupplied10.Text;
            strs[10] = CBSupplied11.Text;
            strs[11] = CBSupplied12.Text;
        }

        //--------------------------------------------------------
        private void EditSupplied_Click(object sender, RoutedEventArgs e)
        {
            String temp;
            // The dialog's textBox is used to edit the whole supplier file as plain text, one
            // entry per line.
            EditTextBlock ET = new EditTextBlock();

            ET.textBox.Text = "";

            // Without a file the editor opens empty.
            if (File.Exists(Utility.GetSuppliedPath()))
            {
                using (StreamReader srReader = new StreamReader(Utility.GetSuppliedPath()))
                {
                    temp = srReader.ReadToEnd();
                    ET.textBox.Text = temp;
                    srReader.Close();
                }
            }

            // ShowDialog blocks until the editor is closed, so the file is not touched while it is
            // open.
            ET.ShowDialog();

            // DialogResult is a nullable bool; only true saves, while false or null discards the
            // edits and leaves the file as it was.
            if (ET.DialogResult == true)
            {
                // The file is overwritten with exactly the editor text; blank lines in it are
                // dropped when the list is reloaded.
                using (StreamWriter srWriter = new StreamWriter(Utility.GetSuppliedPath()))
                {
                    srWriter.Write(ET.textBox.Text);
                    srWriter.Close();
                }

                // Each row's supplier text is saved before ClearSupplied empties the lists, then
                // written back after LoadSupplied. If row 3 showed "Supplier 1", row 3 is given
                // "Supplier 1" again, whether or not the edited file still contains it.
                string[] Sstrs = new string[12];
                GetSuppliedSelections(Sstrs);
                ClearSupplied();
                LoadSupplied();
                SelectSuppliedSelections(Sstrs);
            }
        }

        //--------------------------------------------------------
        private void SelectUseBySelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            this.UseBy1.Text = strs[0];
            this.UseBy2.Text = strs[1];
            this.UseBy3.Text = strs[2];
            this.UseBy4.Text = strs[3];
            this.UseBy5.Text = strs[4];
            this.UseBy6.Text = strs[5];
            this.UseBy7.Text = strs[6];
            this.UseBy8.Text = strs[7];
            this.UseBy9.Text = strs[8];
            this.UseBy10.Text = strs[9];
            this.UseBy11.Text = strs[10];
            this.UseBy12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void GetUseBySelections(string[] strs)
        {
            // Fills a caller-allocated array of at least twelve entries with each row's use-by
            // text.
            strs[0] = this.UseBy1.Text;
            strs[1] = this.UseBy2.Text;
            strs[2] = this.UseBy3.Text;
            strs[3] = this.UseBy4.Text;
            strs[4] = this.UseBy5.Text;
            strs[5] = this.UseBy6.Text;
            strs[6] = this.UseBy7.Text;
            strs[7] = this.UseBy8.Text;
            strs[8] = this.UseBy9.Text;
            strs[9] = this.UseBy10.Text;
            strs[10] = this.UseBy11.Text;
            strs[11] = this.UseBy12.Text;
        }

        //--------------------------------------------------------
        private void ClearUseBy()
        {
            // Use-by boxes have no pick list; only their text is emptied.
            this.UseBy1.Text = "";
            this.UseBy2.Text = "";
            this.UseBy3.Text = "";
            this.UseBy4.Text = "";
            this.UseBy5.Text = "";
            this.UseBy6.Text = "";
            this.UseBy7.Text = "";
            this.UseBy8.Text = "";
            this.UseBy9.Text = "";
            this.UseBy10.Text = "";
            this.UseBy11.Text = "";
            this.UseBy12.Text = "";
        }

        //--------------------------------------------------------
        private void SelectTempSelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            this.Temp1.Text = strs[0];
            this.Temp2.Text = strs[1];
            this.Temp3.Text = strs[2];
            this.Temp4.Text = strs[3];
            this.Temp5.Text = strs[4];
            this.Temp6.Text = strs[5];
            this.Temp7.Text = strs[6];
            this.Temp8.Text = strs[7];
            this.Temp9.Text = strs[8];
            this.Temp10.Text = strs[9];
            this.Temp11.Text = strs[10];
            this.Temp12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void GetTempSelections(string[] strs)
        {
            // Fills a caller-allocated array of at least twelve entries with each row's
            // temperature text.
            strs[0] = this.Temp1.Text;
            strs[1] = this.Temp2.Text;
            strs[2] = this.Temp3.Text;
            strs[3] = this.Temp4.Text;
            strs[4] = this.Temp5.Text;
            strs[5] = this.Temp6.Text;
            strs[6] = this.Temp7.Text;
            strs[7] = this.Temp8.Text;
            strs[8] = this.Temp9.Text;
            strs[9] = this.Temp10.Text;
            strs[10] = this.Temp11.Text;
            strs[11] = this.Temp12.Text;
        }

        //--------------------------------------------------------
        private void ClearTemp()
        {
            // Temperature boxes have no pick list; only their text is emptied.
            this.Temp1.Text = "";
            this.Temp2.Text = "";
            this.Temp3.Text = "";
            this.Temp4.Text = "";
            this.Temp5.Text = "";
            this.Temp6.Text = "";
            this.Temp7.Text = "";
            this.Temp8.Text = "";
            this.Temp9.Text = "";
            this.Temp10.Text = "";
            this.Temp11.Text = "";
            this.Temp12.Text = "";
        }

        //--------------------------------------------------------
        private void LoadInitials()
        {
            // The blank entry comes first, as in the other loaders that add one.
            FillInitials("");
            // With a signed-in user, the initials column is hidden by setting its width to zero.
            // The list then holds only the blank and the name at UserNames[UserIDX], and
            // LoadScreen puts that name into every row.
            if (MainWindow.UserIn)
            {
                GridLength gr = new GridLength(0, GridUnitType.Pixel);
                this.Col_Initials.Width = gr;
                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {
                // Otherwise every slot of UserNames is considered and empty names are skipped.
                for (int i = 0; i < MainWindow.UserNames.Length; i++)
                {
                    // With UseInOut set, a name is listed only when InOut has true at the same
                    // index, so InOut must be at least as long as UserNames.
                    if (MainWindow.UseInOut)
                    {
                        if ((MainWindow.InOut[i] == true) && (MainWindow.UserNames[i] != ""))
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                    else
                    {
                        // Without UseInOut, every non-empty name is listed whatever InOut holds.
                        if (MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------
        private void FillInitials(string sInitials)
        {
            // Adds the same name to all twelve initials boxes.
            CB1Initials.Items.Add(sInitials);
            CB2Initials.Items.Add(sInitials);
            CB3Initials.Items.Add(sInitials);
            CB4Initials.Items.Add(sInitials);
            CB5Initials.Items.Add(sInitials);
            CB6Initials.Items.Add(sInitials);
            CB7Initials.Items.Add(sInitials);
            CB8Initials.Items.Add(sInitials);
            CB9Initials.Items.Add(sInitials);
            CB10Initials.Items.Add(sInitials);
            CB11Initials.Items.Add(sInitials);
            CB12Initials.Items.Add(sInitials);
        }

        //--------------------------------------------------------
        private void ClearInitials()
        {
            // Clear_Click follows this with LoadInitials, which rebuilds the list under the same
            // signed-in rules.
            CB1Initials.Items.Clear();
            CB2Initials.Items.Clear();
            CB3Initials.Items.Clear();
            CB4Initials.Items.Clear();
            CB5Initials.Items.Clear();
            CB6Initials.Items.Clear();
            CB7Initials.Items.Clear();
            CB8Initials.Items.Clear();
            CB9Initials.Items.Clear();
            CB10Initials.Items.Clear();
            CB11Initials.Items.Clear();
            CB12Initials.Items.Clear();
        }

        //--------------------------------------------------------
        private void GetInitialsSelections(string[] strs)
        {
            // Index i receives row i+1's initials text; with the column hidden, this is the text
            // LoadScreen put there.
            strs[0] = this.CB1Initials.Text;
            strs[1] = this.CB2Initials.Text;
            strs[2] = this.CB3Initials.Text;
            strs[3] = this.CB4Initials.Text;
            strs[4] = this.CB5Initials.Text;
            strs[5] = this.CB6Initials.Text;
            strs[6] = this.CB7Initials.Text;
            strs[7] = this.CB8Initials.Text;
            strs[8] = this.CB9Initials.Text;
            strs[9] = this.CB10Initials.Text;
            strs[10] = this.CB11Initials.Text;
            strs[11] = this.CB12Initials.Text;
        }

        //--------------------------------------------------------
        private void SelectInitialsSelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            this.CB1Initials.Text = strs[0];
            this.CB2Initials.Text = strs[1];
            this.CB3Initials.Text = strs[2];
            this.CB4Initials.Text = strs[3];
            this.CB5Initials.Text = strs[4];
            this.CB6Initials.Text = strs[5];
            this.CB7Initials.Text = strs[6];
            this.CB8Initials.Text = strs[7];
            this.CB9Initials.Text = strs[8];
            this.CB10Initials.Text = strs[9];
            this.CB11Initials.Text = strs[10];
            this.CB12Initials.Text = strs[11];
        }

        //--------------------------------------------------------
        private void LoadComments()
        {
            // Works like LoadSupplied: a leading blank, non-empty file lines, and a default file
            // when none exists.
            FillComments("");

            if (File.Exists(Utility.GetRecievedCommentsPath()))
            {
                String temp;
                using (StreamReader srReader = new StreamReader(Utility.GetRecievedCommentsPath()))
                {
                    while (srReader.Peek() > -1)
                    {
                        temp = (srReader.ReadLine());
                        if (temp != "")
                        {
                            FillComments(temp);
                        }
                    }
                    srReader.Close();
                }
            }
            else
            {
                // Two defaults are written, then added to the boxes in the same order as in the
                // file.
                using (StreamWriter sw = new StreamWriter(Utility.GetRecievedCommentsPath()))
                {
                    sw.WriteLine("Satisfactory");
                    sw.WriteLine("Rejected");
                    sw.Close();
                }
                FillComments("Satisfactory");
                FillComments("Rejected");
            }
        }

        //--------------------------------------------------------
        private void FillComments(string sComments)
        {
            // Adds the same comment to all twelve comment boxes.
            CB1Comment.Items.Add(sComments);
            CB2Comment.Items.Add(sComments);
            CB3Comment.Items.Add(sComments);
            CB4Comment.Items.Add(sComments);
            CB5Comment.Items.Add(sComments);
            CB6Comment.Items.Add(sComments);
            CB7Comment.Items.Add(sComments);
            CB8Comment.Items.Add(sComments);
            CB9Comment.Items.Add(sComments);
            CB10Comment.Items.Add(sComments);
            CB11Comment.Items.Add(sComments);
            CB12Comment.Items.Add(sComments);
        }

        //--------------------------------------------------------
        private void ClearComments()
        {
            // Empties all comment lists; LoadComments must follow to restore them.
            CB1Comment.Items.Clear();
            CB2Comment.Items.Clear();
            CB3Comment.Items.Clear();
            CB4Comment.Items.Clear();
            CB5Comment.Items.Clear();
            CB6Comment.Items.Clear();
            CB7Comment.Items.Clear();
            CB8Comment.Items.Clear();
            CB9Comment.Items.Clear();
            CB10Comment.Items.Clear();
            CB11Comment.Items.Clear();
            CB12Comment.Items.Clear();
        }

        //--------------------------------------------------------
        private void GetCommentsSelections(string[] strs)
        {
            // Index i receives row i+1's comment text.
            strs[0] = CB1Comment.Text;
            strs[1] = CB2Comment.Text;
            strs[2] = CB3Comment.Text;
            strs[3] = CB4Comment.Text;
            strs[4] = CB5Comment.Text;
            strs[5] = CB6Comment.Text;
            strs[6] = CB7Comment.Text;
            strs[7] = CB8Comment.Text;
            strs[8] = CB9Comment.Text;
            strs[9] = CB10Comment.Text;
            strs[10] = CB11Comment.Text;
            strs[11] = CB12Comment.Text;
        }

        //--------------------------------------------------------
        private void SelectCommentsSelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            CB1Comment.Text = strs[0];
            CB2Comment.Text = strs[1];
            CB3Comment.Text = strs[2];
            CB4Comment.Text = strs[3];
            CB5Comment.Text = strs[4];
            CB6Comment.Text = strs[5];
            CB7Comment.Text = strs[6];
            CB8Comment.Text = strs[7];
            CB9Comment.Text = strs[8];
            CB10Comment.Text = strs[9];
            CB11Comment.Text = strs[10];
            CB12Comment.Text = strs[11];
        }

        //--------------------------------------------------------
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            String temp;
            EditTextBlock ET = new EditTextBlock();

            ET.textBox.Text = "";

            // Without a file the editor opens empty.
            if (File.Exists(Utility.GetRecievedCommentsPath()))
            {
                using (StreamReader srReader = new StreamReader(Utility.GetRecievedCommentsPath()))
                {
                    temp = srReader.ReadToEnd();
                    ET.textBox.Text = temp;
                    srReader.Close();
                }
            }

            ET.ShowDialog();

            // Only a true result saves; any other result leaves the comments file unchanged.
            if (ET.DialogResult == true)
            {
                using (StreamWriter srWriter = new StreamWriter(Utility.GetRecievedCommentsPath()))
                {
                    srWriter.Write(ET.textBox.Text);
                    srWriter.Close();
                }

                // Comment texts are saved before the lists are emptied and reloaded, then written
                // back to the same rows.
                string[] Cstrs = new string[12];
                GetCommentsSelections(Cstrs);
                ClearComments();
                LoadComments();
                SelectCommentsSelections(Cstrs);
            }
        }

        //--------------------------------------------------------
        private void LoadRecievedFood()
        {
            // Works like LoadSupplied: a leading blank, non-empty file lines, and a default file
            // when none exists.
            FillRecievedFood("");

            if (File.Exists(Utility.GetFRFoodPath()))
            {
                String temp;
                using (StreamReader srReader = new StreamReader(Utility.GetFRFoodPath()))
                {
                    while (srReader.Peek() > -1)
                    {
                        temp = (srReader.ReadLine());
                        if (temp != "")
                        {
                            FillRecievedFood(temp);
                        }
                    }
                    srReader.Close();
                }
            }
            else
            {
                // Both defaults go to the file and, in the same order, to the boxes.
                using (StreamWriter sw = new StreamWriter(Utility.GetFRFoodPath()))
                {
                    sw.WriteLine("Roast Beef");
                    sw.WriteLine("Cooked Turkey");
                    sw.Close();
                }
                FillRecievedFood("Roast Beef");
                FillRecievedFood("Cooked Turkey");
            }
        }

        //--------------------------------------------------------
        private void FillRecievedFood(String sHotFood)
        {
            // Adds the same food entry to all twelve food boxes.
            CBFood1.Items.Add(sHotFood);
            CBFood2.Items.Add(sHotFood);
            CBFood3.Items.Add(sHotFood);
            CBFood4.Items.Add(sHotFood);
            CBFood5.Items.Add(sHotFood);
            CBFood6.Items.Add(sHotFood);
            CBFood7.Items.Add(sHotFood);
            CBFood8.Items.Add(sHotFood);
            CBFood9.Items.Add(sHotFood);
            CBFood10.Items.Add(sHotFood);
            CBFood11.Items.Add(sHotFood);
            CBFood12.Items.Add(sHotFood);
        }

        //--------------------------------------------------------
        private void ClearRecievedFood()
        {
            // Empties all food lists; LoadRecievedFood must follow to restore them.
            CBFood1.Items.Clear(); ;
            CBFood2.Items.Clear(); ;
            CBFood3.Items.Clear(); ;
            CBFood4.Items.Clear(); ;
            CBFood5.Items.Clear(); ;
            CBFood6.Items.Clear(); ;
            CBFood7.Items.Clear(); ;
            CBFood8.Items.Clear(); ;
            CBFood9.Items.Clear(); ;
            CBFood10.Items.Clear(); ;
            CBFood11.Items.Clear(); ;
            CBFood12.Items.Clear(); ;
        }

        //--------------------------------------------------------
        private void GetRecievedFoodSelections(String[] strs)
        {
            // Index i receives row i+1's food text; SaveRecievedLogs uses an empty food text to
            // mean an unused row.
            strs[0] = CBFood1.Text;
            strs[1] = CBFood2.Text;
            strs[2] = CBFood3.Text;
            strs[3] = CBFood4.Text;
            strs[4] = CBFood5.Text;
            strs[5] = CBFood6.Text;
            strs[6] = CBFood7.Text;
            strs[7] = CBFood8.Text;
            strs[8] = CBFood9.Text;
            strs[9] = CBFood10.Text;
            strs[10] = CBFood11.Text;
            strs[11] = CBFood12.Text;
        }

        //--------------------------------------------------------
        private void SelectRecievedSelections(string[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            CBFood1.Text = strs[0];
            CBFood2.Text = strs[1];
            CBFood3.Text = strs[2];
            CBFood4.Text = strs[3];
            CBFood5.Text = strs[4];
            CBFood6.Text = strs[5];
            CBFood7.Text = strs[6];
            CBFood8.Text = strs[7];
            CBFood9.Text = strs[8];
            CBFood10.Text = strs[9];
            CBFood11.Text = strs[10];
            CBFood12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void EditFood_Click(object sender, RoutedEventArgs e)
        {
            String temp;
            EditTextBlock ET = new EditTextBlock();

            ET.textBox.Text = "";

            // Without a file the editor opens empty.
            if (File.Exists(Utility.GetFRFoodPath()))
            {
                using (StreamReader srReader = new StreamReader(Utility.GetFRFoodPath()))
                {
                    temp = srReader.ReadToEnd();
                    ET.textBox.Text = temp;
                    srReader.Close();
                }
            }

            ET.ShowDialog();

            // Only a true result saves; any other result leaves the food file unchanged.
            if (ET.DialogResult == true)
            {
                using (StreamWriter srWriter = new StreamWriter(Utility.GetFRFoodPath()))
                {
                    srWriter.Write(ET.textBox.Text);
                    srWriter.Close();
                }

                // Food texts are saved before the lists are emptied and reloaded, then written
                // back to the same rows.
                string[] HCstrs = new string[12];
                GetRecievedFoodSelections(HCstrs);
                ClearRecievedFood();
                LoadRecievedFood();
                SelectRecievedSelections(HCstrs);
            }
        }

        //--------------------------------------------------------
        private void FillVehicle(string sInitials)
        {
            // Adds the same vehicle entry to all twelve vehicle boxes.
            Vehicle1.Items.Add(sInitials);
            Vehicle2.Items.Add(sInitials);
            Vehicle3.Items.Add(sInitials);
            Vehicle4.Items.Add(sInitials);
            Vehicle5.Items.Add(sInitials);
            Vehicle6.Items.Add(sInitials);
            Vehicle7.Items.Add(sInitials);
            Vehicle8.Items.Add(sInitials);
            Vehicle9.Items.Add(sInitials);
            Vehicle10.Items.Add(sInitials);
            Vehicle11.Items.Add(sInitials);
            Vehicle12.Items.Add(sInitials);
        }

        //--------------------------------------------------------
        private void LoadVehicle()
        {
            // Unlike the other file-based loaders, no blank entry is added first. The vehicle
            // boxes list only the file's non-empty lines, so an empty file leaves them with no
            // items.
            if (File.Exists(Utility.GetVehiclePath()))
            {
                String temp;
                using (StreamReader srReader = new StreamReader(Utility.GetVehiclePath()))
                {
                    while (srReader.Peek() > -1)
                    {
                        temp = (srReader.ReadLine());
                        if (temp != "")
                        {
                            FillVehicle(temp);
                        }
                    }
                    srReader.Close();
                }
            }
            else
            {
                // A missing file is created with two defaults, which are also added to the boxes.
                using (StreamWriter sw = new StreamWriter(Utility.GetVehiclePath()))
                {
                    sw.WriteLine("OK");
                    sw.WriteLine("Dirty");
                    sw.Close();
                }
                FillVehicle("OK");
                FillVehicle("Dirty");
            }
        }

        //--------------------------------------------------------
        private void ClearVehicle()
        {

            // Empties all vehicle lists; LoadVehicle must follow to restore them.
            Vehicle1.Items.Clear(); ;
            Vehicle2.Items.Clear(); ;
            Vehicle3.Items.Clear(); ;
            Vehicle4.Items.Clear(); ;
            Vehicle5.Items.Clear(); ;
            Vehicle6.Items.Clear(); ;
            Vehicle7.Items.Clear(); ;
            Vehicle8.Items.Clear(); ;
            Vehicle9.Items.Clear(); ;
            Vehicle10.Items.Clear(); ;
            Vehicle11.Items.Clear(); ;
            Vehicle12.Items.Clear(); ;
        }

        //--------------------------------------------------------
        private void GetVehicleSelections(String[] strs)
        {
            // Index i receives row i+1's vehicle text.
            strs[0] = this.Vehicle1.Text;
            strs[1] = this.Vehicle2.Text;
            strs[2] = this.Vehicle3.Text;
            strs[3] = this.Vehicle4.Text;
            strs[4] = this.Vehicle5.Text;
            strs[5] = this.Vehicle6.Text;
            strs[6] = this.Vehicle7.Text;
            strs[7] = this.Vehicle8.Text;
            strs[8] = this.Vehicle9.Text;
            strs[9] = this.Vehicle10.Text;
            strs[10] = this.Vehicle11.Text;
            strs[11] = this.Vehicle12.Text;
        }

        //--------------------------------------------------------
        private void SelectVehicleSelections(String[] strs)
        {
            // Index i of strs goes to row i+1; the array needs at least twelve entries.
            this.Vehicle1.Text = strs[0];
            this.Vehicle2.Text = strs[1];
            this.Vehicle3.Text = strs[2];
            this.Vehicle4.Text = strs[3];
            this.Vehicle5.Text = strs[4];
            this.Vehicle6.Text = strs[5];
            this.Vehicle7.Text = strs[6];
            this.Vehicle8.Text = strs[7];
            this.Vehicle9.Text = strs[8];
            this.Vehicle10.Text = strs[9];
            this.Vehicle11.Text = strs[10];
            this.Vehicle12.Text = strs[11];
        }

        //--------------------------------------------------------
        private void EditVehical_Click(object sender, RoutedEventArgs e)
        {
            String temp;
            EditTextBlock ET = new EditTextBlock();

            ET.textBox.Text = "";

            // Without a file the editor opens empty.
            if (File.Exists(Utility.GetVehiclePath()))
            {
                using (StreamReader srReader = new StreamReader(Utility.GetVehiclePath()))
                {
                    temp = srReader.ReadToEnd();
                    ET.textBox.Text = temp;
                    srReader.Close();
                }
            }

            ET.ShowDialog();

            // Only a true result saves; any other result leaves the vehicle file unchanged.
            if (ET.DialogResult == true)
            {
                using (StreamWriter srWriter = new StreamWriter(Utility.GetVehiclePath()))
                {
                    srWriter.Write(ET.textBox.Text);
                    srWriter.Close();
                }

                // Vehicle texts are saved before the lists are emptied and reloaded, then written
                // back to the same rows.
                string[] tstrs = new string[12];
                GetVehicleSelections(tstrs);
                ClearVehicle();
                LoadVehicle();
                SelectVehicleSelections(tstrs);
            }
        }

        //--------------------------------------------------------
        private void LoadScreen()
        {
            // One array is reused for every column. Each Select call copies its values into the
            // controls before the next loop overwrites the array.
            string[] strs = new string[12];
            // Every slot gets an object before Utility.ReadFRStatus is handed the array; FRs[i] is
            // row i+1.
            FoodRecieved[] FRs = new FoodRecieved[12];
            for (int i = 0; i < FRs.Length; i++)
            {
                FRs[i] = new FoodRecieved();
            }

            // The label is refreshed from MainWindow.FRMsg on each call, including the reload
            // after a save.
            this.lb_Message.Content = MainWindow.FRMsg;

            Utility.ReadFRStatus(FRs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Food;
            }
            SelectRecievedSelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Batch;
            }
            SelectBatchSelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Supplied;
            }
            SelectSuppliedSelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].UseBy;
            }
            SelectUseBySelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Temp;
            }
            SelectTempSelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Vehicle;
            }
            SelectVehicleSelections(strs);

            for (int i = 0; i < FRs.Length; i++)
            {
                strs[i] = FRs[i].Comments;
            }
            SelectCommentsSelections(strs);

            // With a signed-in user, every row shows that user's name, whatever initials the
            // status stored.
            for (int i = 0; i < FRs.Length; i++)
            {
                if (MainWindow.UserIn)
                {
                    strs[i] =  MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    strs[i] = FRs[i].Initial;
                }
            }
            SelectInitialsSelections(strs);
        }

        //--------------------------------------------------------
        private void SaveRecievedLogs(bool bMessage)
        {
            // Set once any row is logged; it decides between reloading the screen and showing the
            // warning.
            bool bSaved = false;
            string[] strsFood = new string[12];
            string[] strsBatch = new string[12];
            string[] strsSupplied = new string[12];
            string[] strsUseBy = new string[12];
            string[] strsTemp = new string[12];
            string[] strsVehicle = new string[12];
            string[] strsComments = new string[12];
            string[] strsInitials = new string[12];

            FoodRecieved[] FRs = new FoodRecieved[12];
            for (int i = 0; i < FRs.Length; i++)
            {
                FRs[i] = new FoodRecieved();
            }

            // One timestamp is taken for the whole save, so every row logged in this call gets the
            // same Date.
            MainWindow.sNow = Utility.GetNetTime();

            // Status is read first so each object keeps its stored values, such as Date, before
            // the eight on-screen fields are copied over them. A row that is not logged keeps its
            // previous Date.
            Utility.ReadFRStatus(FRs);

            // All eight columns are read from the controls before any row is processed.
            GetRecievedFoodSelections(strsFood);
            GetBatchSelections(strsBatch);
            GetSuppliedSelections(strsSupplied);
            GetUseBySelections(strsUseBy);
            GetTempSelections(strsTemp);
            GetVehicleSelections(strsVehicle);
            GetCommentsSelections(strsComments);
            GetInitialsSelections(strsInitials);

            for (int i = 0; i < FRs.Length; i++)
            {
                // A row with no food is blanked completely, whatever else it shows. For example, a
                // batch typed into a row whose food is empty is dropped from the status.
                if (strsFood[i] == "")
                {
                    FRs[i].Food = "";
                    FRs[i].Batch = "";
                    FRs[i].Supplied = "";
                    FRs[i].UseBy = "";
                    FRs[i].Temp = "";
                    FRs[i].Vehicle = "";
                    FRs[i].Comments = "";
                    FRs[i].Initial = "";
                }
                else
                {
                    // A row with food keeps all eight fields as shown, even when some are empty,
                    // so a half-filled row survives in the status.
                    FRs[i].Food = strsFood[i];
                    FRs[i].Batch = strsBatch[i];
                    FRs[i].Supplied = strsSupplied[i];
                    FRs[i].UseBy = strsUseBy[i];
                    FRs[i].Temp = strsTemp[i];
                    FRs[i].Vehicle = strsVehicle[i];
                    FRs[i].Comments = strsComments[i];
                    FRs[i].Initial = strsInitials[i];
                }
                //add last write time
                if ((FRs[i].Food!="")  &&
                    (FRs[i].UseBy!="") &&
                    (FRs[i].Supplied!="") &&
                    (FRs[i].Temp!="") &&
                    (FRs[i].Initial!=""))
                {
                    // Food, use-by, supplier, temperature and initials are required; batch,
                    // vehicle and comments may be empty. A row with "Roast Beef", "Supplier 1", a
                    // use-by, temperature "4" and initials, but no batch, is logged with this
                    // save's time.
                    FRs[i].Date = MainWindow.sNow;
                    Utility.WriteFRLog(FRs[i]);
                    // After logging, the per-delivery fields are emptied while Food, Supplied,
                    // Initial and Date stay. After the reload, the row still shows its food,
                    // supplier and initials, ready for the next delivery of that item.
                    FRs[i].Temp = "";
                    FRs[i].Batch = "";
                    FRs[i].UseBy = "";
                    FRs[i].Temp = "";
                    FRs[i].Vehicle = "";
                    FRs[i].Comments = "";
                    bSaved = true;

                }
            }

            // The status is written for all twelve rows on every save, even when nothing was
            // logged, so partly filled rows are kept between sessions.
            Utility.WriteFRStatus(FRs);

            // If at least one row was logged, the screen is reloaded from the status just written.
            // The warning appears only when nothing was logged and the call came from Record. A
            // save that logs some rows but leaves others incomplete shows no message.
            if (bSaved)
            {
                LoadScreen();
            }
            else
            {
                if (bMessage)
                {
                    MessageBox.Show("Not all required fields were entered.");
                }
            }
        }
    }
}
